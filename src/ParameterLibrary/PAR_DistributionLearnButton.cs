/*
 * Learn command button parameter, typed to PARCOMPANION_DistributionLearnButton. Its only own
 * member reads and writes the inherited internal button under a command-button appearance and an
 * "@Inspection Setup" category.
 */
namespace ParameterLibrary
{
using System;
using System.ComponentModel;
using Misc.PropertyDescriptionCompanion;
using Misc;
using Misc.Attributes;
using Selmerix.Localization;
using InspectionManagerLib.Algorithms;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using RemoteClassLib;


    /// <summary>
    /// Marks the button as containment-inheritable from PARGroup when the container is an
    /// InspectionBase.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), new Type[] { typeof(InspectionManagerLib.InspectionBase) })]
    public class PAR_DistributionLearnButton : PARAtom_Button<PARCOMPANION_DistributionLearnButton>
    {


        [SmartPropertyGridExtendedLib.Attributes.CommandButtonAppearance(3383, 0, "@Learn", new object[] { })]
        [Category("@Inspection Setup")]
        public override ButtonProperty _Button
        {
            // Both accessors pass straight through to _InternalButton, so the attributes here only
            // change how the inherited button is shown.
            get { return _InternalButton; }
            set { _InternalButton = value; }
        }



        public PAR_DistributionLearnButton() { }


        public PAR_DistributionLearnButton(PAR_DistributionLearnButton src) : base(src)
        {
        }


        // Registers the type once with the PARLibraryElement static setup.
        static PAR_DistributionLearnButton() { PARLibraryElement.initStatic(typeof(PAR_DistributionLearnButton)); }


    }

}
