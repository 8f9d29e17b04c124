// Added: the forced reject screen's start commands and the simulated inspection failures (sent as runs of
// 32-bit words), and the forced reject status the screen shows.
using System;

namespace RemoteClassLib
{
	public partial class RemoteCommands
	{
		/// <summary>The sampling inspections to reject on (-1: unused slot).</summary>
		public class ForcedRejectInspectionList
		{
			/// <summary>
			/// Always 30 words on the wire, used or not, because SetupForcedRejectInspectionList
			/// sends every slot (120 bytes). A new list holds 0 in every slot, so the caller must
			/// write -1 into any slot that should count as unused.
			/// </summary>
			public readonly int[] InspectionIDs = new int[30];
		}

		/// <summary>How many parts to reject, on which rejecter, and on which machine parts or ranges.</summary>
		public class ForcedRejectData
		{
			/// <summary>
			/// Sizes RangeLow and RangeHigh. ToWords sends all 16 pairs whatever RangesDefined
			/// holds.
			/// </summary>
			public const int MaxRanges = 16;
			/// <summary>
			/// These six go out first, in the order ToWords lists them rather than the order they
			/// are declared. Moving a field within ToWords moves it on the wire.
			/// </summary>
			public int Count, Interval, Rejecter, SelectedMPIndex, SynchedOnSensorIndex, RangesDefined;
			/// <summary>
			/// Held as 0 or 1 ints because the message carries only 32-bit words; SetUseMachinePart
			/// writes them.
			/// </summary>
			public int UseMachinePart1, UseMachinePart2, UseMachinePart3, UseMachinePart4;
			public int MachinePart1, MachinePart2, MachinePart3, MachinePart4;
			/// <summary>
			/// ToWords turns each flag into 1 or 0 and sends them at word indexes 14 to 17.
			/// </summary>
			public bool UseInspectionSampling, UseMPRanges, ForcedRejectPartComplete, IntervalIsBetweenRounds;
			public readonly int[] RangeLow = new int[MaxRanges], RangeHigh = new int[MaxRanges];

			/// <summary>
			/// Index 0–3 selects a flag. Any other index leaves every flag unchanged and raises no
			/// error.
			/// </summary>
			public void SetUseMachinePart(Misc.Intellispec.MPJoseIndex ndxMP, bool use)
			{
				int value = use ? 1 : 0;
				switch (ndxMP.Index) { case 0: UseMachinePart1 = value; break; case 1: UseMachinePart2 = value; break; case 2: UseMachinePart3 = value; break; case 3: UseMachinePart4 = value; break; }
			}

			/// <summary>
			/// The same mapping as SetUseMachinePart, but for the correlation values; indexes
			/// outside 0–3 are ignored.
			/// </summary>
			public void SetMachinePartCorrelationValue(int ndxMP, int value)
			{
				switch (ndxMP) { case 0: MachinePart1 = value; break; case 1: MachinePart2 = value; break; case 2: MachinePart3 = value; break; case 3: MachinePart4 = value; break; }
			}

			/// <summary>
			/// Sets both ends of one range. An index of 16 or more throws IndexOutOfRangeException,
			/// and RangesDefined is not changed here.
			/// </summary>
			public void SetMachinePartRange(int ndxRange, int low, int high) { RangeLow[ndxRange] = low; RangeHigh[ndxRange] = high; }

			/// <summary>
			/// Builds the 50-word StartForcedReject payload: 18 header words, then the 16 lows,
			/// then the 16 highs. For example, range 0 set to 10..20 puts 10 at word index 18 and
			/// 20 at word index 34.
			/// </summary>
			internal int[] ToWords()
			{
				var words = new System.Collections.Generic.List<int> { Count, Interval, Rejecter, SelectedMPIndex, SynchedOnSensorIndex, RangesDefined,
					UseMachinePart1, UseMachinePart2, UseMachinePart3, UseMachinePart4, MachinePart1, MachinePart2, MachinePart3, MachinePart4,
					UseInspectionSampling ? 1 : 0, UseMPRanges ? 1 : 0, ForcedRejectPartComplete ? 1 : 0, IntervalIsBetweenRounds ? 1 : 0 };
				// All the lows come first, so RangeHigh always starts at word index 34.
				words.AddRange(RangeLow);
				words.AddRange(RangeHigh);
				return words.ToArray();
			}
		}

		/// <summary>The progress of a forced reject the real-time process reports.</summary>
		public class ForcedRejectStatus
		{
			public int RejectCount, TotalExpected;
			public bool IsGoodPart, IsCompleted;
			/// <summary>
			/// Created along with the status, so Correlation is never null unless a caller replaces
			/// it.
			/// </summary>
			public CorrelationInfo Correlation = new CorrelationInfo();
			/// <summary>
			/// Hands back the same instance, not a copy, so changes made through it show in the
			/// status.
			/// </summary>
			public CorrelationInfo GetCorrelation() { return Correlation; }
		}

		/// <summary>The simulated inspection failures: when and how often, on which inspection categories (-1: unused slot).</summary>
		public class ForcedInspectionFailureSettings
		{
			/// <summary>
			/// Sent as the first seven words, in this order, by
			/// ConfigureSimulatedInspectionFailureForcing. Enabled and TracingEnabled are plain
			/// ints, not bools, on the wire.
			/// </summary>
			public int Enabled, TracingEnabled, ForceFirstDelay_parts, ForceTimes_starts, ForceDwell_parts, ForceDelay_parts, ForceFrequency_parts;
			/// <summary>
			/// All 16 slots are always sent. A new settings object holds 0 in each, so an unused
			/// slot needs -1 written explicitly.
			/// </summary>
			public readonly int[] InspectionTypes = new int[16];
			/// <summary>
			/// slot must be 0–15, or the array access throws IndexOutOfRangeException.
			/// </summary>
			public void SetInspectionType(int slot, int rtCategoryType) { InspectionTypes[slot] = rtCategoryType; }
		}

		/// <summary>
		/// Sends 7 + 16 = 23 words, or 92 bytes, and returns whatever SendMessage returns.
		/// </summary>
		public int ConfigureSimulatedInspectionFailureForcing(ForcedInspectionFailureSettings settings)
		{
			var words = new System.Collections.Generic.List<int> { settings.Enabled, settings.TracingEnabled, settings.ForceFirstDelay_parts,
				settings.ForceTimes_starts, settings.ForceDwell_parts, settings.ForceDelay_parts, settings.ForceFrequency_parts };
			// Appended after the seven scalars, so inspection type slot 0 lands at word index 7.
			words.AddRange(settings.InspectionTypes);
			return SendMessage(_objectID, (int) Commands.ConfigureSimulatedInspectionFailureForcing, WordsToBytes(words.ToArray()), 0, 0);
		}

		/// <summary>
		/// Converts words to bytes by a raw memory copy, so each int goes out in this machine's
		/// byte order. On a little-endian machine, 1 becomes 01 00 00 00.
		/// </summary>
		static byte[] WordsToBytes(int[] words)
		{
			// Four bytes per word; an empty array gives an empty buffer.
			byte[] bytes = new byte[4 * words.Length];
			Buffer.BlockCopy(words, 0, bytes, 0, bytes.Length);
			return bytes;
		}

		/// <summary>
		/// The 30 words become 120 bytes.
		/// </summary>
		public int SetupForcedRejectInspectionList(ForcedRejectInspectionList list)
		{
			return SendMessage(_objectID, (int) Commands.SetupForcedRejectInspectionList, WordsToBytes(list.InspectionIDs), 0, 0);
		}

		/// <summary>
		/// ToWords builds a fresh array on each call and WordsToBytes copies it, so later edits to
		/// data don't change a message already sent.
		/// </summary>
		public int StartForcedReject(ForcedRejectData data)
		{
			return SendMessage(_objectID, (int) Commands.StartForcedReject, WordsToBytes(data.ToWords()), 0, 0);
		}
	}
}
