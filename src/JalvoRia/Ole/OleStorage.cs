/*
 * Wraps an OLE compound file through ole32: it opens or creates a storage, opens one named stream,
 * and reads, writes and seeks that stream. In File mode the calls go straight to the COM IStream.
 * In Memory mode, reads, writes and seeks go to a MemoryStream instead, and SaveMemory later
 * copies that buffer into the COM stream. CloseStorage(commit) saves the buffer, releases the
 * stream and commits and releases the storage; Dispose closes without committing. The methods
 * share storage, stream, memoryStream, streamMode and the isIrregularSeek flag, so a storage must
 * be opened or created before OpenStream, and the mode set before the first write.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using JalvoRia.ExcelCreator;
using ComTypes = System.Runtime.InteropServices.ComTypes;

namespace JalvoRia.Ole
{
internal class OleStorage : IDisposable
{
    protected const int STGC_DEFAULT = 0;

    /// <summary>
    /// These origin values are passed unchanged to IStream.Seek and mapped to SeekOrigin in Memory
    /// mode.
    /// </summary>
    internal const int STREAM_SEEK_SET = 0;
    internal const int STREAM_SEEK_CUR = 1;
    internal const int STREAM_SEEK_END = 2;

    internal const int STATFLAG_DEFAULT = 0;

    internal IStorage storage;
    protected IStream stream;
    /// <summary>
    /// Set from IStream.Stat in OpenStream, and reset to 0 whenever a storage is opened or created.
    /// </summary>
    protected long cbSize;
    protected bool disposed;
    protected MemoryStream memoryStream;
    protected StreamMode streamMode;
    /// <summary>
    /// Set when a memory-mode seek is a negative absolute offset or throws. While it is set,
    /// ReadStream returns 0, and so does WriteStream into an existing buffer, until a later
    /// successful Seek clears it.
    /// </summary>
    protected bool isIrregularSeek;

    #region Dll import
    [DllImport("ole32.dll")]
    protected static extern int StgIsStorageFile(
        [MarshalAs(UnmanagedType.LPWStr)]
        string pwcsName);

    /// <summary>
    /// The ole32 functions return an HRESULT, where 0 is S_OK; the callers below treat any other
    /// value as failure.
    /// </summary>
    [DllImport("ole32.dll")]
    protected static extern int StgOpenStorage(
        [MarshalAs(UnmanagedType.LPWStr)]
        string pwcsName,
        IStorage pstgPriority,
        STGM grfMode,
        System.IntPtr snbExclude,
        uint reserved,
        out IStorage ppstgOpen);

    [DllImport("ole32.dll")]
    protected static extern int StgCreateDocfile
        ([MarshalAs(UnmanagedType.LPWStr)]
        string pwcsName,
        STGM grfMode,
        uint reserved,
        out IStorage ppstgOpen);

    /// <summary>
    /// CLSIDに指定したオブジェクトの情報をストレージに書き込みます。<BR></BR>
    /// WriteClassStgとReadClassStgで出力、取り出ししていれば直接OLEオブジェクトの操作が出来ます。
    /// </summary>
    [DllImport("ole32.dll", ExactSpelling = true, PreserveSig = false)]
    protected static extern void WriteClassStg(
        IStorage pStg,
        [In, MarshalAs(UnmanagedType.LPStruct)] 
        Guid rclsid);

    [DllImport("ole32.dll")]
    protected static extern int CLSIDFromString(
        [MarshalAs(UnmanagedType.LPWStr)]
        string lpsz,
        out Guid clsid);

    #endregion

    public OleStorage()
    {
    }

    /// <summary>
    /// The result of OpenStorage is discarded, so success shows only as storage being non-null.
    /// </summary>
    public OleStorage(string pwcsName)
    {
        OpenStorage(pwcsName);
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// With disposing false, nothing is released and the object is only marked disposed. Disposing
    /// closes the storage with commit false, so changes held by a storage opened in transacted mode
    /// are discarded when it is released.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!disposed)
        {
            if (disposing)
            {
                CloseStream();
                CloseStorage(false);
            }
            disposed = true;
        }
    }

    /// <summary>
    /// Any earlier storage is released without commit. The file is opened read-only (READ is 0) in
    /// transacted mode.
    /// </summary>
    internal virtual bool OpenStorage(string pwcsName)
    {
        if (storage != null)
        {
            CloseStorage(false);
        }

        cbSize = 0;

        int hr = StgOpenStorage(pwcsName, null, STGM.TRANSACTED, IntPtr.Zero, 0, out storage);
        if (hr != 0)
        {
            return false;
        }

        // A success code with no interface is also treated as failure.
        if (storage == null)
        {
            return false;
        }

        return true;
    }

    internal virtual bool CreateStorage(string pwcsName)
    {
        if (storage != null)
        {
            CloseStorage(false);
        }

        cbSize = 0;

        // CREATE replaces an existing file, and the file is opened read-write, exclusive and in
        // direct mode.
        int hr = StgCreateDocfile(pwcsName, STGM.READWRITE | STGM.SHARE_EXCLUSIVE | STGM.CREATE, 0, out storage);
        if (hr != 0)
        {
            return false;
        }

        if (storage == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The stream is opened read-only and exclusive. IStorage.OpenStream is not marked PreserveSig,
    /// so a failing HRESULT throws a COMException rather than leaving stream null.
    /// </summary>
    internal bool OpenStream(string pwcsName)
    {
        if (storage == null)
        {
            return false;
        }

        storage.OpenStream(pwcsName, IntPtr.Zero, (uint)(STGM.READ | STGM.SHARE_EXCLUSIVE), 0, out stream);
        if (stream == null)
        {
            return false;
        }

        // The stream's byte size is read once here and kept for Length.
        ComTypes.STATSTG statstg = new ComTypes.STATSTG();
        stream.Stat(out statstg, STATFLAG_DEFAULT);
        cbSize = statstg.cbSize;

        return true;
    }

    /// <summary>
    /// Returns true at once in File mode. It returns false when there is no buffer or no COM
    /// stream, or when the COM write throws; the written count is not compared with cb.
    /// </summary>
    internal bool SaveMemory()
    {
        if (streamMode == StreamMode.File)
        {
            return true;
        }

        if (memoryStream == null)
        {
            return false;
        }

        if (stream == null)
        {
            return false;
        }

        if (memoryStream.Length > 0)
        {
            // All bytes up to the length of the data are copied, wherever the position is;
            // GetBuffer returns the whole backing array, which can be longer.
            uint cb = (uint)memoryStream.Length;
            uint written = 0;
            try
            {
                stream.Write(memoryStream.GetBuffer(), cb, out written);
            }
            catch (Exception)
            {
                return false;
            }
            // Emptied so a second SaveMemory does not write the same bytes again.
            memoryStream.SetLength(0);
            memoryStream.Position = 0;
        }

        return true;
    }

    /// <summary>
    /// Drops the buffer without writing it, so SaveMemory must run first to keep its bytes. A full
    /// garbage collection is forced right after the buffer is dropped.
    /// </summary>
    internal bool ReleaseMemory()
    {
        if (streamMode == StreamMode.File)
        {
            return true;
        }

        if (memoryStream == null)
        {
            return false;
        }

        if (stream == null)
        {
            return false;
        }

        memoryStream.Close();
        memoryStream.Dispose();
        memoryStream = null;
        GC.Collect();

        return true;
    }

    /// <summary>
    /// In Memory mode with a buffer, the method reads from the buffer at its current position.
    /// Memory mode with no buffer falls through to the COM stream. A result of 0 means end of data,
    /// an error or a pending irregular seek alike.
    /// </summary>
    internal int ReadStream(byte[] pv, int cb)
    {
        if (streamMode == StreamMode.Memory && memoryStream != null)
        {
            if (isIrregularSeek)
            {
                return 0;
            }

            int readCount = 0;
            try
            {
                readCount = memoryStream.Read(pv, 0, cb);
            }
            catch (Exception)
            {
                return 0;
            }
            return readCount;
        }

        if (stream == null)
        {
            return 0;
        }

        uint pcbRead = 0;
        try
        {
            stream.Read(pv, (uint)cb, out pcbRead);
        }
        catch (Exception)
        {
            return 0;
        }
        return (int)pcbRead;
    }

    /// <summary>
    /// In Memory mode, the buffer is created on first use, and that first write ignores
    /// isIrregularSeek. Memory mode reports cb on success; File mode reports the COM written count.
    /// </summary>
    internal int WriteStream(byte[] pv, int cb)
    {
        if (streamMode == StreamMode.Memory)
        {
            if (memoryStream == null)
            {
                memoryStream = new MemoryStream();
            }
            else if (isIrregularSeek)
            {
                return 0;
            }

            try
            {
                memoryStream.Write(pv, 0, cb);
            }
            catch (Exception)
            {
                return 0;
            }
            return cb;
        }

        if (stream == null)
        {
            return 0;
        }

        uint pcbWritten = 0;
        try
        {
            stream.Write(pv, (uint)cb, out pcbWritten);
        }
        catch (Exception)
        {
            return 0;
        }
        return (int)pcbWritten;
    }

    internal long Seek()
    {
        return Seek(0, STREAM_SEEK_SET);
    }

    internal long Seek(long dlibMove)
    {
        return Seek(dlibMove, STREAM_SEEK_SET);
    }

    /// <summary>
    /// STREAM_SEEK_SET maps to Begin and STREAM_SEEK_END to End; any other value, including
    /// STREAM_SEEK_CUR, maps to Current. For example, with 100 buffered bytes, Seek(-10,
    /// STREAM_SEEK_END) returns 90. A move before the start makes MemoryStream.Seek throw, which
    /// sets the flag and returns 0.
    /// </summary>
    internal long Seek(long dlibMove, int dwOrigin)
    {
        if (streamMode == StreamMode.Memory && memoryStream != null)
        {
            SeekOrigin origin;
            switch (dwOrigin)
            {
                case STREAM_SEEK_SET:
                    if (dlibMove < 0)
                    {
                        isIrregularSeek = true;
                        return 0;
                    }
                    origin = SeekOrigin.Begin;
                    break;
                case STREAM_SEEK_END:
                    origin = SeekOrigin.End;
                    break;
                default:
                    origin = SeekOrigin.Current;
                    break;
            }

            long position = 0;
            isIrregularSeek = false;
            try
            {
                position = memoryStream.Seek(dlibMove, origin);
            }
            catch (Exception)
            {
                isIrregularSeek = true;
            }
            return position;
        }

        if (stream == null)
        {
            return 0;
        }

        long newPosition = 0;
        // A failing HRESULT from the COM Seek throws here and is not caught.
        stream.Seek(dlibMove, (uint)dwOrigin, out newPosition);
        return newPosition;
    }

    /// <summary>
    /// With commit true, a failed SaveMemory throws IOException before anything is released, but
    /// only while a buffer exists. Otherwise the buffer is dropped, the stream is committed and
    /// released, and then the storage. If the storage commit throws, the storage is still released
    /// and the exception is rethrown.
    /// </summary>
    internal virtual void CloseStorage(bool commit)
    {
        if (commit)
        {
            if (!SaveMemory() && memoryStream != null)
            {
                throw new IOException("The memory buffer could not be written to the stream.");
            }
        }

        // This runs even when commit is false, so unsaved buffered bytes are lost.
        ReleaseMemory();

        if (storage != null)
        {
            CloseStream();

            try
            {
                if (commit)
                {
                    storage.Commit(STGC_DEFAULT);
                }
            }
            catch (Exception)
            {
                Marshal.ReleaseComObject(storage);
                storage = null;
                throw;
            }

            Marshal.ReleaseComObject(storage);
            storage = null;
        }
    }

    /// <summary>
    /// Errors from the stream commit are ignored; the COM reference is always released and the
    /// field cleared.
    /// </summary>
    internal void CloseStream()
    {
        if (stream != null)
        {
            try
            {
                stream.Commit(STGC_DEFAULT);
            }
            catch (Exception)
            { }

            Marshal.ReleaseComObject(stream);
            stream = null;
        }
    }

    /// <summary>
    /// Length is the size recorded by OpenStream and is not updated by WriteStream or SaveMemory.
    /// </summary>
    public long Length
    {
        get
        {
            return cbSize;
        }
    }

    /// <summary>
    /// This property is write-only and should be set before the first WriteStream so that writes go
    /// to the intended target.
    /// </summary>
    public StreamMode StreamMode
    {
        set
        {
            streamMode = value;
        }
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0000000d-0000-0000-C000-000000000046")]
    internal interface IEnumSTATSTG
    {
        /// <summary>
        /// Next keeps its raw HRESULT because it returns S_FALSE when fewer than celt items were
        /// fetched.
        /// </summary>
        [PreserveSig]
        uint Next(uint celt, [Out, MarshalAs(UnmanagedType.LPArray)] ComTypes.STATSTG[] rgelt, out uint pceltFetched);
        void Skip(uint celt);
        void Reset();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEnumSTATSTG Clone();
    }

    /// <summary>
    /// The methods must stay in the COM vtable order of IStorage, whose IID is given in the Guid
    /// attribute; reordering them breaks calls.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0000000b-0000-0000-C000-000000000046")]
    internal interface IStorage
    {
        void CreateStream(string pwcsName, uint grfMode, uint reserved1, uint reserved2, out IStream ppstm);
        void OpenStream(string pwcsName, IntPtr reserved1, uint grfMode, uint reserved2, out IStream ppstm);
        void CreateStorage(string pwcsName, uint grfMode, uint reserved1, uint reserved2, out IStorage ppstg);
        void OpenStorage(string pwcsName, IStorage pstgPriority, uint grfMode, IntPtr snbExclude, uint reserved, out IStorage ppstg);
        void CopyTo(uint ciidExclude, Guid[] rgiidExclude, IntPtr snbExclude, IStorage pstgDest);
        void MoveElementTo(string pwcsName, IStorage pstgDest, string pwcsNewName, uint grfFlags);
        void Commit(uint grfCommitFlags);
        void Revert();
        void EnumElements(uint reserved1, IntPtr reserved2, uint reserved3, out IEnumSTATSTG ppenum);
        void DestroyElement(string pwcsName);
        void RenameElement(string pwcsOldName, string pwcsNewName);
        void SetElementTimes(string pwcsName, ComTypes.FILETIME pctime, ComTypes.FILETIME patime, ComTypes.FILETIME pmtime);
        void SetClass(Guid clsid);
        void SetStateBits(uint grfStateBits, uint grfMask);
        void Stat(out ComTypes.STATSTG pstatstg, uint grfStatFlag);
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0000000c-0000-0000-C000-000000000046")]
    internal interface IStream
    {
        /// <summary>
        /// SizeParamIndex = 1 marshals cb bytes of pv. The method order must follow the IStream
        /// vtable.
        /// </summary>
        void Read([Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] pv, uint cb, out uint pcbRead);
        void Write([MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] pv, uint cb, out uint pcbWritten);
        void Seek(long dlibMove, uint dwOrigin, out long plibNewPosition);
        void SetSize(long libNewSize);
        void CopyTo(IStream pstm, long cb, out long pcbRead, out long pcbWritten);
        void Commit(uint grfCommitFlags);
        void Revert();
        void LockRegion(long libOffset, long cb, uint dwLockType);
        void UnlockRegion(long libOffset, long cb, uint dwLockType);
        void Stat(out ComTypes.STATSTG pstatstg, uint grfStatFlag);
        void Clone(out IStream ppstm);
    }

    /// <summary>
    /// The values match the ole32 STGM flags. DIRECT, READ and FAILIFTHERE are 0, so OR-ing them
    /// adds nothing and HasFlag is always true for them.
    /// </summary>
    [Flags]
    internal enum STGM : int
    {
        DIRECT = 0x00000000,
        TRANSACTED = 0x00010000,
        SIMPLE = 0x08000000,
        READ = 0x00000000,
        WRITE = 0x00000001,
        READWRITE = 0x00000002,
        SHARE_DENY_NONE = 0x00000040,
        SHARE_DENY_READ = 0x00000030,
        SHARE_DENY_WRITE = 0x00000020,
        SHARE_EXCLUSIVE = 0x00000010,
        PRIORITY = 0x00040000,
        DELETEONRELEASE = 0x04000000,
        NOSCRATCH = 0x00100000,
        CREATE = 0x00001000,
        CONVERT = 0x00020000,
        FAILIFTHERE = 0x00000000,
        NOSNAPSHOT = 0x00200000,
        DIRECT_SWMR = 0x00400000,
    }
}
}
