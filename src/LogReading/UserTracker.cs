/*
 * Tracks which user names appear in a log and which one is current. UserTracker keeps one
 * UserDescriptor per distinct name, in order of first appearance. Its UpdateState overloads all
 * end in the string version, which finds or appends a descriptor and makes it current. The
 * constructor seeds the list with a null-name descriptor that displays as the localized
 * not-logged-in text. Reset empties the list and clears the current user.
 */
using System.Collections.Generic;
using Misc.Exceptions;
using Logging;
using Selmerix.Localization;

namespace LogReading 
{
    public class UserDescriptor : System.IComparable<UserDescriptor>
    {
        private readonly string m_userName;
        public string _NotLoggedInString;
        
        public string _UserName 
        {
            get 
            {
                return m_userName;
            }
        }
        
        public UserDescriptor(string userName) 
        {
            m_userName = userName;
            // The localized text is captured once, as a plain string, when the descriptor is
            // created.
            _NotLoggedInString = Msg.L("@NotLoggedIn").ToString();
        }
        
        public override string ToString() 
        {
            // Null and empty names both display as the not-logged-in text.
            if (!string.IsNullOrEmpty(m_userName)) 
            {
                return m_userName;
            }
            return _NotLoggedInString;
        }

        // IComparable implementation

        int System.IComparable<UserDescriptor>.CompareTo(UserDescriptor other)
        {
            if (other == null)
                return 1;

            // string.Compare ranks null below any non-null name, so the not-logged-in descriptor
            // sorts first.
            return string.Compare(_UserName, other._UserName);
        }        
    }

    public class UserTracker
    {
        private List<UserDescriptor> m_usersFound = new List<UserDescriptor>();
        private UserDescriptor m_currentUser;

        public List<UserDescriptor> _UsersFound 
        {
            get 
            {
                return m_usersFound;
            }
        }
 
        public UserDescriptor _CurrentUser 
        {
            get 
            {
                return m_currentUser;
            }
        }

        public void UpdateState(string newState) 
        {
            if (_CurrentUser != null) 
            {
                // Repeating the current name, including null, changes nothing and skips the
                // search.
                if (newState == _CurrentUser._UserName) 
                {
                    return;
                }
            }

            // Do a linear search to see if the user is already here, add him if not
            int index = m_usersFound.FindIndex(ud_ => ud_._UserName == newState);
            // Example: with [null, "ann"] and newState "bob", the name is not found, so "bob" is
            // appended at index 2 and becomes current.
            if (index < 0) 
            {
                m_usersFound.Add(new UserDescriptor(newState));
                index = m_usersFound.Count - 1;
            }

            m_currentUser = m_usersFound[index];
        }

        public void UpdateState(StateParam.UserState newState) 
        {
            // A logged-out state maps to the null name, so it selects the not-logged-in
            // descriptor.
            UpdateState(newState._IsLoggedIn ? newState._CurrentUserName : null);
        }

        public void UpdateState(UserDescriptor newState) 
        {
            UpdateState(newState._UserName);
        }

        public UserTracker() 
        {
            m_currentUser = new UserDescriptor(null);
            m_usersFound.Add(m_currentUser);
        }

        // Fresh start - back to initial defaults
        public void Reset() 
        {
            m_usersFound.Clear();
            // After this, the first UpdateState always searches the empty list, and a null-name
            // entry returns only when a null name arrives.
            m_currentUser = null;
        }
    }
}
