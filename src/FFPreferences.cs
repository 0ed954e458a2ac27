using System;
using System.Collections.Generic;
using System.IO;

namespace proxychange
{
    /// <summary>
    /// This is used to set proxy setting for firefox by edit the prefs.js file.
    /// </summary>
    public class FFPreferences
    {
        public FFPreferences()
        {
        }
        /// <summary>
        /// Set the proxy for firefox base on the path of proxy config file.
        /// </summary>
        /// <param name="strPACPath">Path of config file</param>
        /// <returns>Result</returns>
        public static bool setPacFile(string strPACPath)
        {
            // The ":" placeholders split into an empty address and an empty port, so every manual
            // proxy key is left blank. Type 2 makes Firefox use only the autoconfig URL.
            return setProxy(":", ":", ":", ":", ":", "", strPACPath, 2, false);
        }
        /// <summary>
        /// Clear all proxy.
        /// </summary>
        /// <returns>Result</returns>
        public static bool noProxy()
        {
            // Type 0 turns the proxy off. The ":" placeholders blank the manual host and port
            // keys, and the empty PAC path means the autoconfig key is not touched.
            return setProxy(":", ":", ":", ":", ":", "", "", 0, true);
        }
        /// <summary>
        /// Set proxy for firefox
        /// </summary>
        /// <param name="strHttpProxy">Http Proxy</param>
        /// <param name="strUrlNotUseProxy">Url (or some url) which not use the proxy. Eg http://localhost or * is do not proxy any thing. Seperate by , (comma) or ; (semi colon)</param>
        /// <returns>Result</returns>
        public static bool setProxy(string strHttpProxy, string strUrlNotUseProxy)
        {
            // The same host:port is used for all five protocols, and share_proxy_settings is
            // written as true to match.
            return setProxy(strHttpProxy, strHttpProxy, strHttpProxy, strHttpProxy, strHttpProxy, strUrlNotUseProxy, "", 1, true);
        }
        /// <summary>
        /// Set proxy setting for firefox.
        /// </summary>
        /// <param name="strHttpProxy">Http proxy (can have port)</param>
        /// <param name="strSslProxy">Ssl proxy (can have port)</param>
        /// <param name="strFtpProxy">Ftp proxy (can have port)</param>
        /// <param name="strGopherProxy">Gopher proxy (can have port)</param>
        /// <param name="strSOCKSProxy">Sock proxy (can have port)</param>
        /// <param name="strUrlNotUseProxy">All url (or some url) which are not used proxy. Eg: http://localhost or * is skip using proxy for all urls.</param>
        /// <param name="strPACPath">Autoconfig url (automatically configure proxy). Can be http url or local link file</param>
        /// <param name="iProxyType">The type of proxy (0: none, 1: manual, 2: use autoconfig)</param>
        /// <param name="bSameProxy">Use one proxy config for all type of protocol or used each type proxy for each protocol seperate</param>
        /// <returns>Result</returns>
        public static bool setProxy(string strHttpProxy, string strSslProxy, string strFtpProxy, string strGopherProxy, string strSOCKSProxy, string strUrlNotUseProxy, string strPACPath, int iProxyType, bool bSameProxy)
        {
            bool bResult = false;
            try
            {
                // Folder Location
                string strLocation = Utilities.getUserApplicationDataDirectory();
                // Profiles are looked up under the roaming application data folder in the
                // Mozilla\Firefox\Profiles layout.
                strLocation += "\\Mozilla\\Firefox\\Profiles\\";

                DirectoryInfo di = new DirectoryInfo(strLocation);

                // Only one profile whose folder name ends in ".default" is accepted. With none, or
                // more than one, the method stops with an exception rather than guess which
                // profile to edit.
                DirectoryInfo[] dis = di.GetDirectories("*.default", SearchOption.AllDirectories);
                if (dis.Length == 1)
                {
                    // The location already ends in a backslash, so the path gets a doubled
                    // separator. Windows treats this as a single separator.
                    string strFileName = strLocation + "\\" + dis[0].Name + "\\prefs.js";
                    FileInfo fileInfo = new FileInfo(strFileName);
                    if (!fileInfo.Exists)
                    {
                        throw new Exception("The file setting is not Exist. Please reinstall firefox and try again");
                    }
                    if (fileInfo.IsReadOnly)
                    {
                        throw new Exception("The file prefs.js in " + strLocation + "\\" + dis[0].Name + " is read only. Please permission it is writeable");
                    }
                    // The backup overwrites any earlier prefs_bak.js. Only the state from just
                    // before the last change is kept.
                    fileInfo.CopyTo(strLocation + "\\" + dis[0].Name + "\\prefs_bak.js", true);
                      bResult = writeSettingFile(strFileName, strHttpProxy, strSslProxy, strFtpProxy, strGopherProxy, strSOCKSProxy, strUrlNotUseProxy, strPACPath, iProxyType, bSameProxy);
                    if (!bResult)
                    {
                        throw new Exception("Can not appy setting proxy for FireFox. Please try again");
                    }
                }
                else
                    if (dis.Length > 1)
                    {
                        throw new Exception("There are too many folders contain the default settings found.");
                    }
                    else
                    {
                        throw new Exception("Could not find the directory containing the default settings.");
                    }
            }
            catch (Exception e)
            {

                // This rethrow resets the stack trace to this frame. Callers get the messages
                // thrown above, not a false result.
                throw e;
            }
            return bResult;
        }
        /// <summary>
        ///      Write and change setting to target setting file.
        /// </summary>
        /// <param name="strFileName">File name contain setting.</param>
        /// <param name="strHttpProxy">Http proxy.</param>
        /// <param name="strSslProxy">Ssl proxy.</param>
        /// <param name="strFtpProxy">Ftp proxy.</param>
        /// <param name="strGopherProxy">Gopher proxy.</param>
        /// <param name="strSOCKSProxy">Sock proxy.</param>
        /// <param name="strUrlNotUseProxy">All url (or some url) which are not used proxy. Eg: http://localhost or * is skip using proxy for all urls.</param>
        /// <param name="strPACFile">Autoconfig url (automatically configure proxy). Can be http url or local link file</param>
        /// <param name="iProxyType">The type of proxy (0: none, 1: manual, 2: use autoconfig)</param>
        /// <param name="bSameProxyForAll">Use one proxy config for all type of protocol or used each type proxy for each protocol seperate</param>
        /// <returns>Result</returns>
        private static bool writeSettingFile(string strFileName, string strHttpProxy, string strSslProxy, string strFtpProxy, string strGopherProxy, string strSOCKSProxy, string strUrlNotUseProxy, string strPACFile, int iProxyType, bool bSameProxyForAll)
        {
            bool bResult = false;
            StreamReader sr = null;
            StreamWriter sw = null;
            // The PAC path decides the mode for the whole rewrite. Empty means the manual proxy
            // keys are edited. Non-empty means only type and autoconfig_url are edited. Null
            // throws here.
            strPACFile = strPACFile.Trim();
            try
            {
                // Firefox expects a comma-separated no_proxies_on list, so semicolons are changed
                // to commas.
                strUrlNotUseProxy = strUrlNotUseProxy.Replace(';', ',');
                
                string strHttPortProxy = @"user_pref(""network.proxy.http_port"", " + Utilities.convertToAddressAndPort(strHttpProxy)[1] + ");";
                // The http, gopher and socks host values get a leading space inside the quotes.
                // The ssl and ftp values do not.
                strHttpProxy = @"user_pref(""network.proxy.http"","" " + Utilities.convertToAddressAndPort(strHttpProxy)[0] + @""");";

                string strSslPortProxy = @"user_pref(""network.proxy.ssl_port"", " + Utilities.convertToAddressAndPort(strSslProxy)[1] + ");";
                strSslProxy = @"user_pref(""network.proxy.ssl"",""" + Utilities.convertToAddressAndPort(strSslProxy)[0] + @""");";

                string strFtpPortProxy = @"user_pref(""network.proxy.ftp_port"", " + Utilities.convertToAddressAndPort(strFtpProxy)[1] + ");";
                strFtpProxy = @"user_pref(""network.proxy.ftp"",""" + Utilities.convertToAddressAndPort(strFtpProxy)[0] + @""");";

                string strGopherPortProxy = @"user_pref(""network.proxy.gopher_port"", " + Utilities.convertToAddressAndPort(strGopherProxy)[1] + ");";
                strGopherProxy = @"user_pref(""network.proxy.gopher"","" "+Utilities.convertToAddressAndPort(strGopherProxy)[0]+@""");";

                string strSockPortProxy = @"user_pref(""network.proxy.socks_port"", " + Utilities.convertToAddressAndPort(strSOCKSProxy)[1] + ");";
                strSOCKSProxy = @"user_pref(""network.proxy.socks"","" "+Utilities.convertToAddressAndPort(strSOCKSProxy)[0]+@""");";

                //read file setting
                sr = new StreamReader(strFileName);
                // Line endings are turned into "\n" so that the split gives one pref per element.
                // The file is later joined back by ConvertStringArrayToString.
                string strSetting = sr.ReadToEnd().Replace("\r\n", "\n").Replace("\n\r", "\n");
                sr.Close();
                sr.Dispose();
                sr = null;

                string[] strSettings = strSetting.Split('\n');
                List<string> strSettingList = new List<string>();
                strSettingList.AddRange(strSettings);
                strSettings = null;

                // Each flag stays true until an existing line for that key has been replaced. Any
                // key still flagged after the scan gets appended, so every key is written exactly
                // once when it exists at most once.
                bool bResetHttpProxy = true;
                bool bResetHttPortProxy = true;
                bool bResetSslProxy = true;
                bool bResetSslPortProxy = true;
                bool bResetFtpProxy = true;
                bool bResetFtpPortProxy = true;
                bool bResetGopherProxy = true;
                bool bResetGopherPortProxy = true;
                bool bResetSOCKSProxy = true;
                bool bResetSockPortProxy = true;
                bool bResetProxyType = true;
                bool bResetPacFile = true;
                bool bResetNoProxy = true;
                bool bResetShareProxy = true;

                // The count is read again on every pass because blank lines are removed inside the
                // loop.
                for (int i = 0; i < strSettingList.Count; i++)
                {
                    if (strPACFile.Equals("")) // not assign pac file for proxy
                    {
                        // The quoted key includes the closing quote. This way "network.proxy.http"
                        // does not match the "network.proxy.http_port" line. The same holds for
                        // each key pair below.
                        if (strSettingList[i].Contains(@"""network.proxy.http"""))
                        {
                            strSettingList[i] = strHttpProxy;
                            bResetHttpProxy = false;
                            continue;
                        }
                        if (strSettingList[i].Contains(@"""network.proxy.http_port"""))
                        {
                            strSettingList[i] = strHttPortProxy;
                            bResetHttPortProxy = false;
                            continue;
                        }
                        if (strSettingList[i].Contains(@"""network.proxy.ssl"""))
                        {
                            strSettingList[i] = strSslProxy;
                            bResetSslProxy = false;
                            continue;
                        }
                        if (strSettingList[i].Contains(@"""network.proxy.ssl_port"""))
                        {
                            strSettingList[i] = strSslPortProxy;
                            bResetSslPortProxy = false;
                            continue;
                        }
                        if (strSettingList[i].Contains(@"""network.proxy.ftp"""))
                        {
                            strSettingList[i] = strFtpProxy;
                            bResetFtpProxy = false;
                            continue;
                        }
                        if (strSettingList[i].Contains(@"""network.proxy.ftp_port"""))
                        {
                            strSettingList[i] = strFtpPortProxy;
                            bResetFtpPortProxy = false;
                            continue;
                        }
                        if (strSettingList[i].Contains(@"""network.proxy.gopher"""))
                        {
                            strSettingList[i] = strGopherProxy;
                            bResetGopherProxy = false;
                            continue;
                        }
                        if (strSettingList[i].Contains(@"""network.proxy.gopher_port"""))
                        {
                            strSettingList[i] = strGopherPortProxy;
                            bResetGopherPortProxy = false;
                            continue;
                        }
                        if (strSettingList[i].Contains(@"""network.proxy.socks"""))
                        {
                            strSettingList[i] = strSOCKSProxy;
                            bResetSOCKSProxy = false;
                            continue;
                        }
                        if (strSettingList[i].Contains(@"""network.proxy.socks_port"""))
                        {
                            strSettingList[i] = strSockPortProxy;
                            bResetSockPortProxy = false;
                            continue;
                        }
                        if (strSettingList[i].Contains(@"""network.proxy.share_proxy_settings"""))
                        {
                            strSettingList[i] = @"user_pref(""network.proxy.share_proxy_settings"", " + (bSameProxyForAll ? "true" : "false") + @");";
                            bResetShareProxy = false;
                            continue;
                        }
                        if (strSettingList[i].Contains(@"""network.proxy.no_proxies_on"""))
                        {
                            strSettingList[i] = @"user_pref(""network.proxy.no_proxies_on"","" "+strUrlNotUseProxy+@""");";
                            bResetNoProxy = false;
                            continue;
                        }
                    }
                    // network.proxy.type is rewritten in both modes. It is checked after the
                    // manual keys, which skip ahead with continue.
                    if (strSettingList[i].Contains(@"""network.proxy.type"""))
                    {
                        strSettingList[i] = @"user_pref(""network.proxy.type"", " + iProxyType + @");";
                        bResetProxyType = false;
                    }
                    else
                    {
                        // In PAC mode an existing autoconfig_url line is replaced. In manual mode
                        // it is left as it is, but type 0 or 1 stops Firefox from using it.
                        if (!strPACFile.Equals("") && strSettingList[i].Contains(@"""network.proxy.autoconfig_url"""))
                        {
                            strSettingList[i] = @"user_pref(""network.proxy.autoconfig_url"","" "+ strPACFile + @""");";
                            bResetPacFile = false;
                            continue;
                        }

                        // Removing the line shifts the next line into index i, so i is stepped
                        // back for that line to be checked too.
                        if (strSettingList[i].Equals(""))
                        {
                            strSettingList.RemoveAt(i);
                            i--;
                        }
                    }
                }

                // Keys missing from the file are appended at the end in a fixed order. Blank lines
                // were removed above, so these keys follow the last pref directly.
                if (strPACFile.Equals(""))
                {
                    if (bResetHttpProxy)
                        strSettingList.Add(strHttpProxy);
                    if (bResetHttPortProxy)
                        strSettingList.Add(strHttPortProxy);
                    if (bResetSslProxy)
                        strSettingList.Add(strSslProxy);
                    if (bResetSslPortProxy)
                        strSettingList.Add(strSslPortProxy);
                    if (bResetFtpProxy)
                        strSettingList.Add(strFtpProxy);
                    if (bResetFtpPortProxy)
                        strSettingList.Add(strFtpPortProxy);
                    if (bResetGopherProxy)
                        strSettingList.Add(strGopherProxy);
                    if (bResetGopherPortProxy)
                        strSettingList.Add(strGopherPortProxy);
                    if (bResetSOCKSProxy)
                        strSettingList.Add(strSOCKSProxy);
                    if (bResetSockPortProxy)
                        strSettingList.Add(strSockPortProxy);
                    if (bResetShareProxy)
                        strSettingList.Add(@"user_pref(""network.proxy.share_proxy_settings"", " + (bSameProxyForAll ? "true" : "false") + @");");
                    if (bResetNoProxy)
                        strSettingList.Add(@"user_pref(""network.proxy.no_proxies_on"","" "+strUrlNotUseProxy+@""");");
                }
                    if (bResetProxyType)
                        strSettingList.Add( @"user_pref(""network.proxy.type"", " + iProxyType + @");");
                    if (!strPACFile.Equals(""))
                    {
                        if (bResetPacFile)
                            strSettingList.Add(@"user_pref(""network.proxy.autoconfig_url"","" "+strPACFile+@""");");
                    }

                strSetting = Utilities.ConvertStringArrayToString(strSettingList);
                // The file is fully rewritten (append false). If writing fails partway,
                // prefs_bak.js made by the caller still holds the earlier content.
                sw = new StreamWriter(strFileName, false);
                sw.Write(strSetting);
                sw.Close();
                sw.Dispose();
                sw = null;

                bResult = true;
            }
            catch (Exception e)
            {

                // Any read or write error is passed up to setProxy. The finally block still closes
                // whichever stream is open.
                throw e;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                }

            }
            return bResult;
        }
    }
}
