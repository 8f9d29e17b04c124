/*
 * Computes and maintains each pocket's delay, in encoder ticks, within one encoder revolution. The
 * tick-count constructor spaces default delays evenly, gives every pocket a non-overlapping
 * MinDelay..MaxDelay window, and throws if any window is inconsistent. The PDX2 constructor turns
 * received delays into corrections. SetCorrection clamps each correction into the pocket's window
 * and marks the HasAnyCorrectedDelays cache stale. AssignTo exports assigned delays to a native
 * buffer.
 */
using System;

using Misc.Exceptions;


namespace LaneConfigurationLib
{
	public class PocketDelays
	{
		//............................................................................

		private readonly PocketDelay[] m_pocketDelays;

		public RemoteClassLib.PDX_PocketDelaySource PocketDelaySource;

		public readonly ushort EncoderResolution_ticksPerRev;
		public readonly ushort PocketCount;
		
		public int PocketIndexDisplayOffset;

		/// <summary>
		/// Callers get PocketDelay.Copy's result, not the stored element; changes meant to stick go
		/// through SetCorrection, which also marks the cache stale.
		/// </summary>
		public PocketDelay this[int ndx]
		{
			get { return m_pocketDelays[ndx].Copy(); }
		}

		public bool CanApplyCorrectedDelays
		{
			// 72 is the same limit at which the PDX2 constructor stops reading received delays.
			get { return PocketCount <= 72; }
		}

		/// <summary>
		/// Uses the smallest gap between consecutive default delays, minus DPM_gap. With 1000 ticks
		/// over 4 pockets the gaps are 250 and the limit is 246: a nonzero serialized width up to
		/// 246 is kept, otherwise 0 is returned because 246 is not under 60. With 360 ticks over 72
		/// pockets the gaps are 5, and the limit of 1 is raised to 2.
		/// </summary>
		public ushort GetPreferredPartWidth(
			ushort	serializedPartWidth)
		{
			//find the smallest distance between the nominal assigned delays.
			//adjacent corrected-delays may be closer together than any uncorrected ones...  ignore those since 
			//they can use their own part width setting.
			int minDist = int.MaxValue;
			ushort delay = (m_pocketDelays.Length > 0) ? m_pocketDelays[0].DefaultDelay : (ushort)0;
			// When i reaches PocketCount, the gap is measured to the end of the revolution. With
			// no pockets the loop never runs and minDist stays int.MaxValue.
			for (int i = 1; i <= PocketCount; i++)
			{
				ushort nextDelay = i < PocketCount ? m_pocketDelays[i].DefaultDelay : EncoderResolution_ticksPerRev;
				int dist = nextDelay - delay;
				if (dist < minDist)
				{
					minDist = dist;
				}

				delay = nextDelay;
			}

			//need the part width to be at least 2 pocketGap smaller than the
			const int DPM_gap = 4;
			int maxPartWidth = minDist - DPM_gap;
			if (maxPartWidth < 2)
			{
				maxPartWidth = 2;
			}

			ushort partWidth;
			if (serializedPartWidth != 0 && serializedPartWidth <= maxPartWidth)
			{
				partWidth = serializedPartWidth;
			}
			else if (maxPartWidth < 60)
			{
				partWidth = (ushort)maxPartWidth;
			}
			else
			{
				partWidth = 0;		// This looks like a transitory state that the controller might use when a pocket width is set
									// too small to use its normal settings of part area
			}

			return partWidth;
		}

		private bool m_hasAnyCorrectedDelays;
		private bool m_hasAnyCorrectedDelaysDirty;

		/// <summary>
		/// Rescans only after SetCorrection has marked the cache stale. A new instance starts with
		/// false, which holds because every AssignedDelay begins equal to its default.
		/// </summary>
		public bool HasAnyCorrectedDelays
		{
			get
			{
				if (m_hasAnyCorrectedDelaysDirty)
				{
					m_hasAnyCorrectedDelays = false;
					for (int i = 0; i < m_pocketDelays.Length; i++)
					{
						if (m_pocketDelays[i].AssignedDelay != m_pocketDelays[i].DefaultDelay)
						{
							m_hasAnyCorrectedDelays = true;
							break;
						}
					}
					m_hasAnyCorrectedDelaysDirty = false;
				}
				return m_hasAnyCorrectedDelays;
			}
		}

		//............................................................................

		public PocketDelays(PocketDelays src)
		{
			m_pocketDelays = new PocketDelay[src.m_pocketDelays.Length];
			for (int i = 0; i < m_pocketDelays.Length; i++)
			{
				m_pocketDelays[i] = src.m_pocketDelays[i].Copy();
			}

			PocketDelaySource = src.PocketDelaySource;
			EncoderResolution_ticksPerRev = src.EncoderResolution_ticksPerRev;
			PocketCount = src.PocketCount;
			
			PocketIndexDisplayOffset = src.PocketIndexDisplayOffset;

			m_hasAnyCorrectedDelays = src.m_hasAnyCorrectedDelays;
			m_hasAnyCorrectedDelaysDirty = src.m_hasAnyCorrectedDelaysDirty;
		}

		//............................................................................

		public PocketDelays(RemoteClassLib.PartTrackerCommands.PDX2Parameters pdx2Parameters)
			: this(pdx2Parameters.EncoderResolution_ticksPerRev, pdx2Parameters.PocketCount)
		{
			PocketDelaySource = pdx2Parameters.PocketDelaySource;

			// Pockets beyond 72 are not read and keep AssignedDelay equal to DefaultDelay.
			int successfulPocketCount = PocketCount;
			if (successfulPocketCount > 72)
			{
				successfulPocketCount = 72;
			}

			unsafe
			{
				for (int i = 0; i < successfulPocketCount; i++)
				{
					ushort delay = pdx2Parameters.PocketDelay[i];
					PocketDelay pocketDelay = m_pocketDelays[i];
					// Turns the received delay back into a correction relative to the default: a
					// default of 250 and a received 260 give 10.
					int correction = delay - pocketDelay.DefaultDelay;
					SetCorrection(i, correction);
				}
			}
		}

		//............................................................................

		public PocketDelays(ushort encoderResolution_ticksPerRev, ushort pocketCount)
		{
			EncoderResolution_ticksPerRev = encoderResolution_ticksPerRev;
			PocketCount = pocketCount;

			m_pocketDelays = new PocketDelay[PocketCount];

			//............................................................

			double idealPocketWidth = pocketCount > 0 ? (double)encoderResolution_ticksPerRev / pocketCount : 0.0;

			int lastMax = -1;
			ushort lastTick = (ushort)(EncoderResolution_ticksPerRev - 1);

			// Each window reaches just under half a pocket either side of its default. With 1000
			// ticks over 4 pockets the range is -124..124, so pocket 1 (default 250) spans
			// 126..374.
			int minCorrection = -(int)Math.Ceiling(idealPocketWidth / 2.0) + 1;
			if (minCorrection > 0)
			{
				minCorrection = 0;
			}

			int maxCorrection = (int)Math.Floor(idealPocketWidth / 2.0) - 1;
			if (maxCorrection < 0)
			{
				maxCorrection = 0;
			}

			for (int i = 0; i < m_pocketDelays.Length; i++)
			{
				PocketDelay pd = new PocketDelay();
				m_pocketDelays[i] = pd;

				pd.PocketIndex = i;

				pd.CenteredDelay = i * idealPocketWidth;
				pd.DefaultDelay = (ushort)Math.Round(pd.CenteredDelay);
				pd.AssignedDelay = pd.DefaultDelay;

				int minDelay = pd.DefaultDelay + minCorrection;
				int maxDelay = pd.DefaultDelay + maxCorrection;

				//-----------

				if (minDelay <= lastMax)
				{
					// A window starting at or before the previous maximum is pushed past it; for
					// pocket 0, a lastMax of -1 raises a negative minimum to 0.
					minDelay = lastMax + 1;
				}

				if (maxDelay > lastTick)
				{
					maxDelay = lastTick;
				}

				pd.MinDelay = (ushort)minDelay;
				pd.MaxDelay = (ushort)maxDelay;
				lastMax = maxDelay;
			}

			//............................................................

			bool everythingLegal = true;
			int lastMaxCheck = -1;
			for (int pockNum = 0; pockNum < m_pocketDelays.Length; pockNum++)
			{
				int thisMin = m_pocketDelays[pockNum].MinDelay;
				int thisDefault = m_pocketDelays[pockNum].DefaultDelay;
				int thisMax = m_pocketDelays[pockNum].MaxDelay;
				
				everythingLegal &= (0 <= thisMin) && (thisMin <= thisDefault) && (thisDefault <= thisMax) && (thisMax <= lastTick);
				everythingLegal &= (thisMin > lastMaxCheck);

				lastMaxCheck = thisMax;
			}

			if (!everythingLegal)
			{
				// Fires when pockets outnumber ticks. With 20 pockets over 10 ticks, pocket 1's
				// 0.5 rounds half-to-even to 0, and its minimum is raised to 1, above its default.
				throw new AssertionFailedException("Failed for ER={0} ticks/rev and Pocket Count={1}", encoderResolution_ticksPerRev, pocketCount);
			}

		}

		//......................................................................................

		public void SetCorrection(
			int ndx,
			int correction)
		{
			// An out-of-range index is ignored without error.
			if ((ndx >= 0) && (ndx < m_pocketDelays.Length))
			{
				PocketDelay pocketDelay = m_pocketDelays[ndx];
				// The stored Correction is clamped only to MinCorrection..MaxCorrection. The delay
				// is then clamped separately, so Correction can differ from AssignedDelay minus
				// DefaultDelay.
				if (correction < pocketDelay.MinCorrection)
				{
					correction = pocketDelay.MinCorrection;
				}

				if (correction > pocketDelay.MaxCorrection)
				{
					correction = pocketDelay.MaxCorrection;
				}

				pocketDelay.Correction = correction;

				int newAssignedDelay = pocketDelay.DefaultDelay + correction;
				if (newAssignedDelay< pocketDelay.MinDelay)
				{
					newAssignedDelay = pocketDelay.MinDelay;
				}

				if (newAssignedDelay > pocketDelay.MaxDelay)
				{
					newAssignedDelay = pocketDelay.MaxDelay;
				}

				pocketDelay.AssignedDelay = (ushort)newAssignedDelay;


				m_hasAnyCorrectedDelaysDirty = true;	//make sure we recompute the cached value for this value
			}
		}

		/// <summary>
		/// The buffer must hold nSizeArr ushorts. The first min(PocketCount, nSizeArr) entries get
		/// assigned delays and the rest are zeroed.
		/// </summary>
		public unsafe void AssignTo(ushort* pArr, int nSizeArr)
		{
			//fill in the ones we'll be using
			int assignmentCount = PocketCount;
			if (assignmentCount > nSizeArr)
			{
				assignmentCount = nSizeArr;
			}

			for (int i = 0; i < assignmentCount; i++)
			{
				pArr[i] = this[i].AssignedDelay;
			}

			//blank out the unused ones
			for (int i= assignmentCount; i <nSizeArr; i++)
			{
				pArr[i] = 0;
			}
		}

		//this does an in situ comparison of the PocketDelays
		//This approach was taken, rather than having ==(this, rhs) call
		//new PocketDelays (this) and new PocketDelays(rhs) and then compare, because in the worst case
		//calling == when operands are being tested for equality would cause 2x40 size PocketDelays
		//instances to be allocated, and discarded quickly, which causes undo GC expense.
		public bool CorrectionsEqual(
			PocketDelays rhs)
		{
			// Unlike ==, this ignores PocketDelaySource and PocketIndexDisplayOffset.
			if (PocketCount != rhs.PocketCount)
			{
				return false;
			}

			for (int i = 0; i < PocketCount; i++)
			{
				if (m_pocketDelays[i].Correction != rhs.m_pocketDelays[i].Correction)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Encoder resolution and assigned delays are not compared; only per-pocket Correction,
		/// along with source, count and display offset.
		/// </summary>
		public static bool operator ==(
			PocketDelays	lhs,
			PocketDelays	rhs)
		{
			if (ReferenceEquals(lhs, rhs))
			{
				return true;
			}

			if (ReferenceEquals(lhs, null))
			{
				return false;
			}

			if (ReferenceEquals(null, rhs))
			{
				return false;
			}

			if (lhs.PocketDelaySource != rhs.PocketDelaySource)
			{
				return false;
			}

			if (lhs.PocketCount != rhs.PocketCount)
			{
				return false;
			}

			if (lhs.PocketIndexDisplayOffset != rhs.PocketIndexDisplayOffset)
			{
				return false;
			}

			for (int i = 0; i < lhs.PocketCount; i++)
			{
				if (lhs.m_pocketDelays[i].Correction != rhs.m_pocketDelays[i].Correction)
				{
					return false;
				}
			}
			 
			return true;
		}

		public static bool operator !=(
			PocketDelays	lhs, 
			PocketDelays	rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(
			object	oRhs)
		{
			return this == oRhs as PocketDelays;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

}
