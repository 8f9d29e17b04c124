/*
 * Keeps walk-by bitmaps and their metrics for each lane in shared static arrays indexed by lane.
 * LoadBitmaps gets them from WalkByBitmaps for one part type and size, and a lane's entries stay
 * null or zero until it is called.
 */
using System.Drawing;

using Misc;
using Misc.Intellispec;

namespace ImageLib
{
	public class SystemWalkByBitmaps
	{
		public static void LoadBitmaps (

			int					LaneIndex,
			GroupPartTypeID		partTypeID,
			GraphicSizes		Size
		)
		{
			// The group count must be filled first, because the loop below stops at it.
			WalkByBitmaps.GetMetrics (partTypeID, Size, out NumberOfGroups [LaneIndex], out Width [LaneIndex], out Height [LaneIndex]);

			// Each lane keeps one green bitmap, requested with group index 0.
			Green [LaneIndex] = WalkByBitmaps.GetBitmap (partTypeID, Size, GroupStatusType.Green, 0);

			for (int GroupIndex = 0; GroupIndex < NumberOfGroups [LaneIndex]; GroupIndex++)
			{
				Yellow	[LaneIndex, GroupIndex]	= WalkByBitmaps.GetBitmap (partTypeID, Size, GroupStatusType.Yellow, GroupIndex);
				Red		[LaneIndex, GroupIndex]	= WalkByBitmaps.GetBitmap (partTypeID, Size, GroupStatusType.Red, GroupIndex);
			}
		}

		public static readonly Bitmap []		Green			= new Bitmap [8];
		/// <summary>
		/// There is room for 8 lanes of 16 groups, so a lane index of 8 or more, or more than 16
		/// groups, throws IndexOutOfRangeException.
		/// </summary>
		public static readonly Bitmap [,]		Yellow			= new Bitmap [8, 16];
		public static readonly Bitmap [,]		Red				= new Bitmap [8, 16];
		public static readonly int []			NumberOfGroups	= new int [8];
		public static readonly int []			Width			= new int [8];
		public static readonly int []			Height			= new int [8];
	}
}
