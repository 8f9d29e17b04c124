using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Reflection;
namespace Misc.Registry {
    public static class Application {
        /// <summary>
        /// Selmerix's main application registry
        /// </summary>
        public const string RootSelmerixKey = @"SOFTWARE\Selmerix Technology Inc.";
        /// <summary>
        /// Intellispec's main application registry
        /// </summary>
        public const string RootIntellispecKey = RootSelmerixKey + @"\Intellispec";
        /// <summary>
        /// Needed to find other subkeys
        /// </summary>
        public const string SoftwareKeyName = "SOFTWARE";
        /// <summary>
        /// Global setting needed to find other subkeys
        /// </summary>
        public const string SelmerixKey = "Selmerix Technology Inc.";
        /// <summary>
        /// Global setting needed to find other subkeys
        /// </summary>
        public const string IntellspecKey = "Intellispec";
        /// <summary>
        /// The old RootIntellispecKey, which is now deprecated
        /// </summary>
        public const string RootObsoleteIntellispecKey = RootSelmerixKey + @"\Intellispec Series V";
        /// <summary>
        /// The old IntellispecKey, which is now deprecated
        /// </summary>
        public const string ObsoleteIntellispecKey = "Intellispec Series V";
        /// <summary>
        /// This environment variable is also deprecated
        /// </summary>
        public const string ObsoleteEnvironmentIntellispecKey = "Intellispec SeriesV";
        /// <summary>
        /// Parses the version string into major and minor parts.
        /// </summary>
        /// <param name="version">Usually Project.Version.</param>
        private static void parseProgramVersion(string version, out long verMajor, out long verMinor) {
            char[] sep = {'.'};
            string[] vers = version.Split(sep);
            if (vers.Length < 2 || vers.Length > 4) {
                throw new System.FormatException("Format must be two to four integer numbers separated by a period.");
            }
            // A non-numeric major or minor part is rethrown with the same format message, keeping
            // the parse error as the inner exception.
            try {
                verMajor = long.Parse(vers[0]);
                verMinor = long.Parse(vers[1]);
            } catch (System.FormatException fEx) {
                throw new System.FormatException("Format must be two to four integer numbers separated by a period.", fEx);
            }
        }
    
        /// <summary>
        /// Throws IndexOutOfRangeException when the assembly carries no GuidAttribute, because the
        /// first attribute is taken without a length check.
        /// </summary>
        public static System.Guid getProgramGUID(Assembly assy) {
            // get guid:
            Type gidType = Type.GetType("System.Runtime.InteropServices.GuidAttribute", true);
            object[] gidAttributes = assy.GetCustomAttributes(gidType, false);
            System.Runtime.InteropServices.GuidAttribute gidAttr = (System.Runtime.InteropServices.GuidAttribute)gidAttributes[0];
            return new System.Guid(gidAttr.Value);
        }
        public static string getProgramTitle(Assembly assy) {
            return assy.GetName().Name;
        }
        /// <summary>
        /// Returns the first AssemblyCompanyAttribute; an assembly without one throws
        /// IndexOutOfRangeException rather than returning the empty default.
        /// </summary>
        public static string getProgramCompanyName(Assembly assy) {
            if(null == assy) {
                throw new System.ArgumentNullException();
            }
            string retVal   = "";
            Type compType   = Type.GetType("System.Reflection.AssemblyCompanyAttribute", true);
            object[] comps  = assy.GetCustomAttributes(compType, false);
            System.Reflection.AssemblyCompanyAttribute comp = (System.Reflection.AssemblyCompanyAttribute)comps[0];
            retVal      = comp.Company;
            return retVal;
        }
        public static void getProgramVersion(Assembly assy, out long verMajor, out long verMinor) {
            verMajor = assy.GetName().Version.Major;
            verMinor = assy.GetName().Version.Minor;
        }

        /// <summary>
        /// Creates a registry key tree that represents a path of subkeys.
        /// </summary>
        /// <param name="rkRoot">The Key to start from.  If null, will throw ArgumentNullException.</param>
        /// <param name="subkeys">An string array containing the names of the subkeys, in the order that the tree will be created.</param>
        /// <returns>The last or lowest key in the tree.</returns>
        public static RegistryKey createSubKeyTree(RegistryKey rkRoot, params string[] subkeys){
            // An empty path returns the root itself, even when the root is null, so the null check
            // below only applies to non-empty paths.
            int cnt = subkeys.Length;
            if(cnt == 0) {
                return rkRoot;
            }
            if(rkRoot == null) {
                throw new ArgumentNullException("Root key must be supplied.");
            }

            // Keys are kept in an array so that every intermediate key opened along the path can
            // be closed afterwards.
            RegistryKey [] keys = new RegistryKey[cnt];
            for(int i = 0; i < cnt; i++) {
                keys[i] = null;
            }
            try {
                keys[0] = rkRoot.CreateSubKey(subkeys[0]);
                for(int p = 0; p < cnt-1; p++) {
                    keys[p+1] = keys[p].CreateSubKey(subkeys[p+1]);
                }
            }finally{
                // Closes every key except the last, which is returned open and must be closed by
                // the caller. If creation fails partway, the keys already opened are still closed,
                // but only up to the second to last; the last is closed only when it was never
                // created.
                for(int p = 0; p < cnt-1; p++) {
                    if(keys[p] != null) {
                        keys[p].Close();
                    }
                }
            }

            return keys[cnt-1];
        }
        /// <summary>
        /// Gets the registry path for the supplied program name and version.
        /// </summary>
        /// <param name="programName">Something like BonView.</param>
        /// <param name="verMaj">Major version is required.</param>
        /// <param name="verMin">Minor version is ignored if major version is less than zero.</param>
        /// <returns>The generated registry path.</returns>
        public static string[] GetSubKeyPath(string programName, long verMaj, long verMin){
            Assembly assy       = Assembly.GetEntryAssembly();
            if(assy == null){
                throw new InvalidOperationException("Entry assembly is undefined. This may be caused by calling this from the designer. To prevent this error, separate design-time and run-time initialization.");
            }

            string manCompany   = getProgramCompanyName(assy);
            if ("" == manCompany) {
                throw new System.FormatException("Company name must be non-empty.");
            }

            // Example: verMaj 2 and verMin 4 give the segment "2.4".
            string progVer = verMaj.ToString() + "." + verMin; // ver 2.4
            System.Collections.Generic.List<string> keys = new System.Collections.Generic.List<string>(5);
            // A negative major version selects the unversioned path, which omits the version
            // segment and ignores the minor number.
            if (verMaj >= 0) {
                // Example: { "Software", company, "Intellispec", "BonView", "2.4" }.
                keys.AddRange(new string[] { "Software",
                                            manCompany,
                                            Application.IntellspecKey,
                                            programName,
                                            progVer});
            }else {
                keys.AddRange(new string[] { "Software",
                                            manCompany,
                                            Application.IntellspecKey,
                                            programName});
            }

            return keys.ToArray();
        }
        /// <summary>
        /// Gets the registry path for the program that is currently executing.
        /// </summary>
        /// <returns>The generated registry path.</returns>
        public static string[] GetSubKeyPathForProgram(long verMaj, long verMin) {
            Assembly assy       = Assembly.GetEntryAssembly();
            if(assy == null){
                throw new InvalidOperationException("Entry assembly is undefined. This may be caused by calling this from the designer. To prevent this error, separate design-time and run-time initialization.");
            }

            string manCompany   = getProgramCompanyName(assy);
            if ("" == manCompany) {
                throw new System.FormatException("Company name must be non-empty.");
            }
        
            string prog = getProgramTitle(assy);
            if ("" == prog) {
                throw new System.FormatException("Program name must be non-empty.");
            }

            string progVer = verMaj.ToString() + "." + verMin; // ver 2.4
            System.Collections.Generic.List<string> keys = new System.Collections.Generic.List<string>(5);
            if (verMaj >= 0) {
                keys.AddRange(new string[] { "Software",
                                            manCompany,
                                            Application.IntellspecKey,
                                            prog,
                                            progVer});
            }else {
                keys.AddRange(new string[] { "Software",
                                            manCompany,
                                            Application.IntellspecKey,
                                            prog});
            }

            return keys.ToArray();
        }
        /// <summary>
        /// Gets the unversioned registry path for the program that is currently executing.
        /// </summary>
        /// <returns>The generated registry path.</returns>
        public static string[] GetSubKeyPathForProgram() {
            // -1 is the marker that drops the version segment from the path.
            return GetSubKeyPathForProgram(-1, 0);
        }
        /// <summary>
        /// For the given version, move the subkey's values to the parent program key.
        /// </summary>
        /// <param name="rkRoot"></param>
        /// <param name="verMaj"></param>
        /// <param name="verMin"></param>
        /// <param name="subKeyName"></param>
        /// <returns></returns>
        public static bool MoveSubKeyToUnversionedParent(RegistryKey rkRoot, int verMaj, int verMin, string subKeyName){
            // Any failure goes to the default exception handler, which decides whether to rethrow;
            // otherwise the method reports false.
            try {
                // No versioned location exists for a negative major version, so there is nothing
                // to move.
                if(verMaj < 0){
                    return false;
                }
                string[] projversionpath = GetSubKeyPathForProgram(verMaj, verMin);
                System.Collections.Generic.List<string> lstpath = new System.Collections.Generic.List<string>(projversionpath);
                lstpath.Add(subKeyName);
                string[] subkeypath = lstpath.ToArray();
                string[] projpath = GetSubKeyPathForProgram();
                // Example: Software\Company\Intellispec\Prog\2.4\subKeyName is merged into
                // Software\Company\Intellispec\Prog\subKeyName.
                string strpath = String.Join(@"\", subkeypath);
                string strdest = String.Join(@"\", projpath);
                using(RegistryKey destprojkey = rkRoot.CreateSubKey(strdest))
                {
                    using(RegistryKey subkey = rkRoot.OpenSubKey(strpath)) {
                        // The unversioned program key is created if it does not exist yet, so
                        // the values are copied before the versioned subkey is deleted below.
                        if(subkey != null && destprojkey != null) {
                            string[] subkeynames =  subkey.GetValueNames();
                            object[] subvalues = new object[subkeynames.Length];
                            RegistryValueKind[] subkeyvaluekinds = new RegistryValueKind[subkeynames.Length];
                            for(int i = 0; i < subkeynames.Length; ++i) {
                                String sn = subkeynames[i];
                                // Values are read without expanding environment names so
                                // expandable strings are copied as stored, together with their
                                // kinds.
                                subvalues[i] = subkey.GetValue(sn, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
                                subkeyvaluekinds[i] = subkey.GetValueKind(sn);
                            }
                            //only create the new subkey if we need to copy values
                            if(subkeynames.Length > 0){
                                using (RegistryKey targetsubkey = destprojkey.CreateSubKey(subKeyName)) {
                                    if(targetsubkey != null) {
                                        //copy values from old into new, but don't overwrite existing values
                                        for(int i = 0; i < subkeynames.Length; ++i){
                                            object targetvalue = targetsubkey.GetValue(subkeynames[i], null);
                                            // Values already present under the unversioned key
                                            // win; only names missing there are filled from the
                                            // versioned copy.
                                            if(targetvalue == null){
                                                targetsubkey.SetValue(subkeynames[i], subvalues[i], subkeyvaluekinds[i]);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                string strprojver = String.Join(@"\", projversionpath);
                bool versubkeysempty = false;
                using (RegistryKey versubkeys = rkRoot.OpenSubKey(strprojver, true)) {
                    if(versubkeys != null) {
                        // The subkey is matched case-insensitively, as registry names are, before
                        // deleting it so a missing subkey causes no exception.
                        List<String> verkeysubkeynames = new List<String>(versubkeys.GetSubKeyNames());
                        if (verkeysubkeynames.Exists(
                            (string name_) => {
                                return string.Equals(name_, subKeyName, StringComparison.InvariantCultureIgnoreCase);
                            }
                        )) {
                            versubkeys.DeleteSubKeyTree(subKeyName);
                        }
                        // Emptiness counts only subkeys; values stored directly on the version key
                        // do not keep it alive.
                        versubkeysempty = (versubkeys.SubKeyCount == 0);
                    }
                }
                //Clean the versioned keys
                //if there are no subkeys remaining in the versioned subkey, then delete the versioned parent key too
                if(versubkeysempty && projversionpath.Length > 1) {
                    // The parent path is the program key, e.g. Software\Company\Intellispec\Prog,
                    // and the key to delete is "2.4".
                    string loweroveridepath = String.Join(@"\", projversionpath, 0, projversionpath.Length - 1);
                    string loweroveridesubkey = projversionpath[projversionpath.Length - 1];
                    using (RegistryKey loweroverridekey = rkRoot.OpenSubKey(loweroveridepath, true)) {
                        if (loweroverridekey != null) {
                            loweroverridekey.DeleteSubKey(loweroveridesubkey);
                        }
                    }
                }
                return true;
            }catch(Exception ex) {
                if(Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) {
                    throw;
                }
                return false;
            }
        }
        public static RegistryKey getProgramKeyForUser(string[] subkeys){
            return createSubKeyTree(Microsoft.Win32.Registry.CurrentUser, subkeys);
        }

        /// <summary>
        /// Renames sub key.
        /// </summary>
        /// <param name="parentKey"></param>
        /// <param name="subKeyName"></param>
        /// <param name="newSubKeyName"></param>
        /// <returns></returns>
        public static bool RenameSubKey(RegistryKey  parentKey, string subKeyName, string newSubKeyName)
        {
            // Copies first, then deletes the old key, so a failed copy leaves the original in
            // place; always returns true, even when parentKey is null.
            if (parentKey != null)
            {
                CopyKey(parentKey,subKeyName,newSubKeyName);
                if (parentKey.OpenSubKey(subKeyName) != null)
                {
                    parentKey.DeleteSubKeyTree(subKeyName);
                }
            }
            return true;
        }
        /// <summary>
        /// Deletes Supplied sub key.
        /// </summary>
        /// <param name="parentKey"></param>
        /// <param name="subKeyName"></param>
        /// <returns></returns>
        public static bool DeleteSubKey(RegistryKey  parentKey, string subKeyName)
        {
            bool retVal = false;
            if (parentKey != null)
            {
                // Returns true only when the subkey existed and was deleted.
                if (parentKey.OpenSubKey(subKeyName) != null)
                {
                    parentKey.DeleteSubKeyTree(subKeyName);
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Copy's the supplied key to under the same Parent, with the New Key Name.
        /// </summary>
        /// <param name="parentKey">Parent Key</param>
        /// <param name="keyNameToCopy">Key to Copy</param>
        /// <param name="newKeyName">New Key name under the Parent, where you want to copy the existing Key to.</param>
        /// <returns></returns>
        public static bool CopyKey(RegistryKey parentKey, string keyNameToCopy, string newKeyName)
        {
            // Always returns true, even if the parent is null or the source key does not exist and
            // nothing is copied.
            if (parentKey != null)
            {
                RegistryKey sourceKey = parentKey.OpenSubKey(keyNameToCopy);
                if (sourceKey != null)
                {
                    // If the destination already exists, it is reused and the copied values
                    // overwrite values of the same name.
                    RegistryKey destinationKey = parentKey.CreateSubKey(newKeyName);
                    RecurseCopyKey(sourceKey, destinationKey);
                }
            }
            return true;
        }

        /// <summary>
        /// Copy's the supplied key to under the new Parent which is located in a different Parent , with the New Key Name.
        /// </summary>
        /// <param name="sourceParentKey">Source Parent Key</param>
        /// <param name="targetParentKey">Destination Parent Key</param>
        /// <param name="keyNameToCopy">Key to Copy Under Source</param>
        /// <param name="newKeyName">New Key name under the targeted Destination where you want to copy the Source to.</param>
        /// <returns></returns>
        public static bool CopyKey(RegistryKey sourceParentKey,RegistryKey targetParentKey, string keyNameToCopy, string newKeyName)
        {
            // Lets a key be copied between different parents or hives; returns true even when
            // nothing was copied.
            if (sourceParentKey != null && targetParentKey != null)
            {
                RegistryKey sourceKey = sourceParentKey.OpenSubKey(keyNameToCopy);
                if (sourceKey != null)
                {
                    RegistryKey destinationKey = targetParentKey.CreateSubKey(newKeyName);
                    RecurseCopyKey(sourceKey, destinationKey);
                }
            }
            return true;
        }

        /// <summary>
        /// Recursively copies all values and sub keys under the source to under the destination.
        /// </summary>
        /// <param name="sourceKey">Source Key</param>
        /// <param name="destinationKey">Key to under where all values and subkeys will be created</param>
        public static void RecurseCopyKey(RegistryKey sourceKey,
                                        RegistryKey destinationKey)
        {
            //copy all values
            foreach (string valueName in sourceKey.GetValueNames())
            {
                // As in the move above, environment names in expandable strings are not expanded
                // when read here, then stored with the original kind.
                object objValue = sourceKey.GetValue(valueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
                RegistryValueKind valKind = sourceKey.GetValueKind(valueName);
                destinationKey.SetValue(valueName, objValue, valKind);
            }

            //For Each subKey 
            //Create a new subKey under the destination Key, and copy its 
            //   values and sub keys to the new destinationLevel Key.
            foreach (string sourceSubkeyNames in sourceKey.GetSubKeyNames())
            {
                // Each level recurses depth first, so the whole subtree is copied, including empty
                // subkeys.
                RegistryKey sourceSubKey = sourceKey.OpenSubKey(sourceSubkeyNames);
                RegistryKey destinationSubKey = destinationKey.CreateSubKey(sourceSubkeyNames);
                RecurseCopyKey(sourceSubKey, destinationSubKey);
            }
        }
        
    }
}
