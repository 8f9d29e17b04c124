/*
 * Ties one retro spec provider to an optional controller, so callers can read or set whether that
 * provider is the controller's default; each instance also gets a unique number through
 * IHasInstanceID.
 */
using Misc.Attributes;
using Misc.Diagnostics;
using ParameterLibrary;
using System.Threading;

namespace ParameterLib.RetroSpec
{
    public class RetroSpecProviderManager
        : IHasInstanceID
    {
        private readonly int m_instanceID = getNextInstanceID();
        private static int nextInstanceID = 0;
        private static int getNextInstanceID()
        {
            // Interlocked.Increment gives concurrent constructions distinct numbers; the first
            // instance gets 1.
            return Interlocked.Increment(ref nextInstanceID);
        }
        int IHasInstanceID.InstanceID { get { return m_instanceID; } }

        public bool IsDefault
        {
            get
            {
                // True only when a controller is attached and its Default is this exact provider
                // object, compared by reference.
                return
                    m_controller != null &&
                    object.ReferenceEquals(m_controller.Default, m_provider);
            }
            set
            {
                // With no controller the setter does nothing, and assigning false never clears the
                // controller's default.
                if (m_controller == null)
                    return;

                if (value && m_controller != null)
                    m_controller.Default = m_provider;
            }
        }
        private IRetroSpecController m_controller;
        public void setRetroSpecController(IRetroSpecController controller)
        {
            ArgumentCheck.FailOnNullR(0, controller);
            m_controller = controller;
        }

        private readonly IRetroSpecProvider m_provider;
        public RetroSpecProviderManager(IRetroSpecProvider provider)
        {
            m_provider = provider;
        }
    }
}
