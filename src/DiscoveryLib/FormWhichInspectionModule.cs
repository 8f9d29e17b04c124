/*
 * Shows a popup that lets the user pick one of up to eight inspection modules for a lane, then
 * reports the chosen zero-based index through InspectIndex. The constructor sets the button
 * captions from the lane's configuration and hides the buttons past the module count. When there
 * are fewer than five modules, it shifts the left column right. When the theme flag is on, it
 * swaps in themed images. Each button handler stores its index and sets DialogResult to OK, which
 * ends a ShowDialog call. OK and Undo are hidden, so only a module button or Cancel closes the
 * dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PopupDialogLib;

namespace DiscoveryLib
{
    public partial class FormWhichInspectionModule : PopupDialogBase
    {
        #region Data Members

        /// <summary>
        /// Starts at 0, so a cancelled dialog still reports the first module. Callers should check
        /// DialogResult before they trust InspectIndex.
        /// </summary>
        private int m_InspectIndex;
        #endregion Data Member

        /// <summary>
        /// This is read-only. Only the constructor and the button handlers write the value behind
        /// it.
        /// </summary>
        public int InspectIndex
        {
            get
            {
                return m_InspectIndex;
            }
        }
        /// <summary>
        /// LaneNumber indexes LaneConfiguration directly. The first two module names are read
        /// without checking NumberOfInspectionModules, so the lane must have at least two entries
        /// in InspectionModuleConfiguration.
        /// </summary>
        public FormWhichInspectionModule(int LaneNumber, String sPromptTitle)
        {
            // Title is assigned before InitializeComponent, and SetText copies it into Text
            // afterwards. This order matters because InitializeComponent overwrites Text with its
            // designer caption.
            Title = sPromptTitle;
            InitializeComponent();
            SetText();

            buttonUndo.Visible = false;
            buttonOK.Visible = false;
            m_InspectIndex = 0;

            // Set the button text
            pTransTextButtonInspect1.Text = DiscoveryConfiguration.LaneConfiguration[LaneNumber].InspectionModuleConfiguration[0].Name;
            pTransTextButtonInspect2.Text = DiscoveryConfiguration.LaneConfiguration[LaneNumber].InspectionModuleConfiguration[1].Name;
            // Each test shows the button for a slot only when the module count reaches it. For
            // example, with 3 modules, button 3 gets the third name and buttons 4 to 8 are hidden.
            if (DiscoveryConfiguration.LaneConfiguration[LaneNumber].NumberOfInspectionModules > 2)
            {
                pTransTextButtonInspect3.Text = DiscoveryConfiguration.LaneConfiguration[LaneNumber].InspectionModuleConfiguration[2].Name;
            }
            else
            {
                pTransTextButtonInspect3.Visible = false;
            }
            if (DiscoveryConfiguration.LaneConfiguration[LaneNumber].NumberOfInspectionModules > 3)
            {
                pTransTextButtonInspect4.Text = DiscoveryConfiguration.LaneConfiguration[LaneNumber].InspectionModuleConfiguration[3].Name;
            }
            else
            {
                pTransTextButtonInspect4.Visible = false;
            }
            if (DiscoveryConfiguration.LaneConfiguration[LaneNumber].NumberOfInspectionModules > 4)
            {
                pTransTextButtonInspect5.Text = DiscoveryConfiguration.LaneConfiguration[LaneNumber].InspectionModuleConfiguration[4].Name;
            }
            else
            {
                pTransTextButtonInspect5.Visible = false;
            }
            if (DiscoveryConfiguration.LaneConfiguration[LaneNumber].NumberOfInspectionModules > 5)
            {
                pTransTextButtonInspect6.Text = DiscoveryConfiguration.LaneConfiguration[LaneNumber].InspectionModuleConfiguration[5].Name;
            }
            else
            {
                pTransTextButtonInspect6.Visible = false;
            }
            if (DiscoveryConfiguration.LaneConfiguration[LaneNumber].NumberOfInspectionModules > 6)
            {
                pTransTextButtonInspect7.Text = DiscoveryConfiguration.LaneConfiguration[LaneNumber].InspectionModuleConfiguration[6].Name;
            }
            else
            {
                pTransTextButtonInspect7.Visible = false;
            }
            if (DiscoveryConfiguration.LaneConfiguration[LaneNumber].NumberOfInspectionModules > 7)
            {
                pTransTextButtonInspect8.Text = DiscoveryConfiguration.LaneConfiguration[LaneNumber].InspectionModuleConfiguration[7].Name;
            }
            else
            {
                pTransTextButtonInspect8.Visible = false;
            }
            // With four or fewer modules, only the left column (buttons 1 to 4) can be visible.
            // Moving those buttons takes them from x=22 to x=172, close to the centred position
            // (602 − 262) / 2 = 170 in the client area.
            if (DiscoveryConfiguration.LaneConfiguration[LaneNumber].NumberOfInspectionModules < 5)
            {  // Move the buttons 150 pixels to the right to maintain visual balance
                pTransTextButtonInspect1.Left = pTransTextButtonInspect1.Left + 150;
                pTransTextButtonInspect2.Left = pTransTextButtonInspect2.Left + 150;
                pTransTextButtonInspect3.Left = pTransTextButtonInspect3.Left + 150;
                pTransTextButtonInspect4.Left = pTransTextButtonInspect4.Left + 150;
            }
            // When the flag is set, every button gets its images replaced, including hidden ones.
            // GetSixiImage receives the current image along with a name, and the text colour
            // changes as well.
            if (Misc.GUI.ThemesHelper.Is6i)
            {
                PTransTextButton[] ObjectsToFix = { pTransTextButtonInspect1, pTransTextButtonInspect2, pTransTextButtonInspect3, pTransTextButtonInspect4, pTransTextButtonInspect5, pTransTextButtonInspect6, pTransTextButtonInspect7, pTransTextButtonInspect8 };
                foreach (PTransTextButton thisButton in ObjectsToFix)
                {
                    thisButton.UnpressedImage = Misc.GUI.ThemesHelper.GetSixiImage("TextButton", thisButton.UnpressedImage);
                    thisButton.PressedImage = Misc.GUI.ThemesHelper.GetSixiImage("TextButton_pressed", thisButton.PressedImage);
                    thisButton.DisabledImage = Misc.GUI.ThemesHelper.GetSixiImage("TextButton_disabled", thisButton.DisabledImage);
                    thisButton.ForeColor = Misc.GUI.ThemesHelper.PelbezoBlueText;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Placement runs after the base load handling, using the form's final Width and
            // Height.
            DoLayout();
         }

        private void DoLayout()
        {
            Misc.GUI.LayoutHelper.PlaceOnScreen(this, Width, Height);
        }

        private void SetText()
        {
            Text = Title;
        }
  
        /// <summary>
        /// Button n stores n − 1, which matches its position in InspectionModuleConfiguration as
        /// the constructor read it.
        /// </summary>
        private void pTransTextButtonInspect1_ButtonPressed(object sender, EventArgs e)
        {
            m_InspectIndex = 0;
            this.DialogResult = DialogResult.OK;
        }

        private void pTransTextButtonInspect2_ButtonPressed(object sender, EventArgs e)
        {
            m_InspectIndex = 1;
            this.DialogResult = DialogResult.OK;
        }

        private void pTransTextButtonInspect3_ButtonPressed(object sender, EventArgs e)
        {
            m_InspectIndex = 2;
            this.DialogResult = DialogResult.OK;
        }

        private void pTransTextButtonInspect4_ButtonPressed(object sender, EventArgs e)
        {
            m_InspectIndex = 3;
            this.DialogResult = DialogResult.OK;
        }

        private void pTransTextButtonInspect5_ButtonPressed(object sender, EventArgs e)
        {
            m_InspectIndex = 4;
            this.DialogResult = DialogResult.OK;
        }

        private void pTransTextButtonInspect6_ButtonPressed(object sender, EventArgs e)
        {
            m_InspectIndex = 5;
            this.DialogResult = DialogResult.OK;
        }

        private void pTransTextButtonInspect7_ButtonPressed(object sender, EventArgs e)
        {
            m_InspectIndex = 6;
            this.DialogResult = DialogResult.OK;
        }

        private void pTransTextButtonInspect8_ButtonPressed(object sender, EventArgs e)
        {
            m_InspectIndex = 7;
            this.DialogResult = DialogResult.OK;
        }
    }
}
