/*
 * Runs the client's entry point in a separate test process, printing each alert to standard output
 * with an alert: prefix.
 */
using System;
using PelmeZo.Client;

namespace Client.Tests
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Alerts.Seen = text => Console.WriteLine("alert: " + text);
            Alerts.Clear();
            typeof(frmLogin).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }
    }
}
