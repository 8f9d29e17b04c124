using System;

namespace Misc.Undo
{
	/// <summary>
	/// Implements a non-generic part of the history framework.
	/// </summary>
	public abstract class HistoryItemBase
	{
		#region Equality/Non-Equality - implement contract
		/// <summary>
		/// Standanrd Equals override. Just calls ==.
		/// </summary>
		/// <param name="obj">other object</param>
		/// <returns>true/false based on whether the current object equals the parameter.</returns>
		public override bool Equals (object obj)
		{
			// An obj that is not a HistoryItemBase becomes null and so compares unequal.
			return this == (obj as HistoryItemBase);
		}

		/// <summary>
		/// Part of the standard Equals/GetHashCode contract. Just calls the base version.
		/// </summary>
		/// <returns>Hash code in the standard .Net way.</returns>
		public override int GetHashCode ()
		{
			return base.GetHashCode();
		}
		#endregion Equality/Non-Equality - implement contract

		#region Strongly-typed Equals
		/// <summary>
		/// Must be implemented by child classes to provide strongly-typed comparison
		/// </summary>
		/// <param name="rhs"></param>
		/// <returns></returns>
		abstract protected bool Equals (HistoryItemBase rhs);
		#endregion Strongly-typed Equals

		#region Dynamic Comparison
		/// <summary>
		/// Dynamically picks the strongly-typed Equals method to call
		/// </summary>
		/// <param name="lhs">left-hand side</param>
		/// <param name="rhs">right-hand side</param>
		/// <returns>true/false based on whether the current object equals the parameter.</returns>
		public static bool operator == (HistoryItemBase lhs, HistoryItemBase rhs)
		{
			// ReferenceEquals avoids recursing into this operator; it covers both-null and
			// same-instance.
			if (Object.ReferenceEquals (lhs, rhs))
				return true;

			if (Object.ReferenceEquals (lhs, null))
				return false;
			if (Object.ReferenceEquals (null, rhs))
				return false;

			// Both are distinct and non-null here; overload resolution picks the protected
			// strongly-typed Equals(HistoryItemBase), so the derived class decides equality.
			return lhs.Equals (rhs);
		}
		/// <summary>
		/// Returns equal to !(lhs==rhs)
		/// </summary>
		/// <param name="lhs">left-hand side</param>
		/// <param name="rhs">right-hand side</param>
		/// <returns>true/false based on whether the current object does not equal the parameter.</returns>
		public static bool operator != (HistoryItemBase lhs, HistoryItemBase rhs)
		{
			return !(lhs == rhs);
		}
		#endregion Dynamic Comparison
	}

}
