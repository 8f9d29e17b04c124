/*
 * Holds a min/max range whose bounds are built as int-typed scalars and checked through an
 * interval projector. Construction from Defaults creates the projector at once, while the copy
 * constructor leaves it to the base class. EnsureConstraint fills in the projector lazily if it is
 * still null. Verify requires that the minimum is not above the maximum, and the signature adds
 * the projector after the base class's elements.
 */
using System.ComponentModel;
using LimitsLib.Constraints2;
using PSerialization.Attributes;
using Misc.Diagnostics;
using Misc.TypeManipulation;
using Misc.StateManagement;
using InspectionManagerLib.Limits;
using Misc.Exceptions;
using StateManagement;

namespace InspectionManagerLib.Algorithms
{
	public class ContinuitySizeRange : IntervalProjectedInterval
	{
		public class Defaults: ParameterLimits
		{
			public decimal _Min;
			public decimal _Max;

			private Defaults(ParameterLimits limits)
				: base( limits)
			{
			}
			public Defaults(Defaults src)
				: base( src)
			{
				_Min = src._Min;
				_Max = src._Max;
			}
			public static new Defaults MakeGarbage()
			{
				return new Defaults( ParameterLimits.MakeGarbage())
				{
					_Min = -22222,
					_Max = 22222
				};
			}
		}

		public ContinuitySizeRange(ContinuitySizeRange src)
			: base( src)
		{
		}
		/// <summary>
		/// Both bounds become int-typed scalars, and the projector is then made from the same
		/// defaults for the numeric type the base class ends up with.
		/// </summary>
		public ContinuitySizeRange(ContinuitySizeRange.Defaults defaults)
			: base( new Scalar(typeof(int), defaults._Min),
					new Scalar(typeof(int),  defaults._Max))
		{
			_Projector = defaults.MakeProjector( _NumericType);
		}

		[System.ComponentModel.Browsable(false)]
		public int InstanceID { get {return ((IHasInstanceID)this).InstanceID;} }
        /// <summary>
        /// Call this before using the projector on an object that may have been built without one;
        /// an existing projector is left untouched.
        /// </summary>
        public void EnsureConstraint()
        {
            if (_Projector == null)
            {
                ParameterLimits defaults = ParameterLimits.MakeGarbage();
                _Projector = defaults.MakeProjector( _NumericType);
            }
        }
        public void Verify()
		{
			int failedIndex = -1;
			// Only one check exists, so failedIndex is either -1 or 0. Equal bounds pass: min 5
			// and max 5 are accepted, while min 6 and max 5 throw.
			if (_Min._PValue > _Max._PValue)
				failedIndex = 0;
			if (failedIndex >= 0)
				throw new PostConditionFailed("Verification failed for index {0}", failedIndex);
		}
		protected override SavedState SaveState(SavedState.Mode mode, int baseCallLevel)
		{
			// Adds no state of its own; only the base state is saved, with the call level raised
			// by one as in the other overrides here.
			return base.SaveState(mode, baseCallLevel + 1);
		}
		protected override void RestoreState(SavedState state, int baseCallLevel)
		{
			base.RestoreState(state, baseCallLevel + 1);
		}

		protected override void AddSignature(int level, SignatureBuilder sigBuild)
		{
			base.AddSignature(level, sigBuild);
			sigBuild.addElement(level, "_Projector", _Projector);
		}
	}
}
