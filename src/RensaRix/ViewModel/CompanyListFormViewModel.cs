/*
 * Backs a company list screen: it filters companies on a background thread, checks and deletes the
 * rows ticked in a grid, sorts by the company type column, and swaps the current company DB
 * connection in and out. Search input and output pass through Map: the form puts FilterWord,
 * HiddenMode and OnlySelectableCompany, FilterCompany reads them and puts DataTableObject1 and
 * RowCount1, then raises events through EventDelegation. Deletion works on the shared
 * CurrentCondition.CurrentDbControl, which is re-attached to the index, company and construction
 * DB files in turn; the state is saved with SaveInstance first and restored with LoadInstance in a
 * finally block. Files of a deleted company are renamed with a ".deleting" suffix and tracked in
 * _pendingConstructionFilePaths until each company's transaction commits or rolls back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model;
using NLog;
using BrisaTra;

namespace RensaRix.ViewModel
{
    /// <summary>
    /// 会社一覧画面を担当するクラス
    /// 
    /// 処理の流れ：
    /// 1. formからMapに必要な値を設定する
    /// 2. formからEventDelegation()を呼ぶ
    /// 3. Mapの値でmodelの処理を呼ぶ
    /// 4. Mapにmodel処理結果を設定する
    /// 5. EventDelegation()を呼ぶ
    /// 6. Mapからformに、処理結果を渡す
    /// 
    /// </summary>
    public class CompanyListFormViewModel : BaseViewModel
    {
        /// <summary>
        /// 表示イベント定数
        /// </summary>
        public const int EventShowData = 1;

        /// <summary>
        /// データが0件イベント定数
        /// </summary>
        public const int EventNoDataFound = 23;

        /// <summary>
        /// 読み込み中・プログレスバー表示イベント定数
        /// </summary>
        public const int EventShowProgressBarOnLoading = 101;

        /// <summary>
        /// グリッドビューの共済契約者種別表示カラムの位置
        /// </summary>
        private const int IndexOfCompanyTypeDescription = 3;

        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly NLog.Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// form内からViewModel内のmodelにアクセスするために準備した変数
        /// </summary>
        private readonly CompanyListFormModel _model;

        /// <summary>
        /// 絞込スレッド
        /// </summary>
        private Thread _filteringThread;

        /// <summary>
        /// 共済契約者種別ソート順
        /// </summary>
        private bool _cmpanyTypeSortAsc = false;

        /// <summary>
        /// 削除待ちの会社DB・工事店DBファイルパス
        /// </summary>
        private readonly List<string> _pendingConstructionFilePaths = new List<string>();

        /// <summary>
        /// ViewModel内で使用するためのハッシュマップ
        /// </summary>
        /// <value>ハッシュマップ</value>
        public HashMap Map { get; }

        /// <summary>
        /// Form
        /// </summary>
        /// <value>このFormのインスタンス</value>
        public Form Form { private get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CompanyListFormViewModel()
        {
            // Map exists from construction on, so the form can put filter values into it before
            // any event is started.
            Map = new HashMap();
            _model = new CompanyListFormModel();
        }


        /// <summary>
        /// 会社一覧画面の絞り込みイベントハンドラメソッド
        /// </summary>
        public void EventFilteringData()
        {
            // Each call starts a new thread and replaces the reference held in _filteringThread;
            // nothing here waits for or stops an earlier filtering thread.
            _filteringThread = new Thread(FilterCompany);
            // A background thread does not keep the process alive, so closing the application does
            // not wait for a running search.
            _filteringThread.IsBackground = true;
            // FilterCompany reads FilterWord, HiddenMode and OnlySelectableCompany from Map on the
            // new thread, so the form must put them before calling this method.
            _filteringThread.Start();
        }

        /// <summary>
        ///  チェックした会社の削除ができるかを確認する
        /// </summary>
        /// <param name="gridView">対象リストビュー</param>
        /// <param name="kyosaiKeiyakuCodeColumnNumber">共済契約者番号カラム位置</param>
        /// <param name="branchCodeColumnNumber">支店コードカラム位置</param>
        /// <param name="checkBoxColumnNumber">選択カラム位置</param>
        /// <returns>成功：true 失敗：false</returns>
        public bool IsExistRegisteredCompany(DataGridView gridView, int kyosaiKeiyakuCodeColumnNumber, int branchCodeColumnNumber, int checkBoxColumnNumber)
        {
            //リストビューの行数を取得する
            int rowsCount = gridView.Rows.Count;

            // Returns true at the first checked row that must not be deleted; rows after it are
            // not examined.
            for (int i = 0; i < rowsCount; i++)
            {
                // checkValue only supplies the bool type for the type comparison in the check
                // below.
                bool checkValue = true;
                DataGridViewRow gridRow = gridView.Rows[i];

                //チェックを確認する
                var isCheckJudgment = gridRow.Cells[checkBoxColumnNumber].Value;
                // A row counts as checked only when the cell holds a boxed bool equal to true;
                // null, DBNull or a value of any other type, such as the string "True", counts as
                // unchecked.
                if (isCheckJudgment != null && isCheckJudgment.GetType() == checkValue.GetType() && (bool)isCheckJudgment)
                {
                    //チェック済みの場合
                    string companyType = Util.DbNullToStringEmpty(gridRow.Cells["company_type"].Value);
                    // Company types "1" and "2" block deletion on their own, whatever their codes
                    // are.
                    if (companyType == "1" || companyType == "2")
                    {
                        // 報告者または企業団体の場合
                        return true;
                    }
                    // Other checked rows block deletion only when both the kyosai keiyaku code and
                    // the branch code equal the reporting company's values held in
                    // CurrentCondition.
                    string reportingCompanyKyosaiKeiyakuCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;

                    // String == compares ordinally; an empty cell gives null through ?., which
                    // matches only when the stored reporting code is null as well.
                    if (reportingCompanyKyosaiKeiyakuCode == gridRow.Cells[kyosaiKeiyakuCodeColumnNumber].Value?.ToString())
                    {
                        string reportingCompanyBranchCode = CurrentCondition.ReportingCompanyBranchCode;
                        if (reportingCompanyBranchCode == gridRow.Cells[branchCodeColumnNumber].Value?.ToString())
                        {
                            // 報告者の場合
                            return true;
                        }
                    }
                }
            }

            // False also results for an empty grid or when no row is checked.
            return false;
        }

        /// <summary>
        ///  チェックした会社を削除する
        /// </summary>
        /// <param name="gridView">対象リストビュー</param>
        /// <param name="columnNumber">共済契約者番号カラム位置</param>
        /// <returns>成功：削除件数　失敗：　-1</returns>
        public int DeleteRecords(DataGridView gridView, int columnNumber)
        {
            // 次回起動時読込のインスタンス値を待避
            CurrentCondition.SaveInstance();

            // 会社情報をセット
            CurrentCondition.InitializeCompanyInformation();

            ChangeAttachFileAndSaveToXml();
            // deleteRecordsCount sums the rows removed by DeleteCompanyPhysically;
            // deleteErrorRecordsCount counts companies whose delete transaction threw.
            int deleteRecordsCount = 0;
            int deleteErrorRecordsCount = 0;

            // An exception outside the per-company transaction, such as a failed attach or an
            // empty file path table, ends the whole loop and returns -1; companies committed
            // before it stay deleted, and the history step after the finally block is not reached.
            try
            {
                // 工事店DBをattachする
                CurrentCondition.CurrentDbControl = AttachDbControl(
                    CurrentCondition.CurrentDbControl,
                    CurrentCondition.IndexDbFilePath,
                    CurrentCondition.IndexDbPassword,
                    false);

                // DB Open
                CurrentCondition.CurrentDbControl.OpenDb();
                // コネクション取得
                CurrentCondition.CurrentDbControl.GetConnection();
                // 工事店DBファイルパスを取得する
                DataTable constructionDbFilePathDataTable = _model.SelectConstructionDbFilePath(CurrentCondition.CurrentDbControl);
                // DB Close
                CurrentCondition.CurrentDbControl.CloseDb();
                // 会社情報をセット
                CurrentCondition.InitializeCompanyInformation();
                // The construction DB file list is read once from the index DB and reused for
                // every checked row.
                ChangeAttachFileAndSaveToXml();

                // チェックボックスにチェックが入っているか判断する
                foreach (DataGridViewRow gridRow in gridView.Rows)
                {
                    var isCheck = gridRow.Cells[columnNumber].Value;
                    // Unlike IsExistRegisteredCompany, the cell value is cast directly, so a
                    // non-null value that is not a bool throws and lands in the outer catch.
                    if (isCheck != null && (bool)isCheck)
                    {
                        // チェック有りのデータを選択している場合

                        string kyosaiKeiyakuCode = Util.DbNullToStringEmpty(gridRow.Cells["kyosai_keiyaku_code"].Value);
                        string branchCode = Util.DbNullToStringEmpty(gridRow.Cells["branch_code"].Value);
                        string kyosaiKeiyakuName = Util.DbNullToStringEmpty(gridRow.Cells["kyosai_keiyaku_name"].Value);
                        string companyType = Util.DbNullToStringEmpty(gridRow.Cells["company_type"].Value);

                        // This map, holding only the code and branch code, is the key for every
                        // model query on this row.
                        HashMap map = new HashMap();

                        map.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);

                        map.Put("branch_code", branchCode);

                        // DB Open
                        CurrentCondition.CurrentDbControl.OpenDb();
                        // コネクション取得
                        CurrentCondition.CurrentDbControl.GetConnection();
                        int countOfRelationalDataToCompany = 0;
                        // Company type "4" skips the company DB check, leaving the count at 0; the
                        // construction DB check below still runs for it.
                        if (!companyType.Equals("4"))
                        {
                            //　共済企業団体以外の場合

                            // 会社DBファイルパスを取得する
                            DataTable companyDbFilePathDataTable = _model.SelectCompanyDbFilePath(CurrentCondition.CurrentDbControl, map);
                            // 会社DBファイルパスを絶対パスに変換する
                            string companyDbFilePath = Path.Combine(CurrentCondition.CompaniesDirectoryPath, Path.Combine(companyDbFilePathDataTable.Rows[0]["folder_name"].ToString(), companyDbFilePathDataTable.Rows[0]["file_name"].ToString()));
                            // DB Close
                            CurrentCondition.CurrentDbControl.CloseDb();
                            // The shared DbControl is replaced by one attached to this company's
                            // DB file; Rows[0] above assumes the index DB has a file row for the
                            // company, and an empty table throws into the outer catch.
                            CurrentCondition.CurrentDbControl = AttachDbControl(
                                CurrentCondition.CurrentDbControl,
                                companyDbFilePath,
                                CurrentCondition.CurrentDbPassword,
                                false);
                            // DB Open
                            CurrentCondition.CurrentDbControl.OpenDb();
                            // コネクション取得
                            CurrentCondition.CurrentDbControl.GetConnection();
                            // 削除対象会社が持つ会社に関連するデータが存在するか調べる
                            countOfRelationalDataToCompany = _model.GetCountOfRelationalDataToCompany(CurrentCondition.CurrentDbControl, map);
                            // DB Close
                            CurrentCondition.CurrentDbControl.CloseDb();
                        }

                        // The construction DBs are only searched when the company DB showed no
                        // related data.
                        if (countOfRelationalDataToCompany == 0)
                        {
                            // 会社に関連するデータが存在していない場合

                            // 存在している工事店の件数分ループする
                            for (int j = 0; j < constructionDbFilePathDataTable.Rows.Count; j++)
                            {
                                // 工事店DBファイルパスを絶対パスに変換する
                                string constructionDbFilePath = Path.Combine(CurrentCondition.ConstructionsDirectoryPath, Path.Combine(constructionDbFilePathDataTable.Rows[j]["folder_name"].ToString(), constructionDbFilePathDataTable.Rows[j]["file_name"].ToString()));
                                CurrentCondition.CurrentDbControl = AttachDbControl(
                                    CurrentCondition.CurrentDbControl,
                                    constructionDbFilePath,
                                    CurrentCondition.CurrentDbPassword,
                                    false);
                                // DB Open
                                CurrentCondition.CurrentDbControl.OpenDb();
                                // コネクション取得
                                CurrentCondition.CurrentDbControl.GetConnection();
                                // 削除対象会社が持つ工事店に関連するデータが存在するか調べる
                                int countOfRelationalDataToCompanyEveryConstruction = _model.GetCountOfRelationalDataToCompanyEveryConstruction(CurrentCondition.CurrentDbControl, map);
                                // DB Close
                                CurrentCondition.CurrentDbControl.CloseDb();
                                // The first construction DB holding related data ends the scan; 2
                                // is only compared with zero below, so any positive value sends
                                // the row to the warning branch.
                                if (0 < countOfRelationalDataToCompanyEveryConstruction)
                                {
                                    // 工事店に関連するデータのいずれかが存在している場合
                                    countOfRelationalDataToCompany = 2;
                                    break;
                                }
                            }
                        }
                        // A blocked row shows a warning and is skipped; it is not counted as an
                        // error.
                        if (0 < countOfRelationalDataToCompany)
                        {
                            // 会社情報をセット
                            CurrentCondition.InitializeCompanyInformation();
                            ChangeAttachFileAndSaveToXml();
                            // 会社情報を取得する
                            string corporateNumber = Util.DbNullToStringEmpty(gridRow.Cells["corporate_number"].Value);
                            // The warning shows the code in display form, built from the code
                            // together with the corporate number.
                            string postdispKyosaiKeiyakuCode = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(kyosaiKeiyakuCode, corporateNumber);
                            string message = "以下の共済契約者は、他のデータに登録されています。" + "\n" + "削除はできません。" + "\n" + "\n" + "　共済契約者番号：" + "\n" + "　　" + postdispKyosaiKeiyakuCode + "\n" + "\n" + "　支店コード：" + "\n" + "　　" + branchCode + "\n" + "\n" + "　共済契約者名：" + "\n" + "　　" + kyosaiKeiyakuName;
                            // Form is the owner of the message box, so it must be set before this
                            // method runs.
                            ApplicationCommon.MessageBoxWarningOkOnly(Form, message);
                        }
                        else
                        {
                            // 会社情報をセット
                            CurrentCondition.InitializeCompanyInformation();
                            ChangeAttachFileAndSaveToXml();
                            // Each company gets its own transaction: the company row, its company
                            // DB file info and its construction file info are removed together,
                            // and file renames become final only after the commit.
                            try
                            {
                                // DB Open
                                CurrentCondition.CurrentDbControl.OpenDb();
                                // コネクション取得
                                CurrentCondition.CurrentDbControl.GetConnection();
                                // Transaction開始
                                CurrentCondition.CurrentDbControl.BeginTransaction();
                                // 会社を削除する
                                int deleteRecordCount = _model.DeleteCompanyPhysically(CurrentCondition.CurrentDbControl, map);
                                // Zero deleted rows is treated as a failure so that the catch
                                // below rolls back and counts an error.
                                if (deleteRecordCount == 0)
                                {
                                    throw new Exception("company delete error. kyosaiWorkerCode = " + kyosaiKeiyakuCode + " branchCode = " + branchCode + " name = " + kyosaiKeiyakuName);
                                }
                                // The model's returned count is added, not 1, so the total
                                // reflects the rows actually removed.
                                deleteRecordsCount = deleteRecordsCount + deleteRecordCount;

                                // 会社のdbファイルを削除する
                                DeleteCompanyDbFile(kyosaiKeiyakuCode, branchCode);

                                // 会社に関連する工事店ファイルを削除する
                                DeleteConstructionDbFile(kyosaiKeiyakuCode, branchCode);

                                // Transaction完了
                                CurrentCondition.CurrentDbControl.CommitTransaction();
                                // The renamed files are deleted only after a successful commit; if
                                // the commit throws, the catch renames them back instead.
                                ReleasePendingConstructionFiles(true);
                            }
                            catch (Exception exception)
                            {
                                // Files are renamed back before the rollback, and the pending list
                                // is cleared in both paths, so the next company starts with an
                                // empty list.
                                ReleasePendingConstructionFiles(false);
                                // Transaction取消
                                CurrentCondition.CurrentDbControl.RollbackTransaction();
                                // デバック情報ビューワ
                                NLogger.Error(exception.Message);
                                NLogger.Error(exception.StackTrace);
                                // The loop then goes on with the next checked row.
                                deleteErrorRecordsCount++;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // デバック情報ビューワ
                NLogger.Error(exception.Message);
                // Failures outside a company's transaction are logged and reported as -1.
                NLogger.Error(exception.StackTrace);

                Console.WriteLine(exception);
                return -1;
            }
            finally
            {
                // DB Close
                CurrentCondition.CurrentDbControl.CloseDb();

                // 一時的に変更した会社情報を取消
                CurrentCondition.LoadInstance();
                // Whatever path was taken, the DB is closed and the state saved by SaveInstance at
                // the start is loaded back and applied, undoing the company switches made during
                // the checks.
                ChangeAttachFileAndSaveToXml();
            }

            // 会社に処理履歴を登録する
            if (0 < deleteRecordsCount)
            {
                // The history entry gets the total number of deleted rows.
                AddActionHistoryDeleteCompany(deleteRecordsCount, null);
            }

            // -1 is also returned when nothing was deleted and nothing failed, for example when no
            // row was checked or every checked row was blocked by related data.
            if (deleteErrorRecordsCount == 0 && deleteRecordsCount == 0)
            {
                return -1;
            }
            // Otherwise the result is the number of failed companies: with 3 checked rows, 2
            // deleted and 1 throwing, the result is 1; 0 means every attempted delete succeeded.
            return deleteErrorRecordsCount;
        }

        /// <summary>
        /// 共済契約者種別でソートする
        /// </summary>
        /// <param name="dgv">対象リストビュー</param>
        /// <param name="colIndex">選択したカラム位置</param>
        public bool ControlSortCompanyType(DataGridView dgv, int colIndex)
        {
            // Only the company type column (index 3) is handled here; false tells the caller that
            // this method did not sort.
            if (colIndex != IndexOfCompanyTypeDescription)
            {
                return false;
            }
            string acscDesc = "";
            // The flag starts false, so the first click sorts ascending; it then flips, so
            // successive clicks give ASC, DESC, ASC and so on, with registered_at as the second
            // key.
            if (_cmpanyTypeSortAsc)
            {
                acscDesc = " DESC";
            }
            ((DataTable)dgv.DataSource).DefaultView.Sort = "company_type" + acscDesc + ", registered_at";
            _cmpanyTypeSortAsc = !_cmpanyTypeSortAsc;
            return true;
        }

        /// <summary>
        /// 選択された会社のDB接続情報に差し替える
        /// 以降の処理に対象会社のDBを参照させるために使用する
        /// </summary>
        /// <param name="newKyosaiKeiyakuCode"></param>
        /// <param name="newBranchCode"></param>
        /// <param name="newBranchBusinessCode"></param>
        /// <param name="newKyosaiKeiyakuName"></param>
        /// <param name="newCompanyNameAlias"></param>
        /// <param name="newCorporateNumber"></param>
        public void ChangeCompanyDb(string newKyosaiKeiyakuCode, string newBranchCode, string newBranchBusinessCode,
            string newKyosaiKeiyakuName, string newCompanyNameAlias, string newCorporateNumber)
        {
            // The current state is kept with SaveInstance2 before switching, and RestoreCompanyDb
            // loads it back with LoadInstance2, so the two calls work as a pair around work on the
            // selected company.
            CurrentCondition.SaveInstance2();
            ChangeCompanyConnection(newKyosaiKeiyakuCode, newBranchCode,
                newBranchBusinessCode, newKyosaiKeiyakuName, newCompanyNameAlias,
                newCorporateNumber, false);

        }

        /// <summary>
        /// 変更した会社のDB接続情報を元に戻す
        /// </summary>
        public void RestoreCompanyDb()
        {
            // The saved state is loaded back first and then applied through
            // ChangeAttachFileAndSaveToXml.
            CurrentCondition.LoadInstance2();
            ChangeAttachFileAndSaveToXml();

        }

        /// <summary>
        /// 会社一覧情報を絞込する
        /// </summary>
        private void FilterCompany()
        {
            // Runs on the filtering thread; the progress bar event is raised before any DB work.
            EventDelegation(EventShowProgressBarOnLoading);

            // 処理開始時の現在日時の取得
            var stTime = DateTime.Now;

            // rowsCount stays 0 when the search throws, so the no-data event follows the show
            // event.
            int rowsCount = 0;
            try
            {
                // DB Open
                CurrentCondition.CurrentDbControl.OpenDb();
                // The filter values are read from Map when the thread runs, not when
                // EventFilteringData was called.
                DataTable dt = _model.SearchCompany(CurrentCondition.CurrentDbControl, Map.Get("FilterWord"), Map.Get("HiddenMode"), Map.Get("OnlySelectableCompany"));
                rowsCount = dt.Rows.Count;
                // The same DataTable reference is stored before the formatting loop, so the edits
                // below appear in the table the form later reads through DataTableObject1.
                Map.Put("DataTableObject1", dt);
                Map.Put("RowCount1", dt.Rows.Count.ToString());
                // Each row's date, postal code and code columns are rewritten in place into
                // display form.
                foreach (DataRow dr in dt.Rows)
                {
                    // インポート日時の表示と保存フォーマットへ変換
                    dr["imported_at"] = Util.FormatDateTimeStringChangerLong(dr["imported_at"].ToString(), true);
                    // 登録日時の表示と保存フォーマットへ変換
                    dr["registered_at"] = Util.FormatDateTimeStringChangerLong(dr["registered_at"].ToString(), true);
                    // 郵便番号を表示フォーマットへ変換
                    string postDisp = ApplicationCommon.Str2PostalStr(dr["post_code"].ToString());
                    dr["post_code"] = postDisp;
                    // 共済契約者番号を表示フォーマットへ変換
                    if (!dr["disp_kyosai_keiyaku_code"].ToString().Equals("未加入"))
                    {
                        // Rows already showing "未加入" keep that text; all others get the hyphenated
                        // code.
                        dr["disp_kyosai_keiyaku_code"] = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(dr["disp_kyosai_keiyaku_code"].ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                NLogger.Error(exception.Message);
                NLogger.Error(exception.StackTrace);

                Console.WriteLine(exception);
                // On failure, the finally block below still shows results and raises
                // EventNoDataFound, since rowsCount is still 0; the exception is not rethrown on
                // the background thread.
            }
            finally
            {
                // DB Close
                CurrentCondition.CurrentDbControl.CloseDb();
                // 絞込させるときにwindowが出ているときがあるので1000ミリ秒は最低でも必要
                const int needMillisecond = 1000;
                // 処理終了時の現在日時の取得
                var endTime = DateTime.Now;
                // 時間の差を取得する
                var timeSpan = endTime.Subtract(stTime);
                // 実処理時間が指定ミリ秒数より短かったら、指定ミリ秒になるようにスリープさせる
                int sleepMillisecond = needMillisecond - (int)Math.Min(timeSpan.TotalMilliseconds, needMillisecond);
                // The screen is kept in the loading state for at least 1000 ms: a search taking
                // 300 ms sleeps 700 ms, while one taking 1500 ms is capped by Math.Min at 1000 and
                // gives 0, so there is no sleep.
                if (0 < sleepMillisecond)
                {
                    Thread.Sleep(sleepMillisecond);
                }

                // EventShowData is raised even for an empty result; EventNoDataFound then follows
                // it.
                EventDelegation(EventShowData);

                // 検索結果の0件処理
                if (rowsCount == 0)
                {
                    EventDelegation(EventNoDataFound);
                }
            }
        }

        /// <summary>
        /// 会社DBファイル削除
        /// </summary>
        /// <param name="kyosaiKeiyakuCode">共済契約者番号</param>
        /// <param name="branchCode">支店コード</param>
        private void DeleteCompanyDbFile(string kyosaiKeiyakuCode, string branchCode)
        {
            // changeFilePath stays empty when the company DB file does not exist.
            string fileName = "";
            string deleteFilePath = "";
            string changeFilePath = "";

            HashMap map = new HashMap();
            map.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
            map.Put("branch_code", branchCode);
            // ファイル操作識別キー（ファイル削除）
            map.Put("FileOperationCode", "DeleteFile");

            // Runs on CurrentDbControl inside the transaction opened by DeleteRecords.
            DataTable dtFileInfo = _model.GetCompanyFileInfo(CurrentCondition.CurrentDbControl, map);
            // 会社情報が取得できなかった場合は終了
            if (dtFileInfo.Rows.Count < 1)
            {
                // Without a file info row, nothing is renamed and no file info is deleted here.
                return;
            }

            // ファイルパスの取得
            string folderFileName = Util.DbNullToStringEmpty(dtFileInfo.Rows[0]["FOLDER_NAME"]);
            string dbFileName = Util.DbNullToStringEmpty(dtFileInfo.Rows[0]["FILE_NAME"]);
            fileName = Path.Combine(folderFileName, dbFileName);
            deleteFilePath = Path.Combine(CurrentCondition.CompaniesDirectoryPath, fileName);

            // The existence check is made once; both the rename and the later pending entry depend
            // on it.
            bool isFileExist = File.Exists(deleteFilePath);
            if (isFileExist)
            {
                try
                {
                    // 削除対象ファイルのリネーム作成
                    changeFilePath = deleteFilePath + ".deleting";
                    // 削除対象ファイルのリネーム
                    File.Move(deleteFilePath, changeFilePath);
                }
                catch (Exception exception)
                {
                    // デバック情報ビューワ
                    Console.WriteLine(exception);
                    NLogger.Error(exception.Message);
                    NLogger.Error(exception.StackTrace);

                    // Rethrowing sends the failure to DeleteRecords, which rolls back that
                    // company's transaction.
                    throw;
                }
            }

            try
            {
                // 会社DBファイル情報の削除
                _model.DeleteCompanyDbFileInformation(CurrentCondition.CurrentDbControl, map);
            }
            catch (Exception exception)
            {
                // デバック情報ビューワ
                Console.WriteLine(exception);
                NLogger.Error(exception.Message);
                NLogger.Error(exception.StackTrace);

                // Reverses the rename made above so the file has its original name again when the
                // transaction rolls back.
                File.Move(changeFilePath, deleteFilePath);

                throw;
            }

            // リネームした会社DBファイルの削除
            if (isFileExist)
            {
                // The file is removed after the commit; until then it survives under the
                // ".deleting" name so that a rollback can restore it.
                _pendingConstructionFilePaths.Add(deleteFilePath);
            }
        }

        /// <summary>
        /// 工事店DBファイル削除
        /// </summary>
        /// <param name="kyosaiKeiyakuCode">共済契約者番号</param>
        /// <param name="branchCode">支店コード</param>
        private void DeleteConstructionDbFile(string kyosaiKeiyakuCode, string branchCode)
        {
            string fileName = "";
            string filePath = "";

            HashMap map = new HashMap();
            map.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
            map.Put("branch_code", branchCode);

            // Reads the construction DB files tied to this reporter's code and branch code.
            DataTable dtFileInfo = _model.GetConstructionFileInfoByReporter(CurrentCondition.CurrentDbControl, map);
            if (dtFileInfo.Rows.Count < 1)
            {
                // No construction files means no renames and no call to
                // DeleteConstructionFileInfoByReporter either.
                return;
            }

            // Each listed file that exists is renamed; missing files are skipped, but their info
            // rows are still removed by the delete after the loop.
            foreach (DataRow dr in dtFileInfo.Rows)
            {
                string folderFileName = Util.DbNullToStringEmpty(dr["FOLDER_NAME"]);
                string dbFileName = Util.DbNullToStringEmpty(dr["FILE_NAME"]);
                fileName = Path.Combine(folderFileName, dbFileName);
                filePath = Path.Combine(CurrentCondition.ConstructionsDirectoryPath, fileName);

                // A file is only renamed here; it is removed after the commit, or renamed back
                // when the delete fails.
                if (File.Exists(filePath))
                {
                    try
                    {
                        // 工事店DBファイルのリネーム
                        File.Move(filePath, filePath + ".deleting");
                        // The path is added only after a successful Move, so a rollback restores
                        // only files that were actually renamed.
                        _pendingConstructionFilePaths.Add(filePath);
                    }
                    catch (Exception exception)
                    {
                        // デバック情報ビューワ
                        Console.WriteLine(exception);
                        NLogger.Error(exception.Message);
                        NLogger.Error(exception.StackTrace);

                        // Files renamed earlier in this loop are already in the pending list, so
                        // ReleasePendingConstructionFiles(false) in DeleteRecords renames them
                        // back.
                        throw;
                    }
                }
            }

            // 工事店DBファイル情報の削除
            _model.DeleteConstructionFileInfoByReporter(CurrentCondition.CurrentDbControl, map);
        }

        /// <summary>
        /// 削除待ちの工事店DBファイルを削除または元に戻す
        /// </summary>
        /// <param name="isCommitted">コミット済みの場合true</param>
        private void ReleasePendingConstructionFiles(bool isCommitted)
        {
            // The list holds original paths of both company and construction DB files; the
            // ".deleting" suffix is added here to find each renamed file.
            foreach (string path in _pendingConstructionFilePaths)
            {
                // Each file has its own try, so one failed delete or rename-back is only logged
                // and does not stop the rest.
                try
                {
                    if (isCommitted)
                    {
                        File.Delete(path + ".deleting");
                    }
                    else
                    {
                        File.Move(path + ".deleting", path);
                    }
                }
                catch (Exception exception)
                {
                    NLogger.Error(exception.Message);
                    NLogger.Error(exception.StackTrace);
                }
            }
            // The list is cleared after every commit or rollback so entries never carry over to
            // the next company.
            _pendingConstructionFilePaths.Clear();
        }
    }
}
