/*
 * Base behaviour shared by drawn measurements: it holds the measurement's points, its graphic
 * objects and a DAL Measurement record, and routes mouse events from the controlled graphics to
 * the owning tool. A new measurement takes its file, study and frame data from the tool. One
 * loaded from storage rebuilds its points by multiplying the stored coordinates by a zoom. Mouse
 * handlers are swapped as a set: while idle the graphics listen for enter, leave and down, and
 * during a move they listen for move and up instead. The two static flags are shared by every
 * measurement.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;


using DICOMViewerDAL;
using System.Drawing;
using System;
using DICOMIZERInterfaces;


namespace DrawingToolsLibrary
{

    public class UIMeasurementBase : UIMeasurementInterface
    {
        /// <summary>
        /// Shared across all measurements: set when a new measurement is constructed, and cleared
        /// when drawing ends or is interrupted.
        /// </summary>
        public static bool IsAnyDrawing = false;
        /// <summary>
        /// Shared flag: set when the pointer enters any measurement's graphic, cleared on leave,
        /// mouse up or mouse-down handling.
        /// </summary>
        public static bool IsAnyEntered = false;
        protected int _DrawingClicksAmount = 0;
        protected ToolCurrentData myCurrentData;
        protected DICOMViewerDAL.Measurement _DBMeasurement = null;
        protected UIToolInterface _mesTool = null;
        protected MeasurementCommonInfo MCI = null;

        protected List<MeasurementPoint> _Points = null;
        protected List<BaseGraphicObject> _graphic_objects = new List<BaseGraphicObject>();
        /// <summary>
        /// Reset to DateTime.MinValue whenever the points are rebuilt or shifted.
        /// </summary>
        protected DateTime last_draw_time;

        /// <summary>
        /// Recomputed on every access, so it follows the current isControlled flags. Only these
        /// objects have a _control to enable and receive mouse handlers.
        /// </summary>
        protected List<BaseGraphicObject> _controlled_graphics
        {
            get { return _graphic_objects.Where(obj => obj.isControlled).ToList(); }
        }

        public int DrawingClicksAmount { get { return _DrawingClicksAmount; } }
        public int FrameIndex { get { return _DBMeasurement.FrameNo; } }
        public string FilePath { get { return _DBMeasurement.FilePath; } }
        public bool InteractiveCalculation { get; set; }
        public string GSPSPath { get; protected set; }
        /// <summary>
        /// A non-empty GSPS path makes the measurement read-only; a null or empty path leaves it
        /// editable.
        /// </summary>
        public bool ReadOnly { get { return GSPSPath != null && GSPSPath.Length > 0; } }

        public UIMeasurementBase()
        {
            InteractiveCalculation = false;
        }
        /// <summary>
        /// Constructor for a measurement being drawn: it copies MCI, starts with no points and
        /// builds the record from the tool's current file, patient, study, series, SOP and frame
        /// fields.
        /// </summary>
        public UIMeasurementBase(MeasurementCommonInfo pMCI, ToolCurrentData pCurrentData)
        {
            myCurrentData = pCurrentData;
            MCI = new MeasurementCommonInfo(pMCI);
            _Points = new List<MeasurementPoint>();
            _DBMeasurement = new DICOMViewerDAL.Measurement(
                myCurrentData.myAnalysisFunction,
                myCurrentData.currentFilePath,
                myCurrentData.currentPatientID,
                myCurrentData.currentStudyUID,
                myCurrentData.currentSeriesUID,
                myCurrentData.currentSOPInstanceUID,
                myCurrentData.currentSOPClassUID,
                myCurrentData.currentFrameNo);
            InteractiveCalculation = false;
            IsAnyDrawing = true;
        }
        /// <summary>
        /// Constructor for a stored measurement; OnDBConstructor does the rebuilding.
        /// </summary>
        public UIMeasurementBase(MeasurementCommonInfo pMCI, DICOMViewerDAL.Measurement mes, UIToolInterface tl, double Zoom, ToolCurrentData pCurrentData)
        {
            myCurrentData = pCurrentData;
            InteractiveCalculation = false;
            OnDBConstructor(pMCI, mes, tl, Zoom);
        }

        public DICOMViewerDAL.Measurement GetMeasurement()
        {
            return _DBMeasurement;
        }

        /// <summary>
        /// Stop attaches the move-and-up handler set and disables the controls; Start restores the
        /// enter, leave and down handlers and enables the controls.
        /// </summary>
        public void Stop()
        {
            SetShapeEvents(false);
            foreach (BaseGraphicObject obj in _controlled_graphics)
            {
                obj._control.Enabled = false;
            }
        }
        public void Start()
        {
            SetShapeEvents(true);
            foreach (BaseGraphicObject obj in _controlled_graphics)
            {
                obj._control.Enabled = true;
            }

        }
        /// <summary>
        /// Stored point coordinates are multiplied by Zoom; a stored X of 120 with Zoom 0.5 gives
        /// 60. BuildFiguresFromDB runs before SetShapeEvents because handlers are attached only to
        /// graphic objects already in _graphic_objects.
        /// </summary>
        protected void OnDBConstructor(MeasurementCommonInfo pMCI, DICOMViewerDAL.Measurement mes, UIToolInterface tl, double Zoom)
        {
            MCI = new MeasurementCommonInfo(pMCI);
            _Points = new List<MeasurementPoint>();
            foreach (DBMeasurementPoint db in mes.Points)
            {
                _Points.Add(new MeasurementPoint(db.X * Zoom, db.Y * Zoom, pMCI.iImageManipulator));
            }
            _DBMeasurement = mes;
            _mesTool = tl;
            BuildFiguresFromDB(mes);
            SetShapeEvents(true);
            _DBMeasurement.HR_Minus = mes.HR_Minus;
            _DBMeasurement.HR = mes.HR;
            _DBMeasurement.HR_Minus = mes.HR_Minus;
        }
        /// <summary>
        /// Rewrites the stored points when AddPoints is set or the record has none yet, dividing
        /// each original point by ScaleDownFactor. An original X of 300 with factor 2 is stored as
        /// 150. Values is cleared on every call and the record is marked Changed.
        /// </summary>
        protected void BeforeSave(bool AddPoints, double Zoom)
        {
            if (AddPoints || _DBMeasurement.Points.Count == 0)
            {
                _DBMeasurement.Points.Clear();
                foreach (MeasurementPoint p in _Points)
                {
                    _DBMeasurement.AddPoint(p.OriginalPoint.X / MCI.iImageManipulator.ScaleDownFactor, p.OriginalPoint.Y / MCI.iImageManipulator.ScaleDownFactor);
                }
            }
            _DBMeasurement.Values.Clear();
            _DBMeasurement.Changed = true;
        }
        protected virtual void BuildFiguresFromDB(DICOMViewerDAL.Measurement mes)
        {

        }
        /// <summary>
        /// Each point is re-derived from its original coordinates; SetFlipRotate and Zoom do the
        /// same.
        /// </summary>
        public virtual void ResetScale(double Factor)
        {
            last_draw_time = DateTime.MinValue;
            foreach (MeasurementPoint p in _Points)
            {
                p.SetPointsByOriginal();
            }
        }
        public virtual void SetFlipRotate()
        {
            last_draw_time = DateTime.MinValue;
            foreach (MeasurementPoint p in _Points)
            {
                p.SetPointsByOriginal();
            }
        }
        /// <summary>
        /// Unlike the rescaling methods, this moves each point by the given offsets instead of
        /// re-deriving it.
        /// </summary>
        public virtual void Shift(double ShiftX, double ShiftY)
        {
            last_draw_time = DateTime.MinValue;
            foreach (MeasurementPoint p in _Points)
            {
                p.UpdatePoints(ShiftX, ShiftY);
            }
        }
        public virtual void Zoom(double Zoom)
        {
            last_draw_time = DateTime.MinValue;
            foreach (MeasurementPoint p in _Points)
            {
                p.SetPointsByOriginal();
            }
        }
        /// <summary>
        /// Returns the mouse movement from the old position after DisplayParameters.AdjustPoint
        /// applies the current flips and rotation.
        /// </summary>
        public PointF CalculateShifts(System.Drawing.Point oldMousePosition, System.Drawing.Point newMousePosition)
        {
            Point adjustedPos = DICOMViewLibrary.DisplayParameters.AdjustPoint(oldMousePosition, newMousePosition, MCI.iImageManipulator.CurrentDisplayParameters.FlipHorizontally, MCI.iImageManipulator.CurrentDisplayParameters.FlipVertically, MCI.iImageManipulator.CurrentDisplayParameters.Rotate);
            double shiftX = adjustedPos.X - oldMousePosition.X;
            double shiftY = adjustedPos.Y - oldMousePosition.Y;
            return new PointF((float)shiftX, (float)shiftY);
        }

        /// <summary>
        /// Called by the tool when a move begins, so each point drops the shift remainder left from
        /// an earlier drag.
        /// </summary>
        internal void ClearShiftRemainders()
        {
            foreach (MeasurementPoint p in _Points)
                p.ClearShiftRemainder();
        }

        public virtual void UpdateShapes(System.Drawing.Point oldMousePosition, System.Drawing.Point newMousePosition)
        {

        }

        /// <summary>
        /// IsLastClick is true only when the click count equals DrawingClicksAmount, which stays 0
        /// unless a derived class sets it. With a value of 2, the second click ends drawing.
        /// </summary>
        public virtual void OnDrawingClick(System.Drawing.Point MousePosition, int ClicksNumber, double Zoom, out bool IsLastClick)
        {
            IsLastClick = ClicksNumber == DrawingClicksAmount;
            if (IsLastClick)
            {
                DrawingEndHandling(Zoom);
            }
        }

        public virtual void OnMovingStart()
        {

        }

        /// <summary>
        /// Re-enables the idle handlers, clears the shared drawing flag, and runs a full
        /// calculation that stores the points. It then resets the tool's click counter and asks the
        /// image manipulator to stop the tool.
        /// </summary>
        protected void DrawingEndHandling(double Zoom)
        {
            SetShapeEvents(true);
            IsAnyDrawing = false;
            Calculate(true, Zoom, false);
            (_mesTool as UIToolBase).ResetClicks();
            MCI.iImageManipulator.cbStopToolAndUIOnEnd();
        }

        public void SetShapeEvents(bool AttachEvents)
        {
            SetShapeEvents_tpControl(AttachEvents);
        }

        /// <summary>
        /// Handlers are assigned rather than added, so repeated calls leave one handler per event.
        /// </summary>
        public void SetShapeEvents_tpControl(bool AttachEvents)
        {
            foreach (BaseGraphicObject obj in _controlled_graphics)
            {
                if (AttachEvents)
                {
                    obj.MouseEnter = new EventHandler(onMouseEnter);
                    obj.MouseLeave = new EventHandler(onMouseLeave);
                    obj.MouseDown = new MouseEventHandler(onMouseDown);
                    obj.MouseMove = null;
                    obj.MouseUp = null;
                }
                else
                {
                    obj.MouseEnter = null;
                    obj.MouseLeave = null;
                    obj.MouseDown = null;
                    obj.MouseMove = new MouseEventHandler(onMouseMove);
                    obj.MouseUp = new MouseEventHandler(onMouseUp);
                }
            }

        }

        public virtual void Calculate(bool AddPoints, double Zoom, bool FromMouseUp)
        {
        }

        public virtual void InteractiveCalculate(double Zoom)
        {
        }

        /// <summary>
        /// Removes every graphic object from GDI, controlled or not, then removes the derived
        /// labels.
        /// </summary>
        public void RemoveAllShapes()
        {


            foreach (BaseGraphicObject control in _graphic_objects)
            {
                MCI.GDI.RemoveGraphicObject(control);
            }
            RemoveLabels();
        }

        public virtual void RemoveLabels()
        {

        }

        public void SetShapesColor(Color clr)
        {
            foreach (BaseGraphicObject obj in _controlled_graphics)
            {
                obj.SetColor(clr);
            }
            MCI.GDI.Update();
        }

        /// <summary>
        /// Only controlled objects have a control to enable, but every object's visibility follows
        /// the flag.
        /// </summary>
        public virtual void SetVisibility(bool IsVisible)
        {
            foreach (BaseGraphicObject obj in _graphic_objects)
            {
                if (obj.isControlled) obj._control.Enabled = IsVisible;
                obj.Visible = IsVisible;
            }
        }

        /// <summary>
        /// The entered graphic takes its own entered colour; the measurement's other controlled
        /// graphics turn yellow.
        /// </summary>
        public void SetShapesColorToEntered(int id)
        {
            foreach (BaseGraphicObject obj in _controlled_graphics)
            {
                if (obj.Id == id) obj.SetColor(obj.entered_color); else obj.SetColor(Color.Yellow);
            }
            MCI.GDI.Update();
        }

        /// <summary>
        /// Records this measurement as entered in the tool, where DeleteHiglightedMeasurement looks
        /// for it.
        /// </summary>
        protected void onMouseEnter(Object sender, EventArgs e)
        {
            if (sender is TransparentControl)
            {
                SetShapesColorToEntered((sender as TransparentControl).GraphicId);
                (sender as TransparentControl).SetCursorHand(true);
                IsAnyEntered = true;
                _mesTool.EnteredMeasurement = this;
            }
        }

        protected virtual void onMouseLeave(Object sender, EventArgs e)
        {
            if (sender is TransparentControl)
            {


                // While a measurement is being moved, the highlight and entered state are kept,
                // since the pointer can leave the graphic during a drag.
                if (!_mesTool.IsMoving)
                {
                    SetShapesColor(Color.Violet);
                    (sender as TransparentControl).SetCursorHand(false);
                    IsAnyEntered = false;
                    _mesTool.EnteredMeasurement = null;
                }

            }
        }
        /// <summary>
        /// Control-relative mouse coordinates are offset by the control's position before
        /// forwarding. The tool's MouseUp finishes the move before the tool is stopped.
        /// </summary>
        protected void onMouseUp(Object sender, MouseEventArgs e)
        {
            if (sender is TransparentControl)
            {
                Point p = (sender as TransparentControl).GetPoint();
                _mesTool.MouseUp(new Point(p.X + e.X, p.Y + e.Y));
                SetShapesColor(Color.Violet);
                (sender as TransparentControl).SetCursorHand(false);
                IsAnyEntered = false;
                _mesTool.EnteredMeasurement = null;
                MCI.iToolsHandler.StopTool();
            }
        }
        protected void onMouseDown(Object sender, MouseEventArgs e)
        {
            if (sender is TransparentControl)
            {
                TransparentControl control = sender as TransparentControl;
                _mesTool.SelectedMeasurement = this;
                // The selection is set before the tool's MouseDown, since the tool treats a
                // non-null selection as the start of a move. Square controls pass their point
                // index; other controls pass -1.
                MouseDownHandler(control.selectedGraphicPart, control is TransparentSquareControl ? (control as TransparentSquareControl).PointIndex : -1);
                Point p = (sender as TransparentControl).GetPoint();
                _mesTool.MouseDown(new Point(p.X + e.X, p.Y + e.Y));
            }
        }
        protected void onMouseMove(Object sender, MouseEventArgs e)
        {
            // Move events are forwarded only while the tool has a selection.
            if (sender is TransparentControl && _mesTool.IsMoving)
            {
                Point p = (sender as TransparentControl).GetPoint();
                _mesTool.MouseMove(new Point(p.X + e.X, p.Y + e.Y));
            }
        }
        protected virtual void MouseDownHandler(String senderDesc)
        {
            if (_mesTool.SelectedMeasurement == null) _mesTool.SelectedMeasurement = this;
            if (MCI.iToolsHandler._HandlingTool == null) MCI.iToolsHandler._HandlingTool = _mesTool;
            IsAnyEntered = false;
        }

        protected virtual void MouseDownHandler(GraphicPart graphicPart, int index = -1)
        {
            if (_mesTool.SelectedMeasurement == null) _mesTool.SelectedMeasurement = this;
            if (MCI.iToolsHandler._HandlingTool == null) MCI.iToolsHandler._HandlingTool = _mesTool;
            IsAnyEntered = false;
        }

        /// <summary>
        /// Bounding box of the real points; Min and Max throw if the point list is empty.
        /// </summary>
        public virtual Rectangle GetRectangle()
        {
            int xMin = _Points.Select(p => p.RealPoint.X).Min();
            int yMin = _Points.Select(p => p.RealPoint.Y).Min();
            int xMax = _Points.Select(p => p.RealPoint.X).Max();
            int yMax = _Points.Select(p => p.RealPoint.Y).Max();
            return new Rectangle(xMin, yMin, xMax - xMin, yMax - yMin);
        }


    }
}
