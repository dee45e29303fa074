/*
 * Tool for comment text placed on the image. Starting a drawing calls the manipulator's
 * ToggleUserTextBox at the click point and adds a new TextMeasurement. Read-only text annotations
 * from a presentation state become TextMeasurements bound to their source path. The other
 * overrides forward to UIToolBase unchanged.
 */
using DICOMViewerDAL;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DrawingToolsLibrary
{
    public class TextTool: UIToolBase, UIToolInterface
    {
        /// <summary>
        /// Settable only inside this assembly; ToolsHandler.CurrentTextEditMes reads it from the
        /// first TextTool in its list.
        /// </summary>
        public TextMeasurement CurrentTextEditMes { get; internal set; }
        public TextTool(MeasurementCommonInfo pMCI, AnalysisFunction iAnalysisFunction)
            :base(pMCI, iAnalysisFunction)
        {
            MCI = pMCI;
            myCurrentData = new ToolCurrentData(iAnalysisFunction);
            // An empty list typed as UIMeasurementInterface, so TextMeasurement objects are added
            // through that interface type.
            _Measurements = new System.Collections.Generic.List<TextMeasurement>().OfType<UIMeasurementInterface>().ToList();
        }
        public override void Calculate()
        {            
            base.Calculate();
        }

        public override void DisplayFrameGraphics(int pFrameIndex)
        {
            base.DisplayFrameGraphics(pFrameIndex);
        }

        public override bool DrawingIsValid(Point MousePosition)
        {
            return base.DrawingIsValid(MousePosition);
        }

        protected override void OnDrawing(Point newMousePosition)
        {
            base.OnDrawing(newMousePosition);
        }

        /// <summary>
        /// The text box is toggled before the measurement is created and before base.OnDrawingStart
        /// runs; each new TextMeasurement shares this tool's myCurrentData.
        /// </summary>
        protected override void OnDrawingStart(Point MousePosition)
        {
            MCI.iImageManipulator.ToggleUserTextBox(MousePosition, false, "");
            
            _Measurements.Add(new TextMeasurement(MousePosition, MCI, myCurrentData, this));
            base.OnDrawingStart(MousePosition);
        }

        protected override void OnMovingStart()
        {
            base.OnMovingStart();
        }

        /// <summary>
        /// Annotations that are not TextAnnotation are ignored without calling the base. For text,
        /// the base call runs first, then the bounding box corners and unformatted text become a
        /// new TextMeasurement tagged with gspsPath.
        /// </summary>
        public override void AddReadOnly(BasicAnnotation ann, String gspsPath, string filePath = "", string sopInstanceUID = "", int frameNum = -1)
        {
            if (ann is TextAnnotation)
            {
                base.AddReadOnly(ann, gspsPath, filePath, sopInstanceUID, frameNum);
                var a = ann as TextAnnotation;
                var mes = new TextMeasurement(new PointF[] { a.BoundingBoxTopLeftHandCorner, a.BoundingBoxBottomRightHandCorner },
                    a.UnformattedTextValue, MCI, myCurrentData, this, gspsPath);
                _Measurements.Add(mes);
            }
        }
    }
}
