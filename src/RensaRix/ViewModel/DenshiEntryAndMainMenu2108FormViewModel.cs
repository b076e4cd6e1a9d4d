/*
 * Two view models for the entry form and the main menu. The entry form's model writes a PDF or
 * Excel report on a background thread. It opens the database, runs the work in one transaction,
 * raises progress and result events, keeps the progress bar up for at least one second, then
 * records the files in the output history. The main menu's model reads the action history, checks
 * for registered companies, shows dialogs and reads their answers back from a HashMap, and decides
 * whether the current construction is a prorate destination. Both work through CurrentCondition,
 * whose database control each method opens and closes around its own work.
 */
namespace RensaRix.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Threading;
    using RensaRix.Define;
    using RensaRix.ViewModel.Ver2010;
    using RensaRix.Model.Ver2010;

    /// <summary>
    /// 納品申請書帳票（2010）画面の ViewModel
    /// </summary>
    internal class DenshiEntryFormViewModel : BaseViewModel
    {
        #region 定数定義
        /// <summary>
        /// 帳票作成（pdf）
        /// </summary>
        public const string PdfOutput = "pdf";

        /// <summary>
        /// 帳票作成（excel）
        /// </summary>
        public const string ExcelOutput = "excel";

        /// <summary>
        /// プログレスバーの表示処理
        /// </summary>
        public const int EventShownProgressBar = 10;

        /// <summary>
        /// 電子申込前ファイル作成処理中のプログレスバー上のメッセージ表示
        /// </summary>
        public const int EventShownProgressBarMessage = 11;

        /// <summary>
        /// プログレスバーの表示処理
        /// </summary>
        public const int EventShowProgressBarOnCreatePdfExcel = 1;

        /// <summary>
        /// 翻訳申請書：pdf・excel 出力完了
        /// </summary>
        public const int EventExportFileDone = 110;

        /// <summary>
        /// PDF、Excel 作成：エラー
        /// </summary>
        public const int ErrorExportFile = 109;


        /// <summary>
        /// 書き込み権限がなし
        /// </summary>
        public const int ErrorFolderPermissionError = 3009;
        #endregion

        #region フィールド
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 画面のデータを格納するモデル
        /// </summary>
        private readonly DenshiEntryFormModel _model;

        /// <summary>
        /// 画面情報格納用マップ
        /// </summary>
        private HashMap _map;

        /// <summary>
        /// 別スレッドインスタンス
        /// </summary>
        private Thread _outputThread;

        #endregion
        #region プロパティ
        /// <summary>
        /// 画面情報
        /// </summary>
        public HashMap Map
        {
            // Returns the same HashMap instance that the setter also handed to the model.
            get { return this._map; }
            set
            {
                // The setter stores one map in both the view model and _model, so keys that
                // OutputFile puts in Map can be read by the model's GenerateFile without being
                // passed again.
                this._map = value;
                this._model.Map = value;
            }
        }

        /// <summary>
        /// 初期化時の画面情報
        /// </summary>
        public HashMap InitialDataMap { get; set; }
        #endregion
        #region コンストラクタ
        /// <summary>
        /// 画面のデータを格納するModelクラスのインスタンスを生成し、画面情報格納用のHashMapを初期化します。
        /// </summary>
        public DenshiEntryFormViewModel()
        {
            // The model must exist before Map is assigned, because the Map setter writes to
            // _model.Map; swapping these two lines would throw a NullReferenceException.
            this._model = new DenshiEntryFormModel();
            this.Map = new HashMap();
            this.InitialDataMap = new HashMap();
        }
        #endregion

        #region 処理
        /// <summary>
        /// 現在の現場情報を更新する
        /// </summary>
        /// <param name="outputDirPath">出力ディレクトリパス</param>
        public void UpdateCurrentCondition(string outputDirPath)
        {
            // The new output directory is stored before ChangeAttachFileAndSaveToXml runs, so that
            // call works with the updated path.
            CurrentCondition.OutputDirPath = outputDirPath;
            ChangeAttachFileAndSaveToXml();
        }

        /// <summary>
        /// pdf と Excel ファイルを作成する
        /// </summary>
        public void EventOutputFile()
        {
            // As a background thread it does not keep the process alive. OutputFile raises its
            // events from this worker thread, not from the UI thread.
            this._outputThread = new Thread(this.OutputFile) { IsBackground = true };
            this._outputThread.Start();
        }

        /// <summary>
        /// ファイルやフォルダーに対する書き込み権限があるか確認する
        /// </summary>
        /// <param name="folderPath">フォルダーのパス</param>
        /// <returns>書き込み権限があるかどうか</returns>
        public bool HasWritePermission(string folderPath)
        {
            // On failure the error event with code 3009 is raised here, so the caller only has to
            // stop when false is returned.
            if (!CanWriteFile(folderPath))
            {
                this.EventDelegation(ErrorFolderPermissionError);
                return false;
            }

            return true;
        }
        #endregion
        #region プライベート処理
        /// <summary>
        /// 帳票出力処理
        /// </summary>
        private void OutputFile()
        {
            // 表示開始時刻
            DateTime startTime = DateTime.Now;

            // 処理の開始
            this.EventDelegation(EventShowProgressBarOnCreatePdfExcel);
            // Zero means success. The value comes from GenerateFile, or becomes ErrorExportFile
            // (109) when an exception is caught.
            int resultCode = 0;

            // エクセルファイルの出力に設定する
            this.Map.Put("ExportPath", this.CurrentCondition.ExportDirectoryPath);

            try
            {
                // 電子申込前に作成するpdf，excelファイルの生成
                this.EventDelegation(EventShownProgressBarMessage, "OpenDB");
                // The database is opened and a transaction begun before any read, so the company
                // lookup and file generation share one transaction.
                this.CurrentCondition.CurrentDbControl.OpenDb(string.Empty);
                this.CurrentCondition.CurrentDbControl.BeginTransaction();
                this.EventDelegation(EventShownProgressBarMessage, "Start Generation");

                // 共済区分コードと支店コードを使用するデータを準備
                string kyosaiCode = this.Map.Get("kyosai_keiyaku_code");
                string branchCode = this.Map.Get("branch_code");
                DataTable companyData = this._model.GetCompanyData(this.CurrentCondition.CurrentDbControl, kyosaiCode, branchCode);
                // Only the first row is used. If no company matches, Rows[0] throws, the catch
                // rolls back, and the result becomes ErrorExportFile.
                DataRow row = companyData.Rows[0];

                // 帳票にて必要なデータを準備
                this.Map.Put("post_code", row["post_code"].ToString());
                // The parts are joined with single spaces even when empty. For example, prefecture
                // "P", address_1 "A1", address_2 "" and address_3 "A3" give "P A1  A3", with two
                // spaces in the middle.
                string address = row["prefecture"].ToString() + " " + row["address_1"].ToString() + " " + row["address_2"].ToString() + " " + row["address_3"].ToString();
                this.Map.Put("Address", address);
                this.Map.Put("contact_person_name", row["contact_person_name"].ToString());
                this.Map.Put("tel", row["tel"].ToString());
                this.Map.Put("fax", row["fax"].ToString());

                // The commit below runs whatever code GenerateFile returns; only an exception
                // leads to a rollback. A nonzero return is reported as an error later.
                resultCode = this._model.GenerateFile(this.CurrentCondition.CurrentDbControl, this.Map);
                this.CurrentCondition.CurrentDbControl.CommitTransaction();
                this.EventDelegation(EventShownProgressBarMessage, "Transaction Done");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // Any exception in the try block rolls the transaction back and forces the error
                // result code.
                this.CurrentCondition.CurrentDbControl.RollbackTransaction();
                resultCode = ErrorExportFile;
            }
            finally
            {
                // Closing in finally releases the database on success and on failure alike.
                this.CurrentCondition.CurrentDbControl.CloseDb(string.Empty);

                // プログレスバーの最小表示時間
                const int MinimumTimeToDraw = 1000;
                var endTime = DateTime.Now;
                var elapsedTargetDrawTime = endTime.Subtract(startTime);
                // The bar stays up for at least 1000 ms. If 350 ms have elapsed, the thread sleeps
                // for 650 ms; if 1200 ms have elapsed, the value is -200 and no sleep happens. The
                // cast drops fractions of a millisecond.
                var sleepTime = MinimumTimeToDraw - (int)elapsedTargetDrawTime.TotalMilliseconds;
                if (0 < sleepTime)
                {
                    Thread.Sleep(sleepTime);
                }

                // The completion or error event fires only after the minimum display time. On
                // error, the numeric code is sent as text, for example "109".
                if (resultCode == 0)
                {
                    this.EventDelegation(EventExportFileDone);
                }
                else
                {
                    this.EventDelegation(ErrorExportFile, resultCode.ToString());
                }
            }

            // 出力ファイル履歴に記録
            string categoryCode = string.Empty;
            List<string> fileNameList = new List<string>();
            List<HashMap> fileNames = this._model.ListGenerateFile;
            // History is written only when generation succeeded, and only after the completion
            // event has already been raised.
            if (resultCode == 0)
            {
                // "excel" maps to category 35 and "pdf" to 36. Any other OutputFileType leaves
                // categoryCode empty, but the history is still written.
                switch (this.Map.Get("OutputFileType"))
                {
                    case ExcelOutput:
                        categoryCode = "35";    // Excel
                        break;
                    case PdfOutput:
                        categoryCode = "36";    // PDF
                        break;
                }

                // Collects the OutputFileName entry of each map in the model's ListGenerateFile,
                // in list order.
                foreach (HashMap item in fileNames)
                {
                    fileNameList.Add(item.Get("OutputFileName"));
                }

                // A fresh history view model is created for each export, and it receives all names
                // at once.
                IoFileHistoryFormViewModel vm = new IoFileHistoryFormViewModel();
                vm.ExportFileHistory(categoryCode, fileNameList.ToArray());
            }
        }
        #endregion


    }
}
namespace RensaRix.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using RensaRix.Define;
    using RensaRix.Model;
    using RensaRix.Model.Ver2010;
    using RensaRix.View.Helper;
    using RensaRix.View.Ver2002;
    using RensaRix.View.Ver2103;
    using RensaRix.ViewModel.Ver2108;
    using System.Windows.Forms;

    /// <summary>
    /// メインメニュー画面の ViewModel
    /// </summary>
    public class MainMenu2108FormViewModel : MenuBaseViewModel
    {
        #region 定数定義
        //----------------
        // イベント通知
        //----------------
        /// <summary>
        /// システムチェック開始通知
        /// </summary>
        public const int InfoStartingSystemCheck = 1;

        /// <summary>
        /// システムチェック完了通知
        /// </summary>
        public const int InfoFinishingSystemCheck = 2;

        /// <summary>
        /// フォルダチェック確認開始通知
        /// </summary>
        public const int InfoStartingDirectoryCheck = 3;

        /// <summary>
        /// インデックスDBファイルの存在確認開始通知
        /// </summary>
        public const int InfoStartingIndexDbCheck = 4;

        /// <summary>
        /// 既定の事業者DBファイルの存在確認開始通知
        /// </summary>
        public const int InfoStartingDefaultCompanyDbCheck = 5;

        /// <summary>
        /// 既定の職長施工日誌DBファイルの存在確認開始通知
        /// </summary>
        public const int InfoStartingConstructionDbCheck = 6;

        /// <summary>
        /// 一時作業用DBファイルの存在確認開始通知
        /// </summary>
        public const int InfoStartingTemporaryDbCheck = 7;

        /// <summary>
        /// 現在開いているDBファイルの存在確認開始通知
        /// </summary>
        public const int InfoStartingCurrentDbCheck = 8;

        //---------------
        // エラー結果値
        //---------------
        /// <summary>
        /// 書き込み用フォルダの作成失敗
        /// </summary>
        public const int ErrorDirectoryCreation = 11;

        /// <summary>
        /// インデックスDBの作成失敗
        /// </summary>
        public const int ErrorIndexDbCreation = 12;

        /// <summary>
        /// 既定の事業者DBの作成失敗
        /// </summary>
        public const int ErrorDefaultCompanyDbCreation = 13;

        /// <summary>
        /// 既定の職長施工日誌DBの作成失敗
        /// </summary>
        public const int ErrorDefaultWorkingHistoryDbCreation = 14;

        /// <summary>
        /// 一時作業DBの作成失敗
        /// </summary>
        public const int ErrorTemporaryDbCreation = 15;

        /// <summary>
        /// 現場DBの作成失敗
        /// </summary>
        public const int ErrorCurrentDbCreation = 16;

        /// <summary>
        /// 現場DBへの接続失敗
        /// </summary>
        public const int ErrorCurrentDbConnection = 17;

        #endregion
        #region フィールド

        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 画面のデータを格納するModelクラス
        /// </summary>
        private readonly MainMenuFormModel _model;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 画面のデータを格納するModelクラスのインスタンスを生成します。
        /// </summary>
        public MainMenu2108FormViewModel()
        {
            this._model = new MainMenuFormModel();
        }

        #endregion
        #region 処理
        /// <summary>
        /// 操作のログを履歴保存用データベースから取得
        /// </summary>
        public void ShowActionHistory()
        {
            // Exceptions are only logged. In that case Map is not updated, so any earlier
            // ActionHistory text stays in place.
            try
            {
                this.CurrentCondition.CurrentDbControl.OpenDb(string.Empty);

                DataTable dt = this._model.GetActionHistory(this.CurrentCondition.CurrentDbControl);

                // 表示領域の文字列を作成
                StringBuilder str = new StringBuilder();
                // Each row becomes one line: the formatted registered_at value, a space, the
                // CONTENT column, then a newline. An empty table gives an empty string.
                foreach (DataRow dr in dt.Rows)
                {
                    str.Append(BrisaTra.Util.FormatDateTimeStringChangerLong(dr["registered_at"].ToString(), true));
                    str.Append(" ");
                    str.Append(dr["CONTENT"]);
                    str.Append(Environment.NewLine);
                }

                // 操作履歴を画面情報に格納する
                this.Map.Put("ActionHistory", str.ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
            }
            finally
            {
                // The database is closed in finally, whether the query succeeded or not.
                this.CurrentCondition.CurrentDbControl.CloseDb(string.Empty);
            }
        }

        /// <summary>
        /// 初期化通知
        /// 起動時に必要な情報を読み込むスレッドが終了した際の通知
        /// </summary>
        public void EventEndOfInitialThread()
        {
            // Tells the view, with code 2, that the startup loading thread has finished.
            this.EventDelegation(InfoFinishingSystemCheck);
        }

        /// <summary>
        /// 事業者が１件でも登録されているかどうか
        /// </summary>
        /// <returns>true : 存在する</returns>
        public bool IsThereRegisteredCompany()
        {
            try
            {
                this.CurrentCondition.CurrentDbControl.OpenDb(string.Empty);

                // A new BaseModel is used only for this query.
                DataTable dt = new BaseModel().GetRegisteredCompanyData(this.CurrentCondition.CurrentDbControl);

                this.CurrentCondition.CurrentDbControl.CloseDb(string.Empty);

                // One or more rows means at least one company exists. No rows, or any logged
                // exception, ends in false.
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }

            return false;
        }

        /// <summary>
        /// 初期ウィンドウの表示
        /// </summary>
        /// <returns>true : 初期登録を行う</returns>
        public bool ShowFirstOpeningForm()
        {
            // 最初に表示するウィンドウ
            FirstOpeningForm frm = new FirstOpeningForm();
            frm.StartPosition = FormStartPosition.CenterScreen;
            HashMap hashMap = new HashMap();
            frm.Map = hashMap;
            frm.ShowDialog();
            // The default is true. If reading or casting InitialRegistration from the map throws,
            // the empty catch swallows it and true is kept, so initial registration goes ahead.
            bool initialRegistration = true;
            try
            {
                initialRegistration = (bool)hashMap.GetObject("InitialRegistration");
            }
            catch (Exception)
            {
            }

            // The result equals initialRegistration; the method returns true when the dialog left
            // the value true or left no readable value.
            if (initialRegistration)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// バージョン情報（2010 レイアウト）へのデータ移行
        /// </summary>
        /// <param name="frm">親フォーム</param>
        /// <returns>true : 移行を行う</returns>
        public bool MigrateDataVersion2010(Form frm)
        {
            // The dialog is shown modally, owned by frm, and writes its answer into the new
            // hashMap.
            Migration2103Form migrationForm = new Migration2103Form();
            migrationForm.StartPosition = FormStartPosition.CenterScreen;
            HashMap hashMap = new HashMap();
            migrationForm.Map = hashMap;
            migrationForm.ShowDialog(frm);

            // Cancel is the default: unless the dialog stored false under CancelMigration, the
            // method returns false and no migration takes place.
            bool isCancelMigration = true;
            try
            {
                isCancelMigration = (bool)hashMap.GetObject("CancelMigration");
            }
            catch (Exception)
            {
            }

            if (isCancelMigration)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 現在の工事が按分先の工事かどうかを判定する
        /// </summary>
        /// <returns><c>true</c> 按分先工事; otherwise, <c>false</c>.</returns>
        public bool IsProrateDestinationConstruction()
        {
            // The current construction row is read first; both tests below use its columns.
            DataRow workingDataRow = this.GetDataRowConstructionDataOne();

            // 按分先の工事ならば処理しない
            if (1 <= BrisaTra.Util.DbNullToZero(workingDataRow["site_id_sub_number"]))
            {
                return true;
            }

            // ジョイントベンチャー工事の状態が 2 の場合も按分先とする
            if (workingDataRow["jv_status"].ToString() == "2")
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// ロックファイルを閉じる
        /// </summary>
        /// <returns>ロックファイルを閉じた結果の文言</returns>
        public string CloseLockFile()
        {
            // Passes the call to the access-check instance and returns its result message
            // unchanged.
            return this.CurrentCondition.AccessCheckInstance.CloseLockFile();
        }

        /// <summary>
        /// 利用方式（通常版／一括版）を入れ替える（開発モードのみ）
        /// </summary>
        public void PropRunMode()
        {
            // Toggles the mode: CcusMode becomes NormalMode, and any other mode becomes CcusMode.
            CurrentCondition.RunMode = IsRunModeCcus() ? ApplicationConstants.RunMode.NormalMode : ApplicationConstants.RunMode.CcusMode;
        }

        #endregion
        #region プライベート処理

        /// <summary>
        /// 職種情報リストを取得する
        /// </summary>
        private void InitializeClassificationInfoList()
        {
            try
            {
                BaseModel baseModel = new BaseModel();
                this.CurrentCondition.CurrentDbControl.OpenDb(string.Empty);
                // The static CommonViewHelper.ClassificationInfoList is replaced as a whole by
                // mapping each row's category_code, class_code and class_name. If the query
                // throws, the list keeps its previous contents.
                CommonViewHelper.ClassificationInfoList = baseModel.GetSqlClassificationList(this.CurrentCondition.CurrentDbControl).AsEnumerable().Select(
                 x => new CommonViewHelper.ClassificationInfo
                 {
                     CategoryCode = x.Field<string>("category_code"),
                     ClassCode = x.Field<string>("class_code"),
                     ClassName = x.Field<string>("class_name")
                 }).
                  ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }
            finally
            {
                // Closing in finally frees the database even when loading the list failed.
                this.CurrentCondition.CurrentDbControl.CloseDb(string.Empty);
            }
        }
        #endregion
    }
}
