/*
 * Keeps the display language and the report language as two process-wide settings, guarded by one
 * shared lock. Assigning either one stores a new copy, switches the matching language in the
 * resource strings, logs the change and asks LanguageState to notify its listeners. SuspendNotify
 * and ResumeNotify bracket a batch of changes so that listeners hear of it once, at the end.
 * SaveLastLanguages and RestoreLastLanguages write the two language codes to a settings file in a
 * given directory and read them back, with en-US as the fallback.
 */
using System;
using Selmerix.Localization;
using System.Collections.Generic;
using System.Globalization;
using Misc.Intellispec;

namespace Misc.Intellispec
{
    //-----------------------------------------------------------------------
    /// <summary>
    /// Current language settings
    /// Way to handle delegates:
    /// http://msdn.microsoft.com/en-us/library/aa970206.aspx
    /// 19.11.2012 Observer pattern for notifying state changes
    /// 
    /// Adapted for state notifiers and weak references.
    /// </summary>
    //-----------------------------------------------------------------------
    public static class CurrentLanguageSettings
    {
        /// <summary>
        /// Nesting depth of SuspendNotify calls; notifications are held back while it is above
        /// zero.
        /// </summary>
        private static int s_suspendCtr = 0;
        /// <summary>
        /// Both the report and the display language start as en-US until they are assigned or
        /// restored.
        /// </summary>
        private static LanguageSettings m_reportLanguageSettings = new LanguageSettings() { _LanguageCode = "en-US" };
        private static LanguageSettings m_languageSettings = new LanguageSettings() { _LanguageCode = "en-US" };
        private static readonly object s_lockObj = new object();

        /// <summary>
        /// Calls can nest: two SuspendNotify calls need two ResumeNotify calls before listeners
        /// hear anything.
        /// </summary>
        public static void SuspendNotify()
        {
            lock (_Lock)
            {
                s_suspendCtr++;
            }
        }

        public static void ResumeNotify()
        {
            lock (_Lock)
            {
                s_suspendCtr--;
                // Fires once when the outermost suspension ends, whether or not a language
                // actually changed in between; each call must match an earlier SuspendNotify.
                if (s_suspendCtr == 0)
                {
                    LanguageState.Instance().TriggerNotifyAll();
                }
            }
        }

        private static  void NotifyAll()
        {
            // The setters call this after releasing the lock, so the counter is read without it; a
            // change made while suspended reaches listeners only through the final ResumeNotify.
            if (s_suspendCtr > 0) { return; }
            LanguageState.Instance().TriggerNotifyAll();
        }
        
        //-----------------------------------------------------------------------
        /// <summary>
        /// Intellispec status code language
        /// </summary>
        //-----------------------------------------------------------------------
        public static LanguageSettings _ReportLanguageSettings
        {
            get{ return m_reportLanguageSettings; }
            set
            {
                bool bChanged = false;
                lock (_Lock)
                {
                    if (value == null)
                    {
                        throw new ArgumentNullException("Assigned property must not be null");
                    }
                    // An equal value does nothing: no copy, no resource switch, no log entry and
                    // no notification.
                    bChanged = _ReportLanguageSettings != value;
                    if (bChanged)
                    {
                        // Stores a new instance built from value rather than the caller's object.
                        m_reportLanguageSettings = new LanguageSettings(value);
                    }
                }
                // These side effects run outside the lock and read the property again, so they use
                // whatever value is stored at that moment.
                if (bChanged)
                {
                    // The report language becomes the alternate language, while the display
                    // language setter below calls SetLanguage instead.
                    ResStr.TheInstance.SetAltLanguage(_ReportLanguageSettings._Culture);
                    Logging.Log.writeDiagnostic(Msg.L("@Report language changed to '{0}'", _ReportLanguageSettings));
                    NotifyAll();
                }
            }
        }

        //-----------------------------------------------------------------------
        /// <summary>
        /// Default language
        /// </summary>
        //-----------------------------------------------------------------------
        public static LanguageSettings _LanguageSettings
        {
            get{ return m_languageSettings; }
            set
            {
                bool bChanged = false;
                lock (_Lock)
                {
                    if (value == null)
                    {
                        throw new ArgumentNullException("Assigned property must not be null");
                    }
                    bChanged = _LanguageSettings != value;
                    if (bChanged)
                    {
                        m_languageSettings = new LanguageSettings(value);
                    }
                }
                if (bChanged)
                {
                    ResStr.TheInstance.SetLanguage(_LanguageSettings._Culture);
                    Logging.Log.writeDiagnostic(Msg.L("@Language changed to '{0}'", _LanguageSettings));
                    NotifyAll();
                }
            }
        }
        
        public static void SaveLastLanguages(string sLastSettingsDir)
        {
            var dict = new Dictionary<string, object>();
            dict.Add("DisplayLanguage", _LanguageSettings._LanguageCode);
            dict.Add("ReportLanguage", _ReportLanguageSettings._LanguageCode);
            // Writes both codes under the keys DisplayLanguage and ReportLanguage, the same keys
            // RestoreLastLanguages looks up.
            Misc.File.Settings.WriteValues(System.IO.Path.Combine(sLastSettingsDir, "last-language.last-setting"), dict);
        }

        public static void RestoreLastLanguages(string sLastSettingsDir)
        {
            var sLastLanguageFile = System.IO.Path.Combine(sLastSettingsDir, "last-language.last-setting");
            // In case the settings file has not been stored yet, use default values
            var dict = new Dictionary<string, object>();
            // Prefilling both keys with en-US means the lookups below find a key even when the
            // file has not been written yet.
            dict.Add("DisplayLanguage", "en-US");
            dict.Add("ReportLanguage", "en-US");
            Misc.File.Settings.ReadValuesOrDefault(sLastLanguageFile, dict);

            // A value that is not a string becomes null here and is skipped, which leaves the
            // current display language in place.
            var sDisplayLanguageCode = dict["DisplayLanguage"] as string;
            if (null != sDisplayLanguageCode)
            {
                try
                {
                    // This might throws an exception, on purpose we try to ensure, that the 
                    // language cached in the settings file actually setable at this point of time
                    CultureInfo.GetCultureInfo(sDisplayLanguageCode);
                    // ok - store it
                    _LanguageSettings = new LanguageSettings() { _LanguageCode = sDisplayLanguageCode };
                }
                catch(Exception e)
                {
                    // When the handler does not ask for a rethrow, an unknown culture name leaves
                    // the display language unchanged and restoring goes on with the report
                    // language.
                    if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
                }
            }
            var sReportLanguageCode = dict["ReportLanguage"] as string;
            if (null != (sReportLanguageCode))
            {
                try
                {
                    // This might throws an exception, on purpose we try to ensure, that the 
                    // language cached in the settings file actually setable at this point of time
                    CultureInfo.GetCultureInfo(sReportLanguageCode);
                    // ok - store it
                    _ReportLanguageSettings = new LanguageSettings() { _LanguageCode = sReportLanguageCode };
                }
                catch (Exception e)
                {
                    if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
                }
            }
        }

        /// <summary>
        /// Public so that other code can hold the same lock that the setters and the suspend
        /// counter use.
        /// </summary>
        public static object _Lock
        {
            get { return s_lockObj; }
        }

    } // CurrentLanguageSettings
} // Misc.Intellispec
