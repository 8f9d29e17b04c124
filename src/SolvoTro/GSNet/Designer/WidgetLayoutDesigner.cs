/*
 * Lets the user edit the layout of the item selected in a widget preview: its anchor edges,
 * whether an annotation shows its callout and how wide the callout is, and a device's four
 * margins. Widget_WidgetSelectionChanged picks a branch by the selected item's type, enables the
 * matching control groups and loads the item's values into them. Control events then write values
 * back to selectedItem and invalidate designWidget. The anchor flags live only in the edge
 * buttons' BackColor. The Enabled flags of grpCallout and grpDeviceMargins act as write gates, so
 * the order of enabling, disabling and resetting controls decides whether a reset also changes the
 * item.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;
using SolvoTro.GSNet.Widgets;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Designer
{
	public partial class WidgetLayoutDesigner : WidgetPreviewDesigner
	{
		#region Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Enabled only while an annotation or a device is selected; the edge buttons inside it are
		/// what the user clicks.
		/// </summary>
		protected System.Windows.Forms.GroupBox grpAnchor;
		/// <summary>
		/// Disabled centre square between the four edge buttons; no handler is attached to it and
		/// no code reads its colour.
		/// </summary>
		protected System.Windows.Forms.Button btnDummyAnchor;
		/// <summary>
		/// The BackColor of this button and the other three edge buttons is the only stored form of
		/// the anchor flags.
		/// </summary>
		protected System.Windows.Forms.Button btnTop;
		protected System.Windows.Forms.Button btnLeft;
		protected System.Windows.Forms.Button btnRight;
		protected System.Windows.Forms.Button btnBottom;
		protected System.Windows.Forms.Label lblCallout;
		/// <summary>
		/// Its Enabled flag gates UpdateCalloutAttachWidthValue, so it must be false whenever the
		/// width spin is reset.
		/// </summary>
		protected System.Windows.Forms.GroupBox grpCallout;
		/// <summary>
		/// Its Enabled flag gates every margin ValueChanged and KeyUp handler below.
		/// </summary>
		protected System.Windows.Forms.GroupBox grpDeviceMargins;
		protected System.Windows.Forms.NumericUpDown spinLeft;
		protected System.Windows.Forms.NumericUpDown spinRight;
		protected System.Windows.Forms.NumericUpDown spinTop;
		protected System.Windows.Forms.NumericUpDown spinBottom;
		protected System.Windows.Forms.NumericUpDown spinCalloutWidth;
		protected System.Windows.Forms.Label lblCalloutWidth;
		/// <summary>
		/// Its CheckedChanged handler is detached around every programmatic clear, because that
		/// handler writes CalloutOn to the item.
		/// </summary>
		protected System.Windows.Forms.CheckBox chkDisplay;

		/// <summary>
		/// Chains to the widget constructor with a null widget; the Load handler then returns
		/// early.
		/// </summary>
		public WidgetLayoutDesigner() : this( null ) {}

		/// <summary>
		/// The base receives the widget before InitializeComponent builds this form's controls.
		/// </summary>
		public WidgetLayoutDesigner(SolvoTro.GSNet.Widgets.Widget w) : base(w)
		{
			InitializeComponent();
		}

		#region Common
		protected override string GetRegistrySectionName()
		{
			return "WidgetLayout";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so the null check is what keeps this
			// from throwing.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			// Runs whether or not disposing is true, so the base always gets to release its own
			// resources.
			base.Dispose( disposing );
		}

		/// <summary>
		/// The anchor state is kept only in the button colours: ControlDark means anchored, and
		/// applyAnchorData reads the flags back from these colours. Every button is reset first,
		/// because a flag that is not set leaves its button unchanged.
		/// </summary>
		protected virtual void loadAnchorData()
		{
			this.btnTop.BackColor = System.Drawing.SystemColors.Control;
			this.btnLeft.BackColor = System.Drawing.SystemColors.Control;
			this.btnBottom.BackColor = System.Drawing.SystemColors.Control;
			this.btnRight.BackColor = System.Drawing.SystemColors.Control;

			// Each test masks one flag. For example, Anchor = Top | Left darkens btnTop and
			// btnLeft and leaves btnBottom and btnRight at Control.
			if ((this.selectedItem.Anchor & GSAnchorStyles.Top) == GSAnchorStyles.Top)
				this.btnTop.BackColor = System.Drawing.SystemColors.ControlDark;
			if ((this.selectedItem.Anchor & GSAnchorStyles.Left) == GSAnchorStyles.Left)
				this.btnLeft.BackColor = System.Drawing.SystemColors.ControlDark;
			if ((this.selectedItem.Anchor & GSAnchorStyles.Bottom) == GSAnchorStyles.Bottom)
				this.btnBottom.BackColor = System.Drawing.SystemColors.ControlDark;
			if ((this.selectedItem.Anchor & GSAnchorStyles.Right) == GSAnchorStyles.Right)
				this.btnRight.BackColor = System.Drawing.SystemColors.ControlDark;
		}

		/// <summary>
		/// This rebuilds the whole flag set from the four buttons. The result replaces the item's
		/// Anchor, so no other anchor bits survive.
		/// </summary>
		protected virtual void applyAnchorData()
		{
			// Starts from None, so an edge whose button is not dark is cleared on the item.
			GSAnchorStyles anchor = GSAnchorStyles.None;

			if (this.btnTop.BackColor == System.Drawing.SystemColors.ControlDark) 
				anchor |= GSAnchorStyles.Top;
			if (this.btnRight.BackColor == System.Drawing.SystemColors.ControlDark) 
				anchor |= GSAnchorStyles.Right;
			if (this.btnBottom.BackColor == System.Drawing.SystemColors.ControlDark) 
				anchor |= GSAnchorStyles.Bottom;
			if (this.btnLeft.BackColor == System.Drawing.SystemColors.ControlDark) 
				anchor |= GSAnchorStyles.Left;

			this.selectedItem.Anchor = anchor;
			this.designWidget.Invalidate();
		}

		/// <summary>
		/// Only these two exact types are handled, so other Annotation subclasses are ignored.
		/// Setting Checked and Value fires their handlers, which write the same values back. Any
		/// exception, such as a width outside -999..999 that the spin rejects, can leave the
		/// controls partly loaded.
		/// </summary>
		protected virtual void loadCalloutData()
		{
			try
			{
				// WidgetAnnotation results are stored in this Annotation variable, so
				// WidgetAnnotation must convert to Annotation.
				SolvoTro.GSNet.Charting.Annotation obj = null;

				if (this.selectedItem.GetType() == typeof(SolvoTro.GSNet.Charting.Annotation))
				{
					obj = this.selectedItem as SolvoTro.GSNet.Charting.Annotation;
				}
				else if (this.selectedItem.GetType() == typeof(SolvoTro.IxsaVex.Widgets.WidgetAnnotation))
				{
					obj = this.selectedItem as SolvoTro.IxsaVex.Widgets.WidgetAnnotation;
				}

				if (obj != null)
				{
					this.chkDisplay.Checked = obj.CalloutOn;
					this.spinCalloutWidth.Value = obj.CalloutAttachWidth;
				}
			}
			catch (Exception)
			{
				// do nothing
			}

		}

		/// <summary>
		/// The spins accept -999..999, and a margin outside that range makes the Value setter
		/// throw.
		/// </summary>
		protected virtual void loadDeviceMarginData()
		{
			// The cast throws if selectedItem is not a DeviceBase; only the device branch of the
			// selection handler calls this. The group is enabled by then, so each setter's handler
			// writes the same margin back.
			this.spinBottom.Value = ((DeviceBase)this.selectedItem).MarginBottom;
			this.spinLeft.Value = ((DeviceBase)this.selectedItem).MarginLeft;
			this.spinRight.Value = ((DeviceBase)this.selectedItem).MarginRight;
			this.spinTop.Value = ((DeviceBase)this.selectedItem).MarginTop;
		}

		/// <summary>
		/// Copies only CalloutOn; the attach width is written separately by
		/// UpdateCalloutAttachWidthValue. Any exception is swallowed, leaving the item as it was.
		/// </summary>
		protected virtual void applyCalloutData()
		{
			try
			{
				SolvoTro.GSNet.Charting.Annotation obj = null;

				if (this.selectedItem.GetType() == typeof(SolvoTro.GSNet.Charting.Annotation))
				{
					obj = this.selectedItem as SolvoTro.GSNet.Charting.Annotation;
				}
				else if (this.selectedItem.GetType() == typeof(SolvoTro.IxsaVex.Widgets.WidgetAnnotation))
				{
					obj = this.selectedItem as SolvoTro.IxsaVex.Widgets.WidgetAnnotation;
				}

				if (obj != null)
				{
					obj.CalloutOn = this.chkDisplay.Checked;
					this.designWidget.Invalidate();
				}
			}
			catch (Exception)
			{
				// do nothing
			}

		}

		/// <summary>
		/// Each click toggles between the anchored and unanchored colour.
		/// </summary>
		protected virtual void flipAnchorButton( Button flipee )
		{
			// Any colour other than ControlDark counts as unanchored and becomes ControlDark.
			if (flipee.BackColor == System.Drawing.SystemColors.ControlDark)
				flipee.BackColor = System.Drawing.SystemColors.Control;
			else 
				flipee.BackColor = System.Drawing.SystemColors.ControlDark;
		}
		#endregion


		#endregion

		#region Widget Events
		private void WidgetLayoutDesigner_Load(object sender, System.EventArgs e)
		{
			if (this.Widget == null)
				return;
		}

		protected override void Widget_WidgetSelectionChanged(object sender, SolvoTro.GSNet.Widgets.WidgetSelectionChangedEventArgs e)
		{
			// The base runs first; the branches below then test sender's type, while the load
			// methods read selectedItem.
			base.Widget_WidgetSelectionChanged (sender, e);
			
			// A deselection event changes no control here.
			if (e.Selected)
			{
				// Widget and the annotations need an exact type match, while devices must be
				// strict subclasses of DeviceBase. Any other type leaves every control as it was.
				if (sender.GetType() == typeof(SolvoTro.GSNet.Widgets.Widget))
				{

					// A plain Widget has no anchor to edit, so all four edges are shown unanchored
					// and the group is locked.
					this.btnTop.BackColor = System.Drawing.SystemColors.Control;
					this.btnLeft.BackColor = System.Drawing.SystemColors.Control;
					this.btnBottom.BackColor = System.Drawing.SystemColors.Control;
					this.btnRight.BackColor = System.Drawing.SystemColors.Control;

					this.grpAnchor.Enabled = false;

					this.lblCallout.Hide();
					// This must come before the width is zeroed. UpdateCalloutAttachWidthValue
					// only writes while grpCallout is enabled.
					this.grpCallout.Enabled = false;
					// The handler is detached so that clearing the box does not run
					// applyCalloutData and write CalloutOn back to the selected item.
					this.chkDisplay.CheckedChanged -= new System.EventHandler(chkDisplay_CheckedChanged);
					this.chkDisplay.Checked = false;
					this.chkDisplay.CheckedChanged += new System.EventHandler(chkDisplay_CheckedChanged);
					this.spinCalloutWidth.Value = 0;

					// The group is disabled before the spins are zeroed. Their ValueChanged
					// handlers then skip the write and the item's margins stay untouched.
					this.grpDeviceMargins.Enabled = false;
					// The chained assignment runs from the right, so spinBottom is set first and
					// spinTop last; each setter receives 0 and none of them writes a margin.
					this.spinTop.Value = this.spinRight.Value = this.spinLeft.Value = this.spinBottom.Value = 0;
				}
				else if (sender.GetType() == typeof(SolvoTro.IxsaVex.Widgets.WidgetAnnotation) ||
							sender.GetType() == typeof(SolvoTro.GSNet.Charting.Annotation))
				{
					// The anchor buttons have no write gate, so they can be loaded before or after
					// grpAnchor is enabled.
					this.loadAnchorData();
					this.grpAnchor.Enabled = true;

					this.lblCallout.Show();
					// Enabled before loadCalloutData, so the loaded width passes the gate and is
					// written back unchanged.
					this.grpCallout.Enabled = true;
					this.loadCalloutData();

					this.grpDeviceMargins.Enabled = false;
					this.spinTop.Value = this.spinRight.Value = this.spinLeft.Value = this.spinBottom.Value = 0;
				}
				else if (sender.GetType().IsSubclassOf(typeof(SolvoTro.GSNet.Widgets.DeviceBase)))
				{
					// Devices get the same anchor editing as annotations; only the callout
					// controls are cleared.
					this.loadAnchorData();
					this.grpAnchor.Enabled = true;

					this.lblCallout.Hide();
					this.grpCallout.Enabled = false;
					this.chkDisplay.CheckedChanged -= new System.EventHandler(chkDisplay_CheckedChanged);
					this.chkDisplay.Checked = false;
					this.chkDisplay.CheckedChanged += new System.EventHandler(chkDisplay_CheckedChanged);
					this.spinCalloutWidth.Value = 0;

					// The group is enabled before loading, so each loaded value fires its handler
					// and writes the same margin back.
					this.grpDeviceMargins.Enabled = true;
					this.loadDeviceMarginData();
				}
			}

		}
		#endregion
		
		#region UI Events
		/// <summary>
		/// Only the four edge buttons are wired to this handler, so the sender is always a Button.
		/// </summary>
		protected void btnAnchor_Click( object sender, System.EventArgs e)
		{
			// The cast throws if any other control is ever wired to this handler.
			Button control = (Button)sender;

			// The flip must come first, because applyAnchorData reads the new flags from the
			// button colours.
			this.flipAnchorButton( control );
			this.applyAnchorData();
		}

		protected void chkDisplay_CheckedChanged( object sender, System.EventArgs e)
		{
			// applyCalloutData invalidates only when it found an annotation; this second call
			// redraws for any selection.
			this.applyCalloutData();
			this.designWidget.Invalidate();
		}

		protected void spinTop_ValueChanged( object sender, System.EventArgs e )
		{
			// DecimalPlaces is left at its default of 0, so the int cast keeps a whole value
			// between -999 and 999.
			if (this.grpDeviceMargins.Enabled)
			{
				((DeviceBase)this.selectedItem).MarginTop= (int)this.spinTop.Value;
				this.designWidget.Invalidate();
			}

		}

		/// <summary>
		/// Same gate and write as the top margin, for the left edge.
		/// </summary>
		protected void spinLeft_ValueChanged( object sender, System.EventArgs e )
		{
			if (this.grpDeviceMargins.Enabled)
			{
				((DeviceBase)this.selectedItem).MarginLeft= (int)this.spinLeft.Value;
				this.designWidget.Invalidate();
			}

		}

		/// <summary>
		/// Same gate and write as the top margin, for the right edge.
		/// </summary>
		protected void spinRight_ValueChanged( object sender, System.EventArgs e )
		{
			if (this.grpDeviceMargins.Enabled)
			{
				((DeviceBase)this.selectedItem).MarginRight= (int)this.spinRight.Value;
				this.designWidget.Invalidate();
			}

		}

		/// <summary>
		/// Same gate and write as the top margin, for the bottom edge.
		/// </summary>
		protected void spinBottom_ValueChanged( object sender, System.EventArgs e )
		{
			if (this.grpDeviceMargins.Enabled)
			{
				((DeviceBase)this.selectedItem).MarginBottom= (int)this.spinBottom.Value;
				this.designWidget.Invalidate();
			}

		}

		/// <summary>
		/// Reading Value here commits pending typed text, so the margin follows each keystroke and
		/// not only arrow steps or loss of focus.
		/// </summary>
		protected void spinTop_KeyUp( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			if (this.grpDeviceMargins.Enabled)
			{
				((DeviceBase)this.selectedItem).MarginTop= (int)this.spinTop.Value;
				this.designWidget.Invalidate();
			}

		}

		/// <summary>
		/// Same keystroke write as spinTop_KeyUp, for the left margin.
		/// </summary>
		protected void spinLeft_KeyUp( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			if (this.grpDeviceMargins.Enabled)
			{
				((DeviceBase)this.selectedItem).MarginLeft= (int)this.spinLeft.Value;
				this.designWidget.Invalidate();
			}

		}

		/// <summary>
		/// Same keystroke write as spinTop_KeyUp, for the right margin.
		/// </summary>
		protected void spinRight_KeyUp( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			if (this.grpDeviceMargins.Enabled)
			{
				((DeviceBase)this.selectedItem).MarginRight= (int)this.spinRight.Value;
				this.designWidget.Invalidate();
			}

		}

		/// <summary>
		/// Same keystroke write as spinTop_KeyUp, for the bottom margin.
		/// </summary>
		protected void spinBottom_KeyUp( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			if (this.grpDeviceMargins.Enabled)
			{
				((DeviceBase)this.selectedItem).MarginBottom= (int)this.spinBottom.Value;
				this.designWidget.Invalidate();
			}

		}

		/// <summary>
		/// An arrow step or a programmatic set reaches the item through the shared gated update.
		/// </summary>
		protected void spinCalloutWidth_ValueChanged( object sender, System.EventArgs e )
		{
			this.UpdateCalloutAttachWidthValue();
		}

		/// <summary>
		/// A typed keystroke reaches the item through the same gated update as ValueChanged.
		/// </summary>
		private void spinCalloutWidth_KeyUp( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			this.UpdateCalloutAttachWidthValue();
		}
		/// <summary>
		/// This is shared by the ValueChanged and KeyUp handlers. It does nothing while the callout
		/// group is disabled.
		/// </summary>
		private void UpdateCalloutAttachWidthValue()
		{
			if (this.grpCallout.Enabled)
			{
				SolvoTro.GSNet.Charting.Annotation obj = null;

				// Uses the same exact-type match as loadCalloutData, so any other selected type
				// leaves the width unwritten.
				if (this.selectedItem.GetType() == typeof(SolvoTro.GSNet.Charting.Annotation))
				{
					obj = this.selectedItem as SolvoTro.GSNet.Charting.Annotation;
				}
				else if (this.selectedItem.GetType() == typeof(SolvoTro.IxsaVex.Widgets.WidgetAnnotation))
				{
					obj = this.selectedItem as SolvoTro.IxsaVex.Widgets.WidgetAnnotation;
				}

				if (obj != null)
				{
					obj.CalloutAttachWidth = (int)this.spinCalloutWidth.Value;
					this.designWidget.Invalidate();
				}
			}
		}
		#endregion

		#region General GUI Code Overrides
		/// <summary>
		/// Builds the controls with all three groups disabled and lblCallout hidden, which is the
		/// same state the plain Widget branch sets. The four edge buttons share btnAnchor_Click,
		/// and each spin gets both a ValueChanged and a KeyUp handler. SuspendLayout and BeginInit
		/// are paired with ResumeLayout and EndInit at the end, so the spin ranges and values
		/// settle together. The pnlWidget, btnOK and btnCancel controls that this form inherits are
		/// made visible here and added to this form's controls.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpAnchor = new System.Windows.Forms.GroupBox();
			this.btnDummyAnchor = new System.Windows.Forms.Button();
			this.btnTop = new System.Windows.Forms.Button();
			this.btnLeft = new System.Windows.Forms.Button();
			this.btnRight = new System.Windows.Forms.Button();
			this.btnBottom = new System.Windows.Forms.Button();
			this.lblCallout = new System.Windows.Forms.Label();
			this.grpCallout = new System.Windows.Forms.GroupBox();
			this.lblCalloutWidth = new System.Windows.Forms.Label();
			this.spinCalloutWidth = new System.Windows.Forms.NumericUpDown();
			this.chkDisplay = new System.Windows.Forms.CheckBox();
			this.grpDeviceMargins = new System.Windows.Forms.GroupBox();
			this.spinLeft = new System.Windows.Forms.NumericUpDown();
			this.spinRight = new System.Windows.Forms.NumericUpDown();
			this.spinTop = new System.Windows.Forms.NumericUpDown();
			this.spinBottom = new System.Windows.Forms.NumericUpDown();
			this.grpAnchor.SuspendLayout();
			this.grpCallout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinCalloutWidth)).BeginInit();
			this.grpDeviceMargins.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinBottom)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlWidget
			// 
			this.pnlWidget.Visible = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Visible = true;
			// 
			// btnOK
			// 
			this.btnOK.Visible = true;
			// 
			// grpAnchor
			// 
			this.grpAnchor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.grpAnchor.BackColor = System.Drawing.SystemColors.Control;
			this.grpAnchor.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.btnDummyAnchor,
																					this.btnTop,
																					this.btnLeft,
																					this.btnRight,
																					this.btnBottom});
			this.grpAnchor.Enabled = false;
			this.grpAnchor.Location = new System.Drawing.Point(577, 326);
			this.grpAnchor.Name = "grpAnchor";
			this.grpAnchor.Size = new System.Drawing.Size(104, 112);
			this.grpAnchor.TabIndex = 10;
			this.grpAnchor.TabStop = false;
			this.grpAnchor.Text = "Anchor";
			// 
			// btnDummyAnchor
			// 
			this.btnDummyAnchor.BackColor = System.Drawing.SystemColors.Control;
			this.btnDummyAnchor.Enabled = false;
			this.btnDummyAnchor.Location = new System.Drawing.Point(40, 48);
			this.btnDummyAnchor.Name = "btnDummyAnchor";
			this.btnDummyAnchor.Size = new System.Drawing.Size(24, 24);
			this.btnDummyAnchor.TabIndex = 3;
			// 
			// btnTop
			// 
			this.btnTop.BackColor = System.Drawing.SystemColors.Control;
			this.btnTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnTop.Location = new System.Drawing.Point(47, 16);
			this.btnTop.Name = "btnTop";
			this.btnTop.Size = new System.Drawing.Size(10, 32);
			this.btnTop.TabIndex = 2;
			this.btnTop.Click += new System.EventHandler(this.btnAnchor_Click);
			// 
			// btnLeft
			// 
			this.btnLeft.BackColor = System.Drawing.SystemColors.Control;
			this.btnLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLeft.Location = new System.Drawing.Point(8, 56);
			this.btnLeft.Name = "btnLeft";
			this.btnLeft.Size = new System.Drawing.Size(32, 10);
			this.btnLeft.TabIndex = 2;
			this.btnLeft.Click += new System.EventHandler(this.btnAnchor_Click);
			// 
			// btnRight
			// 
			this.btnRight.BackColor = System.Drawing.SystemColors.Control;
			this.btnRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRight.Location = new System.Drawing.Point(64, 56);
			this.btnRight.Name = "btnRight";
			this.btnRight.Size = new System.Drawing.Size(32, 10);
			this.btnRight.TabIndex = 2;
			this.btnRight.Click += new System.EventHandler(this.btnAnchor_Click);
			// 
			// btnBottom
			// 
			this.btnBottom.BackColor = System.Drawing.SystemColors.Control;
			this.btnBottom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBottom.Location = new System.Drawing.Point(47, 72);
			this.btnBottom.Name = "btnBottom";
			this.btnBottom.Size = new System.Drawing.Size(10, 32);
			this.btnBottom.TabIndex = 2;
			this.btnBottom.Click += new System.EventHandler(this.btnAnchor_Click);
			// 
			// lblCallout
			// 
			this.lblCallout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lblCallout.Location = new System.Drawing.Point(577, 112);
			this.lblCallout.Name = "lblCallout";
			this.lblCallout.Size = new System.Drawing.Size(104, 30);
			this.lblCallout.TabIndex = 13;
			this.lblCallout.Text = "Right click to move Callout point.";
			this.lblCallout.Visible = false;
			// 
			// grpCallout
			// 
			this.grpCallout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.grpCallout.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.lblCalloutWidth,
																					 this.spinCalloutWidth,
																					 this.chkDisplay});
			this.grpCallout.Enabled = false;
			this.grpCallout.Location = new System.Drawing.Point(577, 144);
			this.grpCallout.Name = "grpCallout";
			this.grpCallout.Size = new System.Drawing.Size(104, 72);
			this.grpCallout.TabIndex = 12;
			this.grpCallout.TabStop = false;
			this.grpCallout.Text = "Callout";
			// 
			// lblCalloutWidth
			// 
			this.lblCalloutWidth.Location = new System.Drawing.Point(9, 46);
			this.lblCalloutWidth.Name = "lblCalloutWidth";
			this.lblCalloutWidth.Size = new System.Drawing.Size(40, 16);
			this.lblCalloutWidth.TabIndex = 7;
			this.lblCalloutWidth.Text = "Width";
			// 
			// spinCalloutWidth
			// 
			this.spinCalloutWidth.Location = new System.Drawing.Point(56, 44);
			this.spinCalloutWidth.Maximum = new System.Decimal(new int[] {
																			 999,
																			 0,
																			 0,
																			 0});
			this.spinCalloutWidth.Minimum = new System.Decimal(new int[] {
																			 999,
																			 0,
																			 0,
																			 -2147483648});
			this.spinCalloutWidth.Name = "spinCalloutWidth";
			this.spinCalloutWidth.Size = new System.Drawing.Size(40, 20);
			this.spinCalloutWidth.TabIndex = 6;
			this.spinCalloutWidth.ValueChanged += new System.EventHandler(this.spinCalloutWidth_ValueChanged);
			this.spinCalloutWidth.KeyUp += new System.Windows.Forms.KeyEventHandler(this.spinCalloutWidth_KeyUp);
			// 
			// chkDisplay
			// 
			this.chkDisplay.Location = new System.Drawing.Point(8, 16);
			this.chkDisplay.Name = "chkDisplay";
			this.chkDisplay.Size = new System.Drawing.Size(80, 24);
			this.chkDisplay.TabIndex = 5;
			this.chkDisplay.Text = "Display";
			this.chkDisplay.CheckedChanged += new System.EventHandler(this.chkDisplay_CheckedChanged);
			// 
			// grpDeviceMargins
			// 
			this.grpDeviceMargins.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.grpDeviceMargins.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.spinLeft,
																						   this.spinRight,
																						   this.spinTop,
																						   this.spinBottom});
			this.grpDeviceMargins.Enabled = false;
			this.grpDeviceMargins.Location = new System.Drawing.Point(577, 224);
			this.grpDeviceMargins.Name = "grpDeviceMargins";
			this.grpDeviceMargins.Size = new System.Drawing.Size(104, 96);
			this.grpDeviceMargins.TabIndex = 14;
			this.grpDeviceMargins.TabStop = false;
			this.grpDeviceMargins.Text = "Device Margins";
			// 
			// spinLeft
			// 
			this.spinLeft.Location = new System.Drawing.Point(8, 44);
			this.spinLeft.Maximum = new System.Decimal(new int[] {
																	 999,
																	 0,
																	 0,
																	 0});
			this.spinLeft.Minimum = new System.Decimal(new int[] {
																	 999,
																	 0,
																	 0,
																	 -2147483648});
			this.spinLeft.Name = "spinLeft";
			this.spinLeft.Size = new System.Drawing.Size(40, 20);
			this.spinLeft.TabIndex = 0;
			this.spinLeft.ValueChanged += new System.EventHandler(this.spinLeft_ValueChanged);
			this.spinLeft.KeyUp += new System.Windows.Forms.KeyEventHandler(this.spinLeft_KeyUp);
			// 
			// spinRight
			// 
			this.spinRight.Location = new System.Drawing.Point(56, 44);
			this.spinRight.Maximum = new System.Decimal(new int[] {
																	  999,
																	  0,
																	  0,
																	  0});
			this.spinRight.Minimum = new System.Decimal(new int[] {
																	  999,
																	  0,
																	  0,
																	  -2147483648});
			this.spinRight.Name = "spinRight";
			this.spinRight.Size = new System.Drawing.Size(40, 20);
			this.spinRight.TabIndex = 0;
			this.spinRight.ValueChanged += new System.EventHandler(this.spinRight_ValueChanged);
			this.spinRight.KeyUp += new System.Windows.Forms.KeyEventHandler(this.spinRight_KeyUp);
			// 
			// spinTop
			// 
			this.spinTop.Location = new System.Drawing.Point(32, 20);
			this.spinTop.Maximum = new System.Decimal(new int[] {
																	999,
																	0,
																	0,
																	0});
			this.spinTop.Minimum = new System.Decimal(new int[] {
																	999,
																	0,
																	0,
																	-2147483648});
			this.spinTop.Name = "spinTop";
			this.spinTop.Size = new System.Drawing.Size(40, 20);
			this.spinTop.TabIndex = 0;
			this.spinTop.ValueChanged += new System.EventHandler(this.spinTop_ValueChanged);
			this.spinTop.KeyUp += new System.Windows.Forms.KeyEventHandler(this.spinTop_KeyUp);
			// 
			// spinBottom
			// 
			this.spinBottom.Location = new System.Drawing.Point(32, 68);
			this.spinBottom.Maximum = new System.Decimal(new int[] {
																	   999,
																	   0,
																	   0,
																	   0});
			this.spinBottom.Minimum = new System.Decimal(new int[] {
																	   999,
																	   0,
																	   0,
																	   -2147483648});
			this.spinBottom.Name = "spinBottom";
			this.spinBottom.Size = new System.Drawing.Size(40, 20);
			this.spinBottom.TabIndex = 0;
			this.spinBottom.ValueChanged += new System.EventHandler(this.spinBottom_ValueChanged);
			this.spinBottom.KeyUp += new System.Windows.Forms.KeyEventHandler(this.spinBottom_KeyUp);
			// 
			// WidgetLayoutDesigner
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(687, 445);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnCancel,
																		  this.btnOK,
																		  this.pnlWidget,
																		  this.grpDeviceMargins,
																		  this.lblCallout,
																		  this.grpCallout,
																		  this.grpAnchor});
			this.Name = "WidgetLayoutDesigner";
			this.Load += new System.EventHandler(this.WidgetLayoutDesigner_Load);
			this.grpAnchor.ResumeLayout(false);
			this.grpCallout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spinCalloutWidth)).EndInit();
			this.grpDeviceMargins.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spinLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinBottom)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
