/*
 * Tests the desktop window after a real sign-in against a new FakeServer per test. The sign-in
 * runs through the login window in SignIn. The tests call the window's private handlers by name,
 * change its search text and app list, and click its rows. They then check the rows shown, the
 * lines the RDP port received, the shortcut file written and the config saved. Message boxes are
 * answered through Alerts, whose Answer decides the outcome of confirmations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PelmeZo.Client;
using Xunit;

namespace Client.Tests
{
    public class DeskTopTests : IDisposable
    {
        private readonly FakeServer server = new FakeServer();
        /// <summary>
        /// The RDP line expected when the calculator starts with its arguments: AppPath, then
        /// AppArgs "-22" (which FakeServer.App builds from the id's first two characters), then
        /// "in" and RunPath.
        /// </summary>
        private const string Calc = "C:\\计算器\\app.exe -22 in C:\\计算器";
        /// <summary>
        /// The same launch with empty arguments, which leaves two spaces before "in"; launches from
        /// the queue and from tmp send this form.
        /// </summary>
        private const string CalcNoArgs = "C:\\计算器\\app.exe  in C:\\计算器";

        public void Dispose()
        {
            Ui.Reset();
            server.Dispose();
        }

        /// <summary>Signs zhangsan in through the login window and waits for the desktop's rows and the RDP login.</summary>
        private frmDeskTop SignIn()
        {
            frmLogin frm = Ui.ShowLogin(server.Ports);
            frm.txtPwd.Text = "pw";
            Ui.Call(frm, "btnConnect_Click", null, EventArgs.Empty);
            // Two rows because FakeServer answers GetApps with its two Apps; Connected == 1 also
            // waits for the RDP login, which the launch tests depend on.
            Assert.True(Ui.Until(() => GlobleVal.FormDeskTop != null && Rows(GlobleVal.FormDeskTop).Count == 2 && GlobleVal.Rdc.Connected == 1));
            return GlobleVal.FormDeskTop;
        }

        private static List<Panel> Rows(frmDeskTop desk)
        {
            return Ui.Get<List<Panel>>(desk, "Rows");
        }

        private static string[] Names(frmDeskTop desk)
        {
            // Controls[1] of a row holds the app name and Controls[2] its remark, as the first
            // test checks.
            return Rows(desk).Select(p => p.Controls[1].Text).ToArray();
        }

        private static void Click(frmDeskTop desk, int row, MouseButtons button)
        {
            // Row_Click gets the row panel as sender; a right click is how the menu tests pick the
            // row that RunApp_Click and SendDeskTop_Click then act on.
            Ui.Call(desk, "Row_Click", Rows(desk)[row], new MouseEventArgs(button, 1, 5, 5, 0));
        }

        [Fact]
        public void DesktopShowsTheUserAndTheAppsAndClosesTheLoadingWindowOnRdpLogin()
        {
            frmDeskTop desk = SignIn();
            Assert.Equal("zhangsan", Ui.Get<Label>(desk, "lbUserId").Text);
            Assert.Equal("张三", Ui.Get<Label>(desk, "lbUserName").Text);
            Assert.Equal("127.0.0.1", Ui.Get<Label>(desk, "lbServerIp").Text);
            Assert.Equal(new[] { "记事本", "计算器" }, Names(desk));
            Assert.Equal("Calculator", Rows(desk)[1].Controls[2].Text);
            Assert.True(Ui.Until(() => Ui.Get<Form>(desk, "loadingfrm").IsDisposed));
            // The RDP port's first line is the user name, the login that closes the loading
            // window.
            Assert.Equal("zhangsan", server.RdpLines[0]);
        }

        [Fact]
        public void SearchKeepsRowsWhoseNameOrRemarkHoldsTheTextAndTheXShowsAll()
        {
            frmDeskTop desk = SignIn();
            // Kept so the test can check that filtering disposes the old row panels instead of
            // only hiding them.
            Panel old = Rows(desk)[0];
            // Matching ignores case: "CALC" finds the remark "Calculator".
            desk.txtSearch.Text = "CALC";
            Assert.Equal(new[] { "计算器" }, Names(desk));
            Assert.True(old.IsDisposed);
            desk.txtSearch.Text = "记事";
            Assert.Equal(new[] { "记事本" }, Names(desk));
            desk.txtSearch.Text = "nothing";
            Assert.Empty(Names(desk));
            Ui.Call(desk, "btnShowAll_Click", null, EventArgs.Empty);
            Assert.Equal(2, Names(desk).Length);
            // This text leaves both rows shown, as the X button does.
            desk.txtSearch.Text = "模糊搜索应用";
            Assert.Equal(2, Names(desk).Length);
        }

        [Fact]
        public void BadRowIsSkippedAndTheRestKeepTheirPlaces()
        {
            frmDeskTop desk = SignIn();
            // This entry has no path, icon or remark and must be skipped; row 1 must then still be
            // the calculator and start it with its own arguments.
            JObject bad = new JObject { ["Id"] = "33333333333333333333333333333333", ["AppName"] = "坏" };
            desk.setAppList(new JArray(FakeServer.Apps[0], bad, FakeServer.Apps[1]));
            Assert.Equal(new[] { "记事本", "计算器" }, Names(desk));
            Ui.Call(desk, "Row_DoubleClick", Rows(desk)[1], EventArgs.Empty);
            Assert.True(Ui.Until(() => server.RdpLines.Contains(Calc)));
        }

        [Fact]
        public void DoubleClickAndRunStartTheAppThroughRdp()
        {
            frmDeskTop desk = SignIn();
            // The sender here is the name label inside the row, not the row itself, so the handler
            // must accept both.
            Ui.Call(desk, "Row_DoubleClick", Rows(desk)[1].Controls[1], EventArgs.Empty);
            Assert.True(Ui.Until(() => server.RdpLines.Contains(Calc)));
            Click(desk, 0, MouseButtons.Right);
            Ui.Call(desk, "RunApp_Click", null, EventArgs.Empty);
            Assert.True(Ui.Until(() => server.RdpLines.Contains("C:\\记事本\\app.exe -11 in C:\\记事本")));
        }

        [Fact]
        public void AppAskedForBeforeRdpIsUpIsQueuedAndStartedAfterItsLogin()
        {
            frmDeskTop desk = SignIn();
            // After Disconnect the RDP port has seen only the first login and Connected is 0, so
            // the next launch cannot be sent directly.
            GlobleVal.Rdc.Disconnect();
            Assert.True(Ui.Until(() => server.RdpLines.Length == 1 && GlobleVal.Rdc.Connected == 0));
            Ui.Call(desk, "Row_DoubleClick", Rows(desk)[1], EventArgs.Empty);
            // The queued entry is the path and run folder joined by a comma; no arguments are
            // kept, which is why CalcNoArgs follows.
            Assert.Equal("C:\\计算器\\app.exe,C:\\计算器", GlobleVal.queueRunApps.Peek());
            Assert.True(Ui.Until(() => server.RdpLines.Contains(CalcNoArgs)));
            // The reconnect logs in again (the second name line), and only after that is the
            // queued app sent.
            Assert.Equal(new[] { "zhangsan", "zhangsan", CalcNoArgs }, server.RdpLines);
            Assert.Empty(GlobleVal.queueRunApps);
        }

        [Fact]
        public void SendToDesktopWritesAShortcutToTheClientWithTheAppId()
        {
            frmDeskTop desk = SignIn();
            string id = (string)FakeServer.Apps[1]["Id"];
            // The shortcut is named after the app id on the current user's desktop; it is deleted
            // first so a file from an earlier run cannot pass the test.
            string lnk = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), id + ".lnk");
            File.Delete(lnk);
            Click(desk, 1, MouseButtons.Right);
            Ui.Call(desk, "SendDeskTop_Click", null, EventArgs.Empty);
            byte[] b = File.ReadAllBytes(lnk);
            File.Delete(lnk);
            // Header checks: the first int must be 0x4C (76), followed by a fixed 16-byte GUID at
            // offset 4 and the value 0xFC at offset 20.
            Assert.Equal(0x4C, BitConverter.ToInt32(b, 0));
            Assert.Equal(new Guid("00021401-0000-0000-C000-000000000046"), new Guid(b.Skip(4).Take(16).ToArray()));
            Assert.Equal(0xFC, BitConverter.ToInt32(b, 20));
            List<string> strings = new List<string>();
            // Starting at 76, right after that header, each string is a UInt16 character count
            // followed by that many UTF-16 characters; for example, a count of 5 takes 2 + 10
            // bytes. Five strings are read, and the second must be the client executable and the
            // fourth the app id.
            for (int at = 76; strings.Count < 5; )
            {
                int n = BitConverter.ToUInt16(b, at);
                strings.Add(Encoding.Unicode.GetString(b, at + 2, n * 2));
                at += 2 + n * 2;
            }
            Assert.Equal(Application.ExecutablePath, strings[1]);
            Assert.Equal(id, strings[3]);
            // The file must end in four zero bytes.
            Assert.Equal(0, BitConverter.ToInt32(b, b.Length - 4));
        }

        [Fact]
        public void IdsLeftInTmpHideTheDesktopToTheTrayAndStartOnlyWholeIds()
        {
            frmDeskTop desk = SignIn();
            string id = (string)FakeServer.Apps[1]["Id"];
            // tmp holds comma-separated ids; the first is the id without its first character,
            // which must not start anything, so exactly one launch line follows the sign-in line.
            File.WriteAllText(Ui.Dir + "tmp", id.Substring(1) + "," + id);
            desk.LoadData();
            // LoadData must consume tmp and hide the desktop to the tray.
            Assert.False(File.Exists(Ui.Dir + "tmp"));
            Assert.False(desk.Visible);
            Assert.True(desk.mainNotifyIcon.Visible);
            Assert.True(Ui.Until(() => server.RdpLines.Contains(CalcNoArgs)));
            Assert.Equal(2, server.RdpLines.Length);
        }

        [Fact]
        public void CloseHidesToTheTrayAndTheTrayShowsItAgain()
        {
            frmDeskTop desk = SignIn();
            Ui.Call(desk, "btnExit_Click", null, EventArgs.Empty);
            Assert.False(desk.Visible);
            Assert.True(desk.mainNotifyIcon.Visible);
            // Calls NotifyIcon's protected OnMouseUp to act as a left click on the tray icon.
            Ui.Call(desk.mainNotifyIcon, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.True(desk.Visible);
            Assert.False(desk.mainNotifyIcon.Visible);
            desk.Hide();
            Ui.Call(desk, "ShowApp_Click", null, EventArgs.Empty);
            Assert.True(desk.Visible);
        }

        [Fact]
        public void ExitAndLogOutAskFirstAndNoKeepsTheUserSignedIn()
        {
            frmDeskTop desk = SignIn();
            // Every confirmation is answered No, so nothing may exit or sign out; desk.Close()
            // asks as well, which gives the fourth text.
            Alerts.Answer = DialogResult.No;
            Ui.Call(desk, "AppExit_Click", null, EventArgs.Empty);
            Ui.Call(desk, "ExitApp_Click", null, EventArgs.Empty);
            Ui.Call(desk, "AppLoginOut_Click", null, EventArgs.Empty);
            desk.Close();
            Assert.Equal(new[] { "您确定要退出？", "您确定要退出？", "你确定要注销？", "您确定要退出？" }, Alerts.Texts);
            Assert.True(desk.Visible);
            // Waits 500 ms for an OutLogin message that must not arrive.
            Assert.Null(server.Got("OutLogin", 500));
        }

        [Fact]
        public void LogOutSignsOutAndTurnsAutoLoginOff()
        {
            frmDeskTop desk = SignIn();
            // AutoLogin is switched on so the test can see LoginOutApp turn it off.
            Ui.Config(server.Ports, new { AutoLogin = true });
            desk.LoginOutApp();
            // ClientId has the form name@local IP, the same form the Login message uses.
            Assert.Equal("zhangsan@" + Tools.GetLocalIP(), (string)server.Got("OutLogin")["ClientId"]);
            Assert.False((bool)Tools.getConfig()["AutoLogin"]);
            Assert.False(desk.Visible);
            Assert.Equal(0, GlobleVal.Rdc.Connected);
        }

        [Fact]
        public void DraggingTheTitleMovesTheWindow()
        {
            frmDeskTop desk = SignIn();
            System.Drawing.Point at = desk.Location;
            // Pressing at (10,10) and moving to (60,30) with the left button down moves the window
            // by (50,20).
            Ui.Call(desk, "pTitle_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            Ui.Call(desk, "pTitle_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 60, 30, 0));
            Assert.Equal(new System.Drawing.Point(at.X + 50, at.Y + 20), desk.Location);
            // A move with no button held must leave the window where it is.
            Ui.Call(desk, "pTitle_MouseMove", null, new MouseEventArgs(MouseButtons.None, 0, 90, 90, 0));
            Assert.Equal(new System.Drawing.Point(at.X + 50, at.Y + 20), desk.Location);
        }

        [Fact]
        public void HeartbeatReconnectsToTheServerAndRdpAndStartsTheHeartApp()
        {
            SignIn();
            // Drop closes every accepted socket, message and RDP alike. The heartbeat must then
            // send Heart with the saved password, log into RDP a second time and start the heart
            // app named in the login reply; hence the 20 s waits.
            server.Drop();
            Assert.Equal("pw", (string)server.Got("Heart", 20000)["Password"]);
            Assert.True(Ui.Until(() => server.RdpLines.Count(l => l == "zhangsan") == 2, 20000));
            Assert.True(Ui.Until(() => server.RdpLines.Contains("C:\\Heart\\heart.exe  in C:\\Heart"), 20000));
        }

        [Theory]
        [InlineData("{\"Code\":\"TakeOut\",\"By\":\"OtherUserLogin\",\"LoginIp\":\"10.1.2.3\"}", "“10.1.2.3”上登录")]
        [InlineData("{\"Code\":\"TakeOut\",\"By\":\"ServerHand\"}", "管理员通知下线！")]
        public void TakeOutSavesTheReasonExitsAndRestartsAtTheLogin(string takeOut, string reason)
        {
            // A separate client process signs in by itself from this config, so the take-out is
            // tested on a real process exit.
            Ui.Config(server.Ports, new { RemoteAppPassword = "pw", AutoLogin = true, AutoPassword = true });
            System.Diagnostics.Process client = Ui.StartClient();
            Assert.NotNull(server.Got("GetApps", 30000));
            // A backquote ends each message on this link, as in ServeMsg.
            server.Send(takeOut + "`");
            JObject cfg = null;
            // the client may be writing the file as it is read: a half-written one is read again
            Assert.True(Ui.Until(() => { try { return ((string)(cfg = JObject.Parse(File.ReadAllText(Ui.ExeConfig)))["OtherLoginInfo"]).Contains(reason); } catch (Newtonsoft.Json.JsonReaderException) { return false; } }));
            Assert.False((bool)cfg["AutoLogin"]);
            Assert.True(client.WaitForExit(10000));
            Assert.True(Ui.Until(() => Ui.Clients("TakeOut").Length == 1));
        }
    }
}
