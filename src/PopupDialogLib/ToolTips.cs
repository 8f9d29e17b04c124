using System;
using System.Windows.Forms;

namespace PopupDialogLib
{
	/// <summary>The tool tips of a form's controls, one ToolTip for all of them.</summary>
	public class ToolTips : IDisposable
	{
		private readonly ToolTip m_toolTip = new ToolTip();

		public void SetToolTipText(Control control, string text)
		{
			m_toolTip.SetToolTip(control, text);
		}

		public void Dispose()
		{
			m_toolTip.Dispose();
		}
	}
}
