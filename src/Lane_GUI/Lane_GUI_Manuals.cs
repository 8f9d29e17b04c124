using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lane_GUI;

using GUIElementsLib;
using Misc.Exceptions;

namespace Lane_GUI
{
    /// <summary>
    /// Constructs the submenu for the manuals
    /// </summary>
    public class Lane_GUI_Manuals
    {
        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        /// <returns></returns>
        public static Lane_GUI_Manuals Instance()
        {
            if (s_instance == null)
            {
                s_instance = new Lane_GUI_Manuals();
            }

            return s_instance;
        }

        /// <summary>
        /// Initializes the Manual menu
        /// </summary>
        /// <param name="owner">The root form</param>
        /// <param name="parent">Menu item for the manuals submenu</param>
        public void InitializeMenu(ISharedCaller owner, ToolStripMenuItem parent)
        {
            // A placeholder keeps the submenu non-empty, so it still shows a drop-down arrow and
            // can be opened before the real items are built.
            parent.DropDownItems.Add(new ToolStripMenuItem() { Name = PlaceHolderTsmiName });
        }

        /// <summary>
        /// Initializes the Manual menu
        /// </summary>
        /// <param name="owner">The root form</param>
        /// <param name="parent">Menu item for the manuals submenu</param>
        public void InsertMenu(ISharedCaller owner, ToolStripMenuItem parent)
        {
            // The real items are built each time the menu opens and removed again on close, so the
            // placeholder must be removed first or it would appear among them.
            parent.DropDownItems.RemoveByKey(PlaceHolderTsmiName);

            // Subscribed once per opening and unsubscribed in the close handler, so repeated
            // openings do not pile up handlers.
            parent.DropDownClosed += Event_Parent_DropDownClosed;

            string manualsPath = System.IO.Path.Combine(ProjectFileLocations.BuildManualsPath(), "en-US");

            IntellispecResources.LocalizedDocumentFinder manualFinder = new IntellispecResources.LocalizedDocumentFinder();
            List<IntellispecResources.Manual> displayedManuals = manualFinder.GetDisplayedManuals();

            // These manuals have already been decided to be displayed by the factory.
            foreach (IntellispecResources.Manual manual in displayedManuals)
            {
                // A separator is put before this manual to start a new group in the menu.
                if (manual == IntellispecResources.Manual.Auto_Learn_Intensity_Window_Selection)
                {
                    ToolStripSeparator tsSeparator = new ToolStripSeparator();
                    parent.DropDownItems.Add(tsSeparator);
                    m_tsmiItems.Add(tsSeparator);
                }

                ToolStripMenuItem tsmi = new ToolStripMenuItem();
                tsmi.Name = "tsmi" + manual;
                tsmi.Size = new System.Drawing.Size(316, 32);
                tsmi.Text = Misc.Enumerations.EnumGUITools.EnumGetItemDisplayName(manual);
                tsmi.Click += Event_tsmiManual_Click;
                // From series V5_6 onward each manual is an HTML folder opened through index.htm,
                // while earlier series use a single PDF named after the enum value.
                string manualFile =
                    Misc.Intellispec.SeriesVersion.Version >= Misc.Intellispec.SeriesVersion.V5_6
                    ? System.IO.Path.Combine(manual.ToString(), "index.htm")
                    : manual + ".pdf";

                // The full path and owner travel in the Tag, so the click handler needs no lookup
                // of its own.
                tsmi.Tag = new ManualTag(owner, System.IO.Path.Combine(manualsPath, manualFile), manual);
                parent.DropDownItems.Add(tsmi);
                // Every added item, separators included, is tracked so the close handler can
                // remove exactly what was inserted.
                m_tsmiItems.Add(tsmi);

                // A separator is put after these manuals to end their group.
                if (manual == IntellispecResources.Manual.Caribou_Manual
                    || manual == IntellispecResources.Manual.Smart_Sorter_Manual)
                {
                    ToolStripSeparator tsSeparator = new ToolStripSeparator();
                    parent.DropDownItems.Add(tsSeparator);
                    m_tsmiItems.Add(tsSeparator);
                }
            }
        }

        /// <summary>
        /// Handles a manual selection
        /// </summary>
        private void Event_tsmiManual_Click(object sender, EventArgs e)
        {
            // Get the state object from the clicked item
            ManualTag manualTag = (ManualTag)(((ToolStripItem)sender).Tag);
            // Only the owner and the manual value are passed on, so the stored location is not
            // used here.
            Lane_GUI_System_SharedActions.Instance().OpenManual(manualTag._Owner, manualTag._WhichManual);
        }

        /// <summary>
        /// Handles the Parent (Manual) menu being hidden.  Removes all the
        /// runtime added items to the submenu.
        /// </summary>
        private void Event_Parent_DropDownClosed(object sender, EventArgs e)
        {
            ToolStripMenuItem parent = (ToolStripMenuItem)sender;
            // The handler removes itself, so it runs once per InsertMenu call.
            parent.DropDownClosed -= Event_Parent_DropDownClosed;
            foreach (ToolStripItem tsmi in m_tsmiItems)
            {
                parent.DropDownItems.Remove(tsmi);
            }
            // The placeholder is put back so the next opening can again detect and rebuild the
            // items.
            parent.DropDownItems.Add(new ToolStripMenuItem() { Name = PlaceHolderTsmiName });
            m_tsmiItems.Clear();
        }

        private List<ToolStripItem> m_tsmiItems = new List<ToolStripItem>();

        private const string PlaceHolderTsmiName = "@tsmiPlaceholder";

        private static Lane_GUI_Manuals s_instance;

        /// <summary>
        /// Class that contains a manual's file location and reference to the owning form
        /// </summary>
        private class ManualTag
        {
            public readonly ISharedCaller _Owner;
            public readonly string _ManualLocation;
            public readonly IntellispecResources.Manual _WhichManual;

            public ManualTag(ISharedCaller owner, string manualLocation, IntellispecResources.Manual whichManual)
            {
                _Owner = owner;
                _ManualLocation = manualLocation;
                _WhichManual = whichManual;
            }
        }
    }

}
