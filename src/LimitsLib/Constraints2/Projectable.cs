/*
 * Models a value made of one or more Scalar slots that may be mapped through an optional
 * Projector. It keeps the last projected value of each slot in a cache so that changes can be
 * detected and announced. Derived classes report current projected values through
 * GetProjectedScalarValues. Slot replacement, scalar notifications, projector image changes and
 * free-value changes all lead to CompareProjectedScalarValuesAndUpdate or OnProjectedValueChanged,
 * which compare against or refresh the cache. Notifications can be suspended with nestable
 * counters and are replayed once on resume, and saved state is a flat child list that must be read
 * back in the order it was written.
 */
namespace LimitsLib.Constraints2
{
    using Misc.Exceptions;
    using Misc.Math;
    using Misc.Reflection;
    using Misc.StateManagement;
    using Misc.Text;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using IEnumerable = System.Collections.IEnumerable;
    using Misc.TypeManipulation;
    using System.ComponentModel;
    using Misc.Undo;
    using Misc.Diagnostics;


    public abstract class Projectable
        : ICanSaveStateWithNotify
        , ICanSaveState
        , StateManagement.IHasStateSignature
        , IHasInstanceID
        , IValueRestorable
        , IHasNumericType
        , IHasNumberFormatter
    {
        public event EventHandler _ProjectedValueChanged;
        public event EventHandler _ProjectorImageChanged;
        public event EventHandler _ProjectorObjectChanged;
        public event EventHandler _ScalarSetChanged;


        #region Fields, properties and construction

        /// <summary>
        /// The projector whose _ImageChanged event this object listens to; it is replaced only
        /// through the _Projector setter, which moves the subscription.
        /// </summary>
        private Projector m_projector;
        private readonly Type m_numericType;
        /// <summary>
        /// Set while SetOverallRounding is propagating, so a call that reaches this object again
        /// during propagation returns at once instead of recursing.
        /// </summary>
        private bool m_isSettingOverallRounding;
        private readonly Scalar[] m_scalars;
        /// <summary>
        /// Cache of each slot's projected value as last seen; fresh values are compared against it
        /// to decide whether to raise _ProjectedValueChanged, and it is saved, restored and
        /// included in the signature.
        /// </summary>
        private readonly decimal[] m_prevProjectedScalarValues;
        /// <summary>
        /// Scratch buffer reused by CompareProjectedScalarValuesAndUpdate and Equals so they need
        /// no new array per call; its contents mean something only within one call.
        /// </summary>
        private readonly decimal[] m_tmpProjectedValue_scalarValues;
        /// <summary>
        /// Nesting depth of SuspendNotifyProjectorImageChanged calls; image notifications are held
        /// while it is above zero.
        /// </summary>
        private int m_suspendCtr_notifyProjectorImageChanged;
        /// <summary>
        /// Records that an image notification arrived, so the resume that brings the counter back
        /// to zero knows whether to replay one.
        /// </summary>
        private bool m_hit_notifyProjectorImageChanged;
        private int m_suspendCtr_notifyProjectedValueChanged;
        private bool m_hit_notifyProjectedValueChanged;
        /// <summary>
        /// Null means no rounding was set here; _Rounding then falls back to the numeric type's
        /// default.
        /// </summary>
        private RoundingInfo? m_rounding = null;
        private INumberFormatter m_numberFormatter = DefaultNumberFormatter._Instance;
        /// <summary>
        /// Each instance takes the next number from the shared counter s_prevInstanceID, which
        /// starts at -1 so the first instance gets 0; the ID appears in signatures, _InfoString and
        /// Show.
        /// </summary>
        private readonly int m_instanceID = nextInstanceID();
        private static int s_prevInstanceID = -1;

        //  _NumericType property: 
        [System.ComponentModel.Browsable(false)]
        public Type _NumericType
        {
            get { return m_numericType; }
        }

        //  _Rounding property: falls back to the default rounding of the numeric type
        [System.ComponentModel.Browsable(false)]
        public RoundingInfo _Rounding
        {
            get
            {
                if (m_rounding.HasValue)
                    return m_rounding.Value;
                // When no rounding was set, a new RoundingInfo for the numeric type is built on
                // every read rather than stored, so m_rounding stays null.
                return new RoundingInfo(_NumericType);
            }
            set
            {
                SetOverallRounding(value);
            }
        }

        //  SetOverallRounding method: sets rounding here, on the scalars and on their projectors
        protected virtual void SetOverallRounding(RoundingInfo? rounding_)
        {
            // Reentry guard: scalars and their projectors receive the same rounding, and a path
            // that leads back here returns immediately.
            if (m_isSettingOverallRounding)
                return;

            m_isSettingOverallRounding = true;
            try
            {
                m_rounding = rounding_;
                for (int ndx = 0; ndx < m_scalars.Length; ndx++)
                {
                    // Every slot's scalar and, when it has one, that scalar's projector get the
                    // same rounding, including null.
                    Scalar s = m_scalars[ndx];
                    s.SetOverallRounding(rounding_);
                    if (s._Projector != null)
                        s._Projector.SetOverallRounding(rounding_);
                }
            }
            catch (Exception ex)
            {
                // DefaultExceptionHandler decides whether the exception propagates; when it
                // returns false the remaining slots are skipped and execution continues below.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
            m_isSettingOverallRounding = false;
        }

        protected int _NumScalars
        {
            get { return m_scalars.Length; }
        }

        [System.ComponentModel.Browsable(false)]
        public decimal _MinScalarValue
        {
            // The bounds depend only on the numeric type, not on any projector or rounding.
            get { return Scalar.MinScalarValue(_NumericType); }
        }

        [System.ComponentModel.Browsable(false)]
        public decimal _MaxScalarValue
        {
            get { return Scalar.MaxScalarValue(_NumericType); }
        }

        [System.ComponentModel.Browsable(false)]
        public INumberFormatter _NumberFormatter
        {
            get { return m_numberFormatter; }
            // Assigning null installs the default formatter again, so _NumberFormatter never
            // returns null.
            set { m_numberFormatter = value != null ? value : DefaultNumberFormatter._Instance; }
        }

        public string FormatValue(decimal val)
        {
            return FormatValue(val, false);
        }

        public string FormatValue(decimal val, bool isInvariant)
        {
            // Uses the effective rounding, so an unset rounding still formats with the numeric
            // type's default.
            return _NumberFormatter.FormatString(val, _NumericType, _Rounding, isInvariant);
        }

        /// <summary>
        /// Slot 0 is firstScalar, and its numeric type becomes this object's. The cache is primed
        /// from the scalars' current projected values so the first comparison does not report a
        /// change. No handlers are attached here; InitEventHandlers does that.
        /// </summary>
        protected Projectable(Scalar firstScalar, params Scalar[] additionalScalars)
        {
            m_numericType = firstScalar._NumericType;
            m_scalars = new Scalar[1 + additionalScalars.Length];
            m_scalars[0] = firstScalar;
            additionalScalars.CopyTo(m_scalars, 1);
            m_prevProjectedScalarValues = new decimal[m_scalars.Length];
            m_tmpProjectedValue_scalarValues = new decimal[m_scalars.Length];
            SetProjectedValuesFromScalars(m_scalars, m_prevProjectedScalarValues);
        }

        /// <summary>
        /// Leaves every slot null and the cache at zero; the slots must be filled, for example
        /// through SetScalars, before anything reads them.
        /// </summary>
        protected Projectable(Type numericType, int nScalarValues)
        {
            m_numericType = numericType;
            m_scalars = new Scalar[nScalarValues];
            m_prevProjectedScalarValues = new decimal[nScalarValues];
            m_tmpProjectedValue_scalarValues = new decimal[nScalarValues];
        }

        /// <summary>
        /// Each slot gets its own new Scalar built from the source slot. When the source is a
        /// Scalar, slot 0 instead refers to the new object itself. Example: copying an object with
        /// two scalars yields two fresh Scalar instances, not shared references.
        /// </summary>
        protected Projectable(Projectable src)
        {
            m_numericType = src._NumericType;
            m_scalars = new Scalar[src.m_scalars.Length];
            if (src is Scalar)
            {
                m_scalars[0] = (Scalar)this;
            }
            else
            {
                for (int ndx = 0; ndx < m_scalars.Length; ndx++)
                    m_scalars[ndx] = new Scalar(src.m_scalars[ndx]);
            }
            m_prevProjectedScalarValues = new decimal[m_scalars.Length];
            m_tmpProjectedValue_scalarValues = new decimal[m_scalars.Length];
            SetProjectedValuesFromScalars(m_scalars, m_prevProjectedScalarValues);
        }

        //  InitEventHandlers method: listens to the projected value changes of all scalars but ourselves
        protected virtual void InitEventHandlers()
        {
            for (int ndx = 0; ndx < m_scalars.Length; ndx++)
            {
                // Skips empty slots and a slot holding this object, so an object never listens to
                // its own notifications.
                if (m_scalars[ndx] != null && !ReferenceEquals(m_scalars[ndx], this))
                {
                    m_scalars[ndx]._ProjectedValueChanged
                        += Event_Scalar_ProjectedValueChanged;
                }
            }
        }

        #endregion


        #region Abstract/virtual methods

        //  protected abstract GetProjectedScalarValues method. Gets the scalar values of the
        //  projected object, written into the array passed in.
        protected abstract void GetProjectedScalarValues(decimal[] values);


        //
        #region Undo/Restore Support
        //

        //  abstract UndoSupport_WriteValue method: 
        protected abstract string UndoSupport_WriteValue();

        //  abstract UndoSupport_TryParseValueAndRestore method: 
        protected abstract bool UndoSupport_TryParseValueAndRestore(string s, int ndxStart, int ndxEnd);

        #endregion



        #endregion

        #region Public overridden members

        //
        //  Besides our state, also compare all Scalars are equal and the projected values
        //
        public override bool Equals(object obj)
        {
            Projectable src = obj as Projectable;

            if (ReferenceEquals(src, null))
                return false;

            if (ReferenceEquals(src, this))
                return true;

            // Equality needs the same numeric type, slot count, free value per slot and projected
            // value per slot; the projector and rounding are not compared.
            if (_NumericType != src._NumericType)
                return false;

            if (this.m_scalars.Length != src.m_scalars.Length)
                return false;

            for (int ndx=0 ; ndx < this.m_scalars.Length; ndx++)
            {
                if (this.m_scalars[ndx]._Value != src.m_scalars[ndx]._Value)
                    return false;
            }

            // The projected values of this instance go into a separate array, so the cache keeps
            // the last values that were notified.
            decimal[] thisProjectedValues = new decimal[this.m_scalars.Length];
            src.GetProjectedScalarValues(m_tmpProjectedValue_scalarValues);
            this.GetProjectedScalarValues(thisProjectedValues);
            if (!EqualScalarValues(thisProjectedValues, m_tmpProjectedValue_scalarValues))
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion


        //
        //  EqualScalarValues method: 
        //
        protected static bool EqualScalarValues(decimal[] lhs, decimal[] rhs)
        {
            // Two nulls are equal, a null never equals an array, and arrays of different lengths
            // are unequal; otherwise slots are compared in order.
            if (lhs == null)
                return (null == rhs);
            if (rhs == null)
                return (null == lhs);
            if (lhs.Length != rhs.Length)
                return false;

            for (int ndx = 0; ndx < lhs.Length; ndx++)
            {
                if (lhs[ndx] != rhs[ndx])
                    return false;
            }

            return true;
        }
        

        //
        //  CompareProjectedScalarValuesAndUpdate method: 
        //
        //  Gets projected scalar values. If they differ from our projected scalar value, update them
        //  then set it. Return true if they differ.
        //
        protected bool CompareProjectedScalarValuesAndUpdate()
        {
            #region 
            GetProjectedScalarValues(m_tmpProjectedValue_scalarValues);

            bool equal = EqualScalarValues(m_tmpProjectedValue_scalarValues, m_prevProjectedScalarValues);
            if (!equal)
            {
                // The cache is updated in place before notifying, so a handler that compares again
                // finds no difference.
                for(int ndx=0;ndx<m_prevProjectedScalarValues.Length;ndx++)
                {
                    m_prevProjectedScalarValues[ndx] = m_tmpProjectedValue_scalarValues[ndx];
                }
                OnProjectedValueChanged(EventArgs.Empty);
            }
            #endregion

            // Example: cache {1, 5} and fresh {1, 6} give a cache of {1, 6}, one event and true;
            // an immediate second call finds no difference and returns false.
            return !equal;
        }







        //
        //  protected SetScalar method: A way to change the presence of an actual Scalar inside
        //  as well as value and projected value
        //
        protected void SetScalar(
            int ndx,
            Scalar s,
            out bool projectedValChanged,
            out bool freeValChanged
            )
        {
            // True only when a different Scalar object goes into the slot; passing the same object
            // just refreshes the change flags and the cache.
            bool sStreamChanged = ! ReferenceEquals(m_scalars[ndx], s);

            // The cached projected value is the baseline for projectedValChanged; the free-value
            // baseline comes from the outgoing scalar.
            decimal prevProjectedVal = this.m_prevProjectedScalarValues[ndx];
            // This is read from the scalar being replaced. An empty slot falls back to the
            // incoming scalar.
            decimal prevVal = m_scalars[ndx] != null ? m_scalars[ndx]._Value : s._Value;


            //
            //  Set new scalar
            //
            if(sStreamChanged)
            {
                // A slot holding this object is never subscribed or unsubscribed, matching
                // InitEventHandlers.
                if (!ReferenceEquals(this, s))
                {
                    if (m_scalars[ndx] != null)
                        m_scalars[ndx]._ProjectedValueChanged
                            -= Event_Scalar_ProjectedValueChanged;
                }
                m_scalars[ndx] = s;
                if (!ReferenceEquals(this, s))
                {
                    m_scalars[ndx]._ProjectedValueChanged
                        += Event_Scalar_ProjectedValueChanged;
                }
                // _ScalarSetChanged is raised only when the object in the slot changes, not when
                // just its values do.
                OnScalarObjectChanged(ndx);
            }


            //
            //  Load currents
            //
            decimal newProjectedVal = s.GetProjectedScalarValue();
            decimal newVal = s._Value;
            // No event is raised here; callers such as SetScalars combine the flags so several
            // slots produce one notification. Example: cached 3 and new projected 4 give
            // projectedValChanged true.
            projectedValChanged = prevProjectedVal != newProjectedVal;
            freeValChanged = prevVal != newVal;
            m_prevProjectedScalarValues[ndx] = newProjectedVal;
        }

        protected virtual void OnScalarObjectChanged(int ndx)
        {
            if (_ScalarSetChanged != null)
                _ScalarSetChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Assigns the free value to the slot's scalar, reads back its projected value, updates the
        /// cache and reports whether it moved; raising events is left to the caller. Example: cache
        /// 2 and new projected value 3 cache 3 and return true.
        /// </summary>
        protected bool SetValue(int ndx, decimal val)
        {
            #region 
            decimal prevProjectedVal = this.m_prevProjectedScalarValues[ndx];
            Scalar s = m_scalars[ndx];

            // Use value to set but allow overwriting with Projectable versions (e.g. Integer or whatever)
            s._Value = val;
            decimal currProjectedVal = s.GetProjectedScalarValue();

            //  Now set projected value, return
            bool mod = (currProjectedVal != prevProjectedVal);
            m_prevProjectedScalarValues[ndx] = currProjectedVal;
            return mod;
            #endregion
        }


        /// <summary>
        /// The projected value is supplied by the caller and the slot's scalar is not touched. The
        /// free-value event fires when val differs from projectedVal, and both events go out
        /// immediately.
        /// </summary>
        protected void SetValue(int ndx, decimal val, decimal projectedVal)
        {
            #region 
            decimal prevProjectedVal = this.m_prevProjectedScalarValues[ndx];
            decimal currProjectedVal = projectedVal;

            bool modProjectedVal = (prevProjectedVal != currProjectedVal);
            bool modFreeVal = (val != currProjectedVal);

            m_prevProjectedScalarValues[ndx] = currProjectedVal;
            if (modProjectedVal)
                OnProjectedValueChanged(EventArgs.Empty);
            if (modFreeVal)
                OnFreeValueChanged(EventArgs.Empty);
            #endregion
        }

        /// <summary>
        /// Replaces slots 0 to scalars.Length - 1 only, leaving later slots as they are, and raises
        /// each event at most once for the whole batch.
        /// </summary>
        protected void SetScalars(params Scalar[] scalars)
        {
            #region 
            bool pvChanged = false;
            bool fvChanged = false;
            for (int ndx=0 ; ndx<scalars.Length ; ndx++)
            {
                bool b0, b1;
                SetScalar(ndx, scalars[ndx], out b0, out b1);
                if (b0)
                    pvChanged = true;
                if (b1)
                    fvChanged = true;
            }

            if (pvChanged)
                OnProjectedValueChanged(EventArgs.Empty);
            if (fvChanged)
                OnFreeValueChanged(EventArgs.Empty);
            #endregion
        }

        //  SetValues method: 
        protected void SetValues(
            params decimal[] values)
        {
            #region 
            bool modProjectedVal = false;
            bool modFreeVal = false;

            for (int ndx = 0; ndx < values.Length; ndx++)
            {
                if (SetValue(ndx, values[ndx]))
                    modProjectedVal = true;
                // Compares the scalar's value after assignment with the requested one, so the
                // free-value event also fires when the scalar did not keep the value it was given.
                if (m_scalars[ndx]._Value != values[ndx])
                    modFreeVal = true;
            }

            if (modProjectedVal)
                OnProjectedValueChanged(EventArgs.Empty);
            if (modFreeVal)
                OnFreeValueChanged(EventArgs.Empty);

            #endregion
        }

        /// <summary>
        /// valuesTo must be at least as long as scalarsFrom, and every slot must hold a Scalar.
        /// </summary>
        private static void SetProjectedValuesFromScalars(
            Scalar[] scalarsFrom,
            decimal[] valuesTo)
        {
            for (int ndx = 0; ndx < scalarsFrom.Length; ndx++)
                valuesTo[ndx] = scalarsFrom[ndx].GetProjectedScalarValue();
        }

        /// <summary>
        /// Writes each scalar's current projected value into that scalar's own slot 0 as its free
        /// value.
        /// </summary>
        public virtual void Imprint()
        {
            for (int ndx = 0; ndx < m_scalars.Length; ndx++)
                m_scalars[ndx].SetValue(0, m_scalars[ndx].GetProjectedScalarValue());
        }

        protected Scalar GetScalar(int ndx)
        {
            return m_scalars[ndx];
        }

        protected decimal GetValue(int ndx)
        {
            return m_scalars[ndx]._Value;
        }

        //  _Projector property: 
        //
        [System.ComponentModel.Browsable(false)]
        public Projector _Projector
        {
            get { return m_projector; }
            set
            {
                // Possibilities:
                //  m_projector=non-null -> null
                //          raise change event
                //  m_projector=non-null -> non-null
                //          if images are not the same, raise change event
                //  m_projector=null -> non-null
                //          raise change event
                if (ReferenceEquals(m_projector, value))
                    return;

                bool imagesDiff;
                if (m_projector != null)
                {
                    // The old projector's ImageEquals is asked before it is unsubscribed.
                    imagesDiff = !m_projector.ImageEquals(value);
                    m_projector._ImageChanged -=
                        Event_Projector_ImageChanged;
                }
                else
                    imagesDiff = null != value;


                m_projector = value;
                if (m_projector != null)
                {
                    m_projector._ImageChanged +=
                        Event_Projector_ImageChanged;
                }

                // The object-change event always fires once the reference changes, and it fires
                // before the image event, so image listeners already see the new projector.
                OnProjectorObjectChanged(EventArgs.Empty);
                if (imagesDiff)
                    this.OnProjectorImageChanged(EventArgs.Empty);
            }
        }
        // protected virtual method OnProjectorObjectChanged.
        protected virtual void OnProjectorObjectChanged(EventArgs args)
        {
            if (_ProjectorObjectChanged != null)
                _ProjectorObjectChanged(this, args);
        }

        //  OnProjectorImageChanged method: 
        //
        protected virtual void OnProjectorImageChanged(EventArgs args)
        {
            // Recorded before the suspension check, so a notification held back is replayed on
            // resume.
            m_hit_notifyProjectorImageChanged = true;
            if (m_suspendCtr_notifyProjectorImageChanged > 0)
                return;

            if (_ProjectorImageChanged != null)
                _ProjectorImageChanged(this, args);

            // After the listeners run, projected values are compared with the cache and
            // _ProjectedValueChanged is raised if they differ.
            CompareProjectedScalarValuesAndUpdate();
        }

        //  SuspendNotifyProjectorImageChanged method: 
        //
        public void SuspendNotifyProjectorImageChanged()
        {
            // Calls nest, so each Suspend needs a matching Resume. Example: Suspend, Suspend, an
            // image change and one Resume keep it held; the second Resume replays it once.
            ++m_suspendCtr_notifyProjectorImageChanged;
        }

        //  ResumeNotifyProjectorImageChanged method: 
        //
        public void ResumeNotifyProjectorImageChanged()
        {
            --m_suspendCtr_notifyProjectorImageChanged;
            if (m_suspendCtr_notifyProjectorImageChanged == 0)
            {
                if (m_hit_notifyProjectorImageChanged)
                    OnProjectorImageChanged(EventArgs.Empty);
                m_hit_notifyProjectorImageChanged = false;
            }
        }


        //  OnProjectedValueChanged method: 
        //
        protected virtual void OnProjectedValueChanged(EventArgs args)
        {
            m_hit_notifyProjectedValueChanged = true;
            if (m_suspendCtr_notifyProjectedValueChanged > 0)
                return;

            if (_ProjectedValueChanged != null)
                _ProjectedValueChanged(this, args);

			// Refreshes the cache after the listeners have run, so it reflects changes they made.
			GetProjectedScalarValues(m_prevProjectedScalarValues);
        }

        //  SuspendNotifyProjectedValueChanged method: 
        //
        public void SuspendNotifyProjectedValueChanged()
        {
            ++m_suspendCtr_notifyProjectedValueChanged;
        }

        //  ResumeNotifyProjectedValueChanged method: 
        //
        public void ResumeNotifyProjectedValueChanged()
        {
            // On the last resume a held notification goes out once, straight to the listeners; the
            // cache is not refreshed on this path.
            --m_suspendCtr_notifyProjectedValueChanged;
            if (m_suspendCtr_notifyProjectedValueChanged == 0)
            {
                if (m_hit_notifyProjectedValueChanged)
                {
                    if (_ProjectedValueChanged != null)
                        _ProjectedValueChanged(this, EventArgs.Empty);
                }
                m_hit_notifyProjectedValueChanged = false;
            }
        }


        protected virtual void OnFreeValueChanged(EventArgs args)
        {
            // A free-value change raises _ProjectedValueChanged only when the projected values
            // differ from the cache.
            CompareProjectedScalarValuesAndUpdate();
        }


        #region Event handlers

        //  Event_Projector_ImageChanged event: 
        //
        private void Event_Projector_ImageChanged(object sender, EventArgs e)
        {
            OnProjectorImageChanged(e);
        }

        //  Event_Scalar_ProjectedValueChanged event: 
        //
        private void Event_Scalar_ProjectedValueChanged(object sender, EventArgs e)
        {
            // Any slot's notification triggers a comparison of all slots, not just the one that
            // sent it.
            CompareProjectedScalarValuesAndUpdate();
        }
        #endregion




        // IValueRestorable.WriteValue method: 
        string IValueRestorable.WriteValue()
        {
            return UndoSupport_WriteValue();
        }

        // IValueRestorable.TryParseValue method: 
        bool IValueRestorable.TryParseValue(string s)
        {
            // The whole string, from index 0 to its length, is handed over; parsing and restoring
            // are both left to UndoSupport_TryParseValueAndRestore.
            bool success = UndoSupport_TryParseValueAndRestore(s, 0, s.Length);
            return success;
        }


        #region ICanSaveState Members

        /// <summary>
        /// Child layout: one projector entry, one rounding entry, then one cached projected value
        /// per slot. Example: two slots give four entries. RestoreStates_AllButScalars reads them
        /// in exactly this order.
        /// </summary>
        protected List<SavedState> GetSavedState_AllButScalars(SavedState.Mode mode)
        {
            List<SavedState> childStates = new List<SavedState>();

            //
            //  Get state of projector - we need null support
            //
            //
            //  If the Projector is in the process of saving its state, its calling object should
            //  have ALREADY CALLED whatever child state it decides to store.
            //  All I gotta do is send a marker for my array value.
            if (_Projector != null)
            {
                SavedState s;
                // While the projector is itself saving, a bool marker is written instead of its
                // state; on restore the marker leaves the current projector untouched.
                if (_Projector._InsideSaveState)
                {
                    s = new SavedState<bool>(
                        true,
                        null,
                        null,
                        mode
                        );
                    childStates.Add(s);
                }
                else
                {
                    childStates.Add(
                        ((ICanSaveState)_Projector).saveState(mode)
                        );
                }
            }
            else
            {
                //
                //  Just need to indicate there is an empty projector
                //
                childStates.Add(
                    SavedState.Empty
                    );
            }
            //
            //  Get state of rounding
            //
            SavedState childState;
            // The effective rounding is stored, so an unset rounding comes back as an explicit
            // default after restore.
            childState =
                new SavedState<RoundingInfo>(
                    this._Rounding,
                    null,
                    null,
                    mode
                    );
            childStates.Add(childState);


            //
            //  Save m_scalars' prev projected values
            //
            for (int ndxScalar = 0; ndxScalar < this.m_scalars.Length;
                ndxScalar++)
            {
                childState =
                    new SavedState<decimal>(
                        this.m_prevProjectedScalarValues[ndxScalar],
                        null,
                        null,
                        mode
                        );
                childStates.Add(childState);
            }

            return childStates;
        }

        protected void RestoreStates_AllButScalars(
            List<SavedState> childStates,
            ref int ctr
            )
        {
            {
                bool writtenNull;
                // ctr moves past every entry consumed, so the caller can go on reading the same
                // list.
                SavedState childState = childStates[ctr++];
                writtenNull = childState is SavedState<bool>;
                if (writtenNull == false)
                {
                    if (childState == SavedState.Empty)
                        this._Projector = null;
                    else
                    {
                        // When a state is to be restored but no projector exists, a max interval
                        // projector for the numeric type is created to receive it; that assignment
                        // raises the projector change events.
                        if (this._Projector == null)
                        {
                            this._Projector =
                                IntervalProjector.NewMaxIntervalProjector(
                                    this._NumericType);
                        }
                        ((ICanSaveState)_Projector).restoreState(childState);
                    }
                }
            }

            // Assigning _Rounding goes through SetOverallRounding, so the restored rounding also
            // reaches the scalars and their projectors.
            this._Rounding
                = ((SavedState<RoundingInfo>)childStates[ctr++])._InstanceState;

            int ndxScalar;
            for (ndxScalar = 0; ndxScalar < this.m_scalars.Length;
                ndxScalar++)
            {
                // The cache is overwritten directly, without any comparison or event.
                this.m_prevProjectedScalarValues[ndxScalar]
                    = ((SavedState<decimal>)childStates[ctr++])._InstanceState;
            }
        }


        // protected virtual method SaveState.
        //	
        protected virtual SavedState SaveState(
            SavedState.Mode mode,
            int baseCallLevel
            )
        {
            // The full child list is the shared entries followed by one entry per slot; a scalar
            // that is already saving is written as SavedState.Empty so it is not saved again from
            // within its own save.
            List<SavedState> childStates
                = GetSavedState_AllButScalars(mode);

            //
            //  get our scalars' states
            //
            int ndxScalar;
            SavedState childState;
            for (ndxScalar = 0; ndxScalar < this.m_scalars.Length;
                ndxScalar++)
            {
                if (this.m_scalars[ndxScalar]._InsideSavingScalar == false)
                {
                    childState =
                        this.m_scalars[ndxScalar].SaveState(
                            mode,
                            -10
                            );
                }
                else
                {
                    childState = SavedState.Empty;
                }
                childStates.Add(childState);
            }

            //
            //  Save ourselves
            //
            SavedState<Projectable> stateHere =
                new SavedState<Projectable>(
                    null,
                    null,
                    childStates,
                    mode
                    );
            ReportSave(stateHere, "Projectable", baseCallLevel);
            //
            //  fini
            //
            return stateHere;
        }


        // protected virtual method RestoreState.
        //	
        protected virtual void RestoreState(
            SavedState state,
            int baseCallLevel
            )
        {
            ReportRestore(state, "Projectable", baseCallLevel);
            SavedState<Projectable> recentState =
                (SavedState<Projectable>)state;
            List<SavedState> childStates
                = recentState._ChildStates;

            int ndxChildState = 0;

            // Reads the shared entries first, leaving ndxChildState on the first scalar entry.
            RestoreStates_AllButScalars(childStates, ref ndxChildState);

            //
            //  Restore our scalars states
            //
            {
                int ndxScalar;
                for (ndxScalar = 0; ndxScalar < this.m_scalars.Length;
                    ndxScalar++)
                {
                    // Empty entries are skipped but still counted, keeping later slots aligned
                    // with their entries.
                    if (childStates[ndxChildState] !=
                        SavedState.Empty)
                    {
                        ((ICanSaveState)this.m_scalars[ndxScalar]).
                            restoreState(
                                childStates[ndxChildState]
                                );
                    }
                    ndxChildState++;
                }
            }
        }


        //  virtual methods SaveState_BeginSave/End, Restore..
        //
        #region
        protected virtual void SaveState_BeginSave() { }
        /// <summary>
        /// Empty hooks reached through ICanSaveStateWithNotify; derived classes may override them.
        /// </summary>
        protected virtual void SaveState_EndSave() { }
        protected virtual void SaveState_BeginRestore() { }
        protected virtual void SaveState_EndRestore() { }
        #endregion

        protected void ReportSave(SavedState state,
            string whoSaved,
            int baseCallLevel
            )
        {
        }

        protected void ReportRestore(SavedState from, string whoRestores, int baseCallLevel)
        {
        }

        #region SavedState management
        void ICanSaveState.restoreState(
            SavedState state
            )
        {
            // Calls through the interface start at call level 0.
            RestoreState(state, 0);
        }
        SavedState ICanSaveState.saveState(SavedState.Mode mode)
        {
            return SaveState(mode, 0);
        }
        //  ICanSaveStateWithNotify members: 

        void ICanSaveStateWithNotify.BeginSave()
        {
            SaveState_BeginSave();
        }
        void ICanSaveStateWithNotify.EndSave()
        {
            SaveState_EndSave();
        }
        void ICanSaveStateWithNotify.BeginRestore()
        {
            SaveState_BeginRestore();
        }
        void ICanSaveStateWithNotify.EndRestore()
        {
            SaveState_EndRestore();
        }
        #endregion
        #endregion


        //
        //  IHasStateSignature members
        //
        protected virtual void AddSignature(int level, StateManagement.SignatureBuilder sigBuild)
        {
            // Each slot adds four elements: cached projected value, free value, the scalar's
            // instance ID, and its projector's ID or "(null)". Projector, instance ID and rounding
            // follow. Example: two slots give eleven elements.
            for (int ndx = 0; ndx < m_prevProjectedScalarValues.Length; ndx++)
            {
                sigBuild.addElement(level,
                    string.Format(
                        "PrevProjVal[{0}]",
                        ndx
                        ),
                    m_prevProjectedScalarValues[ndx]);
                //
                //  Scalars
                //
                sigBuild.addElement(level,
                    string.Format(
                        "ScalarValue[{0}]",
                        ndx
                        ),
                    m_scalars[ndx]._Value);
                sigBuild.addElement(
                    level,
                    string.Format(
                        "ScalarID[{0}]",
                        ndx
                        ),
                    m_scalars[ndx].m_instanceID
                    );
                sigBuild.addElement(
                    level,
                    string.Format(
                        "Scalar`s ProjectorID[{0}]",
                        ndx
                        ),
                    m_scalars[ndx]._Projector != null 
                        ? ((IHasInstanceID)m_scalars[ndx]._Projector).InstanceID.ToString() 
                        : "(null)"
                    );
            }

            sigBuild.addElement(level, "Projector", this._Projector);
            sigBuild.addElement(level, "InstanceID", this.m_instanceID);
            sigBuild.addElement(level, "Rounding", this._Rounding);
        }

        void StateManagement.IHasStateSignature.AddSignature(int level, StateManagement.SignatureBuilder sigBuild)
        {
            AddSignature(level, sigBuild);
        }

        //
        //  _InfoString property.
        //		
        [System.ComponentModel.Browsable(false)]
        public string _InfoString
        {
            get
            {
                // Example result for one slot with an interval projector: "(<scalar>[3]) P=[0 ..
                // 10][5]; ". A P' part is added when that projector's image interval has an
                // interval projector of its own.
                StringBuilder sb = new StringBuilder();
                
                sb.Append("(");
                for (int ndxScalar = 0; ndxScalar < m_scalars.Length; ndxScalar++)
                {
                    sb.AppendFormat("{0}[{1}]", m_scalars[ndxScalar], m_scalars[ndxScalar].m_instanceID);
                    if (ndxScalar < m_scalars.Length - 1)
                        sb.Append(", ");
                }
                sb.Append(")");
                sb.Append(" P=");
                if (this._Projector == null)
                    sb.Append("(null) ");
                else
                {
                    IntervalProjector ip = this._Projector as IntervalProjector;
                    if (ip != null)
                    {
                        sb.AppendFormat("[{0} .. {1}][{2}]; ", 
                            ip._ImageInterval._Min,
                            ip._ImageInterval._Max,
                            ((IHasInstanceID)ip).InstanceID
                            );
                        IntervalProjector ip2 = ip._ImageInterval._Projector as IntervalProjector;
                        if (ip2 != null)
                        {
                            sb.AppendFormat("P\' = [{0} .. {1}][{2}]; ", 
                                ip2._ImageInterval._Min,
                                ip2._ImageInterval._Max,
                                ((IHasInstanceID)ip2).InstanceID
                                );
                        }
                    }
                    else
                    {
                        sb.AppendFormat(
                            "(Type = {0})[{1}] ", 
                            Misc.Reflection.Reflection.Name.get(this._Projector.GetType()),
                            ((IHasInstanceID)this._Projector).InstanceID
                            );
                    }
                }
                return sb.ToString();
            }
        }
        public void Show()
        {
            StringBuilder sb = new StringBuilder();
            this.Show(sb);
        }
        public void Show(StringBuilder sb)
        {
            Show(sb, new List<int>(), 0);
        }
        private void Show(StringBuilder sb, List<int> idsVisited, int level)
        {
            // A visited ID ends the walk, so objects reachable along several paths are printed
            // once and the recursion stops.
            if (idsVisited.Contains(m_instanceID))
                return;
            idsVisited.Add(m_instanceID);

            if (level > 0)
                sb.AppendLine();
            // Each nesting level starts on a new line and indents four spaces.
            sb.Append(' ', level * 4);

            char type = ' ';
            if (this is Interval3)
                type = 'I';
            else if (this is Scalar)
                type = 'S';

            sb.Append("[" + type + m_instanceID + "]");

            // The slot list and the child scalars are printed only for objects that are not
            // Scalars.
            if (type != 'S')
            {
                sb.Append("(");
                for (int ndxScalar = 0; ndxScalar < m_scalars.Length; ndxScalar++)
                {
                    sb.AppendFormat("{0}[{1}]", m_scalars[ndxScalar], m_scalars[ndxScalar].m_instanceID);
                    if (ndxScalar < m_scalars.Length - 1)
                        sb.Append(", ");
                }
                sb.Append(")");
            }

            sb.Append(" P=");
            IntervalProjector ip = null;
            if (this._Projector == null)
                sb.Append("(null) ");
            else
            {
                ip = this._Projector as IntervalProjector;
                if (ip != null)
                    sb.AppendFormat(" [{0}, I{1}]", ((IHasInstanceID)ip).InstanceID, ((IHasInstanceID)ip._ImageInterval).InstanceID);
                else
                {
                    sb.AppendFormat(
                        "(Type = {0})[{1}] ",
                        Misc.Reflection.Reflection.Name.get(this._Projector.GetType()),
                        ((IHasInstanceID)this._Projector).InstanceID
                        );
                }
            }

            if (type != 'S')
            {
                for (int ndx = 0; ndx < m_scalars.Length; ndx++)
                    m_scalars[ndx].Show(sb, idsVisited, level + 1);
            }

            // The interval projector's image interval is shown one level deeper, after the
            // scalars.
            if (ip != null)
                ip._ImageInterval.Show(sb, idsVisited, level + 1);

        }

        //  static method nextInstanceID: 
        //
        private static int nextInstanceID()
        {
            // Pre-incrementing from -1 hands out 0, 1, 2 and so on, shared by all derived types.
            return ++s_prevInstanceID;
        }

        int IHasInstanceID.InstanceID
        {
            get { return m_instanceID; }
        }
    }
}
