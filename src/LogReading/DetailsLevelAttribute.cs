/*
 * Attribute that carries one DetailsLevel value, kept in the read-only field _Level.
 */
using System;

namespace LogReading {
	public class DetailsLevelAttribute : Attribute {
		public readonly DetailsLevel _Level;
		public DetailsLevelAttribute( DetailsLevel level ) {
			_Level = level;
		}
	}
}
