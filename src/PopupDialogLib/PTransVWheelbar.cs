/*
 * Supplies a vertical wheelbar control on top of PTransWheelbarBase: it reports Vertical as its
 * mode and picks its top and bottom button images from six PoolIcon settings. GetButtonImage first
 * checks whether the control is enabled, then which end is asked for and whether it is pressed,
 * and turns the chosen icon into an image through IconPool.getImage. Each image property setter
 * stores the new icon and calls Refresh so the control repaints with it.
 */
using System.Drawing;
using System.Windows.Forms;


using Misc;

/* ReSharper disable ConvertPropertyToExpressionBody */
/* ReSharper disable SuggestBaseTypeForParameter */
/* ReSharper disable ConvertToAutoProperty */
/* ReSharper disable ConvertToAutoPropertyWhenPossible */
/* ReSharper disable ConvertPropertyToExpressionBody */

using IntellispecResources;

namespace PopupDialogLib
{
	public class PTransVWheelbar : PTransWheelbarBase
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Releases the designer container only on explicit disposal; calls with disposing false
		/// skip it and go straight to the base.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			//Layout
			AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			Name = "PTransVWheelbar";
			ResumeLayout(false);
		}
		#endregion

		#region Data Members

		/// <summary>
		/// These starting values match the DefaultValue attributes on the matching properties, so
		/// the designer treats untouched icons as defaults and does not serialize them.
		/// </summary>
		private PoolIcon m_imageTopButton = PoolIcon.WheelbarTopButton;
		private PoolIcon m_imageTopButtonPressed = PoolIcon.WheelbarTopButtonPressed;
		private PoolIcon m_imageTopButtonDisabled = PoolIcon.WheelbarTopButtonDisabled;

		private PoolIcon m_imageBottomButton = PoolIcon.WheelbarBottomButton;
		private PoolIcon m_imageBottomButtonPressed = PoolIcon.WheelbarBottomButtonPressed;
		private PoolIcon m_imageBottomButtonDisabled = PoolIcon.WheelbarBottomButtonDisabled;
		#endregion

		public PTransVWheelbar():base()
		{
			InitializeComponent();
		}

		#region Properties

		protected override PTransWheelbarBase.Mode _Mode
		{
			get { return PTransWheelbarBase.Mode.Vertical; }
		}


		/// <summary>
		/// A disabled control always gets the disabled icon for the requested end and ignores
		/// isPressed. When enabled, isPressed picks the pressed or the normal icon; for example,
		/// Bottom with isPressed true yields _ImageBottomButtonPressed.
		/// </summary>
		protected override System.Drawing.Image GetButtonImage(Enumerations.TopOrBottom where, bool isPressed)
		{
			if (!this.Enabled) {
				if (where == Enumerations.TopOrBottom.Top)
					return IconPool.getImage(_ImageTopButtonDisabled);
				else
					return IconPool.getImage(_ImageBottomButtonDisabled);
			}
			else
				if (where == Enumerations.TopOrBottom.Top)
					return IconPool.getImage(isPressed ? _ImageTopButtonPressed : _ImageTopButton);
				else
					return IconPool.getImage(isPressed ? _ImageBottomButtonPressed : _ImageBottomButton);
		}


		/// <summary>
		/// Setting any of these icon properties triggers an immediate Refresh, even when the value
		/// is unchanged.
		/// </summary>
		[System.ComponentModel.DefaultValue(PoolIcon.WheelbarTopButton)]
		public PoolIcon _ImageTopButton
		{
			get
			{
				return m_imageTopButton;
			}
			set
			{
				m_imageTopButton = value;
				Refresh();
			}
		}

		[System.ComponentModel.DefaultValue(PoolIcon.WheelbarTopButtonPressed)]
		public PoolIcon _ImageTopButtonPressed
		{
			get
			{
				return m_imageTopButtonPressed;
			}
			set
			{
				m_imageTopButtonPressed = value;
				Refresh();
			}
		}

		[System.ComponentModel.DefaultValue(PoolIcon.WheelbarTopButtonDisabled)]
		public PoolIcon _ImageTopButtonDisabled
		{
			get
			{
				return m_imageTopButtonDisabled;
			}
			set
			{
				m_imageTopButtonDisabled = value;
				Refresh();
			}
		}

		[System.ComponentModel.DefaultValue(PoolIcon.WheelbarBottomButton)]
		public PoolIcon _ImageBottomButton
		{
			get
			{
				return m_imageBottomButton;
			}
			set
			{
				m_imageBottomButton = value;
				Refresh();
			}
		}

		[System.ComponentModel.DefaultValue(PoolIcon.WheelbarBottomButtonPressed)]
		public PoolIcon _ImageBottomButtonPressed
		{
			get
			{
				return m_imageBottomButtonPressed;
			}
			set
			{
				m_imageBottomButtonPressed = value;
				Refresh();
			}
		}
		[System.ComponentModel.DefaultValue(PoolIcon.WheelbarBottomButtonDisabled)]
		public PoolIcon _ImageBottomButtonDisabled
		{
			get
			{
				return m_imageBottomButtonDisabled;
			}
			set
			{
				m_imageBottomButtonDisabled = value;
				Refresh();
			}
		}
		#endregion
	}
}
