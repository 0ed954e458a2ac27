using System;
using System.Windows.Forms;

namespace proxychange
{
    public class MessageEx
    {
        public MessageEx()
        {
        }
        /// <summary>
        /// Show an error message.
        /// </summary>
        /// <param name="strMessage">Message</param>
        public static void ShowError(string strMessage)
        {
            MessageBox.Show(strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
