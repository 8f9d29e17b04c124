using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	/// <summary>A page of ucTransTabControl; its Text is the caption of its tab button.</summary>
	[Designer(typeof(DesignUcTransTabPage))]
	public class ucTransTabPage : Panel
	{
		private BackgroundMode m_backgroundMode = BackgroundMode.Transparent;

		public ucTransTabPage()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
		}

		/// <summary>The position of the page among the tabs.</summary>
		public int InternalPageIndex { get; set; }
		public bool UserPaint { get; set; }

		public BackgroundMode _BackgroundMode
		{
			get { return m_backgroundMode; }
			set
			{
				m_backgroundMode = value;
				if (value == BackgroundMode.Transparent || value == BackgroundMode.UseParentImage)
					BackColor = Color.Transparent;
			}
		}

		[Browsable(true)]
		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				ucTransTabControl owner = Parent as ucTransTabControl;
				if (owner != null)
					owner.UpdateTabs();
			}
		}
	}
}
