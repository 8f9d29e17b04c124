using System;
using System.Drawing;
using System.Windows.Forms;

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
