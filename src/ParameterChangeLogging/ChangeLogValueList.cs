/*
 * Keeps a fixed snapshot of ChangeLogValue entries in a read-only collection and enumerates it,
 * with a check for whether any entry's before and after strings differ. Both constructors copy the
 * supplied items into a new list, so later changes to the caller's list or array do not alter the
 * snapshot; the shared Empty instance holds no entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using String = System.String;
using StringBuilder = System.Text.StringBuilder;

namespace ParameterChangeLogging
{
	// no inheritance being done here.
	// acts as an array
	public class ChangeLogValueList : IEnumerable<ChangeLogValue>
	{
		private readonly global::System.Collections.ObjectModel.ReadOnlyCollection<ChangeLogValue> m_values;
		public global::System.Collections.ObjectModel.ReadOnlyCollection<ChangeLogValue> _Values { get { return m_values; } }


		// this = enumerable<value>
		IEnumerator<ChangeLogValue> IEnumerable<ChangeLogValue>.GetEnumerator() { return _Values.GetEnumerator(); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return _Values.GetEnumerator(); }

		public bool GetHaveValuesChanged()
		{
			// False for an empty list; uses the same string comparison as each value's change
			// flag.
			return _Values.Any(vlh => vlh._BeforeValue != vlh._AfterValue);
		}

		// this basically acts like an array
		public ChangeLogValueList(List<ChangeLogValue> parameterValues)
		{
			m_values = new List<ChangeLogValue>(parameterValues).AsReadOnly();
		}

		public ChangeLogValueList(params ChangeLogValue[] parameterValues)
			: this(new List<ChangeLogValue>(parameterValues))
		{
		}

		private static ChangeLogValueList s_empty = new ChangeLogValueList(new ChangeLogValue[0]);
		public static ChangeLogValueList Empty { get { return s_empty; } }
	}
}
