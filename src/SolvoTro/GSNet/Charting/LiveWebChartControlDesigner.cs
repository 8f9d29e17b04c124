/*
 * A designer for LiveGSNetWebChart that links itself to the control at initialization, which lets
 * the control mark the designer dirty and regenerate its HTML. After properties are filtered, it
 * gives the control a chance to show the first-time wizard and reports a change if the control was
 * updated. Unlicensed controls, whose chart is null, show a plain text notice instead of a
 * rendered image.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI.Design;
using System.Security;
using System.Security.Permissions;
using Microsoft.Win32;
using SolvoTro.GSNet.Designer;


namespace SolvoTro.GSNet.Charting
{
    public class LiveWebChartControlDesigner:ControlDesigner
    {
        public LiveWebChartControlDesigner()
        {
        }
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            LiveGSNetWebChart webChart = (LiveGSNetWebChart)component;
            // Setting InDesignTime also turns on AutoInvalidate and annotation coupling in the
            // chart.
            webChart.InDesignTime = true;
            webChart.controlDesigner = this;
        }

        protected override void PostFilterProperties(System.Collections.IDictionary properties)
        {
            base.PostFilterProperties(properties);

            bool bChangedControl = ((LiveGSNetWebChart)Component).CheckForFirstTimeChartStartup();

            if (bChangedControl)
            {
                // With null arguments the change event does not name a member, so the whole
                // component is treated as changed and re-persisted.
                RaiseComponentChanged(null, null, null);
            }
        }



        public override string GetDesignTimeHtml()
        {
            LiveGSNetWebChart WebChart = (LiveGSNetWebChart) Component;
            
            if (WebChart.theChart  != null)
            {
                return base.GetDesignTimeHtml();
            }
            else 
            {
                return "Unlicensed copy of LiveGSNetWebChart!";
            }
        }
        
    }
}
