/*
 * Tests the login window against a new FakeServer without a service. Each test fills the window's
 * text boxes and calls its click and key handlers by name. It then checks the alerts Alerts
 * recorded, the messages the server received, the GlobleVal fields and the config read back
 * through Tools. Ports on which the client must fail come from Ui.ClosedPort() or from a listener
 * that drops its first connection.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PelmeZo.Client;
using Xunit;

namespace Client.Tests
{
    public class LoginTests : IDisposable
    {
        private readonly FakeServer server = new FakeServer();

        public void Dispose()
        {
            Ui.Reset();
            server.Dispose();
        }

        private frmLogin Show(object changes = null)
        {
            return Ui.ShowLogin(server.Ports, changes);
        }

        private static void Login(frmLogin frm, string password, bool withEnter = false)
        {
            frm.txtPwd.Text = password;
            // Enter arrives as '\r' through the password box's KeyPress handler, the second way to
            // start a sign-in.
            if (withEnter)
                Ui.Call(frm, "txtPwd_KeyPress", frm.txtPwd, new KeyPressEventArgs('\r'));
            else
                Ui.Call(frm, "btnConnect_Click", null, EventArgs.Empty);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void GoodAccountOpensTheDesktop(bool withEnter)
        {
            Login(Show(), "pw", withEnter);
            Assert.True(Ui.Until(() => GlobleVal.FormDeskTop != null && GlobleVal.FormDeskTop.Visible));
            JObject login = server.Got("Login");
            Assert.StartsWith("zhangsan@", (string)login["ClientId"]);
            Assert.Equal("pw", (string)login["Password"]);
            Assert.Equal("张三", GlobleVal.RemoteAppRealName);
            Assert.Equal("127.0.0.1", GlobleVal.RealServerIp);
        }

        [Fact]
        public void EmptyNameOrPasswordOrAPortThatIsNoNumberIsRefusedBeforeAnyConnection()
        {
            // Each check must stop before any connection is made: an empty name, an empty
            // password, then an empty vice RDP port, which counts as not a number.
            frmLogin frm = Show();
            frm.txtUserName.Text = "";
            Login(frm, "pw");
            Assert.True(Ui.Saw("用户账号不能为空！"));
            frm.txtUserName.Text = "zhangsan";
            Login(frm, "");
            Assert.True(Ui.Saw("密码不能为空！"));
            frm.txtViceServerRdpPort.Text = "";
            Login(frm, "pw");
            Assert.True(Ui.Saw("端口必须为数字！"));
            // Cleared so the next Saw can only come from the port check that cbxAutoPassword_Click
            // runs.
            Alerts.Clear();
            frm.txtServerMsgPort.Text = "18a";
            Ui.Call(frm, "cbxAutoPassword_Click", null, EventArgs.Empty);
            Assert.True(Ui.Saw("端口必须为数字！"));
            Assert.Empty(server.Received);
            // The bad "18a" must not have been saved; the config still holds the server's message
            // port.
            Assert.Equal(server.MsgPort, (int)Tools.getConfig()["MainServerMsgPort"]);
        }

        [Theory]
        [InlineData("zhangsan", "wrong", "密码错误！")]
        [InlineData("nobody", "pw", "用户名错误！")]
        public void RefusedSignInSaysWhyAndGivesTheButtonBack(string name, string password, string alert)
        {
            frmLogin frm = Show();
            frm.txtUserName.Text = name;
            // FakeServer answers -1 for the wrong password and 0 for the unknown name, and the
            // window must turn each into its own alert.
            Login(frm, password);
            Assert.True(Ui.Saw(alert));
            Assert.True(Ui.Until(() => Ui.Get<Button>(frm, "btnConnect").Visible));
            Assert.Null(GlobleVal.FormDeskTop);
        }

        [Fact]
        public void FallsBackToTheViceServer()
        {
            // The main message port is closed, so the client must report that and sign in through
            // the vice ports, keeping the vice RDP port afterwards.
            frmLogin frm = Show(new { MainServerMsgPort = Ui.ClosedPort(), ViceServerMsgPort = server.MsgPort, ViceServerRdpPort = server.RdpPort });
            Login(frm, "pw");
            Assert.True(Ui.Saw("主服务器连接失败"));
            Assert.True(Ui.Until(() => GlobleVal.FormDeskTop != null));
            Assert.Equal(server.RdpPort, GlobleVal.RealServerRdpPort);
        }

        [Fact]
        public void NoServerGivesTheButtonBack()
        {
            frmLogin frm = Show(new { MainServerMsgPort = Ui.ClosedPort(), ViceServerMsgPort = Ui.ClosedPort() });
            Login(frm, "pw");
            Assert.True(Ui.Saw("备用服务器连接失败"));
            Assert.True(Ui.Get<Button>(frm, "btnConnect").Visible);
        }

        [Fact]
        public void MessageLinkThatFailsIsClosedAndGivesTheButtonBack()
        {
            // Accepts one connection and closes it at once, so the link opens and then fails.
            System.Net.Sockets.TcpListener once = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            once.Start();
            new System.Threading.Thread(() => { once.AcceptSocket().Close(); once.Stop(); }).Start();
            frmLogin frm = Show(new { MainServerMsgPort = ((System.Net.IPEndPoint)once.LocalEndpoint).Port });
            Login(frm, "pw");
            Assert.True(Ui.Saw("网络连接异常！"));
            Assert.True(Ui.Get<Button>(frm, "btnConnect").Visible);
            Assert.False(Ui.Get<ProgressBar>(frm, "prgBar").Visible);
            // The failed socket must have been closed, since reading Available from a closed
            // Socket throws ObjectDisposedException.
            Assert.Throws<ObjectDisposedException>(() => GlobleVal.ClientSocket.Available);
        }

        [Fact]
        public void UnreadableConfigIsReportedAndTheFilledFormStillSignsIn()
        {
            // Truncated JSON, so reading the config fails when the window loads.
            System.IO.File.WriteAllText(Ui.Dir + "config.json", "{ \"MainServerIp\": ");
            GlobleVal.FormLogin = new frmLogin();
            GlobleVal.FormLogin.Show();
            Assert.True(Ui.Saw("读取配置文件错误"));
            GlobleVal.FormLogin.txtServerIp.Text = "127.0.0.1";
            GlobleVal.FormLogin.txtServerMsgPort.Text = server.MsgPort.ToString();
            GlobleVal.FormLogin.txtServerRdpPort.Text = server.RdpPort.ToString();
            GlobleVal.FormLogin.txtUserName.Text = "zhangsan";
            Login(GlobleVal.FormLogin, "pw");
            Assert.True(Ui.Until(() => GlobleVal.FormDeskTop != null && GlobleVal.FormDeskTop.Visible));
            // A successful sign-in writes the config again, so the broken file ends up holding the
            // filled-in message port.
            Assert.Equal(server.MsgPort, (int)Tools.getConfig()["MainServerMsgPort"]);
        }

        [Fact]
        public void AutoLoginIsSavedAndSignsInAtTheNextStart()
        {
            frmLogin frm = Show();
            frm.txtPwd.Text = "pw";
            CheckBox auto = Ui.Get<CheckBox>(frm, "cbxAutoLogin");
            auto.Checked = true;
            // Ticking auto-login also turns on the saved password; all three values must be in the
            // config before the window is closed.
            Ui.Call(frm, "cbxAutoLogin_Click", auto, EventArgs.Empty);
            JObject cfg = Tools.getConfig();
            Assert.True((bool)cfg["AutoLogin"]);
            Assert.True((bool)cfg["AutoPassword"]);
            Assert.Equal("pw", (string)cfg["RemoteAppPassword"]);
            frm.Dispose();

            // A new window reads that config and must sign in by itself, with the desktop created
            // on this thread, where InvokeRequired is false.
            GlobleVal.FormLogin = new frmLogin();
            GlobleVal.FormLogin.Show();
            Assert.True(Ui.Until(() => GlobleVal.FormDeskTop != null));
            Assert.False(GlobleVal.FormDeskTop.InvokeRequired);
            Assert.Equal("pw", (string)server.Got("Login")["Password"]);
        }

        [Fact]
        public void AdvancedSettingsShowAndHideAndHelpIconsExplain()
        {
            frmLogin frm = Show();
            Panel advanced = Ui.Get<Panel>(frm, "pnAdvSetting");
            Ui.Call(frm, "lkSetting_LinkClicked", null, null);
            Assert.True(advanced.Visible);
            Ui.Call(frm, "picIpHelp_Click", null, EventArgs.Empty);
            Assert.Contains("主虚拟化服务器IP地址", Alerts.Texts);
            Ui.Call(frm, "lkSetting_LinkClicked", null, null);
            Assert.False(advanced.Visible);
        }

        [Fact]
        public void CloseButtonAsksFirst()
        {
            frmLogin frm = Show();
            // No keeps the window open; Yes must then close and dispose it.
            Alerts.Answer = DialogResult.No;
            Ui.Call(frm, "btnExit_Click", null, EventArgs.Empty);
            Assert.Contains("您确定要退出？", Alerts.Texts);
            Assert.True(frm.Visible);
            Alerts.Answer = DialogResult.Yes;
            Ui.Call(frm, "btnExit_Click", null, EventArgs.Empty);
            Assert.True(frm.IsDisposed);
        }

        [Fact]
        public void SaveConfigWritesTheFormToConfigAndReadsItBack()
        {
            frmLogin frm = Show();
            frm.txtServerIp.Text = "127.0.0.9";
            frm.txtViceServerMsgPort.Text = "4321";
            frm.txtPwd.Text = "secret";
            // The typed password must not be saved here, and the port text is stored as a number.
            frm.SaveConfig();
            JObject cfg = Tools.getConfig();
            Assert.Equal("127.0.0.9", (string)cfg["MainServerIp"]);
            Assert.Equal(4321, (int)cfg["ViceServerMsgPort"]);
            Assert.Equal("", (string)cfg["RemoteAppPassword"]);
            // A fresh window must read the saved fields back into its boxes.
            using (frmLogin again = new frmLogin())
            {
                again.Show();
                Assert.Equal("127.0.0.9", again.txtServerIp.Text);
                Assert.Equal("4321", again.txtViceServerMsgPort.Text);
            }
        }
    }
}
