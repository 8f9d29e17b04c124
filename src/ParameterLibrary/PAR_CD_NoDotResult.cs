/*
 * A retro-spec selectable list holding every NoDotResult enum value. Populate maps each list index
 * to that value's integer, marks the bar status for the values 1 and 0, and attaches a
 * presentation. The presentation depends on whether the companion hides the instance. Both
 * constructors call Populate, and SetVisible rebuilds the presentation. The change log receives no
 * values for this parameter.
 */
using System;
using System.Drawing;
using System.Linq;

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
    public class PAR_CD_NoDotResult : PARAtomSelectableListWithRetroSpec<PARCOMPANION_CD_NoDotResult, NoDotResult>
    {
        #region SelectableValue
        protected override bool ItemValueEquals(NoDotResult lhs, NoDotResult rhs)
        {
            // Enum values compare with == by their underlying integer.
            return lhs == rhs;
        }
        #endregion
        #region Constructor
        static PAR_CD_NoDotResult()
        {
            PARLibraryElement.initStatic(typeof(PAR_CD_NoDotResult));
        }
        #endregion
        #region Construction
        public PAR_CD_NoDotResult()
        {
            this.Populate();
        }

        public PAR_CD_NoDotResult(PAR_CD_NoDotResult src)
            : base(src)
        {
            // The list is rebuilt after the base copy, so the copy's items and mappings come from
            // the enum and not from the source.
            this.Populate();
        }
        #endregion
        #region Parameter
        [LocalizedCategory(3789, 0, "@Setup")]
        public SelectableListWithRetroSpec<NoDotResult> _NoDotResult
        {
            get { return this._Value; }
            set { this._Value = value; }
        }
        #endregion
        #region Overrides
        /// <summary>
        /// Because this method uses new instead of override, a call through a base-typed reference
        /// skips the presentation refresh below.
        /// </summary>
        public new void SetVisible(bool visible)
        {
            base.SetVisible(visible);
            // The presentation is rebuilt after the base call and reads the companion's hide flag
            // as it stands at that point.
            this._Value.Presentation = this.CreatePresentation();
        }

        private RetroSpecParameterPresentation CreatePresentation()
        {
            // When the instance is hidden, only the limit line is hidden; otherwise both the
            // parameter and the limit line are hidden. Both branches pass the same two numeric
            // arguments.
            if (this._PropertyDescriptionCompanion._HideInstance)
            {
                return new RetroSpecParameterPresentation(RetroSpecParameterHiding.HideLimitLine, -0.5, 1.1);
            }
            else
            {
                return new RetroSpecParameterPresentation(RetroSpecParameterHiding.HideParameter | RetroSpecParameterHiding.HideLimitLine, -0.5, 1.1);
            }
        }

        private void Populate()
        {
            // Clearing first keeps repeated calls (the copy constructor's) from piling up items
            // and stale mappings.
            this._Value.ClearMappings();
            this._Value.Clear();
            // Enum.GetValues returns the members ordered by value, so the list follows that order.
            foreach (NoDotResult EDresult in Enum.GetValues(typeof(NoDotResult)))
            {
                // Count is read before Add, so it equals the index the item is about to take; the
                // first value gets index 0, the next index 1, and so on.
                this._Value.SetRetroSpecValueForListIndex(this._Value.Count, (int)EDresult);
                this._Value.Add(EDresult);
            }
            // Bar status is set for the integers 1 (Good) and 0 (Error); no other value gets a
            // status here.
            this._Value.SetDisplayedBarStatusForValue(1, RetroBarStatus.Good);
            this._Value.SetDisplayedBarStatusForValue(0, RetroBarStatus.Error);

            // The presentation is attached last, once the items and mappings are in place.
            this._Value.Presentation = this.CreatePresentation();
        }
        #endregion

        #region ChangeLog
        protected override ChangeLogValueList CreateChangeLogValues()
        {
            // The empty list means changes to this parameter add no change-log values.
            return ChangeLogValueList.Empty;
        }
        #endregion

    }
}
