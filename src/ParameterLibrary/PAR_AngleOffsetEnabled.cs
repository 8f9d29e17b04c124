/*
 * Boolean switch for the angle check of a centerline registration. It is shown under the Angle
 * Check category, serialized as "AngleOffsetEnabled", starts off as false, and is serialized only
 * when contained by a PARGroup or a CenterlineRegistration.
 */
using System;
using InspectionManagerLib.Algorithms;
using InspectionManagerLib.Interfaces;
using Misc.PropertyDescriptionCompanion;
using Misc;
using PSerialization.Attributes;
using ParameterLib.RetroSpec;
using static RemoteClassLib.InspectionUpdateCommands;
using PropertyGridDescriptionCompanion;
using ParameterLib;
using SmartPropertyGridExtendedLib.Attributes;
using LimitsLib.Constraints2;
using InspectionManagerLib.Limits;
using LimitsLib.Constraints;
using Misc.Attributes;
using Misc.Exceptions;
using Selmerix.Localization;
using Misc.Copying;

namespace ParameterLibrary
{
    #region RETROSPEC
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.Registrations.CenterlineRegistration))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Registrations.CenterlineRegistration))]
    public class PAR_AngleOffsetEnabled :
        PARAtomSimpleValue
        <
            PARCOMPANION_AngleOffsetEnabled,
            Boolean
        >
    {
        protected override bool ValueEquals(Boolean rhs) { return _Value == rhs; }

        [PSerializable]
        [LocalizedCategory(3743, 0, "@Angle Check")]
        [PSerializedAs("AngleOffsetEnabled")]
        public bool _AngleOffsetEnabled
        {
            // A plain pass-through to the stored value; no other state depends on it.
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_AngleOffsetEnabled()
        {
            _Value = false;
        }

        /// <summary>
        /// Takes the value from the source through the base copy constructor.
        /// </summary>
        public PAR_AngleOffsetEnabled(PAR_AngleOffsetEnabled src)
            : base(src)
        {
        }

        /// <summary>
        /// Registers the type with the parameter library once, before first use.
        /// </summary>
        static PAR_AngleOffsetEnabled()
        {
            PARLibraryElement.initStatic(typeof(PAR_AngleOffsetEnabled));
        }
    }
    #endregion RETROSPEC
}
