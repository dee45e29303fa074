// Stand-in for the DICOM toolkit's key object builder (rzdcxLib.DCXKIN): a Key Object Selection
// document (PS3.3 A.35.4) that references each instance added, titled "Rejected for Quality
// Reasons" as Imaging Object Change Management uses it for instances replaced by corrected copies.
using System.Collections.Generic;

namespace rzdcxLib
{
    public class DCXKIN
    {
        readonly DCXOBJ ko = new DCXOBJ();
        // Study UID to its series UIDs, each with its class and instance pairs, in the order added.
        readonly Dictionary<string, Dictionary<string, List<string[]>>> evidence = new Dictionary<string, Dictionary<string, List<string[]>>>();
        readonly List<DCXOBJ> content = new List<DCXOBJ>();

        public DCXKIN()
        {
            DCXUID uid = new DCXUID();
            Set(ko, DICOM_TAGS_ENUM.SOPClassUID, "1.2.840.10008.5.1.4.1.1.88.59");
            Set(ko, DICOM_TAGS_ENUM.SOPInstanceUID, uid.CreateUID(UID_TYPE.UID_TYPE_INSTANCE));
            Set(ko, DICOM_TAGS_ENUM.SeriesInstanceUID, uid.CreateUID(UID_TYPE.UID_TYPE_SERIES));
            Set(ko, DICOM_TAGS_ENUM.Modality, "KO");
            Set(ko, DICOM_TAGS_ENUM.SeriesNumber, "1");
            Set(ko, DICOM_TAGS_ENUM.InstanceNumber, "1");
            Set(ko, DICOM_TAGS_ENUM.ValueType, "CONTAINER");
            Set(ko, DICOM_TAGS_ENUM.ContinuityOfContent, "SEPARATE");
            string now = System.DateTime.Now.ToString("yyyyMMdd");
            Set(ko, DICOM_TAGS_ENUM.ContentDate, now);
            Set(ko, DICOM_TAGS_ENUM.ContentTime, System.DateTime.Now.ToString("HHmmss"));
            DCXOBJ code = new DCXOBJ();
            Set(code, DICOM_TAGS_ENUM.CodeValue, "113001");
            Set(code, DICOM_TAGS_ENUM.CodingSchemeDesignator, "DCM");
            Set(code, DICOM_TAGS_ENUM.CodeMeaning, "Rejected for Quality Reasons");
            SetItems(ko, DICOM_TAGS_ENUM.ConceptNameCodeSequence, new List<DCXOBJ> { code });
        }

        /// <summary>The key object, carrying its own series and instance UIDs.</summary>
        public DCXOBJ Object { get { return ko; } }

        /// <summary>Adds a reference to the instance stored in the file.</summary>
        public void AddFromFile(string path)
        {
            DCXOBJ obj = new DCXOBJ();
            obj.openFile(path);
            if (evidence.Count == 0)
                foreach (DICOM_TAGS_ENUM t in new[] { DICOM_TAGS_ENUM.PatientName, DICOM_TAGS_ENUM.PatientID, DICOM_TAGS_ENUM.PatientBirthDate,
                    DICOM_TAGS_ENUM.PatientSex, DICOM_TAGS_ENUM.StudyInstanceUID, DICOM_TAGS_ENUM.StudyDate, DICOM_TAGS_ENUM.StudyTime,
                    DICOM_TAGS_ENUM.StudyID, DICOM_TAGS_ENUM.AccessionNumber, DICOM_TAGS_ENUM.ReferringPhysicianName })
                    Set(ko, t, obj.Text((int)t));
            string study = obj.Text((int)DICOM_TAGS_ENUM.StudyInstanceUID);
            string series = obj.Text((int)DICOM_TAGS_ENUM.SeriesInstanceUID);
            string[] sop = { obj.Text((int)DICOM_TAGS_ENUM.SOPClassUID), obj.Text((int)DICOM_TAGS_ENUM.SOPInstanceUID) };
            if (!evidence.ContainsKey(study))
                evidence[study] = new Dictionary<string, List<string[]>>();
            if (!evidence[study].ContainsKey(series))
                evidence[study][series] = new List<string[]>();
            evidence[study][series].Add(sop);

            DCXOBJ reference = new DCXOBJ();
            Set(reference, DICOM_TAGS_ENUM.RelationshipType, "CONTAINS");
            Set(reference, DICOM_TAGS_ENUM.ValueType, sop[0].StartsWith("1.2.840.10008.5.1.4.1.1.88.") ? "COMPOSITE" : "IMAGE");
            SetItems(reference, DICOM_TAGS_ENUM.ReferencedSOPSequence, new List<DCXOBJ> { Sop(sop) });
            content.Add(reference);
            SetItems(ko, DICOM_TAGS_ENUM.ContentSequence, content);

            List<DCXOBJ> studies = new List<DCXOBJ>();
            foreach (KeyValuePair<string, Dictionary<string, List<string[]>>> st in evidence)
            {
                List<DCXOBJ> seriesItems = new List<DCXOBJ>();
                foreach (KeyValuePair<string, List<string[]>> se in st.Value)
                {
                    DCXOBJ seriesItem = new DCXOBJ();
                    Set(seriesItem, DICOM_TAGS_ENUM.SeriesInstanceUID, se.Key);
                    SetItems(seriesItem, DICOM_TAGS_ENUM.ReferencedSOPSequence, se.Value.ConvertAll(Sop));
                    seriesItems.Add(seriesItem);
                }
                DCXOBJ studyItem = new DCXOBJ();
                Set(studyItem, DICOM_TAGS_ENUM.StudyInstanceUID, st.Key);
                SetItems(studyItem, DICOM_TAGS_ENUM.ReferencedSeriesSequence, seriesItems);
                studies.Add(studyItem);
            }
            SetItems(ko, DICOM_TAGS_ENUM.CurrentRequestedProcedureEvidenceSequence, studies);
        }

        static DCXOBJ Sop(string[] sop)
        {
            DCXOBJ item = new DCXOBJ();
            Set(item, DICOM_TAGS_ENUM.ReferencedSOPClassUID, sop[0]);
            Set(item, DICOM_TAGS_ENUM.ReferencedSOPInstanceUID, sop[1]);
            return item;
        }

        static void Set(DCXOBJ obj, DICOM_TAGS_ENUM tag, string value)
        {
            DCXELM e = new DCXELM();
            e.Init((int)tag);
            e.Value = value;
            obj.insertElement(e);
        }

        static void SetItems(DCXOBJ obj, DICOM_TAGS_ENUM tag, List<DCXOBJ> items)
        {
            DCXELM e = new DCXELM();
            e.Init((int)tag);
            e.Value = new DCXOBJIterator(items);
            obj.insertElement(e);
        }
    }
}
