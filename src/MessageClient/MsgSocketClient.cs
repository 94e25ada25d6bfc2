using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace PelmeZo.Client.MessageClient
{
    public class MsgSocketClient
    {
        private string LocalMsgIp = "127.0.0.1";
        /// <summary>
        /// Taken from the second comma-separated item of MappingPort, e.g. "x,9001" gives 9001; if
        /// parsing fails it stays 0 and the failure is only logged.
        /// </summary>
        private int LocalMsgPort;
        /// <summary>
        /// Static, so it is shared by every instance. It is replaced on each successful connect and
        /// read by the receive, heartbeat and send paths, which run on socket and timer threads.
        /// </summary>
        public static Session MainClientSession;
        private JObject Cfg;
        private frmLogin father;

        /// <summary>
        /// Besides the listed values, DealLogin sets -2 on a repeated login and 3 after message
        /// 2008.
        /// </summary>
        public int ClientState = 0; //-1、验证失败 0、未连接 1、连接中 2、已连接
        /// <summary>
        /// Only one heartbeat timer is kept: DealLogin disposes the old one before creating a new
        /// one, and Close disposes it.
        /// </summary>
        public System.Threading.Timer MainHeartBeat;
        public MsgSocketClient(frmLogin frm)
        {
            this.father = frm;
            Cfg = Tools.getConfig();
            try
            {
                // Index 1 needs at least two items; a missing key or a short list throws into the
                // catch below.
                string[] mapingPort = Cfg["MappingPort"].ToString().Split(',');
                this.LocalMsgPort = int.Parse(mapingPort[1]);
            }
            catch (Exception e)
            {
                Tools.WriteLog("MappingPort" + e.Message + e.StackTrace);
            }
        }

        #region 初始化
        public void ClientSocketInit()
        {
            try
            {
                Socket ws = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // These timeouts govern synchronous socket calls; the Begin* calls used here are
                // not bound by them.
                ws.SendTimeout = GlobleVal.nSendTimeOut;
                ws.ReceiveTimeout = GlobleVal.nRecvTimeOut;
                // Returns at once; the socket is passed as state so the callback can finish or
                // close it.
                ws.BeginConnect(LocalMsgIp, LocalMsgPort, new AsyncCallback(MainConnectMessage), ws);
            }
            catch (Exception e)
            {
                Tools.WriteLog("441"+e.Message + e.StackTrace);
            }
        }

        private void MainConnectMessage(IAsyncResult ar)
        {
            Socket ws = (Socket)ar.AsyncState;
            try
            {
                // A refused or failed connect throws here; the socket is closed and no session is
                // created.
                ws.EndConnect(ar);
            }
            catch (Exception e)
            {
                ws.Close();
                Tools.WriteLog("450" + e.Message + e.StackTrace);
                return;
            }
            if (!ws.Connected) { return; }

            try
            {
                MainClientSession = new Session();
                MainClientSession.WorkSocket = ws;
                // Receiving is armed into the new session's own buffer before registering, and
                // each completed read re-arms itself in MainClientReceive.
                ws.BeginReceive(MainClientSession.Buffer, 0, GlobleVal.BufferSize, SocketFlags.None, new AsyncCallback(MainClientReceive), MainClientSession);

                //注册连接
                JObject JInf = new JObject();
                // Registration goes out as a command-1 frame; the server's command-1 reply is
                // handled by DealCode.
                JInf["MsgCode"] = 1001;//msg code
                JInf["Mac"] = Tools.GetMachineInfo()["Mac"];
                JInf["LoginName"] = Cfg["RemoteAppUserName"].ToString();
                JInf["Password"] = Cfg["RemoteAppPassword"].ToString();
                byte[] b = AddHeader(1, JInf.ToString());
                // Online is set before sending because the heartbeat and request methods check it,
                // while Session.Send only checks that the socket is connected.
                MainClientSession.Online = true;
                MainClientSession.Send(b);
            }
            catch (Exception e)
            {
                MainClientSession.Online = false;
                Tools.WriteLog("457"+e.Message + e.StackTrace);
            }
        }

        private void MainClientReceive(IAsyncResult ar)
        {
            try
            {
                Session Inf = (Session)ar.AsyncState;
                Socket client = Inf.WorkSocket;
                if (client != null)
                {
                    int receiveLength = client.EndReceive(ar);//本次接收数据的长度
                    if (receiveLength > 0)
                    {
                        Inf.LastTime = DateTime.Now;//更新心跳标记

                        // Leftover bytes from the previous read come first, then the new ones, so
                        // a frame split across reads is rejoined; e.g. 3 saved bytes plus 20 new
                        // bytes give a 23-byte array.
                        byte[] tmp = new byte[receiveLength + Inf.TmpData.Length];   //申请一个新的字节列表

                        if (Inf.TmpData.Length != 0)
                        {
                            Array.Copy(Inf.TmpData, 0, tmp, 0, Inf.TmpData.Length);   //先将包里的剩余数据放入容器中
                        }
                        Array.Copy(Inf.Buffer, 0, tmp, Inf.TmpData.Length, receiveLength);//将新收到的数据放入容器中

                        int nFlag;
                        // nFlag is the number of bytes used by whole frames; e.g. if the 23 bytes
                        // hold one frame with a 10-byte body, nFlag is 15 and the last 8 bytes
                        // stay in TmpData for the next read.
                        List<PackageData> datalist = ReceiveFilter(tmp, out nFlag);
                        Inf.TmpData = new byte[tmp.Length - nFlag];                //创建合适大小的容器，用来保存剩余的数据

                        if (tmp.Length >= nFlag)
                        {
                            Array.Copy(tmp, nFlag, Inf.TmpData, 0, tmp.Length - nFlag);    // 提取剩余未处理的数据
                        }
                        // Frames are handled in arrival order on the receive callback thread,
                        // before the next read is armed, so a slow handler delays further
                        // receiving.
                        if (datalist.Count > 0)
                        {
                            foreach (PackageData data in datalist)
                            {
                                DealPackageData(Inf, data);
                            }
                        }

                        client.BeginReceive(Inf.Buffer, 0, GlobleVal.BufferSize, SocketFlags.None, new AsyncCallback(MainClientReceive), Inf);
                    }
                    else
                    {
                        // A zero-length read means the peer closed the connection, so the loop
                        // ends here without re-arming.
                        MainClientSession.Online = false;
                        client.Close();
                    }
                }
                else
                {
                    MainClientSession.Online = false;
                }
            }
            catch (Exception e)
            {
                // Any failure while receiving or handling marks the session offline and closes its
                // socket, which ends the receive loop.
                MainClientSession.Online = false;
                ((Session)ar.AsyncState).WorkSocket.Close();
                Tools.WriteLog("522" + e.Message + e.StackTrace);
            }
        }

        private void DealPackageData(Session session, PackageData data)
        {
            try
            {
                // The command is the low four bits of the first header byte, so values above 15
                // never reach this switch.
                switch (data.Command)
                {
                    case 1:
                        DealCode(session, data);
                        break;
                    case 2:
                        DealLogin(session, data);
                        break;
                    case 3://heart beat
                        // The parse result is discarded; it only makes a malformed body throw into
                        // the catch below, skipping the state updates that follow.
                        JObject.Parse(data.Body);
                        MainClientSession.Online = true;
                        MainClientSession.LastTime = DateTime.Now;
                        Tools.WriteLog("心跳："+ session.Code +","+ session.ToCode);
                        break;
                    case 4:
                        JObject.Parse(data.Body);
                        DealMsg(session, data.Body);
                        break;
                    case 15:
                        JObject.Parse(data.Body);
                        // Command 15 marks the client as connected (2) without the form and
                        // heartbeat steps that DealLogin performs.
                        ClientState = 2;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception se)
            {
                Tools.WriteLog("636" + se.Message + se.StackTrace);
            }
        }
        private void DealMsg(Session session, string msg)
        {
            try
            {
                // Cmd names the handler. It must be a public static method declared on this class
                // that takes one string and returns void, such as GetUserInfoResult, and it is
                // called with the whole message text. Names with no such method are ignored, and a
                // missing Cmd throws into the catch.
                JObject MsgObj = JObject.Parse(msg);
                string strMsgCmd = MsgObj["Cmd"].ToString();
                System.Reflection.MethodInfo method = this.GetType().GetMethod(strMsgCmd,
                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly,
                    null, new Type[] { typeof(string) }, null);
                if (method != null && method.ReturnType == typeof(void))
                {
                    method.Invoke(null, new object[] { msg });
                }
            }
            catch (Exception se)
            {
                Tools.WriteLog("1387" + se.Message + se.StackTrace);
            }
        }



        private void DealCode(Session session, PackageData data)//处理登录数据包
        {
            // There is no try here: a bad body or a missing field throws back to DealPackageData,
            // which logs it.
            JObject jResult = JObject.Parse(data.Body);
            //处理代理服务器返回的CODE码协议
            int MsgCode = int.Parse(jResult["MsgCode"].ToString());
            // Reply 1003 carries the session code assigned by the server. Only values above
            // 100000000 are accepted, and then the login request goes out as a command-2 frame
            // that DealLogin answers.
            if (MsgCode == 1003)
            {
                uint Code = uint.Parse(jResult["Code"].ToString());
                if (Code > 100000000)
                {
                    MainClientSession.Code = Code;

                    //send login msg
                    JObject JInf = new JObject();
                    JInf["Code"] = Code;
                    JInf["MsgCode"] = 2001;//msg code
                    JInf["LoginName"] = Cfg["RemoteAppUserName"].ToString();
                    JInf["Password"] = Cfg["RemoteAppPassword"].ToString();
                    JInf["ClientType"] = 2;

                    MainClientSession.Send(AddHeader(2, JInf.ToString()));
                }

            }
            if (MsgCode == 1005)
            {

                uint code = uint.Parse(jResult["Code"].ToString());
                // Code 0 shows the server's own error text, code 1 shows a fixed
                // wrong-account-or-password message, and other values do nothing.
                if (code==0)
                {
                    GlobleVal.FormLogin.LoginError(jResult["Error"].ToString());
                }
                else if (code == 1)
                {
                    GlobleVal.FormLogin.LoginError("账号或者密码错误。");
                }

            }
        }

        /// <summary>
        /// 处理登录命令后返回及通知数据包
        /// </summary>
        /// <param name="session"></param>
        /// <param name="data"></param>
        private void DealLogin(Session session, PackageData data)
        {
            // As in DealCode, parse errors and missing fields propagate to DealPackageData's
            // catch.
            JObject LoginCode = JObject.Parse(data.Body);
            int MsgCode = int.Parse(LoginCode["MsgCode"].ToString());
            if (MsgCode == 2003)//登录成功
            {
                // On success the state, the auto-run value and the authorised app list go into
                // global state before the main form is opened.
                ClientState = 2;
                GlobleVal.ServerMessageFilePath = LoginCode["AutoRunApps"].ToString();
                GlobleVal.AuthApps = JArray.Parse(LoginCode["AuthApps"].ToString());
                GlobleVal.FormLogin.OpenFrmMain();
            }
            else
                if(MsgCode == 2005){//重复登录
                    // This branch and the 2010 branch return early, so no heartbeat timer is
                    // started for a repeated login or a server close.
                    ClientState = -2;
                    session.Online = false;
                    GlobleVal.FormDeskTop.SameUserOnline();
                    return;
                }
                else
                    if (MsgCode == 2008) {
                        // Message 2008 requests the user's apps only if the client had already
                        // reached state 2. It then stores the peer code in ToCode and moves to
                        // state 3.
                        if (ClientState ==2)
                        {
                            GetUserApps();
                        }
                        uint Code = uint.Parse(LoginCode["Code"].ToString());
                        session.ToCode = Code;
                        GlobleVal.ServerMessageFilePath = LoginCode["AutoRunApps"].ToString();
                        GlobleVal.FormLogin.OpenFrmMain();
                        ClientState = 3;
                    }
                    else
                        if (MsgCode == 2009) { }
                        else
                            if(MsgCode == 2010){
                                session.Online = false;
                                GlobleVal.FormDeskTop.ServerClose();
                                return;
                            }
                            

            // Every login message except 2005 and 2010, including 2009 and unknown codes, falls
            // through to here and restarts the heartbeat.
            if (this.MainHeartBeat != null)
            {
                this.MainHeartBeat.Dispose();
            }
            // The first tick comes after 30 seconds and then every 30 seconds on a thread-pool
            // thread; the session is passed as state, but HeartBeatRun reads the static session
            // instead.
            this.MainHeartBeat = new System.Threading.Timer(new TimerCallback(HeartBeatRun), session, 30000, 30000); // 定时检查服务器连接状态
        }

        private void HeartBeatRun(object obj)
        {
            try
            {
              
                // While offline a tick only logs and sends nothing; the timer keeps running.
                if (!MainClientSession.Online)
                {
                    Tools.WriteLog("2049检测服务器，主连接掉线 重启应用程序");
                    return;
                }

                JObject JInf = new JObject();
                JInf["Code"] = MainClientSession.Code;
                JInf["MsgCode"] = 3001;

                // Heartbeats go out as command 3; the server's command-3 reply refreshes Online
                // and LastTime in DealPackageData.
                MainClientSession.Send(AddHeader(3, JInf.ToString()));

            }
            catch (Exception e)
            {
                Tools.WriteLog("2367x" + e.Message + e.StackTrace);
            }
        }
        

        /// <summary>
        /// Sends a MsgCode 2011 frame, stops the heartbeat and closes the socket. It dereferences
        /// MainClientSession, so it only works after a successful connect.
        /// </summary>
        public void Close()
        {
                JObject JInf = new JObject();
                JInf["Code"] = MainClientSession.Code;
                JInf["MsgCode"] = 2011;
                if (MainClientSession.Online)
                {
                    try
                    {
                        MainClientSession.WorkSocket.Send(AddHeader(2, JInf.ToString()));//同步发送，关闭连接前送出
                    }
                    catch (Exception e)
                    {
                        // A failed farewell send is logged and does not stop the close.
                        Tools.WriteLog("2011" + e.Message + e.StackTrace);
                    }
                }
                if (this.MainHeartBeat != null)
                {
                    this.MainHeartBeat.Dispose();
                }
                MainClientSession.WorkSocket.Close();
        }

  
        #endregion


        #region 工具方法
        /// <summary>
        /// Frame layout is one header byte, a four-byte body length in the machine's byte order
        /// from BitConverter, then the body. Parsing stops at the first incomplete frame, and len
        /// reports how many bytes were consumed; e.g. with a 4-byte first frame followed by a
        /// partial one, one frame is returned and len is 9.
        /// </summary>
        private List<PackageData> ReceiveFilter(byte[] recvData, out int len)
        {
            int offset = 0;
            List<PackageData> list = new List<PackageData>();
            // At least six bytes must remain before a header is read.
            while (recvData.Length - offset > 5)//解析出来的总命令包大于5个字节（一个字节包含包类型、一个4个字节包含数据包长度）
            {
                int packLen = BitConverter.ToInt32(recvData, offset + 1);//真实数据长度
                if (offset + packLen + 5 > recvData.Length) { break; }//已解析命令包长度加真实数据长度已经大于接收到的数据长度

                PackageData package = new PackageData();
                package.Data = new byte[packLen];
                Array.Copy(recvData, offset + 5, package.Data, 0, packLen);
                package.Header = new byte[5];
                Array.Copy(recvData, offset, package.Header, 0, 5);
                list.Add(package);
                offset = offset + 5 + packLen;//偏移量是整个数组的长度
            }

            len = offset;
            return list;
        }

        /// <summary>
        /// 为数据加上包头
        /// </summary>
        /// <param name="Cmd">命令类型</param>
        /// <param name="sendData">发送的数据</param>
        /// <returns>带包头的数据</returns>
        public static byte[] AddHeader(int Cmd, byte[] sendData)
        {
            //生成包头
            byte iCmd = BitConverter.GetBytes(Cmd)[0];
            // Clearing bits 8 and 7 (0x80 and 0x40) means frames built here never carry the
            // compression or encryption flags that PackageData reads; e.g. Cmd 2 gives header byte
            // 0x02.
            iCmd = set_bit(iCmd, 8, false);
            iCmd = set_bit(iCmd, 7, false);
            // The length counts only the body, not the 5-byte header; e.g. a 30-byte body gives a
            // 35-byte frame.
            byte[] len = BitConverter.GetBytes(sendData.Length);
            byte[] newsenddata = new byte[sendData.Length + 5];
            newsenddata[0] = iCmd;
            Array.Copy(len, 0, newsenddata, 1, 4);
            Array.Copy(sendData, 0, newsenddata, 5, sendData.Length);
            return newsenddata;
        }
        public static byte[] AddHeader(int Cmd, String msg)
        {
            // Encoding to UTF-8 first makes the length field count bytes, not characters.
            byte[] btDataMsg = System.Text.Encoding.UTF8.GetBytes(msg);
            return AddHeader(Cmd, btDataMsg);
        }

        public static byte set_bit(byte data, int index, bool flag)
        {
            // index is 1-based from the lowest bit.
            if (index > 8 || index < 1)
            {
                throw new ArgumentOutOfRangeException();
            }

            // The mask is 1 for index 1 and 2 << (index - 2) otherwise; e.g. index 7 gives 2 << 5
            // = 64 (0x40), and index 8 gives 128 (0x80).
            int i = index < 2 ? index : (2 << (index - 2));
            if (!flag)
            {
                return (byte)(data & ~i);
            }
            else
            {
                return (byte)(data | i);
            }
        }

        #endregion

        #region 处理消息

        /// <summary>
        /// 收到桌面数据后的处理
        /// </summary>
        /// <param name="msg"></param>
        public static void GetUserInfoResult(string msg)
        {
            // Reached through DealMsg's reflection lookup when Cmd is GetUserInfoResult; Data must
            // be a JSON array, or the cast throws into DealMsg's catch.
            JObject jData = JObject.Parse(msg);
            GlobleVal.FormDeskTop.setData((JArray)jData["Data"]);

        }

        #endregion  

        #region 向服务端发送消息

        public  void GetUserApps()
        {
            // Requests go out as command 4 with MsgCode 4001 and a Cmd name. Like the other
            // senders below, nothing is sent while the session is offline.
            JObject JInf = new JObject();
            JInf["MsgCode"] = 4001;//msg code
            JInf["Cmd"] = "GetUserInfo";//msg code
            JInf["LoginName"] = GlobleVal.RemoteAppUserName;
            // The desktop colour is sent as a 32-bit ARGB integer.
            JInf["DeskTopColerValue"] = System.Drawing.SystemColors.Desktop.ToArgb();
            if (MainClientSession.Online) {
                MainClientSession.Send(AddHeader(4, JInf.ToString()));
            }
        }

        public void LoginOut()
        {
            JObject JInf = new JObject();
            JInf["MsgCode"] = 4001;//msg code
            JInf["Cmd"] = "LoginOut";//msg code
            JInf["LoginName"] = GlobleVal.RemoteAppUserName;


            if (MainClientSession.Online)
            {
                MainClientSession.Send(AddHeader(4, JInf.ToString()));
            }
        }

        public void ShowMsgWindow()
        {
            // Unlike the two requests above, this one and the two below carry no login name.
            JObject JInf = new JObject();
            JInf["MsgCode"] = 4001;//msg code
            JInf["Cmd"] = "ShowMsgWindow";//msg code
            if (MainClientSession.Online)
            {
                MainClientSession.Send(AddHeader(4, JInf.ToString()));
            }
        }
        public void HideMsgWindow()
        {
            JObject JInf = new JObject();
            JInf["MsgCode"] = 4001;//msg code
            JInf["Cmd"] = "HideMsgWindow";//msg code
            if (MainClientSession.Online)
            {
                MainClientSession.Send(AddHeader(4, JInf.ToString()));
            }
        }

        public void ExitMsgApp()
        {
            JObject JInf = new JObject();
            JInf["MsgCode"] = 4001;//msg code
            JInf["Cmd"] = "ExitMsgApp";//msg code
            if (MainClientSession.Online)
            {
                MainClientSession.Send(AddHeader(4, JInf.ToString()));
            }
        }
        #endregion  
    }
    /// <summary>
    /// One received frame. Header is the 5-byte prefix and Data is the body as sent; the flags and
    /// command are read from Header[0], so Header must be set before they are used.
    /// </summary>
    public class PackageData
    {
        public Boolean isZip {
            get
            {

                if ((this.Header[0] & 0x80) == 0x80)
                {//是转压缩
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public Boolean isEncryption
        {
            get
            {

                // Bit 0x40 marks an encrypted body and bit 0x80 marks a compressed one; both are
                // independent of the command bits.
                if ((this.Header[0] & 0x40)== 0x40)
                {//是加密
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public int Command{
            get
            {
                // Only the low four bits form the command, so bits 0x30 are ignored; e.g. header
                // byte 0x43 reads as command 3 with the encryption flag set.
                return this.Header[0] & 0x0f;
            }
        }
        public byte[] Data { get; set; }        //实时数据
        public byte[] Header { get; set; }
        public byte[] RealData
        {
            get
            {
                // Decompression runs before decryption, so a body with both flags is read as
                // compressed ciphertext.
                byte[] realdat = this.Data;
                if (isZip){
                    realdat = Tools.UnZip(this.Data);
                }
                if (isEncryption)
                {
                    realdat = Tools.ByteDecrypt(realdat);
                }
                return realdat;
            }
        }
        public string Body
        {
            get
            {
                // Body decodes the unpacked bytes as UTF-8 each time it is read, repeating any
                // unzip and decrypt work.
                return Encoding.UTF8.GetString(this.RealData);
            }
        }
        public byte[] FullData
        {
            get
            {
                // Rebuilds the frame as it arrived: the 5 header bytes, then the body.
                byte[] data = new byte[Data.Length + 5];
                Array.Copy(Header, 0, data, 0, 5);
                Array.Copy(Data, 0, data, 5, Data.Length);
                return data;
            }
        }

    }

    //客户端和管理端的session
    public class Session
    {
        /// <summary>
        /// Per-connection state. Buffer receives each read, and TmpData carries the bytes of an
        /// incomplete frame over to the next read.
        /// </summary>
        public Socket WorkSocket;
        public bool IsManage;  //是否管理端
        public byte[] Buffer = new byte[GlobleVal.BufferSize];
        public byte[] TmpData = new byte[0];
        public uint Code;
        public uint ToCode;
        public DateTime LastTime;
        public bool Online;
        public string Id = "";
        public string LoginName = "";
        public string UserName = "";
        public string UserGroup = "";
        public string UserPassword = "";
        public bool IsUsed;
        public int Type;//WorkType 1 server;2 accept;3 worker
        public string Mac = "";   //本机mac
        public string HardId = "";   //硬件ID
        public Session()
        {
            // Id is a fresh GUID written as 32 hex digits without dashes. LastTime starts at
            // creation and is moved forward on received reads and heartbeat replies.
            Id = Guid.NewGuid().ToString("N");
            LastTime = DateTime.Now;

        }

        public void Send(byte[] data)
        {
            try
            {

                // Data is dropped silently while the socket is not connected. BeginSend returns at
                // once, and later errors surface in Send_Callback, where they are only logged.
                if (WorkSocket.Connected)
                {
                    WorkSocket.BeginSend(data, 0, data.Length, SocketFlags.None, new AsyncCallback(Send_Callback), this);
                }

            }
            catch (Exception se)
            {
                Tools.WriteLog("Session.Send()方法错误：" + se.Message + se.StackTrace);
            }
        }
        public void Send_Callback(IAsyncResult iar)
        {
            try
            {

                Session s = (Session)iar.AsyncState;
                s.WorkSocket.EndSend(iar);
            }
            catch (Exception se)
            {
                Tools.WriteLog("Session.Send_Callback()方法错误：" + se.Message + se.StackTrace);
            }
        }
    }
}
