/*
 * Paints a line graph of raw mass sensor samples, with a localized title and correlation text
 * drawn over it. SetMassProfile copies the sample count, the samples and the text lines into
 * fields and then forces a repaint. The Paint handler and ToBitMap both go through Draw, so the
 * control and the exported image come from the same rendering. The title is looked up by key in a
 * dictionary that is filled at construction.
 */
namespace PopupDialogLib
{
	public class MassProfileBox : System.Windows.Forms.PictureBox
	{
		public int MassWordCount { set { m_MassWordCount = value; } }
		private readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();
		/// <summary>
		/// Draw reads this many entries from m_profile, so it must not exceed the length of that
		/// array.
		/// </summary>
		private int m_MassWordCount = 0;
		private readonly Misc.Intellispec.LanguageListener m_languageListener = new Misc.Intellispec.LanguageListener();
		private int[] m_profile = null;
		private string[] m_correlationData = null;
		private System.Drawing.Color m_drawColor = System.Drawing.Color.Cyan;
		private string m_specialCorrelationTitle = null;
		public System.Drawing.Color _drawColor { get { return m_drawColor; } set { m_drawColor = value; } }

		public MassProfileBox()
		{
			SetText();
			this.Paint += new System.Windows.Forms.PaintEventHandler(OnPaint);
			m_languageListener.LanguageSettingsChanged += new System.EventHandler(Event_LanguageSettingsChanged);
		}

		private void Event_LanguageSettingsChanged(object sender, System.EventArgs e)
		{
			ReSetText();
		}

		/// <summary>
		/// Registers the title key with its default text; Draw fetches the title through GetText
		/// using the same key.
		/// </summary>
		private void SetText()
		{
			m_text.Clear();
			m_text.Add("@Mass Sensor Raw Output", Selmerix.Localization.Str.Mass_Sensor_Raw_Output.Dflt);
		}

		private void ReSetText()
		{
		}

		private string GetText(string sKeyFormat, params Selmerix.Localization.ArgBase[] args)
		{
			return m_text.GetText(sKeyFormat, args);
		}

		/// <summary>
		/// Joins the lines with newlines and turns null entries into blank lines, so {"a", null,
		/// "b"} yields "a\n\nb"; with no data the result is empty.
		/// </summary>
		private string GetCorrelationOverlayText()
		{
			string correlationText = "";

			if (m_correlationData != null)
			{
				for (int i = 0; i < m_correlationData.Length; i++)
				{
					correlationText = correlationText + GetCorrelationValue(i);
					if (i != m_correlationData.Length - 1)
						correlationText = correlationText + "\n";
				}
			}
			return correlationText;
		}
	


		private void Draw(System.Drawing.Graphics g)
		{
			// count samples split the width into count + 1 equal spaces.
			int nSpacer = Size.Width / (m_MassWordCount+1);
			// With 4 samples on a 100-pixel width, nSpacer is 20, and the points fall at x = 20,
			// 40, 60 and 80.
			int Posx = nSpacer;
			double Ht = Size.Height;

			if (m_profile != null)
			{

				// Samples are scaled against 4096, with 0 at the bottom edge and 4096 at the top;
				// a sample of 1024 on a 200-pixel height gives y = 150.
				double LastPos = Ht - Ht * (m_profile[0] / 4096.0);

				// The black background is filled only when a profile has been set.
				g.FillRectangle(System.Drawing.Brushes.Black, 0, 0, this.Size.Width, this.Size.Height);

				// Each pass joins sample i-1 to sample i, so a count of n samples draws n-1
				// segments.
				for (int i = 1; i < m_MassWordCount; i++)
				{

					double NewPos = Ht - Ht * (m_profile[i] / 4096.0);

					System.Drawing.Point p1 = new System.Drawing.Point(Posx, (int)LastPos);
					System.Drawing.Point p2 = new System.Drawing.Point(Posx + nSpacer, (int)NewPos);
					using (System.Drawing.Pen simplePen = new System.Drawing.Pen(_drawColor))
					{
						g.DrawLine(simplePen, p1, p2);
					}
					LastPos = NewPos;
					Posx += nSpacer;
				}
			}

			string title = GetText("@Mass Sensor Raw Output");
			System.Drawing.SizeF titleSize = g.MeasureString(title, GUIElementsLib.ProjectFonts.SelmerixNonBoldFont10);
			using (System.Drawing.SolidBrush rawOutputPen = new System.Drawing.SolidBrush(m_drawColor))
			{
				// Right-aligns the title using its measured width, leaving a 6-pixel margin from
				// the right edge.
				g.DrawString(title,
					GUIElementsLib.ProjectFonts.SelmerixNonBoldFont10,
					rawOutputPen,
					new System.Drawing.PointF(Width - titleSize.Width - 6, 3f)
				);
			}

			System.Drawing.PointF textPos = new System.Drawing.PointF(3f, 3f);

			if (m_specialCorrelationTitle != null)
			{
				g.DrawString(m_specialCorrelationTitle,
					GUIElementsLib.ProjectFonts.SelmerixNonBoldFont10,
					System.Drawing.Brushes.Lime,
					textPos);
				// Shifts the correlation text down by one font line so that it starts below the
				// special title.
				textPos.Y += GUIElementsLib.ProjectFonts.SelmerixNonBoldFont10.GetHeight();
			}

			string correlationText = GetCorrelationOverlayText();
			g.DrawString(correlationText,
				GUIElementsLib.ProjectFonts.SelmerixNonBoldFont10,
				System.Drawing.Brushes.White,
				textPos);
		}

		private void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Draw(e.Graphics);
		}

		public System.Drawing.Bitmap ToBitMap()
		{
			// The Graphics object is disposed once Draw finishes, but the returned bitmap belongs
			// to the caller, who must dispose it.
			System.Drawing.Bitmap bitmap =
				new System.Drawing.Bitmap(this.Size.Width, this.Size.Height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
			{
				Draw(g);
			}
			return bitmap;
		}

		public void SetSize(int x, int y)
		{
			System.Drawing.Size NewSize = new System.Drawing.Size(x, y);

			Size = NewSize;
		}

		private string GetCorrelationValue(int which)
		{
			return (m_correlationData[which]==null ? "" : m_correlationData[which]);
		}

		public void SetMassProfile(int[] theProfile, string specialCorrelationTitle, string[] correlationInfo, int size, System.Drawing.Rectangle backgroundRect)
		{
			// Only the first size samples are copied, so theProfile must hold at least that many
			// and correlationInfo must not be null; because both arrays are copied, later changes
			// to the caller's arrays do not change the display.
			m_MassWordCount = size;
			m_specialCorrelationTitle = specialCorrelationTitle;
			m_profile = new int[size];

			for (int i = 0; i < size; i++)
				m_profile[i] = theProfile[i];

			m_correlationData = new string[correlationInfo.Length];
			for (int i = 0; i < correlationInfo.Length; i++)
				m_correlationData[i] = correlationInfo[i];

			// Refresh repaints at once, so the new data is on screen before this method returns.
			this.Refresh();
		}
	}
}
