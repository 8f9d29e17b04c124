/*
 * Self-test for overlap classification and clamping, using small int intervals with known answers.
 * Each failed case appends a localized message to the given list and the run continues, so one
 * call reports every failure; test returns true only when every case passes.
 */
using System;
using Misc;
using Selmerix.Localization;


namespace LimitsLib.Constraints
{
  public static class IntervalTester
  {
    /// <summary>
    /// Every listed flag must be present in the result as bits, so for equal intervals the result
    /// has to contain the AEqualsB, AContainedInB and AContainsB bits at once.
    /// </summary>
    private static bool checkOverlap<T>( Interval<T> A, Interval<T> B, Interval.ExtendedOverlap[] allowedResults, Msg.MsgList msgs)
       where T: IComparable<T>
    {
      bool success = true;
      Interval.ExtendedOverlap ret = A.getExtendedOverlapWith( B);
      bool inFlags;
      foreach( Interval.ExtendedOverlap allowed in allowedResults)
      {
        inFlags = (ret & allowed) == allowed;
        if( !inFlags)
        {
          msgs.add( Msg.L("@Overlap failed for A={0}, B={1}; Returned result {2} not in valid set {3}", A, B, ret, allowed));
          success = false;
        }
      }
      return success;
    }

    /// <summary>
    /// A is changed in place by the clamp, so a copy of the original is kept for the failure
    /// message; both the return value and the resulting bounds must match.
    /// </summary>
    private static bool checkForceInside<T>( Interval<T> A, Interval<T> B, bool expectedRet, Interval<T> A_mod, Msg.MsgList msgs)
       where T: IComparable<T>
    {
      Interval<T> origA = new Interval<T>( A);
      bool ret = ((IIntervalConstrainable<T>)A).ForceInsideInterval( B);

      if( ret != expectedRet)
      {
        msgs.add( Msg.L("@Force {0} inside {1} failed: was forced returned {2}, expected was {3}", A, B, ret, expectedRet));
        return false;
      }

      if( A_mod._Min.CompareTo( A._Min) != 0 || A_mod._Max.CompareTo( A._Max) != 0)
      {
        msgs.add( Msg.L("@Force {0} inside {1} failed: was forced returned {2}, expected was {3}", origA, B, A, A_mod));
        return false;
      }

      return true;
    }
 
    private static bool testOverlaps( Msg.MsgList msgs)
    {
      bool ret = true;
      bool succ;
      // Identical intervals must satisfy every containment flag together.
      succ = checkOverlap( new Interval<int>( 0, 1), new Interval<int>( 0, 1), new Interval.ExtendedOverlap[] { Interval.ExtendedOverlap.AEqualsB, Interval.ExtendedOverlap.AContainedInB, Interval.ExtendedOverlap.AContainsB}, msgs);
      if( !succ){ ret = false;}

      succ = checkOverlap( new Interval<int>( 0, 1), new Interval<int>( 2, 3), new Interval.ExtendedOverlap[] { Interval.ExtendedOverlap.ALeftOfB}, msgs);
      if( !succ){ ret = false;}

      succ = checkOverlap( new Interval<int>( 2, 3), new Interval<int>( 0, 1), new Interval.ExtendedOverlap[] { Interval.ExtendedOverlap.ARightOfB}, msgs);
      if( !succ){ ret = false;}

      // Shared upper bound: [0, 1] lies inside [-1, 1] because endpoints count.
      succ = checkOverlap( new Interval<int>( 0, 1), new Interval<int>( -1, 1), new Interval.ExtendedOverlap[] { Interval.ExtendedOverlap.AContainedInB}, msgs);
      if( !succ){ ret = false;}

      succ = checkOverlap( new Interval<int>( -1, 1), new Interval<int>( 0, 1), new Interval.ExtendedOverlap[] { Interval.ExtendedOverlap.AContainsB}, msgs);
      if( !succ){ ret = false;}

      succ = checkOverlap( new Interval<int>( -1, 1), new Interval<int>( 0, 2), new Interval.ExtendedOverlap[] { Interval.ExtendedOverlap.ALeftOverlapsB}, msgs);
      if( !succ){ ret = false;}

      succ = checkOverlap( new Interval<int>( 1, 3), new Interval<int>( 0, 2), new Interval.ExtendedOverlap[] { Interval.ExtendedOverlap.ARightOverlapsB}, msgs);
      if( !succ){ ret = false;}

      return ret;
    }
    
    private static bool testForceInside( Msg.MsgList msgs)
    {
      bool ret = true;
      bool succ;
      // An interval already equal to or inside the target must not move and must return false.
      succ = checkForceInside( new Interval<int>( 0, 1), new Interval<int>( 0, 1), false,  new Interval<int>( 0, 1), msgs);
      if( !succ){ ret = false;}

      succ = checkForceInside( new Interval<int>( 0, 1), new Interval<int>( -1, 2), false,  new Interval<int>( 0, 1), msgs);
      if( !succ){ ret = false;}

      // [-1, 0] touches [0, 1] at 0, which counts as a left overlap, so only min is raised and the
      // result is [0, 0].
      succ = checkForceInside( new Interval<int>( -1, 0), new Interval<int>( 0, 1), true,  new Interval<int>( 0, 0), msgs);
      if( !succ){ ret = false;}

      // [-2, -1] lies wholly left of [0, 1], so it collapses onto the target's min, giving [0, 0].
      succ = checkForceInside( new Interval<int>( -2, -1), new Interval<int>( 0, 1), true,  new Interval<int>( 0, 0), msgs);
      if( !succ){ ret = false;}

      succ = checkForceInside( new Interval<int>( 1, 2), new Interval<int>( 0, 1), true,  new Interval<int>( 1, 1), msgs);
      if( !succ){ ret = false;}

      // [2, 3] lies wholly right of [0, 1], so it collapses onto the target's max, giving [1, 1].
      succ = checkForceInside( new Interval<int>( 2, 3), new Interval<int>( 0, 1), true,  new Interval<int>( 1, 1), msgs);
      if( !succ){ ret = false;}

      succ = checkForceInside( new Interval<int>( 1, 3), new Interval<int>( 0, 2), true,  new Interval<int>( 1, 2), msgs);
      if( !succ){ ret = false;}

      succ = checkForceInside( new Interval<int>( 0, 2), new Interval<int>( 1, 3), true,  new Interval<int>( 1, 2), msgs);
      if( !succ){ ret = false;}

      // [0, 4] contains [1, 3], so it is replaced by the target bounds.
      succ = checkForceInside( new Interval<int>( 0, 4), new Interval<int>( 1, 3), true,  new Interval<int>( 1, 3), msgs);
      if( !succ){ ret = false;}
      return ret;
    }
 
    /// <summary>
    /// Both groups always run, even when the first fails, so all messages are collected.
    /// </summary>
    public static bool test( Msg.MsgList msgs)
    {
      bool ret = true;

      if( testOverlaps( msgs) == false)
      {
        ret = false;
      }

      if( testForceInside( msgs) == false)
      {
        ret = false;
      }

      return ret;
    }
  }

}
