/*
 * Hosts the remote desktop control and runs server programs through it as RemoteApp windows. The
 * constructor publishes the control in GlobleVal, and loading the form connects. When login
 * completes, the desktop form's loading box closes and the queued programs start. To override the
 * global account, addInfo must run before Load.
 */
using System;
using System.Windows.Forms;

namespace PelmeZo.Client
{
    /// <summary>
    /// 持有远程桌面控件，以RemoteApp方式运行远程应用
    /// </summary>
    public partial class frmMain : Form
    {
        private string strUserName;
        private string strPassword;

        public frmMain()
        {
            InitializeComponent();
            GlobleVal.Rdc = this.rdpClient;
        }

        public void addInfo(string userName, string password)
        {
            strUserName = userName;
            strPassword = password;
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            InitRdp();
        }

        public void InitRdp()
        {
            rdpClient.Server = GlobleVal.RemoteAppRealServerIp;
            rdpClient.AdvancedSettings2.RDPPort = GlobleVal.RealServerRdpPort;
            // A null field, meaning addInfo was never called, falls back to the global account. An
            // empty string passed to addInfo is used as it is.
            rdpClient.UserName = strUserName ?? GlobleVal.RemoteAppUserName;
            rdpClient.AdvancedSettings2.ClearTextPassword = strPassword ?? GlobleVal.RemoteAppPassword;
            rdpClient.ColorDepth = GlobleVal.ColorDepth;
            rdpClient.RemoteProgram.RemoteProgramMode = true;
            rdpClient.Connect();
        }

        /// <summary>
        /// 在远程服务器上运行应用，未连接时抛出异常
        /// </summary>
        /// <param name="isUserApp">用户启动的应用为true，心跳程序为false</param>
        public void OpenApp(string runPath, string appPath, string args, bool isUserApp)
        {
            // appPath is the executable and runPath its working folder on the server. Both
            // expand-variable flags are off.
            rdpClient.RemoteProgram.ServerStartProgram(appPath, "", runPath, false, args, false);
        }

        private void rdpClient_OnLoginComplete(object sender, EventArgs e)
        {
            try
            {
                GlobleVal.FormDeskTop.CloseLoading();
            }
            catch { }
            while (GlobleVal.queueRunApps.Count > 0)
            {
                // Entries are split at commas into program path and working folder, and the
                // arguments are always empty.
                string[] app = GlobleVal.queueRunApps.Dequeue().Split(',');
                OpenApp(app[1], app[0], "", true);
            }
        }
    }
}
