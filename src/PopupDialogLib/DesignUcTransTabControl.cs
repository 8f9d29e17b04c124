/*
 * Gives ucTransTabControl the design-time verbs Add Tab and Remove Tab. The verb collection is
 * built once, on the first read of Verbs. Every read, add and remove then enables Remove Tab only
 * while pages exist. Pages are created and destroyed through the designer host, so they join and
 * leave the design as components.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;

namespace PopupDialogLib
{
	/// <summary>
	/// Designer of ucTransTabControl: verbs to add and remove a page; the tab glyphs of
	/// ucTransTabPage.Designer select the pages.
	/// </summary>
	public class DesignUcTransTabControl : ParentControlDesigner
	{
		private DesignerVerbCollection m_verbs;

		/// <summary>
		/// Hides the base property with new so the protected BehaviorService can be reached from
		/// outside.
		/// </summary>
		public new BehaviorService BehaviorService
		{
			get { return base.BehaviorService; }
		}

		public override DesignerVerbCollection Verbs
		{
			get
			{
				if (m_verbs == null)
				{
					m_verbs = new DesignerVerbCollection();
					m_verbs.Add(new DesignerVerb("Add Tab", (s, e) => AddTab()));
					m_verbs.Add(new DesignerVerb("Remove Tab", (s, e) => RemoveTab()));
				}
				UpdateVerbStatus();
				return m_verbs;
			}
		}

		private ucTransTabControl TabControl
		{
			get { return (ucTransTabControl)Control; }
		}

		/// <summary>Remove Tab is offered only while there is a page.</summary>
		public void UpdateVerbStatus()
		{
			// Index 1 is Remove Tab, the second verb added in Verbs; before the first read of
			// Verbs there is nothing to update.
			if (m_verbs != null)
				m_verbs[1].Enabled = TabControl.TabPages.Count > 0;
		}

		private void AddTab()
		{
			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
			ucTransTabPage page = (ucTransTabPage)host.CreateComponent(typeof(ucTransTabPage));
			// The index is the page count before the add, so pages are numbered 0, 1, 2 in the
			// order they are added.
			page.InternalPageIndex = TabControl.TabPages.Count;
			page.Text = page.Name;
			TabControl.Controls.Add(page);
			TabControl.SelectedTab = page;
			UpdateVerbStatus();
		}

		private void RemoveTab()
		{
			ucTransTabPage page = TabControl.SelectedTab;
			if (page == null)
				return;
			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
			TabControl.Controls.Remove(page);
			// The page is taken off the control first, then destroyed by the host so it also
			// leaves the design.
			host.DestroyComponent(page);
			UpdateVerbStatus();
		}
	}
}
