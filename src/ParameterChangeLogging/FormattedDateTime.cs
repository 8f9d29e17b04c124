using System;

namespace ParameterChangeLogging
{
	public class FormattedDateTime
	{
		private readonly DateTime m_value;
		public DateTime Value { get { return m_value; } }
		/// <summary>
		/// A null wrapper converts to default(DateTime) instead of throwing.
		/// </summary>
		public static implicit operator DateTime(FormattedDateTime src) { if (src == null) { return default(DateTime); } return src.Value; }
		public static explicit operator FormattedDateTime(DateTime src) { return new FormattedDateTime(src); }
		public Func<FormattedDateTime, string> Format = null;
		public FormattedDateTime(DateTime timeStamp) { m_value = timeStamp; }
		public override string ToString()
		{
			try
			{
				if (Format != null) { return Format(this); }
				return Misc.Text.TimeAndDate.Format(Value, "yyyy-MM-dd HH:mm:ss");
			}
			catch (Exception)
			{
				return "(error formatting)" + Value.ToString();
			}
		}
	}
}
