/*
 * Bundles what an instructions display needs: the inspection, its instruction message, the button
 * captions and whether to show an OK button.
 */
using Selmerix.Localization;

namespace InspectionManagerLib
{
    namespace Inspection
    {
        public class InstructionsDisplaySettings
        {
            /// <summary>
            /// Instructions and Inspection are readonly, so only a constructor sets them.
            /// </summary>
            public readonly IMsg Instructions;
            public LocalizableMsg MsgCancelButtonCaption;
            public LocalizableMsg MsgApplyButtonCaption;
            public LocalizableMsg MsgCloseButtonCaption;
            public bool ShowOKButton;
            public  readonly InspectionBase Inspection;

            /// <summary>
            /// Captions stay null and ShowOKButton stays false until the caller assigns them.
            /// </summary>
            public InstructionsDisplaySettings(InspectionBase inspection, IMsg instructions)
            {
                Inspection = inspection;
                Instructions = instructions;
            }
            /// <summary>
            /// Copies the inspection, instructions, and cancel and apply captions; in the copy, the
            /// close caption and ShowOKButton keep their defaults.
            /// </summary>
            public InstructionsDisplaySettings(InstructionsDisplaySettings src)
            {
                Inspection = src.Inspection;
                Instructions = src.Instructions;
                MsgCancelButtonCaption = src.MsgCancelButtonCaption;
                MsgApplyButtonCaption = src.MsgApplyButtonCaption;
            }

        }
    }
}
