/*
 * Pairs a part-program name with a PartProgramID and a loaded flag. Equality and hashing use only
 * the ID's integer value, so two descriptors with different names but the same ID are equal and
 * land in the same hash bucket. ToString output depends on two static flags that every instance
 * shares. The nested Comparator orders descriptors by name instead of ID, after moving a leading
 * "(n)" number to the end of the name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Misc.Enumerations;

namespace Misc.Intellispec {
  public class PartProgramDescriptor {
    public readonly string _Name;
    public readonly PartProgramID _ID;
    public bool _IsLoaded;

    public PartProgramDescriptor(string name, PartProgramID id) : this(name, id, false) {}
    public PartProgramDescriptor(string name, PartProgramID id, bool isLoaded) {
      this._Name= name;
      this._ID= id;
      this._IsLoaded= isLoaded;
    }
    public PartProgramDescriptor(PartProgramDescriptor src) {
      this._Name= src._Name;
      this._ID= src._ID;
      this._IsLoaded= src._IsLoaded;
    }

    public override bool Equals(Object obj) {
      PartProgramDescriptor objDescriptor= obj as PartProgramDescriptor;
      // The `as` cast yields null for non-descriptors, and the overloaded == returns true when
      // both sides are null, so any non-descriptor object compares unequal.
      if(objDescriptor == default(PartProgramDescriptor)) {return false;}
      return (this == objDescriptor);
    }

    public override int GetHashCode() {
      return _ID.GetHashCode();
    }

    public static explicit operator string(PartProgramDescriptor ppd) {
      return ppd==null?null:ppd._Name;
    }

    public static explicit operator PartProgramID(PartProgramDescriptor ppd) {
      return ppd==null?PartProgramID.Undefined:ppd._ID;
    }

    public static bool operator ==(PartProgramDescriptor lhs, PartProgramDescriptor rhs) {
      if(Object.ReferenceEquals(lhs, rhs)) {return true;}
      if(Object.ReferenceEquals(lhs, null)) {return false;}
      if(Object.ReferenceEquals(null, rhs)) {return false;}
      return lhs._ID.Value == rhs._ID.Value; // names need not be unique, but ID numbers are.
    }

    public static bool operator != (PartProgramDescriptor lhs, PartProgramDescriptor rhs) {
      return !(lhs == rhs);
    }

    /// <summary>
    /// These static flags change ToString for every descriptor at once, not per instance.
    /// </summary>
    public static bool _DisplayWithID= false;
    public static bool _DisplayIndicateLoaded= false;

    public override string ToString() {
      // For example, name "Bracket", ID 7 and loaded, with both flags on, gives "Bracket [7*]".
      // With only the loaded flag on and the descriptor not loaded, it gives "Bracket []".
      if(!_DisplayWithID && !_DisplayIndicateLoaded) {return _Name;}
      var strID=        _DisplayWithID?        _ID.ToString() : "";
      var strLoadBang=  _DisplayIndicateLoaded? (_IsLoaded?"*":""): "";
      return _Name+" ["+strID+strLoadBang+"]";
    }
    /// <summary>
    /// Sorts by display name with a culture-aware, case-sensitive comparison. A descending order
    /// reverses the result.
    /// </summary>
    public class Comparator: System.Collections.Generic.IComparer<PartProgramDescriptor>, System.Collections.Generic.IComparer<object> {
      readonly Misc.Enumerations.AscendingOrDescending m_ascendingOrDescending;
      readonly CultureInfo m_culture;
      readonly int m_sign;

      public Comparator(AscendingOrDescending ascendingOrDescending, CultureInfo culture) {
        m_ascendingOrDescending= ascendingOrDescending;
        m_culture= culture;
        // The sign is stored once and multiplied into every comparison result.
        m_sign= (m_ascendingOrDescending==AscendingOrDescending.Descending)?(-1):(+1);
      }
      /// <summary>
      /// Both descriptors must be non-null. A null name passes through the rewrite unchanged, and
      /// String.Compare orders it before any string.
      /// </summary>
      public int Compare(PartProgramDescriptor lhs, PartProgramDescriptor rhs) {
        var strLhs= MoveDisambiguationNumberFromFrontToBack( lhs._Name );
        var strRhs= MoveDisambiguationNumberFromFrontToBack( rhs._Name );
        return m_sign * String.Compare(strLhs, strRhs, false, m_culture);
      }

      public int Compare(object oLhs, object oRhs) {
        // A non-descriptor argument makes the cast throw.
        return Compare((PartProgramDescriptor)oLhs, (PartProgramDescriptor)oRhs);
      }

      static string MoveDisambiguationNumberFromFrontToBack(string s) {
        //      "(2) Part Name" just looks dumb on screen.
        // So we move it to the back:                   "Part Name(2)"

        if(s == null) {return s;}
        s= s.Trim();
        if(!s.StartsWith("(")) {return s;} // not our format.

        var idxStartParen= 0;
        // Only a name that begins with "(" and holds a closing parenthesis can be rewritten.
        var idxEndParen= s.IndexOf(')', idxStartParen+1);
        if(idxEndParen < 0) {return s;} // not our format.
        var strDisambig= s.Substring(idxStartParen+1, idxEndParen-idxStartParen-1);
        int iValue;
        // "(abc) X" stays unchanged, because "abc" is not an integer.
        if(!int.TryParse(strDisambig, out iValue)) {return s;} // not our format.

        // For "(2) Part Name", the closing parenthesis is at index 2 and strDisambig is "2".
        // TrimStart drops the space, giving "Part Name(2)".
        return s.Substring(idxEndParen+1).TrimStart() + "(" + strDisambig + ")";
      } // MoveDisambiguationNumberFromFrontToBack
    } // Comparator
  } // Descriptor
}
