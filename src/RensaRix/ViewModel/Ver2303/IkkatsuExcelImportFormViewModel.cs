/*
 * Runs a two-phase bulk import of working-history records from an .xlsx workbook, plus the export
 * of a blank template for it. ExportTemplate writes a template prefilled with the selected
 * contractor and construction. EventConfirmFile checks the chosen file on a background thread: it
 * copies the file to an error workbook that the model checks against, reads the records and stages
 * them in a work table inside one transaction, then fills Map with summary values for the screen.
 * EventImportFile then adds any missing companies to the construction tree and upserts each staged
 * row. The import reads the record list, first-company codes, year, month and file path that a
 * successful confirm left in fields, so it must follow that confirm on the same instance. Each
 * phase reports its start, success or failure through EventDelegation using the event constants
 * below.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.ViewModel.Ver2010;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using static BrisaTra.CommonTools;
using RensaRix.Model.Ver2303;

namespace RensaRix.ViewModel.Ver2303
{
    /// <summary>
    /// Keeps per-run state in instance fields between the confirm and import phases, so one
    /// instance should serve one confirm followed by its import.
    /// </summary>
    public class IkkatsuExcelImportFormViewModel : BaseViewModel
    {
        /// <summary>
        /// Result codes of the confirm phase. Both the model's checks and this class produce them.
        /// On failure the value is cast to int and sent as a string with EventConfirmFailed, so the
        /// numbers the screen receives depend on these assignments staying fixed.
        /// </summary>
        public enum ConfirmWarningEnum
        {
            NoWarning = 0,
            WarnVersionNothing = 1,
            WarnFileVersionNeedUpgrade = 2,
            WarnAppVersionNeedUpgrade = 3,
            WarnFileVersionNotFound = 4,
            WarnNoVersionSheet = 5,
            WarnFileKindDifferent = 6,
            WarnFileTypeDifferent = 7,
            WarnFileNoRecords = 8,
            WarnNoMatchKyosaiKeiyakuCode = 9,
            WarnNoMatchBranchCode = 10,
            WarnNoMatchConstructionCode = 11,
            WarnNoMatchFirstKyosaiKeiyakuCode = 12,
            WarnNoMatchReportingCompanyIsPrimeOrFirst = 13,
            WarnIllegalYear = 14,
            WarnIllegalMonth = 15,
            WarnNoMatchCutoffDay = 16,
            WarnIllegalConstructionPeriod = 17,
            WarnFutureReportingPeriod = 18,
            WarnIllegalWorkingHistory = 19,
            WarnOther = 20,
        }

        /// <summary>
        /// Both loops update the wait dialog on every 30th record and on the last one, then sleep
        /// briefly. For example, 95 records give updates at 30, 60, 90 and 95.
        /// </summary>
        public const int DisplayProgressCountPer = 30;
        public const int DisplayProgressWaitMilliSeconds = 10;
        public const string ConfirmingMessage = "データを確認しています...";
        public const string InportingMessage = "データを登録しています...";
        /// <summary>
        /// Event codes passed to EventDelegation: the 3000 series belongs to the confirm phase, the
        /// 4000 series to the import phase.
        /// </summary>
        public const int EventShownProgressBarConfirm = 3000;
        public const int EventConfirmDone = 3001;
        public const int EventConfirmDoneAndImportStart = 3002;
        public const int EventConfirmFailed = 3003;
        public const int EventShownProgressBarImporting = 4000;
        public const int EventImportDone = 4001;
        public const int EventImportFailed = 4002;

        /// <summary>
        /// Holds the INFORMATION_01..05 TITLE/VALUE pairs shown after a confirm.
        /// InitializeParameters blanks them at the start of each confirm, and SettingMap fills them
        /// only after the staging commit succeeds.
        /// </summary>
        public HashMap Map { get; set; }
        public string TemplateFilePath { get; set; }
        /// <summary>
        /// Path of the copied workbook that the header and record checks use. It is deleted after a
        /// successful confirm and remains on disk when a later check fails.
        /// </summary>
        public string ErrorFileNameFullPath { get; set; }
        /// <summary>
        /// Built by the confirm phase from the workbook, and read again by SettingMap and by the
        /// import phase.
        /// </summary>
        public List<IkkatsuExcelRecordInfo> IkkatsuExcelWorkingRecordList { get; set; }

        private readonly IkkatsuExcelImportFormModel _model;
        /// <summary>
        /// Each Event* call replaces this reference with a new background thread, which does not
        /// keep the process alive on exit.
        /// </summary>
        private System.Threading.Thread _Thread;

        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The following fields are filled during a confirm and read by SettingMap and
        /// ExecuteImportFile, which has no other source for them.
        /// </summary>
        private string _firstKyosaiKeiyakuCode = string.Empty;
        private string _firstBranchCode = string.Empty;
        private string _firstKyosaiKeiyakuName = string.Empty;
        private string _firstCompanyNameAlias = string.Empty;
        private string _year = string.Empty;
        private string _month = string.Empty;
        private bool _hasWorkingHistory = false;
        /// <summary>
        /// True when the file's first company equals the selected contractor (code and branch). It
        /// changes how first and upper companies are assigned per record.
        /// </summary>
        private bool _firstIsPrime = false;
        /// <summary>
        /// Set only after the staging transaction commits. The import phase records this path in
        /// the file-import history.
        /// </summary>
        private string _fileNameFullPath = string.Empty;

        public IkkatsuExcelImportFormViewModel()
        {
            Map = new HashMap();
            _model = new IkkatsuExcelImportFormModel();
        }

        /// <summary>
        /// Delegates to CanWriteFile from the statically imported BrisaTra.CommonTools.
        /// </summary>
        public bool HasWritePermission(string folderPath)
        {
            return CanWriteFile(folderPath);
        }


        /// <summary>
        /// テンプレートExcelファイルを出力する
        /// </summary>
        public int ExportTemplate()
        {
            // Returns 0 on success and -1 on any exception. Any other code from ExportForExcelFile
            // is passed through unchanged. TemplateFilePath is cleared first, so a failed run
            // never exposes a path from an earlier run.
            int result = 0;
            TemplateFilePath = string.Empty;

            try
            {
                var map = new HashMap();
                map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                map.Put("kyosai_keiyaku_name", CurrentCondition.SelectedContractorKyosaiKeiyakuName);
                if (string.IsNullOrEmpty(CurrentCondition.SelectedApplicationConstructionCode))
                {
                    //工事台帳申請書がない場合は、選択された工事台帳コードにExcelには返す。
                    map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
                }
                else
                {
                    //工事台帳申請書がある場合は、元請け画面で採用された工事台帳コードをExcelには返す。
                    map.Put("construction_code", CurrentCondition.SelectedApplicationConstructionCode);
                }
                
                map.Put("construction_name", CurrentCondition.SelectedConstructionName);
                // The header dictionary is built from the selection alone, before the database is
                // opened.
                var reportHeaderInfoDic = CreateHeaderInfoForRport(map);

                //DBオープン
                CurrentCondition.CurrentDbControl.OpenDb();

                //エクセルを出力
                var outputIkkatsuExcelModel = new OutputIkkatsuExcelModel(CurrentCondition.TemporaryDirectoryPath);
                // Only a zero result publishes ResultPath as the template location.
                result = outputIkkatsuExcelModel.ExportForExcelFile(CurrentCondition.CurrentDbControl, reportHeaderInfoDic);
                if (result == 0)
                {
                    TemplateFilePath = outputIkkatsuExcelModel.ResultPath;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                result = -1;
            }
            finally
            {
                //DBクローズ
                CurrentCondition.CurrentDbControl.CloseDb();
            }


            return result;
        }


        /// <summary>
        /// 工事台帳管理Excelフォーマットファイルの内容チェックを行う
        /// </summary>
        public void EventConfirmFile(string fileNameFullPath)
        {

            // Returns at once; the caller learns the outcome only through the events raised from
            // ExecuteConfirmFile.
            _Thread = new System.Threading.Thread(() => ExecuteConfirmFile(fileNameFullPath))
            {
                IsBackground = true,
            };
            _Thread.Start();
        }

        /// <summary>
        /// 工事台帳管理Excelフォーマットファイルの取込を行う
        /// </summary>
        public void EventImportFile()
        {
            // Starts the import on a new background thread. It uses state left by the last
            // successful confirm rather than a file argument.
            _Thread = new System.Threading.Thread(() => ExecuteImportFile())
            {
                IsBackground = true,
            };
            _Thread.Start();
        }

        /// <summary>
        /// CurrentConditionにデータ入力先のフォルダパスをセットする
        /// </summary>
        /// <param name="inputDirPath">データ入力先のフォルダパス</param>
        public void UpdateCurrentCondition(string inputDirPath)
        {
            // Takes the directory part of the given file path. If that directory does not exist,
            // the method returns and the stored input folder is left unchanged.
            string dirPath = Path.GetDirectoryName(inputDirPath);
            if (!Directory.Exists(dirPath))
            {
                return;
            }
            CurrentCondition.InputDirPath = dirPath;

            // Called only after InputDirPath has been updated to an existing folder.
            ChangeAttachFileAndSaveToXml();
        }

        /// <summary>
        /// レポート出力用ヘッダー情報を枠マップ作成し返却
        /// </summary>
        /// <param name="map">頭部マップ</param>
        /// <returns>レポート出力用ヘッダー情報</returns>
        private Dictionary<string, string> CreateHeaderInfoForRport(HashMap map)
        {
            // Only the contractor code is reformatted, through ApplicationCommon; the other four
            // values are copied from the map under the same keys.
            string kyosaiKeiyakuCode = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(map.Get("kyosai_keiyaku_code"), "");

            //頭部情報のディクショナリ生成
            var reportHeaderInfoDic = new Dictionary<string, string>();
            reportHeaderInfoDic.Add("kyosai_keiyaku_code", kyosaiKeiyakuCode);
            reportHeaderInfoDic.Add("branch_code", map.Get("branch_code"));
            reportHeaderInfoDic.Add("kyosai_keiyaku_name", map.Get("kyosai_keiyaku_name"));
            reportHeaderInfoDic.Add("construction_code", map.Get("construction_code"));
            reportHeaderInfoDic.Add("construction_name", map.Get("construction_name"));

            return reportHeaderInfoDic;
        }

        /// <summary>
        /// 実処理：工事台帳管理Excelフォーマットファイルの内容チェックを行う
        /// </summary>
        private void ExecuteConfirmFile(string fileNameFullPath)
        {
            // Resets the summary and the first-company fields first, so a run that fails early
            // leaves no values from a previous file.
            InitializeParameters();

            // Holds the result of each model check; any value other than NoWarning ends the run
            // with that code.
            ConfirmWarningEnum warning = ConfirmWarningEnum.NoWarning;    // 画面へ返却する警告情報

            // Start time used in finally to make the whole confirm take at least one second.
            DateTime strtTime = DateTime.Now;

            // Stays NoWarning only if every step completes. The finally block chooses the event
            // from this value, so each early return must set it first.
            int result = (int)ConfirmWarningEnum.NoWarning;
            try
            {
                // The progress bar is shown before the database is opened, so even an early
                // failure has a dialog open for the final event to close.
                EventDelegation(EventShownProgressBarConfirm);
                CurrentCondition.CurrentDbControl.OpenDb();

                #region 【1】Excelファイルかどうかを判定する。
                //拡張子がxlsx以外はNG。
                if (Path.GetExtension(fileNameFullPath).ToLower() != ".xlsx")
                {
                    result = (int)ConfirmWarningEnum.WarnFileTypeDifferent;
                    return;
                }
                #endregion

                #region 【2】バージョンチェック
                // Maps the string codes returned by VersionCheck to warnings, with "1" and "7"
                // both meaning WarnVersionNothing. A non-zero code that the switch does not list
                // leaves result unchanged, and checking continues.
                string versionCheckResult = VersionCheck.ExcelVersionCompare(CurrentCondition.CurrentDbControl, fileNameFullPath, "EXCEL_FORMAT_IKKATSU");
                if (versionCheckResult != "0")
                {
                    switch (versionCheckResult)
                    {
                        case "1":
                        case "7":
                            result = (int)ConfirmWarningEnum.WarnVersionNothing;
                            return;
                        case "5":
                            result = (int)ConfirmWarningEnum.WarnFileVersionNeedUpgrade;
                            return;
                        case "6":
                            result = (int)ConfirmWarningEnum.WarnAppVersionNeedUpgrade;
                            return;
                        case "101":
                            result = (int)ConfirmWarningEnum.WarnFileVersionNotFound;
                            return;
                        case "102":
                            result = (int)ConfirmWarningEnum.WarnNoVersionSheet;
                            return;
                        case "103":
                            result = (int)ConfirmWarningEnum.WarnFileKindDifferent;
                            return;
                        case "900":
                            result = (int)ConfirmWarningEnum.WarnOther;
                            return;
                    }
                }
                #endregion

                #region 【3】ファイル内容をチェック

                //2.1 外部ファイル（Excel）形式情報ファイルチェックを行う
                warning = _model.CheckFileInfo(fileNameFullPath);
                if (warning != ConfirmWarningEnum.NoWarning)
                {
                    result = (int)warning;
                    return;
                }

                // エラーファイルを作成する
                CreateErrorFile(fileNameFullPath);

                //2.2 ヘッダー情報のチェックを行う
                warning = _model.CheckHeaderInfo(ErrorFileNameFullPath, CurrentCondition.CurrentDbControl);
                if (warning != ConfirmWarningEnum.NoWarning)
                {
                    result = (int)warning;
                    return;
                }

                // These values come from the model's header check and are used below for record
                // assignment and the summary.
                _firstKyosaiKeiyakuCode = _model.FirstKyosaiKeiyakuCode;
                _firstBranchCode = _model.FirstBranchCode;
                _firstKyosaiKeiyakuName = _model.FirstKyosaiKeiyakuName;
                _firstCompanyNameAlias = _model.FirstCompanyNameAlias;
                // Normalises to four- and two-digit text, for example "2023" stays "2023" and "7"
                // becomes "07". Non-numeric text makes int.Parse throw, which the catch turns into
                // WarnOther.
                _year = int.Parse(_model.Year).ToString("0000");
                _month = int.Parse(_model.Month).ToString("00");

                // Selection and reporter keys passed to the record check and the history lookup.
                var selectedHashmap = new HashMap();
                selectedHashmap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                selectedHashmap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                selectedHashmap.Put("ReporterKyosaiKeiyakuCode", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                selectedHashmap.Put("ReporterBranchCode", CurrentCondition.ReportingCompanyBranchCode);
                selectedHashmap.Put("construction_code", CurrentCondition.SelectedConstructionCode);

                //2.3 就労履歴明細のチェックを行う
                IkkatsuExcelWorkingRecordList = new List<IkkatsuExcelRecordInfo>();
                warning = _model.CheckWorkingHistoryRecords(ErrorFileNameFullPath, IkkatsuExcelWorkingRecordList,
                        CurrentCondition.CurrentDbControl, selectedHashmap);
                if (warning != ConfirmWarningEnum.NoWarning)
                {
                    result = (int)warning;
                    return;
                }

                // Distinct on an anonymous type compares by value, so each own company and branch
                // pair appears once, however many workers it has.
                var res = IkkatsuExcelWorkingRecordList
                    .Select(x => new { x.OwnKyosaiKeiyakuCode, x.OwnBranchCode }).Distinct();
                var ownCompanieList = new List<KeyValuePair<string, string>>();
                foreach (var company in res)
                {
                    ownCompanieList.Add(new KeyValuePair<string, string>(company.OwnKyosaiKeiyakuCode, company.OwnBranchCode));
                }

                //2.4 対象年月の取込履歴の有無を確認する
                _hasWorkingHistory = _model.HasWorkingHistory(
                    CurrentCondition.CurrentDbControl,
                    selectedHashmap,
                    ownCompanieList,
                    _year, _month
                );

                // Both the contractor code and the branch must match.
                _firstIsPrime = _firstKyosaiKeiyakuCode == CurrentCondition.SelectedContractorKyosaiKeiyakuCode
                    && _firstBranchCode == CurrentCondition.SelectedContractorBranchCode;

                // The transaction starts only after every check has passed, so clearing and
                // refilling the work table either both commit or both roll back.
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // 2.5 一時表を置き換える
                _model.DeleteTwInputStyleWorkingHistory(CurrentCondition.CurrentDbControl);

                var count = 0;
                foreach (var record in IkkatsuExcelWorkingRecordList)
                {
                    count++;
                    // Progress is computed from the full list. For example, at record 60 of 200 it
                    // shows 30%, formatted with P0.
                    if (count % DisplayProgressCountPer == 0)
                    {
                        var progress = (float)count / IkkatsuExcelWorkingRecordList.Count;
                        SetMessageOnWaitDialog($"{InportingMessage}[1/2] ({progress:P0})");
                        System.Threading.Thread.Sleep(DisplayProgressWaitMilliSeconds);
                    }
                    else if (count == IkkatsuExcelWorkingRecordList.Count)
                    {
                        SetMessageOnWaitDialog($"{InportingMessage}[1/2] (100%)");
                        System.Threading.Thread.Sleep(DisplayProgressWaitMilliSeconds);
                    }

                    var upsertHashmap = new HashMap();
                    upsertHashmap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                    upsertHashmap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                    upsertHashmap.Put("construction_code", CurrentCondition.SelectedConstructionCode);

                    // The first company is the record's own company when the file's first company
                    // is the selected contractor or the record's own company is. Otherwise it is
                    // the file's first company. For example, with contractor A, file first B and a
                    // record owned by C, first becomes B.
                    if (_firstIsPrime || (record.OwnKyosaiKeiyakuCode == CurrentCondition.SelectedContractorKyosaiKeiyakuCode && record.OwnBranchCode == CurrentCondition.SelectedContractorBranchCode))
                    {
                        upsertHashmap.Put("first_kyosai_keiyaku_code", record.OwnKyosaiKeiyakuCode);
                        upsertHashmap.Put("first_branch_code", record.OwnBranchCode);

                    }
                    else
                    {
                        upsertHashmap.Put("first_kyosai_keiyaku_code", _firstKyosaiKeiyakuCode);
                        upsertHashmap.Put("first_branch_code", _firstBranchCode);
                    }

                    // The upper company is the selected contractor for records owned by the file's
                    // first company or by the contractor itself; every other record gets the
                    // file's first company as its upper. In the example above, B gets A and C gets
                    // B.
                    if (((record.OwnKyosaiKeiyakuCode == _firstKyosaiKeiyakuCode) && (record.OwnBranchCode == _firstBranchCode))
                        || ((record.OwnKyosaiKeiyakuCode == CurrentCondition.SelectedContractorKyosaiKeiyakuCode) && (record.OwnBranchCode == CurrentCondition.SelectedContractorBranchCode)))
                    {
                        upsertHashmap.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                        upsertHashmap.Put("upper_branch_code", CurrentCondition.SelectedContractorBranchCode);
                    }
                    else
                    {
                        upsertHashmap.Put("upper_kyosai_keiyaku_code", _firstKyosaiKeiyakuCode);
                        upsertHashmap.Put("upper_branch_code", _firstBranchCode);
                    }

                    upsertHashmap.Put("own_kyosai_keiyaku_code", record.OwnKyosaiKeiyakuCode);
                    upsertHashmap.Put("own_branch_code", record.OwnBranchCode);

                    // Receiver, reporter and cutoff day are the same for every record and come
                    // from the current selection.
                    upsertHashmap.Put("receiver_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                    upsertHashmap.Put("receiver_branch_code", CurrentCondition.SelectedContractorBranchCode);
                    upsertHashmap.Put("ReporterKyosaiKeiyakuCode", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                    upsertHashmap.Put("ReporterBranchCode", CurrentCondition.ReportingCompanyBranchCode);
                    upsertHashmap.Put("cutoff_date", CurrentCondition.SelectedConstructionCutoffDay);

                    _model.InsertTwInputStyleWorkingHistory(CurrentCondition.CurrentDbControl, upsertHashmap, record);
                }

                // The path and the summary are set only after the commit, so a failed staging
                // leaves _fileNameFullPath empty and Map blank.
                CurrentCondition.CurrentDbControl.CommitTransaction();
                _fileNameFullPath = fileNameFullPath;
                SettingMap();

                #endregion

            }
            catch (Exception e)
            {
                // Any exception undoes the staged rows and reports WarnOther, so parse and
                // database errors look alike on screen.
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                result = (int)ConfirmWarningEnum.WarnOther;
            }
            finally
            {
                // DBのクローズ
                CurrentCondition.CurrentDbControl.CloseDb();

                // Pads the run to at least one second. For example, a run of 350 ms sleeps for 650
                // ms, and a run over one second does not sleep.
                int waitMilliSeconds = 1000;
                DateTime endTime = DateTime.Now;
                var time = endTime.Subtract(strtTime);
                int waitMilliSecondsSubtracted = (waitMilliSeconds - (int)time.TotalMilliseconds);
                if (0 < waitMilliSecondsSubtracted)
                {
                    System.Threading.Thread.Sleep(waitMilliSecondsSubtracted);
                }

                // 結果に応じたイベントを通知して処理を抜ける
                if (result == (int)ConfirmWarningEnum.NoWarning)
                {
                    // The error workbook is removed only on success; on failure it stays next to
                    // the source file.
                    File.Delete(ErrorFileNameFullPath);
                    EventDelegation(EventConfirmDone);
                }
                else
                {
                    // The warning code goes to the screen as its decimal string, for example "9"
                    // for WarnNoMatchKyosaiKeiyakuCode.
                    EventDelegation(EventConfirmFailed, result.ToString());
                }
            }
        }

        /// <summary>
        /// Blanks all five summary rows and the per-file fields. _firstIsPrime and the record list
        /// are not reset here; they are reassigned later in the confirm run, before they are read.
        /// </summary>
        private void InitializeParameters()
        {
            Map.Put("INFORMATION_01_TITLE", "");
            Map.Put("INFORMATION_02_TITLE", "");
            Map.Put("INFORMATION_03_TITLE", "");
            Map.Put("INFORMATION_04_TITLE", "");
            Map.Put("INFORMATION_05_TITLE", "");

            Map.Put("INFORMATION_01_VALUE", "");
            Map.Put("INFORMATION_02_VALUE", "");
            Map.Put("INFORMATION_03_VALUE", "");
            Map.Put("INFORMATION_04_VALUE", "");
            Map.Put("INFORMATION_05_VALUE", "");

            _year = string.Empty;
            _month = string.Empty;
            _firstKyosaiKeiyakuCode = string.Empty;
            _firstBranchCode = string.Empty;
            _firstKyosaiKeiyakuName = string.Empty;
            _firstCompanyNameAlias = string.Empty;
            _hasWorkingHistory = false;
            _fileNameFullPath = string.Empty;
        }

        /// <summary>
        /// エラーファイルを作成する
        /// </summary>
        /// <param name="fileName">取込元ファイル名</param>
        private void CreateErrorFile(string fileName)
        {
            // Cleared first so that, if the copy throws, the property does not keep the previous
            // run's path.
            ErrorFileNameFullPath = "";

            // Builds "Error__" + base name + "_" + a yyyyMMddHHmmss timestamp + the original
            // extension, placed in the source file's folder, for example
            // "Error__book_yyyyMMddHHmmss.xlsx".
            string name = $"Error__{Path.GetFileNameWithoutExtension(fileName)}_{DateTime.Now.ToString("yyyyMMddHHmmss")}{Path.GetExtension(fileName)}";
            string dir = Path.GetDirectoryName(fileName);
            ErrorFileNameFullPath = Path.Combine(dir, name);

            // Overwrite is enabled, so a second run within the same second replaces the earlier
            // copy.
            File.Copy(fileName, ErrorFileNameFullPath, true);
        }

        /// <summary>
        /// Fills the summary shown after a confirm: first company, year/month, total days, worker
        /// count and import status.
        /// </summary>
        private void SettingMap()
        {
            Map.Put("INFORMATION_01_TITLE", "一次会社");
            Map.Put("INFORMATION_02_TITLE", "対象年月");
            Map.Put("INFORMATION_03_TITLE", "延べ日数");
            Map.Put("INFORMATION_04_TITLE", "延べ人数");
            Map.Put("INFORMATION_05_TITLE", "取込状況");

            Map.Put("INFORMATION_01_VALUE",
                ApplicationCommon.GetCompanyCodeAndName(_firstKyosaiKeiyakuCode, _firstBranchCode
                    , _firstKyosaiKeiyakuName, _firstCompanyNameAlias
                    , "", "", true, false));
            Map.Put("INFORMATION_02_VALUE", $"{_year}/{_month}");
            // Sums GetDaysSumAndAdjustmentDays over all records; the line below counts one person
            // per record.
            Map.Put("INFORMATION_03_VALUE", $"{IkkatsuExcelWorkingRecordList.Sum(x => x.GetDaysSumAndAdjustmentDays())} 日");
            Map.Put("INFORMATION_04_VALUE", $"{IkkatsuExcelWorkingRecordList.Count()} 人");
            // The status text depends only on the history lookup made during confirm.
            Map.Put("INFORMATION_05_VALUE", _hasWorkingHistory ? "既に対象年月で取り込み済です" : "対象年月で初めて取り込みます");
        }

        /// <summary>
        /// 実処理：工事台帳管理Excelフォーマットファイルの取込を行う
        /// </summary>
        private void ExecuteImportFile()
        {
            // Depends on the fields set by the last successful confirm: the work table contents,
            // _year, _month, the first-company fields and _fileNameFullPath.
            DateTime strtTime = DateTime.Now;

            int result = 0;
            try
            {
                EventDelegation(EventShownProgressBarImporting);

                CurrentCondition.CurrentDbControl.OpenDb();

                #region 【3】取込実処理
                // One transaction covers both the tree inserts and the upserts, so a failure in
                // either step undoes both.
                CurrentCondition.CurrentDbControl.BeginTransaction();

                //【3.1】工事体系に未登録の会社を登録する
                var treeHashmap = new HashMap();
                treeHashmap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                treeHashmap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                treeHashmap.Put("construction_code", CurrentCondition.SelectedConstructionCode);
                var dtConstructionTree = _model.GetDtConstructionTree(CurrentCondition.CurrentDbControl, treeHashmap)
                    .AsEnumerable().Select(x => new
                {
                    CompanyCode = x.Field<string>("own_kyosai_keiyaku_code"),
                    BranchCode = x.Field<string>("own_branch_code"),
                })
                    .ToList();

                // GetKyosaiKeiyakuName runs a database query for every record before Distinct
                // removes duplicates, so the query count grows with the number of records, not
                // companies.
                var res = IkkatsuExcelWorkingRecordList
                    .Select(x => new
                    {
                        OwnKyosaiKeiyakuCode = x.OwnKyosaiKeiyakuCode,
                        OwnBranchCode = x.OwnBranchCode,
                        OwnKyosaiKeiyakuName = GetKyosaiKeiyakuName(x.OwnKyosaiKeiyakuCode, x.OwnBranchCode)
                    })
                    .Distinct()
                    .ToList();

                foreach (var target in res)
                {
                    var checkExistsHashmap = new HashMap();
                    checkExistsHashmap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                    checkExistsHashmap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                    checkExistsHashmap.Put("construction_code", CurrentCondition.SelectedConstructionCode);

                    var firstCompanyName = string.Empty;
                    // Uses the same first-company rule as the staging loop in ExecuteConfirmFile,
                    // so tree rows agree with the staged rows.
                    if (_firstIsPrime || (target.OwnKyosaiKeiyakuCode == CurrentCondition.SelectedContractorKyosaiKeiyakuCode && target.OwnBranchCode == CurrentCondition.SelectedContractorBranchCode))
                    {
                        checkExistsHashmap.Put("first_kyosai_keiyaku_code", target.OwnKyosaiKeiyakuCode);
                        checkExistsHashmap.Put("first_branch_code", target.OwnBranchCode);
                        firstCompanyName = target.OwnKyosaiKeiyakuName;

                    }
                    else
                    {
                        checkExistsHashmap.Put("first_kyosai_keiyaku_code", _firstKyosaiKeiyakuCode);
                        checkExistsHashmap.Put("first_branch_code", _firstBranchCode);
                        firstCompanyName = GetKyosaiKeiyakuName(_firstKyosaiKeiyakuCode, _firstBranchCode);
                    }

                    var upperCompanyName = string.Empty;
                    // Uses the same upper-company rule as staging; names are looked up here
                    // because the tree row stores them.
                    if (((target.OwnKyosaiKeiyakuCode == _firstKyosaiKeiyakuCode) && (target.OwnBranchCode == _firstBranchCode))
                        || ((target.OwnKyosaiKeiyakuCode == CurrentCondition.SelectedContractorKyosaiKeiyakuCode) && (target.OwnBranchCode == CurrentCondition.SelectedContractorBranchCode)))
                    {
                        checkExistsHashmap.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                        checkExistsHashmap.Put("upper_branch_code", CurrentCondition.SelectedContractorBranchCode);
                        upperCompanyName = CurrentCondition.SelectedContractorKyosaiKeiyakuName;
                    }
                    else
                    {
                        checkExistsHashmap.Put("upper_kyosai_keiyaku_code", _firstKyosaiKeiyakuCode);
                        checkExistsHashmap.Put("upper_branch_code", _firstBranchCode);
                        upperCompanyName = GetKyosaiKeiyakuName(_firstKyosaiKeiyakuCode, _firstBranchCode);
                    }

                    checkExistsHashmap.Put("own_kyosai_keiyaku_code", target.OwnKyosaiKeiyakuCode);
                    checkExistsHashmap.Put("own_branch_code", target.OwnBranchCode);

                    // A tree row is inserted only when the lookup for this first/upper/own
                    // combination returns no rows, so running the import again adds no duplicate
                    // tree entries.
                    if (_model.CheckExistsTree(
                        CurrentCondition.CurrentDbControl,
                        checkExistsHashmap).Rows.Count <= 0)
                    {
                        // （抽出結果が0件の場合）
                        //工事体系に登録がない会社コード＠支店コードの場合、工事体系に登録する。
                        checkExistsHashmap.Put("first_company_name", firstCompanyName);
                        checkExistsHashmap.Put("upper_company_name", upperCompanyName);
                        checkExistsHashmap.Put("own_company_name", target.OwnKyosaiKeiyakuName);
                        checkExistsHashmap.Put("CREATED_KYOSAI_KEIYAKU_CODE", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                        checkExistsHashmap.Put("CREATED_BRANCH_CODE", CurrentCondition.ReportingCompanyBranchCode);
                        checkExistsHashmap.Put("registered_user", CurrentCondition.UserName);
                        checkExistsHashmap.Put("updated_user", CurrentCondition.UserName);
                        _model.InsertTree(CurrentCondition.CurrentDbControl, checkExistsHashmap);
                    }
                }

                // Pads the tree step to at least one second before the upsert step starts.
                int waitMilliSeconds = 1000;
                DateTime endTime = DateTime.Now;
                var time = endTime.Subtract(strtTime);
                int waitMilliSecondsSubtracted = (waitMilliSeconds - (int)time.TotalMilliseconds);
                if (0 < waitMilliSecondsSubtracted)
                {
                    System.Threading.Thread.Sleep(waitMilliSecondsSubtracted);
                }

                // Restarts the timer so the upsert step gets its own one-second minimum.
                strtTime = DateTime.Now;


                HashMap upsertMap = new HashMap();
                upsertMap.Put("cutoff_date", CurrentCondition.SelectedConstructionCutoffDay);

                // One timestamp is shared by every upserted row as both registration and update
                // time.
                string now = DateTime.Now.ToString("yyyyMMddHHmmss");
                upsertMap.Put("updated_at", now);
                upsertMap.Put("updated_user", CurrentCondition.UserName);
                upsertMap.Put("registered_at", now);
                upsertMap.Put("registered_user", CurrentCondition.UserName);

                var targetDt = _model.GetDtTwInputStyleWorkingHistory(CurrentCondition.CurrentDbControl);
                // The first day of the confirmed month, built from the normalised year and month
                // strings, is passed to each upsert.
                var ownYearMonth = new DateTime(int.Parse(_year), int.Parse(_month), 1);

                var count = 0;
                foreach (DataRow row in targetDt.Rows)
                {
                    count++;
                    if (count % DisplayProgressCountPer == 0)
                    {
                        var progress = (float)count / targetDt.Rows.Count;
                        SetMessageOnWaitDialog($"{InportingMessage}[2/2] ({progress:P0})");
                        System.Threading.Thread.Sleep(DisplayProgressWaitMilliSeconds);
                    }
                    else if (count == targetDt.Rows.Count)
                    {
                        SetMessageOnWaitDialog($"{InportingMessage}[2/2] (100%)");
                        System.Threading.Thread.Sleep(DisplayProgressWaitMilliSeconds);
                    }

                    // Each staged row is written through UpsertRecord with the shared audit
                    // values.
                    _model.UpsertRecord(CurrentCondition.CurrentDbControl, row, ownYearMonth, upsertMap);
                }

                waitMilliSeconds = 1000;
                endTime = DateTime.Now;
                time = endTime.Subtract(strtTime);
                waitMilliSecondsSubtracted = (waitMilliSeconds - (int)time.TotalMilliseconds);
                if (0 < waitMilliSecondsSubtracted)
                {
                    System.Threading.Thread.Sleep(waitMilliSecondsSubtracted);
                }

                // The commit happens before the history step, so a failure while recording history
                // does not undo the imported data.
                CurrentCondition.CurrentDbControl.CommitTransaction();
                #endregion

                #region 【4】ファイル取込履歴（対象取込ファイル）
                //取込が完了したファイルを取込履歴に登録する。

                string instructionKey = "";
                List<string> fullpathFileNames = new List<string>();
                fullpathFileNames.Add(_fileNameFullPath);
                instructionKey = "17";

                IoFileHistoryFormViewModel model = new IoFileHistoryFormViewModel();
                model.Map.Put("primary_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                model.Map.Put("primary_branch_code", CurrentCondition.SelectedContractorBranchCode);
                model.Map.Put("primary_kyosai_keiyaku_name", CurrentCondition.SelectedContractorKyosaiKeiyakuName);
                model.ImportFileHistory(instructionKey, fullpathFileNames.ToArray(), null);

                #endregion

            }
            catch (Exception e)
            {
                // Any exception gives -1, which raises EventImportFailed with no detail; the cause
                // appears only in the log.
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                result = -1;
            }
            finally
            {
                // DBのクローズ
                CurrentCondition.CurrentDbControl.CloseDb();

                // 結果に応じたイベントを通知して処理を抜ける
                if (result == 0)
                {
                    EventDelegation(EventImportDone);
                }
                else
                {
                    EventDelegation(EventImportFailed);
                }
            }
        }

        /// <summary>
        /// Returns the name from the first matching company row, or an empty string when the lookup
        /// finds none.
        /// </summary>
        private string GetKyosaiKeiyakuName(string ownKyosaiKeiyakuCode, string ownBranchCode)
        {
            var dtCompanyData = _model.GetCompanyData(
                        CurrentCondition.CurrentDbControl, ownKyosaiKeiyakuCode, ownBranchCode);

            if (dtCompanyData.Rows.Count == 0)
            {
                return string.Empty;
            }

            return dtCompanyData.Rows[0].Field<string>("kyosai_keiyaku_name");
        }


    }

}
