/*
 * Runs a CSV import screen in steps: a check of the file on a background thread, an import on
 * another background thread, then a zip report of what was and was not imported. ConfirmBulk
 * checks the file through the model and, only when it finds no errors, copies the checked data
 * into BulkAllData, which ImportBulk and OutputReportZip then read. Both worker methods report to
 * the screen only through EventDelegation, sending a progress event first and one result event in
 * finally. DisplayFileInformation reads the counts and error lists that the model keeps from the
 * last check.
 */
using RensaRix.Common;
using RensaRix.Define.Ver2207;
using RensaRix.Model.Ver2207;
using RensaRix.View.Ver2207;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ZipFileArchiver;
using static RensaRix.Define.ColumnNameConstants;

namespace RensaRix.ViewModel.Ver2207
{
    /// <summary>
    /// 就労履歴連携用CSVファイル(独自一括)取込画面のViewModel
    /// </summary>
    /// <remarks>
    /// 手順と通知番号は<see cref="BaseCcusBulkImportViewModel"/>と同じ。データは<see cref="DokujiBulkImportFormModel"/>が持つ。
    /// </remarks>
    public class DokujiBulkImportFormViewModel : BaseViewModel
    {
        #region 列挙

        /// <summary>
        /// 操作手順(宣言順に進む)
        /// </summary>
        public enum OperationStepEnum
        {
            /// <summary>
            /// Screen progress states in the order the user moves through them.
            /// </summary>
            Default,
            CompleteSelectFile,
            CompleteConfirm,
            CompleteSelectReportFolder,
            CompleteImport,
        }

        #endregion

        #region 定数

        /// <summary>
        /// Aliases of the shared bulk import numbers, so the form receives the same event codes as
        /// the other bulk import screens.
        /// </summary>
        private const int EventShowProgressBarOnConfirm = BaseCcusBulkImportViewModel.EventShowProgressBarOnConfirm;
        private const int EventShowProgressBarOnImport = BaseCcusBulkImportViewModel.EventShowProgressBarOnImport;
        private const int EventConfirmDone = BaseCcusBulkImportViewModel.EventConfirmDone;
        private const int EventConfirmDoneAndImport = BaseCcusBulkImportViewModel.EventConfirmDoneAndImport;
        private const int EventConfirmFileError = BaseCcusBulkImportViewModel.EventConfirmFileError;
        private const int EventConfirmErrorToDirectory = BaseCcusBulkImportViewModel.EventConfirmErrorToDirectory;
        private const int EventConfirmErrorToDesktop = BaseCcusBulkImportViewModel.EventConfirmErrorToDesktop;
        private const int EventConfirmFailure = BaseCcusBulkImportViewModel.EventConfirmFailure;
        private const int EventImportDone = BaseCcusBulkImportViewModel.EventImportDone;
        private const int EventImportFailure = BaseCcusBulkImportViewModel.EventImportFailure;

        /// <summary>
        /// zipファイル名の先頭文字列
        /// </summary>
        private const string ReportZipName = "独自一括取込レポート";

        #endregion

        #region メンバ

        /// <summary>
        /// Keeps the results of the last check (original rows, error lists, file date) between the
        /// worker thread and the later display calls.
        /// </summary>
        private readonly DokujiBulkImportFormModel _model = new DokujiBulkImportFormModel();

        #endregion

        #region プロパティ

        /// <summary>
        /// 取り込むCSV(フルパス)
        /// </summary>
        public string FileFullPath { get; set; }
        /// <summary>
        /// CSVに記載されているファイルバージョン
        /// </summary>
        public string FileVersionCsv { get; set; }
        /// <summary>
        /// エラーログ出力ディレクトリ
        /// </summary>
        public string ErrorFileOutputDirectory { get; set; }
        /// <summary>
        /// 確認済みのデータ
        /// </summary>
        public DokujiBulkAllData BulkAllData { get; set; }

        #endregion

        #region 実装

        /// <summary>
        /// 登録されている支店事業部を取得する
        /// </summary>
        /// <returns>key:コード/value:名称</returns>
        public KeyValuePair<string, string> GetBranchBusinessCodeDefault()
        {
            // OpenDb is inside try, so CloseDb in finally runs even when opening fails.
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                return _model.GetSearchBranchBusinessDefault(CurrentCondition.CurrentDbControl, CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, CurrentCondition.ReportingCompanyBranchCode);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// CSV確認(スレッドで実行)
        /// </summary>
        /// <param name="isImport">取り込みのための確認時はtrue、確認時はfalse</param>
        public void EventConfirm(bool isImport)
        {
            // Returns at once; the outcome arrives later through EventDelegation on the worker
            // thread, and a background thread does not keep the process alive on exit.
            Thread th = new Thread(() => ConfirmBulk(isImport));
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// CSV取込(スレッドで実行)
        /// </summary>
        public void EventImport()
        {
            // Same pattern as EventConfirm; ImportBulk needs BulkAllData from a successful check.
            Thread th = new Thread(ImportBulk);
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// ファイル情報を画面に表示する
        /// </summary>
        public void DisplayFileInformation(Form dokujiBulkForm)
        {
            // The cast throws InvalidCastException if any other form is passed.
            var form = (DokujiBulkImportForm)dokujiBulkForm;
            form.uiLabelFileCreationDateTime.Text = _model.FileCreationDateTimeString;

            SetLabelCount(form.uiLabelCountCompany, DokujiBulkImportFormModel.RecordTypeCompanyInfoData);
            SetLabelCount(form.uiLabelCountConstruction, DokujiBulkImportFormModel.RecordTypeConstructionInfoData);
            SetLabelCount(form.uiLabelCountWorking, DokujiBulkImportFormModel.RecordTypeWorkingInfoData);
            // An empty type counts rows whose record type is none of the known types.
            SetLabelCount(form.uiLabelCountUnknown, string.Empty);

            SetLabelStatus(form.uiLabelStatusCompany, DokujiBulkImportFormModel.RecordTypeCompanyInfoData);
            SetLabelStatus(form.uiLabelStatusConstruction, DokujiBulkImportFormModel.RecordTypeConstructionInfoData);
            SetLabelStatus(form.uiLabelStatusWorking, DokujiBulkImportFormModel.RecordTypeWorkingInfoData);
            SetLabelStatus(form.uiLabelStatusUnknown, string.Empty);

            form.uiLabelFileCreationDateTime.Visible = true;
            form.uiLabelInformation01Title.Visible = true;
            form.uiLabelInformation02Title.Visible = true;
            form.uiLabelInformation03Title.Visible = true;
            form.uiLabelInformation05Title.Visible = true;
            form.uiLabelInformation06Title.Visible = true;
            form.uiLabelInformation07Title.Visible = true;
            form.uiLabelInformation08Title.Visible = true;
        }

        /// <summary>
        /// 取込結果レポートをZIPで出力する
        /// </summary>
        /// <param name="outputReportFolder">出力先フォルダパス</param>
        /// <returns>key:表示するメッセージID/value:致命的なエラーならtrue</returns>
        public KeyValuePair<string, bool> OutputReportZip(string outputReportFolder)
        {
            // One 14-digit timestamp shared by all report files and the zip name so they belong
            // together.
            var nowString = DateTime.Now.ToString("yyyyMMddHHmmss");
            // Flattens construction → tree → working rows into one list for the two working
            // reports.
            var workingList = BulkAllData.ConstructionAndTreeList.SelectMany(x => x.TreeList).SelectMany(x => x.WorkingList).ToList();

            _model.ClearWorkSpace(CurrentCondition, true);

            // 取込・未取込のレポートを出力
            OutputReport("10_会社情報", BulkAllData.CompanyCsvDataList.Select(x => new[] { x.LineNo.ToString(), x.Status, x.OriginalLine }), nowString);
            OutputReport("20_工事情報", BulkAllData.ConstructionAndTreeList.Select(x => x.ConstructionCsvData).Select(x => new[] { x.LineNo.ToString(), x.Status, x.OriginalLine }), nowString);
            OutputReport("40_就労実績情報", workingList.Where(x => x.IsNeedImport).Select(x => new[] { x.LineNo.ToString(), x.Status, x.OriginalLine }), nowString);
            // The not-imported report combines working rows marked not needed with
            // NotTakenWorkingList; its result tells whether any such row exists.
            bool hasNotImported = OutputReport("40E_就労実績情報未取込",
                workingList.Where(x => !x.IsNeedImport).Concat(BulkAllData.NotTakenWorkingList).Select(x => new[] { x.LineNo.ToString(), x.Status, x.OriginalLine }), nowString);

            // zip圧縮
            var desZipFile = Path.Combine(CurrentCondition.TemporaryDirectoryPath, $"{ReportZipName}_{nowString}.zip");
            // The whole temporary directory is compressed; a positive result is treated as
            // failure, returning W0143 with the fatal flag and skipping the copy.
            if (0 < new ZipFileArchive(CurrentCondition.TemporaryDirectoryPath).ExecuteCompress(desZipFile, string.Empty, "shift_jis"))
            {
                return new KeyValuePair<string, bool>("W0143", true);
            }
            // Overwrites a file of the same name in the chosen folder.
            File.Copy(desZipFile, Path.Combine(outputReportFolder, Path.GetFileName(desZipFile)), true);

            // 未取込の行があれば知らせる
            return new KeyValuePair<string, bool>(hasNotImported ? "W0434" : string.Empty, false);
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// 件数をラベルに表示する
        /// </summary>
        /// <param name="recordType">レコード区分(指定しなければ規定の区分以外)</param>
        private void SetLabelCount(Label uiLabelCount, string recordType)
        {
            // Shown as the count plus "件", for example 12 matching rows give "12件".
            uiLabelCount.Text = $"{_model.CsvOriginalList.Count(x => IsTargetRecordType(x.record_type, recordType))}件";
            uiLabelCount.Visible = true;
        }

        /// <summary>
        /// ステータス(OK/NG)をラベルに表示する
        /// </summary>
        /// <param name="recordType">レコード区分(指定しなければ規定の区分以外)</param>
        private void SetLabelStatus(Label uiLabelStatus, string recordType)
        {
            // NG if either the format errors or the logical errors contain one entry of this
            // record type.
            bool hasError = _model.FormatErrorList.Any(x => IsTargetRecordType(x.RecordType, recordType)) ||
                _model.LogicalErrorList.Any(x => IsTargetRecordType(x.RecordType, recordType));
            uiLabelStatus.Text = !hasError ? "OK" : "NG";
            uiLabelStatus.ForeColor = !hasError ? Color.Green : Color.Red;
            uiLabelStatus.Visible = true;
        }

        /// <summary>
        /// 対象のレコード区分か(区分指定なしなら、規定の区分以外が対象)
        /// </summary>
        private static bool IsTargetRecordType(string value, string recordType)
        {
            // An empty or null type inverts the test: a value matches when it is not in the list
            // of known types.
            if (string.IsNullOrEmpty(recordType))
            {
                return !new[]
                {
                    DokujiBulkImportFormModel.RecordTypeHeader,
                    DokujiBulkImportFormModel.RecordTypeFileInfoHead, DokujiBulkImportFormModel.RecordTypeFileInfoData,
                    DokujiBulkImportFormModel.RecordTypeCompanyInfoHead, DokujiBulkImportFormModel.RecordTypeCompanyInfoData,
                    DokujiBulkImportFormModel.RecordTypeConstructionInfoHead, DokujiBulkImportFormModel.RecordTypeConstructionInfoData,
                    DokujiBulkImportFormModel.RecordTypeWorkingInfoHead, DokujiBulkImportFormModel.RecordTypeWorkingInfoData,
                }.Contains(value);
            }
            return value == recordType;
        }

        /// <summary>
        /// CSV確認処理の本体(スレッドで動かしている)
        /// </summary>
        private void ConfirmBulk(bool isImport)
        {
            // Start time for WaitAtLeastOneSecond.
            DateTime start = DateTime.Now;
            string csvErrorMessageId = string.Empty;
            bool hasError = false;
            try
            {
                // Sent before the database is opened, so an open failure still ends in
                // EventConfirmFailure from finally.
                EventDelegation(EventShowProgressBarOnConfirm);
                CurrentCondition.CurrentDbControl.OpenDb();

                // The version stored in the system settings is passed to ConfirmCsv to compare
                // with the file.
                var fileVersionFromDb = VersionCheck.GetVersionFromSystemSetting(CurrentCondition.CurrentDbControl, SystemCodeEnum.DOKUJI_BATCH_CSV.ToString());
                // A non-empty result is a message ID for a file-level error, which takes
                // precedence over row errors.
                csvErrorMessageId = _model.ConfirmCsv(CurrentCondition.CurrentDbControl, FileFullPath, fileVersionFromDb);
                FileVersionCsv = _model.FileVersionCsv;
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                hasError = true;
            }
            finally
            {
                // The result event is sent from finally so it follows the progress event even when
                // the check throws.
                CurrentCondition.CurrentDbControl.CloseDb();
                // プログレスバーが一瞬で消えるのを防ぐために規定時間待つ
                WaitAtLeastOneSecond(start);

                // Precedence: exception, then file-level error, then row errors, then success.
                if (hasError)
                {
                    EventDelegation(EventConfirmFailure);
                }
                else if (!string.IsNullOrEmpty(csvErrorMessageId))
                {
                    EventDelegation(EventConfirmFileError, csvErrorMessageId);
                }
                else if (0 < _model.FormatErrorList.Count || 0 < _model.LogicalErrorList.Count)
                {
                    // フォーマットエラーがあればそれを、なければ論理エラーを出力
                    var errorList = 0 < _model.FormatErrorList.Count ? _model.FormatErrorList : _model.LogicalErrorList;
                    // OutputErrorFile returns true when it fell back to the desktop, which selects
                    // the desktop event.
                    EventDelegation(!OutputErrorFile(errorList) ? EventConfirmErrorToDirectory : EventConfirmErrorToDesktop);
                }
                else
                {
                    // BulkAllData is set only on a clean check, so import never sees data with
                    // errors.
                    BulkAllData = _model.BulkAllData;
                    // isImport selects the event that tells the screen to continue straight into
                    // import.
                    EventDelegation(isImport ? EventConfirmDoneAndImport : EventConfirmDone);
                }
            }
        }

        /// <summary>
        /// エラーログファイルを出力する
        /// </summary>
        /// <returns>デスクトップに出力したならtrue、CSVのあるディレクトリに出力したならfalse</returns>
        private bool OutputErrorFile(List<BrisaTra.CsvFormatChecker.CsvErrorInfo> errorList)
        {
            // Becomes true only when the CSV's own folder is not writable and the desktop is used.
            bool isError = false;
            var dir = Path.GetDirectoryName(FileFullPath);
            if (!CanWriteFile(dir))
            {
                dir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                isError = true;
            }
            // Kept so the screen can show where the error file was written.
            ErrorFileOutputDirectory = dir;

            // For "data.csv" this gives "data_エラー_" plus the timestamp and ".txt"; the writer
            // appends if the file exists.
            var fileName = Path.Combine(dir, $"{Path.GetFileNameWithoutExtension(FileFullPath)}_エラー_{DateTime.Now.ToString("yyyyMMddHHmmss")}.txt");
            using (var writer = new StreamWriter(fileName, true, Encoding.GetEncoding("shift_jis")))
            {
                // 行番号でソートし、同じ行のエラーの後に元の行と空行を出力
                var outputList = errorList.OrderBy(x => x.LineNo).ToList();
                for (int i = 0; i < outputList.Count; i++)
                {
                    var errorInfo = outputList[i];
                    writer.WriteLine("{0}行目:{1}:{2}:{3}", errorInfo.LineNo, errorInfo.ErrorCode, errorInfo.ErrorMessage, errorInfo.ItemValue);
                    if (i == outputList.Count - 1 || outputList[i + 1].LineNo != errorInfo.LineNo)
                    {
                        writer.WriteLine(errorInfo.OriginalLine);
                        writer.WriteLine();
                    }
                }
            }
            return isError;
        }

        /// <summary>
        /// 取込処理の本体(スレッドで動かしている)
        /// </summary>
        private void ImportBulk()
        {
            // Start time for WaitAtLeastOneSecond.
            DateTime start = DateTime.Now;
            bool hasError = false;
            try
            {
                EventDelegation(EventShowProgressBarOnImport);

                // 工事の選択状態を変えるため、カレント情報を退避する
                CurrentCondition.SaveInstance();
                CurrentCondition.CurrentDbControl.OpenDb();
                // The temporary data and all companies are committed together before any
                // construction is processed, and each construction later commits on its own.
                CurrentCondition.CurrentDbControl.BeginTransaction();
                // 全体を一時取り込みし、会社を書き込む
                _model.InsertTempDataAll(CurrentCondition.CurrentDbControl, BulkAllData);
                foreach (var company in BulkAllData.CompanyCsvDataList)
                {
                    _model.UpsertCompanyFromTemp(CurrentCondition.CurrentDbControl, company);
                }
                CurrentCondition.CurrentDbControl.CommitTransaction();
                CurrentCondition.CurrentDbControl.CloseDb();

                foreach (var constructionAndTree in BulkAllData.ConstructionAndTreeList)
                {
                    var construction = constructionAndTree.ConstructionCsvData;

                    // Checked in its own open/close, since the connection is switched to the
                    // construction before the write below.
                    CurrentCondition.CurrentDbControl.OpenDb();
                    var hasConstruction = _model.HasConstructionData(CurrentCondition.CurrentDbControl, construction);
                    CurrentCondition.CurrentDbControl.CloseDb();

                    // 工事情報(dbファイル)が存在しないなら作成
                    if (!hasConstruction && !CreateConstructionDbFile(
                        CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,
                        CurrentCondition.ReportingCompanyBranchCode,
                        construction.ContractorKyosaiKeiyakuCode,
                        construction.ContractorBranchCode,
                        construction.ConstructionCode))
                    {
                        throw new ApplicationException("工事情報DBを作成できませんでした。 key = " +
                            $"{construction.ContractorKyosaiKeiyakuCode}_{construction.ContractorBranchCode}_{construction.ConstructionCode}");
                    }

                    // 工事を選択状態にする
                    ChangeConstructionConnection(construction.ContractorKyosaiKeiyakuCode, construction.ContractorBranchCode, construction.ConstructionCode);
                    // Makes this construction the current one; the literal values are passed as
                    // they stand.
                    CurrentCondition.SetConstructionMainInformation(
                        construction.ContractorKyosaiKeiyakuCode,
                        construction.ContractorBranchCode,
                        construction.ConstructionCode,
                        construction.ContractorKyosaiKeiyakuName,
                        string.Empty,
                        construction.ConstructionName,
                        string.Empty,
                        construction.ConstructionStartingDate,
                        construction.ConstructionCompletionDate,
                        "99",
                        "1",
                        "Y",
                        GetSelectedConstructionIcon(construction.ContractorKyosaiKeiyakuCode, construction.ContractorBranchCode, construction.ConstructionCode, false),
                        GetSelectedApplicationConstructionCode(construction.ContractorKyosaiKeiyakuCode, construction.ContractorBranchCode, construction.ConstructionCode, false));
                    SetConstructionInfoToCurrentConditionCore();
                    ChangeAttachFileAndSaveToXml();

                    // 工事情報を一時取り込みから書き込み
                    CurrentCondition.CurrentDbControl.OpenDb();
                    CurrentCondition.CurrentDbControl.BeginTransaction();
                    // hasConstruction tells the model whether the construction DB existed before
                    // this import.
                    _model.UpsertConstructonAndTreeAndWorkingFromTemp(CurrentCondition.CurrentDbControl, constructionAndTree, hasConstruction);
                    CurrentCondition.CurrentDbControl.CommitTransaction();
                    CurrentCondition.CurrentDbControl.CloseDb();
                }
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                // Rolls back the transaction in progress; companies and constructions already
                // committed stay written.
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                hasError = true;
            }
            finally
            {
                // The finally block runs on success and failure alike, restoring the saved state
                // before the single result event.
                CurrentCondition.CurrentDbControl.CloseDb();
                WaitAtLeastOneSecond(start);
                // Restores the saved condition, then the selection is written back from the
                // database.
                CurrentCondition.LoadInstance();
                // 工事情報の選択状態を戻す
                SaveToXmlFileResetCurrentSelectingFromDb();
                EventDelegation(hasError ? EventImportFailure : EventImportDone);
            }
        }

        /// <summary>
        /// 開始から1秒経つまで待つ
        /// </summary>
        private static void WaitAtLeastOneSecond(DateTime start)
        {
            // For example, 300 ms elapsed gives a 700 ms sleep; over 1000 ms gives a negative
            // value and no sleep.
            int sleepMilliseconds = 1000 - (int)DateTime.Now.Subtract(start).TotalMilliseconds;
            if (0 < sleepMilliseconds)
            {
                Thread.Sleep(sleepMilliseconds);
            }
        }

        /// <summary>
        /// レポート(行番号、ステータス、元の行)を一時フォルダに出力する
        /// </summary>
        /// <returns>1行でも出力したならtrue</returns>
        private bool OutputReport(string fileNameHead, IEnumerable<string[]> rows, string nowString)
        {
            // Sorted by the line number in the first column; with no rows no file is written and
            // false is returned.
            var rowList = rows.OrderBy(x => int.Parse(x[0])).ToList();
            if (rowList.Count == 0)
            {
                return false;
            }
            var fileName = Path.Combine(CurrentCondition.TemporaryDirectoryPath,
                $"{fileNameHead}_{Path.GetFileNameWithoutExtension(FileFullPath)}_{nowString}.csv");
            // Appends, though the timestamp in the name normally makes a new file.
            using (var writer = new StreamWriter(fileName, true, Encoding.GetEncoding("shift_jis")))
            {
                writer.WriteLine("\"行番号\",\"ステータス\",\"レコード\"");
                foreach (var row in rowList)
                {
                    // The first two columns are quoted; the original line is written as it stands,
                    // since it is already a CSV line.
                    writer.WriteLine($"\"{row[0]}\",\"{row[1]}\",{row[2]}");
                }
            }
            return true;
        }

        #endregion
    }
}
