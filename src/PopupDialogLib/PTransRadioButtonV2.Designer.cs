#region Imports


using System.ComponentModel;
using System.Drawing;

using Misc;
using Misc.GUI;

using GUIElementsLib;
using ImageLib;


#endregion

using IntellispecResources;

namespace PopupDialogLib
{
    public partial class PTransRadioButtonV2 : PTransCheckBoxV2
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            this.SuspendLayout();
            // 
            // PTransRadioButtonV2
            // 
            this.Name = "PTransRadioButtonV2";
            this.Size = new System.Drawing.Size(113, 43);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Design Properties

        /// <inheritdoc cref="CheckBoxV2._CheckBoxMode" />
        [DefaultValue(CheckBoxMode.RadioButton)]
        [Browsable(false)]
        public override CheckBoxMode _CheckBoxMode
        {
            get => base._CheckBoxMode;
            set => base._CheckBoxMode = value;
        }


        /// <inheritdoc cref="CheckBoxV2._ImageCheckedDisabled" />
        [DefaultValue(PoolIcon.PoolRadioChecked)]
        public override PoolIcon _ImageCheckedDisabled { get => base._ImageCheckedDisabled; set => base._ImageCheckedDisabled = value; }


        /// <inheritdoc cref="CheckBoxV2._ImageCheckedEnabled" />
        [DefaultValue(PoolIcon.PoolRadioCheckedHover)]
        public override PoolIcon _ImageCheckedEnabled { get => base._ImageCheckedEnabled; set => base._ImageCheckedEnabled = value; }

        /// <inheritdoc cref="CheckBoxV2._ImageUncheckedEnabled" />
        [DefaultValue(PoolIcon.PoolRadioUnchecked)]
        public override PoolIcon _ImageUncheckedEnabled { get => base._ImageUncheckedEnabled; set => base._ImageUncheckedEnabled = value; }

        /// <inheritdoc cref="CheckBoxV2._ImageUncheckedDisabled" />
        [DefaultValue(PoolIcon.PoolRadioUncheckedHover)]
        public override PoolIcon _ImageUncheckedDisabled { get => base._ImageUncheckedDisabled; set => base._ImageUncheckedDisabled = value; }

        #endregion
    }
}
