using System;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

namespace JalvoRia.ExcelCreator.Xlsx
{
    /// <summary>
    /// The fixed head of the Win32 DEVMODEW structure, as far as SetPaperSize reads it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct DEVMODE
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmDeviceName;
        public short dmSpecVersion;
        public short dmDriverVersion;
        public short dmSize;
        public short dmDriverExtra;
        public int dmFields;
    }

    public partial class XlsxCore : IDisposable
    {
        /// <summary>
        /// The printer's paper number (PaperSize.RawKind) for a paper name, or -1.
        /// </summary>
        private int GetPaperNumber(string paperName, string printerName)
        {
            PrinterSettings printerSettings = new PrinterSettings();
            if (!string.IsNullOrEmpty(printerName))
                printerSettings.PrinterName = printerName;
            foreach (System.Drawing.Printing.PaperSize paperSize in printerSettings.PaperSizes)
            {
                if (string.Compare(paperSize.PaperName, paperName, true) == 0)
                    return paperSize.RawKind;
            }
            return -1;
        }
    }
}
