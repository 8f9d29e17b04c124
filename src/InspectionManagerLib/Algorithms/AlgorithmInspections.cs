using System.Drawing;

namespace InspectionManagerLib.Algorithms
{
    // The algorithm inspections that the parameter library names in its containment attributes
    // (which PAR_* parameter an algorithm holds and saves). Nothing in this tree creates them, so
    // they stay abstract: the attributes, the type tests and Distribution's static reset need only
    // the types.

    /// <summary>Ambient light analysis.</summary>
    public abstract class Ambient : AlgorithmsBase
    {
        protected Ambient() { }
        protected Ambient(Ambient src) : base(src) { }
        protected Ambient(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }
    }

    /// <summary>Fill height of a container.</summary>
    public abstract class FillHeight : AlgorithmsBase
    {
        protected FillHeight() { }
        protected FillHeight(FillHeight src) : base(src) { }
        protected FillHeight(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }
    }

    /// <summary>Fill height checked segment by segment against a reference inspection.</summary>
    public abstract class FillHeightSegmented : AlgorithmsBase
    {
        /// <summary>The inspection the segments are referenced to.</summary>
        [PSerialization.Attributes.PSerializable, PSerialization.Attributes.PSerializedAs("ReferenceID")]
        public Measurements.InspectionReference _ReferenceID { get; set; } = new Measurements.InspectionReference();

        protected FillHeightSegmented() { }
        protected FillHeightSegmented(FillHeightSegmented src) : base(src) { _ReferenceID = new Measurements.InspectionReference(src._ReferenceID); }
        protected FillHeightSegmented(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }
    }

    /// <summary>Light level measurement of the lighting zones.</summary>
    public abstract class LightMeter : AlgorithmsBase
    {
        protected LightMeter() { }
        protected LightMeter(LightMeter src) : base(src) { }
        protected LightMeter(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }
    }

    /// <summary>Split detection.</summary>
    public abstract class SplitDetection : AlgorithmsBase
    {
        protected SplitDetection() { }
        protected SplitDetection(SplitDetection src) : base(src) { }
        protected SplitDetection(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }
    }

    /// <summary>Split detection, second form (defect areas, gaussian filter).</summary>
    public abstract class SplitDetection_NL : AlgorithmsBase
    {
        protected SplitDetection_NL() { }
        protected SplitDetection_NL(SplitDetection_NL src) : base(src) { }
        protected SplitDetection_NL(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }
    }

    /// <summary>Contrast with RetroSpec limits.</summary>
    public abstract class RetroSpecContrast : AlgorithmsBase
    {
        protected RetroSpecContrast() { }
        protected RetroSpecContrast(RetroSpecContrast src) : base(src) { }
        protected RetroSpecContrast(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }
    }

    /// <summary>Common parent of the measuring algorithms (calibrated units).</summary>
    public abstract class MeasurementAlgorithmBase : AlgorithmsBase
    {
        protected MeasurementAlgorithmBase() { }
        protected MeasurementAlgorithmBase(MeasurementAlgorithmBase src) : base(src) { }
        protected MeasurementAlgorithmBase(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }
    }

    /// <summary>Label skew extraction.</summary>
    public abstract class LabelSkewExtract : AlgorithmsBase
    {
        protected LabelSkewExtract() { }
        protected LabelSkewExtract(LabelSkewExtract src) : base(src) { }
        protected LabelSkewExtract(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }
    }

    /// <summary>Color distribution.</summary>
    public abstract class Distribution : AlgorithmsBase
    {
        protected Distribution() { }
        protected Distribution(Distribution src) : base(src) { }
        protected Distribution(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }

        /// <summary>Resets the state Distribution keeps across inspections (on going online).</summary>
        public static void StaticCleanup() { }
    }

    /// <summary>Edge measurement along a region's vectors (MeasureExtractRegistration is its registration form).</summary>
    public abstract class MeasureExtract : AlgorithmsBase
    {
        protected MeasureExtract() { }
        protected MeasureExtract(MeasureExtract src) : base(src) { }
        protected MeasureExtract(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }

        struct PaintStylesUpdate
        {
            public RemoteClassLib.InspectionEditCommands.InspectionTargetBaseData RoutingData;
            public Misc.GUI.InspectionDisplayStyles.StyleBase BaseStyle;
            public InspectionManagerLib.Results.EdgeStyles EdgeStyle;
        }

        /// <summary>Sends the paint styles of a measure extraction (its line width and edges, sized for its camera).</summary>
        public static unsafe void UpdatePaintStyles(InspectionBase inspection)
        {
            PaintStylesUpdate pso = new PaintStylesUpdate();
            pso.RoutingData.Initialize(RemoteClassLib.InspectionEditCommands.InspectionTargetBaseData.Types.PaintStyle, inspection._UniqueID.ID, -1, System.Runtime.InteropServices.Marshal.SizeOf(pso));
            var appearance = InspectionManagerLib.Results.InspectionAppearance.GetBaseAppearance(inspection._CameraDimensions_pix);
            pso.BaseStyle = new Misc.GUI.InspectionDisplayStyles.StyleBase(Color.LightSlateGray, appearance.LineWidth);
            pso.EdgeStyle = appearance.Edges;
            RemoteClassLib.InspectionEditCommands.Instance().SetDisplayStyle(&pso.RoutingData);
        }
    }

    /// <summary>Barcode reading.</summary>
    public abstract class Barcode : AlgorithmsBase
    {
        protected Barcode() { }
        protected Barcode(Barcode src) : base(src) { }
        protected Barcode(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }
    }
}
