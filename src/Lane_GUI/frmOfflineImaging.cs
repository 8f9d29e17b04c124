using System;
using System.Drawing;
using System.Windows.Forms;
using LaneConfigurationLib;
using Misc.Exceptions;
using PopupDialogLib;
using RemoteClassLib;

namespace Lane_GUI
{
	/// <summary>
	/// A sensor's images taken while the lane is offline (Hardware setup, Offline Imaging): the
	/// real-time process draws them in this screen's picture; Snap takes one, Run takes them one
	/// after the other until Stop.
	/// </summary>
	public class frmOfflineImaging : PShadowForm
	{
		private readonly int m_sensorIndex;
		private readonly ImageCommands.OfflineImagingSession m_session;
		private readonly PictureBox m_picImage = new PictureBox();
		private readonly Button m_btnRun = new Button();
		private readonly Timer m_timer = new Timer { Interval = 200 };

		public frmOfflineImaging(int sensorIndex)
		{
			m_sensorIndex = sensorIndex;
			LaneConfiguration lc = LaneConfiguration.Instance();
			m_session = ImageCommands.OfflineImagingSession.Open(lc.NumberOfSensors, sensorIndex, ImageCommands.OfflineImagingSession.Caller.frmOfflineImaging);

			Text = "Offline Imaging - " + lc.SensorConfiguration[sensorIndex].Name;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(660, 560);
			m_picImage.SetBounds(12, 12, 636, 480);
			m_picImage.BackColor = Color.Black;
			Controls.Add(m_picImage);
			AddButton("Snap", 12, delegate { ImageCommands.Instance().SingleSnapOfflineImage(m_session); ShowImage(); });
			m_btnRun.Text = "Run";
			m_btnRun.Name = "btnRun";
			m_btnRun.Bounds = new Rectangle(124, 504, 100, 44);
			m_btnRun.Click += Event_btnRun_Click;
			Controls.Add(m_btnRun);
			AddButton("Close", 548, delegate { Close(); });
			m_timer.Tick += delegate { ImageCommands.Instance().ImmediateSnapOfflineImage(m_session); ShowImage(); };
		}

		/// <summary>The sensor's last offline image: under Mono the real-time process can't draw into the picture's window, it shares the image.</summary>
		private void ShowImage()
		{
			Lane_GUI_HeartbeatImages.Instance().ShowSharedImage("Offline Image " + Misc.Intellispec.GlobalSettings.LaneID + "." + m_sensorIndex, m_picImage);
		}

		private void AddButton(string text, int left, EventHandler click)
		{
			Button btn = new Button { Text = text, Name = "btn" + text, Bounds = new Rectangle(left, 504, 100, 44) };
			btn.Click += delegate(object s, EventArgs e)
			{
				try { click(s, e); }
				catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
			};
			Controls.Add(btn);
		}

		private void Event_btnRun_Click(object sender, EventArgs e)
		{
			m_timer.Enabled = !m_timer.Enabled;
			m_btnRun.Text = m_timer.Enabled ? "Stop" : "Run";
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			ImageCommands.Instance().SetOfflineImageWindow(m_session, m_sensorIndex, m_picImage.Handle);
			ShowImage();
		}

		protected override void OnClosed(EventArgs e)
		{
			m_timer.Stop();
			m_timer.Dispose();
			m_session.Close();
			base.OnClosed(e);
		}
	}
}
