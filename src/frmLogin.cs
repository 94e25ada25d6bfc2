/*
 * Drives the login window: it loads saved settings into the text boxes, checks that the main
 * server answers on both ports and falls back to the backup server otherwise, and saves the
 * settings before starting the message-socket login. ReadConfig, SaveConfig and ConnectServer
 * share state through the JSON object cfg and the static fields of GlobleVal, and SaveConfig calls
 * ReadConfig again so that the two always match. Login then runs in two halves: LoginServer waits
 * for SocketLinkState and sends the credentials, and the server's reply arrives later in
 * LoginSuccess, which either re-enables the form or hides it and shows the desktop form. UI
 * updates go through Invoke, so they can be called from socket threads.
 */
using System;
using System.Windows.Forms;
using AxMSTSCLib;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Drawing;
using PelmeZo.Client.SocketClient;
using Microsoft.Win32;

namespace PelmeZo.Client
{
    public partial class frmLogin : CCWin.SkinMain
    {
        private frmMain FormMain = new frmMain();
        /// <summary>
        /// Settings document read by Tools.getConfig and written back whole by Tools.saveConifg.
        /// ReadConfig makes sure it is never null, so SaveConfig and frmLogin_Shown can index into
        /// it.
        /// </summary>
        private JObject cfg;
        private DefButton btnConnect = new DefButton();
        private DefButton btnExit = new DefButton();

        public delegate void SetPos(int ipos);
        /// <summary>
        /// Public flag that the wait loop in LoginServer polls. Nothing in this form sets it to
        /// true, so other code holding a reference to the form has to set it once the socket is up.
        /// </summary>
        public bool SocketLinkState = false;

        /// <summary>
        /// Sets the progress bar through Invoke, so it works from any thread. ConnectServer moves
        /// it through 1, 10, 20, 30 and 40 as each connection test finishes.
        /// </summary>
        public void SetTextMessage(int ipos)
        {
            this.Invoke(new EventHandler(delegate
            {
                this.prgBar.Value = ipos;
            }));
        }

        private void SendMainProcessMsg(int msg)
        {
        }

        private void ReadConfig()
        {
            // Any missing key or unparsable value jumps to the catch. GlobleVal fields assigned
            // before the failing key keep their new values, and the rest keep what they held
            // before.
            try
            {
                cfg = Tools.getConfig();
                GlobleVal.MainServerIp = cfg["MainServerIp"].ToString();
                GlobleVal.MainServerRdpPort = int.Parse(cfg["MainServerRdpPort"].ToString());
                GlobleVal.MainServerMsgPort = int.Parse(cfg["MainServerMsgPort"].ToString());
                GlobleVal.ViceServerIp = cfg["ViceServerIp"].ToString();
                GlobleVal.ViceServerRdpPort = int.Parse(cfg["ViceServerRdpPort"].ToString());
                GlobleVal.ViceServerMsgPort = int.Parse(cfg["ViceServerMsgPort"].ToString());
                GlobleVal.RemoteAppUserName = cfg["RemoteAppUserName"].ToString();
                GlobleVal.RemoteAppPassword = cfg["RemoteAppPassword"].ToString();
                GlobleVal.ColorDepth = int.Parse(cfg["ColorDepth"].ToString());
                GlobleVal.AutoLogin = bool.Parse(cfg["AutoLogin"].ToString());
                GlobleVal.AutoPassword = bool.Parse(cfg["AutoPassword"].ToString());
                GlobleVal.CloseIsExitApp = bool.Parse(cfg["CloseIsExitApp"].ToString());
            }
            catch
            {
                if (cfg == null)
                {
                    cfg = new JObject();
                }
                Tools.AlertError("读取配置文件错误，请检查配置文件config.json是否存在！");
            }
            //初始化
            txtUserName.Text = GlobleVal.RemoteAppUserName;
            // The password box is filled only when "remember password" was saved. Otherwise it
            // keeps whatever it already holds.
            if (GlobleVal.AutoPassword)
            {
                txtPwd.Text = GlobleVal.RemoteAppPassword;
            }
            cbxAutoLogin.Checked = GlobleVal.AutoLogin;
            cbxAutoPassword.Checked = GlobleVal.AutoPassword;

            txtServerIp.Text = GlobleVal.MainServerIp;
            txtServerRdpPort.Text = GlobleVal.MainServerRdpPort.ToString();
            txtServerMsgPort.Text = GlobleVal.MainServerMsgPort.ToString();
            txtViceServerIp.Text = GlobleVal.ViceServerIp;
            txtViceServerRdpPort.Text = GlobleVal.ViceServerRdpPort.ToString();
            txtViceServerMsgPort.Text = GlobleVal.ViceServerMsgPort.ToString();
        }

        public frmLogin()
        {
            // Turns off WinForms cross-thread checks, so controls touched directly from socket
            // callbacks do not throw, even though many updates here still go through Invoke.
            Control.CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
            this.KeyDown += new KeyEventHandler(Msg);
            // A desktop form left over from an earlier session is disposed, so LoginSuccess always
            // builds a new one after a login.
            if (GlobleVal.FormDeskTop != null)
            {
                GlobleVal.FormDeskTop.Dispose();
                GlobleVal.FormDeskTop = null;
            }
            this.TopMost = true;
        }

        void Msg(object sender, KeyEventArgs e)
        {
            // The key value is compared as a decimal string, so only a KeyValue of exactly 20005
            // matches. It then shows the connecting status at 20 percent progress.
            if (Convert.ToString(e.KeyValue) == "20005")
            {
                SetLoginInfo("连接服务器...");
                SetTextMessage(20);
            }
        }

        public void LoginError(string strError)
        {
            btnConnect.Visible = true;
            prgBar.Visible = false;

            SetLoginInfo(strError);
        }

        public void OpenFrmMain1()
        {
            // The main form is created once. Later calls reuse it and do not pass it new
            // credentials.
            if (GlobleVal.FormMain == null)
            {
                GlobleVal.FormMain = new frmMain();
                GlobleVal.FormMain.addInfo(txtUserName.Text.Trim(), txtPwd.Text.Trim());
            }

            GlobleVal.FormMain.Show();
            SetTextMessage(40);
        }

        public void OpenFrmMain()
        {
            if (InvokeRequired)
            {
                try
                {
                    // Any exception from the marshalled call, for example when the form is already
                    // disposed, is swallowed.
                    Invoke(new MethodInvoker(() => OpenFrmMain1()));
                }
                catch
                {
                }
            }
            else
            {
                OpenFrmMain1();
            }
        }

        private void frmLogin_Load(object sender, EventArgs e)
        {
            ReadConfig();
            // The form starts collapsed to 330 pixels tall with the advanced panel hidden.
            // lkSetting_LinkClicked uses the same geometry when it collapses the form.
            this.Height = 330;
            pnAdvSetting.Location = new System.Drawing.Point(40, 0);
            pnAdvSetting.Visible = false;
            pnLogin.Location = new System.Drawing.Point(40, 240);
            if (GlobleVal.AutoLogin)
            {
                // BeginInvoke queues the auto-login, so it runs after Load has finished rather
                // than inside it. This path does not call CheckPort, so the saved port values must
                // parse as integers.
                BeginInvoke(new MethodInvoker(ConnectServer));
            }
            // Pressing Esc clicks btnExit, which asks the user to confirm before closing.
            CancelButton = btnExit;
            txtUserName.Text = GlobleVal.RemoteAppUserName;
            this.TopMost = true;
        }

        private void SetButtonStlye(Button c)
        {
            // Uses reflection to call the protected Control.SetStyle and clear
            // ControlStyles.Selectable, which stops the button from taking focus.
            c.GetType().GetMethod("SetStyle",
              System.Reflection.BindingFlags.NonPublic |
              System.Reflection.BindingFlags.InvokeMethod |
              System.Reflection.BindingFlags.Instance).Invoke(c,
              System.Reflection.BindingFlags.NonPublic |
              System.Reflection.BindingFlags.InvokeMethod |
              System.Reflection.BindingFlags.Instance, null, new object[]{
                    ControlStyles.Selectable, false },
              System.Globalization.CultureInfo.CurrentCulture);
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            //登陆判断
            if (txtUserName.Text == "")
            {
                Tools.AlertError("用户账号不能为空！");
                txtUserName.Focus();
                return;
            }
            //验证密码
            if (txtPwd.Text == "")
            {
                Tools.AlertError("密码不能为空！");
                txtPwd.Focus();
                return;
            }
            // Non-numeric ports stop here, before ConnectServer and SaveConfig call int.Parse on
            // them.
            if (!CheckPort())
            {
                return;
            }
            ConnectServer();
        }

        /// <summary>
        /// 验证端口是否为数字
        /// </summary>
        private bool CheckPort()
        {
            // Checks all four port boxes in a fixed order and stops at the first one that fails,
            // giving it focus. For example, " 3389 " passes after trimming, but "" or "33a" fails.
            foreach (TextBox txtPort in new TextBox[] { txtServerRdpPort, txtServerMsgPort, txtViceServerRdpPort, txtViceServerMsgPort })
            {
                int nPort;
                if (!int.TryParse(txtPort.Text.Trim(), out nPort))
                {
                    Tools.AlertError("端口必须为数字！");
                    txtPort.Focus();
                    return false;
                }
            }
            return true;
        }

        private void ConnectServer()
        {


            // Runs on the calling thread. Up to four TestConnection calls of 3000 each run one
            // after another.
            SetLoginInfo("正在初始化网络...");
            btnConnect.Visible = false;
            prgBar.Visible = true;

            SetTextMessage(1);
            bool mret = Tools.TestConnection(txtServerIp.Text.Trim(), int.Parse(txtServerMsgPort.Text.Trim()), 3000);
            SetTextMessage(10);
            bool rret = Tools.TestConnection(txtServerIp.Text.Trim(), int.Parse(txtServerRdpPort.Text.Trim()), 3000);
            SetTextMessage(20);

            // A reachable message port alone makes the main server the current target. If its RDP
            // port then fails, the branch below overwrites the target with the backup server.
            if (mret)
            {
                GlobleVal.RealServerIp = txtServerIp.Text.Trim();
                GlobleVal.RealServerRdpPort = int.Parse(txtServerRdpPort.Text.Trim());
                GlobleVal.RealServerMsgPort = int.Parse(txtServerMsgPort.Text.Trim());
            }

            // The backup server is tried when either main port fails. If it also fails, the button
            // comes back and no settings are saved.
            if (!mret || !rret)
            {
                Tools.AlertError("主服务器连接失败，将连接备用服务器。。。！");
                bool vret = Tools.TestConnection(txtViceServerIp.Text.Trim(), int.Parse(txtViceServerMsgPort.Text.Trim()), 3000);
                SetTextMessage(30);
                bool vrret = Tools.TestConnection(txtViceServerIp.Text.Trim(), int.Parse(txtViceServerRdpPort.Text.Trim()), 3000);
                SetTextMessage(40);
                if (!vret || !vrret)
                {
                    Tools.AlertError("备用服务器连接失败，请点击“高级设置”，检查配置是否正确！");
                    SetLoginInfo("");
                    btnConnect.Visible = true;
                    prgBar.Visible = false;
                    return;
                }
                GlobleVal.RealServerIp = txtViceServerIp.Text.Trim();
                GlobleVal.RealServerRdpPort = int.Parse(txtViceServerRdpPort.Text.Trim());
                GlobleVal.RealServerMsgPort = int.Parse(txtViceServerMsgPort.Text.Trim());
            }

            SaveConfig();
            LoginServer();
        }

        public void SaveConfig()
        {
            // Each setting is written both to cfg and to GlobleVal from the trimmed box text. Keys
            // this method does not touch, such as CloseIsExitApp, keep their loaded values in cfg.
            cfg["MainServerIp"] = txtServerIp.Text.Trim();
            GlobleVal.MainServerIp = txtServerIp.Text.Trim();
            cfg["MainServerRdpPort"] = int.Parse(txtServerRdpPort.Text.Trim());
            GlobleVal.MainServerRdpPort = int.Parse(txtServerRdpPort.Text.Trim());
            cfg["MainServerMsgPort"] = int.Parse(txtServerMsgPort.Text.Trim());
            GlobleVal.MainServerMsgPort = int.Parse(txtServerMsgPort.Text.Trim());

            cfg["ViceServerIp"] = txtViceServerIp.Text.Trim();
            GlobleVal.ViceServerIp = txtViceServerIp.Text.Trim();
            cfg["ViceServerRdpPort"] = int.Parse(txtViceServerRdpPort.Text.Trim());
            GlobleVal.ViceServerRdpPort = int.Parse(txtViceServerRdpPort.Text.Trim());
            cfg["ViceServerMsgPort"] = int.Parse(txtViceServerMsgPort.Text.Trim());
            GlobleVal.ViceServerMsgPort = int.Parse(txtViceServerMsgPort.Text.Trim());

            cfg["RemoteAppUserName"] = txtUserName.Text;
            GlobleVal.RemoteAppUserName = txtUserName.Text;
            // The password is written to the file only when "remember password" is checked, but
            // GlobleVal always keeps the typed password for this session.
            cfg["RemoteAppPassword"] = cbxAutoPassword.Checked ? txtPwd.Text : "";
            GlobleVal.RemoteAppPassword = txtPwd.Text;
            cfg["ColorDepth"] = GlobleVal.ColorDepth;
            cfg["AutoLogin"] = cbxAutoLogin.Checked;
            cfg["AutoPassword"] = cbxAutoPassword.Checked;

            Tools.saveConifg(cfg);
            // Reading the file back makes GlobleVal and the boxes match what was saved. Because
            // that sets RemoteAppPassword to an empty string when the password is not remembered,
            // the next line puts the typed password back.
            ReadConfig();
            GlobleVal.RemoteAppPassword = txtPwd.Text;
        }

        public void LoginServer()
        {
            SetLoginInfo("正在初始化网络...");
            btnConnect.Visible = false;
            prgBar.Visible = true;

            // A new SocketClient is created and started only while no link is up.
            if (!SocketLinkState)
            {
                GlobleVal.MsgClient = new SocketClient.SocketClient();
                GlobleVal.MsgClient.Start();
            }
            new MessageClient.MsgSocketClient(this).ClientSocketInit();

            SetTextMessage(30);
            int iErr = 0;
            // Polls every 50 ms and gives up once 5000 ms have passed, which is 100 checks. It
            // blocks the thread that called it. On success it sends the credentials and returns,
            // and the reply is handled in LoginSuccess.
            while (true)
            {
                if (SocketLinkState)
                {
                    GlobleVal.MsgClient.Login(txtUserName.Text, txtPwd.Text);
                    return;
                }
                else
                {
                    if (iErr < 5000)
                    {
                        System.Threading.Thread.Sleep(50);
                        iErr = iErr + 50;
                    }
                    else
                    {
                        Tools.AlertError("网络连接异常！");
                        setBtnShow();
                        break;
                    }

                }
            }
        }
        public void setBtnShow()
        {
            this.Invoke(new EventHandler(delegate
            {
                prgBar.Visible = false;
                btnConnect.Visible = true;
            }));
        }

        public void LoginSuccess(JObject jMsg)
        {
            // Only "-1", "0" and "1" are handled. For any other code nothing happens, and the
            // progress bar stays visible.
            string LoginCode = jMsg["LoginCode"].ToString();
            if (LoginCode == "-1")
            {
                this.Invoke(new EventHandler(delegate
                {
                    btnConnect.Visible = true;
                    prgBar.Visible = false;
                    lbInfo.Visible = false;
                }));
                Tools.AlertError("密码错误！");
            }
            else if (LoginCode == "0")
            {
                this.Invoke(new EventHandler(delegate
                {
                    btnConnect.Visible = true;
                    prgBar.Visible = false;
                    lbInfo.Visible = false;
                }));
                Tools.AlertError("用户名错误！");
            }
            else if (LoginCode == "1")
            {
                GlobleVal.RemoteAppRealName = jMsg["UserName"].ToString();
                GlobleVal.RemoteAppRealServerIp = jMsg["ServerIp"].ToString();

                GlobleVal.IsReconnectRdc = true;

                GlobleVal.RemoteHeartAppDir = jMsg["HeartAppDir"].ToString();
                GlobleVal.RemoteHeartAppFullPath = jMsg["HeartAppFullPath"].ToString();

                // Hiding the form and showing the desktop form are marshalled to the UI thread.
                // The desktop form is created only if none exists.
                this.Invoke(new EventHandler(delegate
                {
                    this.Hide();
                    if (GlobleVal.FormDeskTop == null)
                    {
                        GlobleVal.FormDeskTop = new frmDeskTop();
                    }
                    GlobleVal.FormDeskTop.Show();
                }));
            }
        }

        public void SetLoginInfo(string strInfo)
        {
            this.Invoke(new EventHandler(delegate
            {
                lbInfo.Text = strInfo;
            }));
        }

        private void btnOutLogin_Click(object sender, EventArgs e)
        {
        }

        private void lkSetting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link's Tag string records the current state, "hide" or "show". The expanded
            // layout is 520 pixels tall and moves the login panel below the advanced panel.
            if (this.lkSetting.Tag.ToString() == "hide")
            {
                lineAdvSet.Visible = true;
                this.lkSetting.Tag = "show";
                this.lkSetting.Text = "隐藏高级";
                this.Height = 520;
                pnAdvSetting.Location = new System.Drawing.Point(40, 236);
                pnAdvSetting.Visible = true;
                pnLogin.Location = new System.Drawing.Point(40, 437);
            }
            else
            {
                this.lkSetting.Tag = "hide";
                this.lkSetting.Text = "高级设置";
                this.Height = 330;
                pnAdvSetting.Visible = false;
                // The hidden panel is moved to the top again so that the collapsed layout matches
                // the one set in frmLogin_Load.
                pnAdvSetting.Location = new System.Drawing.Point(40, 0);
                pnLogin.Location = new System.Drawing.Point(40, 240);
            }
        }

        private void picIpHelp_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("主虚拟化服务器IP地址");
        }

        private void picPortHelp_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("主虚拟化服务器图形通信端口");
        }

        private void picMsgPortHelp_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("主虚拟化服务器消息通信端口");
        }

        private void picViceIpHelp_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("备用虚拟化服务器IP地址");
        }

        private void picViceMsgPortHelp_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("备用虚拟化服务器图形通信端口");
        }

        private void picViceRdpHelp_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("备用虚拟化服务器消息通信端口");
        }

        private void btnExit_MouseHover(object sender, EventArgs e)
        {
            try
            {
                btnExit.BackColor = System.Drawing.Color.Red;
            }
            catch
            {

            }
        }

        private void btnExit_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                btnExit.BackColor = System.Drawing.Color.FromArgb(0, 100, 200);
            }
            catch
            {

            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("您确定要退出？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Both the title panel and the version label are wired to this handler and to
        /// pTitle_MouseMove. They pass the event to Control_MouseDown and Control_MouseMove.
        /// </summary>
        private void pTitle_MouseDown(object sender, MouseEventArgs e)
        {
            Control_MouseDown(sender, e);
        }

        private void pTitle_MouseMove(object sender, MouseEventArgs e)
        {
            Control_MouseMove(sender, e);
        }

        private void cbxAutoLogin_CheckedChanged(object sender, EventArgs e)
        {
            // Turning on auto-login also turns on "remember password", because an auto-login
            // started from frmLogin_Load can only fill in the password when it was saved.
            if (cbxAutoLogin.Checked)
            {
                cbxAutoPassword.Checked = true;
            }
        }

        private void cbxAutoPassword_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void cbxAutoLogin_Click(object sender, EventArgs e)
        {
            // Clicking the box saves the new checked state at once. CheckPort runs first because
            // SaveConfig would throw on a port that does not parse.
            if (CheckPort())
            {
                SaveConfig();
            }
        }

        private void cbxAutoPassword_Click(object sender, EventArgs e)
        {
            if (CheckPort())
            {
                SaveConfig();
            }
        }

        private void txtUserName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing Enter in the user name box moves focus to the password box. Pressing Enter
            // there submits the form, as if the connect button had been clicked.
            if (e.KeyChar == '\r')
            {
                txtPwd.Focus();
            }
        }

        private void txtPwd_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                btnConnect_Click(sender, e);
            }
        }

        private void pnAdvSetting_Paint(object sender, PaintEventArgs e)
        {

        }

        private void frmLogin_Activated(object sender, EventArgs e)
        {

        }

        private void frmLogin_Shown(object sender, EventArgs e)
        {
            // TopMost was set in the constructor and in Load so that the window opens in front. It
            // is cleared here so that other windows can cover it afterwards.
            this.TopMost = false;
            string msg = "";
            try
            {
                // A missing key makes ToString fail, and the empty catch leaves msg empty.
                msg = cfg["OtherLoginInfo"].ToString();
            }
            catch { }
            // The message is cleared and saved before it is shown, so each stored message appears
            // only once.
            cfg["OtherLoginInfo"] = "";
            Tools.saveConifg(cfg);
            if (msg != "")
            {
                Tools.AlertInfo(msg);
            }
        }
    }
}
