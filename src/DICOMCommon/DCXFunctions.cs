using System.Runtime.InteropServices;

namespace DICOMCommon
{
    /// <summary>
    /// Helpers over the DICOM toolkit's objects.
    /// </summary>
    public static class DCXFunctions
    {
        /// <summary>
        /// Releases a toolkit object that came through COM; managed toolkit objects need no release.
        /// </summary>
        public static void ReleaseComObject(object o)
        {
            if (o != null && Marshal.IsComObject(o))
                Marshal.ReleaseComObject(o);
        }
    }
}
