/*
 * Holds a boolean dual-offsets setting as a simple-value parameter. The value lives in the base
 * class's _Value, and _DualOffsets exposes it to serialization under the name HasDualOffsets. New
 * instances start at false, copies go through the base copy constructor, and the static
 * constructor hands the type to initStatic once.
 */
namespace ParameterLibrary
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using InspectionManagerLib;
    using Misc;
    using Misc.Reflection;
    using Selmerix.Localization;
    using PSerialization.Attributes;
    using PSerialization;
    using SmartPropertyGridExtendedLib.Attributes;

    /// <summary>
    /// These attributes tie inheritance and serialization to containment in PARGroup or
    /// InspectionBase.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_AR_DualOffsets : PARAtomSimpleValue<PARCOMPANION_DualOffsets, Boolean>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return this._Value == rhs;
        }

        /// <summary>
        /// The stored name comes from PSerializedAs, so renaming the C# property leaves that name
        /// unchanged, while editing the attribute string changes it.
        /// </summary>
        [PSerializable]
        [PSerializedAs("HasDualOffsets")]
        [Category("@Adaptive Region")]
        public bool _DualOffsets
        {
            get { return this._Value; }
            set { this._Value = value; }
        }

        public PAR_AR_DualOffsets()
            : base()
        {
            // Set explicitly after the base constructor, so a new parameter starts as false
            // whatever the base leaves in _Value.
            this._Value = false;
        }

        public PAR_AR_DualOffsets(PAR_AR_DualOffsets src)
            : base(src)
        {
        }

        static PAR_AR_DualOffsets()
        {
            // Runs once per type, before first use, so initStatic sees this type before any
            // instance exists.
            initStatic(typeof(PAR_AR_DualOffsets));
        }
    }
}
