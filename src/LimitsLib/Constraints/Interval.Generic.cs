/*
 * Represents a closed interval [min, max] over any IComparable type, with a change event per
 * bound, overlap classification against another interval, and clamping into a given range. Each
 * bound setter compares with CompareTo and does nothing when the value is equal, so events fire
 * only on real changes. Each bound also has a suspend counter: while it is above zero a change
 * only sets a flag, and the outermost resume raises one deferred event. The constructors with
 * bounds and setMinMax reject min > max with ArgumentException, while the single-bound setters do
 * not check this. Saving snapshots the bounds in a copied Interval<T>, and restoring writes the
 * fields directly, so no events fire.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using Selmerix.Localization;

using PSerialization.Attributes;

using Misc.Copying;
using Misc.Copying.Generic;
using Misc.Exceptions;
using Misc.Math;
using S = System.Globalization.NumberStyles;
using Misc.StateManagement;

namespace LimitsLib.Constraints
{
    internal class Interval<T>: Interval, IInterval<T>, ICopyable<Interval<T>>, IIntervalConstrainable<T>, ICanSaveState
        where T : IComparable<T>
    {
      #region Data_Members

        private T m_min;
        private T m_max;

        /// <summary>
        /// Nesting depth of SuspendNotifyMinChanged calls, paired with a flag recording whether
        /// MinChanged was requested while suspended; the two max fields below work the same way for
        /// MaxChanged.
        /// </summary>
        int m_suspendCtr_MinChanged = 0;
        bool m_hitMinChanged = false;
      int m_suspendCtr_MaxChanged= 0;
      bool m_hitMaxChanged= false;


      #endregion Data_Members

      #region Ctors

      #region Clone_Ctor

      /// <summary>
      /// Bounds are assigned through the virtual _Min/_Max setters, so an overriding setter in a
      /// derived class runs during construction.
      /// </summary>
      public Interval(Interval<T> src)
      {
        this._Min = src._Min.createCopy();
        this._Max = src._Max.createCopy();
      }

      #endregion Clone_Ctor

      /// <summary>
      /// For int this gives the interval [0 .. 0].
      /// </summary>
      public Interval()
      {
        this._Min = default(T);
        this._Max = default(T);
      }

      public Interval( T min, T max)
      {
        checkValid( min, max);
        this._Min = min;
        this._Max = max;
      }

      #endregion Ctors

      #region Public_Methods_and_Properties

      #region Overlap_Detection

      /// <summary>
      /// True when rhs.min &lt;= this.min and this.max &lt;= rhs.max, so shared endpoints count,
      /// e.g. [0, 1] is inside [-1, 1] and inside [0, 1].
      /// </summary>
      public bool isInsideOfOrEqualTo( Interval<T> rhs)
      {
        T rhsMin = rhs._Min;
        if( rhsMin.CompareTo( this._Min) <= 0)
        {
          return (this._Max.CompareTo( rhs._Max) <= 0);
        }
        return false;
      }

      public bool fullyContains( Interval<T> rhs)
      {
        return (rhs.isInsideOfOrEqualTo( this));
      }

      #endregion Overlap_Detection

      #region _Min

      [MinMax( Misc.MinMax.MinMax.Min)]
      [DisplayName("`Minimum")]
      [Browsable(true)]
      [TypeConverter(typeof(Misc.TypeManipulation.NumberTypeConverter))]
      [Description("`This is the lower limit of the interval.")]
      [PSerializable]
      public virtual T _Min
      {
        get {return m_min;}
        set
        {
          // No check against the max is made here, so min > max can be set this way.
          setMin( value);
        }
      }

      /// <summary>
      /// The lookup uses typeof(Interval&lt;T&gt;), not the runtime type, so the descriptor carries
      /// the attributes declared here rather than those on a derived override.
      /// </summary>
      System.ComponentModel.PropertyDescriptor IInterval.getMinProp()
      {
        Type thisType = typeof(Interval<T>);
        return System.ComponentModel.TypeDescriptor.GetProperties( thisType).Find( "_Min", false);
      }

      /// <summary>
      /// Untyped access for callers that only know IInterval; the setter throws
      /// InvalidCastException when the value is not a T.
      /// </summary>
      object IInterval.Min_
      {
        get { return this._Min;}
        set { this._Min = (T)value;}
      }

      #endregion _Min

      #region _Max

      [Browsable(true)]
      [Description("`This is the upper limit of the interval.")]
      [DisplayName("`Maximum")]
		[TypeConverter(typeof(Misc.TypeManipulation.NumberTypeConverter))]
		[MinMax( Misc.MinMax.MinMax.Max)]
      [PSerializable]
      public virtual T _Max
      {
        get {return m_max;}
        set
        {
          setMax( value);
        }
      }

		object IInterval.Max_
		{
		   get { return this._Max;}
			set { this._Max = (T)value;}
		}

		System.ComponentModel.PropertyDescriptor IInterval.getMaxProp()
		{
			Type thisType = typeof(Interval<T>);
			return System.ComponentModel.TypeDescriptor.GetProperties( thisType).Find( "_Max", false);
		}

		void IInterval.setMinMax_(object min, object max)
		{
			T t_min  = (T)min;
			T t_max = (T)max;

			this.setMinMax(t_min, t_max);
		}
		#endregion _Max


		/// <summary>
		/// Validates before touching any field, so a throw leaves the interval unchanged. Both
		/// fields are assigned before either event fires, so MinChanged handlers already see the
		/// new max; MinChanged is raised before MaxChanged.
		/// </summary>
		public virtual void setMinMax( T min, T max)
		{
			checkValid( min, max);
			bool minChanged = (min.CompareTo( this.m_min) != 0);
			bool maxChanged = (max.CompareTo( this.m_max) != 0);
			this.m_min = min;
			this.m_max = max;
			if( minChanged)
			{
				notifyMinChanged();
			}
			if( maxChanged)
			{
				notifyMaxChanged();
			}
		}


      public override string ToString()
      {
        // Fractional types use four significant digits and the selected language's separators,
        // e.g. 0.123456 and 2.0 give "[0.1235 .. 2]" with a point as decimal separator.
        if( NumberType.isFractional( typeof(T)))
        {
          NumberFormatInfo fmt = LanguageHelper.GetSelectedLanguage().NumberFormat;
          return String.Format( fmt, "[{0:g4} .. {1:g4}]", _Min, _Max);
        }
        else
        {
		    return  String.Format("[{0} .. {1}]", _Min, _Max);
        }
      }

      /// <summary>
      /// Equal bounds are valid, so a single point such as [3 .. 3] is accepted.
      /// </summary>
      public bool IsValid()
      {
        return ( _Min.CompareTo(_Max) <= 0);
      }

      public static bool IsValid( T min, T max)
      {
        return ( min.CompareTo(max) <= 0);
      }

      #region ICopyable<Interval<T> > Members

      Interval<T> ICopyable<Interval<T> >.getCopy()
      {
        return (Interval<T> )((ICopyable)this).getCopy_();
      }

      object ICopyable.getCopy_()
      {
        return new Interval<T>( this);
      }

      #endregion

      #endregion Public_Methods_and_Properties

      #region Private_Methods

      /// <summary>
      /// Instance check used before overlap work, because the single-bound setters can leave min
      /// &gt; max.
      /// </summary>
      private void checkValid()
      {
        if( this.IsValid() == false)
        {
          throw new InvalidStateException("Min. > Max. for this instance. Min: {0}, Max: {1}", _Min, _Max);
        }
      }
      private static void checkValid( T min, T max)
      {
        if( IsValid(min, max) == false)
        {
          throw new ArgumentException( String.Format( "Min. > Max; Min: {0}, Max: {1}", min, max));
        }
      }

      public  Interval.ExtendedOverlap getExtendedOverlapWith( Interval<T> rhs)
      {
        return getExtendedOverlapWith( rhs._Min, rhs._Max);
      }

      /// <summary>
      /// Four comparisons classify A = this against B = [min, max]. Containment is tested first: A
      /// inside B when minA &gt;= minB and maxA &lt;= maxB, B inside A in the mirrored case, and
      /// both together mean equal. Then the disjoint cases are checked (maxA &lt; minB, minA &gt;
      /// maxB), and last the partial overlaps. Intervals touching at one point count as
      /// overlapping, e.g. [0, 1] against [1, 2] gives highCmp = 0 and lowCmp &lt; 0, hence
      /// ALeftOverlapsB. Callers test the result with bit masks.
      /// </summary>
      public  Interval.ExtendedOverlap getExtendedOverlapWith( T min, T max)
      {
        checkValid();
        checkValid( min, max);
        T minA = this._Min;
        T maxA = this._Max;
        T minB = min;
        T maxB = max;

        int lowCmp = minA.CompareTo( minB);
        int lowInRightCmp = minA.CompareTo( maxB);
        int highCmp = maxA.CompareTo( minB);
        int highInRightCmp = maxA.CompareTo( maxB);

        bool AContainedInB = (lowCmp >= 0)&&(!(highInRightCmp > 0));
        bool AContainsB = (lowCmp <= 0)&&(!(highInRightCmp < 0));

        if( AContainedInB && AContainsB)
        {
          return Interval.ExtendedOverlap.AEqualsB;
        }
        else if(AContainedInB)
        {
          return Interval.ExtendedOverlap.AContainedInB;
        }
        else if(AContainsB)
        {
          return Interval.ExtendedOverlap.AContainsB;
        }

        if( highCmp < 0)
        {
          return Interval.ExtendedOverlap.ALeftOfB;
        }
        if( lowInRightCmp > 0)
        {
          return Interval.ExtendedOverlap.ARightOfB;
        }

        // A starts before B and reaches at least minB, e.g. [-1, 1] against [0, 2].
        if( (highCmp >= 0) && (lowCmp < 0))
        {
          return Interval.ExtendedOverlap.ALeftOverlapsB;
        }
        // A ends after B and starts no later than maxB, e.g. [1, 3] against [0, 2].
        if( (lowInRightCmp <= 0) && (highInRightCmp > 0))
        {
          return Interval.ExtendedOverlap.ARightOverlapsB;
        }


        // With a consistent CompareTo the branches above cover every valid pair, so this is
        // reached only when the comparisons disagree with each other.
        throw new IllegalDefaultCase( "Unhandled case: left operand= [{0}, {1}], right operand= [{2}, {3}]", minA, maxA, minB, maxB);
      }

      /// <summary>
      /// Outside means disjoint, but touching ends do not count as disjoint. Inside means either
      /// interval contains the other, e.g. [0, 4] against [1, 3] is Inside, and [0, 2] against [1,
      /// 3] is Overlapped.
      /// </summary>
      public static  Interval.Overlap GetOverlap( T minLhs, T maxLhs, T minRhs, T maxRhs)
      {
        checkValid( minLhs, maxLhs);
        checkValid( minRhs, maxRhs);
        if( maxLhs.CompareTo(minRhs) < 0)
        {
          return Interval.Overlap.Outside;
        }
        if( minLhs.CompareTo(maxRhs) > 0)
        {
          return Interval.Overlap.Outside;
        }
        if( minLhs.CompareTo(minRhs) >= 0 && maxLhs.CompareTo(maxRhs) <= 0)
        {
          return Interval.Overlap.Inside;
        }
        if( minLhs.CompareTo(minRhs) <= 0 && maxLhs.CompareTo(maxRhs) >= 0)
        {
          return Interval.Overlap.Inside;
        }
        return Interval.Overlap.Overlapped;
      }

      #endregion Private_Methods

      #region Interval_Constrainable
      Interval.Overlap IIntervalConstrainable<T>.GetOverlap( T min, T max)
      {
        return GetOverlap( this._Min, this._Max, min, max);
      }

      Interval.Overlap IIntervalConstrainable<T>.GetOverlap( IInterval<T> interval)
      {
        return ((IIntervalConstrainable<T>)this).GetOverlap( interval._Min, interval._Max);
      }

      bool IIntervalConstrainable<T>.ForceInsideInterval( T min, T max)
      {
			return this.ForceInsideInterval(min, max);
      }

      /// <summary>
      /// Clamps this interval into [min, max] and returns whether a bound moved. Results: B inside
      /// A becomes B; A entirely left collapses to [min, min]; A entirely right collapses to [max,
      /// max]; a left overlap raises min; a right overlap lowers max. Example: [1, 3] forced into
      /// [0, 2] gives ARightOverlapsB and becomes [1, 2].
      /// </summary>
      protected virtual bool ForceInsideInterval( T min, T max)
      {
        this.checkValid();
        checkValid( min, max);
        bool hasChanged = false;
        Interval.ExtendedOverlap extOverlap = getExtendedOverlapWith( min, max);
        // A mask match covers both AContainedInB and AEqualsB here, so an interval already inside
        // is left untouched and false is returned.
        if( ( extOverlap & Interval.ExtendedOverlap.AContainedInB) == Interval.ExtendedOverlap.AContainedInB)
        {
          return false;
        }

        T newMax = this._Max;
        T newMin = this._Min;
        switch( extOverlap)
        {
          case Interval.ExtendedOverlap.AContainsB:
            newMin = min;
            newMax = max;
            break;

          case Interval.ExtendedOverlap.ALeftOfB:
            newMax = newMin = min;
            break;

          case Interval.ExtendedOverlap.ARightOfB:
            newMax = newMin = max;
            break;

          case Interval.ExtendedOverlap.ALeftOverlapsB:
            newMin = min;
            break;

          case Interval.ExtendedOverlap.ARightOverlapsB:
            newMax = max;
            break;

          default:
            throw new IllegalDefaultCase( typeof(Interval.ExtendedOverlap), extOverlap);            
        }
        if( newMin.CompareTo( this._Min) != 0)
        {
          hasChanged = true;
        }
        if( newMax.CompareTo( this._Max) != 0)
        {
          hasChanged = true;
        }

        if( hasChanged)
        {
          // Applied through the virtual setMinMax so that overrides see the change and each moved
          // bound raises its event once.
          setMinMax( newMin, newMax);
        }
        return hasChanged;
      }

      bool IIntervalConstrainable<T>.ForceInsideInterval( IInterval<T> interval)
      {
        return ((IIntervalConstrainable<T>)this).ForceInsideInterval( interval._Min, interval._Max);
      }

      /// <summary>
      /// Only the outermost suspend clears the pending flag, so changes made in nested suspends
      /// accumulate into one later event.
      /// </summary>
      public void SuspendNotifyMinChanged()
      {
        if(m_suspendCtr_MinChanged  == 0)
        {
          m_hitMinChanged  = false;
        }
        ++m_suspendCtr_MinChanged;
      }

     

      /// <summary>
      /// Only the call that brings the counter back to zero can fire, and it fires at most once.
      /// Example: suspend, suspend, two min changes, resume (counter 1, silent), resume (counter 0,
      /// one MinChanged).
      /// </summary>
      public void ResumeNotifyMinChanged()
      {
        --m_suspendCtr_MinChanged;
        if( m_suspendCtr_MinChanged < 0)
        {
          throw new InvalidOperationException("More calls to Resume than Suspend");
        }
        if( m_suspendCtr_MinChanged > 0)
        {
          return;
        }

        if( m_suspendCtr_MinChanged == 0 && m_hitMinChanged)
        {
          this.notifyMinChanged();
        }
      }

     

      public void SuspendNotifyMaxChanged()
      {
        if(m_suspendCtr_MaxChanged  == 0)
        {
          m_hitMaxChanged  = false;
        }
        ++m_suspendCtr_MaxChanged;
      }

     

      /// <summary>
      /// Same pairing rules as ResumeNotifyMinChanged; the zero check alone keeps inner resumes
      /// silent.
      /// </summary>
      public void ResumeNotifyMaxChanged()
      {
        --m_suspendCtr_MaxChanged;
        if( m_suspendCtr_MaxChanged < 0)
        {
          throw new InvalidOperationException("More calls to Resume than Suspend");
        }
        if( m_suspendCtr_MaxChanged == 0 && m_hitMaxChanged)
        {
          this.notifyMaxChanged();
        }
      }
      private void setMin( T newVal)
      {
        if( newVal.CompareTo( this.m_min) == 0)
        {
          return;
        }
        m_min = newVal;
        notifyMinChanged();
      }

      event EventHandler IInterval.MinChanged
      {
        add   { m_minChanged += value;}
        remove{ m_minChanged -= value;}
      }

      EventHandler m_minChanged;

      /// <summary>
      /// While suspended the change is only recorded; it is raised later by the outermost resume.
      /// </summary>
      private void notifyMinChanged()
      {
        if( m_suspendCtr_MinChanged > 0)
        {
          m_hitMinChanged  = true;
          return;
        }
        if( m_minChanged != null)
        {
          m_minChanged( this, null);
        }
      }

      private void setMax( T newVal)
      {
        if( newVal.CompareTo( this.m_max) == 0)
        {
          return;
        }
        m_max = newVal;
        notifyMaxChanged();
      }

      event EventHandler IInterval.MaxChanged
      {
        add   { m_maxChanged += value;}
        remove{ m_maxChanged -= value;}
      }

      EventHandler m_maxChanged;

      private void notifyMaxChanged()
      {
        if( m_suspendCtr_MaxChanged > 0)
        {
          m_hitMaxChanged  = true;
          return;
        }
        if( m_maxChanged != null)
        {
          this.m_maxChanged( this, null);
        }
      }

      #endregion Interval_Constrainable
      #region ICanSaveState_Implementation

      /// <summary>
      /// The snapshot is an independent Interval&lt;T&gt; copy and carries no inherited or child
      /// states.
      /// </summary>
      protected virtual SavedState saveState( SavedState.Mode mode)
      {

        Interval<T> instanceState = new Interval<T>( this);
        return new SavedState<Interval<T>>( instanceState, null, null, mode);
      }

      SavedState ICanSaveState.saveState( SavedState.Mode mode)
      {
        return this.saveState(mode);
      }
      /// <summary>
      /// The state must be a SavedState&lt;Interval&lt;T&gt;&gt;, or the cast throws. Fields are
      /// written directly, so no change events fire and min &lt;= max is not checked.
      /// </summary>
      protected virtual void restoreState( SavedState state)
      {
        SavedState<Interval<T> > deser = (SavedState<Interval<T> >)state;

        this.m_min = deser._InstanceState._Min.createCopy();
        this.m_max = deser._InstanceState._Max.createCopy();
      }
      void ICanSaveState.restoreState( SavedState state)
      {
        this.restoreState( state);
      }

      #endregion ICanSaveState_Implementation

    }
}
