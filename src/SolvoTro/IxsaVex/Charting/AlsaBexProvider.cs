using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Reflection;

namespace SolvoTro.IxsaVex.Charting
{
    /// <summary>
    /// Implements a simple <see cref="LicenseProvider"/>.
    /// </summary>
    public class AlsaBexProvider : LicFileLicenseProvider
    {
        public AlsaBexProvider()
        {
        }

        /// <summary>
        /// A key is valid only if it starts with "&lt;full type name&gt; is a licensed component.",
        /// so extra text may follow.
        /// </summary>
        protected override bool IsKeyValid(string key, Type type)
        {
            if (key == null) return false;

            // Check to make sure this license key is valid
            bool validKey = key.StartsWith(String.Format("{0} is a licensed component.", type.FullName));

            return validKey;
        }

        /// <summary>
        /// Returns null when there is no context, no valid file, or any exception, and never
        /// throws, whatever allowExceptions says.
        /// </summary>
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            AlsaBex license = null;

            try
            {

                if (context != null)
                {

                    // In design mode we can request a new license
                    if (context.UsageMode == LicenseUsageMode.Designtime)
                    {
                        // At design time, a license is created from any saved key, even a null
                        // one, without validation.
                        string savedKey = context.GetSavedLicenseKey(type, null);
                        license = new AlsaBex(this, savedKey);
                    }

                    // In runtime mode we can only use a saved license
                    else if (context.UsageMode == LicenseUsageMode.Runtime)
                    {
                        // Try to locate the assembly that contains the specified type
                        string assemblyPath = null;

                        if (context != null)
                        {
                            ITypeResolutionService trs = (ITypeResolutionService)context.GetService(typeof(ITypeResolutionService));

                            if (trs != null)
                                assemblyPath = trs.GetPathOfAssembly(type.Assembly.GetName());
                        }

                        // Falls back to the module's own path when no type-resolution service can
                        // find the assembly.
                        if (assemblyPath == null)
                            assemblyPath = type.Module.FullyQualifiedName;

                        string assemblyDir = System.IO.Path.GetDirectoryName(assemblyPath);
                        // Expects "<full type name>.lic" next to the assembly; only its first line
                        // is read.
                        string licenseFile = assemblyDir + "\\" + type.FullName + ".lic";

                        // The .LIC file must be stored in the same directory as the assembly
                        if (System.IO.File.Exists(licenseFile))
                        {
                            System.IO.Stream licFile = new System.IO.FileStream(licenseFile,
                                System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);

                            // Read the key from the .LIC file, then validate it
                            System.IO.StreamReader licStreamReader = new System.IO.StreamReader(licFile);
                            string key = licStreamReader.ReadLine();
                            licStreamReader.Close();

                            if (IsKeyValid(key, type))
                                license = new AlsaBex(this, key);
                        }

                        // If a valid license was found and stored, save it
                        if (license != null)
                        {
                            // Saving the key lets it be embedded, so later runtime checks can use
                            // the saved value.
                            context.SetSavedLicenseKey(type, license.LicenseKey);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return license;
        }
    }
}
