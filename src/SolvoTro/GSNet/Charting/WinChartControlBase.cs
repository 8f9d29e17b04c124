/*
 * Hosts a Chart object inside a Windows Forms user control. It passes the control's mouse, resize
 * and paint work to the chart, repaints when the chart reports a change, and re-raises the chart's
 * chart and marker mouse events to its own subscribers with the control as sender. A license check
 * in the constructor decides whether the chart exists at all; with no chart, painting shows a
 * warning text and nearly every handler returns at once. In design time the context menu offers
 * designer dialogs; at run time its content follows Chart.RunTimeProperties.ContextMenuItems.
 * Entering the control shows popup save, copy and print buttons that a polling timer hides again,
 * and a second timer clears marker tooltips after ToolTipDuration.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Data;
using System.Timers;
using System.Resources;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using Microsoft.Win32;
using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.GSNet.Designer;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.IxsaVex.Designer;


namespace SolvoTro.GSNet.Charting
{	
	/// <summary>
	/// Derived types get all chart wiring from this base; BeginInit and EndInit from
	/// ISupportInitialize are passed on to the chart, so designer-generated batch setup reaches it.
	/// </summary>
	public abstract class WinChartControlBase : UserControl , ISupportInitialize
	{
		
		#region Member variables
		
		/// <summary>
		/// Owns the image list and both ToolTip objects created in InitializeComponent; disposing
		/// it in Dispose releases them together.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button printChart;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Button copyChart;
		private System.Windows.Forms.ToolTip toolTipToolBar;
		private System.Windows.Forms.Button saveChart;

		/// <summary>
		/// A System.Timers.Timer whose SynchronizingObject is this control, so Elapsed runs on the
		/// UI thread and may touch the buttons; it polls every 500 ms while the popup buttons are
		/// visible.
		/// </summary>
		private System.Timers.Timer timerPopups;
		/// <summary>
		/// Gap in pixels from the client area's right and top edges to the first popup button. With
		/// a client width of 600 and a 26-pixel button, the first button sits at x = 600 - 26 - 8 =
		/// 566, y = 8.
		/// </summary>
		private static int popupButtonOffset = 8;

		private System.Windows.Forms.ToolTip toolTipMarker;

		#region Members for new Layout

		/// <summary>
		/// Backing fields for the properties below. They are internal, so code elsewhere in the
		/// assembly can set them directly, but that skips the setters' side effects such as
		/// updating the chart or the designer.
		/// </summary>
		internal bool propEnableSaveButton = true;
		internal bool propEnablePrintButton = true;
		internal bool propEnableCopyButton = true;
		internal bool propEnableDesignTimeDragResize = true;
		internal bool propAutoSizeChartObjects = false;
		internal bool propLockChartObjects = false;
		internal bool propMouseHoverReFire = false;
		internal System.Windows.Forms.ContextMenu propAltContextMenu = null;

		internal bool propToolTipEnabled = false;
		/// <summary>
		/// Milliseconds; the constructor copies this into toolTipMarker.AutoPopDelay and sets the
		/// tooltip timer interval to one more, 2001 for the default.
		/// </summary>
		internal int propToolTipDuration = 2000;

		#endregion

		/// <summary>
		/// Holds the result of LicenseManager.Validate; it stays null when validation throws, and
		/// Dispose releases it.
		/// </summary>
		private AlsaBex license = null;
		/// <summary>
		/// Null exactly when the license check failed; every handler and property that can run on
		/// an unlicensed control must test it first.
		/// </summary>
		private Chart theChart = null;
		private bool inDesignTime = false;
		/// <summary>
		/// Set only by InitDefaultSeries after it builds a new default chart; Load uses it with
		/// inDesignTime to decide whether to offer the wizard.
		/// </summary>
		private bool firstTimeChartCreation = false;
		/// <summary>
		/// Null at run time and whenever no designer has attached; each use tests it first.
		/// </summary>
		internal WinChartDesigner controlDesigner = null;

		/// <summary>
		/// Created in the constructor only after the license check passes; HandleContextMenu adds
		/// these same instances to the menu again on each popup.
		/// </summary>
		private System.Windows.Forms.MenuItem menuItemPropertyWindow = null;
		private System.Windows.Forms.MenuItem menuItemPropertyPages = null;
		private System.Windows.Forms.MenuItem menuItemLayoutDesigner = null;
		private System.Windows.Forms.MenuItem menuItemChartDesigner = null;
		private System.Windows.Forms.MenuItem menuItemStyleDesigner = null;
		private System.Windows.Forms.MenuItem menuItemTemplateSelector = null;
		private System.Windows.Forms.MenuItem menuItemWizard = null;
		

		internal bool UsingParentContextMenuOnInit = false;
		internal bool UsingBaseContextMenuOnInit = false;

		/// <summary>
		/// Created at field initialisation, so it exists even when the license fails, but its Tick
		/// handler and interval are set only in the licensed part of the constructor.
		/// </summary>
		private System.Windows.Forms.Timer timerToolTipMarker = new System.Windows.Forms.Timer();
		#endregion

		#region Layout design properties

		// Design time properties

		[Browsable(false)]
		[Category("Appearance")]
		public override System.Drawing.Color BackColor
		{
			// The getter always reports Transparent and the setter ignores its value, because the
			// chart paints the whole surface. The base accepts Transparent only because the
			// constructor sets ControlStyles.SupportsTransparentBackColor.
			get { return System.Drawing.Color.Transparent; }
			set	{ base.BackColor = System.Drawing.Color.Transparent; }
		}

		/// <summary>
		/// These overrides and hiding members carry Browsable(false) so the Properties window does
		/// not show inherited appearance members; most simply pass values through to the base.
		/// </summary>
		[Browsable(false)]
		public override Image BackgroundImage
		{
			get {return base.BackgroundImage; }
			set {base.BackgroundImage = value; }
		}

		[Browsable(false)]
		public override System.Drawing.Color ForeColor
		{
			// Only the getter is overridden, so assignments still reach the base ForeColor, but
			// reading always returns White.
			get { return System.Drawing.Color.White; }
		}

		[Browsable(false)]
		public override System.Drawing.Font Font
		{
			get {return base.Font; }
			set {base.Font = value; }
		}

		[Browsable(false)]
		public override System.Windows.Forms.Cursor Cursor
		{
			// Only the getter is overridden, so setting Cursor still goes to the base setter.
			get { return base.Cursor; }			
		}

		[Browsable(false)]
		public override System.Windows.Forms.RightToLeft RightToLeft
		{
			get { return base.RightToLeft; }
			set {base.RightToLeft = value; }			
		}

		[Browsable(false)]
		public override System.Boolean AllowDrop
		{
			get { return base.AllowDrop; }			
		}

		[Browsable(false)]
		public System.Windows.Forms.ImeMode ImeMode
		{
			get { return base.ImeMode; }
			set {base.ImeMode = value; }			
		}

		[Browsable(false)]
		public System.Windows.Forms.ControlBindingsCollection DataBindings
		{
			get { return base.DataBindings; }			
		}

		[Browsable(false)]
		public new System.Windows.Forms.Control Tag
		{
			// Hides Control.Tag with a different type and always returns null; code that holds the
			// control typed as Control still reaches the base Tag.
			get { return null; } 
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool InDesignTime
		{
			// Hidden from serialization so the value is not written into generated form code; it
			// is set from outside at design time.
			get { return inDesignTime; }
			set 
			{
				inDesignTime = value;
				// Design time turns on the chart's AutoInvalidate and run time turns it off;
				// nothing is changed on the chart when it is null.
				if (theChart != null)
					Chart.AutoInvalidate = inDesignTime;
			}            
		}

		// property
		[Browsable(true)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Chart")]
		[Description("Specifies whether or not to enable pop up Save Chart to File button.")]
		[DefaultValue(true)]
		public bool EnableSaveButton
		{
			get { return propEnableSaveButton; }
			set { propEnableSaveButton = value; }
		}

		// property
		[Browsable(true)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Chart")]
		[Description("Specifies whether or not to enable pop up Copy Chart to Clipboard button.")]
		[DefaultValue(true)]
		public bool EnableCopyButton
		{
			get { return propEnableCopyButton; }
			set { propEnableCopyButton = value; }
		}

		// property
		[Browsable(true)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Chart")]
		[Description("Specifies whether or not to enable pop up Print Chart button.")]
		[DefaultValue(true)]
		public bool EnablePrintButton
		{
			get { return propEnablePrintButton; }
			set { propEnablePrintButton = value; }
		}

		// property
		[Browsable(true)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Chart")]
		[Description("Allows dragging and resizing the Grid, Title, Legend and Annotations in design-time.")]
		[DefaultValue(true)]
		public bool EnableDesignTimeDragResize
		{
			get { return propEnableDesignTimeDragResize; }
			set 
			{ 
				// Pushes the value to the attached designer at once, so drag boxes change without
				// waiting for the designer to read the property.
				if (controlDesigner != null)
					controlDesigner.enableDragBox = value;

				propEnableDesignTimeDragResize = value; 
			}
		}

		// property
		[Editor(typeof(PropDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]	
		[Browsable(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Chart")]
		[Description("Expand to see all of the Fabrikam Chart options")]
		public Chart Chart
		{
			get 
			{
				// Returns null on an unlicensed control. The Content serialization setting makes
				// the designer write out the chart's own properties, since there is no setter to
				// assign to.
				return (theChart); 
			}
		}

		[Category("Chart")]
		[Description("Set to false to turn off auto resizing of internal chart objects.")]
		[DefaultValue(false)]
		[Browsable(false)]
		public bool AutoSizeChartObjects
		{
			get { return propAutoSizeChartObjects; }
			set
			{ 
				propAutoSizeChartObjects = value;
				// Dereferences theChart without a null test, so this setter needs a licensed
				// control. When true, GalriRexChart_Resize also calls
				// ResizeAndRepositionChartObjects.
				theChart.disableAnchoring = value;
			}
		}

		[Category("Chart")]
		[Description("If true this property disables design-time and run-time click and drag of chart objects.")]
		[DefaultValue(false)]
		[Browsable(true)]
		public bool LockChartObjects
		{
			get { return propLockChartObjects; }
			set 
			{
				propLockChartObjects = value; 
				if (Chart != null)
				{
					// Unselects first so that no object stays selected after it becomes
					// unselectable. Only the annotations present now are changed; annotations
					// added later keep their own IsSelectable value.
					Chart.UnselectChartObject(true);

					Chart.Grid.IsSelectable = !value;
					Chart.Legend.IsSelectable = !value;
					Chart.ChartTitle.IsSelectable = !value;
					foreach (Annotation annotation  in Chart.AnnotationList)
					{
						annotation.IsSelectable = !value;
					}
				}
			}
		}

		[Category("Chart")]
		[Description("Enables all MouseHover events to keep firing as long as the mouse hovers over the chart control.")]
		[DefaultValue(false)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public bool MouseHoverReFire
		{
			get { return propMouseHoverReFire; }
			// Read by GalriRexChart_MouseHover to decide whether to call ResetMouseEventArgs so
			// that hover fires again.
			set { propMouseHoverReFire = value; }
		}
		
		[Category("Behavior")]
		[Description("Set to own Context Menu and enable using Chart.RunTimeProperties.ContextMenuItems")]
		[Browsable(true)]
		public ContextMenu AlternateContextMenu
		{
			get { return propAltContextMenu; }
			// Used only when RunTimeProperties.ContextMenuItems is AlternateContextMenu, in
			// OnCreateControl and HandleContextMenu.
			set { propAltContextMenu = value; }
		}

		protected override Size DefaultSize
		{
			// Matches the 600 by 400 size set in InitializeComponent.
			get { return new System.Drawing.Size(600,400); }
		}
		#endregion

		#region Tooltip properties
		[Browsable(true)]
		[Category("Behavior")]
		[Description("Enables pop-up tooltips when user hovers over chart markers.")]
		[DefaultValue(false)]
		public bool ToolTipEnabled
		{
			get { return propToolTipEnabled; }
			set 
			{
				// Acts only on a change of value. It writes theChart without a null test, so it
				// needs a licensed control; HandleMouseMoveMarkerEventForToolTip also checks the
				// backing field.
				if (propToolTipEnabled != value)
				{
					propToolTipEnabled = value;
					theChart.enableChartEventForToolTip = value;							
				}
			}
		}

		[Browsable(true)]
		[Category("Behavior")]
		[Description("The duration, in milliseconds, for displaying the chart marker tooltip.")]
		[DefaultValue(2000)]
		public int ToolTipDuration
		{
			get { return propToolTipDuration; }
			set 
			{
				if (propToolTipDuration != value)
				{
					propToolTipDuration = value;
					// The timer fires 1 ms after the tooltip's own AutoPopDelay, for example at
					// 2001 ms for 2000. A Forms timer interval must be at least 1, so the value
					// must be 0 or more.
					timerToolTipMarker.Interval = value + 1;
					toolTipMarker.AutoPopDelay = value;
				}
			}
		}
		#endregion

		#region EventHandler delegates

		/// <summary>
		/// Each public event uses explicit add and remove into a private multicast field. The
		/// matching Handle method raises it when the chart raises its own event, with the control
		/// as sender.
		/// </summary>
		public delegate void ChartMouseEventHandler(object sender, ChartMouseEventArgs e);
		private ChartMouseEventHandler MouseClickChartEventHandler;
		private ChartMouseEventHandler MouseMoveChartEventHandler;
		private ChartMouseEventHandler MouseHoverChartEventHandler;
		private ChartMouseEventHandler MouseWheelChartEventHandler;

		[Browsable(true)]
		[Category("Chart Events")]
		[Description("Event when mouse is clicked in the chart control.")]
		public event ChartMouseEventHandler MouseClickChartEvent
		{
			add { MouseClickChartEventHandler += value; }
			remove { MouseClickChartEventHandler -= value; }
		}
	
		[Browsable(true)]
		[Category("Chart Events")]
		[Description("Event when mouse is moved in the chart control.")]

		public event ChartMouseEventHandler MouseMoveChartEvent
		{
			add { MouseMoveChartEventHandler += value; }
			remove { MouseMoveChartEventHandler -= value; }
		}

		[Browsable(true)]
		[Category("Chart Events")]
		[Description("Event when mouse hovers in the chart control.")]
		public event ChartMouseEventHandler MouseHoverChartEvent
		{
			add { MouseHoverChartEventHandler += value; }
			remove { MouseHoverChartEventHandler -= value; }
		}
	
		[Browsable(true)]
		[Category("Chart Events")]
		[Description("Event when mouse wheel is used in the chart control.")]
		public event ChartMouseEventHandler MouseWheelChartEvent
		{
			add { MouseWheelChartEventHandler += value; }
			remove { MouseWheelChartEventHandler -= value; }
		}


		public delegate void ChartMarkerEventHandler(object sender, MarkerMouseEventArgs e);
		private ChartMarkerEventHandler MouseClickMarkerEventHandler;
		private ChartMarkerEventHandler MouseMoveMarkerEventHandler;
		private ChartMarkerEventHandler MouseHoverMarkerEventHandler;
		private ChartMarkerEventHandler MouseWheelMarkerEventHandler;

		[Browsable(true)]
		[Category("Chart Events")]
		[Description("Event when mouse is clicked on a marker.")]
		public event ChartMarkerEventHandler MouseClickMarkerEvent
		{
			add {MouseClickMarkerEventHandler += value;}
			remove {MouseClickMarkerEventHandler -= value;}
		}

		[Browsable(true)]
		[Category("Chart Events")]
		[Description("Event when mouse is moved on a marker.")]
		public event ChartMarkerEventHandler MouseMoveMarkerEvent
		{
			add { MouseMoveMarkerEventHandler += value; }
			remove { MouseMoveMarkerEventHandler -= value; }
		}

		[Browsable(true)]
		[Category("Chart Events")]
		[Description("Event when mouse hovers on a marker.")]
		public event ChartMarkerEventHandler MouseHoverMarkerEvent
		{
			add { MouseHoverMarkerEventHandler += value; }
			remove { MouseHoverMarkerEventHandler -= value; }
		}

		[Browsable(true)]
		[Category("Chart Events")]
		[Description("Event when mouse wheel is thumbed on a marker.")]
		public event ChartMarkerEventHandler MouseWheelMarkerEvent
		{
			add { MouseWheelMarkerEventHandler += value; }
			remove { MouseWheelMarkerEventHandler -= value; }
		}

		#endregion
		
		#region ContextMenuHandler
		
		/// <summary>
		/// Hooked to the Popup event, so the items are rebuilt every time the menu opens. In design
		/// time the menu holds the five designer entries and never the property window or pages
		/// entries.
		/// </summary>
		protected void HandleContextMenu(object sender, System.EventArgs e)
		{
			if (theChart == null)
				return;

			if (this.ContextMenu == null)
			{
				this.ContextMenu = new ContextMenu();
			}
	
			if (inDesignTime)
			{
				this.ContextMenu.MenuItems.Clear();
				this.ContextMenu.MenuItems.Add(menuItemWizard);
				this.ContextMenu.MenuItems.Add(menuItemChartDesigner);
				this.ContextMenu.MenuItems.Add(menuItemLayoutDesigner);
				this.ContextMenu.MenuItems.Add(menuItemStyleDesigner);
				this.ContextMenu.MenuItems.Add(menuItemTemplateSelector);
			}
			else
			{
				// In the AlternateContextMenu and EnableFormContextMenu modes the menu belongs to
				// the caller or to the form, so clearing it here would delete their own items.
				if ((theChart.RunTimeProperties.ContextMenuItems != ContextMenuItem.AlternateContextMenu) && 
					(theChart.RunTimeProperties.ContextMenuItems != ContextMenuItem.EnableFormContextMenu))
					this.ContextMenu.MenuItems.Clear();

				switch (theChart.RunTimeProperties.ContextMenuItems)
				{
					case ContextMenuItem.Both:
						this.ContextMenu.MenuItems.Add(menuItemPropertyWindow);
						this.ContextMenu.MenuItems.Add(menuItemPropertyPages);
						break;

					case ContextMenuItem.PropertyPages:
						this.ContextMenu.MenuItems.Add(menuItemPropertyPages);
						break;

					case ContextMenuItem.PropertyWindow:
						this.ContextMenu.MenuItems.Add(menuItemPropertyWindow);
						break;

					case ContextMenuItem.AlternateContextMenu:
						this.ContextMenu = AlternateContextMenu; 
						break;

					case ContextMenuItem.EnableFormContextMenu:
						// FindForm returns null when the control is not on a Form, so this mode
						// needs the control to be hosted on one.
						this.ContextMenu = this.FindForm().ContextMenu;
						break;

					// Leaves the menu empty, since it was cleared above.
					case ContextMenuItem.None:										
						break;
				}
			}
		}

		/// <summary>
		/// All designer dialog handlers follow one pattern: unselect any chart object, show the
		/// dialog modally against the chart, and on OK call MakeAllPropertiesDirty when a designer
		/// is attached. Cancel leaves the designer untouched.
		/// </summary>
		private void HandleLayoutDesigner(object sender, System.EventArgs e)
		{
			if (theChart == null)
				return;

			this.Chart.UnselectChartObject(true);

			ChartLayoutDesigner designer = new ChartLayoutDesigner(this.Chart);
			if (System.Windows.Forms.DialogResult.OK == designer.ShowDialog())
			{
				if (controlDesigner != null)
					controlDesigner.MakeAllPropertiesDirty();
			}

		}

		private void HandleTemplateSelector(object sender, System.EventArgs e)
		{
			if (theChart == null)
				return;

			this.Chart.UnselectChartObject(true);

			ChartTemplateSelector designer = new ChartTemplateSelector(this.Chart);
			if (System.Windows.Forms.DialogResult.OK == designer.ShowDialog())
			{
				if (controlDesigner != null)
					controlDesigner.MakeAllPropertiesDirty();
			}

		}

		private void HandleWizard(object sender, System.EventArgs e)
		{
			if (theChart == null)
				return;

			this.Chart.UnselectChartObject(true);
			
			// Every exception from creating or showing the wizard is swallowed, including a
			// missing file; the branches testing the file name do nothing, so the result is just
			// that no wizard appears.
			try
			{
				GSNetWizard designer = new GSNetWizard(this.Chart);

				if (System.Windows.Forms.DialogResult.OK == designer.ShowDialog())
				{
					if (controlDesigner != null)
						controlDesigner.MakeAllPropertiesDirty();
				}
			}
			catch (System.IO.FileNotFoundException exep)
			{
				//ignore wizard exceptions - just don't load wizard
				if (exep.FileName.Substring(0, "GSNetWizard".Length).ToUpper() == "GSNetWizard".ToUpper())
				{
				}
				else if (exep.FileName.Substring(0, "VBChartWizard".Length).ToUpper() == "VBChartWizard".ToUpper())
				{
				}
			}
			catch (System.Exception)
			{
				//ignore - could be wizard license prob.	
			}
		}

		private void HandleStyleDesigner(object sender, System.EventArgs e)
		{
			if (theChart == null)
				return;

			this.Chart.UnselectChartObject(true);

			ChartStyleDesigner designer = new ChartStyleDesigner(this.Chart);
			if (System.Windows.Forms.DialogResult.OK == designer.ShowDialog())
			{
					if (controlDesigner != null)
						controlDesigner.MakeAllPropertiesDirty();
			}

		}

		private void HandleChartDesigner(object sender, System.EventArgs e)
		{
			if (theChart == null)
				return;

			this.Chart.UnselectChartObject(true);

			ChartStartupDesigner designer = new ChartStartupDesigner(this.Chart);
			if (System.Windows.Forms.DialogResult.OK == designer.ShowDialog())
			{
				if (controlDesigner != null)
					controlDesigner.MakeAllPropertiesDirty();
			}

		}

		private void HandleChartProperties(object sender, System.EventArgs e)
		{
			if (theChart == null)
				return;

			// The window is given this control; the property sheet below is given only the
			// design-time flag.
			this.Chart.DisplayChartPropertyWindow(this);
		}
	
		private void HandleChartPropertySheet(object sender, System.EventArgs e)
		{
			if (theChart == null)
				return;

			this.Chart.DisplayChartPropertySheet(inDesignTime);
		}
		#endregion


		#region OnPaint

		/// <summary>
		/// Does nothing outside DesignMode. DesignMode comes from the component site and may differ
		/// from inDesignTime, which is set from outside.
		/// </summary>
		internal void UnselectObjects()
		{
			if ( this.DesignMode)
			{
				Chart.UnselectChartObject(true);
				return;
			}
		}

		/// <summary>
		/// In the designer, a click first makes this control the selected component, then the base
		/// raises MouseDown, which reaches GalriRexChart_MouseDown.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (base.DesignMode)
			{
				ISelectionService isvc = (ISelectionService)GetService(typeof(ISelectionService));
				System.Collections.ArrayList comps = new System.Collections.ArrayList();
				comps.Add(this);
				isvc.SetSelectedComponents(comps);

			}

			base.OnMouseDown(e);
		}

		private void GalriRexChart_MouseDown(object sender, MouseEventArgs e)
		{
			if (theChart == null)
				return;

			
			// Capture keeps MouseMove and MouseUp arriving here while the pointer is dragged
			// outside the control; GalriRexChart_MouseUp releases it after the chart has handled
			// the release.
			this.Capture = true;
			theChart.ctrlEvent_MouseDown(sender, e);
		}

		private void GalriRexChart_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (theChart == null)
				return;

			theChart.ctrlEvent_MouseMove(sender, e);
		}

		private void GalriRexChart_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (theChart == null)
				return;

			theChart.ctrlEvent_MouseUp(sender, e);
			this.Capture = false;
		}

		private void GalriRexChart_MouseHover(object sender, System.EventArgs e)
		{
			if (theChart == null)
				return;

			// MouseHover carries no coordinates, so the screen pointer position is converted to
			// client coordinates and wrapped in MouseEventArgs with no button and zero clicks.
			System.Drawing.Point point = Control.MousePosition;		
			point = this.PointToClient(point);

			MouseEventArgs me = new MouseEventArgs(MouseButtons.None, 0, point.X, point.Y, 0);

			theChart.ctrlEvent_MouseHover(sender, me);

			// ResetMouseEventArgs lets MouseHover fire again without the pointer leaving. It is
			// called when re-fire is on and either chart hover event is enabled, or when tooltips
			// are enabled; otherwise hover fires only once per entry.
			if (MouseHoverReFire)
			{
				if ((theChart.ChartEventsToEnable.EnableMarkerMouseHoverEvent) || (theChart.ChartEventsToEnable.EnableChartMouseHoverEvent))
				{
					ResetMouseEventArgs();
					return;
				}
			}

			if (ToolTipEnabled)
			{
				ResetMouseEventArgs();
			}
		}

		private void GalriRexChart_MouseWheel(object sender,	MouseEventArgs e)
		{
			if (theChart == null)
				return;

			theChart.ctrlEvent_MouseWheel(sender, e);
		}

		private void GalriRexChart_Resize(object sender, System.EventArgs e)
		{
			if (theChart == null)
				return;

			// Resize can come before Load, including from the Size set in InitializeComponent, so
			// the default series may be built here first.
			InitDefaultSeries();

			//v3.2 aut-fit in grid so grid shows 
			if (theChart.Size.Width == -1)
			{
				if (theChart.Size.Height == -1)
				{
					theChart.BestFitControlsInChart(this.Size);
				}
			}

			// The old size is captured before the chart is resized so that
			// ResizeAndRepositionChartObjects gets both sizes.
			Size oldSize = this.Chart.Size;

			// A zero control width or height, or a zero old chart size, skips the update. For
			// example, a control resized to 0 by 400 leaves the chart at its previous size.
			if (base.Size.Width != 0)		// bugfix 7/9 97
				if (base.Size.Height != 0)
					if ((0 != oldSize.Width) && (0 != oldSize.Height))
						Chart.Size = base.Size;


			if (AutoSizeChartObjects)
			{
				if (base.Size.Width != 0)		// if the control has been positioned
					if (base.Size.Height != 0)		// off the visible screen don't set the chart object size
						if ((0 != oldSize.Width) && (0 != oldSize.Height))
							Chart.ResizeAndRepositionChartObjects(oldSize, Chart.Size);
			}
		}

		private void GalriRexChart_FontChanged(object sender, System.EventArgs e)
		{
		}
		
		private void GalriRexChart_ForeColorChanged(object sender, System.EventArgs e)
		{
		}

		private void GalriRexChart_BackColorChanged(object sender, System.EventArgs e)
		{
		}

		private void GalriRexChart_BackgroundImageChanged(object sender, System.EventArgs e)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (theChart != null)
			{
				// A licensed control draws only through the chart; base.OnPaint afterwards raises
				// the Paint event, so user handlers draw on top of it.
				Chart.Paint(e, true);
			}
			else
			{
				// Unlicensed path: red 12-point Arial text at the top-left corner. The font and
				// brush are disposed after each paint.
				using (Font drawFont = new Font("Arial", 12))
				{
					using (SolidBrush drawBrush = new SolidBrush(Color.Red))
					{
						PointF drawPoint = new PointF(0.0F, 0.0F);
						e.Graphics.DrawString("Unlicensed copy of \nGalriRexChart!", drawFont, drawBrush, drawPoint);
					}
				}
			}
			
			base.OnPaint(e);
		}

		#endregion

		#region Constructor/Destructor

		/// <summary>
		/// The chart is created before InitializeComponent because setting Size there raises
		/// Resize, and GalriRexChart_Resize reads theChart. If the license check below fails,
		/// theChart is set back to null and the constructor returns early. The menu items, the
		/// context menu, the chart event links and the tooltip timer setup are then never done, so
		/// every handler must first test theChart for null.
		/// </summary>
		public WinChartControlBase()
		{
			theChart = new Chart();

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Register the component for SizeChangedHandling
			SetStyle(ControlStyles.ResizeRedraw, true);


			// Register for double buffered drawing
			SetStyle(ControlStyles.DoubleBuffer, true);			// Draw to off screen bitmap - then transfer to display 
			SetStyle(ControlStyles.AllPaintingInWmPaint, true); // Tell Windows we do painting in OnPaint so don't erase bkgrnd on WM_PAINT
			SetStyle(ControlStyles.UserPaint, true);			// Tell Windows to not paint for us
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);	// Allow a transparent back color


			// Check for valid license and display unlicensed message if necessary
			try
			{
				// LicenseManager.Validate throws when no valid license is granted, and any
				// exception here is treated as unlicensed.
				license = (AlsaBex)System.ComponentModel.LicenseManager.Validate(typeof(GalriRexChart), this);
			}
			catch
			{
				theChart = null;
				return;
			}

			//Set up Context Menu items and events.
			menuItemChartDesigner = new System.Windows.Forms.MenuItem("Chart Designer...", new EventHandler(HandleChartDesigner));
			menuItemLayoutDesigner = new System.Windows.Forms.MenuItem("Layout Designer...", new EventHandler(HandleLayoutDesigner));
			menuItemStyleDesigner = new System.Windows.Forms.MenuItem("Style Designer...", new EventHandler(HandleStyleDesigner));
			menuItemTemplateSelector = new System.Windows.Forms.MenuItem("Chart Template Selector...", new EventHandler(HandleTemplateSelector));
			menuItemPropertyWindow = new System.Windows.Forms.MenuItem("Chart Property Window...", new EventHandler(HandleChartProperties));
			menuItemPropertyPages = new System.Windows.Forms.MenuItem("Chart Property Pages...", new EventHandler(HandleChartPropertySheet));
			menuItemWizard = new System.Windows.Forms.MenuItem("Chart Wizard...", new EventHandler(this.HandleWizard));
			
			// A new control normally has no menu, so one is created to hook Popup. The handler is
			// attached only to this instance; a menu assigned later by OnCreateControl or
			// HandleContextMenu does not get it.
			if (this.ContextMenu == null)
			{
				this.ContextMenu = new ContextMenu();
			}

			try
			{
				this.ContextMenu.Popup += new EventHandler(HandleContextMenu);
			}
			catch (System.Exception ex)
			{
				MessageBox.Show("Exception occurred in constructor GalriRexChart(), ContextMenu.PopUp creation, Message: " + ex.Message.ToString());
			}
		
			// register events

			// internal events

			theChart.ChartChangedEvent += new Chart.ChartChangedEventHandler(InvalidateChart);

			// Each chart event is relayed to the matching public event. Dispose removes each one
			// with a new delegate of the same target and method, which delegate equality treats as
			// the same handler.
			theChart.MouseClickChartEvent += new Chart.ChartMouseEventHandler(HandleMouseClickChartEvent);
			theChart.MouseMoveChartEvent += new Chart.ChartMouseEventHandler(HandleMouseMoveChartEvent);
			theChart.MouseHoverChartEvent += new Chart.ChartMouseEventHandler(HandleMouseHoverChartEvent);
			theChart.MouseWheelChartEvent += new Chart.ChartMouseEventHandler(HandleMouseWheelChartEvent);

			theChart.MouseClickMarkerEvent += new Chart.ChartMarkerEventHandler(HandleMouseClickMarkerEvent);
			theChart.MouseMoveMarkerEvent += new Chart.ChartMarkerEventHandler(HandleMouseMoveMarkerEvent);
			theChart.MouseHoverMarkerEvent += new Chart.ChartMarkerEventHandler(HandleMouseHoverMarkerEvent);
			theChart.MouseWheelMarkerEvent += new Chart.ChartMarkerEventHandler(HandleMouseWheelMarkerEvent);

			theChart.ChartReadTemplateEvent += new Chart.ChartReadTemplateEventHandler(HandleReadTemplate);
		
			// For version 3.2 -- tooltip
			theChart.MouseMoveMarkerEventForToolTip += new Chart.ChartMarkerEventHandler(HandleMouseMoveMarkerEventForToolTip);

			// Uses the field default of 2000 ms, since no property can have been set yet.
			toolTipMarker.AutoPopDelay = ToolTipDuration;

			timerToolTipMarker.Tick += new EventHandler(this.timerToolTipMarker_Elapsed);
			timerToolTipMarker.Interval = ToolTipDuration + 1;
		}
		#endregion

		#region ISupportInitialize

		// Support for ISupportInitialize
		public void BeginInit()
		{
			// An unlicensed control ignores both calls.
			if (theChart != null)
				theChart.BeginInit();
		}

		public void EndInit()
		{
			if (theChart != null)
				theChart.EndInit();
		}
		#endregion

		#region default chart series creation

		/// <summary>
		/// The default chart is built only while the chart's Size is exactly (-1, -1); a size such
		/// as (-1, 300) skips it. It is called from both Resize and Load, and that size test is the
		/// only guard against building twice.
		/// </summary>
		internal void InitDefaultSeries()
		{
			if (theChart == null)
				return;

			if (theChart.Size.Width == -1)
			{
				if (theChart.Size.Height == -1)
				{
					theChart.AddSeries();
					theChart.AddSeries();

					// Series indexes 0 and 1 are the two series just added.
					theChart.GetSeriesDrawing(0).SeriesName = "Series 1";
					theChart.GetSeriesDrawing(1).SeriesName = "Series 2";

					theChart.Legend.Border.BorderType = BorderType.Simple;
					theChart.Grid.Anchor = GSAnchorStyles.BottomLeftTopRight;
					theChart.Legend.Anchor = GSAnchorStyles.BottomTopRight;
					theChart.ChartTitle.Anchor = GSAnchorStyles.LeftTopRight;
					theChart.ChartTitle.TextFormat.HorizontalAlignment = StringAlignment.Center;
					theChart.ChartTitle.TextFormat.VerticalAlignment = StringAlignment.Center;

					theChart.Grid.AxisY.MajorTickCount = 5;
					theChart.Grid.AxisY.LabelFormatMask = "#0.";

					theChart.Grid.AxisX.majorTickInterval = 1.0;

					theChart.Grid.Axis3DX.majorTickInterval = 1.0;
					theChart.Grid.Axis3DY.MajorTickCount = 5;
					theChart.Grid.Axis3DY.LabelFormatMask = "#0.";

					//Color Default v3.1
					theChart.Grid.Cage.Outline.Color = Color.FromArgb(228, 228, 228);
					theChart.Grid.Cage.WallBottom.InteriorBackground.Color = Color.White;
					theChart.Grid.Cage.WallBottom.InteriorBackground.Transparency = 0;
					theChart.Grid.Cage.WallBottom.ExteriorBackground.Color = Color.LightGray;
					theChart.Grid.Cage.WallBottom.ExteriorBackground.Transparency = 65;

					theChart.Grid.Cage.WallBack.InteriorBackground.Color = Color.White;
					theChart.Grid.Cage.WallBack.InteriorBackground.Transparency = 0;
					theChart.Grid.Cage.WallBack.ExteriorBackground.Color = Color.LightGray;
					theChart.Grid.Cage.WallBack.ExteriorBackground.Transparency = 65;

					theChart.Grid.Cage.WallRight.InteriorBackground.Color = Color.White;
					theChart.Grid.Cage.WallRight.InteriorBackground.Transparency = 0;
					theChart.Grid.Cage.WallRight.ExteriorBackground.Color = Color.LightGray;
					theChart.Grid.Cage.WallRight.ExteriorBackground.Transparency = 65;

					theChart.Grid.Cage.WallFront.InteriorBackground.Color = Color.White;
					theChart.Grid.Cage.WallFront.InteriorBackground.Transparency = 0;
					theChart.Grid.Cage.WallFront.ExteriorBackground.Color = Color.LightGray;
					theChart.Grid.Cage.WallFront.ExteriorBackground.Transparency = 65;

					theChart.Grid.Cage.WallLeft.InteriorBackground.Color = Color.White;
					theChart.Grid.Cage.WallLeft.InteriorBackground.Transparency = 0;
					theChart.Grid.Cage.WallLeft.ExteriorBackground.Color = Color.LightGray;
					theChart.Grid.Cage.WallLeft.ExteriorBackground.Transparency = 65;

					theChart.Grid.Cage.WallTop.InteriorBackground.Color = Color.White;
					theChart.Grid.Cage.WallTop.InteriorBackground.Transparency = 0;
					theChart.Grid.Cage.WallTop.ExteriorBackground.Color = Color.LightGray;
					theChart.Grid.Cage.WallTop.ExteriorBackground.Transparency = 65;
			
					//Readjust the customDataSeries data
					theChart.ReconcileDataAndRecalc();

					// Read by GalriRexChart_Load to decide whether to offer the wizard after a new
					// control is dropped.
					firstTimeChartCreation = true;
				}
			}
		}

		#endregion

		#region control event handlings
		/// <summary>
		/// Order matters: default series first, then custom data copied into those series, then
		/// best fit, and in design time for a newly built chart the wizard last.
		/// </summary>
		private void GalriRexChart_Load(object sender, EventArgs e)
		{
			if (theChart == null)
				return;

			// create default series if new chart

			InitDefaultSeries();

			// if programmted in, this will draw custom data series

			LoadCustomDataSeries();

			//v3.2 aut-fit in grid so grid shows 
			//doing this because setting xml attributes.
			if (theChart.Size.Width == -1)
			{
				if (theChart.Size.Height == -1)
				{
					theChart.BestFitControlsInChart(this.Size);
				}
			}
			
			//v3.2 add in wizard when you drag and drop 
			if ((inDesignTime) && (firstTimeChartCreation))
			{
				// The key is opened under Registry.CurrentUser. A missing key leaves autoRun true,
				// and a missing or unparsable AutoRun value throws into the empty catch, which
				// also leaves it true. A value of "False" turns the wizard off.
				Microsoft.Win32.RegistryKey hkcu, hklm;
				hkcu = Registry.CurrentUser;
				bool autoRun = true;

				try
				{
					hklm = hkcu.OpenSubKey(GlobalConstants.RegistryHKLMProductName + "ChartWizard\\");
					if (hklm != null)
					{
						string val = hklm.GetValue("AutoRun").ToString();
						autoRun = ( bool.Parse(val.ToLower()));
					}
				}
				catch
				{
				}

				try
				{
					if (autoRun)
					{
						// Any exception from the wizard is swallowed, as in HandleWizard, so a
						// missing or failing wizard never stops Load.
						using (GSNetWizard wizard = new GSNetWizard(this.Chart))
						{
							wizard.DefaultLoad = true;
							wizard.ShowDialog();
						}
					}
				}
				catch	(System.IO.FileNotFoundException exep)
				{
					//ignore wizard exceptions - just don't load wizard
					if (exep.FileName.Substring(0, "GSNetWizard".Length).ToUpper() == "GSNetWizard".ToUpper())
					{
					}
					else if (exep.FileName.Substring(0, "VBChartWizard".Length).ToUpper() == "VBChartWizard".ToUpper())
					{
					}
				}
				catch (System.Exception)
				{
					//just ignore the wizard - could be license prob.
					//no warning here - the developer already paid.
				}
			}

		}

		/// <summary>
		/// Swaps in the alternate or form menu once the control is created, before the base raises
		/// its own handling. FindForm returns null off a Form, so EnableFormContextMenu needs a
		/// hosting Form.
		/// </summary>
		protected override void OnCreateControl()
		{
			if (theChart != null)
			{
				switch (theChart.RunTimeProperties.ContextMenuItems)
				{
					case ContextMenuItem.AlternateContextMenu:
						this.ContextMenu = AlternateContextMenu;
						break;

					case ContextMenuItem.EnableFormContextMenu:
						this.ContextMenu = this.FindForm().ContextMenu;
						break;
				}
			}

			base.OnCreateControl();
		}
		#endregion

		// Load custom (user-defined) data series			
		private void LoadCustomDataSeries()
		{
			// Copies custom data list i into the Y values of series i, point by point. The series
			// list must have at least as many entries as the custom data list. For example, two
			// lists of three values fill Y[0..2] of series 0 and series 1.
			if (theChart.CustomDataList.Count > 0)
			{
				for(int i = 0; i < theChart.CustomDataList.Count; i++)
				{
					CustomData customData = (CustomData) theChart.CustomDataList[i];
				
					// Called only from Load after the null test on theChart, so the chart exists
					// here.
					for (int j = 0; j < customData.Count; j++)
					{
						((SeriesDrawing)theChart.SeriesDrawingList[i]).GetSeries().SetValue(SeriesComponent.Y, j, customData.GetCustomData(j));
					}
				}	
			}

			// Generate Custom X-Data Series
			theChart.AssignCustomXLabels();										
			
			// Make sure all data is recalculated - yet only one copy (important for large data arrays)
			theChart.ReconcileDataAndRecalc();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WinChartControlBase));
			this.components = new System.ComponentModel.Container();

			this.printChart = new System.Windows.Forms.Button();
			this.imageList = new System.Windows.Forms.ImageList(components);
			this.copyChart = new System.Windows.Forms.Button();
			this.toolTipToolBar = new System.Windows.Forms.ToolTip(components);

			this.saveChart = new System.Windows.Forms.Button();

			this.timerPopups = new System.Timers.Timer();

			this.toolTipMarker = new System.Windows.Forms.ToolTip(components);

			((System.ComponentModel.ISupportInitialize)(this.timerPopups)).BeginInit();

			this.SuspendLayout();

			this.printChart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));

			this.printChart.BackColor = System.Drawing.SystemColors.Control;
			this.printChart.Image = ((System.Drawing.Image)(resources.GetObject("printChart.Image")));
			this.printChart.ImageIndex = 0;
			this.printChart.ImageList = this.imageList;

			this.printChart.Location = new System.Drawing.Point(568, 4);

			this.printChart.Name = "printChart";
			this.printChart.Size = new System.Drawing.Size(26, 26);

			this.printChart.TabIndex = 0;
			this.toolTipToolBar.SetToolTip(this.printChart, "Print Chart");
			this.printChart.Visible = false;

			this.printChart.Click += new EventHandler(this.printChart_Click);
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);

			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;

			this.copyChart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));

			this.copyChart.BackColor = System.Drawing.SystemColors.Control;
			this.copyChart.Image = ((System.Drawing.Image)(resources.GetObject("copyChart.Image")));
			this.copyChart.ImageIndex = 1;
			this.copyChart.ImageList = this.imageList;

			this.copyChart.Location = new System.Drawing.Point(542, 4);

			this.copyChart.Name = "copyChart";
			this.copyChart.Size = new System.Drawing.Size(26, 26);

			this.copyChart.TabIndex = 1;
			this.toolTipToolBar.SetToolTip(this.copyChart, "Copy Chart to Clipboard");
			this.copyChart.Visible = false;

			this.copyChart.Click += new EventHandler(this.copyChart_Click);
			this.saveChart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));

			this.saveChart.BackColor = System.Drawing.SystemColors.Control;
			this.saveChart.Image = ((System.Drawing.Image)(resources.GetObject("saveChart.Image")));
			this.saveChart.ImageIndex = 2;
			this.saveChart.ImageList = this.imageList;

			this.saveChart.Location = new System.Drawing.Point(516, 4);

			this.saveChart.Name = "saveChart";
			this.saveChart.Size = new System.Drawing.Size(26, 26);

			this.saveChart.TabIndex = 2;
			this.toolTipToolBar.SetToolTip(this.saveChart, "Copy Chart to File");
			this.saveChart.Visible = false;

			this.saveChart.Click += new EventHandler(this.saveChart_Click);
			this.timerPopups.Interval = 500;
			this.timerPopups.SynchronizingObject = this;		// to call methods on main thread
			this.timerPopups.Elapsed += new ElapsedEventHandler(this.timerPopups_Elapsed);
			
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.saveChart,
					this.copyChart,
					this.printChart
				});

			this.Name = "WinChartControlBase";
			this.Size = new System.Drawing.Size(600, 400);

			this.Resize += new System.EventHandler(this.GalriRexChart_Resize);
			this.Load += new System.EventHandler(this.GalriRexChart_Load);

			this.MouseUp += new System.Windows.Forms.MouseEventHandler(GalriRexChart_MouseUp);
			this.MouseEnter += new EventHandler(GalriRexChart_MouseEnter);
			this.MouseHover += new System.EventHandler(GalriRexChart_MouseHover);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(GalriRexChart_MouseMove);
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(GalriRexChart_MouseWheel);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(GalriRexChart_MouseDown);

			((System.ComponentModel.ISupportInitialize)(this.timerPopups)).EndInit();

			this.ResumeLayout(false);
		}
		#endregion

		#region Chart Change event handlings

		/// <summary>
		/// Repaints only the rectangle the chart reports, and only when the sender is a Chart.
		/// </summary>
		internal void InvalidateChart(object sender, ChartChangedEventArgs eventArgs)
		{
			if (sender is Chart)
			{
				this.Invalidate(eventArgs.InvalidateRect);
			}
		}

		/// <summary>
		/// A template can change the chart's size, so the control is resized to match; that raises
		/// Resize, which copies the same size back to the chart. A full repaint follows.
		/// </summary>
		internal void HandleReadTemplate(object sender, System.EventArgs eventArgs)
		{
			if (!(base.Size.Equals(theChart.Size)))
			{
				base.Size = theChart.Size;
			}

			base.Invalidate();
		}

		#endregion

		#region User-defined event handlings (vector up or x10)

		/// <summary>
		/// Each relay replaces the sender with this control, so subscribers see the control rather
		/// than the inner chart. Nothing happens when no one has subscribed.
		/// </summary>
		internal void HandleMouseClickChartEvent(object sender, ChartMouseEventArgs eventArgs)
		{
			if (MouseClickChartEventHandler != null)
			{
				MouseClickChartEventHandler(this, eventArgs);
			}
		}

		internal void HandleMouseMoveChartEvent(object sender, ChartMouseEventArgs eventArgs)
		{
			if (MouseMoveChartEventHandler != null)
			{
				MouseMoveChartEventHandler(this, eventArgs);
			}
		}

		internal void HandleMouseHoverChartEvent(object sender, ChartMouseEventArgs eventArgs)
		{
			if (MouseHoverChartEventHandler != null)
			{
				MouseHoverChartEventHandler(this, eventArgs);
			}
		}

		internal void HandleMouseWheelChartEvent(object sender, ChartMouseEventArgs eventArgs)
		{
			if (MouseWheelChartEventHandler != null)
			{
				MouseWheelChartEventHandler(this, eventArgs);
			}
		}
		
		internal void HandleMouseClickMarkerEvent(object sender, MarkerMouseEventArgs eventArgs)
		{
			if (MouseClickMarkerEventHandler != null)
			{
				MouseClickMarkerEventHandler(this, eventArgs);
			}
		}

		internal void HandleMouseMoveMarkerEvent(object sender, MarkerMouseEventArgs eventArgs)
		{
			if (MouseMoveMarkerEventHandler != null)
			{
				MouseMoveMarkerEventHandler(this, eventArgs);
			}
		}

		internal void HandleMouseHoverMarkerEvent(object sender, MarkerMouseEventArgs eventArgs)
		{
			if (MouseHoverMarkerEventHandler != null)
			{
				MouseHoverMarkerEventHandler(this, eventArgs);
			}
		}

		internal void HandleMouseWheelMarkerEvent(object sender, MarkerMouseEventArgs eventArgs)
		{
			if (MouseWheelMarkerEventHandler != null)
			{
				MouseWheelMarkerEventHandler(this, eventArgs);
			}
		}
		#endregion

		#region SimpleToolTip

		/// <summary>
		/// The tooltip is set, and its timer restarted, only when the text is non-empty and differs
		/// from the one shown. Moving within the same marker therefore does not extend its display.
		/// Any exception is swallowed.
		/// </summary>
		protected void HandleMouseMoveMarkerEventForToolTip(object sender, MarkerMouseEventArgs e)
		{
			if (propToolTipEnabled)
			{
				try
				{
					if (e.ToolTipText != String.Empty)
					{
						if (toolTipMarker.GetToolTip(this) != e.ToolTipText)
						{
							toolTipMarker.SetToolTip(this, e.ToolTipText);
							StartToolTipMarker();
						}
					}
				}
				catch (System.Exception)
				{
				}
			}
		}

		/// <summary>
		/// Stops itself, so each Start gives a single tick that clears all tooltips.
		/// </summary>
		protected void timerToolTipMarker_Elapsed(object sender, System.EventArgs e)
		{
			toolTipMarker.RemoveAll();
			timerToolTipMarker.Stop();
		}

		/// <summary>
		/// Stopping first restarts the countdown. For example, reaching a new marker 1500 ms into a
		/// 2001 ms interval gives a full 2001 ms again.
		/// </summary>
		private void StartToolTipMarker()
		{
			if (timerToolTipMarker.Enabled)
				timerToolTipMarker.Stop();

			timerToolTipMarker.Start();
		}
	
		#endregion


		#region Dispose

		// Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			// The chart subscriptions exist only when the license passed, so they are removed only
			// when theChart is non-null. The components container and the license are released in
			// either case.
			if(disposing)
			{
				if (theChart != null)
				{
					theChart.ChartChangedEvent -= new Chart.ChartChangedEventHandler(InvalidateChart);

					theChart.MouseClickChartEvent -= new Chart.ChartMouseEventHandler(HandleMouseClickChartEvent);
					theChart.MouseMoveChartEvent -= new Chart.ChartMouseEventHandler(HandleMouseMoveChartEvent);
					theChart.MouseHoverChartEvent -= new Chart.ChartMouseEventHandler(HandleMouseHoverChartEvent);
					theChart.MouseWheelChartEvent -= new Chart.ChartMouseEventHandler(HandleMouseWheelChartEvent);

					theChart.MouseClickMarkerEvent -= new Chart.ChartMarkerEventHandler(HandleMouseClickMarkerEvent);
					theChart.MouseMoveMarkerEvent -= new Chart.ChartMarkerEventHandler(HandleMouseMoveMarkerEvent);
					theChart.MouseHoverMarkerEvent -= new Chart.ChartMarkerEventHandler(HandleMouseHoverMarkerEvent);
					theChart.MouseWheelMarkerEvent -= new Chart.ChartMarkerEventHandler(HandleMouseWheelMarkerEvent);

					theChart.ChartReadTemplateEvent -= new Chart.ChartReadTemplateEventHandler(HandleReadTemplate);

					// For version 3.2 -- tooltip
					theChart.MouseMoveMarkerEventForToolTip -= new Chart.ChartMarkerEventHandler(HandleMouseMoveMarkerEventForToolTip);

					timerToolTipMarker.Tick -= new EventHandler(this.timerToolTipMarker_Elapsed);
				
					try
					{
						// In the alternate and form menu modes, ContextMenu is no longer the menu
						// whose Popup was hooked, so no removal is tried there.
						if ((theChart.RunTimeProperties.ContextMenuItems != ContextMenuItem.AlternateContextMenu) && 
							(theChart.RunTimeProperties.ContextMenuItems != ContextMenuItem.EnableFormContextMenu))
							this.ContextMenu.Popup  -= new EventHandler(HandleContextMenu);
					}
					catch (System.Exception ex)
					{
						MessageBox.Show("Exception in Fabrikam Dispose(), Error with ContextMenu.Popup -= new EventHandler(HandleContextMenu), Message: " + ex.Message);
					}
				}

				if(components != null)
				{
					components.Dispose();
				}

				if (license != null)
				{
					license.Dispose();
					// Cleared after disposing so a second Dispose call does not release it again.
					license = null;
				}
				
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Print Chart

		/// <summary>
		/// The chart renders onto the one page; HasMorePages false ends the job after it.
		/// </summary>
		protected void PrintPageEventHandler(Object obj, PrintPageEventArgs ev)
		{
			Chart.PrintChart(ev);
			ev.HasMorePages = false;
		}

		/// <summary>
		/// Shows the wait cursor while the print dialog is set up and printing runs. Every
		/// exception, including a cancelled print, is swallowed, and the cursor is restored
		/// afterwards.
		/// </summary>
		private void printChart_Click(object sender, System.EventArgs e)
		{
			Cursor cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				using (PrintDocument docToPrint = new PrintDocument())
				{

					docToPrint.PrintPage += new PrintPageEventHandler(PrintPageEventHandler);

					using (PrintDialog printDialog = new PrintDialog())
					{
						printDialog.Document = docToPrint;

						DialogResult result = printDialog.ShowDialog();

						// If the result is OK then print the document.
						if (result == DialogResult.OK)
						{
							docToPrint.Print();
						}
					}
				}

			}
			catch (System.Exception)
			{
				// Don't warn - the user may have already canceled the print operation
			}	
			
			Cursor.Current = cursor;

		}
		#endregion

		#region Copy Chart

		private void copyChart_Click(object sender, System.EventArgs e)
		{
			Cursor cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				// The chart is exported as BMP into a memory stream and loaded back as a Bitmap.
				// Passing true to SetDataObject copies the data onto the clipboard, so it stays
				// there after the Bitmap is disposed and after the application exits.
				using (Graphics graphics = CreateGraphics())
				{
					System.IO.Stream stream = new MemoryStream();
					Chart.Export(graphics, stream, ImageFormat.Bmp);

					//now the bitmap can be copied to clipboard

					DataObject dataObject = new DataObject();

					using (Bitmap bitmap = new Bitmap(stream))
					{
						dataObject.SetData(DataFormats.Bitmap, true, bitmap);
						Clipboard.SetDataObject(dataObject, true);
					}
				}
			}
			catch (System.Exception)
				{
					// Don't warn - the might not know about clearly
				}

				Cursor.Current = cursor;
			}

		#endregion

		#region Part 4 - Save Chart to File

		/// <summary>
		/// The image format comes from the chosen file's extension, case-insensitively; an unknown
		/// extension or none at all falls back to JPEG. For example, "a.PNG" gives PNG and "a.dat"
		/// gives JPEG. WMF is mapped although the filter does not offer it.
		/// </summary>
		private void saveChart_Click(object sender, System.EventArgs e)
		{
			Cursor cursor = Cursor.Current;

			try
			{
				using (Graphics graphics = CreateGraphics())
				{
					using (SaveFileDialog saveFileDialog = new SaveFileDialog())
					{
						saveFileDialog.Filter =
									"Bitmap Files (*.bmp)|*.bmp|" +
									"JPEG (*.jpg *.jpeg)|*.jpg;*.jpeg|" +
									"GIF (*.gif)|*.gif|" +
									"TIFF (*.tif *.tiff)|*.tif;*.tiff|" +
									"PNG (*.png)|*.png|" +
									"EMF (*.emf)|*.emf|" +
									"All Files (*.*)|*.*";

						saveFileDialog.RestoreDirectory = true;
						saveFileDialog.OverwritePrompt = true;

						if (saveFileDialog.ShowDialog() == DialogResult.OK)
						{
							// The wait cursor appears only after the user confirms a file; the
							// cursor saved on entry is restored after the try block.
							Cursor.Current = Cursors.WaitCursor;

							// get format from extension

							string extension = Path.GetExtension(saveFileDialog.FileName);
							ImageFormat imageFormat = ImageFormat.Jpeg;

							if (extension != null)
							{

								switch (extension.ToUpper())
								{

									case ".JPEG":
									case ".JPG":
										imageFormat = ImageFormat.Jpeg;
										break;

									case ".PNG":
										imageFormat = ImageFormat.Png;
										break;

									case ".GIF":
										imageFormat = ImageFormat.Gif;
										break;

									case ".BMP":
										imageFormat = ImageFormat.Bmp;
										break;

									case ".EMF":
										imageFormat = ImageFormat.Emf;
										break;

									case ".TIFF":
									case ".TIF":
										imageFormat = ImageFormat.Tiff;
										break;

									case ".WMF":
										imageFormat = ImageFormat.Wmf;
										break;
								}
							}

							Chart.Export(graphics, saveFileDialog.FileName, imageFormat);
						}
					}
				}
			}
			catch (System.Exception)
			{
				// Don't warn - the might not know about clearly
			}

			Cursor.Current = cursor;
		}
		#endregion
		

		#region Layout buttons in paint for print/copy/save

		/// <summary>
		/// Enabled buttons are placed right to left from the top-right corner, 26 pixels apart.
		/// With a width of 600: save at 566, copy at 540, print at 514. When save is off, copy
		/// takes 566. The hide timer starts only if some button was shown.
		/// </summary>
		private void GalriRexChart_MouseEnter(object sender, EventArgs e)
		{
			bool buttonSet = false;

			int posX = ClientRectangle.Width - saveChart.Width - popupButtonOffset;
			int posY = popupButtonOffset;

			if (EnableSaveButton)
			{
				saveChart.Location = new System.Drawing.Point(posX, posY);
				saveChart.BringToFront();
				saveChart.Visible = true;
				buttonSet = true;
				posX -= saveChart.Width;
    		}

			if (EnableCopyButton)
			{
				copyChart.Location = new System.Drawing.Point(posX, posY);
				copyChart.BringToFront();
				copyChart.Visible = true;
				buttonSet = true;
				posX -= saveChart.Width;
			}

			if (EnablePrintButton)
			{
				printChart.Location = new System.Drawing.Point(posX, posY);
				printChart.BringToFront();
				printChart.Visible = true;
				buttonSet = true;
			}

			if (buttonSet == true)
				timerPopups.Start();
		}

		/// <summary>
		/// Runs every 500 ms. While the screen pointer stays inside the client rectangle, including
		/// over the buttons, nothing changes; once it is outside, all three buttons are hidden and
		/// polling stops until the next MouseEnter.
		/// </summary>
		private void timerPopups_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			Point point = Control.MousePosition;

			if (!RectangleToScreen(ClientRectangle).Contains(point))
			{
				saveChart.Visible = false;
				printChart.Visible = false;
				copyChart.Visible = false;

				timerPopups.Stop();
			}
		}
		#endregion

	}
}
