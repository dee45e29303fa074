/*
 * Holds one measurement drawn on a DICOM image frame: its clicked points, its computed values, an
 * optional label and the identifiers of the patient, study, series, instance and frame it belongs
 * to. Values are paired with the measurement tool's Specs by position, so Values[i] is printed
 * with Specs[i].Units. CreateMyPresentation turns the points and that text into line, point, text,
 * ellipse, circle or polyline annotations on a DICOMPresentationModule, choosing the shapes by the
 * tool's ID. Points and values must be added through AddPoint and AddValue before the text or the
 * presentation is built, because both read the lists by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace DICOMViewerDAL
{
    public class Measurement
    {
        #region Properities
        /// <summary>
        /// Returns the live list rather than a copy, so callers can change the points directly;
        /// CreateMyPresentation reads it at fixed positions for each tool.
        /// </summary>
        public List<DBMeasurementPoint> Points
        {
            get { return _Points; }
        }
        /// <summary>
        /// Values are matched to the tool's Specs by list index, not by the MesSpecId stored in
        /// each value.
        /// </summary>
        public List<DBMeasurementValue> Values
        {
            get { return _Values; }
        }
        /// <summary>
        /// Set to -1 by the constructor; Equals compares tempID when the IDs alone do not settle
        /// equality.
        /// </summary>
        public int tempID { get; set; }
        /// <summary>
        /// Taken from the shared NewId counter at construction; Equals treats -1 as an ID that has
        /// not been assigned.
        /// </summary>
        public int ID { get; set; }
        public bool Starred { get; set; }
        public bool Changed { get; set; }
        public double HR_Minus { get; set; }
        public double HR { get; set; }
        public double HR_Plus { get; set; }

        public AnalysisFunction myAnalysisFunction { get; set; }
        public string FilePath { get; set; }
        public string PatientID { get; set; }
        public string StudyUID { get; set; }
        public string SeriesUID { get; set; }
        public string SOPInstanceUID { get; set; }
        public string SOPClassUID { get; set; }
        public int FrameNo { get; set; }
        // a label for qualitative measurements
        public string Label { get; set; }

        /// <summary>
        /// Always the trimmed form, so a text longer than 15 characters is cut to 12 characters
        /// plus "...".
        /// </summary>
        public string DisplayString
        {
            get
            {
                return GetDisplayString(true);
            }
        }
        #endregion

        /// <summary>
        /// Counter shared by all instances and incremented before use, so the first Measurement
        /// created gets ID 1, the next 2, and so on.
        /// </summary>
        static int NewId;
        private List<DBMeasurementPoint> _Points = null;
        private List<DBMeasurementValue> _Values = null;

        /// <summary>
        /// Starts with empty point and value lists, no label, not starred or changed, and HR_Minus,
        /// HR and HR_Plus at 0.
        /// </summary>
        public Measurement(AnalysisFunction pAnalysisFunction, string pFilePath, string pPatientID, string pStudyUID, string pSeriesUID, string pSOPInstanceUID, string pSOPClassUID, int pFrameNo)
        {
            tempID = -1;
            ID = ++NewId;
            this._Points = new List<DBMeasurementPoint>();
            this._Values = new List<DBMeasurementValue>();

            this.myAnalysisFunction = pAnalysisFunction;
            this.FilePath = pFilePath;
            this.FrameNo = pFrameNo;

            this.PatientID = pPatientID;
            this.StudyUID = pStudyUID;
            this.SeriesUID = pSeriesUID;
            this.SOPInstanceUID = pSOPInstanceUID;
            this.SOPClassUID = pSOPClassUID;
            this.Starred = false;
            this.Changed = false;
            this.HR_Minus = 0;
            this.HR = 0;
            this.HR_Plus = 0;
            this.Label = null;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            // Any object that is not a Measurement, including null, is unequal.
            if (!(obj is Measurement))
                return false;

            Measurement toCompare = obj as Measurement;
            // A measurement whose ID is -1 never equals one with a positive ID.
            if ((toCompare.ID == -1 && ID > 0)||(ID == -1 && toCompare.ID > 0))
            {
                return false;
            }
            else
            {
                // With both IDs positive the ID alone decides; in any other case, such as both IDs
                // being -1, the tempID values decide.
                if (toCompare.ID > 0 && ID > 0)
                {
                    return this.ID == toCompare.ID;
                }
                else
                {
                    return toCompare.tempID == tempID;
                }
            }
        }

        /// <summary>
        /// Builds the text by appending each value to a seed of "N/A" and removing the seed
        /// afterwards. Example: values 12.346 and 3.1 with units mm and mm2 give "N/A12.35 mm, 3.1
        /// mm2", then "12.35 mm, 3.1 mm2" (17 characters), which trimming cuts to "12.35 mm,
        /// 3....".
        /// </summary>
        private string GetDisplayString(bool trim = true)
        {
            string resultString = "N/A";
            bool valuesAreSet = false;
            if (this._Values.Count > 0)
            {
                for (int i = 0; i < this._Values.Count; i++)
                {
                    // Values beyond the number of Specs are skipped because there is no unit to
                    // print with them.
                    if (myAnalysisFunction.Measurement_Tool.Specs.Count <= i)
                        continue;
                    valuesAreSet = true;
                    resultString += Math.Round(this._Values[i].Value,2).ToString() + " " + this.myAnalysisFunction.Measurement_Tool.Specs[i].Units;
                    // A separator follows every value except the last one in the list, so skipped
                    // trailing values can leave a dangling ", ".
                    if (i < this._Values.Count - 1)
                        resultString += ", ";
                }
            }
            if (valuesAreSet)
            {
                resultString = resultString.Replace("N/A", "");
                string end = resultString.Substring(resultString.Length - 2, 2);
                // Example: with three values and two Specs, index 1 appends ", " because 1 < 2,
                // index 2 is skipped, and the trailing ", " is removed here.
                if (resultString.Length > 2 && end == ", ")
                    resultString = resultString.Remove(resultString.Length - 2);
                if (trim == true && resultString.Length > 15)
                    resultString = resultString.Substring(0, 12) + "...";
            }
            else _ = this.Label != null && this.Label.Trim().Length > 0 ? resultString = this.Label : resultString;
            
            return resultString;
        }

        /// <summary>
        /// Formats only Values[idx] with Specs[idx].Units, which lets an ellipse or circle place
        /// each value separately. The value is formatted only when there is at least one value and
        /// no more values than Specs; otherwise the label or "N/A" is returned, as in the
        /// parameterless form.
        /// </summary>
        public string GetDisplayString(int idx, bool trim = true)
        {
            string resultString = "N/A";
            bool valuesAreSet = false;
            if (this._Values.Count > 0 && Values.Count <= myAnalysisFunction.Measurement_Tool.Specs.Count)
            {
                valuesAreSet = true;
                resultString += Math.Round(this._Values[idx].Value,2).ToString() + " " + this.myAnalysisFunction.Measurement_Tool.Specs[idx].Units;
            }
            if (valuesAreSet)
            {
                resultString = resultString.Replace("N/A", "");
                // A single value never gets a ", " separator, so this check never fires here; the
                // length trimming works as in the other form.
                string end = resultString.Substring(resultString.Length - 2, 2);
                if (resultString.Length > 2 && end == ", ")
                    resultString = resultString.Remove(resultString.Length - 2);
                if (trim == true && resultString.Length > 15)
                    resultString = resultString.Substring(0, 12) + "...";
            }
            else _ = this.Label != null && this.Label.Trim().Length > 0 ? resultString = this.Label : resultString;
            
            return resultString;
        }

        public void AddPoint(double x, double y)
        {
            this._Points.Add(new DBMeasurementPoint(x, y));
        }

        /// <summary>
        /// Display pairs values with Specs by list position, so values must be added in the order
        /// of the tool's Specs.
        /// </summary>
        public void AddValue(int MesSpecId, double value)
        {
            this._Values.Add(new DBMeasurementValue(MesSpecId, value));
        }

        /// <summary>
        /// Each case reads Points at fixed positions: Distance needs two points, Angle three,
        /// Density one, Text two, Ellipse four and Circle two, while the spline tools draw every
        /// point. Tools with no case draw nothing. Every annotation gets the series, instance and
        /// class UIDs and FrameNo + 1 as its frame number.
        /// </summary>
        public void CreateMyPresentation(DICOMPresentationModule moduleToAdd)
        {
            // Computed once with trimming; its length also sizes every text box below, including
            // the per-value labels of Ellipse and Circle.
            string displayString = this.GetDisplayString();
            switch (this.myAnalysisFunction.Measurement_Tool.ID)
            {
                case MeasurementTools.Distance:
                    moduleToAdd.AddLine(new PointF((float)this.Points[0].X, (float)this.Points[0].Y),
                                        new PointF((float)this.Points[1].X, (float)this.Points[1].Y),
                                        SeriesUID, SOPInstanceUID, SOPClassUID, FrameNo + 1);

                    // The text box starts 1 unit right of and 15 units above the end point and is
                    // about 10 units wide per character; "12.35 mm" at (100, 200) runs from (101,
                    // 185) to (180, 185).
                    moduleToAdd.AddText(displayString, new PointF((float)this.Points[1].X + 1, (float)this.Points[1].Y - 15),
                                               new PointF((float)this.Points[1].X + displayString.Length * 10, (float)this.Points[1].Y - 15),
                                               SeriesUID, SOPInstanceUID, SOPClassUID, FrameNo + 1);
                    break;
                case MeasurementTools.Angle:
                    // Both segments share Points[1], the vertex of the angle, which is also where
                    // the text is anchored.
                    moduleToAdd.AddLine(new PointF((float)this.Points[0].X, (float)this.Points[0].Y),
                                        new PointF((float)this.Points[1].X, (float)this.Points[1].Y),
                                        SeriesUID, SOPInstanceUID, SOPClassUID, FrameNo + 1);

                    moduleToAdd.AddLine(new PointF((float)this.Points[1].X, (float)this.Points[1].Y),
                                        new PointF((float)this.Points[2].X, (float)this.Points[2].Y),
                                        SeriesUID, SOPInstanceUID, SOPClassUID, FrameNo + 1);

                    moduleToAdd.AddText(displayString, new PointF((float)this.Points[1].X + 1, (float)this.Points[1].Y - 15),
                                               new PointF((float)this.Points[1].X + displayString.Length * 10, (float)this.Points[1].Y - 15),
                                               SeriesUID, SOPInstanceUID, SOPClassUID, FrameNo + 1);
                    break;
                case MeasurementTools.Density:
                    moduleToAdd.AddPoint(new PointF((float)this.Points[0].X, (float)this.Points[0].Y),
                               SeriesUID, SOPInstanceUID, SOPClassUID, FrameNo + 1);
                    moduleToAdd.AddText(displayString, new PointF((float)this.Points[0].X + 1, (float)this.Points[0].Y - 15),
                                               new PointF((float)this.Points[0].X + displayString.Length * 10, (float)this.Points[0].Y - 15),
                                               SeriesUID, SOPInstanceUID, SOPClassUID, FrameNo + 1);

                    break;
                case MeasurementTools.Text:
                    // The two points are used as the start and end of the text box, with no
                    // offset.
                    moduleToAdd.AddText(displayString, new PointF((float)this.Points[0].X, (float)this.Points[0].Y),
                             new PointF((float)this.Points[1].X, (float)this.Points[1].Y),
                               SeriesUID, SOPInstanceUID, SOPClassUID, FrameNo + 1);
                    break;
                case MeasurementTools.Ellipse:
                    moduleToAdd.AddEllipse(new PointF((float)this.Points[0].X, (float)this.Points[0].Y),
                                       new PointF((float)this.Points[1].X, (float)this.Points[1].Y),
                                       new PointF((float)this.Points[2].X, (float)this.Points[2].Y),
                                       new PointF((float)this.Points[3].X, (float)this.Points[3].Y), false,
                                       SeriesUID, SOPInstanceUID, SOPClassUID, FrameNo + 1);
                    // Value 0 labels Points[1], value 1 labels Points[3], and value 2 labels the
                    // midpoint of Points[0] and Points[1].
                    moduleToAdd.AddText(GetDisplayString(0), new PointF((float)this.Points[1].X + 1, (float)this.Points[1].Y - 15),
                                               new PointF((float)this.Points[1].X + displayString.Length * 10, (float)this.Points[1].Y - 15),
                                               SeriesUID, SOPInstanceUID, SOPClassUID, FrameNo + 1);
                    moduleToAdd.AddText(GetDisplayString(1), new PointF((float)this.Points[3].X + 1, (float)this.Points[3].Y - 15),
                                               new PointF((float)this.Points[3].X + displayString.Length * 10, (float)this.Points[3].Y - 15),
                                               SeriesUID, SOPInstanceUID, SOPClassUID, FrameNo + 1);
                    // Example: Points[0] at (10, 20) and Points[1] at (30, 40) give a midpoint of
                    // (20, 30), so the text starts at (21, 15).
                    PointF centerPoint1 = new PointF((float)((this.Points[0].X + this.Points[1].X) / 2), (float)((this.Points[0].Y + this.Points[1].Y) / 2));
                    moduleToAdd.AddText(GetDisplayString(2), new PointF((float)centerPoint1.X + 1, (float)centerPoint1.Y - 15),
                                               new PointF((float)centerPoint1.X + displayString.Length * 10, (float)centerPoint1.Y - 15),
                                               SeriesUID, SOPInstanceUID, SOPClassUID, FrameNo + 1);

                    break;
                case MeasurementTools.Circle:
                    moduleToAdd.AddCircle(new PointF((float)Points[0].X,
                        (float)Points[0].Y),
                        new PointF((float)Points[1].X,
                        (float)Points[1].Y), false,
                        SeriesUID, SOPInstanceUID, SOPClassUID, FrameNo + 1);
                    // Value 0 labels Points[1] and value 1 labels Points[0].
                    moduleToAdd.AddText(GetDisplayString(0), new PointF((float)this.Points[1].X + 1, (float)this.Points[1].Y - 15),
                                               new PointF((float)this.Points[1].X + displayString.Length * 10, (float)this.Points[1].Y - 15),
                                               SeriesUID, SOPInstanceUID, SOPClassUID, FrameNo + 1);
                    moduleToAdd.AddText(GetDisplayString(1), new PointF((float)this.Points[0].X + 1, (float)this.Points[0].Y - 15),
                                               new PointF((float)this.Points[0].X + displayString.Length * 10, (float)this.Points[0].Y - 15),
                                               SeriesUID, SOPInstanceUID, SOPClassUID, FrameNo + 1);
                    break;
                case MeasurementTools.LinearSpline:
                    // Each point is converted from double to float and passed in list order.
                    moduleToAdd.AddPolyline(this.Points.Select(p => new PointF((float)p.X, (float)p.Y)).ToArray(),
                        false, SeriesUID, SOPInstanceUID, SOPClassUID, FrameNo + 1);
                    break;
                case MeasurementTools.CurvedSpline:
                    moduleToAdd.AddInterpolated(this.Points.Select(p => new PointF((float)p.X, (float)p.Y)).ToArray(),
                        false, SeriesUID, SOPInstanceUID, SOPClassUID, FrameNo + 1);
                    break;
            }
        }
    }
}
