/*
 * Holds program-wide drawing settings and a measurement id counter as static properties that any
 * code can change. The static constructor sets the defaults, such as a line width of 2 and a cross
 * size of 12.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

namespace DrawingToolsLibrary
{
    #region General Static Values 
    public static class StaticRepository
    {
        public static int NewMeasurementId { get; set; }

        public static int LineWidth { get; set; }
        public static int CatchingLineWidth { get; set; }
        public static int CatchingRectangleSize { get; set; }
        public static int CrossSize { get; set; }
      static StaticRepository()
        {
            NewMeasurementId = 0;
            LineWidth = 2;
            CrossSize = 12;
            CatchingLineWidth = 40; //width of the catching rectangles expanded
            CatchingRectangleSize = 50; //width of the catching rectangles expanded
        }
    } 
    #endregion

}
