using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	/// <summary>
	/// Tabs as a row of text buttons along the top, one per ucTransTabPage child (in
	/// InternalPageIndex order); the page of the pressed button is shown, the others hidden.
	/// </summary>
	[Designer(typeof(DesignUcTransTabControl))]
	public class ucTransTabControl : UserControl, System.ComponentModel.ISupportInitialize, IBackground
	{
		// Designer code brackets its settings with BeginInit/EndInit; nothing waits for them here.
		void System.ComponentModel.ISupportInitialize.BeginInit() { }
		void System.ComponentModel.ISupportInitialize.EndInit() { }

		private readonly List<PTransTextButtonV2> m_buttons = new List<PTransTextButtonV2>();
		private ucTransTabPage m_selectedTab;
		private Size m_buttonMinimumSize = new Size(170, 47);

		public event EventHandler SelectedTabChanged;
		/// <summary>The same change, with the indexes before and after.</summary>
		public event EventHandler<Misc.Collections.SelectedIndexChangedEventArgs> SelectedPageChanged;
		/// <summary>Before the change; a receiver may cancel it.</summary>
		public event EventHandler<Misc.Collections.SelectedIndexChangingEventArgs> SelectedPageChanging;
		/// <summary>Whether the tab buttons switch pages.</summary>
		public bool _TabbingEnabled { get; set; } = true;

		public ucTransTabControl()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
			BackColor = Color.Transparent;
			m_painter = new BackgroundPainter(this);
		}

		private readonly BackgroundPainter m_painter;

		/// <summary>
		/// See-through over an IBackground parent, the control copies its background and hands it on
		/// to its pages (IBackground), as PTransPanel does.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (BackColor.A < 255 && Parent is IBackground)
				m_painter.Paint(e.Graphics, null);
			else
				base.OnPaintBackground(e);
		}

		IntPtr IBackground.GetBackgroundBitmap()
		{
			return m_painter.GetHBackgroundBitmap();
		}

		public BackgroundMode _BackgroundMode { get; set; }
		public Color _OutlineColor { get; set; }
		public bool UserPaint { get; set; }

		public Size _ButtonMinimumSize
		{
			get { return m_buttonMinimumSize; }
			set { m_buttonMinimumSize = value; UpdateTabs(); }
		}

		/// <summary>The pages in tab order, and which of them is selected.</summary>
		public class TabPageCollection : List<ucTransTabPage>
		{
			private readonly ucTransTabControl m_owner;

			internal TabPageCollection(ucTransTabControl owner) { m_owner = owner; }

			public int SelectedIndex
			{
				get { return IndexOf(m_owner.m_selectedTab); }
				set { m_owner.SelectedTab = this[value]; }
			}
		}

		public TabPageCollection TabPages
		{
			get
			{
				TabPageCollection pages = new TabPageCollection(this);
				foreach (Control c in Controls)
				{
					if (c is ucTransTabPage)
						pages.Add((ucTransTabPage)c);
				}
				pages.Sort((a, b) => a.InternalPageIndex.CompareTo(b.InternalPageIndex));
				return pages;
			}
		}

		/// <summary>Height of the row of tab buttons.</summary>
		public int TabFieldHeight
		{
			get { return m_buttonMinimumSize.Height; }
		}

		/// <summary>The index of the tab button at the point, or -1.</summary>
		public int TabButtonForPoint(Point pt)
		{
			for (int i = 0; i < m_buttons.Count; i++)
			{
				if (m_buttons[i].Bounds.Contains(pt))
					return i;
			}
			return -1;
		}

		public ucTransTabPage SelectedTab
		{
			get { return m_selectedTab; }
			set
			{
				if (m_selectedTab == value)
					return;
				int indexBefore = SelectedIndex;
				var changing = new Misc.Collections.SelectedIndexChangingEventArgs(indexBefore, TabPages.IndexOf(value));
				if (SelectedPageChanging != null) SelectedPageChanging(this, changing);
				if (changing.Cancel) return;
				m_selectedTab = value;
				ShowSelected();
				if (SelectedTabChanged != null)
					SelectedTabChanged(this, EventArgs.Empty);
				if (SelectedPageChanged != null)
					SelectedPageChanged(this, new Misc.Collections.SelectedIndexChangedEventArgs(indexBefore, SelectedIndex));
			}
		}

		public int SelectedIndex
		{
			get { return TabPages.IndexOf(m_selectedTab); }
			set { SelectedTab = TabPages[value]; }
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is ucTransTabPage)
			{
				if (m_selectedTab == null)
					m_selectedTab = (ucTransTabPage)e.Control;
				UpdateTabs();
			}
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			if (e.Control == m_selectedTab)
				m_selectedTab = null;
			if (e.Control is ucTransTabPage)
				UpdateTabs();
		}

		/// <summary>Makes one button per page, left to right.</summary>
		internal void UpdateTabs()
		{
			foreach (PTransTextButtonV2 b in m_buttons)
			{
				Controls.Remove(b);
				b.Dispose();
			}
			m_buttons.Clear();
			int x = 0;
			foreach (ucTransTabPage page in TabPages)
			{
				PTransTextButtonV2 btn = new PTransTextButtonV2();
				btn.AutoSize = false;
				// Drawn over the parent's background (no face), in the picture buttons' dark colour (as the button strip's).
				btn.ForeColor = SystemColors.ControlText;
				btn.Text = page.Text;
				btn.Tag = page;
				btn.Bounds = new Rectangle(x, 0, m_buttonMinimumSize.Width, m_buttonMinimumSize.Height);
				btn.Click += Event_TabButton_Click;
				x += m_buttonMinimumSize.Width;
				m_buttons.Add(btn);
				Controls.Add(btn);
			}
			ShowSelected();
		}

		private void ShowSelected()
		{
			foreach (ucTransTabPage page in TabPages)
				page.Visible = page == m_selectedTab;
			foreach (PTransTextButtonV2 b in m_buttons)
				b._IsPressed = b.Tag == m_selectedTab;
		}

		private void Event_TabButton_Click(object sender, EventArgs e)
		{
			if (_TabbingEnabled) SelectedTab = (ucTransTabPage)((Control)sender).Tag;
		}
	}
}
