/*
 * Narrows Scalar's projector to an IntervalProjector, so a trackbar can read the projector's image
 * range; the constructors forward to Scalar, and the copy constructor also assigns a projector
 * made by IntervalProjector.CreateCopy from the source's.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

using Misc.GUI;
using Misc.StateManagement;
using Misc.TypeManipulation;
using Misc.Reflection;
using Misc.Math;

using PSerialization.Attributes;


namespace LimitsLib.Constraints2
{
	public class IntervalProjectedScalar : Scalar
	{
		

		// -- state ---------

		[Browsable(false)]
		public new IntervalProjector _Projector
		{
			// The explicit cast throws InvalidCastException when the base holds a projector of
			// another type; null passes through.
			get { return (IntervalProjector)base._Projector; }
			set { base._Projector = value; }
		}

		// -- end state -----

		public IntervalProjectedScalar(IntervalProjectedScalar src) : base(src)
		{
			_Projector = IntervalProjector.CreateCopy(src._Projector);
		}

		public IntervalProjectedScalar(Type numericType) : base(numericType)
		{
		}

		public IntervalProjectedScalar(Type numericType, decimal val)
			: base(numericType, val)
		{

		}
	}
}
