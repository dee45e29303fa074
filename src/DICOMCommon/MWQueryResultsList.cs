/*
 * Holds the worklist entries from a query, in a list created empty at construction and exposed
 * without a setter.
 */
using rzdcxLib;
using System.Collections.Generic;

namespace DICOMCommon
{
    ////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Represents a list of MWLQuery entries.
    /// </summary>
    public class MWQueryResultsList
    {
        private List<MWQueryEntry> _QueryEntries;
        public List<MWQueryEntry> QueryEntries
        {
            // Callers add to and read from this same list instance.
            get { return _QueryEntries; }
        }
        public MWQueryResultsList()
        {
            _QueryEntries = new List<MWQueryEntry>();
        }
    }
}
