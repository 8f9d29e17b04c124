/*
 * Holds one on/off flag for classification, starting false, stored by the simple-value base and
 * serialized as EnableClassification. Its attributes allow serialization and inheritance only
 * inside a parameter group or an inspection.
 */
using System;
using Misc.Copying;
using Misc.Exceptions;
using Misc.Reflection;
using Misc.Serialization;
using Selmerix.Localization;
using Misc.Attributes;
using Misc.Text;
using PSerialization.Attributes;
using RemoteClassLib;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof (PARGroup), typeof (InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof (PARGroup), typeof (InspectionManagerLib.InspectionBase))]
    public class PAR_FHS_EnableClassification : PARAtomSimpleValue<PARCOMPANION_FHS_EnableClassification, Boolean>
    {
        override protected bool ValueEquals(bool rhs)
        {
            // Equality is a plain comparison of the stored bool.
            return this._Value == rhs;
        }

        [PSerializedAs("EnableClassification")]
        [PSerializable]
        [OptionalViewRoot("@Segmenting")]
        public Boolean _EnableClassification
        {
            get { return _Value; }
            set { this._Value = value; }
        }

        public PAR_FHS_EnableClassification()
        {
            this._Value = false;
        }

        public PAR_FHS_EnableClassification(PAR_FHS_EnableClassification src) : base(src)
        {
        }


        static PAR_FHS_EnableClassification()
        {
            // Runs once per type, registering it with the parameter library before first use.
            PARLibraryElement.initStatic(typeof (PAR_FHS_EnableClassification));
        }

        public void SetDisplayName(Msg msgDisplayName)
        {
            // Replaces the label shown for this parameter through its description companion; the
            // stored value is not touched.
            this._PropertyDescriptionCompanion.SetOverrideDisplayName(msgDisplayName);
        }
    }
}
