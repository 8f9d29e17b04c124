/*
 * Looks up an icon-pool picture when _BackgroundImage is set and makes it the panel's stretched
 * background image.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;
using IntellispecResources;

namespace PopupDialogLib.PCommonControls
{
	/// <summary>A panel whose background is a picture of the icon pool, stretched.</summary>
	public class PPanel : Panel
	{
		private PoolIcon m_backgroundImage;

		public PPanel()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
			BackgroundImageLayout = ImageLayout.Stretch;
		}

		public PoolIcon _BackgroundImage
		{
			get { return m_backgroundImage; }
			set
			{
				// The icon is turned into an image once, here; the panel keeps that image until
				// the property is set again.
				m_backgroundImage = value;
				BackgroundImage = IconPool.GetImage(value);
			}
		}
	}
}
