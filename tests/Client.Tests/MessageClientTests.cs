/*
 * Drives the client's message-service path end to end against a FakeServer. Tests show the login
 * form, click connect through Ui, and then wait on two things: frames the server received, looked
 * up by message code, or what the UI shows. Each test gets its own server, and Dispose resets Ui
 * before closing that server, so no test depends on another. The last tests check the frame header
 * bits and PackageData body decoding directly, with no connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PelmeZo.Client;
using PelmeZo.Client.MessageClient;
using Xunit;

namespace Client.Tests
{
    public class MessageClientTests : IDisposable
    {
        /// <summary>
        /// A fresh server per test, because xUnit builds a new class instance for every test;
        /// Dispose closes it.
        /// </summary>
        private readonly FakeServer server = new FakeServer(true);
        /// <summary>
        /// Plain body used by the PackageData tests; every way of packing it must decode back to
        /// this exact text.
        /// </summary>
        private const string Json = "{\"MsgCode\":2003}";

        public void Dispose()
        {
            Ui.Reset();
            server.Dispose();
        }

        /// <summary>Signs in with the button, the account saved (remember password ticked).</summary>
        private frmLogin SignIn(string password = "pw")
        {
            frmLogin frm = Ui.ShowLogin(server.Ports, new { AutoPassword = true });
            frm.txtPwd.Text = password;
            Ui.Call(frm, "btnConnect_Click", null, EventArgs.Empty);
            return frm;
        }

        private static int RowCount()
        {
            // Zero before the desktop form exists, otherwise the length of its Rows panel list,
            // which tests poll to see the app rows arrive.
            return GlobleVal.FormDeskTop == null ? 0 : Ui.Get<List<Panel>>(GlobleVal.FormDeskTop, "Rows").Count;
        }

        private static byte[] Zip(byte[] data)
        {
            // The GZipStream must be disposed before ToArray so it writes its final block and
            // footer; ToArray still works on the closed MemoryStream.
            MemoryStream ms = new MemoryStream();
            using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress))
                zip.Write(data, 0, data.Length);
            return ms.ToArray();
        }

        private static byte[] Encrypt(byte[] data)
        {
            // Uses the client's own AesKey and AesIV with the Aes defaults, so the output is what
            // the client decrypts.
            using (Aes aes = Aes.Create())
                return aes.CreateEncryptor(GlobleVal.AesKey, GlobleVal.AesIV).TransformFinalBlock(data, 0, data.Length);
        }

        [Fact]
        public void SigningInRunsTheServiceLoginAndShowsFrmMainWithTheAccount()
        {
            SignIn();
            Assert.Equal("zhangsan", (string)server.GotFrame(1001)["LoginName"]);
            JObject login = server.GotFrame(2001);
            Assert.Equal(123456789, (long)login["Code"]);
            Assert.Equal("pw", (string)login["Password"]);
            // Until polls the condition; the second wait allows up to 15000 ms for the account
            // name to reach the server's RdpLines.
            Assert.True(Ui.Until(() => GlobleVal.FormMain != null && GlobleVal.FormMain.Visible));
            Assert.True(Ui.Until(() => server.RdpLines.FirstOrDefault() == "zhangsan", 15000));
        }

        [Fact]
        public void SignInAfterARefusedOneRunsTheServiceLoginWithTheNewAccount()
        {
            frmLogin frm = Ui.ShowLogin(server.Ports, new { AutoPassword = true });
            frm.txtUserName.Text = "nobody";
            frm.txtPwd.Text = "pw";
            Ui.Call(frm, "btnConnect_Click", null, EventArgs.Empty);
            // The first attempt is refused, but the service login frame was still sent with the
            // refused name; the second click must send a fresh one with the new name.
            Assert.True(Ui.Saw("用户名错误！"));
            Assert.NotNull(server.GotFrame(2001, loginName: "nobody"));
            frm.txtUserName.Text = "zhangsan";
            Ui.Call(frm, "btnConnect_Click", null, EventArgs.Empty);
            Assert.Equal("pw", (string)server.GotFrame(2001, loginName: "zhangsan")["Password"]);
            Assert.True(Ui.Until(() => GlobleVal.FormMain != null && GlobleVal.FormMain.Visible));
            Assert.True(Ui.Until(() => RowCount() == 3, 20000));
        }

        [Fact]
        public void WrongSavedPasswordIsReported()
        {
            frmLogin frm = SignIn("wrong");
            Assert.True(Ui.Until(() => Ui.Get<Label>(frm, "lbInfo").Text == "账号或者密码错误。"));
            Assert.True(Ui.Get<Button>(frm, "btnConnect").Visible);
            Assert.Null(GlobleVal.FormMain);
        }

        [Fact]
        public void RdpLoginMakesTheClientAskForItsAppsAndTheRowsComeFromTheAnswer()
        {
            SignIn();
            Assert.True(Ui.Until(() => RowCount() == 3, 20000));
            // The three rows come from the server's answer to the GetUserInfo command, which the
            // client sends in a 4001 frame.
            Assert.Equal("GetUserInfo", (string)server.GotFrame(4001)["Cmd"]);
        }

        [Fact]
        public void HeartbeatGoesToTheServiceEveryThirtySeconds()
        {
            SignIn();
            Assert.NotNull(server.GotFrame(2001));
            // GotFrame waits up to 40000 ms here, ten seconds more than the thirty-second
            // heartbeat interval.
            Assert.Equal(123456789, (long)server.GotFrame(3001, 40000)["Code"]);
        }

        [Theory]
        [InlineData(2005, "同名账户登录，点确定后程序退出。")]
        [InlineData(2010, "虚拟化服务器停止或关闭,点确定后程序退出。")]
        public void ServiceNoticeIsShownAndTheClientExits(int msgCode, string alert)
        {
            Ui.Config(server.Ports, new { RemoteAppPassword = "pw", AutoLogin = true, AutoPassword = true });
            // StartHost runs the client in another process, the ClientHost program, which writes
            // each alert to standard output with an alert: prefix, so the notice is read from
            // there after exit.
            using (System.Diagnostics.Process host = Ui.StartHost())
            {
                Assert.NotNull(server.Got("GetApps", 30000));
                Assert.NotNull(server.GotFrame(2001));
                server.SendFrames(FakeServer.Frame(2, new JObject { ["MsgCode"] = msgCode }));
                Assert.True(host.WaitForExit(10000));
                Assert.Contains("alert: " + alert, host.StandardOutput.ReadToEnd());
            }
        }

        [Fact]
        public void FramesSplitOverReadsOrSharingOneReadAreEachHandled()
        {
            // With Answering off, the server only records frames, so the test sends every reply
            // itself.
            server.Answering = false;
            frmLogin frm = Ui.ShowLogin(server.Ports, new { RemoteAppPassword = "pw" });
            new MsgSocketClient(frm).ClientSocketInit();
            Assert.NotNull(server.GotFrame(1001));
            byte[] code = FakeServer.Frame(1, new JObject { ["MsgCode"] = 1003, ["Code"] = 987654321 });
            // Three bytes end inside the five-byte header, so the client must keep them and join
            // them to the next read before it can parse the frame.
            server.SendFrames(code.Take(3).ToArray());
            Thread.Sleep(300);
            server.SendFrames(code.Skip(3).ToArray());
            Assert.Equal(987654321, (long)server.GotFrame(2001)["Code"]);
            // Two frames arrive in one send. The first is handled and the second must not be
            // dropped; its 1005 reply shows the same label text as WrongSavedPasswordIsReported.
            server.SendFrames(FakeServer.Frame(3, new JObject { ["MsgCode"] = 3003 })
                .Concat(FakeServer.Frame(1, new JObject { ["MsgCode"] = 1005, ["Code"] = 1 })).ToArray());
            Assert.True(Ui.Until(() => Ui.Get<Label>(frm, "lbInfo").Text == "账号或者密码错误。"));
        }

        [Fact]
        public void AddHeaderClearsTheZipAndEncryptionBits()
        {
            // 0xC2 is 1100 0010; clearing bits 8 and 7 leaves command 0x02, followed by the body
            // length 2 as four little-endian bytes and then the UTF-8 body. Bits count from 1 at
            // the lowest, so bit 8 is 0x80 and bit 9 is out of range.
            Assert.Equal(new byte[] { 0x02, 2, 0, 0, 0, (byte)'{', (byte)'}' }, MsgSocketClient.AddHeader(0xC2, "{}"));
            Assert.Equal(0x80, MsgSocketClient.set_bit(0, 8, true));
            Assert.Equal(0x41, MsgSocketClient.set_bit(1, 7, true));
            Assert.Equal(0xFE, MsgSocketClient.set_bit(0xFF, 1, false));
            Assert.Throws<ArgumentOutOfRangeException>(() => MsgSocketClient.set_bit(0, 9, true));
        }

        [Fact]
        public void PackageDataReadsTheCommandAndUnzipsAndDecryptsTheBody()
        {
            byte[] plain = Encoding.UTF8.GetBytes(Json);
            // Header 0xC2 sets bit 8 (zip) and bit 7 (encryption) over command 2, so Body must
            // unzip first and then decrypt. In the same way, 0x84 is zip with command 4 and 0x41
            // is encryption with command 1. The length bytes are zero, yet Body still decodes all
            // of Data.
            PackageData both = new PackageData { Header = new byte[] { 0xC2, 0, 0, 0, 0 }, Data = Zip(Encrypt(plain)) };
            Assert.Equal(2, both.Command);
            Assert.True(both.isZip && both.isEncryption);
            Assert.Equal(Json, both.Body);
            PackageData zipped = new PackageData { Header = new byte[] { 0x84, 0, 0, 0, 0 }, Data = Zip(plain) };
            Assert.Equal(4, zipped.Command);
            Assert.False(zipped.isEncryption);
            Assert.Equal(Json, zipped.Body);
            Assert.Equal(Json, new PackageData { Header = new byte[] { 0x41, 0, 0, 0, 0 }, Data = Encrypt(plain) }.Body);
        }

        [Fact]
        public void ProxyPackageDataBodyReadsItsFourDataTypes()
        {
            byte[] plain = Encoding.UTF8.GetBytes(Json);
            // Proxy packages carry encrypted data as Base64 text of the ciphertext. DataType 0 is
            // plain, 1 is zipped, 2 is that text and 3 is that text zipped.
            byte[] encrypted = Encoding.UTF8.GetBytes(Convert.ToBase64String(Encrypt(plain)));
            byte[][] data = { plain, Zip(plain), encrypted, Zip(encrypted) };
            for (int type = 0; type < 4; type++)
                Assert.Equal(Json, new PelmeZo.Client.ProxyClient.PackageData { DataType = type, Data = data[type] }.Body);
        }

        [Fact]
        public void DealMsgCallsTheStaticMethodTheCmdNames()
        {
            // With Answering off, the desktop stops at two rows until the test feeds a
            // GetUserInfoResult through DealMsg.
            server.Answering = false;
            SignIn();
            Assert.True(Ui.Until(() => RowCount() == 2));
            MsgSocketClient client = new MsgSocketClient(GlobleVal.FormLogin);
            // ExitMsgApp and an unknown Cmd must leave the rows as they are; only
            // GetUserInfoResult with the server's UserApps adds the third row.
            Ui.Call(client, "DealMsg", null, "{\"Cmd\":\"ExitMsgApp\"}");
            Ui.Call(client, "DealMsg", null, "{\"Cmd\":\"Nothing\"}");
            Assert.Equal(2, RowCount());
            Ui.Call(client, "DealMsg", null, new JObject { ["Cmd"] = "GetUserInfoResult", ["Data"] = FakeServer.UserApps }.ToString());
            Assert.True(Ui.Until(() => RowCount() == 3));
        }
    }
}
