/*
 * Exposes PCheckBox's mode and its four checked and unchecked, enabled and disabled images under
 * other names. The image setters write the base property and then repaint straight away.
 */
using System;
using System.ComponentModel;
using IntellispecResources;
using Misc.GUI;

namespace PopupDialogLib
{
	/// <summary>
	/// The themed check box of the screens: PCheckBox under the names the designers set.
	/// </summary>
	public class PTransCheckBoxV2 : PCommonControls.PCheckBox
	{
		/// <summary>
		/// Reads and writes the base _Mode directly, with no repaint of its own.
		/// </summary>
		public virtual CheckBoxMode _CheckBoxMode
		{
			get { return _Mode; }
			set { _Mode = value; }
		}

		public virtual PoolIcon _ImageCheckedEnabled
		{
			get { return _BackgroundImage_CheckedEnabled; }
			set { _BackgroundImage_CheckedEnabled = value; Invalidate(); }
		}

		public virtual PoolIcon _ImageCheckedDisabled
		{
			get { return _BackgroundImage_CheckedDisabled; }
			set { _BackgroundImage_CheckedDisabled = value; Invalidate(); }
		}

		public virtual PoolIcon _ImageUncheckedEnabled
		{
			get { return _BackgroundImage_UncheckedEnabled; }
			set { _BackgroundImage_UncheckedEnabled = value; Invalidate(); }
		}

		public virtual PoolIcon _ImageUncheckedDisabled
		{
			get { return _BackgroundImage_UncheckedDisabled; }
			set { _BackgroundImage_UncheckedDisabled = value; Invalidate(); }
		}

		/// <summary>
		/// This flag is only stored here.
		/// </summary>
		[DefaultValue(false)]
		public bool _WordWrapWorksLikeHTML { get; set; }
	}
}
