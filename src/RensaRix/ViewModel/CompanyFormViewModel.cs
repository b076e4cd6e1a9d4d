/*
 * Backs the company information entry screen. Field values live in the string map Map: LoadData
 * fills it from the company table, ValidateInputData checks it and returns the first warning ID or
 * an empty string, and SaveRecord writes it inside a transaction. The class also creates a
 * company's per-year SQLite database and its registration record, plus two fixed-code
 * constructions (the own construction and the private aggregation construction), each with its
 * holding tree. Most methods open CurrentCondition.CurrentDbControl, work, and close it again. The
 * construction methods temporarily repoint the shared CurrentCondition with SaveInstance and
 * LoadInstance, so each switch must be undone in a set order.
 */
using System.Collections.Generic;
using RensaRix.Common;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.Model.Sql;
using BrisaTra;
using BrisaTra.UndoControls;
using RensaRix.Define.Ver2201;
using System.Text.RegularExpressions;

namespace RensaRix.ViewModel
{
    public class CompanyFormViewModel : BaseViewModel
    {
        /// <summary>
        /// Class-wide NLog logger. Save, create and search failures are logged here with message
        /// and stack trace. IsThereCompanyWithPrimaryKey and IsExistOwnConstruction only print the
        /// exception to the console.
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Modelクラスのインスタンス
        /// </summary>
        private readonly CompanyFormModel _model;

        /// <summary>
        /// 企業情報入力画面の表示、入力された値を格納しておくkeyと値のセット
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// 企業情報入力画面の初期表示時の企業情報
        /// </summary>
        public HashMap InitialDataMap { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CompanyFormViewModel()
        {
            // Both maps start empty. The form puts its field values into Map before calling the
            // methods below, and LoadData overwrites both maps from the database.
            Map = new HashMap();
            InitialDataMap = new HashMap();
            _model = new CompanyFormModel();
        }

        /// <summary>
        /// 企業情報データを取得する
        /// </summary>
        public bool LoadData()
        {
            // The connection is closed again before the row count is inspected, so the returned
            // DataTable is used after CloseDb. There is no try block here, so a failing query or
            // open propagates to the caller.
            CurrentCondition.CurrentDbControl.OpenDb();

            DataTable dt = _model.GetCompanyData(CurrentCondition.CurrentDbControl, Map.Get("kyosai_keiyaku_code"), Map.Get("branch_code"));

            CurrentCondition.CurrentDbControl.CloseDb();

            // No company for this code and branch: the method returns false and leaves Map and
            // InitialDataMap as they were.
            if (0 == dt.Rows.Count)
            {
                return false;
            }

            // Only the first row is read; any further rows with the same code and branch are
            // ignored.
            DataRow row = dt.Rows[0];

            // Each column is converted with ToString, so a database NULL (DBNull) becomes an empty
            // string. That gives the later Trim calls in ValidateInputData a string to work on for
            // these 23 keys.
            Map.Put("company_type", row["company_type"].ToString());
            Map.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString());
            Map.Put("corporate_number", row["corporate_number"].ToString());
            Map.Put("branch_code", row["branch_code"].ToString());
            Map.Put("branch_business_code", row["branch_business_code"].ToString());

            Map.Put("ccus_company_id", row["ccus_company_id"].ToString());

            Map.Put("kyosai_keiyaku_name", row["kyosai_keiyaku_name"].ToString());
            Map.Put("post_code", row["post_code"].ToString());
            Map.Put("prefecture", row["prefecture"].ToString());
            Map.Put("address_1", row["address_1"].ToString());
            Map.Put("address_2", row["address_2"].ToString());
            Map.Put("address_3", row["address_3"].ToString());
            Map.Put("tel", row["tel"].ToString());
            Map.Put("fax", row["fax"].ToString());
            Map.Put("contact_mail_address", row["contact_mail_address"].ToString());
            Map.Put("contact_department", row["contact_department"].ToString());
            Map.Put("contact_position", row["contact_position"].ToString());
            Map.Put("contact_person_name", row["contact_person_name"].ToString());
            Map.Put("company_name_alias", row["company_name_alias"].ToString());
            Map.Put("report_type", row["report_type"].ToString());
            Map.Put("cutoff_date", row["cutoff_date"].ToString());
            Map.Put("data_type", row["data_type"].ToString());
            Map.Put("record_status", row["record_status"].ToString());

            // The same 23 values go into a second map. Later edits the form makes to Map therefore
            // leave this loaded snapshot unchanged.
            InitialDataMap.Put("company_type", row["company_type"].ToString());
            InitialDataMap.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString());
            InitialDataMap.Put("corporate_number", row["corporate_number"].ToString());
            InitialDataMap.Put("branch_code", row["branch_code"].ToString());
            InitialDataMap.Put("branch_business_code", row["branch_business_code"].ToString());
            InitialDataMap.Put("ccus_company_id", row["ccus_company_id"].ToString());
            InitialDataMap.Put("kyosai_keiyaku_name", row["kyosai_keiyaku_name"].ToString());
            InitialDataMap.Put("post_code", row["post_code"].ToString());
            InitialDataMap.Put("prefecture", row["prefecture"].ToString());
            InitialDataMap.Put("address_1", row["address_1"].ToString());
            InitialDataMap.Put("address_2", row["address_2"].ToString());
            InitialDataMap.Put("address_3", row["address_3"].ToString());
            InitialDataMap.Put("tel", row["tel"].ToString());
            InitialDataMap.Put("fax", row["fax"].ToString());
            InitialDataMap.Put("contact_mail_address", row["contact_mail_address"].ToString());
            InitialDataMap.Put("contact_department", row["contact_department"].ToString());
            InitialDataMap.Put("contact_position", row["contact_position"].ToString());
            InitialDataMap.Put("contact_person_name", row["contact_person_name"].ToString());
            InitialDataMap.Put("company_name_alias", row["company_name_alias"].ToString());
            InitialDataMap.Put("report_type", row["report_type"].ToString());
            InitialDataMap.Put("cutoff_date", row["cutoff_date"].ToString());
            InitialDataMap.Put("data_type", row["data_type"].ToString());
            InitialDataMap.Put("record_status", row["record_status"].ToString());

            return true;
        }

        /// <summary>
        ///  企業情報テーブルに主キー（共済契約者コード、法人番号）の企業レコードが存在するか
        /// </summary>
        public bool IsThereCompanyWithPrimaryKey()
        {
            // Starts as false, so a lookup that throws is reported as no existing company.
            bool isThereCompany = false;

            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                // The model receives the whole Map and reads the key fields it needs from it.
                isThereCompany = _model.ConfirmRecordExistence(CurrentCondition.CurrentDbControl, Map);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            // Runs after the try/catch, both when the lookup succeeded and when it threw.
            CurrentCondition.CurrentDbControl.CloseDb();

            return isThereCompany;
        }

        /// <summary>
        /// 本店の中にすでに同じ共済契約者コードの自社工事が存在
        /// </summary>
        public bool IsExistOwnConstruction()
        {
            bool isExistOwnConstruction = false;

            try
            {
                // Snapshot of CurrentCondition taken before it is repointed at the company's own
                // construction. LoadInstance after the catch restores it.
                CurrentCondition.SaveInstance();
                var __companyCode = Map.Get("kyosai_keiyaku_code");
                var __branchCode = Map.Get("branch_code");
                CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = __companyCode;
                CurrentCondition.ReportingCompanyBranchCode = __branchCode;
                // Switches to the company's own construction context. The contract code and branch
                // are passed for the reporting company and for the other company slots; every
                // remaining field is empty.
                CurrentCondition.SetConstructionAllInformation(__companyCode, __branchCode,
                    "", "", "", "", "", "", "", "", "",
                    __companyCode, __branchCode, "", "", __companyCode, __branchCode, "", "", "", "", "", "", "", "");

                // Re-attaches the connection to CurrentDbFilePath as it stands after the context
                // switch, so the existence query runs against that database rather than the
                // previous one.
                CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl,
                    CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword);
                CurrentCondition.CurrentDbControl.OpenDb();

                isExistOwnConstruction = _model.IsExistOwnConstruction(CurrentCondition.CurrentDbControl, Map);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            // The restore steps follow the catch, so they also run when the query threw. The order
            // matters: close the current connection, reload the snapshot, then re-attach to the
            // restored path.
            CurrentCondition.CurrentDbControl.CloseDb();
            CurrentCondition.LoadInstance();
            CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl,
                CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword);

            return isExistOwnConstruction;
        }

        /// <summary>
        /// 企業レコードをテーブルに保存
        /// </summary>
        /// <param name="mode">
        /// 企業情報モード(1:POST 2:PATCH)
        /// </param>
        public bool SaveRecord(int mode)
        {
            // Stays false unless the model call completes; an exception rolls back and leaves it
            // false.
            bool saveData = false;
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();

                // The write runs inside a transaction, so an exception from the model rolls back
                // any partial insert or update.
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // mode selects insert (1) or update (2), as the summary states. The transaction is
                // committed whenever no exception is thrown, and the model's return value becomes
                // the result.
                saveData = _model.SaveRecord(CurrentCondition.CurrentDbControl, Map, mode);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
            }
            finally
            {
                // Closing happens in finally, so it follows both the commit and the rollback path.
                CurrentCondition.CurrentDbControl.CloseDb();
            }

            return saveData;
        }

        /// <summary>
        /// 自社工事の新規作成
        /// </summary>
        public bool CreateOwnConstruction(int editMode, string constructionStartingDate = "")
        {
            bool createOwnConstruction = false;

            try
            {
                // editMode 1 takes no snapshot, so CurrentCondition stays switched to the new
                // construction after the call. Any other value restores the earlier context in the
                // finally block.
                if (editMode != 1)
                {
                    // 変更される前のcurrentにあるデータをセーブしておく
                    CurrentCondition.SaveInstance();
                }

                // Fixed identity and status values for this construction. The twenty-character
                // code is also part of the construction database key and the CurrentCondition
                // entry below.
                const string constructionCode = "00000000000000000000";
                const string constructionName = "自社工事";
                const string dataType = "1";
                const string reportType = "1";
                const string recordStatus = "Y";
                const string constructionStatus = "1";
                const string eApplicationStatus = "Y";

                // 締日
                string cutoffDate = Map.Get("cutoff_date");

                // 施工開始年月日
                if (string.IsNullOrEmpty(constructionStartingDate))
                {
                    // No start date was given, so today's date is used as eight digits in yyyyMMdd
                    // form; this is the form stored in the map below.
                    constructionStartingDate = DateTime.Today.ToString("yyyyMMdd");
                }
                else
                {
                    // A supplied date is converted with flag false, and that result is what Map
                    // receives. CurrentCondition later receives the flag-true conversion of the
                    // same value.
                    constructionStartingDate = Util.FormatDateTimeStringChanger(constructionStartingDate, false);
                }

                // 共済契約者コード
                string companyCode = Map.Get("kyosai_keiyaku_code");
                // 共済契約者名
                string companyKyosaiKeiyakuName = Map.Get("kyosai_keiyaku_name");
                // 支店コード
                string branchCode = Map.Get("branch_code");
                // 業者事業所コード
                string branchBusinessCode = Map.Get("branch_business_code");
                // 法人番号
                string corporateNumber = Map.Get("corporate_number");
                // 企業名
                string companyName = Map.Get("kyosai_keiyaku_name");
                // 企業名カナ
                string compayAliasName = Map.Get("company_name_alias");
                // 工事名カナ
                string constructionAliasName = Map.Get("construction_name_alias");
                // 施工終了年月日
                string constructionCompletionDate = Map.Get("construction_completion_date");
                // 届出区分
                string reportTypeKind = Map.Get("report_type");

                // 工事情報データベース名作成
                bool createResult = CreateConstructionDbFile(companyCode, branchCode, companyCode, branchCode, constructionCode);
                // A failed database creation is only logged. The method still switches the company
                // connection and goes on to insert the records.
                if (!createResult)
                {
                    // The log key is a plain concatenation. For example, code 5212345 and branch
                    // 001 give 52123450015212345001 followed by the twenty-character construction
                    // code.
                    string key = companyCode + branchCode + companyCode + branchCode + constructionCode;
                    NLogger.Error("工事情報DBを作成できませんでした。 key = " + key);
                }

                // 表示データと企業を接続
                this.ChangeCompanyConnection(companyCode, branchCode, branchBusinessCode, companyName, compayAliasName, corporateNumber);
                // 工事アイコンを取得
                string constructionIcon = GetSelectedConstructionIcon(companyCode, branchCode, constructionCode);
                // The icon and application construction code are looked up for this construction
                // key before CurrentCondition is pointed at it, and both are then handed to
                // SetConstructionMainInformation.
                string applicationConstructionCode = this.GetSelectedApplicationConstructionCode(companyCode, branchCode, constructionCode);
                // 工事情報を作成して保存
                CurrentCondition.SetConstructionMainInformation(companyCode, branchCode, constructionCode, companyName, compayAliasName, constructionName, constructionAliasName,
                Util.FormatDateTimeStringChanger(constructionStartingDate, true), Util.FormatDateTimeStringChanger(constructionCompletionDate, true),
                cutoffDate, reportTypeKind, eApplicationStatus, constructionIcon, applicationConstructionCode);
                // 設定を保存
                ChangeAttachFileAndSaveToXml();
                // HashMapに値をセット
                Map.Put("branch_business_code", "0000000");
                // From here Map is changed in place. The construction fields below, and the branch
                // business code overwritten just above with a fixed seven-character value, stay in
                // Map after the method returns.
                Map.Put("construction_code", constructionCode);
                Map.Put("construction_name", constructionName);
                Map.Put("data_type", dataType);
                Map.Put("report_type", reportType);
                Map.Put("record_status", recordStatus);
                Map.Put("construction_status", constructionStatus);
                Map.Put("electronic_application_status", eApplicationStatus);
                Map.Put("construction_starting_date", constructionStartingDate);
                Map.Put("cutoff_date", cutoffDate);
                Map.Put("USER_NAME", CurrentCondition.UserName);
                // This aggregation flag is 0 here; CreatePrivateConstruction writes 1 for its
                // construction.
                Map.Put("multiple_construction_aggregation_status", "0");
                Map.Put("application_construction_code", applicationConstructionCode);

                // The construction insert and the tree insert share one transaction on the newly
                // attached connection. A failure in the tree insert therefore also rolls back the
                // construction record.
                CurrentCondition.CurrentDbControl.OpenDb();
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // 自社工事の新規作成
                createOwnConstruction = _model.CreateOwnConstruction(CurrentCondition.CurrentDbControl, Map, "2308");

                // The company is recorded as the first, upper and own company of its own
                // construction. These keys must be in Map before InsertConstructionTree reads it.
                Map.Put("first_kyosai_keiyaku_code", companyCode);
                Map.Put("first_branch_code", branchCode);
                Map.Put("first_kyosai_keiyaku_name", companyKyosaiKeiyakuName);
                Map.Put("upper_kyosai_keiyaku_code", companyCode);
                Map.Put("upper_branch_code", branchCode);
                Map.Put("upper_kyosai_keiyaku_name", companyKyosaiKeiyakuName);
                Map.Put("own_kyosai_keiyaku_code", companyCode);
                Map.Put("own_branch_code", branchCode);
                Map.Put("own_kyosai_keiyaku_name", companyKyosaiKeiyakuName);

                // 自社工事の保有情報ツリー作成
                ConstructionFormModel constructionFormModel = new ConstructionFormModel();
                // A separate model class writes the holding tree through the same open connection
                // and transaction.
                constructionFormModel.InsertConstructionTree(CurrentCondition.CurrentDbControl, Map);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // After rollback the result stays false. The code after the finally block still
                // runs.
                CurrentCondition.CurrentDbControl.RollbackTransaction();
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
                // Restores the pre-call CurrentCondition and rewrites the settings file, undoing
                // the context switch made above.
                if (editMode != 1)
                {
                    // 変更される前のcurrentにあるデータをロードする
                    CurrentCondition.LoadInstance();
                    ChangeAttachFileAndSaveToXml();
                }
            }

            // Runs after the finally block in both modes, including after a failure. It refreshes
            // CurrentCondition's construction information and then saves the settings once more.
            SetConstructionInfoToCurrentConditionCore();

            ChangeAttachFileAndSaveToXml();

            return createOwnConstruction;
        }

        /// <summary>
        /// 入力値の妥当性を検証
        /// </summary>
        public string ValidateInputData(bool isReference = false)
        {
            // Checks stop at the first failure and return its warning ID, and an empty result
            // means every check passed. The order below therefore decides which message the user
            // sees when several fields are wrong.
            string resultId = "";
            //------------------------
            // 自社工事共通チェック
            //------------------------
            // 共済契約者コード
            var kyosaiKeiyakuCode = Map.Get("kyosai_keiyaku_code").Trim();

            // 法人番号
            var corporateNumber = Map.Get("corporate_number").Trim();

            // 法人番号があり、13桁でない
            if (corporateNumber.Length > 0
                && !Regex.IsMatch(corporateNumber, @"^[0-9]{13}$"))
            {
                // A corporate number, when given, must be exactly 13 digits. For example,
                // 1234567890123 passes, while 12345 or a value containing letters returns W0149.
                resultId = WarningMessageID.W0149;
                return resultId;
            }

            // 共済契約者コードと法人番号がどちらもない場合
            if (string.IsNullOrEmpty(kyosaiKeiyakuCode)
                && string.IsNullOrEmpty(corporateNumber))
            {
                // At least one of the two identifiers is required; both blank returns W0001.
                resultId = WarningMessageID.W0001;
                return resultId;
            }

            // 共済契約者コードがある
            if (string.IsNullOrEmpty(corporateNumber))
            {
                // 共済契約者コードがありかつ共済契約者コードが不正
                if (!Regex.IsMatch(kyosaiKeiyakuCode, @"^[0-9]{7}$"))
                {
                    // The contract code rules apply only when no corporate number is given; with a
                    // corporate number, the contract code is not checked here at all. In that case
                    // the code must be exactly seven digits.
                    resultId = WarningMessageID.W0008;
                    return resultId;
                }

                // Reference mode skips the range checks below and accepts any seven digits.
                if (isReference == false)
                {
                    var kyosaiKeiyakuCodePattern1 =
                        @"^[0-9]{7}$";
                    var kyosaiKeiyakuCodePattern2 =
                        @"^(00)[0-9]{5}$";
                    var kyosaiKeiyakuCodePattern3 =
                        @"^((5[1-9])|([6-8][0-9])|(9[0-7]))[0-9]{5}$";    // 51-97
                    var kyosaiKeiyakuCodePattern4 =
                        @"^(100)[0-9]{4}$";
                    // Pattern 5 matches any two digits followed by five zeros, for example
                    // 5200000.
                    var kyosaiKeiyakuCodePattern5 =
                        @"^([0-9]{2})(0{5})$";

                    // A code ending in five zeros is rejected with W0112 even though it is seven
                    // digits.
                    if (Regex.IsMatch(kyosaiKeiyakuCode, kyosaiKeiyakuCodePattern1, RegexOptions.IgnoreCase) == false
                        || Regex.IsMatch(kyosaiKeiyakuCode, kyosaiKeiyakuCodePattern5, RegexOptions.IgnoreCase) == true)
                    {
                        resultId = WarningMessageID.W0112;
                        return resultId;
                    }

                    // The code must also start with 00, with a two-digit prefix from 51 to 97, or
                    // with 100. For example, 5212345 and 1001234 pass, while 4012345 and 9812345
                    // return W0112.
                    if (Regex.IsMatch(kyosaiKeiyakuCode, kyosaiKeiyakuCodePattern2, RegexOptions.IgnoreCase) == false
                        && Regex.IsMatch(kyosaiKeiyakuCode, kyosaiKeiyakuCodePattern3, RegexOptions.IgnoreCase) == false
                        && Regex.IsMatch(kyosaiKeiyakuCode, kyosaiKeiyakuCodePattern4, RegexOptions.IgnoreCase) == false)
                    {
                        resultId = WarningMessageID.W0112;
                        return resultId;
                    }
                }
            }

            // 支店コードがない
            if (String.IsNullOrEmpty(Map.Get("branch_code").Trim()))
            {
                // A branch code must be present after trimming; its format is checked further
                // down.
                resultId = WarningMessageID.W0002;
                return resultId;
            }

            // The duplicate-key lookup runs only when Map's EditMode entry is non-empty. It opens
            // and closes the database itself, and a lookup error counts as no duplicate.
            if ((Map.Get("EditMode") != "") && IsThereCompanyWithPrimaryKey())
            {
                resultId = WarningMessageID.W0019;
                return resultId;
            }

            // 業者事業所コード
            if (String.IsNullOrEmpty(Map.Get("branch_business_code").Trim()))
            {
                // The next checks only test that required fields are non-blank after trimming.
                // Each missing field has its own warning ID, tested in this fixed order.
                resultId = WarningMessageID.W0146;
                return resultId;
            }

            // 事業所名称がない
            if (String.IsNullOrEmpty(Map.Get("kyosai_keiyaku_name").Trim()))
            {
                resultId = WarningMessageID.W0003;
                return resultId;
            }

            // 郵便番号がない
            if (String.IsNullOrEmpty(Map.Get("post_code").Trim()))
            {
                resultId = WarningMessageID.W0004;
                return resultId;
            }

            // 都道府県がない
            if (String.IsNullOrEmpty(Map.Get("prefecture").Trim()))
            {
                resultId = WarningMessageID.W0005;
                return resultId;
            }

            // 市区郡町村がない
            if (String.IsNullOrEmpty(Map.Get("address_1").Trim()))
            {
                resultId = WarningMessageID.W0006;
                return resultId;
            }

            // 住所2がない
            if (String.IsNullOrEmpty(Map.Get("address_2").Trim()))
            {
                resultId = WarningMessageID.W0007;
                return resultId;
            }

            // 支店コードが3桁でない
            string branchcode = Map.Get("branch_code").Trim();
            // The branch code must be exactly three digits. For example, 001 passes, while 01 or
            // 0A1 returns W0009.
            if (branchcode.Length != 3 || !Regex.IsMatch(branchcode, "^[0-9]+$"))
            {
                resultId = WarningMessageID.W0009;
                return resultId;
            }

            // 郵便番号の左3桁が3桁の数字を含んでいない
            if (!Regex.IsMatch(Map.Get("post_code_1").Trim(), @"^[0-9]{3}$"))
            {
                // The postal code is validated as two separate entries, post_code_1 and
                // post_code_2. These are not the combined post_code whose presence was tested
                // above.
                resultId = WarningMessageID.W0010;
                return resultId;
            }

            // 郵便番号の右4桁が4桁の数字を含んでいない
            if (!Regex.IsMatch(Map.Get("post_code_2").Trim(), @"^[0-9]{4}$"))
            {
                resultId = WarningMessageID.W0011;
                return resultId;
            }

            // 企業TELが0から始まっていない
            string tel_1 = Util.SubstringExt(Map.Get("tel"), 0, 1).Trim();
            // Only the first character of the untrimmed phone value is examined. An empty phone
            // passes this check and every later one, so the phone is optional.
            if ((tel_1 != "") && (tel_1 != "0"))
            {
                resultId = WarningMessageID.W0013;
                return resultId;
            }

            // 記号を削除して数字判別
            string tel = Map.Get("tel").Trim();
            // Removing all digits leaves only the separators; for example, 03-1234-5678 leaves --.
            // A non-empty remainder with no hyphen, such as the () in 03(1234)5678, returns W0014.
            var symbol = Regex.Replace(tel.Trim(), @"[0-9]", "");
            if (!String.IsNullOrEmpty(symbol))
            {
                if (!Regex.IsMatch(symbol, @"[-]"))
                {
                    resultId = WarningMessageID.W0014;
                    return resultId;
                }
            }
            // A non-empty number must contain exactly two non-digit characters, both hyphens. For
            // example, 0312345678 leaves an empty remainder and returns W0012, and 03-1234-56-78
            // leaves --- and also fails.
            if (!String.IsNullOrEmpty(tel) && symbol != "--")
            {
                resultId = WarningMessageID.W0012;
                return resultId;
            }

            var numberTel = "";
            // With exactly two hyphens, the total length selects the layout. Length 12 is a
            // ten-digit number split 2-4-4, 3-3-4, 4-2-4 or 5-1-4; length 13 is split 3-4-4, e.g.
            // 090-1234-5678. Any other non-zero length fails.
            switch (tel.Length)
            {
                case 12:
                    var pattern1 = @"^0\d{1}-\d{4}-\d{4}$";
                    var pattern2 = @"^0\d{2}-\d{3}-\d{4}$";
                    var pattern3 = @"^0\d{3}-\d{2}-\d{4}$";
                    var pattern4 = @"^0\d{4}-\d{1}-\d{4}$";
                    if (!Regex.IsMatch(tel, pattern1) &&
                        !Regex.IsMatch(tel, pattern2) &&
                        !Regex.IsMatch(tel, pattern3) &&
                        !Regex.IsMatch(tel, pattern4))
                    {
                        resultId = WarningMessageID.W0012;
                        return resultId;
                    }
                    break;
                case 13:
                    // [!-~] would allow any printable ASCII separator, but the earlier check has
                    // already limited the separators to two hyphens.
                    numberTel = @"^[0-9]{3}[!-~]{1}[0-9]{4}[!-~]{1}[0-9]{4}$";
                    if (!Regex.IsMatch(tel, numberTel))
                    {
                        resultId = WarningMessageID.W0012;
                        return resultId;
                    }
                    break;
                default:
                    // For example, an 11-character value such as 03-123-4567 falls through to here
                    // and returns W0012.
                    if (tel.Length > 0)
                    {
                        return WarningMessageID.W0012;
                    }
                    break;
            }

            // 企業FAXが0から始まっていない
            string fax1 = Util.SubstringExt(Map.Get("fax"), 0, 1).Trim();
            // The fax number follows the same rules as the phone number. It uses its own warning
            // IDs: W0016 for the leading digit, W0017 for separators without a hyphen, and W0015
            // for the layout.
            if ((fax1 != "") && (fax1 != "0"))
            {
                resultId = WarningMessageID.W0016;
                return resultId;
            }

            // 記号を削除して数字判別
            string faxNumber = Map.Get("fax").Trim();
            var symbolFax = Regex.Replace(faxNumber.Trim(), @"[0-9]", "");
            if (!String.IsNullOrEmpty(symbolFax))
            {
                if (!Regex.IsMatch(symbolFax, @"[-]"))
                {
                    resultId = WarningMessageID.W0017;
                    return resultId;
                }
            }

            if (!String.IsNullOrEmpty(faxNumber) && symbolFax != "--")
            {
                resultId = WarningMessageID.W0015;
                return resultId;
            }

            var numberTelFax = "";
            // The length switch mirrors the phone number's. For example, 06-1234-5678 (12
            // characters) and 090-1234-5678 (13) pass.
            switch (faxNumber.Length)
            {
                case 12:
                    var patternFax1 = @"^0\d{1}-\d{4}-\d{4}$";
                    var patternFax2 = @"^0\d{2}-\d{3}-\d{4}$";
                    var patternFax3 = @"^0\d{3}-\d{2}-\d{4}$";
                    var patternFax4 = @"^0\d{4}-\d{1}-\d{4}$";
                    if (!Regex.IsMatch(faxNumber, patternFax1) &&
                        !Regex.IsMatch(faxNumber, patternFax2) &&
                        !Regex.IsMatch(faxNumber, patternFax3) &&
                        !Regex.IsMatch(faxNumber, patternFax4))
                    {
                        resultId = WarningMessageID.W0015;
                        return resultId;
                    }
                    break;
                case 13:
                    numberTelFax = @"^[0-9]{3}[!-~]{1}[0-9]{4}[!-~]{1}[0-9]{4}$";
                    if (!Regex.IsMatch(faxNumber, numberTelFax))
                    {
                        resultId = WarningMessageID.W0015;
                        return resultId;
                    }
                    break;
                default:
                    if (faxNumber.Length > 0)
                    {
                        return WarningMessageID.W0015;
                    }
                    break;
            }

            // 担当者メールアドレス
            var contactMail = Map.Get("contact_mail_address").Trim();
            // The mail address is optional. A non-empty value must contain @ (W0018) and then pass
            // Util.IsValidEmail (W0056).
            if (contactMail.Length > 0)
            {
                if (!String.IsNullOrEmpty(contactMail) && !contactMail.Contains("@"))
                {
                    resultId = WarningMessageID.W0018;
                    return resultId;
                }

                // RFCに準拠したメールアドレスかを判定する
                if (!String.IsNullOrEmpty(contactMail) && !Util.IsValidEmail(contactMail))
                {
                    resultId = WarningMessageID.W0056;
                    return resultId;
                }
            }

            var ccusCompanyId = Map.Get("ccus_company_id").Trim();
            // The CCUS company ID is optional. When given it must be 14 digits, so a 13-digit
            // value returns W0250, and it must not already be recorded for this contract code
            // (W0262).
            if (ccusCompanyId != "")
            {
                if (ccusCompanyId.Length != 14 || !Regex.IsMatch(ccusCompanyId, "^[0-9]+$"))
                {
                    resultId = WarningMessageID.W0250;
                    return resultId;
                }

                if (CheckExitsCcusCompanyId(kyosaiKeiyakuCode, branchcode, ccusCompanyId))
                {
                    resultId = WarningMessageID.W0262;
                    return resultId;
                }
            }

            // In CCUS run mode only branch code 000 is accepted.
            if (IsRunModeCcus(false))
            {
                if (!Map.Get("branch_code").Trim().Equals("000"))
                {
                    resultId = WarningMessageID.W0507;
                    return resultId;
                }
            }

            // Reached only when every check passed; resultId is still empty here.
            return resultId;
        }

        /// <summary>
        /// 使っているメモリ上で保持するCurrentConditionクラスのメンバ変数および記録しているXMLファイルを変更する。
        /// </summary>
        public void SaveCurrentConditionAndXml()
        {
            // 各種情報を取得
            GetRegeisteredCompany(out string companyCode, out string branchCode, out string branchBusinessCode, out string corpratNumber,
                out string compName, out string compAliasName, out string regType, out string registeredAt);

            // CurrentConditionクラスの保持している情報を変更(報告している法人)
            CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = companyCode;
            // The registered company read above also becomes the reporting company held in memory.
            CurrentCondition.ReportingCompanyBranchCode = branchCode;
            CurrentCondition.ReportingCompanyKyosaiKeiyakuName = compName;
            CurrentCondition.ReportingCompanyCompanyNameAlias = compAliasName;
            CurrentCondition.ReportingCompanyCorporateNumber = corpratNumber;

            // XMLファイルの保持している情報を変更
            CurrentCondition.RegisteredCompanyKyosaiKeiyakuCode = companyCode;
            CurrentCondition.RegisteredCompanyBranchCode = branchCode;
            CurrentCondition.RegisteredCompanyBranchBusinessCode = branchBusinessCode;
            CurrentCondition.RegisteredCompanyKyosaiKeiyakuName = compName;
            CurrentCondition.RegisteredCompanyCompanyNameAlias = compAliasName;
            CurrentCondition.RegisteredCompanyCorporateNumber = corpratNumber;
            // Company type and registration time have no Reporting* counterpart; they are set only
            // on the Registered* fields before the settings are saved.
            CurrentCondition.RegisteredCompanyCompanyType = regType;
            CurrentCondition.RegisteredCompanyRegisteredAt = registeredAt;

            // CurrentConditionクラスのメンバ変数の値をXMLファイルに保存する
            SaveXmlFileFromCurrentCondition();
        }

        /// <summary>
        /// 企業情報で保存する時、企業情報データベース(共済契約者コード_支店コード.db)を作る。
        /// </summary>
        public bool CreateCompanyDbFile(string kyosaiKeiyakuCode, string branchCode)
        {
            // The year folder is the calendar year of the local clock at call time, so calls made
            // just before and just after new year land in different folders.
            DateTime currentDateTime = DateTime.Now;
            int fiscalYear = currentDateTime.Year;
            string fiscalYearStr = fiscalYear.ToString();

            // 企業フォルダ/年度
            string fiscalYearDir = Path.Combine(CurrentCondition.CompaniesDirectoryPath, fiscalYearStr);

            // 共済契約者コード_支店コード.sqlite3
            string dbFileName = kyosaiKeiyakuCode + "_" + branchCode + ".sqlite3";

            // For example, contract code 5212345 and branch 001 give companies folder / year /
            // 5212345_001.sqlite3.
            string dbFilePath = Path.Combine(fiscalYearDir, dbFileName);

            // ファイル名に使えるか確認
            int errCode;
            // An unusable path stops the method before anything is created; the errCode from
            // Util.IsValidFileName is only logged.
            if (!Util.IsValidFileName(dbFilePath, out errCode))
            {
                NLogger.Warn("CreateCompanyDbFile() Create company database failed. reason = " + errCode.ToString());
                return false;
            }

            // 既存DBファイル存在チェック
            bool dbFileExist = File.Exists(dbFilePath);
            // An existing file counts as success and no registration record is written. Calling
            // again for the same company and year therefore adds no second registration.
            if (dbFileExist)
            {
                return true;
            }

            // 年度フォルダがなければ作る
            Directory.CreateDirectory(fiscalYearDir);

            CurrentCondition.DefaultCompanyDbPassword = "";

            // 企業情報データベースのテーブル作成・初期レコード作成
            List<string> createTableSql = InitializeDatabaseSql.GetSqlCreateTableForCompany();
            // Creates the new SQLite file with its tables. The registration that follows is
            // written through CurrentDbControl, which is a different connection from this new
            // file.
            var createDbResult = new InitializeDatabaseModel().InitializeDatabase(createTableSql, dbFilePath, CurrentCondition.DefaultCompanyDbPassword, false);
            if (InitializeDatabaseModel.InitializeDatabaseResult.Error == createDbResult)
            {
                NLogger.Error("Create company database failed. path = " + dbFilePath);
                return false;
            }

            // Tracks whether the registration committed. When it did not, the finally block
            // deletes the newly created file, so no unregistered database file stays in the year
            // folder.
            bool commitDbFlag = true;
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // 企業情報登録
                _model.CreateCompanyInformation(CurrentCondition.CurrentDbControl, kyosaiKeiyakuCode, branchCode, fiscalYearStr, dbFileName, CurrentCondition.UserName);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                commitDbFlag = false;
                // The return inside catch still runs the finally block, which closes the
                // connection and removes the file.
                return false;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
                if (!commitDbFlag)
                {
                    if (!Util.DeleteFile(dbFilePath))
                    {
                        NLogger.Error("Delete file failed. path = " + dbFilePath);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 作業対象企業が報告対象企業であるか
        /// </summary>
        public bool IsThisCompanyReporter(string kyosaiKeiyakuCode, string branchCode)
        {
            // Both the code and the branch must equal the reporting company's values exactly, with
            // ordinal string comparison and no trimming.
            if ((CurrentCondition.ReportingCompanyKyosaiKeiyakuCode == kyosaiKeiyakuCode) &&
                (CurrentCondition.ReportingCompanyBranchCode == branchCode))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reports whether the company's registered database is actually on disk. The registration
        /// supplies the file name and year folder, and both the record and the file must exist.
        /// </summary>
        public bool IsExistsCompanyDbFile(string kyosaiKeiyakuCode, string branchCode)
        {
            string fiscalYear;
            string fileName = GetCompanyDbFileName(kyosaiKeiyakuCode, branchCode, out fiscalYear);
            // An empty file name means there is no registration record for this code and branch.
            if (string.IsNullOrEmpty(fileName))
            {
                NLogger.Info("tr_company_fileにレコードがない。 kyosaiKeiyakuCode=" + kyosaiKeiyakuCode + " branchCode=" + branchCode);
                return false;
            }
            // The path is built as server top directory / companies directory / year / file name.
            var path = Path.Combine(CurrentCondition.ServerTopDirectory, ApplicationCommon.GetCompaniesDirecotryPath());
            path = Path.Combine(path, fiscalYear);
            path = Path.Combine(path, fileName);
            if (!File.Exists(path))
            {
                NLogger.Warn("tr_company_fileにレコードはあるが、ファイルがない。 kyosaiKeiyakuCode=" + kyosaiKeiyakuCode + " branchCode=" + branchCode + " path=" + path);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills the name text box from office CSV data for a recognised contract code, and asks
        /// before overwriting a different name already typed.
        /// </summary>
        public void SearchKyosaiKeiyakuNameByKyosaiKeiyakuCode(Form form, string kyosaiKeiyakuCode, ref UndoTextBox kyosaiKeiyakuNameText)
        {
            string kyosaiKeiyakuCodePattern1 = @"^(00)[0-9]{5}$";
            string kyosaiKeiyakuCodePattern2 = @"^((5[1-9])|([6-8][0-9])|(9[0-7]))[0-9]{5}$";    // 51-97
            string kyosaiKeiyakuCodePattern3 = @"^(100)[0-9]{4}$";

            // Only codes with a 00, 51–97 or 100 prefix are looked up. Anything else, including a
            // code of the wrong length, returns without a message.
            if (Regex.IsMatch(kyosaiKeiyakuCode, kyosaiKeiyakuCodePattern1, RegexOptions.IgnoreCase) == false
                && Regex.IsMatch(kyosaiKeiyakuCode, kyosaiKeiyakuCodePattern2, RegexOptions.IgnoreCase) == false
                && Regex.IsMatch(kyosaiKeiyakuCode, kyosaiKeiyakuCodePattern3, RegexOptions.IgnoreCase) == false)
            {
                return;
            }

            string kyosaiKeiyakuName;
            CsvResult csvResult = SearchKyosaiKeiyakuNameByKyosaiKeiyakuCode(kyosaiKeiyakuCode, out kyosaiKeiyakuName);
            // Ignore, which signals a read error, falls through the switch with no message and no
            // change to the box.
            switch (csvResult)
            {
                case CsvResult.NotFound:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(form, WarningMessageID.W0327);
                    return;
                case CsvResult.Found:
                    // csvから取得した"共済契約者名"をセットして良いか
                    bool okFlag = false;
                    // An empty box is filled silently, and a different name needs a Yes from the
                    // user. An identical name leaves okFlag false, so the box is not touched.
                    if (kyosaiKeiyakuNameText.Text.Length == 0)
                    {
                        okFlag = true;
                    }
                    else if (!kyosaiKeiyakuNameText.Text.Equals(kyosaiKeiyakuName))
                    {
                        // The confirmation message is formatted with the name found in the CSV
                        // file.
                        string mStr = string.Format(ApplicationCommon.GetMessageString(InformationMessageID.C0066), kyosaiKeiyakuName);
                        if (DialogResult.Yes == ApplicationCommon.MessageBoxQuestionYesNo(form, mStr))
                        {
                            okFlag = true;
                        }
                    }
                    if (okFlag)
                    {
                        kyosaiKeiyakuNameText.Text = kyosaiKeiyakuName;
                    }
                    break;
            }
        }
        #region Enum
        /// <summary>
        /// 営業所CSVから共済契約者名を取得する際のStatus
        /// </summary>
        private enum CsvResult
        {
            /// <summary>
            /// 見つからない
            /// </summary>
            NotFound,
            /// <summary>
            /// 見つかった
            /// </summary>
            Found,
            /// <summary>
            /// スルー（取得中にエラーが発生）
            /// </summary>
            Ignore
        }
        #endregion
        /// <summary>
        /// Looks in update.csv first and then in a CSV file chosen by code prefix. Any exception
        /// yields Ignore, including a non-numeric version or a code shorter than three characters.
        /// </summary>
        private CsvResult SearchKyosaiKeiyakuNameByKyosaiKeiyakuCode(string kyosaiKeiyakuCode, out string kyosaiKeiyakuName)
        {
            kyosaiKeiyakuName = string.Empty;
            kyosaiKeiyakuCode = kyosaiKeiyakuCode.Trim();
            try
            {
                // The database is opened only to read the stored office-file version. The finally
                // block closes it on every return path.
                CurrentCondition.CurrentDbControl.OpenDb();

                SearchKyosaiKeiyakuCompany searchCompany = new SearchKyosaiKeiyakuCompany();
                bool officeFlag = false;
                searchCompany.SetOfficeCsvDirectory(CurrentCondition.OfficeDirectoryPath);
                List<SearchKyosaiKeiyakuCompany.OfficeCsv> list = new List<SearchKyosaiKeiyakuCompany.OfficeCsv>();
                // update.csv is used only when it is read successfully and has at least one entry.
                if (searchCompany.GetOfficeCsvs("update.csv", out list))
                {
                    if (0 < list.Count)
                    {
                        officeFlag = true;
                    }
                }
                if (officeFlag)
                {
                    // The first entry's code field is parsed as the update file's version and
                    // compared with the version stored in system settings. Update entries are
                    // searched only when the file's version is the same or newer.
                    var latestVersion = list[0].KyosaiKeiyakuCode;
                    var version = _model.GetSystemSettingVersion(CurrentCondition.CurrentDbControl, ColumnNameConstants.SystemCodeEnum.OFFICE_FILE.ToString());
                    if (int.Parse(latestVersion) >= int.Parse(version))
                    {
                        foreach (SearchKyosaiKeiyakuCompany.OfficeCsv obj in list)
                        {
                            string kyosaiKeiyaku = obj.KyosaiKeiyakuCode;
                            if (kyosaiKeiyakuCode.Equals(kyosaiKeiyaku))
                            {
                                kyosaiKeiyakuName = obj.KyosaiKeiyakuName;
                                return CsvResult.Found;
                            }
                        }
                    }
                }

                //リフォームの共済契約者コードは100で始まり頭２桁だと他のコードと被る為、先に判定
                string fileName = string.Empty;
                // For example, 1001234 is looked up in 100.csv and 5212345 in 52.csv.
                if (kyosaiKeiyakuCode.Substring(0, 3).Equals("100"))
                {
                    fileName = kyosaiKeiyakuCode.Substring(0, 3) + ".csv";
                }
                else
                {
                    fileName = kyosaiKeiyakuCode.Substring(0, 2) + ".csv";
                }

                List<SearchKyosaiKeiyakuCompany.OfficeCsv> officeList = new List<SearchKyosaiKeiyakuCompany.OfficeCsv>();
                // The result of this read is not checked; an empty list simply leads to NotFound.
                searchCompany.GetOfficeCsvs(fileName, out officeList);
                foreach (SearchKyosaiKeiyakuCompany.OfficeCsv obj in officeList)
                {
                    string kyosaiKeiyaku = obj.KyosaiKeiyakuCode;
                    if (kyosaiKeiyakuCode.Equals(kyosaiKeiyaku))
                    {
                        kyosaiKeiyakuName = obj.KyosaiKeiyakuName;
                        return CsvResult.Found;
                    }
                }

                return CsvResult.NotFound;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);

                return CsvResult.Ignore;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// CCUS事業者IDの重複チェック
        /// </summary>
        private bool CheckExitsCcusCompanyId(string kyosaiKeiyakuCode, string branchCode, string ccusCompanyId)
        {
            // Starts as true, so if the lookup throws, the ID is reported as already used and
            // validation stops with W0262.
            var existsRecordName = true;

            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();

                existsRecordName = _model.CheckExistsRecordCcusCompanyId(CurrentCondition.CurrentDbControl, kyosaiKeiyakuCode, ccusCompanyId);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }

            return existsRecordName;
        }

        /// <summary>
        /// 本店の業者事業所レコードが無ければ追加する
        /// </summary>
        public void SaveBranchBusiness(HashMap map)
        {
            // Works on the map passed in, not on Map. The fixed branch business code written into
            // that map stays there after the call.
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();

                SetUserNameInMap(map);

                map.Put("branch_business_code", "0000000");

                DataTable dt = _model.GetBranchBusiness(CurrentCondition.CurrentDbControl, map);

                // An existing row returns before any transaction begins; the finally block still
                // closes the connection.
                if (0 < dt.Rows.Count)
                {
                    return;
                }

                // The transaction begins only after the existence check, so it covers just the
                // insert of the new row.
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // 本店のみのレコードを追加
                map.Put("branch_business_name", "（本店）");
                map.Put("validity_status", "1");
                _model.InsertBranchBusiness(CurrentCondition.CurrentDbControl, map);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 本店の中にすでに同じ共済契約者コードの民間工事集約用工事が存在
        /// </summary>
        public bool IsExistPrivateConstruction()
        {
            var isExistPrivateConstruction = false;
            try
            {
                // Same context switch as IsExistOwnConstruction, except that the restore steps
                // here sit in the finally block.
                CurrentCondition.SaveInstance();

                string companyCode = Map.Get("kyosai_keiyaku_code");
                string branchCode = Map.Get("branch_code");

                CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = companyCode;
                CurrentCondition.ReportingCompanyBranchCode = branchCode;

                CurrentCondition.SetConstructionAllInformation(companyCode, branchCode,
                    "", "", "", "", "", "", "", "", "",
                    companyCode, branchCode, "", "", companyCode, branchCode, "", "", "", "", "", "", "", "");

                CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl,
                    CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword);
                CurrentCondition.CurrentDbControl.OpenDb();

                // A fresh map holding only the three key fields is passed, with the fixed private
                // construction code. Map is not changed by this check.
                var hashMap = new HashMap();
                hashMap.Put("kyosai_keiyaku_code", companyCode);
                hashMap.Put("branch_code", branchCode);
                hashMap.Put("construction_code", "11111111111111111111");

                isExistPrivateConstruction = _model.IsExistPrivateConstruction(CurrentCondition.CurrentDbControl, hashMap);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }
            finally
            {
                // The order matters here too: close, reload the snapshot, then re-attach the
                // connection to the restored path.
                CurrentCondition.CurrentDbControl.CloseDb();
                CurrentCondition.LoadInstance();
                CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl,
                    CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword);
            }

            return isExistPrivateConstruction;
        }

        /// <summary>
        /// 民間工事集約用工事の新規作成
        /// </summary>
        public bool CreatePrivateConstruction(int editMode, string version = "2308")
        {
            bool createOwnConstruction = false;

            try
            {
                // Same editMode rule as CreateOwnConstruction: 1 keeps the new context, and other
                // values restore the previous one in finally.
                if (editMode != 1)
                {
                    // 変更される前のcurrentにあるデータをセーブしておく
                    CurrentCondition.SaveInstance();
                }

                // This fixed code differs from the own construction's. It is the same code
                // IsExistPrivateConstruction queries, and it becomes part of the construction
                // database key.
                const string constructionCode = "11111111111111111111";
                const string constructionName = "民間工事集約用工事";
                const string dataType = "1";
                const string reportType = "1";
                const string recordStatus = "Y";
                const string constructionStatus = "1";
                const string eApplicationStatus = "Y";

                // 締日
                string cutoffDate = Map.Get("cutoff_date");

                // 施工開始年月日
                string constructionStartingDate = "2022/04/01".Replace("/", "");

                // 共済契約者コード
                string companyCode = Map.Get("kyosai_keiyaku_code");
                // 共済契約者名
                string companyKyosaiKeiyakuName = Map.Get("kyosai_keiyaku_name");
                // 支店コード
                string branchCode = Map.Get("branch_code");
                // 業者事業所コード
                string branchBusinessCode = Map.Get("branch_business_code");
                // 法人番号
                string corporateNumber = Map.Get("corporate_number");
                // 企業名
                string companyName = Map.Get("kyosai_keiyaku_name");
                // 企業名カナ
                string compayAliasName = Map.Get("company_name_alias");
                // 工事名カナ
                string constructionAliasName = Map.Get("construction_name_alias");
                // 施工終了年月日
                string constructionCompletionDate = Map.Get("construction_completion_date");
                // 届出区分
                string reportTypeKind = Map.Get("report_type");

                // 工事情報データベース名作成
                bool createResult = CreateConstructionDbFile(companyCode, branchCode, companyCode, branchCode, constructionCode);
                // As in CreateOwnConstruction, a failed database creation is only logged and
                // processing continues.
                if (!createResult)
                {
                    string key = companyCode + branchCode + companyCode + branchCode + constructionCode;
                    NLogger.Error("工事情報DBを作成できませんでした。 key = " + key);
                }

                // 表示データと企業を接続
                this.ChangeCompanyConnection(companyCode, branchCode, branchBusinessCode, companyName, compayAliasName, corporateNumber);
                // 工事アイコンを取得
                string constructionIcon = GetSelectedConstructionIcon(companyCode, branchCode, constructionCode);
                string applicationConstructionCode = GetSelectedApplicationConstructionCode(companyCode, branchCode, constructionCode);
                // 工事情報を作成して保存
                CurrentCondition.SetConstructionMainInformation(companyCode, branchCode, constructionCode, companyName, compayAliasName, constructionName, constructionAliasName,
                Util.FormatDateTimeStringChanger(constructionStartingDate, true), Util.FormatDateTimeStringChanger(constructionCompletionDate, true),
                cutoffDate, reportTypeKind, eApplicationStatus, constructionIcon, applicationConstructionCode);
                // 設定を保存
                ChangeAttachFileAndSaveToXml();

                // HashMapに値をセット
                if (string.IsNullOrEmpty(branchBusinessCode))
                {
                    // Unlike CreateOwnConstruction, a non-empty branch business code from Map is
                    // kept. Only an empty one is replaced by the fixed value.
                    Map.Put("branch_business_code", "0000000");
                }
                else
                {
                    Map.Put("branch_business_code", branchBusinessCode);
                }
                Map.Put("construction_code", constructionCode);
                Map.Put("construction_name", constructionName);
                Map.Put("data_type", dataType);
                Map.Put("report_type", reportType);
                Map.Put("record_status", recordStatus);
                Map.Put("construction_status", constructionStatus);
                Map.Put("electronic_application_status", eApplicationStatus);
                Map.Put("construction_starting_date", constructionStartingDate);
                Map.Put("cutoff_date", cutoffDate);
                Map.Put("USER_NAME", CurrentCondition.UserName);
                // Aggregation flag 1 marks this construction as the aggregation target.
                Map.Put("multiple_construction_aggregation_status", "1");
                Map.Put("application_construction_code", applicationConstructionCode);

                // The insert and the tree share one transaction. version is passed through to the
                // model and defaults to the same value CreateOwnConstruction uses.
                CurrentCondition.CurrentDbControl.OpenDb();
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // 民間工事集約用工事の新規作成
                createOwnConstruction = _model.CreateOwnConstruction(CurrentCondition.CurrentDbControl, Map, version);

                // The company is again its own first, upper and own company, and these keys must
                // be in Map before the tree insert reads it.
                Map.Put("first_kyosai_keiyaku_code", companyCode);
                Map.Put("first_branch_code", branchCode);
                Map.Put("first_kyosai_keiyaku_name", companyKyosaiKeiyakuName);
                Map.Put("upper_kyosai_keiyaku_code", companyCode);
                Map.Put("upper_branch_code", branchCode);
                Map.Put("upper_kyosai_keiyaku_name", companyKyosaiKeiyakuName);
                Map.Put("own_kyosai_keiyaku_code", companyCode);
                Map.Put("own_branch_code", branchCode);
                Map.Put("own_kyosai_keiyaku_name", companyKyosaiKeiyakuName);

                // 保有情報ツリー作成
                ConstructionFormModel constructionFormModel = new ConstructionFormModel();
                constructionFormModel.InsertConstructionTree(CurrentCondition.CurrentDbControl, Map);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
                // Restores the pre-call CurrentCondition and its settings file when editMode is
                // not 1.
                if (editMode != 1)
                {
                    // 変更される前のcurrentにあるデータをロードする
                    CurrentCondition.LoadInstance();
                    ChangeAttachFileAndSaveToXml();
                }
            }

            // Runs in both modes and after failures, as in CreateOwnConstruction, followed by
            // another settings save.
            SetConstructionInfoToCurrentConditionCore();

            ChangeAttachFileAndSaveToXml();

            return createOwnConstruction;
        }
    }
}
