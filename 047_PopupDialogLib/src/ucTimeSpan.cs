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

		public ucTimeSpan()
		{
			foreach (DateTimePicker picker in new[] { m_from, m_to })
			{
				picker.Format = DateTimePickerFormat.Custom;
				picker.CustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " +
					System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
				picker.Dock = DockStyle.Top;
				Controls.Add(picker);
			}
			m_to.BringToFront();
			m_from.Value = DateTime.Today;
			m_to.Value = DateTime.Now;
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
			m_from.Font = m_to.Font = Font;
		}
	}
}
