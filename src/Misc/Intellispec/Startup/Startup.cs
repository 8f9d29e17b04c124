using Microsoft.Win32;
using System;
using System.Collections.Generic;
using Misc.Exceptions;
using Selmerix.Localization;

namespace Misc.Intellispec.Startup
{
    /// <summary>
    ///   Contains the Intellispec startup errors (i.e., e.g., failure to read hardware info).
    /// </summary>
    /// <remarks>
    ///   We need to collect errors separately because we cannot use the
    ///   message boxes and dialogs before the main UIs show up.
    /// 
    ///   It is more efficient to collect multiple errors and pop them all up at
    ///   once. Unfortunately, these messages need to travel from the Server
    ///   program to the HMI programs, so they are kept in the Startup Errors
    ///   object.
    /// </remarks>
    public class StartupErrors
    {
        /// <summary>
        /// One instance per process; the errors reach the HMI programs only through whatever
        /// carries this object there.
        /// </summary>
        private static StartupErrors s_instance = null;

        /// <summary>
        /// Get the singleton startup error object.
        /// </summary>
        public static StartupErrors Instance()
        {
            // Lazy creation with no lock, so two threads calling this first at the same moment
            // could each build their own list.
            if( s_instance == null )
            {
                s_instance = new StartupErrors();
            }
            return s_instance;
        }

        /// <summary>
        ///   Add to the (temporary) list of startup errors.
        /// </summary>
        public void Add( RecursiveMsgList msgs )
        {
            m_errorMessages.Add( msgs );
        }

        /// <summary>
        ///   Clear the (temporary) list of startup errors.
        /// </summary>
        public void Clear()
        {
            m_errorMessages.Clear();
        }

        /// <summary>
        ///   Determine the count of the startup erorrs.
        /// </summary>
        public int Count => m_errorMessages.Count;

        /// <summary>
        /// Returns null when the index is outside 0..Count-1, or when building the text fails and
        /// the handler says not to rethrow.
        /// </summary>
        public string GetMessage( int index, Msg.Mode mode )
        {

            string retval;
            if( index >= 0 && index < m_errorMessages.Count )
            {
                try
                {
                    retval = m_errorMessages[index].MakeHumanReadableString( mode );
                }
                catch( Exception e )
                {
                    // The handler decides whether this failure propagates; when it returns false
                    // the message is dropped and the caller gets null.
                    if( DefaultExceptionHandler.Handle( e ) )
                    {
                        throw;
                    }
                    retval = null;
                }
            }
            else
            {
                return null;
            }
            return retval;
        }


        private readonly List<RecursiveMsgList> m_errorMessages = new List<RecursiveMsgList>();
    }

    /// <summary>
    ///   Contains functions/properties for making sure that Intellispec programs only
    ///   do their startup thing once.
    /// </summary>
    public class Startup
    {
        /// <summary>
        /// Update the startup session (appMain.exe
        /// writes this)
        /// </summary>
        public static int UpdateStartupSession()
        {
            using( RegistryKey InteliSpec = Microsoft.Win32.Registry.LocalMachine.CreateSubKey( "SOFTWARE\\Selmerix Technology Inc.\\Intellispec", RegistryKeyPermissionCheck.ReadWriteSubTree ) )
            {
                DateTime now = DateTime.UtcNow;
                // The session number counts 10-second steps since 2019-01-01; for example 25
                // seconds after that instant gives session 2.
                DateTime tmp = new DateTime( 2019, 1, 1 );
                TimeSpan span = now - tmp;
                // Truncating to int is enough for several hundred years of 10-second steps.
                int session = (int)(span.TotalSeconds/10.0);
                // Stored as a registry DWORD so GetStartupSession can cast it straight back to
                // int.
                InteliSpec.SetValue( "SessionID", session );
                return session;
            }
        }

        /// <summary>
        /// Get the current startup session (HMI progs read this)
        /// </summary>
        public static int GetStartupSession()
        {
            using( RegistryKey InteliSpec = Microsoft.Win32.Registry.LocalMachine.OpenSubKey( "SOFTWARE\\Selmerix Technology Inc.\\Intellispec" ) )
            {
                // A missing key means UpdateStartupSession has never run on this machine, so 0
                // stands for no session.
                if( InteliSpec == null )
                {
                    return 0;
                }
                // The cast assumes the value is a DWORD; a value of any other type in the registry
                // would throw here.
                return (int)InteliSpec.GetValue( "SessionID", 0 );
            }
        }
    }
}
