/*
 * Builds and checks a license that is tied to this machine and kept in a text file. MachineInfo
 * reads the volume serial and processor ID through WMI. The License constructor collects these
 * values and then reads the file: line one is the registration string (SN, EMAIL and a hex
 * REGCODE), and an optional line two is the activation code. EncodeCSV creates and saves the
 * registration string. Activate compares a code with a SHA-1-based hash of product, serial, email,
 * machine data and optional expiry, and stores it on a match. Check repeats that comparison on the
 * stored code and tests the expiry.
 */
using System;
using System.Diagnostics;
using System.IO;
using SOLVINIX.LicenseProduct;

namespace QuanoLia
{
	/// <summary>
	/// Static WMI queries whose results feed the License hash and registration payload.
	/// </summary>
	public class MachineInfo
	{
        /// <param name="strDriveLetter">The Windows drive letter ('C')</param>

        public static string GetVolumeSerial(string strDriveLetter)
        {
            // Both null and empty fall back to drive C, so callers may pass either.
            if (strDriveLetter == "" || strDriveLetter == null) strDriveLetter = "C";
            try
            {
                // The drive letter gets a colon appended, so "C" becomes the WMI path
                // win32_logicaldisk.deviceid="C:".
                System.Management.ManagementObject disk = new System.Management.ManagementObject("win32_logicaldisk.deviceid=\"" + strDriveLetter + ":\"");
                disk.Get();
                return disk["VolumeSerialNumber"].ToString();
            }
            catch (Exception)
            {
                // Mono has no WMI: like GetCPUId, the machine data falls back to a fixed value.
                return "";
            }
        }

        /// <summary>
        /// Returns the MAC of the first IP-enabled adapter with colons removed, so
        /// "00:1A:2B:3C:4D:5E" becomes "001A2B3C4D5E", or an empty string if none qualifies; WMI
        /// errors are not caught here.
        /// </summary>
        public static string GetMACAddress()
        {
            System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");
            System.Management.ManagementObjectCollection moc = mc.GetInstances();
            string MacAddress = String.Empty;
            foreach (System.Management.ManagementObject mo in moc)
            {
                // Once a MAC is found, later adapters are still disposed but not read.
                if (MacAddress == String.Empty)// only return MAC Address from first card
                {
                    if ((bool)mo["IPEnabled"] == true) MacAddress = mo["MacAddress"].ToString();
                }
                mo.Dispose();
            }

            MacAddress = MacAddress.Replace(":", "");
            return MacAddress;
        }

        /// <summary>
        /// Any exception, including WMI being unavailable, yields the fixed fallback string instead
        /// of the processor ID.
        /// </summary>
        public static string GetCPUId()
        {
            try
            {
                string cpuInfo = String.Empty;
                string temp = String.Empty;
                System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_Processor");
                System.Management.ManagementObjectCollection moc = mc.GetInstances();
                foreach (System.Management.ManagementObject mo in moc)
                {
                    if (cpuInfo == String.Empty)
                    {// only return cpuInfo from first CPU
                        cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
                    }
                }
                return cpuInfo;
            }
            catch (Exception)
            {
                return "12345";
            }
        }
	}

	public sealed class License
	{
		public const string LICENSE_TYPE_ACTIVATED = "ACTIVATED";
		public const string LICENSE_TYPE_TRIAL = "TRIAL";
		public const string LICENSE_TYPE_EXPIRED = "EXPIRED";
        public const string TRIAL_EVALUATE = "EVALUATE";
        public const string TRIAL_ACTIVATE = "ACTIVATE";
        public const string DAYS_REMAINING = "You may continue to evaluate this software without activation. Your evaluation period will continue for {0} days.";
        public const string RUNS_REMAINING = "You may continue to evaluate this software without activation. Your evaluation period will continue for {0} runs.";

		// Fields within License file
		private string	_product;	// Used by encryption
		private string  _serial;
		private string	_email;
		//System data
		private string	_harddisk;
		private string	_nic;
		private string	_processor;
		// CSV Registration number, in hex
		private string	_csv;
		// Unlock number, in Hex
		private string	_ack;
		// Expire
		private DateTime _expDate;
		private bool _hb;
		public string _PCHash=null;
		public string _LicHash=null;

		/// <summary>
		/// Machine fields are set before GetReg runs, because DecodeCSV may then replace _nic and
		/// _expDate with values from the file.
		/// </summary>
		public License()
		{
			_product=Product.PRODUCT_CODE;
			_harddisk= MachineInfo.GetVolumeSerial("C");
			// This literal, not a real MAC, is what enters the hash unless the license file
			// supplies a NIC= value.
			_nic = "MACAddress";
			_processor = MachineInfo.GetCPUId();
			// MinValue means no expiry; HashSN and Check both test against it.
			_expDate = DateTime.MinValue;
			_hb = true;
			GetReg();
		}

		// Read-only properties
		public string SerialNo{get{return _serial;}}
		public string EMailAddress{get{return _email;}}
		public string RegistrationCode{get{return _csv;}}
		public string ActivationCode{get{return _ack;}}
		public DateTime ExpirationDate{get{return _expDate;}}

		/// <summary>
		/// Overwrites the license file with _csv and, when present, _ack; any write failure is
		/// silently ignored.
		/// </summary>
		public void SetReg()
		{
			string licPath = GetLicPath();

			try
			{
				TextWriter tw = new StreamWriter(licPath);
				tw.WriteLine(_csv) ;
                if (_ack != null) tw.WriteLine(_ack);

				tw.Close();
			}
			catch(Exception)
			{
			}
		}

        /// <summary>
        /// Picks the directory from Product.PATH_TO_LICENSE, creates it when needed, and appends
        /// PRODUCT_NAME plus ".Lic".
        /// </summary>
        internal static string GetLicPath()
        {
            string dir  = "";
            PathToLicense PATH_TO_LICENSE = Product.PATH_TO_LICENSE;
            switch (PATH_TO_LICENSE)
            {
                case PathToLicense.ProgramData:
                    dir = DICOMCommon.GlobalObjects.specialPaths.CommonProgramData;
                    break;
                case PathToLicense.EXEFolder:
                    dir = DICOMCommon.GlobalObjects.specialPaths.InstallationDirectory;
                    break;
                case PathToLicense.UserData:
                    dir = DICOMCommon.GlobalObjects.specialPaths.PerUserProgramData;
                    break;
            }
            // The installation directory is assumed to exist; the data directories are created on
            // first use.
            if (PATH_TO_LICENSE != PathToLicense.EXEFolder && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            dir = Path.Combine(dir, Product.PRODUCT_NAME+".Lic");
            return dir;
        }

        /// <summary>
        /// A missing file leaves serial, email, _csv and _ack null, so Check later returns false.
        /// </summary>
        private void GetReg()
        {
            string licPath = GetLicPath();
            if (!File.Exists(licPath)) // Could not read
                return;

            try
            {
                TextReader tr = new StreamReader(licPath);
                _csv = tr.ReadLine(); // Read first line
                if (_csv != null) // we have a Serial NO!
                    DecodeCSV(_csv);

                // Peek returns -1 at end of stream, so a file holding only the registration line
                // leaves _ack null.
                if (tr.Peek() != -1) // has another line
                {
                    _ack = tr.ReadLine();
                }
                tr.Close();
            }
            catch (Exception e)
            {
                // Fields read before the failure keep their values; the error goes to the Windows
                // event log under a fixed source name.
                EventLog.WriteEntry("RZHL7Pro", e.Message, EventLogEntryType.Error);
            }
        }

		/// <summary>
		/// Splits the code on ':' with field 0 as the hash, field 1 as the expiry in
		/// DateTime.ToBinary form, and any field 2 turning off machine binding; it then recomputes
		/// with HashSN and compares full strings, returning false for null.
		/// </summary>
		private bool ValidateHash(string aHash)
		{
            if (aHash != null)
            {
                char[] delim = "\x3a".ToCharArray(); // :
                string[] hashArr = aHash.Split(delim);
                // These assignments persist even when the comparison fails, changing what later
                // hashes and Check use.
                if (hashArr.Length > 1) _expDate = DateTime.FromBinary(Int64.Parse(hashArr[1]));
                if (hashArr.Length > 2 ) _hb = false;
                _LicHash = hashArr[0];
                string retHash = ""; /* ret Value */
                HashSN(ref retHash);
                string[] retArr = retHash.Split(delim);
                _PCHash = retArr[0];
                // The comparison is case-sensitive and HashSN yields upper-case text, which is why
                // Activate upper-cases its input.
                return retHash == aHash;
            }
            else return false;
		}

		/// <summary>
		/// Hashes product, serial and email, plus disk, NIC and processor when _hb is set, plus a
		/// formatted expiry when one exists.
		/// </summary>
		private void HashSN(ref string aRetHash)
		{
			string smallHash;
			string bigHash="";

			string strHash = _product+ _serial+ _email+(_hb?_harddisk+_nic+_processor:"")+(_expDate>DateTime.MinValue?_expDate.ToBinary().ToString("+{0:X}"):"");

			byte[] buffer = System.Text.Encoding.ASCII.GetBytes(strHash);
			byte[] enHash;
			/* Compute SHA1 hash */
			System.Security.Cryptography.SHA1Managed crypt2 = new System.Security.Cryptography.SHA1Managed();
			// SHA-1 gives 20 bytes, which become 40 lower-case hex characters below.
			enHash = crypt2.ComputeHash(buffer);

			// build hash as hex encoded string
			for(int i=0; i < enHash.Length; i++)
			{
				bigHash += String.Format("{0:x2}", enHash[i]);
			}
			// Truncate 1/3
			smallHash=bigHash.Substring(0,12);
			// Keeps the first 12 hex characters upper-cased; bound codes add ":expiry" only if
			// expiry is set, while unbound codes always end ":expiry:A".
			aRetHash=_hb?smallHash.ToUpper()+(_expDate>DateTime.MinValue?":"+_expDate.ToBinary().ToString():""):smallHash.ToUpper()+":"+_expDate.ToBinary().ToString()+":A";
		}

		/// <summary>
		/// SN and EMAIL each end at the next comma, so they must be followed by one; REGCODE runs
		/// to the end and is hex-decoded to ASCII before PRODUCT, HDSN, NIC, CPUID and EXP are cut
		/// out.
		/// </summary>
		private void DecodeCSV(string strCSVin)
		{
			// Get Serial no
			_serial=strCSVin.Substring(strCSVin.IndexOf("SN=")+3,strCSVin.IndexOf(",",strCSVin.IndexOf("SN="))-	strCSVin.IndexOf("SN=")-3);
			// Get email address
            _email = strCSVin.Substring(strCSVin.IndexOf("EMAIL=") + 6, strCSVin.IndexOf(",", strCSVin.IndexOf("EMAIL=")) - strCSVin.IndexOf("EMAIL=") - 6);

			// Get Encrypted string
			string strEnc=strCSVin.Substring(strCSVin.IndexOf("REGCODE=")+8);
			// Convert to Bytes
			byte[] redBytes=new byte[strEnc.Length/2];
			// An odd-length REGCODE drops its final character; each two-digit pair becomes one
			// byte.
			for(int i=0; i < strEnc.Length-1; i+=2)
			{
				redBytes[i/2]=Byte.Parse(strEnc.Substring(i, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
			}
			// Convert to String
			strEnc=new string(System.Text.Encoding.ASCII.GetChars(redBytes));

			// Separate
			string prod=strEnc.Substring(strEnc.IndexOf("PRODUCT=")+8,strEnc.IndexOf(",",strEnc.IndexOf("PRODUCT="))-	strEnc.IndexOf("PRODUCT=")-8);
			string hdsn=strEnc.Substring(strEnc.IndexOf("HDSN=")+5,strEnc.IndexOf(",",strEnc.IndexOf("HDSN="))-	strEnc.IndexOf("HDSN=")-5);
			string nic=strEnc.Substring(strEnc.IndexOf("NIC=")+4,strEnc.IndexOf(",",strEnc.IndexOf("NIC="))-	strEnc.IndexOf("NIC=")-4);
			// Of the decoded machine fields, only NIC is stored, so it feeds the hash.
			_nic=nic;
			string cpuid=strEnc.Substring(strEnc.IndexOf("CPUID=")+6,strEnc.IndexOf(",",strEnc.IndexOf("CPUID="))-	strEnc.IndexOf("CPUID=")-6);
			// See if we have Expire Date
			DateTime expDate;
			expDate=DateTime.Now;
			int n=strEnc.IndexOf("EXP=");
			// EXP is optional, and an empty or unparsable value leaves _expDate unchanged.
			if(n>=0)
			{
				string expdtstr=strEnc.Substring(strEnc.IndexOf("EXP=")+4,strEnc.IndexOf(",",strEnc.IndexOf("EXP="))-	strEnc.IndexOf("EXP=")-4);
				bool isParsed=false;
				if(expdtstr.Length>0)
					isParsed=DateTime.TryParse(expdtstr, out expDate);
				if(isParsed)
				{
					_expDate=expDate;
				}
			}
			string strMsVrf=strEnc.Substring(strEnc.IndexOf("MSVERIFY=")+9);
		}
				/// <summary>
				/// Builds the machine payload without an EXP field and hex-encodes its ASCII as two
				/// upper-case digits per byte.
				/// </summary>
				private string EncodeCSV()
				{
					string strcsv;

					strcsv=string.Format("PRODUCT={0},HDSN={1},NIC={2},CPUID={3},MSVERIFY={4}",_product,_harddisk,_nic,_processor,"SOLVINIX");
					byte[] inBytes=System.Text.Encoding.ASCII.GetBytes(strcsv);
					strcsv=string.Empty;
					for(int i=0; i < inBytes.Length; i++)
					{
						strcsv += String.Format("{0:x2}", inBytes[i]);
					}

					return strcsv.ToUpper();
		}

		/// <summary>
		/// Serial and email must not contain commas, or DecodeCSV cannot read them back; SetReg
		/// also rewrites any existing activation line.
		/// </summary>
		public string EncodeCSV(string serialNo, string eMailAddr)
		{
			_serial=serialNo;
			_email=eMailAddr;
			_csv=string.Format("SN={0},EMAIL={1},REGCODE={2}",serialNo,eMailAddr,EncodeCSV());
			SetReg();
			return _csv;
		}

		/// <summary>
		/// Stores the code in its original case after an upper-cased match, then saves it as the
		/// file's second line.
		/// </summary>
		public ACTIVATION_ERROR_CODES Activate(string phActvnCode)
		{
			if(ValidateHash(phActvnCode.ToUpper()))
			{
				_ack=phActvnCode;
				SetReg();
				return ACTIVATION_ERROR_CODES.ACTIVATED;
			}
			else
			{
				return ACTIVATION_ERROR_CODES.INVALID_SERIAL;
			}
		}

		/// <summary>
		/// Returns false when no activation code was loaded or stored, since ValidateHash rejects
		/// null.
		/// </summary>
		public bool Check()
		{
			return ValidateHash(_ack) && (_expDate==DateTime.MinValue || _expDate>DateTime.Now); // Validate hash and check expiration date (if in the future)
		}
	}
}
