/*
 * Summarises the selected construction's working history by working month and writes one CSV per
 * chosen month into a new timestamped subfolder of the output folder.
 * MakeWorkingHistorySummaryInfoList fills the list of per-month rows.
 * EventOutputFileCcusWorkingHistoryCsv takes a list of such rows, drops months with no stamps, and
 * generates the files on a background thread. The selected contractor, branch and construction in
 * CurrentCondition form the key for both the summary query and every file. The run reports through
 * EventDelegation: 401 opens the wait dialog, then 103 signals success and 3006 signals failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using BrisaTra;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Ver2201;
using NLog;

namespace RensaRix.ViewModel.Ver2201
{
    /// <summary>
    /// CCUS一覧データ登録方式ファイル（R方式）作成 ビューモデル
    /// </summary>
    public class CcusWorkingHistoryCsvExportFormViewModel : BaseViewModel
    {
        /// <summary>
        /// イベント：ファイル作成完了
        /// </summary>
        public const int EventFileGenerationDone = 103;

        /// <summary>
        /// イベント：ファイル作成開始（待機ダイアログ表示）
        /// </summary>
        public const int EventShowProgressBarOnGenerateFile = 401;

        /// <summary>
        /// エラー：ファイル作成失敗
        /// </summary>
        public const int ErrorGenerateFile = 3006;

        /// <summary>
        /// エラー：出力先フォルダに書き込めない
        /// </summary>
        public const int ErrorFolderPermissionError = 3008;

        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        private readonly CcusWorkingHistoryCsvExportFormModel _model;

        private Thread _thread;

        /// <summary>
        /// 就労年月ごとの集計（一覧の1行）
        /// </summary>
        public class WorkingHistorySummaryInfo
        {
            /// <summary>
            /// 就労年月（yyyyMM）
            /// </summary>
            public int YearMonth { get; set; }

            /// <summary>
            /// 延べ日数
            /// </summary>
            public int TotalStamps { get; set; }

            /// <summary>
            /// 延べ人数
            /// </summary>
            public int TotalWorkers { get; set; }
        }

        /// <summary>
        /// 就労年月ごとの集計の一覧
        /// </summary>
        public List<WorkingHistorySummaryInfo> WorkingHistorySummaryInfoList { get; set; }

        /// <summary>
        /// 今回作成したファイルの出力先（出力先フォルダ＼作成日時）
        /// </summary>
        public string OutputSubFolderYmdhmsShort { get; set; }

        public CcusWorkingHistoryCsvExportFormViewModel()
        {
            _model = new CcusWorkingHistoryCsvExportFormModel();
            WorkingHistorySummaryInfoList = new List<WorkingHistorySummaryInfo>();
        }

        /// <summary>
        /// 選択中の工事の就労実績を就労年月ごとに集計する
        /// </summary>
        public void MakeWorkingHistorySummaryInfoList()
        {
            DataTable dataTable;
            // The connection is closed before the rows are converted, so a parse error below
            // happens with the database already closed and propagates to the caller.
            CurrentCondition.CurrentDbControl.OpenDb();
            try
            {
                dataTable = _model.GetDtWorkingHistorySummary(CurrentCondition.CurrentDbControl, GetConstructionMap());
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }

            // working_year_month must be a digit string such as 202204, or int.Parse throws;
            // Convert.ToInt32 throws on DBNull counts. The old list is replaced only when every
            // row converts.
            WorkingHistorySummaryInfoList = dataTable.AsEnumerable().Select(row => new WorkingHistorySummaryInfo
            {
                YearMonth = int.Parse(row["working_year_month"].ToString()),
                TotalStamps = Convert.ToInt32(row["total_stamps"]),
                TotalWorkers = Convert.ToInt32(row["total_workers"]),
            }).ToList();
        }

        /// <summary>
        /// 出力先フォルダに書き込めるか
        /// </summary>
        public bool HasWritePermission(string folderPath)
        {
            return Util.CanWriteFile(folderPath);
        }

        /// <summary>
        /// 出力先フォルダを記憶する
        /// </summary>
        public void UpdateOutputDirPath(string outputDirPath)
        {
            // The path is stored and saved as given; no existence check is made here.
            CurrentCondition.OutputDirPath = outputDirPath;
            ChangeAttachFileAndSaveToXml();
        }

        /// <summary>
        /// 選択した就労年月ごとにR方式ファイルを作成する（バックグラウンド）
        /// </summary>
        /// <param name="summaryList">出力する就労年月</param>
        public void EventOutputFileCcusWorkingHistoryCsv(List<WorkingHistorySummaryInfo> summaryList)
        {
            // Months with zero stamps are removed on the calling thread, so no file is produced
            // for them; the worker gets this new list, so later changes to the caller's list do
            // not affect it.
            List<WorkingHistorySummaryInfo> targetList = summaryList.Where(x => 0 < x.TotalStamps).ToList();
            _thread = new Thread(() => OutputFileCcusWorkingHistoryCsv(targetList));
            _thread.IsBackground = true;
            _thread.Start();
        }

        private void OutputFileCcusWorkingHistoryCsv(List<WorkingHistorySummaryInfo> summaryList)
        {
            EventDelegation(EventShowProgressBarOnGenerateFile);
            // 待機ダイアログは画面が別スレッドから開くので、開く前に終わりの通知で閉じないよう1秒待つ
            Thread.Sleep(1000);
            try
            {
                // Each run gets a new subfolder under the output folder, named by
                // ApplicationCommon.GetNowYmdhmsShort; the path stays in
                // OutputSubFolderYmdhmsShort after the run.
                OutputSubFolderYmdhmsShort = Path.Combine(CurrentCondition.OutputDirPath, ApplicationCommon.GetNowYmdhmsShort());
                // CreateDirectory also creates a missing output folder and does nothing if the
                // folder already exists.
                Directory.CreateDirectory(OutputSubFolderYmdhmsShort);

                string siteId = GetCcusGenbaId();
                // SelectedConstructionCutoffDay must parse as an integer; if it does not, the
                // exception reaches the catch as ErrorGenerateFile before the database is opened.
                int cutoffDay = int.Parse(CurrentCondition.SelectedConstructionCutoffDay);
                CurrentCondition.CurrentDbControl.OpenDb();
                try
                {
                    foreach (WorkingHistorySummaryInfo summary in summaryList)
                    {
                        string yearMonth = summary.YearMonth.ToString();
                        // Builds the first day of the month, so 202204 becomes 20220401, and lets
                        // Util.GetCutoffDate derive the period for the construction's cutoff day;
                        // only endDate is used, passed to the model with the month as yyyyMMdd.
                        Util.GetCutoffDate(DateTime.ParseExact(yearMonth + "01", "yyyyMMdd", null), cutoffDay, out DateTime startDate, out DateTime endDate);

                        HashMap map = GetConstructionMap();
                        map.Put("file_path", OutputSubFolderYmdhmsShort);
                        // The file name is the CCUS site ID plus the month, for example
                        // {siteId}_202204.csv, so two months never share a name within one run.
                        map.Put("FILE_NAME", string.Format("{0}_{1}.csv", siteId, yearMonth));
                        int result = _model.GenerateFileCcusWorkingHistoryCsv(CurrentCondition.CurrentDbControl, map,
                            new KeyValuePair<string, string>(yearMonth, endDate.ToString("yyyyMMdd")));
                        // The first non-zero result stops the loop and is passed as the event
                        // string; files already written for earlier months stay in the subfolder.
                        if (result != 0)
                        {
                            EventDelegation(ErrorGenerateFile, result.ToString());
                            return;
                        }
                    }
                }
                finally
                {
                    // This inner finally closes the connection before the success or error event
                    // is raised, including on the early return.
                    CurrentCondition.CurrentDbControl.CloseDb();
                }
                EventDelegation(EventFileGenerationDone);
            }
            catch (Exception ex)
            {
                // Exceptions from folder creation, parsing, the cutoff calculation or the model
                // all become ErrorGenerateFile with no detail string.
                NLogger.Error(ex);
                EventDelegation(ErrorGenerateFile);
            }
        }

        /// <summary>
        /// 選択中の工事のキー
        /// </summary>
        private HashMap GetConstructionMap()
        {
            // A new map is built on each call, so the per-month file_path and FILE_NAME entries
            // never carry over between months or into the summary query.
            HashMap map = new HashMap();
            map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            return map;
        }
    }
}
