/*
 * Manages one scratch file in a folder, by default the system temp path. Create picks a random
 * .tmp name that does not yet exist and opens it with CreateNew. Callers then write straight to
 * the stream or through BlockWrite's 16 KB buffer, which only Close flushes. Dispose closes the
 * stream and deletes the file. Create must come first: every I/O method returns false or -1 while
 * there is no stream.
 */
using System;
using System.IO;
using System.Text;
using JalvoRia.ExcelCreator;


namespace JalvoRia.ExcelCreator
{
public class TemporaryFile
{
    /// <summary>
    /// This is the size of BlockWrite's staging buffer, 16384 bytes.
    /// </summary>
    private const int TMP_IO_BUFFER_SIZE = 16384;

    /// <summary>
    /// An empty value makes Create use Path.GetTempPath().
    /// </summary>
    private string temporaryPath = "";
    private string temporaryFileName = "";

    private FileStream fileStream;

    private byte[] buffer;
    private int bufferPos;

    public TemporaryFile()
    {
    }

    public TemporaryFile(string path)
    {
        temporaryPath = path;
    }

    /// <summary>
    /// Deletion is tried up to 3 times, 1 second apart, and failures are swallowed. Bytes still in
    /// the BlockWrite buffer are dropped here, so Close must run first to keep them.
    /// </summary>
    public void Dispose()
    {
        if (fileStream != null)
            fileStream.Dispose();

        if (temporaryFileName.Length > 0)
        {
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    System.IO.File.Delete(temporaryFileName);
                    break;
                }
                catch (Exception)
                { }
                System.Threading.Thread.Sleep(1000);
            }
        }
        buffer = null;
    }

    /// <summary>
    /// Dispose runs first, so a file from an earlier Create is deleted. With isNotOpen true, the
    /// method returns as soon as it finds an unused name, without creating the file; only
    /// GetFileName reveals that name.
    /// </summary>
    public bool Create(bool isNotOpen)
    {
        Dispose();

        if (String.IsNullOrEmpty(temporaryPath))
        {
            // 一時フォルダ名を取得する
            temporaryPath = Path.GetTempPath();
        }

        // A trailing backslash is added so the folder and the random name join into one path.
        if (temporaryPath[temporaryPath.Length - 1] != '\\')
        {
            temporaryPath += "\\";
        }

        bool blSucc = false;

        // Up to 10 names are tried. CreateNew throws if the file appeared after the Exists check;
        // that is caught, and the loop waits 1 ms and retries.
        for (int nRetry = 0; nRetry < 10; nRetry++)
        {
            // 一時ファイル名を取得する
            Tools.GetRandomFileName(temporaryPath,
                                    "",
                                    "tmp",
                                    out temporaryFileName);

            if (!System.IO.File.Exists(temporaryFileName))
            {
                if (isNotOpen)
                    return true;

                try
                {
                    fileStream = new FileStream(
                                        temporaryFileName,
                                        FileMode.CreateNew,
                                        FileAccess.ReadWrite);

                    blSucc = true;
                    break;
                }
                catch (Exception)
                { }
            }
            System.Threading.Thread.Sleep(1);
        }

        if (!blSucc)
            return false;

        // ファイルポインタを先頭に戻す
        fileStream.Seek(0, SeekOrigin.Begin);

        return true;
    }

    /// <summary>
    /// Creates the file, writes len bytes directly and closes it. The file stays on disk until
    /// Dispose.
    /// </summary>
    public bool Create(byte[] data, int len)
    {
        if (!Create(false))
            return false;

        if (!Write(data, len))
            return false;

        return Close();
    }

    /// <summary>
    /// Pending BlockWrite bytes are written with Write, then the stream is closed. The result of
    /// that Write is not checked.
    /// </summary>
    public bool Close()
    {
        if (buffer != null && buffer.Length > 0 && bufferPos > 0)
        {
            Write(buffer, bufferPos);

            buffer = null;
            bufferPos = 0;
        }

        fileStream.Close();
        return true;
    }

    public long Position
    {
        get
        {
            if (fileStream == null)
            {
                return -1;
            }

            return this.fileStream.Position;
        }
    }

    public long Seek(long offset, SeekOrigin origin)
    {
        if (fileStream == null)
        {
            return -1;
        }

        return this.fileStream.Seek(offset, origin);
    }

    /// <summary>
    /// The number of bytes actually read is not reported; true only means no exception occurred.
    /// </summary>
    public bool Read(byte[] data, int len)
    {
        if (fileStream == null)
        {
            return false;
        }

        try
        {
            fileStream.Read(data, 0, len);
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    public bool Write(byte[] data, int len)
    {
        if (fileStream == null)
        {
            return false;
        }

        try
        {
            fileStream.Write(data, 0, len);
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    public bool Write(byte[] data, int offset, int len)
    {
        if (fileStream == null)
        {
            return false;
        }

        try
        {
            fileStream.Write(data, offset, len);
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    public bool WriteString(string data)
    {
        if (fileStream == null)
        {
            return false;
        }

        // Encoding.Default is used, so the bytes depend on the runtime's default encoding.
        byte[] byteData = Encoding.Default.GetBytes(data);
        try
        {
            fileStream.Write(byteData, 0, byteData.Length);
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    public bool BlockWriteString(string data)
    {
        byte[] byteData = Encoding.Default.GetBytes(data);

        return BlockWrite(byteData, byteData.Length);
    }

    /// <summary>
    /// Bytes are copied into the buffer. A full buffer is written out only at the start of a loop
    /// pass, so the last chunk stays buffered. For example, 20000 bytes into an empty buffer copy
    /// 16384, then flush them and copy 3616, which wait for a later call or Close. Mixing direct
    /// Write calls with BlockWrite puts the direct bytes in the file ahead of any still-buffered
    /// bytes.
    /// </summary>
    public bool BlockWrite(byte[] data, int len)
    {
        if (fileStream == null)
        {
            return false;
        }

        if (buffer == null)
        {
            buffer = new byte[TMP_IO_BUFFER_SIZE];
            bufferPos = 0;
        }

        int srcPos = 0;

        while (len > 0)
        {
            if (bufferPos >= TMP_IO_BUFFER_SIZE)
            {
                try
                {
                    fileStream.Write(buffer, 0, bufferPos);
                }
                catch (Exception)
                {
                    return false;
                }

                bufferPos = 0;
            }

            int cnt = Math.Min((TMP_IO_BUFFER_SIZE - bufferPos), len);

            Array.Copy(data, srcPos, buffer, bufferPos, cnt);

            bufferPos += cnt;
            srcPos += cnt;
            len -= cnt;
        }

        return true;
    }

    public string GetFileName()
    {
        return temporaryFileName;
    }
}
}
