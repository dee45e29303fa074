namespace DICOMCommon
{
    /// <summary>
    /// Rotation values of an image in degrees, as the display parameters hold them (an int).
    /// </summary>
    public static class eRotateDirection
    {
        public const int RotateNone = 0;
    }
}
