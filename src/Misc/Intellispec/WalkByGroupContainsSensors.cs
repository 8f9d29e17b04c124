using System;
using Misc.Bool;

namespace Misc.Intellispec {
	/// <summary>
	/// Which sensors each walk-by group holds: one byte per group (bit n = sensor n+1), groups 1-8 in
	/// the first word and groups 9-16 in the second.
	/// </summary>
	public struct WalkByGroupContainsSensors {
		private readonly Int64 m_group1To8;
		private readonly Int64 m_group9To16;

		public WalkByGroupContainsSensors(Int64 group1To8, Int64 group9To16) {
			m_group1To8 = group1To8;
			m_group9To16 = group9To16;
		}

		public BitSet128 GetBitSet() {
			return new BitSet128((ulong)m_group1To8, (ulong)m_group9To16);
		}

		public Byte GetSensorsForGroup(int group0) {
			Int64 word = (group0 < 8) ? m_group1To8 : m_group9To16;
			return (Byte)(word >> (8 * (group0 % 8)));
		}

		public override bool Equals(object obj) {
			return obj is WalkByGroupContainsSensors && this == (WalkByGroupContainsSensors)obj;
		}
		public override int GetHashCode() { return m_group1To8.GetHashCode() ^ m_group9To16.GetHashCode(); }
		public static bool operator ==(WalkByGroupContainsSensors lhs, WalkByGroupContainsSensors rhs) {
			return lhs.m_group1To8 == rhs.m_group1To8 && lhs.m_group9To16 == rhs.m_group9To16;
		}
		public static bool operator !=(WalkByGroupContainsSensors lhs, WalkByGroupContainsSensors rhs) {
			return !(lhs == rhs);
		}
	}
}
