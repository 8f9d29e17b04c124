/*
 * Parameter holding an EBalanceMode value for measurement algorithms. The value is exposed and
 * serialized under the name "BalanceMode", and a new instance starts at EBM_OFF.
 */
namespace ParameterLibrary
{
using System;
using System.ComponentModel;
using ParameterLibrary;
using Misc.PropertyDescriptionCompanion;
using Misc;
using Misc.Attributes;
using Selmerix.Localization;
using InspectionManagerLib.Algorithms;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using RemoteClassLib;

    /// <summary>
    /// Inheritance by containment and serialization both apply only when the parameter sits in a
    /// PARGroup inside a MeasurementAlgorithmBase.
    /// </summary>
    [SmartPropertyGridExtendedLib.Attributes.ContainmentInheritableAttribute(typeof(PARGroup), new Type[] { typeof(MeasurementAlgorithmBase),  })]
    [PSerializableIfContainedBy(typeof(PARGroup), new Type[] { typeof(MeasurementAlgorithmBase) })]
    public class PAR_MM_BalanceMode : PARAtomSimpleValue<PARCOMPANION_MM_BalanceMode, InspectionUpdateCommands.EBalanceMode>
    {
        // Two values are equal only when the enum values match exactly.
        protected override bool ValueEquals(InspectionUpdateCommands.EBalanceMode rhs) { return _Value == rhs; }


        // _BalanceMode is a view of the stored _Value, serialized as "BalanceMode". Reading or
        // writing it changes _Value directly.
        [PSerializable]
        [PSerializedAs("BalanceMode")]
        [Category("@Inspection Setup")]
        public InspectionUpdateCommands.EBalanceMode _BalanceMode
        {
            get { return _Value; }
            set { _Value = value; }
        }




        // The default constructor starts at EBM_OFF, while the copy constructor leaves the value
        // to the base copy.
        public PAR_MM_BalanceMode() { _Value = InspectionUpdateCommands.EBalanceMode.EBM_OFF; }
        public PAR_MM_BalanceMode(PAR_MM_BalanceMode src) : base(src) { }
        static PAR_MM_BalanceMode() { PARLibraryElement.initStatic(typeof(PAR_MM_BalanceMode)); }


    }

}
