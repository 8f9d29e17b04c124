/*
 * Declares two enums nested in the diverter form, whose members take implicit values counting up
 * from zero in declared order.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using PopupDialogLib;
using MiscLib;

using LaneConfigurationLib ;

using InspectionManagerLib ;

using DefectDB ;

using GUIElementsLib ;

namespace Lane_GUI
{
    public partial class FormDiverterInterface : PShadowForm
    {
        /// <summary>
        /// Description is 0 and MaxSpeed3 is 11, so inserting or reordering a member changes the
        /// value of each member after it.
        /// </summary>
        public enum PII
        {
            Description,
            Distance,
            Width,
            EarlyExtension,
            EarlyRetraction,
            MaxSpeed9,
            MaxSpeed8,
            MaxSpeed7,
            MaxSpeed6,
            MaxSpeed5,
            MaxSpeed4,
            MaxSpeed3,
        }

        /// <summary>
        /// Extended is 0 through ValveCycles at 3.
        /// </summary>
        public enum SII
        {
            Extended,
            Manual,
            CylinderCycles,
            ValveCycles,
        }
    }
}
