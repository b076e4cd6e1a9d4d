/*
 * Holds the per-instance state of the Xlsx reader and writer, and the properties that read and
 * change the open workbook and its current sheet. The constructor points xlsxBookInfo at a fresh
 * workBookInfo, and every property works through xlsxBookInfo; the current sheet is
 * xlsxBookInfo.xlsxSheetData, chosen by SheetNo. ColWidth, RowHeight and Str read the address text
 * in cellString and resolve it with CellToPosition. That call yields a rectangle, an optional
 * variable-name position, and the rest of a multi-part address in lastPos, which the setters loop
 * over. Failures are reported through SetError and the ErrorNo property rather than exceptions,
 * and getters return fallback values. A process-wide named mutex is created once in the static
 * constructor.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security;
using System.Threading;
using System.Security.Principal;
using System.Security.AccessControl;
using JalvoRia.Xlsx;

namespace JalvoRia.ExcelCreator.Xlsx
{
    /// <summary>
    /// Excel対応のXlsx入出力モジュールクラス
    /// </summary>
    public partial class XlsxCore : IDisposable
    {
        private const int _MAX_PATH     = 260;
        private const int _MAX_FNAME    = 256;
        private const int _SHEET_MAX    = 3;
        private const int _ERROR_OPEN   = -1;
        private const int _MAX_KEYWORD  = 64;
        private const int _MUTEX_WAIT_MSEC = 5000;  
        private const int _MAX_CELL_POSITION = 256;  
        /// <summary>
        /// Zero-based upper bounds: the Str setter rejects a start cell whose row or column index
        /// is beyond them.
        /// </summary>
        private const int _MAX_ROW      = 1048575;
        private const int _MAX_COLUMN   = 16383;
        private const int _MAX_FORMAT   = 255;
        /// <summary>
        /// The constructor sets up the book only when it is given exactly this value.
        /// </summary>
        private const int _COMPONENT_KEY = 800912677;
        private const int _MAX_PALETTE  = 64;
        private const int _MAX_BUILTINFMT = 58;
        /// <summary>
        /// Capability codes passed as the capability argument of DeviceCapabilities.
        /// </summary>
        private const int DC_PAPERNAMES = 16;
        private const int DC_PAPERS     = 2;

        /// <summary>
        /// Address text that ColWidth, RowHeight and Str resolve through CellToPosition; none of
        /// them change it.
        /// </summary>
        private string cellString;  
        private CellMode cellMode;
        /// <summary>
        /// Static, so one mutex is shared by every instance in the process; it stays null if
        /// creation throws UnauthorizedAccessException or ApplicationException.
        /// </summary>
        private static Mutex mutex;  
        private string temporaryPath;
        private DoubleCellValueMode doubleCellValueMode;
        private int componentKey;
        private int defaultColWidth;
        private int defaultCharWidth;
        private Color[] colorPalettes;

        /// <summary>
        /// Book that every property reads and writes; the constructor aims it at workBookInfo.
        /// </summary>
        private XlsxBookInfo xlsxBookInfo;
        /// <summary>
        /// Book owned by this instance; Dispose closes it, releases it and sets only this reference
        /// to null.
        /// </summary>
        private XlsxBookInfo workBookInfo;
        /// <summary>
        /// Result of the last operation that called SetError, read back through the ErrorNo
        /// property.
        /// </summary>
        private ErrorNo errorNo;
        private StreamMode      streamMode;

        /// <summary>
        /// Makes the body of Dispose(bool) run at most once, however many times Dispose is called.
        /// </summary>
        protected bool disposed = false;

        /// <summary>
        /// Win32 global-memory handle functions from kernel32.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint="GlobalLock")]
        private static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll", EntryPoint="GlobalUnlock")]
        private static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("kernel32.dll", EntryPoint="GlobalFree")]
        private static extern IntPtr GlobalFree(IntPtr hMem);

        /// <summary>
        /// Printer capability query from winspool, called with the DC_ codes above.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint="DeviceCapabilities")]
        private static extern int DeviceCapabilities(
                                string device,
                                string port,
                                int capability,
                                IntPtr outputBuffer,
                                IntPtr deviceMode);

        /// <summary>
        /// The mutex name is "XlsxCore8C" followed by the process id, so instances in one process
        /// share a mutex and other processes get a different one. The access rule grants the World
        /// SID Modify and Synchronize rights. If access control is not supported, an unsecured
        /// mutex with the same name is made instead. If one of the other two exceptions is caught,
        /// mutex is left null.
        /// </summary>
        static XlsxCore()
        {
            bool createNew = false;
            string s = string.Format( "XlsxCore8C{0}", System.Diagnostics.Process.GetCurrentProcess().Id );
            try
            {
                MutexSecurity mutexSecurity = new MutexSecurity();
                MutexAccessRule mutexAccessRule = new MutexAccessRule( new SecurityIdentifier( WellKnownSidType.WorldSid, null ),
                                                                        MutexRights.Modify | MutexRights.Synchronize,
                                                                        AccessControlType.Allow );
                mutexSecurity.AddAccessRule( mutexAccessRule );
                mutex = new Mutex( false, s, out createNew, mutexSecurity );
            }
            catch (NotSupportedException)
            {
                mutex = new Mutex( false, s );
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (ApplicationException)
            {
            }
        }

        /// <summary>
        /// All -1 means no position has been resolved yet.
        /// </summary>
        Rectangle cellRectangle = new Rectangle(-1, -1, -1, -1);
        /// <summary>
        /// Default variable keyword; the Keyword setter replaces it and passes it to XlsxVarName.
        /// </summary>
        string keyword = "**";
        bool clearVarNameFlg = true;
        /// <summary>
        /// Default wait in milliseconds; only the WaitTimeout setter changes it.
        /// </summary>
        uint waitTimeout = 5000;

        /// <summary>
        /// インスタンスを初期化します
        /// </summary>
        public XlsxCore( int setKey )
        {
            // With a wrong key the constructor returns early: componentKey stays 0, and
            // workBookInfo and xlsxBookInfo stay null.
            if (setKey != _COMPONENT_KEY)
            {
                return;
            }
            componentKey = setKey;

            workBookInfo = new XlsxBookInfo();
            // The book info is initialised before it is published through xlsxBookInfo, so every
            // property sees a prepared book.
            InitBookInfo( workBookInfo );
            xlsxBookInfo = workBookInfo;
        }

        /// <summary>
        /// 使用しているリソースをすべて解放します
        /// </summary>
        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        /// <summary>
        /// 使用しているリソースをすべて解放します
        /// </summary>
        /// <param name="disposing">マネージリソースを解放する場合は true</param>
        protected virtual void Dispose( bool disposing )
        {
            // The workbook is closed and released only when called with disposing true; a call
            // with false just marks the instance disposed.
            if (!this.disposed)
            {
                if (disposing && workBookInfo != null)
                {
                    // CloseBook runs only for a book that is open, and always before TermBookInfo
                    // releases the book info.
                    if (workBookInfo.openMode != OpenMode.NotOpen)
                    {
                        CloseBook( false, workBookInfo );
                    }
                    TermBookInfo( workBookInfo );
                    workBookInfo = null;
                }
                disposed = true;
            }
        }
        /// <summary>
        /// Mutex オブジェクトが解放されるまで待つ時間(ミリ秒)のタイムアウト間隔
        /// </summary>
        public uint WaitTimeout
        {
            set
            {
                waitTimeout = value;
            }
        }

        /// <summary>
        /// ストリーム動作ですか
        /// </summary>
        public StreamMode StreamMode
        {
            set
            {
                this.streamMode = value;
            }
        }

        /// <summary>
        /// Excelエラー情報の取得
        /// </summary>
        public ErrorNo ErrorNo
        {
            get
            {
                return errorNo;
            }
        }

        /// <summary>
        /// XLSファイルの書き込み方法を設定します
        /// </summary>
        public DoubleCellValueMode DoubleCellValueMode
        {
            set
            {
                doubleCellValueMode = value;
            }
        }

        /// <summary>
        /// 操作中のブックファイル名を返します
        /// </summary>
        public string OpenFileName
        {
            get
            {
                // There is no IsValid check here: with no current sheet this sets the SheetNo
                // error and returns an empty string.
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError( JalvoRia.ExcelCreator.ErrorNo.SheetNo );
                    return "";
                }

                return xlsxBookInfo.fileName;
            }
        }

        /// <summary>
        /// 操作中のブックが Stream ですか
        /// </summary>
        public bool IsStream
        {
            get
            {
                // A book counts as a stream exactly when its output stream reference is set.
                return (xlsxBookInfo.outStream != null) ? true : false;
            }
        }

        /// <summary>
        /// 変数置き換えのキーワードを設定します
        /// </summary>
        public string Keyword
        {
            set
            {
                // Null or empty input is ignored without setting an error, so the previous keyword
                // stays.
                if (string.IsNullOrEmpty( value ))
                {
                    return;
                }
                // Keywords longer than _MAX_KEYWORD (64) characters set a Param error and are not
                // stored.
                if (value.Length > _MAX_KEYWORD)
                {
                    SetError( JalvoRia.ExcelCreator.ErrorNo.Param );
                    return;
                }
                keyword = value;
                // SetKeyWord is called on the type XlsxVarName, not on an instance, so the new
                // keyword also applies to every other XlsxCore in the process.
                XlsxVarName.SetKeyWord( keyword );
            }
        }

        /// <summary>
        /// 表の挿入方法を設定します
        /// </summary>
        public VarInsertMode VarInsertMode
        {
            set
            {
                // Stored in a static member of XlsxVarName, so it applies process-wide rather than
                // to this book.
                XlsxVarName.insertMode = (int)value;
            }
        }

        /// <summary>
        /// 式計算結果のキャッシュをExcel読み込み時に再計算するか設定します
        /// </summary>
        public bool InitFormulaAnswer
        {
            set
            {
                // These book-level flags need only a valid book, not a current sheet.
                if (!IsValid())
                {
                    return;
                }
                xlsxBookInfo.initFormulaAnswer = value;
            }
        }

        /// <summary>
        ///    XLSXブックが開く際に数式をすべて再計算するか設定します。
        //     missing 属性が尊重されます。
        /// </summary>
        public bool FullCalcOnload
        {
            set
            {
                if (!IsValid())
                {
                    return;
                }
                xlsxBookInfo.fullCalcOnLoad = value;
            }
        }

        /// <summary>
        ///    画像ファイルを非削除モードに設定
        /// </summary>
        public bool ImageFileNonDeleteMode
        {
            set
            {
                if (!IsValid())
                {
                    return;
                }
                xlsxBookInfo.xlsxBookData.SetImageFileNonDeleteMode( value );
            }
        }

        /// <summary>
        /// カレントシートが表示されているか
        /// </summary>
        public bool IsVisibleSheet
        {
            get
            {
                if (!IsValid())
                {
                    return true;
                }
                // The error paths return true, so a failed query reads as a visible sheet; ErrorNo
                // tells the two apart.
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError( ErrorNo.SheetNo );
                    return true;
                }
                string state = xlsxBookInfo.xlsxSheetData.GetSheetState();
                if (state != null)
                {
                    // Both names are compared case-insensitively; a null state or any other state
                    // counts as visible.
                    if (( string.Compare( "hidden", state, true ) == 0 ) || ( string.Compare( "veryHidden", state, true ) == 0 ))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// カレントシートが保護されているか
        /// </summary>
        public bool IsProtectedSheet
        {
            get
            {
                if (!IsValid())
                {
                    // Both failure paths return true, the same value as a protected sheet; check
                    // ErrorNo to tell them apart.
                    return true;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError( ErrorNo.SheetNo );
                    return true;
                }
                return xlsxBookInfo.xlsxSheetData.GetProtectedSheet();
            }
        }

        /// <summary>
        /// テンポラリ パスを設定します
        /// </summary>
        public string TemporaryPath
        {
            set
            {
                // Same rule as Keyword: empty input is ignored, and more than _MAX_PATH (260)
                // characters sets a Param error.
                if (string.IsNullOrEmpty( value ))
                {
                    return;
                }
                if (value.Length > _MAX_PATH)
                {
                    SetError( JalvoRia.ExcelCreator.ErrorNo.Param );
                    return;
                }
                temporaryPath = value;
            }
        }

        /// <summary>
        ///   コピーした表の外部セル参照に対し、シート名の書き換えを行うか設定します
        /// </summary>
        public bool ChangeRefSheetAddress
        {
            get
            {
                if (!IsValid())
                {
                    // The getter returns false when the book is invalid but true when there is no
                    // current sheet; only ErrorNo separates that from a real true.
                    return false;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError( ErrorNo.SheetNo );
                    return true;
                }
                return xlsxBookInfo.xlsxSheetData.GetChangeRefSheetFlg();
            }
            set
            {
                if (!IsValid())
                {
                    return;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError( ErrorNo.SheetNo );
                    return;
                }
                xlsxBookInfo.xlsxSheetData.SetChangeRefSheetFlg( value );
            }
        }

        /// <summary>
        /// コピーした表の、Name参照に対し、シート名の書き換えを行うか設定します
        /// </summary>
        public bool ChangeNameAddressMode
        {
            get
            {
                if (!IsValid())
                {
                    return false;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError( ErrorNo.SheetNo );
                    return true;
                }
                // The flag lives on the book data, not on the sheet, so it covers all sheets even
                // though the getter requires a current sheet.
                return xlsxBookInfo.xlsxBookData.isChangeName;
            }
            set
            {
                // Unlike the getter, the setter does not require a current sheet.
                if (!IsValid())
                {
                    return;
                }
                xlsxBookInfo.xlsxBookData.isChangeName = value;
            }
        }

        public int SheetNo
        {
            set
            {
                if (!IsValid())
                {
                    return;
                }
                // Negative indexes are rejected before SelectSheet is asked; an index SelectSheet
                // cannot resolve gives a SheetNo error and keeps the previous sheet.
                if (value < 0)
                {
                    SetError( JalvoRia.ExcelCreator.ErrorNo.Param );
                    return;
                }
                XlsxSheetData sheetData = xlsxBookInfo.xlsxBookData.SelectSheet( value );
                if (sheetData == null)
                {
                    SetError( JalvoRia.ExcelCreator.ErrorNo.SheetNo );
                    return;
                }
                // Index and sheet object are updated together so they always name the same sheet;
                // the error is then reset to NoError.
                xlsxBookInfo.sheetNo = value;
                xlsxBookInfo.xlsxSheetData = sheetData;
                SetError( JalvoRia.ExcelCreator.ErrorNo.NoError );
                return;
            }
        }

        /// <summary>
        /// シート名の操作
        /// </summary>
        public string SheetName
        {
            get
            {
                if (!IsValid())
                {
                    return "";
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError( JalvoRia.ExcelCreator.ErrorNo.SheetNo );
                    return "";
                }

                return xlsxBookInfo.xlsxSheetData.GetSheetName();
            }
            set
            {
                if (!IsValid())
                {
                    return;
                }
                if (string.IsNullOrEmpty( value ))
                {
                    return;
                }
                // More than 31 characters sets a Param error; null or empty names are ignored
                // without error.
                if (value.Length > 31)
                {
                    SetError( JalvoRia.ExcelCreator.ErrorNo.Param );
                    return;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError( JalvoRia.ExcelCreator.ErrorNo.SheetNo );
                    return;
                }

                xlsxBookInfo.xlsxSheetData.SetSheetName( value );
            }

        }
        public int SheetCount
        {
            get
            {
                if (!IsValid())
                {
                    // -1 is returned when the book is invalid, since a real sheet count is never
                    // negative.
                    return -1;
                }
                return xlsxBookInfo.xlsxBookData.GetSheetCount();
            }
        }

        public int ActiveSheet
        {
            set
            {
                if (!IsValid())
                {
                    return;
                }
                // An index SelectSheet cannot resolve is ignored without setting an error.
                XlsxSheetData SheetData = xlsxBookInfo.xlsxBookData.SelectSheet( value );
                if (SheetData == null)
                {
                    return;
                }
                // If the target sheet is not tab-selected and is not the active sheet yet, the
                // selected flag is cleared on every sheet before activation. If the target is
                // already tab-selected, the other sheets keep their selection.
                if (!SheetData.GetTabSelected())
                {
                    int numActiveSheet = xlsxBookInfo.xlsxBookData.GetActiveSheet();
                    if (numActiveSheet != value)
                    {
                        int numSheetCount = xlsxBookInfo.xlsxBookData.GetSheetCount();
                        for (int i = 0; i < numSheetCount; i++)
                        {
                            SheetData = xlsxBookInfo.xlsxBookData.SelectSheet(i);
                            if (SheetData != null)
                            {
                                if (SheetData.GetTabSelected())
                                {
                                    SheetData.SetTabSelected(false);
                                }
                            }
                        }
                    }
                }
                xlsxBookInfo.xlsxBookData.SetActiveSheet( value );
            }
            get
            {
                if (!IsValid())
                {
                    return -1;
                }
                return xlsxBookInfo.xlsxBookData.GetActiveSheet();
            }
        }

        public bool TabSelected
        {
            set
            {
                if (!IsValid())
                {
                    return;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError( JalvoRia.ExcelCreator.ErrorNo.SheetNo );
                    return;
                }
                // A false result from the sheet is reported as a Param error; success leaves the
                // previous error as it is.
                bool result = xlsxBookInfo.xlsxSheetData.SetTabSelected( value );
                if (!result)
                {
                    SetError( JalvoRia.ExcelCreator.ErrorNo.Param );
                }
            }
        }

        public string DefaultFontName
        {
            set
            {
                if (!IsValid())
                {
                    return;
                }
                if (string.IsNullOrEmpty( value ))
                {
                    return;
                }
                // Names longer than 32 characters set a Param error; empty names are ignored.
                if (value.Length > 32)
                {
                    SetError( JalvoRia.ExcelCreator.ErrorNo.Param );
                    return;
                }
                // Size 0.0 goes with the new name here, while DefaultFontPoint passes a null name
                // with its size. The cached widths are zeroed after the call, and unlike
                // DefaultFontPoint this setter does not call SetDefaultWidth.
                xlsxBookInfo.xlsxBookData.SetDefaultFont( value, 0.0 );
                xlsxBookInfo.defaultFontName = value;
                xlsxBookInfo.defaultColWidth = 0;
                xlsxBookInfo.defaultCharWidth = 0;
            }
        }

        public double DefaultFontPoint
        {
            set
            {
                if (!IsValid())
                {
                    return;
                }
                // Sizes from 1 to 409 points are accepted.
                if ((value < 1) || (value > 409))
                {
                    SetError( JalvoRia.ExcelCreator.ErrorNo.Param );
                    return;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError( JalvoRia.ExcelCreator.ErrorNo.SheetNo );
                    return;
                }
                xlsxBookInfo.xlsxBookData.SetDefaultFont( null, value );
                xlsxBookInfo.defaultFontPoint = value;
                xlsxBookInfo.defaultColWidth = 0;
                xlsxBookInfo.defaultCharWidth = 0;
                // SetDefaultWidth is called right after the cached widths are zeroed.
                SetDefaultWidth();

                double height = 0;
                // From 11 points up, the size becomes 96-dpi pixels (rounded), is scaled by 1.2
                // and truncated, then turned back to points at 0.75. For 11: 14.67+0.5 gives 15,
                // then 18, then 13.5. For 12: 16.5 gives 16, then 19.2 truncates to 19, then
                // 14.25. Below 11 the value is (int)(size+6)*0.75, so 10 gives 12.0.
                if (xlsxBookInfo.defaultFontPoint >= 11)
                {
                    height = (int)(xlsxBookInfo.defaultFontPoint * 96.0 / 72.0 + 0.5);
                    height = ((int)(height*1.2))*0.75;
                }
                else
                {
                    height = ((int)(xlsxBookInfo.defaultFontPoint+6))*0.75;
                }
                // Index -1 sets the sheet's default row height. This needs a current sheet,
                // which is checked above.
                xlsxBookInfo.xlsxSheetData.SetRowHeight( -1, height );
            }
        }

        public bool ModeGrid
        {
            set
            {
                if (!IsValid())
                {
                    return;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError( JalvoRia.ExcelCreator.ErrorNo.SheetNo );
                    return;
                }
                // This setter and Zoom reset the error to NoError on success. A false result from
                // the sheet, which does its own range check, becomes a Param error.
                ErrorNo err = ErrorNo.NoError;
                if (!xlsxBookInfo.xlsxSheetData.SetShowGridLines( value ))
                {
                    err = JalvoRia.ExcelCreator.ErrorNo.Param;
                }
                SetError( err );
            }
        }

        public int Zoom
        {
            set
            {
                if (!IsValid())
                {
                    return;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError( JalvoRia.ExcelCreator.ErrorNo.SheetNo );
                    return;
                }
                ErrorNo err = ErrorNo.NoError;
                if (!xlsxBookInfo.xlsxSheetData.SetZoom( value ))
                {
                    err = JalvoRia.ExcelCreator.ErrorNo.Param;
                }
                SetError( err );
            }
        }

        public HeaderFooterMode HeaderFooterMode
        {
            set
            {
                // There is no IsValid check here, only the current-sheet check.
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError( JalvoRia.ExcelCreator.ErrorNo.SheetNo );
                    return;
                }
                xlsxBookInfo.xlsxSheetData.SetHeaderFooterMode( (int)value );
            }
        }

        public bool IsDspZeros
        {
            get
            {
                if (!IsValid())
                {
                    // The error paths return true, the same value as a sheet that shows zeros.
                    return true;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError( ErrorNo.SheetNo );
                    return true;
                }

                return xlsxBookInfo.xlsxSheetData.GetShowZeros();
            }
        }

        public double ColWidth
        {
            get
            {
                if (!IsValid())
                {
                    return 0.0;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError( ErrorNo.SheetNo );
                    return 0.0;
                }
                // The getter resolves only the first part of cellString; lastPos is not followed,
                // and the column read is rect.X of that part.
                string cellPos = cellString;
                string lastPos = null;
                string varPos = "";
                bool result = false;
                Rectangle rect = CellToPosition( xlsxBookInfo.xlsxBookData, cellPos, ref lastPos, ref varPos );
                // A variable-name address cannot be used in File stream mode (Action error).
                // Otherwise the variable's offset sx, sy is added, but only when its definition is
                // not a text box: txtBoxId 0 and no txBody.
                if (!string.IsNullOrEmpty( varPos ))
                {
                    if (streamMode == StreamMode.File)
                    {
                        SetError( ErrorNo.Action );
                        return 0.0;
                    }
                    int varIndex = -1;
                    int varCount = -1;
                    result = xlsxBookInfo.xlsxSheetData.GetVarIndexPosition( varPos, ref varIndex, ref varCount );
                    if (result)
                    {
                        XlsxVarNameDef varDef = xlsxBookInfo.xlsxSheetData.GetVarNameDef( varIndex );
                        if (( varDef.txtBoxId == 0 ) && ( varDef.txBody == null ))
                        {
                            rect.X = rect.X + varDef.sx;
                            rect.Y = rect.Y + varDef.sy;
                        }
                    }
                    // A lookup that fails or finds no positions is a VarPoint error.
                    if (!result || ( varCount == 0 ))
                    {
                        SetError( ErrorNo.VarPoint );
                        return 0.0;
                    }
                }
                // A Locate error is raised only when both coordinates are -1.
                if (( rect.X == -1 ) && ( rect.Y == -1 ))
                {
                    SetError( ErrorNo.Locate );
                    return 0.0;
                }
                double width = -1.0;
                xlsxBookInfo.xlsxSheetData.GetColWidth( rect.X, ref width );
                // A width of 0 is returned as it is, with no rounding.
                if (width == 0.0)
                {
                    return width;
                }
                // A negative result means the column has no width of its own, so the sheet default
                // (index -1) is tried before the book default.
                if (width < 0.0)
                {
                    xlsxBookInfo.xlsxSheetData.GetColWidth( -1, ref width );
                    if (width < 0.0)
                    {
                        // When neither the column nor the sheet default has a width, this falls
                        // back to the book default. It is divided by 256, so the integer default
                        // is treated as 1/256 character units.
                        width = GetDefaultColWidth() / 256.0;
                    }
                }
                // This is the inverse of the setter's padding. Widths of 1.625 and up lose 0.625
                // (8.625 gives 8.0). Smaller positive widths are divided by 1.625 (0.8125 gives
                // 0.5, and 1.0 gives about 0.615).
                double val2 = width;
                if (width >= 1.625)
                {
                    val2 = width - 0.625;
                }
                else if (width > 0.0)
                {
                    val2 = width / 1.625;
                }
                // The result is rounded to two decimals, half away from zero. For 1.0: 61.54+0.5
                // truncates to 62, which gives 0.62.
                double num4 = val2 * 100.0;
                double num5 = (width < 0.0) ? -0.5 : 0.5;
                long num6 = (long)( num4 + num5 );
                width = num6 / 100.0;
                return width;
            }
            set
            {
                if (!IsValid())
                {
                    return;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError( ErrorNo.SheetNo );
                    return;
                }
                string cellPos = cellString;
                string lastPos = null;
                string varPos = "";
                ErrorNo err = ErrorNo.NoError;
                bool result = false;

                // Each pass handles one part of the address; CellToPosition puts any unread
                // remainder in lastPos. The loop repeats until nothing is left or an error occurs.
                do
                {
                    if (!string.IsNullOrEmpty( lastPos ))
                    {
                        cellPos = lastPos;
                    }
                    Rectangle rect = CellToPosition( xlsxBookInfo.xlsxBookData, cellPos, ref lastPos, ref varPos );
                    if (!string.IsNullOrEmpty( varPos ))
                    {
                        if (streamMode == StreamMode.File)
                        {
                            SetError( ErrorNo.Action );
                            return;
                        }
                        int varIndex = -1;
                        int varCount = -1;
                        result = xlsxBookInfo.xlsxSheetData.GetVarIndexPosition( varPos, ref varIndex, ref varCount );
                        if (result)
                        {
                            XlsxVarNameDef varDef = xlsxBookInfo.xlsxSheetData.GetVarNameDef( varIndex );
                            if (( varDef.txtBoxId == 0 ) && ( varDef.txBody == null ))
                            {
                                rect.X = rect.X + varDef.sx;
                                rect.Y = rect.Y + varDef.sy;
                            }
                        }
                        if (!result || ( varCount == 0 ))
                        {
                            SetError( ErrorNo.VarPoint );
                            return;
                        }
                        // varPos is cleared before the next pass, so the variable check sees only
                        // what CellToPosition sets for that part.
                        varPos = "";
                    }

                    if (( rect.X == -1 ) && ( rect.Y == -1 ))
                    {
                        SetError( ErrorNo.Locate );
                        return;
                    }

                    // Width holds the last column of a range; -1 means a single column, so the
                    // loop runs once.
                    if (rect.Width == -1)
                    {
                        rect.Width = rect.X;
                    }
                    // Widths from 1 up get 0.625 added (8 gives 8.625). Between 0 and 1 they are
                    // multiplied by 1.625 (0.5 gives 0.8125). Zero or negative values are stored
                    // unchanged.
                    double colWidth = value;
                    if (value >= 1.0)
                    {
                        colWidth = value + 0.625;
                    }
                    else if (value > 0.0)
                    {
                        colWidth = value + 0.625 * value;
                    }

                    // Every column from rect.X to rect.Width gets the same width; the first
                    // failure sets a Write error and ends both loops.
                    for (int i = rect.X; i <= rect.Width; i++)
                    {
                        result = xlsxBookInfo.xlsxSheetData.SetColWidth( i, colWidth );
                        if (!result)
                        {
                            err = ErrorNo.Write;
                            break;
                        }
                    }
                } while (!string.IsNullOrEmpty( lastPos ) && ( err == ErrorNo.NoError ));
                // Success resets the error to NoError.
                SetError( err );
            }
        }

        public double RowHeight
        {
            get
            {
                if (!IsValid())
                {
                    return 0.0;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError( ErrorNo.SheetNo );
                    return 0.0;
                }
                // Like the ColWidth getter, only the first address part is read, and the row used
                // is rect.Y.
                string cellPos = cellString;
                string lastPos = null;
                string varPos = "";
                bool result = false;
                Rectangle rect = CellToPosition( xlsxBookInfo.xlsxBookData, cellPos, ref lastPos, ref varPos );
                if (!string.IsNullOrEmpty( varPos ))
                {
                    if (streamMode == StreamMode.File)
                    {
                        SetError( ErrorNo.Action );
                        return 0.0;
                    }
                    int varIndex = -1;
                    int varCount = -1;
                    result = xlsxBookInfo.xlsxSheetData.GetVarIndexPosition( varPos, ref varIndex, ref varCount );
                    if (result)
                    {
                        XlsxVarNameDef varDef = xlsxBookInfo.xlsxSheetData.GetVarNameDef( varIndex );
                        if (( varDef.txtBoxId == 0 ) && ( varDef.txBody == null ))
                        {
                            rect.X = rect.X + varDef.sx;
                            rect.Y = rect.Y + varDef.sy;
                        }
                    }
                    if (!result || ( varCount == 0 ))
                    {
                        SetError( ErrorNo.VarPoint );
                        return 0.0;
                    }
                }
                if (( rect.X == -1 ) && ( rect.Y == -1 ))
                {
                    SetError( ErrorNo.Locate );
                    return 0.0;
                }

                double height = 0.0;
                xlsxBookInfo.xlsxSheetData.GetRowHeight( rect.Y, ref height );
                // -1 means the row has no height of its own, so the sheet default at index -1 is
                // returned.
                if (height == -1.0)
                {
                    xlsxBookInfo.xlsxSheetData.GetRowHeight( -1, ref height );
                }
                return height;

            }
            set
            {
                if (!IsValid())
                {
                    return;
                }
                // Negative heights are rejected with a Param error. There is no upper bound here;
                // SetRowHeight's own result decides whether a Write error is raised.
                if (value < 0)
                {
                    SetError( ErrorNo.Param );
                    return;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError( ErrorNo.SheetNo );
                    return;
                }

                string cellPos = cellString;
                string lastPos = null;
                string varPos = "";
                ErrorNo err = ErrorNo.NoError;
                bool result = false;

                do
                {
                    if (!string.IsNullOrEmpty( lastPos ))
                    {
                        cellPos = lastPos;
                    }

                    Rectangle rect = CellToPosition( xlsxBookInfo.xlsxBookData, cellPos, ref lastPos, ref varPos );
                    if (!string.IsNullOrEmpty( varPos ))
                    {
                        if (streamMode == StreamMode.File)
                        {
                            SetError( ErrorNo.Action );
                            return;
                        }
                        int varIndex = -1;
                        int varCount = -1;
                        result = xlsxBookInfo.xlsxSheetData.GetVarIndexPosition( varPos, ref varIndex, ref varCount );
                        if (result)
                        {
                            XlsxVarNameDef varDef = xlsxBookInfo.xlsxSheetData.GetVarNameDef( varIndex );
                            if (( varDef.txtBoxId == 0 ) && ( varDef.txBody == null ))
                            {
                                rect.X = rect.X + varDef.sx;
                                rect.Y = rect.Y + varDef.sy;
                            }
                        }
                        if (!result || ( varCount == 0 ))
                        {
                            SetError( ErrorNo.VarPoint );
                            return;
                        }
                        varPos = "";
                    }

                    if (( rect.X == -1 ) && ( rect.Y == -1 ))
                    {
                        SetError( ErrorNo.Locate );
                        return;
                    }

                    // Height holds the last row of a range; -1 means a single row.
                    if (rect.Height == -1)
                    {
                        rect.Height = rect.Y;
                    }

                    // The same height is written to every row from rect.Y to rect.Height, and the
                    // first failure sets a Write error.
                    for (int i = rect.Y; i <= rect.Height; i++)
                    {
                        result = xlsxBookInfo.xlsxSheetData.SetRowHeight( i, value );
                        if (!result)
                        {
                            err = ErrorNo.Write;
                            break;
                        }
                    }

                } while (!string.IsNullOrEmpty( lastPos ) && ( err == ErrorNo.NoError ));
                SetError( err );
            }
        }

        public String Str
        {
            get
            {
                if (!IsValid())
                {
                    return "";
                }
                String str = "";

                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError( ErrorNo.SheetNo );
                    return str;
                }

                // The getter ignores variable names and later address parts, and reads only the
                // top-left cell of the first part.
                String cellPos = cellString;
                String lastPos = null;
                String varPos = null;
                Rectangle rect = CellToPosition( xlsxBookInfo.xlsxBookData, cellPos, ref lastPos, ref varPos );
                CT_c cell = xlsxBookInfo.xlsxSheetData.worksheet.sheetData.SelectCell( rect.X, rect.Y );
                // A cell that does not exist returns an empty string without setting an error.
                if (cell == null)
                {
                    return str;
                }

                XlsxCellValue cellValue = new XlsxCellValue();
                cell.GetCellValue( ref cellValue );
                try
                {
                    switch (cellValue.valueType)
                    {
                        // The TRUE and FALSE literals are stored under the error type, with lVal
                        // telling them apart from the error codes; an unknown code gives an empty
                        // string.
                        case XlsxCellValueType.XT_ERROR :
                            {
                                switch (cellValue.lVal)
                                {
                                    case XlsxErrorType.ERR_TRUE:
                                        str = "TRUE";
                                        break;
                                    case XlsxErrorType.ERR_FALSE:
                                        str = "FALSE";
                                        break;
                                    case XlsxErrorType.ERR_NULL:
                                        str = "#NULL!";
                                        break;
                                    case XlsxErrorType.ERR_DIV0:
                                        str = "#DIV/0!";
                                        break;
                                    case XlsxErrorType.ERR_VALUE:
                                        str = "#VALUE!";
                                        break;
                                    case XlsxErrorType.ERR_REF:
                                        str = "#REF!";
                                        break;
                                    case XlsxErrorType.ERR_NAME:
                                        str = "#NAME?";
                                        break;
                                    case XlsxErrorType.ERR_NUM:
                                        str = "#NUM!";
                                        break;
                                    case XlsxErrorType.ERR_NA:
                                        str = "#N/A";
                                        break;
                                    default:
                                        str = "";
                                        break;
                                }
                                break;
                            }
                        // The bool, ANSI and UTF-8 types fall through with an empty string.
                        case XlsxCellValueType.XT_BOOL :
                            break;
                        case XlsxCellValueType.XT_INT :
                            {
                                str = Convert.ToString( cellValue.lVal );
                                break;
                            }
                        case XlsxCellValueType.XT_LONGLONG:
                            {
                                str = Convert.ToString( cellValue.i64Val );
                                break;
                            }
                        case XlsxCellValueType.XT_DBL :
                            {
                                // Convert.ToString formats the double with the current culture.
                                str = Convert.ToString( cellValue.dblVal );
                                break;
                            }
                        case XlsxCellValueType.XT_STR :
                        case XlsxCellValueType.XT_TEXT :
                            {
                                str = cellValue.s;
                                break;
                            }
                        case XlsxCellValueType.XT_ANSI_STR :
                            break;
                        case XlsxCellValueType.XT_UNI :
                            {
                                str = cellValue.strVal;
                                break;
                            }
                        case XlsxCellValueType.XT_UTF8 :
                            break;
                    }
                    return str;
                }
                catch
                {
                    SetError( ErrorNo.DataKind );
                }

                return str;
            }
            set
            {
                if (!IsValid())
                {
                    return;
                }
                // A null value is ignored, but an empty string is written.
                if (value == null)
                {
                    return;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError( ErrorNo.SheetNo );
                    return;
                }

                // A single leading apostrophe is removed before writing, so "'123" is stored as
                // the text "123" and "''x" as "'x".
                String addStr = ( value.Length >= 1 && value[0] == '\'' ) ? value.Substring(1) : value;
                string cellPos = cellString;
                string lastPos = null;
                string varPos = "";
                ErrorNo err = ErrorNo.NoError;
                bool result = false;
                do
                {
                    if (!string.IsNullOrEmpty( lastPos ))
                    {
                        cellPos = lastPos;
                    }
                    Rectangle rect = CellToPosition( xlsxBookInfo.xlsxBookData, cellPos, ref lastPos, ref varPos );
                    if (!string.IsNullOrEmpty( varPos ))
                    {
                        if (streamMode == StreamMode.File)
                        {
                            SetError( ErrorNo.Action );
                            return;
                        }
                        int varIndex = -1;
                        int varCount = -1;
                        result = xlsxBookInfo.xlsxSheetData.GetVarIndexPosition( varPos, ref varIndex, ref varCount );
                        if (result)
                        {
                            // The text is written to each of the varCount positions that start at
                            // varIndex, each offset from the resolved rectangle.
                            for (int j = 0; j < varCount; j++)
                            {
                                XlsxVarNameDef varDef = xlsxBookInfo.xlsxSheetData.GetVarNameDef( varIndex + j );
                                // A text-box definition gets the text through its txBody; any
                                // other definition is written as a cell value.
                                if (( varDef.txtBoxId != 0 ) && ( varDef.txBody != null ))
                                {
                                    result = varDef.txBody.ChangeString( addStr );
                                }
                                else
                                {
                                    // For multi-line text, the cell's current alignment is copied
                                    // from its xf record and wrapText is set, so earlier alignment
                                    // settings survive. The xf index is cell.internals, or 0 when
                                    // the cell does not exist or internals is -1.
                                    if (addStr.Contains("\n"))
                                    {
                                        AlignmentKey alignmentKey = new AlignmentKey();
                                        int xfIndex = 0;
                                        CT_c cell = xlsxBookInfo.xlsxSheetData.worksheet.sheetData.SelectCell( varDef.sx + rect.X,
                                                                                                                varDef.sy + rect.Y );
                                        if ((cell != null) && ( cell.internals != -1 ))
                                        {
                                            xfIndex = cell.internals;
                                        }
                                        CT_xf xf = xlsxBookInfo.xlsxBookData.GetXf( xfIndex );
                                        if (xf != null)
                                        {
                                            if (xf.xfKey.alignmentKey != null)
                                            {
                                                xf.xfKey.alignmentKey.CopyTo( ref alignmentKey );
                                            }
                                        }
                                        alignmentKey.wrapText = 1;
                                        xlsxBookInfo.xlsxSheetData.SetAlignment( varDef.sx + rect.X, varDef.sy + rect.Y, varDef.sx + rect.X, varDef.sy + rect.Y, alignmentKey );
                                    }
                                    // Value type 0 is used for every string written by this
                                    // setter.
                                    result = xlsxBookInfo.xlsxSheetData.WriteValue( varDef.sx + rect.X, varDef.sy + rect.Y, 0, addStr );
                                }
                                if (!result)
                                {
                                    break;
                                }
                            }
                        }
                        // Any failure in the variable path is reported as VarPoint, and the write
                        // stops at the first failing position.
                        if (!result)
                        {
                            err = ErrorNo.VarPoint;
                        }
                        varPos = "";
                    }
                    else
                    {
                        // Only the start cell is checked against -1 and against _MAX_COLUMN and
                        // _MAX_ROW; the end of a range is not checked here.
                        if (( rect.X == -1 ) || ( rect.Y == -1 ) || ( rect.X > _MAX_COLUMN ) || ( rect.Y > _MAX_ROW ))
                        {
                            SetError( ErrorNo.Locate );
                            return;
                        }

                        // A Width or Height of -1 collapses that side of the range to one cell.
                        // Rows are the outer loop and columns the inner, so X 0..1 by Y 0..1
                        // writes (0,0), (1,0), (0,1), (1,1).
                        for (int y = rect.Y; y <= ((rect.Height != -1) ? rect.Height : rect.Y); y++)
                        {
                            for (int x = rect.X; x <= ((rect.Width != -1) ? rect.Width : rect.X); x++)
                            {
                                if (addStr.Contains("\n"))
                                {
                                    AlignmentKey alignmentKey = new AlignmentKey();
                                    int xfIndex = 0;
                                    CT_c cell = xlsxBookInfo.xlsxSheetData.worksheet.sheetData.SelectCell( x, y );
                                    if ((cell != null) && ( cell.internals != -1 ))
                                    {
                                        xfIndex = cell.internals;
                                    }
                                    CT_xf xf = xlsxBookInfo.xlsxBookData.GetXf( xfIndex );
                                    if (xf != null)
                                    {
                                        if (xf.xfKey.alignmentKey != null)
                                        {
                                            xf.xfKey.alignmentKey.CopyTo( ref alignmentKey );
                                        }
                                    }
                                    alignmentKey.wrapText = 1;
                                    xlsxBookInfo.xlsxSheetData.SetAlignment( x, y, x, y, alignmentKey );
                                }
                                if (!xlsxBookInfo.xlsxSheetData.WriteValue( x, y, 0, addStr ))
                                {
                                    err = ErrorNo.Write;
                                    break;
                                }
                            }
                            // The inner loop's break is passed on here so the row loop also stops
                            // at the first write failure.
                            if (err != ErrorNo.NoError)
                            {
                                break;
                            }
                        }
                    }
                } while (!string.IsNullOrEmpty( lastPos ) && ( err == ErrorNo.NoError ));
                // Ends with NoError when every part was written, replacing any earlier error.
                SetError( err );
            }
        }

    }

} // JalvoRia.ExcelCreator.Xlsx
