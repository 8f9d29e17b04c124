/*
 * License object that stores the provider that issued it and the key it was built from; LicenseKey
 * returns that key unchanged, and IsDemoMode is a plain flag with no other logic attached.
 */
using System;
using System.ComponentModel;

namespace SolvoTro.IxsaVex.Charting
{
	public class AlsaBex : License 
	{

        protected bool propIsDemoMode = false;
        [Browsable(false)]
        [DefaultValue(false)]
        public bool IsDemoMode
        {
            get { return propIsDemoMode; }
            set { propIsDemoMode = value; }
        }

        internal AlsaBexProvider licenseProvider;
        internal string         licenseKey;

        public AlsaBex(AlsaBexProvider owner, string key)
        {
            licenseProvider = owner;
            licenseKey = key;
        }

        public override string LicenseKey
        {
            get { return licenseKey; }
        }

        /// <summary>
        /// Only suppresses finalization; no other resources are released.
        /// </summary>
        public sealed override void Dispose()
        {
            GC.SuppressFinalize(this);
        }

	}
}
