/*
 * Provides design-time editing for a chart: a UITypeEditor that opens the chart's own property
 * sheet from a property grid, and a tab page offering preset layouts. QuickLayoutPage fills an
 * owner-drawn list with one LayoutItem per preset, and each item draws a thumbnail loaded on first
 * use from embedded resources. Choosing an item multiplies the preset's title, legend and grid
 * values by the chart's current width and height, copies its anchors, and asks the sheet to
 * refresh its pages. InitPage must run before any selection, because the selection handler uses
 * the chart and sheet it stores.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Dart.PowerWEB.LiveControls;
using System.Xml.Schema;
using System.Reflection;
using SolvoTro.GSNet;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// the UITypeEditor used for showing the Chart Property Dialog
	/// </summary>
	public class PropDialogEditor : UITypeEditor
	{
		public PropDialogEditor()
		{
		}

		/// <summary>
		/// just show the dialog editor since we don't need any of the functionality from the base class
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Modal is returned only when a real instance is being edited; otherwise the base
			// UITypeEditor style applies, which is None by default, so no button is offered.
			if(((object)context != null) && context.Instance != null)
			{
				return UITypeEditorEditStyle.Modal;
			}

			return base.GetEditStyle (context);
		}
		
		/// <summary>
		/// show the property dialog for the chart from within the property grid
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if(((context != null) && context.Instance != null) && (provider != null)  )
			{
				// The editor service is fetched only to confirm a forms-hosted grid; the dialog
				// itself is shown by the chart, not through this service.
				IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if(edSvc != null)
				{
					// A value that is not a Chart throws InvalidCastException here.
					Chart c = (Chart)value;
					// Changing and Changed bracket the dialog so the designer records the chart as
					// modified.
					context.OnComponentChanging();
					c.DisplayChartPropertySheet(true);
					context.OnComponentChanged();
				}
			}

			// The same object comes back because edits are applied to it in place.
			return value;
		}
	}

	/// <summary>
	/// this is the Quick Layout page which allows the user to choose a quick layout
	/// </summary>
	public class QuickLayoutPage : System.Windows.Forms.TabPage, IPropertyPage
	{
		private System.Windows.Forms.ListBox layoutList;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// chart and propSheet stay null until InitPage runs.
		/// </summary>
		internal Chart chart = null;
		/// <summary>
		/// Sets item height (imageSize + 10) and the text offset in the draw handler.
		/// </summary>
		internal int imageSize = 150;
		internal IxsaVexPropertySheet propSheet;

		public QuickLayoutPage()
		{
			InitializeComponent();
			this.Text = "Quick Layout";
		}

		/// <summary>
		/// initialize the quick layout anchor page with the chart we are editing and the sheet this page is in
		/// </summary>
		public void InitPage(Chart c, IxsaVexPropertySheet sheet)
		{
			chart = c;
			propSheet = sheet;

			// set up the screen
			FillLayoutList();
		}
		
		internal void FillLayoutList()
		{
			// Clearing first avoids duplicates on repeat calls; the add order below is the display
			// order of the ten presets.
			layoutList.Items.Clear();
			// add a new LayoutItem for each standard quick layout
			layoutList.Items.Add(new LayoutItem(QuickLayoutData.GetQuickLayoutTypeData(QuickLayoutType.LayoutGridLeftTitleTopLegendRight)));
			layoutList.Items.Add(new LayoutItem(QuickLayoutData.GetQuickLayoutTypeData(QuickLayoutType.LayoutGridRightTitleTopLegendLeft)));
			layoutList.Items.Add(new LayoutItem(QuickLayoutData.GetQuickLayoutTypeData(QuickLayoutType.LayoutGridLeftTitleBottomLegendRight)));
			layoutList.Items.Add(new LayoutItem(QuickLayoutData.GetQuickLayoutTypeData(QuickLayoutType.LayoutGridRightTitleBottomLegendLeft)));
			layoutList.Items.Add(new LayoutItem(QuickLayoutData.GetQuickLayoutTypeData(QuickLayoutType.LayoutGridMiddleTitleTopLegendBottom)));
			layoutList.Items.Add(new LayoutItem(QuickLayoutData.GetQuickLayoutTypeData(QuickLayoutType.LayoutGridMiddleTitleBottomLegendTop)));
			layoutList.Items.Add(new LayoutItem(QuickLayoutData.GetQuickLayoutTypeData(QuickLayoutType.LayoutGridBottomTitleTopLegendMiddle)));
			layoutList.Items.Add(new LayoutItem(QuickLayoutData.GetQuickLayoutTypeData(QuickLayoutType.LayoutGridBottomTitleMiddleLegendTop)));
			layoutList.Items.Add(new LayoutItem(QuickLayoutData.GetQuickLayoutTypeData(QuickLayoutType.LayoutGridTopTitleMiddleLegendBottom)));
			layoutList.Items.Add(new LayoutItem(QuickLayoutData.GetQuickLayoutTypeData(QuickLayoutType.LayoutGridTopTitleBottomLegendMiddle)));
		}

		/// <summary>
		/// override the dispose function to do the cleanup we need to do
		/// </summary>
		protected override void Dispose( bool disposing ) 
		{	
			// Releases each thumbnail an item has loaded; items never drawn hold no bitmap.
			if (layoutList != null && layoutList.Items != null)
				if (layoutList.Items.Count > 0)
					for (int i = 0; i < layoutList.Items.Count; i++)
					{
						LayoutItem item = (LayoutItem)layoutList.Items[i];
						if (item != null && item.bitmap != null)
							item.bitmap.Dispose();
					}

			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.layoutList = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// layoutList
			// 
			this.layoutList.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left);
			this.layoutList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.layoutList.Location = new System.Drawing.Point(86, 11);
			this.layoutList.Name = "layoutList";
			this.layoutList.Size = new System.Drawing.Size(328, 408);
			this.layoutList.TabIndex = 1;
			this.layoutList.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.layoutList_MeasureItem);
			this.layoutList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.layoutList_DrawItem);
			this.layoutList.SelectedIndexChanged += new System.EventHandler(this.layoutList_SelectedIndexChanged);
			// 
			// QuickLayoutPage
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.layoutList});
			this.Name = "QuickLayoutPage";
			this.Size = new System.Drawing.Size(500, 430);
			this.ResumeLayout(false);

		}

		private void layoutList_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			LayoutItem item = (LayoutItem)layoutList.Items[e.Index];
			Rectangle rect = new Rectangle (e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
			string title = item.layoutInfo.propertyPageName;
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Center;
			// With imageSize 150 and bounds X 0, width 328, height 160: text starts at x 180 and
			// is 148 wide, and the image box starts at x 10, is 160 wide and 150 high.
			Rectangle stringRect = new Rectangle (rect.X + imageSize + 30, rect.Y, rect.Width - imageSize - 30, rect.Height);
			Rectangle imageRect = new Rectangle (rect.X + 10, rect.Y + 5, imageSize + 10, rect.Height - 10);
			// The selected and unselected branches are exclusive; exactly one paints the
			// background, title and thumbnail.
			if ((e.State & DrawItemState.Selected) == 0) // unselected item
			{
				Brush solid = new SolidBrush (Color.Gainsboro);
				Brush black = new SolidBrush (Color.Black);
				e.Graphics.FillRectangle (solid, rect);
				e.Graphics.DrawString (title, new Font ("Arial", (float)9), black, stringRect, sf);
				// Pending text drawing is flushed before the thumbnail is painted over the same
				// surface.
				e.Graphics.Flush (FlushIntention.Sync);
				item.DrawImage (e.Graphics, imageRect);
				solid.Dispose();
				black.Dispose();
			}
			if ((e.State & DrawItemState.Selected) != 0) // selected item
			{
				Brush LtYellow = new SolidBrush (Color.LightYellow);
				Brush black = new SolidBrush (Color.Black);
				Pen bPen = new Pen (Color.Black, 1);
				e.Graphics.FillRectangle (LtYellow, rect);
				e.Graphics.DrawString (title, new Font ("Arial", (float)9, FontStyle.Bold), black, stringRect, sf);
				e.Graphics.DrawRectangle (bPen, rect);
				e.Graphics.Flush (FlushIntention.Sync);
				item.DrawImage (e.Graphics, imageRect);
				LtYellow.Dispose();
				black.Dispose();
				bPen.Dispose();
			}
			// The focus cue and the dark grey border are drawn last, on top of either branch.
			e.DrawFocusRectangle();
			
			// draw a bounding rectangle for the whole item
			Pen borderPen = new Pen (Color.DarkGray, 1);
			e.Graphics.DrawRectangle (borderPen, rect);
			borderPen.Dispose();
		}

		private void layoutList_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			// Every row gets the same height, 160 with the default imageSize.
			e.ItemHeight = imageSize + 10;
		}

		private void layoutList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when the selection is cleared, so nothing is applied.
			if (layoutList.SelectedIndex < 0)
				return;
			LayoutItem item = (LayoutItem)layoutList.Items[layoutList.SelectedIndex];

			// For a 400 by 300 chart, TitleX 0.25 gives x 100 and TitleWidth 0.5 gives width 200;
			// the int casts truncate any remainder.
			float w = chart.Size.Width;
			float h = chart.Size.Height;
			chart.ChartTitle.Location = new Point ((int)(item.layoutInfo.TitleX * w), (int)(item.layoutInfo.TitleY * h));
			chart.ChartTitle.Size = new Size ((int)(item.layoutInfo.TitleWidth * w), (int)(item.layoutInfo.TitleHeight * h));
			chart.Legend.Location = new Point ((int)(item.layoutInfo.LegendX * w), (int)(item.layoutInfo.LegendY * h));
			chart.Legend.Size = new Size ((int)(item.layoutInfo.LegendWidth * w), (int)(item.layoutInfo.LegendHeight * h));
			chart.Grid.Location = new Point ((int)(item.layoutInfo.GridX * w), (int)(item.layoutInfo.GridY * h));
			chart.Grid.Size = new Size ((int)(item.layoutInfo.GridWidth * w), (int)(item.layoutInfo.GridHeight * h));
			// Anchors are set after positions and sizes.
			chart.Grid.Anchor = item.layoutInfo.GridAnchor;
			chart.Legend.Anchor = item.layoutInfo.LegendAnchor;
			chart.ChartTitle.Anchor = item.layoutInfo.TitleAnchor;

			// Lets the sheet's other pages show the new title, legend and grid placement.
			propSheet.UpdatePages();
		}

		/// <summary>
		/// does nothing
		/// </summary>
		public void UpdatePage() {;}
	}


	/// <summary>
	/// Pairs one preset layout with its thumbnail, which stays null until first drawn.
	/// </summary>
	internal class LayoutItem
	{
		internal QuickLayoutData layoutInfo;
		internal Bitmap bitmap = null;

		public LayoutItem(QuickLayoutData info)
		{
			layoutInfo = info;
		}

		internal void DrawImage (Graphics g, Rectangle rect)
		{
			// if have not yet loaded the thumbnail file, load it now
			if (bitmap == null)
			{
				// The resource name is a fixed prefix plus the preset's name plus ".Png"; if no
				// resource matches, bitmap stays null and the lookup repeats on every draw.
				string name = "SolvoTro.GSNet.Charting.Charting.PropertyDialogs.LayoutImages.";
					name += layoutInfo.name;
					name += ".Png";
				Stream st = Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
				if (st != null)
					bitmap = new Bitmap (st);
			}
			if (bitmap != null)
				g.DrawImage(bitmap, new Point (rect.X, rect.Y));

			g.Flush (FlushIntention.Sync);
		}
	}
}
