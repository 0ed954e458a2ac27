using System;
using Microsoft.Win32;

namespace proxychange
{
    /// <summary>
    /// Set the proxy for Internet Explorer in the registry.
    /// </summary>
    public class Proxies
    {
        public Proxies()
        {
        }
        /// <summary>
        /// Write the proxy server and the exception list, and turn the proxy on when an address is given.
        /// </summary>
        /// <param name="strProxy">Proxy, "address:port"</param>
        /// <param name="strUrlNotUseProxy">Addresses which do not use the proxy, separated by ;</param>
        public static void SetProxy(string strProxy, string strUrlNotUseProxy)
        {
            RegistryKey regkey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings", true);
            regkey.SetValue("ProxyServer", strProxy);
            regkey.SetValue("ProxyOverride", strUrlNotUseProxy);
            if (!Utilities.convertToAddressAndPort(strProxy)[0].Trim().Equals(""))
            {
                regkey.SetValue("ProxyEnable", 1);
            }
            regkey.Close();
        }
    }
}
