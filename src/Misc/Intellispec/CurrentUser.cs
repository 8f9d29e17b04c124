/*
 * Holds the process-wide current user and a separate tech-role flag, and tells registered
 * listeners when the user changes. One lock guards the user and the flag, and another guards the
 * listener collection; the user setter takes them one after the other, never nested. The name, ID
 * and tech-status properties all derive from the _User getter, which in lane-only mode returns
 * SelmerixTech when no user is set.
 */
using System;
using Misc.EventHandling;
using Logging;

namespace Misc.Intellispec
{
    //-----------------------------------------------------------------------
    /// <summary>
    /// Current user
    /// Way to handle delegates:
    /// http://msdn.microsoft.com/en-us/library/aa970206.aspx
    /// 19.11.2012 Observer pattern for notifying state changes
    /// 
    /// Adapted for state notifiers and weak references.
    /// </summary>
    //-----------------------------------------------------------------------
    public static class CurrentUser
    {
        /// <summary>
        /// Guards s_user and s_hasSelmerixTechRole; the getters below re-enter it through _User,
        /// which C# locks allow on the same thread.
        /// </summary>
        private static readonly object s_lockUser = new object();
        /// <summary>
        /// Guards s_listeners during both adding and notifying.
        /// </summary>
        private static readonly object s_lockListeners = new object();

        private static readonly WeakReferenceListeners s_listeners = new WeakReferenceListeners();

        //-----------------------------------------------------------------------
        /// <summary>
        /// We can manipulate m_hasSelmerixTechRole
        /// to get IsCurrentUserSelmerixTech to return true,
        /// thus it is safe to send traps and let user
        /// send monitoring alarm.
        /// </summary>
        //-----------------------------------------------------------------------
        private static User s_user = null;
        /// <summary>
        /// Only consulted by _IsSelmerixTech when a user is set; with no user it has no effect.
        /// </summary>
        private static bool s_hasSelmerixTechRole = false; 
        
        //-----------------------------------------------------------------------
        ///<summary>
        /// Sets whether the current user has the tech role
        ///</summary>
        //-----------------------------------------------------------------------
        public static void SetHasSelmerixTechRole(bool hasSelmerixTechRole)
        {
            bool bChanged = false; 
            lock (s_lockUser)
            {
                bChanged = (s_hasSelmerixTechRole != hasSelmerixTechRole);
                // Only the flag is updated; a role change notifies no listener and writes no log
                // entry.
                s_hasSelmerixTechRole = hasSelmerixTechRole;
            }
        }
        
        //-----------------------------------------------------------------------
        ///<summary>
        /// Current user
        ///</summary>
        //-----------------------------------------------------------------------
        public static User _User
        {
            get 
            {
                lock (s_lockUser)
                {
                    // In lane-only mode an empty user reads as SelmerixTech, so callers never get
                    // null there.
                    if ((null == s_user) && (GlobalSettings.IsLaneOnly))
                    {
                        return User.SelmerixTech;
                    }
                    return s_user;
                }                    
            }
            set
            {
                bool bChanged = false;
                lock (s_lockUser)
                {
                    // Compares with the stored field, not the getter, so assigning null when no
                    // user is stored counts as no change even in lane-only mode.
                    bChanged = s_user != value;
                    s_user = value;
                }
                // Logging and notification run after the user lock is released; listeners get a
                // null sender and empty event arguments, and the log records null when the user is
                // cleared.
                if (bChanged)
                {
                    Log.writeSystemChange(StateParam.User(null != value ? value.Name : null));
                    lock (s_lockListeners)
                    {
                        s_listeners.NotifyAll(null, EventArgs.Empty);
                    }
                }
            }
        }

        public static string _UserName
        {
            get
            {
                string sName = null;
                lock (s_lockUser)
                {
                    // Both reads of _User happen inside the lock, so a concurrent setter cannot
                    // clear the user between the null check and the Name access.
                    sName = (null != _User) ? _User.Name : null;
                }
                return sName;
            }
        }

        public static UserID _ID
        {
            get
            {
                UserID id = (UserID)BuiltInUsers.undefined_;
                lock (s_lockUser)
                {
                    // With no user, and outside lane-only mode, the ID is BuiltInUsers.undefined_.
                    id = (null != _User) ? _User.ID : (UserID)BuiltInUsers.undefined_;
                }
                return id;
            }
        }
        
        public static bool _IsSelmerixTech
        {
            get
            {
                bool value = false;
                lock (s_lockUser)
                {
                    // The checks run in order: lane-only mode, then the SelmerixTech user itself,
                    // then the role flag. Example: outside lane-only mode, a regular user with the
                    // flag set gives true, while the same flag with no user gives false.
                    if (GlobalSettings.IsLaneOnly)
                    {
                        value = true;
                    }
                    else if ((null != _User) && (_User == User.SelmerixTech))
                    {
                        value = true;
                    }
                    else
                    {
                        value = (null != _User) ? s_hasSelmerixTechRole : false;
                    }
                }
                return value;
            }
        }
        
        public static void AddListener(CurrentUserChangedListener listener)
        {
            lock (s_lockListeners)
            {
                // Holding the listener lock keeps a registration from interleaving with a
                // notification pass from the _User setter.
                s_listeners.Add(listener);
            }
        }

    } // CurrentUser
} // Misc.Intellispec
