/*
 * Declares a command button for saving the seed, shown with the save-disk glyph on the Product
 * Settings tab and the tip "@Save Seed". It holds no serialized value: the _Button override only
 * passes the base's _InternalButton through so the appearance attribute applies to it, and the
 * static constructor passes the type to PARLibraryElement.initStatic.
 */
namespace ParameterLibrary
{
    using Env = global::Environment.Env;

    using System;


    using PSerialization;
    using PSerialization.Attributes;

    using SmartPropertyGridExtendedLib;
    using SmartPropertyGridExtendedLib.Attributes;

    using GUIElementsLib;
    using InspectionManagerLib.Limits;
    using Logging;
    using Misc;
    using Misc.Collections;
    using static RemoteClassLib.InspectionUpdateCommands;
    using d = System.Diagnostics.Debug;
    using math = System.Math;
    using RemoteClassLib;
    using PopupDialogLib;


    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_PD_SaveSeed :
         PARAtom_Button<PARCOMPANION_PD_SaveSeed>
    {
        [CommandButtonAppearance(
            userImage: (int)Env.GlyphID.UserImage_48x48_SaveDisk,
            tabIndex: (int)PG_ProductInspection.TabIndex.ProductSettings,
             tip: "@Save Seed")]
        public  override ButtonProperty _Button
        {
            // Reads and writes the base's _InternalButton directly, so the attribute above only
            // changes how that button is shown.
            get { return _InternalButton; }
            set { _InternalButton = value; }
        }

        public PAR_PD_SaveSeed()
        { }

        public PAR_PD_SaveSeed(PAR_PD_SaveSeed src)
            : base(src)
        { }

        static PAR_PD_SaveSeed()
        {
            PARLibraryElement.initStatic(typeof(PAR_PD_SaveSeed));
        }
    }
}
