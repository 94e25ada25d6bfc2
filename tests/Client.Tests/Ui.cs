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
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>Writes a fresh config.json (the shipped one with the given changes) beside the client.</summary>
        public static void Config(object changes = null)
        {
            JObject cfg = JObject.Parse(File.ReadAllText(Path.Combine(Dir, "..", "..", "..", "..", "..", "src", "config.json")));
            if (changes != null)
                cfg.Merge(JObject.FromObject(changes));
            File.WriteAllText(Dir + "config.json", cfg.ToString());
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

    /// <summary>Answers every message box that opens while it lives, on any thread, and keeps their texts.</summary>
    sealed class Dialogs : IDisposable
    {
        private readonly List<string> texts = new List<string>();
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly System.Threading.Timer timer;
        public DialogResult Answer = DialogResult.OK;

        public Dialogs()
        {
            timer = new System.Threading.Timer(Scan, null, 50, 50);
        }

        public string[] Texts
        {
            get { lock (texts) return texts.ToArray(); }
        }

        public bool Saw(string text, int ms = 10000)
        {
            return Ui.Until(() => Texts.Any(t => t.Contains(text)), ms);
        }

        private void Scan(object state)
        {
            try
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f.GetType().Name != "MessageBoxForm" || !f.IsHandleCreated || !f.Visible)
                        continue;
                    lock (texts)
                    {
                        if (!seen.Add(f))
                            continue;
                        texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    }
                    DialogResult answer = Answer;
                    f.BeginInvoke(new MethodInvoker(() => f.DialogResult = answer));
                }
            }
            catch (InvalidOperationException)
            {
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
