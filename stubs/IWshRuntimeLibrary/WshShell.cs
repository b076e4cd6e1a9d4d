// Replacement for the COM library IWshRuntimeLibrary (Windows Script Host, WScript.Shell), which
// cannot be had outside Windows. Only what the program calls: new WshShell(), CreateShortcut(path)
// and IWshShortcut.TargetPath. The shortcut's target is read from the .lnk file itself
// (Shell Link binary format: LinkInfo local/network path, else the relative path).
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// ショートカット（.lnk）
    /// </summary>
    public interface IWshShortcut
    {
        /// <summary>
        /// リンク先のパス
        /// </summary>
        string TargetPath { get; }
    }

    /// <summary>
    /// WScript.Shell の代替
    /// </summary>
    public class WshShell
    {
        /// <summary>
        /// ショートカットファイルを開く（存在しないときはリンク先が空のショートカット）
        /// </summary>
        /// <param name="PathLink">ショートカットファイルのパス</param>
        /// <returns>IWshShortcut</returns>
        public object CreateShortcut(string PathLink)
        {
            // Any path is accepted here, and a missing file gives a shortcut with an empty
            // TargetPath. WScript.Shell differs: it rejects a shortcut path that does not end in
            // .lnk or .url.
            return new WshShortcut(PathLink);
        }
    }

    /// <summary>
    /// .lnk ファイルから読み取ったショートカット
    /// </summary>
    public class WshShortcut : IWshShortcut
    {
        private const int HasLinkTargetIdList = 0x01;
        private const int HasLinkInfo = 0x02;
        private const int HasName = 0x04;
        private const int HasRelativePath = 0x08;
        private const int IsUnicode = 0x80;

        /// <summary>
        /// TargetPath has no public setter here, and the shortcut has no Save. A WScript.Shell
        /// shortcut's target can be set and written back to the file.
        /// </summary>
        public string TargetPath { get; private set; } = string.Empty;

        public WshShortcut(string pathLink)
        {
            if (File.Exists(pathLink))
            {
                TargetPath = ReadTargetPath(File.ReadAllBytes(pathLink), Path.GetDirectoryName(Path.GetFullPath(pathLink)));
            }
        }

        private static string ReadTargetPath(byte[] b, string linkDir)
        {
            if (b.Length < 0x4C || BitConverter.ToInt32(b, 0) != 0x4C)
            {
                return string.Empty;
            }
            int flags = BitConverter.ToInt32(b, 0x14);
            int pos = 0x4C;
            if ((flags & HasLinkTargetIdList) != 0)
            {
                pos += 2 + BitConverter.ToUInt16(b, pos);
            }
            if ((flags & HasLinkInfo) != 0)
            {
                int info = pos;
                int infoSize = BitConverter.ToInt32(b, info);
                int headerSize = BitConverter.ToInt32(b, info + 4);
                int infoFlags = BitConverter.ToInt32(b, info + 8);
                string suffix = headerSize >= 0x24 && BitConverter.ToInt32(b, info + 0x20) != 0
                    ? ReadUnicodeZ(b, info + BitConverter.ToInt32(b, info + 0x20))
                    : ReadAnsiZ(b, info + BitConverter.ToInt32(b, info + 0x18));
                if ((infoFlags & 0x01) != 0)
                {
                    string basePath = headerSize >= 0x24 && BitConverter.ToInt32(b, info + 0x1C) != 0
                        ? ReadUnicodeZ(b, info + BitConverter.ToInt32(b, info + 0x1C))
                        : ReadAnsiZ(b, info + BitConverter.ToInt32(b, info + 0x10));
                    return basePath + suffix;
                }
                if ((infoFlags & 0x02) != 0)
                {
                    int net = info + BitConverter.ToInt32(b, info + 0x14);
                    string netName = ReadAnsiZ(b, net + BitConverter.ToInt32(b, net + 8));
                    return suffix.Length == 0 ? netName : netName.TrimEnd('\\') + "\\" + suffix;
                }
                pos = info + infoSize;
            }
            else if ((flags & HasRelativePath) == 0)
            {
                return string.Empty;
            }
            bool unicode = (flags & IsUnicode) != 0;
            if ((flags & HasName) != 0)
            {
                pos += 2 + BitConverter.ToUInt16(b, pos) * (unicode ? 2 : 1);
            }
            if ((flags & HasRelativePath) != 0)
            {
                int count = BitConverter.ToUInt16(b, pos);
                string relative = unicode ? Encoding.Unicode.GetString(b, pos + 2, count * 2) : Encoding.Default.GetString(b, pos + 2, count);
                return Path.GetFullPath(Path.Combine(linkDir, relative.Replace('\\', Path.DirectorySeparatorChar)));
            }
            return string.Empty;
        }

        private static string ReadAnsiZ(byte[] b, int start)
        {
            int end = Array.IndexOf(b, (byte)0, start);
            return Encoding.Default.GetString(b, start, (end < 0 ? b.Length : end) - start);
        }

        private static string ReadUnicodeZ(byte[] b, int start)
        {
            int end = start;
            while (end + 1 < b.Length && (b[end] != 0 || b[end + 1] != 0))
            {
                end += 2;
            }
            return Encoding.Unicode.GetString(b, start, end - start);
        }
    }
}
