/*
 * Checks how the client starts: the login form filled from the config.json that Ui.Config writes,
 * an alert when that file is missing, and the assembly entry point given an app id. Ui.Reset runs
 * after every test.
 */
using System;
using System.IO;
using PelmeZo.Client;
using Xunit;

namespace Client.Tests
{
    public class StartTests : IDisposable
    {
        public void Dispose()
        {
            Ui.Reset();
        }

        [Fact]
        public void LoginWindowIsFilledFromConfig()
        {
            Ui.Config(new { RemoteAppUserName = "zhangsan", RemoteAppPassword = "pw", AutoPassword = true, ViceServerIp = "127.0.0.2" });
            using (frmLogin frm = new frmLogin())
            {
                frm.Show();
                Assert.Equal("zhangsan", frm.txtUserName.Text);
                Assert.Equal("pw", frm.txtPwd.Text);
                Assert.Equal("127.0.0.2", frm.txtViceServerIp.Text);
                // The config sets no port, so 18000 is what the form shows without one.
                Assert.Equal("18000", frm.txtServerMsgPort.Text);
            }
        }

        [Fact]
        public void MissingConfigIsReported()
        {
            File.Delete(Ui.Dir + "config.json");
            using (frmLogin frm = new frmLogin())
            {
                frm.Show();
                Assert.True(Ui.Saw("读取配置文件错误"));
            }
            // Writes the config back so later tests find the file again.
            Ui.Config();
        }

        [Fact]
        public void StartWithAnAppIdLeavesItForTheDesktop()
        {
            Ui.Config();
            string id = new string('a', 32);
            // The entry point runs the login form until it closes, so this WinForms timer closes
            // it after 300 ms on the UI thread and lets Invoke return.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 300 };
            t.Tick += (s, e) => { t.Stop(); GlobleVal.FormLogin.Close(); };
            t.Start();
            typeof(frmLogin).Assembly.EntryPoint.Invoke(null, new object[] { new[] { id } });
            // The 32-character id passed as the only argument is left in the tmp file, which is
            // then removed.
            Assert.Equal(id, File.ReadAllText(Ui.Dir + "tmp"));
            File.Delete(Ui.Dir + "tmp");
        }
    }
}
