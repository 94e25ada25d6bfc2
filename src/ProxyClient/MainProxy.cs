/*
 * Holds data types for the proxy connection. PackageData decodes a received body according to its
 * DataType, the structs pair sockets with codes, ports and indexes, and Session keeps
 * per-connection buffers and sends asynchronously. MainProxy has only an empty constructor.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PelmeZo.Client.ProxyClient
{
    public class MainProxy
    {
        public MainProxy()
        {
        }
    }


    public class PackageData
    {
        public int Command { get; set; }
        public int DataType { get; set; }
        public byte[] Data { get; set; }        //实时数据
        public byte[] Header { get; set; }
        /// <summary>
        /// DataType picks the decoding: 1 unzips and reads UTF-8, 2 reads UTF-8 text and decrypts
        /// it, and 3 unzips, reads UTF-8 and decrypts. Any other value reads the bytes as plain
        /// UTF-8.
        /// </summary>
        public string Body { get {
            if (DataType == 1) {//是否为压缩数据  1 zip
                return Encoding.UTF8.GetString(Tools.UnZip(Data));
            }else
                if (DataType == 2)
                {//是否为加密数据   2 encryption
                    return Tools.Decrypt(Encoding.UTF8.GetString(Data));
                }
                else if(DataType == 3){// 压缩并加密的数据  3 zip&encryption
                    return Tools.Decrypt(Encoding.UTF8.GetString(Tools.UnZip(Data)));
                }else{
                    return Encoding.UTF8.GetString(Data);
                }
        } }        //实时数据
        /// <summary>
        /// Uses a 4-byte header, unlike the message client's 5-byte frame, so Header needs at least
        /// four bytes or the copy throws.
        /// </summary>
        public byte[]  FullData{
            get {
            byte[] data = new byte[Data.Length + 4];
            Array.Copy(Header, 0, data, 0, 4);
            Array.Copy(Data, 0, data, 4, Data.Length);
            return data;
            }
        }

    }

    public struct PoolClient
    {
        public uint Code { get; set; }
        public uint ToCode { get; set; }
        public int Index { get; set; }
        public int Type { get; set; }
        public Socket Client { get; set; }
    }

    public struct ListenerSocket
    {
        public int Port { get; set; }
        public int nTh { get; set; }
        public Socket Listener { get; set; }
    }

    public struct AppSocket
    {
        public byte[] Data { get; set; }
        public int ToServerHashCode { get; set; }
        public Socket ToAppSocket { get; set; }
    }

    /// <summary>
    /// Sends the same way as the message client's Session, with Index, Port and nTh added. Send
    /// drops data while the socket is not connected, and send errors are only logged in
    /// Send_Callback.
    /// </summary>
    public class Session
    {
        public Socket WorkSocket;
        public bool IsManage;  //是否管理端
        public byte[] Buffer = new byte[GlobleVal.BufferSize];
        public byte[] TmpData = new byte[0];
        public uint Code;
        public uint ToCode;
        public DateTime LastTime;
        public bool Online;
        public string Id = "";
        public bool IsUsed;
        public int Index;
        public int Type;//WorkType 1 server;2 accept;3 worker
        public int Port;
        public int nTh;
        public string Mac = "";   //本机mac
        public string HardId = "";   //硬件ID

        public Session()
        {
            // Each session gets a fresh dashless GUID as Id, and LastTime starts at creation time.
            Id = Guid.NewGuid().ToString("N");
            LastTime = DateTime.Now;

        }

        public void Send(byte[] data)
        {
            try
            {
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
