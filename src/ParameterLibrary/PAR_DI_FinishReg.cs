/*
 * Holds one DistanceFinishReg value as a parameter. The _FinishRegistration property reads and
 * writes the base _Value and is what the property grid and serialisation see. ValueEquals compares
 * the two values with plain enum equality.
 */
namespace ParameterLibrary
{
using System;
using ParameterLibrary;
using Misc.PropertyDescriptionCompanion;
using Misc;
using Misc.Attributes;
using Selmerix.Localization;
using InspectionManagerLib;
using PSerialization.Attributes;
using Misc.Diagnostics;
using InspectionManagerLib.Algorithms;
using SmartPropertyGridExtendedLib.Attributes;
using RemoteClassLib;
using DistanceFinishReg=RemoteClassLib.InspectionUpdateCommands.DistanceFinishReg;


    /// <summary>
    /// Serialised and inherited only inside a PARGroup contained by an InspectionBase.
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), new Type[] { typeof(InspectionBase) })]
    [ContainmentInheritable(typeof(PARGroup), new System.Type[] { typeof(InspectionBase) })]
    public class PAR_DI_FinishReg : PARAtomSimpleValue<PARCOMPANION_DI_FinishReg, DistanceFinishReg>
    {
        // Enum equality, so two parameters match when they hold the same DistanceFinishReg member.
        protected override bool ValueEquals(DistanceFinishReg rhs) { return _Value == rhs; }



        // Stored as "DistanceFinishReg"; changing that name breaks reading of existing saved
        // setups.
        [PSerializedAs("DistanceFinishReg")]
        [Misc.Attributes.LocalizedCategory(3789, 0, "@Setup", new object[] { })]
        [PSerializable]
        public DistanceFinishReg _FinishRegistration
        {
            get { return _Value; }
            set { _Value = value; }
        }




        // New instances default to DFR_GOOD.
        public PAR_DI_FinishReg() { _Value = DistanceFinishReg.DFR_GOOD; }
        // Does not reset the value to DFR_GOOD; the new instance's value comes from what the base
        // copy constructor takes from src.
        public PAR_DI_FinishReg(PAR_DI_FinishReg src) : base(src) { }
        // Registers the type with PARLibraryElement once, before any instance is made.
        static PAR_DI_FinishReg() { PARLibraryElement.initStatic(typeof(PAR_DI_FinishReg)); }


    }

}
