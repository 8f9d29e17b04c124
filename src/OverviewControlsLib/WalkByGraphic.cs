/*
 * Draws a status picture for up to 16 groups over a slice of a shared background. A green base
 * image comes first, then a yellow or red overlay for each group, chosen by the status the caller
 * set. A left click picks the first group whose red image is opaque at that point and raises
 * GroupSelected. At one fixed height, connector lines, names and percentages are also drawn. Group
 * names are localized defaults and are rewritten on each language change, on the UI thread.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using ImageLib;
using Misc.GUI;
using GUIElementsLib;
using Misc.Exceptions;
using Misc.Text;
using System.Runtime.CompilerServices;
using Selmerix.Localization;
using Misc.Intellispec;

namespace OverviewControlsLib
{
	public class WalkByGraphic : Control
	{
		/// <summary>
		/// This backs GroupSelected; the synchronized accessors serialize adds and removes.
		/// </summary>
		private EventHandler h;
		public event EventHandler GroupSelected
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				h = (EventHandler)Delegate.Combine(h, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				h = (EventHandler)Delegate.Remove(h, value);
			}
		}

		private int _OffsetX;
		private int _OffsetY;
		public void SetOffset(int x, int y)
		{
			_OffsetX = x;
			_OffsetY = y;
			Invalidate();
		}

		private Bitmap _GreenImage;
		private Bitmap[] _YellowGroupImage;
		private Bitmap[] _RedGroupImage;
		private int _NumberOfGroups;
		/// <summary>
		/// This bounds every per-group loop, while the arrays hold 16 entries.
		/// </summary>
		public int NumberOfGroups
		{
			get { return (_NumberOfGroups); }
			set { _NumberOfGroups = value; }
		}

		/// <summary>
		/// Green uses one image shared by all groups and ignores GroupIndex. Yellow and red keep
		/// one image per group, and an index outside 0 to 15 is dropped.
		/// </summary>
		public void SetImage(GroupStatusType Status, int GroupIndex, Bitmap ImageBitmap)
		{
			switch (Status)
			{
				case GroupStatusType.Green:
					_GreenImage = ImageBitmap;
					break;
				case GroupStatusType.Yellow:
					if ((GroupIndex >= 0) && (GroupIndex < 16))
						_YellowGroupImage[GroupIndex] = ImageBitmap;
					break;
				case GroupStatusType.Red:
					if ((GroupIndex >= 0) && (GroupIndex < 16))
						_RedGroupImage[GroupIndex] = ImageBitmap;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// These points are used only by PaintLabels, for the two-segment line from a group to its
		/// label row.
		/// </summary>
		public void SetLinePoints(int GroupIndex, Point StartPoint, Point BreakPoint)
		{
			_StartPoint[GroupIndex] = StartPoint;
			_BreakPoint[GroupIndex] = BreakPoint;
		}

		/// <summary>
		/// An index outside 0 to NumberOfGroups-1 is ignored. Percent appears in the label.
		/// </summary>
		public void SetGroupStatus(int GroupIndex, GroupStatusType Status, float Percent)
		{
			if ((GroupIndex >= 0) && (GroupIndex < _NumberOfGroups))
			{
				_GroupStatus[GroupIndex] = Status;
				_GroupPercent[GroupIndex] = Percent;
			}
		}

		/// <summary>
		/// An index outside the active groups reads as Green.
		/// </summary>
		public GroupStatusType GetGroupStatus(int GroupIndex)
		{
			if ((GroupIndex >= 0) && (GroupIndex < _NumberOfGroups))
				return (_GroupStatus[GroupIndex]);
			return (GroupStatusType.Green);
		}

		public void SetGroupName(int GroupIndex, string Name)
		{
			if ((GroupIndex >= 0) && (GroupIndex < _NumberOfGroups))
				_GroupName[GroupIndex] = Name;
		}

		public string GetGroupName(int GroupIndex)
		{
			if ((GroupIndex >= 0) && (GroupIndex < _NumberOfGroups))
				return (_GroupName[GroupIndex]);
			return ("");
		}

		/// <summary>
		/// This is -1 when the last left click hit no group.
		/// </summary>
		public int SelectedGroup
		{
			get { return (_SelectedGroup); }
		}

		private GroupStatusType[] _GroupStatus;
		private string[] _GroupName;
		private float[] _GroupPercent;
		private int _SelectedGroup;
		private Point[] _StartPoint;
		private Point[] _BreakPoint;

		private readonly StrDict m_text = new StrDict();
		private readonly LanguageListener m_languageListener = new LanguageListener();

		public WalkByGraphic()
		{
			this.SetStyle(
				ControlStyles.UserPaint |
				ControlStyles.Opaque |
				ControlStyles.AllPaintingInWmPaint,
				true);

			_OffsetX = 0;
			_OffsetY = 0;

			_NumberOfGroups = 1;
			_SelectedGroup = -1;
			_GroupStatus = new GroupStatusType[16];
			_GroupName = new string[16];
			_GroupPercent = new float[16];
			_YellowGroupImage = new Bitmap[16];
			_RedGroupImage = new Bitmap[16];

			for (int x = 0; x < 16; x++)
			{
				_GroupPercent[x] = 0.0F;
				_GroupStatus[x] = GroupStatusType.Green;
			}
			for (int x = 0; x < 16; x++)
			{
				_RedGroupImage[x] = null;
				_YellowGroupImage[x] = null;
			}
			_StartPoint = new Point[16];
			_BreakPoint = new Point[16];

			// Names get their localized defaults before the listener is attached.
			SetText();
			this.m_languageListener.LanguageSettingsChanged += this.Event_LanguageSettingsChanged;
		}

		private void Event_LanguageSettingsChanged(object sender, EventArgs e)
		{
			this.ReSetText();
		}

		#region SetText/GetText
		private void SetText()
		{
			m_text.Clear();
			// This maps the format key to its string index so GetText can localize it.
			m_text.Add("@Group {0}", Str.Group_R0.Index);

			ReSetText();
		}

		private void ReSetText()
		{
			// Language events may arrive on another thread, so the refresh is marshaled to the UI
			// thread.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new Action(this.ReSetText));
				return;
			}

			// All 16 names are replaced, including any set through SetGroupName. Group 0 becomes
			// "Group 1".
			for (int x = 0; x < 16; x++) this._GroupName[x] = this.GetText("@Group {0}", x + 1);
			Invalidate();
		}

		private string GetText(string sKeyFormat, params ArgBase[] args)
		{
			return m_text.GetText(sKeyFormat, args);
		}
		#endregion

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (e.Button == MouseButtons.Left)
			{
				_SelectedGroup = -1;
				for (int x = 0; x < _NumberOfGroups; x++)
				{
					try
					{
						int xx = e.X;
						// X is clamped to the image's last column, so a click at 500 on a 400-wide
						// image tests column 399.
						if (xx >= _RedGroupImage[x].Width) xx = _RedGroupImage[x].Width - 1;
						if (_RedGroupImage[x].GetPixel(xx, e.Y).A == 255)
						{
							_SelectedGroup = x;
							break;
						}
					}
					catch(Exception exc)
					{
						// A missing image or an out-of-range pixel goes to the handler. The loop
						// moves on to the next group unless the handler asks for a rethrow.
						if (DefaultExceptionHandler.Handle(exc)) throw;
					}

				}
				if (_SelectedGroup != -1)
				{
					// The event carries no group; handlers read SelectedGroup.
					if (h != null) h(this, new EventArgs());
				}
			}
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			IntPtr ipSourceDC = e.Graphics.GetHdc();
			IntPtr ipMemDC = GDI.CreateCompatibleDC(ipSourceDC);
			GDI.SelectObject(ipMemDC, ImageLib.Bitmaps.hUniversal_Background);

			GDI.BitBlt(ipSourceDC, 0, 0, Width, Height, ipMemDC, Location.X + _OffsetX, Location.Y + _OffsetY, GDI.TernaryRasterOperations.SRCCOPY);

			GDI.DeleteDC(ipMemDC);
			e.Graphics.ReleaseHdc();

			// Green groups add nothing beyond this base image.
			if (_GreenImage != null) e.Graphics.DrawImage(_GreenImage, 0, 0);

			for (int x = 0; x < _NumberOfGroups; x++)
			{
				switch (_GroupStatus[x])
				{
					case GroupStatusType.Yellow:
						if (_YellowGroupImage[x] != null) e.Graphics.DrawImage(_YellowGroupImage[x], 0, 0);
						break;
					case GroupStatusType.Red:
						if (_RedGroupImage[x] != null) e.Graphics.DrawImage(_RedGroupImage[x], 0, 0);
						break;
					default:
						break;
				}
			}
			// Labels appear only at exactly this height.
			if (Height == 385) PaintLabels(e.Graphics);
		}

		protected override void OnPaintBackground(PaintEventArgs pevent) { }

		private void PaintLabels(Graphics graphics)
		{
			// The row pitch is 48 px for up to 8 groups and 24 px beyond that, so 8×48 and 16×24
			// both fill 384 px.
			int height = _NumberOfGroups > 8 ? 24 : 48;
			Font font16 = ProjectFonts.SelmerixDefaultFont16;
			Brush brush = Brushes.Black;
			Pen pen = new System.Drawing.Pen(Color.Black);
			pen.Width = 2;
			// The widest name sets where the percentage column starts.
			float nameMaxWidth = 0.0F;
			for (int x = 0; x < _NumberOfGroups; x++)
			{
				float textWidth = graphics.MeasureString(_GroupName[x], font16).Width;
				if (textWidth > nameMaxWidth) nameMaxWidth = textWidth;
			}
			for (int x = 0; x < _NumberOfGroups; x++)
			{
				graphics.DrawLine(pen, _StartPoint[x], _BreakPoint[x]);
				// The second segment ends 16 px below the row top at x 390, just left of the name
				// at x 400.
				graphics.DrawLine(pen, _BreakPoint[x], new Point(390, x * height + 16));
				graphics.DrawString(_GroupName[x], font16, brush, 400, x * height);
				string stgPct = "( " + Number.Format(_GroupPercent[x], "0.000") + " )";
				StringFormat sfFar = new StringFormat();
				sfFar.Alignment = StringAlignment.Far;
				sfFar.LineAlignment = StringAlignment.Near;
				// The percentage is right-aligned in a 120 px box after the widest name. For
				// example, names up to 80 px place it between x 480 and 600.
				graphics.DrawString(stgPct, font16, brush, new RectangleF(400F + nameMaxWidth, x * height, 120, height), sfFar);
			}
			pen.Dispose();
		}
	}
}
