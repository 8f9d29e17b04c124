/*
 * Produces a version string for an assembly from its file-version and configuration attributes,
 * and caches the entry assembly's result per application domain. The parameterless
 * FindAssemblyVersion looks up the current domain Id in a static list. On a miss it computes the
 * string for Assembly.GetEntryAssembly through the overload and stores it. The overload reads
 * attribute metadata without creating the attributes, appends "EX" when the configuration is
 * "experimental", and returns an error text instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Misc.Version
{
    public class AssemblyVersionHelper
    {
        struct VersionOnDomain
        {
            public readonly int DomainID;
            public readonly string AssemblyVersion;
            public VersionOnDomain(int domainID, string assemblyVersion)
            {
                this.DomainID = domainID;
                this.AssemblyVersion = assemblyVersion;
            }
        }

        /// <summary>
        /// Searched linearly by domain Id; entries are only ever added, never removed.
        /// </summary>
        static List<VersionOnDomain> s_versionsFound = new List<VersionOnDomain>(1);


        /// <summary>
        /// Returns the version of the entry assembly, cached per app domain.
        /// According to MSDN [
        /// http://msdn.microsoft.com/en-us/library/system.appdomain.entryassembly.aspx
        /// ] the entry assembly may be null in some app domains; in that case the
        /// returned string holds an error message instead.
        /// </summary>
        public static string FindAssemblyVersion()
        {
            int iCurrentDomainHash = AppDomain.CurrentDomain.Id;
            int iIndexFound = -1;
            for (int i = 0; i < AssemblyVersionHelper.s_versionsFound.Count; i++)
            {
                if (AssemblyVersionHelper.s_versionsFound[i].DomainID == iCurrentDomainHash)
                {
                    iIndexFound = i;
                    break;
                }
            }
            string sRet = null;
            if (iIndexFound >= 0)
            {
                // The fallback keeps a cached entry from looking like a miss below, which would
                // add a second entry for the same domain.
                sRet = AssemblyVersionHelper.s_versionsFound[iIndexFound].AssemblyVersion ?? "(unknown version)";
            }
            if (sRet == null)
            {
                // With no entry assembly the overload receives null, reading its attributes
                // throws, and the catch turns that into an error message, which is then cached
                // like a version.
                sRet = AssemblyVersionHelper.FindAssemblyVersion(Assembly.GetEntryAssembly());
                VersionOnDomain vod = new VersionOnDomain(iCurrentDomainHash, sRet);
                AssemblyVersionHelper.s_versionsFound.Add(vod);
            }
            return sRet;
        }

        /// <summary>
        /// Returns the Version of the assembly passed in, which would be, e.g., the calling application.
        /// </summary>

        //http://stackoverflow.com/questions/11918345/getting-version-number-when-loading-assembly-using-loadfrom-in-reflection 
        public static string FindAssemblyVersion(Assembly assy)
        {
            string sVersion = "";
            try
            {
                string sFileVersion = null, sDetailedVersion = null;
                // CustomAttributeData exposes constructor arguments from metadata without running
                // attribute constructors.
                foreach (CustomAttributeData data in CustomAttributeData.GetCustomAttributes(assy))
                {
                    data.ToString();
                    Type t = data.Constructor.DeclaringType;
                    if (t == typeof(AssemblyFileVersionAttribute) || t == typeof(AssemblyConfigurationAttribute))
                    {
                        string thisValue = null;
                        // The last string argument of the constructor is kept as the attribute's
                        // value.
                        for (int i = 0; i < data.ConstructorArguments.Count; i++)
                        {
                            var arg = data.ConstructorArguments[i];
                            if (arg.ArgumentType == typeof(string))
                            {
                                thisValue = (string)arg.Value;
                            }
                        }

                        if (thisValue != null)
                        {
                            if (t == typeof(AssemblyFileVersionAttribute))
                            {
                                sFileVersion = thisValue;
                            }
                            else if (t == typeof(AssemblyConfigurationAttribute))
                            {
                                sDetailedVersion = thisValue;
                            }
                            // Scanning stops as soon as both values are found.
                            if ((sFileVersion != null) && (sDetailedVersion != null))
                            {
                                break;
                            }
                        }
                    }
                }
                if (sFileVersion == null)
                {
                    // Without a file-version attribute this message becomes the version text, and
                    // "EX" is still appended if the configuration is experimental.
                    sFileVersion = "Assembly file version not found.";
                }
                {
                    bool bIsExperimental = (sDetailedVersion != null) && (sDetailedVersion.Trim().ToLowerInvariant() == "experimental");
                    sVersion = sFileVersion;
                    if (bIsExperimental)
                    {
                        sVersion = sVersion + "EX";
                    }
                }
            }
            catch (System.Exception x)
            {
                // Any failure is reported in the returned string rather than thrown, so callers
                // always get text back.
                sVersion = "FindAssemblyVersion failed. Message: " + x.Message;
            }
            return sVersion;
        }
    }
}
