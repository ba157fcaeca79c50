/*
 * Fetches a page from a fixed external tool URL with the root URL inserted and returns its raw
 * body as a string, or null when any exception is thrown.
 */
using System;
using System.Text;
using HtmlAgilityPack;
using Common;

namespace BLL
{
    public class SiteDns
    {
        public static string GetDnsNum(string rooturl)
        {
            try
            {
                string apiUrl = string.Format(@"http://tools.aizhan.com/pk/index.php?r=recall/dns/&id=dns1&url={0}", rooturl);
                HttpClient hc = new HttpClient(apiUrl);

                return hc.GetString();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
    
}
