/*
 * Draws a device tile: the background image stretched over the control, then the device name and
 * address to the right of a left square as tall as the tile. A click sets IsPressed, which draws
 * an orange frame, then raises Click and ButtonPressed. The tile never clears IsPressed itself;
 * setting it back to false is left to whoever handles the event. DeviceType is only stored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	/// <summary>
	/// A device tile of the discovery screens: the device's picture (BackgroundImage), its name and
	/// address. A click selects it: IsPressed turns on and ButtonPressed is raised; the screen
	/// clears the other tiles.
	/// </summary>
	public class PTransDevice : UserControl
	{
		public enum DeviceTypes
		{
			BrinoRel550,
			BrinoRelController,
			BuiltInPartTracker,
			Camera,
			Contrast,
			Controller,
			FocusDevice,
			Force7,
			GateLeakDetector,
			InspectionModule,
			Laser,
			LightingController,
			LightingControllerBoard,
			MVPSensor,
			PartTracker,
			RabbitIO,
			SIM,
			Sensor,
			StepperController,
			TimingDevice
		}

		private Selmerix.Localization.MsgF m_deviceName;
		private string m_address = string.Empty;
		private bool m_isPressed;

		public event EventHandler ButtonPressed;

		public PTransDevice()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			BackColor = Color.Transparent;
			BackgroundImageLayout = ImageLayout.Stretch;
			Cursor = Cursors.Hand;
		}

		public DeviceTypes DeviceType { get; set; }

		public Selmerix.Localization.MsgF DeviceName
		{
			get { return m_deviceName; }
			set { m_deviceName = value; Invalidate(); }
		}

		public string Address
		{
			get { return m_address; }
			// A null address is kept as empty, so OnPaint can test its length without a null
			// check.
			set { m_address = value ?? string.Empty; Invalidate(); }
		}

		[DefaultValue(false)]
		public bool IsPressed
		{
			get { return m_isPressed; }
			set { m_isPressed = value; Invalidate(); }
		}

		protected override void OnClick(EventArgs e)
		{
			// IsPressed is set before the Click and ButtonPressed handlers run, so they already
			// see the tile as selected.
			IsPressed = true;
			base.OnClick(e);
			if (ButtonPressed != null)
				ButtonPressed(this, e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle r = ClientRectangle;
			// The picture takes the left square; the texts the rest.
			Rectangle textRect = new Rectangle(r.Height, 0, Math.Max(0, r.Width - r.Height), r.Height);
			// The translated DeviceName comes first, else Text; the result is trimmed.
			string text = (m_deviceName != null ? m_deviceName.ToTranslatedString() : Text ?? string.Empty).Trim();
			if (m_address.Length > 0)
				text = text.Length > 0 ? text + System.Environment.NewLine + m_address : m_address;
			TextRenderer.DrawText(e.Graphics, text, Font, textRect, Enabled ? ForeColor : SystemColors.GrayText,
				TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.WordBreak);
			if (m_isPressed)
			{
				using (Pen pen = new Pen(Color.Orange, 3))
					e.Graphics.DrawRectangle(pen, 1, 1, r.Width - 3, r.Height - 3);
			}
		}
	}
}
