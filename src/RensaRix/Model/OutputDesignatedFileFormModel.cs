/*
 * Fills Excel templates for the consignment forms and the related lists, then writes the results
 * as Excel or PDF files. ExportForExcelFile is the entry point. It checks its arguments, stores
 * the header dictionary, database control and output kind in fields, and loads a template chosen
 * by format number. It then either opens a sheet transaction itself or leaves that to the form
 * method. The form methods read header values through mapping tables of key, row and column, write
 * them into the book held in _objExcelBook, and close the transaction with EndTran before copying
 * or converting the file. Most step results end the sequence when they exceed the current result.
 */
using ExcelCreateTools;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.View;
using RensaRix.ViewModel.Ver2010;
using RensaRix.ViewModel.Ver2103;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace RensaRix.Model
{
    /// <summary>
    /// Excel受託関連で使用しているクラス
    ///  iOutputKind:   1 = Excel / 2 = Pdf / 3 = Excel + Pdf
    /// </summary>
    public partial class OutputDesignatedFileFormModel : BaseModel
    {
        // テンプレート情報
        public string TemplateName { get; set; }
        /// <summary>
        /// Temporary directory taken from CurrentCondition in the constructor; the Excel creator
        /// works here, and ExportForForm10 reads its generated PDF from here before copying it.
        /// </summary>
        public string WorkSpacePath { get; set; }
        /// <summary>
        /// User-chosen destination folder; ExportForForm10 and ExportForForm3 copy finished Excel
        /// files here, overwriting existing ones.
        /// </summary>
        public string OutputPath { get; set; }
        public string ExportPath { get; set; }
        /// <summary>
        /// The six per-form Excel and PDF switches below are each set to 1 by the constructor.
        /// </summary>
        public int FormType2Excel { get; set; }
        public int FormType4Excel { get; set; }
        public int FormType5Excel { get; set; }
        public int FormType2Pdf { get; set; }
        public int FormType4Pdf { get; set; }
        public int FormType5Pdf { get; set; }
        /// <summary>
        /// Format number of the latest ExportForExcelFile call. It is recorded before the template
        /// loads, so it keeps the value even when that call fails afterwards.
        /// </summary>
        public int SelectedFormType { get; set; }
        /// <summary>
        /// Set only by ExportForForm10, to the workspace path of the produced file: the .xlsx name
        /// for output kind 1 and the .pdf name for kind 2. Kind 3 leaves it unchanged.
        /// </summary>
        public string ResultPath { get; set; }
        // 複数出力用
        public List<HashMap> ListTemplateFile { get; set; }

        // 在職者様式5号出力時の分割対象日付用パラメータ
        public bool TemplateExcel5Flg { get; set; }
        public string SplitExcel5ReportStartDay { get; set; }
        public string SplitExcel5ReportEndDay { get; set; }
        public List<string> SplitExcel5DaysList { get; set; }

        public bool IsRepresentative { get; set; }


        // 定数
        public const int WorkerInfoGenerateTypePDF = 1;
        public const int WorkerInfoGenerateTypeEXCEL = 2;
        public const int WorkerInfoByConstructionGenerateTypePDF = 1;
        public const int WorkerInfoByConstructionGenerateTypeEXCEL = 2;

        /// <summary>
        /// 事務委託Excel出力用のテンプレート名(平成２２年度健保様式）
        /// </summary>
        private readonly string _stTemplateNameForm3 = "事務受託様式３号";
        /// <summary>
        /// 事務委託Excel出力用のテンプレート名(平成２７年度労災様式）
        /// </summary>
        private readonly string _stTemplateNameForm032 = "工事別共済証紙受払簿032号";
        /// <summary>
        /// 電子申し込み用紙のテンプレート名
        /// </summary>
        private readonly string _stTemplateNameForm10 = "電子申請利用申込書";
        /// <summary>
        /// Excel5号様式一覧テキストファイル出力用テンプレート名
        /// </summary>
        private readonly string _stTemplateNameInputForm5 = "Excel5号様式";
        /// <summary>
        /// Excel5号様式一覧テキストファイル出力用テンプレート名
        /// </summary>
        private readonly string _stTemplateNameInputForm5Prime = "Excel5号様式_元請用"; // 委託契約書出力用の、元請向け契約対象一覧用
        /// <summary>
        /// Excel5号様式一覧テキストファイル出力用テンプレート名
        /// </summary>
        private readonly string _stTemplateNameInputForm5Template = "Excel5号様式_空ファイル用";
        /// <summary>
        /// 事務委託Excel出力用のテンプレート名(平成２２年度健保様式３号＋平成２７年度労災様式濃淡＋平成２２年度健保様式濃淡）
        /// </summary>
        private readonly string _stTemplateNameFormALL = "事務受託様式一式";

        /// <summary>
        /// 被共済Excel出力用のテンプレート名(被共済者情報一覧_雇用別_様式濃淡）
        /// </summary>
        private readonly string _stTemplateNameFormWorkerInfo = "被共済者情報一覧_雇用別_";

        /// <summary>
        /// 被共済Excel出力用のテンプレート名(被共済者情報一覧_工事別_様式濃淡）
        /// </summary>
        private readonly string _stTemplateNameFormWorkerInfoByConstruction = "被共済者情報一覧_工事別_";

        /// <summary>
        /// 事務組合専用Excel出力用のテンプレート名
        /// </summary>
        private readonly string _stTemplateNameOfficeAssociation = "事務組合専用就労実績入力様式";

        /// <summary>
        /// 事務組合専用Excel出力用のファイル名
        /// </summary>
        private readonly string _stTemplateNameOfficeAssociationOutput = "事務組合専用就労実績入力様式テンプレート.xlsx";

        /// <summary>
        /// Excelファイルを作成するSpread
        /// </summary>
        private readonly ExcelCreateTools.ExcelCreate _objExcelCreator;

        /// <summary>
        /// 事務委託Excel対象のSpreadシート名
        /// </summary>
        DataTable _objGetWorkingHistory = new DataTable();

        /// <summary>
        /// DB操作用クラス
        /// </summary>
        SqliteController.DbControl _objDbControl;

        /// <summary>
        /// Shared condition object fetched once when the model is built; it supplies the temporary
        /// directory at construction and the electronic application status read by format 99.
        /// </summary>
        CurrentCondition _objCurrentCond = CurrentCondition.GetInstance();

        /// <summary>
        /// 事務委託Excel出力情報用
        /// </summary>
        Dictionary<string, string> _objGetHeaderInfo = new Dictionary<string, string>();

        /// <summary>
        /// 事務委託Excel出力情報区分
        /// </summary>
        private int _iOutputKind;

        /// <summary>
        /// Excel出力ファイル名(xlsm)
        /// </summary>
        private string ExportFileNameFormat5 = "";

        /// <summary>
        /// Excel出力ファイルのブックオブジェクト
        /// </summary>
        object _objExcelBook = null;

        /// <summary>
        /// 事務委託Excel出力シートマッピング情報
        /// </summary>
        private List<string>[] _lstSetTopHeaderDataMappingForm6 = new List<string>[0];
        /// <summary>
        /// Each element of these mapping arrays is a list read by the form methods as header key,
        /// row and column. The form 2 entries also carry a fourth value, the byte limit used by
        /// CoodinateCellAttribute.
        /// </summary>
        private List<string>[] _lstSetNextPgHeaderDataMappingForm6 = new List<string>[0];
        private List<string>[] _lstSetTopHeaderDataMappingForm5 = new List<string>[0];
        private List<string>[] _lstSetNextPgHeaderDataMappingForm5 = new List<string>[0];
        private List<string>[] _lstSetTopHeaderDataMappingForm4 = new List<string>[0];
        private List<string>[] _lstSetNextPgHeaderDataMappingForm4 = new List<string>[0];
        private List<string>[] _lstSetTopHeaderDataMappingForm3 = new List<string>[0];
        private List<string>[] _lstSetTopHeaderDataMappingForm032 = new List<string>[0];
        private List<string>[] _lstSetHeaderDataMappingForm2 = new List<string>[0];
        private List<string>[] _lstSetHeaderDataMappingForm10 = new List<string>[0];
        private List<string>[] _lstSetHeaderDataMappingFormWorkerInfo = new List<string>[0];
        private List<string>[] _lstSetHeaderDataMappingFormWorkerInfoByConstruction = new List<string>[0];
        /// <summary>
        /// OutputDesignatedFileFormModelクラスのコンストラクタ（各様式出力時に使用）
        /// </summary>
        /// <param name="stOutputPath">ユーザ指定出力パス</param>
        /// <param name="stExportPath">例外処理ログ出力ファイルパス</param>
        public OutputDesignatedFileFormModel(string stOutputPath, string stExportPath)
        {
            // Defaults to the combined template name; ExportForExcelFile passes template names to
            // Initialize directly instead of reading this property.
            TemplateName = this._stTemplateNameFormALL;
            WorkSpacePath = this._objCurrentCond.TemporaryDirectoryPath.ToString();
            OutputPath = stOutputPath;
            ExportPath = stExportPath;
            // One creator is bound to the workspace and reused by every export call on this
            // instance.
            this._objExcelCreator = new ExcelCreate(WorkSpacePath);

            // シート単位のデータマッピング定義
            this.SetDataMappingInfo();
            FormType2Excel = 1;
            FormType4Excel = 1;
            FormType5Excel = 1;
            FormType2Pdf = 1;
            FormType4Pdf = 1;
            FormType5Pdf = 1;
            // Starts empty and gains one map per ExportForForm10 call, so entries accumulate
            // across exports on the same instance.
            ListTemplateFile = new List<HashMap>();
            TemplateExcel5Flg = false;
            IsRepresentative = false;
        }

        /// <summary>
        /// Disposes the creator at garbage collection. ExportForExcelFile also disposes it when its
        /// try block completes or throws.
        /// </summary>
        ~OutputDesignatedFileFormModel()
        {
            _objExcelCreator.Dispose();
        }
        /// <summary>
        /// Excel出力の共通部分
        /// </summary>
        public int ExportForExcelFile(SqliteController.DbControl dbControl, Dictionary<string, string> dicHeaderInfo, int iOutputKind, int iFormatKind, object dataClass = null)
        {
            int iRet = 0;
            int iStepRet = 0;

            // A null database control is rejected with iErrorParamAbnormal before any field
            // changes; otherwise the header dictionary is kept for the form methods to read by
            // key.
            if (dbControl == null)
            {
                iRet = iErrorParamAbnormal;
                return iRet;
            }
            else { _objGetHeaderInfo = dicHeaderInfo; }
            _objDbControl = dbControl;

            // An output kind below 1 is rejected, though _objDbControl has already been stored.
            // Values above 3 pass here and then produce no file in the output switches of
            // ExportForForm10 and ExportForForm3.
            if (iOutputKind < 1)
            {
                iRet = iErrorParamAbnormal;
                return iRet;
            }
            else { _iOutputKind = iOutputKind; }

            SelectedFormType = iFormatKind;
            try
            {
                // Formats 1 to 4 and 99 open the transaction here, fill the sheets, delete
                // unneeded sheets, close with EndTran and call ExportFile. Formats 5, 6 and 10
                // only load a template and let the form method handle the transaction and output.
                // Any other number matches no case, and the call returns 0 after disposing the
                // creator.
                switch (iFormatKind)
                {
                    case 1: //事務委託Excel様式２号出力
                        iStepRet = this._objExcelCreator.Initialize(this._stTemplateNameFormALL, WorkSpacePath, iFormatKind);
                        // Before a form is filled iRet is 0, so any positive result from
                        // Initialize or StartTran is returned at once, while zero or negative
                        // results let the sequence continue.
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                        // Excel出力対象シートの指定（シート名・対象ブック）
                        iStepRet = this._objExcelCreator.StartTran(iForm2TargetSheetNo, this._objExcelCreator.ActiveWorkBookNameForm2.ToString(), out this._objExcelBook);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                        // From here iRet holds the form result. EndTran's result is returned only
                        // when it is larger, and a positive form result alone does not stop
                        // EndTran or ExportFile; it is returned at the end.
                        iRet = this.ExportForForm2();
                        // Sheet deletion results are not checked. Deletion runs after filling and
                        // before EndTran, so the closed book holds only the sheets that were kept.
                        this._objExcelCreator.DeleteSheetTr(iForm6TargetSheetNo, 12, this._objExcelBook); // 不要となったシートの削除
                        iStepRet = this._objExcelCreator.EndTran(this._objExcelBook);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                        // Runs only after EndTran has closed the book.
                        this.ExportFile();
                        break;

                    case 2: //事務委託Excel様式４号出力
                        iStepRet = this._objExcelCreator.Initialize(this._stTemplateNameFormALL, WorkSpacePath, iFormatKind);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                        // Excel出力対象シートの指定（シート名・対象ブック）
                        iStepRet = this._objExcelCreator.StartTran(iForm4TargetSheetNo, this._objExcelCreator.ActiveWorkBookNameForm4.ToString(), out this._objExcelBook);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                        iRet = this.ExportForForm4();
                        this._objExcelCreator.DeleteSheetTr(iForm4NextPageSheetNo, 7, this._objExcelBook); // 不要となったシートの削除
                        this._objExcelCreator.DeleteSheetTr(iForm2TargetSheetNo, 5, this._objExcelBook); // 不要となったシートの削除
                        iStepRet = this._objExcelCreator.EndTran(this._objExcelBook);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                        this.ExportFile();
                        break;

                    case 3: //事務委託Excel様式５号出力
                        iStepRet = this._objExcelCreator.Initialize(this._stTemplateNameFormALL, WorkSpacePath, iFormatKind);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                        // Excel出力対象シートの指定（シート名・対象ブック）
                        iStepRet = this._objExcelCreator.StartTran(iForm5TargetSheetNo, this._objExcelCreator.ActiveWorkBookNameForm5.ToString(), out this._objExcelBook);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                        // A null dataClass takes the parameterless overload. Otherwise it must be
                        // a List<int>; any other type throws InvalidCastException, which the catch
                        // below logs and rethrows.
                        if (dataClass == null)
                            iRet = this.ExportForForm5();
                        else
                            iRet = this.ExportForForm5((List<int>)dataClass);
                        this._objExcelCreator.DeleteSheetTr(iForm5NextPageSheetNo, 3, this._objExcelBook); // 不要となったシートの削除
                        this._objExcelCreator.DeleteSheetTr(iForm2TargetSheetNo, 9, this._objExcelBook); // 不要となったシートの削除
                        iStepRet = this._objExcelCreator.EndTran(this._objExcelBook);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                        this.ExportFile();
                        break;

                    case 4: //事務委託Excel様式６号出力
                        iStepRet = this._objExcelCreator.Initialize(this._stTemplateNameFormALL, WorkSpacePath, iFormatKind);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                        // Excel出力対象シートの指定（シート名・対象ブック）
                        iStepRet = this._objExcelCreator.StartTran(iForm6TargetSheetNo, this._objExcelCreator.ActiveWorkBookNameForm6, out this._objExcelBook);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                        iRet = this.ExportForForm6();
                        this._objExcelCreator.DeleteSheetTr(iForm6NextPageSheetNo, 11, this._objExcelBook); // 不要となったシートの削除
                        this._objExcelCreator.DeleteSheetTr(iForm2TargetSheetNo, 1, this._objExcelBook); // 不要となったシートの削除
                        iStepRet = this._objExcelCreator.EndTran(this._objExcelBook);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                        this.ExportFile();
                        break;

                    case 5: //事務委託Excel様式３号出力
                        // Formats 5, 6 and 10 use their own templates, and their form methods call
                        // StartTran, EndTran and the file output themselves, so no ExportFile
                        // follows.
                        iStepRet = this._objExcelCreator.Initialize(this._stTemplateNameForm3, WorkSpacePath, iFormatKind);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                        // dataClass must carry a Form3AllData; ExportForForm3 reads its notice
                        // flag, page list, summary and file name.
                        iRet = this.ExportForForm3((Form3AllData)dataClass);
                        break;

                    case 6: //工事別共済証紙受払簿032号出力
                        iStepRet = this._objExcelCreator.Initialize(this._stTemplateNameForm032, WorkSpacePath, iFormatKind);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                        iRet = this.ExportForForm032((Form032AllData)dataClass);
                        break;

                    case 10: //電子申請利用申込書出力
                        iStepRet = this._objExcelCreator.Initialize(this._stTemplateNameForm10, WorkSpacePath, iFormatKind);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                        iRet = this.ExportForForm10();
                        break;

                    case 103: // Excel様式５号一覧ファイルの出力（土木用）
                        // 契約状態がAGREEMENTだった場合
                        if (this._objGetHeaderInfo["DispConsignorAgreement"] != "True")
                        {
                            // 元請用テンプレート結合
                            iStepRet = this._objExcelCreator.Initialize(this._stTemplateNameInputForm5Prime, WorkSpacePath, iFormatKind);
                        }
                        // 契約状態が空のファイルだった場合
                        else if (this._objGetHeaderInfo["TemplateFlg"] == "True")
                        {
                            // 空ファイル用テンプレート結合
                            iStepRet = this._objExcelCreator.Initialize(this._stTemplateNameInputForm5Template, WorkSpacePath, iFormatKind);
                        }
                        // その他
                        else
                        {
                            // 通常テンプレート結合
                            iStepRet = this._objExcelCreator.Initialize(this._stTemplateNameInputForm5, WorkSpacePath, iFormatKind);
                        }
                        if (iRet < iStepRet) { return iStepRet; }
                        iRet = this.ExportForInputForm5();
                        break;

                    // Only TemplateFlg is checked here, and the fallback is the prime template, so
                    // this format never loads the plain Excel5号様式 template.
                    case 1031: // Excel様式５号一覧ファイルの出力（建築用：14歳以下含めて出力対応用）
                        // 契約状態が空のファイルだった場合
                        if (this._objGetHeaderInfo["TemplateFlg"] == "True")
                        {
                            // 空ファイル用テンプレート結合
                            iStepRet = this._objExcelCreator.Initialize(this._stTemplateNameInputForm5Template, WorkSpacePath, iFormatKind);
                        }
                        // その他
                        else
                        {
                            // 元請用テンプレート結合
                            iStepRet = this._objExcelCreator.Initialize(this._stTemplateNameInputForm5Prime, WorkSpacePath, iFormatKind);
                        }
                        if (iRet < iStepRet) { return iStepRet; }
                        iRet = this.ExportForInputForm5();

                        break;

                    // Writes forms 6, 2, 4 and 5 into one book opened on the form 6 sheet of
                    // ActiveWorkBookName. Each call overwrites iRet, so only the form 5 result is
                    // compared with EndTran and returned.
                    case 99: //Excel様式２号＋様式４号＋様式５号＋様式６号出力
                        iStepRet = this._objExcelCreator.Initialize(this._stTemplateNameFormALL, WorkSpacePath, iFormatKind);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                        // Excel出力対象シートの指定（シート名・対象ブック）
                        iStepRet = this._objExcelCreator.StartTran(iForm6TargetSheetNo, this._objExcelCreator.ActiveWorkBookName, out this._objExcelBook);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }

                        iRet = this.ExportForForm6();
                        //２号は電子申請使用の場合はデータは出さない。
                        if (_objCurrentCond.SelectedConstructionElectronicApplicationStatus != "Y")
                        {
                            iRet = this.ExportForForm2();
                        }

                        iRet = this.ExportForForm4();
                        if (dataClass == null)
                            iRet = this.ExportForForm5();
                        else
                            iRet = this.ExportForForm5((List<int>)dataClass);
                        // Next-page sheets left over after filling are trimmed before EndTran;
                        // these results are not checked either.
                        this._objExcelCreator.DeleteSheetTr(iForm5NextPageSheetNo, 3, this._objExcelBook); // 不要となったシートの削除
                        this._objExcelCreator.DeleteSheetTr(iForm4NextPageSheetNo, 3, this._objExcelBook); // 不要となったシートの削除
                        this._objExcelCreator.DeleteSheetTr(iForm6NextPageSheetNo, 3, this._objExcelBook); // 不要となったシートの削除
                        //２号は電子申請使用の場合はデータは出さない。
                        if (_objCurrentCond.SelectedConstructionElectronicApplicationStatus == "Y")
                        {
                            // ２号シートの削除
                            this._objExcelCreator.DeleteSheetTr(iForm2TargetSheetNo, 1, this._objExcelBook);
                        }
                        iStepRet = this._objExcelCreator.EndTran(this._objExcelBook);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                        this.ExportFile();
                        break;

                    case 21: //被共済者情報一覧（雇用別）
                        iStepRet = this._objExcelCreator.Initialize(this._stTemplateNameFormWorkerInfo, WorkSpacePath, iFormatKind);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                        iRet = this.ExportForFormWorkerInfo();
                        break;

                    case 22: //被共済者情報一覧（工事別）
                        iStepRet = this._objExcelCreator.Initialize(this._stTemplateNameFormWorkerInfoByConstruction, WorkSpacePath, iFormatKind);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                        iRet = this.ExportForFormWorkerInfoByConstruction();
                        break;

                    case 31: //事務組合専用就労実績入力様式(Excelファイルの出力)
                        iStepRet = this._objExcelCreator.Initialize(this._stTemplateNameOfficeAssociation, WorkSpacePath, iFormatKind);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                        iRet = this.ExportForInputFormOfficeAssociation();
                        break;
                }
                // Clears the book reference and disposes the creator after any switch case that
                // reaches the end. The early returns inside the switch leave before this point.
                _objExcelBook = null;
                this._objExcelCreator.Dispose();
            }
            catch (Exception ex)
            {
                // On any exception, the same release happens, then the message and stack trace are
                // logged and the exception is passed to the caller.
                _objExcelBook = null;
                this._objExcelCreator.Dispose();
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw ex;
            }
            return iRet;
        }

        /// <summary>
        /// [２号]
        /// 事務委託Excel出力処理
        /// </summary>
        public int ExportForForm2()
        {
            // Writes into the book already opened by the caller and neither starts nor ends a
            // transaction, so StartTran must have run first.
            int iRet = 0;

            // データ取得([元請方様式２号]) *SP/Spread共通

            // Excelファイルテンプレート修正業務
            int iTargetSheetNo = iForm2TargetSheetNo;

            //Header情報取得
            string[,] astHeaderInputData = new string[iExportTopHeaderCountForm2, 3];
            int iHeaderInputDataCount = 0;
            // Each mapping entry becomes one row: the header value with line feeds removed by
            // RemoveLF, then the row and column strings. A key missing from the header dictionary
            // throws.
            foreach (var d in _lstSetHeaderDataMappingForm2)
            {
                astHeaderInputData[iHeaderInputDataCount, 0] = ApplicationCommon.RemoveLF(this._objGetHeaderInfo[d[0].ToString()]);
                astHeaderInputData[iHeaderInputDataCount, 1] = d[1].ToString();
                astHeaderInputData[iHeaderInputDataCount, 2] = d[2].ToString();
                iHeaderInputDataCount++;
            }
            //Header情報編集
            for (int iCnt = 0; iCnt < iExportTopHeaderCountForm2; iCnt++)
            {
                List<string> objSetData = new List<string> { astHeaderInputData[iCnt, 0] };
                int iSetRet = this._objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, int.Parse(astHeaderInputData[iCnt, 1]), int.Parse(astHeaderInputData[iCnt, 2]), objSetData, this._objExcelBook);
                if (iRet < iSetRet)
                {
                    return iSetRet;
                }
            }

            // 団体名のセル属性調整
            this.CoodinateCellAttribute("OwnCompanyName", astHeaderInputData, this._objExcelBook);
            // 事業所名のセル属性調整
            this.CoodinateCellAttribute("Address", astHeaderInputData, this._objExcelBook);
            // 現場名のセル属性調整
            this.CoodinateCellAttribute("ConstructionName", astHeaderInputData, this._objExcelBook);
            // 共済契約者名のセル属性調整
            this.CoodinateCellAttribute("OwnKyosaiKeiyakuName2", astHeaderInputData, this._objExcelBook);

            return iRet;
        }

        /// <summary>
        /// [１０号]
        /// 事務委託Excel出力処理
        /// </summary>
        public int ExportForForm10()
        {
            int iRet = 0;

            // Opens its own transaction on sheet 0 of the form 10 book; the caller only loaded the
            // template.
            int iStepRet = this._objExcelCreator.StartTran(0, this._objExcelCreator.ActiveWorkBookNameForm10.ToString(), out this._objExcelBook);
            if (iRet < iStepRet)
            {
                return iStepRet;
            }

            //Header情報取得
            string[,] astHeaderInputData = new string[iExportTopHeaderCountForm10, 3];
            int iHeaderInputDataCount = 0;
            foreach (var d in _lstSetHeaderDataMappingForm10)
            {
                // Unlike forms 2 and 3, values are written as stored, without RemoveLF.
                astHeaderInputData[iHeaderInputDataCount, 0] = this._objGetHeaderInfo[d[0].ToString()];
                astHeaderInputData[iHeaderInputDataCount, 1] = d[1].ToString();
                astHeaderInputData[iHeaderInputDataCount, 2] = d[2].ToString();
                iHeaderInputDataCount++;
            }
            //Header情報編集
            for (int iCnt = 0; iCnt < iExportTopHeaderCountForm10; iCnt++)
            {
                List<string> objSetData = new List<string> { astHeaderInputData[iCnt, 0] };
                iStepRet = this._objExcelCreator.SetDataInCellHorisontalTr(0, int.Parse(astHeaderInputData[iCnt, 1]), int.Parse(astHeaderInputData[iCnt, 2]), objSetData, this._objExcelBook);
                if (iRet < iStepRet)
                {
                    return iStepRet;
                }
            }

            iStepRet = this._objExcelCreator.EndTran(this._objExcelBook);
            if (iRet < iStepRet)
            {
                return iStepRet;
            }

            // ファイル名Format
            string stFileNameFormat = GetExportFileName10(_stExportTargetFileNameHeaderForm10);

            // ファイルの出力
            // ファイル名
            HashMap olFile = new HashMap();

            // Kind 1 copies the workbook to OutputPath and records that path in the map, while
            // ResultPath points to the same file name in the workspace.
            switch (this._iOutputKind)
            {
                // Excel出力
                case 1:
                    File.Copy(this._objExcelCreator.ActiveWorkBookName, Path.Combine(OutputPath, stFileNameFormat + FileNameExtentionXlsx), true); // 閲覧状態で上書きすると、エラーではじいている

                    ResultPath = Path.Combine(WorkSpacePath, stFileNameFormat + FileNameExtentionXlsx);
                    olFile.Put("OutputFileName", Path.Combine(OutputPath, stFileNameFormat + FileNameExtentionXlsx));
                    break;
                // PDF
                case 2:
                    // The PDF is created under the workspace name and copied only when OutputPath
                    // is non-empty and differs from the workspace, so a workspace destination uses
                    // the PDF in place.
                    this._objExcelCreator.CreatePdfFromExcelFile(this._objExcelCreator.ActiveWorkBookName, stFileNameFormat + FileNameExtentionPdf, 0);
                    if (!string.IsNullOrEmpty(OutputPath) && !OutputPath.Equals(WorkSpacePath))
                    {
                        File.Copy(Path.Combine(this.WorkSpacePath, stFileNameFormat + FileNameExtentionPdf), Path.Combine(this.OutputPath, stFileNameFormat + FileNameExtentionPdf), true);
                    }

                    ResultPath = Path.Combine(WorkSpacePath, stFileNameFormat + FileNameExtentionPdf);
                    olFile.Put("OutputFileName", Path.Combine(OutputPath, stFileNameFormat + FileNameExtentionPdf));
                    break;
                // Excel + PDF
                case 3:
                    // The Excel copy happens first. A NotSupportedException from the PDF step is
                    // logged and swallowed, keeping the Excel copy, while other exceptions
                    // propagate. This branch puts no OutputFileName, and ResultPath is not set.
                    File.Copy(this._objExcelCreator.ActiveWorkBookName, Path.Combine(this.OutputPath, stFileNameFormat + FileNameExtentionXlsx), true);
                    try
                    {
                        this._objExcelCreator.CreatePdfFromExcelFile(this._objExcelCreator.ActiveWorkBookName, stFileNameFormat + FileNameExtentionPdf, 0);

                        File.Copy(Path.Combine(this.WorkSpacePath, stFileNameFormat + FileNameExtentionPdf), Path.Combine(this.OutputPath, stFileNameFormat + FileNameExtentionPdf), true);
                    }
                    catch (NotSupportedException ex)
                    {
                        Console.WriteLine(ex);
                        NLogger.Error(ex.Message);
                        NLogger.Error(ex.StackTrace);
                    }
                    break;
                default:
                    break;
            }
            // The map is added for every kind, including the default, so each call adds exactly
            // one entry even when it has no OutputFileName.
            ListTemplateFile.Add(olFile); // 複数ファイル出力対応
            return iRet;
        }

        // 会社名・事業所名等のセル属性調整
        // 自動改行する文字数を超える場合のみ、セルの属性を変更する。
        private void CoodinateCellAttribute(string key, string[,] header, object objExcelBook)
        {
            // p counts mapping entries to reach the header row with the same index. The loop stops
            // at the first matching key, and an unknown key changes nothing.
            int p = 0;
            // データ取得([ExcelTemplateForm])
            foreach (var _obj in this._lstSetHeaderDataMappingForm2)
            {
                if (_obj[0] == key)
                {
                    // 自動改行する文字数を超える場合のみ処理をする。
                    byte[] b = System.Text.Encoding.GetEncoding("Shift_JIS").GetBytes(header[p, 0]);
                    int iKaigyoSu = int.Parse(_obj[3]);
                    if (b.Length > iKaigyoSu)
                    {
                        int row = int.Parse(_obj[1]);
                        int col = int.Parse(_obj[2]); // Excelは、１始まり

                        // 各セルのPropertyを変更する
                        this._objExcelCreator.CoodinateCellAttribute(0, row, col, objExcelBook);
                    }
                    break;
                }
                p++;
            }
        }

        /// <summary>
        /// [３号]
        /// 事務委託Excel出力処理
        /// </summary>
        public int ExportForForm3(Form3AllData AllData3)
        {
            // Opens its own transaction on sheet 0 of the form 3 book. The header array is sized
            // from the form 3 mapping, so every entry is written, with line feeds removed.
            int iRet = 0;

            int iStepRet = this._objExcelCreator.StartTran(0, this._objExcelCreator.ActiveWorkBookNameForm3.ToString(), out this._objExcelBook);
            if (iRet < iStepRet)
            {
                return iStepRet;
            }

            //Header情報取得
            string[,] astHeaderInputData = new string[_lstSetTopHeaderDataMappingForm3.Count(), 3];
            int iHeaderInputDataCount = 0;
            foreach (var d in _lstSetTopHeaderDataMappingForm3)
            {
                astHeaderInputData[iHeaderInputDataCount, 0] = ApplicationCommon.RemoveLF(this._objGetHeaderInfo[d[0]]);
                astHeaderInputData[iHeaderInputDataCount, 1] = d[1];
                astHeaderInputData[iHeaderInputDataCount, 2] = d[2];
                iHeaderInputDataCount++;
            }
            //Header情報編集
            for (int iCnt = 0; iCnt < _lstSetTopHeaderDataMappingForm3.Count(); iCnt++)
            {
                List<string> objSetData = new List<string> { astHeaderInputData[iCnt, 0] };
                iStepRet = this._objExcelCreator.SetDataInCellHorisontalTr(0, int.Parse(astHeaderInputData[iCnt, 1]), int.Parse(astHeaderInputData[iCnt, 2]), objSetData, this._objExcelBook);
                if (iRet < iStepRet)
                {
                    return iStepRet;
                }
            }

            // 未加入の場合
            if (AllData3.ExportInfo.IsMikanyu)
            {
                iStepRet = this._objExcelCreator.CopyRangeTr(0, "AH7:AV7", "AH8:AV8", this._objExcelBook);
                if (iRet < iStepRet)
                {
                    return iStepRet;
                }
                iStepRet = this._objExcelCreator.SetDataInCellHorisontalTr(0, 33, 7, new List<string> { "未加入" }, this._objExcelBook);
                if (iRet < iStepRet)
                {
                    return iStepRet;
                }
                iStepRet = this._objExcelCreator.SetFontPointInCellTr(0, 33, 7, 16, this._objExcelBook);
                if (iRet < iStepRet)
                {
                    return iStepRet;
                }
            }

            // 不要な明細行の削除
            int iHeaderRowCount = 18;
            int iDeleteRowCount = 600 - 30 * AllData3.PageDataList.Count;
            iStepRet = this._objExcelCreator.DeleteRowsTr(0, iHeaderRowCount, iDeleteRowCount, this._objExcelBook);
            if (iRet < iStepRet)
            {
                return iStepRet;
            }
            iStepRet = this._objExcelCreator.SetPageBreakOffTr(0, 30 * AllData3.PageDataList.Count + iHeaderRowCount + 1, this._objExcelBook);
            if (iRet < iStepRet)
            {
                return iStepRet;
            }

            // 明細行の出力
            int iRow = 19;
            foreach (Form3PageData objPageData in AllData3.PageDataList)
            {
                foreach (Form3LineData objLineData in objPageData.LineDataList)
                {
                    if (!objLineData.IsNullLine())
                    {
                        iStepRet = this.SetNormalRowForm3(0, iRow, objLineData);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                    }
                    iRow += 3;
                }
            }

            // 合計行の出力
            iStepRet = this.SetTotalRowForm3(0, 19 + 30 * AllData3.PageDataList.Count, AllData3.SummaryData);
            if (iRet < iStepRet)
            {
                return iStepRet;
            }

            // PDF出力時は各ページにヘッダーを複写して改ページを設定する
            if (this._iOutputKind == 2)
            {
                List<int> lstPageBreakRows = new List<int>();
                for (int iPage = 1; iPage < AllData3.PageDataList.Count; iPage++)
                {
                    lstPageBreakRows.Add(iPage * 48 + 1);
                }

                // Works from the last page backward because each insert shifts only the rows below
                // it, which keeps earlier insertion points valid. With 3 pages, page 2 is inserted
                // at row 79 and then page 1 at 49, which moves page 2's header to 97 = 2 * 48 + 1.
                for (int iPage = AllData3.PageDataList.Count - 1; iPage > 0; iPage--)
                {
                    int iInsertRow = 30 * iPage + iHeaderRowCount + 1;
                    // Copies header rows 18 down to 1, each inserted at the same row, so row 1
                    // ends up on top and the block keeps its original order.
                    for (int iCopyRow = iHeaderRowCount; iCopyRow > 0; iCopyRow--)
                    {
                        iStepRet = this._objExcelCreator.RowCopyToInsertTr(0, iCopyRow - 1, iInsertRow - 1, this._objExcelBook);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                    }
                    // Copies selected ranges again at the same offset, source row r going to
                    // iInsertRow + r - 1. For an insertion at 49, A9:G10 lands on rows 57 and 58.
                    iStepRet = this._objExcelCreator.CopyRangeTr(0, "A9:G10", string.Format("A{0}:G{1}", iInsertRow + 8, iInsertRow + 9), this._objExcelBook);
                    if (iRet < iStepRet)
                    {
                        return iStepRet;
                    }
                    iStepRet = this._objExcelCreator.CopyRangeTr(0, "H9:Y10", string.Format("H{0}:Y{1}", iInsertRow + 8, iInsertRow + 9), this._objExcelBook);
                    if (iRet < iStepRet)
                    {
                        return iStepRet;
                    }
                    iStepRet = this._objExcelCreator.CopyRangeTr(0, "AV17:AY18", string.Format("AV{0}:AY{1}", iInsertRow + 16, iInsertRow + 17), this._objExcelBook);
                    if (iRet < iStepRet)
                    {
                        return iStepRet;
                    }
                    iStepRet = this._objExcelCreator.CopyRangeTr(0, "AH9:AY10", string.Format("AH{0}:AY{1}", iInsertRow + 8, iInsertRow + 9), this._objExcelBook);
                    if (iRet < iStepRet)
                    {
                        return iStepRet;
                    }
                    iStepRet = this._objExcelCreator.CopyRangeTr(0, "H11:Y12", string.Format("H{0}:Y{1}", iInsertRow + 10, iInsertRow + 11), this._objExcelBook);
                    if (iRet < iStepRet)
                    {
                        return iStepRet;
                    }
                }

                // For each row from 19 up to 48 * pages - 1, a break is set when the row is in the
                // list and cleared otherwise. With 2 pages only row 49 keeps a break among rows 19
                // to 95.
                int iLastRow = 48 * AllData3.PageDataList.Count;
                for (int iRowNo = iHeaderRowCount + 1; iRowNo < iLastRow; iRowNo++)
                {
                    if (lstPageBreakRows.Contains(iRowNo))
                    {
                        iStepRet = this._objExcelCreator.SetPageBreakTr(0, iRowNo, 0, this._objExcelBook);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                    }
                    else
                    {
                        iStepRet = this._objExcelCreator.SetPageBreakOffTr(0, iRowNo, this._objExcelBook);
                        if (iRet < iStepRet)
                        {
                            return iStepRet;
                        }
                    }
                }
            }

            // The transaction is closed before the file is copied or converted, so the output
            // reflects every edit above.
            iStepRet = this._objExcelCreator.EndTran(this._objExcelBook);
            if (iRet < iStepRet)
            {
                return iStepRet;
            }

            // ファイルの出力
            string stFileName = AllData3.ExportInfo.ExportFileName;
            switch (this._iOutputKind)
            {
                // Excel出力
                case 1:
                    File.Copy(this._objExcelCreator.ActiveWorkBookName, Path.Combine(OutputPath, stFileName), true);
                    break;
                // PDF
                case 2:
                    iStepRet = this._objExcelCreator.CreatePdfFromExcelFile(this._objExcelCreator.ActiveWorkBookName, stFileName, 0);
                    if (iRet < iStepRet)
                    {
                        return iStepRet;
                    }
                    break;
            }
            return iRet;
        }

    }
}
