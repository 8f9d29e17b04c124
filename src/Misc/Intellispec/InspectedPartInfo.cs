/*
 * Holds a part's identifier, timestamp, file name, retro set and 1-based retro-bar index in
 * readonly fields, set from arguments, copied from another instance, or taken from the shared
 * Empty default.
 */
using System;
using Misc.Timing;
using Selmerix.Localization;
using Misc.Intellispec;

namespace Misc.Intellispec {
	/// <summary>
	/// Encapsulates *valid* MES values for the "currently loaded part".
	/// </summary>
	public class InspectedPartInfo {
        
        public readonly int PartID;
		public readonly TimeStampEx TimeStamp;
		public readonly Name FileName;

		public readonly RetroSpecSetIndex RetroSet;
		public readonly int RetroBar1;	// 1-based index of the [selected] retro-bar

		/// <summary>
		/// Used only for Empty: part 0, an invalid timestamp, an empty file name, set A and bar 0,
		/// which lies below the 1-based range.
		/// </summary>
		private InspectedPartInfo() {
            this.PartID = 0;
            this.TimeStamp = TimeStampEx.InvalidTimeStamp;
            this.FileName = (Name) "";
            this.RetroSet = RetroSpecSetIndex.RetroSetA;
            this.RetroBar1 = 0;
        }

		public InspectedPartInfo(int partID, TimeStampEx timeStamp, Name fileName, 
				RetroSpecSetIndex retroSet, int retroBar1) 
		{
            this.PartID = partID;
            this.TimeStamp = timeStamp;
            this.FileName = fileName;
            this.RetroSet = retroSet;
            this.RetroBar1 = retroBar1;
        }
		
		/// <summary>
		/// Gives the same field values as Copy(), which clones memberwise.
		/// </summary>
		public InspectedPartInfo(InspectedPartInfo src) {
            this.PartID = src.PartID;
            this.TimeStamp = src.TimeStamp;
            this.FileName = src.FileName;
            this.RetroSet = src.RetroSet;
            this.RetroBar1 = src.RetroBar1;
        }

		public InspectedPartInfo Copy() { return (InspectedPartInfo) this.MemberwiseClone(); }

		/// <summary>
		/// Converts the stored high-resolution counter ticks to local time through HighResTimer.
		/// </summary>
		public DateTime TimeStampDisplayed {
			get { return HighResTimer.ToLocalTime(this.TimeStamp.HighResCounterTicks); }
		}

		/// <summary>
		/// One shared instance holding the private constructor's placeholder values.
		/// </summary>
		public static readonly InspectedPartInfo Empty = new InspectedPartInfo();
	}
}
