/*
 * A custom drop-down for picking a chart type: a label and an arrow button show the current
 * choice, and a borderless popup form holding an owner-drawn list box shows the gallery. The popup
 * and list are created in the Load handler, not the constructor, so SelectedIndex, FillGalleryList
 * and the SelectedChartType setter depend on Load having run. Picking a list item hides the popup,
 * updates the label and the stored type, then raises SelectedIndexChanged. Arrow keys step through
 * the list, and the popup closes on a second click or when it loses activation.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace SolvoTro.IxsaVex.Charting.Designer
{
	internal class ChartTypeDropDown : UserControl
	{
		#region Fields
		/// <summary>
		/// Shared by the list box and the popup form, and also used as the form's MinimumSize so it
		/// can't shrink below the list; with 90-pixel items, 452 shows five whole rows.
		/// </summary>
		const int POPUP_WIDTH = 320;
		const int POPUP_HEIGHT = 452;
		private Panel pnlBorder;
		private Label lblCurrent;
		private Button btnArrow;
		private Form frmPopup;
		private ListBox lstPopup;
		 
		/// <summary>
		/// Line2D is in the list built in Load, so this default becomes the first selected item.
		/// </summary>
		private ChartType selectedChartType = ChartType.Line2D;
				
		#endregion

		#region Properties

		internal ChartType SelectedChartType
		{
			get { return selectedChartType; }
			// After storing the value, the list item of the same type is selected, which runs
			// lstPopup_SelectedIndexChanged; if no item matches, the list selection stays as it
			// was.
			set 
			{ 
				selectedChartType = value; 
				SelectCurrentChartType();
			}
		}

		
		internal int SelectedIndex
		{
			get { return lstPopup.SelectedIndex; }
			// Out-of-range values are ignored, so ++ and -- stop at the ends: from index 0, -1 is
			// dropped, and from no selection (-1), ++ gives 0 and selects the first item.
			set 
			{
				if (value >= 0 && value < lstPopup.Items.Count)
				{
					lstPopup.SelectedIndex = value;
				}
			}
		}
		#endregion

		#region Component designer generated code		
		private System.ComponentModel.Container components = null;

		public ChartTypeDropDown()
		{
			// This call is required by the Windows.Forms Designer.

			InitializeComponent();

		}

		// The UserControl overrides dispose to clean up the component list.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region ListBox Related Routines
		
		/// <summary>
		/// Adds this control's Location to the label's position to get a point in Parent
		/// coordinates, then converts it to screen coordinates so the popup opens just below the
		/// label.
		/// </summary>
		void openPopup()
		{
			frmPopup.Location = Parent.PointToScreen(
				new Point(lblCurrent.Location.X + Location.X,
				lblCurrent.Location.Y + lblCurrent.Size.Height + Location.Y));
			// adjust vertical
			if(frmPopup.Bottom > SystemInformation.WorkingArea.Height)
			{
				// If the popup would run past the bottom of the working area, it is moved so that
				// its bottom edge meets the top of the arrow button, which opens it above the
				// control.
				Point pnt = Parent.PointToScreen(
					new Point(lblCurrent.Location.X + Location.X,
					btnArrow.Location.Y + Location.Y));
				frmPopup.Top = pnt.Y - frmPopup.Height;
			}

			
			// Clamps the right edge to the working area width, so the popup stays fully on screen
			// horizontally.
			if(frmPopup.Right > SystemInformation.WorkingArea.Width)
			{
				frmPopup.Left = SystemInformation.WorkingArea.Width-frmPopup.Width;
			}
			frmPopup.Show();		
		}

		/// <summary>
		/// Focus goes back to this control after hiding, so the arrow keys keep reaching its key
		/// handlers.
		/// </summary>
		void hidePopup()
		{
			frmPopup.Hide();
			Focus();
		}

		/// <summary>
		/// Every element must be a ChartType, because the foreach casts each one; after the rebuild
		/// the current type is selected again if it is still in the list.
		/// </summary>
		internal void FillGalleryList(ArrayList chartTypeList)
		{
			lstPopup.Items.Clear();

			foreach (ChartType chart in chartTypeList)
			{
				lstPopup.Items.Add(new GalleryItem(chart));
			}
			SelectCurrentChartType();
		}

		/// <summary>
		/// Linear scan where the first matching item wins; when none matches, nothing changes.
		/// </summary>
		internal void SelectCurrentChartType()
		{
			for (int i = 0; i < lstPopup.Items.Count; i++)
			{
				GalleryItem item = (GalleryItem) lstPopup.Items[i];
				if (SelectedChartType == item.chartType)
				{
					lstPopup.SelectedIndex = i;
					return;
				}
			}
		}

        /// <summary>
        /// Reporting the arrow keys as input keys sends them to KeyDown instead of letting them
        /// move focus.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Left:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

		#endregion		

		#region Events
		/// <summary>
		/// Raised after every change of list selection, including ones made in code through
		/// SelectedChartType, SelectedIndex or FillGalleryList.
		/// </summary>
		public event EventHandler SelectedIndexChanged;
		#endregion

		#region Event Handler

		
		/// <summary>
		/// Builds the popup here because placing it needs Parent, which has been set by the time
		/// the control loads.
		/// </summary>
		void ChartTypeDropDown_Load(object sender, System.EventArgs e)
		{
		
			// 
			// lstPopup
			// 
			lstPopup = new ListBox();
			lstPopup.SuspendLayout();
			lstPopup.Size = new System.Drawing.Size(POPUP_WIDTH, POPUP_HEIGHT);
			lstPopup.Location = new Point(0, 0);
			// Keeps the list at exactly POPUP_HEIGHT instead of rounding it down to whole 90-pixel
			// rows.
			lstPopup.IntegralHeight = false;
			lstPopup.DrawMode = DrawMode.OwnerDrawFixed;
			lstPopup.DrawItem += new DrawItemEventHandler(this.lstPopup_DrawItem);
			lstPopup.ItemHeight = 90;
			lstPopup.SelectedIndexChanged += new EventHandler(this.lstPopup_SelectedIndexChanged);
            lstPopup.BorderStyle = BorderStyle.FixedSingle;
			lstPopup.ResumeLayout(false);

			//
			// frmPopup
			//
			this.frmPopup = new Form();
			this.frmPopup.SuspendLayout();
			this.frmPopup.Size = new Size(POPUP_WIDTH, POPUP_HEIGHT);
			this.frmPopup.MinimumSize = new Size(POPUP_WIDTH, POPUP_HEIGHT);
			this.frmPopup.StartPosition = FormStartPosition.Manual;
			this.frmPopup.MaximizeBox = false;
			this.frmPopup.ControlBox = false;
			this.frmPopup.MinimizeBox = false;
			this.frmPopup.ShowInTaskbar = false;
			this.frmPopup.FormBorderStyle = FormBorderStyle.None;
			this.frmPopup.Deactivate += new System.EventHandler(this.frmPopup_Deactivate);
			this.frmPopup.Location = Parent.PointToScreen(
				new Point(lblCurrent.Location.X + Location.X,
				lblCurrent.Location.Y + lblCurrent.Size.Height + Location.Y));
			this.frmPopup.Controls.Add(lstPopup);
			this.frmPopup.ResumeLayout(false);
			
			// Fixed gallery order; the selection index that the arrow keys step through follows
			// this order.
			ArrayList al = new ArrayList();
			al.Add(ChartType.Area2D);
			al.Add(ChartType.Area3D);
			al.Add(ChartType.AreaStacked2D);
			al.Add(ChartType.AreaStacked3D);
			al.Add(ChartType.AreaStackedFloating2D);
			al.Add(ChartType.AreaStackedPercent2D);
			al.Add(ChartType.AreaStackedPercent3D);
			al.Add(ChartType.Bar2D);
			al.Add(ChartType.Bar2DHorizontal);
			al.Add(ChartType.BarSimple3D);
			al.Add(ChartType.BarSimple3DHorizontal);
			al.Add(ChartType.BarStacked2D);
			al.Add(ChartType.BarStacked2DHorizontal);
			al.Add(ChartType.BarStacked3D);
			al.Add(ChartType.BarStacked3DHorizontal);
			al.Add(ChartType.BarStackedFloating2D);
			al.Add(ChartType.BarStackedFloating2DHorizontal);
			al.Add(ChartType.BarStackedFloating3D);
			al.Add(ChartType.BarStackedFloating3DHorizontal);
			al.Add(ChartType.BarStackedPercent2D);
			al.Add(ChartType.BarStackedPercent2DHorizontal);
			al.Add(ChartType.BarStackedPercent3D);
			al.Add(ChartType.BarStackedPercent3DHorizontal);
			al.Add(ChartType.BarZCluster3D);
			al.Add(ChartType.BarZCluster3DHorizontal);
			al.Add(ChartType.Bubble2D);
			al.Add(ChartType.CandleStick2D);
			al.Add(ChartType.Funnel);
			al.Add(ChartType.Gantt2D);
			al.Add(ChartType.HighLow2D);
			al.Add(ChartType.Line2D);
			al.Add(ChartType.Line3D);
			al.Add(ChartType.Pie2D);
			al.Add(ChartType.Pie3D);
			al.Add(ChartType.Polar2D);
			al.Add(ChartType.Radar2D);
			al.Add(ChartType.Range2D);
			al.Add(ChartType.Scatter2D);
			al.Add(ChartType.Scatter3D);
			al.Add(ChartType.Surface3D);
			al.Add(ChartType.Volume2D);

			// Selecting the default type here fires lstPopup_SelectedIndexChanged, so the label
			// text is set and SelectedIndexChanged is raised while the control loads.
			FillGalleryList(al);

		}

		private void frmPopup_Deactivate(object sender, System.EventArgs e)
		{
			hidePopup();
		}

		/// <summary>
		/// Each row gets a Gainsboro background, then its name 100 pixels in from the left, leaving
		/// room for the preview image drawn at an offset of (10, 5). A selected row is painted over
		/// completely in light yellow with bold text and a black border. Every row ends with the
		/// focus rectangle and a dark-gray outline.
		/// </summary>
		private void lstPopup_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) 
		{
			GalleryItem item = (GalleryItem)lstPopup.Items[e.Index];
			Rectangle rect = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width,
				e.Bounds.Height);
			
			string itemText = item.ToString();
			StringFormat sf = new StringFormat();

			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Center;
						
			Rectangle rectText = new Rectangle(rect.X + 100, rect.Y , rect.Width, 
				rect.Height);
			// slight shift to draw the graph
			Rectangle rectGraph = new Rectangle(rect.X + 10, rect.Y + 5, rect.Width ,
				rect.Height);
			Brush bkgBrush = new SolidBrush(Color.Gainsboro);
			Brush textBrush = new SolidBrush(Color.Black);
			e.Graphics.FillRectangle(bkgBrush, rect);

			e.Graphics.DrawString(itemText, new Font("Arial", 9), textBrush, 
				rectText, sf);			
			e.Graphics.Flush(FlushIntention.Sync);
			item.DrawImage(e.Graphics, rectGraph);

			bkgBrush.Dispose();

			if ((e.State & DrawItemState.Selected) != DrawItemState.None)
			{
				bkgBrush = new SolidBrush(Color.LightYellow);
				Pen borderPen = new Pen(Color.Black, 1);

				e.Graphics.FillRectangle(bkgBrush, rect);
				e.Graphics.DrawString(itemText, new Font("Arial", 9, FontStyle.Bold), 
					textBrush, rectText, sf);
				e.Graphics.DrawRectangle(borderPen, rect);
				e.Graphics.Flush(FlushIntention.Sync);
				item.DrawImage(e.Graphics, rectGraph);
				bkgBrush.Dispose();
				textBrush.Dispose();
				borderPen.Dispose();
			}
			textBrush.Dispose();

			e.DrawFocusRectangle();
			Pen pendowner = new Pen(Color.DarkGray);			
			e.Graphics.DrawRectangle(pendowner, rect);
			pendowner.Dispose();
		}


		/// <summary>
		/// The popup is hidden and the label and field are updated before the event is raised, so
		/// handlers read the new SelectedChartType.
		/// </summary>
		private void lstPopup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (frmPopup.Visible)
			{
				hidePopup();
			}
			lblCurrent.Text = lstPopup.SelectedItem.ToString();
			selectedChartType = ((GalleryItem) lstPopup.SelectedItem).chartType;
			if (SelectedIndexChanged != null)
			{
				SelectedIndexChanged(this, new EventArgs());
			}
		}

		/// <summary>
		/// Clicking the label toggles the popup, the same as the arrow button.
		/// </summary>
		void lblCurrent_Click(object sender, System.EventArgs e)
		{
			if (frmPopup.Visible)
			{
				hidePopup();
			}
			else
			{
				openPopup();
			}
		}

		/// <summary>
		/// Toggles the popup: hides it if shown, otherwise positions and opens it.
		/// </summary>
		private void btnArrow_Click(object sender, System.EventArgs e)
		{
			if (frmPopup.Visible)
			{
				hidePopup();
			}
			else
			{
				openPopup();
			}
		}

		/// <summary>
		/// Draws a white frame around the label's client area.
		/// </summary>
		private void lblCurrent_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Rectangle rect = lblCurrent.ClientRectangle;
			e.Graphics.DrawRectangle(Pens.White, rect);
		}

		/// <summary>
		/// Highlight colours mark the control as focused; Leave restores white and the default text
		/// colour.
		/// </summary>
		private void ChartTypeDropDown_Enter(object sender, System.EventArgs e)
		{
			lblCurrent.BackColor = SystemColors.Highlight;
			lblCurrent.ForeColor = SystemColors.HighlightText;
		}

		private void ChartTypeDropDown_Leave(object sender, System.EventArgs e)
		{
			lblCurrent.BackColor = Color.White;
			lblCurrent.ForeColor = DefaultForeColor;
		}

		/// <summary>
		/// Up and Left step back one item, Down and Right step forward, and SelectedIndex drops any
		/// step past either end.
		/// </summary>
		private void ChartTypeDropDown_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Left)
			{
				SelectedIndex--;
			}
			else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Right)
			{
				SelectedIndex++;
			}
		}

		/// <summary>
		/// Steps the selection the same way for arrow keys that reach dialog-key processing, and
		/// returns true for them so the base class doesn't handle them again.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			bool handled = false;
			switch (keyData)
			{
					
				case Keys.Down:
				case Keys.Right:
					SelectedIndex++;
					handled = true;
					break;				
				case Keys.Up:
				case Keys.Left:
					SelectedIndex--;
					handled = true;
					break;			
			}
			return handled || base.ProcessDialogKey(keyData);
		}

		#endregion 
		
		#region InitializeComponent

		/// <summary>
		/// The arrow button is added to the panel before the label, which puts it on top; the
		/// 200-wide label reaches under the button at x=100 inside the 120-wide panel.
		/// </summary>
		private void InitializeComponent()
		{
		
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChartTypeDropDown));
			this.pnlBorder = new System.Windows.Forms.Panel();
			this.btnArrow = new System.Windows.Forms.Button();
			this.lblCurrent = new System.Windows.Forms.Label();
			this.pnlBorder.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBorder
			// 
			this.pnlBorder.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
			this.pnlBorder.BackColor = System.Drawing.Color.White;
			this.pnlBorder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlBorder.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.btnArrow,
																					this.lblCurrent});
			this.pnlBorder.Name = "pnlBorder";
			this.pnlBorder.Size = new System.Drawing.Size(120, 21);
			this.pnlBorder.TabIndex = 0;
			//
			// btnArrow
			// 
			this.btnArrow.Anchor = AnchorStyles.Right | AnchorStyles.Top;
			this.btnArrow.BackColor = System.Drawing.SystemColors.Control;
			this.btnArrow.Image = ((System.Drawing.Bitmap)(resources.GetObject("btnArrow.Image")));
			this.btnArrow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnArrow.Location = new System.Drawing.Point(100, 0);
			this.btnArrow.Name = "btnArrow";
			this.btnArrow.Size = new System.Drawing.Size(16, 17);
			this.btnArrow.TabIndex = 1;
			this.btnArrow.Click += new System.EventHandler(this.btnArrow_Click);
			// 
			// lblCurrent
			// 
			this.lblCurrent.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
			this.lblCurrent.Location = new System.Drawing.Point(0, -3);
			this.lblCurrent.Name = "lblCurrent";
			this.lblCurrent.Size = new System.Drawing.Size(200, 24);
			this.lblCurrent.TabIndex = 0;
			this.lblCurrent.Text = "chartComboBox";
			this.lblCurrent.Click +=new EventHandler(lblCurrent_Click);
			this.lblCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCurrent.Paint +=new PaintEventHandler(lblCurrent_Paint);

			// 
			// ChartTypeDropDown
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlBorder});
			this.Name = "ChartTypeDropDown";
			this.Size = new System.Drawing.Size(120, 21);
			this.Load +=new EventHandler(ChartTypeDropDown_Load);
			this.pnlBorder.ResumeLayout(false);
			this.Enter +=new EventHandler(ChartTypeDropDown_Enter);
			this.KeyDown +=new KeyEventHandler(ChartTypeDropDown_KeyDown);
			this.Leave +=new EventHandler(ChartTypeDropDown_Leave);
			this.ResumeLayout(false);
		}
		#endregion
		
	}
}
