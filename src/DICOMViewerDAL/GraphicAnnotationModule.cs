/*
 * Holds the Graphic Annotation module of a presentation state as annotation sets, each tying
 * graphic and text objects to one referenced image and frame. FromDICOM fills the sets, displayed
 * areas and layer from a dataset, and ToDICOM writes them back through each object's GetMyDICOM.
 * The Add methods all go through SetReferencedInstance, which reuses or creates the set for a
 * series, instance and frame. DrawOnBitmap and FindFirstReferencedFrame read the same list of
 * sets, so objects added or read are seen by both. Points stay in image pixel coordinates
 * throughout, written as backslash-joined invariant-culture numbers and parsed back in (column,
 * row) pairs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using DICOMCommon;
using rzdcxLib;

namespace DICOMViewerDAL
{
    /// <summary>
    /// One graphic or text object of a presentation state, in image pixel coordinates
    /// (annotation units PIXEL).
    /// </summary>
    public abstract class BasicAnnotation
    {
        /// <summary>
        /// The points as a DICOM multi-value: (1.5,2) and (3,4) give "1.5\2\3\4".
        /// </summary>
        public static string GetStringForValueArray(PointF[] points)
        {
            // Invariant culture keeps the decimal point a dot whatever the machine's locale, so
            // the values stay valid DICOM decimal strings; an empty array gives an empty string.
            return string.Join("\\", points.Select(p => p.X.ToString(CultureInfo.InvariantCulture) + "\\" + p.Y.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// The values of an element read as (column, row) pairs.
        /// </summary>
        protected static PointF[] GetPointsFromElement(DCXOBJ obj, DICOM_TAGS_ENUM tag)
        {
            // A missing element gives an empty array, which the TextAnnotation constructor treats
            // as leaving that corner unset.
            DCXELM el = obj.GetElement((int)tag);
            if (el == null)
                return new PointF[0];
            // Values come from ValueArray when the library hands back an array, otherwise from
            // splitting the text value on backslashes and skipping empty parts.
            Array values = el.ValueArray as Array;
            float[] numbers = values != null ? values.Cast<object>().Select(Convert.ToSingle).ToArray()
                : (el.Value ?? "").ToString().Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries).Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            // Integer division pairs the values and drops an odd last one: five numbers give two
            // points and the fifth is ignored. The first of each pair becomes X.
            PointF[] points = new PointF[numbers.Length / 2];
            for (int i = 0; i < points.Length; i++)
                points[i] = new PointF(numbers[2 * i], numbers[2 * i + 1]);
            return points;
        }

        /// <summary>
        /// The object as an item of its sequence.
        /// </summary>
        public abstract DCXOBJ GetMyDICOM();

        /// <summary>
        /// Draws the object on the image at its pixel coordinates.
        /// </summary>
        public abstract void Draw(Graphics g, Pen pen, Font font);
    }

    /// <summary>
    /// An item of the Graphic Object Sequence: a point, polyline, circle, ellipse or
    /// interpolated curve.
    /// </summary>
    public class GraphicObjectAnnotation : BasicAnnotation
    {
        /// <summary>
        /// A name's position is cast to GraphicObjectType when reading, and the enum value indexes
        /// this array when writing, so the order has to match that enum's numbering.
        /// </summary>
        private static readonly string[] TypeNames = { "POINT", "POLYLINE", "CIRCLE", "ELLIPSE", "INTERPOLATED" };

        public PointF[] _GraphicData;
        public GraphicObjectType annType;
        public bool Filled;

        public GraphicObjectAnnotation(GraphicObjectType type, PointF[] graphicData, bool filled)
        {
            annType = type;
            _GraphicData = graphicData;
            Filled = filled;
        }

        public GraphicObjectAnnotation(DCXOBJ obj)
        {
            // The type is trimmed before lookup since DICOM code strings may be padded with a
            // space; a missing or unlisted type gives unknown, which Draw has no case for and so
            // does not draw.
            int idx = Array.IndexOf(TypeNames, DCXFunctions.GetElementValueAsString(obj, (int)DICOM_TAGS_ENUM.GraphicType, "").Trim());
            annType = idx < 0 ? GraphicObjectType.unknown : (GraphicObjectType)idx;
            _GraphicData = GetPointsFromElement(obj, DICOM_TAGS_ENUM.GraphicData);
            // Only an exact Y marks the object filled; N, a missing element or any other text
            // reads as not filled.
            Filled = DCXFunctions.GetElementValueAsString(obj, (int)DICOM_TAGS_ENUM.GraphicFilled, "").Trim() == "Y";
        }

        public override DCXOBJ GetMyDICOM()
        {
            DCXOBJ item = new DCXOBJ();
            DCXFunctions.InsertElement(item, DICOM_TAGS_ENUM.GraphicAnnotationUnits, false, "PIXEL");
            DCXFunctions.InsertElement(item, DICOM_TAGS_ENUM.GraphicDimensions, false, "2");
            // The point count is taken from the array itself, so it always agrees with the Graphic
            // Data written next.
            DCXFunctions.InsertElement(item, DICOM_TAGS_ENUM.NumberOfGraphicPoints, false, _GraphicData.Length.ToString());
            DCXFunctions.InsertElement(item, DICOM_TAGS_ENUM.GraphicData, false, GetStringForValueArray(_GraphicData));
            DCXFunctions.InsertElement(item, DICOM_TAGS_ENUM.GraphicType, false, TypeNames[(int)annType]);
            DCXFunctions.InsertElement(item, DICOM_TAGS_ENUM.GraphicFilled, false, Filled ? "Y" : "N");
            return item;
        }

        public override void Draw(Graphics g, Pen pen, Font font)
        {
            // Each case reads fixed indices, so Point needs one point, Circle two and Ellipse
            // four; Polyline and Interpolated draw the whole array.
            PointF[] p = _GraphicData;
            switch (annType)
            {
                case GraphicObjectType.Point:
                    // A small cross with arms reaching 3 pixels on each side of the point.
                    g.DrawLine(pen, p[0].X - 3, p[0].Y, p[0].X + 3, p[0].Y);
                    g.DrawLine(pen, p[0].X, p[0].Y - 3, p[0].X, p[0].Y + 3);
                    break;
                case GraphicObjectType.Polyline:
                    g.DrawLines(pen, p);
                    break;
                case GraphicObjectType.Interpolated:
                    // DrawCurve draws a smooth spline through every point instead of straight
                    // segments.
                    g.DrawCurve(pen, p);
                    break;
                case GraphicObjectType.Circle:
                    // The first point is the centre and the second lies on the circle: centre
                    // (10,10) and (13,14) give r 5 and a bounding box at (5,5) of size 10 by 10.
                    float r = (float)Functions.CalculateDistanceBetweenTwoPoints(p[0].X, p[0].Y, p[1].X, p[1].Y);
                    g.DrawEllipse(pen, p[0].X - r, p[0].Y - r, 2 * r, 2 * r);
                    break;
                case GraphicObjectType.Ellipse:
                    // Major axis ends, then minor axis ends; drawn rotated along the major axis.
                    float a = (float)Functions.CalculateDistanceBetweenTwoPoints(p[0].X, p[0].Y, p[1].X, p[1].Y);
                    float b = (float)Functions.CalculateDistanceBetweenTwoPoints(p[2].X, p[2].Y, p[3].X, p[3].Y);
                    // The graphics state is saved so the translate and rotate below apply only to
                    // this ellipse and are undone before the next object draws.
                    var state = g.Save();
                    // The origin moves to the midpoint of the first axis and turns to its angle,
                    // so the ellipse is drawn axis-aligned around the origin. Axes (0,0)-(10,0)
                    // and (5,-2)-(5,2) give a 10, b 4, centre (5,0), angle 0 and the rectangle
                    // (-5,-2,10,4).
                    g.TranslateTransform((p[0].X + p[1].X) / 2, (p[0].Y + p[1].Y) / 2);
                    g.RotateTransform((float)(Math.Atan2(p[1].Y - p[0].Y, p[1].X - p[0].X) * 180 / Math.PI));
                    g.DrawEllipse(pen, -a / 2, -b / 2, a, b);
                    g.Restore(state);
                    break;
            }
        }
    }

    /// <summary>
    /// An item of the Text Object Sequence, placed by its bounding box.
    /// </summary>
    public class TextAnnotation : BasicAnnotation
    {
        public PointF BoundingBoxTopLeftHandCorner;
        public PointF BoundingBoxBottomRightHandCorner;
        public string UnformattedTextValue;

        public TextAnnotation(string text, PointF topLeft, PointF bottomRight)
        {
            UnformattedTextValue = text;
            BoundingBoxTopLeftHandCorner = topLeft;
            BoundingBoxBottomRightHandCorner = bottomRight;
        }

        public TextAnnotation(DCXOBJ obj)
        {
            // A missing text becomes empty; a missing corner leaves that field at (0,0), the
            // PointF default.
            UnformattedTextValue = DCXFunctions.GetElementValueAsString(obj, (int)DICOM_TAGS_ENUM.UnformattedTextValue, "");
            PointF[] corner = GetPointsFromElement(obj, DICOM_TAGS_ENUM.BoundingBoxTopLeftHandCorner);
            if (corner.Length > 0) BoundingBoxTopLeftHandCorner = corner[0];
            corner = GetPointsFromElement(obj, DICOM_TAGS_ENUM.BoundingBoxBottomRightHandCorner);
            if (corner.Length > 0) BoundingBoxBottomRightHandCorner = corner[0];
        }

        public override DCXOBJ GetMyDICOM()
        {
            DCXOBJ item = new DCXOBJ();
            DCXFunctions.InsertElement(item, DICOM_TAGS_ENUM.BoundingBoxAnnotationUnits, false, "PIXEL");
            DCXFunctions.InsertElement(item, DICOM_TAGS_ENUM.UnformattedTextValue, false, UnformattedTextValue);
            // Each corner is written as a one-point value, that is two numbers.
            DCXFunctions.InsertElement(item, DICOM_TAGS_ENUM.BoundingBoxTopLeftHandCorner, false, GetStringForValueArray(new PointF[] { BoundingBoxTopLeftHandCorner }));
            DCXFunctions.InsertElement(item, DICOM_TAGS_ENUM.BoundingBoxBottomRightHandCorner, false, GetStringForValueArray(new PointF[] { BoundingBoxBottomRightHandCorner }));
            DCXFunctions.InsertElement(item, DICOM_TAGS_ENUM.BoundingBoxTextHorizontalJustification, false, "LEFT");
            return item;
        }

        public override void Draw(Graphics g, Pen pen, Font font)
        {
            // Only the top-left corner places the text; the bottom-right corner is kept for
            // writing but does not clip or wrap it. The pen's brush gives the text the pen's
            // colour.
            g.DrawString(UnformattedTextValue, font, pen.Brush, BoundingBoxTopLeftHandCorner);
        }
    }

    /// <summary>
    /// An item of the Graphic Annotation Sequence: the objects of one layer on the images it
    /// references.
    /// </summary>
    public class AnnotationSet
    {
        public ReferencedImagesSeries ReferencedImages;
        /// <summary>
        /// New sets get this layer name; FromDICOM overwrites it with the item's Graphic Layer, or
        /// with an empty string when that element is missing.
        /// </summary>
        public string GraphicLayer = "LAYER 1";
        public List<GraphicObjectAnnotation> GraphicObjectAnnotations = new List<GraphicObjectAnnotation>();
        public List<TextAnnotation> TextAnnotations = new List<TextAnnotation>();
    }

    /// <summary>
    /// The Graphic Annotation module of a presentation state (PS3.3 C.10.5) with its displayed
    /// areas and graphic layer. Objects are grouped in one annotation set per referenced image and
    /// frame.
    /// </summary>
    public class GraphicAnnotationModule
    {
        /// <summary>
        /// Sets are kept in the order they were read or added; drawing and FindFirstReferencedFrame
        /// scan them in that order.
        /// </summary>
        private List<AnnotationSet> _AnnotationSets = new List<AnnotationSet>();
        private List<DisplayedArea> _DisplayedAreas = new List<DisplayedArea>();
        private GraphicLayerModule _GraphicLayer = new GraphicLayerModule();

        public List<AnnotationSet> AnnotationSets
        {
            get { return _AnnotationSets; }
        }

        public List<DisplayedArea> DisplayedAreas
        {
            get { return _DisplayedAreas; }
        }

        /// <summary>
        /// Reads the displayed areas, the layer and the annotation sets. An annotation item names
        /// only images, so its series is looked up in the Referenced Series Sequence.
        /// </summary>
        public void FromDICOM(DCXOBJ input)
        {
            // Sets and areas are cleared so a second read replaces rather than appends; the layer
            // is replaced only when the dataset has a Graphic Layer Sequence, otherwise the
            // earlier one stays.
            _AnnotationSets.Clear();
            _DisplayedAreas.Clear();
            foreach (DCXOBJ item in Items(input, DICOM_TAGS_ENUM.DisplayedAreaSelectionSequence))
                _DisplayedAreas.Add(new DisplayedArea(item));
            // Take(1) keeps only the first layer item; further layers are not read.
            foreach (DCXOBJ item in Items(input, DICOM_TAGS_ENUM.GraphicLayerSequence).Take(1))
                _GraphicLayer = new GraphicLayerModule(item);

            // The Referenced Series Sequence is read once here and then used to find a series UID
            // for each annotation item.
            ReferencedSeriesModule refSeries = new ReferencedSeriesModule();
            refSeries.FromDICOM(input);
            foreach (DCXOBJ item in Items(input, DICOM_TAGS_ENUM.GraphicAnnotationSequence))
            {
                AnnotationSet set = new AnnotationSet();
                set.GraphicLayer = DCXFunctions.GetElementValueAsString(item, (int)DICOM_TAGS_ENUM.GraphicLayer, "");
                ReferencedImagesSeries images = new ReferencedImagesSeries(item);
                // The first series that owns any of the item's instances is taken; its UID and the
                // item's instances go into a fresh ReferencedImagesSeries, so the set can later be
                // matched by series.
                RelationshipSeries series = refSeries.MySeries.Find(s => images.MyInstances.Exists(i => refSeries.IfInstanceBelongsToMe(s.SeriesInstanceUID, i.SOPInstanceUID)));
                if (series != null)
                {
                    set.ReferencedImages = new ReferencedImagesSeries(series.SeriesInstanceUID);
                    set.ReferencedImages.MyInstances.AddRange(images.MyInstances);
                }
                else
                    set.ReferencedImages = images;
                foreach (DCXOBJ obj in Items(item, DICOM_TAGS_ENUM.GraphicObjectSequence))
                    set.GraphicObjectAnnotations.Add(new GraphicObjectAnnotation(obj));
                foreach (DCXOBJ obj in Items(item, DICOM_TAGS_ENUM.TextObjectSequence))
                    set.TextAnnotations.Add(new TextAnnotation(obj));
                _AnnotationSets.Add(set);
            }
        }

        /// <summary>
        /// Writes the Displayed Area Selection, Graphic Annotation and Graphic Layer sequences.
        /// </summary>
        public void ToDICOM(DCXOBJ output)
        {
            // The Displayed Area Selection Sequence is written even with no areas, as an empty
            // sequence; the annotation sequence below is written the same way.
            DCXOBJIterator areas = new DCXOBJIterator();
            foreach (DisplayedArea area in _DisplayedAreas)
                areas.Insert(area.GetMyDICOM());
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.DisplayedAreaSelectionSequence, areas);

            DCXOBJIterator sets = new DCXOBJIterator();
            foreach (AnnotationSet set in _AnnotationSets)
            {
                DCXOBJ item = new DCXOBJ();
                DCXOBJIterator images = new DCXOBJIterator();
                foreach (RelationshipSOPInstance instance in set.ReferencedImages.MyInstances)
                    images.Insert(instance.GetMyDICOM());
                DCXFunctions.InsertElement(item, DICOM_TAGS_ENUM.ReferencedImageSequence, images);
                DCXFunctions.InsertElement(item, DICOM_TAGS_ENUM.GraphicLayer, false, set.GraphicLayer);
                // Text and graphic sequences are written only when the set has objects of that
                // kind, so an empty one is left out of the item.
                if (set.TextAnnotations.Count > 0)
                    DCXFunctions.InsertElement(item, DICOM_TAGS_ENUM.TextObjectSequence, Sequence(set.TextAnnotations));
                if (set.GraphicObjectAnnotations.Count > 0)
                    DCXFunctions.InsertElement(item, DICOM_TAGS_ENUM.GraphicObjectSequence, Sequence(set.GraphicObjectAnnotations));
                sets.Insert(item);
            }
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.GraphicAnnotationSequence, sets);

            // Exactly one layer item is written, from the layer read or from the default
            // GraphicLayerModule.
            DCXOBJIterator layers = new DCXOBJIterator();
            layers.Insert(_GraphicLayer.GetMyDICOM());
            DCXFunctions.InsertElement(output, DICOM_TAGS_ENUM.GraphicLayerSequence, layers);
        }

        /// <summary>
        /// Draws the objects of the sets that reference this image and frame, in yellow.
        /// </summary>
        public void DrawOnBitmap(Bitmap bm, string SOPInstanceUID, int FrameNum, float fontSize = 10f)
        {
            // Graphics, pen and font are disposed when the using blocks end; the bitmap itself is
            // drawn on in place.
            using (Graphics g = Graphics.FromImage(bm))
            using (Pen pen = new Pen(Color.Yellow))
            using (Font font = new Font(FontFamily.GenericSansSerif, fontSize))
            {
                foreach (AnnotationSet set in _AnnotationSets)
                {
                    // A set is drawn only when it references this SOP instance and frame; a set
                    // with no references is skipped.
                    if (set.ReferencedImages == null || !set.ReferencedImages.IsMySOPAndFrame(SOPInstanceUID, FrameNum))
                        continue;
                    // Graphic objects are drawn before text, so text sits on top of shapes from
                    // the same set.
                    foreach (GraphicObjectAnnotation obj in set.GraphicObjectAnnotations)
                        obj.Draw(g, pen, font);
                    foreach (TextAnnotation obj in set.TextAnnotations)
                        obj.Draw(g, pen, font);
                }
            }
        }

        /// <summary>
        /// The first frame number an annotation set gives for the image; 0 when a set references
        /// the whole image, -1 when none references it.
        /// </summary>
        public int FindFirstReferencedFrame(string SeriesUID, string SopInstanceUID)
        {
            // The first set in list order whose series and SOP instance both match decides the
            // result.
            foreach (AnnotationSet set in _AnnotationSets)
            {
                if (set.ReferencedImages == null || set.ReferencedImages.SeriesInstanceUID != SeriesUID)
                    continue;
                RelationshipSOPInstance instance = set.ReferencedImages.MyInstances.Find(i => i.SOPInstanceUID == SopInstanceUID);
                if (instance == null)
                    continue;
                int frame = 0;
                // Only the first of a multi-valued frame list counts: "3\5" gives 3. A null or
                // non-numeric value gives 0, since TryParse sets frame to 0 when it fails.
                int.TryParse((instance.ReferencedFrameNumber ?? "").Split('\\')[0], out frame);
                return frame;
            }
            return -1;
        }

        /// <summary>
        /// Makes sure an annotation set references this image and frame, and returns it.
        /// </summary>
        public AnnotationSet SetReferencedInstance(string pSeriesInstanceUID, string pSOPClassUID, string pSOPInstanceUID, int FrameNo)
        {
            // Frames are matched as the decimal string of FrameNo, so a set read with a frame list
            // such as 1\2 does not match frame 1 and a new set is made.
            string frame = FrameNo.ToString();
            // A set is reused only when series UID, SOP instance UID and frame all match;
            // otherwise a new set with a single instance reference is appended, giving each new
            // image and frame its own set.
            AnnotationSet set = _AnnotationSets.Find(s => s.ReferencedImages.SeriesInstanceUID == pSeriesInstanceUID &&
                s.ReferencedImages.MyInstances.Exists(i => i.SOPInstanceUID == pSOPInstanceUID && i.ReferencedFrameNumber == frame));
            if (set == null)
            {
                set = new AnnotationSet();
                set.ReferencedImages = new ReferencedImagesSeries(pSeriesInstanceUID);
                set.ReferencedImages.MyInstances.Add(new RelationshipSOPInstance(pSOPInstanceUID, pSOPClassUID, frame));
                _AnnotationSets.Add(set);
            }
            return set;
        }

        public void AddDisplaydArea(PointF TopLeftCorner, PointF BottomRightCorner)
        {
            _DisplayedAreas.Add(new DisplayedArea(TopLeftCorner, BottomRightCorner));
        }

        public void AddText(string text, PointF TopLeftCorner, PointF BottomRightCorner, string pSeriesInstanceUID, string pSOPInstanceUID, string pSOPClassUID, int FrameNo)
        {
            SetReferencedInstance(pSeriesInstanceUID, pSOPClassUID, pSOPInstanceUID, FrameNo).TextAnnotations.Add(new TextAnnotation(text, TopLeftCorner, BottomRightCorner));
        }

        public void AddPoint(PointF Position, string pSeriesInstanceUID, string pSOPInstanceUID, string pSOPClassUID, int FrameNo)
        {
            AddGraphic(GraphicObjectType.Point, new PointF[] { Position }, false, pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID, FrameNo);
        }

        public void AddLine(PointF TopLeftCorner, PointF BottomRightCorner, string pSeriesInstanceUID, string pSOPInstanceUID, string pSOPClassUID, int FrameNo)
        {
            AddGraphic(GraphicObjectType.Polyline, new PointF[] { TopLeftCorner, BottomRightCorner }, false, pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID, FrameNo);
        }

        /// <summary>
        /// A closed polyline of the four corners.
        /// </summary>
        public void AddRectangle(PointF TopLeftCorner, PointF BottomRightCorner, bool Filled, string pSeriesInstanceUID, string pSOPInstanceUID, string pSOPClassUID, int FrameNo)
        {
            // Five points with the first repeated at the end close the outline: corners (0,0) and
            // (4,2) give (0,0), (4,0), (4,2), (0,2), (0,0).
            PointF[] corners = { TopLeftCorner, new PointF(BottomRightCorner.X, TopLeftCorner.Y), BottomRightCorner, new PointF(TopLeftCorner.X, BottomRightCorner.Y), TopLeftCorner };
            AddGraphic(GraphicObjectType.Polyline, corners, Filled, pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID, FrameNo);
        }

        public void AddPolyline(PointF[] points, bool Filled, string pSeriesInstanceUID, string pSOPInstanceUID, string pSOPClassUID, int FrameNo)
        {
            AddGraphic(GraphicObjectType.Polyline, points, Filled, pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID, FrameNo);
        }

        public void AddCircle(PointF center, PointF pointOnCircumference, bool Filled, string pSeriesInstanceUID, string pSOPInstanceUID, string pSOPClassUID, int FrameNo)
        {
            AddGraphic(GraphicObjectType.Circle, new PointF[] { center, pointOnCircumference }, Filled, pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID, FrameNo);
        }

        /// <summary>
        /// The ellipse inside the box, its major axis along the longer side.
        /// </summary>
        public void AddEllipse(PointF TopLeftCorner, PointF BottomRightCorner, bool Filled, string pSeriesInstanceUID, string pSOPInstanceUID, string pSOPClassUID, int FrameNo)
        {
            // Both axes run through the box centre: box (0,0)-(10,4) gives centre (5,2),
            // horizontal axis (0,2)-(10,2) and vertical axis (5,0)-(5,4).
            float cx = (TopLeftCorner.X + BottomRightCorner.X) / 2, cy = (TopLeftCorner.Y + BottomRightCorner.Y) / 2;
            PointF[] horizontal = { new PointF(TopLeftCorner.X, cy), new PointF(BottomRightCorner.X, cy) };
            PointF[] vertical = { new PointF(cx, TopLeftCorner.Y), new PointF(cx, BottomRightCorner.Y) };
            // The longer side's axis goes first because Draw rotates and sizes the ellipse by the
            // first pair as its major axis; a square box counts as wide.
            bool wide = Math.Abs(BottomRightCorner.X - TopLeftCorner.X) >= Math.Abs(BottomRightCorner.Y - TopLeftCorner.Y);
            AddGraphic(GraphicObjectType.Ellipse, wide ? horizontal.Concat(vertical).ToArray() : vertical.Concat(horizontal).ToArray(), Filled, pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID, FrameNo);
        }

        /// <summary>
        /// The ends of the first axis (left, right), then of the second (top, bottom).
        /// </summary>
        public void AddEllipse(PointF left, PointF right, PointF Top, PointF bottom, bool Filled, string pSeriesInstanceUID, string pSOPInstanceUID, string pSOPClassUID, int FrameNo)
        {
            // The points are stored in the order given, so Draw treats the first pair as the major
            // axis whichever pair is longer.
            AddGraphic(GraphicObjectType.Ellipse, new PointF[] { left, right, Top, bottom }, Filled, pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID, FrameNo);
        }

        public void AddInterpolated(PointF[] points, bool Filled, string pSeriesInstanceUID, string pSOPInstanceUID, string pSOPClassUID, int FrameNo)
        {
            AddGraphic(GraphicObjectType.Interpolated, points, Filled, pSeriesInstanceUID, pSOPInstanceUID, pSOPClassUID, FrameNo);
        }

        private void AddGraphic(GraphicObjectType type, PointF[] points, bool Filled, string pSeriesInstanceUID, string pSOPInstanceUID, string pSOPClassUID, int FrameNo)
        {
            // Every Add method ends here, so each new object lands in the set for its image and
            // frame.
            SetReferencedInstance(pSeriesInstanceUID, pSOPClassUID, pSOPInstanceUID, FrameNo).GraphicObjectAnnotations.Add(new GraphicObjectAnnotation(type, points, Filled));
        }

        private static IEnumerable<DCXOBJ> Items(DCXOBJ obj, DICOM_TAGS_ENUM tag)
        {
            // A missing element, or a value that is not a sequence iterator, yields nothing, so
            // callers loop over optional sequences without checks.
            DCXELM el = obj.GetElement((int)tag);
            DCXOBJIterator items = el == null ? null : el.Value as DCXOBJIterator;
            // Items are produced lazily as the caller loops, advancing the library's iterator
            // after each one.
            for (; items != null && !items.AtEnd(); items.Next())
                yield return items.Get();
        }

        /// <summary>
        /// Taking the base type lets both TextAnnotation and GraphicObjectAnnotation lists be
        /// passed, through IEnumerable covariance.
        /// </summary>
        private static DCXOBJIterator Sequence(IEnumerable<BasicAnnotation> annotations)
        {
            DCXOBJIterator items = new DCXOBJIterator();
            foreach (BasicAnnotation ann in annotations)
                items.Insert(ann.GetMyDICOM());
            return items;
        }
    }
}
