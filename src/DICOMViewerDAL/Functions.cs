using System;
using System.Collections.Generic;
using DICOMIZERInterfaces;
using rzdcxLib;

namespace DICOMViewerDAL
{
    /// <summary>
    /// Reads ultrasound regions of a file into the regions table and hands them back per file.
    /// </summary>
    public interface IUSRegionsHandler
    {
        List<IUSRegion> GetRegions(DICOMViewerDS.US_REGIONSDataTable tblRegions, int fileId);
        void ReadRegionsToTable(DICOMViewerDS.US_REGIONSDataTable tblRegions, DCXOBJ obj, int fileId);
    }

    /// <summary>
    /// Shared helpers of the data layer.
    /// </summary>
    public static class Functions
    {
        /// <summary>
        /// The ultrasound region reader is a native library that this machine does not have, so
        /// no handler is set and regions are not read.
        /// </summary>
        public static IUSRegionsHandler USRegionsHandler = null;

        public static bool USRegionsAvailable
        {
            get { return USRegionsHandler != null; }
        }

        /// <summary>
        /// Euclidean distance: (0,0) and (3,4) give 5.
        /// </summary>
        public static double CalculateDistanceBetweenTwoPoints(double x1, double y1, double x2, double y2)
        {
            return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        }
    }
}
