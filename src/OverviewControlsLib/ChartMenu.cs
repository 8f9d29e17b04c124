/*
 * Extends TransMenu into a non-exclusive menu that allows no selection, and gives each entry an
 * optional tag object. The tags are kept in a list parallel to Items, so an entry's index also
 * finds its tag.
 */
using System;
using System.Collections.Generic;

using OverviewControlsLib.Properties;
using Misc.GUI;

namespace OverviewControlsLib
{
    public class ChartMenu : TransMenu
    {
        #region Constructors and destructors

        public ChartMenu()
        {
            Width = 193;
            Height = 33;
            m_UnpressedImage = ThemesHelper.GetSixiImage("Login", OverviewBitmaps.Login);
            m_PressedImage = ThemesHelper.GetSixiImage("Login_pressed", OverviewBitmaps.Login_pressed);
        }

        #endregion

        #region Properties and fields

        /// <summary>
        /// Tags stored by index. They stay aligned with Items only when entries are added and
        /// cleared through AddMenuItem and ClearMenuItems.
        /// </summary>
        private readonly List<object> m_itemTags = new List<object>();

        protected override bool _AllowNull { get { return true; } }

        protected override bool _Exclusive { get { return false; } }

        #endregion

        #region Methods

        public void AddMenuItem(string s, object tag)
        {
            this.Items.Add(s);
            m_itemTags.Add(tag);
        }

        public void AddMenuItem(string s)
        {
            this.AddMenuItem(s, null);
        }

        public void ClearMenuItems()
        {
            this.Items.Clear();
            m_itemTags.Clear();
        }

        public int SelectedMenuItem
        {
            get { return this.Items._SelectedIndex; }
            set { this.Items._SelectedIndex = value; }
        }

        public object SelectedItemTag
        {
            get
            {
                // Returns null when nothing is selected (index -1) or when the selected entry has
                // no tag slot, such as an entry added to Items directly.
                if (this.Items._SelectedIndex < 0 || this.Items._SelectedIndex >= m_itemTags.Count) { return null; }
                return m_itemTags[this.Items._SelectedIndex];
            }
        }

        public override string Text
        {
            get
            {
                return Items.ToString() ?? "";
            }
            set
            {
            }
        }

        #endregion
    }
}
