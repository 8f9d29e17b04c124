/*
 * Bit flags for the DDF and DB defect data kinds, combinable bitwise; None is zero.
 */
using System;

namespace DefectDB {
	#region public enum DefectDataTypes
	[Flags]
	public enum DefectDataTypes {
		None = 0,
		DDF = 0x01,
		DB = 0x02,
	}
	#endregion
}
