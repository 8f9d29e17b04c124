/*
 * License object that stores its issuing provider and key and returns the key through LicenseKey.
 * IsDemoMode is a plain flag. Dispose does nothing and can be overridden.
 */
using System.ComponentModel;

namespace SolvoTro.IxsaVex.Charting
{
	internal class GSTEBlocksLicense : License
	{

        protected bool propIsDemoMode = false;
        [Browsable(false)]
        [DefaultValue(false)]
        public bool IsDemoMode
        {
            get { return propIsDemoMode; }
            set { propIsDemoMode = value; }
        }

        protected GSTEBlocksLicenseProvider licenseProvider;
        protected string                    licenseKey;

        public GSTEBlocksLicense(GSTEBlocksLicenseProvider owner, string key)
        {
            licenseProvider = owner;
            licenseKey = key;
        }

        public override string LicenseKey
        {
            get { return licenseKey; }
        }

        public override void Dispose()
        {
        }


	}
}
