/*
 * Backs the construction registration screen: it loads an existing construction, or the reporting
 * company's defaults for a new one, into Map, checks the edited Map, and writes it back to the
 * database. Both loaders also fill InitialDataMap, the edit-start snapshot that ValidateInputData
 * and CheckChangeItem compare against, so a load must come before validation. ValidateInputData
 * stops at the first failing rule and resets _changeCutoffDate, setting it only on a cutoff
 * change, and SaveConstructionRecord reads that flag, so validation must run before saving. Each
 * database step opens and closes the shared CurrentCondition.CurrentDbControl itself, and two
 * helpers also swap CurrentCondition's state and restore it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Define.Ver2207;
using RensaRix.Model;
using BrisaTra;
using RensaRix.ViewModel.Ver2207;

namespace RensaRix.ViewModel
{
    /// <summary>
    /// 工事登録画面のビューモデル
    /// </summary>
    public class ConstructionFormViewModel : BaseViewModel
    {
        #region static readonly

        /// <summary>
        /// Class-level logger; the load, check and save methods write exception messages and stack
        /// traces here, and the save writes its progress markers here.
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        #endregion

        #region static const

        /// <summary>
        /// ValidateInputData returns string message IDs and SaveConstructionRecord returns the
        /// SAVE_CONSTRUCTION_STATUS_* values, so these integers are separate from those results.
        /// </summary>
        public const int STATUS_OK = 0;
        public const int INFO_DATA_SAVED = 3;
        public const int CONF_WANT_CLOSE = 1;
        public const int CONF_SAVE_DATA = 11;
        public const int ERR_SAVE_DATA_FAILED = 12;

        public const int WARN_NEED_PRIME_CONTRACTOR = 41;
        public const int WARN_NEED_CONSTRUCTION_NUMBER = 42;
        public const int WARN_NEED_CONSTRUCTION_NAME = 43;
        public const int WARN_DUPRICATED_DATA = 44;

        public const int CMD_UPDATE_INPUT = 1000;
        /// <summary>
        /// Results of SaveConstructionRecord. SUCCESS means both phases worked. FAIL_INFO means the
        /// model rejected the record, FAIL_DB means the construction DB file could not be created,
        /// FAIL_TRANSACTION covers any other exception in the main transaction, and FAIL_TREE means
        /// only the construction tree step failed.
        /// </summary>
        public const int SAVE_CONSTRUCTION_STATUS_SUCCESS = 0;
        public const int SAVE_CONSTRUCTION_STATUS_FAIL_INFO = 1;
        public const int SAVE_CONSTRUCTION_STATUS_FAIL_DB = 2;
        public const int SAVE_CONSTRUCTION_STATUS_FAIL_TRANSACTION = 3;
        public const int SAVE_CONSTRUCTION_STATUS_FAIL_TREE = 4;
        #endregion

        #region property

        /// <summary>
        /// モデル
        /// </summary>
        private readonly ConstructionFormModel _model;

        /// <summary>
        /// このビューモデルで管理する連想配列
        /// </summary>
        public HashMap Map
        {
            get { return _map; }
            // The setter also hands the same HashMap instance to the model, so model queries that
            // read their own Map see the view model's current input; assign through the property
            // rather than the field to keep the two in step.
            set
            {
                this._map = value;
                this._model.Map = value;
            }
        }
        private HashMap _map;

        /// <summary>
        /// Edit-start snapshot filled by LoadData or LoadDataOnNewRecord. ValidateInputData and
        /// CheckChangeItem compare Map against it, and SaveConstructionRecord reads its cutoff_date
        /// as the closing day before the edit.
        /// </summary>
        public HashMap InitialDataMap { get; set; }

        /// <summary>
        /// フォームOKフラグ
        /// </summary>
        public bool DialogOk { get; set; }

        #endregion

        /// <summary>
        /// Reset and possibly set by each ValidateInputData call; it is true only when a
        /// twenty-zero construction code has a changed cutoff_date, and it tells
        /// SaveConstructionRecord to recompute the monthly working history.
        /// </summary>
        private bool _changeCutoffDate;

        /// <summary>
        /// 初期化
        /// </summary>
        public ConstructionFormViewModel()
        {
            // The model must exist before Map is assigned, because the Map setter writes to
            // _model.Map.
            _model = new ConstructionFormModel();
            Map = new HashMap();
            InitialDataMap = new HashMap();
        }
        /// <summary>
        /// 既存工事データの読み込み
        /// </summary>
        /// <returns></returns>
        public bool LoadData()
        {
            // Expects Map to already hold kyosai_keiyaku_code, branch_code and construction_code;
            // these three values form the lookup key for both queries below.
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");

                //連想配列にセット
                var param = new HashMap();
                param.Put("kyosai_keiyaku_code", Map.Get("kyosai_keiyaku_code"));
                param.Put("branch_code", Map.Get("branch_code"));
                param.Put("construction_code", Map.Get("construction_code"));

                // SQLを実行（工事データ取得）
                DataTable dataTable = _model.GetConstructionDataOne(CurrentCondition.CurrentDbControl, param);

                #region 工事基本情報設定

                // Only the first row is read. A query with no rows throws here, and the catch
                // turns that into a false result.
                var row = dataTable.Rows[0];
                Map.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString());
                Map.Put("branch_code", row["branch_code"].ToString());
                Map.Put("kyosai_keiyaku_name", row["kyosai_keiyaku_name"].ToString());
                Map.Put("company_name_alias", row["company_name_alias"].ToString());

                // 共済法人番号はマスタから返却される値を表示すること。
                string corporateNumber = GetCorporateNumber(Map.Get("kyosai_keiyaku_code"), Map.Get("branch_code"));
                // The corporate number comes from GetCorporateNumber, not from the construction
                // row, and the same value goes into both maps, so the snapshot matches what the
                // screen shows.
                Map.Put("corporate_number", corporateNumber);
                
                Map.Put("construction_code", row["construction_code"].ToString());
                Map.Put("construction_name", row["construction_name"].ToString());
                Map.Put("construction_name_alias", row["construction_name_alias"].ToString());
                Map.Put("business_code", row["business_code"].ToString());
                Map.Put("branch_business_code_OF_COMPANY", row["branch_business_code_OF_COMPANY"].ToString());
                Map.Put("owner_name", row["owner_name"].ToString());
                Map.Put("contractor_name", row["contractor_name"].ToString());
                Map.Put("contractor_type", row["contractor_type"].ToString());
                Map.Put("construction_starting_date", row["construction_starting_date"].ToString());
                Map.Put("construction_completion_date", row["construction_completion_date"].ToString());
                Map.Put("data_type_description", row["data_type_description"].ToString());
                Map.Put("record_status", row["record_status"].ToString());
                Map.Put("construction_status", row["construction_status"].ToString());
                Map.Put("electronic_application_status", row["electronic_application_status"].ToString());
                Map.Put("site_id", row["site_id"].ToString());
                Map.Put("jv_name", row["jv_name"].ToString());
                Map.Put("jv_status", row["jv_status"].ToString());
                Map.Put("additional_text_01", row["additional_text_01"].ToString());
                Map.Put("additional_text_02", row["additional_text_02"].ToString());
                Map.Put("additional_text_03", row["additional_text_03"].ToString());
                Map.Put("construction_company_name_alias", row["construction_company_name_alias"].ToString());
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
                Map.Put("report_type", row["report_type"].ToString());
                Map.Put("cutoff_date", row["cutoff_date"].ToString());
                Map.Put("designated_format_import_status", row["designated_format_import_status"].ToString());
                Map.Put("multiple_construction_aggregation_status", row["multiple_construction_aggregation_status"].ToString());
                Map.Put("application_construction_code", row["application_construction_code"].ToString());
                #endregion

                // SQLを実行（支店事業名取得）
                CurrentCondition.CurrentDbControl.OpenDb("");
                // Reuses the same three-key param. The first row's branch business code and name
                // go into Map, and the code also goes into the snapshot below.
                var table = _model.SearchConstructionBranchBusiness(CurrentCondition.CurrentDbControl, param);
                Map.Put("branch_business_code", table.Rows[0]["branch_business_code"].ToString());
                Map.Put("branch_business_name", table.Rows[0]["branch_business_name"].ToString());

                // Mapを保存しておいて編集開始時の状態と比較する
                InitialDataMap.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString());
                // The snapshot is copied from the row rather than from Map, so later edits to Map
                // leave it unchanged. designated_format_import_status is put into Map but not into
                // the snapshot, and branch_business_name is not put into the snapshot either.
                InitialDataMap.Put("branch_code", row["branch_code"].ToString());
                InitialDataMap.Put("kyosai_keiyaku_name", row["kyosai_keiyaku_name"].ToString());
                InitialDataMap.Put("company_name_alias", row["company_name_alias"].ToString());
                InitialDataMap.Put("corporate_number", corporateNumber);
                InitialDataMap.Put("construction_code", row["construction_code"].ToString());
                InitialDataMap.Put("construction_name", row["construction_name"].ToString());
                InitialDataMap.Put("construction_name_alias", row["construction_name_alias"].ToString());
                InitialDataMap.Put("business_code", row["business_code"].ToString());
                InitialDataMap.Put("branch_business_code", table.Rows[0]["branch_business_code"].ToString());
                InitialDataMap.Put("branch_business_code_OF_COMPANY", row["branch_business_code_OF_COMPANY"].ToString());
                InitialDataMap.Put("owner_name", row["owner_name"].ToString());
                InitialDataMap.Put("contractor_name", row["contractor_name"].ToString());
                InitialDataMap.Put("contractor_type", row["contractor_type"].ToString());
                InitialDataMap.Put("construction_starting_date", row["construction_starting_date"].ToString());
                InitialDataMap.Put("construction_completion_date", row["construction_completion_date"].ToString());
                InitialDataMap.Put("data_type_description", row["data_type_description"].ToString());
                InitialDataMap.Put("record_status", row["record_status"].ToString());
                InitialDataMap.Put("construction_status", row["construction_status"].ToString());
                InitialDataMap.Put("electronic_application_status", row["electronic_application_status"].ToString());
                InitialDataMap.Put("site_id", row["site_id"].ToString());
                InitialDataMap.Put("jv_name", row["jv_name"].ToString());
                InitialDataMap.Put("jv_status", row["jv_status"].ToString());
                InitialDataMap.Put("additional_text_01", row["additional_text_01"].ToString());
                InitialDataMap.Put("additional_text_02", row["additional_text_02"].ToString());
                InitialDataMap.Put("additional_text_03", row["additional_text_03"].ToString());
                InitialDataMap.Put("construction_company_name_alias", row["construction_company_name_alias"].ToString());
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
                InitialDataMap.Put("report_type", row["report_type"].ToString());
                InitialDataMap.Put("cutoff_date", row["cutoff_date"].ToString());
                InitialDataMap.Put("multiple_construction_aggregation_status", row["multiple_construction_aggregation_status"].ToString());
                InitialDataMap.Put("application_construction_code", row["application_construction_code"].ToString());
                if (dataTable.Rows.Count == 0)
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // Only the stack trace is logged; the caller just sees false.
                NLogger.Error(e.StackTrace);
                return false;
            }
            finally
            {
                // Runs on every exit, including the early returns, so the connection is closed
                // whether loading succeeded or failed.
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
            return true;
        }

        /// <summary>
        /// 新規工事データで使用するデータの読み込み
        /// </summary>
        /// <returns></returns>
        public bool LoadDataOnNewRecord()
        {
            // Prepares Map for a new construction from the reporting company's row, and builds a
            // snapshot in which every construction-level field is empty except the company keys,
            // name, alias, corporate number, branch business code and cutoff date.
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");

                // 報告会社共済契約者IDと報告会社支店コードで会社の基本情報を検索する
                string reporterKyosaiKeiyakuCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
                string reporterBranchCode = CurrentCondition.ReportingCompanyBranchCode;

                // SQLを実行（会社データ取得）
                var table = _model.GetCompanyData(CurrentCondition.CurrentDbControl, reporterKyosaiKeiyakuCode, reporterBranchCode);

                // Only the first company row is used; an empty result throws here and the catch
                // returns false.
                var kyosaiKeiyakuName = table.Rows[0]["kyosai_keiyaku_name"];
                var companyNameAlias = table.Rows[0]["company_name_alias"];
                var corporateNumber = table.Rows[0]["corporate_number"];
                var branchBusinessCode = table.Rows[0]["branch_business_code"];
                var cutOffDate = table.Rows[0]["cutoff_date"];

                // Mapへセット
                Map.Put("kyosai_keiyaku_code", reporterKyosaiKeiyakuCode);
                Map.Put("branch_code", reporterBranchCode);
                Map.Put("kyosai_keiyaku_name", kyosaiKeiyakuName);
                Map.Put("company_name_alias", companyNameAlias);
                Map.Put("corporate_number", corporateNumber);
                Map.Put("branch_business_code", branchBusinessCode);
                // The company's branch business code seeds both branch_business_code and
                // branch_business_code_OF_COMPANY in Map. The snapshot sets only
                // branch_business_code and leaves the _OF_COMPANY entry empty, and CheckChangeItem
                // compares only branch_business_code.
                Map.Put("branch_business_code_OF_COMPANY", branchBusinessCode);
                // Unlike the construction-based lookup in LoadData, this key includes the branch
                // business code just read.
                var param = new HashMap();
                param.Put("kyosai_keiyaku_code", reporterKyosaiKeiyakuCode);
                param.Put("branch_code", reporterBranchCode);
                param.Put("branch_business_code", branchBusinessCode);
                // SQLを実行（支店事業名取得）
                var branchBusinessTable = _model.SearchReporterBranchBusiness(CurrentCondition.CurrentDbControl, param);
                Map.Put("branch_business_name", branchBusinessTable.Rows[0]["branch_business_name"].ToString());

                // Mapを保存しておいて編集開始時の状態と比較する
                InitialDataMap.Put("kyosai_keiyaku_code", reporterKyosaiKeiyakuCode);
                InitialDataMap.Put("branch_code", reporterBranchCode);
                InitialDataMap.Put("kyosai_keiyaku_name", kyosaiKeiyakuName);
                InitialDataMap.Put("company_name_alias", companyNameAlias);
                InitialDataMap.Put("corporate_number", corporateNumber);
                InitialDataMap.Put("construction_code", "");
                InitialDataMap.Put("construction_name", "");
                InitialDataMap.Put("construction_name_alias", "");
                InitialDataMap.Put("business_code", "");
                InitialDataMap.Put("branch_business_code", branchBusinessCode);
                InitialDataMap.Put("branch_business_code_OF_COMPANY", "");
                InitialDataMap.Put("owner_name", "");
                InitialDataMap.Put("contractor_name", "");
                InitialDataMap.Put("contractor_type", "");
                InitialDataMap.Put("construction_starting_date", "");
                InitialDataMap.Put("construction_completion_date", "");
                InitialDataMap.Put("data_type_description", "");
                InitialDataMap.Put("record_status", "");
                InitialDataMap.Put("construction_status", "");
                InitialDataMap.Put("electronic_application_status", "");
                InitialDataMap.Put("site_id", "");
                InitialDataMap.Put("jv_name", "");
                InitialDataMap.Put("jv_status", "");
                InitialDataMap.Put("additional_text_01", "");
                InitialDataMap.Put("additional_text_02", "");
                InitialDataMap.Put("additional_text_03", "");
                InitialDataMap.Put("construction_company_name_alias", "");
                InitialDataMap.Put("post_code", "");
                InitialDataMap.Put("prefecture", "");
                InitialDataMap.Put("address_1", "");
                InitialDataMap.Put("address_2", "");
                InitialDataMap.Put("address_3", "");
                InitialDataMap.Put("tel", "");
                InitialDataMap.Put("fax", "");
                InitialDataMap.Put("contact_mail_address", "");
                InitialDataMap.Put("contact_department", "");
                InitialDataMap.Put("contact_position", "");
                InitialDataMap.Put("contact_person_name", "");
                InitialDataMap.Put("report_type", "");
                // The snapshot gets the company's cutoff date, while Map's cutoff_date is not set
                // by this method; the cutoff comparison in ValidateInputData uses this snapshot
                // value.
                InitialDataMap.Put("cutoff_date", cutOffDate);
                InitialDataMap.Put("multiple_construction_aggregation_status", "");
                InitialDataMap.Put("application_construction_code", "");

                if (table.Rows.Count == 0)
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // Both the message and the stack trace are logged before false is returned.
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                return false;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
            return true;
        }

        /// <summary>
        ///  表示データクリア
        /// </summary>
        public void ClearValues()
        {
            // Blanks the construction-level text fields in Map. The company keys, name, corporate
            // number, dates, cutoff date, jv fields and status fields are left as they are.
            // InitialDataMap is not touched, so CheckChangeItem still compares against the loaded
            // snapshot.
            Map.Put("prime_contractor", "");
            Map.Put("construction_code", "");
            Map.Put("construction_name", "");
            Map.Put("construction_name_alias", "");
            Map.Put("business_code", "");
            Map.Put("branch_business_code", "");
            Map.Put("owner_name", "");
            Map.Put("report_type", "");
            Map.Put("report_type_description", "");
            Map.Put("data_type_description", "");
            Map.Put("additional_text_01", "");
            Map.Put("additional_text_02", "");
            Map.Put("additional_text_03", "");
            Map.Put("construction_company_name_alias", "");
            Map.Put("post_code", "");
            Map.Put("prefecture", "");
            Map.Put("address_1", "");
            Map.Put("address_2", "");
            Map.Put("address_3", "");
            Map.Put("tel", "");
            Map.Put("fax", "");
            Map.Put("contact_mail_address", "");
            Map.Put("contact_department", "");
            Map.Put("contact_position", "");
            Map.Put("contact_person_name", "");
        }

        /// <summary>
        /// Checks Map in a fixed order and returns the first failure as a message ID, or as a
        /// message already formatted with an item name or label, or returns an empty string when
        /// everything passes. Some checks query the database. The result can also be the
        /// confirmation ID C0071, which also sets _changeCutoffDate for the save that follows.
        /// </summary>
        public string ValidateInputData()
        {
            var reporterKyosaiKeiyakuCode = Map.Get("kyosai_keiyaku_code");
            var reporterBranchCode = Map.Get("branch_code");
            var companyName = Map.Get("kyosai_keiyaku_name");

            // The non-short-circuit | evaluates all three string comparisons; the outcome is the
            // same as with ||, because each side is a plain comparison without side effects.
            if (reporterKyosaiKeiyakuCode == "" | reporterBranchCode == "" | companyName == "")
            {
                return "W0041";
            }
            var constructionCode = Map.Get("construction_code");
            if (constructionCode == "")
            {
                return "W0042";
            }

            var constructionName = Map.Get("construction_name");
            if (constructionName == "")
            {
                return "W0043";
            }

            var constructionStartingDate = Map.Get("construction_starting_date");
            if (constructionStartingDate == "")
            {
                return "W0094";
            }

            // The code must be 1 to 20 characters from the listed character class; for example,
            // "AB12" passes, while a 21-character code or one containing a space fails.
            if (!System.Text.RegularExpressions.Regex.IsMatch(constructionCode, "^[0-9a-zA-Z-_]{1,20}$"))
            {
                return "W0196";
            }

            // The 50-character limits below count UTF-16 characters of the raw value, with no
            // trimming.
            if (constructionName.Length > 50)
            {
                return "W0207";
            }
            if (Map.Get("construction_name_alias").Length > 50)
            {
                return "W0208";
            }

            var ownerName = Map.Get("owner_name");
            // Optional field: an empty owner name passes, and only a length over 50 fails; the
            // contractor name follows the same rule.
            if (ownerName != "" && ownerName.Length > 50)
            {
                return "W0209";
            }

            var contractorName = Map.Get("contractor_name");
            if (contractorName != "" && contractorName.Length > 50)
            {
                return "W0210";
            }

            var constructionCompleteDate = Map.Get("construction_completion_date");

            // The dates are compared as strings with culture-aware CompareTo, so the order holds
            // only when both values share one zero-padded, fixed-width format. An empty completion
            // date skips the check.
            if (constructionStartingDate != "" & constructionCompleteDate != "" && constructionStartingDate.CompareTo(constructionCompleteDate) > 0)
            {
                return "W0093";
            }

            // 保存判定では、見積作成フラグ＝「複数工事集約する」を指定する場合で年度が2022/4/1未満であるか
            if (Map.Get("multiple_construction_aggregation_status") == "1") {
                // Reached only when the aggregation status is "1". The start date is known to be
                // non-empty here, and it is compared with a fixed threshold date parsed the same
                // way.
                var dtConstructionStartingDate = (DateTime)Util.FormatDateTimeFromString(constructionStartingDate);
                if(dtConstructionStartingDate < (DateTime)Util.FormatDateTimeFromString("2022/04/01")) {
                    return "W0463";
                }
            }
            
            // The three additional texts and the jv name allow up to 300 characters each; empty
            // values pass.
            var additionalText01 = Map.Get("additional_text_01");
            if (additionalText01 != "" && additionalText01.Length > 300)
            {
                return "W0211";
            }
            var additionalText02 = Map.Get("additional_text_02");
            if (additionalText02 != "" && additionalText02.Length > 300)
            {
                return "W0212";
            }
            var additionalText03 = Map.Get("additional_text_03");
            if (additionalText03 != "" && additionalText03.Length > 300)
            {
                return "W0069";
            }
            var jvName = Map.Get("jv_name");
            if (jvName != "" && jvName.Length > 300)
            {
                return "W0070";
            }

            var postCode = Map.Get("post_code");
            // Runs only when post_code is non-empty and not exactly 7 characters. Then, if either
            // split part is filled, post_code_1 must be 3 characters and post_code_2 must be 4.
            // For example, post_code "123456" with parts "12" and "3456" returns W0010, while a
            // 7-character post_code skips the part checks.
            if (postCode.Length > 0 && postCode.Length != 7)
            {
                var postCode1 = Map.Get("post_code_1");
                var postCode2 = Map.Get("post_code_2");

                if (postCode1.Length > 0 || postCode2.Length > 0)
                {
                    if (postCode1.Length != 3)
                    {
                        return "W0010";
                    }
                }

                if (postCode1.Length > 0 || postCode2.Length > 0)
                {
                    if (postCode2.Length != 4)
                    {
                        return "W0011";
                    }
                }
            }
            var address1 = Map.Get("address_1");

            if (address1 != "" && address1.Length > 50)
            {
                return "W0071";
            }
            var address2 = Map.Get("address_2");

            if (address2 != "" && address2.Length > 50)
            {
                return "W0072";
            }
            var address3 = Map.Get("address_3");

            if (address3 != "" && address3.Length > 50)
            {
                return "W0073";
            }

            // The phone value is trimmed before any check. It must start with "0", and once the
            // digits are removed, the rest must be exactly two hyphens. The over-13 test, the
            // separator tests and the final length branches are each guarded on a non-empty value.
            var tel = Map.Get("tel").Trim();
            if (tel != "" && (tel.Length > 13))
            {
                return "W0012";
            }

            //0スタートー以外
            if (tel.SubstringExt(0, 1) != "" && tel.SubstringExt(0, 1) != "0")
            {
                return "W0013";
            }
            //数字以外は半角記号３ケ
            string commnet = System.Text.RegularExpressions.Regex.Replace(tel, @"[0-9]", "");
            // commnet is tel with every digit removed. For example, "0N-NNNN-NNNN" strips to "--"
            // and goes on. "0N(NNNN)NNNN" strips to "()", which has no hyphen, and returns W0014.
            // An all-digit "0NNNNNNNNN" strips to "" and returns W0012 from the next test.
            if ((commnet != "") && (!System.Text.RegularExpressions.Regex.IsMatch(commnet, @"[-]")))
            {
                return "W0014";
            }
            if (tel != "" && commnet != "--")
            {
                return "W0012";
            }

            String pattern1 = "";
            
            // With digits and two hyphens only, 12 characters means 10 digits. The four patterns
            // allow a first group of 2 to 5 digits starting with 0, a middle group that brings the
            // first two groups to 6 digits, and a last group of 4 digits; for example,
            // "0NN-NNN-NNNN" passes.
            if (tel.Length == 12)
            {
                //確認済み固定電話  0から始まり、数字、ハイフンが３つの場合
                string pattern1_1 = @"^0\d{1}-\d{4}-\d{4}$";
                string pattern1_2 = @"^0\d{2}-\d{3}-\d{4}$";
                string pattern1_3 = @"^0\d{3}-\d{2}-\d{4}$";
                string pattern1_4 = @"^0\d{4}-\d{1}-\d{4}$";
                if ((System.Text.RegularExpressions.Regex.IsMatch(tel, pattern1_1)) ||
                    (System.Text.RegularExpressions.Regex.IsMatch(tel, pattern1_2)) ||
                    (System.Text.RegularExpressions.Regex.IsMatch(tel, pattern1_3)) ||
                    (System.Text.RegularExpressions.Regex.IsMatch(tel, pattern1_4)))
                {
                    //Ok    
                }
                else
                {
                    return "W0074";
                }
            }
            else if (tel.Length == 13)
            {
                //携帯情報
                pattern1 = @"^[0-9]{3}[!-~]{1}[0-9]{4}[!-~]{1}[0-9]{4}$";
                // Thirteen characters means 11 digits. The pattern takes 3 digits, a printable
                // ASCII separator, 4 digits, a separator and 4 digits; since only hyphens are left
                // by this point, this amounts to "0NN-NNNN-NNNN".
                if (System.Text.RegularExpressions.Regex.IsMatch(tel, pattern1))
                {
                    //Ok    
                }
                else
                {
                    return "W0074";
                }
            }
            else if (0 < tel.Length)
            {
                // Any other non-empty length, such as 11 characters with two hyphens, is rejected
                // here; lengths over 13 were already caught at the start.
                return "W0012";
            }

            // Fax repeats the phone rules exactly. A bad first digit returns W0016 and a missing
            // hyphen returns W0017; every other fax failure returns W0015.
            var fax = Map.Get("fax").Trim();
            if (fax != "" && fax.Length > 13)
            {
                return "W0015";
            }

            //0スタートー以外
            if (fax.SubstringExt(0, 1) != "" && fax.SubstringExt(0, 1) != "0")
            {
                return "W0016";
            }
            //数字以外は半角記号３ケ
            string faxComment = System.Text.RegularExpressions.Regex.Replace(fax, @"[0-9]", "");
            if ((faxComment != "") && (!System.Text.RegularExpressions.Regex.IsMatch(faxComment, @"[-]")))
            {
                return "W0017";
            }
            if (fax != "" && faxComment != "--")
            {
                return "W0015";
            }

            String faxPattern1 = "";
            if (fax.Length == 12)
            {
                string faxPattern1_1 = @"^0\d{1}-\d{4}-\d{4}$";
                string faxPattern1_2 = @"^0\d{2}-\d{3}-\d{4}$";
                string faxPattern1_3 = @"^0\d{3}-\d{2}-\d{4}$";
                string faxPattern1_4 = @"^0\d{4}-\d{1}-\d{4}$";
                if ((System.Text.RegularExpressions.Regex.IsMatch(fax, faxPattern1_1)) ||
                   (System.Text.RegularExpressions.Regex.IsMatch(fax, faxPattern1_2)) ||
                   (System.Text.RegularExpressions.Regex.IsMatch(fax, faxPattern1_3)) ||
                   (System.Text.RegularExpressions.Regex.IsMatch(fax, faxPattern1_4)))
                {
                    //Ok    
                }
                else
                {
                    return "W0015";
                }
            }
            else if (fax.Length == 13)
            {
                //携帯情報
                faxPattern1 = @"^[0-9]{3}[!-~]{1}[0-9]{4}[!-~]{1}[0-9]{4}$";
                if (System.Text.RegularExpressions.Regex.IsMatch(fax, faxPattern1))
                {
                    //Ok    
                }
                else
                {
                    return "W0015";
                }
            }
            else if (0 < fax.Length)
            {
                return "W0015";
            }

            
            // The address is trimmed, and an empty one passes. A non-empty address without "@"
            // returns W0018 before the fuller IsValidEmail test, so a missing at-sign gets its own
            // message.
            var mailAddress = Map.Get("contact_mail_address").Trim();
            if (0 < mailAddress.Length)
            {
                if (!String.IsNullOrEmpty(mailAddress) && !mailAddress.Contains("@"))
                {
                    return "W0018";
                }

                if (!String.IsNullOrEmpty(mailAddress) && !BrisaTra.Util.IsValidEmail(mailAddress))
                {
                    return "W0076";
                }
            }

            var contactDepartment = Map.Get("contact_department");
            if (contactDepartment != "" && contactDepartment.Length > 50)
            {
                return "W0077";
            }

            var contactPosition = Map.Get("contact_position");
            if (contactPosition != "" && contactPosition.Length > 50)
            {
                return "W0078";
            }

            var contactPersonName = Map.Get("contact_person_name");
            if (contactPersonName != "" && contactPersonName.Length > 50)
            {
                return "W0079";
            }

            // The duplicate check runs only when the EditMode entry equals EditMode.MODIFY's text;
            // IsRegisteredConstruction queries with the whole Map. When EditMode is empty or any
            // other value, the check is skipped.
            var editMode = Map.Get("EditMode");
            if (editMode != "")
            {
                if (editMode == EditMode.MODIFY.ToString())
                {
                    if (IsRegisteredConstruction())
                    {
                        return "W0044";
                    }
                }
            }

            var branchBusinessCodeOfCompany = Map.Get("branch_business_code_OF_COMPANY");
            var electronicApplicationStatus = Map.Get("electronic_application_status");

            // 電子申請対象かつ支店事業コードが入力されていない時にエラーとする
            if (string.IsNullOrEmpty(branchBusinessCodeOfCompany) && "Y".Equals(electronicApplicationStatus))
            {
                return "W0153";
            }
            // 新規工事画面では更新対象が存在しないのでスキップする
            // ここからは修正画面のみの処理 

            var initialMultipleConstructionAggregationStatus = InitialDataMap.Get("multiple_construction_aggregation_status");

            // Applies only to a record loaded with aggregation status "1". CheckForRepresentative
            // temporarily switches CurrentCondition and the connection, and returns a message when
            // an aggregation exists and a tracked item changed.
            if ("1".Equals(initialMultipleConstructionAggregationStatus))
            {
                // 複数工事集約が存在するか確認する
                string messageId = CheckForRepresentative();
                if (!string.IsNullOrEmpty(messageId))
                {
                    return messageId;
                }
            }

            var multipleConstructionAggregationStatus = Map.Get("multiple_construction_aggregation_status");

            // For status "2", the item name from CheckChangeItem is inserted into the W0396
            // message text, so a formatted sentence comes back here instead of an ID.
            if ("2".Equals(multipleConstructionAggregationStatus))
            {
                // 複数工事集約区分を「集約しない」に変更した場合は、更新確認メッセージを出す
                var changeItemName = CheckChangeItem();
                if (!string.IsNullOrEmpty(changeItemName))
                {
                    return string.Format(ApplicationCommon.GetMessageString("W0396"), changeItemName);
                }
            }

            // 見積作成フラグまたはその状態を変更した工事かチェックする
            if ("1".Equals(multipleConstructionAggregationStatus))
            {
                // An aggregation status of "1" is refused when electronic application is "N".
                if ("N".Equals(Map.Get("electronic_application_status")))
                {
                    return "W0444";
                }
                // A temporary aggregation view model is used only for its two prorate lookups.
                // They are keyed by the company, branch and construction code taken from Map.
                var multipleConstructionAggregationFormViewModel = new MultipleConstructionAggregationFormViewModel();
                var slaveData = new AggregateConstructionSlaveData()
                {
                    KyosaiKeiyakuCode = reporterKyosaiKeiyakuCode,
                    BranchCode = reporterBranchCode,
                    ConstructionCode = constructionCode
                };
                var prorateTypeMap = multipleConstructionAggregationFormViewModel.GetProrateTypeOfProrateOriginationConstructionSave(slaveData);
                if (!string.IsNullOrEmpty(prorateTypeMap))
                {
                    // A non-empty prorate type returns the W0464 text with a label: "1" selects
                    // the first label and any other value selects the second. The destination
                    // lookup below follows the same rule.
                    return string.Format(ApplicationCommon.GetMessageString("W0464"), prorateTypeMap == "1" ? "一現場複数工事按分" : "JV工事按分");
                }

                var otherProrateTypeMap = multipleConstructionAggregationFormViewModel.GetProrateTypeOfProrateDestinationConstructionSave(slaveData);
                if (!string.IsNullOrEmpty(otherProrateTypeMap))
                {
                    return string.Format(ApplicationCommon.GetMessageString("W0464"), otherProrateTypeMap == "1" ? "一現場複数工事按分" : "JV工事按分");
                }

                // 在場、及び就労履歴を確認する
                string messageId = CheckExistWorkingHistory();
                // CheckExistWorkingHistory returns the first of three existence message IDs, or an
                // empty string when none is found or an error occurs.
                if (!string.IsNullOrEmpty(messageId))
                {
                    return messageId;
                }
            }

            // With either aggregation status, a jv_status of "1" or "2" returns W0445.
            if ("1".Equals(multipleConstructionAggregationStatus) || "2".Equals(multipleConstructionAggregationStatus)) 
            {
                if ("1".Equals(Map.Get("jv_status")) || "2".Equals(Map.Get("jv_status")))
                {
                    return "W0445";
                }

            }

            //累計情報を計算してよい場合
            //①作成年月日が"00000000000000000000"の工事(事前ﾃﾞｰﾀ)であり
            //②変更前と変更後の締日が異なっている場合（日付比較のため、変更前と変更後の締日を直接比較）
            _changeCutoffDate = false;
            // The flag is reset first on every call that gets this far. It is set only when the
            // construction code is twenty zeros and cutoff_date differs from the snapshot by
            // string comparison. Returning C0071 here skips the remaining checks, so the save that
            // follows sees the flag set.
            if (constructionCode.Equals("00000000000000000000") && Map.Get("cutoff_date") != InitialDataMap.Get("cutoff_date"))
            {
                _changeCutoffDate = true;
                return "C0071";
            }

            // When designated_format_import_status in Map is "1", the electronic application
            // status may not differ from its loaded value.
            if ("1".Equals(Map.Get("designated_format_import_status")))
            {
                if (Map.Get("electronic_application_status") != InitialDataMap.Get("electronic_application_status"))
                {
                    return "W0398";
                }
            }

            var applicationConstructionCode = Map.Get("application_construction_code");

            // Optional field. When set, it must pass the same character rule as the construction
            // code, must not already be registered, and must differ from this record's
            // construction code by ordinal Equals. The database check runs before the equality
            // test.
            if (!String.IsNullOrEmpty(applicationConstructionCode))
            {
                if (!System.Text.RegularExpressions.Regex.IsMatch(applicationConstructionCode, "^[0-9a-zA-Z-_]{1,20}$"))
                {
                    return "W0498";
                }
                if (IsRegisteredApplicationConstructionCode() || constructionCode.Equals(applicationConstructionCode))
                {
                    return "W0499";
                }
            }

            // An empty string means every check passed.
            return "";
        }

        /// <summary>
        /// 入力された工事の登録状況を確認する
        /// </summary>
        /// <returns>true=登録済、false=未登録</returns>
        public bool IsRegisteredConstruction()
        {
            // Asks the model whether the record in Map exists, and only when it does not, runs the
            // second model check on the construction code. Exceptions are printed and rethrown, so
            // they pass through ValidateInputData to its caller.
            var ret = false;
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");

                ret = _model.ConfirmRecordExistence(CurrentCondition.CurrentDbControl, Map);
                if (!ret)
                {
                    ret = _model.CheckConstructionCodeExistsInApplicationConstructionCode(CurrentCondition.CurrentDbControl, Map);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
            return ret;
        }

        /// <summary>
        /// 画面の入力内容を各マスタへ書き込む
        /// </summary>
        /// <param name="mode">EditMode.NEW / EditMode.MODIFY</param>
        /// <param name="optionCreateDb">工事DB新規作成/修正時</param>
        /// <param name="optionCreateTree">工事施工体系作成(最前面プロジェクト修正の時のみ)</param>
        /// <returns>実行状態</returns>
        public int SaveConstructionRecord(int mode, bool optionCreateDb, bool optionCreateTree) 
        {
            // status starts as success and is overwritten only on the failure paths below.
            int status = SAVE_CONSTRUCTION_STATUS_SUCCESS;

            // These numeric debug markers only trace how far the save got.
            NLogger.Debug("1000");

            try
            {
                // Phase one runs as one transaction: record save, optional history recompute,
                // optional DB file creation and the CurrentCondition update. Any exception inside
                // it rolls back the whole phase.
                CurrentCondition.CurrentDbControl.OpenDb("");

                NLogger.Debug("2000");

                // 工事データDB接続
                CurrentCondition.CurrentDbControl.BeginTransaction();//ｺﾝｶﾚﾝﾄﾄﾗﾝｻﾞｸｼｮﾝ開始

                NLogger.Debug("3000");

                //連想配列にセット
                SetUserNameInMap(Map);

                // status is set before the throw, so the catch keeps this specific code instead of
                // the generic transaction failure.
                if (!_model.SaveRecord(CurrentCondition.CurrentDbControl, Map, mode))
                {
                    status = SAVE_CONSTRUCTION_STATUS_FAIL_INFO;
                    throw new Exception("工事情報作成失敗");
                }

                var kyosaiKeiyakuCode = Map.Get("kyosai_keiyaku_code");
                var branchCode = Map.Get("branch_code");
                var constructionCode = Map.Get("construction_code");
                var beforeCutoffDate = InitialDataMap.Get("cutoff_date");
                var afterCutoffDate = Map.Get("cutoff_date");

                // Uses the flag from the latest ValidateInputData call; if validation was skipped,
                // the earlier value stays in effect.
                if (_changeCutoffDate)
                {
                    _model.UpdateWorkingHistoryMonthlyAdjustmentAndTotal(CurrentCondition.CurrentDbControl, Map);

                    var workingYearMonthList = _model.GetWorkingHistoryMonthlyCutOffDateDistinctList(CurrentCondition.CurrentDbControl, Map);

                    // cutoffDateList runs parallel to workingYearMonthList. For each entry, the
                    // first six characters plus "01" give the month's first day, GetCutoffDate
                    // with the new closing day gives the period end, and that end is stored as
                    // yyyyMMdd. Index i refers to the same month in both lists.
                    var cutoffDateList = new List<string>();
                    foreach (string wym in workingYearMonthList)
                    {
                        DateTime cutoffStartDateTime;
                        DateTime cutoffEndDateTime;
                        // A cutoff_date that does not parse throws here; the catch then rolls back
                        // and returns FAIL_TRANSACTION.
                        int chgCutoffDate = int.Parse(Map.Get("cutoff_date"));

                        BrisaTra.Util.GetCutoffDate((DateTime)BrisaTra.Util.FormatDateTimeFromString(wym.Substring(0, 6) + "01"), chgCutoffDate, out cutoffStartDateTime, out cutoffEndDateTime);

                        cutoffDateList.Add(cutoffEndDateTime.ToString("yyyyMMdd"));
                    }

                    for (int i = 0; i < workingYearMonthList.Count; i++)
                    {
                        var workingYearMonth = workingYearMonthList[i];
                        var cutoffDate = cutoffDateList[i];

                        //集計年月と締日の突合(締日更新への対応)
                        _model.UpdateWorkingYearMonthCutoffDate(CurrentCondition.CurrentDbControl, Map, workingYearMonth, cutoffDate);

                        //集計年月集計明細の締日を手間情報一覧の日付に合わせる
                        //集計年月変更の場合は、集計に使用している手間情報の日付に、累積明細の締日を合わせる
                        //締日変更の場合は、日付けの合っていない手間情報を元に補填するので、手間情報一覧の日付に合わせる
                        var mapList = _model.GetMapListForUpdateTotalStamps(CurrentCondition.CurrentDbControl, Map, afterCutoffDate, cutoffDate);
                        // Each returned row gets the recomputed period end before
                        // UpdateTotalStamps writes it back.
                        foreach (HashMap m in mapList)
                        {
                            m.Put("working_year_month_cutoff_date", cutoffDate);
                            _model.UpdateTotalStamps(CurrentCondition.CurrentDbControl, m);
                        }

                        //締日が早くなった一連の動きがある場合(年度変更後のみ)
                        if (int.Parse(afterCutoffDate) < int.Parse(beforeCutoffDate))
                        {
                            // Runs only when the new closing day is numerically below the old one;
                            // for example, an old value of 25 and a new value of 20 take this
                            // branch, while 20 to 25 skips it. The next month's period end is
                            // computed from this month's first day plus one month. Rows are added
                            // only when that end is not already one of the listed months' ends.
                            DateTime workTimeDate = (DateTime)BrisaTra.Util.FormatDateTimeFromString(workingYearMonth.Substring(0, 6) + "01");
                            DateTime cutoffStartDateTime;
                            DateTime cutoffEndDateTime;
                            BrisaTra.Util.GetCutoffDate(workTimeDate.AddMonths(1), int.Parse(Map.Get("cutoff_date")), out cutoffStartDateTime, out cutoffEndDateTime);

                            var afterMonthCutoffDate = cutoffEndDateTime.ToString("yyyyMMdd");

                            if (!cutoffDateList.Contains(afterMonthCutoffDate))
                            {
                                //集計年月集計明細(翌月)の締日を手間情報一覧の日付(翌月)に合わせる
                                //集計年月集計明細にデータが存在せず手間情報一覧にデータが存在している場合は、集計年月集計明細のデータを新たに追加する
                                var afterMonthMapList = _model.GetMapListForUpdateTotalStamps(CurrentCondition.CurrentDbControl, Map, afterCutoffDate, afterMonthCutoffDate);
                                foreach (HashMap m in afterMonthMapList)
                                {
                                    //明細書の削除及び再案内で発生する空データは除く(締日変更による空データは必要)
                                    if (m.Get("total_stamps") != "0")
                                    {
                                        // Rows whose total_stamps is exactly "0" are skipped. Each
                                        // other row is inserted with both period ends, then its
                                        // totals are updated under the next month's cutoff.
                                        _model.InsertWorkingHistoryMonthlyByBeforeMonth(CurrentCondition.CurrentDbControl, m, cutoffDate, afterMonthCutoffDate);
                                        m.Put("working_year_month_cutoff_date", afterMonthCutoffDate);
                                        _model.UpdateTotalStamps(CurrentCondition.CurrentDbControl, m);
                                    }
                                }
                            }
                        }
                    }
                }

                // 工事DBの作成
                // 既存工事修正でも、開く工事が変わっている場合はここが実行される。
                // 新規作成の場合は、入力された工事情報で取得した登録済みの工事情報データへの接続となってしまう
                // 工事マスタに入力値を保存した後のため、共済契約者ID、支店コード、工事コードから該当工事情報
                // を工事登録DB工事情報から探し出すことが出来る。

                if (optionCreateDb)
                {
                    // The reporter keys come from the ReporterKyosaiKeiyakuCode and
                    // ReporterBranchCode entries, which are separate from kyosai_keiyaku_code and
                    // branch_code. The password on CurrentCondition is cleared and then passed to
                    // CreateConstructionDbFile2.
                    string reporterKyosaiKeiyakuCode = Map.Get("ReporterKyosaiKeiyakuCode");
                    string reporterBranchCode = Map.Get("ReporterBranchCode");
                    CurrentCondition.CurrentDbPassword = "";
                    if (!CreateConstructionDbFile2(reporterKyosaiKeiyakuCode, reporterBranchCode, kyosaiKeiyakuCode, branchCode, constructionCode, CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbPassword))
                    {
                        status = SAVE_CONSTRUCTION_STATUS_FAIL_DB;
                        throw new Exception("工事情報DBファイル作成失敗");
                    }
                }

                string companyName = Map.Get("kyosai_keiyaku_name");
                string companyNameAlias = Map.Get("company_name_alias");
                string constructionName = Map.Get("construction_name");
                string constructionNameAlias = Map.Get("construction_name_alias");
                // The start and completion dates are reformatted with
                // FormatDateTimeStringChanger(..., true). The icon and application code are read
                // back through the selected-construction helpers.
                string constructionStartingDate = BrisaTra.Util.FormatDateTimeStringChanger(Map.Get("construction_starting_date"), true);
                string constructionCompleteDate = BrisaTra.Util.FormatDateTimeStringChanger(Map.Get("construction_completion_date"), true);
                string cutOffDate = Map.Get("cutoff_date");
                string reportType = Map.Get("report_type");
                string electonicApplicationStatus = Map.Get("electronic_application_status");
                string constructionIcon = GetSelectedConstructionIcon(kyosaiKeiyakuCode, branchCode, constructionCode, true);
                string applicationConstructionCode = GetSelectedApplicationConstructionCode(kyosaiKeiyakuCode, branchCode, constructionCode, true);


                // CurrentCondition is updated before the commit, so if the commit throws, the
                // database rolls back but these in-memory values remain.
                CurrentCondition.SetConstructionMainInformation(kyosaiKeiyakuCode, branchCode, constructionCode, companyName,
                                                                companyNameAlias, constructionName, constructionNameAlias,
                                                                constructionStartingDate, constructionCompleteDate, cutOffDate,
                                                                reportType, electonicApplicationStatus,
                                                                constructionIcon, applicationConstructionCode);

 
                // 書き込みをコミットする
                CurrentCondition.CurrentDbControl.CommitTransaction();

            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                // Rolls back phase one. A status already set by a specific failure is kept, and
                // anything else becomes FAIL_TRANSACTION. The method then returns without the tree
                // step or the final refresh.
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                if (status == SAVE_CONSTRUCTION_STATUS_SUCCESS)
                {
                    status = SAVE_CONSTRUCTION_STATUS_FAIL_TRANSACTION;
                }
                return status;
            }
            finally
            {
                // Closes the connection on both the commit path and the rollback path.
                CurrentCondition.CurrentDbControl.CloseDb("");
            }

            // The tree step runs in its own transaction after the first commit.
            // ChangeAttachFileAndSaveToXml is called first, and again at the end of the method. A
            // failure here sets FAIL_TREE but leaves the saved record committed.
            if (optionCreateTree)
            {
                // アタッチファイルの切り替えとセーブ
                ChangeAttachFileAndSaveToXml();
                NLogger.Debug("4. 工事施工体系作成");
                try
                {
                    CurrentCondition.CurrentDbControl.OpenDb("");
                    CurrentCondition.CurrentDbControl.BeginTransaction();//ｺﾝｶﾚﾝﾄﾄﾗﾝｻﾞｸｼｮﾝ開始

                    // Updates the tree row if one exists, otherwise inserts one. Exactly one
                    // affected record counts as success; any other count throws and is rolled
                    // back.
                    bool treeExists = _model.IsConstructionTreeExists(CurrentCondition.CurrentDbControl, Map);
                    int ret = 0;

                    if (treeExists)
                    {
                        ret = _model.UpdateConstructionTree(CurrentCondition.CurrentDbControl, Map);
                    }
                    else
                    {
                        ret = _model.InsertConstructionTree(CurrentCondition.CurrentDbControl, Map);
                    }
                    if (ret != 1)
                    {
                        throw new Exception("工事施工体系作成エラー：レコード件数＝" + ret);
                    }
                    CurrentCondition.CurrentDbControl.CommitTransaction();
                }
                catch (Exception e)
                {
                    CurrentCondition.CurrentDbControl.RollbackTransaction();
                    Console.WriteLine(e);
                    NLogger.Error(e.Message);
                    NLogger.Error(e.StackTrace);
                    status = SAVE_CONSTRUCTION_STATUS_FAIL_TREE;
                }
                finally
                {
                    CurrentCondition.CurrentDbControl.CloseDb("");
                }
            }

            // Runs whenever phase one committed, including when the tree step failed.
            SetConstructionInfoToCurrentConditionCore();

            ChangeAttachFileAndSaveToXml();

            return status;
        }

        /// <summary>
        /// Temporarily points CurrentCondition at the record being edited, reattaches the DB
        /// control, and asks whether an aggregation exists for the reporting company and this
        /// construction code. If it does, W0462 is returned when the reported change is the
        /// aggregation status, and otherwise a W0396 text naming the item. Because CheckChangeItem
        /// reports the last differing item, W0462 comes back only when the aggregation status is
        /// the only one of the four tracked items that changed.
        /// </summary>
        private string CheckForRepresentative()
        {
            var messageId = "";
            try
            {
                // Must run before SetConstructionMainInformation; LoadInstance in finally restores
                // the state saved here.
                CurrentCondition.SaveInstance();

                var kyosaiKeiyakuCode = Map.Get("kyosai_keiyaku_code");
                var branchCode = Map.Get("branch_code");
                var constructionCode = Map.Get("construction_code");
                var companyName = Map.Get("kyosai_keiyaku_name");
                var companyNameAlias = Map.Get("company_name_alias");
                var constructionName = Map.Get("construction_name");
                var constructionNameAlias = Map.Get("construction_name_alias");
                var constructionStartingDate = BrisaTra.Util.FormatDateTimeStringChanger(Map.Get("construction_starting_date"), true);
                var constructionCompleteDate = BrisaTra.Util.FormatDateTimeStringChanger(Map.Get("construction_completion_date"), true);
                var cutOffDate = Map.Get("cutoff_date");
                var reportType = Map.Get("report_type");
                var electonicApplicationStatus = Map.Get("electronic_application_status");
                // The icon and application construction code are passed as empty strings here,
                // whereas the save path looks them up.
                var constructionIcon = "";
                var applicationConstructionCode = "";
                CurrentCondition.SetConstructionMainInformation(kyosaiKeiyakuCode, branchCode, constructionCode, companyName,
                                                                companyNameAlias, constructionName, constructionNameAlias,
                                                                constructionStartingDate, constructionCompleteDate, cutOffDate,
                                                                reportType, electonicApplicationStatus,
                                                                constructionIcon, applicationConstructionCode);

                // 現在のコネクションが工事DBだった場合は、一旦デタッチする(そうしないと工事DBへの接続が継続してしまう)
                CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl,  CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword, false);

                CurrentCondition.CurrentDbControl.OpenDb(string.Empty);
                var param = new HashMap();
                // The key uses the reporting company and branch from CurrentCondition, not Map's
                // kyosai_keiyaku_code and branch_code.
                param.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);//今表示している会社(支店)はそのまま入力されている
                param.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);
                param.Put("construction_code", Map.Get("construction_code"));

                if (_model.IsMultipleConstructionAggregationExists(CurrentCondition.CurrentDbControl, param))
                {
                    var changeItemName = CheckChangeItem();

                    if (!string.IsNullOrEmpty(changeItemName))
                    {
                        if (changeItemName == "複数工事集約区分")
                        {
                            messageId = "W0462";
                        }
                        else
                        {
                            messageId = string.Format(ApplicationCommon.GetMessageString("W0396"), changeItemName);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                // On error an empty message is returned, and ValidateInputData treats that as
                // passing.
                return "";
            }
            finally
            {
                // Order matters here: the connection is closed, the saved CurrentCondition is
                // restored, and then the attach file is switched and saved to match the restored
                // state.
                CurrentCondition.CurrentDbControl.CloseDb(string.Empty);
                CurrentCondition.LoadInstance();
                ChangeAttachFileAndSaveToXml();
            }
            return messageId;
        }

        /// <summary>
        /// Compares four fields between the snapshot and Map with ordinal string inequality, and
        /// returns the Japanese label of the last one that differs, or an empty string when none
        /// differ. The order is aggregation status, branch business code, construction status, then
        /// electronic application status; for example, changing both the first and the last returns
        /// the electronic application label.
        /// </summary>
        private string CheckChangeItem()
        {
            var ret = "";

            var initialMultipleConstructionAggregationStatus = InitialDataMap.Get("multiple_construction_aggregation_status");
            var multipleConstructionAggregationStatus = Map.Get("multiple_construction_aggregation_status");

            if (initialMultipleConstructionAggregationStatus != multipleConstructionAggregationStatus)
            {
                ret = "複数工事集約区分";
            }

            var initialBranchBusinessCode = InitialDataMap.Get("branch_business_code");
            var branchBusinessCode = Map.Get("branch_business_code");

            if (initialBranchBusinessCode != branchBusinessCode)
            {
                ret = "支店事業コード";
            }

            var initialConstructionStatus = InitialDataMap.Get("construction_status");
            var constructionStatus = Map.Get("construction_status");

            if (initialConstructionStatus != constructionStatus)
            {
                ret = "工事区分";
            }

            var initialElectronicApplicationStatus = InitialDataMap.Get("electronic_application_status");
            var electronicApplicationStatus = Map.Get("electronic_application_status");

            if (initialElectronicApplicationStatus != electronicApplicationStatus)
            {
                ret = "電子申請区分";
            }

            return ret;
        }

        /// <summary>
        /// 在場情報、就労履歴、施工体制履歴情報をチェックする
        /// </summary>
        /// <returns></returns>
        private string CheckExistWorkingHistory()
        {
            // Uses the same CurrentCondition swap as CheckForRepresentative, then runs three
            // existence checks in priority order: working history returns W0397, construction and
            // worker returns W0446, and subcontractor tree returns W0455. The first hit returns at
            // once, and finally still restores the saved state.
            var message = "";
            try
            {
                CurrentCondition.SaveInstance();

                var kyosaiKeiyakuCode = Map.Get("kyosai_keiyaku_code");
                var branchCode = Map.Get("branch_code");
                var constructionCode = Map.Get("construction_code");
                var companyName = Map.Get("kyosai_keiyaku_name");
                var companyNameAlias = Map.Get("company_name_alias");
                var constructionName = Map.Get("construction_name");
                var constructionNameAlias = Map.Get("construction_name_alias");
                var constructionStartingDate = BrisaTra.Util.FormatDateTimeStringChanger(Map.Get("construction_starting_date"), true);
                var constructionCompleteDate = BrisaTra.Util.FormatDateTimeStringChanger(Map.Get("construction_completion_date"), true);
                var cutOffDate = Map.Get("cutoff_date");
                var reportType = Map.Get("report_type");
                var electonicApplicationStatus = Map.Get("electronic_application_status");
                var constructionIcon = "";
                var applicationConstructionCode = "";
                CurrentCondition.SetConstructionMainInformation(kyosaiKeiyakuCode, branchCode, constructionCode, companyName,
                                                                companyNameAlias, constructionName, constructionNameAlias,
                                                                constructionStartingDate, constructionCompleteDate, cutOffDate,
                                                                reportType, electonicApplicationStatus,
                                                                constructionIcon, applicationConstructionCode);

                // 現在のコネクションが工事DBだった場合は、一旦デタッチする(そうしないと工事DBへの接続が継続してしまう)
                CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword, false);

                CurrentCondition.CurrentDbControl.OpenDb(string.Empty);
                var param = new HashMap();
                param.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);//今表示している会社(支店)はそのまま入力されている
                param.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);
                param.Put("construction_code", Map.Get("construction_code"));

                if (_model.IsWorkingHistoryExists(CurrentCondition.CurrentDbControl, param))
                {
                    message = "W0397";
                    return message;
                }
                if (_model.IsConstructionAndWorkerExists(CurrentCondition.CurrentDbControl, param))
                {
                    message = "W0446";
                    return message;
                }
                if (_model.IsSubcontractorConstructionTreeExists(CurrentCondition.CurrentDbControl, param))
                {
                    message = "W0455";
                    return message;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                // On error an empty message is returned, so ValidateInputData goes on to its later
                // checks.
                return "";
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb(string.Empty);
                CurrentCondition.LoadInstance();
                ChangeAttachFileAndSaveToXml();
            }
            return message;
        }


        /// <summary>
        /// 適用工事コードの重複チェックを行う
        /// </summary>
        /// <returns>true=重複あり、false=重複なし</returns>
        private bool IsRegisteredApplicationConstructionCode()
        {
            // Opens the shared DB control around one model check. Exceptions are printed and
            // rethrown, so they reach ValidateInputData's caller.
            var ret = false;
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");

                ret = _model.CheckApplicationConstructionCode(CurrentCondition.CurrentDbControl, Map);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
            return ret;
        }
    }
}
