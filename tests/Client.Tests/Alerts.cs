/*
 * A 50 ms timer looks for visible message-box forms, records each box's text once, passes the text
 * to Seen and closes the box with the current Answer. Code under test that shows a message box
 * therefore never waits for a user. One lock guards both the texts and the set of boxes already
 * handled. Clear empties the texts and sets the answer back to OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Client.Tests
{
    /// <summary>Answers every message box that opens, on any thread, and keeps their texts; the tests and ClientHost share it.</summary>
    static class Alerts
    {
        private static readonly List<string> texts = new List<string>();
        private static readonly HashSet<Form> seen = new HashSet<Form>();
        /// <summary>
        /// Created when the class is first used; the callback runs on thread-pool threads, so two
        /// scans can overlap.
        /// </summary>
        private static readonly System.Threading.Timer timer = new System.Threading.Timer(Scan, null, 50, 50);
        public static DialogResult Answer = DialogResult.OK;
        public static Action<string> Seen = text => { };

        public static string[] Texts
        {
            get { lock (texts) return texts.ToArray(); }
        }

        public static void Clear()
        {
            lock (texts)
                texts.Clear();
            Answer = DialogResult.OK;
        }

        private static void Scan(object state)
        {
            try
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f.GetType().Name != "MessageBoxForm" || !f.IsHandleCreated || !f.Visible)
                        continue;
                    string text = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    lock (texts)
                    {
                        // The seen check sits under the lock so that overlapping scans record and
                        // answer each box only once.
                        if (!seen.Add(f))
                            continue;
                        texts.Add(text);
                    }
                    Seen(text);
                    DialogResult answer = Answer;
                    // DialogResult is set on the form's own thread; the answer is copied first, so
                    // a later change to Answer does not reach a box that has already been seen.
                    f.BeginInvoke(new MethodInvoker(() => f.DialogResult = answer));
                }
            }
            catch (InvalidOperationException)
            {
            }
        }
    }
}
