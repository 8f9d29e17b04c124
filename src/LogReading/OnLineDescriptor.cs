/*
 * Keeps one shared descriptor per online/offline state, so rows can reference it and display a
 * localized state name. OnLineTracker holds the current descriptor; it starts at OffLine and
 * switches whenever UpdateState receives a new state. UpdateCachedNames must be called to get
 * localized text; until then ToString returns the raw enum name.
 */
namespace LogReading
{
    public class OnLineDescriptor 
    {
        private readonly Logging.StateParam.OnLineState.State m_onOffLine;

        static private readonly OnLineDescriptor s_onLine = new OnLineDescriptor(Logging.StateParam.OnLineState.State.Online);
        static private readonly OnLineDescriptor s_offLine = new OnLineDescriptor(Logging.StateParam.OnLineState.State.Offline);

        /// <summary>
        /// UpdateState indexes this array by the numeric value of an OnLineState.State, so its
        /// order, online then offline, has to match that enum's values.
        /// </summary>
        static public readonly OnLineDescriptor[] For = { s_onLine, s_offLine };

        public static OnLineDescriptor OnLine { get { return s_onLine; } }
        public static OnLineDescriptor OffLine { get { return s_offLine; } }

        private string m_cachedName = null;

        private OnLineDescriptor(Logging.StateParam.OnLineState.State state)
        {
            m_onOffLine = state;
        }

        public override string ToString()
        {
            if (m_cachedName == null)
                return m_onOffLine.ToString();
            return m_cachedName;
        }

        private void UpdateCachedName(Selmerix.Localization.Msg.Mode mode)
        {
            m_cachedName = Logging.StateParam.OnLineState.GetStateName(m_onOffLine).makeHumanReadableString(mode);
        }

        /// <summary>
        /// Both shared instances are updated together, so every holder of them sees the new names.
        /// </summary>
        static public void UpdateCachedNames(Selmerix.Localization.Msg.Mode mode)
        {
            OnLine.UpdateCachedName(mode);
            OffLine.UpdateCachedName(mode);
        }
    }

    public class OnLineTracker
    {
        private OnLineDescriptor m_currentOnLine;

        public OnLineDescriptor _CurrentOnLine { get { return m_currentOnLine; } }

        public void UpdateState(Logging.StateParam.OnLineState newState)
        {
            m_currentOnLine = OnLineDescriptor.For[(int)newState._State];
        }

        public OnLineTracker()
        {
            m_currentOnLine = OnLineDescriptor.OffLine; // initially we are offline.
        }


    }



}
