/*
 * Reads a CCUS bulk-import CSV, checks it, and builds the import data in BulkAllData, with row
 * problems collected in FormatErrorList and LogicalErrorList. The format check runs first. The
 * file is then read again through a generic column mapper and split by record type. The passes
 * must run in this order: companies, constructions that look up those companies, trees that look
 * up both, then attendance rows that are linked to trees. Rows excluded from import keep
 * IsNeedImport false and a status code, while real errors go to LogicalErrorList. Apart from a
 * read failure or W0479, callers get an empty string and must check the error lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;

using ManipulateCSV.DataMapper;

using RensaRix.Define;
using RensaRix.Define.Ver2201;
using RensaRix.Define.Ver2207;

using BrisaTra;
using BrisaTra.CsvFormatChecker;

namespace RensaRix.Model.Ver2207
{
    public abstract partial class BaseCcusBulkImportModel : BaseModel
    {
        #region 確認CSV
        /// <summary>
        /// dbControl is used for the per-row database checks, while the reporter's CCUS ID is read
        /// through _objCurrentCond.CurrentDbControl. version goes only to the format check.
        /// isImport and complexData control the overrides from the corporate-number screen.
        /// multiFirstData is used only for prime reporters, and isNotUseTraceBack only for the
        /// trace-back summary at the end.
        /// </summary>
        public string ConfirmCsv(
            SqliteController.DbControl dbControl,
            string fileFullPath,
            string version,
            CorporateNumberComplexData complexData,
            bool isImport,
            MultiFirstCompanyData multiFirstData,
            bool isNotUseTraceBack)
        {
            #region 変数定義
            // Starts empty. It is set to a non-empty code only just before an early return.
            string completionRetVal = string.Empty;

            // One instance is created per call and reused for every company row. Its ReadErrorId
            // is checked after each row's lookup.
            SearchKyosaiKeiyakuCompany objSearchKyosaiKeiyakuCompany;

            // tmp取込
            List<CcusCompanyCsvData> tmpImportedCompanyCsv;
            // These tmp lists hold only the rows handled so far. A duplicate check against them
            // therefore flags the later row, not the first one.
            List<CcusConstructionCsvData> tmpImportedConstructionCsv;
            List<CcusConstructionTreeCsvData> tmpImportedConstructionTreeCsv;
            // The attendance duplicate check below also marks the earlier row, unlike the company,
            // construction and tree checks.
            List<CcusWorkingHistoryCsvData> tmpImportedWorkingHistoryCsv;

            #endregion

            try
            {
                #region CSV読込用インスタンス生成および初期化  
                // The result lists and the tmp lists are recreated on every call, so nothing from
                // an earlier run of this instance is carried over.
                CsvOriginalList = new List<CcusOriginalRecordInfo>();

                FormatErrorList = new List<CsvErrorInfo>();
                LogicalErrorList = new List<CsvErrorInfo>();

                tmpImportedCompanyCsv = new List<CcusCompanyCsvData>();
                tmpImportedConstructionCsv = new List<CcusConstructionCsvData>();
                tmpImportedConstructionTreeCsv = new List<CcusConstructionTreeCsvData>();
                tmpImportedWorkingHistoryCsv = new List<CcusWorkingHistoryCsvData>();

                // 登録会社情報の事業者IDを取得する。
                objSearchKyosaiKeiyakuCompany = new SearchKyosaiKeiyakuCompany();
                // The reporter is identified by its mutual-aid contract code and branch code from
                // the current search condition.
                HashMap cond = new HashMap();
                cond.Put("kyosai_keiyaku_code", _objCurrentCond.ReportingCompanyKyosaiKeiyakuCode);
                cond.Put("branch_code", _objCurrentCond.ReportingCompanyBranchCode);

                // Records the reporter's CCUS company ID. If no row is found, the previous value
                // of the field is left as it is.
                DataTable dtResult = GetCcusCompanyId(_objCurrentCond.CurrentDbControl, cond);

                // Only the first row's first column is read. An extra row is ignored.
                if (dtResult.Rows.Count > 0)
                {
                    // A database null becomes an empty string rather than null.
                    _reporterCcusCompanyId = Util.DbNullToStringEmpty(dtResult.Rows[0][0]);
                }
                #endregion

                #region CSVファイル読込・存在チェック
                // A non-empty code means the file could not be read and is returned to the caller.
                // If the file was read but has format errors, an empty string is returned and the
                // caller reads FormatErrorList.
                completionRetVal = ReadCsvAndCheckFormat(fileFullPath, version);
                // The read step has two outcomes. A non-empty code stops the method at once. An
                // empty code with format errors also stops it, before any logical checks run.
                if (!String.IsNullOrEmpty(completionRetVal))
                {
                    // This returns the read failure code unchanged.
                    return completionRetVal;
                }
                else if (0 < FormatErrorList.Count)
                {
                    // The format errors stay in FormatErrorList for the caller. BulkAllData is not
                    // rebuilt in this case.
                    return string.Empty;
                }
                #endregion

                #region 全データ生成・ファイル情報・会社紐付け情報生成
                // The file is read a second time as UTF-8 with the coordination mapper. Every
                // record type shares the generic columns, and records are told apart by
                // record_type.
                _objManipulateCsv = new ManipulateCSV.CsvManipulator(Path.GetDirectoryName(fileFullPath), CharCodeUtf8, false, false);
                // This empty list is replaced by the out parameter of GetCsvData on the next line.
                List<CcusCoordinationCsv> coordinationCsvRecords = new List<CcusCoordinationCsv>();
                // The coordination mapper reads every line into the same shape (record_type plus
                // col02 to col50), whatever the record type.
                _objManipulateCsv.GetCsvData<CcusCoordinationCsv, CcusCoordinationMapper>(Path.GetFileName(fileFullPath), out coordinationCsvRecords, true);

                // The query is deferred and runs only when AddRange enumerates it. It copies
                // LineNo and OriginalLine so that every later error and status can point back to
                // the source line.
                IEnumerable<CcusOriginalRecordInfo> bulkList = from x in coordinationCsvRecords
                                                               select new CcusOriginalRecordInfo()
                                                               {
                                                                   LineNo = x.LineNo,
                                                                   OriginalLine = x.OriginalLine,
                                                                   record_type = x.record_type,
                                                                   col02 = x.col02,
                                                                   col03 = x.col03,
                                                                   col04 = x.col04,
                                                                   col05 = x.col05,
                                                                   col06 = x.col06,
                                                                   col07 = x.col07,
                                                                   col08 = x.col08,
                                                                   col09 = x.col09,
                                                                   col10 = x.col10,
                                                                   col11 = x.col11,
                                                                   col12 = x.col12,
                                                                   col13 = x.col13,
                                                                   col14 = x.col14,
                                                                   col15 = x.col15,
                                                                   col16 = x.col16,
                                                                   col17 = x.col17,
                                                                   col18 = x.col18,
                                                                   col19 = x.col19,
                                                                   col20 = x.col20,
                                                                   col21 = x.col21,
                                                                   col22 = x.col22,
                                                                   col23 = x.col23,
                                                                   col24 = x.col24,
                                                                   col25 = x.col25,
                                                                   col26 = x.col26,
                                                                   col27 = x.col27,
                                                                   col28 = x.col28,
                                                                   col29 = x.col29,
                                                                   col30 = x.col30,
                                                                   col31 = x.col31,
                                                                   col32 = x.col32,
                                                                   col33 = x.col33,
                                                                   col34 = x.col34,
                                                                   col35 = x.col35,
                                                                   col36 = x.col36,
                                                                   col37 = x.col37,
                                                                   col38 = x.col38,
                                                                   col39 = x.col39,
                                                                   col40 = x.col40,
                                                                   col41 = x.col41,
                                                                   col42 = x.col42,
                                                                   col43 = x.col43,
                                                                   col44 = x.col44,
                                                                   col45 = x.col45,
                                                                   col46 = x.col46,
                                                                   col47 = x.col47,
                                                                   col48 = x.col48,
                                                                   col49 = x.col49,
                                                                   col50 = x.col50
                                                               };

                // Materialising the list once lets each record-type filter below run over the same
                // fixed set of records.
                List<CcusOriginalRecordInfo> csvOriginalList = new List<CcusOriginalRecordInfo>();
                // The records keep file order, so every "first match" lookup below means the
                // earliest line in the file.
                csvOriginalList.AddRange(bulkList);

                // A new BulkAllData is created on every call, so data from a previous run is not
                // mixed in.
                BulkAllData = new CcusBulkAllData();

                #region bulkファイル情報設定
                // Only the first file-info record is used. If there is none, the file fields of
                // BulkAllData stay at their defaults.
                CcusOriginalRecordInfo fileInfo = csvOriginalList
                    .Where(x => x.record_type == RecordTypeFileInfoData).ToList()
                    .FirstOrDefault();
                // Only the first four columns after record_type are used: type, version, creation
                // time and description.
                if (fileInfo != null)
                {
                    BulkAllData.FileType = fileInfo.col02;
                    BulkAllData.FileVersion = fileInfo.col03;
                    BulkAllData.FileCreationDateTime = fileInfo.col04;
                    BulkAllData.FileDiscription = fileInfo.col05;
                }
                #endregion

                #region companyCD、constructionCD、treeCD情報生成
                // Company rows are processed first because the construction, tree and attendance
                // passes all look companies up in BulkAllData.CompanyCsvDataList.
                foreach (var bulk in csvOriginalList
                    .Where(x => x.record_type == RecordTypeCompanyInfoData).ToList())
                {
                    #region 会社CSV情報生成
                    // Text fields are cut to the maximum lengths shown, so values that are too
                    // long are shortened rather than reported as errors.
                    CcusCompanyCsvData company = new CcusCompanyCsvData()
                    {
                        IsNeedImport = true,
                        LineNo = bulk.LineNo,
                        Status = string.Empty,
                        OriginalLine = bulk.OriginalLine,
                        RecordType = bulk.record_type,
                        CcusCompanyId = bulk.col02,
                        KyosaiKeiyakuCodeCsv = bulk.col03,
                        CcusCompanyName = CutOverString(bulk.col04, 50),
                        PostCode = bulk.col05,
                        Prefecture = bulk.col06,
                        Address1 = CutOverString(bulk.col07, 50),
                        Address2 = CutOverString(bulk.col08, 50),
                        Address3 = CutOverString(bulk.col09, 50),
                        Tel = CutOverString(bulk.col10, 13),
                        Fax = CutOverString(bulk.col11, 13),
                        ContactMailAddress = bulk.col12,
                        ContactDepartment = CutOverString(bulk.col13, 50),
                        ContactPersonName = CutOverString(bulk.col14, 50),
                        InfoUpdateDateTime = bulk.col15,
                        // 注意：KyosaiKeiyakuCodeCsv・IsChangeToJoin の更新可
                        CorporateNumber = string.Empty,
                        KyosaiKeiyakuCodeForHojin = string.Empty,
                        IsChangeToJoin = false,
                        IsOptionalAssociationFromCsv = objSearchKyosaiKeiyakuCompany.GetIsOptionalAssociationByKyosaiKeiyakuCode(bulk.col03, dbControl),
                        NonTargetImportFlag = false,
                        ImportToPrimeFlag = false,
                        InputNumberFlag = true
                    };
                    #endregion

                    // ReadErrorId is checked after the lookup made during the initializer above.
                    // Any lookup failure ends the whole check with W0479.
                    if (objSearchKyosaiKeiyakuCompany.ReadErrorId != 0)
                    {
                        // Any lookup failure ends the check before later companies, constructions
                        // or attendance rows are read. The lists built so far are left partly
                        // filled.
                        completionRetVal = "W0479";
                        return completionRetVal;
                    }

                    // Overrides from the corporate-number screen apply only during an actual
                    // import, and only when that list is non-empty. A matching entry replaces the
                    // CSV mutual-aid code and the import flags for this company.
                    if (complexData != null
                        && 0 < complexData.CorporateNumberInputDataList.Count
                        && isImport)
                    {
                        // The entry is matched by CCUS company ID. IsOptionalAssociationFromCsv
                        // was already computed from the original CSV value col03, so it does not
                        // follow a replaced code.
                        var objCorporateNumberInputData = complexData.CorporateNumberInputDataList
                            .Where(s => s.CcusCompanyId == company.CcusCompanyId)
                            .FirstOrDefault();
                        if (objCorporateNumberInputData != null)
                        {
                            // Null values from the input screen become empty strings. An empty
                            // mutual-aid code then skips the existing-link check further down.
                            company.KyosaiKeiyakuCodeCsv = Util.NullToStringEmpty(objCorporateNumberInputData.KyosaiKeiyakuCode);
                            company.CorporateNumber = Util.NullToStringEmpty(objCorporateNumberInputData.CorporateNumber);
                            // The corporate-number code is cleared first and filled only when a
                            // corporate number was entered. With no corporate number, the earlier
                            // value cannot remain.
                            company.KyosaiKeiyakuCodeForHojin = string.Empty;
                            if (!string.IsNullOrEmpty(company.CorporateNumber))
                            {
                                company.KyosaiKeiyakuCodeForHojin = objCorporateNumberInputData.GetKyosaiKeiyakuCodeForHojin();
                            }
                            // The switch to registering by mutual-aid contract number is detected
                            // by comparing the exact message text. If the message wording changes,
                            // IsChangeToJoin is no longer set.
                            if (objCorporateNumberInputData.ImportAvailabilityMessage == "▲：法人番号による登録から共済契約者番号による登録に切り替えます。")
                            {
                                company.IsChangeToJoin = true;
                            }
                            // InputNumberFlag is copied here, and it decides below whether the
                            // duplicate mutual-aid check runs or the company gets an NE status.
                            company.NonTargetImportFlag = objCorporateNumberInputData.NonTargetImportFlag;
                            company.ImportToPrimeFlag = objCorporateNumberInputData.ImportToPrimeFlag;
                            company.InputNumberFlag = objCorporateNumberInputData.InputNumberFlag;
                        }
                    }

                    #region 論理チェック
                    // 取込バッチチェック
                    List<CsvErrorInfo> checkedErr = GetLogicalErrorInfosCompany(company);
                    // The duplicate company ID check runs only when the batch checks pass, so a
                    // row is reported with one of the two errors, never both. The mutual-aid
                    // checks below run in either case.
                    if (0 < checkedErr.Count)
                    {
                        // Batch-check errors are taken as returned. They do not stop the company
                        // from being added to the lists.
                        LogicalErrorList.AddRange(checkedErr);
                    }
                    // 重複jsp_idチェック
                    else if (tmpImportedCompanyCsv.Any(x => x.CcusCompanyId == company.CcusCompanyId))
                    {
                        // LE1011 shows the CCUS company ID as the item value. Only the second and
                        // later rows with the same ID get it.
                        CsvErrorInfo workingError = new CsvErrorInfo()
                        {
                            LineNo = company.LineNo,
                            ErrorCode = "LE1011",
                            ErrorMessage = "主キー項目が重複しています。",
                            ItemValue = company.CcusCompanyId,
                            OriginalLine = company.OriginalLine,
                            RecordType = company.RecordType
                        };
                        LogicalErrorList.Add(workingError);
                    }
                    //重複共済契約者チェック
                    if (!String.IsNullOrEmpty(company.KyosaiKeiyakuCodeCsv))
                    {
                        // This looks up which company the database already links to this CCUS ID.
                        // It runs only when the row carries a mutual-aid code, which may be the
                        // code from the input screen.
                        DataTable dtResultCompany = GetDtCompanyByCcusCompanyId(dbControl, company.CcusCompanyId);
                        if (0 < dtResultCompany.Rows.Count)
                        {
                            // Only the first linked row is compared. For example, a database row
                            // with code X and branch 000 matches a CSV code X. A CSV code Y, or a
                            // database branch other than 000, gives LE1012.
                            DataRow row = dtResultCompany.Rows[0];
                            if (row.Field<String>("kyosai_keiyaku_code") != company.KyosaiKeiyakuCodeCsv
                                || row.Field<String>("branch_code") != "000")
                            {
                                // A switch to registering by contract number suppresses LE1012,
                                // because that company is expected to change its linked code.
                                if (!company.IsChangeToJoin)
                                {
                                    CsvErrorInfo workingError = new CsvErrorInfo()
                                    {
                                        LineNo = company.LineNo,
                                        ErrorCode = "LE1012",
                                        ErrorMessage = "この事業者IDは既に他の会社に紐付けられています。",
                                        ItemValue = company.CcusCompanyId,
                                        OriginalLine = company.OriginalLine,
                                        RecordType = company.RecordType
                                    };
                                    // LE1012 is added even when LE1011 or a batch error was
                                    // already recorded for this row.
                                    LogicalErrorList.Add(workingError);
                                }
                            }
                        }
                    }
                    // 共済契約者重複チェック
                    // 共済契約者重複の場合は処理を中止しない
                    if (company.InputNumberFlag)
                    {
                        // Codes are compared as plain strings with earlier rows. Companies flagged
                        // as optional association can share a code without error.
                        if (tmpImportedCompanyCsv.Any(x => x.KyosaiKeiyakuCodeCsv == company.KyosaiKeiyakuCodeCsv)
                            && !company.IsOptionalAssociationFromCsv)
                        {
                            CsvErrorInfo workingError = new CsvErrorInfo()
                            {
                                LineNo = company.LineNo,
                                ErrorCode = "LE1013",
                                ErrorMessage = "共済契約者番号が重複しています。",
                                ItemValue = company.KyosaiKeiyakuCodeCsv,
                                OriginalLine = company.OriginalLine,
                                RecordType = company.RecordType
                            };
                            // LE1013 is added to the error list, but the row keeps IsNeedImport
                            // true.
                            LogicalErrorList.Add(workingError);
                        }
                    }
                    else if (company.NonTargetImportFlag)
                    {
                        // These companies are excluded with NE1001 but are still added to the
                        // lists, so constructions and trees can resolve them.
                        company.IsNeedImport = false;
                        company.Status = "NE1001";
                    }
                    // 登録対象外フラグがfalseの場合（紐づき対象外）
                    else
                    {
                        // Without an input number and without the non-target flag, the company is
                        // excluded with NE1002.
                        company.IsNeedImport = false;
                        company.Status = "NE1002";
                    }
                    #endregion

                    // The company is added to both lists in every case, including rows with
                    // errors, so later constructions and trees can still resolve it by ID.
                    BulkAllData.CompanyCsvDataList.Add(company);
                    // The row is added after all checks, so the duplicate checks above compare it
                    // only with earlier companies.
                    tmpImportedCompanyCsv.Add(company);
                }
                #endregion

                #region constructionCD情報生成
                // The construction pass depends on the finished company list, including the
                // overrides applied above.
                foreach (var bulk in csvOriginalList
                    .Where(x => x.record_type == RecordTypeConstructionInfoData).ToList())
                {
                    #region 工事CSV生成
                    // ContractorBranchCode is always "000" here, so the database lookups below
                    // search only the main branch.
                    CcusConstructionCsvData construction = new CcusConstructionCsvData()
                    {
                        IsNeedImport = true,
                        LineNo = bulk.LineNo,
                        Status = string.Empty,
                        OriginalLine = bulk.OriginalLine,
                        RecordType = bulk.record_type,
                        ContractorCcusCompanyId = bulk.col02,
                        SiteId = bulk.col03,
                        ConstructionName = CutOverString(bulk.col04, 50),
                        ConstructionStartingDate = bulk.col05,
                        ConstructionCompletionDate = bulk.col06,
                        ConstructionStatus = bulk.col07,
                        IsExistConstructionTree = bulk.col08,
                        // 注意：
                        //  ContractorKyosaiKeiyakuCodeCsv、ContractorBranchCode、ContractorKyosaiKeiyakuName、ContractorKyosaiKeiyakuCodeForHojin の更新可 
                        //  他項目は不可
                        ContractorKyosaiKeiyakuCodeCsv = string.Empty,
                        ContractorBranchCode = "000",
                        ContractorKyosaiKeiyakuName = string.Empty,
                        ContractorCorporateNumber = string.Empty,
                        ContractorKyosaiKeiyakuCodeForHojin = string.Empty
                    };
                    #endregion

                    #region 会社情報参照補完
                    // Contractor details are taken from the first company record with the same
                    // CCUS ID. If none is found, the empty defaults from the initializer are kept,
                    // and the DB lookups below search with an empty mutual-aid code.
                    CcusCompanyCsvData _company = BulkAllData.CompanyCsvDataList
                        .Where(x => x.CcusCompanyId == construction.ContractorCcusCompanyId)
                        .FirstOrDefault();
                    if (_company != null)
                    {
                        // These values come from the company after any override from the input
                        // screen, so they can differ from the CSV's own columns.
                        construction.ContractorKyosaiKeiyakuCodeCsv = _company.KyosaiKeiyakuCodeCsv;
                        construction.ContractorKyosaiKeiyakuName = _company.CcusCompanyName;
                        construction.ContractorCorporateNumber = _company.CorporateNumber;
                        construction.ContractorKyosaiKeiyakuCodeForHojin = _company.KyosaiKeiyakuCodeForHojin;
                    }
                    #endregion

                    #region 論理チェック
                    // 取込バッチチェック
                    List<CsvErrorInfo> checkedErr = GetLogicalErrorInfosConstruction(dbControl, construction, BulkAllData.CompanyCsvDataList);
                    // As with companies, the duplicate check runs only when the batch check finds
                    // nothing. The database checks that follow run in both cases.
                    if (0 < checkedErr.Count)
                    {
                        LogicalErrorList.AddRange(checkedErr);
                    }
                    // 重複jsp_idチェック
                    else if (tmpImportedConstructionCsv
                        .Any(x => x.ContractorCcusCompanyId == construction.ContractorCcusCompanyId
                            && x.SiteId == construction.SiteId))
                    {
                        // The item value joins the two key parts with "+". For example, contractor
                        // C1 and site S1 give "C1+S1".
                        CsvErrorInfo workingError = new CsvErrorInfo()
                        {
                            LineNo = construction.LineNo,
                            ErrorCode = "LE2006",
                            ErrorMessage = "主キー項目が重複しています。",
                            ItemValue = string.Format("{0}+{1}", construction.ContractorCcusCompanyId, construction.SiteId),
                            OriginalLine = construction.OriginalLine,
                            RecordType = construction.RecordType
                        };
                        LogicalErrorList.Add(workingError);
                    }

                    // 申請用工事設定チェック
                    DataTable dtConstructionForConstructionCode = GetDtConstructionByApplicationConstructionCode(
                        dbControl,
                        construction.SiteId,
                        construction.ContractorKyosaiKeiyakuCodeCsv,
                        "000");
                    // Any row found means the site ID is already used as an application
                    // construction code, and LE2019 is recorded.
                    if (0 < dtConstructionForConstructionCode.Rows.Count)
                    {
                        CsvErrorInfo workingError = new CsvErrorInfo()
                        {
                            LineNo = construction.LineNo,
                            ErrorCode = "LE2019",
                            ErrorMessage = "申請用工事コードで既に使用されている現場IDです。この現場IDで登録する場合は、工事情報登録・編集画面にて対象工事を削除してから取込を行ってください。",
                            ItemValue = construction.SiteId,
                            OriginalLine = construction.OriginalLine,
                            RecordType = construction.RecordType
                        };
                        LogicalErrorList.Add(workingError);
                    }

                    // 会社コードで工事情報テーブル締日チェック
                    DataTable dtConstruction2 = GetDtConstructionByConstructionCode(
                        dbControl,
                        construction.GetContractorKyosaiKeiyakuCodeForDb(),
                        construction.ContractorBranchCode,
                        construction.SiteId);
                    // An existing construction can be overwritten only when its cutoff day is
                    // "99", the end of the month.
                    if (0 < dtConstruction2.Rows.Count
                        && dtConstruction2.Rows[0].Field<String>("cutoff_date") != "99")
                    {
                        // A non-empty construction row may collect LE2008 together with the other
                        // construction errors, because these checks do not stop each other.
                        CsvErrorInfo workingError = new CsvErrorInfo()
                        {
                            LineNo = construction.LineNo,
                            ErrorCode = "LE2008",
                            ErrorMessage = "既に登録されている工事の締日が月末ではないため上書きできません。",
                            ItemValue = construction.SiteId,
                            OriginalLine = construction.OriginalLine,
                            RecordType = construction.RecordType
                        };
                        LogicalErrorList.Add(workingError);
                    }
                    // 現場IDで工事情報存在チェック
                    //工事存在チェック
                    //現場ID存在チェック
                    DataTable dtConstructionSideId = GetDtConstructionBySiteId(
                        dbControl,
                        construction.GetContractorKyosaiKeiyakuCodeForDb(),
                        construction.ContractorBranchCode,
                        construction.SiteId);
                    // An existing construction found by site ID must have a construction code
                    // equal to that site ID. Otherwise it is reported as LE2015.
                    if (0 < dtConstructionSideId.Rows.Count)
                    {
                        // Only the first matching row is compared.
                        string constructionCode = dtConstructionSideId.Rows[0].Field<string>("construction_code");
                        if (constructionCode != construction.SiteId)
                        {
                            string msg = string.Format("現場ID[{0}]と工事コード[{1}]が異なっている工事が既に存在しているため取り込めません。この現場IDで登録する場合は、工事情報登録・編集画面にて現場IDを削除してから取込を行ってください。", construction.SiteId, constructionCode);
                            CsvErrorInfo workingError = new CsvErrorInfo()
                            {
                                LineNo = construction.LineNo,
                                ErrorCode = "LE2015",
                                ErrorMessage = msg,
                                ItemValue = construction.SiteId,
                                OriginalLine = construction.OriginalLine,
                                RecordType = construction.RecordType
                            };
                            // The message includes both the site ID and the conflicting
                            // construction code.
                            LogicalErrorList.Add(workingError);
                        }
                    }
                    #endregion

                    // Every construction is registered with an empty tree list, including rows
                    // with errors. The tree pass below attaches trees to these entries.
                    BulkAllData.ConstructionAndTreeList.Add(new CcusConstructionAndTree
                    {
                        ConstructionCsvData = construction,
                        TreeList = new List<CcusConstructionTreeCsvData>()
                    });

                    // The construction is added to the tmp list only now, so the duplicate check
                    // compares it only with earlier rows.
                    tmpImportedConstructionCsv.Add(construction);
                }
                #endregion

                #region tree情報生成
                // tree生成
                var treeList = csvOriginalList.Where(x => x.record_type == RecordTypeTreeInfoData).ToList();
                // Extra tree records are added for constructions that have no tree rows. After
                // that, both edit passes run over the combined list, so the added records also
                // receive the unregistered-company and company-exclusion marks before the trees
                // are built.
                List<CcusOriginalRecordInfo> sytems = GetAdditionalTreeListForNoTreeConstruction(
                    BulkAllData.CompanyCsvDataList,
                    BulkAllData.ConstructionAndTreeList,
                    csvOriginalList,
                    treeList);
                // The added records are placed after the CSV rows, so they are processed last in
                // the loop.
                treeList.AddRange(sytems);
                // These two edits change the raw records in treeList in place, and the loop reads
                // their col07 and col08 afterwards.
                EditTreeCompanyIdUnregistered(BulkAllData.ConstructionAndTreeList, treeList);
                EditTreeNoImportCompanyByChecks(BulkAllData.CompanyCsvDataList, treeList);
                // The loop covers both the CSV tree rows and the added records for constructions
                // without trees.
                foreach (var bulk in treeList)
                {
                    // A non-empty col07 means "do not import", and col08 carries the status. Both
                    // columns come from the edit passes above. OwnCcusCompanyId is the last "+"
                    // segment of the route, so "A+B+C" gives "C", and a route without "+" gives
                    // the whole route.
                    CcusConstructionTreeCsvData tree = new CcusConstructionTreeCsvData()
                    {
                        IsNeedImport = string.IsNullOrEmpty(bulk.col07) ? true : false,
                        LineNo = bulk.LineNo,
                        Status = !string.IsNullOrEmpty(bulk.col08) ? bulk.col08 : string.Empty,
                        OriginalLine = bulk.OriginalLine,
                        RecordType = bulk.record_type,
                        ContractorCcusCompanyId = bulk.col02,
                        SiteId = bulk.col03,
                        ConstructionSystemRoute = bulk.col04,
                        OfficeConsignmentFlag = bulk.col05,
                        ContractorKyosaiKeiyakuCodeCsv = string.Empty,
                        ContractorBranchCode = "000",
                        ContractorCorporateNumber = string.Empty,
                        ContractorKyosaiKeiyakuCodeForHojin = string.Empty,
                        FirstCcusCompanyId = string.Empty,
                        FirstKyosaiKeiyakuName = string.Empty,
                        FirstKyosaiKeiyakuCodeCsv = string.Empty,
                        FirstBranchCode = "000",
                        FirstCorporateNumber = string.Empty,
                        FirstKyosaiKeiyakuCodeForHojin = string.Empty,
                        UpperCcusCompanyId = string.Empty,
                        UpperKyosaiKeiyakuName = string.Empty,
                        UpperKyosaiKeiyakuCodeCsv = string.Empty,
                        UpperBranchCode = "000",
                        UpperCorporateNumber = string.Empty,
                        UpperKyosaiKeiyakuCodeForHojin = string.Empty,
                        OwnCcusCompanyId = bulk.col04.Split('+').Last(),
                        OwnKyosaiKeiyakuName = string.Empty,
                        OwnKyosaiKeiyakuCodeCsv = string.Empty,
                        OwnBranchCode = "000",
                        OwnCorporateNumber = string.Empty,
                        OwnKyosaiKeiyakuCodeForHojin = string.Empty,
                        EditedConstructionSystemRoute = bulk.col06,
                        IsYRoute = false,
                        IsSelectedFirstOfYRoute = false,
                        WorkingList = new List<CcusWorkingHistoryCsvData>()
                    };

                    #region 論理チェック
                    // エラーがあったら格納
                    List<CsvErrorInfo> checkedErr = GetLogicalErrorInfosTree(tree,
                        BulkAllData.CompanyCsvDataList,
                        BulkAllData.ConstructionAndTreeList);
                    // Logical tree errors and the NE3005 duplicate status exclude each other. A
                    // tree with the same contractor, site and route as an earlier one is excluded,
                    // but it is not reported as an error.
                    if (0 < checkedErr.Count)
                    {
                        LogicalErrorList.AddRange(checkedErr);
                    }
                    else if (tmpImportedConstructionTreeCsv.Any(x => x.ContractorCcusCompanyId == tree.ContractorCcusCompanyId
                    && x.SiteId == tree.SiteId && x.ConstructionSystemRoute == tree.ConstructionSystemRoute))
                    {
                        // A duplicate is not an error: the tree is only excluded and given NE3005.
                        tree.IsNeedImport = false;
                        tree.Status = "NE3005";
                    }

                    // SiteIdの工事データTreeListに工事システム系統の情報をセット
                    CcusConstructionAndTree construction = BulkAllData.ConstructionAndTreeList
                        .Where(x => x.ConstructionCsvData.ContractorCcusCompanyId == tree.ContractorCcusCompanyId
                        && x.ConstructionCsvData.SiteId == tree.SiteId).FirstOrDefault();
                    if (construction != null)
                    {
                        // A tree under an excluded construction takes the construction's status.
                        // This keeps the tree from appearing only in the attachment output.
                        if (!construction.ConstructionCsvData.IsNeedImport)
                        {
                            // StatusCodeもセットする（改善確認書の添付ファイルで出力されるのを防止するため）
                            tree.IsNeedImport = false;
                            // This replaces any status set earlier, including NE3005.
                            tree.Status = construction.ConstructionCsvData.Status;
                        }

                        #region 会社id毎の情報設定
                        // GetFourCompanyFromRoute is indexed as [contractor, first, upper, own].
                        // Any of the four may be null, so the fields below use ?. and can end up
                        // null rather than empty.
                        List<CcusCompanyCsvData> fourCompanyList = GetFourCompanyFromRoute(tree.ConstructionSystemRoute);
                        // The own company ID from the route is kept as it is. Only the name and
                        // codes are filled in from tmpOwn.
                        CcusCompanyCsvData tmpContractor = fourCompanyList[0];
                        CcusCompanyCsvData tmpFirst = fourCompanyList[1];
                        CcusCompanyCsvData tmpUpper = fourCompanyList[2];
                        CcusCompanyCsvData tmpOwn = fourCompanyList[3];

                        // The branch codes set in the initializer stay "000". Only the codes,
                        // names and corporate numbers come from the resolved companies.
                        tree.ContractorKyosaiKeiyakuCodeCsv = tmpContractor?.KyosaiKeiyakuCodeCsv;
                        tree.ContractorCorporateNumber = tmpContractor?.CorporateNumber;
                        tree.ContractorKyosaiKeiyakuCodeForHojin = tmpContractor?.KyosaiKeiyakuCodeForHojin;
                        tree.FirstCcusCompanyId = tmpFirst?.CcusCompanyId;
                        tree.FirstKyosaiKeiyakuName = tmpFirst?.CcusCompanyName;
                        tree.FirstKyosaiKeiyakuCodeCsv = tmpFirst?.KyosaiKeiyakuCodeCsv;
                        tree.FirstCorporateNumber = tmpFirst?.CorporateNumber;
                        tree.FirstKyosaiKeiyakuCodeForHojin = tmpFirst?.KyosaiKeiyakuCodeForHojin;
                        tree.UpperCcusCompanyId = tmpUpper?.CcusCompanyId;
                        tree.UpperKyosaiKeiyakuName = tmpUpper?.CcusCompanyName;
                        tree.UpperKyosaiKeiyakuCodeCsv = tmpUpper?.KyosaiKeiyakuCodeCsv;
                        tree.UpperCorporateNumber = tmpUpper?.CorporateNumber;
                        tree.UpperKyosaiKeiyakuCodeForHojin = tmpUpper?.KyosaiKeiyakuCodeForHojin;
                        tree.OwnKyosaiKeiyakuName = tmpOwn?.CcusCompanyName;
                        tree.OwnKyosaiKeiyakuCodeCsv = tmpOwn?.KyosaiKeiyakuCodeCsv;
                        tree.OwnCorporateNumber = tmpOwn?.CorporateNumber;
                        tree.OwnKyosaiKeiyakuCodeForHojin = tmpOwn?.KyosaiKeiyakuCodeForHojin;

                        // If any company in the chain cannot be resolved, the tree is not
                        // imported, but its status is deliberately left unchanged.
                        if (tmpContractor == null || tmpFirst == null || tmpUpper == null || tmpOwn == null)
                        {
                            // StatusCodeはセットしない（改善確認書の添付ファイルでのみ出力するとユーザー側も混乱するため）
                            tree.IsNeedImport = false;
                        }
                        #endregion

                        // 作成中物件チェック
                        DataTable dtConstructionCreating = GetDtConstructionByConstructionCode(
                            dbControl,
                            tree.GetContractorKyosaiKeiyakuCodeForDb(),
                            tree.ContractorBranchCode,
                            tree.SiteId);
                        // A construction that is already stored with an aggregation status of "1"
                        // is still being created, so its tree is excluded with NE3003. The
                        // attendance rows under it then map to NE4005.
                        if (0 < dtConstructionCreating.Rows.Count
                            && dtConstructionCreating.Rows[0].Field<string>("multiple_construction_aggregation_status") == "1")
                        {
                            // NE3003 replaces any earlier status for this tree, including a status
                            // copied from the construction.
                            tree.IsNeedImport = false;
                            tree.Status = "NE3003";
                        }

                        // Excluded trees are still attached, so attendance rows can find them and
                        // take over their status.
                        construction.TreeList.Add(tree);
                    }
                    else
                    {
                        // A tree whose contractor and site match no construction record is kept
                        // separately and is not attached to any construction.
                        BulkAllData.NotTakenTreeList.Add(tree);
                    }
                    #endregion
                    // Trees in NotTakenTreeList are also added to the tmp list, so later trees are
                    // compared with them in the duplicate check.
                    tmpImportedConstructionTreeCsv.Add(tree);
                }
                // The Y-route flags are set only for prime reporters, and only after every tree
                // has been attached. The attendance linking below depends on those flags.
                if (_isPrime)
                {
                    // For non-prime reporters IsYRoute and IsSelectedFirstOfYRoute keep their
                    // initial false, so the redirect logic for attendance rows never selects a
                    // Y-route tree.
                    InitializeTreeYRoute(multiFirstData);
                }
                #endregion

                #region 稼働情報生成
                // The attendance pass comes last because it links rows to the trees built above.
                var workingList = csvOriginalList.Where(x => x.record_type == RecordTypeWorkingInfoData).ToList();
                // The attendance rows are first reduced to distinct (contractor ID, site ID) pairs
                // and ordered by contractor ID, so that the grouping that follows counts sites per
                // contractor, not rows.
                var checkTargetList = (from w in workingList
                                       group w by new { w.col02, w.col03 } into wGrouping
                                       select new { receiver = wGrouping.Key.col02, 発注元 = wGrouping.Key.col03 })
                                     .OrderBy(x => x.receiver).ToList();
                // Builds the list of contractor IDs that appear with more than one site ID among
                // the attendance rows. For example, rows with (A, S1), (A, S2) and (B, S1) give
                // [A]. This list is passed to the attendance logical check below.
                var list = checkTargetList.GroupBy(x => x.receiver)
                    .Select(x => new { count = x.Count(), 発注元 = x.Select(y => y.receiver).Distinct() })
                    .Where(x => x.count > 1)
                    .Select(x => x.発注元.First()).ToList();

                // This filter selects the same rows as workingList.
                foreach (var bulk in workingList.Where(x => x.record_type == RecordTypeWorkingInfoData).ToList())
                {
                    #region 稼働CSV生成
                    // Only the worker code is shortened, to 10 characters. The other attendance
                    // columns are kept as read.
                    CcusWorkingHistoryCsvData working = new CcusWorkingHistoryCsvData()
                    {
                        IsNeedImport = true,
                        LineNo = bulk.LineNo,
                        Status = string.Empty,
                        OriginalLine = bulk.OriginalLine,
                        RecordType = bulk.record_type,
                        ContractorCcusCompanyId = bulk.col02,
                        SiteId = bulk.col03,
                        WorkingYearMonth = bulk.col04,
                        OwnCcusCompanyId = bulk.col05,
                        TechnicianId = bulk.col06,
                        KentaikyoJointFlag = bulk.col07,
                        KyosaiWorkerCode = CutOverString(bulk.col08, 10),
                        KyosaiWorkerKanji = bulk.col09,
                        LastName = bulk.col10,
                        MiddleName = bulk.col11,
                        FirstName = bulk.col12,
                        PositionCode = bulk.col13,
                        TraceBackType = bulk.col14,
                        TotalStamps = bulk.col15,
                        Date01 = bulk.col16,
                        Date02 = bulk.col17,
                        Date03 = bulk.col18,
                        Date04 = bulk.col19,
                        Date05 = bulk.col20,
                        Date06 = bulk.col21,
                        Date07 = bulk.col22,
                        Date08 = bulk.col23,
                        Date09 = bulk.col24,
                        Date10 = bulk.col25,
                        Date11 = bulk.col26,
                        Date12 = bulk.col27,
                        Date13 = bulk.col28,
                        Date14 = bulk.col29,
                        Date15 = bulk.col30,
                        Date16 = bulk.col31,
                        Date17 = bulk.col32,
                        Date18 = bulk.col33,
                        Date19 = bulk.col34,
                        Date20 = bulk.col35,
                        Date21 = bulk.col36,
                        Date22 = bulk.col37,
                        Date23 = bulk.col38,
                        Date24 = bulk.col39,
                        Date25 = bulk.col40,
                        Date26 = bulk.col41,
                        Date27 = bulk.col42,
                        Date28 = bulk.col43,
                        Date29 = bulk.col44,
                        Date30 = bulk.col45,
                        Date31 = bulk.col46,
                        InfoUpdateDateTime = bulk.col47,
                        WorkingHistoryImportedFlag = bulk.col48,
                        ApiSystemItem01 = bulk.col49,
                        ApiSystemItem02 = bulk.col50,
                        // 注意：各種企業IDの更新可（以下の企業IDのみ）
                        //  ContractorKyosaiKeiyakuCodeCsv、ContractorBranchCode、ContractorCorporateNumber、ContractorKyosaiKeiyakuCodeForHojin
                        //  FirstKyosaiKeiyakuCodeCsv、FirstBranchCode、FirstCorporateNumber、FirstKyosaiKeiyakuCodeForHojin
                        //  UpperKyosaiKeiyakuCodeCsv、UpperBranchCode、UpperCorporateNumber、UpperKyosaiKeiyakuCodeForHojin
                        //  OwnKyosaiKeiyakuCode、OwnBranchCode、ReceiverKyosaiKeiyakuCode、ReceiverBranchCode、ReporterKyosaiKeiyakuCode、ReporterBranchCode
                        ContractorKyosaiKeiyakuCodeCsv = string.Empty,
                        ContractorBranchCode = "000",
                        ContractorCorporateNumber = string.Empty,
                        ContractorKyosaiKeiyakuCodeForHojin = string.Empty,
                        FirstCcusCompanyId = string.Empty,
                        FirstKyosaiKeiyakuCodeCsv = string.Empty,
                        FirstBranchCode = "000",
                        FirstCorporateNumber = string.Empty,
                        FirstKyosaiKeiyakuCodeForHojin = string.Empty,
                        UpperCcusCompanyId = string.Empty,
                        UpperKyosaiKeiyakuCodeCsv = string.Empty,
                        UpperBranchCode = "000",
                        UpperCorporateNumber = string.Empty,
                        UpperKyosaiKeiyakuCodeForHojin = string.Empty,
                        OwnKyosaiKeiyakuCode = string.Empty,
                        OwnBranchCode = "000",
                        ReceiverKyosaiKeiyakuCode = string.Empty,
                        ReceiverBranchCode = "000",
                        ReporterKyosaiKeiyakuCode = string.Empty,
                        ReporterBranchCode = "000",
                        WorkingYearMonthCutoffDate = string.Empty,
                        AdjustmentDays = string.Empty,
                        IsEditedName = false,
                        IsTraceBackData = false,
                        IsCheckDigitTrue = false,
                        EditedOwnCcusCompanyId = string.Empty,
                        TechnicianImportSelectFlag = true
                    };
                    #endregion

                    #region ラッピング処理
                    // 締日
                    string constWorkingYearMonthCutoffDate = Util.FormatDateTimeStringChanger(
                            Util.FormatDateTimeFromDateTime(Util.GetEndOfMonth((Util.FormatDateTimeFromString(working.WorkingYearMonth + RecordTypeFileInfoData)).Value)),
                            false);
                    // The cutoff is the last day of the working month. The year-month string, with
                    // RecordTypeFileInfoData appended, is parsed, moved to the end of its month by
                    // GetEndOfMonth, and formatted back to a string.
                    working.WorkingYearMonthCutoffDate = constWorkingYearMonthCutoffDate;

                    // 名前分割用メソッド
                    SetNameByMiddleName(working);
                    #endregion

                    #region 論理チェック
                    // 変更可能項目なので最後に論理チェック
                    GetLogicalErrorInfosWorking(working,
                        BulkAllData.CompanyCsvDataList,
                        BulkAllData.ConstructionAndTreeList,
                        list);

                    // The flag records whether the row matched an earlier one, so that the earlier
                    // row can be marked once the tree is known.
                    bool isDuplicated = false;
                    // The duplicate key for attendance is contractor, site, year-month, own
                    // company and technician. The current row is marked NE4022 here but is still
                    // linked and added to the list, so that it appears in the results.
                    if (tmpImportedWorkingHistoryCsv.Any(x => x.ContractorCcusCompanyId == working.ContractorCcusCompanyId
                    && x.SiteId == working.SiteId
                    && x.WorkingYearMonth == working.WorkingYearMonth
                    && x.OwnCcusCompanyId == working.OwnCcusCompanyId
                    && x.TechnicianId == working.TechnicianId))
                    {
                        // A duplicate row is excluded here, before linking. The tree mapping below
                        // can still replace its NE4022 status.
                        working.IsNeedImport = false;
                        working.Status = "NE4022";
                        isDuplicated = true;
                    }

                    // Rows for a month other than the target month are treated as trace-back data.
                    // ChangeTraceBackData runs after the duplicate check, so the check compares
                    // the values as read from the CSV.
                    if (working.WorkingYearMonth != TargetYearMonth)
                    {
                        // TargetYearMonth is compared as a string, so the working year-month must
                        // match its format exactly to count as the target month.
                        working.IsTraceBackData = true;
                        working.ChangeTraceBackData();
                    }

                    // constructionCDで紐づけ
                    var construction = BulkAllData.ConstructionAndTreeList
                        .Where(x => x.ConstructionCsvData.ContractorCcusCompanyId == working.ContractorCcusCompanyId
                        && x.ConstructionCsvData.SiteId == working.SiteId).FirstOrDefault();
                    if (construction != null)
                    {
                        // The first tree in the construction whose own company matches is taken as
                        // the starting candidate.
                        CcusConstructionTreeCsvData tree = construction.TreeList.Where(x => x.OwnCcusCompanyId == working.OwnCcusCompanyId).FirstOrDefault();
                        // A worker's own company on a Y-shaped route is redirected to the tree
                        // flagged IsSelectedFirstOfYRoute, so the chain (first, upper, own) copied
                        // onto the attendance row comes from that selected branch.
                        if (tree != null && tree.IsYRoute)
                        {
                            // If no tree is flagged as selected, tree becomes null, and the row
                            // then takes the not-linked branches below.
                            tree = construction.TreeList.Where(x => x.IsSelectedFirstOfYRoute == true).FirstOrDefault();
                        }
                        else
                        {
                            // If the matched tree is not a Y route and the worker's own company
                            // has more than one non-Y tree in the construction, the tree flagged
                            // IsSelectedFirstOfYRoute is preferred. Because false sorts after
                            // true, OrderByDescending puts that tree first. If none is flagged,
                            // the first of those trees in list order replaces the matched tree.
                            List<CcusConstructionTreeCsvData> firstUpperTreeList = construction.TreeList.Where(x => !x.IsYRoute && x.OwnCcusCompanyId == working.OwnCcusCompanyId).ToList();
                            if (1 < firstUpperTreeList.Count)
                            {
                                // tmp is the same list as firstUpperTreeList, not a copy.
                                List<CcusConstructionTreeCsvData> tmp = firstUpperTreeList;
                                var trueTree = tmp.OrderByDescending(x => x.IsSelectedFirstOfYRoute).FirstOrDefault();
                                if (trueTree != null)
                                {
                                    tree = trueTree;
                                }
                            }
                        }
                        // A null tree here means that the own company has no tree in this
                        // construction, or that a Y route had no selected tree.
                        if (tree != null)
                        {
                            // A tree that is not imported passes its exclusion on to its
                            // attendance rows. Tree statuses are mapped to attendance statuses.
                            // NE3007 leaves the attendance row importable. Any other status copies
                            // the tree status, and an empty tree status leaves the row's status
                            // unchanged.
                            if (!tree.IsNeedImport)
                            {
                                // そもそも取込対象外としない
                                switch (tree.Status)
                                {
                                    // For example, a tree excluded with NE3003 because its
                                    // construction is still being created makes the row NE4005.
                                    case "NE3002":
                                        working.IsNeedImport = false;
                                        working.Status = "NE4002";
                                        break;
                                    case "NE3003":
                                        working.IsNeedImport = false;
                                        working.Status = "NE4005";
                                        break;
                                    case "NE3006":
                                        working.IsNeedImport = false;
                                        working.Status = "NE4034";
                                        break;
                                    // NE3007 leaves both IsNeedImport and Status of the attendance
                                    // row unchanged.
                                    case "NE3007":
                                        break;
                                    case "NE3008":
                                        working.IsNeedImport = false;
                                        working.Status = "NE4037";
                                        break;
                                    // Other statuses, such as NE3005, are copied as they are. An
                                    // empty tree status keeps any status the row already has, such
                                    // as NE4022.
                                    default:
                                        working.IsNeedImport = false;
                                        if (!string.IsNullOrEmpty(tree.Status))
                                        {
                                            working.Status = tree.Status;
                                        }
                                        break;
                                }
                            }

                            #region ツリーからの企業ID設定
                            // The row's company codes are copied from the tree. The branch codes
                            // keep their initial "000".
                            working.ContractorKyosaiKeiyakuCodeCsv = tree.ContractorKyosaiKeiyakuCodeCsv;
                            working.ContractorCorporateNumber = tree.ContractorCorporateNumber;
                            working.ContractorKyosaiKeiyakuCodeForHojin = tree.ContractorKyosaiKeiyakuCodeForHojin;
                            working.FirstCcusCompanyId = tree.FirstCcusCompanyId;
                            working.FirstKyosaiKeiyakuCodeCsv = tree.FirstKyosaiKeiyakuCodeCsv;
                            working.FirstCorporateNumber = tree.FirstCorporateNumber;
                            working.FirstKyosaiKeiyakuCodeForHojin = tree.FirstKyosaiKeiyakuCodeForHojin;
                            working.UpperCcusCompanyId = tree.UpperCcusCompanyId;
                            working.UpperKyosaiKeiyakuCodeCsv = tree.UpperKyosaiKeiyakuCodeCsv;
                            working.UpperCorporateNumber = tree.UpperCorporateNumber;
                            working.UpperKyosaiKeiyakuCodeForHojin = tree.UpperKyosaiKeiyakuCodeForHojin;
                            // The own company ID is replaced with the tree's own company ID, so
                            // after a Y-route redirect the row carries the selected tree's own
                            // company.
                            working.OwnCcusCompanyId = tree.OwnCcusCompanyId;
                            working.OwnKyosaiKeiyakuCode = tree.OwnKyosaiKeiyakuCodeCsv;
                            working.OwnKyosaiKeiyakuName = tree.OwnKyosaiKeiyakuName;
                            // The receiver code is the contractor's database code. The reporter
                            // code comes from the current reporting company.
                            working.ReceiverKyosaiKeiyakuCode = tree.GetContractorKyosaiKeiyakuCodeForDb();
                            working.ReporterKyosaiKeiyakuCode = _objCurrentCond.ReportingCompanyKyosaiKeiyakuCode;
                            #endregion

                            // The row is added to the tree first, so the lookup below can find it.
                            // If no earlier row on this tree matches, the first match is the
                            // current row, which is already marked.
                            tree.WorkingList.Add(working);

                            // For a duplicate key, the first attendance row on this tree with the
                            // same site ID, year-month and technician is also marked NE4022, so
                            // the earlier row is excluded as well as the current one.
                            if (isDuplicated)
                            {
                                // The lookup uses site ID, year-month and technician on this
                                // tree's rows. Contractor and own company are already the same for
                                // every row on the tree.
                                CcusWorkingHistoryCsvData workingData = tree.WorkingList.Where(x => x.SiteId == working.SiteId
                                    && x.WorkingYearMonth == working.WorkingYearMonth && x.TechnicianId == working.TechnicianId).FirstOrDefault();
                                if (workingData != null)
                                {
                                    workingData.IsNeedImport = false;
                                    workingData.Status = "NE4022";
                                }
                            }
                        }
                        else if (_isPrime)
                        {
                            // Prime reporter, no tree matched: the row is not imported. The status
                            // is set to NE4034 only when its own company is flagged for import to
                            // the prime.
                            var tmpList = BulkAllData.CompanyCsvDataList
                                .Where(x => x.ImportToPrimeFlag).Select(x => x.CcusCompanyId).ToList();

                            if (tmpList.Contains(working.OwnCcusCompanyId))
                            {
                                working.Status = "NE4034";
                            }

                            working.IsNeedImport = false;
                            // Unlinked rows go to NotTakenWorkingList instead of any tree, and
                            // keep any status set earlier, such as NE4022.
                            BulkAllData.NotTakenWorkingList.Add(working);
                        }
                        else
                        {
                            working.IsNeedImport = false;
                            // For a non-prime reporter, an unmatched tree excludes the row without
                            // changing its status.
                            BulkAllData.NotTakenWorkingList.Add(working);
                        }
                    }
                    else
                    {
                        // A row with no matching construction is excluded and kept apart, with its
                        // status left as set so far.
                        working.IsNeedImport = false;
                        BulkAllData.NotTakenWorkingList.Add(working);
                    }
                    #endregion
                    // Every row is added, including duplicates and unlinked rows, so later rows
                    // are checked against all earlier ones.
                    tmpImportedWorkingHistoryCsv.Add(working);
                }
                // These totals run after all attendance rows are linked, because they work on the
                // finished data.
                SetSummaryTraceBackData(isNotUseTraceBack);
                GetLogicalErrorTotalStamps();
                #endregion
                #endregion

                // エラーがあったらエラーを返却
                if (0 < LogicalErrorList.Count)
                {
                    // Logical errors are returned through LogicalErrorList. The empty return value
                    // looks the same as a successful check.
                    return String.Empty;
                }
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown unchanged, so the caller still receives the
                // original exception.
                NLogger.Error(ex.Message);
                // The stack trace is logged as a separate entry after the message.
                NLogger.Error(ex.StackTrace);
                throw;
            }
            // When this line is reached, completionRetVal is still empty, because every non-empty
            // value set above returns at once.
            return completionRetVal;
        }
        #endregion
    }
}
