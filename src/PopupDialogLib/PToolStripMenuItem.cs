using System.Windows.Forms;
using System.Drawing;
using Selmerix.Localization;
using Misc.Exceptions;
using Logging;
using System.Drawing.Drawing2D;
using Misc.GUI;
using GUIElementsLib;

using IntellispecResources;

namespace PopupDialogLib
{
    /// <summary>
    /// Menu item that the renderer can draw as a yes/no choice or as a "not applicable" text,
    /// instead of the usual check mark.
    /// </summary>
    public class PToolStripMenuItem : ToolStripMenuItem
    {
        /// <summary>
        /// Null makes _NotApplicableText return "NA".
        /// </summary>
        private string m_notApplicableText = null;
        
        // Nos define si el menu item es un item de tipo checksi/no.
        public bool _WriteYesNoForCheckedState { get; set; }

        // Si es checkYesNo y el estado no es aplicable, define si se muestra "NA" en vez de la marca.
        private bool m_isApplicable = true;
        /// <summary>
        /// Only read when _WriteYesNoForCheckedState is set. False makes the renderer show
        /// _NotApplicableText instead of the yes/no marks.
        /// </summary>
        public bool _IsApplicable
        {
            get { return m_isApplicable; }
            set { m_isApplicable = value; }
        }

        // Definición del color de la marca posterior al texto para eventsheets. Para otros usos, se deja en Empty.
        private Color m_checkedColor = Color.Empty;
        public Color _CheckedColor
        {
            get { return m_checkedColor; }
            set { m_checkedColor = value; }
        }

        // Definición del color de la marca posterior al texto para eventsheets. Para otros usos, se deja en Empty.
        private Color m_checkBoxUncheckedBackColor = Color.Empty;
        public Color _UncheckedBackColor
        {
            get { return m_checkBoxUncheckedBackColor; }
            set { m_checkBoxUncheckedBackColor = value; }
        }

        // Color de la marca para el caso NA
        private Color m_checkBoxNotApplicableColor = SystemColors.GrayText;
        /// <summary>
        /// Used for the whole item text in the not-applicable case, label included.
        /// </summary>
        public Color _NotApplicableColor
        {
            get { return m_checkBoxNotApplicableColor; }
            set { m_checkBoxNotApplicableColor = value; }
        }

        public string _NotApplicableText
        {
            // Setting null restores the "NA" default.
            get { return m_notApplicableText==null ? "NA" : m_notApplicableText; }
            set { m_notApplicableText = value; }
        }
        
    }
}
