/*
 * Talks to the remote server over TCP using backtick-terminated JSON text. Start opens a new
 * connection held in the global ClientSocket, and the connect callback reports success to the
 * login form and starts a receive loop. ReceiveMessage gathers text until a chunk ends with a
 * backtick, then splits it and passes each JSON message to DealMsg, which routes on its Code field
 * to the login and desktop forms. Login, OutLogin and GetApps build requests that SendData sends
 * synchronously on the same global socket, so Start must have connected first.
 */
using PelmeZo.Client.ProxyClient;
using Newtonsoft.Json.Linq;
using System;
using System.Text;
using System.Net.Sockets;
using PelmeZo.Client;

namespace PelmeZo.Client.SocketClient
{
    public class SocketClient
    {
        public string ServerIp = GlobleVal.RealServerIp;
        public int ServerPort = GlobleVal.RealServerMsgPort;
        /// <summary>
        /// Static, so every instance shares one buffer; each read is decoded before the next is
        /// started.
        /// </summary>
        private static readonly byte[] Buffer = new byte[GlobleVal.BufferSize];//  1M

        private string tmp = "";
        /// <summary>
        /// The stateful decoder keeps a UTF-8 sequence cut between two reads and finishes it on the
        /// next, so multibyte characters are not broken.
        /// </summary>
        private readonly Decoder decoder = Encoding.UTF8.GetDecoder();

        public SocketClient()
        {
        }

        public bool Start()
        {
            try
            {
                // In both branches a new socket replaces the global one; an already connected
                // socket is closed first.
                if (GlobleVal.ClientSocket == null || !GlobleVal.ClientSocket.Connected)
                {
                    GlobleVal.ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    GlobleVal.ClientSocket.BeginConnect(ServerIp, ServerPort, new AsyncCallback(MainConnectMessage), GlobleVal.ClientSocket);
                }
                else
                { 
                    GlobleVal.ClientSocket.Close();
                    GlobleVal.ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    GlobleVal.ClientSocket.BeginConnect(ServerIp, ServerPort, new AsyncCallback(MainConnectMessage), GlobleVal.ClientSocket);
                }
                // True means the connect was started, not that it succeeded; success shows up
                // later through SocketLinkState on the login form.
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }


        private void MainConnectMessage(IAsyncResult ar)
        {
            Socket ws = (Socket)ar.AsyncState;
            try
            {
                ws.EndConnect(ar);
            }
            catch (Exception)
            {
                // A failed connect closes the socket and reports nothing to the login form.
                ws.Close();
                return;
            }
            if (!ws.Connected) return;

            try
            {
                GlobleVal.FormLogin.SocketLinkState = true;
                GlobleVal.FormLogin.SetLoginInfo("网络连接成功！");
                ws.BeginReceive(Buffer, 0, Buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveMessage), ws);
            }
            catch (Exception)
            {
            }
        }


        public void ReceiveMessage(IAsyncResult ar)
        {
            try
            {
                Socket client = ar.AsyncState as Socket;
                if (client != null)
                {
                    int receiveBytesLen = client.EndReceive(ar);//返回接收了多少个字节

                    if (receiveBytesLen == 0)
                    {
                        try
                        {
                            client.Shutdown(SocketShutdown.Both);
                        }
                        catch { }
                        try
                        {
                            client.Close();
                        }
                        catch { }
                        return;
                    }

                    char[] chars = new char[decoder.GetCharCount(Buffer, 0, receiveBytesLen)];
                    decoder.GetChars(Buffer, 0, receiveBytesLen, chars, 0);
                    string args = new string(chars);

                    // Messages are split only when a chunk ends with a backtick; otherwise the
                    // whole chunk waits in tmp. E.g. the reads "a`b" then "c`" first leave tmp as
                    // "a`b", then give "a`bc`", which splits into "a", "bc" and an empty tail that
                    // is skipped.
                    if (args.EndsWith("`", StringComparison.Ordinal))
                    {
                        string msg = tmp + args;
                        tmp = "";//清除记录

                        string[] arr = msg.Split(new char[] { '`' });
                        foreach (string sm in arr)
                        {
                            if (sm.Length > 0)
                            {
                                DealMsg(client, sm);
                            }
                        }
                    }
                    else
                    {
                        tmp += args;
                    }


                }

                // The loop re-arms after every non-empty read; a zero-length read returns above
                // without re-arming.
                if (client != null)
                    client.BeginReceive(Buffer, 0, Buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveMessage), client);
            }
            catch (Exception )
            {
                try
                {
                    ((Socket)ar.AsyncState).Close();
                }
                catch { }
            }
        }

        public void DealMsg(Socket client, string msg)
        {
            try
            {
                JObject jsonMsg = JObject.Parse(msg);

                // Code is compared lower-cased and trimmed, so "ResultLogin" matches
                // "resultlogin"; unknown codes, a missing Code and bad JSON are dropped silently.
                switch (jsonMsg["Code"].ToString().ToLower().Trim())
                {
                    case "resultgetapps":
                        ClientGetApps(jsonMsg);
                        break;
                    case "resultlogin":
                        ClientLogin(jsonMsg);
                        break;
                    case "takeout":
                        TakeOut(jsonMsg);
                        break;

                }

            }
            catch (Exception)
            {
            }

        }


        /// <summary>
        /// 服务器获取用户应用后返回结果
        /// </summary>
        /// <param name="jMsg"></param>
        public void ClientGetApps(JObject jMsg ) {
            // Apps must be a JSON array, or the cast throws into DealMsg's catch.
            JArray arrJson = (JArray)jMsg["Apps"];
            GlobleVal.FormDeskTop.setAppList(arrJson);
        }
        /// <summary>
        /// 登录返回结果处理
        /// </summary>
        /// <param name="jMsg"></param>
        public void ClientLogin(JObject jMsg)
        {
            GlobleVal.FormLogin.LoginSuccess(jMsg);
        }

        /// <summary>
        /// 处理TakeOut消息
        /// </summary>
        /// <param name="jMsg"></param>
        public void TakeOut(JObject jMsg)
        {
            GlobleVal.FormDeskTop.TakeOut(jMsg);
        }







        /// <summary>
        /// 用户登录
        /// </summary>
        public void Login(string strUserName, string strPwd)
        {
            JObject jo = new JObject();
            jo["Code"] = "Login";
            // The client id joins the user name and the local IP with '@'.
            jo["ClientId"] = strUserName+"@"+Tools.GetLocalIP();
            jo["Type"] = "client";
            jo["Password"] = strPwd;
            SendData(jo.ToString());
        }
        /// <summary>
        /// 用户退出
        /// </summary>
        public void OutLogin()
        {
            JObject jo = new JObject();
            jo["Code"] = "OutLogin";
            // Uses the global user name rather than a parameter, and sends no password.
            jo["ClientId"] = GlobleVal.RemoteAppUserName + "@" + Tools.GetLocalIP();
            jo["Type"] = "client";
            SendData(jo.ToString());
        }


        /// <summary>
        /// 获取指定用户的虚拟桌面应用
        /// </summary>
        public void GetApps( string strUserName)
        {
            JObject jo = new JObject();
            jo["Code"] = "GetApps";
            jo["ClientId"] = strUserName+"@"+Tools.GetLocalIP();
            SendData(jo.ToString());
        }


        public void SendData(string strData)
        {
            try
            {
                // The backtick terminator matches what ReceiveMessage splits on. The send is
                // synchronous, and any failure, including a null socket, is swallowed.
                byte[] bytesMsg = Encoding.UTF8.GetBytes(strData + "`");
                GlobleVal.ClientSocket.Send(bytesMsg);
            }
            catch
            {
            }
        }



    }
}
