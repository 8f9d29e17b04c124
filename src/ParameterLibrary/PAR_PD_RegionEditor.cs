/*
 * Declares a command button for editing the region, drawn with user image 2656 on the Advanced tab
 * with the tip "@Edit Region". It has no serializable value of its own, and the _Button override
 * simply exposes the base's _InternalButton so the appearance attribute applies to it.
 */
namespace ParameterLibrary
{
    using System;
    using PSerialization;
    using PSerialization.Attributes;
    using SmartPropertyGridExtendedLib.Attributes;

    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_PD_RegionEditor :
        PARAtom_Button<PARCOMPANION_PD_RegionEditor>
    {
        // --- Begin PARAtom_Button<PARCOMPANION_PD_RegionEditor> overrides ---
        [CommandButtonAppearance(
            userImage: 2656,
            tabIndex: (int)PG_ProductInspection.TabIndex.Advanced,
            tip: "@Edit Region")]
        public override ButtonProperty _Button
        {
            // The attribute sits on this override, while the button itself stays in the base
            // class's _InternalButton.
            get { return _InternalButton; }
            set { _InternalButton = value; }
        }
        // --- End PARAtom_Button<PARCOMPANION_PD_RegionEditor> overrides ---

        public PAR_PD_RegionEditor()
        { }

        public PAR_PD_RegionEditor(PAR_PD_RegionEditor src)
            : base(src)
        { }

        static PAR_PD_RegionEditor()
        {
            PARLibraryElement.initStatic(typeof(PAR_PD_RegionEditor));
        }
    }
}
