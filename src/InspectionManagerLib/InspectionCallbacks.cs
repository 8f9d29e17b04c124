using System;
using System.Collections.Generic;
using ParameterLibrary;

namespace InspectionManagerLib
{
    /// <summary>
    /// An inspection's handlers of its parameters' changes and buttons' clicks, by name: declare
    /// names a parameter, reRegister (after construction, copying or loading) moves the named
    /// handler to the parameter the inspection holds now, so no handler is attached twice.
    /// </summary>
    public class InspectionCallbacks
    {
        readonly Dictionary<string, object> m_sources = new Dictionary<string, object>();
        readonly Dictionary<string, Action> m_detach = new Dictionary<string, Action>();

        public void declare(string name, object source) { m_sources[name] = source; }

        public void reRegister(string name, PARAtom source, EventHandler handler)
        {
            detach(name);
            if (source == null) return;
            source.Notify += handler;
            m_detach[name] = () => source.Notify -= handler;
            m_sources[name] = source;
        }

        public void reRegister(string name, ButtonProperty source, ButtonProperty.ButtonClickedHandler handler)
        {
            detach(name);
            if (source == null) return;
            source.Clicked += handler;
            m_detach[name] = () => source.Clicked -= handler;
            m_sources[name] = source;
        }

        public void reRegister(string name, ButtonProperty source, ButtonProperty.ButtonStateChangedHandler handler)
        {
            detach(name);
            if (source == null) return;
            source.PressedStateChanged += handler;
            m_detach[name] = () => source.PressedStateChanged -= handler;
            m_sources[name] = source;
        }

        void detach(string name)
        {
            Action detachOld;
            if (m_detach.TryGetValue(name, out detachOld)) { detachOld(); m_detach.Remove(name); }
        }
    }
}
