/*
 * Serializable holder pairing a lane index with a DefectDataTypes value.
 */
using System;


namespace DefectDB {
	[Serializable]
	public class DefectDataPreparationInfo {
		public int IndexLanePreparedFor;
		public DefectDataTypes WhichDDTypes;

		public DefectDataPreparationInfo() { }
	}
}
