using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class PTransDevice : UserControl
	{
		public string Address { get; set; }
		public event System.EventHandler ButtonPressed;
		public object DeviceName { get; set; }
		public PopupDialogLib.PTransDevice.DeviceTypes DeviceType { get; set; }
		public bool IsPressed { get; set; }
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
	}
}
