/*
 * Declares a command button for viewing the seed, shown with the view-seed glyph on the Product
 * Settings tab and the tip "@View Seed". It stores no value of its own: the _Button override just
 * passes through the base's _InternalButton, and the static constructor passes the type to
 * PARLibraryElement.initStatic once, before its first use.
 */
namespace ParameterLibrary
{
    using Env = global::Environment.Env;

    using System;

    using Logging;

    using InspectionManagerLib;

    using PSerialization;
    using PSerialization.Attributes;
    
    using SmartPropertyGridExtendedLib;
    using SmartPropertyGridExtendedLib.Attributes;
    

    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_PD_ViewSeed :
        PARAtom_Button<PARCOMPANION_PD_ViewSeed>
    {
        // --- Begin PARAtom_Button<PARCOMPANION_PD_ViewSeed> overrides ---
        [CommandButtonAppearance(
            userImage: (int)Env.GlyphID.UserImage_ViewSeedImage,
            tabIndex: (int)PG_ProductInspection.TabIndex.ProductSettings,
             tip: "@View Seed")]
        public override ButtonProperty _Button
        {
            // The getter and setter both go to _InternalButton, so the attribute above changes
            // only how the base's button is shown.
            get { return _InternalButton; }
            set { _InternalButton = value; }
        }
        // --- End PARAtom_Button<PARCOMPANION_PD_ViewSeed> overrides ---

        public PAR_PD_ViewSeed()
        { }

        public PAR_PD_ViewSeed(PAR_PD_ViewSeed src)
            : base(src)
        { }

        static PAR_PD_ViewSeed()
        {
            PARLibraryElement.initStatic(typeof(PAR_PD_ViewSeed));
        }
    }
}
