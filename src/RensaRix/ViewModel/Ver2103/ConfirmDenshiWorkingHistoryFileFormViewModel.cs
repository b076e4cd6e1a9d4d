/*
 * Checks an electronic-application working-history archive and loads it into temporary tables,
 * then reads those tables back for display; each step runs on its own background thread. The
 * screen sets file_path and password in Map and calls EventReadZipFileConfirmAndInsertTemp. That
 * step signals InfoConfirmedOk when it finishes, after which EventSearchTemp fills report_date and
 * create_date in Map and replaces DtTempDetail. Every step opens and closes
 * CurrentCondition.CurrentDbControl itself, so the shared connection is held only while a step
 * runs. Event codes come from ConfirmDenshiWorkingHistoryFileFormModel, and errors arrive as
 * ErrorConfirm with a message ID or as iErrorOther.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Ver2103;
using NLog;

namespace RensaRix.ViewModel.Ver2103
{
    /// <summary>
    /// 電子申請専用サイト用就労実績ファイル確認 ビューモデル
    /// </summary>
    public class ConfirmDenshiWorkingHistoryFileFormViewModel : BaseViewModel
    {
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The version lookup, unzip check and temp-table writes all go through this one instance;
        /// InsertTempTable gets no data argument, so it depends on what ExecuteReadZipFileConfirm
        /// left in the model.
        /// </summary>
        private readonly ConfirmDenshiWorkingHistoryFileFormModel _model;

        /// <summary>
        /// スレッドを格納する変数です
        /// </summary>
        private Thread _thread;

        /// <summary>
        /// 画面との受け渡し（password、file_path、report_date、create_date）
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// 一覧に表示する明細
        /// </summary>
        public DataTable DtTempDetail { get; set; }

        public ConfirmDenshiWorkingHistoryFileFormViewModel()
        {
            Map = new HashMap();
            DtTempDetail = new DataTable();
            _model = new ConfirmDenshiWorkingHistoryFileFormModel();
        }

        /// <summary>
        /// 入力フォルダを記憶する
        /// </summary>
        /// <param name="inputDirPath">選択したファイルのフォルダ</param>
        public void UpdateCurrentCondition(string inputDirPath)
        {
            if (!Directory.Exists(inputDirPath))
            {
                return;
            }
            CurrentCondition.InputDirPath = inputDirPath;
            ChangeAttachFileAndSaveToXml();
        }

        /// <summary>
        /// 一時テーブルを空にする
        /// </summary>
        public void DeleteTempTables()
        {
            // Runs on the caller's thread with its own open/close; the finally closes the
            // connection even if the delete throws, and the exception still reaches the caller.
            CurrentCondition.CurrentDbControl.OpenDb();
            try
            {
                _model.DeleteTempTables(CurrentCondition.CurrentDbControl);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// ファイルの内容を確認して一時テーブルに入れる（バックグラウンド）
        /// </summary>
        public void EventReadZipFileConfirmAndInsertTemp()
        {
            _thread = new Thread(ReadZipFileConfirmAndInsertTemp);
            _thread.IsBackground = true;
            _thread.Start();
        }

        /// <summary>
        /// 一時テーブルから一覧を取り出す（バックグラウンド）
        /// </summary>
        public void EventSearchTemp()
        {
            // Shares the _thread field with the read step; starting a search while a read is still
            // running replaces the reference without stopping the read.
            _thread = new Thread(SearchTemp);
            _thread.IsBackground = true;
            _thread.Start();
        }

        private void ReadZipFileConfirmAndInsertTemp()
        {
            EventDelegation(ConfirmDenshiWorkingHistoryFileFormModel.EventShowProgressBarOnCheckData);
            // 待機ダイアログは画面が別スレッドから開くので、開く前に終わりの通知で閉じないよう1秒待つ
            Thread.Sleep(1000);
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                // The expected file version is read from the database before unzipping and passed
                // into the format check together with the reporting company's contract code.
                string version = _model.GetVersionOfDenshiShuurouFile(CurrentCondition.CurrentDbControl);

                // 解凍・書式チェック（メッセージIDが返ったら警告を表示して終わる）
                string messageId = _model.ExecuteReadZipFileConfirm(Map.Get("file_path"), Map.Get("password"),
                    version, CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                // The model reports an unexpected failure by returning iErrorOther as a string, so
                // this test must come before the general non-empty test; otherwise that code would
                // be shown as a message ID.
                if (messageId == ConfirmDenshiWorkingHistoryFileFormModel.iErrorOther.ToString())
                {
                    EventDelegation(ConfirmDenshiWorkingHistoryFileFormModel.iErrorOther);
                    return;
                }
                // Any other non-empty value is a message ID for the warning, while null or empty
                // means the file passed.
                if (!string.IsNullOrEmpty(messageId))
                {
                    EventDelegation(ConfirmDenshiWorkingHistoryFileFormModel.ErrorConfirm, messageId);
                    return;
                }

                // The delete and insert share one transaction, so the old temp rows are replaced
                // only if the new ones go in; the catch rolls back otherwise.
                CurrentCondition.CurrentDbControl.BeginTransaction();
                _model.DeleteTempTables(CurrentCondition.CurrentDbControl);
                _model.InsertTempTable(CurrentCondition.CurrentDbControl);
                CurrentCondition.CurrentDbControl.CommitTransaction();

                // 一時テーブルの検索へ
                EventDelegation(ConfirmDenshiWorkingHistoryFileFormModel.InfoConfirmedOk);
            }
            catch (Exception ex)
            {
                NLogger.Error(ex);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                EventDelegation(ConfirmDenshiWorkingHistoryFileFormModel.iErrorOther);
            }
            finally
            {
                // Closes the connection on every path, including the early returns after a message
                // ID.
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        private void SearchTemp()
        {
            EventDelegation(ConfirmDenshiWorkingHistoryFileFormModel.EventShowProgressBarOnSearchTemp);
            // 待機ダイアログは画面が別スレッドから開くので、開く前に終わりの通知で閉じないよう1秒待つ
            Thread.Sleep(1000);
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                DataTable header = _model.GetHeaderOne(CurrentCondition.CurrentDbControl);
                // An empty header table leaves report_date and create_date in Map at whatever
                // values they held before.
                if (0 < header.Rows.Count)
                {
                    Map.Put("report_date", header.Rows[0]["report_date"].ToString());
                    Map.Put("create_date", header.Rows[0]["create_date"].ToString());
                }
                DataTable detail = _model.GetDetailDt(CurrentCondition.CurrentDbControl);
                // 画面は共済契約者番号をハイフン付きの表示列（KyosaiKeiyakuCodeDisplay）で出す
                detail.Columns.Add("KyosaiKeiyakuCodeDisplay");
                foreach (DataRow row in detail.Rows)
                {
                    // kyosai_keiyaku_code keeps the raw value; only the added column carries the
                    // hyphenated form.
                    row["KyosaiKeiyakuCodeDisplay"] = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(row["kyosai_keiyaku_code"].ToString());
                }
                // Replaced only after the display column is filled, so a failure leaves the
                // previous table shown.
                DtTempDetail = detail;

                EventDelegation(ConfirmDenshiWorkingHistoryFileFormModel.SearchTempComplete);
            }
            catch (Exception ex)
            {
                NLogger.Error(ex);
                // No rollback is needed here because the search only reads.
                EventDelegation(ConfirmDenshiWorkingHistoryFileFormModel.iErrorOther);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }
    }
}
