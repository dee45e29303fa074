/*
 * Base for measurement tools: it owns the list of measurements made with the tool and turns
 * forwarded mouse events into drawing a new measurement or moving the selected one. A non-null
 * selection means moving; otherwise a click counter tracks drawing, and the last list entry is
 * treated as the one being drawn. MouseDown starts a drawing or a move, and MouseMove updates
 * shapes. MouseUp finishes a move or records a click, ending drawing when the measurement reports
 * its last click. Cached zoom, start point, width, flips and rotation let UpdateScaleFlipRotate
 * rebuild measurements only when these change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DICOMViewerDAL;
using System.Drawing;
using System.Windows.Forms;

namespace DrawingToolsLibrary
{
    public class UIToolBase : UIToolInterface
    {
        protected ToolCurrentData myCurrentData;
        protected MeasurementCommonInfo MCI;
        /// <summary>
        /// Display zoom cached at the last update or file change.
        /// </summary>
        private double _CurrentImageZoom = 1;
        /// <summary>
        /// Image-to-screen relation, taken from CurrentRelation.
        /// </summary>
        private float _CurrentZoom = 0;
        private int _CurrentWidth = 0;
        protected Point _CurrentStartPoint;
        /// <summary>
        /// Null here; InterruptDrawing is the only method in this class that checks it for null.
        /// </summary>
        internal List<UIMeasurementInterface> _Measurements = null;

        protected bool FlipHorizontally = false;
        protected bool FlipVertically = false;
        protected int Rotate = 0;
        private bool _IsUpFromMoving = false;

        /// <summary>
        /// -1 means not drawing, 0 follows the first mouse down, and each valid mouse up adds one.
        /// </summary>
        protected int _DrawingClicksCounter = -1;
        protected UIMeasurementInterface _selectedMes = null;
        protected UIMeasurementInterface _enteredMes = null;
        protected bool _CalculateOnMove = true;


        private bool _IsLastClick = false;
        private bool _IsFirstClick = true;
        private OnMouseUp _OnMouseUp = null;

        /// <summary>
        /// Last accepted mouse position, used for move deltas and for pulling the cursor back;
        /// reset to (-1, -1) when a move ends.
        /// </summary>
        protected System.Drawing.Point _mousePosition = new System.Drawing.Point(-1, -1);
        public float CurrentZoom { get { return _CurrentZoom; } }
        public UIMeasurementInterface SelectedMeasurement
        {
            get
            {
                return _selectedMes;
            }
            set
            {
                _selectedMes = value;
            }
        }

        public UIMeasurementInterface EnteredMeasurement
        {
            get
            {
                return _enteredMes;
            }
            set
            {
                _enteredMes = value;
            }
        }

        /// <summary>
        /// Moving is defined only by having a selected measurement, which onMouseDown sets.
        /// </summary>
        public bool IsMoving
        {
            get
            {
                return _selectedMes != null;
            }
        }

        public bool CalculateOnMove
        {
            get
            {
                return _CalculateOnMove;
            }
            set
            {
                _CalculateOnMove = value;
            }
        }

        public bool IsUpFromMoving
        {
            get
            {
                return _IsUpFromMoving;
            }
            set
            {
                _IsUpFromMoving = value;
            }
        }

        public bool IsDrawing
        {
            get
            {
                return _DrawingClicksCounter > -1;
            }
        }

        public bool IsLastClick
        {
            set { _IsLastClick = value; }
            get { return _IsLastClick; }
        }

        public bool IsFirstClick
        {
            set { _IsFirstClick = value; }
            get { return _IsFirstClick; }
        }

        public OnMouseUp OnMouseUpHandler
        {
            get { return _OnMouseUp; }
            set { _OnMouseUp = value; }
        }

        public AnalysisFunction GetAnalysisFunction()
        {
            return myCurrentData.myAnalysisFunction;
        }

        /// <summary>
        /// Consructor of UIToolBase. Please ensure that this constructor is called while constructing the derived version of a smart pointer UIToolBase
        /// </summary>
        /// <param name="pMCI"></param>
        /// <param name="iAnalysisFunction"></param>
        public UIToolBase(MeasurementCommonInfo pMCI, AnalysisFunction iAnalysisFunction)
        {
            // Creates its own ToolCurrentData; SetFileInfo and SetFrame fill the file, study and
            // frame fields.
            myCurrentData = new ToolCurrentData(iAnalysisFunction);
            MCI = pMCI;
            if (MCI != null && MCI.iImageManipulator != null)
                _CurrentZoom = MCI.iImageManipulator.CurrentRelation;
            ResetClicks();
        }

        public void ClearAll()
        {
        }

        public void HideAll()
        {
            foreach (UIMeasurementBase mes in _Measurements)
            {
                mes.SetVisibility(false);
            }
        }

        /// <summary>
        /// With a selection, this switches the measurement to its move handlers and clears shift
        /// remainders before disabling other tools. Otherwise, a press outside the image returns
        /// null, and a press while idle starts drawing and returns the new record with the next
        /// temporary id. A press during a drawing returns null.
        /// </summary>
        public DICOMViewerDAL.Measurement MouseDown(System.Drawing.Point MousePosition)
        {
            DICOMViewerDAL.Measurement mes = null;
            _mousePosition = MousePosition;
            if (IsMoving)
            {
                (_selectedMes as UIMeasurementBase).SetShapeEvents(false);
                (_selectedMes as UIMeasurementBase).ClearShiftRemainders();
                OnMovingStart();

            }
            else
            {
                if (!MCI.iImageManipulator.ImageRectangle.Contains(MousePosition))
                    return null;
                if (!IsDrawing)
                {
                    _DrawingClicksCounter = 0;
                    _IsFirstClick = true;
                    OnDrawingStart(MousePosition);
                    // The last list entry is taken as the new measurement, which relies on
                    // OnDrawingStart appending it.
                    UIMeasurementBase ms = _Measurements[_Measurements.Count - 1] as UIMeasurementBase;
                    mes = ms.GetMeasurement();
                    mes.tempID = ++StaticRepository.NewMeasurementId;
                }
            }
            return mes;
        }

        /// <summary>
        /// Disables measurements in other tools and stops every measurement of this tool except the
        /// selected one.
        /// </summary>
        protected virtual void OnMovingStart()
        {
            MCI.iToolsHandler.DisableMeasurementsInAllTools(this);
            Stop(SelectedMeasurement);
        }

        public void MouseMove(System.Drawing.Point MousePosition)
        {
            if (IsMoving)
            {
                // If the moved bounding box leaves the image rectangle, the move is followed by a
                // call with the two positions swapped, and the cursor returns to the last accepted
                // point. A drag from (100,100) to (105,100) that crosses the edge is followed by
                // an update from (105,100) to (100,100).
                _selectedMes.UpdateShapes(_mousePosition, MousePosition);
                if (!MCI.iImageManipulator.ImageRectangle.Contains(SelectedMeasurement.GetRectangle()))
                {
                    _selectedMes.UpdateShapes(MousePosition, _mousePosition);
                    Cursor.Position = (MCI.iContainer as WinFormsContainer).PointToScreen(_mousePosition);
                    MousePosition = _mousePosition;
                }
                else
                {
                    if (CalculateOnMove)
                    {
                        // Recalculation during a move reads the display zoom live, while drawing
                        // recalculation uses the cached _CurrentImageZoom.
                        _selectedMes.Calculate(false, _CurrentZoom * MCI.iImageManipulator.CurrentDisplayParameters.Zoom, false);
                    }
                    _mousePosition = MousePosition;
                }

            }
            else
            {
                if (IsDrawing)
                {
                    // While drawing, the cursor is kept inside the image by moving it back to the
                    // position stored by MouseDown or the last move.
                    if (!MCI.iImageManipulator.ImageRectangle.Contains(MousePosition))
                    {
                        Cursor.Position = (MCI.iContainer as WinFormsContainer).PointToScreen(_mousePosition);
                        return;
                    }
                    OnDrawing(MousePosition);
                    UIMeasurementInterface mes = _Measurements[_Measurements.Count - 1];
                    if (mes.InteractiveCalculation)
                    {
                        mes.Calculate(false, _CurrentZoom * _CurrentImageZoom, false);
                    }
                }
            }
        }

        /// <summary>
        /// Ending a move recalculates with FromMouseUp true, restores the idle handlers and default
        /// colour, clears the selection and position, and fires the callback.
        /// </summary>
        public DICOMViewerDAL.Measurement MouseUp(System.Drawing.Point MousePosition)
        {
            if (IsMoving)
            {
                _IsUpFromMoving = true;
                _selectedMes.Calculate(false, _CurrentZoom * _CurrentImageZoom, true);
                UIMeasurementBase ms = _selectedMes as UIMeasurementBase;
                ms.SetShapeEvents(true);
                ms.SetShapesColor(Color.Violet);
                DICOMViewerDAL.Measurement mes = _selectedMes.GetMeasurement();
                _selectedMes = null;
                _mousePosition.X = -1;
                _mousePosition.Y = -1;
                if (_OnMouseUp != null)
                    _OnMouseUp();
                return mes;
            }
            else
            {
                _IsUpFromMoving = false;
                if (IsDrawing)
                {
                    UIMeasurementInterface mes = _Measurements[_Measurements.Count - 1];
                    // A click rejected by DrawingIsValid is ignored and does not advance the
                    // counter. IsFirstClick is true only when the counter was 0 before this click.
                    if (DrawingIsValid(MousePosition))
                    {
                        _IsFirstClick = _DrawingClicksCounter == 0;
                        _DrawingClicksCounter++;
                        _IsLastClick = false;
                        mes.OnDrawingClick(MousePosition, _DrawingClicksCounter, _CurrentZoom * MCI.iImageManipulator.CurrentDisplayParameters.Zoom, out _IsLastClick);
                        if (_IsLastClick)
                        {
                            ResetClicks();
                        }
                    }
                }
                // The callback is skipped for TextTool and while IsLastClick is still set from the
                // most recent drawing click.
                if ((this is TextTool) == false && _OnMouseUp != null && !IsLastClick)
                    _OnMouseUp();
                return null;
            }
        }

        public virtual bool DrawingIsValid(System.Drawing.Point MousePosition)
        {
            return true;
        }

        protected virtual void OnDrawingStart(System.Drawing.Point MousePosition)
        {

        }

        protected virtual void OnDrawing(System.Drawing.Point newMousePosition)
        {

        }

        /// <summary>
        /// Any drawing in progress is discarded first. A flip or rotation change re-derives the
        /// points, and a change in scaled width or start point rescales them. The cached values are
        /// then refreshed, so the next call compares against this state.
        /// </summary>
        public void UpdateScaleFlipRotate()
        {
            if (IsDrawing)
                InterruptDrawing();
            if (!(MCI.iImageManipulator.CurrentDisplayParameters.FlipHorizontally == FlipHorizontally && MCI.iImageManipulator.CurrentDisplayParameters.FlipVertically == FlipVertically)
                || !(MCI.iImageManipulator.CurrentDisplayParameters.Rotate == Rotate))
            {
                foreach (UIMeasurementBase mes in _Measurements)
                {
                    mes.SetFlipRotate();
                }
            }
            if (!(_CurrentWidth == MCI.iImageManipulator.LastScaledWidth && _CurrentStartPoint.X == MCI.iImageManipulator.StartPoint.X && _CurrentStartPoint.Y == MCI.iImageManipulator.StartPoint.Y))
            {
                foreach (UIMeasurementBase mes in _Measurements)
                {
                    mes.ResetScale(0);
                }
            }
            _CurrentWidth = MCI.iImageManipulator.LastScaledWidth;
            _CurrentZoom = MCI.iImageManipulator.CurrentRelation;
            _CurrentImageZoom = MCI.iImageManipulator.CurrentDisplayParameters.Zoom;
            _CurrentStartPoint = MCI.iImageManipulator.StartPoint;
            FlipHorizontally = MCI.iImageManipulator.CurrentDisplayParameters.FlipHorizontally;
            FlipVertically = MCI.iImageManipulator.CurrentDisplayParameters.FlipVertically;
            Rotate = MCI.iImageManipulator.CurrentDisplayParameters.Rotate;
        }

        public virtual void Calculate()
        {

        }

        protected virtual void AddMeasurement(Measurement mes)
        {

        }

        public void DeleteHiglightedMeasurement()
        {
            if (EnteredMeasurement != null)
                DeleteMeasurementFromView(EnteredMeasurement.GetMeasurement());
        }

        public UIMeasurementInterface GetLastMeasurement()
        {
            if (_Measurements.Count > 0)
            {
                return _Measurements[_Measurements.Count - 1];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Matches by Measurement.Equals and removes only the first match; returning at once avoids
        /// continuing the enumeration after the list is changed.
        /// </summary>
        public bool DeleteMeasurementFromView(DICOMViewerDAL.Measurement mes)
        {
            DICOMViewerDAL.Measurement m;
            foreach (UIMeasurementInterface UIM in _Measurements)
            {
                m = UIM.GetMeasurement();
                if (m.Equals(mes))
                {
                    UIM.RemoveAllShapes();
                    _Measurements.Remove(UIM);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A null exclude stops every measurement.
        /// </summary>
        public void Stop(UIMeasurementInterface exclude = null)
        {

            foreach (UIMeasurementInterface mes in _Measurements)
            {
                if (exclude == null || mes != exclude)
                    mes.Stop();
            }


        }

        public void Start(UIMeasurementInterface exclude = null)
        {
            // Read-only measurements are never restarted.
            foreach (UIMeasurementInterface mes in _Measurements.Where(m => m.ReadOnly == false))
            {
                if (exclude == null || mes != exclude)
                    mes.Start();
            }

        }

        /// <summary>
        /// Discards the last measurement, taken as the one being drawn, along with its shapes, and
        /// clears the drawing state.
        /// </summary>
        public void InterruptDrawing()
        {
            if (_Measurements != null)
            {
                if (_Measurements.Count > 0)
                {
                    UIMeasurementInterface mes = _Measurements[_Measurements.Count - 1];
                    mes.RemoveAllShapes();
                    _Measurements.Remove(mes);
                    ResetClicks();
                    UIMeasurementBase.IsAnyDrawing = false;
                }
            }
        }

        /// <summary>
        /// A measurement shows only on its own file and frame. A read-only one also needs its GSPS
        /// path to match the current one and a GSPS to be selected.
        /// </summary>
        public virtual void DisplayFrameGraphics(int pFrameIndex)
        {

            foreach (UIMeasurementInterface mes in _Measurements)
            {
                mes.SetVisibility(
                    mes.FilePath == myCurrentData.currentFilePath
                    && mes.FrameIndex == pFrameIndex
                    && ((!mes.ReadOnly) || (mes.ReadOnly && mes.GSPSPath == MCI.iToolsHandler.CurrentDPMPath && MCI.iImageManipulator.IsGSPSSelected()))
                );
            }
        }

        /// <summary>
        /// Adds the editable measurements whose patient ID and study UID match the study to its
        /// Measurements list.
        /// </summary>
        public void RefreshStudyMeasurements(Study st)
        {
            Measurement m;

            foreach (UIMeasurementInterface mes in _Measurements.Where(um => um.ReadOnly == false))
            {
                m = mes.GetMeasurement();
                if (m.PatientID == st.PatientInfo.PatientID && m.StudyUID == st.StudyInstanceUID)
                    st.Measurements.Add(m);
            }
        }

        public void RemoveMeasurementsFromMemory(Study st)
        {
            Measurement m;
            UIMeasurementInterface mes;
            // Iterates backwards so that removing an entry does not skip the next one.
            for (int i = _Measurements.Count - 1; i >= 0; i--)
            {
                mes = _Measurements[i];
                m = mes.GetMeasurement();
                if (m.PatientID == st.PatientInfo.PatientID && m.StudyUID == st.StudyInstanceUID)
                {
                    mes.RemoveAllShapes();
                    _Measurements.Remove(mes);
                }
            }
        }
        public void ResetClicks()
        {

            _DrawingClicksCounter = -1;
        }

        /// <summary>
        /// Copies identifiers from the image and its parent study into the data that new
        /// measurements are built from. It also stores the display relation, US regions, start
        /// point and image zoom.
        /// </summary>
        public void SetFileInfo(ImageFile img, float Relation, List<USRegionView> _USRegions, Point startPnt, double pCurrentImageZoom)
        {
            myCurrentData.currentFilePath = img.FilePath;
            myCurrentData.myAnalysisFunction.SetFileInfo(img);
            myCurrentData.currentSOPInstanceUID = img.SOPInstanceUID;
            myCurrentData.currentSOPClassUID = img.SOPClassUID;
            myCurrentData.currentSeriesUID = img.SeriesUID;
            myCurrentData.currentPatientID = img.ParentInfo.GetMyInfo().StudyInfo.PatientInfo.PatientID;
            myCurrentData.currentStudyUID = img.ParentInfo.GetMyInfo().StudyInfo.StudyInstanceUID;
            _CurrentZoom = Relation;
            MCI.iUSRegions = _USRegions;
            _CurrentStartPoint = startPnt;
            _CurrentImageZoom = pCurrentImageZoom;
        }

        public void SetFrame(int pFrameNo)
        {
            myCurrentData.currentFrameNo = pFrameNo;
        }

        /// <summary>
        /// The SOP UID and file path are replaced only when non-empty values are given; a frame
        /// number of 0 or less becomes 0.
        /// </summary>
        public virtual void AddReadOnly(DICOMViewerDAL.BasicAnnotation ann, string gspsPath, string filePath = "", string sopInstanceUID = "", int frameNum = -1)
        {
            if (sopInstanceUID != null && sopInstanceUID != "")
                myCurrentData.currentSOPInstanceUID = sopInstanceUID;
            if (filePath != null && filePath != "")
                myCurrentData.currentFilePath = filePath;
            if (frameNum > 0)
                myCurrentData.currentFrameNo = frameNum;
            else
                myCurrentData.currentFrameNo = 0;
        }

    }
}
