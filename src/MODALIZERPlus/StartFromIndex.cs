/*
 * Names three start points, MWL, QR and Viewer, with values 0 to 2 in that order.
 */
using System.Windows.Forms;
using DICOMCommon;
using DICOMViewerDAL;
using System.Security.Cryptography;
using System.Management;

namespace MODALIZERPlus
{
    public enum StartFromIndex
    {
        MWL, QR, Viewer
    }
}
