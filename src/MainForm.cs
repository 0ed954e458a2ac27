/*
 * Keeps a set of named manual proxy entries and a proxy auto-config file, and applies either one
 * to the Windows per-user Internet settings and to the browser helper classes. MainFormLoad reads
 * ProxyList.xml beside the executable into lstProxies and ckListProxies, and the two lists and the
 * file's Proxy nodes stay in the same order, so one list index also picks the matching file node.
 * On the Manual tab, iEventState records what the editor holds, and BtnSaveClick acts on it and
 * then resets it. The Automatic tab loads proxy.pac from the Windows directory into two list
 * boxes, rewrites the file from them, and points the registry and the browser at it. Settings from
 * setting.inf, the -quiet argument and minimizing to the tray decide when the window is visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;

namespace proxychange
{
	/// <summary>
	/// Main window; the designer layout comes from InitializeComponent, and every behaviour lives
	/// in the event handlers below it.
	/// </summary>
	public class MainForm : Form
	{
		#region controls
		private System.Windows.Forms.Timer timeHide;
		private ToolStripMenuItem optionToolStripMenuItem;
		private HelpProvider helpProvider1;
		private Button btnWhat;
		private ToolStripMenuItem deleteToolStripMenuItem1;
		private ToolStripMenuItem deleteToolStripMenuItem;
		private ContextMenuStrip rightMenuInUrlListAuto;
		private ContextMenuStrip rightMenuInProxyListAuto;
		private TextBox txtUrlNotUseProxyAuto;
		private Label label16;
		private Label label17;
		private ListBox lstUrlNotUseProxyAuto;
		private Label label15;
		private ToolStripMenuItem restoreWindowMenuSystemTray;
		private ToolStripMenuItem useProxyMenuSystemTray;
		private ToolStripMenuItem exitMenuSystemTray;
		private ToolStripSeparator toolStripMenuItem3;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem proxy2ToolStripMenuItem;
		private ToolStripMenuItem proxy1ToolStripMenuItem;
		private ContextMenuStrip contextMenuSystemTray;
		private NotifyIcon myNotify;
		private ToolTip toolTipUrlNotUsingProxy;
		private ToolTip toolTipHttpProxy;
		private Button btnHideWindow;
		private Button btnHideNow;
		private ListBox lstProxyAuto;
		private TextBox txtProxyAuto;
		private Button btnUsingAuto;
		private Button btnAddAuto;
		private Button btnSaveEditAuto;
		private Label label14;
		private Label label12;
		private Label label13;
		private GroupBox groupBox2;
		private TabPage tabPage2;
		private TabPage tabPage1;
		private TabControl tabControl1;
		private Button btnApply;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripMenuItem editToolStripMenuItem;
		private Button btnSave;
		private ToolStripStatusLabel lblStatus;
		private StatusStrip statusStrip1;
		private ToolStripMenuItem aboutToolStripMenuItem;
		private ToolStripMenuItem helpContextToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStripMenuItem fileToolStripMenuItem;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem applyNowToolStripMenuItem;
		private ToolStripMenuItem removeToolStripMenuItem;
		private ToolStripMenuItem addNewToolStripMenuItem;
		private ContextMenuStrip contextMenuStrip1;
		private TextBox txtAddressNotUseProxy;
		private CheckBox ckUseForAll;
		private TextBox txtSSLProxy;
		private TextBox txtFTPProxy;
		private TextBox txtGopherProxy;
		private TextBox txtSOCKSProxy;
		private TextBox txtSSLPort;
		private TextBox txtFTPPort;
		private TextBox txtGopherPort;
		private TextBox txtSOCKSPort;
		private TextBox txtNameProxy;
		private TextBox txtHttpProxy;
		private TextBox txtHttpPort;
		private CheckedListBox ckListProxies;
		private Label label11;
		private Label label3;
		private Label label5;
		private Label label7;
		private Label label9;
		private Label label4;
		private Label label6;
		private Label label8;
		private Label label10;
		private Label lblProxyName;
		private Label label1;
		private Label label2;
		private GroupBox groupBox1;
		/// <summary>
		/// Holds the timer, tooltips, tray icon and context menus created against it, so
		/// Dispose(bool) releases all of them together.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion
		#region variable
		/// <summary>
		/// Command-line argument; MainFormShown only compares it with "-quiet".
		/// </summary>
		public string strAgument = "";
		/// <summary>
		/// Shared by load, save and remove; save and remove reload it from disk before editing, so
		/// it reflects the file rather than earlier in-memory changes.
		/// </summary>
		XmlDocument xmlDocument = new XmlDocument();
		
		/// <summary>
		/// Same order as ckListProxies.Items and the Proxy nodes in the file, because
		/// RemoveToolStripMenuItemClick uses one index for all three.
		/// </summary>
		List<Proxy> lstProxies = new List<Proxy>();
		/// <summary>
		/// 1 after Add new, 2 after an entry is shown or Edit is clicked, -1 otherwise;
		/// BtnSaveClick sets it back to -1 whatever branch it took.
		/// </summary>
		int iEventState = -1;
		/// <summary>
		/// Stays empty when the file has no Proxy nodes, which makes the next save choose a random
		/// id.
		/// </summary>
		string strLastIdXml = "";
		/// <summary>
		/// Index of the entry last loaded into the editor.
		/// </summary>
		int iSelectIndex = -1;
		#endregion
		#region constructor
		/// <summary>
		/// Keeps the argument for MainFormShown; the parameterless constructor below leaves it
		/// empty, so that path never hides the window when it is shown.
		/// </summary>
		public MainForm(string strArgs)
		{
			strAgument=strArgs;
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		public MainForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		#endregion
		#region eventwithform
		/// <summary>
		/// Both Hide buttons are wired here; the form is only hidden, and the tray icon's
		/// double-click or Restore window shows it again.
		/// </summary>
		void btnHideWindowClick(object sender, EventArgs e)
		{
			this.Hide();
		}
		/// <summary>
		/// Settings, the tray menu and the PAC lists are set up before the XML is read, so a
		/// failure reading ProxyList.xml does not stop them.
		/// </summary>
		void MainFormLoad(object sender, EventArgs e)
		{	Load_Setting();
			Use_Notify();
			Load_PAC();
			// Replaces the help path set in InitializeComponent with one under the folder the
			// program runs from.
			helpProvider1.HelpNamespace=Application.StartupPath+"\\help.chm";
			editToolStripMenuItem.Visible=false;
			// Save and Apply stay disabled until an entry is selected in ckListProxies.
			btnSave.Enabled=false;
			btnApply.Enabled=false;
			ckListProxies.SelectionMode=SelectionMode.One;
		
			try
			{
				// The message does not stop the method; Load then throws for the missing file, and
				// the catch below reports and logs it.
				if(!File.Exists(Application.StartupPath+"\\ProxyList.xml"))
				{
					MessageBox.Show("File configuration is not found. Please reinstall");
				}
					xmlDocument.Load(Application.StartupPath+"\\ProxyList.xml");
				// Each child is read through the element indexer; if a node lacks one of them, the
				// indexer returns null and the InnerText access throws. Nodes read before that one
				// stay in lstProxies, but AddRange is never reached, so the list box stays empty.
				XmlNodeList nodelist = xmlDocument.SelectNodes("/ProxyList/Proxy");
				
				//create list of proxy. Each node as proxy
				foreach(XmlNode node in nodelist)
				{
					Proxy pro = new Proxy();
					pro.ProxyId =node["id"].InnerText;
					pro.ProxyName   =node["name"].InnerText;
					pro.httpProxy=node["httpProxy"].InnerText;
					pro.useProxyForAllProtocol=node["useProxyForAllProtocol"].InnerText;
					pro.sslProxy=node["sslProxy"].InnerText;
					pro.ftpProxy=node["ftpProxy"].InnerText;
					pro.gopherProxy=node["gopherProxy"].InnerText;
                    pro.socksProxy=node["socksProxy"].InnerText;
					pro.addressNotUseProxy = node["addressNotUseProxy"].InnerText;
					lstProxies.Add(pro);
					// After the loop this holds the id of the last node in document order, which
					// seeds the next id in BtnSaveClick.
					strLastIdXml = pro.ProxyId;
				}
				
				//finally. create list for the userinterface
				ckListProxies.Items.AddRange(lstProxies.ToArray());
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
				logHelper.logTransaction(ex.Message);
			}
		}
		void CkListProxiesSelectedIndexChanged(object sender, EventArgs e)
		{
			try{
				// SelectedItem is null when the selection is cleared, for example after a Remove,
				// and the early return leaves the editor as it was.
				Proxy pro = (Proxy) ckListProxies.SelectedItem;
                if (pro == null)
                    return;

			editToolStripMenuItem.Enabled=true;
			iEventState=2;
			btnSave.Enabled=true;
			btnApply.Enabled=true;
			iSelectIndex = ckListProxies.SelectedIndex;
			txtNameProxy.Text = pro.ProxyName;
			// Setting the HTTP boxes fires their TextChanged handlers, which may copy HTTP into
			// the other protocol boxes while ckUseForAll still has the previous entry's state. The
			// SSL, FTP, Gopher and SOCKS assignments below overwrite those copies, so they must
			// come after.
			txtHttpProxy.Text = Utilities.convertToAddressAndPort(pro.httpProxy)[0];
			txtHttpPort.Text = Utilities.convertToAddressAndPort(pro.httpProxy)[1];
			// Only "yes", in any letter case, checks the box; any other stored text leaves it
			// unchecked.
			ckUseForAll.Checked = pro.useProxyForAllProtocol.ToLower().Equals("yes");
			txtSSLProxy.Text = Utilities.convertToAddressAndPort(pro.sslProxy)[0];
			txtSSLPort.Text = Utilities.convertToAddressAndPort(pro.sslProxy)[1];
			txtFTPProxy.Text = Utilities.convertToAddressAndPort(pro.ftpProxy)[0];
			txtFTPPort.Text = Utilities.convertToAddressAndPort(pro.ftpProxy)[1];
			txtGopherProxy.Text = Utilities.convertToAddressAndPort(pro.gopherProxy)[0];
			txtGopherPort.Text = Utilities.convertToAddressAndPort(pro.gopherProxy)[1];
            txtSOCKSProxy.Text = Utilities.convertToAddressAndPort(pro.socksProxy)[0];
			txtSOCKSPort.Text =Utilities.convertToAddressAndPort(pro.socksProxy)[1];	
			txtAddressNotUseProxy.Text = pro.addressNotUseProxy;
			// Setting Checked to the value it already has raises no CheckedChanged, so the call is
			// made directly to keep the enabled state of the protocol boxes in step.
			CkUseForAllCheckedChanged(null,null);
			lblStatus.Text="";
			}catch(IndexOutOfRangeException){
				lblStatus.Text="No information.";
				
				txtHttpProxy.Text="";
				txtHttpPort.Text="";
				ckUseForAll.Checked=true;
				txtSSLProxy.Text="";
				txtSSLPort.Text="";
				txtFTPProxy.Text="";
				txtFTPPort.Text="";
				txtGopherProxy.Text="";
				txtGopherPort.Text="";
				txtSOCKSProxy.Text="";
				txtSOCKSPort.Text="";
                
				
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
				lblStatus.Text="The application fails";
				logHelper.logTransaction(ex);
			}
		}
		/// <summary>
		/// While the box is checked, the other protocol boxes are disabled and filled from HTTP by
		/// the two TextChanged handlers below.
		/// </summary>
		void CkUseForAllCheckedChanged(object sender, EventArgs e)
		{
			txtSOCKSPort.Enabled=txtSOCKSProxy.Enabled= txtGopherPort.Enabled=txtGopherProxy.Enabled=
				txtFTPPort.Enabled=txtFTPProxy.Enabled=txtSSLPort.Enabled=txtSSLProxy.Enabled=!ckUseForAll.Checked;
		}
		/// <summary>
		/// Applies the selected manual entry to the registry, the browser helper classes and the
		/// check marks in ckListProxies, then to the browser preferences in the finally block.
		/// </summary>
		void btnApplyEvent(object sender, EventArgs e)
		{
			Proxy pro = new Proxy();
			try{
			pro = (Proxy) ckListProxies.SelectedItem;
			// Opened writable (second argument true) so the SetValue and DeleteValue calls below
			// can change it.
			RegistryKey Regkey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings",true);
			// A blank HTTP address (BtnSaveClick stores it as ":") means "no proxy". Only in that
			// case is ProxyEnable cleared here; otherwise enabling is left to Proxies.SetProxy.
			if(Utilities.convertToAddressAndPort(pro.httpProxy)[0].Trim().Equals(""))
			{
				Regkey.SetValue("ProxyEnable",0);
                pro.useProxy=false;
                IDMPrefrences.setProxyForIDM(pro);
			}
			else
			{
				pro.useProxy=true;
                IDMPrefrences.setProxyForIDM(pro);
             
			}
             // Removing AutoConfigURL cancels the PAC setting that BtnUsingAutoClick writes, so
             // the manual proxy takes effect; false means a missing value raises no exception.
             Regkey.DeleteValue("AutoConfigURL", false);  // delete if exist
             Regkey.Close();

			Proxies.SetProxy(pro.httpProxy,pro.addressNotUseProxy);
			lblStatus.Text="Applied successfully !";
			// All marks are cleared first, so only the applied entry is left checked.
			for(int i =0;i<ckListProxies.Items.Count;i++)
			{
				ckListProxies.SetItemChecked(i, false);
			}
			
			ckListProxies.SetItemChecked(ckListProxies.SelectedIndex, true);
			}catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
				lblStatus.Text="The application fails";
				logHelper.logTransaction(ex);
			}
			finally{

            // Runs even if the registry step above threw, so the browser preferences are still
            // updated.
            bool bFireFoxRestarted = false;
            string strFirePath = "";
            try
            {
                strFirePath = Utilities.checkFireFoxInstalled();
                if (!strFirePath.Equals(""))
                {
                    if (Utilities.checkFireFoxOpened())
                    {
                        if (MessageBox.Show("Do you want to restart FireFox now?", "Proxy change", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            Utilities.killFireFoxProcess();
                            bFireFoxRestarted = true;
                        }
                        else
                        {
                            lblStatus.Text = "The FireFox need restart to apply new proxy !";
                        }
                    }
                    // The no-proxy choice uses the HTTP box as it now stands in the editor, not
                    // the stored entry.
                    if (txtHttpProxy.Text.Equals(""))
                    {
                        FFPreferences.noProxy();
                    }
                    else
                    {
                        // The bypass list and the all-protocols flag also come from the editor
                        // controls, while the addresses come from the stored entry.
                        FFPreferences.setProxy(pro.httpProxy, pro.sslProxy, pro.ftpProxy, pro.gopherProxy, pro.socksProxy, txtAddressNotUseProxy.Text, "", 1, ckUseForAll.Checked);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
                logHelper.logTransaction(ex);

            }
            finally
            {


                // The browser is reopened only if it was killed above; the call without a path is
                // tried first, then the installed path found earlier.
                if (bFireFoxRestarted)
                {
                    if(!Utilities.openFireFox())
                    if(!Utilities.openFireFox(strFirePath))
                    MessageBox.Show("Firefox can not re-open automatically. Please re-open Firefox manually !");
                }
            }

			}
		}
		/// <summary>
		/// This handler and TxtHttpPortTextChanged are identical, so typing in either box keeps all
		/// four protocol pairs equal to HTTP while ckUseForAll is checked.
		/// </summary>
		void TxtHttpProxyTextChanged(object sender, EventArgs e)
		{
			if(ckUseForAll.Checked)
			{
				txtSSLProxy.Text = txtHttpProxy.Text;
				txtSSLPort.Text = txtHttpPort.Text;
				txtFTPProxy.Text = txtHttpProxy.Text;
				txtFTPPort.Text = txtHttpPort.Text;
				txtGopherProxy.Text = txtHttpProxy.Text;
				txtGopherPort.Text = txtHttpPort.Text;
				txtSOCKSProxy.Text= txtHttpProxy.Text;
				txtSOCKSPort.Text= txtHttpPort.Text;
			}
		}
		void TxtHttpPortTextChanged(object sender, EventArgs e)
		{
			if(ckUseForAll.Checked)
			{
				txtSSLProxy.Text = txtHttpProxy.Text;
				txtSSLPort.Text = txtHttpPort.Text;
				txtFTPProxy.Text = txtHttpProxy.Text;
				txtFTPPort.Text = txtHttpPort.Text;
				txtGopherProxy.Text = txtHttpProxy.Text;
				txtGopherPort.Text = txtHttpPort.Text;
				txtSOCKSProxy.Text= txtHttpProxy.Text;
				txtSOCKSPort.Text= txtHttpPort.Text;
			}
		}
		/// <summary>
		/// Prepares the editor for a new entry; the name and bypass boxes keep their current text,
		/// and state 1 makes the next Save append an entry.
		/// </summary>
		void AddNewToolStripMenuItemClick(object sender, EventArgs e)
		{
			btnSave.Enabled=true;
			lblStatus.Text="Please enter new content.";
			txtHttpProxy.Text="";
			txtHttpPort.Text="";
			txtSSLProxy.Text="";
			txtSSLPort.Text="";
			txtFTPProxy.Text="";
			txtFTPPort.Text="";
			txtGopherProxy.Text="";
			txtGopherPort.Text="";
			txtSOCKSProxy.Text="";
			txtSOCKSPort.Text="";
			ckUseForAll.Checked=true;
			iEventState=1;
		}
		
		/// <summary>
		/// Only state 1 writes anything, and state 2 just shows a message; the state is reset to -1
		/// at the end, so a second click reports no data until Add new or a new selection.
		/// </summary>
		void BtnSaveClick(object sender, EventArgs e)
		{
			try
			{
				if(iEventState==1)
				{
					Proxy pro = new Proxy();
					pro.ProxyName=txtNameProxy.Text;
					pro.httpProxy=txtHttpProxy.Text+":"+txtHttpPort.Text;
					pro.useProxyForAllProtocol = ckUseForAll.Checked?"yes":"no";
					pro.sslProxy=txtSSLProxy.Text+":"+txtSSLPort.Text;
					pro.ftpProxy=txtFTPProxy.Text+":"+txtFTPPort.Text;
					pro.gopherProxy=txtGopherProxy.Text+":"+txtGopherPort.Text;
					pro.socksProxy=txtSOCKSProxy.Text+":"+txtSOCKSPort.Text;
					pro.addressNotUseProxy=txtAddressNotUseProxy.Text;
					//add to list proxy
					lstProxies.Add(pro);
					// Added at the end of both lists here and at the end of the file below, which
					// keeps the three in the same order.
					ckListProxies.Items.Add(pro);
					
					//save to file xml
					if(!File.Exists(Application.StartupPath+"\\ProxyList.xml"))
				{
					MessageBox.Show("File configuration is not found. Please reinstall");
				}
					// The document is reloaded from disk before the new node is added; if the file
					// is missing, the throw goes to the catch below.
					xmlDocument.Load(Application.StartupPath+"\\ProxyList.xml");
					XmlDocumentFragment xmlDocumentFragment = xmlDocument.CreateDocumentFragment();
					int newId =0;
					// strLastIdXml holds the id of the last <Proxy> node read in MainFormLoad or saved
					// here.
					// TryParse leaves newId at 0 when it fails, which sends control to the random
					// branch.
					Int32.TryParse(strLastIdXml,out newId);
					Random rnd = new Random();
					// Example: strLastIdXml "41" gives 42. Empty or non-numeric text gives 0, and
					// Next(21474836)*100 is a multiple of 100 from 0 to 2147483500, which fits in
					// an int. If Next returns 0, the stored id is 0 and the following save takes
					// this branch again.
					if(newId==0)
					{
						newId= rnd.Next(int.MaxValue / 100)*100;
					}
					else
					{
						newId++;
					}
					
					// Text fields are wrapped in CDATA sections, while the id and the yes/no flag
					// are written as plain element text.
					xmlDocumentFragment.InnerXml = "<Proxy><id>"+newId+"</id><name><![CDATA["+pro.ProxyName+"]]></name><httpProxy><![CDATA["+pro.httpProxy+"]]></httpProxy><useProxyForAllProtocol>"+pro.useProxyForAllProtocol+"</useProxyForAllProtocol><sslProxy><![CDATA["+pro.sslProxy+"]]></sslProxy><ftpProxy><![CDATA["+pro.ftpProxy+"]]></ftpProxy><gopherProxy><![CDATA["+pro.gopherProxy+"]]></gopherProxy><socksProxy><![CDATA["+pro.socksProxy+"]]></socksProxy><addressNotUseProxy><![CDATA["+pro.addressNotUseProxy+"]]></addressNotUseProxy></Proxy>";
					XmlNode node = xmlDocument.DocumentElement;
					node.InsertAfter(xmlDocumentFragment, node.LastChild);
					xmlDocument.Save(Application.StartupPath+"\\ProxyList.xml");
					// Advanced only after the save succeeds, so the next new entry follows this
					// id.
					strLastIdXml = newId.ToString();
					
					lblStatus.Text="Saved sucessfull.";
				}else if(iEventState==2)
				{
					MessageBox.Show("Save edit");
				}else if(iEventState==-1){
					MessageBox.Show("No data to save");
				}
			}catch(Exception ex)
			{
				MessageBox.Show("Error in write data");
				logHelper.logTransaction(ex);
			}
			iEventState=-1;
		}
		
	

		/// <summary>
		/// Removes the selected entry from the list box, from lstProxies and from the file; the
		/// in-memory lists are already changed when the file step runs.
		/// </summary>
		void RemoveToolStripMenuItemClick(object sender, EventArgs e)
		{
			try
			{
				int iIndex = ckListProxies.SelectedIndex;
				if(iIndex<0)
					return;
				// A negative index has already returned above, so this index is valid for both
				// lists, which have the same length.
				lstProxies.RemoveAt(iIndex);
				ckListProxies.Items.RemoveAt(iIndex);
				
				//remove from file xml. The file order is the list order, so the node at the same
				//position is the one removed.
				xmlDocument.Load(Application.StartupPath+"\\ProxyList.xml");
				XmlNode node = xmlDocument.DocumentElement;
				node.RemoveChild(xmlDocument.SelectNodes("/ProxyList/Proxy")[iIndex]);
				xmlDocument.Save(Application.StartupPath+"\\ProxyList.xml");
			}catch(Exception ex)
			{
				MessageBox.Show("Error in write data");
				logHelper.logTransaction(ex);
			}
			iEventState=-1;
		}

		void EditToolStripMenuItemClick(object sender, EventArgs e)
		{	
		iEventState=2;
		}
		#region setting
		/// <summary>
		/// Reads the startup options from setting.inf beside the executable; each value goes
		/// through convertStringToBool, and any exception is logged without stopping the load.
		/// </summary>
		private void Load_Setting()
        {
            try
            {
                string strINFFilePath = Application.StartupPath + "\\setting.inf";
                string strApplicationPath = Application.StartupPath + "\\proxychange.exe";
                string strIconFilePath = Application.StartupPath + "\\shortcut.ico";
                // The shortcut name is the product name plus a fixed suffix, and the File.Exists
                // check stops the shortcut being created again on every start.
                string strShorcurName = Application.ProductName + " 1.0RC1";
                string strInfo = INFHelper.GetIniFileString(strINFFilePath, "Change Proxy Setting", "create shortcut indesktop", "");
                if (Utilities.convertStringToBool(strInfo))
                {
                    if (!File.Exists(Utilities.getUserApplicationDesktopDirectory() + strShorcurName + ".lnk"))
                        Utilities.createShortcutToDesktop(strShorcurName, strApplicationPath, "Change Proxy Fastest", strIconFilePath);
                }
                bool bHideWindowAutoStartup = false;
                // When this value converts to true, the startup entry below gets " -quiet", which
                // makes MainFormShown hide the window.
                strInfo = INFHelper.GetIniFileString(strINFFilePath, "Change Proxy Setting", "show window at startup", "");
                if (Utilities.convertStringToBool(strInfo))
                {
                    bHideWindowAutoStartup = true;
                }
                strInfo = INFHelper.GetIniFileString(strINFFilePath, "Change Proxy Setting", "auto startup", "");
                if (Utilities.convertStringToBool(strInfo))
                {
                    if (bHideWindowAutoStartup)
                    {
                        Utilities.setAutoStartup(Application.ProductName, strApplicationPath + " -quiet");
                    }
                    else
                    {
                        Utilities.setAutoStartup(Application.ProductName, strApplicationPath);
                    }

                }
                else
                {
                    // When auto startup is off, any existing entry is removed, so the registered
                    // command always follows the current file.
                    Utilities.deleteAutoStartup(Application.ProductName, strApplicationPath);
                }
            }
            catch (Exception ex)
            {
                logHelper.logTransaction(ex);
            }
        }
		#endregion

		/// <summary>
		/// Rebuilds the two Automatic-tab lists from proxy.pac in the Windows directory, reading
		/// back the format BtnSaveEditAutoClick writes; if the file is missing, the lists stay
		/// empty.
		/// </summary>
		private void Load_PAC()
		{
			string strFilePathPAC = Utilities.getWindowDirectory()+"\\proxy.pac";
			List<string> lstLine = null;
			if (File.Exists(strFilePathPAC))
			{
				lstLine = Utilities.readFile(strFilePathPAC);
			}
			if (lstLine == null)
				return;
			List<string> lstUrlNotUseProxy=new List<string>();
			List<string> lstProxy=new List<string>();
			for (int i = 0; i < lstLine.Count; i++)
			{
				// Bypass lines are tested first, so a line holding both patterns counts as a
				// bypass URL.
				if (lstLine[i].Contains("shExpMatch"))
				{
					string strTemp = "";
					try
					{
						string[] strArry1 = lstLine[i].Split('(');
						strTemp = strArry1[2].Substring(0, strArry1[2].IndexOf(')'));
						strTemp = strTemp.Split(',')[1];
						strTemp = strTemp.Replace('"', ' ').Trim();
						strArry1 = null;
					}
					catch (Exception ex)
					{
						strTemp = "";
						logHelper.logTransaction(ex);
					}
					if (!strTemp.Equals(""))
						lstUrlNotUseProxy.Add(strTemp);
				}
				else if (lstLine[i].Contains("return \"PROXY"))
				{
					string strTemp = "";
					try
					{
						// This reads `return "PROXY a:1; PROXY b:2";`. The text between the first
						// pair of quotes, minus each PROXY, is "a:1;  b:2". Splitting on ';' gives
						// "a:1" and "  b:2". The leading spaces are kept in the list, and the
						// writer trims them again on save.
						string[] strArry1 = lstLine[i].Split('"');
						strTemp = strArry1[1];
						strTemp = strTemp.Replace("PROXY", "").Trim();
						strArry1 = null;
					}
					catch (Exception ex)
					{
						strTemp = "";
						logHelper.logTransaction(ex);
					}
					// A file written with an empty proxy list holds return "PROXY";, which leaves
					// nothing after PROXY is removed, so no entry is added.
					if (strTemp.Equals(""))
						continue;
					string[] arry = strTemp.Split(';');
					lstProxy.AddRange(arry);
					arry = null;
				}
			}
            
			lstProxyAuto.Items.AddRange(lstProxy.ToArray());
			lstUrlNotUseProxyAuto.Items.AddRange(lstUrlNotUseProxy.ToArray());
		}
		/// <summary>
		/// Adds the trimmed text of each box to its list when it is not blank, then clears both
		/// boxes; nothing is written to disk until Save edit.
		/// </summary>
		private void BtnAddAutoClick(object sender, EventArgs e)
		{
			try
			{
				if (!txtProxyAuto.Text.Trim().Equals(""))
				{
					lstProxyAuto.Items.Add(txtProxyAuto.Text.Trim());
				}
				if (!txtUrlNotUseProxyAuto.Text.Trim().Equals(""))
				{
					lstUrlNotUseProxyAuto.Items.Add(txtUrlNotUseProxyAuto.Text.Trim());
				}
			}
			catch (Exception ex)
			{
				logHelper.logTransaction(ex);
			}
            txtUrlNotUseProxyAuto.Text = "";
            txtProxyAuto.Text = "";
			
		}
		private void BtnSaveEditAutoClick(object sender, EventArgs e)
		{
			string strFileContent = "function FindProxyForURL(url, host) {\n";
			for (int i = 0; i < lstUrlNotUseProxyAuto.Items.Count; i++)
			{
				strFileContent = strFileContent + "if (shExpMatch(url,\"" + lstUrlNotUseProxyAuto.Items[i].ToString().Trim() + "\")) {return \"DIRECT\";}\n";
			}
			// Each proxy gets its own PROXY keyword, separated by "; ". With a:1 and b:2 the line
			// becomes return "PROXY a:1; PROXY b:2";.
			strFileContent = strFileContent + "return \"PROXY";
			for (int i = 0; i < lstProxyAuto.Items.Count; i++)
			{
				strFileContent = strFileContent + (i > 0 ? " PROXY " : " ") + lstProxyAuto.Items[i].ToString().Trim() + ";";
			}
			// Without this, two proxies would end in ...PROXY b:2;"; with a semicolon inside the
			// quoted string.
			if (strFileContent.EndsWith(";"))
				strFileContent = strFileContent.Substring(0, strFileContent.Length - 1); //remove last character `;`
			strFileContent = strFileContent + "\";\n}";
			string strFilePathPAC = Utilities.getWindowDirectory()+"\\proxy.pac";
            if (Utilities.writeStringToFile(strFilePathPAC, strFileContent, false))
                MessageBox.Show("Success");
		}
		/// <summary>
		/// The empty catch covers SelectedItem being null, which happens when the selection is
		/// cleared, for example after a delete.
		/// </summary>
		private void LstProxyAutoSelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				txtProxyAuto.Text = lstProxyAuto.SelectedItem.ToString();
			}
			catch
			{
			}
		}
		private void LstUrlNotUseProxyAutoSelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				txtUrlNotUseProxyAuto.Text = lstUrlNotUseProxyAuto.SelectedItem.ToString();
			}
			catch
			{
			}
		}
		/// <summary>
		/// With no selection, SelectedIndex is -1 and RemoveAt throws; the exception is only
		/// logged.
		/// </summary>
		private void DeleteToolStripMenuItem1Click(object sender, EventArgs e)
		{
			try
			{
				lstUrlNotUseProxyAuto.Items.RemoveAt(lstUrlNotUseProxyAuto.SelectedIndex);
			}
			catch (Exception ex)
			{
				logHelper.logTransaction(ex);
			}
		}
		private void DeleteToolStripMenuItemClick(object sender, EventArgs e)
		{
			try
			{
				lstProxyAuto.Items.RemoveAt(lstProxyAuto.SelectedIndex);
			}
			catch (Exception ex)
			{
				logHelper.logTransaction(ex);
			}
		}
		/// <summary>
		/// Switches to the PAC file by writing AutoConfigURL, then offers to restart each open
		/// browser so it picks up the change; restarts run in the finally block, so they happen
		/// even after a later step fails.
		/// </summary>
		private void BtnUsingAutoClick(object sender, EventArgs e)
		{
			string strFirePath = "";
			bool bFireFoxRestarted = false;
			bool bIERestarted = false;
			try
			{
				RegistryKey Regkey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings", true);
				// The registry value and the Firefox preference below are two URL spellings of
				// the proxy.pac that BtnSaveEditAutoClick writes in the Windows directory. With
				// c:\windows they are file://c:/windows/proxy.pac and file:///c|/windows/proxy.pac.
				string strPathPAC = Utilities.getWindowDirectory().Replace('\\', '/') + "/proxy.pac";
				Regkey.SetValue("AutoConfigURL", "file://" + strPathPAC);
				// ProxyEnable 0 turns off the manual proxy, so only the auto-config URL applies;
				// btnApplyEvent undoes this by deleting AutoConfigURL.
				Regkey.SetValue("ProxyEnable", 0);
				Regkey.Close();
				if (Utilities.checkIEOpened())
				{
					if (MessageBox.Show("Do you want to restart InternetExplorer now?", "Proxy change", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						Utilities.killIEProcess();
						bIERestarted = true;
					}
					else
					{
						lblStatus.Text = "The Internet Explorer need restart to apply setting!";
					}
				}
				strFirePath = Utilities.checkFireFoxInstalled();
				if (!strFirePath.Equals(""))
				{
					if (Utilities.checkFireFoxOpened())
					{
						if (MessageBox.Show("Do you want to restart FireFox now?", "Proxy change", MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							Utilities.killFireFoxProcess();
							bFireFoxRestarted = true;
						}
						else
						{
							lblStatus.Text = "The FireFox need restart to apply new setting!";
						}
					}
                    // The browser preference is written only when checkFireFoxInstalled returned a
                    // path, and the success text only appears on that branch.
                    FFPreferences.setPacFile("file:///" + strPathPAC.Replace(':', '|'));
					lblStatus.Text = "Apply PAC setting success !";
				}
			}
			catch (Exception ex)
			{
				logHelper.logTransaction(ex);
				lblStatus.Text = "Apply false !";
			}
			finally
			{
				if (bFireFoxRestarted)
				{
                    if(!Utilities.openFireFox())
                        if (!Utilities.openFireFox(strFirePath))
                            MessageBox.Show("Firefox can not re-open automatically. Please re-open Firefox manually !");
				}
				if (bIERestarted)
				{
					// Started again by executable name, only when it was killed above.
					Process.Start("iexplore.exe");
				}
			}
		}
		
		void AboutToolStripMenuItemClick(object sender, EventArgs e)
		{
			MessageBox.Show("Copyright(c) by Demo Developer" +
			                "\nEmail:developer@contact.example");
		}
		
		/// <summary>
		/// Disposing the form also runs Dispose(bool), which releases components and so removes the
		/// tray icon.
		/// </summary>
		void ExitToolStripMenuItemClick(object sender, EventArgs e)
		{
			base.Dispose();
		}
		
		void BtnWhatClick(object sender, EventArgs e)
		{
			MessageBox.Show("A proxy auto-config (PAC) file defines how web browsers and other user agents can automatically choose the appropriate proxy server (access method) for fetching a given URL.","It is:",MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
		
		void OptionToolStripMenuItemClick(object sender, EventArgs e)
		{
			frmOption frm = new frmOption();
			frm.ShowDialog();
		}
		
		void RestoreWindowMenuSystemTrayClick(object sender, EventArgs e)
		{
			base.Show();
		}
		/// <summary>
		/// Runs after Load; with "-quiet" in any letter case and surrounding spaces, the window is
		/// hidden as soon as it first appears.
		/// </summary>
		void MainFormShown(object sender, EventArgs e)
		{	
			if(strAgument.Trim().ToLower().Equals("-quiet"))
				{
					this.Hide();
				}
		}
		#endregion
		/// <summary>
		/// Only a managed dispose releases components, whose members were created against
		/// this.components in InitializeComponent.
		/// </summary>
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
		/// Designer-built layout that creates the controls, sets their positions and texts, and
		/// wires every event handler above; the tray menu is attached later by Use_Notify, and the
		/// help path set here is replaced in MainFormLoad.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.applyNowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpContextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnHideWindow = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.label11 = new System.Windows.Forms.Label();
			this.txtAddressNotUseProxy = new System.Windows.Forms.TextBox();
			this.ckUseForAll = new System.Windows.Forms.CheckBox();
			this.txtSOCKSPort = new System.Windows.Forms.TextBox();
			this.txtGopherPort = new System.Windows.Forms.TextBox();
			this.txtFTPPort = new System.Windows.Forms.TextBox();
			this.txtSSLPort = new System.Windows.Forms.TextBox();
			this.txtHttpPort = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtSOCKSProxy = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtGopherProxy = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtFTPProxy = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtSSLProxy = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtHttpProxy = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtNameProxy = new System.Windows.Forms.TextBox();
			this.lblProxyName = new System.Windows.Forms.Label();
			this.ckListProxies = new System.Windows.Forms.CheckedListBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnWhat = new System.Windows.Forms.Button();
			this.btnHideNow = new System.Windows.Forms.Button();
			this.btnUsingAuto = new System.Windows.Forms.Button();
			this.lstUrlNotUseProxyAuto = new System.Windows.Forms.ListBox();
			this.rightMenuInUrlListAuto = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.deleteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.lstProxyAuto = new System.Windows.Forms.ListBox();
			this.rightMenuInProxyListAuto = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.label17 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.btnSaveEditAuto = new System.Windows.Forms.Button();
			this.btnAddAuto = new System.Windows.Forms.Button();
			this.txtUrlNotUseProxyAuto = new System.Windows.Forms.TextBox();
			this.txtProxyAuto = new System.Windows.Forms.TextBox();
			this.toolTipHttpProxy = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipUrlNotUsingProxy = new System.Windows.Forms.ToolTip(this.components);
			this.myNotify = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenuSystemTray = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.restoreWindowMenuSystemTray = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.useProxyMenuSystemTray = new System.Windows.Forms.ToolStripMenuItem();
			this.proxy1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.proxy2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.exitMenuSystemTray = new System.Windows.Forms.ToolStripMenuItem();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.timeHide = new System.Windows.Forms.Timer(this.components);
			this.contextMenuStrip1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.rightMenuInUrlListAuto.SuspendLayout();
			this.rightMenuInProxyListAuto.SuspendLayout();
			this.contextMenuSystemTray.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.addNewToolStripMenuItem,
									this.editToolStripMenuItem,
									this.removeToolStripMenuItem,
									this.toolStripMenuItem2,
									this.applyNowToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(132, 98);
			// 
			// addNewToolStripMenuItem
			// 
			this.addNewToolStripMenuItem.Name = "addNewToolStripMenuItem";
			this.addNewToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
			this.addNewToolStripMenuItem.Text = "Add new";
			this.addNewToolStripMenuItem.Click += new System.EventHandler(this.AddNewToolStripMenuItemClick);
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.Enabled = false;
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
			this.editToolStripMenuItem.Text = "Edit";
			this.editToolStripMenuItem.Click += new System.EventHandler(this.EditToolStripMenuItemClick);
			// 
			// removeToolStripMenuItem
			// 
			this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
			this.removeToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
			this.removeToolStripMenuItem.Text = "Remove";
			this.removeToolStripMenuItem.Click += new System.EventHandler(this.RemoveToolStripMenuItemClick);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(128, 6);
			// 
			// applyNowToolStripMenuItem
			// 
			this.applyNowToolStripMenuItem.Name = "applyNowToolStripMenuItem";
			this.applyNowToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
			this.applyNowToolStripMenuItem.Text = "Apply now";
			this.applyNowToolStripMenuItem.Click += new System.EventHandler(this.btnApplyEvent);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.fileToolStripMenuItem,
									this.optionToolStripMenuItem,
									this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(602, 24);
			this.menuStrip1.TabIndex = 1;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(95, 22);
			this.exitToolStripMenuItem.Text = "Exit ";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItemClick);
			// 
			// optionToolStripMenuItem
			// 
			this.optionToolStripMenuItem.Name = "optionToolStripMenuItem";
			this.optionToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
			this.optionToolStripMenuItem.Text = "Option";
			this.optionToolStripMenuItem.Click += new System.EventHandler(this.OptionToolStripMenuItemClick);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.helpContextToolStripMenuItem,
									this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.helpToolStripMenuItem.Text = "Help";
			// 
			// helpContextToolStripMenuItem
			// 
			this.helpContextToolStripMenuItem.Name = "helpContextToolStripMenuItem";
			this.helpContextToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
			this.helpContextToolStripMenuItem.Text = "Help context";
			this.helpContextToolStripMenuItem.Click += new System.EventHandler(this.HelpContextToolStripMenuItemClick);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItemClick);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.lblStatus});
			this.statusStrip1.Location = new System.Drawing.Point(0, 438);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(602, 22);
			this.statusStrip1.TabIndex = 2;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// lblStatus
			// 
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(39, 17);
			this.lblStatus.Text = "Status";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(12, 27);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(581, 406);
			this.tabControl1.TabIndex = 3;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBox1);
			this.tabPage1.Location = new System.Drawing.Point(4, 23);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(573, 379);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Manual";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnSave);
			this.groupBox1.Controls.Add(this.btnHideWindow);
			this.groupBox1.Controls.Add(this.btnApply);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.txtAddressNotUseProxy);
			this.groupBox1.Controls.Add(this.ckUseForAll);
			this.groupBox1.Controls.Add(this.txtSOCKSPort);
			this.groupBox1.Controls.Add(this.txtGopherPort);
			this.groupBox1.Controls.Add(this.txtFTPPort);
			this.groupBox1.Controls.Add(this.txtSSLPort);
			this.groupBox1.Controls.Add(this.txtHttpPort);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtSOCKSProxy);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.txtGopherProxy);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.txtFTPProxy);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.txtSSLProxy);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.txtHttpProxy);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtNameProxy);
			this.groupBox1.Controls.Add(this.lblProxyName);
			this.groupBox1.Controls.Add(this.ckListProxies);
			this.groupBox1.Location = new System.Drawing.Point(6, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(553, 366);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(228, 332);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 14;
			this.btnSave.Text = "Sa&ve";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
			// 
			// btnHideWindow
			// 
			this.btnHideWindow.Location = new System.Drawing.Point(453, 331);
			this.btnHideWindow.Name = "btnHideWindow";
			this.btnHideWindow.Size = new System.Drawing.Size(75, 23);
			this.btnHideWindow.TabIndex = 16;
			this.btnHideWindow.Text = "&Hide";
			this.btnHideWindow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnHideWindow.UseVisualStyleBackColor = true;
			this.btnHideWindow.Click += new System.EventHandler(this.btnHideWindowClick);
			// 
			// btnApply
			// 
			this.btnApply.Location = new System.Drawing.Point(336, 332);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(89, 23);
			this.btnApply.TabIndex = 15;
			this.btnApply.Text = "&Apply Now";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApplyEvent);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(188, 228);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(351, 23);
			this.label11.TabIndex = 5;
			this.label11.Text = "Do not use this proxy server for addresses begining with:";
			// 
			// txtAddressNotUseProxy
			// 
			this.txtAddressNotUseProxy.Location = new System.Drawing.Point(188, 254);
			this.txtAddressNotUseProxy.Multiline = true;
			this.txtAddressNotUseProxy.Name = "txtAddressNotUseProxy";
			this.txtAddressNotUseProxy.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtAddressNotUseProxy.Size = new System.Drawing.Size(351, 55);
			this.txtAddressNotUseProxy.TabIndex = 13;
			this.toolTipUrlNotUsingProxy.SetToolTip(this.txtAddressNotUseProxy, "Use semicolons (;) to sparate entries.\r\nExample: *.corp.example;mail.corp.example");
			// 
			// ckUseForAll
			// 
			this.ckUseForAll.Location = new System.Drawing.Point(277, 88);
			this.ckUseForAll.Name = "ckUseForAll";
			this.ckUseForAll.Size = new System.Drawing.Size(262, 24);
			this.ckUseForAll.TabIndex = 4;
			this.ckUseForAll.Text = "U&se this proxy server for all protocols.";
			this.ckUseForAll.UseVisualStyleBackColor = true;
			this.ckUseForAll.CheckedChanged += new System.EventHandler(this.CkUseForAllCheckedChanged);
			// 
			// txtSOCKSPort
			// 
			this.txtSOCKSPort.Location = new System.Drawing.Point(480, 193);
			this.txtSOCKSPort.MaxLength = 5;
			this.txtSOCKSPort.Name = "txtSOCKSPort";
			this.txtSOCKSPort.Size = new System.Drawing.Size(59, 20);
			this.txtSOCKSPort.TabIndex = 12;
			// 
			// txtGopherPort
			// 
			this.txtGopherPort.Location = new System.Drawing.Point(480, 167);
			this.txtGopherPort.MaxLength = 5;
			this.txtGopherPort.Name = "txtGopherPort";
			this.txtGopherPort.Size = new System.Drawing.Size(59, 20);
			this.txtGopherPort.TabIndex = 10;
			// 
			// txtFTPPort
			// 
			this.txtFTPPort.Location = new System.Drawing.Point(480, 141);
			this.txtFTPPort.MaxLength = 5;
			this.txtFTPPort.Name = "txtFTPPort";
			this.txtFTPPort.Size = new System.Drawing.Size(59, 20);
			this.txtFTPPort.TabIndex = 8;
			// 
			// txtSSLPort
			// 
			this.txtSSLPort.Location = new System.Drawing.Point(480, 115);
			this.txtSSLPort.MaxLength = 5;
			this.txtSSLPort.Name = "txtSSLPort";
			this.txtSSLPort.Size = new System.Drawing.Size(59, 20);
			this.txtSSLPort.TabIndex = 6;
			// 
			// txtHttpPort
			// 
			this.txtHttpPort.Location = new System.Drawing.Point(480, 61);
			this.txtHttpPort.MaxLength = 5;
			this.txtHttpPort.Name = "txtHttpPort";
			this.txtHttpPort.Size = new System.Drawing.Size(59, 20);
			this.txtHttpPort.TabIndex = 3;
			this.txtHttpPort.TextChanged += new System.EventHandler(this.TxtHttpPortTextChanged);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(439, 193);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(35, 20);
			this.label10.TabIndex = 1;
			this.label10.Text = "Port:";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(439, 167);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(35, 20);
			this.label8.TabIndex = 1;
			this.label8.Text = "Port:";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(439, 141);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(35, 20);
			this.label6.TabIndex = 1;
			this.label6.Text = "Port:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(439, 115);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(35, 20);
			this.label4.TabIndex = 1;
			this.label4.Text = "Port:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(439, 61);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(35, 20);
			this.label2.TabIndex = 1;
			this.label2.Text = "Port:";
			// 
			// txtSOCKSProxy
			// 
			this.txtSOCKSProxy.Location = new System.Drawing.Point(277, 193);
			this.txtSOCKSProxy.MaxLength = 255;
			this.txtSOCKSProxy.Name = "txtSOCKSProxy";
			this.txtSOCKSProxy.Size = new System.Drawing.Size(148, 20);
			this.txtSOCKSProxy.TabIndex = 11;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(188, 193);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(82, 16);
			this.label9.TabIndex = 1;
			this.label9.Text = "SO&CKS proxy:";
			// 
			// txtGopherProxy
			// 
			this.txtGopherProxy.Location = new System.Drawing.Point(277, 167);
			this.txtGopherProxy.MaxLength = 255;
			this.txtGopherProxy.Name = "txtGopherProxy";
			this.txtGopherProxy.Size = new System.Drawing.Size(148, 20);
			this.txtGopherProxy.TabIndex = 9;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(188, 167);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(82, 16);
			this.label7.TabIndex = 1;
			this.label7.Text = "&Gopher proxy:";
			// 
			// txtFTPProxy
			// 
			this.txtFTPProxy.Location = new System.Drawing.Point(277, 141);
			this.txtFTPProxy.MaxLength = 255;
			this.txtFTPProxy.Name = "txtFTPProxy";
			this.txtFTPProxy.Size = new System.Drawing.Size(148, 20);
			this.txtFTPProxy.TabIndex = 7;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(188, 141);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(82, 16);
			this.label5.TabIndex = 1;
			this.label5.Text = "&FTP proxy:";
			// 
			// txtSSLProxy
			// 
			this.txtSSLProxy.Location = new System.Drawing.Point(277, 115);
			this.txtSSLProxy.MaxLength = 255;
			this.txtSSLProxy.Name = "txtSSLProxy";
			this.txtSSLProxy.Size = new System.Drawing.Size(148, 20);
			this.txtSSLProxy.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(188, 115);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(82, 16);
			this.label3.TabIndex = 1;
			this.label3.Text = "&SSL proxy:";
			// 
			// txtHttpProxy
			// 
			this.txtHttpProxy.Location = new System.Drawing.Point(277, 61);
			this.txtHttpProxy.MaxLength = 255;
			this.txtHttpProxy.Name = "txtHttpProxy";
			this.txtHttpProxy.Size = new System.Drawing.Size(148, 20);
			this.txtHttpProxy.TabIndex = 2;
			this.toolTipHttpProxy.SetToolTip(this.txtHttpProxy, "Using blank to set none proxy");
			this.txtHttpProxy.TextChanged += new System.EventHandler(this.TxtHttpProxyTextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(188, 61);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(82, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "&Http proxy:";
			// 
			// txtNameProxy
			// 
			this.txtNameProxy.Location = new System.Drawing.Point(277, 20);
			this.txtNameProxy.MaxLength = 255;
			this.txtNameProxy.Name = "txtNameProxy";
			this.txtNameProxy.Size = new System.Drawing.Size(192, 20);
			this.txtNameProxy.TabIndex = 1;
			// 
			// lblProxyName
			// 
			this.lblProxyName.Location = new System.Drawing.Point(188, 20);
			this.lblProxyName.Name = "lblProxyName";
			this.lblProxyName.Size = new System.Drawing.Size(82, 16);
			this.lblProxyName.TabIndex = 1;
			this.lblProxyName.Text = "&Name declare:";
			// 
			// ckListProxies
			// 
			this.ckListProxies.ContextMenuStrip = this.contextMenuStrip1;
			this.ckListProxies.FormattingEnabled = true;
			this.ckListProxies.Location = new System.Drawing.Point(12, 20);
			this.ckListProxies.Name = "ckListProxies";
			this.ckListProxies.Size = new System.Drawing.Size(170, 334);
			this.ckListProxies.TabIndex = 0;
			this.ckListProxies.SelectedIndexChanged += new System.EventHandler(this.CkListProxiesSelectedIndexChanged);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBox2);
			this.tabPage2.Location = new System.Drawing.Point(4, 23);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(573, 379);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Automatic (using PAC file)";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.btnWhat);
			this.groupBox2.Controls.Add(this.btnHideNow);
			this.groupBox2.Controls.Add(this.btnUsingAuto);
			this.groupBox2.Controls.Add(this.lstUrlNotUseProxyAuto);
			this.groupBox2.Controls.Add(this.lstProxyAuto);
			this.groupBox2.Controls.Add(this.label17);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.label15);
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Controls.Add(this.label16);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.btnSaveEditAuto);
			this.groupBox2.Controls.Add(this.btnAddAuto);
			this.groupBox2.Controls.Add(this.txtUrlNotUseProxyAuto);
			this.groupBox2.Controls.Add(this.txtProxyAuto);
			this.groupBox2.Location = new System.Drawing.Point(7, 7);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(560, 366);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			// 
			// btnWhat
			// 
			this.btnWhat.Location = new System.Drawing.Point(106, 327);
			this.btnWhat.Name = "btnWhat";
			this.btnWhat.Size = new System.Drawing.Size(112, 23);
			this.btnWhat.TabIndex = 10;
			this.btnWhat.Text = "What is this?";
			this.btnWhat.UseVisualStyleBackColor = true;
			this.btnWhat.Click += new System.EventHandler(this.BtnWhatClick);
			// 
			// btnHideNow
			// 
			this.btnHideNow.Location = new System.Drawing.Point(399, 326);
			this.btnHideNow.Name = "btnHideNow";
			this.btnHideNow.Size = new System.Drawing.Size(75, 23);
			this.btnHideNow.TabIndex = 7;
			this.btnHideNow.Text = "&Hide";
			this.btnHideNow.UseVisualStyleBackColor = true;
			this.btnHideNow.Click += new System.EventHandler(this.btnHideWindowClick);
			// 
			// btnUsingAuto
			// 
			this.btnUsingAuto.Location = new System.Drawing.Point(248, 326);
			this.btnUsingAuto.Name = "btnUsingAuto";
			this.btnUsingAuto.Size = new System.Drawing.Size(118, 23);
			this.btnUsingAuto.TabIndex = 6;
			this.btnUsingAuto.Text = "&Using this now";
			this.btnUsingAuto.UseVisualStyleBackColor = true;
			this.btnUsingAuto.Click += new System.EventHandler(this.BtnUsingAutoClick);
			// 
			// lstUrlNotUseProxyAuto
			// 
			this.lstUrlNotUseProxyAuto.ContextMenuStrip = this.rightMenuInUrlListAuto;
			this.lstUrlNotUseProxyAuto.FormattingEnabled = true;
			this.lstUrlNotUseProxyAuto.ItemHeight = 14;
			this.lstUrlNotUseProxyAuto.Location = new System.Drawing.Point(106, 232);
			this.lstUrlNotUseProxyAuto.Name = "lstUrlNotUseProxyAuto";
			this.lstUrlNotUseProxyAuto.Size = new System.Drawing.Size(388, 88);
			this.lstUrlNotUseProxyAuto.TabIndex = 5;
			this.lstUrlNotUseProxyAuto.SelectedIndexChanged += new System.EventHandler(this.LstUrlNotUseProxyAutoSelectedIndexChanged);
			// 
			// rightMenuInUrlListAuto
			// 
			this.rightMenuInUrlListAuto.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.deleteToolStripMenuItem1});
			this.rightMenuInUrlListAuto.Name = "rightMenuInUrlListAuto";
			this.rightMenuInUrlListAuto.Size = new System.Drawing.Size(108, 26);
			// 
			// deleteToolStripMenuItem1
			// 
			this.deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
			this.deleteToolStripMenuItem1.Size = new System.Drawing.Size(107, 22);
			this.deleteToolStripMenuItem1.Text = "&Delete";
			this.deleteToolStripMenuItem1.Click += new System.EventHandler(this.DeleteToolStripMenuItem1Click);
			// 
			// lstProxyAuto
			// 
			this.lstProxyAuto.ContextMenuStrip = this.rightMenuInProxyListAuto;
			this.lstProxyAuto.FormattingEnabled = true;
			this.lstProxyAuto.ItemHeight = 14;
			this.lstProxyAuto.Location = new System.Drawing.Point(106, 138);
			this.lstProxyAuto.Name = "lstProxyAuto";
			this.lstProxyAuto.Size = new System.Drawing.Size(388, 88);
			this.lstProxyAuto.TabIndex = 5;
			this.lstProxyAuto.SelectedIndexChanged += new System.EventHandler(this.LstProxyAutoSelectedIndexChanged);
			// 
			// rightMenuInProxyListAuto
			// 
			this.rightMenuInProxyListAuto.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.deleteToolStripMenuItem});
			this.rightMenuInProxyListAuto.Name = "rightMenuInProxyListAuto";
			this.rightMenuInProxyListAuto.Size = new System.Drawing.Size(108, 26);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
			this.deleteToolStripMenuItem.Text = "&Delete";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItemClick);
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(383, 60);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(136, 23);
			this.label17.TabIndex = 8;
			this.label17.Text = "Example: example.com/*";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(383, 22);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(136, 23);
			this.label13.TabIndex = 8;
			this.label13.Text = "Example: 10.15.30.4:8080";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(6, 232);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(94, 23);
			this.label15.TabIndex = 9;
			this.label15.Text = "Url not use proxy:";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(6, 138);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(57, 23);
			this.label14.TabIndex = 9;
			this.label14.Text = "Proxy list:";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(6, 60);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(94, 23);
			this.label16.TabIndex = 9;
			this.label16.Text = "Url not use proxy:";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(6, 22);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(42, 23);
			this.label12.TabIndex = 9;
			this.label12.Text = "Proxy:";
			// 
			// btnSaveEditAuto
			// 
			this.btnSaveEditAuto.Location = new System.Drawing.Point(291, 97);
			this.btnSaveEditAuto.Name = "btnSaveEditAuto";
			this.btnSaveEditAuto.Size = new System.Drawing.Size(75, 23);
			this.btnSaveEditAuto.TabIndex = 3;
			this.btnSaveEditAuto.Text = "&Save edit";
			this.btnSaveEditAuto.UseVisualStyleBackColor = true;
			this.btnSaveEditAuto.Click += new System.EventHandler(this.BtnSaveEditAutoClick);
			// 
			// btnAddAuto
			// 
			this.btnAddAuto.Location = new System.Drawing.Point(175, 97);
			this.btnAddAuto.Name = "btnAddAuto";
			this.btnAddAuto.Size = new System.Drawing.Size(75, 23);
			this.btnAddAuto.TabIndex = 2;
			this.btnAddAuto.Text = "&Add";
			this.btnAddAuto.UseVisualStyleBackColor = true;
			this.btnAddAuto.Click += new System.EventHandler(this.BtnAddAutoClick);
			// 
			// txtUrlNotUseProxyAuto
			// 
			this.txtUrlNotUseProxyAuto.Location = new System.Drawing.Point(106, 57);
			this.txtUrlNotUseProxyAuto.Name = "txtUrlNotUseProxyAuto";
			this.txtUrlNotUseProxyAuto.Size = new System.Drawing.Size(271, 20);
			this.txtUrlNotUseProxyAuto.TabIndex = 1;
			// 
			// txtProxyAuto
			// 
			this.txtProxyAuto.Location = new System.Drawing.Point(106, 19);
			this.txtProxyAuto.Name = "txtProxyAuto";
			this.txtProxyAuto.Size = new System.Drawing.Size(271, 20);
			this.txtProxyAuto.TabIndex = 1;
			// 
			// toolTipHttpProxy
			// 
			this.toolTipHttpProxy.IsBalloon = true;
			this.toolTipHttpProxy.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.toolTipHttpProxy.ToolTipTitle = "Tip";
			// 
			// toolTipUrlNotUsingProxy
			// 
			this.toolTipUrlNotUsingProxy.IsBalloon = true;
			this.toolTipUrlNotUsingProxy.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.toolTipUrlNotUsingProxy.ToolTipTitle = "Tip";
			// 
			// myNotify
			// 
			this.myNotify.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.myNotify.BalloonTipText = "Change proxy setting program.\r\n";
			this.myNotify.Icon = ((System.Drawing.Icon)(resources.GetObject("myNotify.Icon")));
			this.myNotify.Text = "Double click to show main window";
			this.myNotify.Visible = true;
			this.myNotify.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.MyNotifyMouseDoubleClick);
			// 
			// contextMenuSystemTray
			// 
			this.contextMenuSystemTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.restoreWindowMenuSystemTray,
									this.toolStripMenuItem3,
									this.useProxyMenuSystemTray,
									this.toolStripMenuItem1,
									this.exitMenuSystemTray});
			this.contextMenuSystemTray.Name = "contextMenuSystemTray";
			this.contextMenuSystemTray.Size = new System.Drawing.Size(159, 82);
			// 
			// restoreWindowMenuSystemTray
			// 
			this.restoreWindowMenuSystemTray.Name = "restoreWindowMenuSystemTray";
			this.restoreWindowMenuSystemTray.Size = new System.Drawing.Size(158, 22);
			this.restoreWindowMenuSystemTray.Text = "Restore window";
			this.restoreWindowMenuSystemTray.Click += new System.EventHandler(this.RestoreWindowMenuSystemTrayClick);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(155, 6);
			// 
			// useProxyMenuSystemTray
			// 
			this.useProxyMenuSystemTray.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.proxy1ToolStripMenuItem,
									this.proxy2ToolStripMenuItem});
			this.useProxyMenuSystemTray.Enabled = false;
			this.useProxyMenuSystemTray.Name = "useProxyMenuSystemTray";
			this.useProxyMenuSystemTray.Size = new System.Drawing.Size(158, 22);
			this.useProxyMenuSystemTray.Text = "Use proxy";
			// 
			// proxy1ToolStripMenuItem
			// 
			this.proxy1ToolStripMenuItem.Name = "proxy1ToolStripMenuItem";
			this.proxy1ToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
			this.proxy1ToolStripMenuItem.Text = "Proxy1";
			// 
			// proxy2ToolStripMenuItem
			// 
			this.proxy2ToolStripMenuItem.Name = "proxy2ToolStripMenuItem";
			this.proxy2ToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
			this.proxy2ToolStripMenuItem.Text = "Proxy2";
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(155, 6);
			// 
			// exitMenuSystemTray
			// 
			this.exitMenuSystemTray.Name = "exitMenuSystemTray";
			this.exitMenuSystemTray.Size = new System.Drawing.Size(158, 22);
			this.exitMenuSystemTray.Text = "Exit";
			this.exitMenuSystemTray.Click += new System.EventHandler(this.ExitMenuSystemTrayClick);
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = "D:\\Projects\\NetProjects\\proxychange\\proxychange\\bin\\Debug\\help.chm";
			// 
			// MainForm
			// 
			this.AcceptButton = this.btnHideNow;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(602, 460);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.helpProvider1.SetShowHelp(this, true);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Proxy changer";
			this.Load += new System.EventHandler(this.MainFormLoad);
			this.Shown += new System.EventHandler(this.MainFormShown);
			this.Resize += new System.EventHandler(this.MainFormResize);
			this.contextMenuStrip1.ResumeLayout(false);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.rightMenuInUrlListAuto.ResumeLayout(false);
			this.rightMenuInProxyListAuto.ResumeLayout(false);
			this.contextMenuSystemTray.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#region About Use Proxy when Window go to Notify
		/// <summary>
		/// Minimizing hides the form, so it leaves the taskbar and can only come back from the tray
		/// icon.
		/// </summary>
		void MainFormResize(object sender, EventArgs e)
		{
			if (FormWindowState.Minimized == this.WindowState)
			{
				this.Hide();
				myNotify.BalloonTipText = "I'm hide here. Double  click to show me up slightly!";
				myNotify.BalloonTipTitle = "Proxy change";
				// The value passed is the timeout in milliseconds; how long the tip stays is left
				// to Windows.
				myNotify.ShowBalloonTip(1);
			}
        }
		
		/// <summary>
		/// Showing alone would leave the window minimized, so the state is set back to Normal after
		/// Show.
		/// </summary>
		void MyNotifyMouseDoubleClick(object sender, MouseEventArgs e)
		{
			base.Show();
            this.WindowState = FormWindowState.Normal;
		}
		/// <summary>
		/// Attaches the tray menu to the icon at load time, since InitializeComponent does not.
		/// </summary>
		private void Use_Notify()
		{
			myNotify.ContextMenuStrip = contextMenuSystemTray;
		}
		
		/// <summary>
		/// Same disposal as the File menu exit; if disposal throws, the error is logged and Close
		/// is tried instead.
		/// </summary>
		void ExitMenuSystemTrayClick(object sender, EventArgs e)
		{
			try
			{
				base.Dispose();
			}
			catch(Exception ex)
			{
				logHelper.logTransaction(ex);
				this.Close();
			}
		}
		#endregion
		void HelpContextToolStripMenuItemClick(object sender, EventArgs e)
		{
			try
			{
				// Opens the .chm through the shell association for that file type; a failure is
				// only logged.
				Process.Start(Application.StartupPath+"\\help.chm");
			}
			catch(Exception ex)
			{
				logHelper.logTransaction(ex);
			}
		}

	}
}
