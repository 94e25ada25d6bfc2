/*
 * Loopback TCP listeners on system-chosen ports stand in for the servers the client talks to.
 * Every accepted socket is added to clients before its own background thread starts, so Drop and
 * Dispose can cut all links. Incoming data is stored under locks in received, rdpLines and frames.
 * Tests read these through Got, GotFrame and the properties that return copies. An RDP name line
 * also pushes a frame to service sessions that signed in, which ties the two links together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Client.Tests
{
    /// <summary>
    /// A loopback message server and RDP port for the tests, and if asked the local message service:
    /// keeps what the client sends and answers Login (zhangsan/pw signs in, another password -1, another
    /// name 0) and GetApps (Apps); the service answers 1001, 2001 (zhangsan/pw) and GetUserInfo (UserApps),
    /// and sends 2008 to its signed-in sessions when the RDP stand-in connects.
    /// </summary>
    sealed class FakeServer : IDisposable
    {
        /// <summary>
        /// The ids pick the arguments: AppArgs becomes "-11" and "-22".
        /// </summary>
        public static readonly JArray Apps = new JArray(
            App("11111111111111111111111111111111", "记事本", "Notepad 文本编辑"),
            App("22222222222222222222222222222222", "计算器", "Calculator"));
        /// <summary>
        /// The service's list holds the two message-server apps plus a third.
        /// </summary>
        public static readonly JArray UserApps = new JArray(Apps.Concat(new[] { App("33333333333333333333333333333333", "画图", "Paint") }));

        /// <summary>
        /// Port 0 lets the system choose a free port; MsgPort and RdpPort read it back after Start.
        /// </summary>
        private readonly TcpListener msg = new TcpListener(IPAddress.Loopback, 0);
        private readonly TcpListener rdp = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<Socket> clients = new List<Socket>();
        private readonly List<Socket> msgClients = new List<Socket>();
        private readonly List<JObject> received = new List<JObject>();
        private readonly List<string> rdpLines = new List<string>();
        private readonly TcpListener svc = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<Socket> sessions = new List<Socket>();
        private readonly List<Socket> signedIn = new List<Socket>();
        /// <summary>
        /// frames is locked on itself, while signedIn is guarded by the sessions lock.
        /// </summary>
        private readonly List<JObject> frames = new List<JObject>();
        private readonly bool service;
        /// <summary>Whether the service answers the frames it gets.</summary>
        public bool Answering = true;

        public FakeServer(bool service = false)
        {
            this.service = service;
            msg.Start();
            rdp.Start();
            new Thread(() => Accept(msg, ServeMsg)) { IsBackground = true }.Start();
            new Thread(() => Accept(rdp, ServeRdp)) { IsBackground = true }.Start();
            if (service)
            {
                svc.Start();
                new Thread(() => Accept(svc, ServeSvc)) { IsBackground = true }.Start();
            }
        }

        /// <summary>The config that points the client at this server (and at no service, unless it runs one).</summary>
        public object Ports
        {
            get
            {
                // MappingPort is a comma-separated pair whose second part is the service port, or
                // the port from Ui.ClosedPort() when no service runs.
                return new { MainServerMsgPort = MsgPort, MainServerRdpPort = RdpPort, RemoteAppUserName = "zhangsan",
                    MappingPort = "0," + (service ? ((IPEndPoint)svc.LocalEndpoint).Port : Ui.ClosedPort()) };
            }
        }

        public int MsgPort { get { return ((IPEndPoint)msg.LocalEndpoint).Port; } }
        public int RdpPort { get { return ((IPEndPoint)rdp.LocalEndpoint).Port; } }

        public JObject[] Received { get { lock (received) return received.ToArray(); } }
        public string[] RdpLines { get { lock (rdpLines) return rdpLines.ToArray(); } }

        public static JObject App(string id, string name, string remarks)
        {
            // For example, the name 计算器 with id "22…" gives RunPath C:\计算器, AppPath C:\计算器\app.exe
            // and AppArgs -22.
            return new JObject { ["Id"] = id, ["AppName"] = name, ["Remarks"] = remarks, ["Icon"] = "iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAIAAACQkWg2AAAAGUlEQVQoz2P8//8/AymAiSTVoxpGNQwpDQBVbQMd38GxdAAAAABJRU5ErkJggg==",
                ["RunPath"] = "C:\\" + name, ["AppPath"] = "C:\\" + name + "\\app.exe", ["AppArgs"] = "-" + id.Substring(0, 2) };
        }

        /// <summary>The first message of that code the client sent, waiting for it while the UI runs.</summary>
        public JObject Got(string code, int ms = 10000)
        {
            JObject m = null;
            // m is assigned inside the condition, so the match from the last check is returned, or
            // null if none arrived within ms.
            Ui.Until(() => (m = Received.FirstOrDefault(r => (string)r["Code"] == code)) != null, ms);
            return m;
        }

        /// <summary>The first frame with that MsgCode (and account, if given) the service got, waiting for it while the UI runs.</summary>
        public JObject GotFrame(int msgCode, int ms = 10000, string loginName = null)
        {
            JObject m = null;
            // The lock is needed because ServeSvc adds frames from its own thread; a null
            // loginName matches any account.
            Ui.Until(() => { lock (frames) return (m = frames.FirstOrDefault(f => (int)f["MsgCode"] == msgCode
                && (loginName == null || (string)f["LoginName"] == loginName))) != null; }, ms);
            return m;
        }

        public static byte[] Frame(int command, JObject body)
        {
            byte[] data = Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
            // Layout: one command byte, the body length as a 4-byte int in machine byte order,
            // then the UTF-8 JSON. For example, a 10-byte body makes 1 + 4 + 10 = 15 bytes;
            // ServeSvc reads the same layout.
            return new[] { (byte)command }.Concat(BitConverter.GetBytes(data.Length)).Concat(data).ToArray();
        }

        /// <summary>Sends bytes to the newest service session.</summary>
        public void SendFrames(byte[] data)
        {
            // Waits until some session exists; the bytes then go to the session that connected
            // last.
            Ui.Until(() => { lock (sessions) return sessions.Count > 0; });
            lock (sessions)
                sessions[sessions.Count - 1].Send(data);
        }

        /// <summary>Sends raw text, in one write, to the message connection that sent the last message.</summary>
        public void Send(string text)
        {
            // ServeMsg moves each socket to the end when it delivers a message, so the last entry
            // is the latest sender.
            Ui.Until(() => { lock (msgClients) return msgClients.Count > 0; });
            lock (msgClients)
                msgClients[msgClients.Count - 1].Send(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>Closes every connection, as a server that stops does.</summary>
        public void Drop()
        {
            // Closing a socket ends its blocked Receive or ReadLine with an exception, which the
            // serving thread's catch-all absorbs.
            lock (clients)
                foreach (Socket s in clients)
                    s.Close();
        }

        public void Dispose()
        {
            // Stopping a listener makes its blocked AcceptSocket throw SocketException, which ends
            // that Accept loop.
            msg.Stop();
            rdp.Stop();
            svc.Stop();
            Drop();
        }

        private void Accept(TcpListener listener, Action<Socket> serve)
        {
            try
            {
                while (true)
                {
                    // Registered before the thread starts, so Drop reaches the socket even if
                    // serving has not begun.
                    Socket s = listener.AcceptSocket();
                    lock (clients)
                        clients.Add(s);
                    new Thread(() => { try { serve(s); } catch { } }) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
        }

        private void ServeMsg(Socket s)
        {
            lock (msgClients)
                msgClients.Add(s);
            byte[] buffer = new byte[65536];
            string text = "";
            int n;
            while ((n = s.Receive(buffer)) > 0)
            {
                text += Encoding.UTF8.GetString(buffer, 0, n);
                int end;
                // A backquote ends each JSON message; one read may hold several, and a partial
                // remainder stays in text for the next read.
                while ((end = text.IndexOf('`')) >= 0)
                {
                    JObject m = JObject.Parse(text.Substring(0, end));
                    text = text.Substring(end + 1);
                    lock (msgClients)
                    {
                        // Moving this socket to the end makes it the target of Send.
                        msgClients.Remove(s);
                        msgClients.Add(s);
                    }
                    lock (received)
                        received.Add(m);
                    JObject reply = Answer(m);
                    if (reply != null)
                        s.Send(Encoding.UTF8.GetBytes(reply.ToString(Formatting.None) + "`"));
                }
            }
        }

        private static JObject Answer(JObject m)
        {
            // ClientId is "name@ip", so only the part before the @ decides the login code.
            string[] id = ((string)m["ClientId"]).Split('@');
            if ((string)m["Code"] == "GetApps")
                return new JObject { ["Code"] = "ResultGetApps", ["Apps"] = Apps };
            if ((string)m["Code"] != "Login")
                return null;
            // A wrong name gives "0" whatever the password; the right name gives "1" with "pw" and
            // "-1" otherwise.
            string code = id[0] != "zhangsan" ? "0" : (string)m["Password"] == "pw" ? "1" : "-1";
            return new JObject { ["Code"] = "ResultLogin", ["LoginCode"] = code, ["UserName"] = "张三", ["ServerIp"] = "127.0.0.1",
                ["HeartAppDir"] = "C:\\Heart", ["HeartAppFullPath"] = "C:\\Heart\\heart.exe" };
        }

        private void ServeRdp(Socket s)
        {
            // One line per RDP event; ReadLine returns null when the client closes the link.
            using (StreamReader reader = new StreamReader(new NetworkStream(s)))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    lock (rdpLines)
                        rdpLines.Add(line);
                    // A line equal to the test account counts as an RDP login and sends MsgCode
                    // 2008 to every session in signedIn.
                    if (Answering && line == "zhangsan")
                        lock (sessions)
                            foreach (Socket session in signedIn)
                                session.Send(Frame(2, new JObject { ["MsgCode"] = 2008, ["Code"] = 200000001, ["AutoRunApps"] = "" }));
                }
            }
        }

        private void ServeSvc(Socket s)
        {
            lock (sessions)
                sessions.Add(s);
            // Each frame starts with a 5-byte header, the command byte and then the length, as
            // Frame writes it; the loop stops when a read returns any other count, including 0 at
            // close.
            byte[] header = new byte[5];
            while (s.Receive(header) == 5)
            {
                byte[] body = new byte[BitConverter.ToInt32(header, 1)];
                // Receive can return fewer bytes than asked, so the body is read until it is full.
                for (int at = 0; at < body.Length; )
                    at += s.Receive(body, at, body.Length - at, SocketFlags.None);
                JObject m = JObject.Parse(Encoding.UTF8.GetString(body));
                lock (frames)
                    frames.Add(m);
                // Frames are recorded even while not answering, so tests can still see what the
                // client sent.
                if (!Answering)
                    continue;
                bool account = (string)m["LoginName"] == "zhangsan" && (string)m["Password"] == "pw";
                switch ((int)m["MsgCode"])
                {
                    // 1001 is answered with command 1 carrying MsgCode 1003.
                    case 1001:
                        s.Send(Frame(1, new JObject { ["MsgCode"] = 1003, ["Code"] = 123456789 }));
                        break;
                    // The right account joins signedIn, so later RDP logins push 2008 to it, and
                    // gets 2003 on command 2; any other account gets 1005 on command 1.
                    case 2001:
                        if (account)
                            lock (sessions)
                                signedIn.Add(s);
                        s.Send(account ? Frame(2, new JObject { ["MsgCode"] = 2003, ["AutoRunApps"] = "", ["AuthApps"] = new JArray() })
                            : Frame(1, new JObject { ["MsgCode"] = 1005, ["Code"] = 1 }));
                        break;
                    // The user-info request is answered on command 4 with the three-app UserApps.
                    case 4001:
                        s.Send(Frame(4, new JObject { ["Cmd"] = "GetUserInfoResult", ["Data"] = UserApps }));
                        break;
                }
            }
        }
    }
}
