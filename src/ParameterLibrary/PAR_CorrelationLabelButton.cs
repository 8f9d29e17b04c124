/*
 * A button parameter shown under the Setup category with command-button appearance. It holds no
 * value of its own: _Button overrides the base property and reads and writes _InternalButton. The
 * static constructor registers the type, and the copy constructor defers to the base.
 */
using System.Drawing;

using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

using GUIElementsLib;
using Misc;
using Misc.Attributes;
using Misc.Collections;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Selmerix;
using Selmerix.Localization;
using ParameterChangeLogging;
using PSerialization.Attributes;
using RegionOfInterestLib;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;

using ParameterLib.RetroSpec;
using P = ParameterLibrary;

using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_CorrelationLabelButton : PARAtom_Button<PARCOMPANION_CorrelationLabelButton>
    {
        #region Constructor
        static PAR_CorrelationLabelButton()
        {
            // The type is registered once, before first use.
            PARLibraryElement.initStatic(typeof(PAR_CorrelationLabelButton));
        }
        #endregion
        #region Construction
        public PAR_CorrelationLabelButton() { }
        public PAR_CorrelationLabelButton(PAR_CorrelationLabelButton src) :
            base(src) { }
        #endregion
        #region Parameter
        /// <summary>
        /// The attributes here decide where the button appears in the grid and how it is drawn.
        /// </summary>
        [LocalizedCategory(3789, 0, "@Setup")]
        [CommandButtonAppearance]
        public override ButtonProperty _Button
        {
            // The getter and setter pass straight through to the base class's _InternalButton, so
            // the base class holds the button state.
            get { return _InternalButton; }
            set { _InternalButton = value; }
        }
        #endregion
    }
}
