/*
 * Starts the client. It saves shortcut arguments to a tmp file, then runs the login form, stored
 * in GlobleVal, as the main form.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PelmeZo.Client
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。参数为应用Id（桌面快捷方式）时写入tmp，登录后由frmDeskTop.ExecArgsApp运行
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Only the first argument is checked. A TakeOut or ReLogin launch leaves any existing
            // tmp file as it is.
            if (args.Length > 0 && args[0] != "TakeOut" && args[0] != "ReLogin")
            {
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "tmp", string.Join(",", args), Encoding.UTF8);
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            GlobleVal.FormLogin = new frmLogin();
            Application.Run(GlobleVal.FormLogin);
        }
    }
}
