using System;
using System.IO;
using System.Windows.Forms;

namespace proxychange
{
    public class logHelper
    {
        public logHelper()
        {
        }
        /// <summary>
        /// Log the error information
        /// </summary>
        /// <param name="strLog">string exception information. Eg: e.Message or e.StackTrace</param>
        public static void logTransaction(string strLog)
        {
            log(strLog);
        }
        /// <summary>
        /// Log the error information
        /// </summary>
        /// <param name="strLog">string exception information. Eg: e.Message or e.StackTrace</param>
        /// <param name="strFomatOutPut">Format of output</param>
        public static void logTransaction(string strLog, string strFomatOutPut)
        {
            log(strLog);
        }
        /// <summary>
        /// Log the exception thrown and save to a file
        /// </summary>
        /// <param name="e">Exception thrown</param>
        public static void logTransaction(Exception e)
        {
            // The message and stack trace go into a single entry. Inner exceptions are not
            // included.
            log(e.Message + "\n" + e.StackTrace);
        }
       
        /// <summary>
        /// Document contain logdat for all transaction (exception throw)
        /// Save in the same place of program in file error.log. If it >100M renamed it to error_{current date and time}.log.
        /// </summary>
        /// <param name="strLog">Aggregate error message</param>
        private static void log(string strLog)
        {
            string strLogFileName = Application.StartupPath + @"\error.log";
            // '[file path]error.log
            string strNameOfErrorBackup = "";
            // '[error_[date and time].log
            DateTime now = DateTime.Now;
            strLog = String.Format("{0} \n {1}", now.ToString("dd:MM:yyyy HH:mm:ss"), strLog);
            StreamWriter sw = null;
            FileInfo fi = new FileInfo(strLogFileName);
            if (fi.Exists)
            {
                long llFileSize = fi.Length;
                // Rotation happens once the log passes 100 MB (100 x 1048576 bytes), and it is
                // checked before each write.
                if (Decimal.Divide(llFileSize, 1048576m) > 100)
                {
                    strNameOfErrorBackup = Application.StartupPath + @"\error_" + now.ToString("dd_MM_yyyy HH_mm_ss") + ".log";
                    try
                    {
                        // The backup goes beside error.log. Two rotations in the same second
                        // would clash.
                        File.Move(strLogFileName, strNameOfErrorBackup);
                    }
                    catch
                    {
                        // Logging failures throw. Callers inside catch blocks will then have that
                        // exception escape.
                        throw new Exception("The program is not full access in install directory or an progress is using file error.log.");
                    }
                }
            }
            try
            {
                if (File.Exists(strLogFileName))
                {
                    // AppendText also creates the file if it is missing, so both branches end the
                    // same way.
                    sw = File.AppendText(strLogFileName);
                    sw.WriteLine(strLog);
                }
                else
                {
                    sw = File.CreateText(strLogFileName);
                    sw.WriteLine(strLog);
                }
            }
            catch
            {
                throw new Exception("Can not log error!");
            }
            finally
            {
                if (sw != null)
                { sw.Close(); }
            }
        }
        /// <summary>
        /// Parse size of file from byte to appropriate format.
        /// </summary>
        /// <param name="Bytes">file size format.</param>
        /// <returns>file size format.</returns>
        public static decimal GetFileSize(long Bytes)
        {
            decimal Gigs, Megs, Kilobytes;
            // The result carries no unit. For example, 1572864 bytes returns 1.5, meaning MB, and
            // the caller must find the unit again from the same thresholds.
            if (Bytes >= 1073741824L)
            {
                Gigs = Decimal.Divide(Bytes, 1073741824m);
                return Gigs;
            }
            if (Bytes >= 1048576L)
            {
                Megs = Decimal.Divide(Bytes, 1048576m);
                return Megs;
            }
            if (Bytes >= 1024L)
            {
                Kilobytes = Decimal.Divide(Bytes, 1024m);
                return Kilobytes;
            }
            // Zero and negative sizes both return 0.
            if (Bytes > 0 && Bytes < 1024L)
            {
                return Bytes;
            }
            else
            {
                return 0;
            }
        }
    }
}
