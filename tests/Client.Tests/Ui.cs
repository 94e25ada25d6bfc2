using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PelmeZo.Client;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Client.Tests
{
    /// <summary>Test helpers: the config beside the client, the message loop, private members and message boxes.</summary>
    static class Ui
    {
        /// <summary>Where the client in this process keeps config.json and tmp (its BaseDirectory + name).</summary>
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>The client's exe, whose own process keeps config.json beside it.</summary>
        public static readonly string Exe = Path.Combine(Dir, "PelmeZo.Client.exe");
        public static readonly string ExeConfig = Path.Combine(Path.GetDirectoryName(Exe), "config.json");

        static Ui()
        {
            Alerts.Clear();
        }

        /// <summary>Writes a fresh config.json (the shipped one with the given changes) beside the client.</summary>
        public static void Config(params object[] changes)
        {
            JObject cfg = JObject.Parse(File.ReadAllText(Path.Combine(Dir, "..", "..", "..", "..", "..", "src", "config.json")));
            foreach (object change in changes.Where(c => c != null))
                cfg.Merge(JObject.FromObject(change));
            File.WriteAllText(Dir + "config.json", cfg.ToString());
            File.WriteAllText(ExeConfig, cfg.ToString());
        }

        /// <summary>Shows a new login window as the program does, over a fresh config with the given changes.</summary>
        public static frmLogin ShowLogin(params object[] changes)
        {
            Config(changes);
            GlobleVal.FormLogin = new frmLogin();
            GlobleVal.FormLogin.Show();
            return GlobleVal.FormLogin;
        }

        /// <summary>A loopback port that nothing listens on.</summary>
        public static int ClosedPort()
        {
            System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Client processes started from the test's folder (with the given argument), as pids.</summary>
        public static int[] Clients(string arg = "")
        {
            return Directory.GetDirectories("/proc").Select(d => Path.GetFileName(d)).Where(p => p.All(char.IsDigit))
                .Where(p => { try { return File.ReadAllText("/proc/" + p + "/cmdline").Contains(Exe + "\0" + arg); } catch { return false; } })
                .Select(int.Parse).ToArray();
        }

        /// <summary>Starts the client in a process of its own, as the README's start does.</summary>
        public static System.Diagnostics.Process StartClient()
        {
            return System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "\"" + Exe + "\"") { UseShellExecute = false });
        }

        /// <summary>Starts ClientHost: the client as its Main runs it, in a process of its own whose alerts are answered and printed.</summary>
        public static System.Diagnostics.Process StartHost()
        {
            return System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "\"" + Path.Combine(Dir, "ClientHost.exe") + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
        }

        /// <summary>Ends what a test left: windows, the heartbeat, the connections and the shared state.</summary>
        public static void Reset()
        {
            // a message box still closing on a socket's thread hangs Mono if its window is disposed from here
            Until(() => Application.OpenForms.Cast<Form>().All(f => f.GetType().Name != "MessageBoxForm"));
            foreach (int pid in Clients())
                System.Diagnostics.Process.GetProcessById(pid).Kill();
            if (GlobleVal.FormDeskTop != null)
                Get<Thread>(GlobleVal.FormDeskTop, "thHeart")?.Abort();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                f.Dispose();
            try { GlobleVal.Rdc?.Disconnect(); } catch { }
            try { GlobleVal.ClientSocket?.Close(); } catch { }
            GlobleVal.ClientSocket = null;
            GlobleVal.FormLogin = null;
            GlobleVal.FormDeskTop = null;
            GlobleVal.FormMain = null;
            GlobleVal.queueRunApps.Clear();
            Application.DoEvents();
            Alerts.Clear();
        }

        /// <summary>Waits, while the UI runs, for a message box holding the text.</summary>
        public static bool Saw(string text, int ms = 10000)
        {
            return Until(() => Alerts.Texts.Any(t => t.Contains(text)), ms);
        }

        /// <summary>Pumps the message loop until the condition holds; false after the time.</summary>
        public static bool Until(Func<bool> condition, int ms = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }
    }
}
