using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace SolvoTro.IxsaVex.Charting
{
    /// <summary>
    /// Implements a simple <see cref="LicenseProvider"/>.
    /// </summary>
	internal class GSTEBlocksLicenseProvider : LicFileLicenseProvider
	{
		public GSTEBlocksLicenseProvider()
		{
		}

        /// <summary>
        /// Requires a longer prefix than AlsaBexProvider, with the Enterprise Blocks restriction
        /// sentence after the type name.
        /// </summary>
        protected override bool IsKeyValid(string key, Type type)
        {
            if (key == null)
                return false;

            // Check to make sure this license key is valid
            bool validKey = key.StartsWith(String.Format("{0} is a licensed component. This assembly is licensed only for use within Enterprise Blocks software and can not be used in projects independent of Enterprise Blocks.", type.FullName));

            return validKey;
        }

        /// <summary>
        /// Same flow as AlsaBexProvider.GetLicense, but it reads a differently named file and
        /// creates GSTEBlocksLicense.
        /// </summary>
        public sealed override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            GSTEBlocksLicense license = null;

            try
            {

                if (context != null)
                {

                    // In design mode we can request a new license
                    if (context.UsageMode == LicenseUsageMode.Designtime)
                    {
                        // At design time, the saved key is accepted without calling IsKeyValid.
                        string savedKey = context.GetSavedLicenseKey(type, null);
                        license = new GSTEBlocksLicense(this, savedKey);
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

                        if (assemblyPath == null)
                            assemblyPath = type.Module.FullyQualifiedName;

                        string assemblyDir = System.IO.Path.GetDirectoryName(assemblyPath);
                        // The file name carries an ".EBlocks.lic" suffix, so it never collides
                        // with the plain ".lic" file.
                        string licenseFile = assemblyDir + "\\" + type.FullName + ".EBlocks.lic";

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
                                license = new GSTEBlocksLicense(this, key);
                        }

                        // If a valid license was found and stored, save it
                        if (license != null)
                        {
                            // Stores the validated key so the license context can reuse it later.
                            context.SetSavedLicenseKey(type, license.LicenseKey);
                        }
                    }
                }
            }

            catch(Exception)
            {
            }

            return license;
        }
	}
}
