// Stand-in for Windows' Remote Desktop ActiveX control (AxMSTSCLib), a host this machine lacks.
// A plain control with only the members the client calls: Connect() opens a TCP connection to
// Server:RDPPort and sends the user name as its first line; ServerStartProgram sends one line naming
// the program, its arguments and folder on that connection and lists it on the control.
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace AxMSTSCLib
{
    public class AdvancedSettings
    {
        public int RDPPort { get; set; } = 3389;
        /// <summary>
        /// This stub stores the password but never sends it, unlike the real control, which
        /// authenticates with it. Only the user name goes over the connection.
        /// </summary>
        public string ClearTextPassword { get; set; }
    }

    public class RemoteProgram
    {
        private readonly AxMsRdpClient9NotSafeForScripting owner;

        internal RemoteProgram(AxMsRdpClient9NotSafeForScripting owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// This has no effect in the stub. In the real control it makes Connect launch RemoteApp
        /// programs instead of a full desktop.
        /// </summary>
        public bool RemoteProgramMode { get; set; }

        public void ServerStartProgram(string bstrExecutablePath, string bstrFilePath, string bstrWorkingDirectory,
            bool vbExpandEnvVarInWorkingDirectoryOnServer, string bstrArguments, bool vbExpandEnvVarInArgumentsOnServer)
        {
            // The stub ignores the file path and both expand-variable flags, unlike the real
            // control, which passes them to the server.
            owner.StartProgram(bstrExecutablePath + " " + bstrArguments + " in " + bstrWorkingDirectory);
        }
    }

    public class AxMsRdpClient9NotSafeForScripting : ListBox
    {
        private TcpClient client;
        private StreamWriter writer;

        public AxMsRdpClient9NotSafeForScripting()
        {
            AdvancedSettings2 = new AdvancedSettings();
            RemoteProgram = new RemoteProgram(this);
        }

        public string Server { get; set; }
        public string UserName { get; set; }
        public int ColorDepth { get; set; }
        public AdvancedSettings AdvancedSettings2 { get; private set; }
        public RemoteProgram RemoteProgram { get; private set; }
        /// <summary>0 not connected, 1 connected</summary>
        public short Connected { get; private set; }
        public string ConnectedStatusText { get; private set; } = "Not connected";

        public event EventHandler OnLoginComplete;
        public event EventHandler OnDisconnected;

        public void Connect()
        {
            if (client != null)
            {
                return;
            }
            TcpClient tcp = new TcpClient();
            client = tcp;
            ConnectedStatusText = "Connecting to " + Server + ":" + AdvancedSettings2.RDPPort;
            new Thread(() => Run(tcp)) { IsBackground = true }.Start();
        }

        private void Run(TcpClient tcp)
        {
            try
            {
                tcp.Connect(Server, AdvancedSettings2.RDPPort);
                writer = new StreamWriter(tcp.GetStream()) { AutoFlush = true };
                writer.WriteLine(UserName);
                Connected = 1;
                ConnectedStatusText = "Connected to " + Server + ":" + AdvancedSettings2.RDPPort;
            }
            catch (Exception e)
            {
                lock (this)
                {
                    if (client == tcp)
                    {
                        client = null;
                    }
                }
                ConnectedStatusText = e.Message;
                return;
            }
            Raise(OnLoginComplete);
            try
            {
                tcp.GetStream().CopyTo(Stream.Null);
            }
            catch
            {
            }
            Drop(tcp, "Disconnected by the server");
        }

        internal void StartProgram(string line)
        {
            if (Connected != 1)
            {
                throw new InvalidOperationException("Not connected");
            }
            writer.WriteLine(line);
            BeginInvoke(new MethodInvoker(() => Items.Add(line)));
        }

        public void Disconnect()
        {
            Drop(client, "Disconnected");
        }

        private void Drop(TcpClient tcp, string reason)
        {
            lock (this)
            {
                if (tcp == null || client != tcp)
                {
                    return;
                }
                client = null;
                Connected = 0;
                ConnectedStatusText = reason;
            }
            tcp.Close();
            Raise(OnDisconnected);
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null && IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(() => handler(this, EventArgs.Empty)));
            }
        }
    }
}
