using System.Drawing.Design;
using System.Xml.Serialization;

using Misc.Attributes;
using Misc.Math;
using Misc.GUI;
using Misc.TypeManipulation;
using Misc.StateManagement;

using PSerialization.Attributes;

namespace LimitsLib.Constraints
{
	/// <summary>
	/// a minimal interface for interval-constrained scalars,
	/// allowing them to provide an interval and access the IntervalConstraint
	/// framework
	/// </summary>
	/// <typeparam name="T">numeric type of bounds and measured value</typeparam>
	public interface IBasicIntervalConstrained<T>
	{
		/// <summary>
		/// the absolute priority range minimum
		/// </summary>
		T ConstraintMin { get; set; }
		/// <summary>
		/// the absolute priority range maximum
		/// </summary>
		T ConstraintMax { get; set; }		
	}
}
