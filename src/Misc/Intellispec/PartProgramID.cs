/*
 * Wraps an int as a part-program ID, where a negative value means undefined and Undefined is -1.
 * Values come only from the explicit int cast or from TryParse. Equality, ordering and hashing all
 * compare Value. The comparer and comparable interfaces are implemented explicitly, so they are
 * reached only through the interface type.
 */
using System;
using System.Collections.Generic;
using Misc.Enumerations;
using Misc.Text;

namespace Misc.Intellispec {
  public struct PartProgramID: IEqualityComparer<PartProgramID>, IComparable<PartProgramID> {
    /// <summary>
    /// default(PartProgramID) holds 0, which counts as defined.
    /// </summary>
    private readonly int m_value;

    public int Value {
      get {return m_value;}
    }

    private PartProgramID(int id) {
      m_value= id;
    }

    public static explicit operator int(PartProgramID id) {
      return id.Value;
    }

    public static explicit operator PartProgramID(int id) {
      return new PartProgramID(id);
    }

    public static readonly PartProgramID Undefined= new PartProgramID(-1);
    /// <summary>
    /// Any negative value is undefined, not just -1. IsDefined and IsProperPartProgram test the
    /// same condition.
    /// </summary>
    public bool IsUndefined() {return (this.Value < 0);}
    public bool IsDefined() {return (this.Value >= 0);}
    public bool IsProperPartProgram() {return (this.Value >= 0);}

    public override string ToString() {
      return Value.ToString();
    }

    public static bool TryParse(string s, out PartProgramID id) {
      // The out value is Undefined on failure. A parsed negative number returns true but still
      // yields an undefined ID.
      id= PartProgramID.Undefined;
      int n;
      if(!int.TryParse(s, out n)) {return false;}
      id= new PartProgramID(n);
      return true;
    }

    public static bool operator ==(PartProgramID lhs, PartProgramID rhs) {
      return (lhs.Value == rhs.Value);
    }

    public static bool operator !=(PartProgramID lhs, PartProgramID rhs) {
      return !(lhs.Value == rhs.Value);
    }

    public static bool operator >(PartProgramID lhs, PartProgramID rhs) {
      return (lhs.Value > rhs.Value);
    }

    public static bool operator >= (PartProgramID lhs, PartProgramID rhs) {
      return (lhs.Value >= rhs.Value);
    }

    public static bool operator <(PartProgramID lhs, PartProgramID rhs) {
      return (lhs.Value < rhs.Value);
    }

    public static bool operator <=(PartProgramID lhs, PartProgramID rhs) {
      return (lhs.Value <= rhs.Value);
    }

    #region Require interface of IEqualityComparer<PartProgramID>
    public override int GetHashCode() {
      // This matches Equals, so equal IDs hash alike.
      return this.Value.GetHashCode();
    }

    public override bool Equals(object obj) {
      // Only a boxed PartProgramID can be equal; a boxed int with the same number returns false.
      if(!(obj is PartProgramID)) {
        return false;
      }
      return ((PartProgramID)obj).Value == this.Value;
    }

    /// <summary>
    /// Compares the two arguments and ignores the instance it is called on.
    /// </summary>
    bool IEqualityComparer<PartProgramID>.Equals(PartProgramID x, PartProgramID y) {
      return (x.Value == y.Value);
    }

    int IEqualityComparer<PartProgramID>.GetHashCode(PartProgramID obj) {
      return obj.GetHashCode();
    }
    #endregion

    #region Require interface of IComparable<PartProgramID>
    /// <summary>
    /// This orders by Value, so Undefined (-1) sorts before every defined ID.
    /// </summary>
    int IComparable<PartProgramID>.CompareTo(PartProgramID other) {
      return (this.Value.CompareTo(other.Value));
    }
    #endregion
  }
}
