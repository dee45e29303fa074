using System.Windows.Forms;
using DICOMCommon;
using DICOMControlsLibraryVNext.DICOMTreeViewComponent;
using DICOMControlsLibraryVNext.InfoPanelControl;
using DICOMViewerDAL;
using DICOMException;
using System.Windows.Resources;
using DICOMViewLibrary.IHEImageViewer.IHE_IOCM_Implementation_Summary;
using DICOMViewLibrary.IHEImageViewer.IHE_IOCM_ActorTransactions;
using System.Windows.Interop;
using System.Security.Cryptography;
using System.Management;

namespace MODALIZERPlus
{
    /// <summary>
    /// MWL is 0 and therefore the default start when no value is set.
    /// </summary>
    public enum StartFromIndex
    {
        MWL, QR, Viewer
    }
}
