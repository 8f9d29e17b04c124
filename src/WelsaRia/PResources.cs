/*
 * Loads string tables for a culture from a separate resource assembly. The assembly path and the
 * log are each set once through static setters. If no path was set, a warning is logged and a
 * default file name is used instead. Each NonFileLockingStringResourceAccessor makes its own
 * AppDomain, runs a serializable helper inside it that copies the "Strings" resource set into a
 * dictionary, and reads that dictionary back through the domain's data slot. Later lookups only
 * read the copy, and disposing the accessor unloads the domain. If loading fails, the error is
 * reported and an empty dictionary is used, so every lookup returns null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Resources;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Logging;
using Selmerix.Localization;


namespace WelsaRia
{
    /// <summary>
    /// This class is used to access Intellispec resources from Spec_Server or LogServer.
    /// </summary>
    public static class PResources
    {
        /// <summary>
        /// Holds the static settings (path, log) and the loading helpers shared by all accessors.
        /// </summary>
        public class Accessor
        {
            /// <summary>
            /// Used when no path was set; it is a bare file name, not a full path.
            /// </summary>
            private static readonly string DefaultResourceAssemblyName = "IntellispecResources.exe";

            /// <summary>
            /// Set the path to the resource assembly file.
            /// Must be set before the first call to LoadResourceSet.
            /// </summary>
            public static void setResourceAssemblyPath(string path)
            {
                // Set-once rule: a null path throws, and so does a second call, even with the same
                // value.
                if (path == null)
                    throw new ArgumentNullException();
                if (ResourceAssemblyPath != null)
                    throw new InvalidOperationException("ResourceAssemblyPath is already set.");
                ResourceAssemblyPath = path;
            }
            public static string ResourceAssemblyPath { get; private set; }

            /// <summary>
            /// Strips folder and extension from the configured path; for "C:\\x\\Res.exe" it yields
            /// "Res".
            /// </summary>
            public static string ResourceAssemblyName
            {
                get{
                    return Path.GetFileNameWithoutExtension(ResourceAssemblyPath);
                }
            }

            /// <summary>
            /// A new array is built on each read, so callers may change their copy without
            /// affecting others.
            /// </summary>
            public static string[] RequiredStringCultures
            {
                get
                {
                    return new string[] { "en", "en-US", "de", "de-DE", "fr", "fr-FR", "ru", "ru-RU" };
                }
            }

            /// <summary>
            /// Set once for all classes that use Intellispec resources.
            /// </summary>
            public static void setLog(Logging.Log log)
            {
                // Same set-once rule as the assembly path: null throws, and a second call throws.
                if (log == null)
                    throw new ArgumentNullException();
                if (Log != null)
                    throw new InvalidOperationException("Log is already set.");

                Log = log;
            }
            private static Logging.Log Log { get; set; }

            /// <summary>
            /// Returns the configured path, or the default name after logging a two-entry warning;
            /// the warning is written again on every call while no path is set.
            /// </summary>
            private static string getResourceAssemblyPath()
            {
                string rc;
                if (ResourceAssemblyPath == null)
                {
                    List<Logging.Log.LogEntry> msgs = new List<Logging.Log.LogEntry>();
                    // The entry at level 0 is the heading, and the entry at level 1 below it names
                    // the fallback file.
                    msgs.Add(new Logging.Log.LogEntry(Logging.Log.LogType.Warning, 0, Msg.L("@Resource Assembly Path is not set, falling back to default path:")));
                    msgs.Add(new Logging.Log.LogEntry(Logging.Log.LogType.Warning, 1, Msg.L("@{0}", Arg.Env(DefaultResourceAssemblyName))));
                    Logging.Log.writeIntWrn(Log, msgs);

                    rc = DefaultResourceAssemblyName;
                }
                else
                {
                    rc = ResourceAssemblyPath;
                }
                return rc;
            }
                        
            /// <summary>
            /// Loads for reflection only, so the resources can be inspected but no code from the
            /// assembly runs.
            /// </summary>
            public static Assembly LoadResourceAssembly()
            {
                return Assembly.ReflectionOnlyLoadFrom(getResourceAssemblyPath());
            }

            /// <summary>
            /// Each call creates a new accessor with its own AppDomain; the caller owns it and must
            /// dispose it to unload that domain.
            /// </summary>
            public static NonFileLockingStringResourceAccessor GetStringResourceSet(CultureInfo culture)
            {
                return new NonFileLockingStringResourceAccessor(culture);
            }

            /// <summary>
            /// Speaks for itself.
            /// </summary>
            [Serializable]
            private class CrossDomainStringSetAccessor
            {
                /// <summary>
                /// These fields are the only state taken across the domain boundary, because the
                /// instance is serialized into the target domain by DoCallBack.
                /// </summary>
                private string m_assemblyFullName;
                private string m_resourceName;
                private string m_accessPropertyName;
                private CultureInfo m_culture;

                // Constructor, won't get into AppDomain
                private CrossDomainStringSetAccessor(string assemblyFullName, string accessPropertyName, string resourceName, 
                    CultureInfo culture)
                {
                    // The constructor is private; instances are only created by GetResourceSet.
                    m_accessPropertyName = accessPropertyName;
                    m_assemblyFullName = assemblyFullName;
                    m_resourceName = resourceName;
                    m_culture = culture;
                }

                // Will be called from within AppDomain
                private void DomainCallback()
                {
                    // Load the assembly to read it's resources
                    Assembly assembly = Assembly.ReflectionOnlyLoadFrom(m_assemblyFullName);
                    
                    // Create resourcemanager
                    ResourceManager resManager = new ResourceManager(m_resourceName, assembly);
                    // The copy is a plain Dictionary, so it can be marshaled back to the caller by
                    // value, while a ResourceSet tied to the loaded file cannot.
                    Dictionary<string, string> dict = new Dictionary<string,string>();

                    // Load resourceset
                    using (ResourceSet set = resManager.GetResourceSet(m_culture, createIfNotExists: true, tryParents: true))
                    {
                        // With tryParents the set falls back along parent cultures, e.g. "de-DE"
                        // then "de" then the neutral resources; the casts assume every key and
                        // value is a string.
                        foreach (DictionaryEntry value in set)
                        {
                            // Keys in one resource set are distinct, so Add does not hit
                            // duplicates here.
                            dict.Add((string)value.Key, (string)value.Value);
                        }
                    }

                    // Make value available in calling appdomain by putting it in the curren AppDomain
                    // Putting this into a public variable or accessing this property 
                    // directly won't work, because appdomains are seperated
                    AppDomain.CurrentDomain.SetData(m_accessPropertyName, dict);

                    // Release the resources
                    resManager.ReleaseAllResources();
                }

                // Called from calling appdomain, will return the resourceset's qualification
                public static Dictionary<string, string> GetResourceSet(AppDomain appDomain, string exectutableFullPath, 
                    string sResourceName, CultureInfo culture)
                {
                    // Create new helper instance and call DomainCallback via CrossDomainStringSetAccessor
                    CrossDomainStringSetAccessor helper = new CrossDomainStringSetAccessor(exectutableFullPath, "MyData", sResourceName, culture);
                    // The empty dictionary is replaced by the result of GetData below.
                    Dictionary<string, string> rs = new Dictionary<string, string>();
                    // DomainCallback runs inside appDomain and stores its result under the fixed
                    // key "MyData", so a later call on the same domain overwrites it.
                    appDomain.DoCallBack(new CrossAppDomainDelegate(helper.DomainCallback));
                    // Now we can read the RS instance out of the other app domain, the one that is not locked.
                    rs = (Dictionary<string, string>)appDomain.GetData("MyData");

                    // The returned dictionary is the copy made in the calling domain when GetData
                    // marshals the data back.
                    return rs;
                }
            }

            #region NonFileLockingResourceSet

            /// <summary>
            /// This class instantiate an ResourceSet over CrossDomainResourceSetAccessor
            /// in it's own private appdomain.
            /// </summary>
            public class NonFileLockingStringResourceAccessor : IDisposable, System.Collections.IEnumerable
            {
                /// <summary>
                /// Created in the constructor and set to null once unloaded by Dispose(true).
                /// </summary>
                private AppDomain m_appDomain = null;
                /// <summary>
                /// Filled once by the constructor; all later lookups and enumeration read only this
                /// dictionary.
                /// </summary>
                private Dictionary<string, string> m_dict;

                /// <summary>
                /// Returns null for a missing key, so callers tell an untranslated string from an
                /// empty one by null.
                /// </summary>
                public string GetString(string key)
                {
                    if (m_dict.ContainsKey(key))
                        return m_dict[key];
                    return null;
                }


                // Constructor, will make new appdomain, fill RS and unload appdomain
                public NonFileLockingStringResourceAccessor(CultureInfo culture)
                {
                    // Create new private appdomain
                    System.Security.Policy.Evidence evidence = AppDomain.CurrentDomain.Evidence;
                    // The private domain gets the same evidence and set-up (application base) as the
                    // current one, so it loads this assembly from the same folder.
                    m_appDomain = AppDomain.CreateDomain("MyDomain", evidence, AppDomain.CurrentDomain.SetupInformation);

                    // Read resourceset via CrossDomainResourceSetAccessor
                    GetStringResourceSet(culture);
                }

                /// <summary>
                /// Builds the dictionary in two stages. The first loads the assembly in this domain
                /// to learn its CodeBase. The second reads the strings in the private domain. Each
                /// stage falls back to an empty dictionary on failure.
                /// </summary>
                private Dictionary<string, string> GetStringResourceSet(CultureInfo culture)
                {
                    // Base name of the resource set looked up in the assembly.
                    string sResourceName = "Strings";
                    Assembly assembly = null;
                    try
                    {
                        // In the designer no assembly is loaded, so the dictionary stays empty and
                        // strings show untranslated.
                        if (CompilerSettings.IsDesignTime())
                        {
                            assembly = null;
                            System.Diagnostics.Trace.WriteLine("Design time: GetStringResourceSet returns empty dictionary (strings are not translated).");
                        }
                        else
                        {
                            // Read path from current assembly
                            assembly = Assembly.ReflectionOnlyLoadFrom(getResourceAssemblyPath());
                        }
                    }
                    catch (Exception ex)
                    {
                        // With no log set, the failure is shown in a message box, except in the
                        // designer.
                        if (Log == null)
                        {
                            System.Text.StringBuilder b = new System.Text.StringBuilder();
                            b.AppendFormat("Failed to load resource assembly with name '{0}.'", DefaultResourceAssemblyName);
                            b.AppendLine().AppendLine(ExceptionsTracker.getFullInfo(ex));
                            b.AppendLine().AppendLine(String.Format("Executing location is '{0}'.", Assembly.GetExecutingAssembly().Location));
                            if (!CompilerSettings.IsDesignTime())
                                MessageBox.Show(b.ToString());
                        }

                        // The exception itself is recorded through Log.writeException below.
                        Log.LogEntryList entries = new Log.LogEntryList(Log.LogType.Exception);
                        entries.add(0, Msg.L("@Failed to load resource assembly with name '{0}.'", DefaultResourceAssemblyName));
                        Log.writeException(Log, ex);

                        // A null assembly sends the next stage straight to the empty dictionary.
                        assembly = null;
                    }

                    // Each path below assigns rs: the strings read in the private domain, or an
                    // empty dictionary if there is no assembly or the read fails.
                    Dictionary<string, string> rs;
                    try
                    {
                        // GetResourceSet via CrossDomainResourceSetAccessor executed in seperated AppDomain
                        if (assembly != null)
	                    {
                            // CodeBase is the location the private domain loads the assembly from
                            // again.
                            rs = CrossDomainStringSetAccessor.GetResourceSet(m_appDomain, assembly.CodeBase, sResourceName, culture);
                        }
                        else
	                    {
                            // No assembly: every GetString call returns null.
                            rs = new Dictionary<string, string>();
	                    }
                    }
                    catch (Exception ex)
                    {
                        // Same reporting as above: a message box only when no log is set and not
                        // in the designer.
                        if (Log == null)
                        {
                            System.Text.StringBuilder b = new System.Text.StringBuilder();
                            b.AppendFormat("Failed to get resource set '{0}' for culture '{1}' in assembly at '{2}'", sResourceName, culture.EnglishName, assembly.CodeBase);
                            b.AppendLine().AppendLine(ExceptionsTracker.getFullInfo(ex));
                            b.AppendLine().AppendLine(String.Format("Executing location is '{0}'.",Assembly.GetExecutingAssembly().Location));
                            if (!CompilerSettings.IsDesignTime())
                                MessageBox.Show(b.ToString());
                        }

                        // The message names the resource set, culture and assembly location.
                        Log.LogEntryList entries = new Log.LogEntryList(Log.LogType.Exception);
                        entries.add(0, Msg.L("@Failed to get resource set '{0}' for culture '{1}' in assembly at '{2}'", (Name)sResourceName, (Name)culture.EnglishName, (Name)assembly.CodeBase));
                        // The exception is recorded through Log.writeException.
                        Log.writeException(Log, ex);

                        // Fallback: no translation
                        rs = new Dictionary<string, string>();
                    }

                    // Stored before returning, so the constructor's call fills the instance even
                    // though it ignores the return value.
                    m_dict = rs;

                    return rs;
                }

                #region IDisposable Members
                bool disposed = false;

                /// <summary>
                /// The domain is unloaded only on an explicit Dispose; finalization only marks the
                /// instance disposed.
                /// </summary>
                protected virtual void Dispose(bool disposing)
                {
                    if (!this.disposed)
                    {
                        if (disposing)
                        {
                            // dispose of managed resources
                            if (m_appDomain != null)
                            {
                                // This unlocks the dll
                                AppDomain.Unload(m_appDomain);
                                // Cleared so a later Dispose call cannot unload the same domain
                                // twice.
                                m_appDomain = null;
                            }
                        }

                        this.disposed = true;
                    }
                }

                /// <summary>
                /// Cleanup any resources being used by this instance.
                /// </summary>
                public void Dispose()
                {
                    Dispose(true);
                    // Dispose already released the domain, so finalization is skipped.
                    GC.SuppressFinalize(this); // tells .Net not to call the destructor when it GC's
                }

                ~NonFileLockingStringResourceAccessor()
                {
                    Dispose(false);
                }
                #endregion

                #region IEnumerable Members

                /// <summary>
                /// Yields DictionaryEntry items over the copied strings.
                /// </summary>
                public System.Collections.IDictionaryEnumerator GetEnumerator()
                {
                    return ((System.Collections.IDictionary)this.m_dict).GetEnumerator();
                }

                #endregion

                #region IEnumerable Members

                /// <summary>
                /// The non-generic IEnumerable member returns the same enumerator as the public
                /// method.
                /// </summary>
                System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
                {
                    return ((System.Collections.IDictionary)this.m_dict).GetEnumerator();
                }

                #endregion

            }
            #endregion
        }
    }
}
