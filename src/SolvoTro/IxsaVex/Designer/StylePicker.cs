/*
 * A user control that keeps a short history of chart property settings and lets the user apply one
 * again. The main button stands for the newest entry. The arrow button opens a borderless popup
 * form with a grid of buttons, one per remembered entry, newest first. Each button's drawing is
 * handed to ButtonPaint subscribers, and choosing an entry raises SelectionChanged. The history
 * list and the popup are both created in the Load handler, so Remember, ReadFromXmlNode and the
 * popup methods rely on Load having run first.
 */
namespace SolvoTro.IxsaVex.Designer
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing.Imaging;
	using System.Xml;
	
	using SolvoTro.IxsaVex.Charting;
	using SolvoTro.GSNet.Designer;

	internal class StylePicker : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Width and height in pixels of every button; the popup is columns times rows of these, so
		/// the default 4 by 3 grid gives a 160 by 120 form.
		/// </summary>
		protected const int ButtonSize = 40;

		public delegate void StylePickerButtonPaintEventHandler(Button sender, StylePickerButtonPaintEventArgs e);
		public delegate void StylePickerSelectionChangedEventHandler(object sender, StylePickerSelectionChangedEventArgs e);
		public event StylePickerSelectionChangedEventHandler SelectionChanged;
		protected event StylePickerButtonPaintEventHandler ButtonPaint;
		protected Button btnArrow;
		protected Button btnCurrent;
		protected Form popupMenu;
		/// <summary>
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Columns and rows also cap the history length: 4 by 3 keeps at most 12 entries.
		/// </summary>
		protected int buttonColumns = 4;
		protected int buttonRows = 3;
		/// <summary>
		/// The history, oldest at index 0 and newest at the end; it stays null until Load.
		/// </summary>
		protected ArrayList memory = null;
		public StylePicker()
		{
			// 此為 Windows.Forms Form 設計工具支援所必須的呼叫。
			InitializeComponent();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable (false)]
		public int ButtonRows
		{
			get
			{
				return buttonRows;
			}
			set
			{
				buttonRows = value;
				if (popupMenu != null)
				{
					// MinimumSize is set before Size so a smaller grid is not clamped to the old
					// minimum; the buttons themselves are rebuilt only on the next ShowPopupMenu.
					popupMenu.MinimumSize = new Size(buttonColumns * ButtonSize, buttonRows * ButtonSize);
					popupMenu.Size = new Size(buttonColumns * ButtonSize, buttonRows * ButtonSize);
				}
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable (false)]
		public int ButtonColumns
		{
			get
			{
				return buttonColumns;
			}
			set
			{
				buttonColumns = value;
				if (popupMenu != null)
				{
					popupMenu.MinimumSize = new Size(buttonColumns * ButtonSize, buttonRows * ButtonSize);
					popupMenu.Size = new Size(buttonColumns * ButtonSize, buttonRows * ButtonSize);
				}
			}
		}

		/// <summary>
		/// 記住加在 chart 上的修飾工具
		/// </summary>
		public void Remember(PropertyObject propertyObject)
		{
			// A new PropertyObject is filled from XML written by the argument with every chart
			// property flag, appended as the newest entry, and then the history is trimmed.
			PropertyObject memo = CreatePropertyObject();
			memo.ReadProperties(propertyObject.WriteProperties(new XmlDocument(), Chart.GetAllChartPropertyFlags(), "node"), Chart.GetAllChartPropertyFlags());
			memory.Add(memo);
			ForgetLastPropertyObject();
			btnCurrent.Invalidate();
		}

		public void CopyProperty(PropertyObject dest, PropertyObject source)
		{
			// Same XML write-then-read transfer as Remember, but the history is left unchanged.
			dest.ReadProperties(source.WriteProperties(new XmlDocument(), Chart.GetAllChartPropertyFlags(), "node"), Chart.GetAllChartPropertyFlags());
		}
		
		public XmlElement WriteToXmlNode(XmlDocument doc, string wholeNodeName, string childNodeName)
		{
			XmlElement node = doc.CreateElement(wholeNodeName);
			
			// Entries are written oldest first, so ReadFromXmlNode rebuilds them in the same
			// order.
			foreach (PropertyObject n in memory)
			{
				XmlNode child = n.WriteProperties(doc, Chart.GetAllChartPropertyFlags(), childNodeName);
				node.AppendChild(child);
			}
			return node;
		}

		public void ReadFromXmlNode(XmlNode node)
		{
			// The old history is replaced rather than merged; it is not trimmed here, so extra
			// entries stay until the next Remember.
			memory.Clear();
			foreach (XmlNode child in node.ChildNodes)
			{
				PropertyObject propertyObject = CreatePropertyObject();
				propertyObject.ReadProperties(child, Chart.GetAllChartPropertyFlags());
				memory.Add(propertyObject);
			}
		}

		/// <summary>
		/// 捨棄記憶體中的 propertyObject
		/// 以避免使用太多記憶體
		/// </summary>
		protected void ForgetLastPropertyObject()
		{
			// Drops entries from the oldest end until the count fits the grid, e.g. 13 entries
			// with 12 slots removes one.
			while (memory.Count > ButtonColumns * ButtonRows)
			{
				memory.RemoveAt(0);
				btnCurrent.Invalidate();
			}
		}
		/// <summary>
		/// 建立適合自己的 PropertyObject
		/// </summary>
		virtual protected PropertyObject CreatePropertyObject()
		{
			// Subclasses override this so both Remember and ReadFromXmlNode build their own
			// PropertyObject type.
			return new PropertyObject();
		}

		/// <summary> 
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region 元件設計工具產生的程式碼
		
		protected void CreateButtons()
		{
			popupMenu.Controls.Clear();
			popupMenu.SuspendLayout();
			// Button i shows memory[Count-1-i], so the top-left button is the newest. Slots with
			// no entry are disabled. With 4 columns, i=5 lands at (40,40).
			for (int i = 0; i < ButtonColumns * ButtonRows; i++)
			{
				Button btn = new Button();
				if (i >= memory.Count)
					btn.Enabled = false;
				btn.Tag = i;
				btn.Size = new Size(ButtonSize, ButtonSize);
				btn.Location = new Point((i%ButtonColumns)*ButtonSize, (i/ButtonColumns)*ButtonSize);
				btn.Click+=new EventHandler(buttonClick);
				btn.Paint+=new PaintEventHandler(buttonPaint);
				popupMenu.Controls.Add(btn);
			}
			popupMenu.ResumeLayout(false);
		}
		protected void hideForm(object sender, System.EventArgs e)
		{
			HidePopupMenu();
		}
		protected void ShowPopupMenu()
		{
			// Places the popup just under btnCurrent in screen coordinates; the control's Location
			// is added because btnCurrent's position is relative to this control.
			popupMenu.Location = Parent.PointToScreen(new Point(btnCurrent.Location.X + Location.X, btnCurrent.Location.Y + btnCurrent.Size.Height + Location.Y));
			// If the popup would pass the bottom of the working area, it opens above the button
			// instead; the next check pulls it left from the right edge.
			if (popupMenu.Bottom > SystemInformation.WorkingArea.Height)
			{
				Point p = Parent.PointToScreen(new Point(btnCurrent.Location.X + Location.X, btnCurrent.Location.Y + Location.Y));
				popupMenu.Top = p.Y - popupMenu.Height;
			}
			if (popupMenu.Right > SystemInformation.WorkingArea.Width)
			{
				popupMenu.Left = SystemInformation.WorkingArea.Width-popupMenu.Width;
			}
			// Buttons are rebuilt on each show so their enabled state matches the current history
			// count.
			CreateButtons();
			popupMenu.Show();
		}
		protected void HidePopupMenu()
		{
			popupMenu.Hide();
		}
		private void btnCurrent_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Draws the newest entry only when there is one, a handler exists and the control is
			// enabled.
			if (memory.Count > 0 && ButtonPaint != null && Enabled == true)
			{
				Button btn = (Button)sender;
				StylePickerButtonPaintEventArgs args = new StylePickerButtonPaintEventArgs(e.Graphics, e.ClipRectangle);
				args.Painter = memory[memory.Count - 1];
				ButtonPaint(btn, args);
			}
		}

		private void btnCurrent_Click(object sender, System.EventArgs e)
		{
			Button btn = (Button)sender;
			// Reapplies the newest entry without reordering the history.
			if (memory.Count > 0 && SelectionChanged != null)
			{
				StylePickerSelectionChangedEventArgs args = new StylePickerSelectionChangedEventArgs();
				args.SelectedObject = (PropertyObject)memory[memory.Count - 1];
				SelectionChanged(this, args);
			}
		}

		private void StylePicker_Load(object sender, System.EventArgs e)
		{
			memory = new ArrayList(ButtonColumns * ButtonRows);
			popupMenu = new Form();
			popupMenu.SuspendLayout();
			popupMenu.StartPosition = FormStartPosition.Manual;
			popupMenu.FormBorderStyle = FormBorderStyle.None;
			popupMenu.ControlBox = false;
			popupMenu.MinimizeBox = false;
			popupMenu.MaximizeBox = false;
			popupMenu.ShowInTaskbar = false;
			// Losing activation, e.g. a click outside the popup, hides it.
			popupMenu.Deactivate+=new EventHandler(hideForm);
			popupMenu.Paint+=new PaintEventHandler(paintForm);

			// 定位 popup menu
			popupMenu.Location = Parent.PointToScreen(
				new Point(btnCurrent.Location.X + Location.X, btnCurrent.Location.Y + btnCurrent.Size.Height + Location.Y));

			// 設定 popup menu 大小
			popupMenu.MinimumSize = new Size(ButtonColumns * ButtonSize, ButtonRows * ButtonSize);
			popupMenu.Size = new Size(ButtonColumns * ButtonSize, ButtonRows * ButtonSize);
			popupMenu.ResumeLayout(false);
			CreateButtons();
			popupMenu.Hide();
		}

		private void btnArrow_Click(object sender, System.EventArgs e)
		{
			if (popupMenu.Visible == false)
				ShowPopupMenu();
			else
			{
				HidePopupMenu();
			}
		}

		private void StylePicker_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void paintForm(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.FillRectangle(Brushes.White, ((Form)sender).ClientRectangle);
		}

		private void buttonClick(object sender, System.EventArgs e)
		{
			Button btn = (Button)sender;
			// Maps the tag back to a history index, e.g. Count 5 and tag 2 give index 2, tag 4
			// gives index 0. The chosen entry then moves to the end and becomes the newest.
			int index = memory.Count - 1 - (int)btn.Tag;
			if (index >= 0 && index < memory.Count)
			{
				Object tmp = memory[index];
				memory.RemoveAt(index);
				memory.Add(tmp);
				btnCurrent.Invalidate();
				if (SelectionChanged != null)
				{
					StylePickerSelectionChangedEventArgs args = new StylePickerSelectionChangedEventArgs();
					args.SelectedObject = (PropertyObject)memory[memory.Count - 1];
					SelectionChanged(this, args);
				}
			}
			// The popup hides even when the button has no entry.
			HidePopupMenu();			
		}
		private void buttonPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Button btn = (Button)sender;
			// Tags beyond the history count are disabled slots, which are left unpainted.
			if ((int)btn.Tag < memory.Count && ButtonPaint != null)
			{
				StylePickerButtonPaintEventArgs args = new StylePickerButtonPaintEventArgs(e.Graphics, e.ClipRectangle);
				args.Painter = memory[memory.Count - 1 - (int)btn.Tag];
				ButtonPaint(btn, args);
			}
		}
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StylePicker));
			this.btnCurrent = new System.Windows.Forms.Button();
			this.btnArrow = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnCurrent
			// 
			this.btnCurrent.Name = "btnCurrent";
			this.btnCurrent.Size = new System.Drawing.Size(40, 40);
			this.btnCurrent.TabIndex = 0;
			this.btnCurrent.Click += new System.EventHandler(this.btnCurrent_Click);
			this.btnCurrent.Paint += new System.Windows.Forms.PaintEventHandler(this.btnCurrent_Paint);
			// 
			// btnArrow
			// 
			this.btnArrow.Image = ((System.Drawing.Bitmap)(resources.GetObject("btnArrow.Image")));
			this.btnArrow.Location = new System.Drawing.Point(40, 0);
			this.btnArrow.Name = "btnArrow";
			this.btnArrow.Size = new System.Drawing.Size(16, 40);
			this.btnArrow.TabIndex = 1;
			this.btnArrow.Click += new System.EventHandler(this.btnArrow_Click);
			// 
			// StylePicker
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.btnArrow,
                                                                          this.btnCurrent});
			this.Name = "StylePicker";
			this.Size = new System.Drawing.Size(56, 40);
			this.Load += new System.EventHandler(this.StylePicker_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.StylePicker_Paint);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
