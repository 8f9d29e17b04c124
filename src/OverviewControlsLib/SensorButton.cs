/*
 * Draws one sensor tile with the sensor name across the top, a thumbnail or mass gauge at the
 * left, and the defect count and defect percentage stacked at the right. The constructor builds
 * the child panels and calls SetText, which loads localized captions and then ReSetText. ReSetText
 * measures the text column with FindLayout, marks every item for redraw and invalidates the tile.
 * OnPaint draws the stretched background, the name and the text, then raises ThumbnailRepaint.
 * SetStatistics repaints only the changed numbers straight away, and a language change reruns
 * ReSetText.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GUIElementsLib;
using ImageLib;
using IntellispecResources;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Text;
using Selmerix.Localization;
using PopupDialogLib;
using PaintlessImagePanel = PopupDialogLib.PaintlessImagePanel;

namespace OverviewControlsLib
{
	public class SensorButton : TransPanel
	{
		/// <summary>
		/// The add and remove accessors lock on the instance. Handlers run at the end of every
		/// OnPaint, after the tile's own background and text are drawn.
		/// </summary>
		public event EventHandler ThumbnailRepaint
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_thumbnailRepaint += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_thumbnailRepaint -= value;
			}
		}

		/// <summary>
		/// Holds one text item of the right-hand column. FindLayout fills its font size, measured
		/// size and position, PaintText sets its text and enabled state, and Draw renders it at
		/// that position.
		/// </summary>
		private class PaintItemInfo
		{
			public float _X;

			public float _Y;

			public float _FontSize;

			public string _Text;

			public SizeF _szMeasuredText;

			public bool _enabled;

			/// <summary>
			/// This is the stored measured height, which Measure and FindLayout both store 5 px
			/// short of the GDI+ result, so stacked items sit closer together.
			/// </summary>
			public float _Height => _szMeasuredText.Height;

			public float _Width => _szMeasuredText.Width;

			/// <summary>
			/// Builds a new font from the stored size on each call. The brush uses the theme's text
			/// colour when enabled and the disabled sensor colour otherwise.
			/// </summary>
			public void Draw(Graphics g, FontStyle style)
			{
				using (Font font = new Font(ProjectFonts.SelmerixDefaultFontFamily, _FontSize, style))
				{
					using SolidBrush brush = new SolidBrush(_enabled ? Misc.GUI.ThemesHelper.Is6i ? Misc.GUI.ThemesHelper.PelbezoBlueText : Color.White : ProjectColors.DisabledSensorTextColor);
					g.DrawString(_Text, font, brush, _X, _Y);
				}
			}

			/// <summary>
			/// Only the size goes into _szMeasuredText, and _Text is left unchanged. So the text
			/// measured here can differ from the text drawn later, as with the sample numbers that
			/// FindLayout passes.
			/// </summary>
			public void Measure(Graphics g, string text, FontStyle style)
			{
				using Font font = new Font(ProjectFonts.SelmerixDefaultFontFamily, _FontSize, style);
				Size proposedSize = new Size(int.MaxValue, int.MaxValue);
				TextFormatFlags flags = TextFormatFlags.NoPadding;
				SizeF sizeF = TextRenderer.MeasureText(g, text, font, proposedSize, flags);
				sizeF = (_szMeasuredText = g.MeasureString(text, font));
				_szMeasuredText.Height -= 5f;
			}
		}

		private EventHandler m_thumbnailRepaint;

		/// <summary>
		/// Any value except Crimson is replaced by the theme text colour, so only Crimson or that
		/// colour is ever stored. For example, setting Red stores White when the 6i theme is off.
		/// </summary>
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				if (value != Color.Crimson)
				{
					value = (Misc.GUI.ThemesHelper.Is6i ? Misc.GUI.ThemesHelper.PelbezoBlueText : Color.White);
				}
				base.ForeColor = value;
			}
		}

		private string m_sensorName = "";

		private readonly PaintItemInfo m_infoCaptionDefects = new PaintItemInfo();

		private readonly PaintItemInfo m_infoValueDefects = new PaintItemInfo();

		private readonly PaintItemInfo m_infoCaptionDefectPercent = new PaintItemInfo();

		private readonly PaintItemInfo m_infoValueDefectPercent = new PaintItemInfo();

		private readonly StrDict m_text = new StrDict();

		private readonly LanguageListener m_languageListener = new LanguageListener();

		private Color DisabledColor;

		private bool m_isMassSensor;

		private int m_totalDefects;

		/// <summary>
		/// This flag and the other NeedsRedraw flags mark what PaintText or PaintName must draw
		/// next. Each is cleared once its item is drawn, and OnPaint and ReSetText set them all
		/// again.
		/// </summary>
		private bool m_totalDefectsNeedsRedraw;

		private float m_defectPercent;

		private bool m_defectPercentNeedsRedraw;

		private bool m_sensorNameNeedsRedraw;

		private bool m_defectPercentCaptionNeedsRedraw;

		private bool m_totalDefectsCaptionNeedsRedraw;

		/// <summary>
		/// Starts as the resource bitmap, and OnPaint replaces it with a copy stretched to the
		/// control size. PaintText copies rectangles from it to erase old numbers.
		/// </summary>
		private Bitmap _BackgroundBitmap;

		private PaintlessPanel _ThumbnailBorderPanel;

		private PopupDialogLib.PaintlessImagePanel _ThumbnailImagePictureBox;

		private MassPictureBox _MassDisplay;

		/// <summary>
		/// The redraw flag is set only when the value actually changes. Assigning the same count
		/// leaves the flag as it was.
		/// </summary>
		private int _TotalDefects
		{
			get
			{
				return m_totalDefects;
			}
			set
			{
				bool changed = _TotalDefects != value;
				m_totalDefects = value;
				if (changed)
				{
					m_totalDefectsNeedsRedraw = true;
				}
			}
		}

		private bool _TotalDefectsNeedsRedraw
		{
			get
			{
				return m_totalDefectsNeedsRedraw;
			}
			set
			{
				m_totalDefectsNeedsRedraw = value;
			}
		}

		private float _DefectPercent
		{
			get
			{
				return m_defectPercent;
			}
			set
			{
				bool changed = _DefectPercent != value;
				m_defectPercent = value;
				if (changed)
				{
					m_defectPercentNeedsRedraw = true;
				}
			}
		}

		private bool _DefectPercentNeedsRedraw
		{
			get
			{
				return m_defectPercentNeedsRedraw;
			}
			set
			{
				m_defectPercentNeedsRedraw = value;
			}
		}

		public string SensorName
		{
			get
			{
				return m_sensorName;
			}
			set
			{
				// Null is stored as an empty string. The change test is an ordinal comparison, so
				// a case-only change still triggers a redraw.
				value = value ?? "";
				bool changed = !string.Equals(value, SensorName);
				m_sensorName = value;
				if (changed)
				{
					m_sensorNameNeedsRedraw = true;
				}
			}
		}

		public override System.Windows.Forms.Cursor Cursor => Misc.GUI.PCursors.Clickable();

		/// <summary>
		/// Copies all limits, the value, the units and the format to the mass display, with the
		/// arrow state fixed to linear. It then forces a synchronous Refresh.
		/// </summary>
		public void SetMassImageData(double uReject, double lReject, double uWarning, double lWarning, double massValue, Msg units, MassPictureBox.dataFormat displayFormat)
		{
			_MassDisplay.warningLimitHigh = uWarning;
			_MassDisplay.warningLimitLow = lWarning;
			_MassDisplay.failLimitHigh = uReject;
			_MassDisplay.failLimitLow = lReject;
			_MassDisplay.value = massValue;
			_MassDisplay.ArrowState = MassPictureBox.arrowState.linear;
			_MassDisplay.DataFormat = displayFormat;
			_MassDisplay.units = units;
			_MassDisplay.Refresh();
		}

		public IntPtr GetBorderHandle()
		{
			return _ThumbnailBorderPanel.Handle;
		}

		public IntPtr GetImageHandle()
		{
			return _ThumbnailImagePictureBox.Handle;
		}

		/// <summary>
		/// The percentage is worked out in float, so there is no integer truncation: 3 defects out
		/// of 40 parts gives 7.5. Zero parts gives 0 rather than a division by zero. Drawing
		/// happens at once through CreateGraphics, without Invalidate, and only when one of the two
		/// numbers changed.
		/// </summary>
		public void SetStatistics(int TotalParts, int TotalDefects)
		{
			if (TotalParts != 0)
			{
				_DefectPercent = 100f * TotalDefects / TotalParts;
			}
			else
			{
				_DefectPercent = 0f;
			}
			_TotalDefects = TotalDefects;
			if (_TotalDefectsNeedsRedraw || _DefectPercentNeedsRedraw)
			{
				using Graphics g = CreateGraphics();
				PaintText(g);
			}
		}

		/// <summary>
		/// Fits the thumbnail to the sensor's aspect ratio at a height of 90. A 4:3 sensor (640x480
		/// gives 480*4/3 = 640), or a zero height, keeps 120x90. For 1280x720 the width would be
		/// 90*1280/720 = 160, which is clamped to 124, and the height becomes 124*720/1280 = 69.75,
		/// truncated to 69. The border panel is always 4 px larger each way.
		/// </summary>
		public void SizeHeartbeat(int SensorWidth, int SensorHeight)
		{
			int width = 120;
			int height = 90;
			if (SensorWidth != SensorHeight * 4 / 3 && SensorHeight != 0)
			{
				width = height * SensorWidth / SensorHeight;
				if (width > 124)
				{
					width = 124;
					height = (int)((double)width * (double)SensorHeight / (double)SensorWidth);
				}
			}
			_ThumbnailBorderPanel.Size = new Size(width + 4, height + 4);
			_ThumbnailImagePictureBox.Size = new Size(width, height);
			_MassDisplay.Size = _ThumbnailImagePictureBox.Size;
		}

		/// <summary>
		/// Refills the key table from the current language strings, then rebuilds the layout.
		/// </summary>
		private void SetText()
		{
			m_text.Clear();
			m_text.Add("@Defects", Str.Defects.Dflt);
			m_text.Add("@Defect %", Str.Defect_percent_.Dflt);
			m_text.Add("@Disabled", Str.Disabled.Dflt);
			m_text.Add("@Disabled[Sensor]", Str.Disabled.Sensor);
			m_text.Add("@Disabled[Camera]", Str.Disabled.Camera);
			ReSetText();
		}

		/// <summary>
		/// Calls from another thread are re-posted to the UI thread with BeginInvoke. Caption text
		/// and font sizes depend on the language, so the layout is recomputed before every item is
		/// flagged and the tile is invalidated.
		/// </summary>
		private void ReSetText()
		{
			if (base.InvokeRequired)
			{
				BeginInvoke(new Action(ReSetText));
				return;
			}
			using (Graphics g = CreateGraphics())
			{
				FindLayout(g);
			}
			m_sensorNameNeedsRedraw = true;
			m_totalDefectsCaptionNeedsRedraw = true;
			m_defectPercentCaptionNeedsRedraw = true;
			_TotalDefectsNeedsRedraw = true;
			_DefectPercentNeedsRedraw = true;
			Invalidate();
		}

		private string GetText(string sKeyFormat, params ArgBase[] args)
		{
			return m_text.GetText(sKeyFormat, args);
		}

		public SensorButton()
			: this(isMassSensor: false)
		{
		}

		/// <summary>
		/// The tile is fixed at 131x157. The image panel and the mass display share the same spot
		/// inside the border panel, and isMassSensor chooses which one is visible. Clicks on all
		/// three children are forwarded as clicks on the tile.
		/// </summary>
		public SensorButton(bool isMassSensor)
		{
			DisabledColor = ProjectColors.DisabledSensorTextColor;
			ForeColor = (Misc.GUI.ThemesHelper.Is6i ? Misc.GUI.ThemesHelper.PelbezoBlueText : Color.White);
			_TotalDefects = 0;
			_DefectPercent = 0f;
			_BackgroundBitmap = OverviewBitmaps.SensorButton;
			_ThumbnailBorderPanel = new PaintlessPanel();
			_ThumbnailBorderPanel.Location = new Point(8, 45);
			_ThumbnailBorderPanel.Size = new Size(124, 94);
			_ThumbnailBorderPanel.MouseClick += Child_MouseClick;
			_ThumbnailImagePictureBox = new PopupDialogLib.PaintlessImagePanel();
			_MassDisplay = new MassPictureBox();
			_MassDisplay.drawBackground = true;
			_ThumbnailImagePictureBox.Location = new Point(2, 2);
			_MassDisplay.Location = _ThumbnailImagePictureBox.Location;
			_ThumbnailImagePictureBox.Size = new Size(120, 90);
			_MassDisplay.Size = _ThumbnailImagePictureBox.Size;
			_ThumbnailImagePictureBox.MouseClick += Child_MouseClick;
			_MassDisplay.MouseClick += Child_MouseClick;
			_ThumbnailBorderPanel.Controls.Add(_ThumbnailImagePictureBox);
			_ThumbnailBorderPanel.Controls.Add(_MassDisplay);
			_ThumbnailImagePictureBox.Visible = !isMassSensor;
			_MassDisplay.Visible = isMassSensor;
			m_isMassSensor = isMassSensor;
			// When the global invalid-image background display is on, the image panel's own
			// background painting is turned off.
			if (GlobalSettings.InvalidImageDisplaySettings.IsBackgroundDisplayed)
			{
				_ThumbnailImagePictureBox._PaintBackgroundEnabled = false;
			}
			base.Controls.Add(_ThumbnailBorderPanel);
			base.Size = new Size(131, 157);
			SetText();
			m_languageListener.LanguageSettingsChanged += Event_LanguageSettingsChanged;
		}

		private void Event_LanguageSettingsChanged(object sender, EventArgs e)
		{
			ReSetText();
		}

		/// <summary>
		/// A full paint redraws the whole area, so every redraw flag is set first. Exceptions go to
		/// DefaultExceptionHandler and are rethrown only when it returns true.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				Graphics graphics = e.Graphics;
				m_sensorNameNeedsRedraw = true;
				m_defectPercentCaptionNeedsRedraw = true;
				m_totalDefectsCaptionNeedsRedraw = true;
				_DefectPercentNeedsRedraw = true;
				_TotalDefectsNeedsRedraw = true;
				// The background stretched to the control size, kept: SetStatistics erases the old
				// numbers from it (the unstretched one covers them only where it has the tile's size).
				if (_BackgroundBitmap == null || _BackgroundBitmap.Size != Size)
				{
					_BackgroundBitmap = new Bitmap(OverviewBitmaps.SensorButton, Size);
				}
				// Drawn first so the name and text land on top of it.
				graphics.DrawImage(_BackgroundBitmap, 0, 0);
				PaintName(graphics);
				PaintText(graphics);
				if (m_thumbnailRepaint != null)
				{
					m_thumbnailRepaint(this, new EventArgs());
				}
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Draws the name at (0, 2) in the 28-size font, using the disabled colour when the tile is
		/// not enabled.
		/// </summary>
		private void PaintName(Graphics g)
		{
			if (m_sensorNameNeedsRedraw)
			{
				g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
				using (Brush brush = new SolidBrush(Enabled ? ForeColor : DisabledColor))
				{
					g.DrawString(SensorName, ProjectFonts.SelmerixDefaultFont28, brush, 0f, 2f);
				}
				m_sensorNameNeedsRedraw = false;
			}
		}

		/// <summary>
		/// Lays out the right-hand column: a defects caption and value, then a percent caption and
		/// value, inside an area 104 px high starting at y = 44. The values are measured with the
		/// widest expected samples, 10000000 and 100.000, so later numbers fit in the measured
		/// slots.
		/// </summary>
		private void FindLayout(Graphics g)
		{
			int top = 44;
			int left = 130;
			g.PageUnit = GraphicsUnit.Pixel;
			float margin = 12f;
			float bottomMargin = 9f;
			float maxWidth = 118f;
			float areaHeight = 104f;
			float minScale = 0.8f;
			g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			m_infoValueDefects._FontSize = 14f;
			m_infoValueDefects.Measure(g, Misc.Text.Number.Format(10000000), FontStyle.Bold);
			m_infoValueDefectPercent._FontSize = 14f;
			m_infoValueDefectPercent.Measure(g, Misc.Text.Number.Format(100.0, "0.000"), FontStyle.Bold);
			// The two captions share what is left of the area height. For example, values 20 px
			// high each leave (104 - 40) / 2 = 32 px per caption.
			float captionHeight = areaHeight - (m_infoValueDefects._Height + m_infoValueDefectPercent._Height);
			captionHeight /= 2f;
			using (Font font = new Font(ProjectFonts.SelmerixDefaultFontFamily, 14f, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, 0))
			{
				string text = GetText("@Defects");
				string reducedText;
				// Returns the font size to use and may also shorten the text. Either kind of
				// change counts as a reduction below, and the caption is then measured with a font
				// of the returned size.
				float fontSize = Misc.GUI.LayoutHelper.ReduceFontSize(g, text, font, 8f, new Size((int)maxWidth, (int)captionHeight), out reducedText, minScale);
				bool reduced = fontSize != font.Size || !string.Equals(text, reducedText);
				SizeF sizeF;
				if (reduced)
				{
					using Font font2 = new Font(font.FontFamily, fontSize, font.Style);
					m_infoCaptionDefects._FontSize = font2.SizeInPoints;
					sizeF = g.MeasureString(reducedText, font2);
				}
				else
				{
					m_infoCaptionDefects._FontSize = font.SizeInPoints;
					sizeF = g.MeasureString(reducedText, font);
				}
				m_infoCaptionDefects._Text = reducedText;
				sizeF.Height -= 5f;
				m_infoCaptionDefects._szMeasuredText = sizeF;
			}
			using (Font font3 = new Font(ProjectFonts.SelmerixDefaultFontFamily, 14f, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, 0))
			{
				string text = GetText("@Defect %");
				string reducedText;
				float fontSize = Misc.GUI.LayoutHelper.ReduceFontSize(g, text, font3, 8f, new Size((int)maxWidth, (int)captionHeight), out reducedText, minScale);
				bool reduced = fontSize != font3.Size || !string.Equals(text, reducedText);
				SizeF sizeF;
				if (reduced)
				{
					using Font font4 = new Font(font3.FontFamily, fontSize, font3.Style);
					sizeF = g.MeasureString(reducedText, font4);
					m_infoCaptionDefectPercent._FontSize = font4.SizeInPoints;
				}
				else
				{
					sizeF = g.MeasureString(reducedText, font3);
					m_infoCaptionDefectPercent._FontSize = font3.SizeInPoints;
				}
				sizeF.Height -= 5f;
				m_infoCaptionDefectPercent._szMeasuredText = sizeF;
				m_infoCaptionDefectPercent._Text = reducedText;
			}
			// The column starts at 130 + 12 = 142. A caption wider than 118 - 12 = 106 px moves
			// the whole column left: a 120 px caption gives an overflow of 14 and x = 128.
			float x = left + margin;
			float width = m_infoCaptionDefects._Width;
			if (width < m_infoCaptionDefectPercent._Width)
			{
				width = m_infoCaptionDefectPercent._Width;
			}
			float availableWidth = maxWidth - margin;
			float overflow = width - availableWidth;
			if (overflow > 0f)
			{
				x -= overflow;
			}
			// Items are stacked top to bottom, each starting where the previous one's shortened
			// height ends.
			float y = top;
			m_infoCaptionDefects._X = x;
			m_infoCaptionDefects._Y = y;
			y += m_infoCaptionDefects._szMeasuredText.Height;
			m_infoValueDefects._X = x;
			m_infoValueDefects._Y = y;
			y += m_infoValueDefects._szMeasuredText.Height;
			m_infoCaptionDefectPercent._X = x;
			m_infoCaptionDefectPercent._Y = y;
			y += m_infoCaptionDefectPercent._szMeasuredText.Height;
			m_infoValueDefectPercent._X = x;
			m_infoValueDefectPercent._Y = y;
			y += m_infoValueDefectPercent._szMeasuredText.Height;
			// If the stack ends above 44 + 104 - 9 = 139, only the percent pair is pushed down so
			// that it ends at 139, and the defects pair stays at the top. For example, a stack
			// ending at y = 120 moves the percent pair down by 19.
			float bottom = top + areaHeight;
			if (y + bottomMargin < bottom)
			{
				float shift = bottom - bottomMargin - y;
				m_infoValueDefectPercent._Y += shift;
				m_infoCaptionDefectPercent._Y += shift;
			}
		}

		/// <summary>
		/// Hiding the border panel also hides the mass display it contains. The image panel stays
		/// hidden for mass sensors either way. Refresh repaints the tile so that the disabled text
		/// and the dashes appear at once.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			_ThumbnailBorderPanel.Visible = Enabled;
			_ThumbnailImagePictureBox.Visible = !m_isMassSensor && Enabled;
			Refresh();
			base.OnEnabledChanged(e);
		}

		/// <summary>
		/// Captions are drawn only while their flags are set. The "Disabled" text goes at (15, 86),
		/// over the area where the hidden thumbnail was, every time this runs on a disabled tile.
		/// </summary>
		private void PaintText(Graphics graphics)
		{
			Font selmerixDefaultFont = ProjectFonts.SelmerixDefaultFont14;
			graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			m_infoCaptionDefects._enabled = Enabled;
			if (m_totalDefectsCaptionNeedsRedraw)
			{
				m_infoCaptionDefects.Draw(graphics, FontStyle.Bold | FontStyle.Underline);
				m_totalDefectsCaptionNeedsRedraw = false;
			}
			m_infoCaptionDefectPercent._enabled = Enabled;
			if (m_defectPercentCaptionNeedsRedraw)
			{
				m_infoCaptionDefectPercent.Draw(graphics, FontStyle.Bold | FontStyle.Underline);
				m_defectPercentCaptionNeedsRedraw = false;
			}
			if (!Enabled)
			{
				using (Brush brush = new SolidBrush(DisabledColor))
				{
					graphics.DrawString(GetText("@Disabled"), selmerixDefaultFont, brush, new PointF(15f, 86f));
				}
			}
			if (_TotalDefectsNeedsRedraw)
			{
				// Erases the old digits by copying the same rectangle of the stretched background
				// onto itself. The source and destination rectangles are equal, so the pixels line
				// up. The rectangle is 10 px wider than the measured sample, starts 2 px lower and
				// is 2 px shorter.
				if (_BackgroundBitmap != null)
				{
					PaintItemInfo infoValueDefects = m_infoValueDefects;
					m_infoValueDefects._enabled = Enabled;
					float x = infoValueDefects._X;
					float top = infoValueDefects._Y + 2f;
					float width = infoValueDefects._Width + 10f;
					float height = infoValueDefects._Height - 2f;
					RectangleF rectangleF = new RectangleF(x, top, width, height);
					graphics.DrawImage(_BackgroundBitmap, rectangleF, rectangleF, GraphicsUnit.Pixel);
				}
				// A disabled tile shows "---" instead of the count.
				m_infoValueDefects._Text = (Enabled ? Misc.Text.Number.Format(_TotalDefects) : "---");
				m_infoValueDefects.Draw(graphics, FontStyle.Bold);
				_TotalDefectsNeedsRedraw = false;
			}
			if (_DefectPercentNeedsRedraw)
			{
				if (_BackgroundBitmap != null)
				{
					m_infoValueDefectPercent._enabled = Enabled;
					PaintItemInfo infoValueDefectPercent = m_infoValueDefectPercent;
					float x2 = infoValueDefectPercent._X;
					float top2 = infoValueDefectPercent._Y + 2f;
					float width2 = infoValueDefectPercent._Width + 10f;
					float height2 = infoValueDefectPercent._Height - 2f;
					RectangleF rectangleF2 = new RectangleF(x2, top2, width2, height2);
					graphics.DrawImage(_BackgroundBitmap, rectangleF2, rectangleF2, GraphicsUnit.Pixel);
				}
				// The percentage is formatted with three decimals, matching the 100.000 sample
				// measured in FindLayout.
				m_infoValueDefectPercent._Text = (Enabled ? Misc.Text.Number.Format(_DefectPercent, "0.000") : "---");
				m_infoValueDefectPercent.Draw(graphics, FontStyle.Bold);
				_DefectPercentNeedsRedraw = false;
			}
		}

		/// <summary>
		/// The event arguments are passed on unchanged, so the click location stays relative to the
		/// child that was clicked.
		/// </summary>
		private void Child_MouseClick(object sender, MouseEventArgs e)
		{
			OnMouseClick(e);
		}
	}
}
