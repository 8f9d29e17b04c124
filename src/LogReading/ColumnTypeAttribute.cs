/*
 * Attribute that carries one Type, kept in the read-only field _Type.
 */
using System;

namespace LogReading {
	public class ColumnTypeAttribute : Attribute {
		public readonly Type _Type;
		public ColumnTypeAttribute( Type type ) {
			_Type = type;
		}
	}
}
