/*
 * Shared base for the CCUS bulk-import screens. It checks an uploaded zip that must hold exactly
 * one CSV, then validates that CSV through the static model on a background thread. It then
 * imports the checked data into the main database and into per-site database files, and writes a
 * zip of report CSVs. The steps build on each other: IsCorrectlyCsvExists sets CsvFileFullPath,
 * ConfirmBulk copies the model's BulkAllData when no error is found, and ImportBulk and
 * OutputReportZip both read BulkAllData. Background work reports back only through EventDelegation
 * with the Event* codes, not through return values. Database work opens
 * CurrentCondition.CurrentDbControl and closes it again in finally blocks.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Define.Ver2207;
using RensaRix.Model.Ver2207;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BrisaTra;
using ZipFileArchiver;
using static RensaRix.Define.ColumnNameConstants;

namespace RensaRix.ViewModel.Ver2207
{
    /// <summary>
    /// <see cref="RensaRix.UI.Parts.Ver2207.CcusBulkImportUserControl"/>の規定
    /// </summary>
    public abstract class BaseCcusBulkImportViewModel : BaseViewModel
    {
        #region 列挙

        /// <summary>
        /// 操作手順
        /// </summary>
        public enum OperationStepEnum
        {
            /// <summary>
            /// 規定
            /// </summary>
            Default,   
            /// <summary>
            /// ファイル選択完了
            /// </summary>
            /// <remarks>
            /// ドラッグ・ドロップ、もしくはファイル選択ダイアログで選択したファイルが存在する時
            /// </remarks>
            CompleteSelectFile,      
            /// <summary>
            /// 確認中
            /// </summary>
            Confirming,     
            /// <summary>
            /// 確認完了
            /// </summary>
            CompleteConfirm,    
            /// <summary>
            /// レポート出力フォルダー選択完了
            /// </summary>
            CompleteSelectReportFolder,
            /// <summary>
            /// 取込完了
            /// </summary>
            CompleteImport,     
        }

        /// <summary>
        /// 概要情報
        /// </summary>
        protected class SummaryInfo
        {
            /// <summary>
            /// 行番号
            /// </summary>
            public int LineNumber { get; set; }
            /// <summary>
            /// 項目コード
            /// </summary>
            public string ItemCode { get; set; }
            /// <summary>
            /// 項目名
            /// </summary>
            public string ItemName { get; set; }
            /// <summary>
            /// 値
            /// </summary>
            public int Value { get; set; }
        }

        #endregion



        #region 定数

        /// <summary>
        /// 進捗状況バー表示(CSV確認)
        /// </summary>
        public const int EventShowProgressBarOnConfirm = 1;
        /// <summary>
        /// 進捗状況バー表示(取込)
        /// </summary>
        public const int EventShowProgressBarOnImport = 2;

        /// <summary>
        /// CSV確認完了
        /// </summary>
        public const int EventConfirmDone = 4001;
        /// <summary>
        /// CSV確認完了(確認・取込ボタン)
        /// </summary>
        public const int EventConfirmDoneAndImport = 4002;
        /// <summary>
        /// CSVファイルエラー
        /// </summary>
        public const int EventConfirmFileError = 5000;
        /// <summary>
        /// CSVエラーログ出力先：CSVファイルが存在するディレクトリ
        /// </summary>
        public const int EventConfirmErrorToDirectory = 5001;
        /// <summary>
        /// CSVエラーログ出力先：デスクトップ
        /// </summary>
        public const int EventConfirmErrorToDesktop = 5002;
        /// <summary>
        /// CSV確認失敗
        /// </summary>
        public const int EventConfirmFailure = 5003;
        /// <summary>
        /// 取込完了
        /// </summary>
        public const int EventImportDone = 6001;
        /// <summary>
        /// 取込失敗
        /// </summary>
        public const int EventImportFailure = 7001;
        /// <summary>
        /// 概要・件数表ファイル名接頭辞
        /// </summary>
        protected const string Report00FileNameHead = "概要・件数表";
        /// <summary>
        /// 事業者情報ファイル名接頭辞
        /// </summary>
        protected const string Report01FileNameHead = "10_事業者情報";
        /// <summary>
        /// 事業者情報(未取り込み)ファイル名接頭辞
        /// </summary>
        protected const string Report01NotImportFileNameHead = "10E_事業者情報未取込";
        /// <summary>
        /// 現場情報ファイル名接頭辞
        /// </summary>
        protected const string Report02FileNameHead = "20_現場情報";
        /// <summary>
        /// 現場情報(未取り込み)ファイル名接頭辞
        /// </summary>
        protected const string Report02NotImportFileNameHead = "20E_現場情報未取込";
        /// <summary>
        /// 施工体制情報ファイル名接頭辞
        /// </summary>
        protected const string Report03FileNameHead = "30_施工体制情報";
        /// <summary>
        /// 施工体制情報(未取り込み)ファイル名接頭辞
        /// </summary>
        protected const string Report03NotImportFileNameHead = "30E_施工体制情報未取込";
        /// <summary>
        /// 就業履歴情報ファイル名接頭辞
        /// </summary>
        protected const string Report04FileNameHead = "40_就業履歴情報";
        /// <summary>
        /// 就業履歴情報(未取り込み)ファイル名接頭辞
        /// </summary>
        protected const string Report04NotImportFileNameHead = "40E_就業履歴情報未取込";
        /// <summary>
        /// zipファイル名(元請用)の先頭文字列
        /// </summary>
        protected const string ReportZipNamePrimary = "CCUS元請一括取込レポート";
        /// <summary>
        /// zipファイル名(一次用)の先頭文字列
        /// </summary>
        protected const string ReportZipNameFirst = "CCUS一次下請一括取込レポート";
        /// <summary>
        /// CCUS列数
        /// </summary>
        private const int CcusCsvColumns = 50;

        #endregion



        #region メンバ

        /// <summary>
        /// 規定のモデル
        /// </summary>
        protected static BaseCcusBulkImportModel _model = null;
        /// <summary>
        /// スレッド
        /// </summary>
        protected Thread _Thread = null;
        /// <summary>
        /// レポート一式ファイル名
        /// </summary>
        protected string _reportZipName = null;
        /// <summary>
        /// 元請用かどうか
        /// </summary>
        protected bool _isPrime = false;

        #endregion



        #region プロパティ

        /// <summary>
        /// CCUSデータ(すべて)
        /// </summary>
        public CcusBulkAllData BulkAllData { get; set; }
        /// <summary>
        /// 読み込んだZipファイル(フルパス)
        /// </summary>
        public string ZipFileFullPath { get; set; }
        /// <summary>
        /// 取り込んだCSV(フルパス)
        /// </summary>
        public string CsvFileFullPath { get; set; }
        /// <summary>
        /// DBに存在する有効ファイルバージョン
        /// </summary>
        public string FileVersionFromDb { get; set; }
        /// <summary>
        /// CSVに記載されているファイルバージョン
        /// </summary>
        public string FileVersionCsv { get; set; }
        /// <summary>
        /// エラーログ出力ディレクトリ
        /// </summary>
        public string ErrorFileOutputDirectory { get; set; }
        /// <summary>
        /// 対象のCSVに編集された組織図経路情報があるかどうか
        /// </summary>
        public bool HasEditedConstructionSystemRoute { get; set; }
        /// <summary>
        /// CCUS用の複合object型データ
        /// </summary>
        public CorporateNumberComplexData InitializedComplexData { get; set; }

        #endregion



        #region コンストラクタ

        /// <summary>
        /// 規定の初期化
        /// </summary>
        public BaseCcusBulkImportViewModel()
        {
            // データの初期化
            BulkAllData = new CcusBulkAllData();
        }

        #endregion



        #region 実装

        /// <summary>
        /// 登録されている支店事業部を取得する
        /// </summary>
        /// <returns>key:コード/value:名称</returns>
        public KeyValuePair<string, string> GetBranchBusinessCodeDefault()
        {
            // Starts as default(KeyValuePair), which has null key and value, and is only replaced
            // when the model call returns normally. The static _model is never assigned in this
            // class, so it must be set before any method here that uses it is called.
            KeyValuePair<string, string> ret = default(KeyValuePair<string, string>);

            // The connection is opened inside the try, so the finally block closes it whether the
            // lookup succeeds or throws.
            try
            {
                // DbController取得（新規ファイルで接続し直す）
                CurrentCondition.CurrentDbControl.OpenDb();

                // 取得
                ret = _model.GetSearchBranchBusinessDefault(CurrentCondition.CurrentDbControl, CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, CurrentCondition.ReportingCompanyBranchCode);
            }
            catch (Exception e)
            {
                // The exception is printed to the console and logged, then rethrown below, so
                // callers still see the failure.
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                // Rethrowing keeps the original stack trace. The finally block still closes the
                // database before the exception leaves the method.
                throw;
            }
            finally
            {
                // Dbのクローズ
                CurrentCondition.CurrentDbControl.CloseDb();
            }

            // Reached only when no exception was thrown, so the value is whatever the model
            // returned for the reporting company's kyosai code and branch code.
            return ret;
        }

        /// <summary>
        /// 入力報告元事業者からCCUS事業者IDを取得する
        /// </summary>
        /// <returns></returns>
        public string GetCcusCompanyIdbyReportingCompany()
        {
            // Stays empty when the query finds no row or when any exception occurs, because this
            // method logs and swallows errors instead of rethrowing them.
            var ret = string.Empty;

            // The open happens inside the try, so a failing open is swallowed as well and the
            // method returns the empty string.
            try
            {
                // DbController取得（新規ファイルで接続し直す）
                CurrentCondition.CurrentDbControl.OpenDb();

                // 取得
                var info = new HashMap();
                // The HashMap keys match the database column names the model's query expects, so
                // the reporting company's kyosai code and branch code select its row.
                info.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                info.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);
                // Returns a DataTable. Only the first column of its first row is used below.
                var ccusCompany = _model.GetCcusCompanyId(CurrentCondition.CurrentDbControl, info);

                // 返却文字列
                if (0 < ccusCompany.Rows.Count)
                {
                    // DBNull in that cell becomes an empty string, so a found row with no ID gives
                    // the same result as no row at all.
                    ret = Util.DbNullToStringEmpty(ccusCompany.Rows[0][0]);
                }
            }
            catch (Exception e)
            {
                // No rethrow follows. A lookup failure shows up to the caller only as an empty
                // return value.
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
            }
            finally
            {
                // Dbのクローズ
                CurrentCondition.CurrentDbControl.CloseDb();
            }

            // Empty string means "not found or failed"; otherwise it is the value from the first
            // row and column.
            return ret;

        }

        /// <summary>
        /// CSV確認
        /// </summary>
        /// <remarks>
        /// 処理時間を稼ぎたくないため、スレッドを走らせる
        /// </remarks>
        /// <param name="isImport">取り込みのためのフォーマットチェック時はtrue、確認時はfalse</param>
        /// <param name="complexData"></param>
        /// <param name="isNotUseTraceBack">トレースバックを使用しない</param>
        public void EventConfirm(bool isImport,CorporateNumberComplexData complexData,MultiFirstCompanyData multiFirstData, bool isNotUseTraceBack)
        {
            // 新規で処理開始
            Thread th = new Thread(() => ConfirmBulk(isImport,complexData,multiFirstData,isNotUseTraceBack));
            // A background thread does not keep the process alive, so closing the application ends
            // an unfinished check without waiting for it. Results arrive through ConfirmBulk's
            // EventDelegation calls, not through this method.
            th.IsBackground = true;
            // Returns at once. Each call starts a new thread, and nothing here prevents two checks
            // from running at the same time against the shared model.
            th.Start();
        }

        /// <summary>
        /// CSV取込
        /// </summary>
        /// <remarks>
        /// 処理時間を稼ぎたくないため、スレッドを走らせる
        /// </remarks>
        public void EventImport()
        {
            // 新規で処理開始
            Thread th = new Thread(() => ImportBulk());
            // Marked as background for the same reason as in EventConfirm: the import thread does
            // not block application exit.
            th.IsBackground = true;
            // Returns at once. Completion or failure is signalled later by ImportBulk through
            // EventImportDone or EventImportFailure.
            th.Start();
        }

        /// <summary>
        /// ZIPファイル出力
        /// </summary>
        /// <param name="outputReportFolder">出力先フォルダパス</param>
        public KeyValuePair<string,bool> OutputReportZip(string outputReportFolder)
        {
            // One timestamp is taken for the whole run, so every report file and the zip share the
            // same yyyyMMddHHmmss suffix.
            DateTime start = DateTime.Now;

            // Fourteen digits, for example 20240102030405 for 03:04:05 on 2 January 2024. It
            // becomes part of every report file name created below.
            var nowString = start.ToString("yyyyMMddHHmmss");

            // BulkAllDataをレポート分類別に
            var reportCompanyDataList = BulkAllData.CompanyCsvDataList;
            // BulkAllData is nested as sites, then trees under each site, then working records
            // under each tree. The report methods need flat lists, so the loops below build one
            // list per record kind.
            var reportConstructionDataList = new List<CcusConstructionCsvData>();
            var reportTreeDataList = new List<CcusConstructionTreeCsvData>();
            var reportWorkingDataList = new List<CcusWorkingHistoryCsvData>();
            // Sites are walked in list order, and each one's trees and working records are
            // appended in the same nested order. Every report method sorts by LineNo before
            // writing, so this order is not what appears in the files.
            foreach (var constructionAndTree in BulkAllData.ConstructionAndTreeList)
            {
                // One construction record is added per site entry, so this list has exactly as
                // many items as ConstructionAndTreeList.
                reportConstructionDataList.Add(constructionAndTree.ConstructionCsvData);
                foreach (var tree in constructionAndTree.TreeList)
                {
                    // A tree is added even if it has no working records, so the tree report can
                    // list construction trees that carry no working history.
                    reportTreeDataList.Add(tree);
                    foreach (var working in tree.WorkingList)
                    {
                        // Working records reach the report only through a tree that belongs to a
                        // site, or through the not-taken list added below.
                        reportWorkingDataList.Add(working);
                    }
                }
            }
            // Trees that are not attached to any site are kept in NotTakenTreeList and added here,
            // so they still show up in the tree reports.
            reportTreeDataList.AddRange(BulkAllData.NotTakenTreeList);
            // In the same way, working records held apart in NotTakenWorkingList are appended so
            // that they are counted and reported too.
            reportWorkingDataList.AddRange(BulkAllData.NotTakenWorkingList);

            // アクションログ登録
            AddActionHistory();

            // 事前状態へ
            _model.ClearWorkSpace(CurrentCondition, true);

            // レポートを出力
            OutputReport00Summary(
                reportCompanyDataList,
                reportConstructionDataList,
                reportTreeDataList,
                reportWorkingDataList,
                nowString);
            // Each report method is called twice. The false call writes the imported rows
            // (IsNeedImport true). The true call writes the not-imported rows and returns whether
            // any such rows existed.
            OutputReport01Company(reportCompanyDataList, nowString, false);
            // errorExist1 is true only when at least one company row has IsNeedImport false. It
            // feeds the W0434 check at the end of the method.
            bool errorExist1 = OutputReport01Company(reportCompanyDataList, nowString, true);
            // The import file for sites is written first; its return value is not needed because
            // only the not-imported result decides W0434.
            OutputReport02Construction(reportConstructionDataList, nowString, false);
            // errorExist2 is true when at least one site record has IsNeedImport false.
            bool errorExist2 = OutputReport02Construction(reportConstructionDataList, nowString, true);
            // Reset here because OutputReport03Tree sets this flag only on its imported-rows call.
            // If that call finds no rows, it returns early and the flag stays false.
            HasEditedConstructionSystemRoute = false;
            // Writes the imported trees and, as a side effect, sets
            // HasEditedConstructionSystemRoute when any of them has an edited route.
            OutputReport03Tree(reportTreeDataList, nowString, false);
            // Counts only trees with a non-zero LineNo, so trees with LineNo 0 never make
            // errorExist3 true.
            bool errorExist3 = OutputReport03Tree(reportTreeDataList, nowString, true);
            // Working records are written with no padding of the header, because that report's
            // header already has 55 names, which is 50 columns plus five extra columns.
            OutputReport04Working(reportWorkingDataList, nowString, false);
            // errorExist4 is true when at least one working record has IsNeedImport false.
            bool errorExist4 = OutputReport04Working(reportWorkingDataList, nowString, true);
            //ファイルをzip圧縮する
            int successCode = 0;
            // The archiver is built on the temporary directory where all the report CSVs above
            // were just written.
            var zip = new ZipFileArchive(CurrentCondition.TemporaryDirectoryPath);

            // The zip itself is created in the temporary directory first and copied to the chosen
            // folder afterwards. Its name is _reportZipName plus the shared timestamp, for example
            // Name_20240102030405.zip.
            var desZipFile = Path.Combine(CurrentCondition.TemporaryDirectoryPath, $"{_reportZipName}_{nowString}.zip");
            // Shift_JIS is passed as the archive's encoding setting, the same encoding used for
            // every CSV this class writes.
            string processType = "shift_jis";
            var result = zip.ExecuteCompress(desZipFile, string.Empty, processType);
            // Any result above zero counts as failure. Zero or a negative value goes on to the
            // copy step.
            if (successCode < result)
            {
                // The bool in the pair is true only for this compression failure. In that case
                // nothing is copied and no export history is recorded.
                return new KeyValuePair<string, bool>("W0143", true);
            }
            // Zipファイルを出力先にコピーする
            var outputfile = Path.Combine(outputReportFolder, Path.GetFileName(desZipFile));
            // The copy overwrites a file of the same name in the destination, which can only
            // happen when two runs share the same second.
            File.Copy(desZipFile, outputfile, true);

            // 処理実行履歴を作成
            CreateExportHisory(outputfile);

            // The run has already succeeded by this point. W0434 only tells the caller that at
            // least one report listing not-imported rows was produced.
            if (errorExist1 || errorExist2 || errorExist3 || errorExist4)
            {
                // The bool is false here because the zip was still delivered; only the message ID
                // differs from the plain success result.
                return new KeyValuePair<string, bool>("W0434", false);
            }

            // 処理完了
            return new KeyValuePair<string, bool>(string.Empty, false);
        }
        /// <summary>
        /// 工事詳細情報画面と帳票作成画面で入力したデータの削除
        /// </summary>
        /// <param name="complexData"></param>
        public void DeleteSaveInput(CorporateNumberComplexData complexData)
        {
            // The delete runs inside its own transaction, so either all of
            // CorporateNumberInputFormModel.DeleteSaveInput's changes commit or none do.
            try
            {
                // DbController取得（新規ファイルで接続し直す）
                CurrentCondition.CurrentDbControl.OpenDb();

                // トランザクション開始
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // CCUS元請一括取込
                var inputModel = new CorporateNumberInputFormModel();
                // Works on the connection opened above, within the open transaction.
                inputModel.DeleteSaveInput(CurrentCondition.CurrentDbControl, complexData);

                // コミット
                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception e)
            {
                // Failures are logged and rolled back but not rethrown, so the caller cannot tell
                // a failed delete from a successful one.
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                // The rollback runs before the finally block closes the connection, which is the
                // order it needs.
                CurrentCondition.CurrentDbControl.RollbackTransaction();
            }
            finally
            {
                // Runs on success and on failure, after either the commit or the rollback.
                CurrentCondition.CurrentDbControl.CloseDb();
            }

        }

        /// <summary>
        /// 取込ファイルとして正しいかどうか
        /// </summary>
        /// <param name="zipFullPath">zipファイルのフルパス</param>
        /// <param name="form">メッセージボックスを呼び出す親</param>
        /// <returns>正しいならtrue</returns>
        public bool IsCorrectlyCsvExists(string zipFullPath, Form form)
        {
            // The archiver reports success with values of zero or below; any value above this is
            // handled as failure.
            int successCode = 0;
            // Validation problems are shown to the user with a warning box and give false.
            // Unexpected exceptions are logged and rethrown instead.
            try
            {
                // The temporary directory is used both as the copy target and as the extraction
                // target, so it ends up holding the CSV that is checked below.
                var tempDir = CurrentCondition.TemporaryDirectoryPath;

                // 初期状態に戻す
                _model.ClearWorkSpace(CurrentCondition, true);

                // zipをコピー
                var fileName = Path.GetFileName(zipFullPath);
                // Keeps the zip's own file name, for example C:\in\data.zip becomes
                // <temp>\data.zip.
                var tempFileFullPath = Path.Combine(tempDir, fileName);
                // Overwrites a same-named file in the temporary directory if one is still there.
                File.Copy(zipFullPath, tempFileFullPath, true);

                // 解凍
                string processType = "shift_jis";
                // Extraction reads from the caller's original zip path and writes into the
                // temporary directory.
                var result = new ZipFileArchive(tempDir).ExecuteExtrace(zipFullPath, tempDir, string.Empty, processType);
                // A positive result means extraction failed, so the user sees W0466 and the copied
                // zip is left in place.
                if (successCode < result)
                {
                    // The form is passed as the owner of the message box, so the warning appears
                    // over the calling screen.
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(form, "W0466");
                    return false;
                }

                // The copied zip must be removed before the count below. Otherwise it would be
                // counted next to the extracted CSV, and a valid archive would fail the one-file
                // check.
                File.Delete(tempFileFullPath);

                // 複数ファイルがあるならエラー
                var csvFileFullPaths = Directory.GetFiles(tempDir).ToList();
                // Directory.GetFiles lists only top-level files, so the zip must place exactly one
                // file directly in the temporary directory. Zero files or two files both give
                // W0135.
                if (csvFileFullPaths.Count != 1)
                {
                    // W0135 covers both an empty archive and an archive with more than one file.
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(form, "W0135");
                    return false;
                }
                // Set before the extension check, so CsvFileFullPath keeps the extracted path even
                // when the check below rejects it.
                CsvFileFullPath = csvFileFullPaths.First();

                // CSVでないならエラー
                if (Path.GetExtension(CsvFileFullPath).ToUpper() != ".CSV")
                {
                    // The comparison is made on the upper-cased extension, so data.csv and
                    // data.Csv pass, while data.txt gets W0134.
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(form, "W0134");
                    return false;
                }
            }
            catch (Exception e)
            {
                // Errors such as a missing source zip or a locked file are logged and then
                // rethrown, not shown as a warning.
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }

            // True means CsvFileFullPath now points to the single extracted CSV in the temporary
            // directory.
            return true;
        }

        /// <summary>
        /// 規定のファイル情報表示を行う
        /// </summary>
        /// <remarks>
        /// <see cref="RensaRix.UI.Parts.Ver2207.CcusBulkImportUserControl.DisplayFileInformation"/>の規定
        /// </remarks>
        /// <param name="ccusBulkForm"></param>
        public abstract void DisplayFileInformation(Form ccusBulkForm);

        /// <summary>
        /// 補完用複合情報の初期化
        /// </summary>
        /// <returns></returns>
        public abstract CorporateNumberComplexData InitializeComplexData();

        /// <summary>
        /// アクション履歴作成
        /// </summary>
        protected abstract void AddActionHistory();

        /// <summary>
        /// 取り込み履歴作成
        /// </summary>
        protected abstract void CreateImportHistory();

        /// <summary>
        /// 出力履歴作成
        /// </summary>
        /// <param name="zipFullPath">zipのフルパス</param>
        protected abstract void CreateExportHisory(string zipFullPath);

        /// <summary>
        /// 件数を規定ラベルに表示する
        /// </summary>
        /// <param name="uiLabelCount">件数表示に使用場所</param>
        /// <param name="recordType">件数を表示するレコード区分(指定しなければ合計)</param>
        protected void SetLabelCount(Label uiLabelCount, string recordType)
        {
            // With no record type given, the label shows how many rows in CsvOriginalList have
            // none of the eleven listed values, that is, the header value "レコード区分" and 00, 01, 10,
            // 11, 20, 21, 30, 31, 40 and 41. For example, types 00, 10, 10 and 99 give "1件".
            if (string.IsNullOrEmpty(recordType))
            {
                // 区分指定でないなら、規定の区分以外の件数
                uiLabelCount.Text = string.Format("{0}件", _model.CsvOriginalList.Where(x =>
                    x.record_type != "レコード区分" &&
                    x.record_type != "00" &&
                    x.record_type != "01" &&
                    x.record_type != "10" &&
                    x.record_type != "11" &&
                    x.record_type != "20" &&
                    x.record_type != "21" &&
                    x.record_type != "30" &&
                    x.record_type != "31" &&
                    x.record_type != "40" &&
                    x.record_type != "41").Count());
            }
            else if (recordType == "31")
            {
                // 施工体制情報のときはやらない
                uiLabelCount.Text = "-";
            }
            else
            {
                // Counts rows whose record_type matches exactly, for example "10" with three
                // matching rows shows "3件".
                uiLabelCount.Text = $"{_model.CsvOriginalList.Where(x => x.record_type == recordType).Count()}件";
            }

            // The label is made visible in every branch, including the "-" shown for type 31.
            uiLabelCount.Visible = true;
        }

        /// <summary>
        /// ステータス(OK/NG)を規定ラベルに表示する
        /// </summary>
        /// <param name="uiLabelStatus">ステータス表示に使用場所</param>
        /// <param name="recordType">表示対象とする区分(指定しなければ全件)</param>
        protected void SetLabelStatus(Label uiLabelStatus, string recordType)
        {
            // Stays false unless one of the error lists below holds a matching entry.
            bool hasError = false;
            // The same eleven record types as in SetLabelCount are left out when no type is given.
            // An error counts only if its RecordType is outside that set, in either
            // FormatErrorList or LogicalErrorList.
            if (string.IsNullOrEmpty(recordType))
            {
                // 区分指定でないなら、規定の区分以外のエラー件数
                if (
                    0 < _model.FormatErrorList.Where(x =>
                    x.RecordType != "レコード区分" &&
                    x.RecordType != "00" &&
                    x.RecordType != "01" &&
                    x.RecordType != "10" &&
                    x.RecordType != "11" &&
                    x.RecordType != "20" &&
                    x.RecordType != "21" &&
                    x.RecordType != "30" &&
                    x.RecordType != "31" &&
                    x.RecordType != "40" &&
                    x.RecordType != "41").Count() ||
                    0 < _model.LogicalErrorList.Where(x =>
                    x.RecordType != "レコード区分" &&
                    x.RecordType != "00" &&
                    x.RecordType != "01" &&
                    x.RecordType != "10" &&
                    x.RecordType != "11" &&
                    x.RecordType != "20" &&
                    x.RecordType != "21" &&
                    x.RecordType != "30" &&
                    x.RecordType != "31" &&
                    x.RecordType != "40" &&
                    x.RecordType != "41").Count()
                    )
                {
                    // One matching entry in either list is enough to show NG.
                    hasError = true;
                }
            }
            else
            {
                // 区分指定の場合
                if (0 < _model.FormatErrorList.Where(x => x.RecordType == recordType).Count() ||
                    0 < _model.LogicalErrorList.Where(x => x.RecordType == recordType).Count())
                {
                    // A record type with errors in only one of the two lists still shows NG.
                    hasError = true;
                }
            }

            // Text and colour are chosen from the same flag, so OK always appears in green and NG
            // always in red.
            uiLabelStatus.Text = !hasError ? "OK" : "NG";
            // Color.Green and Color.Red come from System.Drawing, which sets the label's
            // ForeColor.
            uiLabelStatus.ForeColor = !hasError ? Color.Green : Color.Red;

            // Shown only after the text and colour are set.
            uiLabelStatus.Visible = true;
        }

        /// <summary>
        /// CSV確認処理の本体
        /// </summary>
        /// <remarks>
        /// スレッドで動かしている
        /// </remarks>
        /// <param name="isImport">取り込みのためのフォーマットチェック時はtrue、確認時はfalse</param>
        /// <param name="complexData"></param>
        /// <param name="isNotUseTraceBack">トレースバックを使用しない</param>
        protected void ConfirmBulk(bool isImport,CorporateNumberComplexData complexData, MultiFirstCompanyData multiFirstData, bool isNotUseTraceBack)
        {
            // Taken before any work, so the minimum-display wait in the finally block counts the
            // whole run, including opening the database.
            DateTime start = DateTime.Now;
            // An empty value means the model reported no file-level problem. A non-empty value is
            // a message ID passed on with EventConfirmFileError.
            string csvErrorMessageId = string.Empty;
            // Set only by the catch block. It takes priority over every other result when the
            // outcome is chosen.
            bool hasError = false;
            // Every outcome, including an exception, is decided and signalled inside the finally
            // block below, so the UI always gets exactly one result event per run.
            try
            {
                // プログレスバー表示イベント
                EventDelegation(EventShowProgressBarOnConfirm);

                // DbController取得（新規ファイルで接続し直す）
                CurrentCondition.CurrentDbControl.OpenDb();


                // Dbのバージョン誤読込防止のためのDB接続(確認時もDB接続してバージョンチェック行う)
                FileVersionFromDb = (_isPrime ?
                    VersionCheck.GetVersionFromSystemSetting(CurrentCondition.CurrentDbControl, SystemCodeEnum.PRIME_BATCH_CSV.ToString()) :
                    VersionCheck.GetVersionFromSystemSetting(CurrentCondition.CurrentDbControl, SystemCodeEnum.FIRST_BATCH_CSV.ToString()));

                // CSVの検証=>一時DB保存
                csvErrorMessageId = _model.ConfirmCsv(CurrentCondition.CurrentDbControl, CsvFileFullPath, FileVersionFromDb, complexData, isImport,multiFirstData, isNotUseTraceBack);
                // Copied out of the static model so that the version read from the CSV stays
                // available on this view model after the method ends.
                FileVersionCsv = _model.FileVersionCsv; // メソッド終了後に保持するためプロパティに代入
            }
            catch (Exception e)
            {
                // The exception is not rethrown, because this runs on a background thread; the
                // failure reaches the UI as EventConfirmFailure instead.
                Console.WriteLine(e);
                // The message and the stack trace are logged as two separate entries.
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);

                // The only place hasError is set. The first branch in the finally block then sends
                // EventConfirmFailure.
                hasError = true;
            }
            finally
            {
                // DBのクローズ
                CurrentCondition.CurrentDbControl.CloseDb();

                // プログレスバーが一瞬で消えるのを防ぐために規定時間待つ
                int stayMilliseconds = 1000;
                // Example: the check took 300 ms, so the thread sleeps 700 ms; if it took 1500 ms,
                // the result is -500 and there is no sleep.
                DateTime end = DateTime.Now;
                // Uses DateTime.Now on both ends, so the elapsed time is wall-clock time.
                TimeSpan ts = end.Subtract(start);
                // Casting TotalMilliseconds to int drops the fraction, for example 299.7 ms
                // becomes 299.
                int sleepMilliseconds = stayMilliseconds - (int)ts.TotalMilliseconds;
                // Sleeps only for a positive remainder, because Thread.Sleep throws for negative
                // values other than -1.
                if (0 < sleepMilliseconds)
                {
                    // This sleep holds up the result event, so the caller waits at least about one
                    // second in total.
                    Thread.Sleep(sleepMilliseconds);
                }

                // 確認結果を判断
                if (hasError)
                {
                    // 失敗
                    EventDelegation(EventConfirmFailure);
                }
                else if (!string.IsNullOrEmpty(csvErrorMessageId))
                {
                    // CSVファイルが不正
                    EventDelegation(EventConfirmFileError, csvErrorMessageId);
                }
                else if (0 < _model.FormatErrorList.Count)
                {
                    // フォーマットエラーあり
                    if (!OutputErrorFile(_model.FormatErrorList))
                    {
                        // ZIPファイルがあるディレクトリに出力
                        EventDelegation(EventConfirmErrorToDirectory);
                    }
                    else
                    {
                        // デスクトップに出力
                        EventDelegation(EventConfirmErrorToDesktop);
                    }
                }
                else if (0 < _model.LogicalErrorList.Count)
                {
                    // ロジカルエラーあり
                    if (!OutputErrorFile(_model.LogicalErrorList))
                    {
                        // ZIPファイルがあるディレクトリに出力
                        EventDelegation(EventConfirmErrorToDirectory);
                    }
                    else
                    {
                        // デスクトップに出力
                        EventDelegation(EventConfirmErrorToDesktop);
                    }
                }
                else if (!isImport)
                {
                    // 正常だった、確認ボタン
                    BulkAllData = _model.BulkAllData;
                    // True when any company has no kyosai code in the CSV, or has one but is an
                    // optional association. Only then is the complex data built, so the last value
                    // is kept otherwise.
                    if(BulkAllData.CompanyCsvDataList.Any(
                        x => (!string.IsNullOrEmpty(x.KyosaiKeiyakuCodeCsv) && x.IsOptionalAssociationFromCsv) || 
                        (string.IsNullOrEmpty(x.KyosaiKeiyakuCodeCsv))
                        ))
                    {
                        // 共済契約者番号がCSVに存在しないもの、または任意組合のものがあれば補完用の複合情報を取得する
                        InitializedComplexData = InitializeComplexData();
                    }
                    // Sent only after BulkAllData and, when needed, InitializedComplexData are
                    // set, so a handler for this event can read both.
                    EventDelegation(EventConfirmDone);
                }
                else
                {
                    // 正常だった、確認と取込
                    BulkAllData = _model.BulkAllData;
                    // The same condition as in the confirm-only branch. The two branches differ
                    // only in the event they send.
                    if (BulkAllData.CompanyCsvDataList.Any(
                        x => (!string.IsNullOrEmpty(x.KyosaiKeiyakuCodeCsv) && x.IsOptionalAssociationFromCsv) ||
                        (string.IsNullOrEmpty(x.KyosaiKeiyakuCodeCsv))
                        ))
                    {
                        // 共済契約者番号がCSVに存在しないもの、または任意組合のものがあれば補完用の複合情報を取得する
                        InitializedComplexData = InitializeComplexData();
                    }
                    // Tells the caller the check passed during the combined check-and-import
                    // action; the import itself is not started here.
                    EventDelegation(EventConfirmDoneAndImport);
                }
            }
        }

        /// <summary>
        /// エラーログファイルを出力する
        /// </summary>
        /// <param name="errorList">エラー一覧</param>
        /// <returns>デスクトップに出力したならtrue、ZIPファイルのあるディレクトリに出力したならfalse</returns>
        protected bool OutputErrorFile(List<BrisaTra.CsvFormatChecker.CsvErrorInfo> errorList)
        {
            // Despite its name, this flag only records that the output went to the Desktop. It is
            // the method's return value.
            bool isError = false;

            // エラーファイル出力ディレクトリを選別
            var dir = Path.GetDirectoryName(ZipFileFullPath);
            // Errors go next to the zip that was dropped in, and move to the Desktop only when
            // that folder is not writable. ZipFileFullPath must therefore be set before a check
            // that finds errors.
            if (!CanWriteFile(dir))
            {
                // デスクトップに出力するしかない
                dir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

                // true is returned so that ConfirmBulk sends EventConfirmErrorToDesktop.
                isError = true;
            }

            // Stored so the UI can tell the user which folder holds the error log.
            ErrorFileOutputDirectory = dir;

            // Named after the CSV plus a timestamp, for example data_エラー_20240102030405.txt. The
            // StreamWriter opens in append mode with Shift_JIS.
            using (var writer = new CsvHelper.CsvWriter(
                    new StreamWriter(
                        Path.Combine(dir,
                            $"{Path.GetFileNameWithoutExtension(CsvFileFullPath)}_エラー_{DateTime.Now.ToString("yyyyMMddHHmmss")}.txt"),
                                true, Encoding.GetEncoding("shift_jis"))))
            {
                // Exceptions are logged and rethrown. Because this runs inside ConfirmBulk's
                // finally block, a failure here ends that block before any result event is sent.
                try
                {
                    // Set to match the StreamWriter's encoding.
                    writer.Configuration.Encoding = Encoding.GetEncoding("shift_jis");
                    writer.Configuration.QuoteAllFields = false;
                    // With QuoteNoFields set, CsvHelper never adds quotes, so each line is written
                    // exactly as formatted. OriginalLine also keeps its own commas and quotes.
                    writer.Configuration.QuoteNoFields = true;


                    // OrderBy is stable, so errors on the same line keep the order they had in the
                    // list.
                    var outputList = errorList.OrderBy(x => x.LineNo).ToList();
                    // Each error becomes one line. After the last error for a CSV line, that
                    // line's original text and a blank line are written.
                    for (int i = 0; i < outputList.Count(); i++)
                    {
                        // 行番号でソートして出力
                        var errorInfo = outputList[i];

                        // エラー情報を作成
                        writer.WriteField(string.Format("{0}行目:{1}:{2}:{3}",
                            errorInfo.LineNo, errorInfo.ErrorCode, errorInfo.ErrorMessage, errorInfo.ItemValue));
                        // 行変更
                        writer.NextRecord();
                        if (i == outputList.Count() - 1 || outputList[i + 1].LineNo != errorInfo.LineNo)
                        {
                            //行ごとに出力
                            writer.WriteField(errorInfo.OriginalLine);
                            // Ends the record that holds the original CSV line.
                            writer.NextRecord();
                            // A second NextRecord with no fields leaves an empty line that
                            // separates each group of errors.
                            writer.NextRecord();
                        }
                    }
                }
                catch (Exception e)
                {
                    // The exception is logged and rethrown; the using block still disposes the
                    // writer and closes the file.
                    Console.WriteLine(e);
                    NLogger.Error(e.Message);
                    NLogger.Error(e.StackTrace);
                    throw;
                }
            }

            // true means Desktop, false means the zip's folder. ConfirmBulk chooses its event from
            // this value.
            return isError;
        }

        /// <summary>
        /// CCUS取込処理の本体
        /// </summary>
        /// <remarks>
        /// スレッドで動かしている
        /// </remarks>
        protected void ImportBulk()
        {
            // Measured before the progress event, so the one-second minimum covers the whole
            // import.
            DateTime start = DateTime.Now;
            // Set only in the catch block, and decides between EventImportFailure and
            // EventImportDone.
            bool hasError = false;
            // The import has two phases. Company data is committed in one transaction on the main
            // database first, then each site gets its own open–transaction–commit cycle.
            try
            {
                // プログレスバー表示イベント
                EventDelegation(EventShowProgressBarOnImport);

                // ユーザ情報を退避し、ユーザ名を設定する
                CurrentCondition.SaveInstance();
                // Only the user name is placed in this map. It is passed to InsertTempDataAll.
                HashMap info = new HashMap();
                // The key is USER_NAME in upper case, unlike the lower-case keys used for the
                // company-ID lookup.
                info.Put("USER_NAME", CurrentCondition.UserName);

                // DbController取得（新規ファイルで接続し直す）
                CurrentCondition.CurrentDbControl.OpenDb();

                // トランザクション開始
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // 全体を一時取り込み
                _model.InsertTempDataAll(CurrentCondition.CurrentDbControl, BulkAllData, info);

                // 事業者情報
                foreach (var company in BulkAllData.CompanyCsvDataList)
                {
                    // 事業者書き込み
                    _model.UpsertCompanyFromTemp(CurrentCondition.CurrentDbControl, company);
                }

                // コミット
                CurrentCondition.CurrentDbControl.CommitTransaction();

                // DBのクローズ
                CurrentCondition.CurrentDbControl.CloseDb();

                // 工事関連も一時取り込みから採用すべきデータを抽出
                foreach (var constructionAndTree in BulkAllData.ConstructionAndTreeList)
                {
                    // Each loop pass handles one site entry: it makes sure a database file exists,
                    // points CurrentCondition at that site, and writes the site's data.
                    var constructionData = constructionAndTree.ConstructionCsvData;

                    // 工事情報(dbファイル)を接続
                    CurrentCondition.CurrentDbControl.OpenDb();
                    // Runs on a short-lived connection that is closed again before the database
                    // file is created.
                    var hasConstruction = _model.HasConstructionData(CurrentCondition.CurrentDbControl, constructionData);
                    // Closed before CreateConstructionDbFile and the connection change, so no
                    // connection stays open across them.
                    CurrentCondition.CurrentDbControl.CloseDb();

                    // 工事情報(dbファイル)が存在しないなら作成
                    if (!hasConstruction && !CreateConstructionDbFile(
                        CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,
                        CurrentCondition.ReportingCompanyBranchCode,
                        constructionData.GetContractorKyosaiKeiyakuCodeForDb(),
                        constructionData.ContractorBranchCode,
                        constructionData.SiteId))
                    {
                        // 作成できなかった場合はエラー
                        var key = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode + "_" +
                            CurrentCondition.ReportingCompanyBranchCode + "_" +
                            constructionData.GetContractorKyosaiKeiyakuCodeForDb() + "_" +
                            constructionData.ContractorBranchCode + "_" +
                            constructionData.SiteId;
                        // The key joins the reporting kyosai code, reporting branch, contractor
                        // kyosai code, contractor branch and site ID with underscores. It
                        // identifies the site in the log. The exception goes to the catch block
                        // and ends the import.
                        throw new ApplicationException("工事情報DBを作成できませんでした。 key = " + key);
                    }

                    #region 作成した現場情報ファイルから情報の取得


                    // Everything below up to SetConstructionInfoToCurrentConditionCore fills
                    // CurrentCondition's current-site information from the CSV record. That
                    // information must be set before the write that follows.
                    string ccusConstructionId = constructionData.SiteId;

                    // Uses the same contractor code as CreateConstructionDbFile and the error key
                    // above, so all three refer to the same site.
                    string contractorKyosaiKeiyakuCode = constructionData.GetContractorKyosaiKeiyakuCodeForDb();

                    string contractorBranchCode = constructionData.ContractorBranchCode;

                    string contractorCompanyName = constructionData.ContractorKyosaiKeiyakuName;

                    // No office name is available from the CSV, so an empty string is passed on.
                    string contractorOfficeName = string.Empty;

                    string constructionName = constructionData.ConstructionName;

                    // Empty for the same reason: the CSV record supplies no tenant name.
                    string tenantName = string.Empty;

                    // Passed on as the text in the CSV record, with no date parsing here.
                    string startDate = constructionData.ConstructionStartingDate;

                    string closingDate = constructionData.ConstructionCompletionDate;

                    // These three values are fixed for every imported site and do not come from
                    // the CSV.
                    string constructionType = "99";
                    string reportStatus = "1";//使用
                    // Passed to SetConstructionMainInformation together with the other site
                    // values.
                    string totalHomeworkFlag = "Y";

                    // 現場の接続を変更
                    ChangeConstructionConnection(contractorKyosaiKeiyakuCode, contractorBranchCode, ccusConstructionId);
                    // Called after ChangeConstructionConnection, so the lookup runs with the
                    // connection already set for this site. The final false argument is passed
                    // unchanged to both lookups.
                    string selectedConstructionIcon = GetSelectedConstructionIcon(
                        contractorKyosaiKeiyakuCode,
                        contractorBranchCode,
                        ccusConstructionId,
                        false);
                    // Read in the same way as the icon, and set on CurrentCondition together with
                    // the other values.
                    string selectedApplicationConstructionCode = GetSelectedApplicationConstructionCode(
                        contractorKyosaiKeiyakuCode,
                        contractorBranchCode,
                        ccusConstructionId,
                        false);

                    // currentConditionに情報を設定
                    CurrentCondition.SetConstructionMainInformation(
                        contractorKyosaiKeiyakuCode,
                        contractorBranchCode,
                        ccusConstructionId,
                        contractorCompanyName,
                        contractorOfficeName,
                        constructionName,
                        tenantName,
                        startDate,
                        closingDate,
                        constructionType,
                        reportStatus,
                        totalHomeworkFlag,
                        selectedConstructionIcon,
                        selectedApplicationConstructionCode);

                    // 表示関連項目をセット
                    SetConstructionInfoToCurrentConditionCore();

                    // 就業予定添付ファイルの取り込み
                    ChangeAttachFileAndSaveToXml();

                    #endregion

                    // 工事情報(dbファイル)への書き込み
                    CurrentCondition.CurrentDbControl.OpenDb();

                    // トランザクション開始
                    CurrentCondition.CurrentDbControl.BeginTransaction();

                    // 工事情報を一時取り込みから書き込み
                    _model.UpsertConstructonAndTreeAndWorkingFromTemp(CurrentCondition.CurrentDbControl, constructionAndTree, hasConstruction);

                    // コミット
                    CurrentCondition.CurrentDbControl.CommitTransaction();

                    // DBのクローズ
                    CurrentCondition.CurrentDbControl.CloseDb();
                }

                // 利用履歴の登録
                CreateImportHistory();
            }
            catch (Exception e)
            {
                // Any failure after the company commit leaves the earlier commits in place. Only
                // the transaction open at the time of the failure is rolled back.
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                // The exception is not rethrown; the UI learns of it through EventImportFailure.
                NLogger.Error(e.StackTrace);

                // ロールバック
                CurrentCondition.CurrentDbControl.RollbackTransaction();

                // Read in the finally block to choose the result event.
                hasError = true;
            }
            finally
            {
                // DBのクローズ
                CurrentCondition.CurrentDbControl.CloseDb();

                // プログレスバーが一瞬で消えるのを防ぐために規定時間待つ
                int stayMilliseconds = 1000;
                // The same minimum-display rule as in ConfirmBulk: only a positive remainder of
                // 1000 ms minus the elapsed time is slept.
                DateTime end = DateTime.Now;
                TimeSpan ts = end.Subtract(start);
                // For example, an import taking 4 s gives -3000, so there is no wait.
                int sleepMilliseconds = stayMilliseconds - (int)ts.TotalMilliseconds;
                if (0 < sleepMilliseconds)
                {
                    // Runs before the user information and site selection are restored, so the
                    // event comes at least one second after the start.
                    Thread.Sleep(sleepMilliseconds);
                }

                // ユーザ情報を戻す
                CurrentCondition.LoadInstance();

                // 工事情報の選択状態を戻す
                SaveToXmlFileResetCurrentSelectingFromDb();

                // 取り込み結果を判断
                if (hasError)
                {
                    // 失敗
                    EventDelegation(EventImportFailure);
                }
                else
                {
                    // 完了
                    EventDelegation(EventImportDone);
                }
            }
        }

        /// <summary>
        /// 概要・件数表出力処理
        /// </summary>
        protected void OutputReport00Summary(
            List<CcusCompanyCsvData> reportCompanyDataList,
            List<CcusConstructionCsvData> reportConstructionDataList,
            List<CcusConstructionTreeCsvData> reportTreeDataList,
            List<CcusWorkingHistoryCsvData> reportWorkingDataList,
            string nowString)
        {
            // Written into the temporary directory that OutputReportZip compresses, for example
            // 概要・件数表_data_20240102030405.csv.
            var fileName = Path.Combine(CurrentCondition.TemporaryDirectoryPath,
                   $"{Report00FileNameHead}_{Path.GetFileNameWithoutExtension(CsvFileFullPath)}_{nowString}.csv");

            // ヘッダ
            var headerList = new List<string>()
            {
                "行番号","項目コード","項目名","値"
            };

            // 概要情報を作成。件数が0の項目も登録しておく
            var summaryList = new List<SummaryInfo>();
            // Rows are added even when a count is zero, so the summary always has twenty rows with
            // the fixed line numbers 1 to 20.
            summaryList.Add(new SummaryInfo { LineNumber = 1, ItemCode = "11", ItemName = "事業者レコード総数", Value = reportCompanyDataList.Count() });
            // Counts companies whose CSV kyosai code is not empty, whatever their import state.
            summaryList.Add(new SummaryInfo { LineNumber = 2, ItemCode = "12", ItemName = "共済契約者番号を利用して取り込んだレコード数", Value = reportCompanyDataList.Where(x => !string.IsNullOrEmpty(x.KyosaiKeiyakuCodeCsv)).Count() });
            // Counts and item 12 can overlap: a company with both a kyosai code and a corporate
            // number is counted in both.
            summaryList.Add(new SummaryInfo { LineNumber = 3, ItemCode = "13", ItemName = "法人番号を利用して取り込んだレコード数", Value = reportCompanyDataList.Where(x => !string.IsNullOrEmpty(x.CorporateNumber)).Count() });
            // Requires IsNeedImport and the exact status text 新規. Status values outside 新規 and 更新
            // are counted in neither item 14 nor item 15.
            summaryList.Add(new SummaryInfo { LineNumber = 4, ItemCode = "14", ItemName = "新規取り込みレコード数", Value = reportCompanyDataList.Where(x => x.IsNeedImport && x.Status == "新規").Count() });
            summaryList.Add(new SummaryInfo { LineNumber = 5, ItemCode = "15", ItemName = "情報更新対象レコード数", Value = reportCompanyDataList.Where(x => x.IsNeedImport && x.Status == "更新").Count() });
            // Companies with IsNeedImport false, whatever their status.
            summaryList.Add(new SummaryInfo { LineNumber = 6, ItemCode = "16", ItemName = "取り込み不可レコード数", Value = reportCompanyDataList.Where(x => !x.IsNeedImport).Count() });

            // One record per site entry in BulkAllData, because the list was built that way.
            summaryList.Add(new SummaryInfo { LineNumber = 7, ItemCode = "21", ItemName = "現場情報レコード総数", Value = reportConstructionDataList.Count() });
            summaryList.Add(new SummaryInfo { LineNumber = 8, ItemCode = "22", ItemName = "新規取り込みレコード数", Value = reportConstructionDataList.Where(x => x.IsNeedImport && x.Status == "新規").Count() });
            summaryList.Add(new SummaryInfo { LineNumber = 9, ItemCode = "23", ItemName = "情報更新対象レコード数", Value = reportConstructionDataList.Where(x => x.IsNeedImport && x.Status == "更新").Count() });
            // Counts imported sites whose IsExistConstructionTree is anything other than "1",
            // including empty.
            summaryList.Add(new SummaryInfo { LineNumber = 10, ItemCode = "24", ItemName = "施工体制情報のない現場情報レコード数", Value = reportConstructionDataList.Where(x => x.IsNeedImport && x.IsExistConstructionTree != "1").Count() });
            summaryList.Add(new SummaryInfo { LineNumber = 11, ItemCode = "25", ItemName = "取り込み不可レコード数", Value = reportConstructionDataList.Where(x => !x.IsNeedImport).Count() });

            // Tree counts leave out trees with LineNo 0, in the same way as the tree report files.
            summaryList.Add(new SummaryInfo { LineNumber = 12, ItemCode = "31", ItemName = "施工体制情報レコード総数", Value = reportTreeDataList.Where(x => x.LineNo != 0).Count() });
            summaryList.Add(new SummaryInfo { LineNumber = 13, ItemCode = "32", ItemName = "新規取り込みレコード数", Value = reportTreeDataList.Where(x => x.IsNeedImport && x.LineNo != 0).Where(x => x.Status == "新規").Count() });
            summaryList.Add(new SummaryInfo { LineNumber = 14, ItemCode = "33", ItemName = "情報更新対象レコード数", Value = reportTreeDataList.Where(x => x.IsNeedImport && x.LineNo != 0).Where(x => x.Status == "更新").Count() });
            // Written as IsNeedImport == false, which has the same meaning as !IsNeedImport on a
            // bool.
            summaryList.Add(new SummaryInfo { LineNumber = 15, ItemCode = "34", ItemName = "取り込み不可レコード数", Value = reportTreeDataList.Where(x => x.IsNeedImport == false && x.LineNo != 0).Count() });

            // Includes the not-taken working records added in OutputReportZip, since the list
            // passed in contains them.
            summaryList.Add(new SummaryInfo { LineNumber = 16, ItemCode = "41", ItemName = "就業履歴情報レコード総数", Value = reportWorkingDataList.Count() });
            // Counts records whose IsCheckDigitTrue is true, whatever their import state.
            summaryList.Add(new SummaryInfo { LineNumber = 17, ItemCode = "42", ItemName = "有効な被共済者番号を持つレコード数", Value = reportWorkingDataList.Where(x => x.IsCheckDigitTrue == true).Count() });
            summaryList.Add(new SummaryInfo { LineNumber = 18, ItemCode = "43", ItemName = "新規取り込みレコード数", Value = reportWorkingDataList.Where(x => x.IsNeedImport).Where(x => x.Status == "新規").Count() });
            summaryList.Add(new SummaryInfo { LineNumber = 19, ItemCode = "44", ItemName = "情報更新対象レコード数", Value = reportWorkingDataList.Where(x => x.IsNeedImport).Where(x => x.Status == "更新").Count() });
            // Items 43 to 45 split by IsNeedImport and status in the same way as the company and
            // site groups.
            summaryList.Add(new SummaryInfo { LineNumber = 20, ItemCode = "45", ItemName = "取り込み不可レコード数", Value = reportWorkingDataList.Where(x => x.IsNeedImport == false).Count() });

            // 出力
            using (var writer = new CsvHelper.CsvWriter(
                new StreamWriter(fileName, true, Encoding.GetEncoding("shift_jis"))))
            {
                // Exceptions are logged and rethrown. OutputReportZip does not catch them, so a
                // failed summary stops the report run before the zip is made.
                try
                {
                    writer.Configuration.Encoding = Encoding.GetEncoding("shift_jis");
                    // Unlike the other reports, the summary quotes every field through CsvHelper
                    // itself, including the numeric line numbers and values.
                    writer.Configuration.QuoteAllFields = true;

                    // ヘッダ
                    foreach (var item in headerList)
                    {
                        // The four header names become one quoted row.
                        writer.WriteField(item);
                    }
                    // Ends the header row before the summary rows.
                    writer.NextRecord();

                    // Rows come out in the order they were added, which is also the order of their
                    // LineNumber values.
                    foreach (var summary in summaryList)
                    {
                        writer.WriteField(summary.LineNumber);
                        writer.WriteField(summary.ItemCode);
                        writer.WriteField(summary.ItemName);
                        // Each field is quoted by QuoteAllFields, for example
                        // "1","11","事業者レコード総数","5".
                        writer.WriteField(summary.Value);

                        // One record per summary entry.
                        writer.NextRecord();
                    }
                }
                catch (Exception e)
                {
                    // Logged before rethrowing; the using block still closes the file.
                    Console.WriteLine(e);
                    NLogger.Error(e.Message);
                    NLogger.Error(e.StackTrace);
                    throw;
                }
            }
        }

        /// <summary>
        /// 事業者情報出力処理
        /// </summary>
        protected bool OutputReport01Company(
            List<CcusCompanyCsvData> reportCompanyDataList,
            string nowString,
            bool isErrorFile)
        {
            // 引数によって出力対象のレコードを分類する
            IEnumerable<CcusCompanyCsvData> outPutValue;

            // isErrorFile selects the rows with IsNeedImport false for the "not imported" file
            // (10E_ prefix), and the rows with IsNeedImport true for the normal file (10_ prefix).
            if (isErrorFile)
            {
                //未取込
                outPutValue = reportCompanyDataList.Where(x => x.IsNeedImport == false);
            }
            else
            {
                //取込
                outPutValue = reportCompanyDataList.Where(x => x.IsNeedImport == true);
            }

            // Empty selections create no file and return false. For the not-imported call, false
            // is what OutputReportZip reads as "no errors".
            if (outPutValue.Count() == 0)
            {
                // 一行も対象がなかったら出力しない
                return false;
            }

            // ファイル名を生成
            var fileName = string.Empty;
            // The prefix chosen here is the only difference between the two file names; the CSV
            // name and timestamp are the same.
            if (!isErrorFile)
            {
                // For example 10_事業者情報_data_20240102030405.csv, written into the temporary
                // directory that is later zipped.
                fileName = Path.Combine(CurrentCondition.TemporaryDirectoryPath,
                    $"{Report01FileNameHead}_{Path.GetFileNameWithoutExtension(CsvFileFullPath)}_{nowString}.csv");
            }
            else
            {
                // Produces 10E_事業者情報未取込_..., the file whose existence makes errorExist1 true.
                fileName = Path.Combine(CurrentCondition.TemporaryDirectoryPath,
                    $"{Report01NotImportFileNameHead}_{Path.GetFileNameWithoutExtension(CsvFileFullPath)}_{nowString}.csv");
            }

            // ヘッダ
            var headerList = new List<string>()
            {
                "行番号","ステータス","レコード区分","事業者ID","共済契約者番号","事業者名","郵便番号","都道府県","市区町村",
                "住所１","住所２","電話番号","FAX","メールアドレス","連絡先所属","連絡先氏名","更新日時"
            };
            // 規定の列数(列数が整合しているかはバリデーションチェックにより保障)に満たなければ空文字を足す
            do
            {
                // The loop body runs before the test, so at least one empty name is always added.
                // Here the 17 names are padded with 35 empty names to reach 52, which is 50 CSV
                // columns plus the row-number and status columns.
                headerList.Add(string.Empty);
            } while (headerList.Count < CcusCsvColumns + 2); // 列数に+ステータス列+行番号列の2列があるので

            // 出力
            using (var writer = new CsvHelper.CsvWriter(
                new StreamWriter(fileName, true, Encoding.GetEncoding("shift_jis"))))
            {
                // The same error rule as the other report methods: log, rethrow, and close the
                // file through using.
                try
                {
                    writer.Configuration.Encoding = Encoding.GetEncoding("shift_jis");
                    writer.Configuration.QuoteAllFields = false;
                    // With QuoteNoFields, CsvHelper adds no quotes of its own. The method adds
                    // quotes by hand to the fields it makes and leaves OriginalLine exactly as
                    // read from the CSV.
                    writer.Configuration.QuoteNoFields = true;
                    // ヘッダ
                    foreach (var item in headerList)
                    {
                        // Every header name, including the padding, is wrapped in quotes by hand,
                        // so an empty name is written as "".
                        writer.WriteField(string.Format("\"{0}\"", item));
                    }
                    // Ends the padded header row.
                    writer.NextRecord();


                    // データを作成。行番号でソートして出力
                    foreach (var item in outPutValue.OrderBy(x => x.LineNo))
                    {
                        // The row starts with the quoted CSV line number and status, followed by
                        // the original CSV text.
                        writer.WriteField(string.Format("\"{0}\"", item.LineNo));
                        writer.WriteField(string.Format("\"{0}\"", item.Status));
                        // OriginalLine is written as one unquoted field. Its own separators
                        // therefore appear as the remaining columns after the line number and
                        // status.
                        writer.WriteField(item.OriginalLine);
                        // One output row per selected company, in LineNo order.
                        writer.NextRecord();
                    }
                }
                catch (Exception e)
                {
                    // The exception is logged and rethrown to OutputReportZip.
                    Console.WriteLine(e);
                    NLogger.Error(e.Message);
                    NLogger.Error(e.StackTrace);
                    throw;
                }
            }

            // true tells the caller that a file was written for this selection.
            return true;
        }

        /// <summary>
        /// 現場情報出力処理
        /// </summary>
        protected bool OutputReport02Construction(
            List<CcusConstructionCsvData> reportConstructionDataList,
            string nowString,
            bool isErrorFile)
        {
            // 引数によって出力対象のレコードを分類する
            IEnumerable<CcusConstructionCsvData> outPutValue;

            // The same split as in the company report, using each site record's IsNeedImport.
            if (isErrorFile)
            {
                // Only this selection, the not-imported sites, affects errorExist2.
                outPutValue = reportConstructionDataList.Where(x => x.IsNeedImport == false);
            }
            else
            {
                // Sites to be imported go to the 20_ file.
                outPutValue = reportConstructionDataList.Where(x => x.IsNeedImport == true);
            }

            // No file is created when nothing matches.
            if (outPutValue.Count() == 0)
            {
                // 一行も対象がなかったら出力しない
                return false;
            }

            // ファイル名を生成
            var fileName = string.Empty;
            // The prefix is 20_ for imported sites and 20E_ for not-imported ones.
            if (!isErrorFile)
            {
                // For example 20_現場情報_data_20240102030405.csv, written into the temporary
                // directory.
                fileName = Path.Combine(CurrentCondition.TemporaryDirectoryPath,
                    $"{Report02FileNameHead}_{Path.GetFileNameWithoutExtension(CsvFileFullPath)}_{nowString}.csv");
            }
            else
            {
                // This file exists only when some site has IsNeedImport false.
                fileName = Path.Combine(CurrentCondition.TemporaryDirectoryPath,
                    $"{Report02NotImportFileNameHead}_{Path.GetFileNameWithoutExtension(CsvFileFullPath)}_{nowString}.csv");
            }

            // ヘッダ
            var headerList = new List<string>()
            {
                "行番号","ステータス","レコード区分", "元請事業者ID","現場ID","現場名","工事開始日","工事終了日","公共民間区分","施工体制有無"
            };
            // 規定の列数(列数が整合しているかはバリデーションチェックにより保障)に満たなければ空文字を足す
            do
            {
                // The 10 names are padded with 42 empty names to reach 52, the same column width
                // as the company report.
                headerList.Add(string.Empty);
            } while (headerList.Count < CcusCsvColumns + 2); // 列数に+ステータス列+行番号列の2列があるので

            // 出力
            using (var writer = new CsvHelper.CsvWriter(
                new StreamWriter(fileName, true, Encoding.GetEncoding("shift_jis"))))
            {
                // Exceptions are logged and rethrown, and the file is closed by using.
                try
                {
                    writer.Configuration.Encoding = Encoding.GetEncoding("shift_jis");
                    writer.Configuration.QuoteAllFields = false;
                    // The same quoting scheme as the company report: the line number and status
                    // are quoted by hand, and OriginalLine is passed through as written.
                    writer.Configuration.QuoteNoFields = true;

                    // ヘッダ
                    foreach (var item in headerList)
                    {
                        // Each header name, padding included, is quoted by hand.
                        writer.WriteField(string.Format("\"{0}\"", item));
                    }
                    // Ends the header row.
                    writer.NextRecord();

                    // データを作成。行番号でソートして出力
                    foreach (var item in outPutValue.OrderBy(x => x.LineNo))
                    {
                        // Starts the row with the quoted line number.
                        writer.WriteField(string.Format("\"{0}\"", item.LineNo));
                        writer.WriteField(string.Format("\"{0}\"", item.Status));
                        // The original site line fills the rest of the row unchanged.
                        writer.WriteField(item.OriginalLine);
                        // One row per site, in LineNo order.
                        writer.NextRecord();
                    }
                }
                catch (Exception e)
                {
                    // Logged and rethrown.
                    Console.WriteLine(e);
                    NLogger.Error(e.Message);
                    NLogger.Error(e.StackTrace);
                    // Rethrow keeps the stack trace for the caller.
                    throw;
                }
            }

            // true means a file was written.
            return true;
        }
        /// <summary>
        /// 施工体制情報出力処理
        /// </summary>
        protected bool OutputReport03Tree(
            List<CcusConstructionTreeCsvData> reportTreeDataList,
            string nowString,
            bool isErrorFile)
        {
            // 引数によって出力対象のレコードを分類する
            IEnumerable<CcusConstructionTreeCsvData> outPutValue;

            // Both selections leave out trees with LineNo 0, so those trees appear in neither tree
            // file and are not counted by the summary.
            if (isErrorFile)
            {
                // Not-imported trees with a non-zero line number; these decide errorExist3.
                outPutValue = reportTreeDataList.Where(x => x.IsNeedImport == false && x.LineNo != 0);
            }
            else
            {
                // Imported trees with a non-zero line number.
                outPutValue = reportTreeDataList.Where(x => x.IsNeedImport == true && x.LineNo != 0);
            }

            // An empty selection returns false before the file name or the route flag is touched.
            if (outPutValue.Count() == 0)
            {
                // 一行も対象がなかったら出力しない
                return false;
            }

            // ファイル名を生成
            var fileName = string.Empty;
            // Only the imported-rows call sets HasEditedConstructionSystemRoute; the not-imported
            // call never changes it.
            if (!isErrorFile)
            {
                // For example 30_施工体制情報_data_20240102030405.csv.
                fileName = Path.Combine(CurrentCondition.TemporaryDirectoryPath,
                    $"{Report03FileNameHead}_{Path.GetFileNameWithoutExtension(CsvFileFullPath)}_{nowString}.csv");
                // True when any imported tree has a non-empty edited route. It is the only place
                // in this class that can set the flag to true.
                HasEditedConstructionSystemRoute = outPutValue.Any(x => !string.IsNullOrEmpty(x.EditedConstructionSystemRoute));
            }
            else
            {
                // Produces the 30E_ file for trees that were not imported.
                fileName = Path.Combine(CurrentCondition.TemporaryDirectoryPath,
                    $"{Report03NotImportFileNameHead}_{Path.GetFileNameWithoutExtension(CsvFileFullPath)}_{nowString}.csv");
            }

            // ヘッダ
            var headerList = new List<string>()
            {
                "行番号","ステータス","施工体制変更結果","レコード区分", "元請事業者ID","現場ID","施工体制経路","事務委託・受託フラグ"
            };
            // 規定の列数(列数が整合しているかはバリデーションチェックにより保障)に満たなければ空文字を足す
            do
            {
                // This report has a third extra column for the route result, so the 8 names are
                // padded with 45 empty names to reach 53.
                headerList.Add(string.Empty);
            } while (headerList.Count < CcusCsvColumns + 3); // 列数に+行番号列+ステータス列+施工体制変更結果列の3列があるので

            // 出力
            using (var writer = new CsvHelper.CsvWriter(
                new StreamWriter(fileName, true, Encoding.GetEncoding("shift_jis"))))
            {
                // Exceptions are logged and rethrown.
                try
                {
                    writer.Configuration.Encoding = Encoding.GetEncoding("shift_jis");
                    writer.Configuration.QuoteAllFields = false;
                    // The line number, status and route result are quoted by hand; OriginalLine
                    // stays as it is.
                    writer.Configuration.QuoteNoFields = true;

                    // ヘッダ
                    foreach (var item in headerList)
                    {
                        // Each header name is quoted by hand.
                        writer.WriteField(string.Format("\"{0}\"", item));
                    }
                    // Ends the header row.
                    writer.NextRecord();

                    // データを作成。行番号でソートして出力
                    foreach (var item in outPutValue.OrderBy(x => x.LineNo))
                    {
                        // The three extra columns come before the original tree line, matching the
                        // order of the first three header names.
                        writer.WriteField(string.Format("\"{0}\"", item.LineNo));
                        writer.WriteField(string.Format("\"{0}\"", item.Status));
                        // An empty route is written as "", so the column stays in place.
                        writer.WriteField(string.Format("\"{0}\"", item.EditedConstructionSystemRoute));
                        // The original tree line follows the three extra columns unchanged.
                        writer.WriteField(item.OriginalLine);
                        // One row per tree, in LineNo order.
                        writer.NextRecord();
                    }
                }
                catch (Exception e)
                {
                    // Logged and rethrown.
                    Console.WriteLine(e);
                    NLogger.Error(e.Message);
                    NLogger.Error(e.StackTrace);
                    // Rethrow keeps the stack trace for OutputReportZip.
                    throw;
                }
            }

            // true means a file was written.
            return true;
        }
        /// <summary>
        /// 就労履歴情報出力処理
        /// </summary>
        protected bool OutputReport04Working(
            List<CcusWorkingHistoryCsvData> reportWorkingDataList,
            string nowString,
            bool isErrorFile)
        {
            // 引数によって出力対象のレコードを分類する
            IEnumerable<CcusWorkingHistoryCsvData> outPutValue;
            // Working records have no LineNo filter, unlike trees, so every record lands in one of
            // the two files.
            if (isErrorFile)
            {
                //未取込
                outPutValue = reportWorkingDataList.Where(x => x.IsNeedImport == false);
            }
            else
            {
                // Records marked for import go to the 40_ file.
                outPutValue = reportWorkingDataList.Where(x => x.IsNeedImport == true);
            }

            // No file is created when the selection is empty.
            if (outPutValue.Count() == 0)
            {
                // 一行も対象がなかったら出力しない
                return false;
            }

            // ファイル名を生成
            var fileName = string.Empty;
            // The prefix is 40_ for imported records and 40E_ for not-imported ones.
            if (!isErrorFile)
            {
                // For example 40_就業履歴情報_data_20240102030405.csv.
                fileName = Path.Combine(CurrentCondition.TemporaryDirectoryPath,
                    $"{Report04FileNameHead}_{Path.GetFileNameWithoutExtension(CsvFileFullPath)}_{nowString}.csv");
            }
            else
            {
                // This file exists only when some working record is not imported.
                fileName = Path.Combine(CurrentCondition.TemporaryDirectoryPath,
                    $"{Report04NotImportFileNameHead}_{Path.GetFileNameWithoutExtension(CsvFileFullPath)}_{nowString}.csv");
            }

            // ヘッダ
            var headerList = new List<string>()
            {
                "行番号","ステータス","被共済者氏名セイ変更結果", "被共済者氏名メイ変更結果","雇用会社事業者ID変更結果",
                "レコード区分", "元請事業者ID","現場ID","就業年月","雇用会社事業者ID","技能者ID","建退共加入フラグ",
                "被共済者番号", "技能者氏名","技能者姓カナ","技能者ミドルネームカナ","技能者名カナ","立場","遡及区分",
                "合計枚数",
                "日付01","日付02","日付03","日付04","日付05","日付06","日付07","日付08","日付09","日付10",
                "日付11","日付12","日付13","日付14","日付15","日付16","日付17","日付18","日付19","日付20",
                "日付21","日付22","日付23","日付24","日付25","日付26","日付27","日付28","日付29","日付30","日付31",
                "技能者情報更新日時","就業履歴取込済フラグ","API連携事業者用項目1","API連携事業者用項目2"
            };

            // 出力
            using (var writer = new CsvHelper.CsvWriter(
                new StreamWriter(fileName, true, Encoding.GetEncoding("shift_jis"))))
            {
                // Exceptions are logged and rethrown.
                try
                {
                    writer.Configuration.Encoding = Encoding.GetEncoding("shift_jis");
                    writer.Configuration.QuoteAllFields = false;
                    // The same quoting scheme: the five extra fields are quoted by hand and
                    // OriginalLine is written unquoted.
                    writer.Configuration.QuoteNoFields = true;

                    // ヘッダ
                    foreach (var item in headerList)
                    {
                        // The header has 55 names, five extra columns plus 50 CSV columns, so no
                        // padding loop is needed here.
                        writer.WriteField(string.Format("\"{0}\"", item));
                    }
                    // Ends the header row.
                    writer.NextRecord();

                    // データを作成。行番号でソートして出力
                    foreach (var item in outPutValue.OrderBy(x => x.LineNo))
                    {
                        // Starts the row with the quoted line number, then the status.
                        writer.WriteField(string.Format("\"{0}\"", item.LineNo));
                        writer.WriteField(string.Format("\"{0}\"", item.Status));
                        // The last-name result is written only when IsEditedName is true,
                        // otherwise ""; the first-name column follows the same rule.
                        writer.WriteField(string.Format("\"{0}\"", item.IsEditedName ? item.LastName : string.Empty));
                        writer.WriteField(string.Format("\"{0}\"", item.IsEditedName ? item.FirstName : string.Empty));
                        // The edited employer ID is always written, as "" when it is empty.
                        writer.WriteField(string.Format("\"{0}\"", item.EditedOwnCcusCompanyId));
                        // The original working line follows the five extra columns.
                        writer.WriteField(item.OriginalLine);
                        // One row per record, in LineNo order.
                        writer.NextRecord();
                    }
                }
                catch (Exception e)
                {
                    // Logged and rethrown.
                    Console.WriteLine(e);
                    NLogger.Error(e.Message);
                    NLogger.Error(e.StackTrace);
                    // The rethrow ends OutputReportZip before the zip is made.
                    throw;
                }
            }

            // true means a file was written.
            return true;
        }

        /// <summary>
        /// ファイルのハッシュを計算する
        /// </summary>
        /// <returns>ファイルのハッシュ</returns>
        protected string GetFileHash()
        {
            // The hash depends only on OriginalLine values, joined in list order with no
            // separator, so the same rows in a different order give a different hash.
            var concatString = string.Empty;
            // Reads the rows currently held by the shared model, so this must run after a check
            // has filled CsvOriginalList.
            foreach (var recordString in _model.CsvOriginalList.Select(x => x.OriginalLine))
            {
                // Repeated string concatenation copies the growing string each time, so the cost
                // rises with the square of the file size.
                concatString += recordString;
            }

            // InitializeComplexDataCompletionByDb compares the result with the stored file_hash to
            // decide whether saved choices can be restored.
            return Util.GetMd5(concatString);

        }

        /// <summary>
        /// 補完用の複合情報初期値を設定する(完了版)
        /// </summary>
        /// <remarks>
        /// この処理を通すとき、共済場合と法人場合を混乱させないため、どちらかを必ず空にする
        /// この仕様により、共済契約者番号のみが与えられた場合は補完用検索項目の法人番号側は空にし
        /// 同様に法人番号のみが与えられた場合は補完用検索項目の共済契約者番号側は空にする
        /// </remarks>
        /// <param name="complexData">複合情報(会社ID)</param>
        protected void InitializeComplexDataCompletionByDb(CorporateNumberComplexData complexData)
        {
            // The steps run in a fixed order on one connection: flag optional associations, fill
            // missing kyosai codes from the company master, restore or delete earlier choices,
            // then save and rebuild the worker selection.
            try
            {
                // DbController取得（新規ファイルで接続し直す）
                CurrentCondition.CurrentDbControl.OpenDb();

                // The company master and the saved tables are read through this model, while the
                // save and delete calls use the shared _model.
                var dbModel = new CorporateNumberInputFormModel();

                // 会社マスタ
                var dtCompany = dbModel.GetDtCompanyAll(CurrentCondition.CurrentDbControl);

                // 任意組合は入力が必要な状態にする
                foreach (var inputData in complexData.CorporateNumberInputDataList.Where(x => x.IsOptionalAssociationFromCsv))
                {
                    // 表示フラグON
                    inputData.DisplayFlag = true;

                    // 未確認
                    inputData.IsOk = false;
                }

                // 共済契約者番号がないものは会社マスタから補完する
                foreach (var inputData in complexData.CorporateNumberInputDataList.Where(x => string.IsNullOrEmpty(x.KyosaiKeiyakuCode)))
                {
                    // 事業者IDが一致するものを一つ見つける
                    var matchRow = dtCompany.AsEnumerable().Where(x =>
                        x.Field<string>("ccus_company_id") == inputData.CcusCompanyId).FirstOrDefault();

                    // Entries with no master match keep their empty kyosai code and their current
                    // flags. The optional-association loop above runs first, so an optional
                    // association that matches here has its flags overwritten.
                    if (matchRow != null)
                    {
                        // マスタの値をセット
                        inputData.KyosaiKeiyakuCode = matchRow.Field<string>("kyosai_keiyaku_code");
                        // Both numbers come from the same master row. Which of the two is empty
                        // then decides the branch below.
                        inputData.CorporateNumber = matchRow.Field<string>("corporate_number");

                        // A master corporate number means the company was registered by corporate
                        // number. It is then shown as OK, with the kyosai code moved into
                        // KyosaiKeiyakuCodeForHojinFromDb, so only one of the two numbers stays
                        // filled.
                        if (!string.IsNullOrEmpty(inputData.CorporateNumber))
                        {
                            // 法人番号がセットされていたら、法人番号で登録済み

                            // 表示フラグON
                            inputData.DisplayFlag = true;
                            // 正常
                            inputData.IsOk = true;

                            // 登録済みの共済契約者番号を保持
                            inputData.KyosaiKeiyakuCodeForHojinFromDb = inputData.KyosaiKeiyakuCode;

                            // 法人番号がセットされているので共済契約者番号はブランクにする
                            inputData.KyosaiKeiyakuCode = string.Empty;

                            // 登録済みの法人番号を保持
                            inputData.CorporateNumberFromDb = matchRow.Field<string>("corporate_number");
                        }
                        else
                        {
                            // 法人番号がセットされていないなら、共済契約者番号で登録済み

                            // 表示フラグOFF
                            inputData.DisplayFlag = false;
                            // 正常
                            inputData.IsOk = true;

                            // 保持する値を空にする
                            inputData.KyosaiKeiyakuCodeForHojinFromDb = string.Empty;
                            // A company registered by kyosai code keeps that code, is hidden, and
                            // has both saved-from-database values cleared.
                            inputData.CorporateNumberFromDb = string.Empty;
                        }
                    }
                }

                // 前回取り込んだ情報を取得しておく(DBに存在する場合)
                var inputWorkerSaveTable = dbModel.GetDtCcusBulkImportFileSave(CurrentCondition.CurrentDbControl, complexData);
                // Both saved tables are read before the hash check; the second one is used only
                // when the hashes match.
                var transferStampCompanyTable = dbModel.GetDtCorporateNumberSave(CurrentCondition.CurrentDbControl, complexData);
                // With no saved row, nothing is restored or deleted, and the method goes straight
                // to saving the current state.
                if (0 < inputWorkerSaveTable.Rows.Count)
                {
                    // 前回のファイルハッシュ
                    string beforeTimeFileHash =
                        inputWorkerSaveTable.Rows[0].Field<string>("file_hash");

                    // Earlier choices are restored only for the same file content: the hash of the
                    // first saved row must equal complexData.FileHash.
                    if (beforeTimeFileHash == complexData.FileHash)
                    {
                        // Every company entry is matched by CCUS company ID against the saved
                        // rows; the first match is used.
                        foreach (var inputData in complexData.CorporateNumberInputDataList)
                        {
                            // FirstOrDefault gives null when the company was not in the earlier
                            // save.
                            var matchRow = transferStampCompanyTable.AsEnumerable().Where(x =>
                                x.Field<string>("ccus_company_id") == inputData.CcusCompanyId).FirstOrDefault();

                            // Entries without a saved row keep the values set earlier in this
                            // method.
                            if (matchRow != null)
                            {
                                // Saved numbers are restored only when both kyosai fields are
                                // still empty, so values filled from the company master above are
                                // not overwritten by older saved input.
                                if (string.IsNullOrEmpty(inputData.KyosaiKeiyakuCode) && string.IsNullOrEmpty(inputData.KyosaiKeiyakuCodeForHojinFromDb))
                                {
                                    // 保存されている値をセット
                                    inputData.KyosaiKeiyakuCode =
                                        matchRow.Field<string>("kyosai_keiyaku_code");
                                    // The corporate number is restored together with the kyosai
                                    // code, in the same condition.
                                    inputData.CorporateNumber =
                                        matchRow.Field<string>("corporate_number");
                                }

                                // 情報を設定
                                inputData.OfficeSearchResult =
                                    matchRow.Field<string>("office_search_result");
                                //任意フラグ
                                inputData.ImportMethodExtensionFlag =
                                    matchRow.Field<long>("import_method_extension_flag") == 1L;
                                // 取込対象外フラグ
                                inputData.NonTargetImportFlag =
                                    matchRow.Field<long>("non_target_import_flag") == 1L;

                                // 元請取込フラグ
                                inputData.ImportToPrimeFlag =
                                    matchRow.Field<long>("import_to_prime_flag") == 1L;

                                //番号入力
                                inputData.InputNumberFlag =
                                    matchRow.Field<long>("input_number_flag") == 1L;

                                // The stored message decides the restored display and OK flags in
                                // the switch below.
                                var importAvailabilityMessage =
                                    matchRow.Field<string>("import_availability_message");
                                // Messages 1 to 18 mark the entry as shown and not OK, and "▲" and
                                // "○" mark it as shown and OK. Any other text, null included,
                                // leaves both flags unchanged.
                                switch (importAvailabilityMessage)
                                {
                                    // Cases 1 to 10 use a full-width colon after the number, while
                                    // 11 to 18 use an ASCII colon. Matching is exact, so the
                                    // stored text must match character for character.
                                    case "1：法人番号または共済契約者番号を入力してください。":
                                    // Falls through to the shared not-OK handling at the end of
                                    // the group.
                                    case "2：法人番号と共済契約者番号のどちらかをブランクにしてください。":
                                    // Same handling as message 1.
                                    case "3：法人番号の書式が不正です。":
                                    // Same handling as message 1.
                                    case "4：共済契約者番号の書式が不正です。":
                                    // Same handling as message 1.
                                    case "5：法人番号の重複入力があります。":
                                    // Same handling as message 1.
                                    case "6：共済契約者番号の重複入力があります。":
                                    // Same handling as message 1.
                                    case "7：法人番号が異なる事業者IDでツールに登録済みです。":
                                    // Same handling as message 1.
                                    case "8：共済契約者番号が異なる事業者IDでツールに登録済みです。":
                                    // Same handling as message 1.
                                    case "9：報告元の法人番号を共済契約者番号で上書きできません。":
                                    // Same handling as message 1.
                                    case "10：法人番号で登録済みのため、他の番号に変更できません。":
                                    // Starts the group of messages written with an ASCII colon;
                                    // the handling does not change.
                                    case "11:＜取込対象外＞＜元請に紐づける＞＜番号入力する＞のいずれかを選択してください。":
                                    // Same handling as message 1.
                                    case "12:＜取込対象外＞＜一次に紐づける＞＜番号入力する＞のいずれかを選択してください。":
                                    // Same handling as message 1.
                                    case "13:任意組合のため、＜取込対象外＞＜元請に紐づける＞のいずれかを選択してください。":
                                    // Same handling as message 1.
                                    case "14:任意組合のため、＜取込対象外＞＜一次に紐づける＞のいずれかを選択してください。":
                                    // Same handling as message 1.
                                    case "15:一次会社が建退共未加入のため、＜一次に紐づける＞の選択はできません。":
                                    // Same handling as message 1.
                                    case "16:元請会社のため、＜番号入力する＞を選択してください。":
                                    // Same handling as message 1.
                                    case "17:一次会社のため、＜番号入力する＞を選択してください。":
                                    // The last message in the not-OK group.
                                    case "18:任意組合で且つ一次会社が建退共未加入のため、＜取込対象外＞を選択してください。":
                                        // Shown so the user must deal with the entry again.
                                        inputData.DisplayFlag = true;
                                        // Not OK, for every message in the group above.
                                        inputData.IsOk = false;
                                        // Ends the not-OK group.
                                        break;
                                    // A switch from corporate-number registration to kyosai-code
                                    // registration is shown but counted as OK.
                                    case "▲：法人番号による登録から共済契約者番号による登録に切り替えます。":
                                        // Shown to the user.
                                        inputData.DisplayFlag = true;
                                        // Counted as OK.
                                        inputData.IsOk = true;
                                        // Ends the "▲" case.
                                        break;
                                    // A plain "○" is the saved success marker.
                                    case "○":
                                        // Shown to the user.
                                        inputData.DisplayFlag = true;
                                        // Counted as OK.
                                        inputData.IsOk = true;
                                        // Ends the "○" case.
                                        break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // 前回のファイルと異なるため、保存されている情報を削除する
                        _model.DeleteImportWorkerSave(CurrentCondition.CurrentDbControl, complexData);
                    }
                }

                // 会社情報を保存
                _model.InsertImportWorkerSave(CurrentCondition.CurrentDbControl, complexData);

                // 技能者取込選択データを設定
                _model.SetTechnicianImportSelectDataListAll(CurrentCondition.CurrentDbControl, complexData);
            }

            catch (Exception e)
            {
                // The exception is logged and rethrown, and the finally block still closes the
                // database.
                Console.WriteLine(e);
                // The message is logged before the stack trace.
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                // The rethrow keeps the original stack trace.
                throw;
            }
            finally
            {
                // DBのクローズ
                CurrentCondition.CurrentDbControl.CloseDb();
            }

        }

        /// <summary>
        /// 技能者取込選択データを設定する
        /// </summary>
        /// <param name="complexData"></param>
        public void SetTechnicianImportSelectDataListAll(CorporateNumberComplexData complexData)
        {
            // Runs the same model call that ends InitializeComplexDataCompletionByDb, on its own
            // connection, so the worker selection can be rebuilt without redoing the rest of that
            // method.
            try
            {
                // DbController取得（新規ファイルで接続し直す）
                CurrentCondition.CurrentDbControl.OpenDb();

                // 技能者取込選択データを設定
                _model.SetTechnicianImportSelectDataListAll(CurrentCondition.CurrentDbControl, complexData);
            }

            catch (Exception e)
            {
                // The exception is logged here and rethrown.
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                // The rethrow passes the error to the caller after the finally block has closed
                // the database.
                throw;
            }
            finally
            {
                // DBのクローズ
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }
        #endregion
    }
}
