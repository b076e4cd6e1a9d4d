/*
 * Wraps a Win32 GDI device context and an enhanced metafile handle so each is released through
 * IDisposable. Each wrapper owns one handle, exposes it read-only, and deletes it at most once; a
 * zero handle means there is nothing to delete.
 */
using System;
using System.Runtime.InteropServices;
namespace JalvoRia.ExcelCreator.Xlsx
{
    public class Hdc : IDisposable
    {
        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateDC(String driver, String device, String output, IntPtr initData);
        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateCompatibleDC(IntPtr hdc);
        [DllImport("gdi32.dll")]
        private static extern Boolean DeleteDC(IntPtr hdc);
        // Flag: Has the object been disposed?
        protected bool disposed = false;
        private IntPtr hdc;
    
        public Hdc()
        {
            hdc = (IntPtr)0;
        }
        /// <summary>
        /// Tries three sources in turn, each only if the step before left the handle zero: the
        /// screen when no printer name is given, then the named device, then a memory context
        /// compatible with the screen. With an empty name and a working display, only the first
        /// call runs.
        /// </summary>
        public Hdc(String printerName)
        {
            if (printerName == null || printerName.Length == 0)
            {
                hdc = CreateDC("DISPLAY", null, null, (IntPtr)0);
            }
            if (hdc == (IntPtr)0)
            {
                hdc = CreateDC(null, printerName, null, (IntPtr)0);
            }
            if (hdc == (IntPtr)0)
            {
                hdc = CreateCompatibleDC((IntPtr)0);
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// When disposing is false nothing is deleted and only the flag is set, so the handle is
        /// freed only through Dispose() or Release().
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.Release();
                }
                disposed = true;
            }
        }


        public IntPtr HDC
        {
            get { return this.hdc; }
        }
        public void Release()
        {
            // Resetting to zero after deletion means repeated calls, or a Dispose after a direct
            // Release, do nothing further.
            if (this.hdc != ((IntPtr)0)) DeleteDC(hdc);
            this.hdc = ((IntPtr)0);
        }
    }
    public class Henhmetafile : IDisposable
    {
        [DllImport("gdi32.dll")]
        private static extern Boolean DeleteEnhMetaFile(IntPtr hEnhMetaFile);
        // Flag: Has the object been disposed?
        protected bool disposed = false;
        private IntPtr metafile;
        public Henhmetafile()
        {
            metafile = (IntPtr)0;
        }
        /// <summary>
        /// Takes ownership of the given handle, so disposing this object deletes it.
        /// </summary>
        public Henhmetafile(IntPtr hEnhMetafile)
        {
            metafile = hEnhMetafile;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(Boolean disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.Release();
                }
                disposed = true;
            }
        }


        public IntPtr HENHMETAFILE
        {
            get { return this.metafile; }
        }
        private void Release()
        {
            if (metafile != ((IntPtr)0)) DeleteEnhMetaFile(metafile);
            metafile = (IntPtr)0;
        }

    }
}
