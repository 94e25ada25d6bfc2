/*
 * Static helpers used across the client. They read and write config.json and append timestamped
 * lines to log.txt, both in the program folder. They also find the MAC and IPv4 address, gunzip
 * and AES-decrypt server payloads with GlobleVal's key, probe a TCP endpoint within a timeout, and
 * show message boxes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace PelmeZo.Client
{
    public static class Tools
    {
        private static readonly object LogLock = new object();

        private static string ConfigPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory + "config.json"; }
        }

        /// <summary>
        /// 读取程序目录下的config.json，不存在时返回空对象
        /// </summary>
        public static JObject getConfig()
        {
            if (!File.Exists(ConfigPath))
            {
                return new JObject();
            }
            // A file that exists but is not valid JSON makes Parse throw; only a missing file
            // gives an empty object.
            return JObject.Parse(File.ReadAllText(ConfigPath, Encoding.UTF8));
        }

        public static void saveConifg(JObject cfg)
        {
            File.WriteAllText(ConfigPath, cfg.ToString(), Encoding.UTF8);
        }

        public static void WriteLog(string msg)
        {
            try
            {
                // The lock stops lines from concurrent threads in this process from mixing. Any IO
                // failure is swallowed, so logging never throws.
                lock (LogLock)
                {
                    File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "log.txt",
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + msg + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 本机信息：Mac 为第一块有物理地址的网卡的MAC
        /// </summary>
        public static Dictionary<string, string> GetMachineInfo()
        {
            // Loopback interfaces are skipped, and interfaces without a hardware address give an
            // empty string and are passed over. If none remain, Mac is empty. The text is
            // uppercase hex with no separators, for example 001A2B3C4D5E.
            string mac = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .FirstOrDefault(a => a.Length > 0) ?? "";
            return new Dictionary<string, string> { { "Mac", mac } };
        }

        public static byte[] UnZip(byte[] data)
        {
            using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (MemoryStream result = new MemoryStream())
            {
                // The whole decompressed payload is held in memory. Input that is not gzip makes
                // the copy throw.
                zip.CopyTo(result);
                return result.ToArray();
            }
        }

        public static byte[] ByteDecrypt(byte[] data)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(GlobleVal.AesKey, GlobleVal.AesIV))
            {
                // Aes defaults to CBC with PKCS7 padding. The data must therefore be a whole
                // number of 16-byte blocks, and bad padding throws CryptographicException.
                return decryptor.TransformFinalBlock(data, 0, data.Length);
            }
        }

        public static string Decrypt(string base64)
        {
            return Encoding.UTF8.GetString(ByteDecrypt(Convert.FromBase64String(base64)));
        }

        public static string GetLocalIP()
        {
            foreach (IPAddress ip in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                // Takes the first non-loopback IPv4 address in DNS order and skips IPv6. If none
                // is found, it falls back to 127.0.0.1.
                if (ip.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(ip))
                {
                    return ip.ToString();
                }
            }
            return "127.0.0.1";
        }

        /// <summary>
        /// 测试在指定时间内能否连上ip:port
        /// </summary>
        public static bool TestConnection(string ip, int port, int timeout)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    IAsyncResult ar = client.BeginConnect(ip, port, null, null);
                    // The wait bounds the attempt. A refused connection ends the wait early,
                    // EndConnect then throws, and the catch turns that into false.
                    if (!ar.AsyncWaitHandle.WaitOne(timeout))
                    {
                        return false;
                    }
                    client.EndConnect(ar);
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        public static void AlertError(string msg)
        {
            MessageBox.Show(msg, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void AlertInfo(string msg)
        {
            MessageBox.Show(msg, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
