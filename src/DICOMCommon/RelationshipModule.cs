/*
 * Builds and reads a DICOM sequence that references SOP instances grouped by series.
 * RelationshipModule keeps a list of RelationshipSeries, and AddInstance finds the series for a
 * Series Instance UID or asks the subclass's GetNewSeries to make one, then adds the instance
 * once. ToDICOM writes one item per series, each with its own instance sequence, and then lets the
 * subclass add module tags. FromDICOM clears the list and rebuilds it from an object's sequence; a
 * subclass can skip a series by returning null from GetNewSeries.
 */
using System.Collections.Generic;
using rzdcxLib;

namespace DICOMCommon
{
    /// <summary>
    /// A module that references SOP instances grouped by series: a sequence of series items, each
    /// with its Series Instance UID and a sequence of the referenced instances. Subclasses make the
    /// series and add their own tags.
    /// </summary>
    public abstract class RelationshipModule
    {
        /// <summary>
        /// The tag of the top-level sequence: ToDICOM writes the series items under it and
        /// FromDICOM reads them from it.
        /// </summary>
        readonly DICOM_TAGS_ENUM _SequenceTag;
        readonly List<RelationshipSeries> _MySeries = new List<RelationshipSeries>();

        protected RelationshipModule(DICOM_TAGS_ENUM pSequenceTag)
        {
            _SequenceTag = pSequenceTag;
        }

        public List<RelationshipSeries> MySeries { get { return _MySeries; } }

        public string FirstSeriesUID { get { return _MySeries.Count > 0 ? _MySeries[0].SeriesInstanceUID : ""; } }

        public string FirstSopUID
        {
            // Gives "" both when there are no series and when the first series has no instances
            // yet.
            get { return _MySeries.Count > 0 && _MySeries[0].MyInstances.Count > 0 ? _MySeries[0].MyInstances[0].SOPInstanceUID : ""; }
        }

        protected abstract RelationshipSeries GetNewSeries(string pSeriesInstanceUID);
        protected abstract RelationshipSeries GetNewSeries(DCXOBJ obj);
        protected abstract void InsertAdditionalModuleLevelTags(DCXOBJ output);

        /// <summary>
        /// Adds the instance to its series, making the series when it is new; null when the
        /// subclass makes no series.
        /// </summary>
        public RelationshipSeries AddInstance(string pSeriesInstanceUID, string pSOPInstanceUID, string pSOPClassUID)
        {
            // Series are matched by exact UID, so repeated calls with the same series UID add to
            // one shared series item.
            RelationshipSeries series = _MySeries.Find(s => s.SeriesInstanceUID == pSeriesInstanceUID);
            if (series == null)
            {
                series = GetNewSeries(pSeriesInstanceUID);
                // When the subclass makes no series, the instance is dropped and the list is left
                // as it was.
                if (series == null)
                    return null;
                _MySeries.Add(series);
            }
            // A duplicate SOP UID within a series is ignored, yet the series is still returned:
            // adding "1.2.3" twice to one series leaves one instance.
            if (!series.MyInstances.Exists(i => i.SOPInstanceUID == pSOPInstanceUID))
                series.MyInstances.Add(new RelationshipSOPInstance(pSOPInstanceUID, pSOPClassUID));
            return series;
        }

        public bool IfInstanceBelongsToMe(string pSeriesInstanceUID, string pSOPInstanceUID)
        {
            return _MySeries.Exists(s => s.SeriesInstanceUID == pSeriesInstanceUID && s.MyInstances.Exists(i => i.SOPInstanceUID == pSOPInstanceUID));
        }

        public void ToDICOM(DCXOBJ output)
        {
            DCXOBJIterator items = new DCXOBJIterator();
            foreach (RelationshipSeries series in _MySeries)
                items.Insert(series.ToDICOM());
            DCXFunctions.InsertElement(output, _SequenceTag, items);
            InsertAdditionalModuleLevelTags(output);
        }

        public void FromDICOM(DCXOBJ input)
        {
            // Clearing first makes a second read replace the series rather than append to them.
            _MySeries.Clear();
            DCXELM el = input.GetElement((int)_SequenceTag);
            // A missing element, or a value that is not a sequence, gives a null iterator, so the
            // loop does not run and the list stays empty.
            DCXOBJIterator items = el == null ? null : el.Value as DCXOBJIterator;
            for (; items != null && !items.AtEnd(); items.Next())
            {
                RelationshipSeries series = GetNewSeries(items.Get());
                if (series != null)
                    _MySeries.Add(series);
            }
        }
    }

    /// <summary>
    /// One series of a relationship module, with the instances it references.
    /// </summary>
    public abstract class RelationshipSeries
    {
        /// <summary>
        /// The constructor that takes only a UID leaves this at the enum's default until
        /// MySequenceTag is set, and ToDICOM writes the instances under whatever value it holds.
        /// </summary>
        protected DICOM_TAGS_ENUM _MySequenceTag;
        readonly List<RelationshipSOPInstance> _MyInstances = new List<RelationshipSOPInstance>();

        protected RelationshipSeries(string pSeriesInstanceUID)
        {
            SeriesInstanceUID = pSeriesInstanceUID;
        }

        /// <summary>Reads the series UID and the instances of the sequence from a series item.</summary>
        protected RelationshipSeries(DCXOBJ obj, DICOM_TAGS_ENUM pSequenceTag)
        {
            _MySequenceTag = pSequenceTag;
            SeriesInstanceUID = DCXFunctions.GetElementValueAsString(obj, (int)DICOM_TAGS_ENUM.SeriesInstanceUID);
            DCXELM el = obj.GetElement((int)pSequenceTag);
            DCXOBJIterator items = el == null ? null : el.Value as DCXOBJIterator;
            for (; items != null && !items.AtEnd(); items.Next())
                _MyInstances.Add(new RelationshipSOPInstance(items.Get()));
        }

        public string SeriesInstanceUID { get; private set; }

        public DICOM_TAGS_ENUM MySequenceTag
        {
            get { return _MySequenceTag; }
            set { _MySequenceTag = value; }
        }

        public List<RelationshipSOPInstance> MyInstances { get { return _MyInstances; } }

        protected virtual void InsertAdditionalSeriesLevelTags(DCXOBJ series_item)
        {
        }

        internal DCXOBJ ToDICOM()
        {
            DCXOBJ item = new DCXOBJ();
            DCXFunctions.InsertElement(item, DICOM_TAGS_ENUM.SeriesInstanceUID, false, SeriesInstanceUID);
            DCXOBJIterator instances = new DCXOBJIterator();
            foreach (RelationshipSOPInstance instance in _MyInstances)
                instances.Insert(instance.GetMyDICOM());
            // The instance sequence is written even when it has no items.
            DCXFunctions.InsertElement(item, _MySequenceTag, instances);
            // The subclass hook runs after the UID and the instance sequence are in the item.
            InsertAdditionalSeriesLevelTags(item);
            return item;
        }
    }
}
