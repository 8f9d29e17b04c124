using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using SolvoTro.GSNet.Widgets;
using SolvoTro.GSNet.Charting;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.IxsaVex.Widgets;

namespace SolvoTro.GSNet.Designer
{
	/// <summary>
	/// Designer form that previews a widget and lets the user edit a copy of it.
	/// </summary>
	public partial class WidgetPreviewDesigner : BaseWidgetDesigner
    {
        protected System.Windows.Forms.Panel pnlWidget;
        protected System.Windows.Forms.Button btnCancel;
        protected System.Windows.Forms.Button btnOK;

        protected Size minFormSize;
        
        /// <summary>
        /// This stays null when Load returns early for a null Widget. In that case no event
        /// handlers are attached either.
        /// </summary>
        protected GalriRexWidget	designWidget = null;      // widget object to process design changes to

		protected SolvoTro.IxsaVex.Charting.VisualChartObject		selectedItem;        // holds the selected chart object

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		//-----------------------------------------------------------------------------

		/// <summary>
		/// Initializes a new instance of the WidgetPreviewDesigner class.
		/// </summary>
		public WidgetPreviewDesigner() : this((SolvoTro.GSNet.Widgets.Widget)null)
		{
		}

		public WidgetPreviewDesigner(SolvoTro.GSNet.Widgets.Widget w) : base(w)
		{
			InitializeComponent();
		}

		//-----------------------------------------------------------------------------

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//-----------------------------------------------------------------------------

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlWidget = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pnlWidget
			// 
			this.pnlWidget.Location = new System.Drawing.Point(8, 8);
			this.pnlWidget.Name = "pnlWidget";
			this.pnlWidget.Size = new System.Drawing.Size(560, 429);
			this.pnlWidget.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnCancel.Location = new System.Drawing.Point(577, 40);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(104, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnOK.Location = new System.Drawing.Point(577, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(104, 23);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// WidgetPreviewDesigner
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(687, 445);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnCancel,
																		  this.btnOK,
																		  this.pnlWidget});
			this.Name = "WidgetPreviewDesigner";
			this.Load += new System.EventHandler(this.WidgetPreviewDesigner_Load);
			this.ResumeLayout(false);
		}
		#endregion

		//-----------------------------------------------------------------------------

		/// <summary>
		/// Loads settings needed by the designer from the original widget to the designer widget.
		/// </summary>
		protected virtual void LoadSettings()
		{
			MemoryStream memStream = new MemoryStream();
			
			// create temporary empty streams to store original widget text object settings.
			Widget.WriteAllWidgetProperties(memStream);

			// load the widget properties stream into the design specific widget object
			memStream = new MemoryStream(memStream.GetBuffer());
			// Both streams share one buffer. The new stream starts at position 0, so the read
			// begins at the first byte written. designWidget must already exist, which means Load
			// has to create it before calling this method.
			designWidget.Widget.ReadAllWidgetProperties(memStream);

			// Close temporary memory stream attached to temporary widget
			memStream.Close();
		}

		//-----------------------------------------------------------------------------

		/// <summary>
		/// Saves the settings from the designer widget back to the original widget.
		/// </summary>
		protected virtual void SaveSettings()
		{
			// clear the existing annotations however leave the text settings alone (we will overwrite using text load method).
			Widget.AnnotationList.Clear();
			// The original's annotation and device lists are emptied before the read. After it,
			// they hold only what the design widget wrote.
			Widget.DeviceList.Clear();

			//----------------------------------------------------------

			MemoryStream memStream = new MemoryStream();

			designWidget.Widget.WriteAllWidgetProperties(memStream);

			// Same rewind as in LoadSettings: the writer leaves the stream's position at the end,
			// so the read runs from a fresh stream over the same buffer.
			memStream = new MemoryStream(memStream.GetBuffer());

			// Load the properties from the widget's text settings holding stream
			Widget.ReadAllWidgetProperties(memStream);
		}

		//-----------------------------------------------------------------------------

		/// <summary>
		/// Restore the original value of any immutable properties that were not saved to the widget.
		/// </summary>
		protected virtual void RestoreImmutableProperties()
		{
		}

		//-----------------------------------------------------------------------------

		/// <summary>
		/// event handler to process the widget mouse click event.  Used to reposition
		/// the callout end point after the callout line has been made visible.
		/// </summary>
		protected virtual void Widget_WidgetMouseClick(Object sender, WidgetMouseEventArgs e)
		{
			// If the user has not yet selected and item, just exit this method.
			if (selectedItem == null)
			{
				return;
			}

			if ((selectedItem.GetType() != typeof(WidgetAnnotation)) ||
				(selectedItem.GetType() != typeof(Annotation)))
			{
				Annotation designAnnotation = null;


				// The type checks are exact, so subclasses of Annotation are not matched. A
				// selected device leaves designAnnotation null and the click is ignored.
				if (selectedItem.GetType() == typeof(Annotation))
				{
					designAnnotation = selectedItem as Annotation;
				}
				else if (selectedItem.GetType() == typeof(WidgetAnnotation))
				{
					designAnnotation = selectedItem as WidgetAnnotation;
				}

				// Processing to move the annotation callout end point in response to
				// the user right-clicking a new location on the widget after the user has
				// clicked the Callout checkbox to enable its display.
				if ((designAnnotation != null) && 
					(e.MouseButtons == System.Windows.Forms.MouseButtons.Right) &&
					(e.ButtonState == SolvoTro.IxsaVex.Charting.ButtonState.Down) &&
					(designAnnotation.CalloutOn == true))
				{
					// The point is stored in widget coordinates, and the design widget is
					// repainted to show the moved callout.
					designAnnotation.CalloutPointX = e.WidgetPoint.X;
					designAnnotation.CalloutPointY = e.WidgetPoint.Y;
					designWidget.Invalidate();
				}
			}
		}

		//-----------------------------------------------------------------------------

		/// <summary>
		/// event handler to processe the widget selecection changed event.  Used
		/// to store the currenly selected item on the widget.  This allowes the
		/// user to reposition items by right-clicking on the widget.  When a item
		/// is repositioned using the right-click, the currently selected item is
		/// the only item effected.
		/// </summary>
		protected virtual void Widget_WidgetSelectionChanged(Object sender, WidgetSelectionChangedEventArgs e)
		{
			// Deselection events are ignored, so selectedItem keeps the last selected object until
			// another selection replaces it.
			if (e.Selected == true)
			{
				// Don't allow the user to reposition the X or Y axis.
				if (sender.GetType() == typeof(Widget))
				{
					// A plain Widget selection clears selectedItem, so right-clicks stop moving
					// anything. Other unlisted types leave the previous selection in place.
					selectedItem = null;
				}
				else if ((sender.GetType() == typeof(WidgetAnnotation)) ||
						 (sender.GetType() == typeof(Annotation)) ||
						 (sender.GetType().IsSubclassOf(typeof(DeviceBase))))
				{
					selectedItem = (VisualChartObject)sender;
				}
			}
		}

		//-----------------------------------------------------------------------------

		private void WidgetPreviewDesigner_Load(object sender, System.EventArgs e)
		{
			// Init min form size here to avoid designer errors
			minFormSize = new Size(660, 310);

			//------------------------------------------------
			// inital Setup
			//
			if (Widget == null)
				return;

			Rectangle working = SystemInformation.WorkingArea;

		    int maxWidth = working.Width;
		    int maxHeight = working.Height;

		    int verticalWidth = SystemInformation.VerticalScrollBarWidth;
		    int horizontalHeight = SystemInformation.HorizontalScrollBarHeight;

		    //
		    // Calculate the difference in size between
		    // the form and the panel size to deal with
		    // control frame sizes and such.
		    //

		    int diff_width = this.Size.Width - pnlWidget.Width;
		    // These margins are taken at the designer sizes, before anything is resized. For
		    // example, a 695-wide form with a 560-wide panel gives diff_width 135.
		    int diff_height = this.Size.Height - pnlWidget.Height;

		    int wd_diff_width = this.Size.Width - this.ClientSize.Width;
		    int wd_diff_height = this.Size.Height - this.ClientSize.Height;

			pnlWidget.Size = Widget.Size;

		    if ((pnlWidget.Size.Width + diff_width) > maxWidth) {
				pnlWidget.Size = 
					new System.Drawing.Size(maxWidth - diff_width - wd_diff_width, pnlWidget.Size.Height + horizontalHeight);
				// The form is moved to the left edge so the clamped width fits on screen.
				this.Location = new System.Drawing.Point(0, this.Location.Y);
			}

			// This compares the height that may already include the horizontal scroll bar added
			// above.
			if ((pnlWidget.Size.Height + diff_height) > maxHeight) 
			{
				pnlWidget.Size =
					new System.Drawing.Size(pnlWidget.Size.Width + verticalWidth, 
											maxHeight - diff_height - wd_diff_height);
				this.Location = new System.Drawing.Point(this.Location.X, 0);
			}

		    //
		    // Calculated needed size for the form and
		    // adjust as necessary to match any system
		    // minim requirements.
		    //
		    int fmWidth = pnlWidget.Width + diff_width;
		    int fmHeight = pnlWidget.Height + diff_height;

			// The minimum is applied after clamping, so a small widget still gets a 660x310 form.
			if (fmWidth < minFormSize.Width) {
					fmWidth = minFormSize.Width;
		    }

		    if (fmHeight < minFormSize.Height) {
					fmHeight = minFormSize.Height;
		    }

		    this.Size = new System.Drawing.Size(fmWidth, fmHeight);

			this.SuspendLayout();
			pnlWidget.SuspendLayout();

			// Create a design widget to work with
			designWidget = new GalriRexWidget();
			// The preview copy cannot be copied, printed or saved from inside the dialog.
			designWidget.EnableCopyButton = false;
			designWidget.EnablePrintButton = false;
			designWidget.EnableSaveButton = false;

			designWidget.Size = Widget.Size;
			// The control and its inner widget are both sized to the original, so the panel
			// scrolls when it was clamped.
			designWidget.Widget.Size = Widget.Size;

			// enable scroll bars if they are needed when inserting widget.
			pnlWidget.AutoScroll = true;

			pnlWidget.Controls.Add(designWidget);

			pnlWidget.ResumeLayout(false);
			this.ResumeLayout(false);

			// Load widget settings to the design widget.
			LoadSettings();

			//----------------------------------------------

			designWidget.Widget.MouseClickWidgetEvent += new SolvoTro.GSNet.Widgets.Widget.WidgetMouseEventHandler(Widget_WidgetMouseClick);
			designWidget.Widget.WidgetEventsToEnable.EnableWidgetMouseClickEvent = true;

			designWidget.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Widget_WidgetKeyDown);

			designWidget.Widget.WidgetSelectionChangedEvent += new Widget.WidgetSelectionChangedHandler(Widget_WidgetSelectionChanged);
		}

		//-----------------------------------------------------------------------------

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// With no original widget, OK does nothing and the dialog stays open.
			if (Widget == null)
				return;

			// Put any immutable property values back into the design widget prior to
			// saving any settings to the original widget.
			RestoreImmutableProperties();

			// Save settings from design widget into original widget.
			SaveSettings();

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		//-----------------------------------------------------------------------------

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Only the design copy was edited, so closing leaves the original widget untouched.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		//-----------------------------------------------------------------------------

		/// <summary>
		/// Process control key event for design widget object.
		/// </summary>
		protected virtual void Widget_WidgetKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			string stderr = string.Empty;

			//  if this is the delete key and a valid object is selected, delete it.
			if (e.KeyCode == Keys.Delete)
			{
				// Delete with nothing selected does nothing. Otherwise a message box always
				// follows, whether or not the object was deleted.
				if (designWidget.Widget.IsVisualObjectSelected())
				{
					if (designWidget.Widget.CanDeleteSelectedWidgetObject() == true)
					{
						// The returned string is shown to the user as the result message.
						stderr = designWidget.Widget.DeleteSelectedWidgetObject();
					}
					else
					{
						stderr = "The selected widget object cannot be deleted.";
					}

					MessageBox.Show(stderr, "Widget Designer", MessageBoxButtons.OK,
									MessageBoxIcon.Information);
				}
			}
		}

	}
}
