/*
 * Defines an in-memory DataSet with two tables and no database behind it. DICOM_FILES holds one
 * row per file, with text columns for header values and typed columns with defaults for flags,
 * sizes and positions. US_REGIONS holds region rows that point back to a file through a FileID
 * number. Rows of DICOM_FILES are read and written through the strongly typed DICOM_FILESRow,
 * which turns DBNull into null for text and binary columns. US_REGIONS rows have no typed row
 * class and are reached through the DataRow indexer.
 */
using System;
using System.Data;

namespace DICOMViewerDAL
{
    /// <summary>
    /// The viewer's typed data set: one DICOM_FILES row per loaded file and the ultrasound regions
    /// of the files (US_REGIONS, keyed by FileID).
    /// </summary>
    public class DICOMViewerDS : DataSet
    {
        /// <summary>
        /// Builds the whole schema up front, so a new instance already holds both empty tables and
        /// needs no other setup before rows are added.
        /// </summary>
        public DICOMViewerDS()
        {
            // DataSet.WriteXml and ReadXml use DataSetName as the root element name, so changing
            // it changes the XML this set reads and writes.
            DataSetName = "DICOMViewerDS";
            // Add order fixes the indexes: DICOM_FILES is Tables[0] and US_REGIONS is Tables[1].
            // Code can also reach each table by its TableName.
            Tables.Add(new DICOM_FILESDataTable());
            Tables.Add(new US_REGIONSDataTable());
        }

        /// <summary>
        /// FileID numbers the rows from 1 as they are added. Text columns read back as null while
        /// unset; the other columns start at 0 or false.
        /// </summary>
        public class DICOM_FILESDataTable : DataTable
        {
            /// <summary>
            /// Columns are added in a fixed order, and that order is also their position in each
            /// row's ItemArray. Adding, removing or reordering a column shifts the positions of
            /// every column after it.
            /// </summary>
            public DICOM_FILESDataTable()
            {
                TableName = "DICOM_FILES";
                // With seed 1 and step 1, the table hands out FileID values 1, 2, 3 and so on. The
                // column is not marked unique, so a value set by hand is not checked against the
                // others.
                DataColumn id = Columns.Add("FileID", typeof(int));
                id.AutoIncrement = true;
                id.AutoIncrementSeed = 1;
                id.AutoIncrementStep = 1;
                // The text columns get no DefaultValue, so a new row holds DBNull in each of them
                // until the column is written.
                Columns.Add("AccessionNumber", typeof(string));
                Columns.Add("AcquisitionDate", typeof(string));
                Columns.Add("AcquisitionTime", typeof(string));
                Columns.Add("FilePath", typeof(string));
                Columns.Add("FrameOfReferenceUID", typeof(string));
                Columns.Add("ImageComments", typeof(string));
                Columns.Add("ImageOrientationPatient", typeof(string));
                Columns.Add("ImagePositionPatient", typeof(string));
                Columns.Add("ImageType", typeof(string));
                // InstanceNumber keeps the value as text, and InstanceNumberInt below keeps a
                // number for it. They are separate columns, and writing one leaves the other
                // unchanged.
                Columns.Add("InstanceNumber", typeof(string));
                Columns.Add("InstitutionName", typeof(string));
                Columns.Add("Modality", typeof(string));
                Columns.Add("PatientBirthDate", typeof(string));
                Columns.Add("PatientID", typeof(string));
                Columns.Add("PatientName", typeof(string));
                Columns.Add("PatientSex", typeof(string));
                Columns.Add("PixelSpacing", typeof(string));
                Columns.Add("RescaleIntercept", typeof(string));
                Columns.Add("RescaleSlope", typeof(string));
                Columns.Add("RescaleType", typeof(string));
                Columns.Add("SeriesDescription", typeof(string));
                Columns.Add("SeriesInstanceUID", typeof(string));
                Columns.Add("SeriesNumber", typeof(string));
                // SliceLocation is text. Its numeric partner, SliceLocationDbl, is a separate
                // column that must be written on its own.
                Columns.Add("SliceLocation", typeof(string));
                Columns.Add("SopClassUID", typeof(string));
                Columns.Add("SopInstanceUID", typeof(string));
                Columns.Add("StudyDateTime", typeof(string));
                Columns.Add("StudyDescription", typeof(string));
                Columns.Add("StudyID", typeof(string));
                Columns.Add("StudyInstanceUID", typeof(string));
                Columns.Add("StudyTime", typeof(string));
                // Each flag defaults to false, so a new row reads false for every flag until code
                // sets it. That lets the typed getters cast without a DBNull check.
                Columns.Add("BlackAndWhite", typeof(bool)).DefaultValue = false;
                Columns.Add("IsCT", typeof(bool)).DefaultValue = false;
                Columns.Add("IsECG", typeof(bool)).DefaultValue = false;
                Columns.Add("IsError", typeof(bool)).DefaultValue = false;
                Columns.Add("IsGSPS", typeof(bool)).DefaultValue = false;
                Columns.Add("IsJPEG", typeof(bool)).DefaultValue = false;
                Columns.Add("IsPDF", typeof(bool)).DefaultValue = false;
                Columns.Add("IsSR", typeof(bool)).DefaultValue = false;
                Columns.Add("IsVideo", typeof(bool)).DefaultValue = false;
                // The int columns default to 0, so a row that was never filled in reads 0. This
                // looks the same as a real stored zero.
                Columns.Add("Columns", typeof(int)).DefaultValue = 0;
                Columns.Add("Rows", typeof(int)).DefaultValue = 0;
                Columns.Add("NumberOfFrames", typeof(int)).DefaultValue = 0;
                Columns.Add("FrameRate", typeof(int)).DefaultValue = 0;
                Columns.Add("RepresentativeFrameNumber", typeof(int)).DefaultValue = 0;
                Columns.Add("InstanceNumberInt", typeof(int)).DefaultValue = 0;
                // The double columns default to 0.0 for the same reason: the typed getters can
                // cast them directly on a new row.
                Columns.Add("SliceLocationDbl", typeof(double)).DefaultValue = 0.0;
                // ImagePositionPatientX, Y and Z are separate numeric columns next to the
                // ImagePositionPatient text. Nothing here keeps the numbers and the text in step.
                Columns.Add("ImagePositionPatientX", typeof(double)).DefaultValue = 0.0;
                Columns.Add("ImagePositionPatientY", typeof(double)).DefaultValue = 0.0;
                Columns.Add("ImagePositionPatientZ", typeof(double)).DefaultValue = 0.0;
                // FrameImage has no default, so it stays DBNull, and its getter returns null,
                // until bytes are stored.
                Columns.Add("FrameImage", typeof(byte[]));
            }

            /// <summary>
            /// The cast succeeds only because NewRowFromBuilder creates DICOM_FILESRow instances.
            /// The row comes back detached, with defaults filled in, and joins the table only when
            /// it is passed to Rows.Add.
            /// </summary>
            public DICOM_FILESRow NewDICOM_FILESRow()
            {
                return (DICOM_FILESRow)NewRow();
            }

            /// <summary>
            /// DataTable calls this whenever it creates a row. Returning the typed class here is
            /// what makes every row in this table a DICOM_FILESRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DICOM_FILESRow(builder);
            }

            /// <summary>
            /// Reports to DataTable the same row class that NewRowFromBuilder builds. The two
            /// overrides must name the same type.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(DICOM_FILESRow);
            }
        }

        /// <summary>
        /// Each property maps to the column of the same name through the DataRow string indexer. A
        /// column renamed in the table constructor must be renamed in the matching property too.
        /// </summary>
        public class DICOM_FILESRow : DataRow
        {
            /// <summary>
            /// The constructor is internal, so code outside this assembly gets rows from
            /// NewDICOM_FILESRow or from the table's own NewRow.
            /// </summary>
            internal DICOM_FILESRow(DataRowBuilder rb) : base(rb)
            {
            }

            /// <summary>
            /// Unlike the text getters, this one casts directly. Rows created by the table get a
            /// number from auto-increment before anything reads them.
            /// </summary>
            public int FileID
            {
                get { return (int)this["FileID"]; }
                set { this["FileID"] = value; }
            }

            /// <summary>
            /// Every text property follows this pattern. The getter uses 'as string', so DBNull
            /// reads back as null, and the setter stores DBNull for null. Setting null and then
            /// reading it back gives null, never an exception.
            /// </summary>
            public string AccessionNumber
            {
                get { return this["AccessionNumber"] as string; }
                set { this["AccessionNumber"] = (object)value ?? DBNull.Value; }
            }

            public string AcquisitionDate
            {
                get { return this["AcquisitionDate"] as string; }
                set { this["AcquisitionDate"] = (object)value ?? DBNull.Value; }
            }

            public string AcquisitionTime
            {
                get { return this["AcquisitionTime"] as string; }
                set { this["AcquisitionTime"] = (object)value ?? DBNull.Value; }
            }

            public string FilePath
            {
                get { return this["FilePath"] as string; }
                set { this["FilePath"] = (object)value ?? DBNull.Value; }
            }

            public string FrameOfReferenceUID
            {
                get { return this["FrameOfReferenceUID"] as string; }
                set { this["FrameOfReferenceUID"] = (object)value ?? DBNull.Value; }
            }

            public string ImageComments
            {
                get { return this["ImageComments"] as string; }
                set { this["ImageComments"] = (object)value ?? DBNull.Value; }
            }

            public string ImageOrientationPatient
            {
                get { return this["ImageOrientationPatient"] as string; }
                set { this["ImageOrientationPatient"] = (object)value ?? DBNull.Value; }
            }

            public string ImagePositionPatient
            {
                get { return this["ImagePositionPatient"] as string; }
                set { this["ImagePositionPatient"] = (object)value ?? DBNull.Value; }
            }

            public string ImageType
            {
                get { return this["ImageType"] as string; }
                set { this["ImageType"] = (object)value ?? DBNull.Value; }
            }

            public string InstanceNumber
            {
                get { return this["InstanceNumber"] as string; }
                set { this["InstanceNumber"] = (object)value ?? DBNull.Value; }
            }

            public string InstitutionName
            {
                get { return this["InstitutionName"] as string; }
                set { this["InstitutionName"] = (object)value ?? DBNull.Value; }
            }

            public string Modality
            {
                get { return this["Modality"] as string; }
                set { this["Modality"] = (object)value ?? DBNull.Value; }
            }

            public string PatientBirthDate
            {
                get { return this["PatientBirthDate"] as string; }
                set { this["PatientBirthDate"] = (object)value ?? DBNull.Value; }
            }

            public string PatientID
            {
                get { return this["PatientID"] as string; }
                set { this["PatientID"] = (object)value ?? DBNull.Value; }
            }

            public string PatientName
            {
                get { return this["PatientName"] as string; }
                set { this["PatientName"] = (object)value ?? DBNull.Value; }
            }

            public string PatientSex
            {
                get { return this["PatientSex"] as string; }
                set { this["PatientSex"] = (object)value ?? DBNull.Value; }
            }

            public string PixelSpacing
            {
                get { return this["PixelSpacing"] as string; }
                set { this["PixelSpacing"] = (object)value ?? DBNull.Value; }
            }

            public string RescaleIntercept
            {
                get { return this["RescaleIntercept"] as string; }
                set { this["RescaleIntercept"] = (object)value ?? DBNull.Value; }
            }

            public string RescaleSlope
            {
                get { return this["RescaleSlope"] as string; }
                set { this["RescaleSlope"] = (object)value ?? DBNull.Value; }
            }

            public string RescaleType
            {
                get { return this["RescaleType"] as string; }
                set { this["RescaleType"] = (object)value ?? DBNull.Value; }
            }

            public string SeriesDescription
            {
                get { return this["SeriesDescription"] as string; }
                set { this["SeriesDescription"] = (object)value ?? DBNull.Value; }
            }

            public string SeriesInstanceUID
            {
                get { return this["SeriesInstanceUID"] as string; }
                set { this["SeriesInstanceUID"] = (object)value ?? DBNull.Value; }
            }

            public string SeriesNumber
            {
                get { return this["SeriesNumber"] as string; }
                set { this["SeriesNumber"] = (object)value ?? DBNull.Value; }
            }

            /// <summary>
            /// Setting this property changes only the text column. SliceLocationDbl keeps whatever
            /// it held before.
            /// </summary>
            public string SliceLocation
            {
                get { return this["SliceLocation"] as string; }
                set { this["SliceLocation"] = (object)value ?? DBNull.Value; }
            }

            public string SopClassUID
            {
                get { return this["SopClassUID"] as string; }
                set { this["SopClassUID"] = (object)value ?? DBNull.Value; }
            }

            public string SopInstanceUID
            {
                get { return this["SopInstanceUID"] as string; }
                set { this["SopInstanceUID"] = (object)value ?? DBNull.Value; }
            }

            public string StudyDateTime
            {
                get { return this["StudyDateTime"] as string; }
                set { this["StudyDateTime"] = (object)value ?? DBNull.Value; }
            }

            public string StudyDescription
            {
                get { return this["StudyDescription"] as string; }
                set { this["StudyDescription"] = (object)value ?? DBNull.Value; }
            }

            public string StudyID
            {
                get { return this["StudyID"] as string; }
                set { this["StudyID"] = (object)value ?? DBNull.Value; }
            }

            public string StudyInstanceUID
            {
                get { return this["StudyInstanceUID"] as string; }
                set { this["StudyInstanceUID"] = (object)value ?? DBNull.Value; }
            }

            public string StudyTime
            {
                get { return this["StudyTime"] as string; }
                set { this["StudyTime"] = (object)value ?? DBNull.Value; }
            }

            /// <summary>
            /// Every bool property casts the stored value directly. The false default keeps that
            /// working on new rows, but if DBNull is written into the column through the indexer,
            /// the cast throws InvalidCastException.
            /// </summary>
            public bool BlackAndWhite
            {
                get { return (bool)this["BlackAndWhite"]; }
                set { this["BlackAndWhite"] = value; }
            }

            public bool IsCT
            {
                get { return (bool)this["IsCT"]; }
                set { this["IsCT"] = value; }
            }

            public bool IsECG
            {
                get { return (bool)this["IsECG"]; }
                set { this["IsECG"] = value; }
            }

            public bool IsError
            {
                get { return (bool)this["IsError"]; }
                set { this["IsError"] = value; }
            }

            public bool IsGSPS
            {
                get { return (bool)this["IsGSPS"]; }
                set { this["IsGSPS"] = value; }
            }

            public bool IsJPEG
            {
                get { return (bool)this["IsJPEG"]; }
                set { this["IsJPEG"] = value; }
            }

            public bool IsPDF
            {
                get { return (bool)this["IsPDF"]; }
                set { this["IsPDF"] = value; }
            }

            public bool IsSR
            {
                get { return (bool)this["IsSR"]; }
                set { this["IsSR"] = value; }
            }

            public bool IsVideo
            {
                get { return (bool)this["IsVideo"]; }
                set { this["IsVideo"] = value; }
            }

            /// <summary>
            /// The int properties follow the same direct-cast pattern as the flags and rely on the
            /// 0 default. Columns here is a property of the row and unrelated to DataTable.Columns.
            /// </summary>
            public int Columns
            {
                get { return (int)this["Columns"]; }
                set { this["Columns"] = value; }
            }

            public int Rows
            {
                get { return (int)this["Rows"]; }
                set { this["Rows"] = value; }
            }

            public int NumberOfFrames
            {
                get { return (int)this["NumberOfFrames"]; }
                set { this["NumberOfFrames"] = value; }
            }

            public int FrameRate
            {
                get { return (int)this["FrameRate"]; }
                set { this["FrameRate"] = value; }
            }

            public int RepresentativeFrameNumber
            {
                get { return (int)this["RepresentativeFrameNumber"]; }
                set { this["RepresentativeFrameNumber"] = value; }
            }

            /// <summary>
            /// This is the numeric form kept beside the InstanceNumber text. Code that fills a row
            /// has to write both if it needs both.
            /// </summary>
            public int InstanceNumberInt
            {
                get { return (int)this["InstanceNumberInt"]; }
                set { this["InstanceNumberInt"] = value; }
            }

            /// <summary>
            /// This is a direct cast to double, so the stored value must be a boxed double. The
            /// typed setter always stores one.
            /// </summary>
            public double SliceLocationDbl
            {
                get { return (double)this["SliceLocationDbl"]; }
                set { this["SliceLocationDbl"] = value; }
            }

            /// <summary>
            /// The X, Y and Z values are read and written one at a time. Changing the
            /// ImagePositionPatient text does not update them.
            /// </summary>
            public double ImagePositionPatientX
            {
                get { return (double)this["ImagePositionPatientX"]; }
                set { this["ImagePositionPatientX"] = value; }
            }

            public double ImagePositionPatientY
            {
                get { return (double)this["ImagePositionPatientY"]; }
                set { this["ImagePositionPatientY"] = value; }
            }

            public double ImagePositionPatientZ
            {
                get { return (double)this["ImagePositionPatientZ"]; }
                set { this["ImagePositionPatientZ"] = value; }
            }

            /// <summary>
            /// The getter uses 'as byte[]', so DBNull reads back as null. Assigning null stores
            /// DBNull, which keeps the column empty instead of raising an error.
            /// </summary>
            public byte[] FrameImage
            {
                get { return this["FrameImage"] as byte[]; }
                set { this["FrameImage"] = (object)value ?? DBNull.Value; }
            }
        }

        /// <summary>
        /// One ultrasound region per row: its bounds in pixels and its millimetres per pixel, under
        /// the FileID of its file.
        /// </summary>
        public class US_REGIONSDataTable : DataTable
        {
            /// <summary>
            /// No column here has a default or auto-increment, so each field of a new row is DBNull
            /// until set. The constructor adds no key or relation, so any number of rows may share
            /// one FileID, and it is up to the code that fills them to copy FileID from a
            /// DICOM_FILES row.
            /// </summary>
            public US_REGIONSDataTable()
            {
                TableName = "US_REGIONS";
                Columns.Add("FileID", typeof(int));
                // The four bounds are plain ints read through the indexer. A cast to int on a
                // field that was never set fails, because it still holds DBNull.
                Columns.Add("RegionLocationMinX0", typeof(int));
                Columns.Add("RegionLocationMinY0", typeof(int));
                Columns.Add("RegionLocationMaxX1", typeof(int));
                Columns.Add("RegionLocationMaxY1", typeof(int));
                // The spacing values are doubles, so fractional values are kept exactly as stored.
                // Nothing in this table links them to the bounds above.
                Columns.Add("PhysicalDeltaX", typeof(double));
                Columns.Add("PhysicalDeltaY", typeof(double));
            }
        }
    }
}
