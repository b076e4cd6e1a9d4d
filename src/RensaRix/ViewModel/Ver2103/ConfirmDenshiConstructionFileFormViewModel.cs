/*
 * Unzips a password-protected electronic-application archive on a background thread, checks that
 * the expected construction CSV was extracted and can be read, and turns its records into a
 * DataTable for the screen. Before calling EventReadZipFileConfirm, the screen puts file_path and
 * password into Map. The outcome reaches the screen only through EventDelegation codes: 5002 opens
 * the wait dialog, then one of three codes follows. 0 means DtDetail is ready, 10 carries a
 * message ID in the string argument, and 9999 follows a logged exception. UpdateCurrentCondition
 * works on its own and only records the chosen folder in the saved condition.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using RensaRix.Define;
using RensaRix.Model.Ver2103;
using ManipulateCSV.DataMapper;
using NLog;

namespace RensaRix.ViewModel.Ver2103
{
    /// <summary>
    /// 電子申請用工事情報ファイル確認 ビューモデル
    /// </summary>
    public class ConfirmDenshiConstructionFileFormViewModel : BaseViewModel
    {
        /// <summary>
        /// イベント：ファイル確認中（待機ダイアログ表示）
        /// </summary>
        public const int EventShowProgressBarOnCheckData = 5002;

        /// <summary>
        /// イベント：読込完了（DtDetail を表示）
        /// </summary>
        public const int ReadComplete = 0;

        /// <summary>
        /// エラー：ファイルの内容に誤り（DelegateString がメッセージID）
        /// </summary>
        public const int ErrorConfirm = 10;

        /// <summary>
        /// エラー：その他
        /// </summary>
        public const int ErrorOther = 9999;

        /// <summary>
        /// 電子申請用ファイルの文字コード
        /// </summary>
        private const string CharCode = "shift_jis";

        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// GetConstructionInfoData takes no file argument, so it relies on what
        /// ExecuteReadCsvFileConfirm left in this model instance; the calls must keep that order.
        /// </summary>
        private readonly ConfirmDenshiConstructionFileFormModel _model;

        /// <summary>
        /// Only the most recently started worker is kept; starting another read overwrites the
        /// reference without waiting for the previous thread.
        /// </summary>
        private Thread _thread;

        /// <summary>
        /// 画面との受け渡し（file_path、password）
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// 読み込んだ工事情報
        /// </summary>
        public DataTable DtDetail { get; set; }

        public ConfirmDenshiConstructionFileFormViewModel()
        {
            Map = new HashMap();
            DtDetail = new DataTable();
            _model = new ConfirmDenshiConstructionFileFormModel();
        }

        /// <summary>
        /// 入力フォルダを記憶する
        /// </summary>
        /// <param name="inputDirPath">選択したファイルのフォルダ</param>
        public void UpdateCurrentCondition(string inputDirPath)
        {
            // A folder that does not exist is ignored, so the stored InputDirPath stays unchanged
            // and nothing is saved.
            if (!Directory.Exists(inputDirPath))
            {
                return;
            }
            CurrentCondition.InputDirPath = inputDirPath;
            ChangeAttachFileAndSaveToXml();
        }

        /// <summary>
        /// ファイルを解凍し、工事情報を読み込む（バックグラウンド）
        /// </summary>
        public void EventReadZipFileConfirm()
        {
            _thread = new Thread(ReadZipFileConfirm);
            _thread.IsBackground = true;
            // As a background thread, an unfinished read does not keep the process alive on exit;
            // this method returns at once and results arrive only as events.
            _thread.Start();
        }

        private void ReadZipFileConfirm()
        {
            EventDelegation(EventShowProgressBarOnCheckData);
            // 待機ダイアログは画面が別スレッドから開くので、開く前に終わりの通知で閉じないよう1秒待つ
            Thread.Sleep(1000);
            try
            {
                // 解凍できない（パスワード違いなど）ときは対象ファイルなし
                if (_model.ExecuteUnzip(Map.Get("file_path"), Map.Get("password"), CharCode) != 0)
                {
                    // A failed unzip and a non-zero status from GetConstructionInfoData below both
                    // report the same W0136.
                    EventDelegation(ErrorConfirm, "W0136");
                    return;
                }

                // The CSV is looked for by the model's fixed file name in the temporary directory;
                // an archive without it yields W0134 instead of an exception.
                string csvPath = Path.Combine(CurrentCondition.TemporaryDirectoryPath, ConfirmDenshiConstructionFileFormModel.ConstractFileName);
                if (!File.Exists(csvPath))
                {
                    EventDelegation(ErrorConfirm, "W0134");
                    return;
                }
                // A false result means the CSV content did not pass the model's check and is
                // reported as W0135.
                if (!_model.ExecuteReadCsvFileConfirm(csvPath))
                {
                    EventDelegation(ErrorConfirm, "W0135");
                    return;
                }

                List<ConstructionInfoDenshiCsv> constructionInfo;
                if (_model.GetConstructionInfoData(out constructionInfo) != 0)
                {
                    EventDelegation(ErrorConfirm, "W0136");
                    return;
                }

                // 工事情報の各項目を列にして一覧に渡す
                DataTable dataTable = new DataTable();
                // Columns come from the public properties of ConstructionInfoDenshiCsv by
                // reflection, so a property added there becomes a grid column named after it; no
                // type is given, so every column is a string column.
                PropertyInfo[] properties = typeof(ConstructionInfoDenshiCsv).GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    dataTable.Columns.Add(property.Name);
                }
                foreach (ConstructionInfoDenshiCsv info in constructionInfo)
                {
                    DataRow row = dataTable.NewRow();
                    foreach (PropertyInfo property in properties)
                    {
                        row[property.Name] = property.GetValue(info);
                    }
                    dataTable.Rows.Add(row);
                }
                // DtDetail is replaced only after the whole table is built, so a failure part-way
                // through leaves the previous table in place.
                DtDetail = dataTable;

                EventDelegation(ReadComplete);
            }
            catch (Exception ex)
            {
                // Any unexpected exception from unzip, reading or reflection is logged and
                // reported as ErrorOther with no message string.
                NLogger.Error(ex);
                EventDelegation(ErrorOther);
            }
        }
    }
}
