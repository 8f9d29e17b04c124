using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	/// <summary>
	/// A span of time: its start and its end, each a date and a time of day, one above the other.
	/// </summary>
	public class ucTimeSpan : UserControl
	{
		public enum LayoutType
		{
			DateAndTimeStackedVeritically
		}

		private readonly DateTimePicker m_from = new DateTimePicker();
		private readonly DateTimePicker m_to = new DateTimePicker();
		private readonly Label m_lblFrom = new Label { AutoSize = true, Text = Selmerix.Localization.Msg.S("`From").ToTranslatedString() };
		private readonly Label m_lblTo = new Label { AutoSize = true, Text = Selmerix.Localization.Msg.S("`To").ToTranslatedString() };

		public ucTimeSpan()
		{
			foreach (DateTimePicker picker in new[] { m_from, m_to })
			{
				picker.Format = DateTimePickerFormat.Custom;
				picker.CustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " +
					System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
				Controls.Add(picker);
			}
			Controls.Add(m_lblFrom);
			Controls.Add(m_lblTo);
			m_from.Value = DateTime.Today;
			m_to.Value = DateTime.Now;
		}

		/// <summary>
		/// From above To, each picker as wide as its longest text, its caption left of it.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			m_lblFrom.Visible = m_lblTo.Visible = _ShowCaptions;
			int x = _ShowCaptions ? Math.Max(m_lblFrom.PreferredWidth, m_lblTo.PreferredWidth) + _HGap : 0;
			int width = TextRenderer.MeasureText(new DateTime(2000, 12, 27, 23, 59, 59).ToString(m_from.CustomFormat), m_from.Font).Width + 2 * m_from.Height;
			m_from.SetBounds(x, 0, width, m_from.PreferredHeight);
			m_to.SetBounds(x, m_from.Bottom + _VGap, width, m_to.PreferredHeight);
			m_lblFrom.Location = new Point(0, m_from.Top + (m_from.Height - m_lblFrom.Height) / 2);
			m_lblTo.Location = new Point(0, m_to.Top + (m_to.Height - m_lblTo.Height) / 2);
			base.OnLayout(e);
		}

		public LayoutType _Layout { get; set; }
		public ucDateAndTime.DialogOpeningPosition _DefaultDialogOpeningPosition { get; set; }
		public Misc.Enumerations.TimeMode _TimeMode { get; set; }
		public int _DateToTimeSpacing { get; set; }
		public int _HGap { get; set; }
		public int _VGap { get; set; }
		public bool _ShowCaptions { get; set; }
		public bool _ShowEditDialogTitle { get; set; }
		public bool _ShowDate { get; set; } = true;
		public bool _ShowTime { get; set; } = true;
		public bool _LongDateFormat { get; set; }

		/// <summary>Seconds are shown with the time of day.</summary>
		public bool _ShowSeconds
		{
			get { return m_from.CustomFormat.EndsWith(":ss"); }
			set
			{
				var f = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
				string format = f.ShortDatePattern + " " + (value ? f.LongTimePattern : f.ShortTimePattern);
				m_from.CustomFormat = m_to.CustomFormat = format;
			}
		}

		/// <summary>The earliest time that can be chosen (the zero DateTime: no limit).</summary>
		public DateTime _MinimumDateAndTime
		{
			get { return m_from.MinDate; }
			set { m_from.MinDate = m_to.MinDate = value.Ticks == 0 ? DateTimePicker.MinimumDateTime : value; }
		}

		/// <summary>The latest time that can be chosen (the zero DateTime: no limit).</summary>
		public DateTime _MaximumDateAndTime
		{
			get { return m_from.MaxDate; }
			set { m_from.MaxDate = m_to.MaxDate = value.Ticks == 0 ? DateTimePicker.MaximumDateTime : value; }
		}

		public DateTime _EditedDateAndTimeFrom
		{
			get { return m_from.Value; }
			set { m_from.Value = value; }
		}

		public DateTime _EditedDateAndTimeTo
		{
			get { return m_to.Value; }
			set { m_to.Value = value; }
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			m_from.Font = m_to.Font = m_lblFrom.Font = m_lblTo.Font = Font;
		}
	}
}
