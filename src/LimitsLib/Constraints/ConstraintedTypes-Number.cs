/*
 * Wraps a comparable value so it can be clamped to an interval, watched for changes, saved and
 * restored, and copied. Constrainable<T> owns the value and the ValueChanged event. Writes go
 * through setVal, which raises the event only when the new value compares unequal, and a suspend
 * counter can hold the event back and fire it once on resume. Constrained<TBound> adds an interval
 * constraint object that it registers itself with. Replacing that constraint, or being told it
 * changed, clamps the value into the bounds and raises ConstraintChanged. Both types hand out
 * instance IDs and convert implicitly to and from the bare value.
 */
using Misc.Copying;
using Misc.Copying.Generic;
using Misc.Math;
using Misc.Tagging;
using Misc.ValueManagement;
using PSerialization.Attributes;
using System;
using Misc.Attributes;
using Misc.StateManagement;
using Misc.Diagnostics;
using Misc.Exceptions;
using Misc.Reflection;
using Misc.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace LimitsLib.Constraints
{
    [ValuePropertyAttribute("Value")]
    class Constrainable<T> : 
        IIntervalConstrainable<T>,
        ICanSaveState,
        ICopyable<Constrainable<T>>,
        IHasValue,
        IComparable<T>,
        IHasInstanceID
        where T : System.IComparable<T>
    {
        /// <summary>
        /// Backing field. Constructors write it directly and raise no ValueChanged, and
        /// ForceInsideInterval writes it by ref and notifies on its own.
        /// </summary>
        [PSerializable]
        T val = default(T);
        public T Value
        {
            get { return val; }
            set { setVal( value ); }
        }

        /// <summary>
        /// Compares the wrapped value, not the wrapper, so a Constrainable can be ordered against a
        /// bare T.
        /// </summary>
        int IComparable<T>.CompareTo(T rhs)
        {
            return Value.CompareTo(rhs);
        }

        #region IHasValue<T> Members
        /// <summary>
        /// The cast throws InvalidCastException when o is not a T, and unboxing a null into a
        /// value-type T throws NullReferenceException.
        /// </summary>
        void ICanSetValue.setValue(object o)
        {
            Value = (T)o;
        }
        object ICanGetValue.getValue()
        {
            return Value;
        }


        #endregion

        /// <summary>
        /// Equality is judged by CompareTo, not Equals. Setting 5 over 5 stores it again but raises
        /// nothing, while 5 over 4 raises ValueChanged, or only records it while suspended. The
        /// value is stored before notifying, so handlers read the new value.
        /// </summary>
        private void setVal(T newVal)
        { 
            bool notify = ! ( newVal.CompareTo(val) == 0);
            val = newVal;
            if (notify)
                NotifyValueChanged();
        }

        event EventHandler m_valueChanged;
        public event EventHandler ValueChanged
        {
            add { m_valueChanged += value; }
            remove { m_valueChanged -= value; }
        }

        /// <summary>
        /// m_notifyValueChangedHit remembers that a change happened while suspended, and
        /// m_suspendCtr_NotifyValueChanged counts nested SuspendNotifyValueChanged calls.
        /// </summary>
        bool m_notifyValueChangedHit;
        int m_suspendCtr_NotifyValueChanged;
        /// <summary>
        /// Always records the hit, then fires at once only when no suspension is active.
        /// </summary>
        void NotifyValueChanged()
        {
            m_notifyValueChangedHit = true;
            if (m_suspendCtr_NotifyValueChanged > 0)
                return;
            if (m_valueChanged != null)
                m_valueChanged(this, null);
        }
        /// <summary>
        /// Calls nest, so two suspends need two resumes before the event fires again. Example:
        /// suspend, set 1, set 2, resume raises ValueChanged once, when the value is already 2.
        /// </summary>
        public void SuspendNotifyValueChanged()
        {
            ++m_suspendCtr_NotifyValueChanged;
        }
        /// <summary>
        /// Only the outermost resume fires the deferred event and clears the hit flag. An unmatched
        /// resume leaves the counter at -1 and throws InvalidOperationException.
        /// </summary>
        public void ResumeNotifyValueChanged()
        {
            --m_suspendCtr_NotifyValueChanged;
            if (m_suspendCtr_NotifyValueChanged == 0)
            {
                if (m_notifyValueChangedHit && m_valueChanged != null)
                    m_valueChanged(this, null);
                m_notifyValueChangedHit = false;
            }
            else if (m_suspendCtr_NotifyValueChanged < 0)
                throw new InvalidOperationException("More calls to ResumeNotifyValueChanged() than SuspendNotifyValueChanged");
        }


        protected object _AssignmentLock { get { return m_assignmentLock; } }
        readonly object m_assignmentLock = new object();
        /// <summary>
        /// m_blockedNewValue holds the value passed to startAssignValue until endAssignValue
        /// applies it, and m_insideAssignment makes the two calls alternate.
        /// </summary>
        T m_blockedNewValue;
        bool m_insideAssignment = false;
        /// <summary>
        /// A second start before the matching end throws InvalidStateException.
        /// </summary>
        void transferInsideAssignment(T blockedValue)
        {
            if (m_insideAssignment)
                throw new InvalidStateException();
            m_insideAssignment = true;
            m_blockedNewValue = blockedValue;
        }
        void transferOutsideAssignment()
        {
            if (!m_insideAssignment)
                throw new InvalidStateException();
            m_blockedNewValue = default(T);
            m_insideAssignment = false;
        }
        /// <summary>
        /// Derived classes bracket an assignment: startAssignValue parks the value without changing
        /// Value, and endAssignValue later writes it through setVal, so ValueChanged fires only at
        /// the end.
        /// </summary>
        protected void startAssignValue(T newValue)
        {
            transferInsideAssignment(newValue);
        }
        protected void endAssignValue()
        {
            // Applies the parked value through setVal first, then resets it to default(T) and
            // leaves the assignment.
            setVal(m_blockedNewValue);
            transferOutsideAssignment();
        }

        int IHasInstanceID.InstanceID { get { return m_instanceID; } }
        /// <summary>
        /// Static fields of a generic class exist once per constructed type, so
        /// Constrainable&lt;int&gt; and Constrainable&lt;double&gt; count separately, and
        /// Constrained&lt;int&gt; shares the counter of Constrainable&lt;int&gt;.
        /// Interlocked.Increment makes the first ID 1 and keeps concurrent constructions distinct.
        /// </summary>
        static int nextID;
        private static int getNextID()
        {
            return Interlocked.Increment(ref nextID);
        }
        readonly int m_instanceID = getNextID();

        public Constrainable() { }
        /// <summary>
        /// Both value constructors store the createCopy result of the source value without going
        /// through setVal, so nothing is raised.
        /// </summary>
        public Constrainable(T value)
        {
            this.val = value.createCopy();
        }
        /// <summary>
        /// Only the value is carried over. The copy gets its own instance ID, no event handlers and
        /// no suspension state.
        /// </summary>
        public Constrainable(Constrainable<T> src)
        {
            this.val = src.val.createCopy();
        }
        public override string ToString()
        {
            return string.Format("{0}", val);
        }

        /// <summary>
        /// A single value is Inside when min &lt;= Value &lt;= max, with both bounds included.
        /// Example: Value 5 against [1,10] gives Inside, while against [6,10] it lies below both
        /// bounds and gives Outside.
        /// </summary>
        public Interval.Overlap GetOverlap(T min, T max)
        {
            if (Value.CompareTo(min) < 0 && Value.CompareTo(max) < 0)
                return Interval.Overlap.Outside;
            if (Value.CompareTo(max) > 0 && Value.CompareTo(max) > 0)
                return Interval.Overlap.Outside;
            if (Value.CompareTo(min) < 0 || Value.CompareTo(max) > 0)
                return Interval.Overlap.Overlapped;
            return Interval.Overlap.Inside;
        }
        public Interval.Overlap GetOverlap(IInterval<T> interval)
        {
            return GetOverlap(interval._Min, interval._Max);
        }

        /// <summary>
        /// The static overload clamps the field by reference and bypasses setVal, so the change is
        /// announced here, and only when clamping happened. The notification still respects
        /// suspension.
        /// </summary>
        public bool ForceInsideInterval(T min, T max)
        {
            var ret = ForceInsideInterval(ref val, min, max);
            if (ret)
                NotifyValueChanged();
            return ret;
        }
        public bool ForceInsideInterval(IInterval<T> interval)
        {
            return ForceInsideInterval(interval._Min, interval._Max);
        }
        /// <summary>
        /// Clamps v to min first and then to max, and returns true when either step changed it.
        /// Example: v 12 in [0,10] becomes 10 and returns true, while v 4 stays 4 and returns
        /// false.
        /// </summary>
        public static bool ForceInsideInterval(ref T v, T min, T max)
        {
            bool ret = false;
            if (v.CompareTo(min) < 0)
            {
                v = min;
                ret = true;
            }
            if (v.CompareTo(max) > 0)
            {
                v = max;
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Converting from T builds a new wrapper through the value constructor. Converting back
        /// reads Value, so a null wrapper throws NullReferenceException.
        /// </summary>
        public static implicit operator Constrainable<T>(T val)
        {
            return new Constrainable<T>(val);
        }
        public static implicit operator T(Constrainable<T> val)
        {
            return val.Value;
        }

        /// <summary>
        /// The snapshot is a separate Constrainable built by the copy constructor, so later writes
        /// to this instance leave the saved state as it was.
        /// </summary>
        protected virtual SavedState saveState(SavedState.Mode mode)
        {
            var constrainable = new Constrainable<T>(this);
            return new SavedState<Constrainable<T>>(constrainable, null, null, mode);
        }
        SavedState ICanSaveState.saveState(SavedState.Mode mode)
        {
            return saveState(mode);
        }

        /// <summary>
        /// The cast requires a state whose type is SavedState&lt;Constrainable&lt;T&gt;&gt;; any
        /// other SavedState type throws InvalidCastException. Restoring goes through the Value
        /// setter, so ValueChanged fires when the restored value differs.
        /// </summary>
        protected virtual void restoreState(SavedState saved)
        {
            var savedConstrainedVal = (SavedState<Constrainable<T>>)saved;
            Value = savedConstrainedVal._InstanceState.Value;
        }
        void ICanSaveState.restoreState(SavedState saved)
        {
            restoreState(saved);
        }

        /// <summary>
        /// Returns a plain Constrainable even when called on a Constrained instance, so no
        /// constraint comes along. The ICopyable paths of Constrained use fullCopy instead.
        /// </summary>
        public Constrainable<T> getCopy()
        {
            return new Constrainable<T>(this);
        }
        public object getCopy_()
        {
            return getCopy();
        }

        protected static Type WrappedType { get { return typeof(T); } }
    }

    /// <summary>
    /// Value wrapper bound to an IIntervalConstraint. It registers with its constraint in the
    /// constructors and in changeConstraint, and re-clamps its value whenever the constraint is
    /// replaced or reports a change.
    /// </summary>
    class Constrained<TBound>
        : Constrainable<TBound>,
        IIntervalConstrained<TBound>,
        ICopyable<Constrained<TBound>>,
        ICopyable
        where TBound : System.IComparable<TBound>
    {
        /// <summary>
        /// Raised with null event arguments after a new constraint is applied and after
        /// notifyConstraintChanged.
        /// </summary>
        public event EventHandler ConstraintChanged;

        IIntervalConstraint<TBound> m_constraint;
        [Browsable(false)]
        public IIntervalConstraint<TBound> Constraint
        {
            get
            {
                return m_constraint;
            }
            set
            {
                changeConstraint(value);
            }
        }
        IIntervalConstraint IIntervalConstrained.Constraint_
        {
            get { return Constraint; }
        }

        void IIntervalConstrained.diagnostics_EventHandlerAdded()
        {
        }
        
        /// <summary>
        /// Leaves the constraint null, so nothing is registered and assignConstrained does nothing
        /// until Constraint is set.
        /// </summary>
        public Constrained() { }
        /// <summary>
        /// The value is stored as given and is not clamped here. Clamping happens only on later
        /// assignments or constraint changes.
        /// </summary>
        public Constrained(TBound value_, IIntervalConstraint<TBound> constraint)
            : base(value_)
        {
            m_constraint = constraint;
            register(this);
        }
        Constrained(Constrained<TBound> src, IntervalConstraint<TBound> constraint)
            : base((Constrainable<TBound>)src)
        {
            m_constraint = constraint;
            register(this);
        }
        Type IIntervalConstrained.BoundaryType { get { return typeof(TBound); } }

        /// <summary>
        /// Clamps a copy of newValue into the constraint's bounds, sets Value, and returns whether
        /// clamping happened. With no constraint it returns false and leaves Value unchanged.
        /// Example: with bounds [0,100], newValue 150 sets Value to 100 and returns true.
        /// </summary>
        public bool assignConstrained(TBound newValue)
        {
            bool modified = false;
            if (m_constraint == null)
                return modified;
            modified = ForceInsideInterval(ref newValue, m_constraint._Min, m_constraint._Max);
            Value = newValue;
            return modified;
        } 

        /// <summary>
        /// The bounds arrive untyped and are converted to TBound by NumberType.convertTo. With no
        /// constraint yet, a new one is made through the Constraint setter, which registers and
        /// clamps. Otherwise the existing constraint's bounds are overwritten in place.
        /// </summary>
        void IIntervalConstrained.applyConvertConstraint(IInterval newConstraintInterval)
        {
            TBound min = (TBound)NumberType.convertTo(typeof(TBound), newConstraintInterval.Min_);
            TBound max = (TBound)NumberType.convertTo(typeof(TBound), newConstraintInterval.Max_);
            if (Constraint == null)
                Constraint = new IntervalConstraint<TBound>(min, max);
            else
            {
                Constraint._Min = min;
                Constraint._Max = max;
            }
        }

        private void register(IIntervalConstrainable<TBound> item)
        {
            if (m_constraint != null)
                m_constraint.register(item);
        }

        /// <summary>
        /// The copy shares the given constraint and registers with it. Its value goes through the
        /// TBound conversion, which passes it through createCopy.
        /// </summary>
        public IIntervalConstrained<TBound> getCopy(IIntervalConstraint<TBound> copyConstraint)
        {
            return new Constrained<TBound>((TBound)this, copyConstraint);
        }
        /// <summary>
        /// Unlike getCopy, this duplicates the constraint through its own fullCopy, so the copy and
        /// this instance do not share a constraint.
        /// </summary>
        public IConstrained<TBound> fullCopy()
        {
            IIntervalConstraint<TBound> copyIntervalConstraint = m_constraint != null ? (IIntervalConstraint<TBound>)m_constraint.fullCopy() : null;
            return new Constrained<TBound>((TBound)this, copyIntervalConstraint);
        }

        /// <summary>
        /// With no current constraint, the new one is adopted without an unregister. A different
        /// one first unregisters this from the old constraint. Setting null leaves no constraint
        /// and returns before clamping or raising ConstraintChanged. Otherwise this registers with
        /// the constraint, even when it is the same object, clamps the value (which may raise
        /// ValueChanged), and raises ConstraintChanged.
        /// </summary>
        void changeConstraint(IIntervalConstraint<TBound> constraint)
        {
            if (m_constraint == null)
                m_constraint = constraint;
            if (object.ReferenceEquals(m_constraint, constraint) == false)
            {
                m_constraint.unregister( this );
                m_constraint = constraint;
            }
            if (m_constraint == null)
                return;

            m_constraint.register(this);
            var min_ = this.m_constraint._Min;
            var max_ = this.m_constraint._Max;
            this.ForceInsideInterval(min_, max_);
            if (ConstraintChanged != null)
                ConstraintChanged(this, null);
        }

        /// <summary>
        /// Both ICopyable routes end in fullCopy, so copies made through these interfaces carry
        /// their own constraint.
        /// </summary>
        Constrained<TBound> ICopyable<Constrained<TBound>>.getCopy()
        {
            return (Constrained<TBound>)((ICopyable)this).getCopy_();
        }
        object ICopyable.getCopy_()
        {
            return fullCopy();
        }

        protected static new Type WrappedType { get { return typeof(TBound); } }

        public static implicit operator TBound(Constrained<TBound> val)
        {
            return val.Value.createCopy();
        }

        /// <summary>
        /// Clamps the value into the registered constraint's current bounds, raising ValueChanged
        /// if it moved. It then raises ConstraintChanged even when there is no constraint.
        /// </summary>
        void IIntervalConstrained.notifyConstraintChanged()
        {
            if (m_constraint != null)
                base.ForceInsideInterval(m_constraint);

            if (ConstraintChanged != null)  
                ConstraintChanged(this, null);
        }

        /// <summary>
        /// Converts the value and both bounds to TBound2 with NumberType.convertTo and builds a
        /// fresh constraint from them. The copy registers with that new constraint, not with this
        /// one's.
        /// </summary>
        public Constrained<TBound2> convertCopy<TBound2>() where TBound2 : IComparable<TBound2>
        {
            TBound2 value = (TBound2)NumberType.convertTo(typeof(TBound2), Value);
            IntervalConstraint<TBound2> constraint2 = null;
            if (Constraint != null)
            {
                TBound2 min = (TBound2)NumberType.convertTo(typeof(TBound2), Constraint._Min);
                TBound2 max = (TBound2)NumberType.convertTo(typeof(TBound2), Constraint._Max);
                constraint2 = new IntervalConstraint<TBound2>(min, max);
            }
            return new Constrained<TBound2>(value, constraint2);
        }
    }
}
