/*
 * Validates and prepares a CCUS CSV bulk file for the primary (initial) import mode, as a subclass
 * of BaseCcusBulkImportModel that overrides its checking and tree-editing hooks. The format pass
 * reads the file row by row. It fails fast with a W-code for file-level problems and gathers
 * row-level problems into FormatErrorList. It also derives TargetYearMonth from the file creation
 * date, and the working-history check needs that value, so the format pass must run first. The
 * logical checks compare construction, tree and working rows against the company list and the
 * reporting company in _objCurrentCond. Construction and tree checks return error lists; the
 * working check marks the row through IsNeedImport and Status instead. The tree-editing methods
 * add or rewrite organisation-tree rows in place, writing the route into col04 and col06 and a
 * rejection flag and code into col07 and col08.
 */
using CsvHelper.Configuration;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using CsvHelper;
using BrisaTra;
using BrisaTra.CsvFormatChecker;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Define.Ver2207;
using RensaRix.Define.Ver2303;

namespace RensaRix.Model.Ver2207
{
    /// <summary>
    /// 初回取込画面のモデルクラスです
    /// </summary>
    public class CcusBulkImportPrimaryFormModel : BaseCcusBulkImportModel
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CcusBulkImportPrimaryFormModel() : base()
        {
            // These inherited fields are assigned only here in this class, so every instance is in
            // primary-import mode before any base method runs.
            _primeFirstBatchCsvImportStatus = "1";//1…「初回一括:初回」初回取込：CSVインポート
            _isPrime = true;
        }

        #endregion

        #region protected/private 初回取込独自の処理

        /// <summary>
        /// ファイルエラー、フォーマットエラーチェック（初回取込独自）
        /// </summary>
        /// <param name="fileFullPath">ファイルのフルパス</param>
        /// <param name="encUtf8N">UTF8N</param>
        /// <param name="version">バージョン</param>
        /// <returns>エラーコードまたは空文字</returns>
        protected override string GetFileErrorAndFormatError(string fileFullPath, UTF8Encoding encUtf8N, string version)
        {
            // An empty return means the file passed the file-level checks. Row-level format
            // problems are reported only through FormatErrorList, never through this value.
            string status = string.Empty;
            // HasHeaderRecord is false so row 1 reaches the loop as an ordinary record and can go
            // through the shared header check below.
            using (var streamReader = new StreamReader(fileFullPath, encUtf8N))
            using (var csv = new CsvReader(streamReader, new CsvConfiguration
            {
                Encoding = encUtf8N,
                HasHeaderRecord = false,
                QuoteAllFields = true,
            }))
            {
                // lineNo keeps the last row number read, so after the loop it is still 0 only for
                // a file with no rows. fileInfoCount counts file-info data rows, and exactly one
                // is required.
                var lineNo = 0;
                var fileInfoCount = 0;

                //行1から「csv.Read()」分の回数、ループ処理をする
                while (csv.Read())
                {
                    //ループの初めで対象のレコードの行番号を格納する
                    lineNo = csv.Row;//表示行数ではなく「ファイルの行番号で検証するため」
                    // Finds the raw text of the same physical line so error entries can quote it.
                    // If no entry has that line number, FirstOrDefault gives null.
                    var csvRecord = CsvOriginalList.Where(x => x.LineNo == lineNo).Select(x => x.OriginalLine).FirstOrDefault();

                    //全CSVの先頭行は共通のためヘッダーも一緒に判定する
                    if (lineNo == 1)
                    {
                        // The header check returns true when it finds a problem. In that case the
                        // whole file is rejected at once with W0372 and later rows are not read.
                        // Row 1 never reaches the record-type switch.
                        if (!GetFormatErrorInfosHeader(lineNo, csv.CurrentRecord.ToList()))
                        {
                            continue;
                        }
                        else
                        {
                            return "W0372";
                        }
                    }

                    //レコード区分をチェック（CSV毎の共通エラー）
                    string recordType = csv.CurrentRecord[0];
                    // Column 0 selects the record type. Head rows are skipped, each data type has
                    // its own field validator, and an unknown type is logged as FE0001 without
                    // stopping the loop.
                    switch (recordType)
                    {
                        //ファイル情報
                        case RecordTypeFileInfoHead:
                            //ヘッダーのため何もしない
                            break;
                        case RecordTypeFileInfoData:
                            fileInfoCount += 1;
                            // Checks run in this order and each one returns at once: a "First"
                            // marker gets W0442, any other non-Primary marker gets W0374, then a
                            // version mismatch gets W0379, then a bad timestamp gets W0403.
                            if (csv.CurrentRecord[1].ToString() == "CCUS->TOOL(First)")
                            {
                                return "W0442";
                            }
                            else if (csv.CurrentRecord[1].ToString() != "CCUS->TOOL(Primary)")
                            {
                                return "W0374";
                            }
                            else if (csv.CurrentRecord[2].ToString() != version)
                            {
                                // The version actually found in the file is kept so the caller can
                                // show it alongside W0379.
                                FileVersionCsv = csv.CurrentRecord[2].ToString();
                                return "W0379";
                            }
                            else
                            {
                                // An empty result from the formatter is treated as an unusable
                                // creation timestamp.
                                FileCreationDateTimeString = Util.FormatDateTimeStringChangerLong(csv.CurrentRecord[3].ToString(), true);
                                if (string.IsNullOrEmpty(FileCreationDateTimeString))
                                {
                                    return "W0403";
                                }
                                else
                                {
                                    //事業者情報CSVの対象年月 = ファイル情報のファイル作成日時から年月を取得して、その1か月前の年月
                                    var fileCreationDateTime = Util.FormatDateTimeFromString(csv.CurrentRecord[3].ToString().Substring(0, 8));
                                    var fileCreationDateTimeOneMonthAgo = fileCreationDateTime.Value;
                                    // The first 8 characters are read as yyyyMMdd and .Value
                                    // assumes they parse. For example, a creation date of 20230315
                                    // becomes 202302, and 20230331 becomes 20230228, because
                                    // AddMonths clamps to the month end, which still gives 202302.
                                    fileCreationDateTimeOneMonthAgo = fileCreationDateTimeOneMonthAgo.AddMonths(-1);
                                    TargetYearMonth = fileCreationDateTimeOneMonthAgo.ToString("yyyyMM");
                                }
                            }

                            //なんらかのエラーがあった場合返却用のリストへ格納
                            var list0_FileInfo = this.GetFormatErrorInfosFileInfo(lineNo, csv.CurrentRecord.ToList(), csvRecord);
                            // The generic field checks of the file-info row run only after all the
                            // marker, version and date checks above have passed.
                            this.FormatErrorList.AddRange(list0_FileInfo);
                            break;
                        case RecordTypeCompanyInfoHead:
                            //ヘッダーのため何もしない
                            break;
                        case RecordTypeCompanyInfoData:
                             //なんらかのエラーがあった場合返却用のリストへ格納
                            var list1_Company = this.GetFormatErrorInfosCompany(lineNo, csv.CurrentRecord.ToList(), csvRecord);
                            this.FormatErrorList.AddRange(list1_Company);
                            break;
                        case RecordTypeConstructionInfoHead:
                            //ヘッダーのため何もしない
                            break;
                        case RecordTypeConstructionInfoData:
                            //なんらかのエラーがあった場合返却用のリストへ格納
                            var list2_Construction = this.GetFormatErrorInfosConstruction(lineNo, csv.CurrentRecord.ToList(), csvRecord);
                            this.FormatErrorList.AddRange(list2_Construction);
                            break;
                        case RecordTypeTreeInfoHead:
                            //ヘッダーのため何もしない
                            break;
                        case RecordTypeTreeInfoData:
                            //なんらかのエラーがあった場合返却用のリストへ格納
                            var list3_Tree = this.GetFormatErrorInfosTree(lineNo, csv.CurrentRecord.ToList(), csvRecord);
                            this.FormatErrorList.AddRange(list3_Tree);
                            break;
                        case RecordTypeWorkingInfoHead:
                            //ヘッダーのため何もしない
                            break;
                        case RecordTypeWorkingInfoData:
                            //なんらかのエラーがあった場合返却用のリストへ格納
                            var list4_Working = this.GetFormatErrorInfosWorking(lineNo, csv.CurrentRecord.ToList(), csvRecord);
                            this.FormatErrorList.AddRange(list4_Working);
                            break;
                        //レコード区分が不正
                        default:
                            // ItemValue is left empty because no single column is at fault. The
                            // raw record type is kept so the error can be grouped.
                            this.FormatErrorList.Add(new CsvErrorInfo() {
                                LineNo = lineNo,
                                ErrorCode = "FE0001",
                                ErrorMessage = "レコード区分異常",
                                ItemValue = string.Empty,
                                OriginalLine = csvRecord,
                                RecordType = csv.CurrentRecord[0]
                            });
                            break;
                    }
                }

                // These end-of-file checks are skipped when the loop has already returned. A file
                // that holds only a valid header row passes the first test (lineNo is 1) but fails
                // the second with W0373.
                if (lineNo < 1)
                {
                    return "W0371";
                }
                else if (fileInfoCount != 1)
                {
                    return "W0373";
                }
            }
            // Still empty here even if FormatErrorList gained entries during the loop.
            return status;
        }

        /// <summary>
        /// 元請レベルの対象となる工事かどうかを判定する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="construction">工事情報CSVデータ</param>
        /// <param name="companyList">取込事業者リスト</param>
        /// <returns>エラー情報リスト</returns>
        protected override List<CsvErrorInfo> GetLogicalErrorInfosConstruction(DbControl dbControl, CcusConstructionCsvData construction, List<CcusCompanyCsvData> companyList)
        {
            // Every applicable rule adds its own entry instead of stopping at the first one, so
            // one construction row can carry several errors.
            var errorInfoList = new List<CsvErrorInfo>();
            // 事業者CSVと工事ファイルの元請事業者IDのチェックをする
            CcusCompanyCsvData company = companyList.Where(x => x.CcusCompanyId == construction.ContractorCcusCompanyId).FirstOrDefault();
            // 工事CSVにて登録されていない元請事業者がある場合
            if (company == null)
            {
                // When the contractor is not in the company list, the checks that depend on
                // company are skipped by their null guards. The placeholder-ID check and the date
                // check still run.
                errorInfoList.Add(new CsvErrorInfo() { LineNo = construction.LineNo, ErrorCode = "LE2010", ErrorMessage = "事業者情報に存在しない元請事業者IDです。", ItemValue = construction.ContractorCcusCompanyId, OriginalLine = construction.OriginalLine, RecordType = RecordTypeConstructionInfoData });
            }
            // 元請が外部元請事業者の場合
            if (company != null && string.IsNullOrEmpty(company.KyosaiKeiyakuCodeCsv))
            {
                // An empty KyosaiKeiyakuCodeCsv usually also differs from the reporting company's
                // code, so LE2014 and LE2002 can both be raised for the same row.
                errorInfoList.Add(new CsvErrorInfo() { LineNo = construction.LineNo, ErrorCode = "LE2014", ErrorMessage = "元請となる事業者の共済契約者番号がありません。", ItemValue = construction.ContractorCcusCompanyId, OriginalLine = construction.OriginalLine, RecordType = RecordTypeConstructionInfoData });
            }
            // 元請会社と報告元会社が異なる
            if (company != null)
            {
                // Passes only when the contractor's code equals the reporting company's code and
                // the reporting branch code is exactly "000". The tree and working checks use the
                // same rule.
                if (company.KyosaiKeiyakuCodeCsv != _objCurrentCond.ReportingCompanyKyosaiKeiyakuCode || "000" != _objCurrentCond.ReportingCompanyBranchCode)
                {
                    errorInfoList.Add(new CsvErrorInfo() { LineNo = construction.LineNo, ErrorCode = "LE2002", ErrorMessage = "報告元会社が元請ではない工事です。", ItemValue = construction.ContractorCcusCompanyId, OriginalLine = construction.OriginalLine, RecordType = RecordTypeConstructionInfoData });
                }
            }
            // 元請がプレース用共済契約者番号の場合
            if (construction.ContractorCcusCompanyId == "99999999999999")
            {
                // The code's comments treat the all-nines ID as the placeholder contract number.
                // This check does not depend on the company lookup, so it can appear together with
                // LE2010.
                errorInfoList.Add(new CsvErrorInfo() { LineNo = construction.LineNo, ErrorCode = "LE2013", ErrorMessage = "元請が未登録会社です。", ItemValue = construction.ContractorCcusCompanyId, OriginalLine = construction.OriginalLine, RecordType = RecordTypeConstructionInfoData });
            }
            // 終了日が存在し開始日より前である場合エラー
            if (!string.IsNullOrEmpty(construction.ConstructionCompletionDate))
            {
                // Only the completion date was confirmed non-empty, and .Value assumes both dates
                // parse. Example: a start of 20230401 and a completion of 20230331 give LE2003,
                // while equal dates pass.
                var startingDateTime = Util.FormatDateTimeFromString(construction.ConstructionStartingDate);
                var completionDateTime = Util.FormatDateTimeFromString(construction.ConstructionCompletionDate);// 完了日はNullではないことまでは確認済み
                if (completionDateTime.Value < startingDateTime.Value)
                {
                    errorInfoList.Add(new CsvErrorInfo() { LineNo = construction.LineNo, ErrorCode = "LE2003", ErrorMessage = "工事期間の指定が間違っています。", ItemValue = construction.ConstructionCompletionDate, OriginalLine = construction.OriginalLine, RecordType = RecordTypeConstructionInfoData });
                }
            }
            return errorInfoList;
        }

        /// <summary>
        /// 組織ツリーの論理エラーをチェックする
        /// </summary>
        /// <param name="tree">組織ツリーCSVデータ</param>
        /// <param name="companyList">取込事業者リスト</param>
        /// <param name="constructionAndTreeList">工事および組織ツリー情報リスト</param>
        /// <returns>エラー情報リスト</returns>
        protected override List<CsvErrorInfo> GetLogicalErrorInfosTree(CcusConstructionTreeCsvData tree, List<CcusCompanyCsvData> companyList, List<CcusConstructionAndTree> constructionAndTreeList)
        {
            // As with construction rows, every failed rule adds its own entry.
            var errorInfoList = new List<CsvErrorInfo>();

            // 事業者CSVと組織情報CSVの元請事業者IDのチェックをする
            CcusCompanyCsvData company = companyList.Where(x => x.CcusCompanyId == tree.ContractorCcusCompanyId).FirstOrDefault();
            // 組織情報CSVにて登録されていない元請事業者がある場合
            if (company == null)
            {
                // LE3002 below is skipped when the contractor is unknown, but the site and route
                // checks still run.
                errorInfoList.Add(new CsvErrorInfo() { LineNo = tree.LineNo, ErrorCode = "LE3001", ErrorMessage = "事業者情報に存在しない元請事業者IDです。", ItemValue = tree.ContractorCcusCompanyId, OriginalLine = tree.OriginalLine, RecordType = RecordTypeTreeInfoData });
            }
            // 元請会社と報告元会社が異なる
            if (company != null)
            {
                if (company.KyosaiKeiyakuCodeCsv != _objCurrentCond.ReportingCompanyKyosaiKeiyakuCode || "000" != _objCurrentCond.ReportingCompanyBranchCode)
                {
                    errorInfoList.Add(new CsvErrorInfo() { LineNo = tree.LineNo, ErrorCode = "LE3002", ErrorMessage = "報告元会社が元請ではない工事です。", ItemValue = tree.ContractorCcusCompanyId, OriginalLine = tree.OriginalLine, RecordType = RecordTypeTreeInfoData });
                }
            }
            // 組織情報CSVと工事情報CSVの元請事業者ID及び現場IDのチェックをする
            CcusConstructionAndTree constructionAndTree = constructionAndTreeList.Where(x => x.ConstructionCsvData.ContractorCcusCompanyId == tree.ContractorCcusCompanyId && x.ConstructionCsvData.SiteId == tree.SiteId).FirstOrDefault();
            // 組織情報CSVにて登録されていない現場がある場合
            if (constructionAndTree == null)
            {
                // ItemValue joins contractor and site as "contractor+site" so the failing pair is
                // visible in one field.
                errorInfoList.Add(new CsvErrorInfo() { LineNo = tree.LineNo, ErrorCode = "LE3003", ErrorMessage = "現場情報に存在しない現場IDです。", ItemValue = string.Format("{0}+{1}", tree.ContractorCcusCompanyId, tree.SiteId), OriginalLine = tree.OriginalLine, RecordType = RecordTypeTreeInfoData });
            }

            // 工事経路に事業者情報に存在しない事業者IDがある場合
            List<string> route = tree.ConstructionSystemRoute.Split('+').ToList();
            // Rows with LineNo 0 are the synthetic tree rows built by
            // GetAdditionalTreeListForNoTreeConstruction. Their route membership is not checked.
            // Example: for the route "A+99999999999999+B", the placeholder is skipped and a
            // separate LE3004 is added for each of A and B missing from the company list.
            if (tree.LineNo != 0)
            {
                foreach (var companyId in route)
                {
                    if (companyId == "99999999999999")
                    {
                        continue;
                    }

                    if (!companyList.Any(x => x.CcusCompanyId == companyId))
                    {
                        errorInfoList.Add(new CsvErrorInfo() { LineNo = tree.LineNo, ErrorCode = "LE3004", ErrorMessage = "事業者情報に存在しない事業者IDがあります。", ItemValue = companyId, OriginalLine = tree.OriginalLine, RecordType = RecordTypeTreeInfoData });
                    }
                }
            }

            // 工事経路の先頭が元請事業者と異なる場合
            if (route.First() != tree.ContractorCcusCompanyId)
            {
                // Split always returns at least one element, so First cannot throw. An empty route
                // yields "", which never equals a non-empty contractor ID.
                errorInfoList.Add(new CsvErrorInfo() { LineNo = tree.LineNo, ErrorCode = "LE3005", ErrorMessage = "先頭が元請事業者と異なります。", ItemValue = tree.ConstructionSystemRoute, OriginalLine = tree.OriginalLine, RecordType = RecordTypeTreeInfoData });
            }

            // 事務委託フラグは1のみ許可とする
            if (tree.OfficeConsignmentFlag != "1")
            {
                errorInfoList.Add(new CsvErrorInfo() { LineNo = tree.LineNo, ErrorCode = "LE3006", ErrorMessage = "事務委託・受託フラグが無効です。", ItemValue = tree.OfficeConsignmentFlag, OriginalLine = tree.OriginalLine, RecordType = RecordTypeTreeInfoData } );
            }

            // The caller receives all the errors collected for this tree row, or an empty list
            // when every rule passed.
            return errorInfoList;
        }

        /// <summary>
        /// 技術者・作業履歴をCCUSから取込できるかどうか判定する
        /// </summary>
        /// <param name="working">工事データ</param>
        /// <param name="companyList">取込事業者リスト</param>
        /// <param name="constructionAndTreeList">工事および組織ツリー情報</param>
        /// <param name="kyosaiWorkerCodeMultiList">取込対象の技術者CSV内の複数存在する共済加入者番号リスト</param>
        protected override void GetLogicalErrorInfosWorking(CcusWorkingHistoryCsvData working, List<CcusCompanyCsvData> companyList, List<CcusConstructionAndTree> constructionAndTreeList, List<string> kyosaiWorkerCodeMultiList)
        {
            //共済加入者番号チェックチェック（処理を早くする為先へ）
            //共済加入者番号が正しくない場合
            bool checkCcusQualificationCodeResult = false;
            // Nine-digit codes are checked with false and ten-digit codes with true. A ten-digit
            // code whose third character is not "1", or a code of any other length, never reaches
            // CheckWorkerCode and fails as NE4020.
            string tempKyosaiWorkerCode = working.KyosaiWorkerCode;//チェック対象の共済加入者番号
            if (tempKyosaiWorkerCode.Length == 9)                  //旧バージョンの技術者CSVエクスポートに対応するためのコード
            {
                checkCcusQualificationCodeResult = ApplicationCommon.CheckWorkerCode(tempKyosaiWorkerCode, false);
            }
            else if (tempKyosaiWorkerCode.Length == 10 && tempKyosaiWorkerCode.Substring(2, 1).Equals("1"))               //共済加入者番号は10桁の数字用
            {
                checkCcusQualificationCodeResult = ApplicationCommon.CheckWorkerCode(tempKyosaiWorkerCode, true);
            }
            if (!checkCcusQualificationCodeResult)//10桁（旧バージョン9桁）の半角数字かチェック
            {
                // Each check below marks the row as not imported, sets its status code and
                // returns, so only the first failing rule is recorded. The order of the checks
                // decides which code a row gets.
                working.IsNeedImport = false;//取り込み不要フラグ
                working.Status = "NE4020";//取込対象外からの状態
                return;//エラー発見でチェック終了
            }
            else
            {
                // Set only on success. A failing row leaves IsCheckDigitTrue at whatever value it
                // already had.
                working.IsCheckDigitTrue = true;//チェックデジット結果、trueを設定しておく
            }

            //共済加入者番号チェックチェック（処理を早くする為先へ）
            //共済加入者番号が存在する場合、重複データが無いか
            if (kyosaiWorkerCodeMultiList.Contains(working.KyosaiWorkerCode))
            {
                // The duplicate list is computed by the caller across the whole working CSV, so
                // every row sharing a duplicated code is rejected, not just the later ones.
                working.IsNeedImport = false;
                working.Status = "NE4033";//共済加入者番号が複数存在します（共済CSV内）」
                return;
            }

            //技術者CSVと工事ファイルの元請事業者IDのチェックをする
            CcusCompanyCsvData company = companyList.Where(x => x.CcusCompanyId == working.ContractorCcusCompanyId).FirstOrDefault();
            //技術者CSVにて登録されていない元請事業者がある場合
            if (company == null)
            {
                // Unlike the construction check, an unknown contractor ends the checks for this
                // row at once.
                working.IsNeedImport = false;
                working.Status = "NE4024";
                return;
            }

            //元請が報告元会社と異なる場合
            if (company.KyosaiKeiyakuCodeCsv != _objCurrentCond.ReportingCompanyKyosaiKeiyakuCode || "000" != _objCurrentCond.ReportingCompanyBranchCode)
            {
                // Same reporting-company rule as for construction and tree rows.
                working.IsNeedImport = false;
                working.Status = "NE4012";
                return;
            }

            //技術者CSVと工事ファイルの元請事業者ID及び現場IDのチェックをする
            CcusConstructionAndTree constructionAndTree = constructionAndTreeList.Where(x => x.ConstructionCsvData.ContractorCcusCompanyId == working.ContractorCcusCompanyId && x.ConstructionCsvData.SiteId == working.SiteId).FirstOrDefault();
            //技術者CSVにて登録されていない現場がある場合
            if (constructionAndTree == null)
            {
                // The matching construction found here supplies the date range for the next check.
                working.IsNeedImport = false;
                working.Status = "NE4025";
                return;
            }
            //作業対象年月が工事の施工期間に入っているかどうか
            //工事開始日
            var tmpConstructionData = constructionAndTree.ConstructionCsvData;
            // Months are compared as yyyyMM integers and int.Parse throws on non-numeric text.
            // Example: a start of 20230415 gives 202304 and a completion of 20230910 gives 202309;
            // a working month of 202303 gets NE4019, while 202309 is inside the range and passes.
            if (!string.IsNullOrEmpty(tmpConstructionData.ConstructionCompletionDate))
            {
                string constructionStartingYearMonth
                       = constructionAndTree.ConstructionCsvData.ConstructionStartingDate.Substring(0, 6);
                string constructionCompletionYearMonth = Util.SubstringExt(constructionAndTree.ConstructionCsvData.ConstructionCompletionDate, 0, 6);//マジックナンバー6：年月
                bool checkConstructionDateResult = false;
                if (int.Parse(working.WorkingYearMonth) < int.Parse(constructionStartingYearMonth))
                {
                    checkConstructionDateResult = true;
                }
                else if (!string.IsNullOrEmpty(constructionCompletionYearMonth) && int.Parse(constructionCompletionYearMonth) < int.Parse(working.WorkingYearMonth))
                {
                    checkConstructionDateResult = true;
                }
                if (checkConstructionDateResult)
                {
                    working.IsNeedImport = false;
                    working.Status = "NE4019";
                    return;
                }
            }
            else
            {
                //工事開始日
                string constructionStartingYearMonth = constructionAndTree.ConstructionCsvData.ConstructionStartingDate.Substring(0, 6);

                // With no completion date, only the lower bound applies, so any month from the
                // start month onward passes.
                if (int.Parse(working.WorkingYearMonth) < int.Parse(constructionStartingYearMonth))
                {
                    working.IsNeedImport = false;
                    working.Status = "NE4019";
                    return;
                }
            }


            //技術者CSVと工事ファイルの作業者所属団体IDのチェックをする
            CcusCompanyCsvData workerAffiliationGroup = companyList.Where(x => x.CcusCompanyId == working.OwnCcusCompanyId).FirstOrDefault();
            //技術者CSVにて登録されていない作業者所属団体がある場合
            if (workerAffiliationGroup == null)
            {
                // The worker's own company must also appear in the company list, separately from
                // the contractor.
                working.IsNeedImport = false;
                working.Status = "NE4026";
                return;
            }

            //作業者所属団体が法人の場合
            if (workerAffiliationGroup.IsHojin())
            {
                // A worker belonging to a company for which IsHojin is true is rejected here.
                working.IsNeedImport = false;
                working.Status = "NE4003";
                return;
            }

            //作業者所属団体がプレース用共済契約者番号の場合
            if (working.OwnCcusCompanyId == "99999999999999")
            {
                // The all-nines ID reaches this check only if it is present in the company list,
                // because the lookup above would otherwise already have returned NE4026.
                working.IsNeedImport = false;
                working.Status = "NE4004";
                return;
            }


            //ここからは正しくない場合は取込は行われない
            //プライム取込対象技術者の場合
            if (workerAffiliationGroup.ImportToPrimeFlag)
            {
                //同じ所属団体、同じ技術者コードの人がいないかどうか
                if (TechnicianImportSelectDataListAll.Any(x => !x.ImportFlag && x.OwnCcusCompanyId == working.OwnCcusCompanyId && x.TechnicianId == working.TechnicianId))
                {
                    // Conflict check: another technician entry with ImportFlag false, the same own
                    // company and the same technician ID blocks this row.
                    working.IsNeedImport = false;
                    working.Status = "NE4035";//作業者所属団体と技術者Idの重複有り:NE4035
                    return;
                }
                // The worker is reassigned to the contractor. This change stays on the row even if
                // a later check in this method rejects it.
                working.OwnCcusCompanyId = working.ContractorCcusCompanyId;
                working.EditedOwnCcusCompanyId = working.ContractorCcusCompanyId;
            }

            //初回取込で対象年月のデータじゃない技術者・作業履歴（工事で超えてくるから必要）
            if(int.Parse(TargetYearMonth) < int.Parse(working.WorkingYearMonth))
            {
                // Only months up to TargetYearMonth are imported. Example: with TargetYearMonth
                // 202302, a working month of 202303 gets NE4028, while 202301 or 202302 continues.
                working.IsNeedImport = false;
                working.Status = "NE4028";
                return;
            }




            //対象年月日の日付が対象年月の日数より多い場合、対象年月締日存在しない日 エラー：NE4031
            var cutOffDateTime = Util.FormatDateTimeFromString(working.WorkingYearMonthCutoffDate);
            // .Value assumes the cutoff date parses. Only the day number is used, to decide which
            // day flags cannot exist in that month.
            var cutOffDay = cutOffDateTime.Value.Day;
            // Day 31 allows every flag. Days 28, 29 and 30 reject a "1" on any later day; any
            // other cutoff day leaves criterion false. Example: a cutoff of 20230228 with Date29
            // set to "1" gives NE4031.
            if (cutOffDay != 31)
            {
                var criterion = false;
                if (cutOffDay == 28)
                {
                    if (working.Date29 == "1" || working.Date30 == "1" || working.Date31 == "1")
                    {
                        criterion = true;
                    }
                }
                if (cutOffDay == 29)
                {
                    if (working.Date30 == "1" || working.Date31 == "1")
                    {
                        criterion = true;
                    }
                }
                if (cutOffDay == 30)
                {
                    if (working.Date31 == "1")
                    {
                        criterion = true;
                    }
                }
                if (criterion)
                {
                    // Reaching the end of the method without returning leaves IsNeedImport and
                    // Status as they were, so the row stays importable.
                    working.IsNeedImport = false;
                    working.Status = "NE4031";
                    return;
                }
            }
        }

        #endregion


        #region 組織ツリー編集処理

        /// <summary>
        /// 組織TREEが未登録な工事データがある場合CSVをそれに行を追加して返却する
        /// </summary>
        /// <param name="companyCsvDataList">事業者CSVリスト</param>
        /// <param name="constructionAndTreeList">工事と組織ツリー情報リスト</param>
        /// <param name="ccusOriginalList">加工していないCCUSCSVデータリスト</param>
        /// <param name="list31">対象CSVデータ31リスト</param>
        /// <returns>CCUSCSVデータリスト</returns>
        protected override List<CcusOriginalRecordInfo> GetAdditionalTreeListForNoTreeConstruction(List<CcusCompanyCsvData> companyCsvDataList, List<CcusConstructionAndTree> constructionAndTreeList, List<CcusOriginalRecordInfo> ccusOriginalList, List<CcusOriginalRecordInfo> list31)
        {
            // Collects only new synthetic tree rows; ccusOriginalList and list31 are not modified
            // here.
            var addTreeInfo = new List<CcusOriginalRecordInfo>();

            //レコード区分41のデータから元請ID、現場ID、所属事業者IDの組み合わせを作成する
            var list40Temp = ccusOriginalList.Where(x => x.record_type == "41").Select(x => new { ContractorCcusCompanyId = x.col02, SiteId = x.col03, OwnCcusCompanyId = x.col05 }).Distinct().ToList();
            // Companies that are optional associations, not targets, or prime-import targets are
            // excluded, so no tree row is built for their workers.
            List<string> list40CcusCompanyIdAll = companyCsvDataList.Where(x => x.IsOptionalAssociationFromCsv).Select(x => x.CcusCompanyId).ToList();
            List<string> excludeCompanyIdList = companyCsvDataList.Where(x => x.NonTargetImportFlag || x.ImportToPrimeFlag).Select(x => x.CcusCompanyId).ToList();
            excludeCompanyIdList.AddRange(list40CcusCompanyIdAll);
            // The list is walked backwards so that RemoveAt does not shift elements that have not
            // been visited yet.
            for (int i = list40Temp.Count - 1; 0 <= i; i--)
            {
                if (excludeCompanyIdList.Contains(list40Temp[i].OwnCcusCompanyId))
                {
                    list40Temp.RemoveAt(i);
                }
            }

            //工事情報の元請IDと、工事ファイルの風景IDと、元請会社が必要
            //1回目は対象共済契約者番号のツリー情報を作成する
            //下請データがインポート対象でツリーが無い場合を考慮する
            foreach (var targetDistinctKey in list40Temp)
            {
                // A contractor/site pair with no matching construction produces no tree row.
                var constructionCsvData = constructionAndTreeList.Where(x => x.ConstructionCsvData.ContractorCcusCompanyId == targetDistinctKey.ContractorCcusCompanyId && x.ConstructionCsvData.SiteId == targetDistinctKey.SiteId).Select(x => x.ConstructionCsvData).FirstOrDefault();
                if (constructionCsvData != null)
                {
                    var route = string.Empty;
                    // Example: for contractor C and own company S the route is "C+S"; if S equals
                    // C the route is just "C".
                    if (constructionCsvData.ContractorCcusCompanyId == targetDistinctKey.OwnCcusCompanyId)
                    {
                        route = constructionCsvData.ContractorCcusCompanyId;
                    }
                    else
                    {
                        route = string.Format("{0}+{1}", constructionCsvData.ContractorCcusCompanyId, targetDistinctKey.OwnCcusCompanyId);
                    }
                    // LineNo 0 and an empty OriginalLine mark the row as synthetic, which is what
                    // lets GetLogicalErrorInfosTree skip its route membership check.
                    var addTreeInfo41 = new CcusOriginalRecordInfo() {
                        LineNo = 0,
                        OriginalLine = string.Empty,
                        record_type = RecordTypeTreeInfoData,
                        col02 = constructionCsvData.ContractorCcusCompanyId,//工事ファイルの元請から取得
                        col03 = constructionCsvData.SiteId,//工事ファイルの風景IDから取得
                        col04 = route,//「工事ファイルの元請事業者ID」+「＋」+「所属事業者ID」
                        col05 = "1",//事務委託フラグ固定 1
                        col06 = route
                    };
                    // A row is added only when no existing tree row for the same contractor and
                    // site already ends its route with this own company. col04 of each list31 row
                    // must be non-null for Split to work.
                    if (!list31.Any(x => x.record_type == addTreeInfo41.record_type && x.col02 == addTreeInfo41.col02 && x.col03 == addTreeInfo41.col03 && x.col04.Split('+').Last() == targetDistinctKey.OwnCcusCompanyId))
                    {
                        addTreeInfo.Add(addTreeInfo41);
                    }
                }
            }
            return addTreeInfo;

        }

        /// <summary>
        ///  組織ツリー未登録事業者IDは組織ツリーを修正する
        /// </summary>
        /// <param name="constructionAndTreeList">工事と組織ツリー情報リスト</param>
        /// <param name="list31">対象CSVデータ31リスト</param>
        protected override void EditTreeCompanyIdUnregistered(List<CcusConstructionAndTree> constructionAndTreeList, List<CcusOriginalRecordInfo> list31)
        {
            //下請レベルのものに、自分のもの（ツリーが存在しない＋自分が先頭にあるもの（則ち団体指名が含まれているもの））がある場合は変換を与えないように
            var item31Query = list31.Select(x => new { x.LineNo, ContractorCcusCompanyId = x.col02, SiteId = x.col03, ConstructionSystemRoute = x.col04, RouteList = x.col04.Split('+').ToList() });
            // Projections are built lazily from list31. The row to edit is located again by
            // LineNo, and the first row with that number is used.
            foreach (var item in item31Query)
            {
                var founditem = list31.Where(x => x.LineNo == item.LineNo).FirstOrDefault();
                //経路追加は先頭が自分の場合ツリーが存在ない場合行う
                if (item.RouteList.Contains("99999999999999") && 1 < item.RouteList.Count)
                {
                    //ここから特殊処理色々
                    var indexOfPlace = item.RouteList.IndexOf("99999999999999");
                    // Placeholder directly after the contractor. A route that starts with the
                    // placeholder at index 0 matches neither branch and is left unchanged.
                    if (indexOfPlace == 1)
                    {
                        // The construction is looked up in BulkAllData rather than the
                        // constructionAndTreeList parameter. A match is assumed to exist because
                        // the next line dereferences it.
                        var findConstruction = BulkAllData.ConstructionAndTreeList.Where(x => x.ConstructionCsvData.ContractorCcusCompanyId == item.ContractorCcusCompanyId && x.ConstructionCsvData.SiteId == item.SiteId).Select(x => x.ConstructionCsvData).FirstOrDefault();

                        //分岐：先頭が公共の場合の処理
                        if (findConstruction.IsPublicConstruction())//公共工事
                        {
                            //先頭が共済契約者番号かつ２人でプレース番号の場合は何もしない、それ以外は処理に任せる
                            if (item.RouteList.Count == 2 && item.RouteList.Last() == "99999999999999")
                            {
                                // A two-element route ending in the placeholder cannot be
                                // repaired, so the row is marked false. The public and non-public
                                // branches differ only in the code they set: NE3008 here, NE3002
                                // below.
                                founditem.col07 = "false";
                                founditem.col08 = "NE3008"; 
                            }
                            else
                            {
                                // Example: "C+99999999999999+A+B" becomes "C+B", keeping only the
                                // construction's contractor and the last real company.
                                string conversionOrganizationalRoute = item.ConstructionSystemRoute;
                                var splitList = conversionOrganizationalRoute.Split('+').ToList();
                                var chengedList = splitList.Where(x => x != "99999999999999").ToList();
                                var lastOne = chengedList.Last();
                                var addValue = string.Format("{0}+{1}", findConstruction.ContractorCcusCompanyId, lastOne);
                                founditem.col04 = addValue;
                                founditem.col06 = addValue;
                            }
                        }
                        //分岐：先頭が法人の場合
                        else
                        {
                            //先頭が共済契約者番号かつ２人でプレース番号の場合は何もしない、それ以外は処理に任せる
                            if (item.RouteList.Count == 2 && item.RouteList.Last() == "99999999999999")
                            {
                                founditem.col07 = "false";
                                founditem.col08 = "NE3002";
                            }
                            else
                            {
                                string conversionOrganizationalRoute = item.ConstructionSystemRoute;
                                var splitList = conversionOrganizationalRoute.Split('+').ToList();
                                var chengedList = splitList.Where(x => x != "99999999999999").ToList();
                                var lastOne = chengedList.Last();
                                var addValue = string.Format("{0}+{1}", findConstruction.ContractorCcusCompanyId, lastOne);
                                founditem.col04 = addValue;
                                founditem.col06 = addValue;
                            }
                        }
                    }
                    //先頭は自分ではない場合
                    else if(1 < indexOfPlace)
                    {
                        // Placeholder deeper in the route: only the placeholders are removed and
                        // the order is kept. Example: "C+A+99999999999999+B" becomes "C+A+B".
                        var tempconversionOrganizationalRoute = item.ConstructionSystemRoute;
                        var templist = tempconversionOrganizationalRoute.Split('+').ToList();
                        var tempchengedList = templist.Where(x => x != "99999999999999").ToList();
                        var tempvalue = string.Join("+",tempchengedList);
                        founditem.col04 = tempvalue;
                        founditem.col06 = tempvalue;
                    }
                }
            }
        }

        /// <summary>
        ///  取込対象外またはプライム取込対象の事業者IDを含む組織ツリーを修正する
        /// </summary>
        /// <param name="companyCsvDataList">事業者CSVリスト</param>
        /// <param name="list31">対象CSVデータ31リスト</param>
        protected override void EditTreeNoImportCompanyByChecks(List<CcusCompanyCsvData> companyCsvDataList, List<CcusOriginalRecordInfo> list31)
        {
            //取込対象でない事業者
            List<string> notImportTargetKyosaiKeiyakuCodeList = companyCsvDataList.Where(x => x.NonTargetImportFlag || x.ImportToPrimeFlag).Select(x => x.CcusCompanyId).ToList();
            // With no excluded companies there is nothing to rewrite.
            if (notImportTargetKyosaiKeiyakuCodeList.Count == 0)
            {
                return;
            }
            // Rows already marked in col07, for instance by the placeholder editing, are skipped.
            var item31Query = list31.Where(x => string.IsNullOrEmpty(x.col07)).Select(x => new { x.LineNo, ContractorCcusCompanyId = x.col02, SiteId = x.col03, ConstructionSystemRoute = x.col04, RouteList = x.col04.Split('+').ToList() });
            // Non-target companies are listed separately so the rejection code can tell them apart
            // from prime-import companies.
            var companyIdAll = companyCsvDataList.Where(x => x.NonTargetImportFlag).Select(x => x.CcusCompanyId).ToList();
            foreach (var item31 in item31Query)
            {
                foreach (var item32 in notImportTargetKyosaiKeiyakuCodeList)
                {
                    // Each excluded ID is searched for in the route as it was when the row was
                    // read. LastIndexOf finds its last position.
                    var index = item31.RouteList.LastIndexOf(item32);
                    if (0 <= index)
                    {
                        //末尾の場合
                        if (index == item31.RouteList.Count - 1)
                        {
                            // The excluded company is the final route member, so the row is
                            // rejected: NE3006 for non-target companies, NE3007 for prime-import
                            // ones.
                            var found = list31.Where(x => x.LineNo == item31.LineNo).FirstOrDefault();
                            //取込対象外の事業者の場合
                            if (companyIdAll.Contains(item32))
                            {
                                found.col07 = "false";
                                found.col08 = "NE3006";
                            }
                            //プライム取込対象の事業者の場合
                            else
                            {
                                found.col07 = "false";
                                found.col08 = "NE3007";
                            }
                        }
                        //それ以外
                        else
                        {
                            //結果は「末尾が取込対象ではない事業者ID」となる
                            var addValue = string.Empty;
                            // Otherwise the route is collapsed to the contractor plus its last
                            // member. Example: "C+X+B" with X excluded becomes "C+B".
                            addValue = string.Format("{0}+{1}", item31.ContractorCcusCompanyId, item31.RouteList[item31.RouteList.Count - 1]);
                            var found = list31.Where(x => x.LineNo == item31.LineNo).FirstOrDefault();
                            found.col04 = addValue;
                            found.col06 = addValue;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
