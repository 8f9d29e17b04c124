/*
 * Keeps a WinForms control's position, size and font proportional to its parent as the parent is
 * resized. When constructed, an instance records the control's left, top, width and height as
 * fractions of the parent, plus a copy of its font. MoveCtrl later applies those fractions to the
 * parent's current size and scales the font copy by how much the parent's height has grown.
 * GetControls walks a control collection depth first and adds one instance per recognized control
 * to a caller's list. The list is built once at the original layout, and MoveCtrl is then called
 * on each entry after a resize. Dispose releases the stored font copy.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Misc.Exceptions;

namespace Misc.GUI
{
    public class ControlFixer : IDisposable
    {
        // offset of control ratio to it's parent, i.e. width:parent width, left:parent left etc.
        private float m_fXOffset;
        private float m_fYOffset;

        // dimentions of control ratio to it's parent, i.e. height:parent height, width:parent width 
        private float m_fWidthRatio = 1;
        private float m_fHeightRatio = 1;

        /// <summary>
        /// m_container is the parent captured at construction and gives MoveCtrl its sizes. The
        /// font grow factor is instead read from m_ctl.Parent at call time.
        /// </summary>
        private Control m_ctl;
        private Control m_container;

        /// <summary>
        /// Parent height at construction; MoveCtrl divides the current parent height by it to get
        /// the font grow factor.
        /// </summary>
        private int m_iOriginalContainerHeight;
        /// <summary>
        /// The control constructor replaces this with a clone of the control's font; only the
        /// default constructor keeps this Arial Unicode MS 10 font.
        /// </summary>
        private Font m_fntOriginalFont = new Font("Arial Unicode MS", 10);
        private bool disposed;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ControlFixer()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="contr">Control</param>
        public ControlFixer(Control contr)
        {
            // The control must already have a parent, or the next lines throw. A parent with zero
            // width or height gives infinite or NaN ratios, which later make Convert.ToInt16 in
            // MoveCtrl throw.
            m_ctl = contr;
            m_container = contr.Parent;

            // get the current coordinates and dimentions for this control
            m_fXOffset = (float)(contr.Left) / (float)contr.Parent.Width;
            m_fYOffset = (float)(contr.Top) / (float)contr.Parent.Height;
            m_fWidthRatio = (float)(contr.Width) / (float)(contr.Parent.Width);
            m_fHeightRatio = (float)(contr.Height) / (float)(contr.Parent.Height);
            m_iOriginalContainerHeight = contr.Parent.Height;
            // Cloning keeps the font the control had at construction, so MoveCtrl always scales
            // from that base.
            m_fntOriginalFont = (Font)contr.Font.Clone();
        }

        /// <summary>
        /// On an instance made by the default constructor no control is set, so this throws
        /// NullReferenceException.
        /// </summary>
        public string GetControlName()
        {
            return m_ctl.Name;
        }

        /// <summary>
        /// Move control - set it's size and location
        /// </summary>
        public void MoveCtrl()
        {
            // Any exception in here goes to DefaultExceptionHandler.Handle, and is rethrown only
            // when Handle returns true. Examples are OverflowException from Convert.ToInt16 when a
            // scaled value passes 32767 or is NaN, and a null control. Otherwise the exception is
            // swallowed.
            try
            {
                // the new location (top, left)
                Point pt = new Point(Convert.ToInt16(m_container.Width * m_fXOffset),
                    Convert.ToInt16(m_container.Height * m_fYOffset));
                // Example: a control at left 100 in a 400-wide parent has offset 0.25, so after
                // the parent grows to 800 it is placed at 200. Convert.ToInt16 rounds to nearest,
                // with halves going to even.
                m_ctl.Location = pt;

                // the new size (width, height)
                Size size = new Size(Convert.ToInt16(m_container.Width * m_fWidthRatio),
                    Convert.ToInt16(m_container.Height * m_fHeightRatio));
                m_ctl.Size = size;

                // grow factor
                float growFactor = (float)(m_ctl.Parent.Height) / (float)m_iOriginalContainerHeight;

                // The font changes only after the new bounds are set and painted. The grow factor
                // uses height alone, so a width-only resize sets the font to 0.9 of the original.
                m_ctl.Refresh();

                // set the new font
                m_ctl.Font = GetNewFont(ref growFactor);      

                // This is an exact type-name check, so ComboBox subclasses are skipped. Select(0,
                // 0) leaves the caret at the start with no text selected.
                if (m_ctl.GetType().Name == "ComboBox")
                {
                    ComboBox cmb = (ComboBox)m_ctl;
                    cmb.Select(0, 0);
                }
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Get new font.
        /// </summary>
        /// <param name="fRatio">ratio</param>
        /// <returns>new Font</returns>
        private Font GetNewFont(ref float fRatio)
        {
            // The ratio is capped at 1.5 with no lower bound, and the capped value goes back to
            // the caller through ref. Example: a 10pt original with the parent's height doubled
            // gives 10 × 1.5 × 0.9 = 13.5pt. At the original height it gives 9pt, and at half
            // height 4.5pt.
            if (fRatio > 1.5F)
                fRatio = 1.5F;
            FontStyle fs = m_fntOriginalFont.Style;
            // The font is built from the stored original each time, so repeated MoveCtrl calls do
            // not compound the scaling; each call creates a new Font object.
            Font font = new Font(m_fntOriginalFont.FontFamily,
                (float)(m_fntOriginalFont.Size * fRatio * 0.9f), fs);
            return font;
        }

        /// <summary>
        /// Uses no instance state, so an instance from the default constructor can run it. Each
        /// container is added before its children, so calling MoveCtrl down the list resizes a
        /// container before the controls it holds.
        /// </summary>
        public void GetControls(System.Windows.Forms.Control.ControlCollection a_oControlCollection, ref List<ControlFixer> ctrlInfo)
        {
            ControlFixer ctrlFixer;
            Control ctrl;

            foreach (Control childCtrl in a_oControlCollection)
            {
                ctrl = childCtrl;

                // Matching is by exact runtime type name. Unlisted types are skipped along with
                // everything inside them, including subclasses of listed types and other
                // containers.
                switch (ctrl.GetType().Name)
                {
                    case "Button":
                    case "CheckBox":
                    case "CheckedListBox":
                    case "ComboBox":
                    case "DateTimePicker":
                    case "Label":
                    case "LinkLabel":
                    case "ListBox":
                    case "ListView":
                    case "MaskedTextBox":
                    case "MonthCalendar":
                    case "NumericUpDown":
                    case "PictureBox":
                    case "ProgressBar":
                    case "RadioButton":
                    case "RichTextBox":
                    case "TextBox":
                    case "TrackBar":
                    case "WebBrowser":
                    case "TreeView":
                    case "PTransLabelV2":
                    case "PGraphicButton":
                        ctrlFixer = new ControlFixer(ctrl);
                        ctrlInfo.Add(ctrlFixer);
                        break;
                    case "FlowLayoutPanel":
                    case "GroupBox":
                    case "Panel":
                    case "TableLayoutPanel":
                        ctrlFixer = new ControlFixer(ctrl);
                        ctrlInfo.Add(ctrlFixer);
                        GetControls(ctrl.Controls, ref ctrlInfo);
                        break;
                    // The SplitContainer itself is recorded and the controls of both panels are
                    // walked, but the panels get no entries of their own.
                    case "SplitContainer":
                        ctrlFixer = new ControlFixer(ctrl);
                        ctrlInfo.Add(ctrlFixer);
                        GetControls(((SplitContainer)ctrl).Panel1.Controls, ref ctrlInfo);
                        GetControls(((SplitContainer)ctrl).Panel2.Controls, ref ctrlInfo);
                        break;
                    case "TabControl":
                        ctrlFixer = new ControlFixer(ctrl);
                        ctrlInfo.Add(ctrlFixer);
                        // Every TabPage is recorded and walked, not only the selected one; each
                        // page's fixer measures against the TabControl as its parent.
                        foreach (TabPage tabpage in ((TabControl)ctrl).TabPages)
                        {
                            ctrlFixer = new ControlFixer(tabpage);
                            ctrlInfo.Add(ctrlFixer);
                            GetControls(tabpage.Controls, ref ctrlInfo);
                        }
                        break;
                    case "ToolStrip":
                    case "StatusStrip":
                        ctrlFixer = new ControlFixer(ctrl);
                        ctrlInfo.Add(ctrlFixer);
                        // Each recognized item adds one more entry for the strip control itself,
                        // not for the item. A strip with three recognized items therefore appears
                        // four times in the list, and unrecognized item types add nothing.
                        for (int i = 0; i < ((ToolStrip)ctrl).Items.Count; i++)
                        {
                            ToolStripItem item = ((ToolStrip)ctrl).Items[i];
                            switch (item.GetType().Name)
                            {
                                case "ToolStripButton":
                                    ToolStripButton tsBtn = (ToolStripButton)(((ToolStrip)ctrl).Items[i]);
                                    ctrlFixer = new ControlFixer(ctrl);
                                    ctrlInfo.Add(ctrlFixer);
                                    break;
                                case "ToolStripComboBox":
                                    ToolStripComboBox tsComboBox = (ToolStripComboBox)(((ToolStrip)ctrl).Items[i]);
                                    ctrlFixer = new ControlFixer(ctrl);
                                    ctrlInfo.Add(ctrlFixer);
                                    break;
                                case "ToolStripDropDownButton":
                                    ToolStripDropDownButton tsDropDownBtn = (ToolStripDropDownButton)(((ToolStrip)ctrl).Items[i]);
                                    ctrlFixer = new ControlFixer(ctrl);
                                    ctrlInfo.Add(ctrlFixer);
                                    break;
                                case "ToolStripSplitButton":
                                    ToolStripSplitButton tsSplitBtn = (ToolStripSplitButton)(((ToolStrip)ctrl).Items[i]);
                                    ctrlFixer = new ControlFixer(ctrl);
                                    ctrlInfo.Add(ctrlFixer);
                                    break;
                                case "ToolStripLabel":
                                    ToolStripLabel tsLabel = (ToolStripLabel)(((ToolStrip)ctrl).Items[i]);
                                    ctrlFixer = new ControlFixer(ctrl);
                                    ctrlInfo.Add(ctrlFixer);
                                    break;
                                case "ToolStripMenuItem":
                                    ToolStripMenuItem tsMenuItem = (ToolStripMenuItem)(((ToolStrip)ctrl).Items[i]);
                                    ctrlFixer = new ControlFixer(ctrl);
                                    ctrlInfo.Add(ctrlFixer);
                                    break;
                                case "ToolStripProgressBar":
                                    ToolStripProgressBar tsProgressBar = (ToolStripProgressBar)(((ToolStrip)ctrl).Items[i]);
                                    ctrlFixer = new ControlFixer(ctrl);
                                    ctrlInfo.Add(ctrlFixer);
                                    break;
                                case "ToolStripStatusLabel":
                                    ToolStripStatusLabel tsStatusLabel = (ToolStripStatusLabel)(((ToolStrip)ctrl).Items[i]);
                                    ctrlFixer = new ControlFixer(ctrl);
                                    ctrlInfo.Add(ctrlFixer);
                                    break;
                                case "ToolStripTextBox":
                                    ToolStripTextBox tsTextBox = (ToolStripTextBox)(((ToolStrip)ctrl).Items[i]);
                                    ctrlFixer = new ControlFixer(ctrl);
                                    ctrlInfo.Add(ctrlFixer);
                                    break;
                            }
                        }
                        break;
                }              
            }
        }

        /// <summary>
        /// Only the managed path (disposing true) releases the font copy; the finalizer passes
        /// false and just marks the instance disposed. Calls after the first do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (m_fntOriginalFont != null) { m_fntOriginalFont.Dispose(); }
                }
                this.disposed = true;
            }
        }
        public void Dispose()
        {
            // SuppressFinalize stops the finalizer from running once the font has been released
            // here.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        ~ControlFixer()
        {
            this.Dispose(false);
        }
    }
}
