// Stand-in for the servers the client talks to, which cannot be had here: the message server
// (UTF-8 JSON messages, each ended by a backtick), the Remote Desktop port (lines from the
// client's RDP stand-in) and the local message service (frames: a command byte, a 4-byte
// little-endian length, a UTF-8 JSON body). Users and their apps come from users.json; ports and
// addresses from the client's config.json (the main server's, or with the argument "vice" the vice
// server's; the service on MappingPort's second port). Console commands: kick NAME, close.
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

namespace StubServer
{
    class Program
    {
        static JObject data;
        // signed-in user name -> its message server connection
        static readonly Dictionary<string, Socket> Signed = new Dictionary<string, Socket>();
        // signed-in user name -> its message service session
        static readonly Dictionary<string, Socket> Sessions = new Dictionary<string, Socket>();
        static long lastCode = 100000000;

        static void Main(string[] args)
        {
            string server = args.Contains("vice") ? "ViceServer" : "MainServer";
            JObject cfg = JObject.Parse(File.ReadAllText(args.FirstOrDefault(a => a.EndsWith(".json")) ?? "src/config.json"));
            data = JObject.Parse(File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "users.json"));
            IPAddress ip = IPAddress.Parse((string)cfg[server + "Ip"]);
            Listen(ip, (int)cfg[server + "MsgPort"], MessageServer);
            Listen(ip, (int)cfg[server + "RdpPort"], RdpPort);
            Listen(IPAddress.Loopback, int.Parse(((string)cfg["MappingPort"]).Split(',')[1]), MessageService);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] cmd = line.Trim().Split(new[] { ' ' }, 2);
                if (cmd[0] == "kick" && cmd.Length == 2)
                    Send(SignedIn(cmd[1]), new JObject { ["Code"] = "TakeOut", ["By"] = "ServerHand" });
                else if (cmd[0] == "close")
                    lock (Sessions)
                        foreach (Socket session in Sessions.Values)
                            Frame(session, 2, new JObject { ["MsgCode"] = 2010 });
                else if (cmd[0].Length > 0)
                    Log("commands: kick NAME, close");
            }
            Thread.Sleep(Timeout.Infinite);
        }

        static void Listen(IPAddress ip, int port, Action<Socket> serve)
        {
            TcpListener listener = new TcpListener(ip, port);
            listener.Start();
            Log("listening on " + ip + ":" + port + " (" + serve.Method.Name + ")");
            new Thread(() =>
            {
                while (true)
                {
                    Socket s = listener.AcceptSocket();
                    new Thread(() =>
                    {
                        try { serve(s); }
                        catch (Exception e) { Log(serve.Method.Name + ": " + e.Message); }
                        s.Close();
                    }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        static void Log(string text)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + text);
        }

        static JObject User(string name)
        {
            return data["Users"].Children<JObject>().FirstOrDefault(u => (string)u["UserName"] == name);
        }

        static JArray Apps(JObject user)
        {
            List<string> ids = user == null ? new List<string>() : user["AuthApps"].Values<string>().ToList();
            return new JArray(data["Apps"].Where(a => ids.Contains((string)a["Id"])));
        }

        static Socket SignedIn(string name)
        {
            lock (Signed)
                return Signed.ContainsKey(name) ? Signed[name] : null;
        }

        static void Send(Socket s, JObject msg)
        {
            if (s == null)
            {
                Log("no such connection");
                return;
            }
            Log("msg -> " + msg.ToString(Formatting.None));
            s.Send(Encoding.UTF8.GetBytes(msg.ToString(Formatting.None) + "`"));
        }

        // the message server: JSON messages ended by '`'; the client's bare "\r\n" heartbeats are skipped
        static void MessageServer(Socket s)
        {
            Log("msg connection from " + s.RemoteEndPoint);
            Decoder decoder = Encoding.UTF8.GetDecoder();
            byte[] buffer = new byte[65536];
            char[] chars = new char[65536];
            StringBuilder text = new StringBuilder();
            int n;
            try
            {
                while ((n = s.Receive(buffer)) > 0)
                {
                    text.Append(chars, 0, decoder.GetChars(buffer, 0, n, chars, 0));
                    int end;
                    while ((end = text.ToString().IndexOf('`')) >= 0)
                    {
                        string msg = text.ToString(0, end).Trim();
                        text.Remove(0, end + 1);
                        if (msg.Length > 0)
                            OnMessage(s, JObject.Parse(msg));
                    }
                }
            }
            finally
            {
                lock (Signed)
                    foreach (string name in Signed.Where(p => p.Value == s).Select(p => p.Key).ToList())
                        Signed.Remove(name);
                Log("msg connection closed");
            }
        }

        static void OnMessage(Socket s, JObject msg)
        {
            Log("msg <- " + msg.ToString(Formatting.None));
            string[] clientId = ((string)msg["ClientId"] ?? "").Split('@');
            JObject user = User(clientId[0]);
            bool passwordOk = user != null && (string)user["Password"] == (string)msg["Password"];
            switch ((string)msg["Code"])
            {
                case "Login":
                    JObject reply = new JObject { ["Code"] = "ResultLogin", ["LoginCode"] = user == null ? "0" : passwordOk ? "1" : "-1" };
                    if (passwordOk)
                    {
                        Socket other = SignedIn(clientId[0]);
                        if (other != null && other != s)
                            Send(other, new JObject { ["Code"] = "TakeOut", ["By"] = "OtherUserLogin", ["LoginIp"] = clientId.Length > 1 ? clientId[1] : "" });
                        lock (Signed)
                            Signed[clientId[0]] = s;
                        reply["UserName"] = user["RealName"];
                        reply["ServerIp"] = ((IPEndPoint)s.LocalEndPoint).Address.ToString();
                        reply["HeartAppDir"] = user["HeartAppDir"];
                        reply["HeartAppFullPath"] = user["HeartAppFullPath"];
                    }
                    Send(s, reply);
                    break;
                case "GetApps":
                    Send(s, new JObject { ["Code"] = "ResultGetApps", ["Apps"] = Apps(user) });
                    break;
                case "Heart":
                    if (passwordOk)
                        lock (Signed)
                            Signed[clientId[0]] = s;
                    break;
                case "OutLogin":
                    lock (Signed)
                        if (SignedIn(clientId[0]) == s)
                            Signed.Remove(clientId[0]);
                    break;
            }
        }

        // the Remote Desktop port: the RDP stand-in's first line names the user, each further line a program it starts
        static void RdpPort(Socket s)
        {
            using (StreamReader reader = new StreamReader(new NetworkStream(s), Encoding.UTF8))
            {
                string user = reader.ReadLine();
                if (user == null)
                {
                    Log("rdp connection tested from " + s.RemoteEndPoint);
                    return;
                }
                Log("rdp <- " + user + " connected");
                JObject account = User(user);
                lock (Sessions)
                    if (account != null && Sessions.ContainsKey(user))
                        Frame(Sessions[user], 2, new JObject { ["MsgCode"] = 2008, ["Code"] = Interlocked.Increment(ref lastCode), ["AutoRunApps"] = account["AutoRunApps"] });
                string line;
                while ((line = reader.ReadLine()) != null)
                    Log("rdp <- " + user + " starts " + line);
                Log("rdp <- " + user + " disconnected");
            }
        }

        static void Frame(Socket s, int command, JObject body)
        {
            byte[] data = Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
            Log("svc -> " + command + " " + body.ToString(Formatting.None));
            s.Send(new[] { (byte)command }.Concat(BitConverter.GetBytes(data.Length)).Concat(data).ToArray());
        }

        static byte[] Read(Socket s, int length)
        {
            byte[] data = new byte[length];
            for (int at = 0, n; at < length; at += n)
                if ((n = s.Receive(data, at, length - at, SocketFlags.None)) == 0)
                    return null;
            return data;
        }

        // the local message service: a session signs in with 1001/2001, asks for its apps with 4001, beats with 3001, ends with 2011
        static void MessageService(Socket s)
        {
            Log("svc connection from " + s.RemoteEndPoint);
            string user = null;
            byte[] header;
            try
            {
                while ((header = Read(s, 5)) != null)
                {
                    JObject msg = JObject.Parse(Encoding.UTF8.GetString(Read(s, BitConverter.ToInt32(header, 1))));
                    Log("svc <- " + (header[0] & 0x0f) + " " + msg.ToString(Formatting.None));
                    JObject account = User((string)msg["LoginName"]);
                    switch ((int)msg["MsgCode"])
                    {
                        case 1001:
                            Frame(s, 1, new JObject { ["MsgCode"] = 1003, ["Code"] = Interlocked.Increment(ref lastCode) });
                            break;
                        case 2001:
                            if (account == null || (string)account["Password"] != (string)msg["Password"])
                            {
                                Frame(s, 1, new JObject { ["MsgCode"] = 1005, ["Code"] = 1 });
                                break;
                            }
                            user = (string)account["UserName"];
                            lock (Sessions)
                            {
                                if (Sessions.ContainsKey(user) && Sessions[user] != s)
                                    Frame(Sessions[user], 2, new JObject { ["MsgCode"] = 2005 });
                                Sessions[user] = s;
                            }
                            Frame(s, 2, new JObject { ["MsgCode"] = 2003, ["AutoRunApps"] = account["AutoRunApps"], ["AuthApps"] = account["AuthApps"] });
                            break;
                        case 3001:
                            Frame(s, 3, new JObject { ["MsgCode"] = 3003 });
                            break;
                        case 4001:
                            if ((string)msg["Cmd"] == "GetUserInfo")
                                Frame(s, 4, new JObject { ["Cmd"] = "GetUserInfoResult", ["Data"] = Apps(User(user)) });
                            break;
                        case 2011:
                            return;
                    }
                }
            }
            finally
            {
                lock (Sessions)
                    if (user != null && Sessions.ContainsKey(user) && Sessions[user] == s)
                        Sessions.Remove(user);
                Log("svc connection closed");
            }
        }
    }
}
