/*
 * Turns the export form's input map into output files for one of three jobs: a
 * construction-information CSV export, a working-history bulk request export, or the input report
 * request documents made per cutoff period as Excel or PDF. GenerateFile copies the map into the
 * private fields and dispatches on OutputOperationType. The two CSV jobs write summary.xml through
 * GenerateSummaryFile before their CSV; the report job loops over cutoff dates and renders header
 * dictionaries built by CreateHeaderInfoForRport. Each generator appends descriptors of the files
 * it makes to ListGenerateFile. The report job also sets ownerOut, IsFilterFirstCompany and
 * lowerExists, which the header builder reads afterwards.
 */
namespace RensaRix.Model
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.IO;
    using System.Text.RegularExpressions;

    using RensaRix.Define;

    using RensaRix.Common;

    using RensaRix.View;

    using BrisaTra;

    using SqliteController;

    using RensaRix.Model.Sql;

    public class DataExportFormModel : BaseModel
    {
        #region Consts

        // フォーマットNO
        private const int FormatAll = 0;
        /// <summary>
        /// Format kinds passed to ExportForExcelFile and CreateHeaderInfoForRport when the form
        /// names a specific layout. FormatAll (0) is the value for no specific layout, so
        /// GenerateBusinessReport tests excelRetVal != 0 to choose between the single-layout path
        /// and the multi-document path.
        /// </summary>
        private const int Format2 = 1;
        private const int Format4 = 2;
        private const int Format5 = 3;
        private const int Format6 = 4;

        // 入力報告依頼書（一括取得版）5次用
        public const int InputFormat5 = 103;
        /// <summary>
        /// The int is the format kind handed to the exporter, while the string is what the
        /// FormatNumber input carries. GenerateBusinessReport matches the string and then uses the
        /// int. This string also turns off the all-offices blanking and the amendment file split.
        /// </summary>
        public const string FormatNumberInputFormat5 = "105";

        // 入力報告依頼書（一括取得版）5次用（元請会社用抽出）
        public const int InputFormat5ForPrime = 1031;
        /// <summary>
        /// Prime-contractor variant of the pair above. It is excluded from the all-offices blanking
        /// and from the file split in the same way.
        /// </summary>
        public const string FormatNumberInputFormat5Prime = "1051";

        // 入力報告依頼書（電子申請用・工事ごと）
        public const int FormatAll2 = 99;
        /// <summary>
        /// Besides selecting the FormatAll2 layout, the string "99" is compared against the cutoff
        /// day. A cutoff of 99 skips the one-month shift of the target month, the start-date
        /// rebuild and the file split, and it prints as 月末 in the notice header.
        /// </summary>
        public const string FormatNumberFormatAll2 = "99"; 

        // ファイル分割-A1月前半（１日～15日）、B1月後半（16日～末日）
        private const int FirstHalf = 0;
        #endregion Consts

        /// <summary>
        /// Receives the non-zero version-check code when GenerateSummaryFile fails, so that both
        /// CSV generators can return it as their error code.
        /// </summary>
        public int summaryResult = 0;

        public HashMap Map { get; set; }

        /// <summary>待出力ドキュメントリストジェネレートファイルのパスを格納するリストを取得・設定</summary>
        public List<HashMap> ListGenerateFile { get; set; }

        /// <summary>Excel/PDFの生成順をつなげて格納</summary>
        public List<string> ResultPathList { get; set; }

        /// <summary>
        /// 報告元が元請自身かを格納する
        /// </summary>
        private bool ownerOut;

        /// <summary>
        /// 一次会社で絞り込むかを格納する
        /// </summary>
        private string IsFilterFirstCompany;

        /// <summary>
        /// 下請データが存在するかを格納する
        /// </summary>
        private bool lowerExists;

        #region Fields
        // 報告元 協力会社コード
        private string _reportingCompanyKyosaiKeiyakuCode = "";

        // 報告元 支社コード
        private string _reportingCompanyBranchCode = "";

        // 報告元 会社名
        private string _reportingCompanyKyosaiKeiyakuName = "";

        // 工事コード
        private string _constructionCode = "";

        // 工事名
        private string _constructionName = "";

        // 元請 協力会社コード
        private string _primeKyosaiKeiyakuCode = "";

        // 元請 支社コード
        private string _primeBranchCode = "";

        // 元請 会社名
        private string _primeKyosaiKeiyakuName = "";

        // 工事開始日
        private string _constructionStart = "";

        // 工事終了日
        private string _constructionEnd = "";

        // 一次 協力会社コード
        private string _firstCompanyCode = "";

        // 一次 支社コード
        private string _firstBranchCode = "";

        // 一次 会社名
        private string _firstCompanyName = "";

        // 提出先 協力会社コード
        private string _sendToCompanyCode = "";

        // 提出先 支社コード
        private string _sendToBranchCode = "";

        // 提出先 会社名
        private string _sendToCompanyName = "";

        // 対象年月(開始)
        private string _reportStart = "";

        // 対象年月(終了)
        private string _reportEnd = "";

        // 締日
        private string _cutoffDate = "";

        // 依頼書報告書種別
        private string _reportType = "";

        // xmlファイルのパスワード
        private string _password = "";

        // 出力先フォルダ
        private string _outputFolder = "";

        // 電子申請工事
        private string _electronicApplicationStatus = "";

        // 現場ID
        private string _siteId = "";

        /// <summary>
        /// Alternative construction code. When it is not empty, it replaces _constructionCode in
        /// the summary's 工事情報 line, just as application_construction_code replaces
        /// construction_code in the report headers.
        /// </summary>
        private string _applicationConstructionCode = "";
        #endregion Fields

        /// <summary>
        /// Creates both collections so that GenerateFile can clear ListGenerateFile without a null
        /// check. ResultPathList is created per run by GenerateBusinessReport instead.
        /// </summary>
        public DataExportFormModel()
            : base()
        {
            Map = new HashMap();
            ListGenerateFile = new List<HashMap>();
        }

        /// <summary>
        /// 日付文字列を日付に変換する。YYYYMMDD形式にも対応する。
        /// </summary>
        /// <param name="strDate">日付文字列</param>
        /// <returns>日付</returns>
        public static DateTime String2Date(string strDate)
        {
            DateTime date;
            // The general parse is tried first, so text already in a form DateTime accepts passes
            // straight through. Only when that fails is an eight-digit yyyyMMdd string rewritten
            // with slashes and parsed again.
            if (DateTime.TryParse(strDate, out date))
            {
                return date;
            }
            // DateTime.Parse throws FormatException when the rewritten text is still not a date,
            // for example when the regex found no eight-digit group. Callers therefore get an
            // exception rather than a default value.
            date = DateTime.Parse(YmdStr2DateStr(strDate));
            return date;
        }

        /// <summary>
        /// YYYYMMDD=>YYYY/MM/DDに変換
        /// </summary>
        /// <param name="ymdStr">YYYYMMDD</param>
        /// <returns>YYYY/MM/DD</returns>
        public static string YmdStr2DateStr(string ymdStr)
        {
            // String格納用
            string result;

            if (!string.IsNullOrEmpty(ymdStr))
            {
                try
                {
                    // Because of the \b anchors, only a standalone run of exactly eight digits is
                    // rewritten as year/month/day. A nine-digit run, or text with no such run, is
                    // returned unchanged, and each matching group inside a longer string is
                    // rewritten on its own.
                    result = Regex.Replace(ymdStr,
                        @"\b(?<year>\d{4})(?<month>\d{2})(?<day>\d{2})\b",
                        "${year}/${month}/${day}");
                }
                catch (Exception)
                {
                    // Any exception from the replace yields an empty string rather than
                    // propagating, which String2Date then fails to parse.
                    result = "";
                }
            }
            else
            {
                // 入力が無い場合は空文字
                return "";
            }

            return result;
        }

        /// <summary>
        /// 締め日により報告対象年月日リスト作成
        /// </summary>
        /// <param name="constructionStartingDate">工事開始日</param>
        /// <param name="constructionCompletionDate">工事終了日</param>
        /// <param name="cutoffDay">締日</param>
        public void CalculatePeriod(string constructionStartingDate, string constructionCompletionDate, string cutoffDay, out List<string> firstDaysList, out List<string> lastDaysList)
        {
            //Date格納用
            firstDaysList = new List<string>();
            lastDaysList = new List<string>();

            // Both out lists are created before this check, so callers get empty lists rather than
            // nulls when the start date or the cutoff day is missing. A missing completion date is
            // allowed and is handled below.
            if (string.IsNullOrEmpty(constructionStartingDate) || string.IsNullOrEmpty(cutoffDay))
            {
                // 入力が無い場合は終了
                return;
            }

            // Both dates are normalised to slash form because the cutoff helper receives them as
            // strings. An empty completion date stays empty here, and that triggers the
            // substitution below.
            string constructionStart = DataExportFormModel.YmdStr2DateStr(constructionStartingDate);
            string constructionEnd = DataExportFormModel.YmdStr2DateStr(constructionCompletionDate);

            // 工事終了日が未入力の場合、現在日を当てはめる
            if (constructionEnd == "")
            {
                // An open-ended construction uses the current time as its end bound, formatted by
                // the same utility used elsewhere for date strings.
                constructionEnd = Util.FormatDateTimeFromDateTime(DateTime.Now);
            }

            // 締日毎の日時を取得
            foreach (var d in ApplicationCommon.GetCutoffDateListForDropDownList(DateTime.Today, cutoffDay, constructionStart, constructionEnd, true))
            {
                // Each entry's Value goes into firstDaysList and its Key into lastDaysList. The
                // two lists therefore stay index-aligned, with one pair per cutoff period in the
                // helper's order.
                firstDaysList.Add(d.Value);
                lastDaysList.Add(d.Key);
            }
        }

        /// <summary>
        /// Looks up first-tier companies for a construction. All five codes are bound as parameters
        /// whichever query is chosen, so either SQL text can refer to any of them.
        /// </summary>
        public DataTable GetFirstCompanyInformation(DbControl dbControl, string kyosaiKeiyakuCode, string branchCode, string constructionCode, string ownKyosaiKeiyakuCode, string ownBranchCode)
        {
            // SQLiteParameter 準備
            List<SQLiteParameter> sqlParameters = new List<SQLiteParameter>();
            sqlParameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            sqlParameters.Add(new SQLiteParameter("@branchCode", branchCode));
            sqlParameters.Add(new SQLiteParameter("@constructionCode", constructionCode));
            sqlParameters.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode));
            sqlParameters.Add(new SQLiteParameter("@ownBranchCode", ownBranchCode));

            var sql = string.Empty;
            // 一括選択の場合の対応
            if ((kyosaiKeiyakuCode == ownKyosaiKeiyakuCode) & (branchCode == ownBranchCode))
            {
                sql = WorkingHistoryFormSql.GetSqlAllFirstCompanyInformation();
            }
            else
            {
                sql = WorkingHistoryFormSql.GetSqlFirstCompanyInformation();
            }

            // SQL実行
            return dbControl.QuerySelect(sql, sqlParameters.ToArray());
        }

        /// <summary>
        /// Uses the same five parameters as GetFirstCompanyInformation, but there is a single query
        /// with no own-company branch. The DataTable is returned as is, possibly with no rows.
        /// </summary>
        public DataTable GetUpperCompanyInformation(DbControl dbControl, string kyosaiKeiyakuCode, string branchCode, string constructionCode, string ownKyosaiKeiyakuCode, string ownBranchCode)
        {
            // SQLiteParameter 準備
            List<SQLiteParameter> sqlParameters = new List<SQLiteParameter>();
            sqlParameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            sqlParameters.Add(new SQLiteParameter("@branchCode", branchCode));
            sqlParameters.Add(new SQLiteParameter("@constructionCode", constructionCode));
            sqlParameters.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode));
            sqlParameters.Add(new SQLiteParameter("@ownBranchCode", ownBranchCode));

            string sql = WorkingHistoryFormSql.GetSqlUpperCompanyInformation();

            // SQL実行
            return dbControl.QuerySelect(sql, sqlParameters.ToArray());
        }

        /// <summary>ベースファイル生成</summary>
        /// <param name="dbControl">dbControl,</param>
        /// <param name="map">入力条件情報マップ</param>
        /// <returns>エラーコード</returns>
        public int GenerateFile(DbControl dbControl, HashMap map)
        {
            // OutputOperationType selects the job in the switch below. Every other key is copied
            // into the fields first, so all three generators and GenerateSummaryFile read the same
            // snapshot of the input.
            string reportName = map.Get("OutputOperationType");

            // 報告元協力会社コード
            _reportingCompanyKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");

            // 報告元支社コード
            _reportingCompanyBranchCode = map.Get("own_branch_code");

            // 報告元会社名
            _reportingCompanyKyosaiKeiyakuName = map.Get("own_kyosai_keiyaku_name");

            // 工事コード
            _constructionCode = map.Get("construction_code");

            // 工事名
            _constructionName = map.Get("construction_name");

            // 元請協力会社コード
            _primeKyosaiKeiyakuCode = map.Get("PRIME_CONTRACTOR_COMPANY_CODE");

            // 元請支社コード
            _primeBranchCode = map.Get("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE");

            // 元請会社名
            _primeKyosaiKeiyakuName = map.Get("PRIME_CONTRACTOR_COMPANY_NAME");

            // 工事開始日
            _constructionStart = map.Get("construction_starting_date");

            // 工事終了日
            _constructionEnd = map.Get("construction_completion_date");

            // 一次協力会社コード
            _firstCompanyCode = map.Get("first_kyosai_keiyaku_code");

            // 一次支社コード
            _firstBranchCode = map.Get("first_branch_code");

            // 一次会社名
            _firstCompanyName = map.Get("first_kyosai_keiyaku_name");

            // 提出先協力会社コード
            _sendToCompanyCode = map.Get("upper_kyosai_keiyaku_code");

            // 提出先支社コード
            _sendToBranchCode = map.Get("upper_branch_code");

            // 提出先会社名
            _sendToCompanyName = map.Get("upper_kyosai_keiyaku_name");

            // 報告開始日
            _reportStart = map.Get("REPORT_START_DATE");

            // 報告終了日
            _reportEnd = map.Get("REPORT_END_DATE");

            // 締日
            var cutoffDay = map.Get("cutoff_date");
            // A single-character cutoff is left-padded so that later steps see two digits: "5"
            // becomes "05". int.Parse in the report path still reads it as 5, and "99" passes
            // through unchanged.
            if (cutoffDay.Length == 1)
            {
                cutoffDay = "0" + cutoffDay;
            }

            _cutoffDate = cutoffDay;

            // 依頼書報告書種別
            _reportType = map.Get("report_type");

            // パスワード
            _password = map.Get("password");

            //出力先フォルダ
            _outputFolder = map.Get("FOLDER_NAME");

            //電子申請工事
            _electronicApplicationStatus = map.Get("electronic_application_status");

            //現場ID
            _siteId = map.Get("site_id");

            _applicationConstructionCode = map.Get("application_construction_code");

            // The list is cleared before dispatch, so after a call it holds only the files from
            // this run.
            ListGenerateFile.Clear();

            int result = 0;

            // An operation type not listed here leaves result at 0 and ListGenerateFile empty.
            switch (reportName)
            {
                // 工事情報出力
                case "constructionReport":
                    result = GenerateConstructionReport(dbControl);
                    break;
                // 就労一括取得業務
                case "workingReport":
                    result = GenerateWorkingReport(dbControl);
                    break;
                // 入力報告依頼書
                case "businessReport":
                    result = GenerateBusinessReport(dbControl, map);
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>パスワード履歴を取得する。</summary>
        /// <param name="dbControl">dbControl.</param>
        /// <param name="updatedAt">最新のパスワード時間。</param>
        /// <returns>パスワード。</returns>
        public string GetPassword(DbControl dbControl, string userName, string systemCode, out string updatedAt)
        {
            // Every system code other than "WorkingHistory" is read under "Construction", so
            // unknown codes share the construction record.
            string sysCode = "";
            if (systemCode == "WorkingHistory")
            {
                sysCode = "WorkingHistory";
            }
            else if (systemCode == "Construction")
            {
                sysCode = "Construction";
            }
            else
            {
                sysCode = "Construction";
            }

            updatedAt = "";
            string pwd = "";

            // パラメータ準備
            List<SQLiteParameter> sqlParameters = new List<SQLiteParameter>
            {
                new SQLiteParameter("@userName", userName),
                new SQLiteParameter("@categoryCode", "password"),
                new SQLiteParameter("@systemCode", sysCode)
            };

            // Sql実行
            string sql = CommonSql.GetSqlSelectSystemSettingRecord();
            // The lookup is keyed by user name, the fixed category "password" and the normalised
            // system code. Only the first row's VALUE is read; with no rows, the empty initial
            // value is returned.
            DataTable dataTable = dbControl.QuerySelect(sql, sqlParameters.ToArray());

            // 結果返却
            if (dataTable.Rows.Count >= 1)
            {
                pwd = dataTable.Rows[0]["VALUE"].ToString();
            }

            return pwd;
        }

        /// <summary>パスワード履歴を保存する。</summary>
        /// <param name="dbControl">dbControl.</param>
        /// <param name="userName">ログインユーザのユーザ名。</param>
        public void SavePassword(DbControl dbControl, string userName, string systemCode, string pwd)
        {
            // Uses the same normalisation as GetPassword, so a value saved here is found again by
            // GetPassword with the same arguments.
            string sysCode = "";
            if (systemCode == "WorkingHistory")
            {
                sysCode = "WorkingHistory";
            }
            else if (systemCode == "Construction")
            {
                sysCode = "Construction";
            }
            else
            {
                sysCode = "Construction";
            }

            var currentDate = DateTime.Now;
            // The timestamp uses the yyyyMMddHHmmss layout, and the saving user is also passed as
            // the updater.
            var updatedAt = currentDate.ToString("yyyyMMddHHmmss");

            // パラメータ準備
            List<SQLiteParameter> sqlParameters = new List<SQLiteParameter>
            {
                new SQLiteParameter("@userName", userName),
                new SQLiteParameter("@categoryCode", "password"),
                new SQLiteParameter("@systemCode", sysCode),
                new SQLiteParameter("@value", pwd),
                new SQLiteParameter("@updatedAt", updatedAt),
                new SQLiteParameter("@updatedUser", userName)
            };

            // Sql実行
            string sql = CommonSql.GetSqlDeleteSystemSettingRecord();
            // The delete runs first and the insert second, and both are bound to the same six
            // parameters. Each query uses whichever of those parameters its SQL names.
            dbControl.ExecuteQuery(sql, sqlParameters.ToArray());

            sql = CommonSql.GetSqlInsertSystemSettingRecord();
            dbControl.ExecuteQuery(sql, sqlParameters.ToArray());
        }

        /// <summary>就労一括取得履歴から未登録作業員を抽出する。</summary>
        /// <param name="dbControl">dbControl.</param>
        /// <param name="map">入力条件情報マップ</param>
        /// <returns>未登録作業員の件数</returns>
        public int SearchNotRegisteredWorker(DbControl dbControl, HashMap map)
        {
            // パラメータ準備
            List<SQLiteParameter> sqlParameters = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosai_keiyaku_code", map.Get("SelectedContractorKyosaiKeiyakuCode")),
                new SQLiteParameter("@branch_code", map.Get("SelectedContractorBranchCode")),
                new SQLiteParameter("@construction_code", map.Get("construction_code")),
                new SQLiteParameter("@working_year_month_cutoff_date_start", map.Get("REPORT_START_DATE")),
                new SQLiteParameter("@working_year_month_cutoff_date_end", map.Get("REPORT_END_DATE"))
            };

            // Sql実行
            string sql = CommonSql.GetSQLSearchNotRegisteredWorkerFromWorkingHistory();
            // Only the row count is returned. The period bounds are taken straight from
            // REPORT_START_DATE and REPORT_END_DATE without conversion, unlike the report path,
            // which parses them.
            DataTable dataTable = dbControl.QuerySelect(sql, sqlParameters.ToArray());

            return dataTable.Rows.Count;
        }

        /// <summary>0人スタンプありの作業員リストを抽出する。</summary>
        /// <param name="dbControl">dbControl.</param>
        /// <param name="map">入力条件情報マップ</param>
        /// <returns>該当作業員の件数</returns>
        public int SearchZeroStampWorker(DbControl dbControl, HashMap map)
        {
            // adEnbled starts true and is passed to GetSQLSearchZeroStampWorker to choose the SQL
            // variant. All seven parameters are bound in either case.
            bool adEnbled = true;
            var choiceCompanyCodeKey = map.Get("SelectedContractorKyosaiKeiyakuCode");
            var choiceBranchKey = map.Get("SelectedContractorBranchCode");
            var choiceFirstCompanyCodeKey = map.Get("first_kyosai_keiyaku_code");
            var choiceFirstBranchCodeKey = map.Get("first_branch_code");

            // パラメータ準備
            if (choiceCompanyCodeKey.Equals(choiceFirstCompanyCodeKey) & choiceBranchKey.Equals(choiceFirstBranchCodeKey))
            {
                // When the selected contractor is the first-tier company itself, with the same
                // branch, the flag is cleared and the other variant of the zero-stamp query is
                // chosen. The same company with a different branch keeps the flag true.
                adEnbled = false;
            }

            List<SQLiteParameter> sqlParameters = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosai_keiyaku_code", choiceCompanyCodeKey),
                new SQLiteParameter("@branch_code", choiceBranchKey),
                new SQLiteParameter("@construction_code", map.Get("construction_code")),
                new SQLiteParameter("@first_kyosai_keiyaku_code", choiceFirstCompanyCodeKey),
                new SQLiteParameter("@first_branch_code", choiceFirstBranchCodeKey),
                new SQLiteParameter("@working_year_month_cutoff_date_start", map.Get("REPORT_START_DATE")),
                new SQLiteParameter("@working_year_month_cutoff_date_end", map.Get("REPORT_END_DATE"))
            };

            // Sql実行
            string sql = CommonSql.GetSQLSearchZeroStampWorker(adEnbled);
            DataTable dataTable = dbControl.QuerySelect(sql, sqlParameters.ToArray());

            //長さ測る
            return dataTable.Rows.Count;
        }

        /// <summary>工事情報出力指定(kz004-1)</summary>
        /// <param name="dbControl">DB制御マネージャ</param>
        /// <returns>出力結果</returns>
        private int GenerateConstructionReport(DbControl dbControl)
        {
            //工事情報を操作するモデルのインスタンフ
            OutputConstructionInfoModel constructionModel = new OutputConstructionInfoModel("shift_jis", true, false);

            //出力先のパスを工事情報を操作するモデルプロパティに入れる
            constructionModel.TargetFolderPath = _outputFolder;

            //元請協力会社コードを入れる
            constructionModel.KyosaiKeiyakuCode = _primeKyosaiKeiyakuCode;

            //元請支社コードを入れる
            constructionModel.BranchCode = _primeBranchCode;

            //工事コードを入れる
            constructionModel.ConstructionCode = _constructionCode;

            //報告元協力会社コードを入れる
            constructionModel.OwnKyosaiKeiyakuCode = _reportingCompanyKyosaiKeiyakuCode;

            //報告元支社コードを入れる
            constructionModel.OwnBranchCode = _reportingCompanyBranchCode;

            //一次協力会社コードを入れる
            constructionModel.FirstKyosaiKeiyakuCode = _firstCompanyCode;

            //一次支社コードを入れる
            constructionModel.FirstBranchCode = _firstBranchCode;

            //提出先協力会社コードを入れる
            constructionModel.UpperKyosaiKeiyakuCode = _sendToCompanyCode;

            //提出先支社コードを入れる
            constructionModel.UpperBranchCode = _sendToBranchCode;

            //報告元を入れる
            constructionModel.TaskOwnerName = _reportingCompanyKyosaiKeiyakuName;

            //パスワードを入れる
            constructionModel.PassWord = _password;

            //サマリXmlを作成
            Dictionary<string, string> summaryOption = new Dictionary<string, string>();
            // The first call uses the overload with an out dictionary, which fills summaryOption.
            // A non-zero result stops here, before any summary or CSV is written.
            int result = constructionModel.ExecuteOutputCsvFileToConstructionInfo(dbControl, out summaryOption);
            if (result != 0)
            {
                return result;
            }
            //サマリXMLファイルの出力
            if (!GenerateSummaryFile("constructionReport", new SummaryXmlForExport(), summaryOption))
            {
                // A failed version check returns the code stored in summaryResult, so no CSV is
                // produced.
                return summaryResult;
            }

            //csvファイル出力関数を呼び出す。
            result = constructionModel.ExecuteOutputCsvFileToConstructionInfo(dbControl);
            // The second, overload-free call produces the CSV after summary.xml exists. Only when
            // it succeeds is the model's GenerateFileInfo added to ListGenerateFile.
            if (result != 0)
            {
                return result;
            }
            ListGenerateFile.Add(constructionModel.GenerateFileInfo);

            return result;
        }

        /// <summary>就労状況報告書一括取得依頼書(kz004-5)</summary>
        /// <param name="dbControl">DB制御マネージャ</param>
        /// <returns>出力結果</returns>
        private int GenerateWorkingReport(DbControl dbControl)
        {
            //サマリ入力情報マップ
            SummaryXmlForExport xml = new SummaryXmlForExport();

            //サマリマップに報告区分を入れる
            xml.OperationType = "WorkingHistory";

            //サマリマップに元請会社コードを入れる
            xml.PrimaryKyosaiKeiyakuCode = _primeKyosaiKeiyakuCode;

            //サマリマップに元請支社コードを入れる
            xml.PrimaryBranchCode = _primeBranchCode;

            //サマリマップに元請会社名を入れる
            xml.PrimaryKyosaiKeiyakuName = _primeKyosaiKeiyakuName;

            //サマリマップに工事コードを入れる
            xml.ConstructionCode = _constructionCode;

            //サマリマップに工事名を入れる
            xml.ConstructionName = _constructionName;

            //サマリマップに一次協力会社コードを入れる
            xml.FirstKyosaiKeiyakuCode = _firstCompanyCode;

            //サマリマップに一次支社コードを入れる
            xml.FirstBranchCode = _firstBranchCode;

            //サマリマップに一次協力会社名を入れる
            xml.FirstKyosaiKeiyakuName = _firstCompanyName;

            //サマリマップに提出先協力会社コードを入れる
            xml.UpperKyosaiKeiyakuCode = _sendToCompanyCode;

            //サマリマップに提出先支社コードを入れる
            xml.UpperBranchCode = _sendToBranchCode;

            //サマリマップに提出先会社名を入れる
            xml.UpperKyosaiKeiyakuName = _sendToCompanyName;

            //サマリマップに報告元協力会社コードを入れる
            xml.ReportKyosaiKeiyakuCode = _reportingCompanyKyosaiKeiyakuCode;

            //サマリマップに報告元支社コードを入れる
            xml.ReportBranchCode = _reportingCompanyBranchCode;

            //サマリマップに報告元協力会社名を入れる
            xml.ReportKyosaiKeiyakuName = _reportingCompanyKyosaiKeiyakuName;

            //サマリマップに工事開始日を入れる
            xml.ConstructionStartingDate = _constructionStart;

            //サマリマップに工事終了日を入れる
            xml.ConstructionCompletionDate = _constructionEnd;

            //サマリマップに対象年月（開始）を入れる
            xml.ReportStartDate = _reportStart;

            //サマリマップに対象年月（終了）を入れる
            xml.ReportEndDate = _reportEnd;

            //サマリマップに締日を入れる
            xml.CutoffDay = _cutoffDate;

            //サマリマップに報告書種別を入れる
            xml.ReportType = _reportType;

            //就労状況報告書一括取得依頼書アウトプット
            //工事情報を操作するモデルのインスタンフ
            string encoding = "shift_jis";
            // The same summary object goes to the output model here and to GenerateSummaryFile
            // below. GenerateSummaryFile fills in its information lines, creation time and version
            // fields afterwards.
            OutputWorkingHistoryInfoModel outputWhModel = new OutputWorkingHistoryInfoModel(xml, encoding, true, false);

            //出力先のパスを工事情報を操作するモデルプロパティに入れる
            outputWhModel.TargetFolderPath = _outputFolder;

            //報告元を入れる
            outputWhModel.TaskOwnerName = _reportingCompanyKyosaiKeiyakuName;

            //パスワードを入れる
            outputWhModel.PassWord = _password;

            // TWの初期化
            if (!ClearWorkSpace(CurrentCondition.GetInstance(), true))
            {
                // ClearWorkSpace must succeed before anything is written. If it reports failure,
                // the model's workspace error code is returned, and neither summary nor CSV is
                // made.
                return OutputWorkingHistoryInfoModel.iErrorFalseClearWorkSpace;
            }

            //サマリXmlを作成
            var summaryOption = new Dictionary<string, string>();

            //サマリXMLをファイルに出力
            if (!GenerateSummaryFile("workingReport", xml, summaryOption))
            {
                // A version-check failure returns summaryResult before the CSV step runs.
                return summaryResult;
            }

            //csvファイル出力関数を呼び出す。
            int result = outputWhModel.ExecuteOutputCsvFileToWorkingHistorySubcon(dbControl);
            // The generated-file info is added whatever result the CSV call returned, so callers
            // have to check the return value as well as the list.
            ListGenerateFile.Add(outputWhModel.GenerateFileInfo);

            return result;
        }

        /// <summary>入力報告依頼書指定</summary>
        /// <param name="dbControl">DB制御マネージャ</param>
        /// <param name="map">画面情報を格納したマップ</param>
        /// <returns>int 出力結果</returns>
        private int GenerateBusinessReport(DbControl dbControl, HashMap map)
        {
            // A fresh list is created for each run. Only the file-split helper adds to it: the
            // exporter's ResultPath for single-layout output, or an empty string for a half
            // without workers.
            ResultPathList = new List<string>();

            // フォーマット指定
            string formatNumber = (map.Get("FormatNumber").Equals(string.Empty) ? "A" : map.Get("FormatNumber"));

            // 出力ファイル種別
            string outputFileType = map.Get("OutputFileType");
            // 出力先フォルダ
            string outputPath = map.Get("FOLDER_NAME");
            // エクスポート用エクセルファイル出力先パス
            string exportPath = map.Get("ExportPath");

            // 就労状況報告書モデル
            WorkingHistoryModel workingHistoryModel = new WorkingHistoryModel();

            // 入力情報
            HashMap condition = new HashMap();
            // condition holds the keys for the construction tree lookups, and later it also holds
            // the codes for the notice lookup and header. Its first-tier and reporting-company
            // entries are filled from the adjusted values below, so it can differ from the raw
            // form map.
            condition.Put("kyosai_keiyaku_code", map.Get("kyosai_keiyaku_code"));
            condition.Put("branch_code", map.Get("branch_code"));
            condition.Put("construction_code", map.Get("construction_code"));

            // These start as the form's first-tier and own-company codes. The owner check below
            // may replace them, which changes both the tree lookup and the notice lookup.
            string prefirstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
            string prefirstBranchCode = map.Get("first_branch_code");
            string checkFirstKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            string checkFirstBranchCode = map.Get("own_branch_code");

            // Reset on every run, because the header builder reads these fields after this method
            // has set them.
            ownerOut = false;
            bool electronicFlag = false;

            if (map.Get("electronic_application_status") == "Y")
            {
                electronicFlag = true;
            }

            IsFilterFirstCompany = string.Empty;

            // This block applies when the selected contractor and branch equal the reporting
            // company's own codes. Electronic constructions then use the owner's codes as the
            // first tier. Otherwise, a first tier that differs from the selection turns on
            // first-company filtering.
            if ((map.Get("kyosai_keiyaku_code") == map.Get("own_kyosai_keiyaku_code"))
                && (map.Get("branch_code") == map.Get("own_branch_code")))
            {
                if (electronicFlag)
                {
                    //電子報告工事であれば、一次協力会社、一次支社を元請のコードに変更
                    prefirstKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
                    prefirstBranchCode = map.Get("own_branch_code");
                }
                else
                {
                    //一次協力会社コードと一次支社コードが、下請会社情報の場合、
                    //一次会社抽出条件、一次会社情報の変更、全事業所フラグを立てる
                    if (!(prefirstKyosaiKeiyakuCode.Equals(map.Get("kyosai_keiyaku_code")))
                    || !(prefirstBranchCode.Equals(map.Get("branch_code"))))
                    {
                        // The flag is written both to the field, which CreateHeaderInfoForRport
                        // reads, and to the caller's map, so downstream models that receive the
                        // map see it too.
                        IsFilterFirstCompany = "True";
                        map.Put("IsFilterFirstCompany", IsFilterFirstCompany);

                        // The chosen first-tier company then acts as reporter in condition, so the
                        // tree row fetched below describes that company rather than the owner.
                        checkFirstKyosaiKeiyakuCode = prefirstKyosaiKeiyakuCode;
                        checkFirstBranchCode = prefirstBranchCode;
                    }
                }

                // ownerOut is set in every owner case, electronic or not. Together with an empty
                // filter flag, it later triggers the all-offices blanking.
                ownerOut = true;
            }

            // 一次会社フィルターフラグ
            condition.Put("IsFilterFirstCompany", IsFilterFirstCompany);

            // 提出文書の略称
            condition.Put("SenderFormTitle", map.Get("SenderFormTitle"));

            // 一次
            condition.Put("first_kyosai_keiyaku_code", prefirstKyosaiKeiyakuCode);
            condition.Put("first_branch_code", prefirstBranchCode);
            // 二次
            condition.Put("upper_kyosai_keiyaku_code", map.Get("upper_kyosai_keiyaku_code"));
            condition.Put("upper_branch_code", map.Get("upper_branch_code"));
            // 報告元
            condition.Put("own_kyosai_keiyaku_code", checkFirstKyosaiKeiyakuCode);
            condition.Put("own_branch_code", checkFirstBranchCode);
            // 報告元判定用
            condition.Put("electronic_application_status", map.Get("electronic_application_status"));

            // 工事階層ツリーTBSから工事名、会社名称を取得
            DataTable dtConstructionTreeOne = workingHistoryModel.GetConstructionTreeDataOne(dbControl, condition);

            // 指定の表紙（工事階層ツリーTB）情報が工事情報テーブルに存在しない場合は終了
            if (dtConstructionTreeOne.Rows.Count == 0)
            {
                // With no tree row there is nothing to print, so the run ends with an exception
                // rather than an error code. No files have been made by this method at that point.
                throw new Exception("Error. There is no tr_construction_tree.");
            }
            // Any lower row at all sets lowerExists, which switches on the trustee-confirmation
            // mark in CreateHeaderInfoForRport.
            DataTable dtConstructionTreeLower = workingHistoryModel.GetConstructionTreeLower(dbControl, condition);

            this.lowerExists = false;

            //代理店確認欄用に下請けデータを保持
            if (dtConstructionTreeLower.Rows.Count > 0)
            {
                this.lowerExists = true;
            }

            // 工事情報取得
            DataRow dataRow = dtConstructionTreeOne.Rows[0];

            // 共通工事表紙を出力しているExcel用
            string constructionName = dataRow["construction_name"].ToString();
            string primeCompanyName = dataRow["kyosai_keiyaku_name"].ToString();
            string firstCompanyName = dataRow["first_kyosai_keiyaku_name"].ToString();

            // 提出先 情報取得
            string upperKyosaiKeiyakuCode = dataRow["upper_kyosai_keiyaku_code"].ToString();
            string upperKyosaiKeiyakuName = dataRow["upper_kyosai_keiyaku_name"].ToString();

            // 報告元 会社情報取得
            string ownKyosaiKeiyakuCode = dataRow["own_kyosai_keiyaku_code"].ToString();
            string ownKyosaiKeiyakuName = dataRow["own_kyosai_keiyaku_name"].ToString();
            // Database nulls are turned into empty strings before the post code is reformatted.
            // The same two formatter flags are used for every row.
            string ownCompanyPostCode = Util.FormatPostCodeChanger(Util.DbNullToStringEmpty(dataRow["post_code"].ToString()), true, true);
            string ownCompanyPrefecture = Util.DbNullToStringEmpty(dataRow["prefecture"].ToString());
            string ownCompanyAddress1 = Util.DbNullToStringEmpty(dataRow["address_1"].ToString());
            string ownCompanyAddress2 = Util.DbNullToStringEmpty(dataRow["address_2"].ToString());
            string ownCompanyAddress3 = Util.DbNullToStringEmpty(dataRow["address_3"].ToString());
            string ownCompanyTel = Util.DbNullToStringEmpty(dataRow["tel"].ToString());

            // 報告元 受信側備考取得
            string remarksToReceptor = dataRow["remarks_to_receptor"].ToString();

            // 報告元マップから元請協力会社コードを取得
            string primeKyosaiKeiyakuCodeForm = condition.Get("kyosai_keiyaku_code");

            // These four corporate numbers decide, just below, whether each printed company code
            // is replaced by the text 未加入.
            string primCorporateNumber = Util.DbNullToStringEmpty(dataRow["prime_corporate_number"].ToString());
            string firstCorporateNumber = Util.DbNullToStringEmpty(dataRow["first_corporate_number"].ToString());
            string upperCorporateNumber = Util.DbNullToStringEmpty(dataRow["upper_corporate_number"].ToString());
            string ownCorporateNumber = Util.DbNullToStringEmpty(dataRow["own_corporate_number"].ToString());

            // 表紙用の一次会社コードを取得
            string firstKyosaiKeiyakuCodeForm = condition.Get("first_kyosai_keiyaku_code");

            // 提出先協力会社コード取得
            string upperKyosaiKeiyakuCodeForm = condition.Get("upper_kyosai_keiyaku_code");

            // 報告元会社の支社コード取得
            string ownBranchCode = dataRow["own_branch_code"].ToString();

            // 帳票に出力する報告元のCCUS情報を取得
            DataRow dataRowCcus = GetCcusInformation(dbControl, map.Get("kyosai_keiyaku_code"), map.Get("branch_code"), map.Get("construction_code"), ownKyosaiKeiyakuCode, ownBranchCode).Rows[0];

            // Only the first row of the CCUS lookup is read. ccusCompanyId is blanked later for
            // all-offices output, while siteId is kept.
            string ccusCompanyId = Util.DbNullToStringEmpty(dataRowCcus["ccus_company_id"]);
            string siteId = Util.DbNullToStringEmpty(dataRowCcus["site_id"]);

            // Each printed code is replaced by 未加入 when its corresponding corporate number string
            // is not empty. condition keeps the original codes, so the lookups below are not
            // affected.
            if (!string.IsNullOrEmpty(ownCorporateNumber))
            {
                ownKyosaiKeiyakuCode = "未加入";
            }

            if (!string.IsNullOrEmpty(firstCorporateNumber))
            {
                firstKyosaiKeiyakuCodeForm = "未加入";
            }

            if (!string.IsNullOrEmpty(primCorporateNumber))
            {
                primeKyosaiKeiyakuCodeForm = "未加入";
            }

            if (!string.IsNullOrEmpty(upperCorporateNumber))
            {
                upperKyosaiKeiyakuCodeForm = "未加入";
            }

            // 元請自身が全事業所分を出力する場合は報告元情報を空にする
            if (ownerOut && IsFilterFirstCompany.Equals(string.Empty) && (formatNumber != FormatNumberInputFormat5) && (formatNumber != FormatNumberInputFormat5Prime))
            {
                firstCompanyName = "全事業所";
                ownKyosaiKeiyakuName = "全事業所";
                ownKyosaiKeiyakuCode = "";
                firstKyosaiKeiyakuCodeForm = "";
                condition.Put("first_kyosai_keiyaku_code", "");
                ownCompanyPostCode = "";
                ownCompanyPrefecture = "";
                ownCompanyAddress1 = "";
                ownCompanyAddress2 = "";
                ownCompanyAddress3 = "";
                ownCompanyTel = "";
                ccusCompanyId = "";
                // For electronic constructions in that case, the receiver is printed as 建退共 and no
                // receiver code is printed.
                if (electronicFlag)
                {
                    upperKyosaiKeiyakuName = "建退共";
                    upperKyosaiKeiyakuCodeForm = "";
                }
            }

            // Holds the result of the latest export; a non-zero value ends the run immediately.
            int outputResult = 0;

            // 集計日付リスト取得
            List<DateTime> cutoffDateYmdList = GetReportingListWithSelectedSpan(_cutoffDate, _reportStart, _reportEnd);

            // 集計結果件数
            int resultOfHeaderOutput = 0;


            // One iteration per cutoff date in the selected span, oldest first. Each iteration
            // fills the temporary report data and prints the documents for that one period.
            foreach (DateTime cutoffDateYmd in cutoffDateYmdList)
            {
                // 対象年月は、締日が月末の場合は無視。月末以外の場合は、締日基準の取得となる。
                // 例）締日が月末以外の「15」の場合、5月分は、工事情報（報告対象年月：201604）＋就労情報（報告対象年月：201604、締日年月201605）
                string reportTargetYmd = cutoffDateYmd.ToString("yyyyMM");
                // For the month-end cutoff ("99"), the target month is the cutoff month itself and
                // the second month stays empty. For any other cutoff, the target is the previous
                // month and the cutoff month goes into WorkingYearMonth2: a cutoff on day 20 of
                // month M gives M-1 and M.
                string reportCutoffDateYmd = "";
                if (_cutoffDate != FormatNumberFormatAll2)
                {
                    reportTargetYmd = cutoffDateYmd.AddMonths(-1).ToString("yyyyMM");
                    reportCutoffDateYmd = cutoffDateYmd.ToString("yyyyMM");
                }

                // 就労履歴または日報データをTBに書き込む
                var cutoffDate = cutoffDateYmd.ToString("yyyy/MM/dd");
                // These keys feed CreateTemporaryReportData and the counting query. They are
                // rewritten in the caller's map on each iteration, so after the loop the map holds
                // the last period's values, including the possibly blanked first-tier and receiver
                // names.
                map.Put("CutoffDateYmd", cutoffDate);
                map.Put("report_type", map.Get("report_type"));
                map.Put("WorkingYearMonth1", reportTargetYmd);
                map.Put("WorkingYearMonth2", reportCutoffDateYmd);
                map.Put("first_kyosai_keiyaku_name", firstCompanyName);
                map.Put("upper_kyosai_keiyaku_name", upperKyosaiKeiyakuName);

                // Start（見出し締日から、締日を元に月初日を出力する）
                DateTime reportingStartDate = cutoffDateYmd.AddDays(1).AddMonths(-1);

                // reportingStartDate above is the cutoff plus one day, minus one month: day 20 of
                // month M gives day 21 of M-1. cutoff_date is parsed as an integer here, so "05"
                // reads as 5 and "99" as 99.
                string cutoffRawDay = map.Get("cutoff_date");
                int cutoffDay = int.Parse(cutoffRawDay);

                // 前月の末日を取得
                DateTime lastEndOfMonth = Util.GetEndOfMonth(cutoffDateYmd.AddMonths(-1));

                // AddMonths clamps to the shorter month, which can land on or before the cutoff
                // day, so the start is rebuilt. Cutoff 28 on 28 February of a non-leap year: 1
                // March minus a month is 1 February; 1 ≤ 28 and 28 < 31, so the start becomes 29
                // January. Cutoff 30 on 30 May: the clamp gives 30 April; 30 is not below 30, so
                // the start becomes 1 May.
                if (cutoffRawDay != FormatNumberFormatAll2 && reportingStartDate.Day <= cutoffDay)
                {
                    // 締日が前月の末日より小さい場合
                    if (cutoffDay < lastEndOfMonth.Day)
                    {
                        // 抽出下限日は前月の締日翌日とする
                        reportingStartDate = new DateTime(lastEndOfMonth.Year, lastEndOfMonth.Month, cutoffDay + 1);
                    }
                    else
                    {
                        // 抽出下限日は当月の帳票生成月の前月の締日翌日とする
                        reportingStartDate = cutoffDateYmd.AddMonths(-1).AddDays(1);
                    }
                }

                // 対象期間中に改訂日を含むか（含む場合はファイル分割の特殊処理）
                bool isSpecialFileSplit = cutoffRawDay != FormatNumberFormatAll2 && ApplicationCommon.IsRangeDuringAmendmentDateIncludes(reportingStartDate, cutoffDateYmd) && (!FormatNumberInputFormat5.Equals(map.Get("FormatNumber"))) && (!FormatNumberInputFormat5Prime.Equals(map.Get("FormatNumber")));

                // 実績TBへのデータを作成
                bool execGenericFileGenerate = workingHistoryModel.CreateTemporaryReportData(dbControl, map, out List<string> columnDisplayList, isSpecialFileSplit) >= 1 || map.Get("TemplateFlg").Equals("True");

                // A period goes on only if CreateTemporaryReportData wrote at least one row, or if
                // TemplateFlg is "True". Otherwise it is skipped without being counted.
                if (!execGenericFileGenerate)
                {
                    continue;
                }

                // 成功件数をインクリメント
                resultOfHeaderOutput++;

                // Splitting applies only when the cutoff is not month-end, the range from
                // reportingStartDate to the cutoff contains an amendment date, and the format is
                // neither 105 nor 1051. The working rows are backed up first because the helper
                // zeroes days in place and restores this backup before the second half.
                if (isSpecialFileSplit)
                {
                    // 特殊処理【工事の途中で改訂が入った場合、月初・月末でファイルを分割する】
                    workingHistoryModel.BuckupToTwWorkingHistoryWk2(dbControl);

                    // The helper receives the already adjusted printed values and both the raw and
                    // printed company codes, so both halves print the same parties as the normal
                    // path would.
                    outputResult = GenerateBusinessReportSubForSpecialFileSplit(dbControl,
                                                                     map, workingHistoryModel,
                                                                     condition, prefirstKyosaiKeiyakuCode, prefirstBranchCode,
                                                                     reportingStartDate, cutoffDateYmd, upperKyosaiKeiyakuCode,
                                                                     upperKyosaiKeiyakuName, ownKyosaiKeiyakuName,
                                                                     ownCompanyPostCode, ownCompanyPrefecture, ownCompanyAddress1,
                                                                     ownCompanyAddress2, ownCompanyAddress3, ownCompanyTel,
                                                                     ownKyosaiKeiyakuCode, constructionName, remarksToReceptor,
                                                                     primeKyosaiKeiyakuCodeForm, primeCompanyName, firstKyosaiKeiyakuCodeForm, firstCompanyName, ccusCompanyId, siteId,
                                                                     outputFileType, formatNumber, columnDisplayList,
                                                                     outputPath, exportPath, electronicFlag, cutoffRawDay, upperKyosaiKeiyakuCodeForm);

                    // A successful split completes this period, and the normal output below is not
                    // also produced for it. A failure returns at once, leaving later periods
                    // unprocessed.
                    if (outputResult == 0)
                    {
                        continue;
                    }

                    return outputResult;
                }

                // 通常処理
                map.Put("receiver_kyosai_keiyaku_code", map.Get("upper_kyosai_keiyaku_code"));
                // Receiver and reporter keys are copied from the form's upper and own codes so
                // that the count query sees the current pair. These come from the map, not from
                // the adjusted condition.
                map.Put("receiver_branch_code", map.Get("upper_branch_code"));
                map.Put("ReporterKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code"));
                map.Put("ReporterBranchCode", map.Get("own_branch_code"));

                // 作業員数、スタンプ数（集計結果）を取得
                DataTable dtCountOfWorkersAndStamps = workingHistoryModel.GetCountOfWorkersAndStamps(dbControl, map);

                int countOfTotalWorkers = 0;
                int countOfTotalStamps = 0;

                // Without a count row, both totals stay 0. The first two columns are read by
                // position, workers first and then stamps, and database nulls count as zero.
                if (0 < dtCountOfWorkersAndStamps.Rows.Count)
                {
                    DataRow dr = dtCountOfWorkersAndStamps.Rows[0];

                    countOfTotalWorkers = Util.DbNullToZero(dr[0].ToString());
                    countOfTotalStamps = Util.DbNullToZero(dr[1].ToString());
                }

                // 通知書情報取得
                // 年月日は、締め日の年月日
                DataTable dataTable = GetMonthlyReport(dbControl, condition.Get("kyosai_keiyaku_code"), condition.Get("branch_code"), condition.Get("construction_code"), prefirstKyosaiKeiyakuCode, prefirstBranchCode, condition.Get("upper_kyosai_keiyaku_code"), condition.Get("upper_branch_code"), condition.Get("own_kyosai_keiyaku_code"), condition.Get("own_branch_code"), cutoffDateYmd.ToString("yyyyMMdd"));

                // The notice lookup is keyed by the cutoff date as yyyyMMdd and by the possibly
                // replaced first-tier codes. When no notice exists, every reference number and
                // reporting date stays empty, and the header builder then prints empty date parts.
                string referenceNumber01 = "";
                string referenceNumber02 = "";
                string referenceNumber03 = "";
                string referenceNumber04 = "";
                string additionalText = "";
                string reportingDate01 = "";
                string reportingDate02 = "";
                string reportingDate03 = "";
                string reportingDate04 = "";

                // 通知書情報の参照番号を取り出す
                if (dataTable.Rows.Count > 0)
                {
                    DataRow dr = dataTable.Rows[0];
                    referenceNumber01 = dr["reference_number_01"].ToString();
                    referenceNumber02 = dr["reference_number_02"].ToString();
                    referenceNumber03 = dr["reference_number_03"].ToString();
                    referenceNumber04 = dr["reference_number_04"].ToString();
                    additionalText = dr["additional_text_01"].ToString();
                    reportingDate01 = dr["reporting_date_01"].ToString();
                    reportingDate02 = dr["reporting_date_02"].ToString();
                    reportingDate03 = dr["reporting_date_03"].ToString();
                    reportingDate04 = dr["reporting_date_04"].ToString();
                }

                // reportingDateInfo is the flat input to CreateHeaderInfoForRport. Some keys do
                // not mean what their names suggest: FirstCompanyName carries the receiver's name
                // and FirstCompanyName2 the first tier's name.
                HashMap reportingDateInfo = new HashMap();
                reportingDateInfo.Put("OutputFileType", "3");
                reportingDateInfo.Put("ExportPath", map.Get("FOLDER_NAME"));
                reportingDateInfo.Put("reference_number_01", referenceNumber01);
                reportingDateInfo.Put("reference_number_02", referenceNumber02);
                reportingDateInfo.Put("reference_number_03", referenceNumber03);
                reportingDateInfo.Put("reference_number_04", referenceNumber04);
                reportingDateInfo.Put("additional_text_01", additionalText);
                reportingDateInfo.Put("reporting_date_01", reportingDate01);
                reportingDateInfo.Put("reporting_date_02", reportingDate02);
                reportingDateInfo.Put("reporting_date_03", reportingDate03);
                reportingDateInfo.Put("reporting_date_04", reportingDate04);
                reportingDateInfo.Put("upper_kyosai_keiyaku_code", upperKyosaiKeiyakuCodeForm);
                reportingDateInfo.Put("FirstCompanyName", upperKyosaiKeiyakuName);
                reportingDateInfo.Put("NowYear", cutoffDateYmd.Year.ToString());
                reportingDateInfo.Put("NowMonth", cutoffDateYmd.Month.ToString());
                reportingDateInfo.Put("NowDay", cutoffDateYmd.Day.ToString());
                reportingDateInfo.Put("OwnCompanyName", ownKyosaiKeiyakuName);
                // The post code and the rest of the address are joined with an ideographic space,
                // so all-offices output, which has an empty post code, starts with that space.
                reportingDateInfo.Put("Address", ownCompanyPostCode + "\u3000" + ownCompanyPrefecture + ownCompanyAddress1 + ownCompanyAddress2 + ownCompanyAddress3);
                reportingDateInfo.Put("tel", ownCompanyTel);
                reportingDateInfo.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCode);
                reportingDateInfo.Put("construction_name", constructionName);
                reportingDateInfo.Put("construction_code", condition.Get("construction_code"));
                reportingDateInfo.Put("remarks_to_receptor", remarksToReceptor);
                reportingDateInfo.Put("PrimeKyosaiKeiyakuCode", primeKyosaiKeiyakuCodeForm);
                reportingDateInfo.Put("PrimeCompanyName", primeCompanyName);
                reportingDateInfo.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCodeForm);
                reportingDateInfo.Put("FirstCompanyName2", firstCompanyName);
                reportingDateInfo.Put("StartYear", reportingStartDate.Year.ToString());
                reportingDateInfo.Put("StartMonth", reportingStartDate.Month.ToString());
                reportingDateInfo.Put("StartDay", reportingStartDate.Day.ToString());
                reportingDateInfo.Put("EndYear", cutoffDateYmd.Year.ToString());
                reportingDateInfo.Put("EndMonth", cutoffDateYmd.Month.ToString());
                reportingDateInfo.Put("EndDay", cutoffDateYmd.Day.ToString());
                reportingDateInfo.Put("receiver_kyosai_keiyaku_name", upperKyosaiKeiyakuName);
                reportingDateInfo.Put("CountOfTotalStamps", countOfTotalStamps.ToString());
                reportingDateInfo.Put("CountOfTotalWorkers", countOfTotalWorkers.ToString());
                reportingDateInfo.Put("OneDayTicket", "");
                reportingDateInfo.Put("first_branch_code", condition.Get("first_branch_code"));
                reportingDateInfo.Put("IsFilterFirstCompany", condition.Get("IsFilterFirstCompany"));
                reportingDateInfo.Put("electronic_application_status", condition.Get("electronic_application_status"));
                reportingDateInfo.Put("SenderFormTitle", condition.Get("SenderFormTitle"));
                // CCUS事業者ID・現場ID
                reportingDateInfo.Put("ccus_company_id", ccusCompanyId);
                reportingDateInfo.Put("site_id", siteId);

                // 就労場所単価
                string unitPriceStr = string.Format("{0}円", ApplicationCommon.GetUnitPrice(reportingStartDate));

                // The unit price is chosen by the period's start date, not by its cutoff, and is
                // printed with a trailing 円.
                reportingDateInfo.Put("UnitPrice", unitPriceStr);

                // 通知書ヘッダの締日欄に月末を示す定数(99)が入っていたら月末を出力
                if (cutoffRawDay.Equals(FormatNumberFormatAll2))
                {
                    reportingDateInfo.Put("cutoff_date", "月末");
                }
                else
                {
                    reportingDateInfo.Put("cutoff_date", cutoffRawDay);
                }

                reportingDateInfo.Put("year", cutoffDateYmd.Year.ToString());
                reportingDateInfo.Put("month", cutoffDateYmd.Month.ToString());
                reportingDateInfo.Put("TemplateFlg", map.Get("TemplateFlg"));
                reportingDateInfo.Put("ForCompanyConfirmation", string.Empty);
                reportingDateInfo.Put("application_construction_code", map.Get("application_construction_code"));

                // excel maps to 1, pdf to 2 and any other value to 3. The result is passed
                // unchanged to every exporter call for this period.
                int fileType = 3;

                switch (outputFileType)
                {
                    // Excelの場合
                    case "excel":
                        fileType = 1;
                        break;
                    case "pdf":
                        fileType = 2;
                        break;
                    default:
                        fileType = 3;
                        break;
                }

                // excelRetVal stays 0 (FormatAll) for "A" or any number not listed, which sends
                // the period to the multi-document path below.
                int excelRetVal = 0;

                switch (formatNumber)
                {
                    case "2":
                        excelRetVal = Format2;
                        break;
                    case "4":
                        excelRetVal = Format4;
                        break;
                    case "5":
                        excelRetVal = Format5;

                        // 作業日が無い場合は出力しない
                        if (columnDisplayList.Count == 0)
                        {
                            // This continue leaves the switch and moves straight to the next
                            // cutoff date. Format 5 therefore produces nothing for a period
                            // without working-day columns, although resultOfHeaderOutput has
                            // already counted that period.
                            continue;
                        }
                        break;
                    case "6":
                        excelRetVal = Format6;
                        break;
                    case FormatNumberInputFormat5:
                        excelRetVal = InputFormat5;
                        break;
                    case FormatNumberInputFormat5Prime:
                        excelRetVal = InputFormat5ForPrime;
                        break;
                    case FormatNumberFormatAll2:
                        excelRetVal = FormatAll2;
                        break;
                }

                // Single-layout path: one header and one export per period. The 31 day columns are
                // included only when the list is not empty, and then the loop continues to the
                // next period.
                if (excelRetVal != 0)
                {
                    // フォーマット指定の場合(特殊処理）

                    // 通知書ヘッダ情報生成
                    Dictionary<string, string> headerInformation = CreateHeaderInfoForRport(reportingDateInfo, excelRetVal, columnDisplayList.Count != 0 ? columnDisplayList : null);

                    OutputDesignatedFileFormModel oef = new OutputDesignatedFileFormModel(outputPath, exportPath);
                    // The last argument is null here, whereas the split helper passes its
                    // zero-stamp position list.
                    outputResult = oef.ExportForExcelFile(dbControl, headerInformation, fileType, excelRetVal, null);

                    // Template descriptors are added before the result is checked, so a failing
                    // export still leaves its entries in ListGenerateFile.
                    foreach (HashMap fd in oef.ListTemplateFile)
                    {
                        ListGenerateFile.Add(fd);
                    }

                    if (outputResult != 0)
                    {
                        return outputResult;
                    }

                    continue;
                }

                // Multi-document path: kind 1 only for non-electronic constructions, then kind 2,
                // kind 3 when working-day columns exist, and kind 4. Any non-zero result ends the
                // whole run, and the files already made stay listed.
                if (!electronicFlag)
                {
                    // 通常処理
                    OutputDesignatedFileFormModel oef = new OutputDesignatedFileFormModel(outputPath, exportPath);

                    // 通知書ヘッダ情報生成
                    Dictionary<string, string> headerInformation = CreateHeaderInfoForRport(reportingDateInfo, 1);

                    outputResult = oef.ExportForExcelFile(dbControl, headerInformation, fileType, 1, null);

                    foreach (HashMap fd in oef.ListTemplateFile)
                    {
                        ListGenerateFile.Add(fd);
                    }

                    if (outputResult != 0)
                    {
                        return outputResult;
                    }
                }

                OutputDesignatedFileFormModel oef2 = new OutputDesignatedFileFormModel(outputPath, exportPath);

                // 通知書ヘッダ情報生成
                Dictionary<string, string> headerInformation2 = CreateHeaderInfoForRport(reportingDateInfo, 2);

                outputResult = oef2.ExportForExcelFile(dbControl, headerInformation2, fileType, 2, null);

                foreach (HashMap fd in oef2.ListTemplateFile)
                {
                    ListGenerateFile.Add(fd);
                }

                if (outputResult != 0)
                {
                    return outputResult;
                }

                // Kind 3 needs the day columns, so without them it is skipped rather than printed
                // empty.
                if (columnDisplayList.Count != 0)
                {
                    OutputDesignatedFileFormModel oef3 = new OutputDesignatedFileFormModel(outputPath, exportPath);

                    // 通知書ヘッダ情報生成
                    Dictionary<string, string> headerInformation3 = CreateHeaderInfoForRport(reportingDateInfo, 3, columnDisplayList);

                    outputResult = oef3.ExportForExcelFile(dbControl, headerInformation3, fileType, 3, null);

                    foreach (HashMap fd in oef3.ListTemplateFile)
                    {
                        ListGenerateFile.Add(fd);
                    }

                    if (outputResult != 0)
                    {
                        return outputResult;
                    }
                }

                OutputDesignatedFileFormModel oef4 = new OutputDesignatedFileFormModel(outputPath, exportPath);

                // 通知書ヘッダ情報生成
                Dictionary<string, string> headerInformation4 = CreateHeaderInfoForRport(reportingDateInfo, 4);

                outputResult = oef4.ExportForExcelFile(dbControl, headerInformation4, fileType, 4, null);

                foreach (HashMap fd in oef4.ListTemplateFile)
                {
                    ListGenerateFile.Add(fd);
                }

                if (outputResult != 0)
                {
                    return outputResult;
                }
            }

            // 取得件数0の場合は終了
            if (resultOfHeaderOutput == 0)
            {
                // When no period had data, the run returns the no-record error even though the
                // loop ran. An empty date list ends here too.
                return OutputWorkingHistoryInfoModel.iErrorNothingRecord;
            }

            // Otherwise the result of the last export is returned, which is 0 when every export
            // succeeded.
            return outputResult;
        }
        /// <summary>
        /// 入力報告依頼書の出力で、対象期間中に改訂日を含む場合に月の前半・後半でファイルを分割して出力する
        /// </summary>
        /// <returns>出力結果(0 = 正常終了)</returns>
        private int GenerateBusinessReportSubForSpecialFileSplit(DbControl dbControl,
                                                                 HashMap map, WorkingHistoryModel modelWh,
                                                                 HashMap mapTree, string firstKyosaiKeiyakuCodeTree, string firstBranchCodeTree,
                                                                 DateTime startDt, DateTime cutoffDt, string upperKyosaiKeiyakuCode,
                                                                 string upperKyosaiKeiyakuName, string ownKyosaiKeiyakuName,
                                                                 string ownCompanyPostCode, string ownCompanyPrefecture, string ownCompanyAddress1,
                                                                 string ownCompanyAddress2, string ownCompanyAddress3, string ownCompanyTel,
                                                                 string ownKyosaiKeiyakuCode, string constructionName, string remarksToReceptor,
                                                                 string primeKyosaiKeiyakuCodeForm, string kyosaiKeiyakuName, string firstKyosaiKeiyakuCodeForm, string firstKyosaiKeiyakuName, string ccusCompanyId, string siteId,
                                                                 string outputFileType, string formatNumber, List<string> columnDisplayList,
                                                                 string outputDirPath, string exportDirPath, bool isDenshi, string cutoffDay, string upperKyosaiKeiyakuCodeForm)
        {
            // 処理結果。(0 = 正常終了)
            int outputResult = 0;
            // startDt is the period start in the earlier month and cutoffDt the cutoff in the
            // later month. dtEndOfMonth is the last day of the start month, and dtEndOfMonthStr
            // holds the first day of the following month.
            string startDtStr = startDt.ToString("yyyy/MM/dd");
            string dtEndOfMonth = Util.GetEndOfMonth(startDt).ToString("yyyy/MM/dd");
            string dtEndOfMonthStr = Util.FormatDateTimeFromString(dtEndOfMonth).Value.AddDays(1).ToString("yyyy/MM/dd");
            string cutoffDtStr = cutoffDt.ToString("yyyy/MM/dd");

            // 前半・後半の2回ループ
            for (int countOfLoop = 0; countOfLoop < 2; countOfLoop++)
            {
                List<int> zeroStampsRowList = new List<int>(); // ヘッダ用配列
                int startDayForInt = Util.FormatDateTimeFromString(startDtStr).Value.Day; // 開始日時のday
                // daysInMonth counts the days from the start to the end of that month, inclusive.
                // A start on day 21 of a 31-day month gives 31 − 21 + 1 = 11.
                int daysInMonth = Util.FormatDateTimeFromString(dtEndOfMonth).Value.Day - startDayForInt + 1; // 月末までの日数を取得
                DateTime outputStartDate;

                // First half: the summary rows are deleted, then every day position after
                // daysInMonth is zeroed. With 11 days, positions 12–31, which hold the next
                // month's days, get zero stamps.
                if (countOfLoop == 0)
                {
                    // 出力開始日
                    outputStartDate = startDt;

                    modelWh.DeleteTwWorkingHistorySummaryRows(dbControl);

                    // 月末より後の日をスタンプ0にする
                    for (int jissekiTable = daysInMonth + 1; jissekiTable <= 31; jissekiTable++)
                    {
                        zeroStampsRowList.Add(jissekiTable);
                    }

                    modelWh.UpdateTwWorkingHistoryZeroStampsByDayList(dbControl, zeroStampsRowList);
                }
                else
                {
                    // Second half: the backup taken before the call is restored first, undoing the
                    // first half's zeroing. Then positions 1 to daysInMonth are zeroed so that
                    // only the cutoff month remains; with 11 days, that is positions 1–11.
                    outputStartDate = new DateTime(cutoffDt.Year, cutoffDt.Month, 1);

                    modelWh.RestoreFromTwWorkingHistoryWk2(dbControl);

                    // 前半の日をスタンプ0にする
                    for (int i = 1; i <= daysInMonth; i++)
                    {
                        zeroStampsRowList.Add(i);
                    }

                    modelWh.UpdateTwWorkingHistoryZeroStampsByDayList(dbControl, zeroStampsRowList);
                }

                // Summaries are recomputed from the zeroed rows, and the flag tells the model
                // whether this is the first half.
                modelWh.UpdateSummaryStampsTwWorkingHistory(dbControl, map, countOfLoop == 0);

                // 受信側・報告元情報を格納
                map.Put("receiver_kyosai_keiyaku_code", map.Get("upper_kyosai_keiyaku_code"));
                map.Put("receiver_branch_code", map.Get("upper_branch_code"));
                map.Put("ReporterKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code"));
                map.Put("ReporterBranchCode", map.Get("own_branch_code"));

                // 作業員数、スタンプ数（集計結果）を取得
                DataTable dtCountOfWorkersAndStamps = modelWh.GetCountOfWorkersAndStamps(dbControl, map);

                int countOfTotalWorkers = 0;
                int countOfTotalStamps = 0;

                // The workers and stamps are now counts for this half only, because the other
                // half's days were zeroed. With zero workers, no document is made for the half,
                // and only an empty path is recorded.
                if (0 < dtCountOfWorkersAndStamps.Rows.Count)
                {
                    DataRow dr = dtCountOfWorkersAndStamps.Rows[0];
                    countOfTotalWorkers = Util.DbNullToZero(dr[0].ToString());
                    countOfTotalStamps = Util.DbNullToZero(dr[1].ToString());
                }

                // 作業員が0人なら通知書を出力しない
                if (countOfTotalWorkers == 0)
                {
                    // 帳票の出力は無いので、結果を保持するリストに空を格納する
                    this.ResultPathList.Add(string.Empty);
                }
                else
                {
                    // 通知書情報取得
                    // 年月日は、締め日の年月日
                    DataTable dataTable = GetMonthlyReport(dbControl, mapTree.Get("kyosai_keiyaku_code"), mapTree.Get("branch_code"), mapTree.Get("construction_code"), firstKyosaiKeiyakuCodeTree, firstBranchCodeTree, mapTree.Get("upper_kyosai_keiyaku_code"), mapTree.Get("upper_branch_code"), mapTree.Get("own_kyosai_keiyaku_code"), mapTree.Get("own_branch_code"), cutoffDt.ToString("yyyyMMdd"));

                    // The notice lookup is keyed by cutoffDt for both halves, so both files carry
                    // the same reference numbers and reporting dates.
                    string referenceNumber01 = "";
                    string referenceNumber02 = "";
                    string referenceNumber03 = "";
                    string referenceNumber04 = "";
                    string additionalText = "";
                    string reportingDate01 = "";
                    string reportingDate02 = "";
                    string reportingDate03 = "";
                    string reportingDate04 = "";

                    // 通知書情報の参照番号を取り出す
                    if (dataTable.Rows.Count > 0)
                    {
                        DataRow dr = dataTable.Rows[0];
                        referenceNumber01 = dr["reference_number_01"].ToString();
                        referenceNumber02 = dr["reference_number_02"].ToString();
                        referenceNumber03 = dr["reference_number_03"].ToString();
                        referenceNumber04 = dr["reference_number_04"].ToString();
                        additionalText = dr["additional_text_01"].ToString();
                        reportingDate01 = dr["reporting_date_01"].ToString();
                        reportingDate02 = dr["reporting_date_02"].ToString();
                        reportingDate03 = dr["reporting_date_03"].ToString();
                        reportingDate04 = dr["reporting_date_04"].ToString();
                    }

                    // The header input matches the normal path except for the period bounds and
                    // the unit price, which follow the half. cutoff_date is the raw day because a
                    // month-end cutoff never reaches this helper.
                    HashMap reportingDateInfo = new HashMap();
                    reportingDateInfo.Put("OutputFileType", "3");
                    reportingDateInfo.Put("ExportPath", map.Get("FOLDER_NAME"));
                    reportingDateInfo.Put("reference_number_01", referenceNumber01);
                    reportingDateInfo.Put("reference_number_02", referenceNumber02);
                    reportingDateInfo.Put("reference_number_03", referenceNumber03);
                    reportingDateInfo.Put("reference_number_04", referenceNumber04);
                    reportingDateInfo.Put("additional_text_01", additionalText);
                    reportingDateInfo.Put("reporting_date_01", reportingDate01);
                    reportingDateInfo.Put("reporting_date_02", reportingDate02);
                    reportingDateInfo.Put("reporting_date_03", reportingDate03);
                    reportingDateInfo.Put("reporting_date_04", reportingDate04);
                    reportingDateInfo.Put("upper_kyosai_keiyaku_code", upperKyosaiKeiyakuCodeForm);
                    reportingDateInfo.Put("FirstCompanyName", upperKyosaiKeiyakuName);
                    reportingDateInfo.Put("NowYear", cutoffDt.Year.ToString());
                    reportingDateInfo.Put("NowMonth", cutoffDt.Month.ToString());
                    reportingDateInfo.Put("NowDay", cutoffDt.Day.ToString());
                    reportingDateInfo.Put("OwnCompanyName", ownKyosaiKeiyakuName);
                    reportingDateInfo.Put("Address", ownCompanyPostCode + "\u3000" + ownCompanyPrefecture + ownCompanyAddress1 + ownCompanyAddress2 + ownCompanyAddress3);
                    reportingDateInfo.Put("tel", ownCompanyTel);
                    reportingDateInfo.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCode);
                    reportingDateInfo.Put("construction_name", constructionName);
                    reportingDateInfo.Put("construction_code", mapTree.Get("construction_code"));
                    reportingDateInfo.Put("remarks_to_receptor", remarksToReceptor);
                    reportingDateInfo.Put("PrimeKyosaiKeiyakuCode", primeKyosaiKeiyakuCodeForm);
                    reportingDateInfo.Put("PrimeCompanyName", kyosaiKeiyakuName);
                    reportingDateInfo.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCodeForm);
                    reportingDateInfo.Put("FirstCompanyName2", firstKyosaiKeiyakuName);

                    // 前半・後半で期間を切り替える
                    if (countOfLoop == 0)
                    {
                        reportingDateInfo.Put("StartYear", startDt.Year.ToString());
                        reportingDateInfo.Put("StartMonth", startDt.Month.ToString());
                        reportingDateInfo.Put("StartDay", startDt.Day.ToString());

                        // The first half runs from startDt to the last day of its month.
                        DateTime lastDayOfTheMonth = Util.GetEndOfMonth(startDt);
                        reportingDateInfo.Put("EndYear", lastDayOfTheMonth.Year.ToString());
                        reportingDateInfo.Put("EndMonth", lastDayOfTheMonth.Month.ToString());
                        reportingDateInfo.Put("EndDay", lastDayOfTheMonth.Day.ToString());
                    }
                    else
                    {
                        // The second half runs from the first day of the cutoff month to the
                        // cutoff.
                        DateTime firstDayOfTheMonth = new DateTime(cutoffDt.Year, cutoffDt.Month, 1);
                        reportingDateInfo.Put("StartYear", firstDayOfTheMonth.Year.ToString());
                        reportingDateInfo.Put("StartMonth", firstDayOfTheMonth.Month.ToString());
                        reportingDateInfo.Put("StartDay", firstDayOfTheMonth.Day.ToString());
                        reportingDateInfo.Put("EndYear", cutoffDt.Year.ToString());
                        reportingDateInfo.Put("EndMonth", cutoffDt.Month.ToString());
                        reportingDateInfo.Put("EndDay", cutoffDt.Day.ToString());
                    }

                    reportingDateInfo.Put("receiver_kyosai_keiyaku_name", upperKyosaiKeiyakuName);
                    reportingDateInfo.Put("CountOfTotalStamps", countOfTotalStamps.ToString());
                    reportingDateInfo.Put("CountOfTotalWorkers", countOfTotalWorkers.ToString());
                    reportingDateInfo.Put("OneDayTicket", "");
                    reportingDateInfo.Put("first_branch_code", mapTree.Get("first_branch_code"));
                    reportingDateInfo.Put("IsFilterFirstCompany", mapTree.Get("IsFilterFirstCompany"));
                    reportingDateInfo.Put("electronic_application_status", mapTree.Get("electronic_application_status"));
                    reportingDateInfo.Put("SenderFormTitle", mapTree.Get("SenderFormTitle"));
                    reportingDateInfo.Put("ccus_company_id", ccusCompanyId);
                    reportingDateInfo.Put("site_id", siteId);

                    // 就労場所単価
                    string unitPriceStr = string.Format("{0}円", ApplicationCommon.GetUnitPrice(outputStartDate));
                    // The price is looked up by outputStartDate, so each half uses the rate for
                    // its own start date.
                    reportingDateInfo.Put("UnitPrice", unitPriceStr);

                    // 締め日のデータ取得
                    reportingDateInfo.Put("cutoff_date", cutoffDay);
                    reportingDateInfo.Put("year", cutoffDt.Year.ToString());
                    reportingDateInfo.Put("month", cutoffDt.Month.ToString());
                    reportingDateInfo.Put("ForCompanyConfirmation", string.Empty);

                    int fileType = 3;
                    switch (outputFileType)
                    {
                        // Excelの場合
                        case "excel":
                            fileType = 1;
                            break;
                        case "pdf":
                            fileType = 2;
                            break;
                        default:
                            fileType = 3;
                            break;
                    }

                    // 出力フォーマットを判定する
                    int excelRetVal = 0;

                    switch (formatNumber)
                    {
                        case "2":
                            excelRetVal = Format2;
                            break;
                        case "4":
                            excelRetVal = Format4;
                            break;
                        case "5":
                            excelRetVal = Format5;

                            // 作業日が無い場合は終了
                            if (columnDisplayList.Count == 0)
                            {
                                // For format 5 with no working days, the helper returns at once,
                                // so any remaining half is not produced either.
                                return outputResult;
                            }
                            break;
                        case "6":
                            excelRetVal = Format6;
                            break;
                        case FormatNumberInputFormat5:
                            excelRetVal = InputFormat5;
                            break;
                        case FormatNumberInputFormat5Prime:
                            excelRetVal = InputFormat5ForPrime;
                            break;
                        case FormatNumberFormatAll2:
                            excelRetVal = FormatAll2;
                            break;
                    }

                    if (excelRetVal != 0)
                    {
                        // フォーマット指定の場合(特殊処理）

                        // 通知書ヘッダ情報生成
                        Dictionary<string, string> headerInformation = CreateHeaderInfoForRport(reportingDateInfo, excelRetVal, columnDisplayList.Count != 0 ? columnDisplayList : null);

                        OutputDesignatedFileFormModel oef = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);

                        //出力日を開始日から終了日までで作成
                        List<string> viewDays = new List<string>(); //各日付用配列
                        // viewDays lists the period's calendar days in order: from the start to
                        // the month end, then from the first of the next month to the cutoff. A
                        // start on day 21 of a 31-day month with a cutoff on day 20 gives 11 + 20
                        // = 31 labels.
                        DateTime viewDate = Util.FormatDateTimeFromString(startDtStr).Value;

                        // 開始日から月末まで
                        do
                        {
                            viewDays.Add(viewDate.Day.ToString());
                            viewDate = viewDate.AddDays(1);
                        }
                        while (viewDate <= Util.FormatDateTimeFromString(dtEndOfMonth).Value);

                        viewDate = Util.FormatDateTimeFromString(dtEndOfMonthStr).Value;

                        // 翌月初日から締日まで
                        do
                        {
                            viewDays.Add(viewDate.Day.ToString());
                            viewDate = viewDate.AddDays(1);
                        }
                        while (viewDate <= Util.FormatDateTimeFromString(cutoffDtStr).Value);

                        // Padding starts at count + 1, so a shorter list is filled with empty
                        // labels up to exactly 31 entries. A list that already has 31 entries gets
                        // none.
                        int lastPlus = viewDays.Count + 1;

                        for (int rowCount = lastPlus; rowCount <= 31; rowCount++)
                        {
                            viewDays.Add("");
                        }

                        // 配列用
                        oef.SplitExcel5DaysList = viewDays;

                        // 出力期間
                        if (countOfLoop == 0)
                        {
                            // The exporter's period bounds follow the half: from the start to the
                            // month end, or from the first of the next month to the cutoff.
                            oef.SplitExcel5ReportStartDay = Util.FormatDateTimeFromString(startDtStr).Value.ToString("yyyy/MM/dd");
                            oef.SplitExcel5ReportEndDay = Util.FormatDateTimeFromString(dtEndOfMonth).Value.ToString("yyyy/MM/dd");
                        }
                        else
                        {
                            oef.SplitExcel5ReportStartDay = Util.FormatDateTimeFromString(dtEndOfMonthStr).Value.ToString("yyyy/MM/dd");
                            oef.SplitExcel5ReportEndDay = Util.FormatDateTimeFromString(cutoffDtStr).Value.ToString("yyyy/MM/dd");
                        }

                        // Only in this layout does the exporter get the zero-stamp positions,
                        // along with the day labels and period bounds set on it above.
                        outputResult = oef.ExportForExcelFile(dbControl, headerInformation, fileType, excelRetVal, zeroStampsRowList);

                        // ResultPath is recorded for each half exported in this layout, beside the
                        // empty entries recorded for halves without workers.
                        this.ResultPathList.Add(oef.ResultPath);
                        foreach (HashMap fd in oef.ListTemplateFile)
                        {
                            ListGenerateFile.Add(fd);
                        }

                        oef = null;
                        // 生成成功なら続行
                        if (outputResult == 0)
                        {
                            // continue moves on to the second half. After the second half, the
                            // loop ends and the result is returned.
                            continue;
                        }

                        return outputResult;
                    }

                    if (!isDenshi)
                    {
                        // 通常処理
                        OutputDesignatedFileFormModel oef = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);

                        // 通知書ヘッダ情報生成
                        Dictionary<string, string> headerInformation = CreateHeaderInfoForRport(reportingDateInfo, 1);

                        outputResult = oef.ExportForExcelFile(dbControl, headerInformation, fileType, 1, null);

                        foreach (HashMap fd in oef.ListTemplateFile)
                        {
                            ListGenerateFile.Add(fd);
                        }

                        if (outputResult != 0)
                        {
                            return outputResult;
                        }
                    }

                    OutputDesignatedFileFormModel oef2 = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);

                    // 通知書ヘッダ情報生成
                    Dictionary<string, string> headerInformation2 = CreateHeaderInfoForRport(reportingDateInfo, 2);

                    outputResult = oef2.ExportForExcelFile(dbControl, headerInformation2, fileType, 2, null);

                    foreach (HashMap fd in oef2.ListTemplateFile)
                    {
                        ListGenerateFile.Add(fd);
                    }

                    if (outputResult != 0)
                    {
                        return outputResult;
                    }

                    if (columnDisplayList.Count != 0)
                    {
                        OutputDesignatedFileFormModel oef3 = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);

                        // 通知書ヘッダ情報生成
                        Dictionary<string, string> headerInformation3 = CreateHeaderInfoForRport(reportingDateInfo, 3, columnDisplayList);

                        // Among kinds 1 to 4, only kind 3 receives zeroStampsRowList; the others
                        // are exported with null.
                        outputResult = oef3.ExportForExcelFile(dbControl, headerInformation3, fileType, 3, zeroStampsRowList);

                        foreach (HashMap fd in oef3.ListTemplateFile)
                        {
                            ListGenerateFile.Add(fd);
                        }

                        if (outputResult != 0)
                        {
                            return outputResult;
                        }
                    }

                    OutputDesignatedFileFormModel oef4 = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);

                    // 通知書ヘッダ情報生成
                    Dictionary<string, string> headerInformation4 = CreateHeaderInfoForRport(reportingDateInfo, 4);

                    outputResult = oef4.ExportForExcelFile(dbControl, headerInformation4, fileType, 4, null);

                    foreach (HashMap fd in oef4.ListTemplateFile)
                    {
                        ListGenerateFile.Add(fd);
                    }

                    if (outputResult != 0)
                    {
                        return outputResult;
                    }
                }
            }

            // Reached after both halves. The value is 0 when every export succeeded or when no
            // half had workers.
            return outputResult;
        }
        /// <summary>印刷処理用ヘッダ情報生成</summary>
        /// <param name="map">map</param>
        /// <param name="formatKind">フォーマット</param>
        /// <param name="columnDisplayList">作業日の日付リスト</param>
        /// <returns>印刷処理用ヘッダ情報</returns>
        private Dictionary<string, string> CreateHeaderInfoForRport(HashMap map, int formatKind, List<string> columnDisplayList = null)
        {
            // Besides the map, the header depends on the shared CurrentCondition singleton's
            // selected construction icon and on the instance fields IsFilterFirstCompany and
            // lowerExists left by GenerateBusinessReport.
            CurrentCondition currentCondition = CurrentCondition.GetInstance();
            Dictionary<string, string> headerInformation = new Dictionary<string, string>();
            headerInformation.Add("NowYear", map.Get("NowYear"));
            headerInformation.Add("NowMonth", map.Get("NowMonth"));
            headerInformation.Add("NowDay", map.Get("NowDay"));
            headerInformation.Add("OwnCompanyName", map.Get("OwnCompanyName"));
            headerInformation.Add("Address", map.Get("Address"));
            headerInformation.Add("Tel", map.Get("tel"));

            // 協力会社コードをハイフン区切りに変換
            headerInformation.Add("OwnKyosaiKeiyakuName", FormatKyosaiKeiyakuCodeWithHyphen(map.Get("own_kyosai_keiyaku_code")));
            headerInformation.Add("ConstructionName", map.Get("construction_name"));
            // application_construction_code is used when it is not empty; otherwise the plain
            // construction code is printed.
            var constructionCode = map.Get("application_construction_code");
            if (string.IsNullOrEmpty(constructionCode))
            {
                constructionCode = map.Get("construction_code");
            }
            headerInformation.Add("ConstructionCode", constructionCode);
            headerInformation.Add("StartYear", map.Get("StartYear"));
            headerInformation.Add("StartMonth", map.Get("StartMonth"));
            headerInformation.Add("StartDay", map.Get("StartDay"));
            headerInformation.Add("EndYear", map.Get("EndYear"));
            headerInformation.Add("EndMonth", map.Get("EndMonth"));
            headerInformation.Add("EndDay", map.Get("EndDay"));
            // These receive the printed first-tier code, which may be 未加入 or blank, together with
            // the first-tier branch code from condition.
            headerInformation.Add("SelectedFirstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code"));
            headerInformation.Add("SelectedFirstBranchCode", map.Get("first_branch_code"));
            headerInformation.Add("IsFilterFirstCompany", map.Get("IsFilterFirstCompany"));

            // ○消去のデフォルト設定
            headerInformation["DispConsignorAgreement"] = "False";
            // The defaults are set through the indexer so that the checks below can overwrite
            // them.
            headerInformation["ConsignorAgreement"] = string.Empty;

            headerInformation["DispTrusteeConfirmation"] = "False";
            headerInformation["TrusteeConfirmation"] = string.Empty;

            // 代理店の場合の表示処理（一次or準備も優先）
            if (map.Get("construction_code") != "00000000000000000000")
            {
                // Apart from the construction-code check, the consignor mark needs the selected
                // icon to be first or second, or the first-company filter field to be "True".
                if (currentCondition.SelectedConstructionIcon == "first"
                 || currentCondition.SelectedConstructionIcon == "second"
                 || IsFilterFirstCompany == "True")
                {
                    headerInformation["DispConsignorAgreement"] = "True";
                    headerInformation["ConsignorAgreement"] = "○";
                }
            }

            // 代理店の場合の表示処理（下請もだそう）
            if (map.Get("construction_code") != "00000000000000000000" && lowerExists)
            {
                // The trustee mark needs lowerExists, which is set when the construction tree
                // returned lower rows.
                headerInformation["DispTrusteeConfirmation"] = "True";
                headerInformation["TrusteeConfirmation"] = "○";
            }

            string reportingDate01 = map.Get("reporting_date_01");
            string reportingDate02 = map.Get("reporting_date_02");
            string reportingDate03 = map.Get("reporting_date_03");
            string reportingDate04 = map.Get("reporting_date_04");

            // Reporting dates are cut by position as yyyyMMdd: characters 0–3 give the year, 4–5
            // the month and 6–7 the day. A non-empty value shorter than eight characters throws
            // ArgumentOutOfRangeException.
            string nowYearFormat2 = Util.DbNullToStringEmpty(reportingDate01) == string.Empty ? string.Empty : reportingDate01.Substring(0, 4);
            string nowMonthFormat2 = Util.DbNullToStringEmpty(reportingDate01) == string.Empty ? string.Empty : reportingDate01.Substring(4, 2);
            string nowDayFormat2 = Util.DbNullToStringEmpty(reportingDate01) == string.Empty ? string.Empty : reportingDate01.Substring(6, 2);
            headerInformation.Add("NowYearFormat2", nowYearFormat2);
            headerInformation.Add("NowMonthFormat2", nowMonthFormat2);
            headerInformation.Add("NowDayFormat2", nowDayFormat2);
            headerInformation.Add("ReferenceNumberFormat2", map.Get("reference_number_01"));
            headerInformation.Add("ReceiverCompanyName", map.Get("receiver_kyosai_keiyaku_name"));
            headerInformation.Add("Workers", map.Get("CountOfTotalWorkers"));
            headerInformation.Add("WorkingDays", map.Get("CountOfTotalStamps"));
            headerInformation.Add("ReferenceNumberFormat2_2", map.Get("reference_number_01"));
            headerInformation.Add("ReceiverCompanyName2", map.Get("receiver_kyosai_keiyaku_name"));
            headerInformation.Add("OwnKyosaiKeiyakuName2", map.Get("OwnCompanyName"));
            // The one-day ticket and the second date fields are always empty.
            headerInformation.Add("OneDayTicket", "");
            headerInformation.Add("NowYear2", "");
            headerInformation.Add("NowMonth2", "");
            headerInformation.Add("NowDay2", "");

            // reporting_date_02 and reference_number_02 feed the Format4 fields. Below, _04 feeds
            // Format6 and _03 feeds Format5.
            string nowYearFormat4 = Util.DbNullToStringEmpty(reportingDate02) == string.Empty ? string.Empty : reportingDate02.Substring(0, 4);
            string nowMonthFormat4 = Util.DbNullToStringEmpty(reportingDate02) == string.Empty ? string.Empty : reportingDate02.Substring(4, 2);
            string nowDayFormat4 = Util.DbNullToStringEmpty(reportingDate02) == string.Empty ? string.Empty : reportingDate02.Substring(6, 2);
            headerInformation.Add("NowYearFormat4", nowYearFormat4);
            headerInformation.Add("NowMonthFormat4", nowMonthFormat4);
            headerInformation.Add("NowDayFormat4", nowDayFormat4);
            headerInformation.Add("ReferenceNumberFormat4", map.Get("reference_number_02"));
            headerInformation.Add("FirstCompanyName", map.Get("FirstCompanyName"));

            // 協力会社コードをハイフン区切りに変換
            headerInformation.Add("upper_kyosai_keiyaku_code", FormatKyosaiKeiyakuCodeWithHyphen(map.Get("upper_kyosai_keiyaku_code")));

            string nowYearFormat6 = Util.DbNullToStringEmpty(reportingDate04) == string.Empty ? string.Empty : reportingDate04.Substring(0, 4);
            string nowMonthFormat6 = Util.DbNullToStringEmpty(reportingDate04) == string.Empty ? string.Empty : reportingDate04.Substring(4, 2);
            string nowDayFormat6 = Util.DbNullToStringEmpty(reportingDate04) == string.Empty ? string.Empty : reportingDate04.Substring(6, 2);
            headerInformation.Add("NowYearFormat6", nowYearFormat6);
            headerInformation.Add("NowMonthFormat6", nowMonthFormat6);
            headerInformation.Add("NowDayFormat6", nowDayFormat6);
            headerInformation.Add("ReferenceNumberFormat6", map.Get("reference_number_04"));
            headerInformation.Add("Remarks", map.Get("remarks_to_receptor"));
            headerInformation.Add("PrimeKyosaiKeiyakuCode", FormatKyosaiKeiyakuCodeWithHyphen(map.Get("PrimeKyosaiKeiyakuCode")));
            headerInformation.Add("PrimeCompanyName", map.Get("PrimeCompanyName"));
            headerInformation.Add("FirstKyosaiKeiyakuCode", FormatKyosaiKeiyakuCodeWithHyphen(map.Get("first_kyosai_keiyaku_code")));
            headerInformation.Add("FirstCompanyName2", map.Get("FirstCompanyName2"));

            string nowYearFormat5 = Util.DbNullToStringEmpty(reportingDate03) == string.Empty ? string.Empty : reportingDate03.Substring(0, 4);
            string nowMonthFormat5 = Util.DbNullToStringEmpty(reportingDate03) == string.Empty ? string.Empty : reportingDate03.Substring(4, 2);
            string nowDayFormat5 = Util.DbNullToStringEmpty(reportingDate03) == string.Empty ? string.Empty : reportingDate03.Substring(6, 2);
            headerInformation.Add("NowYearFormat5", nowYearFormat5);
            headerInformation.Add("NowMonthFormat5", nowMonthFormat5);
            headerInformation.Add("NowDayFormat5", nowDayFormat5);
            headerInformation.Add("ReferenceNumberFormat5", map.Get("reference_number_03"));
            // For InputFormat5 with the same construction-code check, the consignor column is
            // shown but its ○ is cleared, overriding the mark that may have been set above.
            if (formatKind == InputFormat5)
            {
                if (map.Get("construction_code") != "00000000000000000000")
                {
                    headerInformation["DispConsignorAgreement"] = "True";
                    headerInformation["ConsignorAgreement"] = string.Empty;
                }
            }

            // 作業日31列を追加する。
            if (columnDisplayList != null)
            {
                // When a list is given, it must hold at least 31 entries, because indices 0–30 are
                // read. Each label is de-padded: "07" becomes "7日".
                headerInformation.Add("WorkingDay01", RemoveZeroPadding(columnDisplayList[0]));
                headerInformation.Add("WorkingDay02", RemoveZeroPadding(columnDisplayList[1]));
                headerInformation.Add("WorkingDay03", RemoveZeroPadding(columnDisplayList[2]));
                headerInformation.Add("WorkingDay04", RemoveZeroPadding(columnDisplayList[3]));
                headerInformation.Add("WorkingDay05", RemoveZeroPadding(columnDisplayList[4]));
                headerInformation.Add("WorkingDay06", RemoveZeroPadding(columnDisplayList[5]));
                headerInformation.Add("WorkingDay07", RemoveZeroPadding(columnDisplayList[6]));
                headerInformation.Add("WorkingDay08", RemoveZeroPadding(columnDisplayList[7]));
                headerInformation.Add("WorkingDay09", RemoveZeroPadding(columnDisplayList[8]));
                headerInformation.Add("WorkingDay10", RemoveZeroPadding(columnDisplayList[9]));
                headerInformation.Add("WorkingDay11", RemoveZeroPadding(columnDisplayList[10]));
                headerInformation.Add("WorkingDay12", RemoveZeroPadding(columnDisplayList[11]));
                headerInformation.Add("WorkingDay13", RemoveZeroPadding(columnDisplayList[12]));
                headerInformation.Add("WorkingDay14", RemoveZeroPadding(columnDisplayList[13]));
                headerInformation.Add("WorkingDay15", RemoveZeroPadding(columnDisplayList[14]));
                headerInformation.Add("WorkingDay16", RemoveZeroPadding(columnDisplayList[15]));
                headerInformation.Add("WorkingDay17", RemoveZeroPadding(columnDisplayList[16]));
                headerInformation.Add("WorkingDay18", RemoveZeroPadding(columnDisplayList[17]));
                headerInformation.Add("WorkingDay19", RemoveZeroPadding(columnDisplayList[18]));
                headerInformation.Add("WorkingDay20", RemoveZeroPadding(columnDisplayList[19]));
                headerInformation.Add("WorkingDay21", RemoveZeroPadding(columnDisplayList[20]));
                headerInformation.Add("WorkingDay22", RemoveZeroPadding(columnDisplayList[21]));
                headerInformation.Add("WorkingDay23", RemoveZeroPadding(columnDisplayList[22]));
                headerInformation.Add("WorkingDay24", RemoveZeroPadding(columnDisplayList[23]));
                headerInformation.Add("WorkingDay25", RemoveZeroPadding(columnDisplayList[24]));
                headerInformation.Add("WorkingDay26", RemoveZeroPadding(columnDisplayList[25]));
                headerInformation.Add("WorkingDay27", RemoveZeroPadding(columnDisplayList[26]));
                headerInformation.Add("WorkingDay28", RemoveZeroPadding(columnDisplayList[27]));
                headerInformation.Add("WorkingDay29", RemoveZeroPadding(columnDisplayList[28]));
                headerInformation.Add("WorkingDay30", RemoveZeroPadding(columnDisplayList[29]));
                headerInformation.Add("WorkingDay31", RemoveZeroPadding(columnDisplayList[30]));
            }

            // CCUS事業者ID・現場ID
            headerInformation.Add("ccus_company_id", map.Get("ccus_company_id"));
            headerInformation.Add("site_id", map.Get("site_id"));
            headerInformation.Add("UnitPrice", map.Get("UnitPrice"));
            headerInformation.Add("cutoff_date", map.Get("cutoff_date"));
            headerInformation.Add("year", map.Get("year"));
            headerInformation.Add("month", map.Get("month"));

            // TemplateFlg is normalised: anything other than exactly "True" becomes "False".
            if (!(map.Get("TemplateFlg")).Equals("True"))
            {
                headerInformation.Add("TemplateFlg", "False");
            }
            else
            {
                headerInformation.Add("TemplateFlg", "True");
            }

            // Excel5次用
            headerInformation.Add("ConvertToExcel5Flg", "False");
            headerInformation.Add("ForCompanyConfirmation", map.Get("ForCompanyConfirmation"));

            return headerInformation;
        }

        /// <summary>
        /// Integer text loses its leading zeros and gains 日: "07" becomes "7日" and "31" becomes
        /// "31日". Any other text is returned unchanged, without the suffix.
        /// </summary>
        private string RemoveZeroPadding(string w)
        {
            if (int.TryParse(w, out int d))
            {
                return d.ToString() + "日";
            }
            return w;
        }

        /// <summary>
        /// サマリファイルを生成する
        /// </summary>
        /// <param name="outputType">出力種別(書類単位で決め打ちで持っているタグ)</param>
        /// <param name="xml">サマリファイル内容</param>
        /// <param name="outputCount">出力件数</param>
        /// <returns>生成に成功した場合true</returns>
        private bool GenerateSummaryFile(string outputType, SummaryXmlForExport xml, Dictionary<string, string> outputCount)
        {
            // The summary always goes to summary.xml in the current temporary directory, and the
            // reporter, receiver and first-tier lookups use the singleton's database control
            // rather than the caller's.
            CurrentCondition current = CurrentCondition.GetInstance();

            // 作成部
            string summaryFilePath = Path.Combine(current.TemporaryDirectoryPath, "summary.xml");

            // サマリXML作成時に、必要な項情
            string strOperationType = DataExportForm.OutputOperationTypeDefault[outputType];

            // 業務種別と処理時刻
            string[] informationTitle = new string[10];
            // Up to ten title and value slots are filled in order. countInfo is both the next
            // index and the final count: at most 8 for working reports and 5 for construction
            // reports, with the rest left null.
            string[] informationValue = new string[10];
            int countInfo = 0;
            informationTitle[countInfo] = "業務種別";
            informationValue[countInfo++] = string.Format("{0} {1}", strOperationType, DateTime.Now.ToLongTimeString());

            // 報告元
            //マスタで管理している登録の番号を取得
            string ownKyosaiKeiyakuCode = GetCorporateNumber(current.CurrentDbControl, _reportingCompanyKyosaiKeiyakuCode, _reportingCompanyBranchCode);
            informationTitle[countInfo] = "報告元";
            // The reporter's printed code is built from its code and its corporate number.
            // GetCorporateNumber reads that number from the first row of the code master, so a
            // company missing from the master throws there.
            string ownCompanyCode = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(_reportingCompanyKyosaiKeiyakuCode, ownKyosaiKeiyakuCode);
            informationValue[countInfo++] = ApplicationCommon.GetCompanyCodeAndName(ownCompanyCode, _reportingCompanyBranchCode, _reportingCompanyKyosaiKeiyakuName, "", ownKyosaiKeiyakuCode, "", false, false);

            // Construction exports leave out the receiver, first-tier and period lines.
            if (outputType != "constructionReport") //工事情報出力以外の場合
            {
                // 提出先
                //マスタで管理している登録の番号を取得
                string upperCorporateNumber = GetCorporateNumber(current.CurrentDbControl, _sendToCompanyCode, _sendToBranchCode);
                informationTitle[countInfo] = "提出先";
                string upperCompanyCode = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(_sendToCompanyCode, upperCorporateNumber);
                informationValue[countInfo++] = ApplicationCommon.GetCompanyCodeAndName(upperCompanyCode, _sendToBranchCode, _sendToCompanyName, "", upperCorporateNumber, "", false, false);
            }

            // 工事情報
            informationTitle[countInfo] = "工事情報";
            // The application construction code takes precedence over the internal code when it is
            // set.
            if (string.IsNullOrEmpty(_applicationConstructionCode))
            {
                informationValue[countInfo++] = string.Format("{0} {1}", _constructionCode, _constructionName);
            }
            else
            {
                informationValue[countInfo++] = string.Format("{0} {1}", _applicationConstructionCode, _constructionName);
            }

            // 元請会社 
            informationTitle[countInfo] = "元請会社 ";
            // The prime contractor line uses plain hyphen formatting, with no corporate-number
            // lookup.
            informationValue[countInfo++] = ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(_primeKyosaiKeiyakuCode), _primeBranchCode, _primeKyosaiKeiyakuName, "", false);

            if (outputType != "constructionReport") //工事情報出力以外の場合
            {
                // 一次会社
                //マスタで管理している登録の番号を取得
                string firstCorporateNumber = GetCorporateNumber(current.CurrentDbControl, _firstCompanyCode, _firstBranchCode);
                informationTitle[countInfo] = "一次会社";
                string firstCompanyCode = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(_firstCompanyCode, firstCorporateNumber);
                informationValue[countInfo++] = ApplicationCommon.GetCompanyCodeAndName(firstCompanyCode, _firstBranchCode, _firstCompanyName, "", firstCorporateNumber, "", false, false);
            }

            if (outputType != "constructionReport") //工事情報出力以外の場合
            {
                // 対象年月日
                informationTitle[countInfo] = "対象年月日";
                informationValue[countInfo++] = string.Format("{0} ～ {1}", YmdStr2DateStr(_reportStart), YmdStr2DateStr(_reportEnd));
            }

            // 現場ID
            if (!_siteId.Equals(""))
            {
                // The site ID line appears only when a site ID was entered.
                informationTitle[countInfo] = "現場ID";
                informationValue[countInfo++] = _siteId;
            }

            // 業務種別コード
            string strFileType = "";
            // Only the construction report is tagged Construction; both other operation types are
            // tagged WorkingHistory.
            if (outputType == "constructionReport")
            {
                strFileType = "Construction";
            }
            else
            {
                strFileType = "WorkingHistory";
            }

            // 情報欄を入れる
            xml.CountOfInformation = countInfo;
            // All ten slots are copied even when fewer were filled, so unused slots pass null
            // titles and values. CountOfInformation tells readers how many slots are valid.
            xml.Information01Title = informationTitle[0];
            xml.Information01Value = informationValue[0];
            xml.Information02Title = informationTitle[1];
            xml.Information02Value = informationValue[1];
            xml.Information03Title = informationTitle[2];
            xml.Information03Value = informationValue[2];
            xml.Information04Title = informationTitle[3];
            xml.Information04Value = informationValue[3];
            xml.Information05Title = informationTitle[4];
            xml.Information05Value = informationValue[4];
            xml.Information06Title = informationTitle[5];
            xml.Information06Value = informationValue[5];
            xml.Information07Title = informationTitle[6];
            xml.Information07Value = informationValue[6];
            xml.Information08Title = informationTitle[7];
            xml.Information08Value = informationValue[7];
            xml.Information09Title = informationTitle[8];
            xml.Information09Value = informationValue[8];
            xml.Information10Title = informationTitle[9];
            xml.Information10Value = informationValue[9];
            // This overwrites any operation type the caller set, so the summary's type always
            // follows outputType.
            xml.OperationType = strFileType;

            // 元請会社コードを入れる
            xml.PrimaryKyosaiKeiyakuCode = _primeKyosaiKeiyakuCode;

            // 元請支社コードを入れる
            xml.PrimaryBranchCode = _primeBranchCode;

            // 元請会社名を入れる
            xml.PrimaryKyosaiKeiyakuName = _primeKyosaiKeiyakuName;

            // 工事コードを入れる
            xml.ConstructionCode = _constructionCode;

            // 工事名を入れる
            xml.ConstructionName = _constructionName;

            // 工事開始日を入れる
            xml.ConstructionStartingDate = _constructionStart;

            // 工事終了日を入れる
            xml.ConstructionCompletionDate = _constructionEnd;

            // 報告書種別を入れる
            xml.ReportType = _reportType;

            // 締日を入れる
            xml.CutoffDay = _cutoffDate;

            // 一次会社情報を入れる
            xml.FirstKyosaiKeiyakuCode = _firstCompanyCode;

            // 一次支社情報を入れる
            xml.FirstBranchCode = _firstBranchCode;

            // 一次会社名情報を入れる
            xml.FirstKyosaiKeiyakuName = _firstCompanyName;

            // 提出先会社情報を入れる
            xml.UpperKyosaiKeiyakuCode = _sendToCompanyCode;

            // 提出先支社情報を入れる
            xml.UpperBranchCode = _sendToBranchCode;

            // 提出先会社名情報を入れる
            xml.UpperKyosaiKeiyakuName = _sendToCompanyName;

            // 報告元協力会社コードを入れる
            xml.ReportKyosaiKeiyakuCode = _reportingCompanyKyosaiKeiyakuCode;

            // 報告元支社コードを入れる
            xml.ReportBranchCode = _reportingCompanyBranchCode;

            // 報告元協力会社名を入れる
            xml.ReportKyosaiKeiyakuName = _reportingCompanyKyosaiKeiyakuName;

            // 対象年月（開始）を入れる
            xml.ReportStartDate = _reportStart;

            // 対象年月（終了）を入れる
            xml.ReportEndDate = _reportEnd;

            // 作成日時を入れる
            xml.CreateDate = DateTime.Now.ToString("yyyyMMddHHmmss");
            // Unlike the other fields, the electronic application status is only set here, so
            // summaries from both jobs carry it.
            xml.ElectronicApplicationStatus = _electronicApplicationStatus;

            // バージョンチェックの内容をサマリXMLファイルに記入
            string strVersion = "";
            // The enum member name is the key under which WriteVersion records the version.
            if (outputType == "constructionReport")
            {
                ColumnNameConstants.SystemCodeEnum eCode = ColumnNameConstants.SystemCodeEnum.CONSTRUCTION;
                strVersion = eCode.ToString();
            }
            else
            {
                ColumnNameConstants.SystemCodeEnum eCode = ColumnNameConstants.SystemCodeEnum.WORK_HISTORY;
                strVersion = eCode.ToString();
            }

            // WriteVersion receives the summary by ref and returns "0" on success. Any other text
            // is parsed as an int into summaryResult, and the file is not written, so callers
            // return that code.
            string version = VersionCheck.WriteVersion(current.CurrentDbControl, ref xml, strVersion);

            if (!version.Equals("0"))
            {
                summaryResult = int.Parse(version);
                return false;
            }

            //出力関数を呼び出し
            SummaryXmlForExportOperation.CreateXmlFile(summaryFilePath, xml);

            // true only after CreateXmlFile has run.
            return true;
        }

        /// <summary>
        /// 印刷年月日のリストを締日で取得
        /// </summary>
        /// <param name="cutoffDay">締日</param>
        /// <param name="reportStart">報告開始日</param>
        /// <param name="reportEnd">報告終了日</param>
        /// <returns>List<DateTime></returns>
        private List<DateTime> GetReportingListWithSelectedSpan(string cutoffDay, string reportStart, string reportEnd)
        {
            var rt = new List<DateTime>();

            //締日切り上げ作業により、終了から開始に向かって日付帯を算出
            int cutoffDate = int.Parse(cutoffDay);
            // The cutoff is parsed as an integer, so "05" and "99" both work. The bounds go
            // through DateTime.Parse and must be in a form it accepts.
            var start = DateTime.Parse(reportStart);
            var end = DateTime.Parse(reportEnd);

            // The walk goes backwards from the end. Each round asks Util.GetCutoffDate for the
            // period containing end, keeps its report date, and moves end to the day before that
            // period's date cd. The walk stops at the first report date before start.
            while (true)
            {
                Util.GetCutoffDate(end, cutoffDate, out DateTime cd, out DateTime reportD);

                // 報告日が開始日より前であるか
                if (reportD < start)
                {
                    break;
                }

                // 集計結果用に「締日」を格納
                rt.Add(reportD);

                // ループ処理用に「締日の1日前」を格納
                end = cd.AddDays(-1);
            }

            // Dates are gathered newest first, so sorting makes the output loop run oldest first.
            rt.Sort(); //ソート 報告日
            return rt;
        }

        /// <summary>
        /// 会社の表示技を取得
        /// </summary>
        /// <param name="kyosaiKeiyakuCode">kyosaiKeiyakuCode</param>
        /// <returns>会社の表示技</returns>
        private string FormatKyosaiKeiyakuCodeWithHyphen(string kyosaiKeiyakuCode)
        {
            // Codes shorter than seven characters are returned as given. Otherwise a hyphen
            // follows the first two characters, or the first three when the code starts with
            // "100": "1234567" becomes "12-34567" and "1001234" becomes "100-1234".
            int subStringIndex = 2;
            if (kyosaiKeiyakuCode.Length < 7)
            {
                return kyosaiKeiyakuCode;
            }

            if (kyosaiKeiyakuCode.Substring(0, 3) == "100")
            {
                subStringIndex = 3;
            }

            return kyosaiKeiyakuCode.Substring(0, subStringIndex) + "-" + kyosaiKeiyakuCode.Substring(subStringIndex);
        }

        /// <summary>
        /// 通知書情報を取得する。
        /// </summary>
        /// <param name="dbControl">dbControl</param>
        /// <param name="kyosaiKeiyakuCode">協力会社コード</param>
        /// <param name="branchCode">支社コード</param>
        /// <param name="constructionCode">工事コード</param>
        /// <param name="firstKyosaiKeiyakuCode">一次協力会社コード</param>
        /// <param name="firstBranchCode">一次支社コード</param>
        /// <param name="upperKyosaiKeiyakuCode">上位階層協力会社コード</param>
        /// <param name="upperBranchCode">上位階層支社コード</param>
        /// <param name="ownKyosaiKeiyakuCode">自力会社コード</param>
        /// <param name="ownBrandCode">自力支社コード</param>
        /// <param name="workingYearMonthCutoffDate">就労履歴一覧画面で検索した対象年月日</param>
        /// <returns>通知書情報DataTable。</returns>
        private DataTable GetMonthlyReport(DbControl dbControl, string kyosaiKeiyakuCode, string branchCode, string constructionCode, string firstKyosaiKeiyakuCode, string firstBranchCode, string upperKyosaiKeiyakuCode, string upperBranchCode, string ownKyosaiKeiyakuCode, string ownBrandCode, string workingYearMonthCutoffDate)
        {
            // パラメータ準備
            List<SQLiteParameter> sqlParameters = new List<SQLiteParameter>();
            // Ten values are bound by name, and both callers pass the cutoff as yyyyMMdd. The
            // table is returned as is; callers read only its first row and treat no rows as empty
            // notice data.
            sqlParameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            sqlParameters.Add(new SQLiteParameter("@branchCode", branchCode));
            sqlParameters.Add(new SQLiteParameter("@constructionCode", constructionCode));
            sqlParameters.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            sqlParameters.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            sqlParameters.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", upperKyosaiKeiyakuCode));
            sqlParameters.Add(new SQLiteParameter("@upperBranchCode", upperBranchCode));
            sqlParameters.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode));
            sqlParameters.Add(new SQLiteParameter("@ownBrandCode", ownBrandCode));
            sqlParameters.Add(new SQLiteParameter("@workingYearMonthCutoffDate", workingYearMonthCutoffDate));

            // SQL実行
            string sql = ConfirmReportFormSql.GetSqlSelectMonthlyReport();
            return dbControl.QuerySelect(sql, sqlParameters.ToArray());
        }

        /// <summary>
        /// コードマスタから法人番号を取得する。
        /// </summary>
        /// <param name="dbControl">dbControl</param>
        /// <param name="kyosaiKeiyakuCode">kyosaiKeiyakuCode</param>
        /// <param name="branchCode">branchCode</param>
        /// <returns>法人番号</returns>
        private string GetCorporateNumber(DbControl dbControl, string kyosaiKeiyakuCode, string branchCode)
        {
            // SQLiteParameter 準備
            List<SQLiteParameter> sqlParameters = new List<SQLiteParameter>();
            sqlParameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            sqlParameters.Add(new SQLiteParameter("@branchCode", branchCode));

            // SQL実行
            string sql = RensaRix.Model.Sql.DataExportFormSql.GetSqlCorporateNumber();
            DataTable dt = dbControl.QuerySelect(sql, sqlParameters.ToArray());
            // Reads the first row's corporate_number, with database nulls turned into empty
            // strings. An empty result table throws before that.
            return Util.DbNullToStringEmpty(dt.Rows[0]["corporate_number"]);
        }
    }
}
