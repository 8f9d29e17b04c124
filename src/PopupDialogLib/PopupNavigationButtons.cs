using System;
using System.Collections.Generic;

namespace PopupDialogLib
{
    public static class NavigationButtonsHelper
    {
        #region Static methods
        /// <summary>
        /// Converts a set of NavigationButtons, as returned by e.g.
        /// PopupDialog::DisplayButtons, into a list of NavigationButtons.
        /// For example, passing { OK, ApplyAsk } would return a list with
        /// { ApplyAsk, OK } (the order of these may vary).
        /// </summary>
        public static List<NavigationButton> ButtonsToList(NavigationButtons buttons)
        {
            var result = new List<NavigationButton>();
            NavigationButtons nav;

            // Each NavigationButton value is a bit position, so this relies on NavigationButton
            // numbering from 0 upward with no gaps; a button numbered 31 or higher overflows the
            // int shift.
            foreach (NavigationButton btn in Enum.GetValues(typeof(NavigationButton)))
            {
                nav = (NavigationButtons)(1 << (int)btn);
                // Tests that the bit is set, so a value such as OK = 0 becomes flag 1 and ApplyAsk
                // = 2 becomes flag 4. An empty set gives an empty list.
                if ((buttons & nav) == nav)
                {
                    result.Add(btn);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a NavigationButtons corresponding to a single
        /// NavigationButton.  In effect, this just does a simple
        /// conversion from a NavigationButton (where bitwise
        /// operations cannot be performed) to a NavigationButtons
        /// object (where they can be performed).
        /// </summary>
        public static NavigationButtons ButtonsFromButton(NavigationButton btn)
        {
            // Same mapping as ButtonsToList, so the two stay inverse: a button numbered 3 gives
            // flag 8.
            return (NavigationButtons)(1 << (int)btn);
        }
        #endregion
    }

    /// <summary>
    /// Carries the single button clicked, which cannot change after construction.
    /// </summary>
    public class NavigationButtonClickedEventArgs : EventArgs
    {
        #region Class members
        private readonly NavigationButton m_buttonClicked;

        public NavigationButton ButtonClicked
        {
            get { return m_buttonClicked; }
        }
        #endregion

        public NavigationButtonClickedEventArgs(
          NavigationButton buttonClicked)
        {
            m_buttonClicked = buttonClicked;
        }
    }
}
