/*
 * Options dialog that round-trips three start-up checkboxes through setting.inf in the program
 * folder, under the section "Change Proxy Setting". On load it reads each key through INFHelper
 * and turns the text into a checkbox state. On close it writes the states back with
 * Utilities.convertBoolToString and shuts the form even if the write fails. Load and close must
 * use identical section and key spellings, or saved values are not found again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace proxychange
{

    /// <summary>
    /// Some option for change proxy
    /// </summary>
    public class frmOption : Form
    {
        private CheckBox ckHideWindowWhenStartup;
        private CheckBox ckAutoStartup;
        private CheckBox ckCreateShortcut;
        private Button btnClose;
        private GroupBox groupBox1;
        private System.ComponentModel.IContainer components = null;
        public frmOption()
        {
            InitializeComponent();
            // Set after InitializeComponent, so this outer size replaces the one implied by the
            // designer's ClientSize of 417x160.
            this.Size = new Size(423, 188);
        }
        /// <summary>
        /// Close button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>Write the setting to the setting.inf file</remarks>
        void BtnCloseClick(object sender, EventArgs e)
        {
            try
            {
                // Each key is written in its own call, and the checkbox state is stored as
                // convertBoolToString renders it, so it must stay readable by convertStringToBool
                // on load.
                string strConfigFilePath = Application.StartupPath + @"\setting.inf";
                INFHelper.WritePrivateProfileString("Change Proxy Setting", "create shortcut indesktop", Utilities.convertBoolToString(ckCreateShortcut.Checked), strConfigFilePath);
                INFHelper.WritePrivateProfileString("Change Proxy Setting", "auto startup", Utilities.convertBoolToString(ckAutoStartup.Checked), strConfigFilePath);
                INFHelper.WritePrivateProfileString("Change Proxy Setting", "show window at startup", Utilities.convertBoolToString(ckHideWindowWhenStartup.Checked), strConfigFilePath);
            }
            catch (Exception ex)
            {
                MessageEx.ShowError("Can not apply setting");
                logHelper.logTransaction(ex);
            }
            // Reached after both success and a caught failure, so this button always closes the
            // dialog.
            this.Close();
        }
        /// <summary>
        /// Load form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>Read the setting from the setting.inf file to set the checkbox</remarks>
        void FrmOptionLoad(object sender, EventArgs e)
        {
            try
            {
                string strConfigFilePath = Application.StartupPath + @"\setting.inf";
                // An empty default is passed, so a missing file or key hands "" to
                // convertStringToBool.
                string strValue = INFHelper.GetIniFileString(strConfigFilePath, "Change Proxy Setting", "create shortcut indesktop", "");
                ckCreateShortcut.Checked = Utilities.convertStringToBool(strValue);
                strValue = INFHelper.GetIniFileString(strConfigFilePath, "Change Proxy Setting", "auto startup", "");
                ckAutoStartup.Checked = Utilities.convertStringToBool(strValue);
                strValue = INFHelper.GetIniFileString(strConfigFilePath, "Change Proxy Setting", "show window at startup", "");
                ckHideWindowWhenStartup.Checked = Utilities.convertStringToBool(strValue);
            }
            catch (Exception ex)
            {
                MessageEx.ShowError("Load setting");
                logHelper.logTransaction(ex);
            }
        }
        /// <summary>
        /// Dispose the object.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: three checkboxes in one group box plus the Close button, with the Click
        /// and Load events wired to the handlers above.
        /// </summary>
        void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ckHideWindowWhenStartup = new System.Windows.Forms.CheckBox();
            this.ckAutoStartup = new System.Windows.Forms.CheckBox();
            this.ckCreateShortcut = new System.Windows.Forms.CheckBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ckHideWindowWhenStartup);
            this.groupBox1.Controls.Add(this.ckAutoStartup);
            this.groupBox1.Controls.Add(this.ckCreateShortcut);
            this.groupBox1.Location = new System.Drawing.Point(2, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(410, 117);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // ckHideWindowWhenStartup
            // 
            this.ckHideWindowWhenStartup.Location = new System.Drawing.Point(21, 79);
            this.ckHideWindowWhenStartup.Name = "ckHideWindowWhenStartup";
            this.ckHideWindowWhenStartup.Size = new System.Drawing.Size(206, 24);
            this.ckHideWindowWhenStartup.TabIndex = 0;
            this.ckHideWindowWhenStartup.Text = "Not show this window at startup.";
            this.ckHideWindowWhenStartup.UseVisualStyleBackColor = true;
            // 
            // ckAutoStartup
            // 
            this.ckAutoStartup.Location = new System.Drawing.Point(21, 49);
            this.ckAutoStartup.Name = "ckAutoStartup";
            this.ckAutoStartup.Size = new System.Drawing.Size(283, 24);
            this.ckAutoStartup.TabIndex = 0;
            this.ckAutoStartup.Text = "Auto startup when window start.";
            this.ckAutoStartup.UseVisualStyleBackColor = true;
            // 
            // ckCreateShortcut
            // 
            this.ckCreateShortcut.Location = new System.Drawing.Point(21, 19);
            this.ckCreateShortcut.Name = "ckCreateShortcut";
            this.ckCreateShortcut.Size = new System.Drawing.Size(206, 24);
            this.ckCreateShortcut.TabIndex = 0;
            this.ckCreateShortcut.Text = "Create shortcut in the desktop.";
            this.ckCreateShortcut.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(176, 131);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
            // 
            // frmOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 160);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOption";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Option";
            this.Load += new System.EventHandler(this.FrmOptionLoad);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
