using System;

namespace DefectDB
{
    /// <summary>
    /// Hands a running search or export its progress reports and stop request: the searcher sets
    /// _SearchState and calls UpdateProgress; the owner asks it to stop with RequestStop.
    /// </summary>
    public abstract class SearchProgressManagerBase
    {
        public enum SearchState
        {
            Idle,
            Searching,
            Stopping,
        }

        private volatile SearchState m_searchState = SearchState.Idle;
        private volatile bool m_isStopRequested;

        public SearchState _SearchState
        {
            get { return m_searchState; }
            set
            {
                SearchState prevState = m_searchState;
                m_searchState = value;
                if (prevState != value)
                    OnSearchStateChanged(prevState);
            }
        }

        public abstract void UpdateProgress(int ctr, int countExpected);

        protected virtual void OnSearchStateChanged(SearchState prevState)
        {
        }

        public void RequestStop()
        {
            m_isStopRequested = true;
        }

        public bool IsStopRequested()
        {
            return m_isStopRequested;
        }
    }
}
