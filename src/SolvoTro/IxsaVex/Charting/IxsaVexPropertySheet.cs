using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// The chart's property sheet: a dialog with one tab per property page (IPropertyPage tab
	/// pages) and a Close button. Written from its callers (Chart.DisplayChartPropertySheet and
	/// the pages).
	/// </summary>
	public class IxsaVexPropertySheet : Form
	{
		private TabControl tabControl = new TabControl();
		private Button closeButton = new Button();

		public IxsaVexPropertySheet()
		{
			Text = "Chart Properties";
			ClientSize = new Size(520, 500);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			closeButton.Text = "Close";
			closeButton.DialogResult = DialogResult.OK;
			closeButton.Dock = DockStyle.Bottom;
			tabControl.Dock = DockStyle.Fill;
			Controls.Add(tabControl);
			Controls.Add(closeButton);
			AcceptButton = closeButton;
			CancelButton = closeButton;
		}

		/// <summary>Adds a page as the last tab.</summary>
		public void AddPage(TabPage page)
		{
			tabControl.TabPages.Add(page);
		}

		/// <summary>Selects the page shown when the sheet opens.</summary>
		public void SetStartPage(TabPage page)
		{
			if (tabControl.TabPages.Contains(page))
				tabControl.SelectedTab = page;
		}

		/// <summary>Lets every page show the chart's current values again.</summary>
		public void UpdatePages()
		{
			foreach (TabPage page in tabControl.TabPages)
			{
				IPropertyPage propertyPage = page as IPropertyPage;
				if (propertyPage != null)
					propertyPage.UpdatePage();
			}
		}
	}
}
