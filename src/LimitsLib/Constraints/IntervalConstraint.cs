/*
 * Acts as a constraint for other intervals: keeps a list of registered IIntervalConstrainable
 * items and, after its own bounds change, clamps each item into them and calls
 * notifyConstraintChanged on items that implement IIntervalConstrained. Because it is itself a
 * ConstrainedInterval, it can be bound to an outer constraint, forming a chain in which clamping
 * this one pushes the change on to its items. In Full mode, save and restore also carry the
 * registered items' states, matched by list position.
 */
using System;
using System.ComponentModel;
using Misc.StateManagement;
using System.Collections.Generic;
using Misc.Copying;
using PSerialization.Attributes;

namespace LimitsLib.Constraints
{
	internal class IntervalConstraint<TBound>: ConstrainedInterval<TBound>, IIntervalConstraint<TBound>
		where TBound : IComparable<TBound>
	{
		public IntervalConstraint() { }
		public IntervalConstraint( TBound min, TBound max) : base( min, max){ }
		public IntervalConstraint( IInterval<TBound> interval)
			: base( interval._Min, interval._Max) { }
		public IntervalConstraint( IntervalConstraint<TBound> src, IIntervalConstraint<TBound> constraint)
			: base( src, constraint) { }

      /// <summary>
      /// List order matters because Full save/restore pairs child states with items by index.
      /// </summary>
      private readonly List<IIntervalConstrainable<TBound> > m_constrainedItems = new List<IIntervalConstrainable<TBound>>();
  

      #region IIntervalConstraint<TBound>  Members

      /// <summary>
      /// Null is ignored and an item already present (by Contains) is not added twice, so repeated
      /// registration is harmless.
      /// </summary>
      public void register( IIntervalConstrainable<TBound>  item)
      {
        if( item == null)
        {
          return;
        }

        if( !this.m_constrainedItems.Contains( item))
        {
          this.m_constrainedItems.Add( item);
        }
      }

      public void register( IEnumerable<IIntervalConstrainable<TBound>> items)
      {
        foreach( var item in items)
        {
          this.register( item);
        }
      }

      public void unregister( IIntervalConstrainable<TBound>  item)
      {
        if( item == null)
        {
          return;
        }

        if( this.m_constrainedItems.Contains( item))
        {
          this.m_constrainedItems.Remove( item);
        }
      }

      /// <summary>
      /// Each item is clamped first, then told of the change. Handlers must not register or
      /// unregister on this constraint during the loop, because modifying a List while it is
      /// enumerated throws InvalidOperationException.
      /// </summary>
      private void notify()
      {
        foreach( IIntervalConstrainable<TBound>  item in this.m_constrainedItems)
        {
          item.ForceInsideInterval( this._Min, this._Max);
          var constrainedItem = item as IIntervalConstrained;
          if( constrainedItem != null)
          {
            constrainedItem.notifyConstraintChanged();
          }
        }

      }
      void IIntervalConstraint.fireHasChanged()
      {
        this.notify();
      }

      #endregion IIntervalConstraint<TBound>  Members
      #region _Max

      [DisplayName("`Maximum")]
      [PSerializable]
      [System.ComponentModel.Description("`This is the upper limit of the interval.")]
      public override TBound _Max
      {
        get
        {
          return base._Max;
        }
        set
        {
          // The old value is compared before assignment, so items are notified only on a real
          // change; the base setter separately raises MaxChanged.
          var changed = base._Max.CompareTo( value) != 0;
          base._Max = value;
          if( changed)
          {
            this.notify();
          }
        }
      }

      object IInterval.Max_
      {
        get { return this._Max;}
        set { this._Max = (TBound)value; }
      }
      #endregion _Max
      #region _Min

      [DisplayName("`Minimum")]
      [PSerializable]
      [System.ComponentModel.Description("`This is the lower limit of the interval.")]
      public override TBound _Min
      {
         get
        {
          return base._Min;
        }
        set
        {
          var changed = base._Min.CompareTo( value) != 0;
          base._Min = value;
          if( changed)
          {
            this.notify();
          }
        }
      }

      object IInterval.Min_
      {
        get { return this._Min;}
        set { this._Min = (TBound)value; }
      }
      #endregion _Min

      #region NEW_METHODS

      /// <summary>
      /// Items are notified even when neither bound changed.
      /// </summary>
      public override void setMinMax( TBound min, TBound max)
      {
        base.setMinMax( min, max);
        this.notify();
      }

      /// <summary>
      /// The base clamp applies changes through the overridden setMinMax, which already notifies,
      /// so a changing clamp notifies items once there and once here.
      /// </summary>
      protected override bool ForceInsideInterval( TBound min, TBound max)
      {
        var ret = base.ForceInsideInterval( min, max);
        if( ret)
        {
          this.notify();
        }
        return ret;
      }
      #endregion NEW_METHODS

      /// <summary>
      /// The copy is bound to a copy of this constraint's own constraint, but starts with an empty
      /// list of registered items.
      /// </summary>
      public override IConstrained<TBound> fullCopy()
      {
        IntervalConstraint<TBound>  constraintCopy = (IntervalConstraint<TBound> )(Constraint != null ? Constraint.fullCopy() : null);
        IntervalConstraint<TBound>  newIntervalConstraint = new IntervalConstraint<TBound> ( this, constraintCopy);

        return newIntervalConstraint;      
      }


      protected override void restoreState( SavedState state)
      {
        // The plain bounds come from the inherited state produced by the base saveState.
        base.restoreState( state._InheritedState);
        if( state._Mode == SavedState.Mode.Full)
        {
          var childStates =  state._ChildStates;
          // Child states are applied by index, so the registered items must be the same in number
          // and order as when the state was saved.
          for( int i=0; i< m_constrainedItems.Count; ++i)
          {
            ICanSaveState item = m_constrainedItems[ i];
            item.restoreState( childStates[ i]);
          }
        }
        // Items are re-clamped afterwards, because the bounds were written without raising events.
        this.notify();
      }


      protected override SavedState saveState( SavedState.Mode mode)
      {
        SavedState state = base.saveState( mode);

        // Passing a null constraint leaves the snapshot unbound and unregistered anywhere.
        IntervalConstraint<TBound> instanceState = new IntervalConstraint<TBound>( this, null);

        List<SavedState> childStates = null;
        if( mode == SavedState.Mode.Full)
        {
          childStates = new List<SavedState>();
          for( int i=0; i < m_constrainedItems.Count; ++i)
          {
            ICanSaveState item = m_constrainedItems[ i];
            childStates.Add( item.saveState( mode));
          }
        }

        return new SavedState<IntervalConstraint<TBound>>( instanceState, state, childStates, mode);
      }

	}
}
