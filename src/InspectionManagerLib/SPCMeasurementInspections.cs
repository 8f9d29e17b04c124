/*
 * Holds twelve slots, each an inspection id or -1 for an empty slot. The array is serialized under
 * its own name, and can be copied slot by slot, counted, or remapped to new ids after inspections
 * are renumbered.
 */
using System.Collections.Generic;
using Logging;
using Misc.Diagnostics;
using Selmerix.Localization;
using PSerialization.Attributes;

namespace InspectionManagerLib {
	public class SPCMeasurementInspections {
		/// <summary>
		/// Fixed slot count; the constructors and CountSelected loop over exactly this many
		/// entries.
		/// </summary>
		public const int MaximumMeasurements = 12;

		[PSerializableAttribute]
		[PSerializedAsAttribute("SPCInspections")]
		private int[] m_Inspections;

		//============================================================================
		public int this[int index] {
			get { return m_Inspections[index]; }
			set { m_Inspections[index] = value; }
		}

		//============================================================================
		public SPCMeasurementInspections() {
			m_Inspections = new int[MaximumMeasurements];
			for (int index = 0; index < MaximumMeasurements; index++) {
				// -1 marks a slot with no inspection, so a new instance counts zero selected.
				m_Inspections[index] = -1;
			}
		}

		//============================================================================
		public SPCMeasurementInspections(SPCMeasurementInspections src) {
			Misc.Diagnostics.ArgumentCheck.FailOnNullR(0, src);
			// A null source array stays null rather than becoming twelve empty slots.
			if (src.m_Inspections == null) {
				m_Inspections = null;
			} else {
				m_Inspections = new int[MaximumMeasurements];
				for (int index = 0; index < MaximumMeasurements; index++) {
					m_Inspections[index] = src.m_Inspections[index];
				}
			}
		}

		//============================================================================
		public int CountSelected() {
			int result = 0;

			for (int index = 0; index < MaximumMeasurements; index++) {
				if (m_Inspections[index] >= 0) {
					result++;
				}
			}

			return result;
		}
		
		//============================================================================
		public void FixIDs(Dictionary<InspectionID, InspectionID> newIDbyOldID) {
			int newInvalidCount = 0;
			// Counted before remapping so the warning can report the selected total as it was.
			int prevCount = CountSelected();

			for (int index = 0; index < m_Inspections.Length; index++) {
				InspectionID oldID = (InspectionID)(m_Inspections[index]);
				if (newIDbyOldID.ContainsKey(oldID)) {
					m_Inspections[index] = (int)(newIDbyOldID[(InspectionID)(m_Inspections[index])]);
				} else {
					// Ids missing from the map are cleared, but only slots that held a real id (>=
					// 0) count as failures, so empty slots pass silently. Example: slots {3, 7,
					// -1, ...} with only 3 mapped give "1 of 2".
					m_Inspections[index] = -1;
					if ((int)oldID >= 0) {
						newInvalidCount++;
					}
				}
			}

			if (newInvalidCount > 0) {
				Log.writeIntWrn(
					Msg.L("@Unable to fix {0} of {1} SPC measurement inspection ids. The id was not a valid inspection in the original.",
						newInvalidCount,
						prevCount
					)
				);
			}
		}
	}
}
