/*
 * Holds an integer X/Y pair and moves it through the state framework. The pair is zero by default
 * or copied from another instance. saveState packs it into a two-element list as X then Y, and
 * restoreState reads the list back in the same order, so the two methods must stay in step.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Misc.StateManagement;

namespace ParameterLibrary
{
    class PARBASE_Center : PARAtom
    {
        #region fields
        private int m_X;
        private int m_Y;
        #endregion
        #region fields
        [Browsable(false)]
        public int _X
        {
            get { return m_X; }
            set { m_X = value; }
        }
        [Browsable(false)]
        public int _Y
        {
            get { return m_Y; }
            set { m_Y = value; }
        }
        #endregion

        #region details
        #region constructors
        public PARBASE_Center()
        {
            _X = 0;
            _Y = 0;
        }

        public PARBASE_Center(PARBASE_Center src)
        {
            _X = src._X;
            _Y = src._Y;
        }
        #endregion
        #region details
        public override SavedState saveState(SavedState.Mode mode)
        {
            List<int> savedState = new List<int>() { _X, _Y };
            return new SavedState<List<int>>(savedState, mode);
        }
        public override void restoreState(SavedState state)
        {
            // The cast throws an InvalidCastException unless the state is a SavedState<List<int>>,
            // which is what saveState here produces.
            SavedState<List<int>> myState = (SavedState<List<int>>)state;
            List<int> savedState = myState._InstanceState;
            int i = 0;
            _X = savedState[i++];
            _Y = savedState[i++]; ;
        }
        #endregion
        #endregion
    }
}
