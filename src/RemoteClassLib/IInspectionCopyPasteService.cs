/*
 * Declares the contract for holding one copied inspection until it is pasted. SetCopy records the
 * source part program, lane, sensor and inspection, along with the serialized inspection bytes and
 * the copy mode. GetPasteInfo hands these back through out parameters, and CancelCopy drops them.
 * The read-only properties expose the same source details, with ContentID identifying the held
 * copy.
 */
using System.Collections.Generic;
using Misc.Intellispec;

namespace RemoteClassLib
{
	/// <summary>
	/// Both members have explicit values, so their numbers stay fixed if the members are reordered.
	/// </summary>
	public enum InspectionCopyPasteMode
	{
		CopySingle = 0,
		CopySubTree = 1
	}

	public interface IInspectionCopyPasteService
	{
		void SetCopy(
			int srcPPID,
			int srcLaneID,
			int srcSensorID,
			int srcInspectionID,
			InspectionClassType inspectionClassType,
			IEnumerable<InspectionClassType> inspectionsAllowedToAddTo,
			string srcInspectionName,
			byte[] serializedInspection,
			string type_rootOrSingleInspection,
			InspectionCopyPasteMode mode,
			bool srcUsesInspectionBasedReject);

		void CancelCopy();

		bool GetPasteInfo(
			out int srcPPID,
			out int srcLaneID,
			out int srcSensorID,
			out int srcInspectionID,
			out byte[] serializedInspection,
			out string type_rootOrSingleInspection,
			out InspectionCopyPasteMode mode,
			out bool srcUsesInspectionBasedReject);

		bool		HasContent                     { get; }
		long		ContentID                      { get; }
		int			SrcPartProgramID               { get; }
		int			SrcLaneID                      { get; }
		int			SrcSensorID                    { get; }
		InspectionCopyPasteMode	Mode               { get; }
		bool		SrcUsesInspectionBasedReject   { get; }
		IEnumerable<InspectionClassType> InspectionsPermittedToAddTo { get; }
		InspectionClassType InspectionType { get; }
		string		SrcInspectionName              { get; }
	}
}
