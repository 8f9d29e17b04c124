/*
 * Keeps a set of drive letters A to Z as one bit per letter in a single int, so set operations,
 * equality and hashing are plain integer operations on that value. Letters are matched without
 * regard to case when added, removed or tested, while reading them back through First, NextDrive,
 * enumeration or ToString yields upper case. The nested enumerator walks the set by calling First
 * once and then NextDrive on the last letter until it gets '\0'. A self-test at the end adds and
 * removes letters and checks membership against two hash sets, writing any mismatch into a message
 * list.
 */
using OC = System.Diagnostics.Contracts;
using System.Collections.Generic;
using System.Collections;
using System;
using Selmerix;
using Selmerix.Localization;
using MsgList = Selmerix.Localization.Msg.MsgList;

namespace Misc.Computer {
[Serializable]
public struct LetterDrives : IEnumerable<char> {
   /// <summary>
   /// Steps through the letters in alphabetical order; it holds its own copy of the struct, taken
   /// at construction, plus that copy's bits.
   /// </summary>
   private class Enumerator: IEnumerator<char> {
      private readonly LetterDrives m_drives;
      private readonly int m_originalBits;
      private char m_currentDrive;
      private bool m_atBegin;

      public Enumerator(LetterDrives drives) {
         m_drives= drives;
         m_originalBits= drives.m_driveBits;
         Reset();
         }

      public void Reset() {
         m_atBegin= true;
         }

      private void CheckValid() {
         if( m_originalBits != m_drives.m_driveBits ) {
            throw new InvalidOperationException("Collection was modified");
            }
         }
      public char Current {
         get {
            // The letter is '\0' for a new enumerator before the first MoveNext and after MoveNext
            // has returned false, so reading Current at those times throws.
            if(m_currentDrive == 0) {
               throw new InvalidOperationException();
               }
            return m_currentDrive;
            }
         }
      object IEnumerator.Current {
         get {
            return this.Current;
            }
         }
      /// <summary>
      /// The first call starts from First(); later calls advance with NextDrive from the previous
      /// letter. Once a call has found no further letter, the current value stays '\0' and every
      /// later call returns false without searching again.
      /// </summary>
      public bool MoveNext() {
         CheckValid();
         if( m_atBegin ) {
            m_currentDrive= m_drives.First();
            } else if( m_currentDrive != 0 ) {
            m_currentDrive= m_drives.NextDrive(m_currentDrive);
            }
         m_atBegin= false;
         return m_currentDrive != 0;
         }

      public void Dispose() { }
      }


       const int MaxLetters = 26;
       const int EndBit = 1<<MaxLetters;  // beyond the Z index.
       /// <summary>
       /// Bits 0 to 25 set, one per letter A to Z, which is 0x3FFFFFF.
       /// </summary>
       const int AllDrives = EndBit - 1;
       /// <summary>
       /// Bit i set means letter 'A'+i is in the set; for example {A, C} is 5.
       /// </summary>
       int m_driveBits;

       public int ToBinary() {
           return m_driveBits;
           }
       /// <summary>
       /// Takes the value unchanged with no masking, so FromBinary(x).ToBinary() returns x for any
       /// int.
       /// </summary>
       public static LetterDrives FromBinary(int binary) {
           LetterDrives rv = new LetterDrives();
           rv.m_driveBits= binary;
           return rv;
           }
      public static LetterDrives PossibleDrives() {
         LetterDrives rv = new LetterDrives();
         rv.m_driveBits= AllDrives;
         return rv;
         }

      /// <summary>
      /// Accepts only the ASCII ranges A to Z and a to z; digits, accented letters and '\0' give
      /// false.
      /// </summary>
      public static bool IsDriveLetter(char c) {
         int i = (int)c - (int)'A';
         if( 0 <= i && i < MaxLetters ) {
            return true;
            }
         i= (int)c - (int)'a';
         if( 0 <= i && i < MaxLetters ) {
            return true;
            }
         return false;
         }
      /// <summary>
      /// Returns the first character before the volume separator, keeping its case: "c:\temp" gives
      /// 'c', and " d :x" gives 'd' after trimming. Null, a path with no separator, a path starting
      /// with it, or a non-letter before it gives '\0'.
      /// </summary>
      public static char/*ret*/ GetDriveLetter(string sPath) {
         if( sPath == null )
            return '\x0000';
         int iVolSep = sPath.IndexOf(System.IO.Path.VolumeSeparatorChar);
         if( iVolSep > 0 ) {
            string sTrimDriveLetter = sPath.Substring(0, iVolSep).Trim();
            char cDriveLetter = (sTrimDriveLetter.Length > 0) ? sTrimDriveLetter[0] : '\x0000';
            if( IsDriveLetter(cDriveLetter) ) {
               return cDriveLetter;
               }
            }
         return '\x0000';
         }

      /// <summary>
      /// Lower and upper case map to the same bit, so Add('c') and Contains('C') agree; any other
      /// character gives 0, which makes Add and Remove do nothing and Contains return false.
      /// </summary>
      static int Bit(char driveLetter) {
           int i = (int)driveLetter - (int)'A';
           if( 0 <= i && i < MaxLetters ) {
               return 1 << i;
               }
           i = (int)driveLetter - (int)'a';
           if( 0 <= i && i < MaxLetters ) {
               return 1 << i;
               }

           return 0;
           }
      /// <summary>
      /// Counts set bits by testing the low bit and shifting; the cast to uint makes the shift
      /// logical, so a set sign bit is not refilled with ones and the loop ends. For 5 (binary 101)
      /// the result is 2.
      /// </summary>
      static int BitCount(int bits) {
         int nCount = 0;
         for(  ; bits != 0 ; bits = (int)((uint)bits >> 1) ) {
            if( (bits & 1) == 1 ) {
               ++nCount;
               }
            }
         return nCount;
         }
      public int Count {
         get { return BitCount(m_driveBits); }
         }
      /// <summary>
      /// Returns the index of the lowest set bit of bit inside [ndxStart, ndxEnd), or -1 when none
      /// is set there; for 4 (binary 100) over 0 to 26 it returns 2.
      /// </summary>
      static int BitIndex(int bit, int ndxStart, int ndxEnd) {
         int value = (1 << ndxStart);
         for( int i = ndxStart ; i < ndxEnd ; ++i ) {
            if( (bit & value) != 0 )
               return i;
            value <<= 1;
            }
         return -1;
         }
      /// <summary>
      /// Maps a single-bit value to its upper-case letter, so 4 gives 'C'; a bit at position 26 or
      /// above gives '\0'.
      /// </summary>
      static char/*ret*/ Letter(int bit) {
         int index = BitIndex(bit, 0, MaxLetters);
         if( index < 0 ) {
            return '\x0000';
            }
         return (char)('A' + index);
         }
       /// <summary>
       /// Returns the next letter after drive that is in the set, or '\0'. With {A, C, F},
       /// NextDrive('C') tests the D, E and F bits and returns 'F'. NextDrive('F') keeps shifting
       /// until the bit leaves the int and returns '\0'. A non-letter starts from 0 and returns
       /// '\0' at once.
       /// </summary>
       public char/*ret*/ NextDrive(char drive) {
           int driveBit = Bit(drive)<<1;
           for( int nextBit = driveBit ; nextBit != 0 ; nextBit <<= 1 ) {
                if( (m_driveBits & nextBit) != 0 ) {
                    return Letter(nextBit);
                    }
               }

           return '\x0000';
           }
      /// <summary>
      /// Scans only the 26 letter bits from A upward; with {B, C} (6) it returns 'B', and an empty
      /// set gives '\0'.
      /// </summary>
      public char/*ret*/ First() {
         int drives = m_driveBits;
         for( int i = 0 ; i < MaxLetters ; ++i ) {
            if( (drives & 1) == 1 ) {
               return (char)('A' +i);
               }
            drives >>= 1;
            }
         return '\x0000';
         }
       public void Clear() {
           m_driveBits = 0;
           }
       public void Add(char driveLetter) {
           m_driveBits |= Bit(driveLetter);
           }
       public void Remove(char driveLetter) {
           m_driveBits &= (~Bit(driveLetter));
           }
       public bool/*ret*/ Contains(char driveLetter) {
           return (m_driveBits & Bit(driveLetter)) != 0;
           }

       /// <summary>
       /// Adds every letter of rhs into this value; operator | gives the same union as a new set
       /// and leaves both operands as they were.
       /// </summary>
       public void Join(LetterDrives rhs) {
           m_driveBits |= rhs.m_driveBits;
           }
       public static LetterDrives/*ret*/ operator | (LetterDrives lhs, LetterDrives rhs) {
           LetterDrives ret = new LetterDrives();
           ret.m_driveBits = lhs.m_driveBits | rhs.m_driveBits;
           return ret;
           }
       public static LetterDrives/*ret*/ operator & (LetterDrives lhs, LetterDrives rhs) {
           LetterDrives ret = new LetterDrives();
           ret.m_driveBits = lhs.m_driveBits & rhs.m_driveBits;
           return ret;
           }
       /// <summary>
       /// Flips all 32 bits of the value, not only the 26 letter bits, so ToBinary of the result
       /// has bits above Z set.
       /// </summary>
       public static LetterDrives/*ret*/ operator ~ (LetterDrives drives) {
           LetterDrives ret = new LetterDrives();
           ret.m_driveBits = ~drives.m_driveBits;
           return ret;
           }

       public static bool operator == (LetterDrives lhs, LetterDrives rhs) {
           return lhs.m_driveBits == rhs.m_driveBits;
           }
       public static bool operator != (LetterDrives lhs, LetterDrives rhs) {
           return lhs.m_driveBits != rhs.m_driveBits;
           }
       public override bool/*ret*/ Equals(object oRhs) {
           return oRhs is LetterDrives && m_driveBits == ((LetterDrives)oRhs).m_driveBits;
           }
       public override int/*ret*/ GetHashCode() {
           return m_driveBits.GetHashCode();
           }
       /// <summary>
       /// Lists the letters in order between parentheses, for example "(A,C,Z)"; an empty set gives
       /// "()".
       /// </summary>
       public override String/*ret*/ ToString() {
           String s = "(";
           int nBitCount = BitCount(m_driveBits);
           int i = 0;
           foreach(char driveLetter in this) {
               s = s + driveLetter;
               // Uses the bit count to tell which letter is the last one, so a comma follows every
               // letter but that one.
               if( i++ < nBitCount-1 ) {
                  s += ",";
                  }
               }
           s += ")";
           return s;
           }

      IEnumerator<char> IEnumerable<char>.GetEnumerator() {
         return new Enumerator(this);
         }
      IEnumerator IEnumerable.GetEnumerator() {
         return ((IEnumerable<char>)this).GetEnumerator();
         }

      #region SelfTest
      /// <summary>
      /// Checks that each letter of shouldContain is present and each letter of mustNotContain is
      /// absent, adding one message per mismatch; returns true only when there were none.
      /// </summary>
      private static bool Test(LetterDrives drives, IEnumerable<char> shouldContain, IEnumerable<char> mustNotContain, MsgList msgList) {
         bool bError = false;
         foreach( var c in shouldContain ) {
            if( !drives.Contains(c) ) {
               msgList.add(Msg.L("@Did not find expected contained drive {0}.", c));
               bError= true;
               }
            }
         foreach( var c in mustNotContain ) {
            if( drives.Contains(c) ) {
               msgList.add(Msg.L("@Found unexpected contained drive {0}.", c));
               bError= true;
               }
            }
         return !bError;
         }
      /// <summary>
      /// drives is passed by ref because LetterDrives is a struct: without ref, Add would change a
      /// copy and the caller's set would stay as it was. The expected sets are updated in step, so
      /// the next Test call checks the new state.
      /// </summary>
      private static void TestAddDrives(ref LetterDrives drives, HashSet<char> mustContain, HashSet<char> mustNotContain, params char[] cDrives) {
         foreach( var c in cDrives ) {
            drives.Add(c);
            mustContain.Add(c);
            mustNotContain.Remove(c);
            }
         }
      /// <summary>
      /// Mirror of TestAddDrives: removes the letters and moves them from the expected-present set
      /// to the expected-absent set.
      /// </summary>
      private static void TestRemoveDrives(ref LetterDrives drives, HashSet<char> mustContain, HashSet<char> mustNotContain, params char[] cDrives) {
         foreach( var c in cDrives ) {
            drives.Remove(c);
            mustContain.Remove(c);
            mustNotContain.Add(c);
            }
         }

      /// <summary>
      /// Runs a fixed sequence on one set: empty, add A, add B, enumerate, add Z, then remove A and
      /// B. After each add or remove it checks all 26 letters against the expected sets. Messages
      /// are gathered locally and attached to msgListExternal at the end; the result reflects the
      /// checks after each add or remove.
      /// </summary>
      public static bool Test(MsgList msgListExternal) {
         var msgList= new MsgList();
         LetterDrives drives= new LetterDrives();
         drives.Clear();

         var mustContain = new HashSet<char>();
         var mustNotContain = new HashSet<char>();
         var possibleDrives = new HashSet<char>();
         for( char c = 'A' ; c <= 'Z' ; c++ ) {
            possibleDrives.Add(c);
            }

         mustContain.Clear();
         // Every letter starts in the must-not-contain set, so the empty set is checked against
         // all 26.
         mustNotContain.UnionWith(possibleDrives);

         bool bError = false;
         var passed = Test(drives, mustContain, mustNotContain, msgList);

         TestAddDrives(ref drives, mustContain, mustNotContain, 'A');
         passed = Test(drives, mustContain, mustNotContain, msgList);
         bError |= !passed;

         TestAddDrives(ref drives, mustContain, mustNotContain, 'B');
         passed = Test(drives, mustContain, mustNotContain, msgList);
         bError |= !passed;
         
         var drivesEnumerated = new List<char>();
         foreach( var driveLetter in drives ) {
            drivesEnumerated.Add(driveLetter);
            }

         TestAddDrives(ref drives, mustContain, mustNotContain, 'Z');
         passed = Test(drives, mustContain, mustNotContain, msgList);
         bError |= !passed;

         TestRemoveDrives(ref drives, mustContain, mustNotContain, 'A', 'B');
         passed = Test(drives, mustContain, mustNotContain, msgList);
         bError |= !passed;

         msgListExternal.add(1, msgList);
         return !bError;
         }
      #endregion
      }
}
