using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;
using System.Diagnostics;
using System.Drawing;

namespace PopupDialogLib
{
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public abstract class DesignUcMultiPanelBase : ParentControlDesigner
	{
		/// <summary>
		/// Empty marker type. Its only job is to be recognized by type in a panel's Tag as "created
		/// by the collection editor, not yet initialized".
		/// </summary>
		protected class ControlInitializationState
		{
		}

		int m_ndxVerb_FirstSelected = -1;

		private IDesignerHost m_DesignerHost = null;
		protected IDesignerHost DesignerHost
		{
			get
			{
				if (m_DesignerHost == null) m_DesignerHost = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
				return m_DesignerHost;
			}

		}


		private DesignerVerb[] m_verbs = null;

		public DesignUcMultiPanelBase()
		{
			// Called to initialize the verbs.
			ReInitVerbs();
		}

		protected abstract Panel CreatePanel();
		protected abstract Label CreateLabel();

		public override void Initialize(IComponent component)
		{
			Trace.WriteLine("DesignUcMultiPane.Initialize()");
			Trace.Flush();

			// Call the base class Initialize method.
			//
			// The Component property will get set after this call,
			// so we must initialize properties manually in this method.
			ucTransMultiPanel ctl = component as ucTransMultiPanel;
			// The handlers are attached before base.Initialize so panels added while the component
			// is set up also rebuild the verbs.
			if (ctl != null)
			{
				ctl.ControlAdded += new ControlEventHandler(Event_Parent_ControlAdded);
				ctl.ControlRemoved += new ControlEventHandler(Event_Parent_ControlRemoved);
				ctl.SelectedPanelChanged += new EventHandler(Event_Parent_SelectedPanelChanged);
			}

			base.Initialize(component);

			// Called to rebuild the verbs to reflect any state
			// changes that have taken place in the component.
			// Note that this also repaints the control in order
			// to refresh the visible state of the verbs.
			ReInitVerbs();
		}

		protected override void OnPaintAdornments(PaintEventArgs pe)
		{
			base.OnPaintAdornments(pe);
		}



		private static string AsString(object o)
		{
			if (o == null) return "(null)";
			return string.Format("[{0}] {1}", o.GetType(), o.ToString());
		}

		void Event_Parent_SelectedPanelChanged(object sender, EventArgs e)
		{
			Trace.WriteLine("DesignUcMultiPanel.Event_Parent_SelectedPanelChanged()");
			Trace.Flush();
			SetVerbStates();

		}

		void Event_Parent_ControlRemoved(object sender, ControlEventArgs e)
		{
			Trace.WriteLine("DesignUcMultiPanel.Event_Parent_ControlRemoved()");
			Trace.Flush();
			ReInitVerbs();

		}

		void Event_Parent_ControlAdded(object sender, ControlEventArgs e)
		{
			Trace.WriteLine("DesignUcMultiPane.Event_Parent_ControlAdded()");
			Trace.Flush();
			// A Tag of ControlInitializationState marks a panel made by
			// EditPanelCollection.CreateInstance; only those get the default layout and caption
			// here. The Tag is cleared afterwards so the marker never reaches the form and a later
			// re-add is not initialized twice.
			bool isFresh = (e.Control.Tag is ControlInitializationState);

			if (isFresh)
			{
				InitNewPanel((Panel)e.Control);
				e.Control.Tag = null;
			}

			ReInitVerbs();
		}

		DesignerVerb[] MakeVerbs()
		{
			Trace.WriteLine("DesignUcMultiPanel.MakeVerbs()");
			Trace.Flush();

			List<DesignerVerb> list = new List<DesignerVerb>();
			list.Add(new DesignerVerb("Add Panel", new EventHandler(AddPanel)));
			list.Add(new DesignerVerb("Next Panel", new EventHandler(SelectNextPanel)));

			if (this.Control == null) return list.ToArray();
			ucTransMultiPanel ctl = (ucTransMultiPanel)this.Control;
			if (ctl._Panels == null) return list.ToArray();

			// Remembers where the per-panel verbs begin so SetVerbStates checks only those. It
			// stays -1 until the control and its panel collection exist, and then no verb is
			// checked.
			m_ndxVerb_FirstSelected = list.Count;
			foreach (Control c in ctl._Panels)
			{
				// The verb text is the panel name, and SelectPanelByName and SetVerbStates match
				// on that text, so two panels with the same name would share one checked state.
				list.Add(new DesignerVerb(c.Name, new EventHandler(SelectPanelByName)));
			}

			return list.ToArray();
		}

		void ReInitVerbs()
		{
			Trace.WriteLine("DesignUcMultiPanel.ReInitVerbs()");
			Trace.Flush();
			m_verbs = MakeVerbs();
			SetVerbStates();
		}

		void SetVerbStates()
		{
			Trace.WriteLine("DesignUcMultiPanel.SetVerbStates()");
			Trace.Flush();
			ucTransMultiPanel ctl = this.Control as ucTransMultiPanel;
			if (ctl == null) return;

			Panel tagSelectedPanel = ctl.GetSelectedPanel();
			// With no selected panel the name is empty; it is compared to verb texts, which come
			// from panel names.
			string tagSelectedPanelName = tagSelectedPanel != null ? tagSelectedPanel.Name : "";

			int ndxStart = m_ndxVerb_FirstSelected;
			if (ndxStart >= 0)
			{
				for (int ndx = ndxStart; ndx < m_verbs.Length; ndx++)
				{
					DesignerVerb verb = m_verbs[ndx];
					m_verbs[ndx].Checked = (tagSelectedPanelName == verb.Text);
				}
			}
		}

		protected Panel CreateDefaultPanel()
		{
			return (Panel)DesignerHost.CreateComponent(typeof(Panel));
		}

		private void InitNewPanel(Panel newPanel)
		{

			ucTransMultiPanel ctlMPanel = (ucTransMultiPanel)this.Control;
			newPanel.BackColor = ctlMPanel._DefaultPanelColor;
			// The panel is inset 10 pixels on every side, e.g. a 300x200 control gives a 280x180
			// panel at (10,10). If the control is 20 pixels or less in a dimension, the panel is 1
			// pixel at offset 0 in that dimension so the size never goes to zero or below.
			int ctlX = 10, ctlY = 10;
			int ctlW = ctlMPanel.Width - 20;
			if (ctlW < 1)
			{
				ctlW = 1;
				ctlX = 0;
			}
			int ctlH = ctlMPanel.Height - 20;
			if (ctlH < 1)
			{
				ctlH = 1;
				ctlY = 0;
			}
			newPanel.Location = new Point(ctlX, ctlY);
			newPanel.Size = new Size(ctlW, ctlH);
			// Anchored on all sides so the panel keeps its 10 pixel margins when the control is
			// resized.
			newPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			newPanel.BorderStyle = BorderStyle.FixedSingle;

			Label newLabel = CreateLabel();

			// The caption shows the panel name, so the panel must already have its designer name
			// when it gets here.
			newLabel.Text = newPanel.Name;
			newLabel.Location = new Point(0, 0);
			newLabel.AutoSize = true;

			// Add the label to the panel.
			newPanel.Controls.Add(newLabel);
		}

		void AddPanel(object sender, EventArgs args)
		{
			Trace.WriteLine("DesignUcMultiPanel.AddPanel()");
			Trace.Flush();

			ucTransMultiPanel ctl = (ucTransMultiPanel)this.Control;

			// Must inform .Net that we are about to make changes to these props.
			Control.ControlCollection old_panels = ctl._Panels;
			int old_selectedPanel = ctl._SelectedPanel;

			// Changing must be raised before the collection is touched, and Changed afterwards
			// with the old and new values, or the designer cannot record the step for undo and
			// redo.
			this.RaiseComponentChanging(TypeDescriptor.GetProperties(ctl)["_Panels"]);
			this.RaiseComponentChanging(TypeDescriptor.GetProperties(ctl)["_SelectedPanel"]);
			Panel newPanel = CreatePanel();
			InitNewPanel(newPanel);
			ctl._Panels.Add(newPanel);

			// Refresh the verbs list and repaint.
			ReInitVerbs();

			ctl.SelectPanel(newPanel);

			// Inform .Net of completion of our change. This allows undo/redo.
			this.RaiseComponentChanged(TypeDescriptor.GetProperties(ctl)["_Panels"], old_panels, ctl._Panels);
			this.RaiseComponentChanged(TypeDescriptor.GetProperties(ctl)["_SelectedPanel"], old_selectedPanel, ctl._SelectedPanel);

		}

		void SelectNextPanel(object sender, EventArgs args)
		{
			Trace.WriteLine("DesignUcMultiPane.SelectNextPanel()");
			Trace.Flush();
			ucTransMultiPanel ctl = (ucTransMultiPanel)this.Control;


			// Must inform .Net that we are going to make changes.
			int old_selectedPanel = ctl._SelectedPanel;

			this.RaiseComponentChanging(TypeDescriptor.GetProperties(ctl)["_SelectedPanel"]);
			ctl.SelectNextPanel();
			SetVerbStates();

			// Inform .Net of completion of our change. This allows undo/redo.
			this.RaiseComponentChanged(TypeDescriptor.GetProperties(ctl)["_SelectedPanel"], old_selectedPanel, ctl._SelectedPanel);

		}

		void SelectPanelByName(object sender, EventArgs args)
		{
			Trace.WriteLine("DesignUcMultiPanel.SelectPanelByName()");
			Trace.Flush();

			DesignerVerb verb = (DesignerVerb)sender;
			ucTransMultiPanel ctl = this.Control as ucTransMultiPanel;
			if (ctl == null) return;

			// Must inform .Net that we are going to make changes.
			int old_selectedPanel = ctl._SelectedPanel;

			this.RaiseComponentChanging(TypeDescriptor.GetProperties(ctl)["_SelectedPanel"]);
			ctl.SelectPanel(verb.Text);
			SetVerbStates();


			// Inform .Net of completion of our change. This allows undo/redo.
			this.RaiseComponentChanged(TypeDescriptor.GetProperties(ctl)["_SelectedPanel"], old_selectedPanel, ctl._SelectedPanel);

		}

		protected BackgroundMode _BackgroundMode
		{
			get
			{
				ucTransMultiPanel ctl = this.Component as ucTransMultiPanel;
				if (ctl == null) return BackgroundMode.Transparent;
				return ctl._BackgroundMode;
			}
		}

		public override DesignerVerbCollection Verbs
		{
			get
			{
				Trace.WriteLine("DesignUcMultiPanel.Verbs");
				Trace.Flush();

				// A new collection is made on each call from the cached array, so the verbs follow
				// the latest ReInitVerbs.
				return new DesignerVerbCollection(m_verbs);
			}
		}
	}

	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public class DesignUcMultiPanel : DesignUcMultiPanelBase
	{
		public DesignUcMultiPanel()
		{
		}
		protected override Panel CreatePanel()
		{
			// In UseParentImage mode the panel and label are created as PTransPanel and
			// PTransLabel; in every other mode plain Panel and Label are used.
			if (_BackgroundMode == BackgroundMode.UseParentImage)
				return (PTransPanel)DesignerHost.CreateComponent(typeof(PTransPanel));
			return (Panel)DesignerHost.CreateComponent(typeof(Panel));
		}


		protected override Label CreateLabel()
		{
			if (_BackgroundMode == BackgroundMode.UseParentImage)
				return (PTransLabel)DesignerHost.CreateComponent(typeof(PTransLabel));
			return (Label)DesignerHost.CreateComponent(typeof(Label));
		}
		internal class EditPanelCollection : System.ComponentModel.Design.CollectionEditor
		{

			public EditPanelCollection(Type typeToEdit)
				: base(typeToEdit)
			{
				Trace.WriteLine("DesignUcMultiPanel.EditPanelCollection: typeToEdit= " + typeToEdit.Name);
			}

			protected override Type CreateCollectionItemType()
			{
				// Set the collection item type.
				return typeof(Control.ControlCollection);
			}


			protected override Type[] CreateNewItemTypes()
			{
				// Set the data types to create.
				return new Type[] { typeof(PTransPanel), typeof(Panel) };
			}

			protected override object CreateInstance(Type itemType)
			{
				// Create a new instance of the data type specified by itemType
				Panel panel;
				// The cast matches the requested type; both kinds end up handled as Panel so the
				// marker Tag can be set.
				if (itemType == typeof(PTransPanel)) panel = (PTransPanel)base.CreateInstance(itemType);
				else panel = (Panel)base.CreateInstance(itemType);
				//create a desgintime only item that we recognize as new and can initialize.
				panel.Tag = new ControlInitializationState();

				// Return the new instance.
				return panel;
			}
		}
	}
}
