/*
 * Counts and lists the set bits of bytes and 64-bit values, then builds a 128-bit set from two
 * 64-bit halves and a 32-bit wrapper over System.Collections.BitArray. The listing methods write
 * set-bit indices from lowest to highest into a caller's array and return the next free slot, so
 * the array-returning forms first size the array with CountBits. BitSet128 runs the ulong helpers
 * on each half and adds 64 to the high half's indices.
 */
using System;

namespace Misc.Bool {
	#region public static class BitSet
	public static class BitSet {
		/// <summary>
		/// Shifts right until no set bits remain, adding the low bit on each pass; 0x0B (binary
		/// 1011) gives 3.
		/// </summary>
		public static int CountBits(byte bits) {
			int cnt = 0;
			while (bits != 0) {
				if ((bits & 0x01) == 1) {
					++cnt;
				}
				bits >>= 1;
			}
			return cnt;
		}

		public static int CountBits(ulong bits) {
			int cnt = 0;
			while (bits != 0) {
				if ((bits & 0x01) == 1) {
					++cnt;
				}
				bits >>= 1;
			}
			return cnt;
		}

		/// <summary>
		/// Writes each set bit's index, lowest first, from arrayOffset on, and returns the slot
		/// after the last one written; 0x05 at offset 2 puts 0 and 2 in slots 2 and 3 and returns
		/// 4. The array must have room for every set bit.
		/// </summary>
		public static int ListBits(byte bits, int[] bitIndices, int arrayOffset) {
			int bitIndex = 0;
			while (bits != 0) {
				if ((bits & 0x01) == 1) {
					bitIndices[arrayOffset++] = bitIndex;
				}
				bits >>= 1;
				++bitIndex;
			}
			return arrayOffset;
		}

		public static int ListBits(ulong bits, int[] bitIndices, int arrayOffset) {
			int bitIndex = 0;
			while (bits != 0) {
				if ((bits & 0x01) == 1) {
					bitIndices[arrayOffset++] = bitIndex;
				}
				bits >>= 1;
				++bitIndex;
			}
			return arrayOffset;
		}

		public static int[] ListBits(byte bits) {
			int cnt = CountBits(bits);
			int[] bitIndices = new int[cnt];
			ListBits(bits, bitIndices, 0);
			return bitIndices;
		}
	}
	#endregion

	#region public struct BitSet128
	/// <summary>
	/// Holds 128 bits as a low and a high 64-bit half.
	/// </summary>
	public struct BitSet128 {
		private ulong Bits0To64;
		private ulong Bits65To127;

		public BitSet128(ulong bits0To64, ulong bits65To127) {
			this.Bits0To64 = bits0To64;
			this.Bits65To127 = bits65To127;
		}

		public bool HasBits { get { return Bits0To64 != 0 || Bits65To127 != 0; } }

		/// <summary>
		/// Shifts the whole 128-bit value right by one; the high half's bit 0 is copied into the
		/// low half's bit 63 before the high half shifts, or that bit would be lost.
		/// </summary>
		public void RightShiftOne() {
			Bits0To64 >>= 1;
			if ((Bits65To127 & 1) != 0) {
				Bits0To64 |= 0x8000000000000000;
			}
			Bits65To127 >>= 1;
		}

		#region Equals, ==, !=, GetHashCode imp
		public static bool operator ==(BitSet128 lhs, BitSet128 rhs) {
			return lhs.Bits0To64 == rhs.Bits0To64 && lhs.Bits65To127 == rhs.Bits65To127;
		}

		public static bool operator !=(BitSet128 lhs, BitSet128 rhs) {
			return lhs.Bits0To64 != rhs.Bits0To64 || !(lhs.Bits65To127 == rhs.Bits65To127);
		}


		// --------

		public static bool operator ==(BitSet128 lhs, Int64 rhs) {
			// Compares only the low half, cast to signed, with the number; the high half plays no
			// part.
			return (Int64)lhs.Bits0To64 == rhs;
		}

		public static bool operator ==(Int64 lhs, BitSet128 rhs) {
			return lhs == (Int64)rhs.Bits0To64;
		}

		public static bool operator !=(BitSet128 lhs, Int64 rhs) {
			return (Int64)lhs.Bits0To64 != rhs;
		}

		public static bool operator !=(Int64 lhs, BitSet128 rhs) {
			return lhs != (Int64)rhs.Bits0To64;
		}


		// --------

		public override bool Equals(object oRhs) {
			if (oRhs is BitSet128) {
				return this == (BitSet128)oRhs;
			}
			return false;
		}

		public override int GetHashCode() {
			return Bits0To64.GetHashCode() | Bits65To127.GetHashCode();
		}
		#endregion


		#region Bitwise Operators |, &, ~
		public static BitSet128 operator |(BitSet128 lhs, BitSet128 rhs) {
			return new BitSet128(lhs.Bits0To64 | rhs.Bits0To64, lhs.Bits65To127 | rhs.Bits65To127);
		}

		public static BitSet128 operator &(BitSet128 lhs, BitSet128 rhs) {
			return new BitSet128(lhs.Bits0To64 & rhs.Bits0To64, lhs.Bits65To127 & rhs.Bits65To127);
		}

		public static BitSet128 operator ~(BitSet128 src) {
			return new BitSet128(~src.Bits0To64, ~src.Bits65To127);
		}
		#endregion

		public UInt64 BitSet0 { get { return Bits0To64; } }
		public UInt64 BitSet1 { get { return Bits65To127; } }

		public int CountBits() {
			return BitSet.CountBits(Bits0To64) + BitSet.CountBits(Bits65To127);
		}

		/// <summary>
		/// Lists the low half's indices 0 to 63, then the high half's bits, adding 64 to each index
		/// written from highStart on; low 0x1 and high 0x2 give 0 and 65.
		/// </summary>
		public int ListBits(int[] bitIndices) {
			// returns next free array index after last used bit
			int arrayOffset = BitSet.ListBits(Bits0To64, bitIndices, 0);
			int highStart = arrayOffset;
			arrayOffset = BitSet.ListBits(Bits65To127, bitIndices, arrayOffset);
			for (int i = highStart; i < arrayOffset; ++i) {
				bitIndices[i] += 64;
			}
			return arrayOffset;
		}

		public int[] ListBits() {
			int cnt = CountBits();
			int[] bitIndices = new int[cnt];
			ListBits(bitIndices);
			return bitIndices;
		}
	}
	#endregion

	#region public class BitArray32
	/// <summary>
	/// Wraps a 32-bit System.Collections.BitArray; index 0 is the lowest bit of Value.
	/// </summary>
	public class BitArray32 {
		System.Collections.BitArray _bitArray;

		public BitArray32() {
			_bitArray = new System.Collections.BitArray(32);
		}

		public BitArray32(int value) {
			_bitArray = new System.Collections.BitArray(new int[] { value });
		}

		public int Value {
			get {
				// Copies the bits back into one int; the setter replaces the whole array rather
				// than changing it in place.
				int[] array = new int[1];
				_bitArray.CopyTo(array, 0);
				return array[0];
			}
			set { _bitArray = new System.Collections.BitArray(new int[] { value }); }
		}

		public void Set(Int32 index, bool value) { _bitArray.Set(index, value); }
		public bool Get(Int32 index) { return _bitArray.Get(index); }
		public void SetAll(bool value) { _bitArray.SetAll(value); }
	}
	#endregion
}
