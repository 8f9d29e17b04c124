using System;
using System.Collections.Generic;
using System.Linq;
using Misc.Exceptions;
using System.Threading;


namespace Misc.GUI {
	/// <summary>
	/// Encapsulates how a trackbar "pin" may <i>limit</i> (prevent from moving) another "pin".
	/// <para>Since <see cref="TrackbarPins.Middle"/> has two trackbars whose ranges need not be same,</para>
	/// this class considers as "limiting the middle pin" the notion of restricting the handle
	/// of either, or both, the left-middle [if exists] and right-middle [if exists] trackbars.
	/// <para>An instance of this class represents the limiting configurations of all up to five different
	/// trackbars, each represented by a <see cref="TrackbarPins"/> enumeration
	/// (<see cref="TrackbarPins.LeftOuter"/>, <see cref="TrackbarPins.LeftInner"/>, <see cref="TrackbarPins.Middle"/>,
	/// <see cref="TrackbarPins.RightInner"/>, <see cref="TrackbarPins.RightOuter"/>).
	/// </para>
	public class TrackbarPinBarringInfo : Misc.Diagnostics.IHasInstanceID {
		#region Private data
		private readonly Dictionary<TrackBarPin, TrackbarPinBarringMode> m_barringMode
			= new Dictionary<TrackBarPin, TrackbarPinBarringMode>();

		/// <summary>
		/// Starts at -1 so that the first Interlocked.Increment hands out 0.
		/// </summary>
		private static int s_prevInstanceID = -1;

		/// <summary>
		/// Each instance draws a fresh ID, copies included; they never inherit the source's ID.
		/// </summary>
		private readonly int m_instanceID = nextInstanceID();
		#endregion private data

		#region Construction
		/// <summary>
		/// Stores configurations for all pins; initially every pin limits both neighbors.
		/// </summary>
		public TrackbarPinBarringInfo() {
			List<TrackBarPin> pinSequence = TrackbarHelper.ToSequence(TrackbarPins.All);
			foreach (TrackBarPin pin in pinSequence) {
				m_barringMode.Add(pin, TrackbarPinBarringMode.LimitsBoth);
			}
		}

		/// <summary>
		/// Constructor with <paramref name="defaultMode"/> serving as a configuration preset:<br />
		/// <b>LimitsBothNeighbors</b>: All pins limit both [existing] neighbors;<br />
		/// <b>InnerBlocksOuter</b>: The inner pins block the outer pins;<br />
		/// <b>OuterBlocksInner</b>: The outer pins block the inner pins;<br />
		/// <b>LeftBlocksRight</b>: The left pin "blocks" the right pin[s]; i.e., the
		/// "ambiguity" of which "crosses the other" is resolved in favor of the left pin;<br />
		/// <b>RightBlocksLeft</b>: Opposite of <b>LeftBlocksRight</b>;
		/// </summary>
		public TrackbarPinBarringInfo(TrackbarBarringMode defaultMode)
			: this()
		{
			SetGlobalBarringMode(defaultMode);
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public TrackbarPinBarringInfo(TrackbarPinBarringInfo src) {
			// The copy gets its own dictionary, so later edits to either object leave the other
			// unchanged.
			m_barringMode = new Dictionary<TrackBarPin, TrackbarPinBarringMode>();
			foreach (KeyValuePair<TrackBarPin, TrackbarPinBarringMode> pair in src.m_barringMode) {
				m_barringMode.Add(pair.Key, pair.Value);
			}
		}

		/// <summary>
		/// Every pin is cleared to LimitsNone first, so the result depends only on barMode and not
		/// on earlier settings. The flags are OR-combined, so InnerBlocksOuter together with
		/// OuterBlocksInner makes every pin limit both neighbors.
		/// </summary>
		public void SetGlobalBarringMode(TrackbarBarringMode barMode) {
			List<TrackBarPin> pinSequence = TrackbarHelper.ToSequence(TrackbarPins.All);
			foreach (TrackBarPin pin in pinSequence) {
				// The indexer setter ignores keys that are absent; all five pins were added by the
				// default constructor, so none is skipped.
				this[pin] = TrackbarPinBarringMode.LimitsNone;
			}

			if ((barMode & TrackbarBarringMode.InnerBlocksOuter) == TrackbarBarringMode.InnerBlocksOuter) {
				this[TrackBarPin.LeftOuter]		|= TrackbarPinBarringMode.LimitsLeftNeighbor;
				this[TrackBarPin.LeftInner]		|= TrackbarPinBarringMode.LimitsLeftNeighbor;
				// Middle sits between both inner pins, so in each inner/outer preset it limits
				// both of them.
				this[TrackBarPin.Middle]		|= TrackbarPinBarringMode.LimitsBoth;
				this[TrackBarPin.RightInner]	|= TrackbarPinBarringMode.LimitsRightNeighbor;
				this[TrackBarPin.RightOuter]	|= TrackbarPinBarringMode.LimitsRightNeighbor;
			}

			if ((barMode & TrackbarBarringMode.OuterBlocksInner) == TrackbarBarringMode.OuterBlocksInner) {
				this[TrackBarPin.LeftOuter]		|= TrackbarPinBarringMode.LimitsRightNeighbor;
				this[TrackBarPin.LeftInner]		|= TrackbarPinBarringMode.LimitsRightNeighbor;
				this[TrackBarPin.Middle]		|= TrackbarPinBarringMode.LimitsBoth;
				this[TrackBarPin.RightInner]	|= TrackbarPinBarringMode.LimitsLeftNeighbor;
				this[TrackBarPin.RightOuter]	|= TrackbarPinBarringMode.LimitsLeftNeighbor;
			}

			if ((barMode & TrackbarBarringMode.LeftBlocksRight) == TrackbarBarringMode.LeftBlocksRight) {
				this[TrackBarPin.LeftOuter]		|= TrackbarPinBarringMode.LimitsRightNeighbor;
				this[TrackBarPin.LeftInner]		|= TrackbarPinBarringMode.LimitsRightNeighbor;
				this[TrackBarPin.Middle]		|= TrackbarPinBarringMode.LimitsRightNeighbor;
				this[TrackBarPin.RightInner]	|= TrackbarPinBarringMode.LimitsRightNeighbor;
				this[TrackBarPin.RightOuter]	|= TrackbarPinBarringMode.LimitsRightNeighbor;
			}

			if ((barMode & TrackbarBarringMode.RightBlocksLeft) == TrackbarBarringMode.RightBlocksLeft) {
				this[TrackBarPin.LeftOuter]		|= TrackbarPinBarringMode.LimitsLeftNeighbor;
				this[TrackBarPin.LeftInner]		|= TrackbarPinBarringMode.LimitsLeftNeighbor;
				this[TrackBarPin.Middle]		|= TrackbarPinBarringMode.LimitsLeftNeighbor;
				this[TrackBarPin.RightInner]	|= TrackbarPinBarringMode.LimitsLeftNeighbor;
				this[TrackBarPin.RightOuter]	|= TrackbarPinBarringMode.LimitsLeftNeighbor;
			}
		}
		#endregion construction

		#region Properties
		public TrackbarPinBarringMode this[TrackBarPin pin] {
			// The getter returns NotAvailable, and the setter silently does nothing, for any pin
			// that has no entry.
			get { return m_barringMode.ContainsKey(pin) ? m_barringMode[pin] : TrackbarPinBarringMode.NotAvailable; }
			set { if (m_barringMode.ContainsKey(pin)) m_barringMode[pin] = value; }
		}

		/// <summary>
		/// Returns <see langword="true"/> if and only if <paramref name="pin"/> limits its left-neighbor.
		/// <para>Independent of whether there is a left neighbor</para>
		/// </summary>
		public bool LimitsLeftNeighbor(TrackBarPin pin) {
			// Tests only this pin's own flag; whether a left neighbor exists is ignored.
			return (this[pin] & TrackbarPinBarringMode.LimitsLeftNeighbor)
				== TrackbarPinBarringMode.LimitsLeftNeighbor;
		}

		/// <summary>
		/// Returns <see langword="true"/> if and only if <paramref name="pin"/> limits its right-neighbor.
		/// <para>Independent of whether there is a right neighbor</para>
		/// </summary>
		public bool LimitsRightNeighbor(TrackBarPin pin) {
			return (this[pin] & TrackbarPinBarringMode.LimitsRightNeighbor)
				== TrackbarPinBarringMode.LimitsRightNeighbor;
		}

		/// <summary>
		/// Returns <see langword="true"/> if and only if <paramref name="pin"/> limits its (existing) immediate neighbors.
		/// </summary>
		public bool LimitsBothNeighbors(TrackBarPin pin) {
			return (this[pin] & TrackbarPinBarringMode.LimitsBoth)
				== TrackbarPinBarringMode.LimitsBoth;
		}

		public bool LimitsNone(TrackBarPin pin) {
			TrackbarPinBarringMode mode = this[pin];
			// True only for an exact LimitsNone; NotAvailable for an unknown pin gives false.
			return mode == TrackbarPinBarringMode.LimitsNone;
		}

		/// <summary>
		/// Returns <see langword="true"/> if and only if <i>both</i>
		/// [1] the two pins are immediate trackbar neighbors within a
		///	sequence specified by <paramref name="pins"/>, and
		/// [2] <paramref name="pinLimiting"/> limits the pin in the direction where the other lies.
		/// </summary>
		public bool LimitsPin(TrackBarPin pinLimiting, TrackBarPin pinLimited, TrackbarPins pins) {
			// Adjacency is measured within the sequence for pins, so absent pins close the gap.
			// Example: with LeftOuter|Middle, LeftOuter and Middle sit at indices 0 and 1 and
			// count as neighbors.
			List<TrackBarPin> pinSequence = TrackbarHelper.ToSequence(pins);
			int ndxLimiting = pinSequence.IndexOf(pinLimiting);
			if (ndxLimiting < 0)
				return false;

			int ndxLimited = pinSequence.IndexOf(pinLimited);
			if (ndxLimited < 0)
				return false;

			int ndxDiff = ndxLimited - ndxLimiting;
			if (ndxDiff < 0) {
				ndxDiff = -ndxDiff;
			}
			if (ndxDiff != 1)
				return false;

			// The limited pin lies to the left, so the limiting pin's left-limiting flag decides.
			if (ndxLimited < ndxLimiting)
				return this.LimitsLeftNeighbor(pinLimiting);

			return this.LimitsRightNeighbor(pinLimiting);
		}

		/// <summary>
		/// Same adjacency test as LimitsPin, but the decision rests on the pushed pin: it can be
		/// pushed unless it limits the side facing the pusher.
		/// </summary>
		public bool PushesPin(TrackBarPin pinPushing, TrackBarPin pinPushed, TrackbarPins pins) {
			List<TrackBarPin> pinSequence = TrackbarHelper.ToSequence(pins);
			int ndxLimiting = pinSequence.IndexOf(pinPushing);
			if (ndxLimiting < 0)
				return false;

			int ndxLimited = pinSequence.IndexOf(pinPushed);
			if (ndxLimited < 0)
				return false;

			int ndxDiff = ndxLimited - ndxLimiting;
			if (ndxDiff < 0) {
				ndxDiff = -ndxDiff;
			}
			if (ndxDiff != 1)
				return false;

			// The pushed pin is on the left, so it gives way unless it limits its right neighbor,
			// which is the pusher.
			if (ndxLimited < ndxLimiting)
				return !this.LimitsRightNeighbor(pinPushed);

			return !this.LimitsLeftNeighbor(pinPushed);
		}

		/// <summary>
		/// Returns <see langword="true"/> if and only if the [existing] left neighbor of <paramref name="pinPushing"/> can be <i>pushed</i> by it.
		/// <para>This notion is much <i>stronger</i> than a pin simply <i>limiting</i> its neighbor.
		/// It requires that the limiting pin is close enough to the neighbor that moving the pin to
		/// the right (or left) limits further movement because the neighbor is in the way.</para>
		/// </summary>
		public bool PushesLeftNeighbor(TrackBarPin pinPushing, TrackbarPins pins) {
			// A null result means pinPushing is the first pin. A None result means pinPushing is
			// unknown; PushesPin then returns false because None is never in a sequence.
			TrackBarPin? pinLeft = TrackbarHelper.LeftOf(pinPushing, pins);
			if (!pinLeft.HasValue)
				return false;

			return this.PushesPin(pinPushing, pinLeft.Value, pins);
		}

		/// <summary>
		/// Returns <see langword="true"/> if and only if the [existing] right neighbor of <paramref name="pinPushing"/> can be <i>pushed</i> by it.
		/// <para>This notion is much <i>stronger</i> than a pin simply <i>limiting</i> its neighbor.
		/// It requires that the limiting pin is close enough to the neighbor that moving the pin to
		/// the right (or left) limits further movement because the neighbor is in the way.</para>
		/// </summary>
		public bool PushesRightNeighbor(TrackBarPin pinPushing, TrackbarPins pins) {
			TrackBarPin? pinRight = TrackbarHelper.RightOf(pinPushing, pins);
			if (!pinRight.HasValue)
				return false;

			return this.PushesPin(pinPushing, pinRight.Value, pins);
		}
		#endregion properties

		#region Class TrackbarPinBarringInfo helper methods

        private static int nextInstanceID() {
            return Interlocked.Increment(ref s_prevInstanceID);
        }

        public int InstanceID { get { return m_instanceID; } }
		#endregion class TrackbarPinBarringInfo helper methods
	}

	public static class TrackbarHelper {
        /// <summary>
        /// Canonical left-to-right order. Every sequence is a filtered subset of this array, so
        /// sequence indices always follow this order.
        /// </summary>
        private static readonly TrackBarPin[] s_pinSequence = new TrackBarPin[] {
            TrackBarPin.LeftOuter, 
            TrackBarPin.LeftInner,
            TrackBarPin.Middle,
            TrackBarPin.RightInner,
            TrackBarPin.RightOuter
        };

		/// <summary>
		/// Decodes <paramref name="pin"/>, assuming that it is one of the pins in <paramref name="pinSet"/>,
		/// and returns its index in the appropriate sequence [e.g., 0 for first in sequence, 1 for second in sequence, etc.]
		/// Returns -1 if the pin is not contained in the pin set.
		/// </summary>
		public static int PinToIndex(TrackBarPin pin, TrackbarPins pinSet) {
			List<TrackBarPin> pinSequence = ToSequence(pinSet);
			for (int ndx = 0; ndx < pinSequence.Count; ++ndx) {
				if (pin == pinSequence[ndx])
					return ndx;
			}
			return -1;
		}

        /// <summary>
        /// Indexed by the integer value of TrackBarPin, so the enum values must follow this order
        /// with None at 0; Union relies on that.
        /// </summary>
        private static readonly TrackbarPins[] s_pinsByPin = new TrackbarPins[] {
            TrackbarPins.None,
            TrackbarPins.LeftOuter,
            TrackbarPins.LeftInner,
            TrackbarPins.Middle,
            TrackbarPins.RightInner,
            TrackbarPins.RightOuter
        };
		
		/// <summary>
		/// The reverse transformation of <see cref="PinToIndex"/>.
		/// </summary>
		/// <param name="pinSet">pin-set to which bit-segregated pin values are to be decoded for</param>
		public static TrackBarPin IndexToPin(int ndx, TrackbarPins pinSet) {
			List<TrackBarPin> pinSequence = ToSequence(pinSet);
			if ((ndx < 0) || (ndx >= pinSequence.Count))
				return TrackBarPin.None;

			return pinSequence[ndx];
		}

		/// <summary>
		/// Returns <see langword="true"/> if and <i>only if</i>
		///	<paramref name="pin"/> <i>is</i> among the pins contained by <paramref name="pins"/>.
		/// </summary>
		/// <param name="pins">Mask of pins to check</param>
		public static bool PinContainedInSet(TrackBarPin pin, TrackbarPins pins) {
			switch (pin) {
				case TrackBarPin.None:
				case TrackBarPin._undefined:
					return false;

				case TrackBarPin.LeftOuter:		return ((pins & TrackbarPins.LeftOuter)		== TrackbarPins.LeftOuter);
				case TrackBarPin.RightOuter:	return ((pins & TrackbarPins.RightOuter)	== TrackbarPins.RightOuter);
				case TrackBarPin.Middle:		return ((pins & TrackbarPins.Middle)		== TrackbarPins.Middle);
				case TrackBarPin.LeftInner:		return ((pins & TrackbarPins.LeftInner)		== TrackbarPins.LeftInner);
				case TrackBarPin.RightInner:	return ((pins & TrackbarPins.RightInner)	== TrackbarPins.RightInner);
				
				default:
					// Throws for any TrackBarPin value not listed, so a new enum member needs a
					// case here.
					throw new IllegalDefaultCase(pin);
			}
		}

        /// <summary>
        /// The output keeps the canonical order no matter how the flags were combined. An empty
        /// mask gives an empty list.
        /// </summary>
        public static List<TrackBarPin> ToSequence(TrackbarPins pins) {
            List<TrackBarPin> list = new List<TrackBarPin>();
            foreach (TrackBarPin pin in s_pinSequence) {
                if (TrackbarHelper.PinContainedInSet(pin, pins))
                    list.Add(pin);
            }
            return list;
        }

		public static string AsString(TrackbarPins pins) {
			string retVal = "";
			List<TrackBarPin> pinSequence = TrackbarHelper.ToSequence(pins);
			for (int ndx = 0; ndx < pinSequence.Count; ++ndx) {
				retVal += pinSequence[ndx].ToString();
				if (ndx < pinSequence.Count - 1) {
					retVal += "|";
				}
			}
			return retVal;
		}

		/// <summary>
		/// Counts only the five proper pins; stray bits outside them are not counted.
		/// </summary>
		public static int Count(TrackbarPins pins) {
			return ToSequence(pins).Count;
		}

		/// <summary>
		/// Circular indexing of the transformed {@link TrackbarPins} sequence result of {@link #toSequence}.
		/// </summary>
		public static TrackBarPin NextPin(TrackBarPin pin, TrackbarPins pins) {
			// Wraps around, so the last pin is followed by the first. A one-pin set returns the
			// same pin, and a pin that is not in the set returns None.
			List<TrackBarPin> pinSequence = TrackbarHelper.ToSequence(pins);

			int ndx = pinSequence.IndexOf(pin);
			if (ndx < 0)
				return TrackBarPin.None;

			++ndx;
			if (ndx >= pinSequence.Count) {
				ndx = 0;
			}

			return pinSequence[ndx];
		}

		public static bool IsProperPin(TrackBarPin? pin) {
			return (pin.HasValue && (pin.Value != TrackBarPin._undefined) && (pin.Value != TrackBarPin.None));
		}

		public static bool IsProperPin(TrackBarPin pin) {
			return ((pin != TrackBarPin._undefined) && (pin != TrackBarPin.None));
		}
		
		/// <summary>
		/// Returns <see langword="true"/> <i>iff</i> the <paramref name="pins"/> parameter contains
		/// at least ONE pin.
		/// </summary>
		public static bool ContainsProperPin(TrackbarPins pins) {
			// Ignores bits outside All, so a mask holding only such bits reports false.
			return ((pins & TrackbarPins.All) != 0);
		}

		public static TrackbarPins Union(TrackBarPin pin, TrackbarPins pins) {
			int pinNdx = (int) pin;
			// Values outside the table, such as _undefined, leave the mask unchanged.
			if ((pinNdx < 0) || (pinNdx >= s_pinsByPin.Length))
				return pins;
			return pins | s_pinsByPin[(int) pin];
		}

		/// <summary>
		/// <para>Returns <see langword="null"/> if <paramref name="pin"/> is the last pin in
		///	the sequence specified by the <paramref name="pins"/> parameter.</para>
		/// <para>Returns <see cref="TrackBarPin.None"/> if <paramref name="pin"/> is not contained within the <paramref name="pins"/>.</para>
		/// </summary>
		public static TrackBarPin? RightOf(TrackBarPin pin, TrackbarPins pins) {
			// The pin is first added to the set, so a neighbor is found even when pins does not
			// contain it. The None branch is therefore reached only for None or _undefined, not
			// for a proper pin missing from pins.
			List<TrackBarPin> pinSequence = TrackbarHelper.ToSequence(Union(pin, pins));

			int ndx = pinSequence.IndexOf(pin);
			if (ndx < 0)
				return TrackBarPin.None;

			++ndx;
			if (ndx >= pinSequence.Count) {
				return null;
			}

			return pinSequence[ndx];
		}

		/// <summary>
		/// <para>Returns <see langword="null"/> if <paramref name="pin"/> is the first pin in
		///	the sequence specified by the <paramref name="pins"/> parameter.</para>
		/// <para>Returns <see cref="TrackBarPin.None"/> if <paramref name="pin"/> is not contained within the <paramref name="pins"/>.</para>
		/// </summary>
		public static TrackBarPin? LeftOf(TrackBarPin pin, TrackbarPins pins) {
			List<TrackBarPin> pinSequence = TrackbarHelper.ToSequence(Union(pin, pins));

			int ndx = pinSequence.IndexOf(pin);
			if (ndx < 0)
				return TrackBarPin.None;

			--ndx;
			if (ndx < 0) {
				return null;
			}

			return pinSequence[ndx];
		}

		/// <summary>
		/// Returns the *existing* pin "opposite" the specified <paramref name="pin"/>,
		///	assuming it exists in the <paramref name="pins"/> mask, and the <paramref name="pin"/>
		///	represents an "outer" pin.
		/// <para>If the <paramref name="pin"/> exists in the <paramref name="pins"/> mask, 
		///	but represents any pin other than an "outer" pin,
		///	then returned value is <see langword="null"/>.</para>
		/// <para>Returns <see cref="TrackBarPin.None"/> if <paramref name="pin"/> is not contained within the <paramref name="pins"/>.</para>
		/// </summary>
		public static TrackBarPin? OppositeOf(TrackBarPin pin, TrackbarPins pins) {
			// Middle, None and unknown values all give null. The opposite pin is returned only
			// when pins contains it, so a null can also mean the opposite pin is absent. None is
			// never returned.
			TrackBarPin? retVal = null;
			switch (pin) {
				case TrackBarPin.LeftOuter:		retVal = TrackBarPin.RightOuter;	break;
				case TrackBarPin.RightOuter:	retVal = TrackBarPin.LeftOuter;		break;

				case TrackBarPin.LeftInner:		retVal = TrackBarPin.RightInner;	break;
				case TrackBarPin.RightInner:	retVal = TrackBarPin.LeftInner;		break;

				case TrackBarPin.Middle:
				case TrackBarPin.None:
				default:
					retVal = null;										break;
			}

			if (!retVal.HasValue)
				return null;

			if (TrackbarHelper.PinContainedInSet(retVal.Value, pins))
				return retVal.Value;

			return null;
		}

		/// <summary>
		///	Returns the first pin in sequence according to the supplied <paramref name="pins"/> mask.
		///	<para>If <paramref name="pins"/> parameter does not contain ANY pins, then returns
		///	<see cref="TrackBarPin.None"/>.</para>
		/// </summary>
		public static TrackBarPin FirstPin(TrackbarPins pins) {
			List<TrackBarPin> pinSequence = TrackbarHelper.ToSequence(pins);
			// An empty or pin-less mask yields None rather than throwing.
			return (pinSequence.Count == 0) ? TrackBarPin.None : pinSequence[0];
		}

		/// <summary>
		///	Returns the last pin in sequence according to the supplied <paramref name="pins"/> mask.
		///	<para>If <paramref name="pins"/> parameter does not contain ANY pins, then returns
		///	<see cref="TrackBarPin.None"/>.</para>
		/// </summary>
		public static TrackBarPin LastPin(TrackbarPins pins) {
			List<TrackBarPin> pinSequence = TrackbarHelper.ToSequence(pins);
			int ct = pinSequence.Count;
			// Example: for LeftInner|RightInner, ct is 2 and the result is RightInner.
			return (ct == 0) ? TrackBarPin.None : pinSequence[ct - 1];
		}
	}
}
