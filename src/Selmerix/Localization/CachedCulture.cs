/*
 * Lists the cultures the string tables can be shown in and keeps them as shared objects.
 * Cultures.Cache.get builds each CultureInfo once per name under a lock. CachedCulture wraps one
 * CultureInfo; it compares with a CultureInfo by name and with another CachedCulture only by
 * identity. Cultures.find returns US English plus every subfolder of the resource assembly's
 * folder that holds the satellite resource file. It keeps that array per folder, so callers that
 * ask again get the same instances and the identity comparison still holds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Selmerix.Localization
{
    /// <summary>
    /// A culture the string tables can be shown in.
    /// </summary>
    public class CachedCulture
    {
        /// <summary>
        /// Set once from the cache, so every CachedCulture of one name shares one CultureInfo.
        /// </summary>
        public CultureInfo Info { get; private set; }

        public CachedCulture(string name)
        {
            // An unknown name makes CultureInfo.GetCultureInfo throw CultureNotFoundException, and
            // the cache gets no entry for it.
            Info = Cultures.Cache.get(name);
        }

        /// <summary>
        /// Null on both sides is equal. A null on one side, or a CachedCulture whose Info is null,
        /// is unequal, so a CachedCulture without Info against a null CultureInfo gives false.
        /// Otherwise names are compared exactly: de-DE equals de-DE but not de.
        /// </summary>
        public static bool operator ==(CachedCulture lhs, CultureInfo rhs)
        {
            if (ReferenceEquals(lhs, null) || lhs.Info == null || rhs == null) return ReferenceEquals(lhs, null) && rhs == null;
            return lhs.Info.Name == rhs.Name;
        }
        public static bool operator !=(CachedCulture lhs, CultureInfo rhs) { return !(lhs == rhs); }

        /// <summary>
        /// Identity only: two CachedCultures for the same name are unequal unless they are one
        /// object, which is why find hands out cached instances.
        /// </summary>
        public override bool Equals(object obj) { return ReferenceEquals(this, obj); }
        /// <summary>
        /// Matches the identity-based Equals.
        /// </summary>
        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString()
        {
            // Shows the culture's name in its own language, for example Deutsch (Deutschland) for
            // de-DE.
            return Info.NativeName;
        }
    }

    public static class Cultures
    {
        public static class Cache
        {
            /// <summary>
            /// Shared by all threads; get locks the dictionary itself.
            /// </summary>
            private static readonly Dictionary<string, CultureInfo> s_byName = new Dictionary<string, CultureInfo>();

            /// <summary>
            /// Looks up the name and, if it is missing, creates and adds the culture under one
            /// lock, so concurrent first calls for a name still create a single entry. Keys compare
            /// case-sensitively, so de-DE and de-de are cached separately.
            /// </summary>
            public static CultureInfo get(string name)
            {
                lock (s_byName)
                {
                    CultureInfo ci;
                    if (!s_byName.TryGetValue(name, out ci))
                    {
                        ci = CultureInfo.GetCultureInfo(name);
                        s_byName.Add(name, ci);
                    }
                    return ci;
                }
            }
        }

        /// <summary>
        /// The last result and the folder it came from. find returns this result for as long as the
        /// folder stays the same.
        /// </summary>
        private static CachedCulture[] s_found;
        private static string s_foundIn;

        /// <summary>
        /// US English and each culture folder beside the resource assembly that holds its
        /// satellite resources (de\IntellispecResources.resources.dll …). error is true when the
        /// folders could not be read.
        /// </summary>
        public static CachedCulture[] find(global::Logging.Log log, out bool error)
        {
            error = false;
            // With no assembly path known, falls back to the file name alone, which GetFullPath
            // resolves against the current directory.
            string path = WelsaRia.PResources.Accessor.ResourceAssemblyPath ?? "IntellispecResources.exe";
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            // The same instances each time, so a culture found twice compares equal.
            if (s_found != null && s_foundIn == dir) return s_found;

            // en-US comes first and is always present, even when no folder can be read.
            var found = new List<CachedCulture>();
            found.Add(new CachedCulture("en-US"));
            try
            {
                // The satellite name derives from the resource assembly's name: a path ending in
                // App.exe looks for App.resources.dll in each subfolder.
                string satellite = Path.GetFileNameWithoutExtension(path) + ".resources.dll";
                // Directory.GetDirectories can throw, for example when the folder is gone. The
                // outer catch then logs, sets error and keeps whatever was found so far.
                foreach (string sub in Directory.GetDirectories(dir))
                {
                    // Folders without the satellite file are not offered as languages.
                    if (!File.Exists(Path.Combine(sub, satellite))) continue;
                    try
                    {
                        // A language folder ("de") stands for its specific culture (de-DE).
                        string name = CultureInfo.CreateSpecificCulture(Path.GetFileName(sub)).Name;
                        // de and de-DE folders both yield de-DE, which is added only once. A
                        // folder name that is no culture throws CultureNotFoundException, and the
                        // catch below skips it.
                        if (!found.Exists(c => c.Info.Name == name)) found.Add(new CachedCulture(name));
                    }
                    catch (CultureNotFoundException)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                global::Logging.Log.writeException(log, ex);
                // Tells the caller the list may be incomplete; only US English is sure to be in
                // it.
                error = true;
            }
            // Stored even after an error, so a later call for the same folder returns this partial
            // list without reading the folders again.
            s_found = found.ToArray();
            s_foundIn = dir;
            return s_found;
        }
    }
}
