/*
 * Holds a mass-check on/off flag as a simple-value parameter atom, false by default. It appears
 * under the area settings category and is serialized under "MassChecking". Renaming the property
 * therefore keeps saved data readable, but changing that string does not.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using Misc;
using Misc.Attributes;
using Misc.Copying;
using Misc.Editing;
using ParameterLib;
using ParameterLibrary;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using Point = System.Drawing.Point;
using Misc.Reflection;
using System.Drawing;
using Str = Selmerix.Localization.Str;
using Msg = Selmerix.Localization.Msg;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_CenterOfMass_MassCheck : PARAtomSimpleValue<PARCOMPANION_CenterOfMass_MassCheck, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            // A plain bool comparison; nothing beyond _Value takes part.
            return _Value == rhs;
        }

        [LocalizedCategory(3746, 0, "@Area Settings")]
        [PSerializable]
        [PSerializedAs("MassChecking")]
        public bool _MassCheck
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_CenterOfMass_MassCheck()
        {
            _Value = false;
        }
        public PAR_CenterOfMass_MassCheck(PAR_CenterOfMass_MassCheck src) : base(src)
        {
        }


        static PAR_CenterOfMass_MassCheck()
        {
            // Registers the type through initStatic once, when the class is first touched.
            initStatic(typeof(PAR_CenterOfMass_MassCheck));
        }

    }
}
