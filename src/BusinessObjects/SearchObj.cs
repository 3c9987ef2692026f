using RazeiDerazim.RDTypes;

namespace RazeiDerazim.BusinessObjects
{
    /// <summary>
    /// What the window holds: each Load makes a new searcher for the chosen mode and hands it
    /// this object's events.
    /// </summary>
    public class SearchObj
    {
        private BaseSearchObj FSearcher;

        public event OnFoundHandler OnFound;
        public event OnFinishHandler OnFinish;
        public event OnStartingHandler OnStarting;

        public void Load(SearchType aSearchType, object aControl)
        {
            // The previous search may still be running; stop it before its results reach the
            // cleared pane.
            if (FSearcher != null) FSearcher.Cancel = true;

            // Every search type is a gematria type.
            FSearcher = new GimSearchObj();
            FSearcher.OnFound += OnFound;
            FSearcher.OnFinish += OnFinish;
            FSearcher.OnStarting += OnStarting;
            FSearcher.Load(aSearchType, aControl);
        }

        public void Search(string aSearchValue, object aStateInfo)
        {
            FSearcher.Search(aSearchValue, aStateInfo);
        }
    }
}
