using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	public class ResizableWizardBase : PShadowForm
	{
		public enum DisplayMode
		{
			FunctionalAreaUnavailableAndNavigationDisplayed,
			Info,
			Modal,
			RunTime,
			TransAndroid
		}
		public enum PanelMode
		{
			FrontPanelVisible
		}
		public enum NavigationMode
		{
			WizardManagesStepSelection
		}
	}
}
