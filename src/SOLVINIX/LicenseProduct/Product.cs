/*
 * Compile-time settings read by License, covering product code, license file name and location,
 * plus trial values and registry key names.
 */
using System.Management;

namespace SOLVINIX.LicenseProduct
{
    public class Product
    {
        /// <summary>
        /// Enters both the registration payload and the hash, so changing it invalidates existing
        /// activation codes.
        /// </summary>
        public const string PRODUCT_CODE = "MODALIZER_PLUS_v7";
        public const string PRODUCT_COMPONENT_CODE = "MODALIZER_PLUS_v7";
        public const int TRIAL_PERIOD_DAYS = 30;
        public const int TRIAL_PERIOD_RUNS = -1;
        /// <summary>
        /// Builds on PRODUCT_SHORT_NAME; C# constants may refer to others declared later.
        /// </summary>
        public const string REGISTRY_PATH_MAIN = "HKEY_LOCAL_MACHINE\\SOFTWARE\\SOLVINIX\\" + PRODUCT_SHORT_NAME + "\\";
        public const string REGISTRY_PATH_OTHER = "HKEY_LOCAL_MACHINE\\SOFTWARE\\SOLVINIX\\";
        public const string REGISTRY_PREFIX = "MS";
        public const string BOGUS_VALUE = "Ax6583jdo";
        public const string TRIAL_VALUE = "po9023jdY12dd";
        public const string PERM_VALUE = "Pe5h8hhs2q";
        public const string KEY_REGISTRY_SERIAL_NUMBER = "SN";
        public const string KEY_REGISTRY_LICENSE_TYPE = "TYPE";
        public const string KEY_REGISTRY_INSTALL_DATE = "TIME";
        public const string KEY_REGISTRY_TOTAL_RUNS = "RUNS";
        public const string KEY_REGISTRY_TOTAL_RUNS_OTHER = "MSVERIFY";
        public const string KEY_REGISTRY_LICENSE_CSV = "CSV";
        public const string KEY_REGISTRY_LICENSE_ACK = "ACK";
        /// <summary>
        /// GetLicPath maps this to a common data folder and creates it when missing.
        /// </summary>
        public const QuanoLia.PathToLicense PATH_TO_LICENSE = QuanoLia.PathToLicense.ProgramData;
        /// <summary>
        /// GetLicPath appends ".Lic" to form the license file name.
        /// </summary>
        public const string PRODUCT_NAME = "MODALIZER_PLUS_v7";
        public const string PRODUCT_SHORT_NAME = "MODALIZERPLUS";
        public const string COMPANY_SHORT_NAME = "DALVONEX";

        public Product()
        {
        }
    }
}
