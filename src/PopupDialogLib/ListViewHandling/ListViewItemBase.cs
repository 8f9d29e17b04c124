/*
 * Base list item that gives each instance a sequential ID and reapplies its look whenever Enabled,
 * Selected, Bold or ClickableDisabled is set. Subclasses supply UpdateAppearance, which also runs
 * through NotifyAddedToListView when the item joins a list.
 */
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Style;
using Misc.Diagnostics;
using WelsaRia;

namespace PopupDialogLib.ListViewHandling
	{
	public abstract class ListViewItemBase : LidorSystems.IntegralUI.Lists.ListViewItem, IHasInstanceID
		{
		private ListViewItemTextAppearanceBase m_textAppearance;
		/// <summary>
		/// IDs start at 0 and rise by one for each item created across all subclasses, because the
		/// counter is a single static field.
		/// </summary>
		private readonly int m_id = nextID();
		private bool m_clickableDisabled;
		private bool m_bold;

		private static int s_nextID;

		protected ListViewItemTextAppearanceBase _TextAppearance
			{
			get { return m_textAppearance; }
			}

		protected ListViewItemBase(string text, ListViewItemTextAppearanceBase lviTextAppearance)
			: base(text)
			{
			this.m_textAppearance = lviTextAppearance;
			this.StyleFromParent = false;
			}

		public virtual void NotifyAddedToListView()
			{
			this.UpdateAppearance();
			}

		public override bool Enabled
			{
			get
				{
				return base.Enabled;
				}
			set
				{
				base.Enabled = value;
				// These setters reapply the look even when the value is unchanged.
				this.UpdateAppearance();
				}
			}

		public virtual bool ClickableDisabled
			{
			get
				{
				return m_clickableDisabled;
				}
			set
				{
				m_clickableDisabled = value;
				this.UpdateAppearance();
				}
			}

		public override bool Selected
			{
			get
				{
				return base.Selected;
				}
			set
				{
				base.Selected = value;
				this.UpdateAppearance();
				}
			}

		public virtual bool Bold
			{
			get
				{
				return m_bold;
				}
			set
				{
				m_bold = value;
				this.UpdateAppearance();
				}
			}

		public abstract void UpdateAppearance();

		int IHasInstanceID.InstanceID
			{
			get { return m_id; }
			}

		private static int nextID()
			{
			return s_nextID++;
			}
		}
	}
