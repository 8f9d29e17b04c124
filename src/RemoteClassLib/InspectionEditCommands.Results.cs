/*
 * Defines the result records reported for each inspection: a shared base carries identity, run,
 * timing and verdict, and one subclass per inspection type adds its measured values. Each
 * subclass's InspectionStatus uses the matching flags enum from InspectionUpdateCommands, which
 * the using static brings in unqualified. The small value structs use sequential layout with Pack
 * = 1, so their fields sit in declaration order with no padding: IntRange is 8 bytes, while
 * DoubleRange and DoublePoint are 16 bytes each.
 */
using System.Runtime.InteropServices;
using static RemoteClassLib.InspectionUpdateCommands;

namespace RemoteClassLib
{
	public partial class InspectionEditCommands
	{
		/// <summary>A range of whole numbers that a result is judged against.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct IntRange { public int Minimum; public int Maximum; }

		/// <summary>A range of values that a result is judged against.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct DoubleRange { public double Minimum; public double Maximum; }

		/// <summary>A position in the image, in pixels.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct DoublePoint { public double X; public double Y; }

		/// <summary>
		/// What every inspection's result reports (its ID, run, timing and verdict); the classes
		/// below add each inspection's own values.
		/// </summary>
		public abstract class InspectionResults : IInspectionResultsBase
		{
			public int _InspectionID { get; set; }
			public double _InspectionTimeInMS { get; set; }
			public long _AccumulatedTime_us { get; set; }
			public ExecutionCode _ExecutionCode { get; set; }
			public int _RunID { get; set; }
			public int _InstanceID { get; set; }
			/// <summary>
			/// The verdict that GetInspectionResult returns comes from here.
			/// </summary>
			public CommonResults _CommonResults { get; set; }

			/// <summary>
			/// True only when the code equals EC_Failed; every other ExecutionCode value gives
			/// false.
			/// </summary>
			public bool executionFailed() { return _ExecutionCode == ExecutionCode.EC_Failed; }

			/// <summary>The verdict; an inspection with one result answers it for any index.</summary>
			public virtual InspectionResult GetInspectionResult(int which) { return _CommonResults.Result; }
		}

		public class FeatureResults : InspectionResults
		{
			/// <summary>
			/// Holds bits of FeatureResultCodes. For example, a status of 20 is FRR_AreaFailed (4)
			/// plus FRR_CountFailed (16).
			/// </summary>
			public FeatureResultCodes InspectionStatus;
			public double CenterX, CenterY;
			public int FeatureArea, NominalArea;
			/// <summary>
			/// Each IntRange is two packed ints, 8 bytes in all.
			/// </summary>
			public IntRange FeatureAreaErrorRange, FeatureAreaWarningRange;
			public int FeatureCount, FeatureCountMin, FeatureCountMax;
		}

		public class MeasureExtractResults : InspectionResults
		{
			public MeasureExtractResultCodes InspectionStatus;
			/// <summary>
			/// Each DoublePoint is two packed doubles, 16 bytes in all.
			/// </summary>
			public DoublePoint AveragePosition, MinimumPosition, MaximumPosition;
			public int MissedEdges, MissedEdgesError;
		}

		public class HoughResults : InspectionResults
		{
			public HoughResultCodes InspectionStatus;
			public double CenterX, CenterY, Radius;
			public double CenterStrength, StrengthError;
		}

		public class RadialEdgeResults : InspectionResults
		{
			public RadialEdgeResultCodes InspectionStatus;
			public double CenterX, CenterY, Radius;
			public double QualifiedPercent, QualifiedError;
		}

		public class CenterOfMassResults : InspectionResults
		{
			public CenterOfMassResultCodes InspectionStatus;
			public double CenterX, CenterY;
			public double PolygonArea, NominalArea;
			public DoubleRange AreaRange, AreaWarningRange;
			public double QualifiedPercent, QualifiedError, QualifiedWarning;
		}

		public class CenterlineResults : InspectionResults
		{
			public CenterlineResultCodes InspectionStatus;
			public double CenterX, CenterY;
			public double CenterlineAngle;
			public int PatternFitIndex;
			public double PatternFitError;
			public double ShapeAngle, ShapeErrorMin, ShapeErrorMax, ShapeWarningMin, ShapeWarningMax;
			public double AngleDelta, AngleOffsetMin, AngleOffsetMax, AngleOffsetWarningMin, AngleOffsetWarningMax;
			public double PolygonArea, NominalArea;
			public DoubleRange AreaRange, AreaWarningRange;
		}

		public class FinishResults : InspectionResults
		{
			/// <summary>
			/// Holds bits of FinishResultCodes; compare it with FR_NoErrors by equality, since a
			/// value of zero means no fault bit is set.
			/// </summary>
			public FinishResultCodes InspectionStatus;
			public double Corner1X, Corner1Y, Corner2X, Corner2Y, TiltAngle;
		}

		public class HALCON_PatternDifferenceResults : InspectionResults
		{
			/// <summary>
			/// Can be masked with PatternDifferenceResultCodes.PatternFailureMask. A status of 128
			/// (PDRC_DefectFound) masks to 0, while 32 (PDRC_RegisterFailed) stays 32.
			/// </summary>
			public PatternDifferenceResultCodes InspectionStatus;
			public double CenterX, CenterY, OrientationAngle;
			public double PreviousCenterX, PreviousCenterY, PreviousOrientationAngle;
			public double HorizontalCorrection, VerticalCorrection, AngleCorrection;
			public double PatternStrength;
			public double DefectSize, DefectSizeError, DefectSizeWarning;
			public int DefectsFound;
		}
	}
}
