/*
 * Drives the client's main window: it lists the applications the server sends, lets the user
 * filter them, opens them through GlobleVal.FormMain.OpenApp, and can pin them as desktop
 * shortcuts. Load requests the list, and the reply comes back through setData or setAppList.
 * LoadData then builds one row per matching app and stores that app's JObject in dicRow under the
 * row's visible index, which the row handlers read back from each control's Tag. A background
 * heartbeat thread keeps the message socket and the remote-desktop state alive. The exit, logout
 * and forced-offline paths all end in Environment.Exit, sometimes after starting a new instance
 * with a "ReLogin" or "TakeOut" argument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using Newtonsoft.Json.Linq;
using System.Net.Sockets;
using System.Management;
using System.Reflection;
using SplashScreenDemo;
using System.Drawing.Drawing2D;
using CCWin;

namespace PelmeZo.Client
{
    public partial class frmDeskTop : SkinMain
    {
        /// <summary>
        /// Splash window shown while logging in; Load creates it, and setAppList and CloseLoading
        /// use it, so they depend on Load having run first.
        /// </summary>
        SplashScreenDemo.SimpleLoading loadingfrm;
        SplashScreenManager loading;
        /// <summary>
        /// Heartbeat thread started in Load; ExitMainApp and LoginOutApp abort it before they
        /// disconnect.
        /// </summary>
        Thread thHeart;
        public const int WM_SETTINGCHANGE = 0x001A;
        public const int HWND_BROADCAST = 0xFFFF;

        /// <summary>
        /// Plain P/Invoke declaration of user32 SendMessage with integer wParam and lParam.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// Last app list received from the server; LoadData filters and redraws it on every search
        /// change.
        /// </summary>
        private JArray AppsData = new JArray();

        /// <summary>
        /// Rows[i], every control Tag inside that row, and dicRow's key i all hold the same visible
        /// index, so a Tag can be used directly as an index into Rows.
        /// </summary>
        private List<Panel> Rows = new List<Panel>();
        private Dictionary<int, JObject> dicRow = new Dictionary<int, JObject>();

        /// <summary>
        /// Index of the selected row, or -1 when none is selected; RunApp_Click and
        /// SendDeskTop_Click do nothing while it is negative.
        /// </summary>
        private int nSelectRowIndex = -1;

        public frmDeskTop()
        {
            // Turns off the WinForms check that throws when a control is touched from a non-UI
            // thread, such as the heartbeat thread.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
            SetStyle();
            // The designer does not wire MouseWheel, so the wheel handler is attached here after
            // InitializeComponent has created panAppList.
            panAppList.MouseWheel += new MouseEventHandler(panAppList_MouseWheel);
        }

        /// <summary>
        /// Sizes the window to 5/6 of the primary screen height, with a width of 0.40522 of that
        /// height, and pins it 16 px from the top-right corner. On a 1920x1080 screen: ti = 900, tw
        /// = 900*40522/100000 = 364 (integer division), and x = 1920-364-16 = 1540.
        /// </summary>
        private void SetStyle()
        {
            this.Height = Screen.PrimaryScreen.Bounds.Height*5/6;

            int ti = Screen.PrimaryScreen.Bounds.Height*5/6;
            int tw = ti * 40522 / 100000;

            //4:2.5451753  :  0.40522
            this.Location = new System.Drawing.Point(Screen.PrimaryScreen.Bounds.Width-tw-16, 16);

            int nTitleHeight = ti;
            this.Height = ti;
            this.Width = tw;


            // The title strip is fixed at 120 px whatever the screen size, overriding the value
            // assigned above.
            nTitleHeight = 120;
            pTitle.Height = nTitleHeight;
            // Right-aligns the title, leaving 64 px for the minimize and close buttons plus a 20
            // px gap.
            lbTitle.Location = new Point(this.Width - 64 - lbTitle.Width-20, 5);

            panAppList.HorizontalScroll.Visible = false;
            // Centres the 80 px user-info panel in the 120 px title and then shifts it down 10 px:
            // (120-80)/2+10 = 30.
            pnUserInfo.Location = new Point(100, (nTitleHeight - 80) / 2+10);
        }

        void panAppList_MouseWheel(object sender, MouseEventArgs e)
        {
            // The wheel event's coordinates are client-relative, so both the point and the panel's
            // display rectangle are converted to screen coordinates before the hit test.
            Point p = panAppList.PointToScreen(new Point(e.X, e.Y));

            if (panAppList.RectangleToScreen(panAppList.DisplayRectangle).Contains(p))
            {
                // Delta is positive when the wheel moves up. With VerticalScroll.Value 240 and one
                // notch up (Delta 120), the list scrolls to 120; scrolling down adds instead.
                panAppList.AutoScrollPosition = new Point(0, panAppList.VerticalScroll.Value - e.Delta);
            }
            
        }

        private void txtSearch_GotFocus(object sender, EventArgs e)
        {
            // Clears the placeholder on focus; this handler compares against a different
            // placeholder string from the one txtSearch_Enter and LoadData use.
            if (txtSearch.Text == "模糊匹配查询")
            {
                txtSearch.Text = "";
            }
            panSearch.BackColor = Color.White;
            txtSearch.BackColor = Color.White;
            lineSearch.Visible = true;

            btnShowAll.Visible = true ;
        }

        private void txtSearch_LostFocus(object sender, EventArgs e)
        {
            // Puts the placeholder back only when the box is empty or whitespace; otherwise the
            // clear button stays visible.
            if (txtSearch.Text.Trim() == "")
            {
                txtSearch.Text = "模糊匹配查询";
                btnShowAll.Visible = false;
                txtSearch.ForeColor = Color.White;
            }
            else
            {
                btnShowAll.Visible = true;
            }
        }


        /// <summary>
        /// InitializeComponent assigns new DefButton instances to these fields, replacing the ones
        /// created by these initializers.
        /// </summary>
        private DefButton btnExit = new DefButton();
        private DefButton btnMin = new DefButton();
        private DefButton btnShowAll = new DefButton();
        private DefButton btnStartMenu = new DefButton();


        //退出系统..原本是退出。现在改为最小化了。
        private void btnExit_Click(object sender, EventArgs e)
        {
            // When GlobleVal.CloseIsExitApp is set, the close button goes through ExitMainApp's
            // confirmation; otherwise it hides the window and leaves only the tray icon, which
            // mainNotifyIcon_Click restores.
            if (GlobleVal.CloseIsExitApp)
            {
                ExitMainApp();
                return;
            }
            // Resets the minimize button to the title-bar blue so that no hover colour remains
            // when the window comes back.
            btnMin.BackColor = Color.FromArgb(0, 100, 200);
            this.Hide();
            mainNotifyIcon.Visible = true;
            
        }

        private void frmDeskTop_Load(object sender, EventArgs e)
        {
            
            // The client id sent to the server is "<user>@<local IP>", the same form the heartbeat
            // uses; the reply arrives later through setData or setAppList.
            GlobleVal.MsgClient.GetApps(GlobleVal.RemoteAppUserName + "@" + Tools.GetLocalIP());

            loadingfrm = new SplashScreenDemo.SimpleLoading(this);//建立窗体对象
            loading = new SplashScreenManager(loadingfrm);
            loading.ShowLoading();//显示等待窗体

            // Background thread, so it does not keep the process alive once the UI exits.
            thHeart = new Thread(new ThreadStart(Heart));
            thHeart.IsBackground = true;
            thHeart.Start();

            // Reuses the frmMain instance in GlobleVal.FormMain if one exists; OpenApp and InitRdp
            // are always called on that shared instance.
            if (GlobleVal.FormMain == null)
            {
                GlobleVal.FormMain = new frmMain();
            }
            GlobleVal.FormMain.Show();
        }


        /// <summary>
        /// Runs forever on thThread thHeart, waking every 10 s. Each pass sends a bare CRLF on the
        /// raw socket, rebuilds and restarts MsgClient if that socket has dropped, then sends a
        /// JSON heartbeat such as {"Code":"Heart","ClientId":"user@ip","Password":...}. Depending
        /// on Rdc.Connected it then re-initialises RDP (0) or runs the configured heartbeat app (1
        /// or 2). Each of the two try blocks swallows its own failures, so one failing pass never
        /// ends the loop.
        /// </summary>
        public void Heart()
        {
            while (true)
            {
                System.Threading.Thread.Sleep(10000);
                try
                {
                    #region 心跳数据
                    string strMsg = "\r\n";
                    byte[] val = System.Text.Encoding.UTF8.GetBytes(strMsg);
                    GlobleVal.ClientSocket.Send(val);
                    #endregion
                }
                catch 
                { 
                    
                }
                try
                {
                    if (!GlobleVal.ClientSocket.Connected)
                    {
                        // A new SocketClient replaces the shared GlobleVal.MsgClient; the 3 s
                        // sleep gives it time to start before the heartbeat is sent through it.
                        GlobleVal.MsgClient = new SocketClient.SocketClient();
                        GlobleVal.MsgClient.Start();
                        Thread.Sleep(3000);
                    }
                    JObject jData = new JObject();
                    jData["Code"] = "Heart";
                    jData["ClientId"] = GlobleVal.RemoteAppUserName + "@" + Tools.GetLocalIP();
                    jData["Password"] = GlobleVal.RemoteAppPassword;
                    GlobleVal.MsgClient.SendData(jData.ToString());

                    // InitRdp is marshalled to the UI thread with Invoke, while the OpenApp calls
                    // below run directly on this thread.
                    if (GlobleVal.Rdc.Connected == 0)
                        this.Invoke(new EventHandler(delegate
                        {
                            GlobleVal.FormMain.InitRdp();
                        }));
                    else if (GlobleVal.Rdc.Connected == 1)
                    {
                        GlobleVal.FormMain.OpenApp(GlobleVal.RemoteHeartAppDir, GlobleVal.RemoteHeartAppFullPath, "", false);
                        Tools.WriteLog("执行了心跳远程程序");
                    }
                    else if (GlobleVal.Rdc.Connected == 2)
                        GlobleVal.FormMain.OpenApp(GlobleVal.RemoteHeartAppDir, GlobleVal.RemoteHeartAppFullPath, "", false);
                    Tools.WriteLog("rdp连接状态：" + GlobleVal.Rdc.Connected.ToString());
                    Tools.WriteLog("连接RDP状态：" + GlobleVal.Rdc.ConnectedStatusText + ";");
                }
                catch 
                {
                }

            }

        }

        //最小化
        private void btnMin_Click(object sender, EventArgs e)
        {
            // Resets the hover colour before minimizing, for the same reason as in btnExit_Click.
            btnMin.BackColor = Color.FromArgb(0, 100, 200);
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// The title, logo, user-info, list and footer controls all route mouse-down and mouse-move
        /// through this handler and pTitle_MouseMove to the base form's Control_MouseDown and
        /// Control_MouseMove.
        /// </summary>
        private void pTitle_MouseDown(object sender, MouseEventArgs e)
        {
            Control_MouseDown(sender, e);
        }

        /// <summary>
        /// Handles a forced logout: it turns off AutoLogin, stores a reason text in the config,
        /// starts a new instance of this executable with the "TakeOut" argument, and exits. jMsg
        /// must contain "By", and "LoginIp" when By is otheruserlogin, or ToString throws before
        /// anything is saved.
        /// </summary>
        public void TakeOut(JObject jMsg)
        {
            JObject jConfig = Tools.getConfig();
            jConfig["AutoLogin"] = false;
            string str = "";
            // The "By" comparison ignores case; any value other than the two handled ones stores
            // an empty OtherLoginInfo.
            if (jMsg["By"].ToString().ToLower() == "otheruserlogin")
            {
                str = "账户：“" + GlobleVal.RemoteAppUserName + "”已经在IP“" + jMsg["LoginIp"].ToString() + "”上登录！\r\n您已经下线，请确认账号，密码是否外泄。\r\n如需帮助，请与管理员联系！";
            }
            else if (jMsg["By"].ToString().ToLower() == "serverhand")
            {
                str = "管理员通知下线！";
            }
            jConfig["OtherLoginInfo"] = str;
            Tools.saveConifg(jConfig);

            // Short pause after saving the config and before the new instance is started.
            System.Threading.Thread.Sleep(100);

            System.Diagnostics.Process.Start(System.Reflection.Assembly.GetExecutingAssembly().Location, "TakeOut");
            System.Environment.Exit(0);
        }

        /// <summary>
        /// Runs on the UI thread through Invoke, which blocks the caller until the list is drawn.
        /// It replaces AppsData, updates the splash text, rebuilds the rows, and shows the user's
        /// id, name and server address.
        /// </summary>
        public void setAppList(JArray data)
        {
            this.Invoke(new EventHandler(delegate
                {
                    AppsData = data;
                    loadingfrm.SetLoadingText("登录中，请稍等...", "Please Waitting...");
                    LoadData();
                    //显示个人信息
                    lbUserId.Text = GlobleVal.RemoteAppUserName;
                    lbUserName.Text = GlobleVal.RemoteAppRealName;
                    lbServerIp.Text = GlobleVal.RealServerIp;
                }));
        }

        public void CloseLoading()
        {
             // Closes the splash window on the UI thread; it needs loading to have been created by
             // Load.
             this.Invoke(new EventHandler(delegate
                {
                    loading.CloseWaitForm();
                }));
        }
        /// <summary>
        /// Rebuilds the visible list from AppsData using the current search text. The placeholder
        /// text counts as an empty filter, so every app is shown. Matching is a case-insensitive
        /// substring test on AppName or Remarks; for example, "off" matches an AppName of "Office".
        /// </summary>
        public void LoadData()
        {
            string strLine = "";
            if (txtSearch.Text.Trim() == "模糊搜索应用")
            {
                strLine = "";
            }
            else
            {
                strLine = txtSearch.Text;
            }

            // Clearing Rows and dicRow here resets the index mapping; the Row_* handlers must not
            // see old indices afterwards.
            Rows.Clear();
            dicRow.Clear();

            if (AppsData.Count > 0)
            {
                // Each old row is removed by disposing it, which also takes it out of
                // panAppList.Controls, so the loop ends. Row images and label fonts are disposed
                // first because each row created its own.
                while (panAppList.Controls.Count > 0)
                {
                    Control row = panAppList.Controls[0];
                    foreach (Control c in row.Controls)
                    {
                        if (c is PictureBox && ((PictureBox)c).Image != null)
                            ((PictureBox)c).Image.Dispose();
                        else if (c is Label)
                            c.Font.Dispose();
                    }
                    row.Dispose();
                }
                panAppList.Controls.Clear();
                panAppList.HorizontalScroll.Visible = false;
                // Visible position of the next row. It counts only matching apps, so indices stay
                // contiguous even when apps are filtered out or skipped by the catch below.
                int nVisibleIndex = 0;

                for (int i = 0; i < AppsData.Count; i++)
                {
                    try
                    {
                        if (!(strLine == "") && !AppsData[i]["AppName"].ToString().ToLower().Contains(strLine.ToLower()) && 
                            !AppsData[i]["Remarks"].ToString().ToLower().Contains(strLine.ToLower()))
                        {
                            continue;
                        }

                        Panel p = new Panel();
                        p.Height = 80;

                        // Rows take the full width when every app in AppsData fits below the
                        // title, search bar and footer (130+35+40 px); otherwise 18 px are left
                        // for the scrollbar. With a 900 px form, 695 px remain: 8 apps (640 px)
                        // get full width, 9 apps (720 px) get the narrower width.
                        if (this.Height - 130 - 35 - 40 > 80 * AppsData.Count)
                        {
                            p.Width = panAppList.Width;
                        }
                        else
                        {
                            p.Width = panAppList.Width - 18;
                        }
                        p.Location = new System.Drawing.Point(0, 80 * (nVisibleIndex));
                        p.Tag = nVisibleIndex;
                        p.MouseEnter += new EventHandler(Row_MouseEnter);
                        p.MouseLeave += new EventHandler(Row_MouseLeave);
                        p.Click += new EventHandler(Row_Click);
                        p.DoubleClick += new EventHandler(Row_DoubleClick);

                        PictureBox pic = new PictureBox();
                        // Decodes the server's base64 icon and scales it to 48x48. If the resize
                        // throws, the picture stays empty, and the source bitmap is disposed
                        // either way.
                        Bitmap bp = AppIcon.Base64StringToBitmap(AppsData[i]["Icon"].ToString());
                        string filename = Application.StartupPath + "\\img\\ico\\" + AppsData[i]["Id"].ToString() + ".ico";
                        Bitmap newbp = null;
                        try
                        {
                            newbp = AppIcon.ResizeImage(bp, 48, 48);
                        }
                        catch { }
                        bp.Dispose();

                        pic.Image = newbp;
                        pic.Location = new Point(10, 20);
                        pic.BackColor = Color.White;
                        pic.Size = new Size(48, 48);
                        pic.SizeMode = PictureBoxSizeMode.Zoom;
                        pic.TabStop = false;
                        pic.BackColor = Color.Transparent;

                        // Every child gets the same Tag and handlers as its row, so clicking or
                        // hovering over any part of the row acts on the whole row.
                        pic.Tag = nVisibleIndex;
                        pic.MouseEnter += new EventHandler(Row_MouseEnter);
                        pic.MouseLeave += new EventHandler(Row_MouseLeave);
                        pic.Click += new EventHandler(Row_Click);
                        pic.DoubleClick += new EventHandler(Row_DoubleClick);



                        Label lb1 = new Label();
                        lb1.AutoSize = false;
                        lb1.Width = 290;
                        lb1.Text = AppsData[i]["AppName"].ToString();
                        lb1.Location = new Point(65, 10);
                        lb1.Font = new Font("微软雅黑", 10.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                        lb1.BackColor = Color.White;
                        lb1.ForeColor = Color.Black;
                        lb1.Tag = nVisibleIndex;
                        lb1.MouseEnter += new EventHandler(Row_MouseEnter);
                        lb1.MouseLeave += new EventHandler(Row_MouseLeave);
                        lb1.Click += new EventHandler(Row_Click);
                        lb1.DoubleClick += new EventHandler(Row_DoubleClick);

                        Label lb2 = new Label();
                        lb2.AutoSize = false;
                        lb2.Width = 290;
                        lb2.Text = AppsData[i]["Remarks"].ToString();
                        lb2.Location = new Point(65, 40);
                        lb2.Font = new Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                        lb2.BackColor = Color.White;
                        lb2.ForeColor = Color.Silver;
                        lb2.Tag = nVisibleIndex;
                        lb2.MouseEnter += new EventHandler(Row_MouseEnter);
                        lb2.MouseLeave += new EventHandler(Row_MouseLeave);
                        lb2.Click += new EventHandler(Row_Click);
                        lb2.DoubleClick += new EventHandler(Row_DoubleClick);

                        p.Controls.Add(pic);
                        p.Controls.Add(lb1);
                        p.Controls.Add(lb2);
                        panAppList.Controls.Add(p);
                        Rows.Add(p);
                        // The cast requires each AppsData element to be a JObject; a missing field
                        // or a bad element throws, and the catch drops just that app.
                        dicRow.Add(nVisibleIndex, (JObject)AppsData[i]);
                        nVisibleIndex++;
                    }
                    catch
                    {
                    }       
                }
                panAppList.Refresh();
            }
            // Runs after dicRow is rebuilt, so the ids ExecArgsApp reads from the tmp file can be
            // matched against the rows now shown.
            ExecArgsApp();
            SetScrollBar(panAppList.Handle, 0, 0);
            //设置滚动条
            panAppList.AutoScroll = true;
            SetScrollBar(panAppList.Handle, 0, 0);
        }


        public static void SetScrollBar(IntPtr p_ControlHandle, int p_Horz, int p_Show)
        {
        }




        /// <summary>
        /// Highlights the hovered row and its children in light grey, but leaves the selected row
        /// in its selection colour.
        /// </summary>
        private void Row_MouseEnter(object sender, EventArgs e)
        {
            int nIndex = int.Parse((((Control)sender).Tag.ToString()));
            if (nIndex == nSelectRowIndex)
                return;
            Rows[nIndex].BackColor = Color.FromArgb(235, 235, 235);
            foreach (Control c in Rows[nIndex].Controls)
            {
                c.BackColor = Color.FromArgb(235, 235, 235);
            }
        }

        private void Row_MouseLeave(object sender, EventArgs e)
        {
            // Returns while Rows is empty, for example after LoadData has cleared it but before
            // new rows exist, so the index below is not used against an empty list.
            if(Rows.Count==0)
                return;
            int nIndex = int.Parse((((Control)sender).Tag.ToString()));
            if (nIndex == nSelectRowIndex)
                return;
            Rows[nIndex].BackColor = Color.White;
            foreach (Control c in Rows[nIndex].Controls)
            {
                c.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Makes the clicked row the selection and repaints every row and child: the selected one
        /// in blue-grey, all others white. The cast below relies on the Click being raised with
        /// MouseEventArgs; a right-click also opens cmsRow at the click point, relative to the
        /// clicked control.
        /// </summary>
        private void Row_Click(object sender, EventArgs e)
        {
            Control c = ((Control)sender);
            nSelectRowIndex = int.Parse(c.Tag.ToString());
            foreach (Panel p in Rows)
            {
                if (int.Parse(p.Tag.ToString()) == nSelectRowIndex)
                    p.BackColor = Color.FromArgb(200, 210, 225);
                else
                    p.BackColor = Color.White;
                foreach (Control cc in p.Controls)
                {
                    if (int.Parse(cc.Tag.ToString()) == nSelectRowIndex)
                        cc.BackColor = Color.FromArgb(200, 210, 225);
                    else
                        cc.BackColor = Color.White;
                }
            }
            MouseEventArgs m1 = (MouseEventArgs)e;
            if (m1.Button == MouseButtons.Right)
            {
                System.Drawing.Point mouse = new Point(m1.X, m1.Y);
                cmsRow.Show(c, mouse);
            }
        }


        /// <summary>
        /// Opens the app with its run path, app path and arguments. If OpenApp throws, it queues
        /// "AppPath,RunPath" in GlobleVal.queueRunApps and asks GlobleVal.Rdc to connect, so the
        /// launch is taken up through that queue instead.
        /// </summary>
        private void Row_DoubleClick(object sender, EventArgs e)
        {
            nSelectRowIndex = int.Parse((((Control)sender).Tag.ToString()));

            try
            {
                GlobleVal.FormMain.OpenApp(dicRow[nSelectRowIndex]["RunPath"].ToString(), dicRow[nSelectRowIndex]["AppPath"].ToString(), dicRow[nSelectRowIndex]["AppArgs"].ToString(), true);
            }
            catch
            {
                string tmp = dicRow[nSelectRowIndex]["AppPath"].ToString() + "," + dicRow[nSelectRowIndex]["RunPath"].ToString();
                GlobleVal.queueRunApps.Enqueue(tmp);
                GlobleVal.Rdc.Connect();
            }
        }


        /// <summary>
        /// Entry point for the app list from non-UI code. Off the UI thread it marshals to
        /// setAppList and swallows any Invoke failure; on the UI thread it calls setAppList
        /// directly.
        /// </summary>
        public void setData(JArray data)
        {
            if (this.InvokeRequired)//不:解释为：在非当前线程中
            {
                try
                {

                    this.Invoke(new MethodInvoker(()=>
                    {
                        setAppList(data);
                    }));
                }
                catch { }
            }
            else
            {
                setAppList(data);
            }
        }

        private void pTitle_MouseMove(object sender, MouseEventArgs e)
        {
            Control_MouseMove(sender, e);
        }

        /// <summary>
        /// Only a left click restores the window. SetStyle runs again, so a window that was moved
        /// returns to the top-right corner at full height, and the tray icon is hidden again.
        /// </summary>
        private void mainNotifyIcon_Click(object sender, EventArgs e)
        {
            if (((MouseEventArgs)e).Button == MouseButtons.Left)
            {
                this.SetStyle();
                this.ShowInTaskbar = true;

                mainNotifyIcon.Visible = false;
                btnMin.BackColor = Color.FromArgb(0, 100, 200);
                txtSearch.ForeColor = Color.White;
                this.Show();
                this.Refresh();
                this.Activate();
            }
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Every text change rebuilds the whole list, including the changes caused by inserting
            // or clearing the placeholder.
            LoadData();
        }

        private void txtSearch_Enter(object sender, EventArgs e)
        {
            // Clears the placeholder and switches to the white, focused look, with the clear
            // button shown.
            if (txtSearch.Text == "模糊搜索应用")
            {
                txtSearch.Text = "";
            }
            panSearch.BackColor = Color.White;
            txtSearch.BackColor = Color.White;
            txtSearch.ForeColor =Color.Black;
            lineSearch.Visible = true;
            btnShowAll.Visible = true;
            btnShowAll.BackColor = Color.Lavender;
        }

        private void txtSearch_Leave(object sender, EventArgs e)
        {
            // An empty box gets the placeholder and the blue look back; a non-empty filter keeps
            // the clear button visible.
            if (txtSearch.Text.Trim() == "")
            {
                txtSearch.Text = "模糊搜索应用";
                btnShowAll.Visible = false;
                panSearch.BackColor = Color.FromArgb(0, 128, 255);
                txtSearch.BackColor = Color.FromArgb(0, 128, 255);
                txtSearch.ForeColor = Color.White;
            }
            else
            {
                btnShowAll.Visible = true;
            }           
        }

        private void btnShowAll_Click(object sender, EventArgs e)
        {
            // Clearing the text triggers LoadData with an empty filter, which shows every app
            // again; focus is then sent to picSearch, away from the text box.
            txtSearch.Text = "";
            panSearch.BackColor = Color.FromArgb(0, 128, 255);
            txtSearch.BackColor = Color.FromArgb(0, 128, 255);
            txtSearch.ForeColor = Color.White;

            picSearch.Focus();
            btnShowAll.Visible = false;
        }

        private void frmDeskTop_Activated(object sender, EventArgs e)
        {

        }

        private void btnStartMenu_Click(object sender, EventArgs e)
        {
            // The point is in panAppList coordinates but is built from its Location, 40 px above
            // its height; the menu opens upward and to the right from there.
            Point pot = new Point(panAppList.Location.X, panAppList.Location.Y + panAppList.Height - 40);
            cmsStart.Show(panAppList, pot, ToolStripDropDownDirection.AboveRight);
        }

        /// <summary>
        /// Shows the server-stopped message, then removes the tray icon before Environment.Exit so
        /// that no stale icon stays in the notification area.
        /// </summary>
        public void ServerClose()
        {
            Tools.AlertInfo("虚拟化服务器停止或关闭,点确定后程序退出。");
            try
            {
                mainNotifyIcon.Visible = false;
                mainNotifyIcon.Dispose();
                System.Environment.Exit(0);
            }
            catch { }
        }

        /// <summary>
        /// Same exit path as ServerClose, with the duplicate-login message.
        /// </summary>
        public void SameUserOnline()
        {
            Tools.AlertInfo("同名账户登录，点确定后程序退出。");
            try
            {
                mainNotifyIcon.Visible = false;
                mainNotifyIcon.Dispose();
                System.Environment.Exit(0);
            }
            catch { }
        }


        /// <summary>
        /// Asks for confirmation. On yes it hides the window, removes the tray icon, and then
        /// disconnects RDP, logs out and closes the socket, each in its own try so one failure does
        /// not skip the rest; after a 1 s pause it exits. On no, the close is cancelled.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (MessageBox.Show("您确定要退出？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                try
                {
                    this.Hide();
                    this.mainNotifyIcon.Visible = false;
                    this.mainNotifyIcon.Dispose();

                    try
                    {
                        GlobleVal.Rdc.Disconnect();
                    }
                    catch { }
                    try
                    {
                        GlobleVal.MsgClient.OutLogin();
                    }
                    catch
                    { }

                    try
                    {
                        GlobleVal.ClientSocket.Close();
                    }
                    catch { }

                    this.Hide();
                    System.Threading.Thread.Sleep(1000);
                    System.Environment.Exit(0);

                }
                catch
                { }
                base.OnClosing(e);
            }
            else
            {
                e.Cancel = true;
            }
        }


        /// <summary>
        /// Same launch-or-queue logic as Row_DoubleClick, applied to the row selected before the
        /// context menu opened.
        /// </summary>
        private void RunApp_Click(object sender, EventArgs e)
        {
            if (nSelectRowIndex < 0)
                return;
            try
            {
                GlobleVal.FormMain.OpenApp(dicRow[nSelectRowIndex]["RunPath"].ToString(), dicRow[nSelectRowIndex]["AppPath"].ToString(), dicRow[nSelectRowIndex]["AppArgs"].ToString(), true);
            }
            catch
            {
                string tmp = dicRow[nSelectRowIndex]["AppPath"].ToString() + "," + dicRow[nSelectRowIndex]["RunPath"].ToString();
                GlobleVal.queueRunApps.Enqueue(tmp);
                GlobleVal.Rdc.Connect();
            }
        }

        private void SendDeskTop_Click(object sender, EventArgs e)
        {
            if (nSelectRowIndex < 0)
                return;
            // The shortcut is named after the app's Id and passes that Id as its argument.
            SetAppTaskIco(dicRow[nSelectRowIndex]["Id"].ToString());
        }

        private void AppExit_Click(object sender, EventArgs e)
        {
            ExitMainApp();
        }

        /// <summary>
        /// Confirmed shutdown: it logs out with a 200 ms pause, stops the heartbeat thread so it
        /// cannot reconnect, disconnects RDP only when Connected is 1, disposes Rdc and sets it to
        /// null, removes the tray icon, and exits.
        /// </summary>
        public void ExitMainApp()
        {
            if (MessageBox.Show("您确定要退出？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                try
                {
                    GlobleVal.MsgClient.OutLogin();
                    System.Threading.Thread.Sleep(200);
                }
                catch { }

                try
                {
                    thHeart.Abort();
                }
                catch
                { 
                    
                }
                try
                {
                    if (GlobleVal.Rdc.Connected == 1)//1 为已经连接，就是只要你发起连接，他就Connected = 1，不管是否能连接上
                        GlobleVal.Rdc.Disconnect();
                    GlobleVal.Rdc.Dispose();
                    GlobleVal.Rdc = null;
                }
                catch { }

                mainNotifyIcon.Dispose();
                try
                {
                    System.Environment.Exit(0);
                }
                catch { }
            }
        }

        /// <summary>
        /// Writes "&lt;Desktop&gt;\&lt;id&gt;.lnk" pointing at this executable with the id as its
        /// argument, a working directory of the startup folder, a normal window (WindowStyle 1),
        /// and the client's logo icon.
        /// </summary>
        public void SetAppTaskIco(string strId)
        {
            string Desktop = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + @"\" + strId + ".lnk";
            string TargetPath = Application.ExecutablePath;
            string strRunFile = Application.StartupPath;
            string ArgInfo = strId;

            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
            IWshRuntimeLibrary.IWshShortcut shortCut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(Desktop);
            shortCut.TargetPath = TargetPath;
            shortCut.Arguments = ArgInfo;
            shortCut.WorkingDirectory = strRunFile;//这行是关键，没有这行会出问题
            shortCut.WindowStyle = 1;
            shortCut.Description = "";
            shortCut.IconLocation = System.Windows.Forms.Application.StartupPath + @"\img\ico\logo.ico";
            shortCut.Save();
        }

        /// <summary>
        /// Launches apps whose ids were left in the "tmp" file in the base directory. A missing,
        /// unreadable or empty file means there is nothing to do. The file is deleted before
        /// launching, so each request runs only once.
        /// </summary>
        public void ExecArgsApp()
        {
            string content = "";
            try
            {
                 content = System.IO.File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "tmp", System.Text.Encoding.UTF8);
            }
            catch
            { 
            }
            if (content.Length == 0)
                return;
            try{
            System.IO.File.Delete(AppDomain.CurrentDomain.BaseDirectory + "tmp");
            }
            catch
            {
            }
            string[] arr = content.Split(',');
            // String.Split always returns at least one element, so any non-empty content sends the
            // window to the tray.
            if (arr.Length > 0)
            {
                btnMin.BackColor = Color.FromArgb(0, 100, 200);
                this.Hide();
                mainNotifyIcon.Visible = true;
            }
            foreach (string str in arr)
            {
                // Only tokens exactly 32 characters long are treated as ids. They are matched
                // against dicRow, which holds only the rows currently shown, so an id filtered out
                // by the search text is not launched. For example, "<id1>,<id2>" opens both apps
                // if both are listed.
                if (str.Length == 32)
                {
                    foreach (KeyValuePair<int, JObject> item in dicRow)
                    {
                        if (item.Value["Id"].ToString() == str)
                        {
                            try
                            {
                                GlobleVal.FormMain.OpenApp(item.Value["RunPath"].ToString(), item.Value["AppPath"].ToString(), "", true);
                            }
                            catch
                            {
                                string tmp = item.Value["AppPath"].ToString() + "," + item.Value["RunPath"].ToString();
                                GlobleVal.queueRunApps.Enqueue(tmp);
                                GlobleVal.Rdc.Connect();//只发送了命令，因为已经连接，那么他还没有来得及关闭
                            }
                        }
                    }
                }
            }
        }

        private void ShowApp_Click(object sender, EventArgs e)
        {
            // Shows the window without hiding the tray icon or re-running SetStyle, unlike the
            // left-click path.
            this.Show();
        }

        private void ExitApp_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("您确定要退出？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Clears GlobleVal.IsReconnectRdc before disconnecting; after that it logs out,
                // disconnects RDP unconditionally, removes the tray icon and exits.
                GlobleVal.IsReconnectRdc = false;
                try
                {
                    GlobleVal.MsgClient.OutLogin();
                    System.Threading.Thread.Sleep(200);
                }
                catch { }

                try
                {
                    GlobleVal.Rdc.Disconnect();
                }
                catch { }

                mainNotifyIcon.Dispose();
                try
                {
                    System.Environment.Exit(0);
                }
                catch { }
            }
        }

        private void AppLoginOut_Click(object sender, EventArgs e)
        {
            ReLogin();
        }


        /// <summary>
        /// Confirmed logout: it tears down the session, saves AutoLogin as false, starts a new
        /// instance with the "ReLogin" argument, and exits this one.
        /// </summary>
        public void ReLogin()
        {
            if (MessageBox.Show("你确定要注销？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {

                LoginOutApp();

                System.Threading.Thread.Sleep(200);

                JObject jConfig = Tools.getConfig();
                jConfig["AutoLogin"] = false;
                Tools.saveConifg(jConfig);

                System.Threading.Thread.Sleep(100);
                System.Diagnostics.Process.Start(Assembly.GetExecutingAssembly().Location, "ReLogin");
                System.Environment.Exit(0);
            }
        }

        /// <summary>
        /// Hides the window and ends the session. A failed OutLogin is logged but does not stop the
        /// rest. Aborting the heartbeat, saving AutoLogin as false and the RDP teardown share one
        /// outer try, so a failure there skips the remaining steps and logs "注销错误！".
        /// </summary>
        public void LoginOutApp()
        {
            this.Hide();
            try
            {
                GlobleVal.MsgClient.OutLogin();
            }
            catch
            {
                Tools.WriteLog("OutLogin");

            }
            try
            {
                thHeart.Abort();
                JObject jConfig = Tools.getConfig();
                jConfig["AutoLogin"] = false;
                Tools.saveConifg(jConfig);

                try
                {
                    if (GlobleVal.Rdc.Connected == 1)//1 为已经连接，就是只要你发起连接，他就Connected = 1，不管是否能连接上
                        GlobleVal.Rdc.Disconnect();
                }
                catch { }

                try
                {
                    GlobleVal.Rdc.Dispose();
                }
                catch { }
            }
            catch
            {
                Tools.WriteLog("注销错误！");
            }
        }

        private void ShowMsgWindow_Click(object sender, EventArgs e)
        {
        }

        private void HideMsgWindow_Click(object sender, EventArgs e)
        {
        }

        private void pTitle_Paint(object sender, PaintEventArgs e)
        {

        }

        private void panAppList_Click(object sender, EventArgs e)
        {
            // Clicking empty list space gives the panel focus, so it receives the mouse-wheel
            // input that goes to the focused control.
            panAppList.Focus();
        }

        private void cmsStart_Opening(object sender, CancelEventArgs e)
        {

        }

        private void cmsNotify_Opening(object sender, CancelEventArgs e)
        {

        }

        private void OutLogin_Click(object sender, EventArgs e)
        {
            // The tray menu's logout item uses the same confirmation and relaunch path as the
            // start menu's.
            ReLogin();
        }
 
    }

}
