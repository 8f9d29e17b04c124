using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Misc.Intellispec;

namespace InspectionManagerLib
{
    /// <summary>
    /// Common parent of the correlation inspections: an inspection whose result (a correlation
    /// value) stands as the value of a virtual machine part of the lane.
    /// </summary>
    public abstract class CorrelationsBase : InspectionBase
    {
        /// <summary>The machine part whose value this inspection provides (InvalidIndex: none).</summary>
        [Browsable(false)]
        public MPJoseIndex _VirtualMachinePart { get; set; } = MPJoseIndex.InvalidIndex;

        /// <summary>The correlation values this inspection reports (null: it reports none).</summary>
        [Browsable(false)]
        public List<int> _UsesCorrelationValues { get; set; }

        protected CorrelationsBase() { }
        protected CorrelationsBase(CorrelationsBase src) : base(src)
        {
            _VirtualMachinePart = src._VirtualMachinePart;
            _UsesCorrelationValues = src._UsesCorrelationValues == null ? null : new List<int>(src._UsesCorrelationValues);
        }
        protected CorrelationsBase(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }
    }

    /// <summary>Correlation by reading alphanumeric codes; its files follow the part program's name.</summary>
    public abstract class AlphaNumericCorrelation : CorrelationsBase
    {
        protected AlphaNumericCorrelation() { }
        protected AlphaNumericCorrelation(AlphaNumericCorrelation src) : base(src) { }

        /// <summary>The part program was renamed from originalName to newName.</summary>
        public abstract void PartRename(string originalName, string newName);
    }
}

namespace InspectionManagerLib.Registrations
{
    // Correlation inspections that the parameter library and the feature registration name; nothing
    // in this tree creates them, so they stay abstract.

    /// <summary>Correlation by BMID patterns.</summary>
    public abstract class BMIDCorrelation : CorrelationsBase
    {
        protected BMIDCorrelation() { }
        protected BMIDCorrelation(BMIDCorrelation src) : base(src) { }
        protected BMIDCorrelation(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }
    }

    /// <summary>Correlation by color dots (found by a feature registration's clusters).</summary>
    public abstract class ColorDotCorrelation : CorrelationsBase
    {
        protected ColorDotCorrelation() { }
        protected ColorDotCorrelation(ColorDotCorrelation src) : base(src) { }
        protected ColorDotCorrelation(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }
    }
}
