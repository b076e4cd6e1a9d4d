/*
 * Fills the summary report template with header values and saves it as an Excel copy or a PDF
 * under a generated name. ExportForExcelFile is the entry point: it stores the caller's header
 * dictionary, initializes the ExcelCreate helper with report kind 7 and opens the template book.
 * It writes the cells through ExportForSummaryReport, using the position table built in the
 * constructor, then closes the book and hands off to ExportFile. The file name combines the report
 * title, the selected contractor name, a construction code and a timestamp, all read from the
 * shared CurrentCondition instance.
 */
using BrisaTra;
using RensaRix.Controller.CommonController;
using ExcelCreateTools;
using RensaRix.Common;
using System;
using System.Collections.Generic;
using System.IO;

namespace RensaRix.Model.Ver2103
{
    /// <summary>
    /// 掛金充当実績総括表を出力する
    /// </summary>
    public class OutputSummaryReportFileModel : BaseModel
    {
        /// <summary> 出力対象帳票区分 1:建設業退職金共済制度就労状況日報 2:通勤状況報告書 3:就労状況確認報告書 4:建設業退職金共済証紙受払簿 5:大阪府_就労状況日報 6:月別就労者および受領印確認表 7:大阪府建設業建設業退職金共済制度掛金充当実績総括します。 </summary>
        private const int FormatKindSummryReport = 7;

        /// <summary> エクセルファイル拡張子 </summary>
        public const string OutputTypeExcel = "excel";

        /// <summary> Pdfファイル拡張子 </summary>
        public const string OutputTypePdf = "pdf";

        /// <summary>
        /// Created once in the constructor with the temporary directory as its working folder, and
        /// disposed at the end of ExportForExcelFile on both the success and the exception path.
        /// </summary>
        private readonly ExcelCreate _objExcelCreator;
        /// <summary>
        /// Workbook handle filled by StartTran as an out argument and passed to every cell write
        /// and to EndTran; it is cleared after the run.
        /// </summary>
        private object _objExcelBook;
        /// <summary>
        /// Shared instance that supplies the temporary directory and the selected contractor and
        /// construction values used in the file name.
        /// </summary>
        private CurrentCondition _objCurrentCond = CurrentCondition.GetInstance();
        /// <summary> 一時作業スペース </summary>
        public string WorkSpacePath { get; set; }

        /// <summary> 出力先 </summary>
        public string OutputPath { get; set; }

        /// <summary> 出力結果格納先 </summary>
        public string ResultPath { get; set; }

        /// <summary> ヘッダー情報格納先 </summary>
        private Dictionary<string, string> _objGetHeaderInfo = new Dictionary<string, string>();
        /// <summary> ヘッダーデータのマッピング </summary>
        private List<string>[] _lstSetHeaderDataMapping = new List<string>[0];
        #region 出力先ファイル名

        /// <summary> 出力先ファイル名</summary>
        private static readonly string ExportTargetFileName = "建設業退職金共済制度掛金充当実績総括表";

        #endregion

        /// <summary> 書き込み行数（上部） </summary>
        static readonly int ExportTopHeaderCount = 22;

        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="stOutputPath">出力先</param>
        public OutputSummaryReportFileModel(String stOutputPath)
        {
            this.WorkSpacePath = _objCurrentCond.TemporaryDirectoryPath.ToString();
            this.OutputPath = stOutputPath;
            this._objExcelCreator = new ExcelCreate(this.WorkSpacePath);
            // The mapping table must exist before ExportForSummaryReport runs, so it is built here
            // once rather than for each export.
            SetDataMappingInfo();
        }

        /// <summary>
        ///　エクセルファイルを出力します。
        /// </summary>
        /// <returns>正常終了するとゼロ</returns>
        public int ExportForExcelFile(Dictionary<string, string> dicHeaderInfo, string outputType)
        {
            // 成否判定
            int iResult = CommonLogic.DEFINE_SUCCESS;

            // Replaces the header values for this run. ExportForSummaryReport looks up every
            // mapping key in this dictionary, so a missing key throws KeyNotFoundException inside
            // the try block.
            _objGetHeaderInfo = dicHeaderInfo;

            try
            {
                // Excelを初期化する
                int iInitializeCode = this._objExcelCreator.Initialize(ExportTargetFileName, WorkSpacePath, FormatKindSummryReport);
                // A status code greater than the success value stops the export and is returned to
                // the caller unchanged.
                if (iResult < iInitializeCode)
                {
                    return iInitializeCode;
                }

                // 帳票ファイルを開く
                int iStartTranCodeForm = this._objExcelCreator.StartTran(0, this._objExcelCreator.ActiveTemplateBookNameForm031.ToString(),
                    out this._objExcelBook);
                // Same check for opening the template book; on success, _objExcelBook holds the
                // workbook that the cell writes target.
                if (iResult < iStartTranCodeForm)
                {
                    return iStartTranCodeForm;
                }

                // エクセルファイルに収録
                iResult = ExportForSummaryReport();

                int iEndTranCode = this._objExcelCreator.EndTran(this._objExcelBook);
                if (iResult < iEndTranCode)
                {
                    return iEndTranCode;
                }

                // Runs after EndTran, so the copy or conversion works from the same template book
                // path that StartTran opened and the cells were written into.
                ExportFile(outputType);

                this._objExcelBook = null;
                this._objExcelCreator.Dispose();

            }
            catch (Exception ex)
            {
                // Releases the workbook reference and the helper as the success path does, logs
                // the message and stack trace, then rethrows to the caller.
                this._objExcelBook = null;
                this._objExcelCreator.Dispose();
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw ex;
            }
            return iResult;
        }

        /// <summary>
        /// マッピングデータを取得
        /// </summary>
        private void SetDataMappingInfo()
        {

            // Each entry is a header key followed by two integers kept as strings, which
            // ExportForSummaryReport parses and passes as the cell position arguments. The table
            // holds 22 entries, matching ExportTopHeaderCount, and the writes follow its order.
            // For example, "owner_name" sends dicHeaderInfo["owner_name"] with positions 3 and 6.
            this._lstSetHeaderDataMapping = new List<string>[]
            {
                new List<string> { "NowYear"  ,"24" ,"4"},       // 作成日年
                new List<string> { "NowMonth"   ,"26" ,"4"},        // 作成日月
                new List<string> { "NowDay"  ,"28" ,"4" },       // 作成日日
                new List<string> { "owner_name"  ,"3" ,"6" },       // 元請名称
                new List<string> { "Address"  ,"15" ,"8" },       //所在地
                new List<string> { "contractor_name"  ,"15" ,"10" },       // 事業主名称
                new List<string> { "kyosai_keiyaku_code"  ,"4" ,"12" },       // 共済契約者番号
                new List<string> { "ccus_company_id"  ,"4" ,"14" },       // CCUS事業者ID
                new List<string> { "construction_name"  ,"4" ,"16"  },       // 工事名称
                new List<string> { "site_id"        ,"4" ,"18"  },　       // 現場ID
                new List<string> { "StartYear"  ,"8" ,"20"   },       //就労期間開始年
                new List<string> { "StartMonth"  ,"10" ,"20"   },       //就労期間開始月
                new List<string> { "StartDay"  ,"12" ,"20"   },       //就労期間開始日
                new List<string> { "EndYear"  ,"16" ,"20"   },       //就労期間終了年
                new List<string> { "EndMonth"  ,"18" ,"20"   },       //就労期間終了月
                new List<string> { "EndDay"  ,"20" ,"20"   },       //就労期間終了日
                new List<string> { "year"  ,"17" ,"20"   },       //掛金納付年月年
                new List<string> { "month"  ,"19" ,"20"   },       //掛金納付年月月
                new List<string> { "day"  ,"21" ,"20"   },       //掛金納付年月日
                new List<string> { "WorkingDays"  ,"21" ,"34"   },       //延就労日数
                new List<string> { "TotalCompanies"  ,"21" ,"39"   },       //延事業所数
                new List<string> { "Workers"  ,"21" ,"41"   },       //延就労者数
            };     
        }

        
        /// <summary>
        ///　総括表ExcelBookに対して、エクセルファイルに出力をします。
        /// </summary>
        /// <returns>正常終了するとゼロ</returns>
        public int ExportForSummaryReport()
        {
            // 成否判定
            int iResult = CommonLogic.DEFINE_SUCCESS;
            // Stays 0 for every write and is passed as the first argument of each cell write.
            int row = 0;
            // Sized by ExportTopHeaderCount, not by the mapping table, so the two counts must
            // agree. One extra mapping entry would overflow the array, and one fewer would leave a
            // null position that int.Parse rejects.
            string[,] tmp = new string[ExportTopHeaderCount, 3];
            int temp = 0;
            foreach (List<string> lstListTemp in _lstSetHeaderDataMapping)
            {
                // Column 0 holds the looked-up header value; columns 1 and 2 copy the two
                // positions from the mapping entry.
                tmp[temp, 0] = _objGetHeaderInfo[lstListTemp[0].ToString()];
                tmp[temp, 1] = lstListTemp[1].ToString();
                tmp[temp, 2] = lstListTemp[2].ToString();
                temp++;
            }
            // The first code above the success value returned by the helper ends the loop and is
            // returned, leaving the remaining cells unwritten.
            for (int i = 0; i < ExportTopHeaderCount; i++)
            {
                // A one-element list, so each header field fills exactly one cell.
                var lstHeaderData = new List<string>()
                {
                    tmp[i,0]
                };

                // 帳票
                int iSetCode = this._objExcelCreator.SetDataInCellHorisontalTr<string>(row,int.Parse(tmp[i, 1]), int.Parse(tmp[i, 2]), lstHeaderData, this._objExcelBook);
                if (iResult < iSetCode)
                {
                    return iSetCode;
                }
            }
            return iResult;
        }
        /// <summary>
        /// ファイルの出力／移動／表示を行う。
        /// </summary>
        private void ExportFile(string outputType)
        {

            // 出力帳票名をセット
            string fileNameHeader = ExportTargetFileName;

            // 全体のファイル名をセット
            string exportFileName = string.Empty;

            // Returns the name without an extension; the branches below append the .xlsx or .pdf
            // constant from the base class.
            exportFileName = this.GetExportFileName(
                fileNameHeader);

            // Any outputType other than the two public constants writes nothing and leaves
            // ResultPath unchanged.
            if (outputType == OutputTypeExcel)
            {
                // Copies the written template book into OutputPath, overwriting any file of the
                // same name.
                File.Copy(this._objExcelCreator.ActiveTemplateBookNameForm031, Path.Combine(this.OutputPath, exportFileName + FileNameExtentionXlsx), true);
                ResultPath = Path.Combine(this.OutputPath, exportFileName + FileNameExtentionXlsx);

            }
            else if (outputType == OutputTypePdf)
            {
                // Produces the PDF under the export name; the copy below then reads it from
                // WorkSpacePath.
                this._objExcelCreator.CreatePdfFromExcelFile(this._objExcelCreator.ActiveTemplateBookNameForm031, exportFileName + FileNameExtentionPdf, 0);

                // Copying is skipped when OutputPath is empty or equals the workspace, where the
                // PDF already sits.
                if (!string.IsNullOrEmpty(this.OutputPath)
                    && !this.OutputPath.Equals(this.WorkSpacePath))
                {

                    File.Copy(Path.Combine(this.WorkSpacePath, exportFileName + FileNameExtentionPdf), Path.Combine(this.OutputPath, exportFileName + FileNameExtentionPdf), true);
                }

                // Set even when no copy was made; with an empty OutputPath, Path.Combine returns
                // just the file name.
                ResultPath = Path.Combine(this.OutputPath, exportFileName + FileNameExtentionPdf);
            }

        }

        /// <summary>
        /// 書き出しのファイル名のみを作成して取得する
        /// </summary>
        private string GetExportFileName(string fileNameHeader)
        {
            // 出力クラスのフィールド値より、帳票出力名、作成年月日格納
            // 帳票出力名の作成
            string exportTargetFileName = fileNameHeader;

            // 出力作成年月日の作成
            DateTime dtmNow = DateTime.Now;
            // Resolution is one second, so two exports with the same contractor and construction
            // within one second produce the same name, and the later copy overwrites the earlier
            // file.
            string stNowDate = dtmNow.ToString("yyyyMMddHHmmss");

            // 元請名格納変数
            string stMotouke;

            // The application construction code takes priority; the plain selected construction
            // code is used only when the application code is null or empty.
            if (!string.IsNullOrEmpty(this._objCurrentCond.SelectedApplicationConstructionCode))
            {
                stMotouke = this._objCurrentCond.SelectedApplicationConstructionCode;
            }
            else
            {
                stMotouke = this._objCurrentCond.SelectedConstructionCode;
            }

            // 帳票名_会社名_工事名_yyyymmddhhmmss の形式とする
            string fileNameCombine = exportTargetFileName + FileNameConnector + FileNamePrime
                                                          + Util.RemoveProhibitFilePathCharSupportingSqlite(this._objCurrentCond.SelectedContractorKyosaiKeiyakuName)
                                                          + FileNameConnector
                                                          + Util.RemoveProhibitFilePathCharSupportingSqlite(stMotouke)
                                                          + FileNameConnector
                                                          + stNowDate;



            // The result is the title, connector, prefix, contractor name, connector, construction
            // code, connector and 14-digit timestamp. Forbidden path characters are stripped from
            // the contractor name and the code only.
            return fileNameCombine;
        }
    }

}
