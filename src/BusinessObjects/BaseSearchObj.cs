using System.Collections.Generic;
using System.Threading;
using RazeiDerazim.RDGlobals;
using RazeiDerazim.RDTypes;

namespace RazeiDerazim.BusinessObjects
{
    /// <summary>
    /// Loads the verses and the searcher's data on the thread pool, then runs the search on
    /// another pool thread once the load is done; every event carries the control handed to Load.
    /// </summary>
    internal abstract class BaseSearchObj
    {
        protected SearchType FSearchType;
        protected string FSearchValue;
        protected List<CVerse> FVerses;
        private object FControl;
        private ManualResetEvent FLoadFinishEvent;
        private volatile bool FCancel;

        public event OnFoundHandler OnFound;
        public event OnFinishHandler OnFinish;
        public event OnStartingHandler OnStarting;

        public string SearchValue
        {
            get { return FSearchValue; }
        }

        /// <summary>
        /// Once set, the search stops raising results.
        /// </summary>
        public bool Cancel
        {
            get { return FCancel; }
            set { FCancel = value; }
        }

        public void Load(SearchType aSearchType, object aControl)
        {
            FSearchType = aSearchType;
            FControl = aControl;
            FVerses = (List<CVerse>)RDFunctions.LoadFromDisk(RDConsts.FNAME_VERSES);

            FLoadFinishEvent = new ManualResetEvent(false);
            ThreadPool.QueueUserWorkItem(new WaitCallback(BeginLoad), FLoadFinishEvent);
        }

        /// <summary>
        /// Raises OnStarting on the calling thread; the search itself runs on a pool thread.
        /// </summary>
        public void Search(string aSearchValue, object aStateInfo)
        {
            FSearchValue = aSearchValue;

            OnStartingHandler lOnStarting = OnStarting;
            if (lOnStarting != null) lOnStarting(this, FControl, GetDisplayOnStarting());

            ManualResetEvent lLoadFinishEvent = FLoadFinishEvent;
            ThreadPool.QueueUserWorkItem(delegate
            {
                lLoadFinishEvent.WaitOne();
                BeginSearch(aStateInfo);
            });
        }

        protected void RaiseOnFound(object aSender, SearchResult aResult)
        {
            OnFoundHandler lOnFound = OnFound;
            if (lOnFound != null) lOnFound(aSender, FControl, aResult);
        }

        protected void RaiseOnFinish(object aSender, string aDisplayData)
        {
            OnFinishHandler lOnFinish = OnFinish;
            if (lOnFinish != null) lOnFinish(aSender, FControl, aDisplayData);
        }

        protected abstract void BeginLoad(object aStateInfo);
        protected abstract void BeginSearch(object aStateInfo);
        protected abstract string GetDisplayOnStarting();
    }
}
