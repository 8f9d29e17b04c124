/*
 * Stores an OverfillMode but serializes it as a bool named "RejectOnOverfill". The property _Mode
 * passes through that bool mapping, so only AlwaysFail and AlwaysPass can be stored through either
 * property. The default is AlwaysFail.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization;
using InspectionManagerLib;
using InspectionManagerLib.Algorithms;
using System.ComponentModel;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(FillHeight), typeof(FillHeightSegmented))]
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(FillHeight), typeof(FillHeightSegmented))]
    public class PAR_FH_RejectOverfill : PARAtomSimpleValue<PARCOMPANION_FH_RejectOverfill, OverfillMode>
    {
        protected override bool ValueEquals(OverfillMode rhs)
        {
            return this._Value == rhs;
        }

        /// <summary>
        /// Maps true to AlwaysFail and false to AlwaysPass, and is hidden from property browsing.
        /// </summary>
        [PSerializable]
        [PSerializedAs("RejectOnOverfill")]
        [Browsable(false)]
        public bool _RejectOnOverfill
        {
            get { return this._Value == OverfillMode.AlwaysFail; }
            set { this._Value = value ? OverfillMode.AlwaysFail : OverfillMode.AlwaysPass; }
        }

        [OptionalViewRoot("@Empty / Full")]
        public OverfillMode _Mode
        {
            // Round-trips through the bool, so setting any value other than AlwaysFail stores
            // AlwaysPass. A stored value other than those two reads back as AlwaysPass.
            get { return _RejectOnOverfill ? OverfillMode.AlwaysFail : OverfillMode.AlwaysPass; }
            set { _RejectOnOverfill = value == OverfillMode.AlwaysFail; }
        }


        static PAR_FH_RejectOverfill()
        {
            PARLibraryElement.initStatic(typeof(PAR_FH_RejectOverfill));
        }

        public PAR_FH_RejectOverfill()
            : base()
        {
            this._Value = OverfillMode.AlwaysFail;
        }

        public PAR_FH_RejectOverfill(PAR_FH_RejectOverfill src)
            : base(src)
        {
        }
    }
}
