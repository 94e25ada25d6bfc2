// Stand-in for the servers the client talks to, which cannot be had here: the message server
// (UTF-8 JSON messages, each ended by a backtick) and the Remote Desktop port (lines from the
// client's RDP stand-in). Users and their apps come from users.json; ports and addresses from the
// client's config.json (the main server's, or with the argument "vice" the vice server's).
// Console commands: kick NAME.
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

        static void Main(string[] args)
        {
            string server = args.Contains("vice") ? "ViceServer" : "MainServer";
            JObject cfg = JObject.Parse(File.ReadAllText(args.FirstOrDefault(a => a.EndsWith(".json")) ?? "src/config.json"));
            data = JObject.Parse(File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "users.json"));
            IPAddress ip = IPAddress.Parse((string)cfg[server + "Ip"]);
            Listen(ip, (int)cfg[server + "MsgPort"], MessageServer);
            Listen(ip, (int)cfg[server + "RdpPort"], RdpPort);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] cmd = line.Trim().Split(new[] { ' ' }, 2);
                if (cmd[0] == "kick" && cmd.Length == 2)
                    Send(SignedIn(cmd[1]), new JObject { ["Code"] = "TakeOut", ["By"] = "ServerHand" });
                else if (cmd[0].Length > 0)
                    Log("commands: kick NAME");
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
                string line;
                while ((line = reader.ReadLine()) != null)
                    Log("rdp <- " + user + " starts " + line);
                Log("rdp <- " + user + " disconnected");
            }
        }
    }
}
