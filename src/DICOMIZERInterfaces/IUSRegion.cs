using System.Drawing;

namespace DICOMIZERInterfaces
{
    /// <summary>
    /// One ultrasound region of an image (Sequence of Ultrasound Regions, PS3.3 C.8.5.5).
    /// </summary>
    public interface IUSRegion
    {
        /// <summary>
        /// The region's bounds in image pixels (Region Location Min X0/Y0 to Max X1/Y1).
        /// </summary>
        Rectangle RegionLocationValue { get; }

        /// <summary>
        /// Millimetres per pixel along X inside the region.
        /// </summary>
        double PhysicalDeltaX { get; }

        /// <summary>
        /// Millimetres per pixel along Y inside the region.
        /// </summary>
        double PhysicalDeltaY { get; }
    }
}
