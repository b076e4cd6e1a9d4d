/*
 * Reads the registered company, the reporting company and the selected construction from the
 * database named in CurrentCondition, and writes the selected construction's first-tier and upper
 * company back into CurrentCondition. Every query goes through QueryOnCurrentDb, which runs a
 * BaseModel call either on the caller's open DbControl or on a separate connection that it opens
 * and closes itself. Most methods build a HashMap of keys taken from CurrentCondition (the
 * reporting company or the selected contractor and construction) and read only the first returned
 * row. An empty result becomes "", null, false or None rather than an error.
 */
using System;
using System.Data;
using System.Linq;
using RensaRix.Define;
using RensaRix.Model;
using SqliteController;

namespace RensaRix.ViewModel
{
    /// <summary>
    /// 基底ViewModel：登録会社・報告会社・選択中の工事の情報取得
    /// </summary>
    public partial class BaseViewModel
    {
        #region 会社
        /// <summary>
        /// 登録会社（会社区分1,2）を取得する
        /// </summary>
        /// <returns>登録会社があればtrue</returns>
        public bool GetRegeisteredCompany(out string kyosaiKeiyakuCode, out string branchCode, out string branchBusinessCode,
            out string corporateNumber, out string kyosaiKeiyakuName, out string companyNameAlias, out string companyType, out string registeredAt)
        {
            // Every out value is set before the first return, as C# requires, so callers get empty
            // strings on the failure paths too.
            kyosaiKeiyakuCode = branchCode = branchBusinessCode = corporateNumber = kyosaiKeiyakuName = companyNameAlias = companyType = registeredAt = "";
            DataTable dt;
            try
            {
                // This is the only query in the file wrapped in try/catch; exceptions from the
                // other methods reach their callers.
                dt = QueryOnCurrentDb("GetRegeisteredCompany", dbControl => new BaseModel().GetRegisteredCompanyData(dbControl));
            }
            catch (Exception ex)
            {
                // A query failure is logged and then returns false, so callers cannot tell a
                // database error from having no registered company.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                return false;
            }

            if (dt.Rows.Count == 0)
            {
                return false;
            }
            // Only the first row is read, even when the query returns several.
            DataRow dr = dt.Rows[0];
            // A DBNull column becomes "" through ToString, so an out value may be empty even when
            // the method returns true.
            kyosaiKeiyakuCode = dr["kyosai_keiyaku_code"].ToString();
            branchCode = dr["branch_code"].ToString();
            branchBusinessCode = dr["branch_business_code"].ToString();
            corporateNumber = dr["corporate_number"].ToString();
            kyosaiKeiyakuName = dr["kyosai_keiyaku_name"].ToString();
            companyNameAlias = dr["company_name_alias"].ToString();
            companyType = dr["company_type"].ToString();
            registeredAt = dr["registered_at"].ToString();
            return true;
        }

        /// <summary>
        /// 報告会社が法人番号で登録されているか（建退共未加入）
        /// </summary>
        public bool HasCorporateNumber()
        {
            // True for any non-empty corporate number held on the reporting company in
            // CurrentCondition; no database is read.
            return !string.IsNullOrEmpty(CurrentCondition.ReportingCompanyCorporateNumber);
        }

        /// <summary>
        /// 会社の法人番号を取得する（会社がなければ空）
        /// </summary>
        public string GetCorporateNumber(string kyosaiKeiyakuCode, string branchCode)
        {
            // No row gives "", the same result as a company with an empty corporate number.
            DataTable dt = QueryOnCurrentDb("GetCorporateNumber", dbControl => new BaseModel().GetCorporateNumber(dbControl, kyosaiKeiyakuCode, branchCode));
            return dt.Rows.Count == 0 ? "" : dt.Rows[0]["corporate_number"].ToString();
        }

        /// <summary>
        /// 選択中の工事の元請会社情報を取得する
        /// </summary>
        public DataTable GetContractorCompanyInfo()
        {
            // Returns the whole table, which can be empty; callers must check Rows.Count before
            // reading a row.
            return QueryOnCurrentDb("GetContractorCompanyInfo", dbControl => new BaseModel().GetCompanyData(dbControl,
                CurrentCondition.SelectedContractorKyosaiKeiyakuCode, CurrentCondition.SelectedContractorBranchCode));
        }

        /// <summary>
        /// CCUS事業者ID（工事指定時は現場IDも）が登録されていないかを調べる
        /// </summary>
        /// <param name="map">会社（kyosai_keiyaku_code, branch_code）と工事（construction_code）。省略時は報告会社と選択中の工事</param>
        /// <param name="checkSiteId">工事の現場IDも調べるか</param>
        /// <returns>登録されていなければtrue</returns>
        public bool CheckCcusCompanyId(HashMap map = null, bool checkSiteId = false)
        {
            // The default map holds only the reporting company's keys, with no construction_code.
            if (map == null)
            {
                map = new HashMap();
                map.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                map.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);
            }
            DataTable dtCompany = QueryOnCurrentDb("CheckCcusCompanyId", dbControl => new BaseModel().GetCcusCompanyId(dbControl, map));
            // A missing row counts as not registered; the row count is checked first so Rows[0] is
            // never read on an empty table.
            if (dtCompany.Rows.Count == 0 || string.IsNullOrEmpty(dtCompany.Rows[0]["ccus_company_id"].ToString()))
            {
                return true;
            }
            // Reached only when a company ID exists. Example: with an ID present, checkSiteId
            // false gives false; checkSiteId true gives the result of IsSiteIdMissing.
            return checkSiteId && IsSiteIdMissing(map);
        }

        /// <summary>
        /// 工事（kyosai_keiyaku_code, branch_code, construction_code）の現場IDが登録されていないかを調べる
        /// </summary>
        /// <returns>工事がないか現場IDが空ならtrue</returns>
        public bool IsSiteIdMissing(HashMap map)
        {
            DataTable dtConstruction = QueryOnCurrentDb("IsSiteIdMissing", dbControl => new BaseModel().GetConstructionDataOne(dbControl, map));
            // True both when no construction matches the keys and when its site_id is empty or
            // DBNull.
            return dtConstruction.Rows.Count == 0 || string.IsNullOrEmpty(dtConstruction.Rows[0]["site_id"].ToString());
        }

        /// <summary>
        /// メニューから：報告会社のCCUS事業者ID（と選択中の工事の現場ID）が登録されていないかを調べる
        /// </summary>
        /// <param name="checkSiteId">選択中の工事の現場IDも調べるか</param>
        /// <returns>登録されていなければtrue</returns>
        public bool CheckCcusCompanyIdInMenu(bool checkSiteId = false)
        {
            // The map starts with the selected contractor's keys; the reporting company's keys are
            // then put over them, while construction_code stays that of the selected construction.
            HashMap map = GetSelectedConstructionKeyMap();
            map.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            map.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);
            if (!checkSiteId)
            {
                // Only the company ID is checked here; the site ID is checked on the next path
                // through GetCcusGenbaId rather than through CheckCcusCompanyId.
                return CheckCcusCompanyId(map, false);
            }
            // 現場IDは元請の工事情報にある
            return CheckCcusCompanyId(map, false) || string.IsNullOrEmpty(GetCcusGenbaId());
        }
        #endregion

        #region 工事
        /// <summary>
        /// 選択中の工事のキー（元請・工事番号）
        /// </summary>
        private HashMap GetSelectedConstructionKeyMap()
        {
            // These keys belong to the selected construction's contractor, not to the reporting
            // company; other methods add or overwrite keys on the returned map.
            var map = new HashMap();
            map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            return map;
        }

        /// <summary>
        /// 報告会社のCCUS事業者IDを取得する
        /// </summary>
        /// <returns>CCUS事業者ID（未登録なら空）</returns>
        public string GetCcusCompanyId()
        {
            var map = new HashMap();
            map.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            map.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);
            DataTable dt = QueryOnCurrentDb("GetCcusCompanyId", dbControl => new BaseModel().GetCcusCompanyId(dbControl, map));
            // No row gives "", the same result as an unregistered ID.
            return dt.Rows.Count == 0 ? "" : BrisaTra.Util.DbNullToStringEmpty(dt.Rows[0]["ccus_company_id"]);
        }

        /// <summary>
        /// 選択中の工事の施工体制に、一次下請・上位会社・報告会社の並びがあるか（作業者選択可能チェック）
        /// </summary>
        /// <returns>選択可能ならtrue</returns>
        public bool CheckSelectionAvailability(string firstKyosaiKeiyakuCode, string firstBranchCode, string upperKyosaiKeiyakuCode, string upperBranchCode)
        {
            // The first-tier, upper and own-company keys are added to the selected construction's
            // keys, and the BaseModel query returns a bool directly, so T here is bool.
            HashMap map = GetSelectedConstructionKeyMap();
            map.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCode);
            map.Put("first_branch_code", firstBranchCode);
            map.Put("upper_kyosai_keiyaku_code", upperKyosaiKeiyakuCode);
            map.Put("upper_branch_code", upperBranchCode);
            map.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            map.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);
            return QueryOnCurrentDb("CheckSelectionAvailability", dbControl => new BaseModel().CheckSelectionAvailability(dbControl, map));
        }

        /// <summary>
        /// 工事の就労実績（証紙あり）がある最後の締め日を取得する
        /// </summary>
        /// <returns>締め日（yyyyMMdd、なければ空）</returns>
        public string GetLastWorkingHistoryCutoffDate(string kyosaiKeiyakuCode, string branchCode, string constructionCode)
        {
            var map = new HashMap();
            map.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
            map.Put("branch_code", branchCode);
            map.Put("construction_code", constructionCode);
            DataTable dt = QueryOnCurrentDb("GetLastWorkingHistoryCutoffDate", dbControl => new BaseModel().GetLastWorkingHistoryCutoffDate(dbControl, map));
            // No row gives ""; the trailing ?? turns a null from the date formatter into "" as
            // well.
            return dt.Rows.Count == 0 ? "" : BrisaTra.Util.FormatDateTimeStringChanger(BrisaTra.Util.DbNullToStringEmpty(dt.Rows[0]["working_year_month_cutoff_date"]), false) ?? "";
        }

        /// <summary>
        /// 選択中の工事情報を1件取得する
        /// </summary>
        /// <returns>工事情報（なければnull）</returns>
        public DataRow GetDataRowConstructionDataOne()
        {
            DataTable dt = QueryOnCurrentDb("GetDataRowConstructionDataOne", dbControl => new BaseModel().GetConstructionDataOne(dbControl, GetSelectedConstructionKeyMap()));
            // Returns null when the selected construction is not found, so callers must check for
            // null before reading columns.
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }

        /// <summary>
        /// 選択中の工事のCCUS現場IDを取得する
        /// </summary>
        public string GetCcusGenbaId()
        {
            DataRow dr = GetDataRowConstructionDataOne();
            // "" both when no construction is selected or found and when site_id is empty.
            return dr == null ? "" : dr["site_id"].ToString();
        }

        /// <summary>
        /// 選択中の工事の複数工事集約ステータスを取得する
        /// </summary>
        public MultipleConstructionAggregationStatus GetMultipleConstructionAggregationStatus()
        {
            DataRow dr = GetDataRowConstructionDataOne();
            int status;
            // A missing row, or a value that does not parse as an int (a DBNull becomes "" and
            // fails to parse), gives None.
            if (dr == null || !int.TryParse(dr["multiple_construction_aggregation_status"].ToString(), out status))
            {
                return MultipleConstructionAggregationStatus.None;
            }
            // The cast does not check that the number is a defined member, so an unexpected
            // integer still passes through as an enum value.
            return (MultipleConstructionAggregationStatus)status;
        }

        /// <summary>
        /// 選択中の締日を設定する
        /// </summary>
        public void SetSelectedCutoffDateYmd(string selectedCutoffDateYmd)
        {
            // Only forwards to CurrentCondition; this view model keeps no cutoff date of its own.
            CurrentCondition.SetSelectedCutoffDateYmd(selectedCutoffDateYmd);
        }

        /// <summary>
        /// 選択中の締日を消す
        /// </summary>
        public void ResetSelectedCutoffDateYmd()
        {
            CurrentCondition.ResetSelectedCutoffDateYmd();
        }

        /// <summary>
        /// 工事一覧のアイコン（自社工事・元請・一次下請・二次以下）を取得する
        /// 下請の時は工事DB（施工体制）がアタッチされていること
        /// </summary>
        /// <param name="isDbOpened">呼出元がDBを開いているか</param>
        public string GetSelectedConstructionIcon(string kyosaiKeiyakuCode, string branchCode, string constructionCode, bool isDbOpened = false)
        {
            // When the construction belongs to the reporting company itself, the icon is chosen
            // without any database access.
            string reportingCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
            string reportingBranch = CurrentCondition.ReportingCompanyBranchCode;
            if (kyosaiKeiyakuCode == reportingCode && branchCode == reportingBranch)
            {
                // The own-construction code gives the self icon; any other construction code of
                // the reporting company gives the prime icon.
                return constructionCode == ApplicationConstants.OwnConstructionCode ? ApplicationConstants.ConstRuctionIconSelf : ApplicationConstants.ConstRuctionIconPrime;
            }

            var map = new HashMap();
            map.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
            map.Put("branch_code", branchCode);
            map.Put("construction_code", constructionCode);
            map.Put("own_kyosai_keiyaku_code", reportingCode);
            map.Put("own_branch_code", reportingBranch);
            // isDbOpened lets a caller that already holds a connection with the construction
            // database attached run the tree query on that connection.
            DataTable dt = QueryOnCurrentDb("GetSelectedConstructionIcon", dbControl => new BaseModel().GetConstructionTreeFirst(dbControl, map), isDbOpened);
            if (dt.Rows.Count == 0)
            {
                // A construction with no matching tree rows gets no icon.
                return "";
            }
            // If any tree row names the reporting company as first-tier subcontractor, the
            // first-tier icon is used; otherwise the second-or-lower icon is used.
            bool isFirst = dt.Rows.Cast<DataRow>().Any(dr => dr["first_kyosai_keiyaku_code"].ToString() == reportingCode && dr["first_branch_code"].ToString() == reportingBranch);
            return isFirst ? ApplicationConstants.ConstRuctionIconFirst : ApplicationConstants.ConstRuctionIconSecond;
        }

        /// <summary>
        /// 工事の申請用工事コードを取得する
        /// </summary>
        /// <param name="isDbOpened">呼出元がDBを開いているか</param>
        public string GetSelectedApplicationConstructionCode(string kyosaiKeiyakuCode, string branchCode, string constructionCode, bool isDbOpened = false)
        {
            var map = new HashMap();
            map.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
            map.Put("branch_code", branchCode);
            map.Put("construction_code", constructionCode);
            DataTable dt = QueryOnCurrentDb("GetSelectedApplicationConstructionCode", dbControl => new BaseModel().GetConstructionDataOne(dbControl, map), isDbOpened);
            // No row gives "", the same as an empty application construction code.
            return dt.Rows.Count == 0 ? "" : dt.Rows[0]["application_construction_code"].ToString();
        }

        /// <summary>
        /// 選択中の工事での報告会社の一次下請・上位会社を施工体制から現場条件に設定する
        /// （報告会社が元請の時は空にする）
        /// </summary>
        public void SetConstructionInfoToCurrentConditionCore()
        {
            // All eight values start empty, so with no selected construction, or when the
            // reporting company is the prime contractor, empty values are written to
            // CurrentCondition.
            var c = CurrentCondition;
            string first = "", firstBranch = "", firstName = "", firstAlias = "";
            string upper = "", upperBranch = "", upperName = "", upperAlias = "";
            if (!string.IsNullOrEmpty(c.SelectedConstructionCode) && !c.IsThisCompanyPrimeContracterOnSelectedConstruction())
            {
                var map = GetSelectedConstructionKeyMap();
                map.Put("own_kyosai_keiyaku_code", c.ReportingCompanyKyosaiKeiyakuCode);
                map.Put("own_branch_code", c.ReportingCompanyBranchCode);
                // The first tree row decides which first-tier company is used when more than one
                // matches.
                DataTable dt = QueryOnCurrentDb("SetConstructionInfoToCurrentConditionCore", dbControl => new BaseModel().GetConstructionTreeFirst(dbControl, map));
                if (0 < dt.Rows.Count)
                {
                    first = dt.Rows[0]["first_kyosai_keiyaku_code"].ToString();
                    firstBranch = dt.Rows[0]["first_branch_code"].ToString();
                    // Adding the first-tier keys narrows the second query to that company's chain,
                    // which supplies the first-tier name and the upper company.
                    map.Put("first_kyosai_keiyaku_code", first);
                    map.Put("first_branch_code", firstBranch);
                    DataTable dtTree = QueryOnCurrentDb("SetConstructionInfoToCurrentConditionCore", dbControl => new BaseModel().GetConstructionTreeData(dbControl, map));
                    // With no tree row, the names and upper company stay empty, and
                    // GetCompanyNameAlias then returns "" for the empty upper code without
                    // querying.
                    if (0 < dtTree.Rows.Count)
                    {
                        DataRow tree = dtTree.Rows[0];
                        firstName = tree["first_kyosai_keiyaku_name"].ToString();
                        upper = tree["upper_kyosai_keiyaku_code"].ToString();
                        upperBranch = tree["upper_branch_code"].ToString();
                        upperName = tree["upper_kyosai_keiyaku_name"].ToString();
                    }
                    firstAlias = GetCompanyNameAlias(first, firstBranch);
                    upperAlias = GetCompanyNameAlias(upper, upperBranch);
                }
            }

            // Runs on every call, so earlier first-tier and upper values in CurrentCondition are
            // always replaced, including by empty strings.
            c.SetConstructionAllInformationForUpdatePartially(
                firstKyosaiKeiyakuCode: first, firstBranchCode: firstBranch, firstKyosaiKeiyakuName: firstName, firstKyoasaiKeiyakuNameAlias: firstAlias,
                upperKyosaiKeiyakuCode: upper, upperBranchCode: upperBranch, upperKyosaiKeiyakuName: upperName, upperKyoasaiKeiyakuNameAlias: upperAlias);
        }

        /// <summary>
        /// 会社の略称を取得する（会社がなければ空）
        /// </summary>
        private string GetCompanyNameAlias(string kyosaiKeiyakuCode, string branchCode)
        {
            // An empty code skips the query entirely, which matters when the upper company was
            // never found.
            if (string.IsNullOrEmpty(kyosaiKeiyakuCode))
            {
                return "";
            }
            DataTable dt = QueryOnCurrentDb("GetCompanyNameAlias", dbControl => new BaseModel().GetCompanyData(dbControl, kyosaiKeiyakuCode, branchCode));
            return dt.Rows.Count == 0 ? "" : dt.Rows[0]["company_name_alias"].ToString();
        }

        /// <summary>
        /// 現場条件のDBに問い合わせる
        /// 呼出元が現在のDB制御を開いている時はそれを使い、そうでなければ別の接続で読む（呼出元の接続やトランザクションを閉じないため）
        /// </summary>
        private T QueryOnCurrentDb<T>(string caller, Func<DbControl, T> query, bool isDbOpened = false)
        {
            if (isDbOpened)
            {
                // The caller's DbControl is used as is: it is neither opened nor closed here, so
                // the caller's connection and transaction stay untouched.
                return query(CurrentCondition.CurrentDbControl);
            }
            // A separate DbControl is created for the current database file and password;
            // CurrentCondition must already hold both.
            var dbControl = AttachDbControl(null, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword);
            try
            {
                // The caller name is passed to OpenDb and CloseDb so that each pair is tagged with
                // the method that made it.
                dbControl.OpenDb(caller);
                return query(dbControl);
            }
            finally
            {
                // Closes in finally, so the connection is released even when OpenDb or the query
                // throws; the exception still reaches the caller.
                dbControl.CloseDb(caller);
            }
        }
        #endregion
    }
}
