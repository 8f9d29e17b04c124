/*
 * Keeps an interval's bounds inside an optional IIntervalConstraint and raises ConstraintChanged
 * when they are pulled in. Assigning Constraint unregisters from the old constraint, registers
 * with the new one, clamps this interval through ForceInsideInterval and then raises the event.
 * When the constraint's own bounds change it calls back into notifyConstraintChanged, which clamps
 * again and re-raises the event. fullCopy also deep-copies the bound constraint, so the copy is
 * registered with its own constraint object instead of sharing this one's.
 */
using System;
using System.ComponentModel;

using PSerialization.Attributes;

using Misc.Copying;
using Misc.Copying.Generic;
using Misc.StateManagement;


namespace LimitsLib.Constraints
{
  internal class ConstrainedInterval<TBound>: Interval<TBound>, IConstrainedInterval<TBound>, ICopyable<ConstrainedInterval<TBound> >, ICopyable
    where TBound : IComparable<TBound>
  {
    #region ConstraintChanged

    /// <summary>
    /// Backing delegate for ConstraintChanged; it is raised with null event args after every
    /// constraint assignment or constraint callback.
    /// </summary>
    private event EventHandler m_constraintChanged;
    
    /// <summary>
    /// Accessors are marked Synchronized, so add and remove lock on this instance while the
    /// delegate is combined or removed.
    /// </summary>
    public event EventHandler ConstraintChanged
    {
      [System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add { m_constraintChanged += value;}
      [System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove { m_constraintChanged -= value;}
    }

    void IIntervalConstrained.diagnostics_EventHandlerAdded()
    {
    }
    #endregion ConstraintChanged

    /// <summary>
    /// Current constraint; null means the interval is unconstrained and no clamping happens.
    /// </summary>
    private IIntervalConstraint<TBound> m_constraint;

    private void init()
    {

    }

    public ConstrainedInterval() { init(); }
    public ConstrainedInterval( ConstrainedInterval<TBound>  src)
      : base( src)
    {
      init();
    }

    /// <summary>
    /// The bounds are copied from src first; assigning through the property then registers with the
    /// constraint and clamps those copied bounds into it.
    /// </summary>
    public ConstrainedInterval( ConstrainedInterval<TBound>  src, IIntervalConstraint<TBound>  constraint)
      : base( src)
    {
      this.Constraint = constraint;
      init();
    }

    public ConstrainedInterval( TBound  min, TBound  max)
      : base( min, max)
    {
      init();
    }

    #region IIntervalConstrained<TBound>  Members
    [Browsable(false)]
    public IIntervalConstraint<TBound> Constraint
    {
      get { return m_constraint; }
      set { this.changeConstraint( value); }
    }

    IIntervalConstraint IIntervalConstrained.Constraint_
    {
      get
      {
        return this.Constraint;
      }
    }

		IIntervalConstraint IConstrainedInterval.Constraint_
		{
			get
			{
				return this.Constraint;
			}
		}

    #endregion IIntervalConstrained<TBound>  Members


    /// <summary>
    /// The copy starts with this interval's bounds and is then clamped into the given constraint,
    /// e.g. [0, 10] with a [2, 5] constraint ends as [2, 5].
    /// </summary>
    public IIntervalConstrained<TBound>  getCopy( IIntervalConstraint<TBound>  constraint)
    {
      return new ConstrainedInterval<TBound> (this, constraint);
    }

    /// <summary>
    /// Setting null while a constraint is held only unregisters and returns, so no
    /// ConstraintChanged is raised; setting the same constraint again re-registers (register
    /// ignores duplicates), re-clamps and raises the event.
    /// </summary>
    private void changeConstraint( IIntervalConstraint<TBound>  constraint)
    {
      // From null the new value is adopted directly, so the reference check below sees them as
      // equal and nothing is unregistered.
      if( this.m_constraint == null)
      {
        this.m_constraint = constraint;
      }
      if( object.ReferenceEquals( this.m_constraint, constraint) == false)
      {
        this.m_constraint.unregister( this);
        this.m_constraint = constraint;
      }

      // Null here means the interval was detached or was never constrained.
      if( this.m_constraint == null)
      {
        return;
      }

      this.m_constraint.register( this);
      TBound min = this.m_constraint._Min;
      TBound max = this.m_constraint._Max;

      // Clamping goes through the overridable ForceInsideInterval, so an IntervalConstraint
      // subclass also pushes the change on to its own registered items.
      this.ForceInsideInterval( min, max);

      if( m_constraintChanged != null)
      {
        m_constraintChanged( this, null);
      }
    }

    /// <summary>
    /// The bound constraint is copied first and the new interval is constructed against that copy,
    /// which registers the new interval with it and clamps it.
    /// </summary>
    public virtual IConstrained<TBound>  fullCopy()
    {
      IntervalConstraint<TBound>  constraintCopy = (IntervalConstraint<TBound> )(Constraint != null ? Constraint.fullCopy() : null);
      ConstrainedInterval<TBound>  newInterval = new ConstrainedInterval<TBound> ( this, constraintCopy);

      return newInterval;      
    }

    System.Type IIntervalConstrained.BoundaryType
    {
      get{ return typeof( TBound);}
    }

    /// <summary>
    /// Called by the constraint after it has already clamped this item; clamping again is then a
    /// no-op unless the bounds moved in between, but the event is raised regardless.
    /// </summary>
    void IIntervalConstrained.notifyConstraintChanged()
    {
      if( m_constraint != null)
      {
        ((IIntervalConstrainable<TBound>)this).ForceInsideInterval(m_constraint);
      }
      if( m_constraintChanged != null)
      {
        m_constraintChanged( this, null);
      }
    }

    protected override void restoreState( SavedState state)
    {
      base.restoreState( state);
    }

    protected override SavedState saveState( SavedState.Mode mode)
    {
      return base.saveState( mode);
    }

    /// <summary>
    /// The boxed bounds must be of type TBound or the casts throw InvalidCastException.
    /// </summary>
    void IIntervalConstrained.applyConvertConstraint( IInterval newConstraintInterval)
    {
      TBound min_ = (TBound)newConstraintInterval.Min_;
      TBound max_ = (TBound)newConstraintInterval.Max_;

      if( this.Constraint == null)
      {
        // A new constraint is assigned through the property, so this interval is registered with
        // it and clamped.
        this.Constraint= new IntervalConstraint<TBound>( min_, max_);
      }
      else
      {
        // Min and max are assigned one after the other, and each changed assignment makes the
        // constraint notify its registered items separately.
        this.Constraint._Min = min_;
        this.Constraint._Max = max_;
      }
    }

    /// <summary>
    /// Both copy interfaces return a full copy that includes a copied constraint.
    /// </summary>
    object ICopyable.getCopy_()
    {
      return this.fullCopy();
    }

    ConstrainedInterval<TBound> ICopyable<ConstrainedInterval<TBound> >.getCopy()
    {
      return (ConstrainedInterval<TBound> )this.fullCopy();
    }
  }

}
