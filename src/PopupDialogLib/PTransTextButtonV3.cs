/*
 * Version 3 of the transparent text button. Unless it uses the parent's image, it sets its own
 * stretched background image for the current state whenever the button state, enabled state or
 * background mode changes.
 */
using System.Windows.Forms;
using WelsaRia;

using IntellispecResources;

using PopupDialogLib.Properties;

namespace PopupDialogLib
{
	public class PTransTextButtonV3 : PTransTextButtonV2
		{
		protected override int _Version
			{
			get { return 3; }
			}

		protected override void OnButtonStateChanged()
			{
			if(this._BackgroundMode != BackgroundMode.UseParentImage)
				{
				this.BackgroundImage = IconPool.getImage(_CurrentBackground);
				this.BackgroundImageLayout = ImageLayout.Stretch;
				}
			base.OnButtonStateChanged();
			}

		protected override void OnEnabledChanged(System.EventArgs e)
			{
			this.OnButtonStateChanged();
			base.OnEnabledChanged(e);
			}

		protected override void OnBackgroundModeChanged(BackgroundMode newMode)
			{
			this.OnButtonStateChanged();
			}
		}
}
