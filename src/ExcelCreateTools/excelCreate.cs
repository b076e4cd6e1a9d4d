/*
 * Builds report workbooks from templates stored as resources, edits them cell by cell, and can
 * turn a finished workbook into a PDF, all through one spreadsheet-creator object. Initialize
 * looks up a template's bytes by property name on the resources class, writes them to the output
 * folder, copies them to a timestamped work book and sets the ready flag that nearly every editing
 * method checks first. Callers open a book with StartTran and pass the returned handle to the *Tr
 * methods; each of those reselects that book, and most also set a sheet number before acting.
 * EndTran closes the book. Methods return an int that is either one of objVerify's status codes or
 * one of this class's own codes from 4001 to 4018, and most decide it by reading the creator's
 * ErrorNo after the call.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using VerifyFilePath;
using ResourceDLL;
using JalvoRia.ExcelCreator;
using JalvoRia.ExcelCreator.Xlsx;

namespace ExcelCreateTools
{
    public class ExcelCreate : IDisposable
    {
        /// <summary>
        /// Suffix appended to the yyyyMMddHHmmss stamp to name the work book that
        /// GetTemplateToExcelFileForm copies from the template, giving a name such as a
        /// fourteen-digit stamp followed by _RESULT.xlsx inside the output folder.
        /// </summary>
        private static readonly string stWorkFileName = "_RESULT.xlsx";

        /// <summary>
        /// File names that Initialize picks by template type and that GetTemplateToExcelFileForm
        /// uses as the on-disk name for the written template bytes. The embedded resource itself is
        /// chosen separately by the stFormatTemplateName argument, so these names only decide where
        /// the bytes land. stTemplateName is the fallback for type 0, type 99 and any number
        /// without its own case.
        /// </summary>
        private static readonly string stTemplateName = "templatefile.xlsx";
        private static readonly string stTemplateNameForm2 = "templateform2.xlsx";
        private static readonly string stTemplateNameForm3 = "templateform3.xlsx";
        private static readonly string stTemplateNameForm031 = "templateform031.xlsx";
        private static readonly string stTemplateNameForm032 = "templateform032.xlsx";
        private static readonly string stTemplateNameForm4 = "templateform4.xlsx";
        private static readonly string stTemplateNameForm5 = "templateform5.xlsx";
        private static readonly string stTemplateNameForm6 = "templateform6.xlsx";
        private static readonly string stTemplateNameForm10 = "templateform10.xlsx";
        private static readonly string stTemplateNameFormWorkerInfo = "templateformWorkerInfo.xlsx";
        private static readonly string stTemplateNameFormWorkerInfoByConstruction = "templateformWorkerInfoByConstruction.xlsx";
        private static readonly string stTemplateNameOfficeAssociation = "templateformOfficeAssociation.xlsx";
        private static readonly string stTemplateNameFormIkkatsuExcel = "templateformIkkatsuExcel.xlsx";

        /// <summary>
        /// Name of the ErrorNo member that means success. Every result check compares
        /// ErrorNo.ToString() with this text, so it has to match that enum member's name exactly,
        /// letter case included.
        /// </summary>
        private static readonly string stNoErrorExcelCreator = "NoError";
        /// <summary>
        /// Appended to an existing PDF's full name, extension included, when CreatePdfFromExcelFile
        /// backs it up, so report.pdf becomes report.pdf_bak rather than report_bak.pdf.
        /// </summary>
        private static readonly string stBackFileName = "_bak";
        private static readonly string stAddWorkFileName = "_work.xlsx";
        /// <summary>
        /// Column letter put in front of a row number to build addresses such as A12 when
        /// SetPageBreakTr places page breaks.
        /// </summary>
        private static readonly string stCellA = "A";

        /// <summary>
        /// Longest sheet name IsValidSheetName accepts; a name of exactly 31 characters still
        /// passes.
        /// </summary>
        private static readonly int iMaxSheetNameLength = 31;

        /// <summary>
        /// Lowest sheet number and coordinate the argument checks accept. The row and column limits
        /// below equal the xlsx sheet limits of 1048576 rows and 16384 columns. Row checks reject a
        /// value equal to the limit, so rows run 0 to 1048575, while print-area column checks
        /// accept 16384 and cell column checks reject it.
        /// </summary>
        private static readonly int iMinValue = 0;
        private static readonly int iMaxRowNumber = 1048576;
        private static readonly int iMaxColumnNumber = 16384;

        /// <summary>
        /// Result codes this class returns itself, sharing one int return channel with the codes
        /// taken from objVerify, so callers tell the two sets apart only by value. Several are
        /// reused across unrelated operations: iErrorSetData also reports failed row copy, paste
        /// and insert, and ResizeRowTr reports a creator error with iErrorCopy.
        /// </summary>
        public static readonly int iErrorCopy = 4001;
        public static readonly int iErrorPaste = 4002;
        public static readonly int iErrorDelete = 4003;
        public static readonly int iErrorCoordinateNumber = 4004;
        public static readonly int iErrorSheetNumber = 4005;
        public static readonly int iErrorNotFoundSheet = 4006;
        public static readonly int iErrorPageBreak = 4007;
        public static readonly int iErrorOutputPdf = 4008;
        public static readonly int iErrorNotYetResource = 4009;
        public static readonly int iErrorSheetName = 4010;
        public static readonly int iErrorSheetCopy = 4011;
        public static readonly int iErrorSetData = 4012;

        public static readonly int iErrorSheetDelete = 4013;
        public static readonly int iErrorCellMerge  = 4014;
        public static readonly int iErrorPrintArea = 4015;
        public static readonly int iErrorOpenBook = 4016;
        public static readonly int iErrorCloseBook = 4017;
        public static readonly int iErrorSheetAdd = 4018;


        /// <summary>
        /// Full path of the timestamped work book from the last template write. Initialize only
        /// does its work while this is still empty, so the first write it records fixes this
        /// instance to that book.
        /// </summary>
        private string stActiveWorkBookName = "";
        /// <summary>
        /// Per-form copies of the work book path, filled by Initialize's second switch for the
        /// matching template type. Types 103 and 1031 share the Form5 slot with type 3, and types 0
        /// and 99 fill no slot here.
        /// </summary>
        private string stActiveWorkBookNameForm2 = "";
        private string stActiveWorkBookNameForm3 = "";
        private string stActiveWorkBookNameForm031 = "";
        private string stActiveWorkBookNameForm032 = "";
        private string stActiveWorkBookNameForm4 = "";
        private string stActiveWorkBookNameForm5 = "";
        private string stActiveWorkBookNameForm6 = "";
        private string stActiveWorkBookNameForm10 = "";
        private string stActiveWorkBookNameFormWorkerInfo = "";
        private string stActiveWorkBookNameFormWorkerInfoByConstruction = "";
        private string stActiveWorkBookNameFormOfficeAssociation = "";
        private string stActiveWorkBookNameFormIkkatsuExcel = "";
        /// <summary>
        /// Full path of the template file written from resources. The per-form fields that follow
        /// receive a copy in Initialize in the same way as the work book paths.
        /// </summary>
        private string stTemplateBookName = "";
        private string stTemplateBookNameForm2 = "";
        private string stTemplateBookNameForm3 = "";
        private string stTemplateBookNameForm031 = "";
        private string stTemplateBookNameForm032 = "";
        private string stTemplateBookNameForm4 = "";
        private string stTemplateBookNameForm5 = "";
        private string stTemplateBookNameForm6 = "";
        private string stTemplateBookNameForm10 = "";
        private string stTemplateBookNameFormWorkerInfo = "";
        private string stTemplateBookNameFormWorkerInfoByConstruction = "";
        private string stTemplateBookNameFormOfficeAssociation = "";
        private string stTemplateBookNameFormIkkatsuExcel = "";

        public string FormatTemplateName { get; set; }
        /// <summary>
        /// Folder that StartTran checks and that CreatePdfFromExcelFile combines with its file
        /// names. The constructor sets it, while Initialize and GetTemplateToExcelFileForm take
        /// their own folder argument instead of reading this one, so the two can differ.
        /// </summary>
        public string OutputExcelBookPath { get; set; }

        /// <summary>
        /// Read-only access to the paths Initialize recorded; each stays empty until an Initialize
        /// call with the matching template type has reached the file step.
        /// </summary>
        public string ActiveWorkBookName
        {
            get { return stActiveWorkBookName; }
        }
        public string ActiveWorkBookNameForm2
        {
            get { return stActiveWorkBookNameForm2; }
        }
        public string ActiveWorkBookNameForm3
        {
            get { return stActiveWorkBookNameForm3; }
        }
        public string ActiveWorkBookNameForm031
        {
            get { return stActiveWorkBookNameForm031; }
        }
        public string ActiveWorkBookNameForm032
        {
            get { return stActiveWorkBookNameForm032; }
        }
        public string ActiveWorkBookNameForm4
        {
            get { return stActiveWorkBookNameForm4; }
        }
        public string ActiveWorkBookNameForm5
        {
            get { return stActiveWorkBookNameForm5; }
        }
        public string ActiveWorkBookNameForm6
        {
            get { return stActiveWorkBookNameForm6; }
        }
        public string ActiveWorkBookNameForm10
        {
            get { return stActiveWorkBookNameForm10; }
        }
        public string ActiveWorkBookNameFormWorkerInfo
        {
            get { return stActiveWorkBookNameFormWorkerInfo; }
        }
        public string ActiveWorkBookNameFormWorkerInfoByConstruction
        {
            get { return stActiveWorkBookNameFormWorkerInfoByConstruction; }
        }
        public string ActiveWorkBookNameFormOfficeAssociation
        {
            get { return stActiveWorkBookNameFormOfficeAssociation; }
        }
        public string ActiveWorkBookNameFormIkkatsuExcel
        {
            get { return stActiveWorkBookNameFormIkkatsuExcel; }
        }
        /// <summary>
        /// Template-file paths per form, filled alongside the work book paths above and empty until
        /// the matching Initialize call.
        /// </summary>
        public string ActiveTemplateBookName
        {
            get { return stTemplateBookName; }
        }
        public string ActiveTemplateBookNameForm2
        {
            get { return stTemplateBookNameForm2; }
        }
        public string ActiveTemplateBookNameForm3
        {
            get { return stTemplateBookNameForm3; }
        }
        public string ActiveTemplateBookNameForm031
        {
            get { return stTemplateBookNameForm031; }
        }
        public string ActiveTemplateBookNameForm032
        {
            get { return stTemplateBookNameForm032; }
        }
        public string ActiveTemplateBookNameForm4
        {
            get { return stTemplateBookNameForm4; }
        }
        public string ActiveTemplateBookNameForm5
        {
            get { return stTemplateBookNameForm5; }
        }
        public string ActiveTemplateBookNameForm6
        {
            get { return stTemplateBookNameForm6; }
        }
        public string ActiveTemplateBookNameForm10
        {
            get { return stTemplateBookNameForm10; }
        }
        public string ActiveTemplateBookNameFormWorkerInfo
        {
            get { return stTemplateBookNameFormWorkerInfo; }
        }
        public string ActiveTemplateBookNameFormWorkerInfoByConstruction
        {
            get { return stTemplateBookNameFormWorkerInfoByConstruction; }
        }
        public string ActiveTemplateBookNameFormOfficeAssociation
        {
            get { return stTemplateBookNameFormOfficeAssociation; }
        }
        public string ActiveTemplateBookNameFormIkkatsuExcel
        {
            get { return stTemplateBookNameFormIkkatsuExcel; }
        }

        
        /// <summary>
        /// Static, so every instance of this class shares one verifier and each constructor
        /// replaces it. All methods read their status codes (iNormal, iAbnormalParam and the rest)
        /// and their path checks from it.
        /// </summary>
        private static VerifyFilePath.VerifyFilePath objVerify;
        /// <summary>
        /// The single creator object; it can hold several opened books at once, which is why every
        /// *Tr method calls SelectBook with the caller's handle before doing anything else.
        /// </summary>
        private JalvoRia.ExcelCreator.Xlsx.XlsxCreator objXlsxCreator;
        /// <summary>
        /// Set by ExistsTemplate to the resource property found by name and read by
        /// GetTemplateToExcelFileForm, so ExistsTemplate has to succeed first. A failed lookup
        /// leaves the previous value in place.
        /// </summary>
        private PropertyInfo objProperty;
        /// <summary>
        /// Becomes true only when GetTemplateToExcelFileForm returns iNormal inside Initialize;
        /// until then the editing methods return iErrorNotYetResource and StartTran refuses to open
        /// a book.
        /// </summary>
        private bool bIsReady;

        public bool IsReady
        {
            get { return bIsReady; }
        }

        /// <summary>
        /// Only prepares the creator and stores the folder; no file is written until Initialize
        /// runs.
        /// </summary>
        public ExcelCreate(string stOutputExcelBookPath)
        {
            OutputExcelBookPath = stOutputExcelBookPath;

            objVerify = new VerifyFilePath.VerifyFilePath();
            objXlsxCreator = new JalvoRia.ExcelCreator.Xlsx.XlsxCreator();
            bIsReady = false;

            objXlsxCreator.FullCalcOnLoad = true;
        }

        /// <summary>
        /// Disposes the creator through an explicit IDisposable cast. Nothing here calls EndTran,
        /// so callers close their books before disposing.
        /// </summary>
        public void Dispose()
        {
            ((IDisposable)objXlsxCreator).Dispose();
        }

        /// <summary>
        /// Creates this instance's work book once. It maps iTemplateType to an on-disk template
        /// file name, hands the writing to GetTemplateToExcelFileForm, marks the instance ready on
        /// success and records the paths in the per-form fields. Example: type 2 writes
        /// templateform4.xlsx into the folder, copies it to a stamped _RESULT.xlsx, sets the ready
        /// flag and fills both Form4 path fields.
        /// </summary>
        public int Initialize(string stFormatTemplateName, string stOutputExcelBookPath, int iTemplateType)
        {
            // Returned unchanged when the guard below skips the work, so a repeated call yields 0
            // without comparing it to objVerify.iNormal.
            int iResult = 0;

            // Both conditions have to hold. The work book name is assigned inside the file step
            // before the bytes are written, so once any call has got that far this guard stays
            // false and later calls do nothing.
            if (stActiveWorkBookName == "" && !bIsReady)
            {
                string stTemplateName = "";

                // Types 103 and 1031 reuse the Form5 template with type 3. Numbers without a case,
                // including 0 and 99, fall to the default template, and GetTemplateToExcelFileForm
                // later rejects any outside its accepted set, such as 8.
                switch (iTemplateType)
                {
                    case 1:
                        stTemplateName = stTemplateNameForm2;
                        break;

                    case 2:
                        stTemplateName = stTemplateNameForm4;
                        break;

                    case 3:
                    case 103:
                    case 1031:
                        stTemplateName = stTemplateNameForm5;
                        break;

                    case 4:
                        stTemplateName = stTemplateNameForm6;
                        break;

                    case 5:
                        stTemplateName = stTemplateNameForm3;
                        break;

                    case 6:
                        stTemplateName = stTemplateNameForm032;
                        break;

                    case 7:
                        stTemplateName = stTemplateNameForm031;
                        break;

                    case 10:
                        stTemplateName = stTemplateNameForm10;
                        break;

                    case 21:
                        stTemplateName = stTemplateNameFormWorkerInfo;
                        break;

                    case 22:
                        stTemplateName = stTemplateNameFormWorkerInfoByConstruction;
                        break;

                    case 31:
                        stTemplateName = stTemplateNameOfficeAssociation;
                        break;

                    case 32:
                        stTemplateName = stTemplateNameFormIkkatsuExcel;
                        break;

                    default:
                        // Qualified with the class name to reach the static field, which the local
                        // variable of the same name hides inside this block.
                        stTemplateName = ExcelCreate.stTemplateName;
                        break;
                }

                // エクセルシートファイルを作成する。
                iResult = GetTemplateToExcelFileForm(stFormatTemplateName, stOutputExcelBookPath, stTemplateName, iTemplateType);
                // Only a success code sets the ready flag; the path copying below runs whatever
                // the result was.
                if (iResult == objVerify.iNormal)
                {
                    // シートファイルの生成成功.
                    bIsReady = true;
                }

                // Copies the shared paths into the slot for this type so the per-form properties
                // can report them; the shared fields keep the same values afterwards.
                switch (iTemplateType)
                {
                    case 1:
                        stActiveWorkBookNameForm2 = stActiveWorkBookName;
                        stTemplateBookNameForm2 = stTemplateBookName;
                        break;

                    case 2:
                        stActiveWorkBookNameForm4 = stActiveWorkBookName;
                        stTemplateBookNameForm4 = stTemplateBookName;
                        break;

                    case 3:
                    case 103:
                    case 1031:
                        stActiveWorkBookNameForm5 = stActiveWorkBookName;
                        stTemplateBookNameForm5 = stTemplateBookName;
                        break;

                    case 4:
                        stActiveWorkBookNameForm6 = stActiveWorkBookName;
                        stTemplateBookNameForm6 = stTemplateBookName;
                        break;

                    case 5:
                        stActiveWorkBookNameForm3 = stActiveWorkBookName;
                        stTemplateBookNameForm3 = stTemplateBookName;
                        break;

                    case 6:
                        stActiveWorkBookNameForm032 = stActiveWorkBookName;
                        stTemplateBookNameForm032 = stTemplateBookName;
                        break;

                    case 7:
                        stActiveWorkBookNameForm031 = stActiveWorkBookName;
                        stTemplateBookNameForm031 = stTemplateBookName;
                        break;

                    case 10:
                        stActiveWorkBookNameForm10 = stActiveWorkBookName;
                        stTemplateBookNameForm10 = stTemplateBookName;
                        break;

                    case 21:
                        stActiveWorkBookNameFormWorkerInfo = stActiveWorkBookName;
                        stTemplateBookNameFormWorkerInfo = stTemplateBookName;
                        break;

                    case 22:
                        stActiveWorkBookNameFormWorkerInfoByConstruction = stActiveWorkBookName;
                        stTemplateBookNameFormWorkerInfoByConstruction = stTemplateBookName;
                        break;

                    case 31:
                        stActiveWorkBookNameFormOfficeAssociation = stActiveWorkBookName;
                        stTemplateBookNameFormOfficeAssociation = stTemplateBookName;
                        break;

                    case 32:
                        stActiveWorkBookNameFormIkkatsuExcel = stActiveWorkBookName;
                        stTemplateBookNameFormIkkatsuExcel = stTemplateBookName;
                        break;
                }
            }

            return iResult;
        }


        /// <summary>
        /// Opens an existing book for editing and returns its handle through objBook. After the
        /// argument checks it needs the ready flag, then checks the configured output folder and
        /// the target path with objVerify, opens the book with the path passed as both arguments
        /// and selects it. The sheet number is only checked for being non-negative; no sheet is
        /// chosen here.
        /// </summary>
        public int StartTran(int iTargetSheetNo, string stTargetFileName, out object objBook)
        {
            int iResult = objVerify.iNormal;
            // Placeholder so the out parameter is assigned on every return path; it is not a book
            // the creator knows about.
            objBook = new object();

            // 作成するニューエクセルシートの指定。
            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            // テンプレートファイルの名前
            if (stTargetFileName == "")
            {
                iResult = objVerify.iAbnormalParam;
                return iResult;
            }

            // ニューエクセルブック操作可能チェック
            if (bIsReady)
            {
                // ブック操作フォルダチェック（権限有り確認のみ）
                int iResultOutputBookPath = objVerify.CheckTargetPath(this.OutputExcelBookPath);
                // A check code larger than iNormal is passed straight back to the caller; codes at
                // or below it count as success.
                if (iResult < iResultOutputBookPath)
                {
                    return iResultOutputBookPath;
                }

                int iResultBookFileName = objVerify.CheckTargetPath(stTargetFileName);
                if (iResult < iResultBookFileName)
                {
                    return iResultBookFileName;
                }

                objXlsxCreator.OpenBookEx(stTargetFileName, stTargetFileName, out objBook);
                objXlsxCreator.SelectBook(objBook);
                ErrorNo eResultError = objXlsxCreator.ErrorNo;

                // ErrorNo reflects the open and select just done; anything other than the success
                // member becomes iErrorOpenBook.
                if (eResultError.ToString() == stNoErrorExcelCreator)
                {
                    return iResult;
                }
                else
                {
                    iResult = iErrorOpenBook;
                    return iResult;
                }
            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
        }

        /// <summary>
        /// Closes a handle returned by StartTran. It doesn't consult the ready flag, and the result
        /// depends only on the creator's ErrorNo after CloseBookEx.
        /// </summary>
        public int EndTran(object objBook)
        {
            int iResult = objVerify.iNormal;

            objXlsxCreator.CloseBookEx(true, objBook);
            ErrorNo eResultError = objXlsxCreator.ErrorNo;
            if (eResultError.ToString() == stNoErrorExcelCreator)
            {
                return iResult;
            }
            else
            {
                iResult = iErrorCloseBook;
                return iResult;
            }
        }

        /// <summary>
        /// Writes a template from the embedded resources to disk and makes a working copy of it. It
        /// validates the three names and the template type, checks the folder, then resolves
        /// stFormatTemplateName to a property of the resources class. The property's bytes go to
        /// the folder plus stTemplateFileName, and that file is copied to the folder plus a
        /// yyyyMMddHHmmss stamp plus _RESULT.xlsx. Both paths are stored in the shared name fields
        /// that Initialize then distributes.
        /// </summary>
        public int GetTemplateToExcelFileForm(string stFormatTemplateName, string stOutputExcelBookPath, string stTemplateFileName, int iTemplateType)
        {
            int iResult = objVerify.iNormal;

            if ((stFormatTemplateName == "") || (stOutputExcelBookPath == "") || (stTemplateFileName == ""))
            {
                iResult = objVerify.iAbnormalParam;
                return iResult;
            }

            // Accepted types are 0 through 7, 10, 21, 22, 31, 32, 99, 103 and 1031; anything else
            // returns iAbnormalParam before any file work. The first branch is empty, so only the
            // else branch acts.
            if ((iTemplateType >= 0 && iTemplateType <= 7) || (iTemplateType == 10) || (iTemplateType == 21) 
                || (iTemplateType == 22) || (iTemplateType == 31) || (iTemplateType == 32) || (iTemplateType == 99)
                || (iTemplateType == 103) || (iTemplateType == 1031))
            {
                // 基本操作メソッドで使用されるパラメータ１が対象
            }
            else
            {
                // 本メソッドで使用されるパラメータ
                iResult = objVerify.iAbnormalParam;
                return iResult;
            }

            // ファイルサーバーパス作成
            int iResultOutputSrcPath = objVerify.CheckTargetPath(stOutputExcelBookPath);
            // Same rule as elsewhere: a folder check code above iNormal is returned unchanged and
            // nothing is written.
            if (iResult < iResultOutputSrcPath)
            {
                return iResultOutputSrcPath;
            }

            // Has to run before the getter call below, because a successful lookup is what stores
            // objProperty.
            if (ExistsTemplate(stFormatTemplateName))
            {

                try
                {
                    DateTime DateTimeActive = DateTime.Now;
                    // Stamp resolution is one second, so two calls within the same second produce
                    // the same work book name, and the overwrite flag on File.Copy lets the later
                    // copy replace the earlier one.
                    string WriteActiveTime = DateTimeActive.ToString("yyyyMMddHHmmss");

                    // プロパティの取得、ファイルの存在確認
                    byte[] bytNewExcelTemplateFile = (byte[])objProperty.GetGetMethod().Invoke(null, null);
                    // Path.Combine joins folder and stamp, then the suffix is appended as plain
                    // text, giving folder, stamp and _RESULT.xlsx in that order.
                    this.stActiveWorkBookName = Path.Combine(stOutputExcelBookPath, WriteActiveTime) + stWorkFileName;
                    this.stTemplateBookName = Path.Combine(stOutputExcelBookPath, stTemplateFileName);
                    // バイナリ ファイルのバイト ;; 配列 Bで指定したパスにファイルを作成
                    File.WriteAllBytes(stTemplateBookName, bytNewExcelTemplateFile);

                    // テンプレートファイルを作成したファイルに名前をつけ、コピーする。
                    File.Copy(stTemplateBookName, stActiveWorkBookName, true);
                    bytNewExcelTemplateFile = null;
                }
                catch (UnauthorizedAccessException)
                {
                    // Access denial while writing or copying maps to iErrorAuthority; the name
                    // fields may already hold the new paths at this point.
                    iResult = objVerify.iErrorAuthority;
                }
                catch (IOException)
                {
                    // Any other IOException, which includes missing folders and locked files, maps
                    // to iErrorWriting.
                    iResult = objVerify.iErrorWriting;
                }
            }
            else
            {
                iResult = objVerify.iNotFoundFormatTemplate;
                return iResult;
            }
            return iResult;
        }

        /// <summary>
        /// Excelファイルからpdfに変換する。
        /// </summary>
        /// <returns></returns>
        public int CreatePdfFromExcelFile(string stExcelFileName, string stPdfFileName, int iPageQuality)
        {
            // Both file names are relative to OutputExcelBookPath. The method checks names and
            // paths, backs up and removes an old PDF, opens the workbook, sets the PDF options,
            // writes the PDF on the first close and closes again without saving. The ready flag
            // isn't checked, so this works without Initialize. Here the baseline for the path
            // checks is 0 rather than objVerify.iNormal.
            int iResult = 0;

            // 対象ファイルの存在が無い
            if ((stExcelFileName == "") || (stPdfFileName == ""))
            {
                iResult = objVerify.iAbnormalParam;
                return iResult;
            }

            // ブック操作パス
            int iBookSrcPath = objVerify.CheckTargetPath(this.OutputExcelBookPath);
            if (iResult < iBookSrcPath)
            {
                return iBookSrcPath;
            }

            int iResultExcelPath = objVerify.CheckTargetPath(Path.Combine(this.OutputExcelBookPath, stExcelFileName));
            if (iResult < iResultExcelPath)
            {
                return iResultExcelPath;
            }

            int iResultPdfPath = objVerify.CheckTargetPath(Path.Combine(this.OutputExcelBookPath, stPdfFileName));
            if (iResult < iResultPdfPath)
            {
                return iResultPdfPath;
            }

            // A missing workbook returns iNotExistTaregetFile before any file is touched.
            if (File.Exists(Path.Combine(this.OutputExcelBookPath, stExcelFileName)))
            {
                // An existing PDF is copied to its name plus _bak, replacing any older backup,
                // then deleted so the new output takes its place. Only access denial is caught;
                // other IO failures here propagate as exceptions.
                if (File.Exists(Path.Combine(this.OutputExcelBookPath, stPdfFileName)))
                {
                    try
                    {
                        // 変換ファイルの存在確認後、バックファイルを作成
                        File.Copy(Path.Combine(this.OutputExcelBookPath, stPdfFileName), Path.Combine(this.OutputExcelBookPath, stPdfFileName) + stBackFileName, true);
                        File.Delete(Path.Combine(this.OutputExcelBookPath, stPdfFileName));
                    }
                    // ACCESS_WRITE_LOCK
                    catch (System.UnauthorizedAccessException)
                    {
                        iResult = objVerify.iErrorAuthority;
                        return iResult;
                    }
                }

                // Opened with the full path as both arguments, as StartTran does with OpenBookEx,
                // but no handle comes back here.
                objXlsxCreator.OpenBook(Path.Combine(this.OutputExcelBookPath, stExcelFileName), Path.Combine(this.OutputExcelBookPath, stExcelFileName));
                objXlsxCreator.Pdf.ImageType = JalvoRia.ExcelCreator.ImageType.JPEG;

                // Centres the pages horizontally and limits output to the print area; the PDF
                // title is the PDF file name exactly as the caller passed it.
                objXlsxCreator.Center = PageCenter.Horz;
                objXlsxCreator.Pdf.Producer = "ExcelCreator 2016";
                objXlsxCreator.Pdf.Title = stPdfFileName;
                objXlsxCreator.Pdf.ApplyPrintArea = true;
                // Quality is only set for positive values; 0 or a negative number leaves it at
                // whatever the creator already has.
                if (0 < iPageQuality)
                {
                    // 画質０はNG 高品質すぎ、何も設定しなければ、デフォルト設定 ５０を採用する。
                    objXlsxCreator.Pdf.Quality = iPageQuality;
                }
                // The listed fonts are embedded in the PDF so it displays the same where they
                // aren't installed.
                objXlsxCreator.Pdf.EmbedFonts = new string[] { "ＭＳ Ｐゴシック", "ＭＳ Ｐ明朝" }; // フォントの埋め込み。
                // The first close writes the PDF to the given path and the second closes without
                // saving. ErrorNo is read only after both, so it reflects the state after the last
                // close.
                objXlsxCreator.CloseBook(true, Path.Combine(this.OutputExcelBookPath, stPdfFileName), false);
                objXlsxCreator.CloseBook(false);

                ErrorNo eResultError = objXlsxCreator.ErrorNo;

                if (eResultError.ToString() == stNoErrorExcelCreator)
                {
                    return iResult;
                }
                else
                {
                    iResult = iErrorOutputPdf;
                    return iResult;
                }
            }
            else
            {
                // エクセルシートが存在しない
                iResult = objVerify.iNotExistTaregetFile;
                return iResult;
            }

        }

        /// <summary>
        /// 改ページ設定
        /// </summary>
        /// <returns></returns>
        public int SetPageBreakTr(int iTargetSheetNo, int iStartRow, int iInterLine, object objBook)
        {
            // Adds page breaks on one sheet of the given book. With iInterLine 0 it sets a single
            // break on column A at iStartRow. Otherwise it sets the print area to the sheet's data
            // extent and walks that many rows starting at iStartRow, breaking on every row number
            // that is a multiple of iInterLine. Sheet numbers from 0 through SheetCount inclusive
            // pass the sheet check.
            int iResult = objVerify.iNormal;

            if ( iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            } 

            if ((iStartRow < iMinValue ) || (iMaxRowNumber <= iStartRow))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (iInterLine < iMinValue)
            {
                iResult = objVerify.iAbnormalParam;
                return iResult;
            }

            if (bIsReady)
            {
                // Reselects the caller's book, because the creator may have another book current
                // after calls made with other handles.
                objXlsxCreator.SelectBook(objBook);
                // 画像出力テーブルも改ページ設定
                int iSheetCount = objXlsxCreator.SheetCount;
                if ((iMinValue <= iTargetSheetNo) && (iTargetSheetNo <= iSheetCount))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;

                    if (iInterLine == iMinValue)
                    {
                        // 改ページ位置を計画的に作らない設定の場合、指定行のみ改ページ設定。
                        // 元の処理のため、不完全
                        objXlsxCreator.Cell(stCellA + iStartRow.ToString()).Break = true;
                    }
                    else
                    {
                        //// 改ページ位置を計画的に作る設定の場合、指定行から改ページ位置を計算。

                        // 印刷範囲の大きさを求める。
                        Point PointPrintArea = objXlsxCreator.GetMaxData(MaxEndPoint.MaxPoint);

                        // Print area runs from 0,0 to the maximum data point; its Y also sets how
                        // many rows the loop below visits.
                        objXlsxCreator.PrintArea(0, 0, PointPrintArea.X, PointPrintArea.Y);
                        int iCount = 0;
                        int iRowCount = iStartRow;
                        // Worked example: iStartRow 5, iInterLine 10 and extent Y 30 visit rows 5
                        // to 34 and set breaks at A10, A20 and A30. Row numbers below iInterLine
                        // never break because of the first test, so row 0 is never marked.
                        for (iCount = 0; iCount < PointPrintArea.Y; iCount++)
                        {
                            if (iRowCount >= iInterLine)
                            {
                                if (iRowCount % iInterLine == 0)
                                {
                                    objXlsxCreator.Cell(stCellA + iRowCount.ToString()).Break = true;
                                }
                            }
                            iRowCount = iRowCount + 1;
                        }
                    }

                    // ErrorNo after the last break or print-area call decides between success and
                    // iErrorPageBreak.
                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorPageBreak;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorNotFoundSheet;
                    return iResult;
                }
            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
        }

        /// <summary>
        /// 改ページ解除
        /// </summary>
        /// <returns></returns>
        public int SetPageBreakOffTr(int iTargetSheetNo, int iTargetRow, object objBook)
        {
            // Clears the break flag on the cell addressed by the bare row number, so row 12
            // becomes the address 12 with no column letter, unlike the A12 that SetPageBreakTr
            // builds. ErrorNo isn't read, so when the checks pass iNormal comes back whatever the
            // creator did.
            int iResult = objVerify.iNormal;

            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if ((iTargetRow < iMinValue) || (iMaxRowNumber <= iTargetRow))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                // 改ページ位置解除はできない！！
                int iSheetCount = objXlsxCreator.SheetCount;
                if ((iMinValue <= iTargetSheetNo) && (iTargetSheetNo <= iSheetCount))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;
                    objXlsxCreator.Cell(iTargetRow.ToString()).Break = false;
                }
                else
                {
                    iResult = iErrorNotFoundSheet;
                    return iResult;
                }
            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
            return iResult;
        }

        /// <summary>
        /// 指定シートの印刷範囲設定
        /// </summary>
        /// <returns></returns>
        public int SetPrintAreaTr(int iTargetSheetNo, int iStartColumn, int iStartRow, int iEndColumn, int iEndRow, object objBook)
        {
            // Sets a print area from four coordinates, each checked on its own. Columns may be 0
            // to 16384 inclusive and rows 0 to 1048575; start and end aren't compared with each
            // other. The creator's ErrorNo after PrintArea picks iNormal or iErrorPrintArea.
            int iResult = objVerify.iNormal;

            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if ((iStartColumn < iMinValue) || (iMaxColumnNumber < iStartColumn))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if ((iStartRow < iMinValue) || (iMaxRowNumber <= iStartRow))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if ((iEndColumn < iMinValue) || (iMaxColumnNumber < iEndColumn))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if ((iEndRow < iMinValue) || (iMaxRowNumber <= iEndRow))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                if ((iMinValue <= iTargetSheetNo) && (iTargetSheetNo <= iSheetCount))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;

                    // 印刷範囲設定
                    objXlsxCreator.PrintArea(iStartColumn, iStartRow, iEndColumn, iEndRow);
                    ErrorNo eResultError = objXlsxCreator.ErrorNo;

                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorPrintArea;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorNotFoundSheet;
                    return iResult;
                }
            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
        }

        /// <summary>
        /// 行のコピー
        /// </summary>
        /// <returns></returns>
        public int CopyRowTr(int iTargetSheetNo, int iTargetRow, int iDestRow, object objBook)
        {
            // Copies row iTargetRow onto row iDestRow within one sheet using the creator's
            // two-argument RowCopy, reporting a creator error as iErrorCopy. Both row numbers must
            // lie between 0 and 1048575.
            int iResult = objVerify.iNormal;

            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if ((iTargetRow < iMinValue) || (iMaxRowNumber <= iTargetRow))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if ((iDestRow < iMinValue) || (iMaxRowNumber <= iDestRow))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                if ((iMinValue <= iTargetSheetNo) && (iTargetSheetNo <= iSheetCount))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;

                    // 行コピー
                    objXlsxCreator.RowCopy(iTargetRow, iDestRow);
                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorCopy;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorNotFoundSheet;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
        }

        /// <summary>
        /// 行の高さを変更する。
        /// </summary>
        /// <param name="iTargetSheetNo"></param>
        /// <param name="iTargetRow"></param>
        /// <param name="dRowHeight"></param>
        /// <param name="objBook"></param>
        /// <returns></returns>
        public int ResizeRowTr(int iTargetSheetNo, int iTargetRow, double dRowHeight, object objBook)
        {
            // Sets a row's height by addressing the whole row as text. iTargetRow is treated as
            // zero-based and turned into a one-based row address, so 0 becomes 1 and 9 becomes 10.
            // Negative heights return iErrorCoordinateNumber while 0 passes, and a creator error
            // is reported with iErrorCopy.
            int iResult = objVerify.iNormal;

            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if ((iTargetRow < iMinValue) || (iMaxRowNumber <= iTargetRow))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (dRowHeight < 0.0)
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                if ((iMinValue <= iTargetSheetNo) && (iTargetSheetNo <= iSheetCount))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;

                    objXlsxCreator.Cell((iTargetRow +1).ToString()).RowHeight = dRowHeight;

                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorCopy;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorNotFoundSheet;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
        }

        /// <summary>
        /// 行の高さを取得する。
        /// </summary>
        /// <param name="iTargetSheetNo"></param>
        /// <param name="iTargetRow"></param>
        /// <param name="objBook"></param>
        /// <returns></returns>
        public double GetRowHeightTr(int iTargetSheetNo, int iTargetRow, object objBook)
        {
            // Reads a row's height with the same zero-based to one-based conversion as
            // ResizeRowTr, so both methods agree on which row a number means. Every failure,
            // whichever check caused it, returns -1.0 instead of a code, so callers can't tell the
            // causes apart, and ErrorNo isn't read.
            int iResult = objVerify.iNormal;

            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return -1.0;
            }

            if ((iTargetRow < iMinValue) || (iMaxRowNumber <= iTargetRow))
            {
                iResult = iErrorCoordinateNumber;
                return -1.0;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                if ((iMinValue <= iTargetSheetNo) && (iTargetSheetNo <= iSheetCount))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;

                    double dGetValue = objXlsxCreator.Cell((iTargetRow + 1).ToString()).RowHeight;
                    return dGetValue;
                }
                else
                {
                    iResult = iErrorNotFoundSheet;
                    return -1.0;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return -1.0;
            }
        }

        /// <summary>
        /// 行の削除
        /// </summary>
        /// <returns></returns>
        public int DeleteRowsTr(int iTargetSheetNo, int iTargetRow, int iDeleteCount, object objBook)
        {
            // Deletes iDeleteCount rows starting at iTargetRow; a count below 1 is rejected as a
            // coordinate error. Only the start row is bounded, so the count isn't compared with
            // the rows left in the sheet.
            int iResult = objVerify.iNormal;

            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if ((iTargetRow < iMinValue) || (iMaxRowNumber <= iTargetRow))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (iDeleteCount < 1)
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                if ((iMinValue <= iTargetSheetNo) && (iTargetSheetNo <= iSheetCount))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;

                    // 行削除
                    objXlsxCreator.RowDelete(iTargetRow, iDeleteCount);
                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorDelete;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorNotFoundSheet;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }

        }

        /// <summary>
        /// 指定範囲を、指定範囲の先頭セルの指定の位置にコピー
        /// </summary>
        /// <param name="iTargetSheetNo"></param>
        /// <param name="stTargetRange"></param>
        /// <param name="stDestPosition"></param>
        /// <param name="objBook"></param>
        /// <returns></returns>
        public int CopyRangeTr(int iTargetSheetNo, string stTargetRange, string stDestPosition, object objBook)
        {
            // Copies a range to a destination on the same sheet in one creator call. Both strings
            // go to the creator unparsed, so their format is whatever the creator accepts; empty
            // strings return iAbnormalParam, while a null string passes the check.
            int iResult = objVerify.iNormal;

            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if ((stTargetRange == "") || (stDestPosition == ""))
            {
                iResult = objVerify.iAbnormalParam;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                if ((iMinValue <= iTargetSheetNo) && (iTargetSheetNo <= iSheetCount))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;

                    // 行コピー
                    objXlsxCreator.Cell(stTargetRange).Copy(stDestPosition);
                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorPaste;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorNotFoundSheet;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
        }

        /// <summary>
        /// 指定範囲をコピーし、指定シートの指定位置に貼り付ける
        /// </summary>
        /// <param name="iTargetSheetNo"></param>
        /// <param name="stTargetRange"></param>
        /// <param name="iDestSheetNo"></param>
        /// <param name="stDestPosition"></param>
        /// <param name="objBook"></param>
        /// <returns></returns>
        public int PasteRangeTr(int iTargetSheetNo, string stTargetRange, int iDestSheetNo, string stDestPosition, object objBook)
        {
            // Copies a range from one sheet and pastes it on another in two steps. Only the source
            // sheet is compared with SheetCount; the destination number is only checked for being
            // non-negative.
            int iResult = objVerify.iNormal;

            if (iTargetSheetNo < iMinValue || iDestSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if ((stTargetRange == "") || (stDestPosition == ""))
            {
                iResult = objVerify.iAbnormalParam;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                if ((iMinValue <= iTargetSheetNo) && (iTargetSheetNo <= iSheetCount))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;

                    // 範囲をコピーする
                    objXlsxCreator.Cell(stTargetRange).Copy();

                    // Switching the sheet between Copy and Paste is what moves the data to the
                    // other sheet; without it the paste would land on the source sheet.
                    objXlsxCreator.SheetNo = iDestSheetNo;

                    // 範囲を貼付する
                    objXlsxCreator.Cell(stDestPosition).Paste();
                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorPaste;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorNotFoundSheet;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
        }


        /// <summary>
        /// 指定シートの帳票に、セルの位置と、関数の配列（左から順に値を設定）を渡すことで、
        /// 一気に関数設定する。見やすいのは、こちらを使う。
        /// </summary>
        public int SetFuncInCellHorisontalTr<T>(int iTargetSheetNo, int iTargetCellX, int iTargetCellY, List<object[]> lstFunc, object objBook)
        {
            // Writes formulas left to right along row iTargetCellY starting at column
            // iTargetCellX. Each array holds the formula text at index 0 and an argument at index
            // 1; a non-null argument is cast to T, so a value of another type throws
            // InvalidCastException, and an array shorter than two elements throws
            // IndexOutOfRangeException. Only the first column is range-checked; later columns
            // aren't.
            int iResult = objVerify.iNormal;
            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if ((iTargetCellX < 0) || (iMaxColumnNumber <= iTargetCellX))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if ((iTargetCellY < 0) || (iMaxRowNumber <= iTargetCellY))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            // An empty list is rejected before the book is touched.
            if (lstFunc.Count() < 1)
            {
                iResult = objVerify.iAbnormalParam;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                // In the per-cell methods the sheet number isn't compared with SheetCount, so an
                // out-of-range number goes straight to the creator and any problem shows up only
                // through ErrorNo.
                if ((iMinValue <= iTargetSheetNo))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;

                    // 必要に応じて、単セルの縦型の自動切り替えで、デフォルトで、単セルの縦、単セルの横が選択されている。

                    // 初期位置
                    int iTempTargetCellX = iTargetCellX;
                    int iCountArray = 0;
                    // Example: start column 2 with three arrays fills columns 2, 3 and 4 of the
                    // same row.
                    foreach (object[] objArray in lstFunc)
                    {
                        // 内容データ有無にて、一度のメソッドで、呼び分けを行って、処理設定。
                        // BigStringのメソッドの違いはないが、関数の違いはある
                        if (objArray[1] != null)
                        {
                            // Typed call: the argument's static type is T, so the creator receives
                            // the caller's intended type.
                            objXlsxCreator.Pos((iTempTargetCellX + iCountArray), iTargetCellY).Func((string)objArray[0], (T)objArray[1]);
                        }
                        else
                        {
                            // Untyped call used only for a null argument, where no cast to T is
                            // attempted.
                            objXlsxCreator.Pos((iTempTargetCellX + iCountArray), iTargetCellY).Func((string)objArray[0], objArray[1]);
                        }

                        iCountArray++;
                    }

                    // Checked once after the loop, so ErrorNo reflects the state left by the last
                    // write, not each write.
                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorSetData;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorNotFoundSheet;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
        }

        /// <summary>
        /// 定型の文字列の記号ありのデータを設定する。
        /// </summary>
        /// <param name="iTargetSheetNo"></param>
        /// <param name="iTargetCellX"></param>
        /// <param name="iTargetCellY"></param>
        /// <param name="lstFormat"></param>
        /// <param name="objBook"></param>
        /// <returns></returns>
        public int SetFormatInCellHorisontalTr(int iTargetSheetNo, int iTargetCellX, int iTargetCellY, List<string> lstFormat, object objBook)
        {
            // Applies number-format strings to consecutive cells of one row, one string per cell
            // in list order starting at iTargetCellX. Values already in the cells are left alone;
            // only the format attribute changes.
            int iResult = objVerify.iNormal;
            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if ((iTargetCellX < 0) || (iMaxColumnNumber <= iTargetCellX))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if ((iTargetCellY < 0) || (iMaxRowNumber <= iTargetCellY))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (lstFormat.Count() < 1)
            {
                iResult = objVerify.iAbnormalParam;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                if ((iMinValue <= iTargetSheetNo))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;

                    // 必要に応じて、単セルの縦型の自動切り替えで、デフォルトで、単セルの縦、単セルの横が選択されている。

                    // 初期位置
                    int iTempTargetCellX = iTargetCellX;
                    int iCountArray = 0;
                    foreach (string stFormat in lstFormat)
                    {
                        // 数量フォーマットに対応
                        objXlsxCreator.Pos((iTempTargetCellX + iCountArray), iTargetCellY).Attr.Format = stFormat;

                        iCountArray++;
                    }

                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorSetData;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorNotFoundSheet;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
        }

        /// <summary>
        /// 指定したセルのデータをクリアする
        /// </summary>
        /// <param name="iTargetSheetNo"></param>
        /// <param name="iTargetCellX"></param>
        /// <param name="iTargetCellY"></param>
        /// <param name="n"></param>
        /// <param name="clearMode"></param>
        /// <param name="objBook"></param>
        /// <returns></returns>
        public int SetClearInCellHorisontalTr(int iTargetSheetNo, int iTargetCellX, int iTargetCellY, int n, int clearMode, object objBook)
        {
            // Clears n cells starting at the given cell and moving right. clearMode picks what
            // goes: 0 everything, 1 values only, 2 attributes only; any other number uses the
            // parameterless Clear and so the creator's default. An n below 1 returns
            // iAbnormalParam.
            int iResult = objVerify.iNormal;
            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if ((iTargetCellX < 0) || (iMaxColumnNumber <= iTargetCellX))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if ((iTargetCellY < 0) || (iMaxRowNumber <= iTargetCellY))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (n < 1)
            {
                iResult = objVerify.iAbnormalParam;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                if ((iMinValue <= iTargetSheetNo))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;

                    // 初期位置
                    int iTempTargetCellX = iTargetCellX;
                    for (int iCountArray = 0; iCountArray < n; iCountArray++)
                    {
                        switch (clearMode)
                        {
                            case 0:
                                objXlsxCreator.Pos((iTempTargetCellX + iCountArray), iTargetCellY).Clear(CellClearMode.All);
                                break;

                            case 1:
                                objXlsxCreator.Pos((iTempTargetCellX + iCountArray), iTargetCellY).Clear(CellClearMode.Value);
                                break;

                            case 2:
                                objXlsxCreator.Pos((iTempTargetCellX + iCountArray), iTargetCellY).Clear(CellClearMode.Attr);
                                break;

                            default:
                                objXlsxCreator.Pos((iTempTargetCellX + iCountArray), iTargetCellY).Clear();
                                break;
                        }
                    }

                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorSetData;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorNotFoundSheet;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
        }

        /// <summary>
        /// 帳票のセルに指定の色を設定
        /// </summary>
        /// <param name="iTargetSheetNo"></param>
        /// <param name="iTargetCellX"></param>
        /// <param name="iTargetCellY"></param>
        /// <param name="lstData"></param>
        /// <param name="objBook"></param>
        /// <returns></returns>
        public int SetBackColorInCellHorisontalTr(int iTargetSheetNo, int iTargetCellX, int iTargetCellY, List<Color> lstData, object objBook)
        {
            // Sets background colours on consecutive cells of a row, one Color per cell in list
            // order starting at the given column.
            int iResult = objVerify.iNormal;
            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if ((iTargetCellX < 0) || (iMaxColumnNumber <= iTargetCellX))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if ((iTargetCellY < 0) || (iMaxRowNumber <= iTargetCellY))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (lstData.Count() < 1)
            {
                iResult = objVerify.iAbnormalParam;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                if ((iMinValue <= iTargetSheetNo))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;

                    // 必要に応じて、単セルの縦型の自動切り替えで、デフォルトで、単セルの縦、単セルの横が選択されている。

                    // 初期位置
                    int iTempTargetCellX = iTargetCellX;
                    int iCountArray = 0;
                    foreach (Color data in lstData)
                    {
                        objXlsxCreator.Pos((iTempTargetCellX + iCountArray), iTargetCellY).Attr.BackColor = data;

                        iCountArray++;
                    }

                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorSetData;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorNotFoundSheet;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
        }

        /// <summary>
        /// 座標でセルの属性を設定/変更等(各種ブックオープン時のみ実施)
        /// </summary>
        /// <param name="iTargetSheetNo"></param>
        /// <param name="iTargetCellX"></param>
        /// <param name="iTargetCellY"></param>
        /// <param name="objBook"></param>
        /// <returns></returns>
        public int CoodinateCellAttribute(int iTargetSheetNo, int iTargetCellX, int iTargetCellY, object objBook)
        {
            // Sets one cell's font name and top vertical alignment. Unlike most methods, the sheet
            // is checked after SelectBook, against SheetCount with 0 to SheetCount inclusive
            // allowed, and fails with iErrorSheetNumber. When the instance isn't ready nothing
            // changes and iNormal is still returned, and ErrorNo isn't read.
            int iResult = objVerify.iNormal;
            if ((iTargetCellX < 0) || (iMaxColumnNumber <= iTargetCellX))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if ((iTargetCellY < 0) || (iMaxRowNumber <= iTargetCellY))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                // 処理は成功するが、帳票はもっと細かいエラー理由を返すことと、通知の方法を変更すること
                int iSheetCount = objXlsxCreator.SheetCount;
                if ((iTargetSheetNo < iMinValue) || (iSheetCount < iTargetSheetNo))
                {
                    iResult = iErrorSheetNumber;
                    return iResult;
                }

                objXlsxCreator.SheetNo = iTargetSheetNo;

                // Held in one variable so both attributes apply to the same position.
                JalvoRia.ExcelCreator.Xlsx.Cell Cell = objXlsxCreator.Pos(iTargetCellX, iTargetCellY);
                Cell.Attr.FontName = "ＭＳ ゴシック";
                Cell.Attr.VerticalAlignment = JalvoRia.ExcelCreator.VerticalAlignment.Top;
            }
            return iResult;

        }

        /// <summary>
        /// 指定したセルに画像データを配置する。
        /// </summary>
        /// <param name="iTargetSheetNo"></param>
        /// <param name="targetCell"></param>
        /// <param name="image"></param>
        /// <param name="size"></param>
        /// <param name="objBook"></param>
        /// <returns></returns>
        public int SetImageInCellHorisontalTr(int iTargetSheetNo, string targetCell, Image image, int size, object objBook)
        {
            // Places an image at a cell address string, passing size as both of AddImage's
            // dimension arguments; size itself isn't checked. A null or empty address is a
            // coordinate error and a null image returns iAbnormalParam.
            int iResult = objVerify.iNormal;
            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if (string.IsNullOrEmpty(targetCell))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (image == null)
            {
                iResult = objVerify.iAbnormalParam;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                if ((iMinValue <= iTargetSheetNo))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;

                    // 必要に応じて、単セルの縦型の自動切り替えで、デフォルトで、単セルの縦、単セルの横が選択されている。

                    objXlsxCreator.Cell(targetCell).Drawing.AddImage(image, size, size);
                
                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorSetData;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorNotFoundSheet;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
        }


        /// <summary>
        /// 指定シートの指定行に、左から順にデータが格納される
        /// （指定の所属先帳票に指定データを出力する。）
        /// オブジェクト型などのクラスを指定する場合、Pas(X,Y).Value は使用すること。
        /// </summary>
        public int SetDataInCellHorisontalTr<T>(int iTargetSheetNo, int iTargetCellX, int iTargetCellY, List<T> lstData, object objBook)
        {
            // Writes list items as cell values left to right along one row, assigning each T
            // directly to Value, so type handling is left to the creator. Example: start 1,4 with
            // three items writes cells 1,4, 2,4 and 3,4.
            int iResult = objVerify.iNormal;
            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if ((iTargetCellX < 0) || (iMaxColumnNumber <= iTargetCellX))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if ((iTargetCellY < 0) || (iMaxRowNumber <= iTargetCellY))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (lstData.Count() < 1)
            {
                iResult = objVerify.iAbnormalParam;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                if ((iMinValue <= iTargetSheetNo))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;
                    
                    // 必要に応じて、単セルの縦型の自動切り替えで、デフォルトで、単セルの縦、単セルの横が選択されている。

                    // 初期位置
                    int iTempTargetCellX = iTargetCellX;
                    int iCountArray = 0;
                    foreach(T tData in lstData)
                    {
                        // データを順次設定する。
                        objXlsxCreator.Pos((iTempTargetCellX + iCountArray), iTargetCellY).Value = tData;
                        // 初期位置に対しシフトする
                        iCountArray++;
                    }

                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorSetData;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorNotFoundSheet;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
        }

        /// <summary>
        /// 数値等を、左詰にするか、しないかを設定する。
        /// </summary>
        public int SetLeftInCellHorisontalTr(int iTargetSheetNo, int iTargetCellX, int iTargetCellY, int n, object objBook)
        {
            // For n cells from the start, sets left horizontal alignment and turns ShrinkToFit
            // off; the values themselves aren't touched. Each cell is fetched twice, once for each
            // attribute.
            int iResult = objVerify.iNormal;
            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if ((iTargetCellX < 0) || (iMaxColumnNumber <= iTargetCellX))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if ((iTargetCellY < 0) || (iMaxRowNumber <= iTargetCellY))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (n < 1)
            {
                iResult = objVerify.iAbnormalParam;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                if ((iMinValue <= iTargetSheetNo))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;

                    // 必要に応じて、単セルの縦型の自動切り替えで、デフォルトで、単セルの縦、単セルの横が選択されている。

                    // 初期位置
                    int iTempTargetCellX = iTargetCellX;
                    for (int iCountArray = 0; iCountArray < n; iCountArray++)
                    {
                        // データを順次設定する。
                        // 左詰
                        objXlsxCreator.Pos((iTempTargetCellX + iCountArray), iTargetCellY).Attr.HorizontalAlignment = HorizontalAlignment.Left;
                        // 縮小して表示を行わない。
                        objXlsxCreator.Pos((iTempTargetCellX + iCountArray), iTargetCellY).Attr.ShrinkToFit = false;
                    }

                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorSetData;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorNotFoundSheet;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
        }

        /// <summary>
        /// 指定シートの帳票のセルに指定データを取得し、セットする
        /// 数値変換等を行わない
        /// </summary>
        public int GetDataInCellTr(int iTargetSheetNo, int iTargetCellX, int iTargetCellY, out string Data, object objBook)
        {
            // Reads one cell's stored Value and returns its ToString text through Data. Data stays
            // null when a check fails and becomes an empty string for an empty cell, so null means
            // the read never happened.
            int iResult = objVerify.iNormal;
            Data = null;

            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if ((iTargetCellX < 0) || (iMaxColumnNumber <= iTargetCellX))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if ((iTargetCellY < 0) || (iMaxRowNumber <= iTargetCellY))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                if ((iMinValue <= iTargetSheetNo))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;
                    
                    int iTempTargetCellX = iTargetCellX;
                    // Value is the stored content, not the displayed text, so a number comes back
                    // through its own ToString rather than the cell's format.
                    object objResult = objXlsxCreator.Pos(iTempTargetCellX, iTargetCellY).Value;
                    if (objResult != null)
                    {
                        Data = objResult.ToString();
                    }
                    else
                    {
                        Data = string.Empty;
                    }

                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorSetData;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorNotFoundSheet;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
        }

        /// <summary>
        /// 指定シートの帳票のセルに指定データを取得し、セットする
        /// 数値変換等を行わない
        /// </summary>
        public int GetFormattedDataInCellTr(int iTargetSheetNo, int iTargetCellX, int iTargetCellY, out string Data, object objBook)
        {
            // Same flow as GetDataInCellTr but reads FormattedString, so the returned text follows
            // the cell's display format instead of the stored value. Data is null on a failed
            // check and empty for an empty result.
            int iResult = objVerify.iNormal;
            Data = null;

            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if ((iTargetCellX < 0) || (iMaxColumnNumber <= iTargetCellX))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if ((iTargetCellY < 0) || (iMaxRowNumber <= iTargetCellY))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                if ((iMinValue <= iTargetSheetNo))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;

                    int iTempTargetCellX = iTargetCellX;
                    object objResult = objXlsxCreator.Pos(iTempTargetCellX, iTargetCellY).FormattedString;
                    if (objResult != null)
                    {
                        Data = objResult.ToString();
                    }
                    else
                    {
                        Data = string.Empty;
                    }

                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorSetData;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorNotFoundSheet;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }

            // ExcelCreator.Cell.FormattedString・・・セルの書式( Format 属性)に基づく値

        }

        /// <summary>
        /// 指定シートの帳票から指定セルの文字列を取得する。(
        /// 左から取得したい文字列数ローカル領域をnで確保し、格納する。)
        /// オブジェクト型などのクラスを指定する場合、Pas(X,Y).Value は使用すること。
        /// </summary>
        public int GetDataInCellHorisontalTr(int iTargetSheetNo, int iTargetCellX, int iTargetCellY, out List<string> lstData, int n, object objBook)
        {
            // Reads n cells left to right into a list of strings. The list is created before any
            // check, so callers always get a non-null list, empty on failure. n isn't validated: 0
            // or a negative number just yields an empty list with a success code.
            int iResult = objVerify.iNormal;
            lstData = new List<string>();
            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if ((iTargetCellX < 0) || (iMaxColumnNumber <= iTargetCellX))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if ((iTargetCellY < 0) || (iMaxRowNumber <= iTargetCellY))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                if ((iMinValue <= iTargetSheetNo))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;

                    // 初期位置
                    int iTempTargetCellX = iTargetCellX;

                    for (int iCountArray = 0; iCountArray < n; iCountArray++)
                    {
                        // getメソッドを使用し、値の内容をローカルにｎ以内に格納する。文字列のみ取得可能。
                        object tData = objXlsxCreator.Pos((iTempTargetCellX + iCountArray), iTargetCellY).Value;
                        // A null value becomes an empty string, so for a positive n the list
                        // length always equals n.
                        lstData.Add(tData == null ? string.Empty : tData.ToString());
                    }

                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorSetData;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorNotFoundSheet;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
        }

        /// <summary>
        /// Looks up a sheet number by name. The name must pass IsValidSheetName first, and a null
        /// name throws at its Length check. iDestSheetNo stays -1 unless the lookup runs, and both
        /// an invalid name and a creator error return iErrorSheetName.
        /// </summary>
        public int GetSheetNoTr(string stSheetName, out int iDestSheetNo, object objBook)
        {
            int iResult = objVerify.iNormal;
            iDestSheetNo = -1;

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;
                
                if (IsValidSheetName(stSheetName))
                {
                    iDestSheetNo = objXlsxCreator.SheetNo2(stSheetName);

                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorSheetName;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorSheetName;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }

        }

        /// <summary>
        /// Returns a sheet's name through stDestSheetName, which stays empty on failure. The test
        /// lets through numbers up to SheetCount - 1 and always lets 0 through; with 3 sheets, 0, 1
        /// and 2 pass and 3 fails. No lower bound is checked here, so a negative number reaches the
        /// creator.
        /// </summary>
        public int GetSheetNameTr(int iSheetNo, out string stDestSheetName, object objBook)
        {
            int iResult = objVerify.iNormal;
            stDestSheetName = string.Empty;

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;
                
                if (iSheetNo <= iSheetCount -1 || iSheetNo == 0)
                {
                    stDestSheetName = objXlsxCreator.SheetName2(iSheetNo);

                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorSheetName;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorSheetName;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }

        }

        /// <summary>
        /// 複写することで、指定のシート名の指定シートを右に作成する。
        /// </summary>
        public int CopySheetTr(int iTargetSheetNo, string stSheetName, object objBook)
        {
            // Copies a sheet and places the copy at position SheetCount, after the existing
            // sheets, under stSheetName. The name is validated first, and an invalid one returns
            // iErrorSheetName without copying. SheetNo isn't changed here.
            int iResult = objVerify.iNormal;
            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                if ((iMinValue <= iTargetSheetNo) && (iTargetSheetNo <= iSheetCount))
                {
                    if (IsValidSheetName(stSheetName))
                    {
                        // 右側にコピー
                        objXlsxCreator.CopySheet(iTargetSheetNo, iSheetCount, stSheetName);
                    }
                    else
                    {
                        iResult = iErrorSheetName;
                        return iResult;
                    }

                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorSheetCopy;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorNotFoundSheet;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
        }

        /// <summary>
        /// 指定シートから、指定シート数だけ削除
        /// </summary>
        public int DeleteSheetTr(int iTargetSheetNo, int iDeleteCount, object objBook)
        {
            // Deletes iDeleteCount sheets starting at iTargetSheetNo, as long as start plus count
            // doesn't exceed SheetCount. Example: with 5 sheets, start 3 and count 2 gives 5 and
            // passes; count 3 gives 6 and returns iErrorNotFoundSheet.
            int iResult = objVerify.iNormal;
            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                if ((iMinValue <= iTargetSheetNo) && (iTargetSheetNo <= iSheetCount) && ((iTargetSheetNo + iDeleteCount) <= iSheetCount))
                {
                    objXlsxCreator.DeleteSheet(iTargetSheetNo, iDeleteCount);

                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorSheetDelete;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorNotFoundSheet;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
        }

        /// <summary>
        /// ある行を指定行に複数行コピーし、他シートの指定セルに貼付けを行う。
        /// メソッための、ダミー作成メソッド
        /// </summary>
        public int RowPasteByOtherSheetTr(int iTargetSheetNo, int iTargetRow, int iDestSheetNo, int iDestRow, object objBook)
        {
            // Copies one row on the source sheet, switches to the destination sheet and pastes it
            // at iDestRow. Success returns 0 here rather than objVerify.iNormal, and both a source
            // sheet out of range and a creator error come back as iErrorSetData. The destination
            // sheet is only checked for being non-negative.
            int iResult = 0;
            if (iTargetSheetNo < iMinValue || iDestSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if ((iTargetRow < 0) || (iMaxRowNumber <= iTargetRow))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if ((iDestRow < 0) || (iMaxRowNumber <= iDestRow))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                if ((iMinValue <= iTargetSheetNo) && (iTargetSheetNo <= iSheetCount))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;

                    // 行をコピーする
                    objXlsxCreator.RowCopy(iTargetRow);

                    objXlsxCreator.SheetNo = iDestSheetNo;

                    // 行を貼付する
                    objXlsxCreator.RowPaste(iDestRow);

                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorSetData;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorSetData;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
        }

        /// <summary>
        /// ある行をコピーし、指定した行にコピーした行を入れる。
        /// </summary>
        public int RowCopyToInsertTr(int iTargetSheetNo, int iTargetRow, int iDestRow, object objBook)
        {
            // Copies a row and inserts the copy at iDestRow on the same sheet through
            // RowInsertCopied. Success returns 0, and a source sheet out of range returns
            // iErrorSetData rather than iErrorNotFoundSheet.
            int iResult = 0;
            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if ((iTargetRow < 0) || (iMaxRowNumber <= iTargetRow))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if ((iDestRow < 0) || (iMaxRowNumber <= iDestRow))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                if ((iMinValue <= iTargetSheetNo) && (iTargetSheetNo <= iSheetCount))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;

                    // 行をコピーする
                    objXlsxCreator.RowCopy(iTargetRow);

                    // No sheet switch happens between copy and insert, so the inserted row always
                    // lands on the source sheet.
                    objXlsxCreator.RowInsertCopied(iDestRow);

                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorSetData;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorSetData;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
        }

        /// <summary>
        /// 指定した行数行を挿入する
        /// </summary>
        public int InsertRowsTr(int iTargetSheetNo, int iTargetRow, int iInsertRowCount, object objBook)
        {
            // Inserts iInsertRowCount rows at iTargetRow. A count of 0 passes the check and is
            // handed to the creator. Success returns 0, and a sheet out of range returns
            // iErrorSetData.
            int iResult = 0;
            if (iTargetSheetNo < iMinValue)
            {
                iResult = iErrorSheetNumber;
                return iResult;
            }

            if ((iTargetRow < 0) || (iMaxRowNumber <= iTargetRow))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if ((iInsertRowCount < 0) || (iMaxRowNumber <= iInsertRowCount))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                int iSheetCount = objXlsxCreator.SheetCount;

                if ((iMinValue <= iTargetSheetNo) && (iTargetSheetNo <= iSheetCount))
                {
                    objXlsxCreator.SheetNo = iTargetSheetNo;

                    objXlsxCreator.RowInsert(iTargetRow, iInsertRowCount);

                    ErrorNo eResultError = objXlsxCreator.ErrorNo;
                    if (eResultError.ToString() == stNoErrorExcelCreator)
                    {
                        return iResult;
                    }
                    else
                    {
                        iResult = iErrorSetData;
                        return iResult;
                    }
                }
                else
                {
                    iResult = iErrorSetData;
                    return iResult;
                }

            }
            else
            {
                iResult = iErrorNotYetResource;
                return iResult;
            }
        }

        /// <summary>
        /// 座標でセルの属性を設定/変更
        /// </summary>
        public int SetFontPointInCellTr(int iTargetSheetNo, int iTargetCellX, int iTargetCellY, int fontPoint, object objBook)
        {
            // Sets one cell's font size in points. As in CoodinateCellAttribute, the sheet check
            // happens after SelectBook, a not-ready instance still returns iNormal, and ErrorNo
            // isn't read.
            int iResult = objVerify.iNormal;
            if ((iTargetCellX < 0) || (iMaxColumnNumber <= iTargetCellX))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if ((iTargetCellY < 0) || (iMaxRowNumber <= iTargetCellY))
            {
                iResult = iErrorCoordinateNumber;
                return iResult;
            }

            if (bIsReady)
            {
                objXlsxCreator.SelectBook(objBook);
                // 処理は成功するが、帳票はもっと細かいエラー理由を返すことと、通知の方法を変更すること
                int iSheetCount = objXlsxCreator.SheetCount;
                if ((iTargetSheetNo < iMinValue) || (iSheetCount < iTargetSheetNo))
                {
                    iResult = iErrorSheetNumber;
                    return iResult;
                }

                objXlsxCreator.SheetNo = iTargetSheetNo;

                objXlsxCreator.Pos(iTargetCellX, iTargetCellY).Attr.FontPoint = fontPoint;
            }
            return iResult;

        }

        #region シート名有効性チェック/ExitsTemplateノ存在チェック
        /// <summary>
        /// Applies the sheet-name rules used before lookup and copy: at most 31 characters, none of
        /// the listed characters, and not containing the string 履歴. Example: A/B loses its slash in
        /// the Replace, leaving 2 characters against 3, so it fails. An empty name passes every
        /// test, and null throws at Length.
        /// </summary>
        private bool IsValidSheetName(string stTarget)
        {
            bool bResult = true;

            int iMaxSheetNameSize = iMaxSheetNameLength;
            // シート名が既定の文字数より大きいならば無効名とする
            if (iMaxSheetNameSize < stTarget.Length)
            {
                return false;
            }

            //\\／：*？［］を含むシート名は無効
            string stValid = Regex.Replace(stTarget, @"[:\\?\[\]\/*：￥＼？［］／＊]", "");
            // The pattern strips both ASCII and full-width forms of the listed characters, so any
            // change in length means at least one of them was present.
            if (stValid.Length != stTarget.Length)
            {
                return false;
            }

            // シート名に「履歴」という文字列が含まれているならば無効名とする（エクセルの謎制限）
            if (stTarget.Contains("履歴"))
            {
                bResult = false;
            }
            return bResult;
        }
        

        /// <summary>
        /// Resolves a template name to a public property of the resources class by reflection and
        /// remembers it in objProperty for GetTemplateToExcelFileForm. A name that matches no
        /// property returns false and leaves objProperty as it was, so a value from an earlier call
        /// can remain.
        /// </summary>
        private bool ExistsTemplate(string stTargetTemplateName)
        {
            bool bResult = false;
            try
            {
                //ドロップでの画面出力判定の変わりにメソッド出力の追加で使い分け。
                PropertyInfo objFindProperty = typeof(ResourceDLL.Properties.Resources).GetProperty(stTargetTemplateName);

                if (objFindProperty == null)
                {
                    return bResult;
                }
                else
                {
                    objProperty = objFindProperty;
                    bResult = true;
                    return bResult;
                }
            }
            catch (System.NullReferenceException)
            { 
                return bResult; 
            }
        }
        #endregion

    }
}
