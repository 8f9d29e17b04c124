using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.Attributes;
using SmartPropertyGridExtendedLib;

namespace InspectionEditorLib
{
    /// <summary>
    /// Base of the floating numeric entry forms (numpad, trackbar) of one numeric-entry group.
    /// </summary>
    public class NumericEntryFormBase : Form
    {
        /// <summary>The color of the grab borders by which the form is resized.</summary>
        public Color _BorderBackColor { get { return Color.FromArgb(216, 231, 241); } }
    }

    /// <summary>
    /// The floating numpad and trackbar of one multi-view binder's selected property: each form
    /// offers to open the other, and hides that offer while the other is shown.
    /// </summary>
    public class NumericEntryGroup
    {
        public enum Element { NumPad, TrackbarControl }

        readonly XPG_MultiViewBinder m_binder;
        FormFloatingNumPad m_numPad;
        FormFloatingTrackbar m_trackbar;

        /// <summary>Fired when the numpad or the trackbar is shown or closed.</summary>
        public event Action<Element> _ItemVisibilityChanged;

        public bool _NumPadVisible { get { return m_numPad != null && m_numPad.Visible; } }
        public bool _TrackbarVisible { get { return m_trackbar != null && m_trackbar.Visible; } }

        public NumericEntryGroup(XPG_MultiViewBinder binder) { m_binder = binder; }

        /// <summary>
        /// Each form is made for the property selected when it was made (its value, limits, "." key): one open for
        /// another property gives way to one of the selected property, in its place; an open trackbar follows.
        /// </summary>
        public FormFloatingNumPad ShowNumPad(NumericEntryEditors allowedEditors)
        {
            FormFloatingNumPad before = m_numPad;
            if (m_numPad == null || m_numPad.IsDisposed || m_numPad._PropertyID != m_binder._SelectedPropertyID)
            {
                m_numPad = new FormFloatingNumPad(m_binder, this, allowedEditors);
                m_numPad._OpenTrackbarClicked += (sender, editors) => ShowTrackbar(editors);
                Watch(m_numPad, Element.NumPad);
            }
            m_numPad.Show();
            Replace(before, m_numPad);
            if (_TrackbarVisible) ShowTrackbar(allowedEditors);
            return m_numPad;
        }

        public FormFloatingTrackbar ShowTrackbar(NumericEntryEditors allowedEditors)
        {
            FormFloatingTrackbar before = m_trackbar;
            if (m_trackbar == null || m_trackbar.IsDisposed || m_trackbar._PropertyID != m_binder._SelectedPropertyID)
            {
                m_trackbar = new FormFloatingTrackbar(m_binder, this, allowedEditors);
                m_trackbar._OpenNumPadClicked += (sender, editors) => ShowNumPad(editors);
                m_trackbar._OKClicked += () => m_trackbar.Close();
                Watch(m_trackbar, Element.TrackbarControl);
            }
            m_trackbar.Show();
            Replace(before, m_trackbar);
            return m_trackbar;
        }

        /// <summary>Closes the numpad and the trackbar (their editor closes; the next Show makes them anew).</summary>
        public void Close() { if (m_numPad != null) m_numPad.Close(); if (m_trackbar != null) m_trackbar.Close(); }

        static void Replace(Form before, Form made)
        {
            if (before == null || before == made || before.IsDisposed) return;
            made.Owner = before.Owner;
            made.Location = before.Location;
            before.Close();
        }

        void Watch(Form form, Element element)
        {
            form.VisibleChanged += (sender, e) => { if (_ItemVisibilityChanged != null) _ItemVisibilityChanged(element); };
        }
    }
}
