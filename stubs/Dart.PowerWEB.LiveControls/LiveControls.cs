// Stand-in for Dart PowerWEB LiveControls (ASP.NET controls that update in the page without a
// postback), which no registry serves. Each control here is the plain System.Web control it
// extends; the licence key handed to the constructor is kept and not checked. Only what 026's web
// controls use is here.
using System;
using System.Web.UI.WebControls;

namespace Dart.PowerWEB.LiveControls
{
	public class LiveImage : Image
	{
		public LiveImage(string licenseKey) { LicenseKey = licenseKey; }
		public string LicenseKey { get; private set; }
	}

	public class LiveButton : Button
	{
		public LiveButton(string licenseKey) { LicenseKey = licenseKey; }
		public string LicenseKey { get; private set; }
	}

	public class LiveDropDownList : DropDownList
	{
		public LiveDropDownList(string licenseKey) { LicenseKey = licenseKey; }
		public string LicenseKey { get; private set; }
	}

	public class LiveTextBox : TextBox
	{
		public LiveTextBox(string licenseKey) { LicenseKey = licenseKey; }
		public string LicenseKey { get; private set; }
	}

	public class LiveTimer : WebControl
	{
		public LiveTimer(string licenseKey) { LicenseKey = licenseKey; }
		public string LicenseKey { get; private set; }
	}
}
