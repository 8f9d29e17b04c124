/*
 * Hosts a Widget object inside a WinForms UserControl. The control forwards its raw mouse events,
 * size changes and paint calls to the Widget, and relays the Widget's mouse, change and template
 * events back out as its own events, invalidation or resizing. The constructor builds the Widget,
 * then validates a license through LicenseManager; on failure it nulls the Widget and stops, so
 * the handlers below guard against a null Widget and painting shows a red notice instead. While
 * the mouse is inside, optional Save, Copy and Print buttons pop up in the top-right corner, and a
 * half-second timer hides them once the cursor leaves. In design time the context menu offers two
 * designer dialogs, and mouse-down selects the control in the host designer.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Timers;
using System.Windows.Forms;
using System.ComponentModel;

using SolvoTro.IxsaVex.Widgets;
using SolvoTro.GSNet.Widgets;

namespace SolvoTro.IxsaVex.Widgets
{
	/// <summary>
	/// ISupportInitialize lets designer-generated code bracket property setup with
	/// BeginInit/EndInit, which are passed on to the Widget.
	/// </summary>
	public abstract class WinWidgetControlBase : System.Windows.Forms.UserControl, System.ComponentModel.ISupportInitialize
	{

		#region Override UserControl Attributes
		[Browsable(false)][Category("Appearance")]
		public override System.Drawing.Color BackColor
		{
			// Always reports Transparent, and the setter forces Transparent whatever value is
			// passed, so the Widget's own painting supplies the background; this relies on the
			// SupportsTransparentBackColor style set in the constructor.
			get { return Color.Transparent; }
			set { base.BackColor = Color.Transparent; }
		}

		[Browsable(false)][Category("Appearance")][ReadOnly(true)]
		public override System.Drawing.Image BackgroundImage { get { return null; }	}

		[Browsable(false)]
		public override System.Drawing.Color ForeColor { get { return Color.White;	}	}

		[Browsable(false)]
		public override Font Font {	get { return base.Font; }	}

		[Browsable(false)]
		public override Cursor Cursor { get { return base.Cursor;	} }

		[Browsable(false)]
		public override RightToLeft RightToLeft	{	get { return base.RightToLeft;	}	}

		[Browsable(false)]
		public override bool AllowDrop { get { return base.AllowDrop;	} }

		[Browsable(false)]
		public System.Windows.Forms.ControlBindingsCollection DataBindings { get { return base.DataBindings; } }

		[Browsable(false)]
		public System.Windows.Forms.Control Tag { get { return null; }	}

		bool    propInDesignTime = false;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool InDesignTime 
		{
			get { return propInDesignTime; }
			set 
			{
				propInDesignTime = value;
				// Keeps the Widget's AutoInvalidate equal to the design-time flag; when the
				// control is unlicensed only the flag is stored.
				if (propWidget != null) propWidget.AutoInvalidate = propInDesignTime;
			}
		}


		#endregion

		#region Control Static Attributes
		internal bool	propEnableSaveButton = true;
		[Category("Widget")][Browsable(true)][NotifyParentProperty(true)]
		[DefaultValue(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("Specifies whether or not to enable pop up Save Widget to File button.")]
		public bool EnableSaveButton  
		{ 
			get { return propEnableSaveButton; } 
			set { propEnableSaveButton = value; } 
		}

		internal bool	propEnablePrintButton = true;
		[Category("Widget")][Browsable(true)][NotifyParentProperty(true)]
		[DefaultValue(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("Specifies whether or not to enable pop up Print Widget button.")]
		public bool EnablePrintButton 
		{ 
			get { return propEnablePrintButton; } 
			set { propEnablePrintButton = value; } 
		}

		internal bool	propEnableCopyButton = true;
		[Category("Widget")][Browsable(true)][NotifyParentProperty(true)]
		[DefaultValue(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("Specifies whether or not to enable pop up Copy Widget to Clipboard button.")]
		public  bool EnableCopyButton  
		{ 
			get { return propEnableCopyButton; } 
			set { propEnableCopyButton = value; } 
		}

		internal bool	propEnableDesignTimeDragResize = true;
		[Category("Widget")][Browsable(true)][NotifyParentProperty(true)]
		[DefaultValue(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("Allows dragging and resizing the Devices and Annotations in design-time.")]
		public bool EnableDesignTimeDragResize 
		{ 
			get { return propEnableDesignTimeDragResize; } 
			set 
			{
				// An attached designer is updated so its drag box follows the new value; without a
				// designer only the field changes.
				if (controlDesigner != null)
					controlDesigner.enableDragBox = value;
				propEnableDesignTimeDragResize = value; 
			}
		}

		#endregion

		#region Widget Serialization Attributes
		private Widget propWidget = null;
		[Category("Widget")][Browsable(true)][ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Expand to see all of the Graphic Server Widget options")]
		public Widget Widget {	get { return propWidget;	}	}
		#endregion

		#region Widget Behavior Attributes
		internal bool propLockWidgetObjects = false;
		[Category("Widget")][Description("If true this property allows design time click and drag of Widget objects.")]
		[Browsable(true)][DefaultValue(false)]
		public bool LockWidgetObjects 
		{ 
			get { return propLockWidgetObjects; } 
			set 
			{ 
				propLockWidgetObjects = value;
				// Locking is the inverse of selectability: true makes every Widget object
				// unselectable, false makes them selectable again; skipped when there is no
				// Widget.
				if (Widget != null)
					Widget.SetAllObjectsIsSelectable(!value);
			} 
		}

		internal bool propMouseHoverReFire = false;
		[Category("Widget")][Description("Enables all MouseHover events to keep firing when " +
											"in the Widget control.")]
		[Browsable(true)][DefaultValue(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool MouseHoverReFire 
		{
			get { return propMouseHoverReFire; } 
			set { propMouseHoverReFire = value;} 
		}
		#endregion

		#region "Override Control Attributes"
		/// <summary>
		/// Matches the 600 by 400 size set in InitializeComponent, which the initial popup button
		/// coordinates there assume.
		/// </summary>
		protected override Size DefaultSize	{	get { return new Size(600, 400); }	}
		#endregion

		internal bool propToolTipEnabled = false;
		[Browsable(true)][Category("Behavior")][DefaultValue(false)]
		[Description("Enables pop-up tooltips when user hovers over individual widget elements.")]
		public bool ToolTipEnabled 
		{ 
			get { return propToolTipEnabled; } 
			set 
			{
				// Only a real change is forwarded, switching the Widget flag that raises
				// MouseMoveWidgetEventForToolTip, the source of the tooltip text.
				if (propToolTipEnabled != value)
				{
					propToolTipEnabled = value;
					propWidget.enableWidgetEventForToolTip = value;
				}
			} 
		}

		internal int propToolTipDuration = 2000;
		[Browsable(true)][Category("Behavior")]
		[DefaultValue(2000)][Description("The duration, in milliseconds, for displaying the widget tooltip.")]
		public int ToolTipDuration 
		{ 
			get { return propToolTipDuration; } 
			set 
			{
				if (propToolTipDuration != value)
				{
					propToolTipDuration = value; 
					// The clearing timer runs one millisecond longer than the tooltip's
					// AutoPopDelay; with the default 2000 the timer fires after 2001 ms, just
					// after the tooltip's own delay.
					timerToolTipWidget.Interval = value+1;
					toolTipWidget.AutoPopDelay = value;
				}

			} 
		}

		private SolvoTro.IxsaVex.Charting.AlsaBex license = null;
		private MenuItem menuItemLayoutDesigner = null;
		private MenuItem menuItemDeviceSelector = null;
		/// <summary>
		/// Stays null unless a designer assigns itself; every use below checks for null first.
		/// </summary>
		internal WinWidgetDesigner controlDesigner = null;

		internal bool	UsingParentContextMenuOnInit = false;
		internal bool	UsingBaseContextMenuOnInit = false;

		public delegate void WidgetMouseEventHandler(object sender, WidgetMouseEventArgs e);

		private System.Windows.Forms.Button printWidget;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Button copyWidget;
		private System.Windows.Forms.ToolTip toolTipToolBar;
		private System.Windows.Forms.Button saveWidget;
		private System.Timers.Timer timerPopups;
		private System.Windows.Forms.ToolTip toolTipWidget;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Created at field initialisation, before the constructor body, so its Interval can be set
		/// by ToolTipDuration independently of the Tick wiring below.
		/// </summary>
		System.Windows.Forms.Timer timerToolTipWidget = new System.Windows.Forms.Timer();

		public WinWidgetControlBase() 
		{

			propWidget = new Widget();

			InitializeComponent();

			// UserPaint with AllPaintingInWmPaint and DoubleBuffer lets OnPaint draw everything
			// off-screen in one pass, and ResizeRedraw repaints the whole control after each
			// resize.
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.UserPaint, true);

			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);

			try
			{
				// LicenseManager.Validate throws when no valid license is granted; the catch then
				// nulls the Widget and returns before any menu, event or tooltip setup, leaving
				// the control in its unlicensed state.
				license = (SolvoTro.IxsaVex.Charting.AlsaBex)
					System.ComponentModel.LicenseManager.Validate(typeof(GalriRexWidget), this as Control);
			}
			catch
			{
				propWidget = null;
				return;
			}

			// Control has been licensed properly, add events and continue drawing
			if (ContextMenu == null)
				this.ContextMenu = new ContextMenu();

			try
			{
				// Popup is hooked on whatever ContextMenu is present, so a menu assigned earlier
				// is reused, and in design time HandleContextMenu rewrites its items.
				ContextMenu.Popup += new EventHandler(HandleContextMenu);

				menuItemLayoutDesigner = new MenuItem("Layout Designer...", new EventHandler(HandleLayoutDesigner));
				menuItemDeviceSelector = new MenuItem("Device Selector...", new EventHandler(HandleDeviceSelector));


			}
			catch(Exception ex) 
			{
				MessageBox.Show("Exception occurred in constructor GalriRexChart(), ContextMenu.PopUp creation, Message: "+ex.Message.ToString());
			}

			// Each subscription here has a matching removal in Dispose; add or remove them in
			// pairs, or the Widget's event lists keep a reference to this control.
			propWidget.WidgetChangedEvent += new Widget.WidgetChangedEventHandler(InvalidateWidget);
			propWidget.MouseClickWidgetEvent += new Widget.WidgetMouseEventHandler(HandleMouseClickWidgetEvent);
			propWidget.MouseMoveWidgetEvent += new Widget.WidgetMouseEventHandler(HandleMouseMoveWidgetEvent);
			propWidget.MouseHoverWidgetEvent += new Widget.WidgetMouseEventHandler(HandleMouseHoverWidgetEvent);
			propWidget.MouseWheelWidgetEvent += new Widget.WidgetMouseEventHandler(HandleMouseWheelWidgetEvent);
			propWidget.WidgetReadTemplateEvent += new Widget.WidgetReadTemplateEventHandler(HandleReadTemplate);
			propWidget.MouseMoveWidgetEventForToolTip += new Widget.WidgetMouseEventHandler(HandleMouseMoveWidgetEventForToolTip);
			
			// ToolTipDuration still holds its field default here, so the tooltip and timer get
			// 2000 and 2001 ms unless the property is changed later.
			toolTipWidget.AutoPopDelay = ToolTipDuration;
			timerToolTipWidget.Tick += new EventHandler(timerToolTipWidget_Elapsed);
			timerToolTipWidget.Interval = ToolTipDuration+1;
		}

		#region Implementation of ISupportInitialize
		/// <summary>
		/// Forwards to the Widget only; an unlicensed control ignores both calls.
		/// </summary>
		public void BeginInit() 
		{
			if (propWidget != null)
				propWidget.BeginInit();
		}
		

		public void EndInit() 
		{			
			if (propWidget != null)
				propWidget.EndInit();
		}


		#endregion

		internal void InitDefaultSeries() 
		{
			if (propWidget == null) return;
		}

		private void GalriRexWidget_Load(object sender, System.EventArgs e)
		{
			if (propWidget == null) return;

			InitDefaultSeries();
		}

		protected override void OnCreateControl() 
		{
			base.OnCreateControl();
		}

		/// <summary>
		/// Repaints only the rectangle the Widget reports as changed, and ignores senders that are
		/// not Widget instances.
		/// </summary>
		internal void InvalidateWidget(object sender, WidgetChangedEventArgs eventArgs) 
		{
			if (sender is Widget) 
			{
				this.Invalidate(eventArgs.InvalidateRect);					
			}
		}
		
		/// <summary>
		/// After a template is read the control adopts the Widget's size; setting Size raises
		/// Resize, whose handler then finds both sizes already equal. The full Invalidate follows
		/// because a template can change content without changing size.
		/// </summary>
		internal void HandleReadTemplate(object sender, EventArgs eventArgs) 
		{
			if (!Size.Equals(propWidget.Size)) 
			{
				Size = propWidget.Size;
			}
			Invalidate();
		}

		/// <summary>
		/// Re-raises the Widget's event with this control as sender, so subscribers see the control
		/// rather than the inner Widget.
		/// </summary>
		internal void HandleMouseClickWidgetEvent(object sender, WidgetMouseEventArgs eventArgs) 
		{
			if (MouseClickWidgetEvent != null)
				MouseClickWidgetEvent(this, eventArgs);
		}

		internal void HandleMouseMoveWidgetEvent(object sender, WidgetMouseEventArgs eventArgs) 
		{
			if (MouseMoveWidgetEvent != null)
				MouseMoveWidgetEvent(this, eventArgs);
		}

		internal void HandleMouseHoverWidgetEvent(object sender, WidgetMouseEventArgs eventArgs) 
		{
			if (MouseHoverWidgetEvent != null)
				MouseHoverWidgetEvent(this, eventArgs);
		}

		internal void HandleMouseWheelWidgetEvent(object sender, WidgetMouseEventArgs eventArgs) 
		{
			if (MouseWheelWidgetEvent != null)
				MouseWheelWidgetEvent(this, eventArgs);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (propWidget != null)
				{
					// Removing with newly created delegates works because delegate equality
					// compares target and method, so each -= undoes the matching += from the
					// constructor.
					propWidget.WidgetChangedEvent -= new Widget.WidgetChangedEventHandler(InvalidateWidget);
					propWidget.MouseClickWidgetEvent -= new Widget.WidgetMouseEventHandler(HandleMouseClickWidgetEvent);
					propWidget.MouseMoveWidgetEvent -= new Widget.WidgetMouseEventHandler(HandleMouseMoveWidgetEvent);
					propWidget.MouseHoverWidgetEvent -= new Widget.WidgetMouseEventHandler(HandleMouseHoverWidgetEvent);
					propWidget.MouseWheelWidgetEvent -= new Widget.WidgetMouseEventHandler(HandleMouseWheelWidgetEvent);
					propWidget.WidgetReadTemplateEvent -= new Widget.WidgetReadTemplateEventHandler(HandleReadTemplate);
					propWidget.MouseMoveWidgetEventForToolTip -= new Widget.WidgetMouseEventHandler(HandleMouseMoveWidgetEventForToolTip);					

					timerToolTipWidget.Tick -= new EventHandler(timerToolTipWidget_Elapsed);

					// Get rid of events and any unmanaged memory
					try
					{
						// Failure here is reported in a message box instead of escaping from
						// Dispose, so the remaining cleanup still runs.
						ContextMenu.Popup -= new EventHandler(HandleContextMenu);
					}
					catch (Exception ex)
					{
						MessageBox.Show("Exception in SolvoTro Dispose(), Error with ContextMenu.Popup -= new EventHandler(HandleContextMenu), Message: " + ex.Message);
					}

				

				}

				if (components != null) 
				{
					components.Dispose();
				}

				// The license object is released and the field cleared, so a second Dispose call
				// skips it.
				if (license != null)
				{
					license.Dispose();
					license = null;
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer-style setup: the three popup buttons start hidden, and their fixed locations
		/// are replaced in GalriRexWidget_MouseEnter each time they are shown.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SolvoTro.IxsaVex.Widgets.WinWidgetControlBase));
			this.printWidget = new System.Windows.Forms.Button();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.copyWidget = new System.Windows.Forms.Button();
			this.toolTipToolBar = new System.Windows.Forms.ToolTip(this.components);
			this.saveWidget = new System.Windows.Forms.Button();
			this.timerPopups = new System.Timers.Timer();
			this.toolTipWidget = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.timerPopups)).BeginInit();
			this.SuspendLayout();
			// 
			// printWidget
			// 
			this.printWidget.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.printWidget.BackColor = System.Drawing.SystemColors.Control;
			this.printWidget.Image = ((System.Drawing.Bitmap)(resources.GetObject("printWidget.Image")));
			this.printWidget.ImageIndex = 0;
			this.printWidget.ImageList = this.imageList;
			this.printWidget.Location = new System.Drawing.Point(568, 4);
			this.printWidget.Name = "printWidget";
			this.printWidget.Size = new System.Drawing.Size(26, 26);
			this.printWidget.TabIndex = 0;
			this.toolTipToolBar.SetToolTip(this.printWidget, "Print Widget");
			this.printWidget.Visible = false;
			this.printWidget.Click += new System.EventHandler(this.printWidget_Click);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// copyWidget
			// 
			this.copyWidget.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.copyWidget.BackColor = System.Drawing.SystemColors.Control;
			this.copyWidget.Image = ((System.Drawing.Bitmap)(resources.GetObject("copyWidget.Image")));
			this.copyWidget.ImageIndex = 1;
			this.copyWidget.ImageList = this.imageList;
			this.copyWidget.Location = new System.Drawing.Point(542, 4);
			this.copyWidget.Name = "copyWidget";
			this.copyWidget.Size = new System.Drawing.Size(26, 26);
			this.copyWidget.TabIndex = 1;
			this.toolTipToolBar.SetToolTip(this.copyWidget, "Copy Widget to Clipboard");
			this.copyWidget.Visible = false;
			this.copyWidget.Click += new System.EventHandler(this.copyWidget_Click);
			// 
			// saveWidget
			// 
			this.saveWidget.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.saveWidget.BackColor = System.Drawing.SystemColors.Control;
			this.saveWidget.Image = ((System.Drawing.Bitmap)(resources.GetObject("saveWidget.Image")));
			this.saveWidget.ImageIndex = 2;
			this.saveWidget.ImageList = this.imageList;
			this.saveWidget.Location = new System.Drawing.Point(516, 4);
			this.saveWidget.Name = "saveWidget";
			this.saveWidget.Size = new System.Drawing.Size(26, 26);
			this.saveWidget.TabIndex = 2;
			this.toolTipToolBar.SetToolTip(this.saveWidget, "Copy Widget to File");
			this.saveWidget.Visible = false;
			this.saveWidget.Click += new System.EventHandler(this.saveWidget_Click);
			// 
			// timerPopups
			// 
			this.timerPopups.Interval = 500;
			this.timerPopups.SynchronizingObject = this;
			this.timerPopups.Elapsed += new System.Timers.ElapsedEventHandler(this.timerPopups_Elapsed);
			// 
			// WinWidgetControlBase
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.saveWidget,
																		  this.copyWidget,
																		  this.printWidget});
			this.Name = "WinWidgetControlBase";
			this.Size = new System.Drawing.Size(600, 400);
			this.Resize += new System.EventHandler(this.GalriRexWidget_Resize);
			this.Load += new System.EventHandler(this.GalriRexWidget_Load);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GalriRexWidget_MouseUp);
			this.MouseEnter += new System.EventHandler(this.GalriRexWidget_MouseEnter);
			this.MouseHover += new System.EventHandler(this.GalriRexWidget_MouseHover);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GalriRexWidget_MouseMove);
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.GalriRexWidget_MouseWheel);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GalriRexWidget_MouseDown);
			((System.ComponentModel.ISupportInitialize)(this.timerPopups)).EndInit();
			this.ResumeLayout(false);

		}

		#region Creating Mouse Events
		[Category("Widget Events")][Description("Event when mouse is clicked in the Widget control.")]
		[Browsable(true)]
		public event WidgetMouseEventHandler MouseClickWidgetEvent;

		[Category("Widget Events")][Description("Event when mouse is moved in the Widget control.")]
		[Browsable(true)]
		public event WidgetMouseEventHandler MouseMoveWidgetEvent;

		[Category("Widget Events")][Description("Event when mouse hovers in the Widget control.")]
		[Browsable(true)]
		public event WidgetMouseEventHandler MouseHoverWidgetEvent;

		[Category("Widget Events")][Description("Event when mouse wheel is used in the Widget control.")]
		[Browsable(true)]
		public event WidgetMouseEventHandler MouseWheelWidgetEvent;
		#endregion

		/// <summary>
		/// Runs before the menu opens. In design time it replaces all items with the Layout
		/// Designer and Device Selector entries; at run time the menu is left unchanged.
		/// </summary>
		protected void HandleContextMenu(object sender, EventArgs e)
		{
			if (propWidget == null) return;

			if (ContextMenu == null)
				ContextMenu = new ContextMenu();

			if (InDesignTime)
			{
				ContextMenu.MenuItems.Clear();
				ContextMenu.MenuItems.Add(menuItemLayoutDesigner);
				ContextMenu.MenuItems.Add(menuItemDeviceSelector);
			}
		}

		/// <summary>
		/// Clears the current object selection before opening the modal layout dialog; on OK, an
		/// attached designer is asked to mark all properties dirty so it picks up the dialog's
		/// edits.
		/// </summary>
		private void HandleLayoutDesigner(object sender, EventArgs e)
		{
			if (propWidget == null) return;

			Widget.UnselectWidgetObject(true);

			SolvoTro.GSNet.Designer.WidgetLayoutDesigner newLayoutDesigner;
			newLayoutDesigner = new SolvoTro.GSNet.Designer.WidgetLayoutDesigner(this.Widget);

			// Get the form result from the layout designer
			if (newLayoutDesigner.ShowDialog() == DialogResult.OK &&
				controlDesigner != null)
			{
				controlDesigner.MakeAllPropertiesDirty();
			}
		}

		/// <summary>
		/// Same flow as HandleLayoutDesigner, using the device selector dialog.
		/// </summary>
		private void HandleDeviceSelector(object sender, EventArgs e)
		{
			if (propWidget == null) return;

			Widget.UnselectWidgetObject(true);

			SolvoTro.GSNet.Designer.DeviceSelector newDeviceSelector;
			newDeviceSelector = new SolvoTro.GSNet.Designer.DeviceSelector(this.Widget);

			// Get the form result from the device selector
			if (newDeviceSelector.ShowDialog() == DialogResult.OK &&
				controlDesigner != null)
			{
				controlDesigner.MakeAllPropertiesDirty();
			}
		}

		/// <summary>
		/// New text is set only when non-empty and different from what is shown, so moving within
		/// one element does not restart the timer; each change does restart it. Exceptions are
		/// swallowed so a tooltip problem never breaks mouse handling.
		/// </summary>
		protected void HandleMouseMoveWidgetEventForToolTip(object sender, WidgetMouseEventArgs e)
		{
			if (propToolTipEnabled)
			{
				try
				{
					if (e.ToolTipText != String.Empty &&
						toolTipWidget.GetToolTip(this) != e.ToolTipText)
					{
						toolTipWidget.SetToolTip(this, e.ToolTipText);
						StartToolTipWidget();
					}
				}
				catch (Exception) {}
			}
		}

		/// <summary>
		/// Removes every tooltip from toolTipWidget and stops, making the timer one-shot for each
		/// StartToolTipWidget call.
		/// </summary>
		protected void timerToolTipWidget_Elapsed(object sender, EventArgs e)
		{
			toolTipWidget.RemoveAll();
			timerToolTipWidget.Stop();
		}

		/// <summary>
		/// Stopping before starting restarts the countdown, so the full interval is measured from
		/// the latest text change.
		/// </summary>
		private void StartToolTipWidget()
		{
			if (timerToolTipWidget.Enabled)
				timerToolTipWidget.Stop();

			timerToolTipWidget.Start();
		}

		internal void UnselectObjects()
		{
			if (DesignMode)
				Widget.UnselectWidgetObject(false);
		}

		/// <summary>
		/// In design time a click selects this control in the host designer through
		/// ISelectionService before normal mouse-down processing continues.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (DesignMode)
			{
				System.ComponentModel.Design.ISelectionService selService =
					(System.ComponentModel.Design.ISelectionService)this.GetService(typeof(
					System.ComponentModel.Design.ISelectionService));

				System.Collections.ArrayList list = new System.Collections.ArrayList();

				list.Add(this);
				selService.SetSelectedComponents(list);
			}

			base.OnMouseDown (e);
		}


		private void GalriRexWidget_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (propWidget == null) return;

			// Capturing the mouse on press keeps move and up events coming to this control, and so
			// to the Widget, when a drag leaves its bounds; MouseUp releases it.
			Capture = true;
			Widget.ctrlEvent_MouseDown(sender, e);
		}

		private void GalriRexWidget_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (propWidget == null) return;

			Widget.ctrlEvent_MouseMove(sender, e);
		}

		private void GalriRexWidget_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (propWidget == null) return;

			Widget.ctrlEvent_MouseUp(sender, e);
			Capture = false;
		}

		private void GalriRexWidget_MouseHover(object sender, System.EventArgs e)
		{
			if (propWidget == null) return;

			// MouseHover carries no position, so the screen cursor position is converted to client
			// coordinates and wrapped in MouseEventArgs with no button, no clicks and no wheel
			// delta.
			Point pt = MousePosition;			
			pt = PointToClient(pt);
			MouseEventArgs mouseEvent = new MouseEventArgs(MouseButtons.None, 0, pt.X, pt.Y, 0);

			Widget.ctrlEvent_MouseHover(sender, mouseEvent);

			// ResetMouseEventArgs re-arms WinForms hover detection so MouseHover can fire again
			// without the mouse leaving; with neither flag set, hover fires once per entry.
			if (MouseHoverReFire)
			{
				ResetMouseEventArgs();	
				return;
			}

			// Keep event firing for tooltipss even if hover events turned off
			if (ToolTipEnabled)
			{
				ResetMouseEventArgs();	
				return;
			}
		}

		private void GalriRexWidget_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (propWidget == null) return;

			Widget.ctrlEvent_MouseWheel(sender, e);
		}


		private void GalriRexWidget_Resize(object sender, System.EventArgs e)
		{
			if (propWidget == null) return;

			InitDefaultSeries();

			// Copies the control size to the Widget only when the control and the Widget both have
			// non-zero width and height, so a zero-sized control never collapses the Widget.
			Size s = Widget.Size;
			if (this.Size.Width != 0 &&
				this.Size.Height != 0 &&
				s.Width != 0 &&
				s.Height != 0)
			{
				this.Widget.Size = this.Size;
			}
		}	

		private void GalriRexWidget_FontChanged(object sender, System.EventArgs e)
		{		
		}

		private void GalriRexWidget_ForeColorChanged(object sender, System.EventArgs e)
		{		
		}

		private void GalriRexWidget_BackColorChanged(object sender, System.EventArgs e)
		{
		
		}

		private void GalriRexWidget_BackgroundImageChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Licensed controls delegate all drawing to the Widget; otherwise a red notice is drawn at
		/// the top-left. base.OnPaint runs last, so Paint event subscribers draw on top of either.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{

			if (propWidget != null)
			{
				propWidget.Paint(e, true);
			}
			else
			{
				using (Font f = new Font("Arial", 12)) 
				{
					using (SolidBrush b = new SolidBrush(Color.Red)) 
					{
						PointF p = new PointF(0, 0);
						e.Graphics.DrawString("Unlicensed copy of \n" + "GalriRexWidget!", f, b, p);
					}
				}
			}

			base.OnPaint(e);
		}


		/// <summary>
		/// Margin in pixels from the right and top edges for the popup buttons.
		/// </summary>
		private static int popupButtonOffset = 8;

		/// <summary>
		/// Runs on the UI thread because SynchronizingObject is this control. Every 500 ms it
		/// checks whether the cursor is still inside the client area in screen coordinates; once
		/// outside, all three buttons are hidden and polling stops.
		/// </summary>
		private void timerPopups_Elapsed(object sender, ElapsedEventArgs e)
		{
			Point mPos = System.Windows.Forms.Control.MousePosition;

			if (!this.RectangleToScreen(this.ClientRectangle).Contains(mPos))
			{
				this.saveWidget.Visible = false;
				this.printWidget.Visible = false;
				this.copyWidget.Visible = false;
				this.timerPopups.Stop();
			}
		}

		/// <summary>
		/// Lays the enabled buttons out right to left: with a 600-wide client, 26-pixel buttons and
		/// the 8-pixel offset, Save goes at x 566, Copy at 540 and Print at 514, all at y 8; a
		/// disabled button leaves no gap. The timer starts only if something was shown.
		/// </summary>
		private void GalriRexWidget_MouseEnter(object sender, System.EventArgs e)
		{
			bool ShowingSomething = false;

			int popupButtonLeft = ClientRectangle.Width - saveWidget.Width - popupButtonOffset;
			int popupButtonTop = popupButtonOffset;

			if (this.EnableSaveButton)
			{
				this.saveWidget.Location = new System.Drawing.Point(popupButtonLeft, popupButtonTop);
				this.saveWidget.BringToFront();
				this.saveWidget.Visible = true;

				ShowingSomething = true;
				popupButtonLeft -= saveWidget.Width;
			}

			if (this.EnableCopyButton)
			{
				this.copyWidget.Location = new System.Drawing.Point(popupButtonLeft, popupButtonTop);
				this.copyWidget.BringToFront();
				this.copyWidget.Visible = true;

				ShowingSomething = true;
				popupButtonLeft -= saveWidget.Width;
			}


			if (this.EnablePrintButton)
			{
				this.printWidget.Location = new System.Drawing.Point(popupButtonLeft, popupButtonTop);
				this.printWidget.BringToFront();
				this.printWidget.Visible = true;

				ShowingSomething = true;
			}

			if (ShowingSomething)
			{
				this.timerPopups.Start();
			}



		}




		/// <summary>
		/// The cursor is saved and restored around the whole operation; exceptions from the dialog
		/// or printing are swallowed, so a failed print ends without a message.
		/// </summary>
		private void printWidget_Click(object sender, System.EventArgs e)
		{
            // Disable cursor
            Cursor saveCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            
            try
			{
				using (PrintDocument doc = new PrintDocument())
				{
					doc.PrintPage += new PrintPageEventHandler(PrintPageEventHandler);
					using (PrintDialog printDlg = new PrintDialog())
					{
						printDlg.Document = doc;
						DialogResult result = printDlg.ShowDialog();
						if (DialogResult.OK == result)
						{
							// Call Print method to start print document, 
							// should get a call to PrintPage
							doc.Print();
						}
					}
				}
			}
			catch (Exception)
			{
			}

            // Restore cursor
            Cursor.Current = saveCursor;
		}





		//this is the PrintPageEventHandler
		protected void PrintPageEventHandler(Object obj, PrintPageEventArgs ev)
		{
            // The Widget renders itself into the page graphics, and the job is always a single
            // page.
            this.Widget.PrintWidget(ev);

			//No additional ev pages
			ev.HasMorePages = false;
			
		}



		/// <summary>
		/// Exports the Widget as BMP into a memory stream, loads that into a Bitmap and puts it on
		/// the clipboard with copy set to true, so the image stays available after the application
		/// exits. Errors are swallowed.
		/// </summary>
		private void copyWidget_Click(object sender, System.EventArgs e)
		{
			// Disable cursor
			Cursor saveCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				using (Graphics g = this.CreateGraphics())
				{
					System.IO.Stream WidgetImageStream = new System.IO.MemoryStream();
					this.Widget.Export(g, WidgetImageStream, ImageFormat.Bmp);
                
					DataObject dataObj = new DataObject();

					using ( Bitmap clipboardImage = new Bitmap(WidgetImageStream) )
					{
						dataObj.SetData(DataFormats.Bitmap, true, clipboardImage);
						Clipboard.SetDataObject(dataObj, true);
					}

             
				}
			}
			catch (Exception)
			{
			}

			// Restore cursor
			Cursor.Current = saveCursor;
		}




		/// <summary>
		/// The wait cursor appears only after the user confirms a file name. The format comes from
		/// the extension, compared in upper case: "chart.png" gives Png, while an extension with no
		/// matching case, or none at all, keeps the JPEG default.
		/// </summary>
		private void saveWidget_Click(object sender, System.EventArgs e)
		{
			Cursor saveCursor = Cursor.Current;

			try
			{
				using (Graphics g = this.CreateGraphics())
				{
					using (SaveFileDialog saveFileDialog1 = new SaveFileDialog())
					{

						// WMF is not offered here but is still handled by the switch below when
						// typed under All Files.
						saveFileDialog1.Filter = "Bitmap Files (*.bmp)|*.bmp|JPEG (*.jpg *.jpeg)|*.jpg;*.jpeg|GIF (*.gif)|*.gif|TIFF (*.tif *.tiff)|*.tif;*.tiff|PNG (*.png)|*.png|EMF (*.emf)|*.emf|All Files (*.*)|*.*";  
						saveFileDialog1.RestoreDirectory = true;

						saveFileDialog1.OverwritePrompt = true;
						if(saveFileDialog1.ShowDialog() == DialogResult.OK)
						{
							// Disable cursor
							Cursor.Current = Cursors.WaitCursor;

							string saveExtension = System.IO.Path.GetExtension(saveFileDialog1.FileName);
							ImageFormat saveFormat = ImageFormat.Jpeg;

							switch (saveExtension.ToUpper())
							{
								case ".JPG":
								case ".JPEG":
									saveFormat = ImageFormat.Jpeg;
									break;
								case ".PNG":
									saveFormat = ImageFormat.Png;
									break;
								case ".GIF":
									saveFormat = ImageFormat.Gif;
									break;
								case ".BMP":
									saveFormat = ImageFormat.Bmp;
									break;
								case ".EMF":
									saveFormat = ImageFormat.Emf;
									break;
								case ".TIF":
								case ".TIFF":
									saveFormat = ImageFormat.Tiff;
									break;
								case ".WMF":
									saveFormat = ImageFormat.Wmf;
									break;
								default:
									break;
							}

							this.Widget.Export(g, saveFileDialog1.FileName, saveFormat);
						}
					}
				}
			}
			catch (Exception)
			{
			}
        
			// Restore cursor
			Cursor.Current = saveCursor;
		}


	}

}
