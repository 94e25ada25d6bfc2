// Stand-in for Windows Script Host's shell object (COM, IWshRuntimeLibrary), which this machine lacks:
// WshShell.CreateShortcut and an IWshShortcut whose Save() writes a Shell Link (.lnk) file.
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Arguments { get; set; }
        string WorkingDirectory { get; set; }
        int WindowStyle { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }
    }

    internal class WshShortcut : IWshShortcut
    {
        private const uint HasName = 0x04, HasRelativePath = 0x08, HasWorkingDir = 0x10,
            HasArguments = 0x20, HasIconLocation = 0x40, IsUnicode = 0x80;
        private readonly string path;

        public WshShortcut(string path)
        {
            this.path = path;
        }

        public string TargetPath { get; set; } = "";
        public string Arguments { get; set; } = "";
        public string WorkingDirectory { get; set; } = "";
        public int WindowStyle { get; set; } = 1;
        public string Description { get; set; } = "";
        public string IconLocation { get; set; } = "";

        public void Save()
        {
            string dir = Path.GetDirectoryName(path.Replace('\\', Path.DirectorySeparatorChar));
            if (dir.Length > 0)
            {
                Directory.CreateDirectory(dir);
            }
            using (BinaryWriter w = new BinaryWriter(File.Create(path), Encoding.Unicode))
            {
                // ShellLinkHeader, 76 bytes
                w.Write(0x4C);
                w.Write(new Guid("00021401-0000-0000-C000-000000000046").ToByteArray());
                // Unlike Windows Script Host, which records the target itself, this stub writes
                // only string data. The target is stored as a relative path string, with no target
                // ID list or link info.
                w.Write(HasName | HasRelativePath | HasWorkingDir | HasArguments | HasIconLocation | IsUnicode);
                w.Write(0);                 // FileAttributes
                w.Write(new byte[24]);      // creation, access and write times
                w.Write(0);                 // FileSize
                // This is always 0 here, whereas Windows Script Host takes the index after a comma
                // in IconLocation.
                w.Write(0);                 // IconIndex
                w.Write(WindowStyle);       // ShowCommand
                w.Write((ushort)0);         // HotKey
                w.Write(new byte[10]);      // reserved
                // StringData
                foreach (string s in new[] { Description, TargetPath, WorkingDirectory, Arguments, IconLocation })
                {
                    w.Write((ushort)s.Length);
                    w.Write(Encoding.Unicode.GetBytes(s));
                }
                w.Write(0);                 // TerminalBlock
            }
        }
    }
}
