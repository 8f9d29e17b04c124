/*
 * Wraps a docked DateTimePicker that shows a short date by default, passes the control's font on
 * to it and exposes its value and format.
 */
using System;
using System.Windows.Forms;

namespace PopupDialogLib
{
	/// <summary>A date picked on a calendar drop-down; _LongFormat shows it with the day's name.</summary>
	public class ucDateInput : UserControl
	{
		private readonly DateTimePicker m_picker = new DateTimePicker();

		public ucDateInput()
		{
			m_picker.Dock = DockStyle.Fill;
			m_picker.Format = DateTimePickerFormat.Short;
			Controls.Add(m_picker);
		}

		public DateTime _EditedDate
		{
			// Only the date part is returned; a time given to the setter stays in the picker but
			// never reaches readers.
			get { return m_picker.Value.Date; }
			set { m_picker.Value = value; }
		}

		public bool _LongFormat
		{
			get { return m_picker.Format == DateTimePickerFormat.Long; }
			set { m_picker.Format = value ? DateTimePickerFormat.Long : DateTimePickerFormat.Short; }
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			m_picker.Font = Font;
		}
	}
}
