/*
 * Checks a bulk-import CSV before anything is imported and collects the problems it finds. It
 * first runs an element-level format check. If that passes, it re-reads the file as Shift-JIS,
 * numbers the rows from 1 and handles them by record type in passes: companies, constructions,
 * trees built from the worker rows, and then the workers themselves. Each pass turns raw columns
 * into a typed record and checks it against the rows already processed and against the database.
 * It then stores the record in BulkAllData, where later passes look it up. The string result
 * carries only a failure message from the format check; every other outcome is reported through
 * FormatErrorList, LogicalErrorList and the Status and IsNeedImport values of the stored records.
 */
using RensaRix.Define;
using RensaRix.Define.Ver2207;
using NLog;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BrisaTra;
using BrisaTra.CsvFormatChecker;

namespace RensaRix.Model.Ver2207
{
    public partial class DokujiBulkImportFormModel : BaseModel
    {
        /// <summary>
        /// dbControl is used for every database lookup in the passes below, version goes only to
        /// the format check, and fileFullPath is split into a directory and a file name for the CSV
        /// reader. The method returns null or empty both when the file is valid and when format or
        /// logical errors were recorded, so callers must inspect the error lists to tell these
        /// apart.
        /// </summary>
        public string ConfirmCsv(DbControl dbControl, string fileFullPath, string version) {
            // Holds the format-check result, which is also the value returned at the end when no
            // early return fires.
            string errMessage = string.Empty;
            try {
                // 初期化
                CsvOriginalList = new List<DokujiOriginalRecordInfo>();
                // Both error lists are replaced on every call, so errors from a previously checked
                // file never mix with this one's; callers read them after the method returns.
                FormatErrorList = new List<CsvErrorInfo>();
                // Logical errors from every pass land in this one list; a single entry is enough
                // to block the import at the end.
                LogicalErrorList = new List<CsvErrorInfo>();

                #region		【取引先】
                // Collects every company row processed so far, including rows that failed checks,
                // so each new row can be compared against all earlier ones for in-file duplicates.
                var dokujiCompanyCsvList = new List<DokujiCompanyCsvData>();      // 取引先リスト
                #endregion

                #region		【工事】
                // Construction rows seen so far, used only for the in-file primary-key duplicate
                // check on contractor code, branch and construction code.
                var dokujiConstructionCsvList = new List<DokujiConstructionCsvData>();      // 工事リスト
                var dokujiConstructionTreeCsvList = new List<DokujiConstructionTreeCsvData>();      // 工事ツリーリスト
                #endregion

                #region		【作業員稼働状況】
                // Every worker row is appended here, whether excluded or not, so later rows can be
                // recognised as repeats of any earlier one.
                var dokujiWorkingHistoryCsvList = new List<DokujiWorkingHistoryCsvData>();      // 作業員就労状況リスト
                #endregion


                // csvデータを読み込んで、csvデータに要素単位の書式エラーがないかチェック
                errMessage = ReadCsvAndCheckFormat(fileFullPath, version);
                // A non-empty message means the format check itself could not complete, and it is
                // handed straight back to the caller.
                if (!string.IsNullOrEmpty(errMessage)) {
                    return errMessage;  // 書式チェックでエラーが発生した場合はチェック終了
                } else if (0 < FormatErrorList.Count) {
                    return string.Empty;
                }

                // レコード単位での一括チェック
                #region		csv一括データのレコード単位でのチェック
                _objManipulateCsv = new ManipulateCSV.CsvManipulator(Path.GetDirectoryName(fileFullPath), CharCodeSjis, false, false);
                // Filled by GetCsvData with one mapped object per parsed row, in file order,
                // through the DokujiCoordinationMapper mapping.
                List<ManipulateCSV.DataMapper.DokujiCoordinationCsv> aList;
                // The reader was built with the file's directory, so only the bare file name is
                // passed here.
                _objManipulateCsv.GetCsvData<ManipulateCSV.DataMapper.DokujiCoordinationCsv, ManipulateCSV.DataMapper.DokujiCoordinationMapper>(Path.GetFileName(fileFullPath), out aList);   // Shift-JISでCSVを読み込む
                // The Select is deferred; it runs when AddRange below enumerates it, and the
                // projection builds a fresh DokujiOriginalRecordInfo for each mapped row.
                var orignalList = aList.Select((obj, idx) => {
                    // Every public property of DokujiCoordinationCsv is copied onto this object by
                    // reflection, which is how record_type and col02 onward arrive without naming
                    // each column.
                    var info = new DokujiOriginalRecordInfo();

                    // LineNo is the 1-based position in the mapped list, e.g. the third mapped row
                    // gets 3. The company lookups further down rely on LineNo never being 0.
                    info.LineNo = idx + 1;
                    // The raw text is kept so every error entry can show the offending line as it
                    // appeared in the file.
                    info.OriginalLine = obj.origin_data;
                    // レコード区分と各項目も引き継ぐ
                    foreach (var property in typeof(ManipulateCSV.DataMapper.DokujiCoordinationCsv).GetProperties()) property.SetValue(info, property.GetValue(obj));
                    // Reflection copying requires DokujiOriginalRecordInfo to expose settable
                    // properties with the same names and types as the mapped class.
                    return info;
                });
                // Materialising the projection once means every later Where query filters the same
                // instances instead of re-running the reflection copy.
                var resultList = new List<DokujiOriginalRecordInfo>();
                // AddRange enumerates the deferred Select, so from here on resultList holds the
                // finished records.
                resultList.AddRange(orignalList);

                // 処理中の全データを保持(入力チェックで扱う)
                BulkAllData = new DokujiBulkAllData();

                // ファイル情報取得
                var fileInfoRecord = resultList.Where(w => w.record_type == RecordTypeFileInfoData).ToList().FirstOrDefault();
                // Only the first "01" row is used; a file with no "01" row leaves the file header
                // fields unset without raising an error.
                if (fileInfoRecord != null) {
                    // The header row's col02 to col05 are copied verbatim; nothing here validates
                    // them.
                    BulkAllData.FileType = fileInfoRecord.col02;
                    BulkAllData.FileVersion = fileInfoRecord.col03;
                    BulkAllData.FileCreationDateTime = fileInfoRecord.col04;
                    BulkAllData.FileDiscription = fileInfoRecord.col05;
                }

                // Record types are processed in a fixed order, 11 then 21, the trees taken from 41,
                // and 41, because each later pass looks up rows of the earlier ones in BulkAllData.
                // Reordering these loops would make every lookup fail.
                foreach (var item in resultList.Where(w => w.record_type == "11").ToList()) {
                    // 取引先情報
                    var data = new { company = new DokujiCompanyCsvData() {
                        LineNo = item.LineNo,
                        Status = string.Empty,
                        OriginalLine = item.OriginalLine,
                        RecordType = item.record_type,
                        KyosaiKeiyakuCodeCsv = item.col02,
                        BranchCode = item.col03,
                        CorporateNumber = item.col04,
                        CcusCompanyId = item.col05,
                        KyosaiKeiyakuName = item.col06,
                        CompanyNameAlias = item.col07,
                        PostCode = item.col08,
                        Prefecture = item.col09,
                        Address1 = item.col10,
                        Address2 = item.col11,
                        Address3 = item.col12,
                        Tel = item.col13,
                        Fax = item.col14,
                        ContactMailAddress = item.col15,
                        ContactDepartment = item.col16,
                        ContactPersonName = item.col17,
                        CutoffDate = !string.IsNullOrEmpty(item.col18) ? $"{int.Parse(item.col18)}" : "99",    // 未入力の場合は約定日(99)をデフォ値に
                        KyosaiKeiyakuCodeForHojin = string.Empty,
                    } };

                    // 共通論理チェック
                    var logicalErrorInfos = GetLogicalErrorInfosCompany(data.company);
                    // When the common checks report anything, the in-file primary-key checks are
                    // skipped for this row. The CCUS checks and the append to the lists below
                    // still run.
                    if (0 < logicalErrorInfos.Count()) {
                        LogicalErrorList.AddRange(logicalErrorInfos);
                    } else if (data.company.IsKanyu()) {
                        // 取引先リストで共協No的に主キー重複していないかチェック
                        if (dokujiCompanyCsvList.Any(a => a.KyosaiKeiyakuCodeCsv == data.company.KyosaiKeiyakuCodeCsv && a.BranchCode == data.company.BranchCode)) {
                                // ItemValue joins the two key parts with "+", so code ABC and
                                // branch 001 are reported as "ABC+001".
                                var logicalErrorInfo = new CsvErrorInfo {
                                    LineNo = data.company.LineNo,
                                    ErrorCode = "LE1011",
                                    ErrorMessage = "主キー項目が重複しています。",
                                    ItemValue = $"{data.company.KyosaiKeiyakuCodeCsv}+{data.company.BranchCode}",
                                    OriginalLine = data.company.OriginalLine,
                                    RecordType = data.company.RecordType,
                                };
                                // The row is still added to both lists after this error, so a
                                // third copy of the key is reported too.
                                LogicalErrorList.Add(logicalErrorInfo);
                        }
                    } else if (data.company.IsHojin() && dokujiCompanyCsvList.Any(a => a.CorporateNumber == data.company.CorporateNumber)) {
                        // 取引先リストで法人番号的に主キー重複していないかチェック
                        var logicalErrorInfo = new CsvErrorInfo {
                            LineNo = data.company.LineNo,
                            ErrorCode = "LE1011",
                            ErrorMessage = "主キー項目が重複しています。",
                            ItemValue = data.company.CorporateNumber,
                            OriginalLine = data.company.OriginalLine,
                            RecordType = data.company.RecordType,
                        };
                        LogicalErrorList.Add(logicalErrorInfo);
                    }

                    // 取引先リストでCCUS事業者IDが重複していないかチェック
                    if (!string.IsNullOrEmpty(data.company.CcusCompanyId) && dokujiCompanyCsvList.Any(a => a.CcusCompanyId == data.company.CcusCompanyId)) {
                        // This check sits outside the if/else chain above, so a repeated CCUS ID
                        // is reported even when the common checks already failed for the row.
                        var logicalErrorInfo = new CsvErrorInfo {
                            LineNo = data.company.LineNo,
                            ErrorCode = "LE1014",
                            ErrorMessage = "CCUS事業者IDが重複しています。",
                            ItemValue = data.company.CcusCompanyId,
                            OriginalLine = data.company.OriginalLine,
                            RecordType = data.company.RecordType,
                        };
                        // Blank CCUS IDs never reach this point, so any number of rows may leave
                        // the ID empty.
                        LogicalErrorList.Add(logicalErrorInfo);
                    }

                    // 法人の処理
                    if (data.company.IsHojin()) {
                        // 共協契約コードをセット　国土交通省様式フォーマット上で共協契約コードを持っていない項目があり、内部管理上は法人番号を下3桁で区切った値を設定する
                        data.company.KyosaiKeiyakuCodeForHojin = GetKyosaiKeiyakuCodeForHojin(data.company.CorporateNumber);
                        // 支店コードが入力されていない場合は、支店コードだけは"000"を自動的に入れる
                        if (string.IsNullOrEmpty(data.company.BranchCode)) {
                            // The default is applied after the in-file key checks but before the
                            // database CCUS check. The stored record, and every later lookup by
                            // BranchCode, therefore sees "000" rather than blank.
                            data.company.BranchCode = "000";
                        }
                    }

                    // 取引先情報マスタCCUS事業者IDチェック
                    if (!string.IsNullOrEmpty(data.company.CcusCompanyId)) {
                        // Only rows with a CCUS ID query the company master, once per row.
                        DataTable dtExist = GetDtCompanyByCcusCompanyId(dbControl, data.company.CcusCompanyId);
                        // When the ID is not registered yet there is nothing to conflict with, and
                        // the row passes this check.
                        if (0 < dtExist.Rows.Count) {
                            // Only the first returned row is compared, even if the query yields
                            // several.
                            var dmRow = dtExist.Rows[0];
                            // The registered owner must match both the database-form contract code
                            // from GetKyosaiKeiyakuCodeForDb and the branch code after the "000"
                            // default; either mismatch means the ID belongs to another company.
                            if (dmRow.Field<string>("kyosai_keiyaku_code") != data.company.GetKyosaiKeiyakuCodeForDb() || dmRow.Field<string>("branch_code") != data.company.BranchCode) {
                                // Reported against the CCUS ID itself, since that is the value
                                // already taken.
                                var logicalErrorInfo = new CsvErrorInfo {
                                    LineNo = data.company.LineNo,
                                    ErrorCode = "LE1012",
                                    ErrorMessage = "この事業者IDは既に他の会社に紐付けられています。",
                                    ItemValue = data.company.CcusCompanyId,
                                    OriginalLine = data.company.OriginalLine,
                                    RecordType = data.company.RecordType,
                                };
                                // The row is still added to BulkAllData below, so later passes can
                                // resolve it by key.
                                LogicalErrorList.Add(logicalErrorInfo);
                            }
                        }
                    }

                    // 処理中データを追加
                    BulkAllData.CompanyCsvDataList.Add(data.company);

                    // 処理中の取引先リストにも追加 次の処理で同じファイル内での重複チェックをするために必要
                    dokujiCompanyCsvList.Add(data.company);
                }

                // 工事情報
                foreach (var item in resultList.Where(w => w.record_type == RecordTypeConstructionInfoData).ToList()) {
                    // 工事情報
                    var data = new { construction = new DokujiConstructionCsvData() {
                        LineNo = item.LineNo,
                        Status = string.Empty,
                        OriginalLine = item.OriginalLine,
                        RecordType = item.record_type,
                        ContractorKyosaiKeiyakuCode = item.col02,
                        ContractorBranchCode = item.col03,
                        ConstructionCode = item.col04,
                        BranchBusinessCode = item.col05,
                        SiteId = item.col06,
                        ConstructionName = item.col07,
                        ConstructionNameAlias = item.col08,
                        ConstructionStartingDate = item.col09,
                        ConstructionCompletionDate = item.col10,
                        ConstructionStatus = item.col11,
                        WorkingYearMonthFrom = item.col12,
                        WorkingYearMonthTo = item.col13,
                        BusinessConsignFlg = item.col14,
                        ConstructionCutoffDay = item.col15,
                        ContractorKyosaiKeiyakuName = string.Empty,
                    } };

                    // Only company rows of record type "11" are searched, and the first matching
                    // contract code and branch supplies the name; with no match the name stays
                    // empty.
                    var dokujiCompanyCsvData = BulkAllData.CompanyCsvDataList.Where(w => w.RecordType == "11" && w.KyosaiKeiyakuCodeCsv == data.construction.ContractorKyosaiKeiyakuCode && w.BranchCode == data.construction.ContractorBranchCode).FirstOrDefault();
                    if (dokujiCompanyCsvData != null) {
                        // The name is copied before the common checks, so those checks see it when
                        // the contractor was found.
                        data.construction.ContractorKyosaiKeiyakuName = dokujiCompanyCsvData.KyosaiKeiyakuName;
                    }

                    // 共通論理チェック
                    var logicalErrorInfos = GetLogicalErrorInfosConstruction(data.construction, BulkAllData.CompanyCsvDataList);
                    // The common checks receive every company row from the first pass. As in the
                    // company pass, a row that fails them skips the in-file duplicate check but
                    // still goes through the database checks below.
                    if (0 < logicalErrorInfos.Count()) {
                        LogicalErrorList.AddRange(logicalErrorInfos);
                    } else if (dokujiConstructionCsvList.Any(a => a.ContractorKyosaiKeiyakuCode == data.construction.ContractorKyosaiKeiyakuCode && a.ContractorBranchCode == data.construction.ContractorBranchCode && a.ConstructionCode == data.construction.ConstructionCode)) {
                        // 工事情報のリストで主キー重複していないかチェック
                        var logicalErrorInfo = new CsvErrorInfo {
                            LineNo = data.construction.LineNo,
                            ErrorCode = "LE2006",
                            ErrorMessage = "主キー項目が重複しています。",
                            ItemValue = $"{data.construction.ContractorKyosaiKeiyakuCode}+{data.construction.ContractorBranchCode}+{data.construction.ConstructionCode}",
                            OriginalLine = data.construction.OriginalLine,
                            RecordType = data.construction.RecordType,
                        };
                        // The duplicate is still appended below, so BulkAllData may hold two
                        // entries with the same key; later lookups take the first via
                        // FirstOrDefault.
                        LogicalErrorList.Add(logicalErrorInfo);
                    }

                    // 申請用工事コードで入力された値がシステム内の工事コードにあれば重複エラー
                    DataTable dt2 = GetDtConstructionByApplicationConstructionCode(dbControl, data.construction.ConstructionCode, data.construction.ContractorKyosaiKeiyakuCode, data.construction.ContractorBranchCode);
                    // Any row found means this construction code already exists as an application
                    // construction code under the same contractor code and branch.
                    if (0 < dt2.Rows.Count) {
                        var logicalErrorInfo = new CsvErrorInfo {
                            LineNo = data.construction.LineNo,
                            ErrorCode = "LE2020",
                            ErrorMessage = "申請用工事コードで既に使用されている工事コードです。この工事コードで登録する場合は、工事情報登録・編集画面にて対象工事を削除してから取込を行ってください。",
                            ItemValue = data.construction.SiteId,
                            OriginalLine = data.construction.OriginalLine,
                            RecordType = data.construction.RecordType,
                        };
                        // ItemValue carries SiteId here, not the construction code named in the
                        // message.
                        LogicalErrorList.Add(logicalErrorInfo);
                    }

                    // 支店事業情報チェック
                    if (!string.IsNullOrEmpty(data.construction.BranchBusinessCode) && !HasBranchBusiness(dbControl, data.construction.ContractorKyosaiKeiyakuCode, data.construction.BranchBusinessCode)) {
                        // 支店事業コードは任意項目なので、何か入力されてる場合にDBにそのコードが登録されているかチェック
                        var logicalErrorInfo = new CsvErrorInfo {
                            LineNo = data.construction.LineNo,
                            ErrorCode = "LE2007",
                            ErrorMessage = "支店事業情報マスタに登録されていない支店事業コードです。",
                            ItemValue = data.construction.BranchBusinessCode,
                            OriginalLine = data.construction.OriginalLine,
                            RecordType = data.construction.RecordType,
                        };
                        // This check runs only when a branch business code was entered, because
                        // the field is optional.
                        LogicalErrorList.Add(logicalErrorInfo);
                    }

                    // 工事情報マスタ項目チェック
                    var hashMap = new HashMap();
                    // The raw CSV contractor code and branch are used as given; no "000" default
                    // is applied to construction rows.
                    hashMap.Put("kyosai_keiyaku_code", data.construction.ContractorKyosaiKeiyakuCode);
                    hashMap.Put("branch_code", data.construction.ContractorBranchCode);
                    hashMap.Put("construction_code", data.construction.ConstructionCode);
                    // The same three-key lookup is repeated in the tree pass for each tree.
                    var dtConstruction = GetConstructionDataOne(dbControl, hashMap);
                    // When the construction already exists, the three comparisons below are
                    // independent, so one row can raise LE2018, LE2009 and LE2016 together.
                    if (0 < dtConstruction.Rows.Count) {
                        // Only the first returned row is used for the comparisons.
                        var dr = dtConstruction.Rows[0];
                        // This is an exact string comparison with no numeric normalisation, so a
                        // stored "5" and an entered "05" count as different cut-off days.
                        if (dr.Field<string>("cutoff_date") != data.construction.ConstructionCutoffDay) {
                            var logicalErrorInfo = new CsvErrorInfo {
                                LineNo = data.construction.LineNo,
                                ErrorCode = "LE2018",
                                ErrorMessage = "既に登録されている工事と締日が異なるため上書きできません。",
                                ItemValue = data.construction.ConstructionCutoffDay,
                                OriginalLine = data.construction.OriginalLine,
                                RecordType = data.construction.RecordType,
                            };
                            // The construction is still added to BulkAllData below even when this
                            // error is raised.
                            LogicalErrorList.Add(logicalErrorInfo);
                        }

                        // 現場IDの入力されている値と登録されている値が異なるとエラー
                        string siteId = dr.Field<string>("site_id");
                        // A blank registered site ID accepts any entered value; only a filled one
                        // must match exactly.
                        if (!string.IsNullOrEmpty(siteId) && siteId != data.construction.SiteId) {
                            var logicalErrorInfo = new CsvErrorInfo {
                                LineNo = data.construction.LineNo,
                                ErrorCode = "LE2009",
                                ErrorMessage = "登録されている現場IDと異なります。この現場IDで登録する場合は、工事情報登録・編集画面にて現場IDを一度削除してから取込を行ってください。",
                                ItemValue = data.construction.SiteId,
                                OriginalLine = data.construction.OriginalLine,
                                RecordType = data.construction.RecordType,
                            };
                            LogicalErrorList.Add(logicalErrorInfo);
                        }

                        // 電子かどうか
                        if (dr.Field<string>("electronic_application_status") != "Y") {
                            var logicalErrorInfo = new CsvErrorInfo {
                                LineNo = data.construction.LineNo,
                                ErrorCode = "LE2016",
                                ErrorMessage = "既に登録されている工事の電子申請区分が電子ではないため上書きできません。",
                                ItemValue = data.construction.ConstructionCode,
                                OriginalLine = data.construction.OriginalLine,
                                RecordType = data.construction.RecordType,
                            };
                            LogicalErrorList.Add(logicalErrorInfo);
                        }
                    }

                    // 処理中データを追加
                    //処理中の工事と処理中工事ツリーの情報用にリストに追加
                    BulkAllData.ConstructionAndTreeList.Add(new DokujiConstructionAndTree() {
                        ConstructionCsvData = data.construction,    // 工事
                        TreeList = new List<DokujiConstructionTreeCsvData>(),  // ツリー
                    });

                    // 処理中の工事リストにも追加 次の処理で同じファイル内での重複チェックをするために必要
                    dokujiConstructionCsvList.Add(data.construction);

                }

                // 工事ツリー情報
                var noDuplTreeRecord = resultList.Where(w => w.record_type == RecordTypeWorkingInfoData).Select(s => {
                    // Trees are derived from the worker rows: each row is reduced to its eleven
                    // chain columns, and Distinct uses the value equality of anonymous types. So
                    // 30 worker rows sharing the same contractor, first, upper and own company
                    // yield one tree.
                    return new { ContractorKyosaiKeiyakuCode = s.col02, ContractorBranchCode = s.col03, ConstructionCode = s.col04, FirstKyosaiKeiyakuCodeCsv = s.col05, FirstBranchCode = s.col06, FirstCorporateNumber = s.col07, UpperKyosaiKeiyakuCodeCsv = s.col08, UpperBranchCode = s.col09, UpperCorporateNumber = s.col10, OwnKyosaiKeiyakuCode = s.col11, OwnBranchCode = s.col12 };
                }).Distinct().ToList();
                // Every tree starts as importable with an empty WorkingList; the worker pass fills
                // that list.
                foreach (var item in noDuplTreeRecord.Select(s => new DokujiConstructionTreeCsvData {
                    ContractorKyosaiKeiyakuCode = s.ContractorKyosaiKeiyakuCode,
                    ContractorBranchCode = s.ContractorBranchCode,
                    ConstructionCode = s.ConstructionCode,
                    FirstKyosaiKeiyakuCodeCsv = s.FirstKyosaiKeiyakuCodeCsv,
                    FirstBranchCode = s.FirstBranchCode,
                    FirstCorporateNumber = s.FirstCorporateNumber,
                    UpperKyosaiKeiyakuCodeCsv = s.UpperKyosaiKeiyakuCodeCsv,
                    UpperBranchCode = s.UpperBranchCode,
                    UpperCorporateNumber = s.UpperCorporateNumber,
                    OwnKyosaiKeiyakuCode = s.OwnKyosaiKeiyakuCode,
                    OwnBranchCode = s.OwnBranchCode,
                    IsNeedImport = true,
                    WorkingList = new List<DokujiWorkingHistoryCsvData>(),
                }).ToList()) {
                    // The wrapper keeps the same data.X shape as the other passes, and all changes
                    // go to the tree object itself.
                    var data = new { tree = item };

                    // 多現場一括取り込みは論理エラーにしないで記録
                    var hashMap = new HashMap();
                    // Same lookup as in the construction pass, repeated once per distinct tree.
                    hashMap.Put("kyosai_keiyaku_code", data.tree.ContractorKyosaiKeiyakuCode);
                    hashMap.Put("branch_code", data.tree.ContractorBranchCode);
                    hashMap.Put("construction_code", data.tree.ConstructionCode);
                    // This runs even when the file has no construction row for the tree's
                    // construction.
                    var dtConstruction = GetConstructionDataOne(dbControl, hashMap);
                    // A construction registered with multi-site aggregation status "1" excludes
                    // the tree through its status only; no logical error is raised.
                    if (0 < dtConstruction.Rows.Count && dtConstruction.Rows[0].Field<string>("multiple_construction_aggregation_status") == "1") {
                        // Excluded trees stay in the list, and the worker pass reads IsNeedImport
                        // and Status from them.
                        data.tree.IsNeedImport = false;
                        // NE3003 is later translated to NE4005 for the workers under this tree.
                        data.tree.Status = "NE3003";
                    }

                    // 工事ID00000000000000000000は１次以降がない決まり
                    if (data.tree.ConstructionCode == "00000000000000000000") {
                        // For the all-zero construction code, the first, upper and own company
                        // must each equal the contractor by both code and branch; a single
                        // mismatch sets the flag.
                        bool isFlg = false;
                        if (data.tree.FirstKyosaiKeiyakuCodeCsv != data.tree.ContractorKyosaiKeiyakuCode || data.tree.FirstBranchCode != data.tree.ContractorBranchCode) {
                            isFlg = true;
                        }
                        if (data.tree.UpperKyosaiKeiyakuCodeCsv != data.tree.ContractorKyosaiKeiyakuCode || data.tree.UpperBranchCode != data.tree.ContractorBranchCode) {
                            isFlg = true;
                        }
                        if (data.tree.OwnKyosaiKeiyakuCode != data.tree.ContractorKyosaiKeiyakuCode || data.tree.OwnBranchCode != data.tree.ContractorBranchCode) {
                            isFlg = true;
                        }

                        // NE3004 overwrites NE3003 when a tree triggers both conditions.
                        if (isFlg) {
                            data.tree.IsNeedImport = false;
                            data.tree.Status = "NE3004";
                        }
                    }

                    // 1次,上位,自社の取引先を取込予定の取引先から取得
                    DokujiCompanyCsvData firstCompanyCsv;
                    // When several company rows share a key, the one with the lowest LineNo is
                    // chosen. A tree that names a company missing from this file finds no row
                    // and is marked as not imported below.
                    if (data.tree.IsFirstKanyu()) {
                        firstCompanyCsv = BulkAllData.CompanyCsvDataList.Where(w => w.LineNo == BulkAllData.CompanyCsvDataList.Where(w2 => w2.KyosaiKeiyakuCodeCsv == data.tree.FirstKyosaiKeiyakuCodeCsv && w2.BranchCode == data.tree.FirstBranchCode).Select(s => s.LineNo).DefaultIfEmpty(0).Min()).FirstOrDefault();
                    } else if (!string.IsNullOrEmpty(data.tree.FirstCorporateNumber.Trim())) {
                        // The corporate number is tested for emptiness after Trim, but the match
                        // compares the untrimmed value with the company rows.
                        firstCompanyCsv = BulkAllData.CompanyCsvDataList.Where(w => w.LineNo == BulkAllData.CompanyCsvDataList.Where(w2 => w2.CorporateNumber == data.tree.FirstCorporateNumber).Select(s => s.LineNo).DefaultIfEmpty(0).Min()).FirstOrDefault();
                    } else {
                        // With neither a matching key type nor a corporate number, the first
                        // company is unknown and the tree is excluded below.
                        firstCompanyCsv = null;
                    }

                    // Resolved exactly like the first company, using the upper columns.
                    DokujiCompanyCsvData upperCompanyCsv;
                    if (data.tree.IsUpperKanyu()) {
                        // Same lowest-LineNo choice through DefaultIfEmpty(0) as for the first
                        // company.
                        upperCompanyCsv = BulkAllData.CompanyCsvDataList.Where(w => w.LineNo == BulkAllData.CompanyCsvDataList.Where(w2 => w2.KyosaiKeiyakuCodeCsv == data.tree.UpperKyosaiKeiyakuCodeCsv && w2.BranchCode == data.tree.UpperBranchCode).Select(s => s.LineNo).DefaultIfEmpty(0).Min()).FirstOrDefault();
                    } else if (!string.IsNullOrEmpty(data.tree.UpperCorporateNumber.Trim())) {
                        // Corporate-number path for the upper company, with the same
                        // trim-only-for-the-test behaviour.
                        upperCompanyCsv = BulkAllData.CompanyCsvDataList.Where(w => w.LineNo == BulkAllData.CompanyCsvDataList.Where(w2 => w2.CorporateNumber == data.tree.UpperCorporateNumber).Select(s => s.LineNo).DefaultIfEmpty(0).Min()).FirstOrDefault();
                    } else {
                        // A null here alone excludes the tree below.
                        upperCompanyCsv = null;
                    }

                    // The own company has no corporate-number path; it is found only by contract
                    // code plus branch.
                    var ownCompanyCsv = BulkAllData.CompanyCsvDataList.Where(w => w.LineNo == BulkAllData.CompanyCsvDataList.Where(w2 => w2.KyosaiKeiyakuCodeCsv == data.tree.OwnKyosaiKeiyakuCode && w2.BranchCode == data.tree.OwnBranchCode).Select(s => s.LineNo).DefaultIfEmpty(0).Min()).FirstOrDefault();

                    // The names stay null for companies that were not found.
                    data.tree.FirstKyosaiKeiyakuName = firstCompanyCsv?.KyosaiKeiyakuName;
                    // Set from the resolved upper company, or null when none was found.
                    data.tree.UpperKyosaiKeiyakuName = upperCompanyCsv?.KyosaiKeiyakuName;
                    // Set from the resolved own company, or null when none was found.
                    data.tree.OwnKyosaiKeiyakuName = ownCompanyCsv?.KyosaiKeiyakuName;

                    // 1,2,3次が取込予定の取引先に含まれていない場合は取り込みを行わない
                    if (firstCompanyCsv == null || upperCompanyCsv == null || ownCompanyCsv == null) {
                        // Status is left unchanged here, so a tree excluded only for a missing
                        // company keeps an empty status, or NE3003 or NE3004 if one was set
                        // earlier.
                        data.tree.IsNeedImport = false;
                    }

                    // 法人の処理
                    if (firstCompanyCsv != null && firstCompanyCsv.IsHojin()) {
                        // The code derived during the company pass is reused, so the tree and the
                        // company row carry the same value.
                        data.tree.FirstKyosaiKeiyakuCodeForHojin = firstCompanyCsv.KyosaiKeiyakuCodeForHojin; // 共協契約コードを法人番号を下3桁で区切った値を設定する
                                                                                                              // 支店コードが入力されていない場合は、支店コードだけは"000"を自動的に入れる
                        if (string.IsNullOrEmpty(data.tree.FirstBranchCode)) {
                            // After this default the tree's FirstBranchCode no longer equals the
                            // raw column, and that matters when the worker pass matches workers to
                            // trees by these columns.
                            data.tree.FirstBranchCode = "000";
                        }
                    }
                    // Same handling for the upper company as for the first.
                    if (upperCompanyCsv != null && upperCompanyCsv.IsHojin()) {
                        // Reuses the derived code stored on the upper company's row.
                        data.tree.UpperKyosaiKeiyakuCodeForHojin = upperCompanyCsv.KyosaiKeiyakuCodeForHojin; // 共協契約コードを法人番号を下3桁で区切った値を設定する
                                                                                                              // 支店コードが入力されていない場合は、支店コードだけは"000"を自動的に入れる
                        if (string.IsNullOrEmpty(data.tree.UpperBranchCode)) {
                            // The defaulted value becomes part of the tree key that worker rows
                            // are compared against.
                            data.tree.UpperBranchCode = "000";
                        }
                    }

                    // ツリーの情報リストに登録していく
                    var construction = BulkAllData.ConstructionAndTreeList.Where(w => w.ConstructionCsvData.ContractorKyosaiKeiyakuCode == data.tree.ContractorKyosaiKeiyakuCode
                                                                                    && w.ConstructionCsvData.ContractorBranchCode == data.tree.ContractorBranchCode
                                                                                    && w.ConstructionCsvData.ConstructionCode == data.tree.ConstructionCode)
                                                                                .FirstOrDefault();
                    // A tree whose construction is not in this file is attached nowhere, and its
                    // workers end up in NotTakenWorkingList.
                    if (construction != null) {
                        // Excluded trees are attached too, so their status can be passed on to
                        // their workers.
                        construction.TreeList.Add(data.tree);  // ツリーの情報リストに追加
                    }
                }

                // 作業員稼働報告
                foreach (var item in resultList.Where(w => w.record_type == RecordTypeWorkingInfoData).ToList()) {
                    // 作業員稼働報告情報
                    var data = new { working = new DokujiWorkingHistoryCsvData() {
                        IsNeedImport = true,
                        LineNo = item.LineNo,
                        Status = string.Empty,
                        OriginalLine = item.OriginalLine,
                        RecordType = item.record_type,
                        ContractorKyosaiKeiyakuCode = item.col02,
                        ContractorBranchCode = item.col03,
                        ConstructionCode = item.col04,
                        FirstKyosaiKeiyakuCodeCsv = item.col05,
                        FirstBranchCode = item.col06,
                        FirstCorporateNumber = item.col07,
                        UpperKyosaiKeiyakuCodeCsv = item.col08,
                        UpperBranchCode = item.col09,
                        UpperCorporateNumber = item.col10,
                        OwnKyosaiKeiyakuCode = item.col11,
                        OwnBranchCode = item.col12,
                        WorkingYearMonth = item.col13,
                        KyosaiWorkerCode = item.col14,
                        TechnicianId = item.col15,
                        LastName = item.col16,
                        FirstName = item.col17,
                        WorkerUpdateFlg = item.col18,
                        PositionCode = item.col19,
                        TotalStamps = item.col20,
                        AdjustmentDays = item.col21,
                        Date01 = item.col22,
                        Date02 = item.col23,
                        Date03 = item.col24,
                        Date04 = item.col25,
                        Date05 = item.col26,
                        Date06 = item.col27,
                        Date07 = item.col28,
                        Date08 = item.col29,
                        Date09 = item.col30,
                        Date10 = item.col31,
                        Date11 = item.col32,
                        Date12 = item.col33,
                        Date13 = item.col34,
                        Date14 = item.col35,
                        Date15 = item.col36,
                        Date16 = item.col37,
                        Date17 = item.col38,
                        Date18 = item.col39,
                        Date19 = item.col40,
                        Date20 = item.col41,
                        Date21 = item.col42,
                        Date22 = item.col43,
                        Date23 = item.col44,
                        Date24 = item.col45,
                        Date25 = item.col46,
                        Date26 = item.col47,
                        Date27 = item.col48,
                        Date28 = item.col49,
                        Date29 = item.col50,
                        Date30 = item.col51,
                        Date31 = item.col52,
                        Memo = item.col53,
                        ApiSystemItem01 = item.col54,
                        ApiSystemItem02 = item.col55,
                        ReceiverKyosaiKeiyakuCode = string.Empty,
                        ReceiverBranchCode = "000",
                        ReporterKyosaiKeiyakuCode = string.Empty,
                        ReporterBranchCode = "000",
                        WorkingYearMonthCutoffDate = string.Empty,
                        FirstKyosaiKeiyakuCodeForHojin = string.Empty,
                        UpperKyosaiKeiyakuCodeForHojin = string.Empty,
                        IsCheckDigitTrue = false,
                        ConstructionCutoffDay = "99",
                        IsNotHandlePreviousMonth = false,
                    } };

                    // 法人の場合は法人用の共協契約コードをセットする
                    if (data.working.IsFirstHojin()) {
                        // The raw FirstBranchCode is compared with the stored BranchCode, which
                        // may already hold "000"; the default on the next lines applies only when
                        // a row is found.
                        var firstData = BulkAllData.CompanyCsvDataList.Where(w => w.KyosaiKeiyakuCodeCsv == data.working.FirstKyosaiKeiyakuCodeCsv && w.BranchCode == data.working.FirstBranchCode).FirstOrDefault();
                        // With no matching company row, both the derived code and the branch stay
                        // as read.
                        if (firstData != null) {
                            // Copies the derived code stored on the first company's row.
                            data.working.FirstKyosaiKeiyakuCodeForHojin = firstData.KyosaiKeiyakuCodeForHojin;
                            if (string.IsNullOrEmpty(data.working.FirstBranchCode)) {
                                // Mirrors the company and tree passes so the worker keeps the same
                                // branch form as a matching tree.
                                data.working.FirstBranchCode = "000";
                            }
                        }
                    }
                    // Same resolution for the upper company.
                    if (data.working.IsUpperHojin()) {
                        // The raw UpperBranchCode is compared with the stored BranchCode, as for
                        // the first company.
                        var upperData = BulkAllData.CompanyCsvDataList.Where(w => w.KyosaiKeiyakuCodeCsv == data.working.UpperKyosaiKeiyakuCodeCsv && w.BranchCode == data.working.UpperBranchCode).FirstOrDefault();
                        // With no matching company row, the upper fields stay as read.
                        if (upperData != null) {
                            // Copies the derived code stored on the upper company's row.
                            data.working.UpperKyosaiKeiyakuCodeForHojin = upperData.KyosaiKeiyakuCodeForHojin;
                            if (string.IsNullOrEmpty(data.working.UpperBranchCode)) {
                                // Applied only when a company row was found.
                                data.working.UpperBranchCode = "000";
                            }
                        }
                    }

                    // 共通論理チェック
                    GetLogicalErrorInfosWorking(data.working, BulkAllData.CompanyCsvDataList, BulkAllData.ConstructionAndTreeList);

                    // 同じレコードがないかチェック
                    // 就労日数と調整日数は比較で無視する
                    var isSameData = false;
                    // A row counts as a repeat when every chain column, the month, the worker
                    // identifiers, the name, the update flag, the position and the memo match an
                    // earlier row. TotalStamps, AdjustmentDays, Date01 to Date31 and the API items
                    // are ignored, so two rows differing only in daily stamps are still repeats.
                    if (dokujiWorkingHistoryCsvList.Any(a => a.ContractorKyosaiKeiyakuCode == data.working.ContractorKyosaiKeiyakuCode
                                                            && a.ContractorBranchCode == data.working.ContractorBranchCode
                                                            && a.ConstructionCode == data.working.ConstructionCode
                                                            && a.FirstKyosaiKeiyakuCodeCsv == data.working.FirstKyosaiKeiyakuCodeCsv
                                                            && a.FirstBranchCode == data.working.FirstBranchCode
                                                            && a.FirstCorporateNumber == data.working.FirstCorporateNumber
                                                            && a.UpperKyosaiKeiyakuCodeCsv == data.working.UpperKyosaiKeiyakuCodeCsv
                                                            && a.UpperBranchCode == data.working.UpperBranchCode
                                                            && a.UpperCorporateNumber == data.working.UpperCorporateNumber
                                                            && a.OwnKyosaiKeiyakuCode == data.working.OwnKyosaiKeiyakuCode
                                                            && a.OwnBranchCode == data.working.OwnBranchCode
                                                            && a.WorkingYearMonth == data.working.WorkingYearMonth
                                                            && a.KyosaiWorkerCode == data.working.KyosaiWorkerCode
                                                            && a.TechnicianId == data.working.TechnicianId
                                                            && a.LastName == data.working.LastName
                                                            && a.FirstName == data.working.FirstName
                                                            && a.WorkerUpdateFlg == data.working.WorkerUpdateFlg
                                                            && a.PositionCode == data.working.PositionCode
                                                            && a.Memo == data.working.Memo
                                                            )) {
                        // Only the later copy is marked here; the earlier one is handled after
                        // tree placement below.
                        data.working.IsNeedImport = false;
                        // This status can still be overwritten by the tree-status mapping below.
                        data.working.Status = "NE4022";
                        // Remembered so the matching earlier row can be excluded once this row is
                        // placed in its tree.
                        isSameData = true;
                    }

                    // 上位情報の工事コードとキー項目に一致する一次以降の内部の工事が存在するかチェック
                    var construction = BulkAllData.ConstructionAndTreeList.Where(w => w.ConstructionCsvData.ContractorKyosaiKeiyakuCode == data.working.ContractorKyosaiKeiyakuCode
                                                                                    && w.ConstructionCsvData.ContractorBranchCode == data.working.ContractorBranchCode
                                                                                    && w.ConstructionCsvData.ConstructionCode == data.working.ConstructionCode)
                                                                                .FirstOrDefault();
                    // Without a construction row for these keys the worker cannot be attached to a
                    // tree.
                    if (construction != null) {
                        // The contractor keys already matched through the construction, so the
                        // tree is picked by the eight remaining chain columns, which must equal
                        // the tree's possibly "000"-defaulted values.
                        var tree = construction.TreeList.Where(w => w.FirstKyosaiKeiyakuCodeCsv == data.working.FirstKyosaiKeiyakuCodeCsv
                                                                    && w.FirstBranchCode == data.working.FirstBranchCode
                                                                    && w.FirstCorporateNumber == data.working.FirstCorporateNumber
                                                                    && w.UpperKyosaiKeiyakuCodeCsv == data.working.UpperKyosaiKeiyakuCodeCsv
                                                                    && w.UpperBranchCode == data.working.UpperBranchCode
                                                                    && w.UpperCorporateNumber == data.working.UpperCorporateNumber
                                                                    && w.OwnKyosaiKeiyakuCode == data.working.OwnKyosaiKeiyakuCode
                                                                    && w.OwnBranchCode == data.working.OwnBranchCode).FirstOrDefault();
                        // A worker with no matching tree is recorded as not taken.
                        if (tree != null) {
                            // 取り込み対象外のツリーに所属する場合は作業員も対象外にする
                            if (!tree.IsNeedImport) {
                                // 一応エラーを統一
                                data.working.IsNeedImport = false;
                                // The tree status is translated for the worker: NE3003 becomes
                                // NE4005, NE3004 becomes NE4006 and any other non-empty status is
                                // copied. This overwrites NE4022 on a repeated row.
                                switch (tree.Status) {
                                    // Tree excluded by the multi-site aggregation status.
                                    case "NE3003":
                                        data.working.Status = "NE4005";
                                        break;
                                    // Tree excluded by the all-zero construction code rule.
                                    case "NE3004":
                                        data.working.Status = "NE4006";
                                        break;
                                    // An empty tree status, as with a tree excluded only for a
                                    // missing company, leaves the worker's status as it was.
                                    default:
                                        if (!string.IsNullOrEmpty(tree.Status)) {
                                            data.working.Status = tree.Status;
                                        }
                                        // Either way the worker is already excluded by the line
                                        // above the switch.
                                        break;
                                }
                            }

                            // The receiver comes from the tree's contractor, replacing the empty
                            // default.
                            data.working.ReceiverKyosaiKeiyakuCode = tree.ContractorKyosaiKeiyakuCode; // 受注先
                            // Replaces the "000" default given when the record was built.
                            data.working.ReceiverBranchCode = tree.ContractorBranchCode;             // 受注先 
                            // The reporter comes from _objCurrentCond, not from the file.
                            data.working.ReporterKyosaiKeiyakuCode = _objCurrentCond.ReportingCompanyKyosaiKeiyakuCode;     // 報告先
                            // Replaces the "000" default with the branch from _objCurrentCond.
                            data.working.ReporterBranchCode = _objCurrentCond.ReportingCompanyBranchCode;                       // 報告先
                            // The raw construction cut-off day replaces the "99" default, so
                            // workers not placed in a tree keep "99".
                            data.working.ConstructionCutoffDay = construction.ConstructionCsvData.ConstructionCutoffDay; // 工事の締日

                            // Excluded workers are attached as well; IsNeedImport marks which ones
                            // will be imported.
                            tree.WorkingList.Add(data.working);

                            // 重複が判明した場合は同じ作業員の取り込み対象データも対象外にする
                            if (isSameData) {
                                // The earlier copy is found by contractor keys and name only, not
                                // the full repeat key. It is the first still-importable worker in
                                // the same tree with that name; the current row is already
                                // excluded, so it is never picked.
                                var workingNeedData = tree.WorkingList.Where(w => w.IsNeedImport && w.ContractorKyosaiKeiyakuCode == data.working.ContractorKyosaiKeiyakuCode && w.ContractorBranchCode == data.working.ContractorBranchCode && w.LastName == data.working.LastName && w.FirstName == data.working.FirstName).FirstOrDefault();
                                // No match means the earlier copy was already excluded or sits in
                                // another tree.
                                if (workingNeedData != null) {
                                    // Both copies are now excluded, so neither version of the
                                    // repeated worker is imported.
                                    workingNeedData.IsNeedImport = false;
                                    workingNeedData.Status = "NE4022";
                                }
                            }
                        } else {
                            // ツリーが見つからない場合は取り込み対象外として記録する
                            BulkAllData.NotTakenWorkingList.Add(data.working);
                        }
                    } else {
                        // 工事データが見つからない場合は取り込み対象外として記録する
                        BulkAllData.NotTakenWorkingList.Add(data.working);
                    }

                    // Every worker row, placed or not, joins the repeat-check list.
                    dokujiWorkingHistoryCsvList.Add(data.working);
                }

                // Runs once, after every worker row has been placed, so it sees the complete set
                // of trees and workers.
                GetLogicalErrorTotalStamps();
                #endregion

                // 1つでも論理エラー項目があればデータ登録(取込)は行わずにエラー返却
                if (0 < LogicalErrorList.Count) {
                    // Any logical error from any pass leads to this empty return; the caller reads
                    // LogicalErrorList to tell it apart from success.
                    return string.Empty;
                }

            } catch (Exception ex) {
                // The message and stack trace are logged as two entries before the exception is
                // rethrown.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);

                // A bare throw keeps the original stack trace, and the error lists and BulkAllData
                // may be left partly filled.
                throw;
            }
            // Reached only when there were no format or logical errors, so this is the null or
            // empty format-check result.
            return errMessage;
        }
    }
}
