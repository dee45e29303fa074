/*
 * Defines the contract an image implementation exposes for loading a file, rendering frames,
 * windowing and LUT selection. It also defines the contract for interactive mouse tools.
 */
using DICOMCommon;
using DICOMViewerDAL;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace DICOMViewLibrary
{
    public interface IBaseImage
    {
        int Width { get;set; }
        int Height { get;set; }
        double ScaleDownRelation { get; }
        bool IsLUT { get; set; }
        List<DICOMPresentationModule> DICOMPresentationModules { get; }
        void LoadFile(string imgPath, string SOPInstanceUID, List<DICOMPresentationModule> resModule);
        void InitImage();
        bool IsImageLoaded();
        Bitmap GetFrameBitmap(int FrameNum, float annFontSize = 10);
        /// <summary>
        /// annFontSize defaults to 10 here and in GetFrameBitmap, and GetWindow returns the pair in
        /// the same order, center then width.
        /// </summary>
        void SetWindow(double WC, double WW, float annFontSize = 10);
        void SelectLUT(int LUTIndex);
        bool IsGSPSSelected();
        string GetGSPSFilePath();
        void GetWindow(out double wc, out double ww);
        void CleanMemory();
        bool SetProperty(string PropertyName, string PropertyValue);
        string GetProperty(string PropertyName);
        string[] GetLUTS();
    }

    public interface IUserToolInterface
    {
        void MouseDown(int MouseX, int MouseY);
        void MouseUp(int MouseX, int MouseY);
        /// <summary>
        /// Takes the bitmap by ref, so an implementation may replace the caller's bitmap, and it
        /// also returns a bool.
        /// </summary>
        bool MouseMove(int MouseX, int MouseY, ref Bitmap BitmapToDraw);
        MemoryStream GetCursor();
        UserTools GetMyType();
    }

}
