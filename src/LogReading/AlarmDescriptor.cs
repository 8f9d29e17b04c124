using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static Logging.StateParam;
using Selmerix.Localization;

namespace LogReading
{
    public abstract class AlarmDescriptor
    {
        readonly protected ulong[] m_stateBitByCamera;

        //Camera equals 0 => general
        // Camera equals 1 => specific to camera 1
        // Camera equals 2 => specific to camera 2

        //Off by default
        public bool _ShowDetails;

        /// <summary>
        /// Shared instance with no state bits; its ToString always returns an empty string.
        /// </summary>
        public static readonly AlarmEmptyDescriptor Empty;

        /// <summary>
        /// Returns a copy, so callers can change the array without touching this descriptor.
        /// </summary>
        public ulong[] _StateBits { get { var r = new ulong[m_stateBitByCamera.Length]; Array.Copy(m_stateBitByCamera, r, r.Length); return r; } }

        protected AlarmDescriptor(ulong[] stateBitsByCamera) { m_stateBitByCamera = stateBitsByCamera; }

        /// <summary>
        /// Each alarm kind maps to one bit of a ulong, so more than 64 kinds cannot be held; this
        /// check fails at type load.
        /// </summary>
        static AlarmDescriptor()
        {
            Empty = new AlarmEmptyDescriptor();
            if (Enum.GetValues(typeof(Logging.StateParam.AlarmState.Kind)).Length > 64)
            {
                throw new NotSupportedException("Need to implement handling for more than 64 alarm states.");
            }
        }

        /// <summary>
        /// The shift is done on an int before the cast, so only kinds below 32 get a correct bit;
        /// from 32 up, the shift count wraps modulo 32.
        /// </summary>
        static public ulong KindToBit(Logging.StateParam.AlarmState.Kind kind)
        {
            return (ulong)(1 << (int)kind);
        }

        /// <summary>
        /// Bit position c becomes kind c, lowest first; for example, bits 0b101 gives kinds 0 and
        /// 2. Zero gives an empty list.
        /// </summary>
        static public List<Logging.StateParam.AlarmState.Kind> BitsToKinds(ulong bits)
        {
            var r = new List<Logging.StateParam.AlarmState.Kind>();
            for (int c = 0; bits != 0; bits >>= 1)
            {
                if ((bits & 1) == 1)
                {
                    var kind = (Logging.StateParam.AlarmState.Kind)c;
                    r.Add(kind);
                }
                ++c;
            }
            return r;
        }

        /// <summary>
        /// Merges every camera slot into one mask, used to test whether any alarm is set at all.
        /// </summary>
        static public ulong OrBits(ulong[] stateBits)
        {
            ulong r = 0;
            for (int c = 0; c < stateBits.Length; ++c)
            {
                r |= stateBits[c];
            }
            return r;
        }

        /// <summary>
        /// The short form only tells whether anything is set; the per-camera detail is built only
        /// when _ShowDetails is on.
        /// </summary>
        public override string ToString()
        {
            ulong everyThing;
            if (!this._ShowDetails)
            {
                everyThing = OrBits(m_stateBitByCamera);
                if (everyThing == 0)
                {
                    return "";
                }
                else
                {
                    return AlarmOverall.RaisedString;
                }
            }
            else
            {
                var sb = new StringBuilder();
                this.DisplayAll(sb);
                return sb.ToString();
            }
        }

        /// <summary>
        /// For each kind set on any camera, this writes the owning camera indexes and then the
        /// kind. For example, a kind on cameras 1 and 2 gives "1, 2: kind", with entries joined by
        /// the item separator.
        /// </summary>
        public virtual void DisplayAll(StringBuilder sb)
        {
            ulong everyThing = OrBits(m_stateBitByCamera);

            // Fill
            // Example: [1][3][2] for example
            var kindsByCamera = new List<List<Logging.StateParam.AlarmState.Kind>>();
            for (int c = 0; c < m_stateBitByCamera.Length; ++c)
            {
                ulong b = m_stateBitByCamera[c];
                var kinds = BitsToKinds(b);
                kindsByCamera.Add(kinds);
            }

            var ndxCameraThatOwnsAlarm = new List<int>(m_stateBitByCamera.Length);
            var ks = BitsToKinds(everyThing);
            for (int c = 0; c < ks.Count; ++c)
            {
                var a = ks[c];
                var aBit = AlarmDescriptor.KindToBit(a);

                // The list is reused across kinds, so it is cleared before each kind is scanned.
                ndxCameraThatOwnsAlarm.Clear();
                for (int cameraNdx = 0; cameraNdx < m_stateBitByCamera.Length; ++cameraNdx)
                {
                    var vectorOfCurrentAlarmState = m_stateBitByCamera[cameraNdx];
                    if ((vectorOfCurrentAlarmState & aBit) == aBit)
                    {
                        ndxCameraThatOwnsAlarm.Add(cameraNdx);
                    }
                }

                //Display ([i]): alarm
                var itemSeparatorString = TextHelper.ItemSeparator;
                var colonString = TextHelper.AppendColon("");

                for (int d = 0; d < ndxCameraThatOwnsAlarm.Count; ++d)
                {
                    // The last camera index is followed by a colon, and the others by the item
                    // separator.
                    string itemSeparatorOrColon = d < ndxCameraThatOwnsAlarm.Count - 1 ? itemSeparatorString : colonString;
                    sb.Append(ndxCameraThatOwnsAlarm[d] + itemSeparatorOrColon);
                }

                sb.Append(ks[c]);
                if (c < ks.Count - 1)
                {
                    sb.Append(itemSeparatorString);
                }
            }
        }
    }

    public class AlarmEmptyDescriptor : AlarmDescriptor
    {
        public AlarmEmptyDescriptor()
            : base(new ulong[0])
        {
        }

        public override string ToString()
        {
            return "";
        }
    }

    public class AlarmRaisedDescriptor : AlarmDescriptor
    {
        public AlarmRaisedDescriptor(ulong[] stateBitByCamera) : base(stateBitByCamera) { }
        public override void DisplayAll(StringBuilder sb)
        {
            sb.Append(TextHelper.AppendColon(AlarmOverall.RaisedString));
            base.DisplayAll(sb);
        }
    }

    public class AlarmAcknowledgedDescriptor : AlarmDescriptor
    {
        public AlarmAcknowledgedDescriptor(ulong[] stateBitByCamera) : base(stateBitByCamera) { }
        public override void DisplayAll(StringBuilder sb)
        {
            sb.Append(TextHelper.AppendColon(AlarmOverall.AcknowledgedString));
            base.DisplayAll(sb);
        }
    }


    /// <summary>
    /// For gui performance, alarms are generally not collapsed into a single line (displaying shenannigans are generally diferred to a mouse over event (ToString generates/pulls the text on the fly.)
    /// With respect to alarms, this is accross the board, but, for performance reasons, alarms are not collapsed at least for now. 
    /// </summary>
    public class AlarmOverall
    {
        readonly AlarmDescriptor m_descriptor;
        readonly bool m_hasAlarm;

        /// <summary>
        /// Whether any bit is set is fixed at construction, so later changes to the passed array
        /// are not reflected in ToString.
        /// </summary>
        public AlarmOverall(AlarmDescriptor descriptor)
        {
            m_descriptor = descriptor;
            var e = AlarmDescriptor.OrBits(descriptor._StateBits);
            m_hasAlarm = e != 0;
        }

        public AlarmDescriptor _Descriptor { get { return m_descriptor; } }

        public override string ToString()
        {
            if (!m_hasAlarm)
            {
                return string.Empty;
            }
            if (m_descriptor is AlarmRaisedDescriptor)
            {
                return RaisedString;
            }
            else
            {
                return AcknowledgedString;
            }
        }

        static public string RaisedString = "@Raised";
        static public string AcknowledgedString = "@Acknowledged";
    }

    /// <summary>
    /// HMI has one alarm display. Runtime allows configuration for filtering it. This tracker is designed to mimic that behavior.
    /// In a fresh install, all state bits are 0.
    /// * on raised state bit:state bit is 1 for that cam for that vector
    /// * on ack state bit: state bit is 0 for that cam for that vector
    /// * on RSET state bit: state bit is 0 for all cams for all vectors
    /// </summary>
    public class AlarmTracker
    {
        readonly int m_nCameras;
        int m_maxNdxCameraFound = -1;

        AlarmRaisedDescriptor m_currentRaisedStates;
        AlarmAcknowledgedDescriptor m_currentAcknowledgedStates;

        public AlarmRaisedDescriptor _CurrentRaisedStates { get { return m_currentRaisedStates; } }
        public AlarmAcknowledgedDescriptor _CurrentAcknowledgedStates { get { return m_currentAcknowledgedStates; } }

        //Some methods need to know this when dealing with output files.
        public int _MaxNdxCameraFound { get { return m_maxNdxCameraFound; } }

        public AlarmTracker(int nCameras) { m_nCameras = nCameras; }

        public void UpdateState(Logging.StateParam.AlarmState state)
        {
            // Slot 0 is the general slot, so a camera id maps to slot id + 1.
            UpdateState(1 + state._CameraID, state._AlarmType, state._State);
        }

        //[0]RSET
        //[1]Alarms helper callback: Camera 1 Changed from Raised to Acknowledged: Control heartbeat missed, Device temperature exceeded allowable range, FrameBuffer missing frames, Illumination failure, Image capture temperature exceeded allowable range, Power board fault status, Errors. Vector ID:86
        //[2]Alarms helper callback: Camera 1 Acknowledged: Blurred Image 2, System capture timeout
        //[3]Alarms helper callback: Camera 1 Acknowledged: System capture timeout, Blurred Image 2
        //[3]Alarms helper callback: Camera 1 Raised: Blurred Image 2
        //[4]Alarms helper callback: Camera 1 Raised: System capture timeout
        //[5]Alarms helper callback: Camera 1 Acknowledged: Blurred Image 2, System capture timeout
        //[6]Alarms helper callback: Camera 1 Raised: System capture timeout, Blurred Image 2
        // Alarms helper callback: Camera 0 Raised: FrameBuffer missing frames
        //[9] Alarms helper callback: Camera 1 Acknowledged: System capture timeout, Blurred Image 2
        //[10]Alarms helper callback: Camera 1 Changed from Acknowledged to Raised: Control heartbeat missed, Device temperature exceeded allowable range, FrameBuffer missing frames, Illumination failure, Image capture temperature exceeded allowable range, Power board fault status, System capture timeout, Errors. Vector ID:86
        public void UpdateState(int ndxCamera, Logging.StateParam.AlarmState.Kind kind, Logging.StateParam.AlarmState.State newState)
        {
            // Keeps the highest slot index seen, which counts the +1 offset, and not the camera
            // count.
            if (ndxCamera > m_maxNdxCameraFound)
            {
                m_maxNdxCameraFound = ndxCamera;
            }

            var b = AlarmDescriptor.KindToBit(kind);

            //Create new state. 
            var raisedStates = (ulong[])null;
            var acknowledgedStates = (ulong[])null;
            // Raise and acknowledge edit copies of the current bits; missing descriptors start as
            // zeros sized for the general slot plus each camera.
            if (newState != Logging.StateParam.AlarmState.State.Cleared)
            {
                raisedStates = m_currentRaisedStates != null ? m_currentRaisedStates._StateBits : new ulong[1 + m_nCameras];
                acknowledgedStates = m_currentAcknowledgedStates != null ? m_currentAcknowledgedStates._StateBits : new ulong[1 + m_nCameras];
            }

            switch (newState)
            {
                case Logging.StateParam.AlarmState.State.Cleared:
                    //Some alamrs states do not get generated for some cameras. For those cases the VERy first RSET will have nothing at all..
                    if (m_currentRaisedStates != null)
                    {
                        raisedStates = m_currentRaisedStates._StateBits;
                        raisedStates[ndxCamera] &= ~b;
                        if (AlarmDescriptor.OrBits(raisedStates) == 0)
                        {
                            raisedStates = null;
                        }
                    }


                    if (m_currentAcknowledgedStates != null)
                    {
                        acknowledgedStates = m_currentAcknowledgedStates._StateBits;
                        acknowledgedStates[ndxCamera] &= ~b;
                        if (AlarmDescriptor.OrBits(acknowledgedStates) == 0)
                        {
                            acknowledgedStates = null;
                        }
                    }


                    break;
                case Logging.StateParam.AlarmState.State.Raised:
                    // Raise and acknowledge move a kind between the two sets for this slot, so the
                    // kind is never in both for the same camera.
                    raisedStates[ndxCamera] |= b;
                    acknowledgedStates[ndxCamera] &= ~b;
                    break;
                case Logging.StateParam.AlarmState.State.Acknowledged:
                    raisedStates[ndxCamera] &= ~b;
                    acknowledgedStates[ndxCamera] |= b;
                    break;
                default:
                    throw new Misc.Exceptions.IllegalDefaultCase(newState);
            }
            // New descriptor objects replace the old ones instead of being changed in place, so
            // descriptors handed out earlier keep their old bits.
            m_currentRaisedStates = raisedStates != null ? new AlarmRaisedDescriptor(raisedStates) : null;
            m_currentAcknowledgedStates = acknowledgedStates != null ? new AlarmAcknowledgedDescriptor(acknowledgedStates) : null;
        }
    }
}
