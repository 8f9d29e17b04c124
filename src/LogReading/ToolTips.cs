using System.Windows.Forms;

namespace LogReading
{
    /// <summary>
    /// The tool tips of a form's controls.
    /// </summary>
    public class ToolTips
    {
        readonly ToolTip m_toolTip = new ToolTip();

        public void SetToolTipText(Control control, string text)
        {
            m_toolTip.SetToolTip(control, text);
        }
    }
}
