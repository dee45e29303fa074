/*
 * Owns every measurement tool and routes mouse input, file changes and presentation-state
 * annotations to them. The constructor builds one shared MeasurementCommonInfo and, for each of
 * fourteen analysis functions, a calculator, database spec and tool, kept in lists. StartTool
 * selects the tool whose function ID matches. A left mouse-down makes that tool the handling tool,
 * moves go to it, and the mouse-up that ends the measurement clears it and invokes
 * CheckNextButton. SetFileInfo, SetFrame and the study methods pass each call to all tools, and
 * LoadPresentationModule turns stored graphic and text annotations into read-only measurements.
 */
using DICOMViewerDAL;
using DICOMViewLibrary;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DICOMIZERInterfaces;
using DICOMCommon;

namespace DrawingToolsLibrary
{
    public class ToolsHandler
    {
        /// <summary>
        /// Callback run after a mouse-up finishes a measurement and after
        /// DeleteHiglightedMeasurement.
        /// </summary>
        public System.Action CheckNextButton { get; set; }
        public bool ToolStarted = false;
        
        /// <summary>
        /// The same list object is handed to the MeasurementCommonInfo used by every tool.
        /// </summary>
        List<USRegionView> _USRegions = new List<USRegionView>();

        List<UIToolInterface> _AllMesTools = new List<UIToolInterface>();
        List<DBMeasurementSpec> _AllDBMeasurementSpec = new List<DBMeasurementSpec>();
        List<DBMeasurementTool> _AllDBMeasurementTool = new List<DBMeasurementTool>();
        List<AnalysisFunction> _AllFunctions = new List<AnalysisFunction>();
        /// <summary>
        /// _CurrentMesTool is the tool chosen by StartTool; _HandlingTool receives the current
        /// mouse gesture, is set on left mouse-down and is cleared when the gesture finishes.
        /// </summary>
        private UIToolInterface _CurrentMesTool;
        internal UIToolInterface _HandlingTool;
        ImageManipulator _imgManipulator;
        OnMouseUp _OnMouseUp;
        public UIToolInterface CurrentMesTool
        {
            get
            {
                return _CurrentMesTool;
            }
        }
        public List<AnalysisFunction> AllFunctions
        {
            get
            {
                return _AllFunctions;
            }
        }

        /// <summary>
        /// True from a left mouse-down with a selected tool until MouseUpDown decides the gesture
        /// has finished.
        /// </summary>
        public bool IsInUse
        {
            get
            {
                return _HandlingTool != null;
            }
        }

        /// <summary>
        /// Reads the edit measurement of the first tool in the list that is a TextTool.
        /// </summary>
        public TextMeasurement CurrentTextEditMes
        {
            get
            {
                return (_AllMesTools.Find(tl => tl is TextTool) as TextTool).CurrentTextEditMes;
            }
        }

        public ToolsHandler(bool IsWinForms, object pContainer, ImageManipulator imgManipulator, OnMouseUp pOnMouseUpHandler, MouseEventHandler parentMouseUp = null, MouseEventHandler parentMouseMove = null)
        {
            _OnMouseUp = pOnMouseUpHandler;
            _imgManipulator = imgManipulator;
            CreateAnalysisFunctionsAndTools(IsWinForms, pContainer, parentMouseUp, parentMouseMove);
        }

        void CreateAnalysisFunctionsAndTools(bool IsWinForms, object pContainer, MouseEventHandler parentMouseUp = null, MouseEventHandler parentMouseMove = null)
        {
            // One MeasurementCommonInfo serves all tools, so they draw through one graphic handler
            // and read the same region list.
            var MCI = new MeasurementCommonInfo(IsWinForms, pContainer, _USRegions, _imgManipulator, this, parentMouseUp, parentMouseMove);

            // The integer passed with each function is its ID, which StartTool matches; IDs 1 to
            // 14 are used once each. Several functions share a tool kind: these three distance
            // functions differ only in calculator, spec and unit.
            CreateOneAFAndTool(MCI, CalculationType.CalibratedDistance, MeasurementSpecs.MM, MeasurementTools.Distance, "mm", 1, "Distance Measurement", "Calibrated");
            CreateOneAFAndTool(MCI, CalculationType.US2DDistance, MeasurementSpecs.MM, MeasurementTools.Distance, "mm", 2, "Distance Measurement", "US 2D");
            CreateOneAFAndTool(MCI, CalculationType.NonCalibratedDistance, MeasurementSpecs.PIXELS, MeasurementTools.Distance, "px", 3, "Distance Measurement", "Not Calibrated");

            CreateOneAFAndTool(MCI, CalculationType.HounsfieldDensity, MeasurementSpecs.HOUNSFIELD, MeasurementTools.Density, "HU", 4, "Optical Density Measurement", "Hounsfield calibrated image");
            CreateOneAFAndTool(MCI, CalculationType.OpticalDensity, MeasurementSpecs.OPTICAL_DENSITY, MeasurementTools.Density, "OD", 5, "Optical Density Measurement", "Optical Density calibrated image");
            CreateOneAFAndTool(MCI, CalculationType.UnspecifiedDensity, MeasurementSpecs.UNSPECIFIED_DENSITY, MeasurementTools.Density, "US", 6, "Optical Density Measurement", "Unspecified Density calibrated image");
            // The angle unit string is built from character code 176.
            char c = (char)176;
            string deg = c.ToString();
            CreateOneAFAndTool(MCI, CalculationType.Angle, MeasurementSpecs.DEG, MeasurementTools.Angle, deg, 7, "Angle Measurement", "Angle");
            // The comment, linear spline and curved spline functions all use the TextRect
            // calculator and POINTS spec with an empty unit.
            CreateOneAFAndTool(MCI, CalculationType.TextRect, MeasurementSpecs.POINTS, MeasurementTools.Text, "", 8, "Comment", "Comment");
            // Multi-value functions pass parallel spec and unit arrays: the calibrated ellipse has
            // two mm values and a cm^2 value.
            CreateOneAFAndTool(MCI, CalculationType.CalibratedEllipse, new List<MeasurementSpecs>() { MeasurementSpecs.MM, MeasurementSpecs.MM, MeasurementSpecs.CM_SQUARED }.ToArray(), MeasurementTools.Ellipse,
                                new List<string>() { "mm", "mm", "cm^2" }.ToArray(), 9, "Ellipse Measurement", "Calibrated");
            CreateOneAFAndTool(MCI, CalculationType.NonCalibratedEllipse, new List<MeasurementSpecs>() { MeasurementSpecs.PIXELS, MeasurementSpecs.PIXELS, MeasurementSpecs.PIXELS_SQUARED }.ToArray(), MeasurementTools.Ellipse,
                                new List<string>() { "px", "px", "px^2" }.ToArray(), 10, "Ellipse Measurement", "Non Calibrated");
            CreateOneAFAndTool(MCI, CalculationType.CalibratedCircle, new List<MeasurementSpecs>() { MeasurementSpecs.MM, MeasurementSpecs.CM_SQUARED}.ToArray(), MeasurementTools.Circle,
                                new List<string>() { "mm", "cm^2" }.ToArray(), 11, "Circle Measurement", "Calibrated");
            CreateOneAFAndTool(MCI, CalculationType.NonCalibratedCircle, new List<MeasurementSpecs>() { MeasurementSpecs.PIXELS, MeasurementSpecs.PIXELS_SQUARED }.ToArray(), MeasurementTools.Circle,
                                new List<string>() { "px", "px^2" }.ToArray(), 12, "Circle Measurement", "Non Calibrated");
            CreateOneAFAndTool(MCI, CalculationType.TextRect, MeasurementSpecs.POINTS, MeasurementTools.LinearSpline, "", 13, "Linear Spline", "Linear Spline");
            CreateOneAFAndTool(MCI, CalculationType.TextRect, MeasurementSpecs.POINTS, MeasurementTools.CurvedSpline, "", 14, "Curved Spline", "Curved Spline");
        }

        /// <summary>
        /// Single-value form: one spec is wrapped in a DBMeasurementTool, and the function gets its
        /// calculator and ID. The tool made by UIToolFactory gets the shared mouse-up handler
        /// before it is registered. Registration order is the order in which every loop below
        /// visits the tools.
        /// </summary>
        void CreateOneAFAndTool(MeasurementCommonInfo MCI, CalculationType calcType, MeasurementSpecs spec, MeasurementTools tool, string units, int AFId, string AFName, string AFType)
        {
            var calculation = CalculatorFactory.CreateCalculator(calcType);
            var dbms = new DBMeasurementSpec(spec, tool, units);
            var dbmt = new DBMeasurementTool(tool, dbms);
            _AllDBMeasurementTool.Add(dbmt);
            var func = new AnalysisFunction(AFId, dbmt, AFName, AFType, calculation);
            _AllFunctions.Add(func);
            var mesTool = UIToolFactory.CreateUITool(tool, MCI, func);
            mesTool.OnMouseUpHandler = _OnMouseUp;
            _AllMesTools.Add(mesTool);
        }

        void CreateOneAFAndTool(MeasurementCommonInfo MCI, CalculationType calcType, MeasurementSpecs[] specs, MeasurementTools tool, string[] units, int AFId, string AFName, string AFType)
        {
            var calculation = CalculatorFactory.CreateCalculator(calcType);
            List<DBMeasurementSpec> lst = new List<DBMeasurementSpec>();
            // Pairs specs and units by index and stops at the shorter array, so extra entries in
            // either are dropped.
            for (int i = 0; i < specs.Length && i<units.Length; i++)
            {
                var dbms = new DBMeasurementSpec(specs[i], tool, units[i]);
                lst.Add(dbms);
            }
            var dbmt = new DBMeasurementTool(tool, lst);
            _AllDBMeasurementTool.Add(dbmt);
            var func = new AnalysisFunction(AFId, dbmt, AFName, AFType, calculation);
            _AllFunctions.Add(func);
            var mesTool = UIToolFactory.CreateUITool(tool, MCI, func);
            mesTool.OnMouseUpHandler = _OnMouseUp;
            _AllMesTools.Add(mesTool);
        }

        /// <summary>
        /// Filters by each function's IsAvailable flag at call time; the list is new, the functions
        /// in it are shared.
        /// </summary>
        public List<AnalysisFunction> GetAvailableFunctions()
        {
            var lst = new List<AnalysisFunction>();
            foreach(var fn in _AllFunctions)
            {
                if (fn.IsAvailable) lst.Add(fn);
            }
            return lst;
        }

        public void ClearAll()
        {
            foreach (UIToolInterface tool in _AllMesTools)
            {
                tool.ClearAll();
            }
        }

        public void HideAll()
        {
            foreach (UIToolInterface tool in _AllMesTools)
            {
                tool.HideAll();
            }
        }

        public void ResetDisplayParameters()
        {
        }
        public void ResetScale()
        {           
            foreach (UIToolInterface tool in _AllMesTools)
            {
                tool.UpdateScaleFlipRotate();
            }
        }
        /// <summary>
        /// The study's list is emptied first, so after the loop it holds only what the tools add
        /// back.
        /// </summary>
        public void RefreshStudyMeasurements(Study st)
        {
            st.Measurements.Clear();
            foreach (UIToolInterface tool in _AllMesTools)
            {
                tool.RefreshStudyMeasurements(st);
            }
        }

        public void RemoveMeasurementsFromMemory(Study st)
        {
            foreach (UIToolInterface tool in _AllMesTools)
            {
                tool.RemoveMeasurementsFromMemory(st);
            }
        }

        /// <summary>
        /// Each measurement of the study is offered to every tool; the study list itself is not
        /// changed here.
        /// </summary>
        public void DeleteStudyMeasurements(Study st)
        {
            foreach (Measurement m in st.Measurements)
            {                
                foreach (UIToolInterface st0 in _AllMesTools)
                {
                    st0.DeleteMeasurementFromView(m);
                }
            }
        }

        /// <summary>
        /// Does nothing when no image is loaded. Regions are rebuilt before any tool sees them, and
        /// each tool gets the file, CurrentRelation, the region list, StartPoint and the display
        /// zoom.
        /// </summary>
        public void SetFileInfo()
        {
            ImageFile imgFile = _imgManipulator.ImageInfo;
            if (imgFile != null)
            {
                float currentZoom = _imgManipulator.CurrentRelation;
                // Cleared and refilled in place rather than replaced, because the shared
                // MeasurementCommonInfo holds this same list object; a null region list in the
                // file leaves it empty.
                _USRegions.Clear();
                if (imgFile.USRegionsList!=null)
                {
                    foreach (IUSRegion reg in imgFile.USRegionsList)
                    {
                        USRegionView usr = new USRegionView(reg, _imgManipulator);
                        _USRegions.Add(usr);
                    }
                }
                foreach (UIToolInterface tool in _AllMesTools)
                {
                    tool.SetFileInfo(imgFile, currentZoom, _USRegions, _imgManipulator.StartPoint, _imgManipulator.CurrentDisplayParameters.Zoom);
                }
            }
        }

        /// <summary>
        /// Each tool switches frame and redraws before the next tool is visited.
        /// </summary>
        public void SetFrame(int pFrameNo)
        {            
            foreach (UIToolInterface tool in _AllMesTools)
            {                
                tool.SetFrame(pFrameNo);
                tool.DisplayFrameGraphics(pFrameNo);                
            }
        }

        /// <summary>
        /// Each tool deletes its own highlighted measurement, then the callback runs.
        /// </summary>
        public void DeleteHiglightedMeasurement()
        {
            foreach (UIToolInterface tool in _AllMesTools)
            {
                tool.DeleteHiglightedMeasurement();
            }
            CheckNextButton();
        }

        /// <summary>
        /// Selects the last tool whose function ID equals AfId and sets ToolStarted. Stop is called
        /// on every tool, the selected one too. If no ID matches, _CurrentMesTool and ToolStarted
        /// keep their earlier values.
        /// </summary>
        public void StartTool(int AfId)
        {
            foreach (UIToolInterface tool in _AllMesTools)
            {
                if (tool.GetAnalysisFunction().ID == AfId)
                {
                    _CurrentMesTool = tool;
                    ToolStarted = true;
                }
                tool.Stop();
            }
        }
        /// <summary>
        /// Calls Start on every tool and interrupts any drawing in progress, then clears the
        /// selection.
        /// </summary>
        public void StopTool()
        {
            foreach (UIToolInterface tool in _AllMesTools)
            {
                tool.Start();
                if (tool.IsDrawing) tool.InterruptDrawing();
            }
            _CurrentMesTool = null;
            ToolStarted = false;
        }

        /// <summary>
        /// The right button is ignored and returns null. The left button makes the selected tool
        /// the handling tool even when none is selected, in which case MouseUpDown returns null.
        /// </summary>
        public Measurement MouseDown(bool IsRight, Point mousePosition)
        {
            if (IsRight)
            {
                return null;
            }
            else
            {
                _HandlingTool = _CurrentMesTool;
                return MouseUpDown(true, mousePosition);
            }
        }

        public void MouseUp(bool IsRight, Point mousePosition)
        {
            if (IsRight)
            {
                return;
            }
            else
                MouseUpDown(false, mousePosition);
        }

        /// <summary>
        /// Moves reach a tool only between a left mouse-down and the mouse-up that finishes the
        /// gesture.
        /// </summary>
        public void MouseMove(bool IsRight, Point mousePosition)
        {
            if (IsRight)
            { }
            else
            {
                if (_HandlingTool != null)
                {
                    _HandlingTool.MouseMove(mousePosition);
                }
            }
        }

        /// <summary>
        /// On down, IsLastClick is reset and the tool's result is returned. On up the result is
        /// dropped, but the gesture finishes when the tool returns a measurement or reports
        /// IsUpFromMoving or IsLastClick. Otherwise the handling tool stays, so drawings that take
        /// several clicks keep getting input. Finishing clears _HandlingTool and invokes
        /// CheckNextButton.
        /// </summary>
        Measurement MouseUpDown(bool IsDown, Point mousePosition)
        {
            Measurement res = null;
            if (_HandlingTool != null)
            {
                bool toFinish = false;
                if (IsDown)
                {
                    _HandlingTool.IsLastClick = false;
                    res = _HandlingTool.MouseDown(mousePosition);
                }
                else
                {
                    Measurement tmpRes = _HandlingTool.MouseUp(mousePosition);
                    if (tmpRes != null)
                    {
                        toFinish = true;
                    }
                    else
                    {
                        if (_HandlingTool != null)
                        {
                            if (_HandlingTool.IsUpFromMoving || _HandlingTool.IsLastClick)
                            {
                                toFinish = true;
                            }
                        }
                    }
                }
                if (toFinish)
                {
                    _HandlingTool = null;                    
                    CheckNextButton?.Invoke();
                }
            }
            return res;
        }

        /// <summary>
        /// Calls Stop on every tool except excludeTool, compared by reference.
        /// </summary>
        internal void DisableMeasurementsInAllTools(UIToolBase excludeTool)
        {
            for (int i = 0; i < _AllMesTools.Count; i++)
            {
                if (_AllMesTools[i] != excludeTool)
                    _AllMesTools[i].Stop();
            }
        }

        /// <summary>
        /// One referenced frame of one image: the file path from the lookup delegate, the SOP
        /// instance UID, and the frame number as stored, or -1 when it does not parse.
        /// </summary>
        private class FrameDisplayParams
        {
            public string FilePath { get; set; }
            public string SopInstanceUID { get; set; }
            public int FrameNumber { get; set; }
        }

        /// <summary>
        /// Path of the last module that had annotation sets; LoadedDPMPaths makes each path load
        /// only once per handler.
        /// </summary>
        public string CurrentDPMPath { get; private set; }
        List<string> LoadedDPMPaths = new List<string>();

        /// <summary>
        /// A module is skipped when it or its annotation sets are null, or when its path was
        /// already loaded. For each annotation set a list of target frames is built first, then
        /// every graphic and text annotation is added read-only once per target frame. A set with
        /// no referenced images adds nothing.
        /// </summary>
        public void LoadPresentationModule(DICOMPresentationModule dpm, Func<string, string> getPathFromInstance = null)
        {
            if (dpm != null && dpm.GraphicAnnotationModule != null && dpm.GraphicAnnotationModule.AnnotationSets != null)
            {
                CurrentDPMPath = dpm.FilePath;
                if (!LoadedDPMPaths.Contains(CurrentDPMPath))
                {
                    LoadedDPMPaths.Add(CurrentDPMPath);
                    foreach (AnnotationSet annotationSet in dpm.GraphicAnnotationModule.AnnotationSets)
                    {

                        List<FrameDisplayParams> fddpList = new List<FrameDisplayParams>();

                        if (annotationSet != null && annotationSet.ReferencedImages != null &&
                           annotationSet.ReferencedImages.MyInstances != null && annotationSet.ReferencedImages.MyInstances.Count > 0)
                        {
                            foreach (RelationshipSOPInstance ssi in annotationSet.ReferencedImages.MyInstances)
                            {
                                // Split on backslash, the DICOM multi-value separator: 1\3 yields
                                // frames 1 and 3. An empty value yields no entries, so that
                                // instance adds no annotations; a non-numeric entry is kept with
                                // frame -1.
                                string[] frameNumbStr = ssi.ReferencedFrameNumber.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string frNumbS in frameNumbStr)
                                {
                                    FrameDisplayParams fddp = new FrameDisplayParams();
                                    var path = "";
                                    // Without getPathFromInstance the file path stays empty.
                                    if (getPathFromInstance != null)
                                        path = getPathFromInstance(ssi.SOPInstanceUID);
                                    fddp.FilePath = path;
                                    int no = -1;
                                    if (Int32.TryParse(frNumbS, out no))
                                        fddp.FrameNumber = no;
                                    else
                                        fddp.FrameNumber = -1;
                                    fddp.SopInstanceUID = ssi.SOPInstanceUID;
                                    fddpList.Add(fddp);
                                }
                            }

                        }

                        foreach (FrameDisplayParams fddp in fddpList)
                        {
                            string path = fddp.FilePath;
                            string sopInstanceUID = fddp.SopInstanceUID;
                            int frameNum = fddp.FrameNumber;
                            if (annotationSet != null && annotationSet.GraphicObjectAnnotations != null)
                                foreach (GraphicObjectAnnotation gobj in annotationSet.GraphicObjectAnnotations)
                                {
                                    // Tools get fresh file info before each annotation is added.
                                    SetFileInfo();
                                    Type toolType = typeof(LinearSplineTool);
                                    // The tool is picked by annotation type and, for polylines, by
                                    // the length of _GraphicData: 3 gives AngleTool, 2 LineTool,
                                    // anything else LinearSplineTool. Unlisted types also fall
                                    // back to LinearSplineTool.
                                    switch (gobj.annType)
                                    {
                                        case GraphicObjectType.Polyline:
                                            if (gobj._GraphicData.Length == 3)
                                                toolType = typeof(AngleTool);
                                            else if (gobj._GraphicData.Length == 2)
                                                toolType = typeof(LineTool);
                                            else
                                                toolType = typeof(LinearSplineTool);
                                            break;
                                        case GraphicObjectType.Point:
                                            toolType = typeof(DensityTool);
                                            break;
                                        case GraphicObjectType.Ellipse:
                                            toolType = typeof(EllipseTool);
                                            break;
                                        case GraphicObjectType.Circle:
                                            toolType = typeof(CircleTool);
                                            break;
                                        case GraphicObjectType.Interpolated:
                                            toolType = typeof(CubicSplineTool);
                                            break;

                                    }
                                    // Matches the exact runtime type, so a subclass does not
                                    // match. Frame numbers are passed minus one: frame 1 becomes
                                    // index 0, and an unparsed -1 becomes -2.
                                    var tool = _AllMesTools.Find(tl => tl.GetType() == toolType);
                                    tool.AddReadOnly(gobj, CurrentDPMPath, path, sopInstanceUID, frameNum-1);
                                }
                            if (annotationSet != null && annotationSet.TextAnnotations != null)
                                foreach (TextAnnotation fObj in annotationSet.TextAnnotations)
                                {
                                    // Every text annotation goes to the first TextTool, with the
                                    // same path, instance and frame as the graphics.
                                    var tool = _AllMesTools.Find(tl => tl is TextTool);
                                    tool.AddReadOnly(fObj, CurrentDPMPath, path, sopInstanceUID, frameNum-1);
                                }
                        }
                    }
                }
            }
        }
    }
}
