/*
 * Turns a spreadsheet, given as a file name, a stream or an XlsxCore, into a PDF or into images.
 * Settings are kept in fields and copied onto the Document each time SavePDF or SaveImage runs.
 * The first save asks the Document to read every sheet and has the View lay each one out. Later
 * saves reuse that sheet count and layout, so the source is read once per instance. Any work file
 * is deleted after a save that gets past the sheet check, when ExcelFileName is replaced, and on
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Drawing;
using System.ComponentModel;

namespace JalvoRia.ExcelCreator.Xlsx
{
    #region PdfCreator
    public partial class PdfCreator : IDisposable
    {
        /// <summary>
        /// Defaults for the title, application and producer metadata; the author defaults to
        /// companyName. Setting the matching property to null replaces them.
        /// </summary>
        private const string productName = "ExcelCreator 2016";
        private const string companyName = "JalvoRia Corp.";

        /// <summary>
        /// Makes Dispose idempotent, so a second call skips disposing the document and deleting the
        /// work file.
        /// </summary>
        protected bool disposed = false;

        private View view;

        /// <summary>
        /// These two fields cache the first SetViewData result for the instance. Once isSetViewData
        /// is true, sheetCount is never recomputed, even when the first read found 0 sheets.
        /// </summary>
        private bool isSetViewData = false;
        private int sheetCount = 0;

        // PDFプロパティ-----------------------------------
        private string pdfTitle = productName;
        private string pdfAuthor = companyName;
        private string pdfSubject = null;

        private string pdfApplication = productName;
        private string pdfProducer = productName;

        /// <summary>
        /// Passed to view.SetDpi as both the horizontal and vertical value, so 960 gives 960 by
        /// 960.
        /// </summary>
        private int pdfQuality = 960;

        private ImageType pdfImageType;

        private string[] pdfEmbedFonts = null;

        private int pdfPatternQuality;

        private bool isReplaceYenSign = true;

        private string pdfOwnerPassword = null;
        private string pdfUserPassword = null;
        private PdfEncryptionType pdfEncryptionType = PdfEncryptionType.Acrobat6_RC4_128;

        private PdfPermit pdfPermit;

        private bool pdfIsRegacyFontStyle = false;

        private string[][] pdfEudcFiles = null;

        private bool applyPrintArea = false;

        private bool applyFormula = false;
        private Point limitCellPosition = new Point(-1, -1);

        private Document document = null;
        private string excelFileName;

        private bool doubleMode = false;

        /// <summary>
        /// DeleteWorkFile only deletes this path when it is non-empty, then nulls it.
        /// </summary>
        private string workFileName = null;

        private List<CanvasImage> canvasImages = null;

        private XlsxCore xlsxCore = null;

        //ExcelファイルからPDF化する際の呼び出し（引数はExcelファイルのフルパス）
        public PdfCreator(string sourceName)
        {
            // The file type comes from the name's extension through SetFileType. The overload
            // taking an ExcelFileType skips that check.
            excelFileName = sourceName;
            //ここでドキュメントを作成します。
            this.document = new Document("PdfCreator", StreamMode.File);
            this.view = new View();
            this.SetFileType();
        }

        public PdfCreator(String sourceName, StreamMode streamMode)
        {
            excelFileName = sourceName;
            //ここでドキュメントを作成します。
            this.document = new Document("PdfCreator", streamMode);
            this.view = new View();
            this.SetFileType();
        }

        /// <summary>
        /// The caller's excelFileType is used as given, even when the extension of sourceName
        /// disagrees with it.
        /// </summary>
        public PdfCreator(String sourceName, StreamMode streamMode, ExcelFileType excelFileType)
        {
            excelFileName = sourceName;
            //ここでドキュメントを作成します。
            this.document = new Document("PdfCreator", streamMode);
            this.document.ExcelFileType = excelFileType;
            this.view = new View();
        }

        /// <summary>
        /// A stream has no name to check, so the caller supplies the type. Without an explicit
        /// StreamMode, the Document is created in StreamMode.File.
        /// </summary>
        public PdfCreator(Stream sourceStream, ExcelFileType excelFileType)
        {
            this.document = new Document("PdfCreator", StreamMode.File);//ここでドキュメントを作成します。
            document.ExcelFileType = excelFileType;
            this.CreateWorkFile(sourceStream);
            this.view = new View();
        }
        public PdfCreator(Stream sourceStream, ExcelFileType excelFileType, StreamMode streamMode)
        {
            this.document = new Document("PdfCreator", streamMode);//ここでドキュメントを作成します。
            document.ExcelFileType = excelFileType;
            this.CreateWorkFile(sourceStream);
            this.view = new View();
        }
        /// <summary>
        /// The type is fixed to xlsx, and no source name is set here.
        /// </summary>
        public PdfCreator(XlsxCore xlsxCore)
        {
            this.xlsxCore = xlsxCore;

            this.document = new Document("PdfCreator", StreamMode.File);//ここでドキュメントを作成します。
            this.document.ExcelFileType = ExcelFileType.xlsx;
            this.view = new View();
        }
        public PdfCreator(XlsxCore xlsxCore, StreamMode streamMode)
        {
            this.xlsxCore = xlsxCore;

            this.document = new Document("PdfCreator", streamMode);//ここでドキュメントを作成します。
            this.document.ExcelFileType = ExcelFileType.xlsx;
            this.view = new View();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path releases the document and deletes the work file. A call from a
        /// finalizer path just marks the instance disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (document != null)
                        document.Dispose();//ドキュメントの破棄

                    this.DeleteWorkFile();
                }
            }
            disposed = true;
        }

        public View View
        {
            get
            {
                return view;
            }
        }

        public string ExcelFileName
        {
            set
            {
                // The old work file is removed before the name changes, so it is not left on disk.
                // The type is then re-derived from the new extension.
                this.DeleteWorkFile();
                excelFileName = value;
                this.SetFileType();
            }
        }

        public bool DoubleMode
        {
            get
            {
                return doubleMode;
            }
            set
            {
                doubleMode = value;
            }
        }

        public string PdfTitle
        {
            get
            {
                return pdfTitle;
            }
            set
            {
                pdfTitle = value;
            }
        }

        public string PdfAuthor
        {
            get
            {
                return pdfAuthor;
            }
            set
            {
                pdfAuthor = value;
            }
        }

        public string PdfSubject
        {
            get
            {
                return pdfSubject;
            }
            set
            {
                pdfSubject = value;
            }
        }

        public string PdfApplication
        {
            get
            {
                return pdfApplication;
            }
            set
            {
                pdfApplication = value;
            }
        }
        public string PdfProducer
        {
            get
            {
                return pdfProducer;
            }
            set
            {
                pdfProducer = value;
            }
        }

        public ImageType PdfImageType
        {
            get
            {
                return pdfImageType;
            }
            set
            {
                pdfImageType = value;
            }
        }

        public string[] PdfEmbedFonts
        {
            get
            {
                return pdfEmbedFonts;
            }
            set
            {
                // A null assignment is ignored and keeps the previous list. Otherwise the array is
                // copied, so later edits to the caller's array do not reach the saved settings.
                if (value != null)
                {
                    pdfEmbedFonts = new string[value.Length];
                    value.CopyTo(pdfEmbedFonts, 0);
                }
            }
        }

        public int PdfQuality
        {
            get
            {
                return pdfQuality;
            }
            set
            {
                pdfQuality = value;
            }
        }

        public int PdfPatternQuality
        {
            get
            {
                return pdfPatternQuality;
            }
            set
            {
                pdfPatternQuality = value;
            }
        }

        public bool IsReplaceYenSign
        {
            set
            {
                isReplaceYenSign = value;
            }
        }


        public string PdfOwnerPassword
        {
            get
            {
                return pdfOwnerPassword;
            }
            set
            {
                pdfOwnerPassword = value;
            }
        }
        public string PdfUserPassword
        {
            get
            {
                return pdfUserPassword;
            }
            set
            {
                pdfUserPassword = value;
            }
        }
        public PdfEncryptionType PdfEncryptionType
        {
            get
            {
                return pdfEncryptionType;
            }
            set
            {
                pdfEncryptionType = value;
            }
        }

        public PdfPermit PdfPermit
        {
            get
            {
                return pdfPermit;
            }
            set
            {
                pdfPermit = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool PdfIsRegacyFontStyle
        {
            get
            {
                return pdfIsRegacyFontStyle;
            }
            set
            {
                pdfIsRegacyFontStyle = value;
            }
        }

        public string[][] PdfEUDCFiles
        {
            set
            {
                // Null is ignored. Array.CopyTo copies only the outer array, so the inner string
                // arrays are still shared with the caller.
                if (value != null)
                {
                    pdfEudcFiles = new string[value.Length][];
                    value.CopyTo(pdfEudcFiles, 0);
                }
            }
        }

        public bool ApplyPrintArea
        {
            set
            {
                applyPrintArea = value;
            }
        }

        public bool ApplyFormula
        {
            set
            {
                applyFormula = value;
            }
        }

        public Point LimitCellPosition
        {
            set
            {
                limitCellPosition = value;
            }
        }

        public List<CanvasImage> CanvasImages
        {
            set
            {
                // Clearing the old list empties the same List object the caller assigned earlier,
                // before the new reference is stored.
                if (canvasImages != null)
                    canvasImages.Clear();
                canvasImages = value;
            }
        }


        public ErrorNo SaveAs(String fileName)
        {
            System.IO.FileStream fs;
            try
            {
                // FileMode.Create makes a new file or truncates an existing one.
                fs = new System.IO.FileStream(fileName,
                    System.IO.FileMode.Create);
            }
            catch (System.ArgumentException)
            {
                // An ArgumentException, for example from an empty path or invalid path characters,
                // maps to InvalidFileName. Any other failure to open maps to SaveAbort.
                return ErrorNo.InvalidFileName;
            }
            catch
            {
                return ErrorNo.SaveAbort;
            }
            // The file stream is closed after SavePDF returns, whatever the result. The Stream
            // overloads leave closing the stream to the caller.
            using (fs)
                return SavePDF(fs, false);
        }
        public ErrorNo SaveAs(String fileName, Boolean delete)
        {
            System.IO.FileStream saveStream;
            try
            {
                saveStream = new System.IO.FileStream(fileName,
                    System.IO.FileMode.Create);
            }
            catch (System.ArgumentException)
            {
                return ErrorNo.InvalidFileName;
            }
            catch
            {
                return ErrorNo.SaveAbort;
            }
            using (saveStream)
                return SavePDF(saveStream, delete);
        }
        public ErrorNo SaveAs(Stream saveStream)
        {
            return SavePDF(saveStream, false);
        }
        public ErrorNo SaveAs(Stream saveStream, Boolean delete)
        {
            return SavePDF(saveStream, delete);
        }

        /// <summary>
        /// Every setting is pushed onto the document on each call, so property changes made between
        /// saves take effect. The sheet layout from the first call is still reused.
        /// </summary>
        private ErrorNo SavePDF(Stream saveStream, Boolean delete)
        {
            // PDFプロパティ
            document.DoubleMode = doubleMode;
            document.PdfAuthor = pdfAuthor;
            document.PdfApplication = pdfApplication;
            document.PdfEmbedFonts = pdfEmbedFonts;
            document.PdfImageType = pdfImageType;
            document.PdfProducer = pdfProducer;
            document.PdfQuality = pdfQuality;
            document.PdfPatternQuality = pdfPatternQuality;
            document.PdfSubject = pdfSubject;
            document.PdfTitle = pdfTitle;

            document.PdfOwnerPassword = pdfOwnerPassword;
            document.PdfUserPassword = pdfUserPassword;
            document.PdfEncryptionType = pdfEncryptionType;

            document.PdfPermit = pdfPermit;
            document.PdfEUDCFiles = pdfEudcFiles;

            document.PdfIsReplaceYenSign = isReplaceYenSign;

            document.PdfIsRegacyFontStyle = pdfIsRegacyFontStyle;
            document.PdfApplyPrintArea = applyPrintArea;
            document.ApplyFormula = applyFormula;
            document.LimitCellPosition = limitCellPosition;
            document.PdfEUDCFiles = pdfEudcFiles;

            // The DPI and the document must be on the view before SetViewData, because MakeItem
            // builds pages from that view.
            view.SetDpi(PdfQuality, PdfQuality);
            view.Document = document;
            view.CanvasImages = canvasImages;

            if (!isSetViewData)
            {
                sheetCount = SetViewData(view);
            }

            // This is set even when no sheets were read. Later calls then return SaveAbort
            // straight away without trying to read the source again.
            isSetViewData = true;

            // With zero sheets nothing is written to saveStream, and the work file is kept.
            if (sheetCount == 0)
            {
                return ErrorNo.SaveAbort;
            }
            view.SavePdf(saveStream, sheetCount);
            // After writing, the work file is no longer needed. DeleteWorkFile is a no-op when no
            // work file name is set.
            this.DeleteWorkFile();
            return ErrorNo.NoError;
        }

        public ErrorNo SaveImage()
        {
            return SaveImage(false);
        }
        /// <summary>
        /// This matches SavePDF step for step, except that the view renders images and no output
        /// stream is involved.
        /// </summary>
        private ErrorNo SaveImage(Boolean delete)
        {
            // PDFプロパティ
            document.DoubleMode = doubleMode;
            document.PdfAuthor = pdfAuthor;
            document.PdfApplication = pdfApplication;
            document.PdfEmbedFonts = pdfEmbedFonts;
            document.PdfImageType = pdfImageType;
            document.PdfProducer = pdfProducer;
            document.PdfQuality = pdfQuality;
            document.PdfPatternQuality = pdfPatternQuality;
            document.PdfSubject = pdfSubject;
            document.PdfTitle = pdfTitle;

            document.PdfOwnerPassword = pdfOwnerPassword;
            document.PdfUserPassword = pdfUserPassword;
            document.PdfEncryptionType = pdfEncryptionType;

            document.PdfPermit = pdfPermit;
            document.PdfEUDCFiles = pdfEudcFiles;

            document.PdfIsReplaceYenSign = isReplaceYenSign;

            document.PdfIsRegacyFontStyle = pdfIsRegacyFontStyle;
            document.PdfApplyPrintArea = applyPrintArea;
            document.ApplyFormula = applyFormula;
            document.LimitCellPosition = limitCellPosition;
            document.PdfEUDCFiles = pdfEudcFiles;

            view.SetDpi(PdfQuality, PdfQuality);
            view.Document = document;
            view.CanvasImages = canvasImages;

            if (!isSetViewData)
            {
                sheetCount = SetViewData(view);
            }

            isSetViewData = true;

            if (sheetCount == 0)
            {
                return ErrorNo.SaveAbort;
            }

            view.SaveImage(sheetCount);
            this.DeleteWorkFile();
            return ErrorNo.NoError;
        }

        /// <summary>
        /// Returns how many sheets were laid out, or 0 when the document reports none.
        /// </summary>
        private int SetViewData(View view)
        {
            int sheets = document.SetViewData(excelFileName);
            // The document is closed before the loop, so the layout loop works only from
            // document.ViewData.
            document.Close();
            if (sheets == 0)
            {
                return 0;
            }

            // The one pageList variable is passed by ref to every MakeItem call, so each sheet's
            // call receives whatever the previous call left in it. It starts as null for the first
            // sheet.
            List<PageData> pageList = null;

            for (int sheetNum = 0; sheetNum < sheets; sheetNum++)
            {
                view.MakeItem(document.ViewData[sheetNum], sheetNum,
                    ref pageList);
                // Pauses at least about a millisecond per sheet, so 20 sheets add 20 ms or more.
                System.Threading.Thread.Sleep(1);
            }
            return sheets;
        }

        private void SetFileType()
        {
            string extension = System.IO.Path.GetExtension(excelFileName);
            // The comparison ignores case, so "Book.XLS" gives xls. "Book.xlsm", a name without an
            // extension, and a null name all fall through to xlsx.
            if (string.Compare(extension, ".xls", true) == 0)
            {
                this.document.ExcelFileType = ExcelFileType.xls;
            }
            else
            {
                this.document.ExcelFileType = ExcelFileType.xlsx;
            }
        }

        private void DeleteWorkFile()
        {
            if (!string.IsNullOrEmpty(workFileName))
            {
                System.IO.File.Delete(workFileName);
                // Clearing the name prevents a second delete attempt, for example from a save
                // followed by Dispose.
                workFileName = null;
            }
        }
    }

    #endregion
}
