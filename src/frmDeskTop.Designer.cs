namespace PelmeZo.Client
{
    partial class frmDeskTop
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeskTop));
            this.pTitle = new System.Windows.Forms.Panel();
            this.pnUserInfo = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lbServerIp = new System.Windows.Forms.Label();
            this.lbUserId = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbUserName = new System.Windows.Forms.Label();
            this.txtDefault = new System.Windows.Forms.TextBox();
            this.lbTitle = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lineSearch = new System.Windows.Forms.Panel();
            this.panAppList = new System.Windows.Forms.Panel();
            this.mainNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsNotify = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ShowApp = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitApp = new System.Windows.Forms.ToolStripMenuItem();
            this.tabMainPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panFoot = new System.Windows.Forms.Panel();
            this.panSearch = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.cmsStart = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.OnlineHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.UserConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.SysConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.AppLoginOut = new System.Windows.Forms.ToolStripMenuItem();
            this.AppExit = new System.Windows.Forms.ToolStripMenuItem();
            this.ShowMsgWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.HideMsgWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsRow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.RunApp = new System.Windows.Forms.ToolStripMenuItem();
            this.SendDeskTop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.设置隐藏ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设置显示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.显示隐藏应用程序ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.picSearch = new System.Windows.Forms.PictureBox();
            this.pbLogo1 = new System.Windows.Forms.PictureBox();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.btnStartMenu = new PelmeZo.Client.DefButton();
            this.btnShowAll = new PelmeZo.Client.DefButton();
            this.btnMin = new PelmeZo.Client.DefButton();
            this.btnExit = new PelmeZo.Client.DefButton();
            this.OutLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.pTitle.SuspendLayout();
            this.pnUserInfo.SuspendLayout();
            this.panel2.SuspendLayout();
            this.cmsNotify.SuspendLayout();
            this.tabMainPanel.SuspendLayout();
            this.panFoot.SuspendLayout();
            this.panSearch.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.cmsStart.SuspendLayout();
            this.cmsRow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pTitle
            // 
            this.pTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(100)))), ((int)(((byte)(200)))));
            this.pTitle.Controls.Add(this.pbLogo1);
            this.pTitle.Controls.Add(this.pnUserInfo);
            this.pTitle.Controls.Add(this.txtDefault);
            this.pTitle.Controls.Add(this.lbTitle);
            this.pTitle.Controls.Add(this.panel2);
            this.pTitle.Controls.Add(this.pbLogo);
            this.pTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTitle.Location = new System.Drawing.Point(0, 0);
            this.pTitle.Name = "pTitle";
            this.pTitle.Size = new System.Drawing.Size(350, 132);
            this.pTitle.TabIndex = 1;
            this.pTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.pTitle_Paint);
            this.pTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pTitle_MouseDown);
            this.pTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pTitle_MouseMove);
            // 
            // pnUserInfo
            // 
            this.pnUserInfo.BackColor = System.Drawing.Color.Transparent;
            this.pnUserInfo.Controls.Add(this.label1);
            this.pnUserInfo.Controls.Add(this.lbServerIp);
            this.pnUserInfo.Controls.Add(this.lbUserId);
            this.pnUserInfo.Controls.Add(this.label5);
            this.pnUserInfo.Controls.Add(this.lbUserName);
            this.pnUserInfo.Location = new System.Drawing.Point(90, 44);
            this.pnUserInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pnUserInfo.Name = "pnUserInfo";
            this.pnUserInfo.Size = new System.Drawing.Size(180, 80);
            this.pnUserInfo.TabIndex = 10005;
            this.pnUserInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pTitle_MouseDown);
            this.pnUserInfo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pTitle_MouseMove);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(25, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 17);
            this.label1.TabIndex = 9999;
            this.label1.Text = "账号：";
            // 
            // lbServerIp
            // 
            this.lbServerIp.AutoSize = true;
            this.lbServerIp.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbServerIp.Location = new System.Drawing.Point(62, 52);
            this.lbServerIp.Name = "lbServerIp";
            this.lbServerIp.Size = new System.Drawing.Size(101, 17);
            this.lbServerIp.TabIndex = 10004;
            this.lbServerIp.Text = "192.192.192.192";
            // 
            // lbUserId
            // 
            this.lbUserId.AutoSize = true;
            this.lbUserId.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbUserId.Location = new System.Drawing.Point(65, 34);
            this.lbUserId.Name = "lbUserId";
            this.lbUserId.Size = new System.Drawing.Size(49, 17);
            this.lbUserId.TabIndex = 10000;
            this.lbUserId.Text = "User01";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(13, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 17);
            this.label5.TabIndex = 10003;
            this.label5.Text = "服务器：";
            // 
            // lbUserName
            // 
            this.lbUserName.AutoSize = true;
            this.lbUserName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbUserName.Location = new System.Drawing.Point(2, 11);
            this.lbUserName.Name = "lbUserName";
            this.lbUserName.Size = new System.Drawing.Size(59, 16);
            this.lbUserName.TabIndex = 10002;
            this.lbUserName.Text = "张三丰";
            // 
            // txtDefault
            // 
            this.txtDefault.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(100)))), ((int)(((byte)(200)))));
            this.txtDefault.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDefault.Cursor = System.Windows.Forms.Cursors.PanSE;
            this.txtDefault.Font = new System.Drawing.Font("Calibri", 1F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
            this.txtDefault.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(100)))), ((int)(((byte)(200)))));
            this.txtDefault.Location = new System.Drawing.Point(0, 0);
            this.txtDefault.Margin = new System.Windows.Forms.Padding(0);
            this.txtDefault.Name = "txtDefault";
            this.txtDefault.Size = new System.Drawing.Size(10, 2);
            this.txtDefault.TabIndex = 1;
            // 
            // lbTitle
            // 
            this.lbTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbTitle.AutoSize = true;
            this.lbTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbTitle.Font = new System.Drawing.Font("微软雅黑", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lbTitle.Location = new System.Drawing.Point(86, 6);
            this.lbTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(145, 26);
            this.lbTitle.TabIndex = 6;
            this.lbTitle.Text = "应用虚拟化系统";
            this.lbTitle.Visible = false;
            this.lbTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pTitle_MouseDown);
            this.lbTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pTitle_MouseMove);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.btnMin);
            this.panel2.Controls.Add(this.btnExit);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.ForeColor = System.Drawing.Color.Transparent;
            this.panel2.Location = new System.Drawing.Point(286, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(64, 132);
            this.panel2.TabIndex = 9998;
            this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pTitle_MouseDown);
            this.panel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pTitle_MouseMove);
            // 
            // lineSearch
            // 
            this.lineSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.lineSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineSearch.Location = new System.Drawing.Point(0, 0);
            this.lineSearch.Name = "lineSearch";
            this.lineSearch.Size = new System.Drawing.Size(350, 1);
            this.lineSearch.TabIndex = 10036;
            // 
            // panAppList
            // 
            this.panAppList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panAppList.Location = new System.Drawing.Point(0, 36);
            this.panAppList.Margin = new System.Windows.Forms.Padding(0);
            this.panAppList.Name = "panAppList";
            this.panAppList.Size = new System.Drawing.Size(350, 392);
            this.panAppList.TabIndex = 0;
            this.panAppList.Click += new System.EventHandler(this.panAppList_Click);
            this.panAppList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pTitle_MouseDown);
            this.panAppList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pTitle_MouseMove);
            // 
            // mainNotifyIcon
            // 
            this.mainNotifyIcon.ContextMenuStrip = this.cmsNotify;
            this.mainNotifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("mainNotifyIcon.Icon")));
            this.mainNotifyIcon.Text = "虚拟化客户端";
            this.mainNotifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mainNotifyIcon_Click);
            // 
            // cmsNotify
            // 
            this.cmsNotify.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsNotify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ShowApp,
            this.OutLogin,
            this.ExitApp});
            this.cmsNotify.Name = "cmsNotify";
            this.cmsNotify.Size = new System.Drawing.Size(153, 92);
            this.cmsNotify.Opening += new System.ComponentModel.CancelEventHandler(this.cmsNotify_Opening);
            // 
            // ShowApp
            // 
            this.ShowApp.Name = "ShowApp";
            this.ShowApp.Size = new System.Drawing.Size(152, 22);
            this.ShowApp.Text = "显示";
            this.ShowApp.Click += new System.EventHandler(this.ShowApp_Click);
            // 
            // ExitApp
            // 
            this.ExitApp.Name = "ExitApp";
            this.ExitApp.Size = new System.Drawing.Size(152, 22);
            this.ExitApp.Text = "退出";
            this.ExitApp.Click += new System.EventHandler(this.ExitApp_Click);
            // 
            // tabMainPanel
            // 
            this.tabMainPanel.ColumnCount = 1;
            this.tabMainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tabMainPanel.Controls.Add(this.panFoot, 0, 3);
            this.tabMainPanel.Controls.Add(this.panSearch, 0, 0);
            this.tabMainPanel.Controls.Add(this.panAppList, 0, 2);
            this.tabMainPanel.Controls.Add(this.panel6, 0, 1);
            this.tabMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMainPanel.Location = new System.Drawing.Point(0, 132);
            this.tabMainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tabMainPanel.Name = "tabMainPanel";
            this.tabMainPanel.RowCount = 4;
            this.tabMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tabMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tabMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tabMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tabMainPanel.Size = new System.Drawing.Size(350, 468);
            this.tabMainPanel.TabIndex = 2;
            // 
            // panFoot
            // 
            this.panFoot.BackColor = System.Drawing.Color.Gainsboro;
            this.panFoot.Controls.Add(this.btnStartMenu);
            this.panFoot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panFoot.Location = new System.Drawing.Point(0, 428);
            this.panFoot.Margin = new System.Windows.Forms.Padding(0);
            this.panFoot.Name = "panFoot";
            this.panFoot.Size = new System.Drawing.Size(350, 40);
            this.panFoot.TabIndex = 1;
            this.panFoot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pTitle_MouseDown);
            this.panFoot.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pTitle_MouseMove);
            // 
            // panSearch
            // 
            this.panSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.panSearch.Controls.Add(this.panel3);
            this.panSearch.Controls.Add(this.panel1);
            this.panSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panSearch.Location = new System.Drawing.Point(0, 0);
            this.panSearch.Margin = new System.Windows.Forms.Padding(0);
            this.panSearch.Name = "panSearch";
            this.panSearch.Size = new System.Drawing.Size(350, 35);
            this.panSearch.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.txtSearch);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(32, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(318, 35);
            this.panel3.TabIndex = 1;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnShowAll);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(281, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(37, 35);
            this.panel4.TabIndex = 4;
            // 
            // txtSearch
            // 
            this.txtSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSearch.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearch.ForeColor = System.Drawing.Color.White;
            this.txtSearch.Location = new System.Drawing.Point(5, 5);
            this.txtSearch.Margin = new System.Windows.Forms.Padding(0);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(273, 20);
            this.txtSearch.TabIndex = 999;
            this.txtSearch.Text = "模糊搜索应用";
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.Enter += new System.EventHandler(this.txtSearch_Enter);
            this.txtSearch.Leave += new System.EventHandler(this.txtSearch_Leave);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.picSearch);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(32, 35);
            this.panel1.TabIndex = 0;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.lineSearch);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 35);
            this.panel6.Margin = new System.Windows.Forms.Padding(0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(350, 1);
            this.panel6.TabIndex = 3;
            // 
            // cmsStart
            // 
            this.cmsStart.BackColor = System.Drawing.Color.White;
            this.cmsStart.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmsStart.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsStart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OnlineHelp,
            this.UserConfig,
            this.SysConfig,
            this.toolStripSeparator1,
            this.AppLoginOut,
            this.AppExit,
            this.ShowMsgWindow,
            this.HideMsgWindow});
            this.cmsStart.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.cmsStart.Name = "cmsStart";
            this.cmsStart.Size = new System.Drawing.Size(181, 178);
            this.cmsStart.Opening += new System.ComponentModel.CancelEventHandler(this.cmsStart_Opening);
            // 
            // OnlineHelp
            // 
            this.OnlineHelp.ForeColor = System.Drawing.Color.Black;
            this.OnlineHelp.Name = "OnlineHelp";
            this.OnlineHelp.Size = new System.Drawing.Size(180, 24);
            this.OnlineHelp.Text = "在线帮助";
            // 
            // UserConfig
            // 
            this.UserConfig.ForeColor = System.Drawing.Color.Black;
            this.UserConfig.Name = "UserConfig";
            this.UserConfig.Size = new System.Drawing.Size(180, 24);
            this.UserConfig.Text = "用户设置";
            // 
            // SysConfig
            // 
            this.SysConfig.ForeColor = System.Drawing.Color.Black;
            this.SysConfig.Name = "SysConfig";
            this.SysConfig.Size = new System.Drawing.Size(180, 24);
            this.SysConfig.Text = "系统设置";
            this.SysConfig.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // AppLoginOut
            // 
            this.AppLoginOut.ForeColor = System.Drawing.Color.Black;
            this.AppLoginOut.Name = "AppLoginOut";
            this.AppLoginOut.Size = new System.Drawing.Size(180, 24);
            this.AppLoginOut.Text = "注销";
            this.AppLoginOut.Click += new System.EventHandler(this.AppLoginOut_Click);
            // 
            // AppExit
            // 
            this.AppExit.ForeColor = System.Drawing.Color.Black;
            this.AppExit.Name = "AppExit";
            this.AppExit.Size = new System.Drawing.Size(180, 24);
            this.AppExit.Text = "退出";
            this.AppExit.Click += new System.EventHandler(this.AppExit_Click);
            // 
            // ShowMsgWindow
            // 
            this.ShowMsgWindow.Name = "ShowMsgWindow";
            this.ShowMsgWindow.Size = new System.Drawing.Size(180, 24);
            this.ShowMsgWindow.Text = "显示服务器消息 ";
            this.ShowMsgWindow.Visible = false;
            this.ShowMsgWindow.Click += new System.EventHandler(this.ShowMsgWindow_Click);
            // 
            // HideMsgWindow
            // 
            this.HideMsgWindow.Name = "HideMsgWindow";
            this.HideMsgWindow.Size = new System.Drawing.Size(180, 24);
            this.HideMsgWindow.Text = "隐藏服务器消息";
            this.HideMsgWindow.Visible = false;
            this.HideMsgWindow.Click += new System.EventHandler(this.HideMsgWindow_Click);
            // 
            // cmsRow
            // 
            this.cmsRow.BackColor = System.Drawing.Color.White;
            this.cmsRow.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsRow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RunApp,
            this.SendDeskTop,
            this.toolStripSeparator2,
            this.设置隐藏ToolStripMenuItem,
            this.设置显示ToolStripMenuItem,
            this.显示隐藏应用程序ToolStripMenuItem});
            this.cmsRow.Name = "cmsRow";
            this.cmsRow.Size = new System.Drawing.Size(201, 130);
            // 
            // RunApp
            // 
            this.RunApp.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.RunApp.ForeColor = System.Drawing.Color.Black;
            this.RunApp.Name = "RunApp";
            this.RunApp.Size = new System.Drawing.Size(200, 24);
            this.RunApp.Text = "运行";
            this.RunApp.Click += new System.EventHandler(this.RunApp_Click);
            // 
            // SendDeskTop
            // 
            this.SendDeskTop.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.SendDeskTop.ForeColor = System.Drawing.Color.Black;
            this.SendDeskTop.Name = "SendDeskTop";
            this.SendDeskTop.Size = new System.Drawing.Size(200, 24);
            this.SendDeskTop.Text = "发送至桌面快捷方式";
            this.SendDeskTop.Click += new System.EventHandler(this.SendDeskTop_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(197, 6);
            this.toolStripSeparator2.Visible = false;
            // 
            // 设置隐藏ToolStripMenuItem
            // 
            this.设置隐藏ToolStripMenuItem.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.设置隐藏ToolStripMenuItem.ForeColor = System.Drawing.Color.DimGray;
            this.设置隐藏ToolStripMenuItem.Name = "设置隐藏ToolStripMenuItem";
            this.设置隐藏ToolStripMenuItem.Size = new System.Drawing.Size(200, 24);
            this.设置隐藏ToolStripMenuItem.Text = "设置隐藏";
            this.设置隐藏ToolStripMenuItem.Visible = false;
            // 
            // 设置显示ToolStripMenuItem
            // 
            this.设置显示ToolStripMenuItem.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.设置显示ToolStripMenuItem.ForeColor = System.Drawing.Color.DimGray;
            this.设置显示ToolStripMenuItem.Name = "设置显示ToolStripMenuItem";
            this.设置显示ToolStripMenuItem.Size = new System.Drawing.Size(200, 24);
            this.设置显示ToolStripMenuItem.Text = "设置显示";
            this.设置显示ToolStripMenuItem.Visible = false;
            // 
            // 显示隐藏应用程序ToolStripMenuItem
            // 
            this.显示隐藏应用程序ToolStripMenuItem.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.显示隐藏应用程序ToolStripMenuItem.ForeColor = System.Drawing.Color.DimGray;
            this.显示隐藏应用程序ToolStripMenuItem.Name = "显示隐藏应用程序ToolStripMenuItem";
            this.显示隐藏应用程序ToolStripMenuItem.Size = new System.Drawing.Size(200, 24);
            this.显示隐藏应用程序ToolStripMenuItem.Text = "显示隐藏应用程序";
            this.显示隐藏应用程序ToolStripMenuItem.Visible = false;
            // 
            // picSearch
            // 
            this.picSearch.Image = global::PelmeZo.Client.Properties.Resources._001;
            this.picSearch.Location = new System.Drawing.Point(5, 7);
            this.picSearch.Name = "picSearch";
            this.picSearch.Size = new System.Drawing.Size(24, 24);
            this.picSearch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSearch.TabIndex = 4;
            this.picSearch.TabStop = false;
            // 
            // pbLogo1
            // 
            this.pbLogo1.Image = global::PelmeZo.Client.Properties.Resources.logo1;
            this.pbLogo1.Location = new System.Drawing.Point(5, 2);
            this.pbLogo1.Margin = new System.Windows.Forms.Padding(0);
            this.pbLogo1.Name = "pbLogo1";
            this.pbLogo1.Size = new System.Drawing.Size(32, 32);
            this.pbLogo1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbLogo1.TabIndex = 10007;
            this.pbLogo1.TabStop = false;
            this.pbLogo1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pTitle_MouseDown);
            this.pbLogo1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pTitle_MouseMove);
            // 
            // pbLogo
            // 
            this.pbLogo.Image = global::PelmeZo.Client.Properties.Resources.logo2;
            this.pbLogo.Location = new System.Drawing.Point(15, 22);
            this.pbLogo.Margin = new System.Windows.Forms.Padding(0);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(80, 104);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbLogo.TabIndex = 10006;
            this.pbLogo.TabStop = false;
            this.pbLogo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pTitle_MouseDown);
            this.pbLogo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pTitle_MouseMove);
            // 
            // btnStartMenu
            // 
            this.btnStartMenu.BackColor = System.Drawing.Color.Transparent;
            this.btnStartMenu.BackgroundImage = global::PelmeZo.Client.Properties.Resources.菜单;
            this.btnStartMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnStartMenu.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnStartMenu.FlatAppearance.BorderSize = 0;
            this.btnStartMenu.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnStartMenu.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            this.btnStartMenu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStartMenu.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStartMenu.ForeColor = System.Drawing.Color.Gray;
            this.btnStartMenu.Location = new System.Drawing.Point(5, 5);
            this.btnStartMenu.Margin = new System.Windows.Forms.Padding(0);
            this.btnStartMenu.Name = "btnStartMenu";
            this.btnStartMenu.Size = new System.Drawing.Size(32, 32);
            this.btnStartMenu.TabIndex = 10102;
            this.btnStartMenu.UseVisualStyleBackColor = true;
            this.btnStartMenu.Click += new System.EventHandler(this.btnStartMenu_Click);
            // 
            // btnShowAll
            // 
            this.btnShowAll.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnShowAll.FlatAppearance.BorderSize = 0;
            this.btnShowAll.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnShowAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Red;
            this.btnShowAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShowAll.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnShowAll.ForeColor = System.Drawing.Color.White;
            this.btnShowAll.Location = new System.Drawing.Point(3, 3);
            this.btnShowAll.Margin = new System.Windows.Forms.Padding(0);
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.Size = new System.Drawing.Size(28, 30);
            this.btnShowAll.TabIndex = 10101;
            this.btnShowAll.Text = "X";
            this.btnShowAll.UseVisualStyleBackColor = false;
            this.btnShowAll.Visible = false;
            this.btnShowAll.Click += new System.EventHandler(this.btnShowAll_Click);
            // 
            // btnMin
            // 
            this.btnMin.BackColor = System.Drawing.Color.Transparent;
            this.btnMin.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnMin.FlatAppearance.BorderSize = 0;
            this.btnMin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnMin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Red;
            this.btnMin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMin.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMin.ForeColor = System.Drawing.Color.White;
            this.btnMin.Location = new System.Drawing.Point(0, 0);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(32, 32);
            this.btnMin.TabIndex = 10101;
            this.btnMin.Text = "—";
            this.btnMin.UseVisualStyleBackColor = true;
            this.btnMin.Click += new System.EventHandler(this.btnMin_Click);
            // 
            // btnExit
            // 
            this.btnExit.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnExit.FlatAppearance.BorderSize = 0;
            this.btnExit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Red;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExit.ForeColor = System.Drawing.Color.White;
            this.btnExit.Location = new System.Drawing.Point(32, 0);
            this.btnExit.Margin = new System.Windows.Forms.Padding(0);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(32, 32);
            this.btnExit.TabIndex = 10100;
            this.btnExit.Text = "X";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // OutLogin
            // 
            this.OutLogin.Name = "OutLogin";
            this.OutLogin.Size = new System.Drawing.Size(152, 22);
            this.OutLogin.Text = "注销";
            this.OutLogin.Click += new System.EventHandler(this.OutLogin_Click);
            // 
            // frmDeskTop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(350, 600);
            this.Controls.Add(this.tabMainPanel);
            this.Controls.Add(this.pTitle);
            this.ForeColor = System.Drawing.Color.White;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDeskTop";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "虚拟化系统-客户端";
            this.Activated += new System.EventHandler(this.frmDeskTop_Activated);
            this.Load += new System.EventHandler(this.frmDeskTop_Load);
            this.pTitle.ResumeLayout(false);
            this.pTitle.PerformLayout();
            this.pnUserInfo.ResumeLayout(false);
            this.pnUserInfo.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.cmsNotify.ResumeLayout(false);
            this.tabMainPanel.ResumeLayout(false);
            this.panFoot.ResumeLayout(false);
            this.panSearch.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.cmsStart.ResumeLayout(false);
            this.cmsRow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.ResumeLayout(false);

        }

    #endregion
        private System.Windows.Forms.Panel pTitle;
        private System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.Label lbTitle;
        public System.Windows.Forms.NotifyIcon mainNotifyIcon;
        private System.Windows.Forms.Label lbUserId;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tabMainPanel;
        private System.Windows.Forms.Panel panAppList;
        private System.Windows.Forms.Panel panFoot;
        private System.Windows.Forms.Panel panSearch;
        public System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.PictureBox picSearch;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel lineSearch;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.TextBox txtDefault;
        private System.Windows.Forms.ContextMenuStrip cmsStart;
        private System.Windows.Forms.ToolStripMenuItem UserConfig;
        private System.Windows.Forms.ToolStripMenuItem OnlineHelp;
        private System.Windows.Forms.ToolStripMenuItem SysConfig;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem AppExit;
        private System.Windows.Forms.ToolStripMenuItem AppLoginOut;
        private System.Windows.Forms.ContextMenuStrip cmsRow;
        private System.Windows.Forms.ToolStripMenuItem RunApp;
        private System.Windows.Forms.ToolStripMenuItem SendDeskTop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem 设置隐藏ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 设置显示ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 显示隐藏应用程序ToolStripMenuItem;

        private System.Windows.Forms.ContextMenuStrip cmsNotify;
        private System.Windows.Forms.ToolStripMenuItem ShowApp;
        private System.Windows.Forms.ToolStripMenuItem ExitApp;
        private System.Windows.Forms.ToolStripMenuItem ShowMsgWindow;
        private System.Windows.Forms.ToolStripMenuItem HideMsgWindow;
        private System.Windows.Forms.Label lbServerIp;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbUserName;
        private System.Windows.Forms.Panel pnUserInfo;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.PictureBox pbLogo1;
        private System.Windows.Forms.ToolStripMenuItem OutLogin;

    }
}
