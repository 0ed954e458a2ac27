/*
 * Switches the download manager's proxy use through the current user's registry key
 * Software\DownloadManager. It either writes host and port pairs for HTTP, HTTPS and FTP, split by
 * Utilities.convertToAddressAndPort, or clears only the use flags. It returns true once every
 * write has run, and false when the key is absent or a write throws; the exception is logged, not
 * rethrown.
 */
using System;
using Microsoft.Win32;

namespace proxychange
{
    public class IDMPrefrences
    {
        public IDMPrefrences()
        {
        }
        public static bool setProxyForIDM(Proxy proxy)
        {
            bool bResult = false;
            try
            {
                // The using covers the whole if/else below, so the key is also closed on the early
                // return when the key is missing.
                using (RegistryKey regkey = Registry.CurrentUser.OpenSubKey(@"Software\DownloadManager", true))
                if (regkey != null)
                {
                    if (proxy.useProxy)
                    {
                        regkey.SetValue("UseHttpProxy", 1, RegistryValueKind.DWord);
                        regkey.SetValue("HttpProxy", Utilities.convertToAddressAndPort(proxy.httpProxy)[0], RegistryValueKind.String);
                        // Element 0 is taken as the host and element 1 as the port; this call
                        // gives no value kind, so the registry type follows the runtime type of
                        // that element.
                        regkey.SetValue("HttpPort", Utilities.convertToAddressAndPort(proxy.httpProxy)[1]);

                        regkey.SetValue("UseHttpsProxy", 1, RegistryValueKind.DWord);
                        regkey.SetValue("HttpsProxy", Utilities.convertToAddressAndPort(proxy.sslProxy)[0], RegistryValueKind.String);
                        regkey.SetValue("HttpsPort", Utilities.convertToAddressAndPort(proxy.sslProxy)[1]);

                        regkey.SetValue("UseFtpProxy", 1, RegistryValueKind.DWord);
                        regkey.SetValue("FtpProxy", Utilities.convertToAddressAndPort(proxy.ftpProxy)[0], RegistryValueKind.String);
                        regkey.SetValue("FtpPort", Utilities.convertToAddressAndPort(proxy.ftpProxy)[1]);

                        regkey.SetValue("ExceptionProxyServers", proxy.addressNotUseProxy, RegistryValueKind.String);
                    }
                    else
                    {
                        // Only the three flags are reset; the stored hosts, ports and exception
                        // list stay in the key untouched.
                        regkey.SetValue("UseHttpProxy", 0, RegistryValueKind.DWord);
                        regkey.SetValue("UseHttpsProxy", 0, RegistryValueKind.DWord);
                        regkey.SetValue("UseFtpProxy", 0, RegistryValueKind.DWord);
                    }
                }
                else
                {
                    return bResult;
                }
                bResult = true;
            }
            catch (Exception e)
            {
                logHelper.logTransaction(e);
            }
            return bResult;
        }
    }

}
