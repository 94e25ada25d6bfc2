/*
 * Tests the plain-text SocketClient, whose replies are JSON messages, each ended by a backtick and
 * dispatched by its Code field to login alerts. The first test points the client at the
 * FakeServer's message port and feeds it partial and joined messages; the second calls DealMsg
 * directly with no connection.
 */
using System;
using System.Linq;
using System.Threading;
using PelmeZo.Client;
using Xunit;

namespace Client.Tests
{
    public class SocketClientTests : IDisposable
    {
        private readonly FakeServer server = new FakeServer();

        public void Dispose()
        {
            Ui.Reset();
            server.Dispose();
        }

        [Fact]
        public void RepliesSplitOverReadsOrSharingOneReadAreEachHandled()
        {
            Ui.ShowLogin();
            GlobleVal.RealServerIp = "127.0.0.1";
            GlobleVal.RealServerMsgPort = server.MsgPort;
            new PelmeZo.Client.SocketClient.SocketClient().Start();
            // The first message is cut mid-key and is completed, with its backtick, only by the
            // next send after a pause, so the client must buffer the part.
            server.Send("{\"Code\":\"ResultLogin\",\"Log");
            Thread.Sleep(300);
            server.Send("inCode\":\"-1\"}`");
            Assert.True(Ui.Saw("密码错误！"));
            // Two messages in one send give two more alerts, for LoginCode 0 and then -1, making
            // three in order.
            server.Send("{\"Code\":\"ResultLogin\",\"LoginCode\":\"0\"}`{\"Code\":\"ResultLogin\",\"LoginCode\":\"-1\"}`");
            Assert.True(Ui.Until(() => Alerts.Texts.Length == 3));
            Assert.Equal(new[] { "密码错误！", "用户名错误！", "密码错误！" }, Alerts.Texts);
        }

        [Fact]
        public void DealMsgDispatchesByCodeInAnyCaseAndIgnoresTheRest()
        {
            Ui.ShowLogin();
            PelmeZo.Client.SocketClient.SocketClient client = new PelmeZo.Client.SocketClient.SocketClient();
            // An unknown Code, text that is not JSON and a padded upper-case code go in, and only
            // the last gives an alert, so Code is matched trimmed and in any case.
            client.DealMsg(null, "{\"Code\":\"Unknown\",\"LoginCode\":\"0\"}");
            client.DealMsg(null, "not json`");
            client.DealMsg(null, "{\"Code\":\" RESULTLOGIN \",\"LoginCode\":\"0\"}");
            Assert.True(Ui.Saw("用户名错误！"));
            Assert.Equal(new[] { "用户名错误！" }, Alerts.Texts);
        }
    }
}
