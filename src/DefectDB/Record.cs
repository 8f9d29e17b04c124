/*
 * DefectDBRecord holds one stored row: numeric ids with their resolved names, machine-part texts,
 * indicator and diagnostic values, and a four-slot MPIDs array; Browsable(false) hides the raw id
 * fields from property grids. Clone and GetCopy give an independent copy. DefectDBSpillRecord
 * reads a spill-info record whose fields are reused for other meanings, turning them into named
 * fields with timestamps and part program names resolved through the accumulated read results.
 */
using System;
using System.ComponentModel;

using Misc;
using Misc.Collections;
using Misc.DateAndTime;
using Misc.Intellispec;


namespace DefectDB
{
	/// <summary>
	/// This is the definition of the record that gets stored 
	/// </summary>
	public class DefectDBRecord : ICloneable
	{
		[Browsable(false)]
		public long RowID { get; set; }

		[Browsable(false)]
		public int RecordType { get; set; }

		[Browsable(false)]
		public long TimestampValue { get; set; }

		public DateTime TimeStamp { get; set; }

		[Browsable(false)]
		public int InspectionID { get; set; }

		[Browsable(false)]
		public int InspectionNameID { get; set; }

		public string InspectionName { get; set; }

		[Browsable(false)]
		public int PartProgramID { get; set; }

		[Browsable(false)]
		public int PartProgramNameID { get; set; }
		public string PartProgramName { get; set; }

		[Browsable(false)]
		public int SensorID { get; set; }

		[Browsable(false)]
		public int SensorNameID { get; set; }
		public string SensorName { get; set; }

		public string MachinePart1 { get; set; }
		public string MachinePart2 { get; set; }
		public string MachinePart3 { get; set; }
		public string MachinePart4 { get; set; }

		[Browsable(false)]
		public int InspectionTypeID { get; set; }

		public string InspectionTypeName { get; set; }

		[Browsable(false)]
		public int IndicatorCode { get; set; }

		[Browsable(false)]
		public double IndicatorValue { get; set; }

		public int MPCount;

		public int TotalParts;

		[Browsable(false)]
		public int Diagnostics1 { get; set; }

		[Browsable(false)]
		public long SensorDataFilePos { get; set; }

		public int[] MPIDs = new int[4];

		public object Clone()
		{
			// MemberwiseClone copies every field, but the copy would share the MPIDs array with
			// this record, so a fresh array is filled element by element; changing one record's
			// MPIDs then leaves the other unchanged.
			DefectDBRecord copyOfMe = (DefectDBRecord)this.MemberwiseClone();
			copyOfMe.MPIDs = new int[MPIDs.Length];
			for (int i = 0; i < MPIDs.Length; ++i)
				copyOfMe.MPIDs[i] = MPIDs[i];

			return copyOfMe;
		}

		/// <summary>
		/// Returns a copy of this object.
		/// </summary>
		/// <returns>Not null unless in serious trouble.</returns>
		public DefectDBRecord GetCopy()
		{
			return (DefectDBRecord)this.Clone();
		}

	};


	public class DefectDBSpillRecord
	{
		public DateTime TimeStampFirstItem;
		public DateTime TimeStampLastItem;
		public int SpilledPartCount;
		public int RetryCount;
		public int TotalPartsAtLastItem;
		public int FirstPartProgramID;
		public int FirstPartProgramNameID;
		public string FirstPartProgramName;
		public int LastPartProgramID;
		public int LastPartProgramNameID;
		public string LastPartProgramName;
		public int PartProgramCount;

		public DefectDBRecord DBRecord;

		public DefectDBSpillRecord(DefectDBRecord src, AccumulatedReadResults accReadResults)
		{
			// Any other record type throws, since the field mapping below only holds for
			// spill-info records.
			if (src.RecordType != (int)DefectDBSchema.RecordType.SpillInfo)
				throw new ArgumentException("The passed record must be a spill record");

			TimeStampFirstItem = src.TimeStamp;
			// IndicatorCode holds an offset from the read's time base, summed as a long; e.g. a
			// time base of 1000 and code 25 give 1025 for UnixTime to convert.
			long l = accReadResults._TimeBase + src.IndicatorCode;
			TimeStampLastItem = UnixTime.ToDateTime(l);
			SpilledPartCount = src.InspectionID;
			RetryCount = src.InspectionNameID;
			TotalPartsAtLastItem = src.TotalParts;
			FirstPartProgramID = src.PartProgramID;
			FirstPartProgramNameID = src.PartProgramNameID;
			FirstPartProgramName = accReadResults._NameTable.GetName(src.PartProgramNameID);
			// The sensor id and name id slots carry the last part program of the spill.
			LastPartProgramID = src.SensorID;
			LastPartProgramNameID = src.SensorNameID;
			LastPartProgramName = accReadResults._NameTable.GetName(src.SensorNameID);
			PartProgramCount = src.Diagnostics1;
			DBRecord = src.GetCopy();
		}
	}
}
