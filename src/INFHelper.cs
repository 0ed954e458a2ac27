using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace proxychange
{

    /// <summary>
    /// Helper for read INI file.
    /// </summary>
    public class INFHelper
    {
        /// <summary>
        /// Get setting of the file by location
        /// </summary>
        /// <param name="lpAppName">Category</param>
        /// <param name="lpKeyName">Key</param>
        /// <param name="lpDefault">Default value</param>
        /// <param name="lpReturnString">string return value</param>
        /// <param name="nSize"></param>
        /// <param name="lpFilename">File name</param>
        /// <returns></returns>
        [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode, EntryPoint = "GetPrivateProfileStringW", ExactSpelling = true, SetLastError = true)]
        public static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, string lpReturnString, int nSize, string lpFilename);

        /// <summary>
        /// Write setting to INI file
        /// </summary>
        /// <param name="lpAppName">Category</param>
        /// <param name="lpKeyName">Key</param>
        /// <param name="lpString">String value</param>
        /// <param name="lpFilename">File name</param>
        /// <returns></returns>
        [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode, EntryPoint = "WritePrivateProfileStringW", ExactSpelling = true, SetLastError = true)]
        public static extern int WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFilename);

        public INFHelper()
        {
        }
        /// <summary>
        /// Get string in INI file in valid format Eg
        /// #[Change Proxy Setting]
        /// #version=1.0
        /// #create shortcut indesktop=yes
        /// #auto startup=yes
        /// #show window at startup=no
        /// </summary>
        /// <param name="iniFile">INI file</param>
        /// <param name="category">Name of category which is defined. Eg [Change Proxy Setting]</param>
        /// <param name="key">Key which is defined, Eg. version</param>
        /// <param name="defaultValue">Default value if not found</param>
        /// <returns></returns>
        public static string GetIniFileString(string iniFile, string category, string key, string defaultValue)
        {
            // The buffer holds 1024 characters, so longer values are cut off. The API writes into
            // this string's memory, and the text before the first '\0' is the value.
            string strReturn = new string(' ', 1024);
            GetPrivateProfileString(category, key, defaultValue, strReturn, 1024, iniFile);
            return strReturn.Split('\0')[0];
        }
        /// <summary>
        /// Get all keys in INI file. Use if having too many keys or not define.
        /// </summary>
        /// <param name="iniFile">Name of file</param>
        /// <param name="category">Category</param>
        /// <returns>List all keys</returns>
        public static List<string> GetKeys(string iniFile,string category)
        {
            string strReturn = new string(' ', 32768);
            // A null key returns every key name in the section, each ended by '\0', with an extra
            // '\0' after the last.
            GetPrivateProfileString(category, null, null, strReturn, 32768, iniFile);
            string[] strs= strReturn.Split('\0');
            List<string> strReturnList= new List<string>(strs);
            // Splitting "a\0b\0\0" plus leftover spaces gives "a", "b", "", and a tail of spaces,
            // so the last two items are dropped. An empty section yields ["", tail], and removing
            // two gives an empty list. This assumes the 32768-character buffer was not filled.
            strReturnList.RemoveRange(strReturnList.Count-2, 2);
            return strReturnList; 
        }
        /// <summary>
        /// Get categories name defined in INI file.
        /// </summary>
        /// <param name="iniFile">File name</param>
        /// <returns>List of categories in INI file.</returns>
        public static List<string> GetCategories(string iniFile)
        {
            string strReturn = new string(' ', 65536);
            // A null section returns every section name, packed the same way as the key list in
            // GetKeys.
            GetPrivateProfileString(null, null, null, strReturn, 65536, iniFile);
            string[] strs = strReturn.Split('\0');
            List<string> strReturnList = new List<string>(strs);
            strReturnList.RemoveRange(strReturnList.Count-2,2);
            return strReturnList;
        }
    }
}
