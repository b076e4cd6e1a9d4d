/*
 * Runs the first-time, first-tier variant of the bulk import. Its format pass reads the file row
 * by row and stops with a message code on a fatal file-level problem. Per-row format errors go
 * into FormatErrorList, and FileCreationDateTimeString and TargetYearMonth are set from the
 * file-info record. The construction and tree checks each return their own list of logical errors.
 * The working-history check instead marks the record through IsNeedImport and Status, and it reads
 * TargetYearMonth, so the format pass must have run first. The two tree-editing methods rewrite
 * route columns (col04, col06) or set col07 and col08 on the list31 records in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using CsvHelper.Configuration;

using SqliteController;

using BrisaTra;
using BrisaTra.CsvFormatChecker;

using RensaRix.Define.Ver2201;
using RensaRix.Define.Ver2207;
using RensaRix.Define.Ver2303;

using RensaRix.Common;

namespace RensaRix.Model.Ver2207
{
	/// <summary>
	/// 初回・一次取込用
	/// </summary>
	public class CcusBulkImportFirstFormModel : BaseCcusBulkImportModel
	{
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CcusBulkImportFirstFormModel()
        {
            // 初回・一次取込は固定値
            this._primeFirstBatchCsvImportStatus = "2";  // 初回・一次のバッチcsvの読み込みステータス：2固定

            // 1バッチ登録時のプライム取込は必ずOFF
            this._isPrime = false;
        }

        /// <summary>
        /// 初回・一次バルク登録時：各行ファイルのフォーマットエラーチェック
        /// </summary>
        /// <returns></returns>
        protected override string GetFileErrorAndFormatError(string fileFullPath ,System.Text.UTF8Encoding encUtf8N, string version)
        {
            // 呼び出し元に戻すエラーメッセージ
            string strMessage = string.Empty;
            

            using (System.IO.StreamReader sr = new System.IO.StreamReader(fileFullPath ,encUtf8N))
            using (CsvHelper.CsvReader csvReader = new CsvHelper.CsvReader(sr, new CsvHelper.Configuration.CsvConfiguration() { Encoding = encUtf8N, HasHeaderRecord = false, QuoteAllFields = true }))
            {

                // lineNo keeps the number of the last row read. If the file has no rows it stays
                // 0, and the check after the loop uses that to tell an empty file apart.
                int lineNo = 0;　//行;

                // Counts file-info data records. The check after the loop needs exactly one; a
                // missing or repeated record is reported there rather than here.
                int fileHeadCount = 0;  // ファイル情報からのチェックだとファイル情報(F)が2つ以上はエラー（LE0401）

                while (csvReader.Read())
                {
                    // The reader's row number is the key for finding the raw text in
                    // CsvOriginalList. item is null when no entry has this LineNo, and it is
                    // passed on that way to the error records.
                    lineNo = csvReader.Row;

                    // 行に対応する元レコードを取得
                    string item = this.CsvOriginalList.Where(x => x.LineNo == lineNo).Select(x => x.OriginalLine).FirstOrDefault();

                    // The first row is validated by GetFormatErrorInfosHeader. A false result
                    // means the header is fine and reading goes on. A true result ends the whole
                    // method with W0376, before any data row is looked at.
                    if (lineNo == 1)
                    {
                        // 1行目
                        // フォーマットエラーヘッダのチェック

                        var csvRecordRow = csvReader.CurrentRecord.ToList();
                        var isError = this.GetFormatErrorInfosHeader(lineNo, csvRecordRow);

                        if (!isError)
                        {
                            continue;
                        }

                        // Returning here skips the file-info count check and every later row, so
                        // this call adds nothing to FormatErrorList.
                        strMessage = "W0376";
                        return strMessage;

                    }

                    // データ行の場合とフォーマットをチェックする
                    var firstComn = csvReader.CurrentRecord[0].ToString();

                    // Branches on the record type in column 0. Heading rows are skipped. Each data
                    // type goes to its own format checker, whose errors are appended to
                    // FormatErrorList. An unknown type records FE0001 and reading carries on.
                    switch (firstComn)
                    {

                        // The five heading record types fall through to the single continue below,
                        // so none of them is format-checked or counted.
                        case CcusBulkImportFirstFormModel.RecordTypeFileInfoHead:

                        case CcusBulkImportFirstFormModel.RecordTypeCompanyInfoHead:

                        case CcusBulkImportFirstFormModel.RecordTypeConstructionInfoHead:

                        case CcusBulkImportFirstFormModel.RecordTypeTreeInfoHead:

                        case CcusBulkImportFirstFormModel.RecordTypeWorkingInfoHead:

                            //  見出し行はフォーマットエラーチェックしない
                            continue;

                        // The file-info record is checked in a fixed order, and each failure
                        // returns at once: Primary type gives W0443, any other type than First
                        // gives W0378, a version mismatch gives W0379, and an unformattable
                        // creation date gives W0403. The count is raised before these checks.
                        case CcusBulkImportFirstFormModel.RecordTypeFileInfoData:
                            // ファイル情報データ
                            // フォーマットのエラーチェック！！

                            fileHeadCount++;

                            // The Primary source string is tested before the general check on
                            // column 1, so a Primary file gets its own code instead of W0378.
                            if (csvReader.CurrentRecord[1].ToString() == "CCUS->TOOL(Primary)")
                            {
                                // プライム情報は取込ません
                                strMessage = "W0443";
                                return strMessage;
                            }

                            if (csvReader.CurrentRecord[1].ToString() != "CCUS->TOOL(First)")
                            {
                                strMessage = "W0378";
                                return strMessage;
                            }

                            // The version in column 2 is compared with the argument as a plain
                            // string. On a mismatch, the file's own value is kept in
                            // FileVersionCsv before returning.
                            if (csvReader.CurrentRecord[2].ToString() != version)
                            {
                                this.FileVersionCsv = csvReader.CurrentRecord[2].ToString();
                                strMessage = "W0379";
                                return strMessage;
                            }
                            // Column 3 holds the creation date-time, and its formatted form is
                            // stored on the model. An empty result means the value could not be
                            // formatted, and the file is rejected with W0403.
                            this.FileCreationDateTimeString = Util.FormatDateTimeStringChangerLong(csvReader.CurrentRecord[3].ToString(), true);
                            if (string.IsNullOrEmpty(this.FileCreationDateTimeString))
                            {
                                strMessage = "W0403";
                                return strMessage;
                            }

                            // ファイル情報の作成日時から-1Mしたものをターゲット年月とする
                            {
                                // The first eight characters of column 3 are parsed as a date and
                                // stepped back one month to give TargetYearMonth. For example, a
                                // date of 15 January 2023 gives 202212.
                                // GetLogicalErrorInfosWorking later drops working months after
                                // this value.
                                var dt = Util.FormatDateTimeFromString(csvReader.CurrentRecord[3].ToString().Substring(0, 8)).Value;
                                dt = dt.AddMonths(-1);
                                this.TargetYearMonth = dt.ToString("yyyyMM");
                            }

                            {
                                // Field-level checks of the file-info record. Their errors are
                                // collected, not returned, so a file-info row with bad fields
                                // still lets the read go on.
                                var errorInfos = this.GetFormatErrorInfosFileInfo(lineNo, csvReader.CurrentRecord.ToList(), item);

                                // エラー情報のリストへ
                                this.FormatErrorList.AddRange(errorInfos);
                            }


                            break;

                        // Company rows follow the same pattern as the other data types: the
                        // checker gets the row number, the parsed fields and the raw line, and any
                        // errors are appended. An empty result adds nothing.
                        case CcusBulkImportFirstFormModel.RecordTypeCompanyInfoData:
                            // 事業者情報データ
                            // フォーマットのエラーチェック！！
                            {
                                var errorInfos = this.GetFormatErrorInfosCompany(lineNo, csvReader.CurrentRecord.ToList(), item);

                                // エラー情報のリストへ
                                this.FormatErrorList.AddRange(errorInfos);
                            }
                            break;

                        // Construction rows are format-checked here. Their logical checks happen
                        // later in GetLogicalErrorInfosConstruction.
                        case CcusBulkImportFirstFormModel.RecordTypeConstructionInfoData:
                            // 現場情報データ
                            // フォーマットのエラーチェック！！
                            {
                                var errorInfos = this.GetFormatErrorInfosConstruction(lineNo, csvReader.CurrentRecord.ToList(), item);
	
	                            // エラー情報のリストへ
	                            this.FormatErrorList.AddRange(errorInfos);
                            }
                            break;

                        // Construction tree rows are format-checked here. Their route content is
                        // validated later in GetLogicalErrorInfosTree.
                        case CcusBulkImportFirstFormModel.RecordTypeTreeInfoData:

                            // 施工体系図情報データ
                            // フォーマットのエラーチェック！！

                            {
                                var errorInfos = this.GetFormatErrorInfosTree(lineNo, csvReader.CurrentRecord.ToList(), item);

                                // エラー情報のリストへ
                                this.FormatErrorList.AddRange(errorInfos);
                            }

                            break;

                        // Working-history rows are format-checked here. Their import decision is
                        // made later in GetLogicalErrorInfosWorking.
                        case CcusBulkImportFirstFormModel.RecordTypeWorkingInfoData:

                            // 就労履歴情報データ
                            // フォーマットのエラーチェック！！

                            {
                                var errorInfos = this.GetFormatErrorInfosWorking(lineNo, csvReader.CurrentRecord.ToList(), item);

                                // エラー情報のリストへ
                                this.FormatErrorList.AddRange(errorInfos);
                            }
                            break;

                        // Any column-0 value outside the ten record types handled above is logged
                        // as FE0001 with the raw line and the type found, without stopping the
                        // read.
                        default:
                            // レコード区分の異常
                            this.FormatErrorList.Add(new CsvErrorInfo
                            {
                                LineNo = lineNo,
                                ErrorCode = "FE0001",
                                ErrorMessage = "レコード区分異常",
                                ItemValue = string.Empty,
                                OriginalLine = item,
                                RecordType = csvReader.CurrentRecord[0]
                            });
                            break;

                    }

                }

                // These checks are reached only when no earlier return happened. No rows at all
                // gives W0375. Otherwise the file-info data record must appear exactly once, so
                // zero or two or more give W0377.
                if (lineNo < 1)
                {
                    // データ1行ない・・・
                    strMessage = "W0375";
                }
                else if (fileHeadCount != 1)
                {
                    // ファイル情報異常
                    strMessage = "W0377";
                }
            }

            // An empty string means the file passed the file-level checks. The caller must still
            // look at FormatErrorList for row errors.
            return strMessage;

        }

        /// <summary>
        /// 初回的な現場情報データの妥当性チェック
        /// </summary>
        /// <param name="dbControl">DB制御</param>
        /// <param name="construction">現場情報オブジェクト</param>
        /// <param name="companyList">事業者情報リスト</param>
        /// <returns>エラー情報リスト</returns>
        protected override List<CsvErrorInfo> GetLogicalErrorInfosConstruction(DbControl dbControl, CcusConstructionCsvData construction, List<CcusCompanyCsvData> companyList)
        {

            // エラー情報リスト
            List<CsvErrorInfo> logicalErrorInfoList = new List<CsvErrorInfo>();

            // 元請事業者IDが他の事業者IDと一致するものがないかチェック
            if (companyList.Where(x => x.CcusCompanyId == construction.ContractorCcusCompanyId).FirstOrDefault() == null)
            {
                // LE2010 is added when no company record carries the contractor ID. Every check in
                // this method runs on its own, so one construction row can collect several errors.
                logicalErrorInfoList.Add(new CsvErrorInfo
                {
                    LineNo = construction.LineNo,
                    ErrorCode = "LE2010",
                    ErrorMessage = "事業者情報に存在しない元請事業者IDです。",
                    ItemValue = construction.ContractorCcusCompanyId,
                    OriginalLine = construction.OriginalLine,
                    RecordType = RecordTypeConstructionInfoData
                });
            }

            // The contractor is tested against the ID that the route checks treat as an
            // unregistered company. If no company row has that ID, LE2010 is added as well.
            if (construction.ContractorCcusCompanyId == "99999999999999")
            {
                logicalErrorInfoList.Add(new CsvErrorInfo
                {
                    LineNo = construction.LineNo,
                    ErrorCode = "LE2013",
                    ErrorMessage = "元請が未登録会社です。",
                    ItemValue = construction.ContractorCcusCompanyId,
                    OriginalLine = construction.OriginalLine,
                    RecordType = RecordTypeConstructionInfoData
                });
            }

            // 工事期間逆転チェック
            {
                // The period check runs only when a completion date is given, so an open-ended
                // construction is skipped. Only a completion strictly before the start is an
                // error; equal dates pass.
                if (!string.IsNullOrEmpty(construction.ConstructionCompletionDate))
                {
                    var stDate = Util.FormatDateTimeFromString(construction.ConstructionStartingDate).Value;

                    if (Util.FormatDateTimeFromString(construction.ConstructionCompletionDate).Value < stDate)
                    {
                        logicalErrorInfoList.Add(new CsvErrorInfo
                        {
                            LineNo = construction.LineNo,
                            ErrorCode = "LE2003",
                            ErrorMessage = "工事期間の指定が間違っています。",
                            ItemValue = construction.ConstructionCompletionDate,
                            OriginalLine = construction.OriginalLine,
                            RecordType = RecordTypeConstructionInfoData
                        });
                    }

                }

            }

            // 初回的には、公共かつ、元請が法人番号のある事業者なら工事取込ません
            var constructionTargetCompanyList = companyList.Where(x => x.CcusCompanyId == construction.ContractorCcusCompanyId).ToList();
            // This is the same lookup as the LE2010 check. A null result means that error was
            // already recorded, and the company-based rules below are skipped.
            var constructionTargetCompany = constructionTargetCompanyList.FirstOrDefault();
            // LE2011 needs all three conditions together: the contractor is found, its
            // CorporateNumber is not empty, and IsPublicConstruction is true. The construction
            // status is kept as the item value.
            if (constructionTargetCompany != null && !string.IsNullOrEmpty(constructionTargetCompany.CorporateNumber) && construction.IsPublicConstruction())
            {
                // 公共工事でかつ、法人番号が存在する事業者ならエラー
                logicalErrorInfoList.Add(new CsvErrorInfo
                {
                    LineNo = construction.LineNo,
                    ErrorCode = "LE2011",
                    ErrorMessage = "建退共未加入で公共工事は取り込みできません。",
                    ItemValue = construction.ConstructionStatus,
                    OriginalLine = construction.OriginalLine,
                    RecordType = RecordTypeConstructionInfoData
                });
            }

            // 現場情報の元請事業者が報告元会社と同一の場合はエラー
            if (construction.GetContractorKyosaiKeiyakuCodeForDb() == this._objCurrentCond.ReportingCompanyKyosaiKeiyakuCode &&
                        "000" == this._objCurrentCond.ReportingCompanyBranchCode)
            {
                // LE2012 fires only when the contractor's kyosai code equals the reporting
                // company's code and the reporting branch code is "000". With any other branch
                // code it never fires.
                logicalErrorInfoList.Add(new CsvErrorInfo
                {
                    LineNo = construction.LineNo,
                    ErrorCode = "LE2012",
                    ErrorMessage = "元請事業者が報告元会社と同一です。",
                    ItemValue = construction.ContractorCcusCompanyId,
                    OriginalLine = construction.OriginalLine,
                    RecordType = RecordTypeConstructionInfoData
                });
            }


            // 元請が任意組合でないことをチェック
            if (constructionTargetCompany != null &&
                (new SearchKyosaiKeiyakuCompany()).GetIsOptionalAssociationByKyosaiKeiyakuCode(constructionTargetCompany.KyosaiKeiyakuCodeCsv, dbControl))
            {
                // The DB lookup by the contractor's CSV kyosai code runs only when the contractor
                // record was found, because of the short-circuit &&.
                logicalErrorInfoList.Add(new CsvErrorInfo
                {
                    LineNo = construction.LineNo,
                    ErrorCode = "LE2017",
                    ErrorMessage = "元請が任意組合です。",
                    ItemValue = construction.ContractorCcusCompanyId,
                    OriginalLine = construction.OriginalLine,
                    RecordType = RecordTypeConstructionInfoData
                });
            }
            // The list is empty when every check passed.
            return logicalErrorInfoList;

        }

        /// <summary>
        /// 初回的な施工体系図情報データの妥当性チェック
        /// </summary>
        /// <param name="tree">施工体系図情報オブジェクト</param>
        /// <param name="companyList">事業者情報リスト</param>
        /// <param name="constructionAndTreeList">現場情報体系図情報</param>
        /// <returns>エラー情報リスト</returns>
        protected override List<CsvErrorInfo> GetLogicalErrorInfosTree(CcusConstructionTreeCsvData tree, List<CcusCompanyCsvData> companyList, List<CcusConstructionAndTree> constructionAndTreeList)
        {

            // エラー情報リスト
            List<CsvErrorInfo> logicalErrorInfoList = new List<CsvErrorInfo>();

            // 施工体系図情報の元請事業者IDが事業者情報リストに存在するかチェック
            if (companyList.Where(x => x.CcusCompanyId == tree.ContractorCcusCompanyId).FirstOrDefault() == null)
            {
                // LE3001 is the tree-level match for LE2010. As in the construction check, each
                // rule below adds its own entry independently.
                logicalErrorInfoList.Add(new CsvErrorInfo
                {
                    LineNo = tree.LineNo,
                    ErrorCode = "LE3001",
                    ErrorMessage = "事業者情報に存在しない元請事業者IDです。",
                    ItemValue = tree.ContractorCcusCompanyId,
                    OriginalLine = tree.OriginalLine,
                    RecordType = RecordTypeTreeInfoData
                });
            }

            //施工体系図情報の元請事業者IDと現場IDをチェックして現場情報リストに存在するかチェック
            if (constructionAndTreeList.Where(x => x.ConstructionCsvData.ContractorCcusCompanyId == tree.ContractorCcusCompanyId && x.ConstructionCsvData.SiteId == tree.SiteId).FirstOrDefault() == null)
            {
                // The tree must belong to a construction with the same contractor and site ID
                // pair. The item value joins both, as "contractor+site".
                logicalErrorInfoList.Add(new CsvErrorInfo
                {
                    LineNo = tree.LineNo,
                    ErrorCode = "LE3003",
                    ErrorMessage = "現場情報に存在しない現場IDです。",
                    ItemValue = $"{tree.ContractorCcusCompanyId}+{tree.SiteId}",
                    OriginalLine = tree.OriginalLine,
                    RecordType = RecordTypeTreeInfoData
                });
            }



            // 施工体系図情報の施工体系ルートの妥当性チェック
            var route = tree.ConstructionSystemRoute.Split(new char[] { '+' }).ToList();

            // ルート上に登録のない事業者IDが含まれていたらエラー

            foreach (var companyId in route)
            {
                // The route is split on '+'. Unregistered-company entries are skipped. Every other
                // ID missing from companyList adds its own LE3004, so two unknown IDs give two
                // entries, and a repeated unknown ID is reported each time.
                if (companyId == "99999999999999")
                {
                    // 未登録会社は除外
                    continue;
                }

                if (!companyList.Any(x => x.CcusCompanyId == companyId))
                {
                    logicalErrorInfoList.Add(new CsvErrorInfo
                    {
                        LineNo = tree.LineNo,
                        ErrorCode = "LE3004",
                        ErrorMessage = "事業者情報に存在しない事業者IDがあります。",
                        ItemValue = companyId,
                        OriginalLine = tree.OriginalLine,
                        RecordType = RecordTypeTreeInfoData
                    });
                }
            }

            // 施工体系ルートの先頭IDが元請事業者IDと一致するかチェック
            if (route.First() != tree.ContractorCcusCompanyId)
            {
                // Split returns at least one element, so First() yields a value even for an empty
                // route string; an empty string then differs from the contractor and raises
                // LE3005.
                logicalErrorInfoList.Add(new CsvErrorInfo
                {
                    LineNo = tree.LineNo,
                    ErrorCode = "LE3005",
                    ErrorMessage = "先頭が元請事業者と異なります。",
                    ItemValue = tree.ConstructionSystemRoute,
                    OriginalLine = tree.OriginalLine,
                    RecordType = RecordTypeTreeInfoData
                });
            }

            // 施工情報の事務委託・受託フラグは通常であれば1

            if (tree.OfficeConsignmentFlag != "1")
            {
                // Any flag value other than exactly "1", including an empty one, raises LE3006.
                logicalErrorInfoList.Add(new CsvErrorInfo
                {
                    LineNo = tree.LineNo,
                    ErrorCode = "LE3006",
                    ErrorMessage = "事務委託・受託フラグが無効です。",
                    ItemValue = tree.OfficeConsignmentFlag,
                    OriginalLine = tree.OriginalLine,
                    RecordType = RecordTypeTreeInfoData
                });
            }

            // 一次的に施工体系ルートの二番目が報告元会社と同じでなければエラー
            if (route.Count < 2)
            {
                // 本来は起こり得ない・・・

                logicalErrorInfoList.Add(new CsvErrorInfo
                {
                    LineNo = tree.LineNo,
                    ErrorCode = "LE3008",
                    ErrorMessage = "一次下請事業者が報告元会社と異なります。",
                    ItemValue = string.Empty,
                    OriginalLine = tree.OriginalLine,
                    RecordType = RecordTypeTreeInfoData
                });
            }
            else
            {
                // The second route element is the first-tier subcontractor; for route "A+B+C" it
                // is "B". A route with fewer than two elements raises LE3008 with an empty item
                // value.
                var firstCcusCompanyID = route[1];
                var firstCompany = companyList.Where(x => x.CcusCompanyId == firstCcusCompanyID).FirstOrDefault();

                // The first-tier company is accepted when it is the reporter's own ID. It is also
                // accepted when its company record has the reporting company's kyosai code and the
                // reporting branch code is "000". Otherwise LE3008 is raised with that ID.
                bool issuccess = false;
                if (firstCcusCompanyID == this._reporterCcusCompanyId)
                {
                    // 施工体系図情報の第1次下請事業者IDが審査会社なのはOK
                    issuccess = true;
                }
                else
                if (firstCompany != null && firstCompany.KyosaiKeiyakuCodeCsv == this._objCurrentCond.ReportingCompanyKyosaiKeiyakuCode &&
                        "000" == this._objCurrentCond.ReportingCompanyBranchCode)
                {
                    issuccess = true;
                }
                if (!issuccess)
                {
                    logicalErrorInfoList.Add(new CsvErrorInfo
                    {
                        LineNo = tree.LineNo,
                        ErrorCode = "LE3008",
                        ErrorMessage = "一次下請事業者が報告元会社と異なります。",
                        ItemValue = firstCcusCompanyID,
                        OriginalLine = tree.OriginalLine,
                        RecordType = RecordTypeTreeInfoData
                    });
                }
            }

            // The list is empty when every check passed.
            return logicalErrorInfoList;

        }


        /// <summary>
        /// 初回的な就労履歴情報データの妥当性チェック
        /// </summary>
        /// <param name="working">就労履歴情報オブジェクト</param>
        /// <param name="companyList">事業者情報リスト</param>
        /// <param name="constructionAndTreeList">現場情報体系図情報リスト</param>
        protected override void GetLogicalErrorInfosWorking(CcusWorkingHistoryCsvData working, List<CcusCompanyCsvData> companyList, List<CcusConstructionAndTree> constructionAndTreeList, List<string> kyosaiWorkerCodeMultiList)
        {
            // 就労予定者の職員IDかチェック
            bool checkWorkerCode = false;

            // This check returns no list. It marks the record with IsNeedImport false and a Status
            // code and returns at the first failure, so a record carries at most one code. Earlier
            // checks therefore hide later ones. A record that passes is left unmarked.
            string kyosaiWorkerCode = working.KyosaiWorkerCode;
            // A 9-character code uses the old check-digit rule. A 10-character code whose third
            // character is '1' uses the new rule. Any other length or third character leaves the
            // flag false, which gives NE4020.
            if (kyosaiWorkerCode.Length == 9)
            {
                // 旧方式の転記チェック
                checkWorkerCode = ApplicationCommon.CheckWorkerCode(kyosaiWorkerCode);
            }
            else if (kyosaiWorkerCode.Length == 10 && kyosaiWorkerCode.Substring(2, 1).Equals("1"))
            {
                // 新方式の転記チェック
                checkWorkerCode = ApplicationCommon.CheckWorkerCode(kyosaiWorkerCode, true);
            }

            if (!checkWorkerCode)
            {
                working.IsNeedImport = false;
                working.Status = "NE4020";
                return;
            }

            // 転記チェックOKのフラグ
            working.IsCheckDigitTrue = true;

            // 重複した職員IDかチェック
            if (kyosaiWorkerCodeMultiList.Contains(working.KyosaiWorkerCode))
            {
                // kyosaiWorkerCodeMultiList comes from the caller. Any code contained in it is
                // refused as a duplicate, even when its check digit passed.
                working.IsNeedImport = false;
                working.Status = "NE4033";
                return;
            }

            // 所属会社が事業者情報に存在するかチェック
            var workingCompany = companyList.Where(x => x.CcusCompanyId == working.ContractorCcusCompanyId).FirstOrDefault();
            // The record's contractor ID must match a company record, or the record gets NE4024.
            if (workingCompany == null)
            {
                working.IsNeedImport = false;
                working.Status = "NE4024";
                return;
            }

            // 元請事業者ID+現場IDで検索する
            var con1 = constructionAndTreeList.Where(x => x.ConstructionCsvData.ContractorCcusCompanyId == working.ContractorCcusCompanyId &&
                       x.ConstructionCsvData.SiteId == working.SiteId).FirstOrDefault();


            // A construction with the same contractor and site pair is required; the tree list
            // used further down comes from this match.
            if (con1 == null)
            {
                working.IsNeedImport = false;
                working.Status = "NE4025";
                return;
            }
            var target = con1.ConstructionCsvData;

            // 工事開始日を跨いでいないこと
            if (!string.IsNullOrEmpty(target.ConstructionCompletionDate))
            {
                // 完了日がある場合
                var startingDateString = target.ConstructionStartingDate.Substring(0, 6);
                // The comparison works at month level, using the first six characters as integers.
                // For example, a start of 20230410 gives 202304, so working month 202303 fails. A
                // completion of 20230820 gives 202308, so 202309 fails. Months equal to either
                // bound pass.
                var completionDateString = Util.SubstringExt(target.ConstructionCompletionDate, 0, 6);

                bool isError = false;

                if (int.Parse(working.WorkingYearMonth) < int.Parse(startingDateString))
                {
                    isError = true;
                }
                else if (!string.IsNullOrEmpty(completionDateString) && int.Parse(completionDateString) < int.Parse(working.WorkingYearMonth))
                {
                    isError = true;
                }

                if (isError)
                {
                    working.IsNeedImport = false;
                    working.Status = "NE4019";
                    return;
                }

            }
            else
            {
                // 完了日がない場合
                var startingDateString = target.ConstructionStartingDate.Substring(0, 6);

                // Without a completion date only the lower bound is checked, so any month from the
                // start month on passes.
                if (int.Parse(working.WorkingYearMonth) < int.Parse(startingDateString))
                {
                    working.IsNeedImport = false;
                    working.Status = "NE4019";
                    return;
                }
            }


            // 所属会社の施工体系図情報検索用事業者IDが登録されているかチェック
            // 所属会社の法人番号が存在するかチェック

            var own_company = companyList.Where(x => x.CcusCompanyId == working.OwnCcusCompanyId).FirstOrDefault();
            // The own company must be in companyList (NE4026) and must not report IsHojin
            // (NE4003).
            if (own_company == null)
            {
                working.IsNeedImport = false;
                working.Status = "NE4026";
                return;
            }

            if (own_company.IsHojin())
            {
                working.IsNeedImport = false;
                working.Status = "NE4003";
                return;
            }

            // 所属会社が未登録会社ならしない
            if (working.OwnCcusCompanyId == "99999999999999")
            {
                // This is reached only when a company record with the unregistered ID exists,
                // since the lookup above would otherwise already have returned NE4026.
                working.IsNeedImport = false;
                working.Status = "NE4004";
                return;
            }

            // 所属会社の体系図を検索

            var tree = con1.TreeList.Where(x => x.OwnCcusCompanyId == working.OwnCcusCompanyId).FirstOrDefault();

            // The tree is searched only among those attached to the matched construction, keyed by
            // the record's own company. No match gives NE4027.
            if (tree == null)
            {
                working.IsNeedImport = false;
                working.Status = "NE4027";
                return;
            }

            // This reads the company's ImportToPrimeFlag, not _isPrime. A prime-flagged own
            // company is replaced by the tree's first-tier ID in both own-company fields. The
            // exception is a technician-selection entry with ImportFlag false for the same own
            // company and technician, which gives NE4035. All own-company checks above used the
            // original ID.
            if (own_company.ImportToPrimeFlag)
            {

                // プライム対象なら所属会社を体系図の一次に差し替える。
                // 差し替え予定の職員が技能者取込選択で取り込まない状態になっていたら切捨て

                var targetCcusCompanyId = tree.FirstCcusCompanyId;
                if (TechnicianImportSelectDataListAll.Any(x => x.ImportFlag == false &&
                    x.OwnCcusCompanyId == working.OwnCcusCompanyId && x.TechnicianId == working.TechnicianId))
                {
                    working.IsNeedImport = false;
                    working.Status = "NE4035";
                    return;
                }
                else
                {
                    working.OwnCcusCompanyId = targetCcusCompanyId;
                    working.EditedOwnCcusCompanyId = targetCcusCompanyId;
                }
            }

            // ファイルのターゲット年月よりも後なら切捨て
            if (int.Parse(TargetYearMonth) < int.Parse(working.WorkingYearMonth))
            {
                // TargetYearMonth is set by the format pass. For example, with a target of 202212,
                // a working month of 202301 is dropped as NE4028, while 202212 passes.
                working.IsNeedImport = false;
                working.Status = "NE4028";
                return;
            }

            // 締日チェック 今回対象年月の月のダブり
            {
                // The day of the cutoff date is the last counted day. Day 31 skips the check. For
                // days 28, 29 or 30, any later day flag set to "1" gives NE4031; with day 30 and
                // Date31 "1", the record is dropped. Any other day value sets nothing and passes.
                var workingYMD = Util.FormatDateTimeFromString(working.WorkingYearMonthCutoffDate).Value;
                var daysInMonth = workingYMD.Day;

                if (daysInMonth != 31)
                {
                    bool spriusAbsenceFlag = false;
                    if (daysInMonth == 28)
                    {
                        // 当月28日まで
                        if (working.Date29 == "1" || working.Date30 == "1"
                            || working.Date31 == "1")
                        {
                            spriusAbsenceFlag = true;
                        }
                    }
                    if (daysInMonth == 29)
                    {
                        // 当月29日まで
                        if (working.Date30 == "1"
                            || working.Date31 == "1")
                        {
                            spriusAbsenceFlag = true;
                        }
                    }
                    if (daysInMonth == 30)
                    {
                        // 当月30日まで
                        if (working.Date31 == "1")
                        {
                            spriusAbsenceFlag = true;
                        }
                    }

                    if (spriusAbsenceFlag)
                    {
                        working.IsNeedImport = false;
                        working.Status = "NE4031";
                        return;
                    }
                }


            }

        }

        /// <summary>
        /// 初回用の現場情報にぶら下がる体系図情報をファイルから検出できないときの1次データを追加
        /// </summary>
        /// <param name="companyCsvDataList"></param>
        protected override List<CcusOriginalRecordInfo> GetAdditionalTreeListForNoTreeConstruction(
            List<CcusCompanyCsvData> companyCsvDataList, List<CcusConstructionAndTree> constructionAndTreeList,
            List<CcusOriginalRecordInfo> ccusOriginalList,
            List<CcusOriginalRecordInfo> list31)
        {
            // 初回では何もしない
            return new List<CcusOriginalRecordInfo>();
        }

        /// <summary>
        /// 未登録会社を除外した施工体系ルートに差し替え
        /// </summary>
        /// <param name="constructionAndTreeList"></param>
        /// <param name="list31"></param>
        protected override void EditTreeCompanyIdUnregistered(
            List<CcusConstructionAndTree> constructionAndTreeList,
            List<CcusOriginalRecordInfo> list31)
        {

            // 未登録会社を除外したデータを一次下請け事業者ID以降に変更

            var item31Query =
                (from x in list31
                 select new
                 {
                     // Each tree row is projected with col02 as the contractor, col03 as the site
                     // and col04 as the route, plus the route split on '+'.
                     x.LineNo,
                     ContractorCcusCompanyId = x.col02,
                     SiteId = x.col03,
                     ConstructionSystemRoute = x.col04,
                     RouteList = x.col04.Split(new char[] { '+' }).ToList()
                 });

            foreach (var item in item31Query)
            {
                // The row to edit is the first list31 entry with the same LineNo.
                var target = list31.Where(x => x.LineNo == item.LineNo).FirstOrDefault();
                if (item.RouteList.Contains("99999999999999"))
                    {
                    int index = item.RouteList.IndexOf("99999999999999");
                    // Only an unregistered entry at index 2 or later changes the route; at index 0
                    // or 1 the row is left as it is. The index is that of the first such entry,
                    // but every occurrence is then removed. For example, "A+B+U+C" becomes
                    // "A+B+C".
                    if (1 < index)
                    {

                        var _routeArray = item.ConstructionSystemRoute.Split(new char[] { '+' });
                        var _replaceRouteList = _routeArray.Where(x => x != "99999999999999").ToList();
                        var _newConstructionSystemRoute = string.Join("+", _replaceRouteList);

                        // The shortened route is written to both col04 and col06.
                        target.col04 = _newConstructionSystemRoute;
                        target.col06 = _newConstructionSystemRoute;
                    }

                }
            }

        }

        /// <summary>
        /// 取り込まない事業者によって生ずるエラーを退避する
        /// </summary>
        /// <param name="companyCsvDataList"></param>
        /// <param name="list31"></param>
        protected override void EditTreeNoImportCompanyByChecks(
            List<CcusCompanyCsvData> companyCsvDataList,
            List<CcusOriginalRecordInfo> list31)
        {
            // 取込まない事業者を事業者情報リストから取得
            // 初回時には、取り込まないは非対象会社 or プライムで判定を振る
            var noImportIdList = companyCsvDataList.Where(x => x.NonTargetImportFlag || x.ImportToPrimeFlag).
                  Select(x => x.CcusCompanyId).ToList();

            // Companies flagged non-target or prime count as not imported. With none of them the
            // method returns without touching list31.
            if (noImportIdList.Count == 0)
            {
                // 取り込まないところがないので終了
                return;
            }

            // Only rows whose col07 is still empty are considered. Each row's route is captured
            // when it is enumerated, so later IDs in the inner loop still test the original route
            // even after col04 was rewritten in this pass.
            var item31Query =
                (from x in list31
                 where string.IsNullOrEmpty(x.col07)
                 select new
                 {
                     x.LineNo,
                     ContractorCcusCompanyId = x.col02,
                     SiteId = x.col03,
                     ConstructionSystemRoute = x.col04,
                     RouteList = x.col04.Split(new char[] { '+' }).ToList()
                 });

            // 非対象会社の事業者IDリスト
            var reportCompany = companyCsvDataList.Where(x => x.NonTargetImportFlag == true).Select(x => x.CcusCompanyId ).ToList();

            foreach (var item in item31Query)
            {
                foreach (var noimport in noImportIdList)
                {
                    // LastIndexOf finds the ID's last occurrence in the route; -1 means the
                    // company is not on this route.
                    int index = item.RouteList.LastIndexOf(noimport);
                    // 施工体系図情報となるルートのリストに対象事業者がいるかどうか

                    if (index >= 0)
                    {
                        // 施工体系図ルートに存在する

                        if (index == item.RouteList.Count - 1)
                        {
                            // 施工体系ルート上の末端にいた場合

                            // 末端の事業者が非対象会社ならNE3006、それ以外ならNE3007
                            var item31 = list31.Where(x => x.LineNo == item.LineNo).FirstOrDefault();
                            // A no-import company at the end of the route marks the row as not
                            // imported. The code is NE3006 when the company is non-target, even if
                            // it is also prime, and NE3007 when it is only prime.
                            if (reportCompany.Contains(noimport))
                            {
                                item31.col07 = "false";
                                item31.col08 = "NE3006";
                            }
                            else
                            {
                                item31.col07 = "false";
                                item31.col08 = "NE3007";
                            }

                        }
                        else
                        {
                            // 末端でなければ一次下請け事業者と末端下請け事業者で上書き
                            string _routeTo1st2nd = string.Empty;

                            // Elsewhere on the route, the route is cut to contractor, first tier
                            // and last company: "A+B+X+D" with X at index 2 becomes "A+B+D". When
                            // X is the first tier itself, as in "A+X+D", the result equals the
                            // original.
                            _routeTo1st2nd = $"{item.ContractorCcusCompanyId}+{item.RouteList[1]}+{item.RouteList[item.RouteList.Count - 1]}";
                            var item31 = list31.Where(x => x.LineNo == item.LineNo).FirstOrDefault();
                            item31.col04 = _routeTo1st2nd;
                            item31.col06 = _routeTo1st2nd;

                        }
                    }
                }
            }
        }

       }
}
