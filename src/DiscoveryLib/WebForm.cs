using System;
using System.Net;
using System.Text.RegularExpressions;

namespace DiscoveryLib
{
    /// <summary>
    /// Loads a device's web page (given as "address\page", as PDN_Discovery names it) in the
    /// background; CheckForForArtsUpdates tells whether it has arrived, with the control number
    /// that the page states.
    /// </summary>
    public class WebForm
    {
        private volatile string m_page;

        public void Address(string address)
        {
            var client = new WebClient();
            client.DownloadStringCompleted += (sender, e) => { if (e.Error == null && !e.Cancelled) m_page = e.Result; };
            client.DownloadStringAsync(new Uri("http://" + address.Replace('\\', '/')));
        }

        public bool CheckForForArtsUpdates(out int controlNumber)
        {
            controlNumber = 0;
            string page = m_page;
            if (page == null)
                return false;
            Match m = Regex.Match(page, @"control\w*\D*(\d+)", RegexOptions.IgnoreCase);
            if (m.Success)
                controlNumber = int.Parse(m.Groups[1].Value);
            return true;
        }
    }
}
