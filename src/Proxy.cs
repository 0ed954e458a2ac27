using System;

namespace proxychange
{
    /// <summary>
    /// One proxy entry of ProxyList.xml. Each address is kept as "address:port".
    /// </summary>
    public class Proxy
    {
        public string ProxyId = "";
        public string ProxyName = "";
        public string httpProxy = "";
        public string useProxyForAllProtocol = "";
        public string sslProxy = "";
        public string ftpProxy = "";
        public string gopherProxy = "";
        public string socksProxy = "";
        public string addressNotUseProxy = "";
        public bool useProxy = false;

        public Proxy()
        {
        }
        /// <summary>
        /// The list of proxies shows each entry by its name.
        /// </summary>
        public override string ToString()
        {
            return ProxyName;
        }
    }
}
