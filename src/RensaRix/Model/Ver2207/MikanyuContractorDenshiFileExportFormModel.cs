/*
 * Exports electronic-application files for construction projects: it runs the searches the screen
 * needs, writes either one construction-info CSV or one working-history CSV per reporting period,
 * then packs the files into a password-protected zip and copies it to the output folder.
 * GenerateFile must run before ExecuteOutputZipFile, because GenerateFile stores the operation
 * type in _outputOperationType and ExecuteOutputZipFile picks the zip name and function code from
 * that field. GenerateFile also sets _countOfCsvFiles, which GetCountOfCreatedCsvFiles reports.
 * Every step returns 0 on success and a positive code on failure. A per-user password setting is
 * read and replaced through GetPassword and SavePassword.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Sql;
using RensaRix.Model.Ver2207.Sql;
using RensaRix.ViewModel.Ver2010;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using BrisaTra;
using ZipFileArchiver;

namespace RensaRix.Model.Ver2207
{
    /// <summary>
    /// 未入場作業員市役所管理表電子申請用ファイル出力モデル
    /// </summary>
    public class MikanyuContractorDenshiFileExportFormModel : BaseModel
    {
        /// <summary>
        /// file_idの文字列長
        /// </summary>
        public const int iFileIDLength = 64;

        /// <summary>
        /// 出力のみ制御するため、アプリケーションの状態を保持しない（デフォルトインスタンスのみ使用）
        /// </summary>
        private CurrentCondition _objCurrentCond;

        /// <summary>
        /// 出力ファイル名に使用する拡張子.zip文字列
        /// </summary>
        private static readonly string stExtensionZip = ".zip";

        /// <summary>
        /// パスワードが設定されたアーカイブファイルを作成する機能を持つオブジェクト
        /// </summary>
        private readonly ZipFileArchiver.ZipFileArchive _objZipFileArchiver;

        /// <summary>
        /// 出力操作の種類を保持する
        /// </summary>
        private string _outputOperationType = "";

        /// <summary>
        /// Encoding name handed both to the CSV writer models and to ExecuteCompress, so the CSV
        /// step and the zip step use the same value.
        /// </summary>
        private string CharCode = "shift_jis";

        /// <summary>
        /// 作業履歴ファイルの場合は、作成しようとした帳票の数を保持する。
        /// 工事情報ファイルの場合は、1になる。
        /// 未入力者ファイルファイルを作る場合は2になる。
        /// </summary>
        private int _countOfCsvFiles;

        /// <summary>
        /// The condition is kept for paths and the current selection, and the archiver is bound to
        /// its temporary directory, where ExecuteOutputZipFile later places the zip.
        /// </summary>
        public MikanyuContractorDenshiFileExportFormModel(CurrentCondition currentCondition)
        {
            _objCurrentCond = currentCondition;
            _objZipFileArchiver = new ZipFileArchiver.ZipFileArchive(_objCurrentCond.TemporaryDirectoryPath);
        }

        /// <summary>工事検索結果を取得する。</summary>
        /// <returns>工事リスト</returns>
        public DataTable SearchConstructionListForWorkingReport(DbControl dbControl, HashMap map)
        {
            // Each search key from the map is bound to a named SQLite parameter instead of being
            // pasted into the SQL text; the construction date range, application status and branch
            // business code narrow the project list.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@construction_starting_date", map.Get("construction_starting_date")));
            parameters.Add(new SQLiteParameter("@construction_completion_date", map.Get("construction_completion_date")));
            parameters.Add(new SQLiteParameter("@electronic_application_status", map.Get("electronic_application_status")));
            parameters.Add(new SQLiteParameter("@branch_business_code", map.Get("branch_business_code")));

            string sql = MikanyuContractorDenshiFileExportFormSql.GetSqlSearchConstructionForWorkingReport();

            return dbControl.QuerySelect(sql, parameters.ToArray());
        }

        /// <summary>
        /// Same binding as the working-report search but without the date range, so only
        /// application status and branch business code filter the projects.
        /// </summary>
        public DataTable SearchConstructionListForConstructionInfo(DbControl dbControl, HashMap map)
        {
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@electronic_application_status", map.Get("electronic_application_status")));
            parameters.Add(new SQLiteParameter("@branch_business_code", map.Get("branch_business_code")));

            string sql = MikanyuContractorDenshiFileExportFormSql.GetSqlSearchConstructionForConstructionInfo();

            return dbControl.QuerySelect(sql, parameters.ToArray());
        }

        /// <summary>工事検索結果を取得する。</summary>
        /// <returns>工事情報ツリーデータ</returns>
        public DataTable SearchConstructionTree(DbControl dbControl, HashMap map)
        {
            // The map keys are snake_case while the SQL parameter names are camelCase, so renaming
            // either side means keeping this pairing in step.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@constructionCode", map.Get("construction_code")));
            parameters.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")));

            return dbControl.QuerySelect(MikanyuContractorDenshiFileExportFormSql.GetSqlFirstCompany(), parameters.ToArray());
        }

        /// <summary>
        /// 出力操作の種類に応じてファイルを作成する。
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map">
        /// OutputOperationType:出力操作の種類
        /// </param>
        /// <returns>失敗コード。成功した場合は0。</returns>
        public int GenerateFile(DbControl dbControl, HashMap map)
        {
            // Kept in a field because ExecuteOutputZipFile, called later, branches on it again; an
            // unknown type reaches default, returns 0 and leaves _countOfCsvFiles as it was.
            _outputOperationType = map.Get("OutputOperationType");

            int iFaiureResult = 0;

            switch (_outputOperationType)
            {
                case "workingReport":
                    //作業履歴ファイルのエクスポート
                    iFaiureResult = GenerateWorkingReport(dbControl, map);
                    break;

                case "constructionInfo":
                    //工事情報ファイルのエクスポート
                    iFaiureResult = GenerateConstructionReport(dbControl, map);
                    // Construction info attempts exactly one CSV, so the count is set to 1 once
                    // generation returns, whatever code it returned.
                    _countOfCsvFiles = 1;
                    break;

                default:
                    break;
            }

            return iFaiureResult;
        }


        /// <summary>
        /// 「未入場作業員」が存在するかをチェックするメソッド
        /// </summary>
        /// <param name="dbControl">DB接続情報</param>
        /// <param name="map">検索条件</param>
        /// <returns></returns>
        public int SearchNotRegisteredWorker(DbControl dbControl, HashMap map)
        {

            //検索条件
            List<SQLiteParameter> arParam = new List<SQLiteParameter>();
            // The selected contractor, the project and the report period bound the working-history
            // search; only the number of matching rows is returned, so 0 means the query found
            // none.
            arParam.Add(new SQLiteParameter("@kyosai_keiyaku_code", map.Get("SelectedContractorKyosaiKeiyakuCode")));
            arParam.Add(new SQLiteParameter("@branch_code", map.Get("SelectedContractorBranchCode")));
            arParam.Add(new SQLiteParameter("@construction_code", map.Get("construction_code")));
            arParam.Add(new SQLiteParameter("@working_year_month_cutoff_date_start", map.Get("REPORT_START_DATE")));
            arParam.Add(new SQLiteParameter("@working_year_month_cutoff_date_end", map.Get("REPORT_END_DATE")));

            string stSql = CommonSql.GetSQLSearchNotRegisteredWorkerFromWorkingHistory();
            DataTable dt = dbControl.QuerySelect(stSql, arParam.ToArray());

            return dt.Rows.Count;
        }

        public int SearchZeroStampWorker(DbControl dbControl, HashMap map)
        {
            //繰り返し表示フラグ
            bool bRepeated = false;

            string kyosaiKeiyakuCode = map.Get("SelectedContractorKyosaiKeiyakuCode");
            string branchCode = map.Get("SelectedContractorBranchCode");

            // The selected contractor's codes are bound twice, so the same contractor fills both
            // the contractor conditions and the first-company conditions of the query.
            List<SQLiteParameter> arParamForSp = new List<SQLiteParameter>();
            arParamForSp.Add(new SQLiteParameter("@kyosai_keiyaku_code", kyosaiKeiyakuCode));
            arParamForSp.Add(new SQLiteParameter("@branch_code", branchCode));
            arParamForSp.Add(new SQLiteParameter("@construction_code", map.Get("construction_code")));
            arParamForSp.Add(new SQLiteParameter("@first_kyosai_keiyaku_code", kyosaiKeiyakuCode));
            arParamForSp.Add(new SQLiteParameter("@first_branch_code", branchCode));
            arParamForSp.Add(new SQLiteParameter("@working_year_month_cutoff_date_start", map.Get("REPORT_START_DATE")));
            arParamForSp.Add(new SQLiteParameter("@working_year_month_cutoff_date_end", map.Get("REPORT_END_DATE")));

            // bRepeated is false, so the SQL builder is asked for its non-repeated form; the
            // caller receives only the row count.
            string sql = CommonSql.GetSQLSearchZeroStampWorker(bRepeated);
            DataTable dt = dbControl.QuerySelect(sql, arParamForSp.ToArray());

            return dt.Rows.Count;
        }

        /// <summary>
        /// ユーザー名に対応するパスワードを 取得する。
        /// </summary>
        /// <returns></returns>
        public string GetPassword(DbControl dbControl, string userName, string systemCode, out string updatedAt)
        {
            // Password rows sit in the system-setting table under the fixed category "password",
            // keyed by user name and system code.
            string categoryCode = "password";
            string systemCode_ = systemCode;

            updatedAt = "";
            string pwd = "";

            List<SQLiteParameter> arParam = new List<SQLiteParameter>();
            arParam.Add(new SQLiteParameter("@userName", userName));
            arParam.Add(new SQLiteParameter("@categoryCode", categoryCode));
            arParam.Add(new SQLiteParameter("@systemCode", systemCode_));

            string stSql = CommonSql.GetSqlSelectSystemSettingRecord();

            DataTable dt = dbControl.QuerySelect(stSql, arParam.ToArray());
            // With no matching row an empty string comes back, so a caller cannot tell a missing
            // setting from a saved empty value.
            if (dt.Rows.Count < 1)
            {
                return pwd;
            }

            // Only the VALUE column of the first row is read; any further matching rows are
            // ignored.
            pwd = dt.Rows[0]["VALUE"].ToString();

            return pwd;
        }

        /// <summary>
        /// パスワードを保存する
        /// </summary>
        /// <param name="userName">ユーザー名</param>
        /// <param name="pwd">パスワード</param>
        public void SavePassword(DbControl dbControl, string userName, string systemCode, string pwd)
        {
            string categoryCode = "password";
            string systemCode_ = systemCode;

            DateTime datetimeNow = DateTime.Now;
            // Local time formatted as yyyyMMddHHmmss, stored with the record together with the
            // user name as the updater.
            string updatedAt = datetimeNow.ToString("yyyyMMddHHmmss");

            List<SQLiteParameter> arParam = new List<SQLiteParameter>();
            arParam.Add(new SQLiteParameter("@userName", userName));
            arParam.Add(new SQLiteParameter("@categoryCode", categoryCode));
            arParam.Add(new SQLiteParameter("@systemCode", systemCode_));
            arParam.Add(new SQLiteParameter("@value", pwd));
            arParam.Add(new SQLiteParameter("@updatedAt", updatedAt));
            arParam.Add(new SQLiteParameter("@updatedUser", userName));

            // Saving runs a delete and then an insert with the same parameter array, replacing the
            // earlier record instead of updating it in place; both statements receive all six
            // parameters.
            string stSqlDelete = CommonSql.GetSqlDeleteSystemSettingRecord();
            dbControl.ExecuteQuery(stSqlDelete, arParam.ToArray());

            string stSqlInsert = CommonSql.GetSqlInsertSystemSettingRecord();
            dbControl.ExecuteQuery(stSqlInsert, arParam.ToArray());
        }

        /// <summary>
        /// 作成したCSVファイル数を返却する。
        /// </summary>
        /// <returns></returns>
        public int GetCountOfCreatedCsvFiles()
        {
            // Meaningful only after GenerateFile: for working reports it counts periods whose
            // writer reported CanCreateCsv as true, and for construction info it is 1.
            return _countOfCsvFiles;
        }

        /// <summary>
        /// 圧縮したファイルを出力する操作、その操作の終了処理を行う。
        /// </summary>
        /// <param name="map">作成日時, パスワード</param>
        /// <returns>失敗コード。成功した場合は0。</returns>
        public int ExecuteOutputZipFile(HashMap map)
        {
            int iFaiureResult = 0;

            //ファイル名の作成
            String stFileName = string.Empty;

            //機能コード
            String executeFunCode = string.Empty;

            // Branches on the type stored by the last GenerateFile call; if GenerateFile was never
            // called, no case matches and both the base name and the function code stay empty.
            switch (_outputOperationType)
            {
                case "workingReport":
                    //作業履歴情報のファイル名
                    stFileName = MikanyuContractorOutputDenshiWorkingHistoryInfoModel.FileNameHeader + BaseModel.FileNameConnector +
                            BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(_objCurrentCond.ReportingCompanyKyosaiKeiyakuName);

                    //機能コード
                    executeFunCode = "32";
                    break;

                case "constructionInfo":
                    //工事情報のファイル名
                    //選択中の工事(選択中の工事がない場合は一覧の先頭の工事)
                    string constructCode = _objCurrentCond.SelectedApplicationConstructionCode;

                    // The construction file name uses the selected application construction code
                    // and falls back to the selected construction code when that is null or empty.
                    if (string.IsNullOrEmpty(constructCode))
                    {
                        constructCode = _objCurrentCond.SelectedConstructionCode;
                    }

                    // Each variable part goes through RemoveProhibitFilePathCharSupportingSqlite
                    // before being joined with BaseModel.FileNameConnector; the company name also
                    // appears in the working-report name.
                    stFileName = MikanyuContractorOutputDenshiConstructionInfoModel.ConstractFileName + BaseModel.FileNameConnector +
                        BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(_objCurrentCond.ReportingCompanyKyosaiKeiyakuName) + BaseModel.FileNameConnector +
                        BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(constructCode);

                    //機能コード
                    executeFunCode = "31";
                    break;

                default:
                    break;
            }

            //出力操作の日時部分。createdAt は csv と zip で共通。
            string createdAt = map.Get("CREATED_AT");
            // The zip name is base name, connector, CREATED_AT and ".zip"; when no operation type
            // matched, the base is empty and the name starts with the connector.
            string stZipFileName = stFileName + BaseModel.FileNameConnector + createdAt +
                stExtensionZip;

            //Zipファイルを置くフォルダ(一時ファイルフォルダ)
            string stTempDirPath = _objCurrentCond.TemporaryDirectoryPath;

            //Zipファイルのパス
            string stZipFilePath = Path.Combine(stTempDirPath, stZipFileName);

            //Zip作成
            int iCompressResult = _objZipFileArchiver.ExecuteCompress(stZipFilePath, map.Get("password"), CharCode);

            //失敗
            if (iFaiureResult < iCompressResult)
            {
                // Only a positive code from ExecuteCompress counts as failure and is returned
                // unchanged; the copy to the output folder and the history entry are then skipped.
                return iCompressResult;
            }

            //指定フォルダにコピーを作る
            File.Copy(stZipFilePath, Path.Combine(_objCurrentCond.OutputDirPath, stZipFileName), true);

            //出力履歴を作る
            //出力種別: 31:【年金事務所電子申請用】工事情報, 32:【年金事務所電子申請用】作業履歴
            var ioHistoryForm = new IoFileHistoryFormViewModel();
            // The history entry receives the password and the path of the zip in the temporary
            // directory, not the copy placed in the output folder.
            ioHistoryForm.Map.Put("password", map.Get("password"));
            ioHistoryForm.ExportFileHistory(
                executeFunCode,
                new string[] { stZipFilePath }
                );

            // Reaching this point always returns 0.
            return iFaiureResult;
        }

        /// <summary>
        /// 選択された年月日から、集計対象期間の年月日の配列を作って返す。
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map">
        /// cutoff_date: 集計日。末締めの場合は0になる。
        /// SendStartDate:送信日の開始日
        /// SendEndDate:送信日の終了日
        /// </param>
        /// <returns>
        /// 集計対象期間の締日の一覧。
        /// 集計期間は、引数mapで指定されたSendStartDateとSendEndDateによって決められる。
        /// </returns>
        public List<DateTime> GetReportingDateList(DbControl dbControl, HashMap map)
        {
            String masterCode = map.Get("OutputOperationType");
            String companyCode = map.Get("PRIME_CONTRACTOR_COMPANY_CODE");
            String companyBranchCode = map.Get("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE");
            String constructionCode = map.Get("construction_code");

            String dateStart = map.Get("SendStartDate");
            String dateEnd = map.Get("SendEndDate");

            String cutoffDateOrg = map.Get("cutoff_date");
            // A one-character cutoff gets a leading zero, so "5" becomes "05"; the value is parsed
            // as an integer later, so the padding does not change the number.
            if (cutoffDateOrg.Length == 1)
            {
                cutoffDateOrg = "0" + cutoffDateOrg;
            }
            string cutoffDate = cutoffDateOrg;

            // Both send dates go through FormatDateTimeStringChanger before
            // GetReportingListWithSelectedSpan parses them with DateTime.Parse.
            string dtReportStart = BrisaTra.Util.FormatDateTimeStringChanger(dateStart, true);
            string dtReportEnd = BrisaTra.Util.FormatDateTimeStringChanger(dateEnd, true);

            // The result is the ascending list of period end dates that reach into the send span.
            List<DateTime> lstReportingList = GetReportingListWithSelectedSpan(
                cutoffDate, dtReportStart, dtReportEnd);

            return lstReportingList;
        }

        /// <summary>
        /// 事業所情報を取得
        /// </summary>
        /// <param name="dbControl">DB制御</param>
        /// <param name="map">汎用パラメータ</param>
        /// <returns></returns>
        public DataTable SearchBranchBusinessInfo(DbControl dbControl, HashMap map)
        {
            // Looks up branch business records by contract code and branch code taken from the
            // map.
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");

            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            parameters.Add(new SQLiteParameter("@branchCode", branchCode));

            string stSql = MikanyuContractorDenshiFileExportFormSql.GetSqlSearchBranchBusiness();

            return dbControl.QuerySelect(stSql, parameters.ToArray());
        }

        #region 出力操作の種類によって分岐する。現状は、将来へ拡張するために作っている

        /// <summary>
        /// 工事情報のcsvファイルを作る。
        /// </summary>
        private int GenerateConstructionReport(DbControl dbControl, HashMap map)
        {

            //csvファイル作り
            MikanyuContractorOutputDenshiConstructionInfoModel csvCotractor = new MikanyuContractorOutputDenshiConstructionInfoModel(CharCode, false, false);
            // The construction-info model writes its CSV into the temporary directory and its
            // failure code is passed back unchanged.
            int iFaiureResult = csvCotractor.ExecuteOutputCsvFileToDenshiConstructionInfo(dbControl, map);

            return iFaiureResult;
        }

        private int GenerateWorkingReport(DbControl dbControl, HashMap map)
        {
            int iFaiureResult = 0;

            // One entry per reporting period end date covering the send span, oldest first; an
            // empty list runs no iteration.
            List<DateTime> dateList = GetReportingDateList(dbControl, map);

            // Reset before the loop so a repeated call does not add to an earlier count.
            _countOfCsvFiles = 0;

            //集計対象期間ごと
            foreach (DateTime date in dateList)
            {
                // A fresh map per period keeps one period's REPORT_START_DATE, REPORT_END_DATE and
                // file_id out of the next; every other key is copied from the caller's map
                // unchanged.
                HashMap newMap = new HashMap();
                newMap.Put("primary_kyosai_keiyaku_code", map.Get("primary_kyosai_keiyaku_code"));
                newMap.Put("primary_branch_code", map.Get("primary_branch_code"));
                newMap.Put("construction_code", map.Get("construction_code"));
                newMap.Put("SendStartDate", map.Get("SendStartDate"));
                newMap.Put("SendEndDate", map.Get("SendEndDate"));
                newMap.Put("cutoff_date", map.Get("cutoff_date"));
                newMap.Put("first_kyosai_keiyaku_code", map.Get("first_kyosai_keiyaku_code"));
                newMap.Put("first_branch_code", map.Get("first_branch_code"));
                newMap.Put("CREATED_AT", map.Get("CREATED_AT"));
                newMap.Put("reporting_date", map.Get("reporting_date"));

                //集計対象期間全体の開始日、終了日（yyyyMMdd）
                BrisaTra.Util.GetCutoffDate(date, int.Parse(map.Get("cutoff_date")),
                    out DateTime fromDate, out DateTime thruDate);

                // GetCutoffDate gives the bounds of the period holding this end date under the
                // cutoff day; they are written as yyyyMMdd into REPORT_START_DATE and
                // REPORT_END_DATE.
                string fromDateStr = fromDate.ToString("yyyyMMdd");
                string thruDateStr = thruDate.ToString("yyyyMMdd");
                newMap.Put("REPORT_START_DATE", fromDateStr);
                newMap.Put("REPORT_END_DATE", thruDateStr);

                // 申請工事コード
                newMap.Put("application_construction_code", map.Get("application_construction_code"));

                // Computed after REPORT_END_DATE is set because the hash includes it; CREATED_AT
                // is the same for every iteration, so the period end is what makes each file_id
                // differ.
                string file_id = GenerateFileId(newMap);

                //作業履歴ファイル作り
                var csvCotractor = new MikanyuContractorOutputDenshiWorkingHistoryInfoModel(CharCode, false, false);

                newMap.Put("file_id", file_id);
                // Each period gets its own writer instance, so CanCreateCsv reflects only this
                // period.
                int subResult = csvCotractor.ExecuteOutputCSVFileToDenshiWorkingHistory(dbControl, newMap);

                //失敗した場合は終了する
                if (iFaiureResult < subResult)
                {
                    // The first positive code stops the loop and is returned; CSVs from earlier
                    // periods stay in place and _countOfCsvFiles holds only the periods counted so
                    // far.
                    iFaiureResult = subResult;
                    return iFaiureResult;
                }

                // A period is counted only when its writer reports CanCreateCsv as true.
                if (csvCotractor.CanCreateCsv())
                {
                    //作成した件数をカウント
                    _countOfCsvFiles += 1;
                }
            }

            // Returns 0 when every period succeeded, including when there was no period at all.
            return iFaiureResult;
        }
        #endregion

        /// <summary>
        /// 日付の最大と最小を直接受け取り、該当する締日を配列で返す。
        /// </summary>
        /// <param name="cutoffDay">締日</param>
        /// <param name="reportStart">抽出開始日</param>
        /// <param name="reportEnd">抽出終了日</param>
        /// <returns></returns>
        private List<DateTime> GetReportingListWithSelectedSpan(string cutoffDay, string reportStart, string reportEnd)
        {
            List<DateTime> result = new List<DateTime>();
            // int.Parse throws FormatException on a non-numeric cutoff, and DateTime.Parse does
            // the same on unparsable dates.
            int numCutoffDay = int.Parse(cutoffDay);
            DateTime minDate = DateTime.Parse(reportStart);
            DateTime maxDate = DateTime.Parse(reportEnd);

            // レポートの対象となる月の最終日
            maxDate = BrisaTra.Util.GetEndOfMonth(maxDate.AddMonths(-1));
            // The walk starts on the first day of reportEnd's month: an end date in month M gives
            // the last day of month M-1, and one day later is day 1 of M.
            DateTime startDateOfSearching = maxDate.AddDays(1);
            while (true)
            {
                // GetCutoffDate returns the from and thru dates of the period that contains
                // startDateOfSearching under the cutoff day.
                BrisaTra.Util.GetCutoffDate(startDateOfSearching, numCutoffDay, out DateTime dtFrom, out DateTime dtThru);

                // Stops at the first period ending before reportStart, so a period is kept when
                // its end is on or after the start date even if it begins earlier.
                if (dtThru < minDate)
                {
                    break;
                }

                result.Add(dtThru);
                // Moving to the day before this period's start steps to the previous period, so
                // dates are collected newest first.
                startDateOfSearching = dtFrom.AddDays(-1);
            }

            // Sorting turns the newest-first collection into ascending order.
            result.Sort();
            return result;
        }

        /// <summary>作業履歴ファイルのfile_id生成</summary>
        /// <param name="map">第一会社の共契No, 第一会社の支店ID, 工事コード, 集計終了日, 作成日時</param>
        /// <returns>
        /// fileID: 「第一会社ID＋支店ID＋工事コード＋集計終了日＋作成日時＋登録IP」
        /// の文字列ハッシュ化し、最初の64文字
        /// </returns>
        private string GenerateFileId(HashMap map)
        {
            //file_id出力
            String file_id = String.Empty;

            //file_id計算用
            List<string> args = new List<string>();
            // Hash inputs go in a fixed order: first company, first branch, construction code,
            // period end, creation time, machine address; changing the order changes every
            // file_id.
            args.Add(map.Get("first_kyosai_keiyaku_code"));
            args.Add(map.Get("first_branch_code"));
            string constructionCode = map.Get("application_construction_code");
            // The application construction code is preferred and the plain construction code is
            // used when it is null or empty.
            if (string.IsNullOrEmpty(constructionCode))
            {
                constructionCode = map.Get("construction_code");
            }

            args.Add(constructionCode);
            args.Add(map.Get("REPORT_END_DATE"));
            args.Add(map.Get("CREATED_AT"));

            // 登録IPにはMACアドレスを指定する仕様
            string physicalAddress = ApplicationCommon.GetPhysicalAddress();
            // The machine's address is the last input, so identical map values on another machine
            // give a different file_id.
            args.Add(physicalAddress);

            file_id = ApplicationCommon.GetSHA256HashCode(args);

            // Only a hash string longer than iFileIDLength is cut; a shorter one is returned as
            // is.
            if (file_id.Length > iFileIDLength)
            {
                file_id = file_id.Substring(0, iFileIDLength);
            }

            return file_id;
        }
    }
}
