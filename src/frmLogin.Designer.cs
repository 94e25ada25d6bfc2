namespace PelmeZo.Client
{
    partial class frmLogin
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.ImageList imgList;
        private System.Windows.Forms.ProgressBar prgBar;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.Panel panLoginBase;
        private System.Windows.Forms.LinkLabel lkSetting;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnPassword;
        private System.Windows.Forms.Panel pnUserName;
        private System.Windows.Forms.CheckBox cbxAutoPassword;
        private System.Windows.Forms.CheckBox cbxAutoLogin;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.TextBox txtPwd;
        public System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Panel pnLogin;
        private System.Windows.Forms.Panel pnAdvSetting;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.PictureBox pictureBox5;
        public System.Windows.Forms.TextBox txtViceServerIp;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        public System.Windows.Forms.TextBox txtServerRdpPort;
        public System.Windows.Forms.TextBox txtServerIp;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.PictureBox pictureBox6;
        public System.Windows.Forms.TextBox txtViceServerRdpPort;
        private System.Windows.Forms.PictureBox picViceMsgPortHelp;
        private System.Windows.Forms.PictureBox picViceIpHelp;
        private System.Windows.Forms.PictureBox picPortHelp;
        private System.Windows.Forms.PictureBox picIpHelp;
        private System.Windows.Forms.Panel lineAdvSet;
        public System.Windows.Forms.Label lbVersion;
        public System.Windows.Forms.Panel pTitle;
        private System.Windows.Forms.Panel pnRightTop;
        public System.Windows.Forms.TextBox txtViceServerMsgPort;
        private System.Windows.Forms.PictureBox picViceRdpHelp;
        private System.Windows.Forms.PictureBox picMsgPortHelp;
        public System.Windows.Forms.TextBox txtServerMsgPort;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.prgBar = new System.Windows.Forms.ProgressBar();
            this.lbInfo = new System.Windows.Forms.Label();
            this.panLoginBase = new System.Windows.Forms.Panel();
            this.lkSetting = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnPassword = new System.Windows.Forms.Panel();
            this.pnUserName = new System.Windows.Forms.Panel();
            this.cbxAutoPassword = new System.Windows.Forms.CheckBox();
            this.cbxAutoLogin = new System.Windows.Forms.CheckBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.pnLogin = new System.Windows.Forms.Panel();
            this.btnConnect = new DefButton();
            this.pnAdvSetting = new System.Windows.Forms.Panel();
            this.txtViceServerMsgPort = new System.Windows.Forms.TextBox();
            this.picViceRdpHelp = new System.Windows.Forms.PictureBox();
            this.picMsgPortHelp = new System.Windows.Forms.PictureBox();
            this.txtServerMsgPort = new System.Windows.Forms.TextBox();
            this.picViceMsgPortHelp = new System.Windows.Forms.PictureBox();
            this.picViceIpHelp = new System.Windows.Forms.PictureBox();
            this.picPortHelp = new System.Windows.Forms.PictureBox();
            this.picIpHelp = new System.Windows.Forms.PictureBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.txtViceServerRdpPort = new System.Windows.Forms.TextBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.txtViceServerIp = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.txtServerRdpPort = new System.Windows.Forms.TextBox();
            this.txtServerIp = new System.Windows.Forms.TextBox();
            this.lineAdvSet = new System.Windows.Forms.Panel();
            this.lbVersion = new System.Windows.Forms.Label();
            this.pTitle = new System.Windows.Forms.Panel();
            this.pnRightTop = new System.Windows.Forms.Panel();
            this.btnExit = new DefButton();
            this.panLoginBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnLogin.SuspendLayout();
            this.pnAdvSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picViceRdpHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMsgPortHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picViceMsgPortHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picViceIpHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPortHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIpHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.pTitle.SuspendLayout();
            this.pnRightTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "bullet_green.png");
            this.imgList.Images.SetKeyName(1, "bullet_red.png");
            this.imgList.Images.SetKeyName(2, "add.png");
            this.imgList.Images.SetKeyName(3, "accept.png");
            // 
            // prgBar
            // 
            this.prgBar.BackColor = System.Drawing.Color.FromArgb(0, 100, 200);
            this.prgBar.ForeColor = System.Drawing.Color.OrangeRed;
            this.prgBar.Location = new System.Drawing.Point(14, 2);
            this.prgBar.Margin = new System.Windows.Forms.Padding(0);
            this.prgBar.Name = "prgBar";
            this.prgBar.Size = new System.Drawing.Size(310, 32);
            this.prgBar.Step = 1;
            this.prgBar.TabIndex = 10000;
            this.prgBar.Visible = false;
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbInfo.ForeColor = System.Drawing.Color.FromArgb(0, 100, 200);
            this.lbInfo.Location = new System.Drawing.Point(14, 53);
            this.lbInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(0, 20);
            this.lbInfo.TabIndex = 10022;
            // 
            // panLoginBase
            // 
            this.panLoginBase.Controls.Add(this.lkSetting);
            this.panLoginBase.Controls.Add(this.panel1);
            this.panLoginBase.Controls.Add(this.pnPassword);
            this.panLoginBase.Controls.Add(this.pnUserName);
            this.panLoginBase.Controls.Add(this.cbxAutoPassword);
            this.panLoginBase.Controls.Add(this.cbxAutoLogin);
            this.panLoginBase.Controls.Add(this.pictureBox2);
            this.panLoginBase.Controls.Add(this.pictureBox1);
            this.panLoginBase.Controls.Add(this.txtPwd);
            this.panLoginBase.Controls.Add(this.txtUserName);
            this.panLoginBase.Location = new System.Drawing.Point(45, 58);
            this.panLoginBase.Name = "panLoginBase";
            this.panLoginBase.Size = new System.Drawing.Size(375, 141);
            this.panLoginBase.TabIndex = 10024;
            // 
            // lkSetting
            // 
            this.lkSetting.AutoSize = true;
            this.lkSetting.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lkSetting.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lkSetting.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkSetting.LinkColor = System.Drawing.Color.MediumBlue;
            this.lkSetting.Location = new System.Drawing.Point(268, 116);
            this.lkSetting.Name = "lkSetting";
            this.lkSetting.Size = new System.Drawing.Size(69, 20);
            this.lkSetting.TabIndex = 11130;
            this.lkSetting.TabStop = true;
            this.lkSetting.Tag = "hide";
            this.lkSetting.Text = "高级设置";
            this.lkSetting.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkSetting_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::PelmeZo.Client.Properties.Resources.Settings1;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel1.Location = new System.Drawing.Point(245, 113);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(24, 24);
            this.panel1.TabIndex = 10029;
            // 
            // pnPassword
            // 
            this.pnPassword.BackColor = System.Drawing.Color.FromArgb(202, 208, 200);
            this.pnPassword.ForeColor = System.Drawing.Color.Black;
            this.pnPassword.Location = new System.Drawing.Point(16, 96);
            this.pnPassword.Name = "pnPassword";
            this.pnPassword.Size = new System.Drawing.Size(300, 1);
            this.pnPassword.TabIndex = 10028;
            // 
            // pnUserName
            // 
            this.pnUserName.BackColor = System.Drawing.Color.FromArgb(202, 208, 200);
            this.pnUserName.Location = new System.Drawing.Point(16, 50);
            this.pnUserName.Name = "pnUserName";
            this.pnUserName.Size = new System.Drawing.Size(300, 1);
            this.pnUserName.TabIndex = 10027;
            // 
            // cbxAutoPassword
            // 
            this.cbxAutoPassword.AutoSize = true;
            this.cbxAutoPassword.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbxAutoPassword.Location = new System.Drawing.Point(123, 114);
            this.cbxAutoPassword.Name = "cbxAutoPassword";
            this.cbxAutoPassword.Size = new System.Drawing.Size(91, 24);
            this.cbxAutoPassword.TabIndex = 1004;
            this.cbxAutoPassword.Text = "记住密码";
            this.cbxAutoPassword.UseVisualStyleBackColor = true;
            this.cbxAutoPassword.CheckedChanged += new System.EventHandler(this.cbxAutoPassword_CheckedChanged);
            this.cbxAutoPassword.Click += new System.EventHandler(this.cbxAutoPassword_Click);
            // 
            // cbxAutoLogin
            // 
            this.cbxAutoLogin.AutoSize = true;
            this.cbxAutoLogin.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbxAutoLogin.Location = new System.Drawing.Point(16, 114);
            this.cbxAutoLogin.Name = "cbxAutoLogin";
            this.cbxAutoLogin.Size = new System.Drawing.Size(91, 24);
            this.cbxAutoLogin.TabIndex = 1003;
            this.cbxAutoLogin.Text = "自动登录";
            this.cbxAutoLogin.UseVisualStyleBackColor = true;
            this.cbxAutoLogin.CheckedChanged += new System.EventHandler(this.cbxAutoLogin_CheckedChanged);
            this.cbxAutoLogin.Click += new System.EventHandler(this.cbxAutoLogin_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(16, 63);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 32);
            this.pictureBox2.TabIndex = 10024;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(16, 17);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 10023;
            this.pictureBox1.TabStop = false;
            // 
            // txtPwd
            // 
            this.txtPwd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPwd.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPwd.Location = new System.Drawing.Point(60, 67);
            this.txtPwd.Margin = new System.Windows.Forms.Padding(0);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = 'x';
            this.txtPwd.Size = new System.Drawing.Size(260, 27);
            this.txtPwd.TabIndex = 1002;
            this.txtPwd.UseSystemPasswordChar = true;
            this.txtPwd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPwd_KeyPress);
            // 
            // txtUserName
            // 
            this.txtUserName.BackColor = System.Drawing.Color.White;
            this.txtUserName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUserName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtUserName.Location = new System.Drawing.Point(60, 22);
            this.txtUserName.Margin = new System.Windows.Forms.Padding(0);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(260, 27);
            this.txtUserName.TabIndex = 1001;
            this.txtUserName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUserName_KeyPress);
            // 
            // pnLogin
            // 
            this.pnLogin.Controls.Add(this.btnConnect);
            this.pnLogin.Controls.Add(this.prgBar);
            this.pnLogin.Controls.Add(this.lbInfo);
            this.pnLogin.Location = new System.Drawing.Point(45, 417);
            this.pnLogin.Name = "pnLogin";
            this.pnLogin.Size = new System.Drawing.Size(375, 79);
            this.pnLogin.TabIndex = 10025;
            // 
            // btnConnect
            // 
            this.btnConnect.BackColor = System.Drawing.Color.FromArgb(0, 100, 200);
            this.btnConnect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConnect.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConnect.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.btnConnect.Location = new System.Drawing.Point(13, 1);
            this.btnConnect.Margin = new System.Windows.Forms.Padding(0);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(320, 40);
            this.btnConnect.TabIndex = 1;
            this.btnConnect.Tag = "0";
            this.btnConnect.Text = "登陆  ";
            this.btnConnect.UseVisualStyleBackColor = false;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // pnAdvSetting
            // 
            this.pnAdvSetting.Controls.Add(this.txtViceServerMsgPort);
            this.pnAdvSetting.Controls.Add(this.picViceRdpHelp);
            this.pnAdvSetting.Controls.Add(this.picMsgPortHelp);
            this.pnAdvSetting.Controls.Add(this.txtServerMsgPort);
            this.pnAdvSetting.Controls.Add(this.picViceMsgPortHelp);
            this.pnAdvSetting.Controls.Add(this.picViceIpHelp);
            this.pnAdvSetting.Controls.Add(this.picPortHelp);
            this.pnAdvSetting.Controls.Add(this.picIpHelp);
            this.pnAdvSetting.Controls.Add(this.panel7);
            this.pnAdvSetting.Controls.Add(this.pictureBox6);
            this.pnAdvSetting.Controls.Add(this.txtViceServerRdpPort);
            this.pnAdvSetting.Controls.Add(this.panel6);
            this.pnAdvSetting.Controls.Add(this.pictureBox5);
            this.pnAdvSetting.Controls.Add(this.txtViceServerIp);
            this.pnAdvSetting.Controls.Add(this.panel4);
            this.pnAdvSetting.Controls.Add(this.panel5);
            this.pnAdvSetting.Controls.Add(this.pictureBox3);
            this.pnAdvSetting.Controls.Add(this.pictureBox4);
            this.pnAdvSetting.Controls.Add(this.txtServerRdpPort);
            this.pnAdvSetting.Controls.Add(this.txtServerIp);
            this.pnAdvSetting.Location = new System.Drawing.Point(45, 221);
            this.pnAdvSetting.Name = "pnAdvSetting";
            this.pnAdvSetting.Size = new System.Drawing.Size(375, 195);
            this.pnAdvSetting.TabIndex = 10026;
            this.pnAdvSetting.Paint += new System.Windows.Forms.PaintEventHandler(this.pnAdvSetting_Paint);
            // 
            // txtViceServerMsgPort
            // 
            this.txtViceServerMsgPort.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtViceServerMsgPort.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtViceServerMsgPort.Location = new System.Drawing.Point(221, 164);
            this.txtViceServerMsgPort.Margin = new System.Windows.Forms.Padding(0);
            this.txtViceServerMsgPort.Name = "txtViceServerMsgPort";
            this.txtViceServerMsgPort.Size = new System.Drawing.Size(95, 27);
            this.txtViceServerMsgPort.TabIndex = 10048;
            // 
            // picViceRdpHelp
            // 
            this.picViceRdpHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picViceRdpHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picViceRdpHelp.Image = ((System.Drawing.Image)(resources.GetObject("picViceRdpHelp.Image")));
            this.picViceRdpHelp.Location = new System.Drawing.Point(174, 163);
            this.picViceRdpHelp.Margin = new System.Windows.Forms.Padding(0);
            this.picViceRdpHelp.Name = "picViceRdpHelp";
            this.picViceRdpHelp.Size = new System.Drawing.Size(24, 24);
            this.picViceRdpHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picViceRdpHelp.TabIndex = 10047;
            this.picViceRdpHelp.TabStop = false;
            this.picViceRdpHelp.Click += new System.EventHandler(this.picViceRdpHelp_Click);
            // 
            // picMsgPortHelp
            // 
            this.picMsgPortHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picMsgPortHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picMsgPortHelp.Image = ((System.Drawing.Image)(resources.GetObject("picMsgPortHelp.Image")));
            this.picMsgPortHelp.Location = new System.Drawing.Point(325, 68);
            this.picMsgPortHelp.Margin = new System.Windows.Forms.Padding(0);
            this.picMsgPortHelp.Name = "picMsgPortHelp";
            this.picMsgPortHelp.Size = new System.Drawing.Size(24, 24);
            this.picMsgPortHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picMsgPortHelp.TabIndex = 10046;
            this.picMsgPortHelp.TabStop = false;
            this.picMsgPortHelp.Click += new System.EventHandler(this.picMsgPortHelp_Click);
            // 
            // txtServerMsgPort
            // 
            this.txtServerMsgPort.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtServerMsgPort.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtServerMsgPort.Location = new System.Drawing.Point(225, 69);
            this.txtServerMsgPort.Margin = new System.Windows.Forms.Padding(0);
            this.txtServerMsgPort.Name = "txtServerMsgPort";
            this.txtServerMsgPort.Size = new System.Drawing.Size(95, 27);
            this.txtServerMsgPort.TabIndex = 10045;
            // 
            // picViceMsgPortHelp
            // 
            this.picViceMsgPortHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picViceMsgPortHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picViceMsgPortHelp.Image = ((System.Drawing.Image)(resources.GetObject("picViceMsgPortHelp.Image")));
            this.picViceMsgPortHelp.Location = new System.Drawing.Point(325, 163);
            this.picViceMsgPortHelp.Margin = new System.Windows.Forms.Padding(0);
            this.picViceMsgPortHelp.Name = "picViceMsgPortHelp";
            this.picViceMsgPortHelp.Size = new System.Drawing.Size(24, 24);
            this.picViceMsgPortHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picViceMsgPortHelp.TabIndex = 10044;
            this.picViceMsgPortHelp.TabStop = false;
            this.picViceMsgPortHelp.Click += new System.EventHandler(this.picViceMsgPortHelp_Click);
            // 
            // picViceIpHelp
            // 
            this.picViceIpHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picViceIpHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picViceIpHelp.Image = ((System.Drawing.Image)(resources.GetObject("picViceIpHelp.Image")));
            this.picViceIpHelp.Location = new System.Drawing.Point(325, 113);
            this.picViceIpHelp.Margin = new System.Windows.Forms.Padding(0);
            this.picViceIpHelp.Name = "picViceIpHelp";
            this.picViceIpHelp.Size = new System.Drawing.Size(24, 24);
            this.picViceIpHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picViceIpHelp.TabIndex = 10043;
            this.picViceIpHelp.TabStop = false;
            this.picViceIpHelp.Click += new System.EventHandler(this.picViceIpHelp_Click);
            // 
            // picPortHelp
            // 
            this.picPortHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picPortHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPortHelp.Image = ((System.Drawing.Image)(resources.GetObject("picPortHelp.Image")));
            this.picPortHelp.Location = new System.Drawing.Point(174, 67);
            this.picPortHelp.Margin = new System.Windows.Forms.Padding(0);
            this.picPortHelp.Name = "picPortHelp";
            this.picPortHelp.Size = new System.Drawing.Size(24, 24);
            this.picPortHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPortHelp.TabIndex = 10042;
            this.picPortHelp.TabStop = false;
            this.picPortHelp.Click += new System.EventHandler(this.picPortHelp_Click);
            // 
            // picIpHelp
            // 
            this.picIpHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picIpHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picIpHelp.Image = ((System.Drawing.Image)(resources.GetObject("picIpHelp.Image")));
            this.picIpHelp.Location = new System.Drawing.Point(325, 24);
            this.picIpHelp.Margin = new System.Windows.Forms.Padding(0);
            this.picIpHelp.Name = "picIpHelp";
            this.picIpHelp.Size = new System.Drawing.Size(24, 24);
            this.picIpHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picIpHelp.TabIndex = 10041;
            this.picIpHelp.TabStop = false;
            this.picIpHelp.Click += new System.EventHandler(this.picIpHelp_Click);
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.FromArgb(202, 208, 200);
            this.panel7.ForeColor = System.Drawing.Color.Black;
            this.panel7.Location = new System.Drawing.Point(15, 189);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(320, 1);
            this.panel7.TabIndex = 10040;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(15, 156);
            this.pictureBox6.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(32, 32);
            this.pictureBox6.TabIndex = 10039;
            this.pictureBox6.TabStop = false;
            // 
            // txtViceServerRdpPort
            // 
            this.txtViceServerRdpPort.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtViceServerRdpPort.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtViceServerRdpPort.Location = new System.Drawing.Point(60, 162);
            this.txtViceServerRdpPort.Margin = new System.Windows.Forms.Padding(0);
            this.txtViceServerRdpPort.Name = "txtViceServerRdpPort";
            this.txtViceServerRdpPort.Size = new System.Drawing.Size(100, 27);
            this.txtViceServerRdpPort.TabIndex = 1007;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(202, 208, 200);
            this.panel6.ForeColor = System.Drawing.Color.Black;
            this.panel6.Location = new System.Drawing.Point(16, 141);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(320, 1);
            this.panel6.TabIndex = 10037;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(16, 108);
            this.pictureBox5.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(32, 32);
            this.pictureBox5.TabIndex = 10036;
            this.pictureBox5.TabStop = false;
            // 
            // txtViceServerIp
            // 
            this.txtViceServerIp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtViceServerIp.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtViceServerIp.Location = new System.Drawing.Point(60, 114);
            this.txtViceServerIp.Margin = new System.Windows.Forms.Padding(0);
            this.txtViceServerIp.Name = "txtViceServerIp";
            this.txtViceServerIp.Size = new System.Drawing.Size(256, 27);
            this.txtViceServerIp.TabIndex = 1006;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(202, 208, 200);
            this.panel4.ForeColor = System.Drawing.Color.Black;
            this.panel4.Location = new System.Drawing.Point(15, 95);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(320, 1);
            this.panel4.TabIndex = 10034;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(202, 208, 200);
            this.panel5.Location = new System.Drawing.Point(15, 49);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(320, 1);
            this.panel5.TabIndex = 10033;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(15, 62);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(32, 32);
            this.pictureBox3.TabIndex = 10032;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(15, 16);
            this.pictureBox4.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(32, 32);
            this.pictureBox4.TabIndex = 10031;
            this.pictureBox4.TabStop = false;
            // 
            // txtServerRdpPort
            // 
            this.txtServerRdpPort.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtServerRdpPort.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtServerRdpPort.Location = new System.Drawing.Point(60, 68);
            this.txtServerRdpPort.Margin = new System.Windows.Forms.Padding(0);
            this.txtServerRdpPort.Name = "txtServerRdpPort";
            this.txtServerRdpPort.Size = new System.Drawing.Size(100, 27);
            this.txtServerRdpPort.TabIndex = 1005;
            // 
            // txtServerIp
            // 
            this.txtServerIp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtServerIp.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtServerIp.Location = new System.Drawing.Point(60, 23);
            this.txtServerIp.Margin = new System.Windows.Forms.Padding(0);
            this.txtServerIp.Name = "txtServerIp";
            this.txtServerIp.Size = new System.Drawing.Size(260, 27);
            this.txtServerIp.TabIndex = 1000;
            // 
            // lineAdvSet
            // 
            this.lineAdvSet.BackColor = System.Drawing.Color.FromArgb(202, 208, 200);
            this.lineAdvSet.Location = new System.Drawing.Point(8, 205);
            this.lineAdvSet.Name = "lineAdvSet";
            this.lineAdvSet.Size = new System.Drawing.Size(400, 1);
            this.lineAdvSet.TabIndex = 10028;
            // 
            // lbVersion
            // 
            this.lbVersion.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbVersion.AutoSize = true;
            this.lbVersion.BackColor = System.Drawing.Color.FromArgb(0, 100, 200);
            this.lbVersion.Font = new System.Drawing.Font("微软雅黑", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbVersion.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lbVersion.Location = new System.Drawing.Point(117, 10);
            this.lbVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(206, 31);
            this.lbVersion.TabIndex = 5;
            this.lbVersion.Text = "应用虚拟化客户端";
            this.lbVersion.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pTitle_MouseDown);
            this.lbVersion.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pTitle_MouseMove);
            // 
            // pTitle
            // 
            this.pTitle.BackColor = System.Drawing.Color.FromArgb(0, 100, 200);
            this.pTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pTitle.Controls.Add(this.pnRightTop);
            this.pTitle.Controls.Add(this.lbVersion);
            this.pTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.pTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTitle.Location = new System.Drawing.Point(0, 0);
            this.pTitle.Margin = new System.Windows.Forms.Padding(1);
            this.pTitle.Name = "pTitle";
            this.pTitle.Size = new System.Drawing.Size(419, 50);
            this.pTitle.TabIndex = 19999;
            this.pTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pTitle_MouseDown);
            this.pTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pTitle_MouseMove);
            // 
            // pnRightTop
            // 
            this.pnRightTop.BackColor = System.Drawing.Color.Transparent;
            this.pnRightTop.Controls.Add(this.btnExit);
            this.pnRightTop.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnRightTop.Location = new System.Drawing.Point(369, 0);
            this.pnRightTop.Margin = new System.Windows.Forms.Padding(0);
            this.pnRightTop.Name = "pnRightTop";
            this.pnRightTop.Size = new System.Drawing.Size(50, 50);
            this.pnRightTop.TabIndex = 10100;
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.Transparent;
            this.btnExit.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnExit.FlatAppearance.BorderSize = 0;
            this.btnExit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Red;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExit.ForeColor = System.Drawing.Color.White;
            this.btnExit.Location = new System.Drawing.Point(18, 0);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(32, 32);
            this.btnExit.TabIndex = 10099;
            this.btnExit.Text = "X";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            this.btnExit.MouseLeave += new System.EventHandler(this.btnExit_MouseLeave);
            this.btnExit.MouseHover += new System.EventHandler(this.btnExit_MouseHover);
            // 
            // frmLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(419, 480);
            this.Controls.Add(this.pTitle);
            this.Controls.Add(this.lineAdvSet);
            this.Controls.Add(this.pnAdvSetting);
            this.Controls.Add(this.pnLogin);
            this.Controls.Add(this.panLoginBase);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(12, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.Activated += new System.EventHandler(this.frmLogin_Activated);
            this.Load += new System.EventHandler(this.frmLogin_Load);
            this.Shown += new System.EventHandler(this.frmLogin_Shown);
            this.panLoginBase.ResumeLayout(false);
            this.panLoginBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnLogin.ResumeLayout(false);
            this.pnLogin.PerformLayout();
            this.pnAdvSetting.ResumeLayout(false);
            this.pnAdvSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picViceRdpHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMsgPortHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picViceMsgPortHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picViceIpHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPortHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIpHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.pTitle.ResumeLayout(false);
            this.pTitle.PerformLayout();
            this.pnRightTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
