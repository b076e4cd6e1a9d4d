/*
 * Validates a CCUS site CSV file chosen for import and provides the database calls that store it
 * as a construction record. ExecuteReadCsvFileConfirm clears the work space and copies the file
 * into the temporary directory. It then reads the copy as Shift_JIS, one record at a time, and
 * checks a fixed four-row layout. The fourth row goes to CheckData, which fills the
 * CcusGenbaCsvData property and checks its fields. On success the path is stored in
 * TemporaryTargetFullPath and an empty string is returned; otherwise a message code comes back.
 * The insert, update and lookup methods take a caller's DbControl and a HashMap of column values
 * and bind them as named SQLite parameters, with GetSqlParameters shared by insert and update.
 */
using ManipulateCSV;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Ver2010.Sql;
using RensaRix.Model.Sql;
using RensaRix.ViewModel.Ver2010;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text.RegularExpressions;
using System.Linq;
using System.IO;
using System.Text;
using BrisaTra;
using CsvHelper;
using CsvHelper.Configuration;

namespace RensaRix.Model.Ver2010
{
    /// <summary>No8-1 現場登録CSVインポート画面Model</summary>
    public class CcusGenbaCsvImportFormModel : RensaRix.Model.BaseModel
    {
        /// <summary>　ロガー</summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        //現場登録CSVインポート
        public const int EventShowProgressBarOnCheckData = 5002;        //データチェック中イベントID
        public const int EventShowProgressBarImportFile = 5001;     //ファイルインポート中イベントID
        //現場登録CSVインポート_情報メッセージ
        public const int InfoConfirmedOk = 1;                           //確認OK
        public const int ErrorConfirm = 10;                             //W0202 確認NG
        public const int InfoImportDone = 2;                            //インポート完了
        public const int ErrorImport = 20;                              //W0204	インポートエラー
        /// <summary>
        /// ExecuteReadCsvFileConfirm returns this as the string "9999" when ClearWorkSpace fails or
        /// any exception is caught, so callers can tell it apart from the W-prefixed message codes
        /// and from the empty success value.
        /// </summary>
        public const int iErrorOther = 9999;

        /// <summary>
        /// CheckData fills this from the fourth CSV row before its field checks run, so after a
        /// failed check it still holds the rejected row's values. If the file is rejected before
        /// row 4, it keeps its earlier value.
        /// </summary>
        public RensaRix.ViewModel.Ver2010.CcusGenbaCsvData CcusGenbaCsvData { get; set; }     //No8-1.CCUS現場情報原本CSVデータ。
        /// <summary>
        /// Set only at the end of a fully successful ExecuteReadCsvFileConfirm, to the path the
        /// caller passed in; a rejected file leaves the previous value in place.
        /// </summary>
        public string TemporaryTargetFullPath { get; set; }                        //インポートファイルフルパス

        /// <summary>
        /// Shared condition object fetched once per model instance. It supplies
        /// TemporaryDirectoryPath for the copy and the CSV helper, and it is passed to
        /// ClearWorkSpace.
        /// </summary>
        CurrentCondition _objCurrentCond = Common.CurrentCondition.GetInstance();

        #region CSV読込
        /// <summary>No8-1.現場登録CSVインポート画面 CSVファイルの確認を行う ExecuteReadCsvFileConfirm</summary>
        /// <param name="stTargetFileFullPath">ファイルのフルパス</param>
        /// <returns>空文字=確認OK、それ以外=エラーメッセージコード。</returns>
        public string ExecuteReadCsvFileConfirm(string stTargetFileFullPath)
        {
            string sCode;

            try
            {
                // The work space is cleared first so that the copy below lands in a cleared
                // temporary directory. If clearing fails, the check stops with the "9999" code and
                // the file is never read.
                if (!this.ClearWorkSpace(_objCurrentCond, true)) { return iErrorOther.ToString(); }

                // 元ファイルを一時フォルダにコピーする
                String fileName = Path.GetFileName(stTargetFileFullPath);
                // The copy keeps the original file name. File.Copy with overwrite set to true
                // replaces any same-named file already in the temporary directory, and a missing
                // or locked source throws into the catch below.
                String temporaryTargetFullPath = Path.Combine(_objCurrentCond.TemporaryDirectoryPath, fileName);
                File.Copy(stTargetFileFullPath, temporaryTargetFullPath, true);

                // This helper is used only for the text-file test; the CSV itself is parsed with
                // CsvHelper below.
                CsvManipulator saveTextFileCtrl = new CsvManipulator(this._objCurrentCond.TemporaryDirectoryPath, "shift_jis", false, true);

                //テキストファイルであるかチェックする
                if (!saveTextFileCtrl.IsTextFile(temporaryTargetFullPath)){
                    // A file that fails the text test is rejected with the same format code as a
                    // bad layout, before any parsing.
                    sCode = "W0301";
                    return sCode;    //テキストファイルではない
                }
                //テキストファイルだったのでCSVとして読み込み
                using (var reader = new StreamReader(temporaryTargetFullPath, Encoding.GetEncoding("shift_jis")))
                using (var csvFile = new CsvHelper.CsvReader(reader, configuration: new CsvConfiguration
                {
                    Encoding = Encoding.GetEncoding("shift_jis"),
                    HasHeaderRecord = false,
                    QuoteAllFields = true
                }))
                {
                    // CSVデータが規定行数と項目数以内かチェックを行う

                    var lineCount = 0;
                    // Each row is checked as soon as it is read, so the first bad row returns at
                    // once and later rows are never read. The expected layout is: row 1, a 7-field
                    // report header; row 2, its 7 values; row 3, a data header of at least 16
                    // fields; row 4, one data record of at least 16 fields.
                    while (csvFile.Read())
                    {
                        // Row is the 1-based number of the record just read. Keeping the last one
                        // lets the check after the loop catch files shorter than four records,
                        // including an empty file, where the loop never runs and the count stays
                        // 0.
                        lineCount = csvFile.Row;

                        switch (csvFile.Row)
                        {
                            // Row 1 must have exactly 7 fields whose values match the expected
                            // header names one for one, in order.
                            case 1: //帳票情報ヘッダー行チェック

                                //項目数チェック
                                if (csvFile.CurrentRecord.Length != 7)
                                {
                                    sCode = "W0301";
                                    return sCode;                                         // フォーマット不正
                                }

                                //ヘッダーチェック
                                if (!CheckHeaderStringHeader(csvFile.CurrentRecord.ToList()))
                                {
                                    sCode = "W0301";		                                 // フォーマット不正
                                    return sCode;
                                }

                                break;

                            // Row 2 must also have exactly 7 fields, and its first field must be
                            // exactly "4-1". Any other value, such as "4-2", gives W0221 rather
                            // than the format code.
                            case 2: //帳票情報データ行チェック

                                //項目数チェック
                                if (csvFile.CurrentRecord.Length != 7)
                                {
                                    sCode = "W0301";
                                    return sCode;                                             // フォーマット不正
                                }

                                //帳票NO
                                if (csvFile.GetField(0) != "4-1")
                                {
                                    sCode = "W0221";                                   // No8-1.想定帳票外エラー
                                    return sCode;
                                }

                                break;

                            // Rows 3 and 4 only need at least 16 fields, so extra trailing columns
                            // are allowed; CheckHeaderStringData compares just the first 16 names.
                            case 3: //データヘッダー行チェック

                                //項目数チェック
                                if (csvFile.CurrentRecord.Length < 16)
                                {
                                    sCode = "W0301";
                                    return sCode;                                             // フォーマット不正
                                }

                                //ヘッダーチェック
                                if (!CheckHeaderStringData(csvFile.CurrentRecord.ToList()))
                                {
                                    sCode = "W0301";		                                     // フォーマット不正
                                    return sCode;
                                }

                                break;

                            // The 16-field minimum also protects CheckData, which reads indexes 0
                            // to 11 without a length check of its own.
                            case 4: //データ行チェック（こちらは単票のものが1行だけなので1行のみチェック）

                                //項目数チェック
                                if (csvFile.CurrentRecord.Length < 16)
                                {
                                    sCode = "W0301";
                                    return sCode;                                             // フォーマット不正
                                }

                                //ここからCSVの内容のチェック
                                string errCode = CheckData(csvFile.CurrentRecord.ToList());
                                // CheckData returns an empty string for a valid row, so any
                                // non-empty value is passed back unchanged as the result.
                                if (!string.IsNullOrEmpty(errCode))
                                {
                                    sCode = errCode;
                                    return sCode;                                             // エラーメッセージコード
                                }

                                break;
                            // A fifth or later row lands here, so a file with extra records is
                            // rejected as soon as that row is read.
                            default: //上のパターン以外の行はフォーマット不正 
                                sCode = "W0301";                                  // フォーマット不正
                                return sCode;

                        }
                    }

                    // Reached only when every row read so far has passed. A count below 4 means
                    // the file ended early; for example, a file with only the two report rows
                    // gives 2 and is rejected.
                    if (lineCount != 4)
                    {
                        sCode = "W0301";                                  // フォーマット不正
                        return sCode;
                    }
                }

                // 確認OKの場合、Temporaryの処理－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－
                // データ取込しやすいように、ここでI/Fファイルを確認する時IFファイルPathを取得する
                this.TemporaryTargetFullPath = stTargetFileFullPath;

                // An empty string is the success value that callers test for.
                sCode = string.Empty;
            }
            catch (Exception e)
            {
                // Any exception, whether from the copy, the text test, the reader or a field
                // check, is logged and turned into the "9999" code instead of being thrown to the
                // caller.
                NLogger.Error(e);
                sCode = iErrorOther.ToString();
            }

            return sCode;
        }

        #endregion


        #region データインポート処理
        /// <summary>No8-1.現場登録CSVインポート画面 指定された現場IDと一致する施工体系が、DB(tm_construction)に存在するか調査する IsExistConstructionOfSiteId</summary>
        /// <returns>true: 存在する、 false：存在しない。</returns>
        public bool IsExistConstructionOfSiteId(DbControl dbControl, HashMap map, bool flgShinki)
        {
            // All four key values are bound, including site_id. The SQL text comes from
            // GetSqlCountConstructionOfSiteId and depends on flgShinki, so that method decides
            // which of these parameters are actually used.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@branchCode", map.Get("branch_code")));
            parameters.Add(new SQLiteParameter("@constructionCode", map.Get("construction_code")));
            parameters.Add(new SQLiteParameter("@siteId", map.Get("site_id")));

            String sql = CcusGenbaCsvImportFormSql.GetSqlCountConstructionOfSiteId(flgShinki);
            DataTable dt = dbControl.QuerySelect(sql, parameters.ToArray<SQLiteParameter>());
            // The query is expected to return a count in its first cell; an empty result is
            // treated as not found.
            if (dt.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                // The first cell is parsed as an integer, so a count of 2 gives true and 0 gives
                // false. A null or non-numeric cell makes int.Parse throw to the caller, since
                // there is no catch here.
                return 0 < int.Parse(dt.Rows[0][0].ToString());
            }
        }

        /// <summary>No8-1.現場登録CSVインポート画面 施工体系情報を登録(CCUS現場情報のCSVを施工体系用に置き換えて登録する) InsertConstruction</summary>
        /// <param name="map">施工体系情報</param>
        public void InsertConstruction(DbControl dbControl, HashMap map)
        {
            // Insert and update bind the same full parameter set from GetSqlParameters and differ
            // only in the SQL they run; this one takes its statement from ConstructionFormSql.
            List<SQLiteParameter> parameters = this.GetSqlParameters(map);

            //施工体系登録SQL
            string sql = ConstructionFormSql.GetSqlInsertConstructionOne();
            dbControl.ExecuteQueryOne(sql, parameters.ToArray<SQLiteParameter>());
        }

        /// <summary>No8-1.現場登録CSVインポート画面 施工体系情報を更新(CCUS現場情報のCSVを施工体系用に置き換えて更新する) UpdateConstruction</summary>
        /// <param name="map">施工体系情報</param>
        public void UpdateConstruction(DbControl dbControl, HashMap map)
        {
            // Uses the same parameters as InsertConstruction, with the update statement from
            // CcusGenbaCsvImportFormSql. No transaction or error handling is done here, so
            // failures reach the caller.
            List<SQLiteParameter> parameters = this.GetSqlParameters(map);

            //施工体系更新SQL
            string sql = CcusGenbaCsvImportFormSql.GetSqlUpdateConstructionOne();
            dbControl.ExecuteQueryOne(sql, parameters.ToArray<SQLiteParameter>());
        }
        #endregion

        /// <summary>報告依頼持元報告事業所Data取得</summary>
        public DataTable SearchReporterBranchBusiness(DbControl dbControl, HashMap map)
        {
            // Only the contract and branch codes are bound, and the resulting table is returned as
            // is, without checking how many rows it has.
            String sKyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            String sBranchCode = map.Get("branch_code");

            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", sKyosaiKeiyakuCode));
            parameters.Add(new SQLiteParameter("@branchCode", sBranchCode));

            string sql = CcusGenbaCsvImportFormSql.GetSqlSelectReporterBranchBusines();
            return dbControl.QuerySelect(sql, parameters.ToArray<SQLiteParameter>());
        }

        /// <summary>No8-1.現場登録CSVインポート画面 施工体系情報の存在チェック ConfirmRecordExistence</summary>
        /// <param name="dbControl">DbControl</param>
        /// <param name="map">施工体系情報</param>
        /// <returns>false:存在しない true:存在する</returns>
        public bool ConfirmRecordExistence(DbControl dbControl, HashMap map)
        {
            String sConstructionCode = map.Get("construction_code");
            String sKyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            String sBranchCode = map.Get("branch_code");

            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", sKyosaiKeiyakuCode));
            parameters.Add(new SQLiteParameter("@branchCode", sBranchCode));
            parameters.Add(new SQLiteParameter("@constructionCode", sConstructionCode));

            string sql = CcusGenbaCsvImportFormSql.GetSqlSearchConstruction();
            // The lookup is keyed by contract, branch and construction code; one returned row or
            // more counts as existing.
            DataTable dt = dbControl.QuerySelectOne(sql, parameters.ToArray<SQLiteParameter>());

            return 0 < dt.Rows.Count;
        }

        /// <summary>
        /// No8-1.現場登録CSVインポート画面 施工体系登録パラメータを取得 GetSqlParameters
        /// </summary>
        /// <returns></returns>
        private List<SQLiteParameter> GetSqlParameters(HashMap map)
        {
            // Every value except jv_status is read from the map by column name and bound to a
            // parameter with the matching camel-case name, which the insert and update SQL must
            // use.
            String kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");//共災協定ｺｰﾄﾞ
            String branchCode = map.Get("branch_code");//協力会社ｺｰﾄﾞ
            String constructionCode = map.Get("construction_code");//施工体系ｺｰﾄﾞ
            String kyosaiKeiyakuName = map.Get("kyosai_keiyaku_name");//工事名
            String constructionName = map.Get("construction_name");//現場名
            String dataType = map.Get("data_type");//データ種別
            String reportType = map.Get("report_type");//帳票種別
            String businessCode = map.Get("business_code");//事業(コース)ｺｰﾄﾞ
            String branchBusinessCode = map.Get("branch_business_code");//部課ｺｰﾄﾞ
            String ownerName = map.Get("owner_name");//注文者
            String contractorName = map.Get("contractor_name");//受注者
            String contractorType = map.Get("contractor_type");//受注者区分
            String constructionStartingDate = map.Get("construction_starting_date");//工期（開始）
            String constructionCompletionDate = map.Get("construction_completion_date");//工期（完工）
            String cutoffDate = map.Get("cutoff_date");//締切日
            String cutoffDateMonthType = map.Get("cutoff_date_month_type");//締切日締日扱\u3000月の区分
            String constructionNameAlias = map.Get("construction_name_alias");//工事名略称
            String constructionCompanyNameAlias = map.Get("construction_company_name_alias");//工事業者名略称
            String postCode = map.Get("post_code");//現場_郵便番号
            String prefecture = map.Get("prefecture");//現場_都道府県
            String address1 = map.Get("address_1");//現場_住所1
            String address2 = map.Get("address_2");//現場_住所2
            String address3 = map.Get("address_3");//現場_住所3
            String tel = map.Get("tel");//電話番号
            String fax = map.Get("fax");//FAX番号
            String contactMailAddress = map.Get("contact_mail_address");//担当者_メールアドレス
            String contactDepartment = map.Get("contact_department");//担当者_部署
            String contactPosition = map.Get("contact_position");//担当者_職名
            String contactPersonName = map.Get("contact_person_name");//担当者_氏名
            String additionalText01 = map.Get("additional_text_01");//自由欄１
            String additionalText02 = map.Get("additional_text_02");//自由欄２
            String additionalText03 = map.Get("additional_text_03");//自由欄３
            String recordStatus = map.Get("record_status");//レコードステータス
            String constructionStatus = map.Get("construction_status");//施工体系ステータス
            String electronicApplicationStatus = map.Get("electronic_application_status");//電子申請ステータス
            String siteId = map.Get("site_id");//現場ID
            String jvName = map.Get("jv_name");//JV名称
            // JV status is always bound as "0", whatever the map holds under jv_status.
            String jvStatus = "0";//JVステータス
            String importedAt = map.Get("imported_at");//取込日時
            String registeredAt = map.Get("registered_at");//登録日時
            String registeredUser = map.Get("registered_user");//登録者
            String updatedAt = map.Get("updated_at");//更新日時
            String updatedUser = map.Get("updated_user");//更新者
            // Only an exact empty string triggers this fallback; the updating user is then
            // recorded as the registering user too.
            if (registeredUser == "")
            {
                registeredUser = updatedUser;//送信者
            }
            String multipleConstructionAggregationStatus = map.Get("multiple_construction_aggregation_status");//元請集計画面の複数現場集計ボタンの有効状態
            String applicationConstructionCode = map.Get("application_construction_code");//電子申請施工体系ｺｰﾄﾞ（SKG-詳細事項、書類申請から複数現場集計した場合に追加する）
            // A new list of forty-five parameters is built on each call, so insert and update
            // never share parameter objects.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            parameters.Add(new SQLiteParameter("@branchCode", branchCode));
            parameters.Add(new SQLiteParameter("@constructionCode", constructionCode));
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuName", kyosaiKeiyakuName));
            parameters.Add(new SQLiteParameter("@constructionName", constructionName));
            parameters.Add(new SQLiteParameter("@dataType", dataType));
            parameters.Add(new SQLiteParameter("@reportType", reportType));
            parameters.Add(new SQLiteParameter("@applicationConstructionCode", applicationConstructionCode));
            parameters.Add(new SQLiteParameter("@businessCode", businessCode));
            parameters.Add(new SQLiteParameter("@branchBusinessCode", branchBusinessCode));
            parameters.Add(new SQLiteParameter("@ownerName", ownerName));
            parameters.Add(new SQLiteParameter("@contractorName", contractorName));
            parameters.Add(new SQLiteParameter("@contractorType", contractorType));
            parameters.Add(new SQLiteParameter("@constructionStartingDate", constructionStartingDate));
            parameters.Add(new SQLiteParameter("@constructionCompletionDate", constructionCompletionDate));
            parameters.Add(new SQLiteParameter("@cutoffDate", cutoffDate));
            parameters.Add(new SQLiteParameter("@cutoffDateMonthType", cutoffDateMonthType));
            parameters.Add(new SQLiteParameter("@constructionNameAlias", constructionNameAlias));
            parameters.Add(new SQLiteParameter("@constructionCompanyNameAlias", constructionCompanyNameAlias));
            parameters.Add(new SQLiteParameter("@postCode", postCode));
            parameters.Add(new SQLiteParameter("@prefecture", prefecture));
            parameters.Add(new SQLiteParameter("@address1", address1));
            parameters.Add(new SQLiteParameter("@address2", address2));
            parameters.Add(new SQLiteParameter("@address3", address3));
            parameters.Add(new SQLiteParameter("@tel", tel));
            parameters.Add(new SQLiteParameter("@fax", fax));
            parameters.Add(new SQLiteParameter("@contactMailAddress", contactMailAddress));
            parameters.Add(new SQLiteParameter("@contactDepartment", contactDepartment));
            parameters.Add(new SQLiteParameter("@contactPosition", contactPosition));
            parameters.Add(new SQLiteParameter("@contactPersonName", contactPersonName));
            parameters.Add(new SQLiteParameter("@additionalText01", additionalText01));
            parameters.Add(new SQLiteParameter("@additionalText02", additionalText02));
            parameters.Add(new SQLiteParameter("@additionalText03", additionalText03));
            parameters.Add(new SQLiteParameter("@recordStatus", recordStatus));
            parameters.Add(new SQLiteParameter("@constructionStatus", constructionStatus));
            parameters.Add(new SQLiteParameter("@electronicApplicationStatus", electronicApplicationStatus));
            parameters.Add(new SQLiteParameter("@siteId", siteId));
            parameters.Add(new SQLiteParameter("@jvName", jvName));
            parameters.Add(new SQLiteParameter("@jvStatus", jvStatus));
            parameters.Add(new SQLiteParameter("@importedAt", importedAt));
            parameters.Add(new SQLiteParameter("@registeredAt", registeredAt));
            parameters.Add(new SQLiteParameter("@registeredUser", registeredUser));
            parameters.Add(new SQLiteParameter("@updatedAt", updatedAt));
            parameters.Add(new SQLiteParameter("@updatedUser", updatedUser));
            parameters.Add(new SQLiteParameter("@multipleConstructionAggregationStatus", multipleConstructionAggregationStatus));

            return parameters;
        }

        #region CSVチェック

        /// <summary>
        /// No8-1.現場登録CSVインポート画面 一行目(帳票ヘッダ)が正しいか確認を行う CheckHeaderStringHeader
        /// </summary>
        /// <param name="headerStringHeaderlist">1行目の項目リスト</param>
        /// <returns>true:正しい false:不正</returns>
        private bool CheckHeaderStringHeader(List<string> headerStringHeaderlist)
        {
            // The first row must equal these seven names exactly and in this order. SequenceEqual
            // uses ordinal string equality, so a stray space or a reordered column fails.
            var checkHeader = new List<string>
            {
                "帳票No",
                "帳票名",
                "対象時点",
                "出力日時",
                "出力者ID",
                "出力者氏名",
                "出力者立場"
            };
            return headerStringHeaderlist.SequenceEqual(checkHeader);
        }

        /// <summary>
        /// No8-1.現場登録CSVインポート画面 三行目(単票ヘッダ)が正しいか確認を行う CheckHeaderStringData
        /// </summary>
        /// <param name="headerStringDataList">3行目の項目リスト</param>
        /// <returns>true:正しい false:不正</returns>
        private bool CheckHeaderStringData(List<string> headerStringDataList)
        {
            // Only the first 16 fields are compared, so any columns after the sixteenth may hold
            // anything.
            IEnumerable<string> experimentalBeginning = headerStringDataList.Take(16);
            var checkHeader = new List<string>
            {
                "現場ID",
                "現場名",
                "組織情報_第一階層",
                "組織情報_第二階層",
                "組織情報_第三階層",
                "電話番号（現場）",
                "FAX番号（現場）",
                "現場_郵便番号",
                "現場_都道府県",
                "現場_市区町村",
                "現場_住所１",
                "現場_住所２",
                "現場_都道府県カナ",
                "現場_市区町村カナ",
                "現場_住所１カナ",
                "現場_住所２カナ",
            };
            return experimentalBeginning.SequenceEqual(checkHeader);
        }

        /// <summary>
        /// No8-1.現場登録CSVインポート画面 データの妥当性を確認する CheckData
        /// </summary>
        /// <param name="dataList">4行目の項目リスト</param>
        /// <returns>空文字=正常、それ以外=エラーメッセージコード</returns>
        private string CheckData(List<string> dataList)
        {
            // Fields are trimmed before they are stored. Columns 2 to 4 go to the three
            // organisation levels and columns 9 to 11 to Address_1 to Address_3, while the kana
            // columns 12 to 15 are not read.
            CcusGenbaCsvData = new CcusGenbaCsvData
            {
                Site_id = dataList[0].Trim(),
                Site_name = dataList[1].Trim(),
                Soshiki1 = dataList[2].Trim(),
                Soshiki2 = dataList[3].Trim(),
                Soshiki3 = dataList[4].Trim(),
                Tel = dataList[5].Trim(),
                Fax = dataList[6].Trim(),
                Post_code = dataList[7].Trim(),
                Prefecture = dataList[8].Trim(),
                Address_1 = dataList[9].Trim(),
                Address_2 = dataList[10].Trim(),
                Address_3 = dataList[11].Trim(),
            };

            // A site ID is required and must be exactly 14 ASCII digits. An empty value gives
            // W0222, while a value of 13 digits or one containing a hyphen gives W0223.
            if (string.IsNullOrEmpty(CcusGenbaCsvData.Site_id)) { return "W0222"; }	// このファイルの形式は当帳票ではありません
            if (!Regex.IsMatch(CcusGenbaCsvData.Site_id, @"^[0-9]{14}$")) { return "W0223"; }	// CSVが破損しています

            // The site name is only checked for presence, not for format.
            if (string.IsNullOrEmpty(CcusGenbaCsvData.Site_name)) { return "W0222"; }	// このファイルの形式は当帳票ではありません

            //先頭一文字目の文字取得
            string checkStr = BrisaTra.Util.SubstringExt(CcusGenbaCsvData.Tel, 0, 1).Trim();
            // A non-empty phone number must start with "0". An empty phone number passes every
            // check below, so the field is optional.
            if (checkStr != "" && checkStr != "0")
            {
                return "W0233";     //電話番号の形式不正
            }

            //ハイフンの存在チェック
            string TelTrim = CcusGenbaCsvData.Tel.Trim();
            // Removing every digit leaves only the separators, and a valid number leaves exactly
            // "--". So "03-1234-5678" passes, while "0312345678" (leaving "") and "03-1234-5678-9"
            // (leaving "---") are rejected by the next two checks.
            string aftTel = Regex.Replace(TelTrim.Trim(), "[0-9]", "");
            // Catches leftovers that contain no hyphen at all, such as "03(1234)5678", which
            // leaves "()". Mixed leftovers that include a hyphen fall through to the next check.
            if (aftTel != "" && !Regex.IsMatch(aftTel, "[-]"))
            {
                //数字でも-でもなければNGとする
                return "W0233";     //電話番号の形式不正
            }
            if (TelTrim != "" && aftTel != "--")
            {
                //-が2個でなければエラー
                return "W0233";     //電話番号の形式不正
            }


            //基地局+市外局番+加入者番号のパターンを作る
            string pattern = "";

            //１）１０桁・桁：2桁・3桁・4桁
            if (TelTrim.Length == 12)
            {
                // With two hyphens, a length of 12 means 10 digits. The leading part of 2 to 5
                // digits, starting with 0, and the middle part must together make 6 digits; for
                // example, "0123-45-6789" matches the third alternative.
                pattern = @"^0\d{1}-\d{4}-\d{4}$|^0\d{2}-\d{3}-\d{4}$|^0\d{3}-\d{2}-\d{4}$|^0\d{4}-\d{1}-\d{4}$";

                if (!Regex.IsMatch(TelTrim, pattern))
                {
                    return "W0233";     //電話番号の形式不正
                }
            }
            else if (TelTrim.Length == 13)
            {
                // A length of 13 means 11 digits in a fixed 3-4-4 split, for example
                // "090-1234-5678".
                pattern = @"^[0-9]{3}[!-~]{1}[0-9]{4}[!-~]{1}[0-9]{4}$";

                if (!Regex.IsMatch(TelTrim, pattern))
                {
                    return "W0233";     //電話番号の形式不正
                }
            }
            else
            {
                // Any other non-empty length is rejected, such as 11 characters for a 9-digit
                // number; only the empty string gets through.
                if (0 < TelTrim.Length)
                {
                    return "W0233";     //電話番号の形式不正
                }
            }

            //--------------------------------------------------

            //先頭一文字目の文字取得
            checkStr = BrisaTra.Util.SubstringExt(CcusGenbaCsvData.Fax, 0, 1).Trim();
            // The fax number goes through the same steps as the phone number and returns W0234
            // instead of W0233; like the phone number, it is optional when empty.
            if (checkStr != "" && checkStr != "0")
            {
                return "W0234";     //FAX番号の形式不正
            }

            //ハイフンの存在チェック
            string FAXTrim = CcusGenbaCsvData.Fax.Trim();
            string aftFAX = Regex.Replace(FAXTrim.Trim(), "[0-9]", "");
            if (aftFAX != "" && !Regex.IsMatch(aftFAX, "[-]"))
            {
                //数字でも-でもなければNGとする
                return "W0234";     //FAX番号の形式不正
            }
            if (FAXTrim != "" && aftFAX != "--")
            {
                //-が2個でなければエラー
                return "W0234";     //FAX番号の形式不正
            }


            //基地局+市外局番+加入者番号のパターンを作る
            string pattern2 = "";

            //１）１０桁・桁：2桁・3桁・4桁
            if (FAXTrim.Length == 12)
            {
                // These are the same 10-digit patterns as in the phone check; for example,
                // "03-1234-5678" matches the first alternative.
                pattern2 = @"^0\d{1}-\d{4}-\d{4}$|^0\d{2}-\d{3}-\d{4}$|^0\d{3}-\d{2}-\d{4}$|^0\d{4}-\d{1}-\d{4}$";

                if (!Regex.IsMatch(FAXTrim, pattern2))
                {
                    return "W0234";     //FAX番号の形式不正
                }
            }
            else if (FAXTrim.Length == 13)
            {
                pattern2 = @"^[0-9]{3}[!-~]{1}[0-9]{4}[!-~]{1}[0-9]{4}$";

                if (!Regex.IsMatch(FAXTrim, pattern2))
                {
                    return "W0234";     //FAX番号の形式不正
                }
            }
            else
            {
                if (0 < FAXTrim.Length)
                {
                    return "W0234";     //FAX番号の形式不正
                }
            }

            //--------------------------------------------------
            if (!Regex.IsMatch(CcusGenbaCsvData.Post_code, @"^[0-9]{7}$")) { return "W0235"; }	//郵便番号の形式に誤りがあります

            //県名
            string prefecture = CcusGenbaCsvData.Prefecture;
            // The postal code, checked just above, is required as 7 ASCII digits with no hyphen,
            // so "1000001" passes and "100-0001" fails. The prefecture must match one of these 47
            // names exactly, including its 都, 道, 府 or 県 suffix, so "東京" alone gives W0236.
            var sPrefectures = new List<string>
            {
                "北海道",
                "青森県",
                "岩手県",
                "宮城県",
                "秋田県",
                "山形県",
                "福島県",
                "茨城県",
                "栃木県",
                "群馬県",
                "埼玉県",
                "千葉県",
                "東京都",
                "神奈川県",
                "新潟県",
                "富山県",
                "石川県",
                "福井県",
                "山梨県",
                "長野県",
                "岐阜県",
                "静岡県",
                "愛知県",
                "三重県",
                "滋賀県",
                "京都府",
                "大阪府",
                "兵庫県",
                "奈良県",
                "和歌山県",
                "鳥取県",
                "島根県",
                "岡山県",
                "広島県",
                "山口県",
                "徳島県",
                "香川県",
                "愛媛県",
                "高知県",
                "福岡県",
                "佐賀県",
                "長崎県",
                "熊本県",
                "大分県",
                "宮崎県",
                "鹿児島県",
                "沖縄県"
            };

            if (!sPrefectures.Contains(prefecture))
            {
                return "W0236";     //県名異常
            }

            // Reaching here means every field check passed, and CcusGenbaCsvData holds the
            // validated values.
            return string.Empty;
        }
        #endregion
    }
}
