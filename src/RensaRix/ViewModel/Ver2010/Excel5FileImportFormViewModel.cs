/*
 * Imports a form-5 .xlsx workbook in two passes that share this instance's Map and the global
 * CurrentCondition. LoadData checks the file name, extension and workbook version, then hands Map
 * to the model's ImportForForm5. It turns any model error code into a warning box, or on success
 * fills Map with ten title/value display pairs. ImportData checks the file again, upserts each
 * staged row under the current selection, and keeps the first row's company codes in private
 * fields. If that succeeds, it records a file-history entry from those fields. Each public
 * database entry opens the connection and closes it in finally, and the two transactional ones
 * commit or roll back around the inner work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using RensaRix.Define;

using SqliteController;
using System.IO;
using RensaRix.Common;
using RensaRix.Model;
using RensaRix.Model.Ver2010;
using BrisaTra;

namespace RensaRix.ViewModel.Ver2010
{
    /// <summary>
    /// Sets FILE_NAME in Map before LoadData or ImportData runs, and reads
    /// INFORMATION_xx_TITLE/VALUE back after LoadData for display. Results are reported both
    /// through return values and through EventDelegation with the message-ID constants below.
    /// </summary>
    public class Excel5FileImportFormViewModel : BaseViewModel
    {
        /// <summary>通知メッセージID。ファイルが選択されていませんでした。＞＜＞ファイルを選択してください。</summary>
        public const int WarnFileNotFound = 3055;
        /// <summary>通知メッセージID。ファイル形式が識別できませんでした。＞＜＞拡張子:.xlsx のファイルを選択してください。</summary>
        public const int WarnUnidentifiedFileType = 3999;
        /// <summary>通知メッセージID。読込が完了しました。＞＜＞読込予定データ一覧の内容に誤りが無いことをご確認のうえ、登録ボタンで登録処理を実行してください。</summary>
        public const int InfoImportDone = 4002;
        /// <summary>通知メッセージID。提出ファイルの妥当性確認に問題がありませんでした。</summary>
        public const int InfoConfirmedOk = 4001;
        /// <summary>通知メッセージID。処理が失敗しました。＞＜＞予期せぬエラーが発生しました。システム管理者にご連絡ください。</summary>
        public const int ErrorDbError = 9900;
        /// <summary>通知メッセージID。処理が失敗しました。＞＜＞予期せぬエラーが発生しました。システム管理者にご連絡ください。</summary>
        public const int UnexpectedError = 9999;
        /// <summary>W1025(通知メッセージID)</summary>
        public const int CheckOldDateUpdate = 2025;
        /// <summary>通知メッセージID。システムエラーが発生しました。＞＜＞システム管理者にご連絡ださい。</summary>
        public const int ErrorVersionCheck = 9904;
        /// <summary>
        /// Raised when VersionCheck.ExcelVersionCompare returns "1".
        /// </summary>
        public const int ErrorNothingVersion = 5000;
        /// <summary>通知メッセージID。ファイルが古いバージョンのため、使用できません。＞＜＞ファイルをバージョンアップしてください。</summary>
        public const int ErrorFileVersionNeedUpgrade = 5001;
        /// <summary>通知メッセージID。ファイルが新しいバージョンのため、使用できません。＞＜＞アプリ本体をバージョンアップしてください。</summary>
        public const int ErrorAppVersionNeedUpgrade = 5002;
        /// <summary>通知メッセージID。選択されたファイルに記載されている工事はありません。</summary>
        public const int ErrorNoData = 5003;
        /// <summary>通知メッセージID。選択されたファイルには作業員名簿情報が記述されていません。＞＜＞正しいファイルを選択してください。</summary>
        public const int ErrorFileVersionNotFound = 5101;

        /// <summary>
        /// Key in the map returned by LoadData. Both LoadData and LoadData2 seed it with "N" before
        /// any reading, so a caller always finds the key even when loading stops early.
        /// </summary>
        public static readonly string CorporateNumberExistence = "CorporateNumberExistence";

        private readonly Excel5FileImportFormModel _model;
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Carries FILE_NAME in, the selected upper company code, branch and name, and the display
        /// pairs out. It is passed whole to the model's ImportForForm5.
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// These six codes are written only by ImportData2, from the first staged row, and read by
        /// ImportData to build the history entry. With zero staged rows they keep their last value:
        /// "" on a fresh instance, or whatever an earlier import on the same instance left.
        /// </summary>
        string PrimaryKyosaiKeiyakuCode = "";
        string PrimaryBranchCode = "";
        string FirstKyosaiKeiyakuCode = "";
        string FirstBranchCode = "";
        string ReceiverKyosaiKeiyakuCode = "";
        string ReceiverBranchCode = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Excel5FileImportFormViewModel()
        {
            Map = new HashMap();
            this._model = new Excel5FileImportFormModel();
        }

        /// <summary>
        /// Wraps LoadData2 in one transaction. The transaction is committed even when LoadData2
        /// returns a non-zero error code, since that path throws nothing.
        /// </summary>
        public int LoadData(out HashMap returnMap)
        {
            returnMap = new HashMap();
            returnMap.Put(CorporateNumberExistence, "N");

            // If an exception escapes LoadData2, ret is still 0 when returned, so the failure
            // reaches the caller only through the EventDelegation call in the catch block.
            int ret = 0;
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // The out map is replaced by LoadData2, which seeds its own "N" default, so the
                // default put just above is what the caller sees only if LoadData2 is never
                // entered.
                ret = LoadData2(CurrentCondition.CurrentDbControl, out returnMap);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                // A SQLite failure is caught before the general handler, so it is reported as
                // ErrorDbError rather than UnexpectedError.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();  // Put()の処理でDbにアクセスして機能していくので、ロールバックするとPut()の処理が実行時エラーで終わってしまう
                this.EventDelegation(ErrorDbError);
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();  // Put()の処理でDbにアクセスして機能していくので、ロールバックするとPut()の処理が実行時エラーで終わってしまう
                this.EventDelegation(UnexpectedError);
            }
            finally
            {
                // Runs on success and on both failure paths, so the connection opened above is
                // always closed.
                CurrentCondition.CurrentDbControl.CloseDb("");
            }

            return ret;
        }

        /// <summary>
        /// データ登録を実行し、成功すればファイル履歴を登録する。
        /// </summary>
        /// <param name="oldDateCheckFLG">過去日付チェックフラグ</param>
        /// <returns>常に false</returns>
        public bool ImportData(bool oldDateCheckFLG)
        {
            // result is true only when ImportData2 returned true with no exception. It alone
            // decides commit and rollback, and whether history is written.
            bool result = false;
            string fileName = "";

            bool flg = false;
            try
            {
                fileName = Map.Get("FILE_NAME");
                // An empty FILE_NAME stops the import before any database work.
                if (fileName == "")
                {
                    this.EventDelegation(WarnFileNotFound);
                    return flg;
                }

                // The check ignores case because the extension is upper-cased first, e.g.
                // "list.xlsx" gives ".XLSX" and passes. ".xls" or no extension raises
                // WarnUnidentifiedFileType.
                if (Path.GetExtension(fileName).ToUpper() != ".XLSX")
                {
                    this.EventDelegation(WarnUnidentifiedFileType);
                    return false;
                }

                CurrentCondition.CurrentDbControl.OpenDb("");
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // A false return means some row's upsert reported an error. Rows already written
                // in this pass are then discarded by the rollback below.
                result = ImportData2(CurrentCondition.CurrentDbControl);

                if (result)
                {
                    CurrentCondition.CurrentDbControl.CommitTransaction();
                }
                else
                {
                    CurrentCondition.CurrentDbControl.RollbackTransaction();  // Put()の処理でDbにアクセスして機能していくので、ロールバックするとPut()の処理が実行時エラーで終わってしまう
                }
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();  // Put()の処理でDbにアクセスして機能していくので、ロールバックするとPut()の処理が実行時エラーで終わってしまう
                this.EventDelegation(ErrorDbError);
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // On this path result stays false, so the history step after finally is skipped.
                this.EventDelegation(UnexpectedError);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }

            if (!result)
            {
                // エクセルファイル読込に失敗した場合は履歴を作成しない
                return flg;    // LoadData()の戻り値は由来が意味不明なので、flgのままfalseを返す
            }

            // Reached only with result true, after the transaction was committed and the
            // connection closed. History is written through a separate view model outside that
            // transaction.
            var importFileSet = "";
            var importFileList = new List<string>();
            // エクセルファイルが正しく読み込めた場合のみ履歴登録を実行
            if (result)
            {
                // ファイル履歴を登録する
                importFileList.Add(Map.Get("FILE_NAME"));
                // The file-set code passed to ImportFileHistory along with a one-element array
                // holding FILE_NAME.
                importFileSet = "14";

                var fileHistoryFormViewModel = new IoFileHistoryFormViewModel();
                // These values come from the first staged row read in ImportData2. Receiver codes
                // equal the current upper selection, because ImportData2 overwrites the row's
                // upper columns before reading them.
                fileHistoryFormViewModel.Map.Put("primary_kyosai_keiyaku_code", PrimaryKyosaiKeiyakuCode);
                fileHistoryFormViewModel.Map.Put("primary_branch_code", PrimaryBranchCode);
                fileHistoryFormViewModel.Map.Put("first_kyosai_keiyaku_code", FirstKyosaiKeiyakuCode);
                fileHistoryFormViewModel.Map.Put("first_branch_code", FirstBranchCode);
                fileHistoryFormViewModel.Map.Put("receiver_kyosai_keiyaku_code", ReceiverKyosaiKeiyakuCode);
                fileHistoryFormViewModel.Map.Put("receiver_branch_code", ReceiverBranchCode);
                fileHistoryFormViewModel.ImportFileHistory(importFileSet, importFileList.ToArray(), null);
            }

            // Raised only after a successful import and history write. Every earlier exit raises
            // its own warning or error instead.
            this.EventDelegation(InfoImportDone);

            return flg;    // LoadData()の戻り値は由来が意味不明なので、flgのままfalseを返す
        }

        /// <summary>
        /// Runs inside the caller's open transaction and expects the model's staging data, read by
        /// SearchTempInputStyleWorkingHistory, to be filled already. It neither opens nor commits
        /// anything itself.
        /// </summary>
        public bool ImportData2(DbControl dbControl)
        {
            string fileName = Map.Get("FILE_NAME");

            var retValue = 0;

            // 締日
            string cutoffDate = CurrentCondition.SelectedConstructionCutoffDay;

            // Each row returned here is upserted once, in table order.
            DataTable dtTempInputStyle5WorkingHistory = this._model.SearchTempInputStyleWorkingHistory(dbControl);

            foreach (DataRow dataRow in dtTempInputStyle5WorkingHistory.Rows)
            {
                // A fresh parameter map per row carries the cutoff day, first and upper company
                // codes, and user name from CurrentCondition.
                HashMap hashMap = new HashMap();
                hashMap.Put("cutoff_date", cutoffDate);
                hashMap.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
                hashMap.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);
                hashMap.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);
                hashMap.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);
                hashMap.Put("USER_NAME", CurrentCondition.UserName);
                // The row itself is changed so the upsert stores the currently selected upper
                // company. Because the DataRow is changed in place, Rows[0] read later also
                // carries these values.
                dataRow["upper_kyosai_keiyaku_code"] = CurrentCondition.SelectedUpperKyosaiKeiyakuCode;
                dataRow["upper_branch_code"] = CurrentCondition.SelectedUpperBranchCode;

                // Any result above 0 ends the loop with false, e.g. results 0, 0, 3 stop at the
                // third row. Rows after it are never sent.
                int result = this._model.UpsertRecord(ref dbControl, dataRow, hashMap);

                if (retValue < result)
                {
                    return false;
                }
            }

            // DBに保存されたレコードから、取得した「共済契約者コード」「支部コード」「1次会社共済契約者コード」「1次会社支部コード」「報告会社共済契約者コード」「報告会社支部コード」をセットする
            if (0 < dtTempInputStyle5WorkingHistory.Rows.Count)
            {
                // Only row 0 is consulted, so a file whose rows differ in these codes records the
                // first row's values in history.
                PrimaryKyosaiKeiyakuCode = dtTempInputStyle5WorkingHistory.Rows[0]["kyosai_keiyaku_code"].ToString();
                PrimaryBranchCode = dtTempInputStyle5WorkingHistory.Rows[0]["branch_code"].ToString();
                FirstKyosaiKeiyakuCode = dtTempInputStyle5WorkingHistory.Rows[0]["first_kyosai_keiyaku_code"].ToString();
                FirstBranchCode = dtTempInputStyle5WorkingHistory.Rows[0]["first_branch_code"].ToString();
                ReceiverKyosaiKeiyakuCode = dtTempInputStyle5WorkingHistory.Rows[0]["upper_kyosai_keiyaku_code"].ToString();
                ReceiverBranchCode = dtTempInputStyle5WorkingHistory.Rows[0]["upper_branch_code"].ToString();
            }

            // Also returned for an empty staging table. ImportData then commits nothing new and
            // still writes a history entry.
            return true;
        }

        /// <summary>
        /// 現在の状態をアプリの設定値として記憶します
        /// </summary>
        /// <param name="inputDirPath">ファイルパス</param>
        public void UpdateCurrentCondition(string inputDirPath)
        {
            // ファイルなら、ファイルが置かれているディレクトリに変換する
            string saveDir = Path.GetDirectoryName(inputDirPath);

            // Path.GetDirectoryName returns null for a null path or a root, and
            // Directory.Exists(null) is false, so those inputs also leave the setting unchanged.
            if (!Directory.Exists(saveDir)) return;

            // CurrentCondition の情報を更新する
            CurrentCondition.InputDirPath = saveDir;

            // Called only after InputDirPath holds the new folder, so it acts on the updated
            // value.
            ChangeAttachFileAndSaveToXml();
        }

        /// <summary>
        /// 一次会社情報（Excel5号様式取込相手先から）取得
        /// </summary>
        public List<HashMap> GetFirstCompanyInformation()
        {
            List<HashMap> hashMaps = new List<HashMap>();

            CurrentCondition.CurrentDbControl.OpenDb("");
            DataTable dtFirstCompanyInformation = BaseModel.GetFirstCompanyInformation(CurrentCondition.CurrentDbControl, CurrentCondition.SelectedContractorKyosaiKeiyakuCode, CurrentCondition.SelectedContractorBranchCode, CurrentCondition.SelectedConstructionCode, CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, CurrentCondition.ReportingCompanyBranchCode);
            CurrentCondition.CurrentDbControl.CloseDb("");

            foreach (DataRow dataRow in dtFirstCompanyInformation.Rows)
            {
                HashMap hashMap = new HashMap();
                hashMap.Put("first_kyosai_keiyaku_code", dataRow["first_kyosai_keiyaku_code"].ToString());
                hashMap.Put("first_branch_code", dataRow["first_branch_code"].ToString());
                hashMap.Put("first_kyosai_keiyaku_name", dataRow["first_kyosai_keiyaku_name"].ToString());
                // The column company_name_alias is exposed under the key firstCompanyNameAlias,
                // while corporate_number keeps its own name here.
                hashMap.Put("firstCompanyNameAlias", dataRow["company_name_alias"].ToString());
                hashMap.Put("corporate_number", dataRow["corporate_number"].ToString());
                hashMaps.Add(hashMap);
            }

            return hashMaps;
        }

        /// <summary>
        /// 元請会社情報（Excel5号様式取込相手先から）取得
        /// </summary>
        public List<HashMap> GetUpperCompanyInformation()
        {
            List<HashMap> hashMaps = new List<HashMap>();

            CurrentCondition.CurrentDbControl.OpenDb("");
            DataTable dtUpperCompanyInformation = this._model.GetUpperCompanyInformation(CurrentCondition.CurrentDbControl, CurrentCondition.SelectedContractorKyosaiKeiyakuCode, CurrentCondition.SelectedContractorBranchCode, CurrentCondition.SelectedConstructionCode, CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, CurrentCondition.ReportingCompanyBranchCode);
            CurrentCondition.CurrentDbControl.CloseDb("");

            foreach (DataRow dataRow in dtUpperCompanyInformation.Rows)
            {
                HashMap hashMap = new HashMap();
                hashMap.Put("upper_kyosai_keiyaku_code", dataRow["upper_kyosai_keiyaku_code"].ToString());
                hashMap.Put("upper_branch_code", dataRow["upper_branch_code"].ToString());
                hashMap.Put("upper_kyosai_keiyaku_name", dataRow["upper_kyosai_keiyaku_name"].ToString());
                hashMap.Put("upperCompanyNameAlias", dataRow["company_name_alias"].ToString());
                hashMap.Put("upper_corporate_number", dataRow["corporate_number"].ToString());
                hashMaps.Add(hashMap);
            }

            return hashMaps;
        }

        /// <summary>
        /// データ読込と、エラーの判定を行う。
        /// </summary>
        /// <param name="dbControl">DB接続</param>
        /// <param name="returnMap">読込結果</param>
        /// <returns>0 = エラー無し、それ以外 = エラー有り</returns>
        private int LoadData2(DbControl dbControl, out HashMap returnMap)
        {
            // ret is the value returned on the early exits. After the model runs, the method
            // returns flg instead.
            int ret = 0;
            string fileName = Map.Get("FILE_NAME");  // 読込ファイルのパス
            returnMap = new HashMap();
            returnMap.Put(CorporateNumberExistence, "N");

            // With no file chosen, all ten display pairs are blanked so no earlier result stays on
            // screen. The method then returns ret, still 0.
            if (fileName == "")
            {
                Map.Put("INFORMATION_01_TITLE", "");
                Map.Put("INFORMATION_02_TITLE", "");
                Map.Put("INFORMATION_03_TITLE", "");
                Map.Put("INFORMATION_04_TITLE", "");
                Map.Put("INFORMATION_05_TITLE", "");
                Map.Put("INFORMATION_06_TITLE", "");
                Map.Put("INFORMATION_07_TITLE", "");
                Map.Put("INFORMATION_08_TITLE", "");
                Map.Put("INFORMATION_09_TITLE", "");
                Map.Put("INFORMATION_10_TITLE", "");

                Map.Put("INFORMATION_01_VALUE", "");
                Map.Put("INFORMATION_02_VALUE", "");
                Map.Put("INFORMATION_03_VALUE", "");
                Map.Put("INFORMATION_04_VALUE", "");
                Map.Put("INFORMATION_05_VALUE", "");
                Map.Put("INFORMATION_06_VALUE", "");
                Map.Put("INFORMATION_07_VALUE", "");
                Map.Put("INFORMATION_08_VALUE", "");
                Map.Put("INFORMATION_09_VALUE", "");
                Map.Put("INFORMATION_10_VALUE", "");

                this.EventDelegation(WarnFileNotFound);
                return ret;
            }

            // 画面から配置された会社情報を設定する_s
            Map.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);
            Map.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);
            Map.Put("upper_kyosai_keiyaku_name", CurrentCondition.SelectedUpperKyosaiKeiyakuName);
            // 画面から配置された会社情報を設定する_e

            if (Path.GetExtension(fileName).ToUpper() != ".XLSX")
            {
                this.EventDelegation(WarnUnidentifiedFileType);
                // This path returns 7008, not WarnUnidentifiedFileType, which is the ID sent to
                // EventDelegation.
                ret = 7008;
                return ret;
            }

            // ファイルのバージョンを検査する
            var result = VersionCheck.ExcelVersionCompare(dbControl, fileName, "EXCEL_FORMAT_5");

            // Maps the status to a message ID, e.g. "102" gives ErrorFileVersionNotFound (5101),
            // and "7" and "900" both give ErrorNoData.
            switch (result)
            {
                case "7":
                    ret = ErrorNoData; // 工事情報シートに1つも工事がなかった
                    break;
                case "0":
                    // ファイルバージョン的にOKだったので何もしない
                    break;

                case "1":
                    ret = ErrorNothingVersion;  // システムエラーです
                    break;
                case "5":
                    ret = ErrorFileVersionNeedUpgrade; // ファイルが古いバージョンのため、使用できません。＞＜＞ファイルをバージョンアップしてください。
                    break;
                case "6":
                    ret = ErrorAppVersionNeedUpgrade;  // ファイルが新しいバージョンのため、使用できません。＞＜＞アプリ本体をバージョンアップしてください。
                    break;
                case "101":
                    ret = ErrorFileVersionNotFound;  // 選択されたファイルに作業員名簿情報が記載されていません。
                    break;
                case "102":
                    ret = ErrorFileVersionNotFound;  // 選択されたファイルに作業員名簿情報が記載されていません。
                    break;
                case "103":
                    ret = ErrorFileVersionNotFound;  // 選択されたファイルに作業員名簿情報が記載されていません。
                    break;
                case "900":
                    ret = ErrorNoData; // 工事情報シートに1つも工事がなかった
                    break;

                // An unlisted status leaves ret at 0. The check below then raises
                // EventDelegation(0) and returns 0.
                default:
                    break;
            }

            // Every status other than "0" raises its mapped ID and returns it without reading the
            // workbook.
            if (result != "0")
            {
                this.EventDelegation(ret);
                return ret;
            }

            // Resets ret so that the flg comparison below treats any positive model code as an
            // error.
            ret = 0;

            // The model reads the workbook using Map, replaces returnMap, and fills its own
            // properties (SiteId, RegisteredAt, the company codes and names, the working months).
            // The display block below uses those properties.
            int flg = this._model.ImportForForm5(ref dbControl, Map, out returnMap);

            // 取込エラー処理
            if (ret < flg)
            {
                //-----------------------
                // W0164 工事情報が選択されていませんでした。＞＜＞工事情報を選択してください。＞＜
                if (flg == Excel5FileImportFormModel.ErrorNoConstructionCodeFound)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0164");
                    ret = 7008;
                }

                //-----------------------
                // W0165 選択された工事情報が不正です。＞＜＞正しい登録情報ファイルを選択してください。＞＜
                if (flg == Excel5FileImportFormModel.ErrorConstructionCodeEquality)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0165");
                    ret = 7008;
                }

                //-----------------------
                // W0280 読込ファイルの現場IDとExcel中の現場IDが異なります＞＜読込ファイルを確認して、再度選択してください＞＜
                if (flg == Excel5FileImportFormModel.ErrorDifferenceSiteId)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0280");
                    ret = 7008;
                }

                //-----------------------
                // W0166 事業主情報シートに自社の記載がありません。＞＜選択されたファイルを確認してください。＞＜
                if (flg == Excel5FileImportFormModel.ErrorNoOwnKyosaiKeiyakuCodeFound)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0166");
                    ret = 7008;
                }

                //-----------------------
                // W0167 23次会社情報シートに元請会社の記載がありません。＞＜選択されたファイルを確認してください。＞＜
                if (flg == Excel5FileImportFormModel.ErrorNoPrimeKyosaiKeiyakuCodeFound)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0167");
                    ret = 7008;
                }

                //-----------------------
                // W0168 23次会社情報シートに一次会社の記載がありません。＞＜このエクセル登録に必要な情報を記入してください。＞＜
                if (flg == Excel5FileImportFormModel.ErrorNoFirstKyosaiKeiyakuCodeFound)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0168");
                    ret = 7008;
                }

                //-----------------------
                // W0169 工事情報シートに該当する工事情報がありません。＞＜工事情報シートを確認してください。＞＜
                if (flg == Excel5FileImportFormModel.ErrorNoConsructionTreeFoundPF)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0169");
                    ret = 7008;
                }

                //-----------------------
                // W0170 工事情報シートに該当する工事情報がありません。＞＜工事情報シートを確認してください。＞＜
                if (flg == Excel5FileImportFormModel.ErrorNoConsructionTreeFoundFO)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0170");
                    ret = 7008;
                }

                //-----------------------
                // W0171 23次会社共済契約者コードと事業主共済契約者コードが一致しません＞＜ファイルの記載を見直しのうえ再度選択してください。＞＜
                if (flg == Excel5FileImportFormModel.ErrorOwnKyosaiKeiyakuCodeEquality)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0171");
                    ret = 7008;
                }

                //-----------------------
                // W0172 共有フォルダにデータを取込む際、一次会社と事業主の共済契約者コード、一次会社と作業員が一致しない場合はエラー＞＜ファイルの記載を見直しのうえ再度選択してください。＞＜
                if (flg == Excel5FileImportFormModel.ErrorKyosaiWorkerCodeEquality)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0172");
                    ret = 7008;
                }

                //-----------------------
                // W0173 締日が入力されていない場合はエラー(19日締めの工事で20日を指定した場合など）＞＜ファイルの記載を見直しのうえ再度選択してください。＞＜
                if (flg == Excel5FileImportFormModel.ErrorCutoffDayReportingDateEquality)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0173");
                    ret = 7008;
                }

                //-----------------------
                // W0174 刻印が数字ではない＞＜ファイルの記載を見直しのうえ再度選択してください。＞＜
                if (flg == Excel5FileImportFormModel.ErrorDateStampIsNotNumeric)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0174");
                    ret = 7008;
                }

                //-----------------------
                // W0175 刻印の数が6つではない＞＜存在しない対象年月を記載しているか、記入してはいけないのに記入しています。ファイルの記載を見直しのうえ再度選択してください。＞＜
                if (flg == Excel5FileImportFormModel.ErrorDateStampIsInvalid)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0175");
                    ret = 7008;
                }

                //-----------------------
                // W0176 刻印の数の縦横集計が一致しない＞＜ファイルの記載を見直しのうえ再度選択してください。＞＜
                if (flg == Excel5FileImportFormModel.ErrorDateStampsSumEquality)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0176");
                    ret = 7008;
                }

                //-----------------------
                // W0177 請負先が同意していない（工事情報シートまたは、にし請負先が同意していない）＞＜請負先の同意を確認してください。＞＜
                if (flg == Excel5FileImportFormModel.ErrorConsignorNotAgreed)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0177");
                    ret = 7008;
                }

                // W0192 工事情報と工事ごとの作業員の記載がありません＞＜工事情報シートを確認してください。＞＜
                if (flg == Excel5FileImportFormModel.ErrorNoConstructionAndWorkerFound)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0192");
                    ret = 7008;
                }

                // W0193 報告日が削除されています＞＜読込予定データ一覧の報告日が削除されているので、マニュアルを確認してください＞＜
                if (flg == Excel5FileImportFormModel.ErrorReportingDateIsInvalid)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0193");
                    ret = 7008;
                }

                // W0194 報告日が事前締日の報告日です。＞＜読込予定データ一覧の<新処理選択・締日・報告日（刻印あり）>を確認して、正しい報告日か確かめてください。＞＜
                if (flg == Excel5FileImportFormModel.ErrorReportingDateIsFuture)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0194");
                    ret = 7008;
                }

                //-----------------------
                // W0179 対象年月がありません。＞＜取込ファイルを確認してください。＞＜
                if (flg == 8004)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0179");
                    ret = 7008;
                }

                //-----------------------
                // W0181 対象年月が間違っています。＞＜取込ファイルを確認してください。＞＜
                if (flg == 8006)
                {
                    ret = 7008;
                }

                //-----------------------
                // W0182 提出済みの対象年月の提出日と対象年月が異なります。＞＜6つの刻印の設定誤りのため処理できません。取込ファイルを確認してください。＞＜
                if (flg == 8008)
                {
                    ret = 7008;
                }

                //-----------------------
                // W0248 対象年月の前の対象年月が、本処理で初めて提出する対象年月となっています。本処理で初めて提出する対象年月は、提出済み最終対象年月を起点とした連続する対象年月にしてください＞＜
                if (flg == 9001)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0248");
                }

                //-----------------------
                // W0310 読込ファイルの報告の日数が多い・足りないです。＞＜取込ファイルを確認してください。＞＜
                if (flg == Excel5FileImportFormModel.ErrorReportingDayExcessOrDeficien)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0310");
                }
                return flg;
            }
            else
            {
                // Raised only when the model returned 0 or less.
                this.EventDelegation(InfoConfirmedOk);
            }

            Map.Put("INFORMATION_01_TITLE", "業務種別");
            Map.Put("INFORMATION_02_TITLE", "報告元");
            Map.Put("INFORMATION_03_TITLE", "工事情報");
            Map.Put("INFORMATION_04_TITLE", "元請会社");
            Map.Put("INFORMATION_05_TITLE", "一次会社");
            Map.Put("INFORMATION_06_TITLE", "対象年月日");
            Map.Put("INFORMATION_07_TITLE", "");
            // The site-ID title appears only when the model found a site ID. Its value is written
            // below either way.
            if (!string.Empty.Equals(_model.SiteId))
            {
                Map.Put("INFORMATION_07_TITLE", "現場ID");
            }
            Map.Put("INFORMATION_08_TITLE", "");
            Map.Put("INFORMATION_09_TITLE", "");
            Map.Put("INFORMATION_10_TITLE", "");

            // Builds the label plus the registration time in HH:mm:ss, using the formatted date's
            // Value.
            Map.Put("INFORMATION_01_VALUE", "提出用　Excel5号様式作成 " + BrisaTra.Util.FormatDateTimeFromString(this._model.RegisteredAt, true).Value.ToString("HH:mm:ss"));
            // The reporting, prime and first company entries are each built from a hyphenated
            // contract code, branch code and name, with an empty string as the fourth argument.
            Map.Put("INFORMATION_02_VALUE", ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(this._model.OwnKyosaiKeiyakuCode), this._model.OwnBranchCode, this._model.OwnKyosaiKeiyakuName, string.Empty, false));
            Map.Put("INFORMATION_03_VALUE", _model.ConstructionCode + " " + _model.ConstructionName);
            Map.Put("INFORMATION_04_VALUE", ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(this._model.PrimeKyosaiKeiyakuCode), this._model.PrimeBranchCode, this._model.PrimeKyosaiKeiyakuName, string.Empty, false));
            Map.Put("INFORMATION_05_VALUE", ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(this._model.FirstKyosaiKeiyakuCode), this._model.FirstBranchCode, this._model.FirstKyosaiKeiyakuName, string.Empty, false));
            // Shows the working period as "start ～ end", each month formatted by
            // FormatDateTimeStringChanger.
            Map.Put("INFORMATION_06_VALUE", BrisaTra.Util.FormatDateTimeStringChanger(_model.WorkingYearMonth1, true) + " ～ " + BrisaTra.Util.FormatDateTimeStringChanger(_model.WorkingYearMonth2, true));
            Map.Put("INFORMATION_07_VALUE", _model.SiteId);
            Map.Put("INFORMATION_08_VALUE", "");
            Map.Put("INFORMATION_09_VALUE", "");
            Map.Put("INFORMATION_10_VALUE", "");

            // ret is 0 here, the "no error" value the doc comment describes.
            return ret;
        }

    }
}
