using System;
using ParameterChangeLogging;
using ParameterLib.RetroSpec;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;
using SmartPropertyGridExtendedLib.Attributes;
using System.ComponentModel;

namespace ParameterLibrary
{
    //==============================================================================
    // PAR_BarcodeStatus
    //------------------------------------------------------------------------------
    /// <summary>
    /// Parameter which represents the status of a barcode read.
    /// </summary>
    //------------------------------------------------------------------------------
    [ContainmentInheritable(typeof(InspectionManagerLib.Algorithms.Barcode), typeof(InspectionManagerLib.Registrations.BarcodeRegistration))]
    //------------------------------------------------------------------------------
    public class PAR_BarcodeStatus : PARAtomSelectableListWithRetroSpec<PARCOMPANION_BarcodeStatus, Enum>
    {
        //============================================================
        #region read/write properties serialized by the base class
        /// <summary>
        /// This is the parameter contained.
        /// </summary>
        [Category("@Inspection Setup")]
        public SelectableListWithRetroSpec<Enum> _BarcodeStatus { get { return _Value; } set { _Value = value; } }
        #endregion read/write properties serialized by the base class
        //============================================================
        #region protected methods
        protected override bool ItemValueEquals(Enum lhs, Enum rhs)
        {
            // Compares the two enum values so the base class can tell whether the selected list
            // item has changed.
            return Equals(lhs, rhs);
        }
        #endregion protected methods
        //============================================================
        #region private methods
        private void Populate()
        {
            // The values of BarcodeStatus need to map to consecutive positions in the List.
            _Value.ClearMappings();
            _Value.Clear();
            // Enum.GetValues returns the values in ascending numeric order, so list positions
            // follow that order, starting at 0.
            foreach (BarcodeStatus eValue in Enum.GetValues(typeof(BarcodeStatus)))
            {
                // Count is read before Add, so the retro-spec value is recorded against the index
                // the item is about to take; swapping these two lines would shift every mapping by
                // one.
                _Value.SetRetroSpecValueForListIndex(_Value.Count, (int)eValue);
                _Value.Add(eValue);
            }

            // Additional mapping to ensure the retro results work correctly (which are different from the displayed names).
            _Value.SetDisplayedBarStatusForValue(1m, RetroBarStatus.Error);
            // Retro results show the values 1 and 2 as Error and 3 as Good, whatever the enum
            // names on display say.
            _Value.SetDisplayedBarStatusForValue(2m, RetroBarStatus.Error);
            _Value.SetDisplayedBarStatusForValue(3m, RetroBarStatus.Good);

            // There are no values below 0.5 or above 3.1
            _Value.Presentation = new RetroSpecParameterPresentation(RetroSpecParameterHiding.HideParameter | RetroSpecParameterHiding.HideLimitLine, 0.5, 3.1);
        }
        #endregion private methods
        //============================================================
        #region constructor
        public PAR_BarcodeStatus()
        {
            // Mappings are built in the constructor, so every new instance starts with the full
            // enum list.
            Populate();
        }
        //------------------------------------------------------------
        public PAR_BarcodeStatus(PAR_BarcodeStatus src)
            : base(src)
        {
            // The copy constructor rebuilds the items and mappings as well, after the base class
            // has copied the value and its selection.
            Populate();
        }
        #endregion constructor
        //============================================================
        #region LibrarianElement overrides
        static PAR_BarcodeStatus()
        {
            initStatic(typeof(PAR_BarcodeStatus));
        }
        //------------------------------------------------------------
        protected override ChangeLogValueList CreateChangeLogValues()
        {
            // This parameter writes no entries to the change log.
            return ChangeLogValueList.Empty;
        }
        #endregion LibrarianElement overrides
        //============================================================
    }
}
