using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;

using Misc;
using Misc.StateManagement;
using Misc.Undo;
using Misc.Math;
using Misc.Attributes;


namespace LimitsLib.Constraints2
{
    /// <summary>
    /// An IntervalProjector applies a single Interval3 (its image interval) to its argument:
    /// projected values are clipped to the rounded projected range of that interval.
    /// The image interval may itself have a projector, forming a chain of projectors.
    /// 
    /// For state saving purposes, the image interval is saved as a child state.
    /// 
    /// The class value is the image interval.
    /// </summary>
    [ValueProperty("_ImageInterval")]
    public class IntervalProjector : Projector
    {
        //============================================
        #region State

        /// The image interval; its _Projector points to the next level
        /// of the projector chain, if any.
        private readonly Interval3 m_imageInterval;

        /// <summary>
        /// Guards SetOverallRounding against re-entrance.
        /// </summary>
        bool m_isSettingOverallRounding = false;

        /// Guards GetProjectedValue against re-entrance while the
        /// projected range of the image interval is read.
        bool m_insideGetProjectedValue = false;
        #endregion //State




        //==============================================================
        #region Access

        [System.ComponentModel.BrowsableAttribute(false)]
        public Interval3 _ImageInterval
        {
            get { return m_imageInterval; }
            set
            {
                // The image interval is readonly and fixed at construction; the setter exists only
                // to satisfy property-based tooling and always throws.
                throw new InvalidOperationException("Setter must not be called.");
            }
        }
        #endregion //Access

        //==============================================================
        #region Construction
        /// <summary>
        /// Create with the given image limits, not in tolerance mode.
        /// </summary>
        public IntervalProjector(Scalar imageMin, Scalar imageMax)
            : this(imageMin, imageMax, false)
        {
        }

        /// <summary>
        /// Create with the given image limits.
        /// </summary>
        public IntervalProjector(Scalar imageMin, Scalar imageMax, bool useToleranceMode)
        {
            // The projector subscribes to the interval it creates, so a change of the interval's
            // projected value is raised as this projector's image change.
            m_imageInterval = new Interval3(imageMin, imageMax, useToleranceMode);
            m_imageInterval._ProjectedValueChanged += Event_ImageInterval_ProjectedValueChanged;
        }

        /// <summary>
        /// Create with the given image limits of the given numeric type.
        /// </summary>
        public IntervalProjector(Type numericType, decimal imageMin, decimal imageMax, bool useToleranceMode)
            : this(new Scalar(numericType, imageMin), new Scalar(numericType, imageMax), useToleranceMode)
        {            
        }

        /// <summary>
        /// The given interval is shared, not copied; a null interval throws on the subscription
        /// below.
        /// </summary>
        public IntervalProjector(Interval3 imageInterval)
        {
            m_imageInterval = imageInterval;
            // The handler is never removed, so the interval keeps this projector alive for as long
            // as it lives.
            m_imageInterval._ProjectedValueChanged += Event_ImageInterval_ProjectedValueChanged;
        }

        void Event_ImageInterval_ProjectedValueChanged(object sender, EventArgs e)
        {
            OnProjectedImageIntervalChanged(e);
        }

        public void SetProjectedRange(decimal min, decimal max)
        {
            this._ImageInterval.SetMinMaxValues(min, max);
        }

        /// <summary>
        /// Assumes the next level of the chain exists and is an IntervalProjector; otherwise this
        /// throws.
        /// </summary>
        public void SetParentProjectedRange(decimal min, decimal max)
        {
            ((IntervalProjector)_ImageInterval._Projector).SetProjectedRange(min, max);
        }

        /// <summary>
        /// Set the overall rounding of the image interval.
        /// </summary>
        public override void SetOverallRounding (RoundingInfo? rounding_)
        {
            //Necessary because the linking between projectors may create loops:
            //U1--P1->U2-P2->U1
            //So a modification of U1 affects U2 which affects U1 again
            if (m_isSettingOverallRounding)
                return;

            // The guard is not reset if the rounding setter throws, which would block later calls.
            m_isSettingOverallRounding = true;

            //Apply the given rounding, or the default rounding if none is given
            _ImageInterval._Rounding = rounding_ ?? RoundingInfo._Default;

            m_isSettingOverallRounding = false;
        }

        /// Copy the projected range of each level of the src projector chain
        /// into the corresponding level of this chain, creating levels as needed.
        public void CopyProjectedRangeRecursivelyFrom(IntervalProjector src)
        {
            IntervalProjector srcCurr = src;
            IntervalProjector destCurr = this;
            while (srcCurr != null)
            {
                // A level is added only when the source chain continues past this level, so the
                // destination is never deeper than needed.
                if (destCurr._ImageInterval._Projector == null && srcCurr._ImageInterval._Projector != null)
                    destCurr._ImageInterval._Projector = NewMaxIntervalProjector(_ImageInterval._NumericType);
                // Min and max are converted to decimal, which may throw if a limit is unset.
                destCurr.SetProjectedRange((decimal)srcCurr._ImageInterval._Min, (decimal)srcCurr._ImageInterval._Max);
                srcCurr = srcCurr._ImageInterval._Projector as IntervalProjector;
                // Safe only because the check above created the next level whenever the source has
                // one; a non-interval projector at that level would throw on the cast.
                destCurr = (IntervalProjector)(destCurr._ImageInterval._Projector);
            }
        }

        public static IntervalProjector CreateCopy(IntervalProjector src)
        {
            if (src == null)
                return null;

            // Start from the widest interval so that every level copied afterwards only narrows
            // it.
            IntervalProjector dest = new IntervalProjector(Interval3.NewMaxInterval(src._ImageInterval._NumericType));
            dest.CopyProjectedRangeRecursivelyFrom(src);
            return dest;
        }

        /// <summary>
        /// Create a copy of this projector, including the projected ranges of its chain.
        /// </summary>
        /// <returns>non-null copy on success</returns>
        public override Projector CreateCopy()
        {
            return CreateCopy(this);
        }


        /// <summary>
        /// Gives a projector that places no limit beyond the bounds of the numeric type.
        /// </summary>
        public static IntervalProjector NewMaxIntervalProjector(Type numericType)
        {
            return new IntervalProjector(Interval3.NewMaxInterval(numericType));
        }

        #endregion //Construction


        //==============================================================
        #region Behavior: used by third-party code

        public virtual void GetImageRange(out decimal min, out decimal max)
        {
            min = GetImageRangeMin();
            max = GetImageRangeMax();
        }

        public virtual decimal GetImageRangeMin()
        {
            return _ImageInterval.GetProjectedMin();
        }

        public virtual decimal GetImageRangeMax()
        {
            return _ImageInterval.GetProjectedMax();
        }
        public static decimal GetImageRangeMin(Type numericType, IntervalProjector proj)
        {
            // A missing projector means no limit, so the bounds of the numeric type are returned.
            if (proj == null)
                return Scalar.MinScalarValue(numericType);
            return proj.GetImageRangeMin();
        }
        public static decimal GetImageRangeMax(Type numericType, IntervalProjector proj)
        {
            if (proj == null)
                return Scalar.MaxScalarValue(numericType);
            return proj.GetImageRangeMax();
        }
        public override bool ImageContains(decimal val)
        {
            // Uses the projected limits without rounding, so for some values this can disagree
            // with GetProjectedValue.
            return (_ImageInterval._PMin <= val && val <= _ImageInterval._PMax);
        }
        #endregion //Behavior: used by third-party code

        //=============================================
        #region Behavior

        /// <summary>
        /// Returns the unprojected value clipped to the projected range of the
        /// image interval, whose limits are first rounded with the interval's rounding.
        /// </summary>
        public override decimal GetProjectedValue(decimal unprojected)
        {
            //Must prevent an infinite recursive loop when reading the projected
            //range leads back into this method.
            if (m_insideGetProjectedValue)
                return unprojected;

            // When re-entered the value passes through unchanged; in a looped chain the inner
            // level therefore applies no limit.
            decimal ret = unprojected;
            m_insideGetProjectedValue = true;
            decimal lowerRange = _ImageInterval._PMin;
            decimal upperRange = _ImageInterval._PMax;
            // Not reset if reading _PMin or _PMax throws, which would make every later call return
            // its input unchanged.
            m_insideGetProjectedValue = false;

            //Rounding with min and max enforcement.
            RoundingInfo rounding = _ImageInterval._Rounding;
            // Rounding the limits can move them, so the result need not lie exactly inside the
            // unrounded range. For example, with _PMin 1.04 and rounding to one decimal the lower
            // limit becomes 1.0.
            lowerRange = rounding.Round(lowerRange);
            upperRange = rounding.Round(upperRange);

            //Clip
            if (ret < lowerRange)
                ret = lowerRange;
            // If rounding makes the lower limit exceed the upper one, the upper limit wins.
            if (ret > upperRange)
                ret = upperRange;

            // Clip example: with a range of 0 to 10, an input of -3 gives 0 and an input of 12
            // gives 10.
            return ret;
        }

        /// <summary>
        /// A projector of another type never counts as equal, even with the same range.
        /// </summary>
        public override bool ImageEquals(Projector prhs)
        {
            IntervalProjector rhs = prhs as IntervalProjector;
            if (rhs == null)
                return false;
            // The interval is assigned in every constructor, but a null interval passed to the
            // constructor would fail there first.
            if (_ImageInterval == null)
                return null == rhs._ImageInterval;
            if (rhs._ImageInterval == null)
                return null == _ImageInterval;
            return _ImageInterval.Equals(rhs._ImageInterval);
        }
        #endregion //Behavior

        //=============================================
        #region Undo and Save/Restore


        protected override string UndoSupport_WriteValue()
        {
            IValueRestorable iv = this._ImageInterval;
            return iv.WriteValue();
        }

        protected override bool UndoSupport_TryParseValueAndRestore(string s, int ndxStart, int ndxEnd)
        {
            IValueRestorable iv = this._ImageInterval;
            // A negative span is clamped to an empty substring instead of throwing.
            return iv.TryParseValue(s.Substring(ndxStart, System.Math.Max(0, ndxEnd - ndxStart)));
        }

        protected override Misc.StateManagement.SavedState SaveState(Misc.StateManagement.SavedState.Mode mode, int baseCallLevel)
        {
            // The interval is saved through its public interface, so that interval's own re-entry
            // guard applies.
            SavedState saveState_ = ((ICanSaveState)m_imageInterval).saveState(mode);
            List<SavedState> childStates = new List<SavedState>();
            childStates.Add(saveState_);
            ReportSave(saveState_, "IntervalProjector", baseCallLevel);
            // Only the interval is saved, as the single child state; the chain beyond it is left
            // to the interval's own state.
            return new SavedState<IntervalProjector>(null, null, childStates, mode);
        }

        protected override void RestoreState(Misc.StateManagement.SavedState state, int baseCallLevel)
        {
            ReportRestore(state, "IntervalProjector", baseCallLevel);
            // Expects at least the one child state written by SaveState; fewer would throw.
            List<SavedState> childStates = state._ChildStates;
            int ndxChildStates = 0;
            {//Get the stuff obtainable for all Interval classes
                ((ICanSaveState)m_imageInterval).restoreState(childStates[ndxChildStates++]);
            }
        }
        #endregion //Undo and Save/Restore

        //=============================================
        #region IHasStateSignature Members

        protected override void AddSignature(int level, StateManagement.SignatureBuilder sigBuild)
        {
            // The signature is delegated to the image interval; the base class then appends the
            // instance id.
            sigBuild.addElement(level, "Image Interval", _ImageInterval);
        }

        #endregion //IHasStateSignature Members

        //=================================================
        #region Diagnostics
        [System.ComponentModel.BrowsableAttribute(false)]
        public string _InfoString
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("Image = {0} ", _ImageInterval);
                // The instance id is included so instances with the same image can be told apart
                // in logs.
                sb.AppendFormat("Type = {0}, ID={1}; ", Misc.Reflection.Reflection.Name.get(GetType()), ((Misc.Diagnostics.IHasInstanceID)this).InstanceID);
                return sb.ToString();
            }
        }

        public override string ToString()
        {
            return string.Format("Proj:{0}", _ImageInterval);
        }

        #endregion //Diagnostics
    }//end class
}//end namespace
