/*
 * Process-wide state held in static fields. It covers the open forms, the message connection and
 * the remote desktop control, server addresses and ports, and the signed-in remote account. It
 * also holds user settings, socket sizes, and the AES key and IV that Tools uses to decrypt server
 * data.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using AxMSTSCLib;
using Newtonsoft.Json.Linq;

namespace PelmeZo.Client
{
    /// <summary>
    /// 全局变量
    /// </summary>
    public static class GlobleVal
    {
        public static frmLogin FormLogin;
        public static frmDeskTop FormDeskTop;
        public static frmMain FormMain;
        public static SocketClient.SocketClient MsgClient;
        public static Socket ClientSocket;
        /// <summary>
        /// The frmMain constructor sets this to its own control, so it stays null until a frmMain
        /// exists.
        /// </summary>
        public static AxMsRdpClient9NotSafeForScripting Rdc;
        /// <summary>
        /// Each entry is an "appPath,runPath" string. frmMain empties the queue after the remote
        /// login completes and starts each program in order.
        /// </summary>
        public static Queue<string> queueRunApps = new Queue<string>();

        public static string MainServerIp = "";
        public static int MainServerRdpPort;
        public static int MainServerMsgPort;
        public static string ViceServerIp = "";
        public static int ViceServerRdpPort;
        public static int ViceServerMsgPort;
        public static string RealServerIp = "";
        public static int RealServerRdpPort;
        public static int RealServerMsgPort;

        public static string RemoteAppUserName = "";
        public static string RemoteAppPassword = "";
        public static string RemoteAppRealName = "";
        public static string RemoteAppRealServerIp = "";
        public static string RemoteHeartAppDir = "";
        public static string RemoteHeartAppFullPath = "";

        public static int ColorDepth = 24;
        public static bool AutoLogin;
        public static bool AutoPassword;
        public static bool CloseIsExitApp;
        public static bool IsReconnectRdc;

        public static int BufferSize = 1048576;
        public static int nSendTimeOut = 5000;
        public static int nRecvTimeOut = 0;

        public static string ServerMessageFilePath = "";
        public static JArray AuthApps = new JArray();

        //消息加密的密钥和向量（AES）
        public static byte[] AesKey = System.Text.Encoding.UTF8.GetBytes("PelmeZo.Client.MessageKey.256bit");
        /// <summary>
        /// The IV must be 16 bytes, the AES block size. The key's UTF-8 byte length picks AES-128,
        /// -192 or -256, and any other length makes CreateDecryptor throw.
        /// </summary>
        public static byte[] AesIV = System.Text.Encoding.UTF8.GetBytes("PelmeZo.Client.V");
    }
}
