/*
 * A control builder that adds nothing of its own; its constructor only calls the base.
 */
using System.Web;
using System.Web.UI;
using System.Security;
using System.Security.Permissions;

namespace SolvoTro.GSNet.Charting 
{
	public class WebChartControlBuilder : ControlBuilder
		{ 
			
			public WebChartControlBuilder():base() {
				
			}
		}
}
