/*
 * Shows a popup in which the user picks the rejecter for one sensor. The constructor stores the
 * sensor index, builds the controls, then loads localized strings, the title and the combo items
 * from the lane configuration. On load, DoLayout sizes and places the sheet. On OK, the chosen
 * combo index is written back into that sensor's configuration, saved and sent to the remote side
 * before the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



using Selmerix;

using Misc.GUI;
using PopupDialogLib;

using LaneConfigurationLib;
using RemoteClassLib;
using ISpecSharedMemory_GUI;


namespace Lane_GUI
{
        public class FormSelectSensorRejecter : PopupDialogBase
        {
            private System.ComponentModel.IContainer components;
            private PopupDialogLib.PTransComboBox cmbSelectRejector;

            /// <summary>
            /// Index into SensorConfiguration, fixed for the dialog's life and used by the title,
            /// the initial selection and OnOK.
            /// </summary>
            private readonly int m_SensorIndex;

            protected override void Dispose(bool disposing)
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            private void InitializeComponent()
            {
                this.cmbSelectRejector = new PopupDialogLib.PTransComboBox();
                this.SuspendLayout();
                // 
                // buttonOK
                // 
                this.buttonOK.Location = new System.Drawing.Point(241, 222);
                // 
                // buttonCancel
                // 
                this.buttonCancel.Location = new System.Drawing.Point(341, 222);
                // 
                // buttonUndo
                // 
                this.buttonUndo.Location = new System.Drawing.Point(141, 222);
                this.buttonUndo.Visible = false;
                // 
                // transLabelHeader
                // 
                this.transLabelHeader._AutoAdjustFontSize = true;
                this.transLabelHeader._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                this.transLabelHeader.Location = new System.Drawing.Point(0, 18);
                this.transLabelHeader.Size = new System.Drawing.Size(430, 40);
                // 
                // cmbSelectRejector
                // 
                this.cmbSelectRejector._AutoSizeMode = (PopupDialogLib.ComboBoxSizeMode)2;
                this.cmbSelectRejector._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
                this.cmbSelectRejector.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.cmbSelectRejector.Location = new System.Drawing.Point(74, 89);
                this.cmbSelectRejector.MinimumSize = new System.Drawing.Size(244, 0);
                this.cmbSelectRejector.Name = "cmbSelectRejector";
                this.cmbSelectRejector.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
                this.cmbSelectRejector.SelectedIndex = -1;
                this.cmbSelectRejector.SelectedItem = null;
                this.cmbSelectRejector.Size = new System.Drawing.Size(322, 41);
                this.cmbSelectRejector.TabIndex = 3;
                this.cmbSelectRejector.Text = "cmbSelectRejector";
                // 
                // FormSelectSensorRejecter
                // 
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
                this.ClientSize = new System.Drawing.Size(441, 322);
                this.Controls.Add(this.cmbSelectRejector);
                this.EnableUndo = true;
                this.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.Name = "FormSelectSensorRejecter";
                this.Text = "`FormSelectSensorRejecter";
                this.Controls.SetChildIndex(this.cmbSelectRejector, 0);
                this.Controls.SetChildIndex(this.transLabelHeader, 0);
                this.Controls.SetChildIndex(this.buttonUndo, 0);
                this.Controls.SetChildIndex(this.buttonOK, 0);
                this.Controls.SetChildIndex(this.buttonCancel, 0);
                this.ResumeLayout(false);
            }

            public FormSelectSensorRejecter(int SensorIndex)
            {
                m_SensorIndex = SensorIndex;
                // InitializeComponent must run before SetText, because SetText fills
                // cmbSelectRejector, which is created here.
                InitializeComponent();
                SetText();
            }

          
            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad(e);
                DoLayout();
            }

            /// <summary>
            /// The sheet width is the largest of the current Width, the combo width plus 50, and
            /// the header's preferred width plus padding and margins; the height stays the same.
            /// For example, Width 441 and a combo grown to 420 give a sheet width of 470 and a
            /// combo Left of (470 - 420) / 2 = 25.
            /// </summary>
            private void DoLayout()
            {
                // Find the right width:
                int MinWidthByText = Padding.Left +
                    transLabelHeader.Margin.Left + transLabelHeader.GetPreferredSize().Width + transLabelHeader.Margin.Right +
                    Padding.Right;

                int sheetWidth = Width;
                int sheetHeight = Height;

                // Position the combo box
                cmbSelectRejector.PerformLayout();
                if (cmbSelectRejector.Width + 50 > sheetWidth)
                {
                    sheetWidth = cmbSelectRejector.Width + 50;
                }

                // Limit based on text:
                if (MinWidthByText > sheetWidth)
                {
                    sheetWidth = MinWidthByText;
                }


                cmbSelectRejector.Left = (sheetWidth - cmbSelectRejector.Width) / 2;


                // Position the whole sheet:
                LayoutHelper.PlaceOnScreen(
                       this, sheetWidth, sheetHeight);

                transLabelHeader.PerformLayoutAsTitleLabel();
            }

            private void SetupComboBox()
            {

                // Clearing first means a repeated ReSetText does not duplicate the items.
                cmbSelectRejector.Items.Clear();
                // Rejecters 1 and 2 are always listed, 3 only when NumberOfRejecters exceeds 2,
                // and 4 only when it exceeds 3. Item i stands for rejecter i + 1, so the stored
                // selection is zero-based.
                cmbSelectRejector.Items.Add(this.GetText("@Rejector {0}", 1));
                cmbSelectRejector.Items.Add(this.GetText("@Rejector {0}", 2));

                if (LaneConfigurationLib.LaneConfiguration.Instance().NumberOfRejecters > 2)
                {                
                    cmbSelectRejector.Items.Add(this.GetText("@Rejector {0}", 3));
                }

                if (LaneConfigurationLib.LaneConfiguration.Instance().NumberOfRejecters > 3)
                {                
                    cmbSelectRejector.Items.Add(this.GetText("@Rejector {0}", 4));
                }

                cmbSelectRejector.SelectedIndex =
                    LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].RejecterSelection;
               
            }
        
           
            
            private void ReSetText()
            {               
                // Sets both the header title and the window text, as the localized "Select
                // Rejector" followed by the sensor name in parentheses.
                Title = this.Text = GetText("@Select Rejector") + " (" +
                    LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].Name + ")";
                SetupComboBox();
            }

            private void SetText()
            {
                // The keys must be registered before ReSetText calls GetText. Each key maps to its
                // default localized string.
                this.m_text.Clear();
                m_text.Add("@Rejector {0}", Selmerix.Localization.Str.Rejector_R0.Dflt);
                m_text.Add("@Select Rejector", Selmerix.Localization.Str.Select_Rejector.Dflt);
                ReSetText();
            }

            /// <summary>
            /// Field initializers run before the constructor body, so this dictionary already
            /// exists when the constructor calls SetText.
            /// </summary>
            readonly private Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict  ();
            private string GetText(
                string sKeyFormat,
                params Selmerix.Localization.ArgBase[] args)
            {
                return m_text.GetText(sKeyFormat, args);
            }



            protected override void OnOK(object sender, EventArgs e)
            {
                // The selection is stored, then saved, then sent remotely, and the dialog closes
                // last through base.OnOK.
                LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].RejecterSelection =
                    cmbSelectRejector.SelectedIndex;

                LaneConfigurationLib.LaneConfiguration.Instance().Save();

               RemoteClassLib.RemoteCommands.Instance().SetSensorRejecter(m_SensorIndex, LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].RejecterSelection);
                
                // Sensor information is resent only when the configuration uses sensor reject
                // strobe mux logic.
                if (LaneConfigurationLib.LaneConfiguration.Instance().IsSensorRejectStrobeMuxLogic())
                {
                    PartTrackerCommandsHelpers.SetSensorsInformation(
                        PartTrackerCommandsHelpers.SensorSkipType.None);                   
                }

                base.OnOK(sender, e);
            }
            
        }
}
