using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	/// <summary>
	/// A small message box that points at a place on the screen; ShowAndFade fades it out after a
	/// while when AutoFade is set, and it closes.
	/// </summary>
	public class FormShowLocation : PShadowForm
	{
		public class Settings
		{
			public Point PointedLocation;
			public string DisplayMessage;
			public bool AutoFade;
			public int FadeAfter_ms = 2000;
		}

		private readonly Settings m_settings;
		private readonly Label m_lblMessage = new Label();
		private readonly Timer m_timer = new Timer();

		public FormShowLocation(Settings settings)
		{
			m_settings = settings;
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			TopMost = true;
			BackColor = Color.LightYellow;
			m_lblMessage.AutoSize = true;
			m_lblMessage.Text = settings.DisplayMessage ?? string.Empty;
			m_lblMessage.Location = new Point(10, 10);
			Controls.Add(m_lblMessage);
			Size size = TextRenderer.MeasureText(m_lblMessage.Text, Font);
			ClientSize = new Size(size.Width + 20, size.Height + 20);
			// The box sits just below and right of the point it points at.
			Location = new Point(settings.PointedLocation.X + 8, settings.PointedLocation.Y + 8);
			m_timer.Tick += Event_Timer_Tick;
		}

		public void ShowAndFade()
		{
			if (!m_settings.AutoFade)
				return;
			m_timer.Interval = m_settings.FadeAfter_ms;
			m_timer.Start();
		}

		private void Event_Timer_Tick(object sender, EventArgs e)
		{
			// After the wait, the box fades out in steps of a tenth, then closes.
			m_timer.Interval = 50;
			if (Opacity > 0.1)
			{
				Opacity -= 0.1;
				return;
			}
			m_timer.Stop();
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_timer.Dispose();
			base.Dispose(disposing);
		}
	}
}
