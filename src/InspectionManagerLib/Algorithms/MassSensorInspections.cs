/*
 * Defines the inspections for scalar sensors, as opposed to cameras, as one abstract base plus
 * five concrete classes. Each concrete class pairs an InspectionClassType with the SensorTypes
 * value that decides which sensors it may be placed under, and declares a single limits parameter.
 * All five follow the same pattern: the parameterless constructor chains to the (initialize,
 * dimensions) one, the copy constructor hands the source to the base and then calls initCopy, and
 * the static constructor registers the type with InspectionBase.initStatic. Copies come from the
 * copy constructor, whether they are reached through NewInstance or through either ICopyable
 * interface.
 */
using System.Collections.Generic;
using System.Drawing;
using Misc.Copying;
using Misc.GUI;
using Misc.Intellispec;
using ParameterLibrary;
using Selmerix.Localization;
using SmartPropertyGridExtendedLib;

namespace InspectionManagerLib.Algorithms
{
    // The inspections of the sensors that are no cameras (mass, nylon, SIM, FHCPHF and X-ray fill
    // height): one reading a part, judged by the sensor against the limits that these hold.

    /// <summary>Their common part: the sensor's node, the sensors they go to, their grid in the inspection editor.</summary>
    public abstract class SensorInspectionBase : InspectionBase, IGridRootObject
    {
        /// <summary>
        /// Forwards only to the base copy constructor; the field each subclass adds is handled by
        /// that subclass's own initCopy call.
        /// </summary>
        protected SensorInspectionBase(SensorInspectionBase src) : base(src) { }
        protected SensorInspectionBase(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }

        /// <summary>
        /// Not overridden by any subclass here, so every sensor inspection reports node type Mass,
        /// including the SIM, FHCPHF and X-ray ones.
        /// </summary>
        public override InspectionNodeType _InspectionNodeType { get { return InspectionNodeType.Mass; } }

        /// <summary>A sensor's inspection goes to the sensors of its type only.</summary>
        protected static TreeDesignInfo TreeDesignFor(SensorTypes sensorType)
        {
            // A new list is built on every call and holds one condition: the parent must be a
            // scalar sensor of the given type.
            var conditions = new List<TreeDesignHandling.TreeDesignConditionInfo>();
            TreeDesignHandling.TreeDesignConditionInfo.Add_CanMakeChildOfScalarSensorType(conditions, sensorType);
            return new TreeDesignInfo(conditions);
        }

        /// <summary>
        /// These members are explicit interface implementations, so the property grid reaches them
        /// only through IGridRootObject; each one forwards to an InspectionBase member or to a
        /// localized string.
        /// </summary>
        MsgF IGridRootObject.GridRootObjectCategoryTitle { get { return Msg.F(Str.Analyses.Inspection); } }
        /// <summary>
        /// Calls getLiveEditors on every read rather than caching the result.
        /// </summary>
        List<IUserDisplayable> IGridRootObject.UserDisplayableItems { get { return getLiveEditors(); } }
        List<string> IGridRootObject.SortViewRoots(List<string> keys) { return SortViewRoots(keys); }
    }

    /// <summary>The mass of a part, read by a mass sensor, judged against its nominal and tolerances.</summary>
    public class Mass : SensorInspectionBase, ICopyable<Mass>, ICopyable
    {
        public PAR_MassNominalWithTolerance _MassNominalWithTolerance { get; set; }

        /// <summary>
        /// Chains to the (false, null) constructor, so initInstance runs with no initialization and
        /// no camera dimensions; NewInstance() uses this path.
        /// </summary>
        public Mass() : this(false, null) { }
        /// <summary>
        /// The base copies the inherited state first, and initCopy(src) runs only after that.
        /// </summary>
        public Mass(Mass src) : base(src) { initCopy(src); }
        /// <summary>
        /// The base constructor stores the dimensions before initInstance(initialize) runs.
        /// </summary>
        public Mass(bool initialize, Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { initInstance(initialize); }
        /// <summary>
        /// The static constructor runs once, before the first use of Mass, so the type is
        /// registered with initStatic before any instance exists.
        /// </summary>
        static Mass() { InspectionBase.initStatic(typeof(Mass)); }

        public override InspectionClassType _InspectionClassType { get { return InspectionClassType.Mass; } }
        /// <summary>
        /// Each read builds a new TreeDesignInfo that allows only MassSensor parents.
        /// </summary>
        public override TreeDesignInfo _TreeDesignInfo { get { return TreeDesignFor(SensorTypes.MassSensor); } }
        /// <summary>
        /// These three factories let InspectionBase create the concrete type without knowing it:
        /// empty, initialized with dimensions, or copied.
        /// </summary>
        protected override InspectionBase NewInstance() { return new Mass(); }
        protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_) { return new Mass(init, sensorDimensions_pix_); }
        /// <summary>
        /// The cast throws InvalidCastException if src is not a Mass.
        /// </summary>
        protected override InspectionBase NewInstance(InspectionBase src) { return new Mass((Mass)src); }
        /// <summary>
        /// Both ICopyable paths return a new instance built by the copy constructor.
        /// </summary>
        Mass ICopyable<Mass>.getCopy() { return new Mass(this); }
        object ICopyable.getCopy_() { return new Mass(this); }
    }

    /// <summary>The nylon barrier of a part, read by a mass sensor in nylon mode, judged against its threshold.</summary>
    public class NylonDetection : SensorInspectionBase, ICopyable<NylonDetection>, ICopyable
    {
        public PAR_NylonDetectionThreshold _NylonDetectionRange { get; set; }

        public NylonDetection() : this(false, null) { }
        public NylonDetection(NylonDetection src) : base(src) { initCopy(src); }
        public NylonDetection(bool initialize, Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { initInstance(initialize); }
        static NylonDetection() { InspectionBase.initStatic(typeof(NylonDetection)); }

        public override InspectionClassType _InspectionClassType { get { return InspectionClassType.NylonDetection; } }
        /// <summary>
        /// Shares the MassSensor parent type with Mass, so both inspections can sit under the same
        /// sensor.
        /// </summary>
        public override TreeDesignInfo _TreeDesignInfo { get { return TreeDesignFor(SensorTypes.MassSensor); } }
        protected override InspectionBase NewInstance() { return new NylonDetection(); }
        protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_) { return new NylonDetection(init, sensorDimensions_pix_); }
        /// <summary>
        /// As in Mass, the cast requires src to be a NylonDetection.
        /// </summary>
        protected override InspectionBase NewInstance(InspectionBase src) { return new NylonDetection((NylonDetection)src); }
        NylonDetection ICopyable<NylonDetection>.getCopy() { return new NylonDetection(this); }
        object ICopyable.getCopy_() { return new NylonDetection(this); }
    }

    /// <summary>The value a SIM sensor reports for a part, judged against its nominal and tolerances.</summary>
    public class LimitCheck : SensorInspectionBase, ICopyable<LimitCheck>, ICopyable
    {
        public PAR_LimitCheckNominalWithTolerance _LimitCheckNominalWithTolerance { get; set; }

        public LimitCheck() : this(false, null) { }
        public LimitCheck(LimitCheck src) : base(src) { initCopy(src); }
        public LimitCheck(bool initialize, Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { initInstance(initialize); }
        static LimitCheck() { InspectionBase.initStatic(typeof(LimitCheck)); }

        public override InspectionClassType _InspectionClassType { get { return InspectionClassType.LimitCheck; } }
        /// <summary>
        /// Allows only SIM parents; the shared parameter type is also used by FillHeightHF and
        /// FillHeightXRay.
        /// </summary>
        public override TreeDesignInfo _TreeDesignInfo { get { return TreeDesignFor(SensorTypes.SIM); } }
        protected override InspectionBase NewInstance() { return new LimitCheck(); }
        protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_) { return new LimitCheck(init, sensorDimensions_pix_); }
        /// <summary>
        /// The cast requires src to be a LimitCheck.
        /// </summary>
        protected override InspectionBase NewInstance(InspectionBase src) { return new LimitCheck((LimitCheck)src); }
        LimitCheck ICopyable<LimitCheck>.getCopy() { return new LimitCheck(this); }
        object ICopyable.getCopy_() { return new LimitCheck(this); }
    }

    /// <summary>The fill height an FHCPHF (high-frequency) sensor reports for a part, judged against its nominal and tolerances.</summary>
    public class FillHeightHF : SensorInspectionBase, ICopyable<FillHeightHF>, ICopyable
    {
        /// <summary>
        /// Uses the same parameter type as LimitCheck and FillHeightXRay; these classes differ only
        /// in their class type and their allowed sensor type.
        /// </summary>
        public PAR_LimitCheckNominalWithTolerance _LimitCheckNominalWithTolerance { get; set; }

        public FillHeightHF() : this(false, null) { }
        public FillHeightHF(FillHeightHF src) : base(src) { initCopy(src); }
        public FillHeightHF(bool initialize, Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { initInstance(initialize); }
        static FillHeightHF() { InspectionBase.initStatic(typeof(FillHeightHF)); }

        public override InspectionClassType _InspectionClassType { get { return InspectionClassType.FillHeightHF; } }
        /// <summary>
        /// Allows only FHCPHF parents.
        /// </summary>
        public override TreeDesignInfo _TreeDesignInfo { get { return TreeDesignFor(SensorTypes.FHCPHF); } }
        protected override InspectionBase NewInstance() { return new FillHeightHF(); }
        protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_) { return new FillHeightHF(init, sensorDimensions_pix_); }
        /// <summary>
        /// The cast requires src to be a FillHeightHF.
        /// </summary>
        protected override InspectionBase NewInstance(InspectionBase src) { return new FillHeightHF((FillHeightHF)src); }
        FillHeightHF ICopyable<FillHeightHF>.getCopy() { return new FillHeightHF(this); }
        object ICopyable.getCopy_() { return new FillHeightHF(this); }
    }

    /// <summary>The fill height an X-ray sensor reports for a part, judged against its nominal and tolerances.</summary>
    public class FillHeightXRay : SensorInspectionBase, ICopyable<FillHeightXRay>, ICopyable
    {
        /// <summary>
        /// Same parameter type as LimitCheck; the judgement differs only in which sensor supplies
        /// the value.
        /// </summary>
        public PAR_LimitCheckNominalWithTolerance _LimitCheckNominalWithTolerance { get; set; }

        public FillHeightXRay() : this(false, null) { }
        public FillHeightXRay(FillHeightXRay src) : base(src) { initCopy(src); }
        public FillHeightXRay(bool initialize, Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { initInstance(initialize); }
        static FillHeightXRay() { InspectionBase.initStatic(typeof(FillHeightXRay)); }

        public override InspectionClassType _InspectionClassType { get { return InspectionClassType.FillHeightXRay; } }
        /// <summary>
        /// Allows only FHXRay parents.
        /// </summary>
        public override TreeDesignInfo _TreeDesignInfo { get { return TreeDesignFor(SensorTypes.FHXRay); } }
        protected override InspectionBase NewInstance() { return new FillHeightXRay(); }
        protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_) { return new FillHeightXRay(init, sensorDimensions_pix_); }
        /// <summary>
        /// The cast requires src to be a FillHeightXRay.
        /// </summary>
        protected override InspectionBase NewInstance(InspectionBase src) { return new FillHeightXRay((FillHeightXRay)src); }
        FillHeightXRay ICopyable<FillHeightXRay>.getCopy() { return new FillHeightXRay(this); }
        object ICopyable.getCopy_() { return new FillHeightXRay(this); }
    }
}
