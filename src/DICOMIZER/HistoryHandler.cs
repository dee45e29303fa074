/*
 * Loads the viewer's history into memory and serves it to the UI grouped by period. OnCreation
 * trims the store when it holds more than 20000 entries, reads all sets and items through DAL,
 * attaches each set's items, and builds one MainHistoryHolder each for Today, LastWeek, LastMonth
 * and Older. OnCreation must run before AddSet, AddItems or GetSets, because those use the holders
 * and lists it creates. New sets and items are written to the database first and then added to the
 * Today holder.
 */
using System;
using System.Collections.Generic;
using DICOMViewControlLibrary;
using DICOMViewerDAL;
using DICOMCommon;

namespace DICOMIZER
{
    /// <summary>
    /// Keeps the history sets that belong to one period, in the order they were passed in, with new
    /// sets added at the front.
    /// </summary>
    public class MainHistoryHolder
    {
        private HistoryPeriod _MyPeriod;
        private List<HistorySet> _AllHistorySets;

        public HistoryPeriod Period { get { return _MyPeriod; } }

        public MainHistoryHolder(HistoryPeriod period, List<HistorySet> pAllHistorySets)
        {
            _MyPeriod = period;
            // Each case sets a time window before the sets are filtered: LastWeek covers now minus
            // 7 days to now minus 1 day, LastMonth minus 30 to minus 8, and Older everything up to
            // minus 31 days. Today, and any other value, passes now as both bounds, and
            // HistorySet.SuitForPeriod makes the final decision.
            DateTime from = DateTime.Now, to = DateTime.Now;
            switch (period)
            {
                case HistoryPeriod.LastWeek:
                    from = from.Subtract(new TimeSpan(7, 00, 00, 00));
                    to = to.Subtract(new TimeSpan(1, 00, 00, 00));
                    break;
                case HistoryPeriod.LastMonth:
                    from = from.Subtract(new TimeSpan(30, 00, 00, 00));
                    to = to.Subtract(new TimeSpan(8, 00, 00, 00));
                    break;
                case HistoryPeriod.Older:
                    from = DateTime.MinValue;
                    to = to.Subtract(new TimeSpan(31, 00, 00, 00));
                    break;

            }

            _AllHistorySets = new List<HistorySet>();
            foreach (HistorySet set in pAllHistorySets)
            {
                if (set.SuitForPeriod(period, from, to))
                {
                    _AllHistorySets.Add(set);
                }
            }

        }


        public void InsertSet(HistorySet set)
        {
            // Adding at index 0 keeps the newest-first order that GetHistorySets produced.
            _AllHistorySets.Insert(0, set);
        }

        public List<HistorySet> GetMySets()
        {

            return _AllHistorySets;
        }
    }

    public class HistoryHandler : IHistoryInterface
    {
        private List<HistoryItem> _AllHistoryItems;
        private List<HistorySet> _AllHistorySets;

        MainHistoryHolder _Today = null;
        MainHistoryHolder _LastWeek = null;
        MainHistoryHolder _LastMonth = null;
        MainHistoryHolder _Older = null;

        private DAL _DataLayer = new DAL();

        /// <summary>
        /// At most one set is deleted per call, and only when the item count is above 20000. On any
        /// error both lists are replaced with empty ones, so the holders are still built and the UI
        /// shows no history.
        /// </summary>
        public void OnCreation()
        {
            try
            {
                int OldestSetId = -1;
                List<int> orderedIds = _DataLayer.GetByIds(ref OldestSetId);
                if (orderedIds.Count > 20000)
                {
                    _DataLayer.DeleteOldestSet(OldestSetId);
                }

                _AllHistoryItems = _DataLayer.GetHistory();
                _AllHistorySets = _DataLayer.GetHistorySets();
                bool start;
                HistoryItem item;
                foreach (HistorySet set in _AllHistorySets)
                {
                    start = false;
                    // Every set scans the item list from the start. Because items are sorted by
                    // set_id, the loop stops at the first item that follows a run of matches.
                    for (int i = 0; i < _AllHistoryItems.Count; i++)
                    {
                        item = _AllHistoryItems[i];
                        if (item.SetId == set.SetId)
                        {
                            start = true;
                            set.AddItem(item);
                        }
                        else
                        {
                            if (start)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                _AllHistoryItems = new List<HistoryItem>();
                _AllHistorySets = new List<HistorySet>();
            }

            _Today = new MainHistoryHolder(HistoryPeriod.Today, _AllHistorySets);
            _LastWeek = new MainHistoryHolder(HistoryPeriod.LastWeek, _AllHistorySets);
            _LastMonth = new MainHistoryHolder(HistoryPeriod.LastMonth, _AllHistorySets);
            _Older = new MainHistoryHolder(HistoryPeriod.Older, _AllHistorySets);
        }

        /// <summary>
        /// DAL fills in set.SetId before the set is put at the front of Today. The master list used
        /// for All is not changed here.
        /// </summary>
        public int AddSet(HistorySet set)
        {
            _DataLayer.InsertNewHistorySet(set);
            _Today.InsertSet(set);
            return set.SetId;
        }

        /// <summary>
        /// Each item is stored with its open date set to the current time, added to the front of
        /// the master item list, and attached to its set only if that set is in Today.
        /// </summary>
        public void AddItems(List<HistoryItem> opened)
        {
            foreach (HistoryItem item in opened)
            {
                _DataLayer.InsertNewHistoryItem(item);
                _AllHistoryItems.Insert(0, item);
                GetTodaySetByID(item.SetId)?.AddItem(item);
            }
        }

        /// <summary>
        /// Searches Today's sets from the end and returns null when no set has that id.
        /// </summary>
        public HistorySet GetTodaySetByID(int setId)
        {
            List<HistorySet> sets = _Today.GetMySets();
            for (int i = sets.Count - 1; i >= 0; i--)
            {
                if (sets[i].SetId == setId)
                {
                    return sets[i];
                }
            }
            return null;
        }

        /// <summary>
        /// All returns the master list built by OnCreation. Any value not listed gives null.
        /// </summary>
        public List<HistorySet> GetSets(HistoryPeriod period)
        {
            switch (period)
            {
                case HistoryPeriod.Today:
                    return _Today.GetMySets();
                case HistoryPeriod.LastWeek:
                    return _LastWeek.GetMySets();
                case HistoryPeriod.LastMonth:
                    return _LastMonth.GetMySets();
                case HistoryPeriod.Older:
                    return _Older.GetMySets();
                case HistoryPeriod.All:
                    return _AllHistorySets;
                default:
                    return null;
            }
        }

        public ArchiveItem FindStudy(string StudyUID)
        {
            return _DataLayer.FindStudyByUID(StudyUID);
        }
    }
}
