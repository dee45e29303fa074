/*
 * Models a text note placed on the image, with a top-left corner, a bottom-right corner taken from
 * the user text box, a cross handle and a label showing the text. While drawing, each click reads
 * the text box value and position. On the last click, non-empty text fills and sizes the label,
 * while empty text removes the note and interrupts the tool. Double-clicking the label reopens the
 * text box for editing, and UpdateLabel ends that edit. Moves, rescales, flips and rotations
 * reposition the label and, for editable notes, the cross.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace DrawingToolsLibrary
{
    public class TextMeasurement : UIMeasurementBase, UIMeasurementInterface
    {

        /// <summary>
        /// The corners are _Points[0] and _Points[1]; the difference of their real points gives the
        /// label size.
        /// </summary>
        MeasurementPoint left_top_corner;
        MeasurementPoint right_bottom_corner;
        CrossGraphic cross;
        LabelGraphic label;
        /// <summary>
        /// The last text read from the user text box.
        /// </summary>
        public string userText { get; private set; }
        public TextMeasurement()
            : base()
        {}

        /// <summary>
        /// called from tool.AddReadOnly() to draw graphic on Viewer 
        /// </summary>
        /// <param name="points"></param>
        /// <param name="text"></param>
        /// <param name="mci"></param>
        /// <param name="currentData"></param>
        /// <param name="pTool"></param>
        /// <param name="gspsPath"></param>
        public TextMeasurement (PointF[] points, string text, MeasurementCommonInfo mci, ToolCurrentData currentData, UIToolInterface pTool, string gspsPath) : base(mci, currentData)
        {
            _mesTool = pTool;
            InteractiveCalculation = true;
            GSPSPath = gspsPath;

            left_top_corner = new MeasurementPoint(points[0], mci.iImageManipulator);
            right_bottom_corner = new MeasurementPoint(points[1], mci.iImageManipulator);
            _Points.Add(left_top_corner);
            _Points.Add(right_bottom_corner);
            // Read-only notes get only a label, with no cross.
            label = MCI.GDI.AddLabel(_graphic_objects, left_top_corner.RealPoint, Size.Empty, ""
                , Color.Orange, StaticRepository.LineWidth, false);     
            UpdateLabel(text);
            UpdatePosition();
        }

        public TextMeasurement(Point MousePosition, MeasurementCommonInfo pMCI, ToolCurrentData pCurrentData, TextTool pTl)
            : base(pMCI, pCurrentData)
        {
            // Two clicks finish a note.
            _DrawingClicksAmount = 2;
            _mesTool = pTl;
            left_top_corner = new MeasurementPoint(MousePosition, MCI.iImageManipulator);
            right_bottom_corner = new MeasurementPoint(MousePosition, MCI.iImageManipulator);
            _Points.Add(left_top_corner);
            _Points.Add(right_bottom_corner);
            cross = MCI.GDI.AddCross(_graphic_objects, left_top_corner.RealPoint, StaticRepository.CrossSize
                                                                , Color.YellowGreen, Color.Orange, StaticRepository.LineWidth, GraphicPart.AllShape, -1);

            label = MCI.GDI.AddLabel(_graphic_objects,left_top_corner.RealPoint, Size.Empty, ""
                , Color.Orange, StaticRepository.LineWidth,true);
            // A double-click on the label starts editing.
            label._control.DoubleClick += new System.EventHandler(StartTextEdit);
            label._control.Enabled = true;
        }

        private void StartTextEdit(object sender, EventArgs e)
        {
            String curText = label.text;
            Point pt = label.Position;
            (_mesTool as TextTool).CurrentTextEditMes = this;
            MCI.iImageManipulator.ToggleUserTextBox(pt, false, curText);
        }

        public TextMeasurement(MeasurementCommonInfo pMCI, DICOMViewerDAL.Measurement mes, UIToolInterface tl, double Zoom, ToolCurrentData pCurrentData) : base(pMCI, mes, 
            tl, Zoom, pCurrentData) {}
        
        #region overrided virtual methods of UIMeasurementBase 
        public override void Calculate(bool AddPoints, double Zoom, bool FromMouseUp)
        {
            BeforeSave(AddPoints, Zoom);
            if (!AddPoints)
            {
                this._DBMeasurement.Points[0].X = left_top_corner.OriginalPoint.X / MCI.iImageManipulator.ScaleDownFactor;
                this._DBMeasurement.Points[0].Y = left_top_corner.OriginalPoint.Y / MCI.iImageManipulator.ScaleDownFactor;
                this._DBMeasurement.Points[1].X = right_bottom_corner.OriginalPoint.X / MCI.iImageManipulator.ScaleDownFactor;
                this._DBMeasurement.Points[1].Y = right_bottom_corner.OriginalPoint.Y / MCI.iImageManipulator.ScaleDownFactor;
            }
            this._DBMeasurement.Label = userText;
            // After the corners are written, divided by ScaleDownFactor, the user text becomes the
            // record's label and the base calculation runs.
            base.Calculate(AddPoints, Zoom, FromMouseUp);
        }

        public override void InteractiveCalculate(double Zoom)
        {
            base.InteractiveCalculate(Zoom);
        }
        public override void OnDrawingClick(Point MousePosition, int ClicksNumber, double Zoom, out bool IsLastClick)
        {
            //Has to be perfomred before "OnDrawingClick()" which has state "_IsFinished = True"  
            GetUserText();
            base.OnDrawingClick(MousePosition, ClicksNumber, Zoom, out IsLastClick);
            UpdateMeasurement(MousePosition, IsLastClick); 
        }

        public void UpdateMeasurement(Point MousePosition, bool IsLastClick)
        {
            GetUserText(); 
            if (IsLastClick)
            {
                // Text made only of whitespace counts as empty.
                if (userText != null && userText.Trim().Length > 0)
                {
                    MCI.iImageManipulator.ToggleUserTextBox(MousePosition, true, "");
                    label.UpdateText(userText);
                    // The size is the corner difference, so corners (10, 20) and (110, 60) give a
                    // 100 by 40 label.
                    label.UpdateSize(new Size(right_bottom_corner.RealPoint.X - left_top_corner.RealPoint.X
                                                        , right_bottom_corner.RealPoint.Y - left_top_corner.RealPoint.Y));
                    label.Visible = true;
                }
                else
                {
                    // Empty text discards the whole note.
                    RemoveAllShapes();
                    RemoveLabels();
                    _mesTool.InterruptDrawing();
                }
                MCI.GDI.Update();
            }
        }

        //To get currenly entered in userTextBox text 
        private void GetUserText()
        {
            Point pt = new Point();
            // The text box position becomes the new bottom-right corner: the shift from the
            // current corner is computed, any leftover fraction cleared, and the shift applied.
            userText = MCI.iImageManipulator.GetUserTextBoxValue(out pt);
            PointF shifts = CalculateShifts(right_bottom_corner.RealPoint, pt);
            right_bottom_corner.ClearShiftRemainder();
            right_bottom_corner.UpdatePoints(shifts.X, shifts.Y);
        }

        public override void OnMovingStart()
        {
            base.OnMovingStart();
        }

        public override void RemoveLabels()
        {
            // Label graphics are removed and the text annotation UI is reset before the base
            // removal runs.
            foreach (BaseGraphicObject gr in this._graphic_objects.Where(o => o is LabelGraphic))
                this.MCI.GDI.RemoveGraphicObject(gr);
            this.MCI.iImageManipulator.ToggleUserTextAnnotationUI(Point.Empty, true, "");
            base.RemoveLabels();
        }

        public override void ResetScale(double Factor)
        {
            base.ResetScale(Factor);
            UpdatePosition();
        }

        public override void SetFlipRotate()
        {
            base.SetFlipRotate();
            UpdatePosition();
        }

        public override void SetVisibility(bool IsVisible)
        {
            base.SetVisibility(IsVisible);
        }

        public override void Shift(double ShiftX, double ShiftY)
        {
            base.Shift(ShiftX, ShiftY);
            UpdatePosition();
        }

        private void UpdatePosition()
        {
            // The label always follows the first point; the cross follows it only for editable
            // notes, since read-only ones have none.
            label.UpdatePosition(_Points[0].RealPoint);
            if (!this.ReadOnly)
            {
                cross.UpdatePosition(_Points[0].RealPoint);
                MCI.GDI.Update();
            }
        }
        public override void UpdateShapes(Point oldMousePosition, Point newMousePosition)
        {
            PointF shifts = CalculateShifts(oldMousePosition, newMousePosition);
            // Dragging moves the whole note through Shift.
            Shift(shifts.X, shifts.Y);
        }

        public override void Zoom(double Zoom)
        {
            base.Zoom(Zoom);
        }
        #endregion

        protected override void BuildFiguresFromDB(DICOMViewerDAL.Measurement mes)
        {
            base.BuildFiguresFromDB(mes);
        }

        protected override void MouseDownHandler(string senderDesc)
        {
                base.MouseDownHandler(senderDesc);
        }

        protected override void onMouseLeave(object sender, EventArgs e)
        {
            base.onMouseLeave(sender, e);
        }

        /// <summary>
        /// To set Label and also label's size according to the text size
        /// </summary>
        /// <param name="txt"></param>
        public void UpdateLabel(String txt)
        {
            // An editable note reads the text box first so the size uses its current corner. Clearing
            // CurrentTextEditMes ends the edit for this note.
            if (!this.ReadOnly)
                GetUserText();
            _DBMeasurement.Label = txt;
            label.UpdateText(txt);
            label.UpdateSize(new Size(right_bottom_corner.RealPoint.X - left_top_corner.RealPoint.X
                                                   , right_bottom_corner.RealPoint.Y - left_top_corner.RealPoint.Y));
            (_mesTool as TextTool).CurrentTextEditMes = null;
        }
    }
}
