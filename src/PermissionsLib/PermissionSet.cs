using System;
using System.Collections.Generic;
using PSerialization.Attributes;

namespace PermissionsLib
{
    /// <summary>
    /// The permissions granted and denied explicitly, over whatever a role holds by default.
    /// A permission is in at most one of the two lists.
    /// </summary>
    public class PermissionSet
    {
        [PSerializedAs("Granted")]
        [PSerializable]
        private List<Permission> m_granted = new List<Permission>();

        [PSerializedAs("Denied")]
        [PSerializable]
        private List<Permission> m_denied = new List<Permission>();

        public bool HasPermissionGrantedExplicitly(Permission permission)
        {
            return m_granted.Contains(permission);
        }
        public bool HasPermissionDeniedExplicitly(Permission permission)
        {
            return m_denied.Contains(permission);
        }

        public void GrantExplicitly(Permission permission)
        {
            m_denied.Remove(permission);
            if (!m_granted.Contains(permission))
            {
                m_granted.Add(permission);
            }
        }
        public void DenyExplicitly(Permission permission)
        {
            m_granted.Remove(permission);
            if (!m_denied.Contains(permission))
            {
                m_denied.Add(permission);
            }
        }
        /// <summary>Back to what the role gives by default.</summary>
        public void ResetToDefault(Permission permission)
        {
            m_granted.Remove(permission);
            m_denied.Remove(permission);
        }
    }
}
