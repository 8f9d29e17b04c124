/*
 * Turns the inherited transparent checkbox into a radio button by setting radio icons for each
 * checked and enabled state, plus radio-button mode, at construction; it also defines event
 * arguments that carry a settings key.
 */
#region Imports

using System;
using IntellispecResources;

using GUIElementsLib;

using ImageLib;
using Misc;
using Misc.GUI;


#endregion

namespace PopupDialogLib
{
    public partial class PTransRadioButtonV2 : PTransCheckBoxV2
    {
        public System.Windows.Forms.BorderStyle BorderStyle { get; set; }

        #region Constructors

        /// <inheritdoc />
        public PTransRadioButtonV2()
        {
            InitializeComponent();
            // These values match the DefaultValue attributes on the overriding properties, so the
            // designer treats them as defaults and does not write them out.
            _ImageCheckedEnabled = PoolIcon.PoolRadioCheckedHover;
            _ImageCheckedDisabled = PoolIcon.PoolRadioChecked;

            _ImageUncheckedEnabled = PoolIcon.PoolRadioUnchecked;
            _ImageUncheckedDisabled = PoolIcon.PoolRadioUncheckedHover;

            _CheckBoxMode = CheckBoxMode.RadioButton;
        }

        #endregion
    }
    public class MagnifierOpeningEventArgs : EventArgs
    {
            public Misc.File.Settings.Key _SettingsKey;
    }
}
