/*
 * Builds payment notices, payment breakdowns, payment lists and labour certificates from recorded
 * working history, one output set per cutoff period in the requested range. GenerateFile copies
 * the request map into fields and hands off to GenerateBusinessReport. That method resolves the
 * company tree, decides which companies and labels the forms show, and loops over the cutoff dates
 * from GetReportingListWithSelectedSpan. For each period, CreateTemporaryReportData refills the
 * temporary table TW_WORKING_HISTORY, then header dictionaries from CreateHeaderInfoForRport go to
 * OutputDesignatedFileFormModel for export, and the produced files collect in ListGenerateFile.
 * When a period is split, the temporary table is backed up to TW_WORKING_HISTORY_WK2, and each
 * half is zeroed, re-summarised and exported in turn on the same DbControl.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Sql;
using RensaRix.Model.Ver2207.Sql;
using NLog;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BrisaTra;

namespace RensaRix.Model.Ver2207
{
    /// <summary>
    /// ver2.20.7
    /// データ抽出CSVファイル作成モデルクラス。
    /// </summary>
    public class DataExportForm2207Model : BaseModel
    {
        /// <summary>
        /// フォーマット番号指定時の動きをするようにしてある。
        ///
        /// フォーマット 1: 支払(振込)通知書(縦1用戸、様式第25-1)
        /// フォーマット 2: 支払内訳書(横1用紙、従来版)
        /// フォーマット 3: 支払通知一覧表(様式第25-2)
        /// フォーマット 4: 労務証明書(縦)
        /// フォーマット 5: 労務証明書(横)
        /// フォーマット 6: 下請退職金共済制度労務者雇用状況報告書(紙)
        /// </summary>
        private const int FormatAll = 0;
        /// <summary>
        /// Format2 to Format6 hold the values 1 to 4, the same reportType values that the format
        /// switch in GenerateBusinessReport assigns for format strings "2", "4", "5" and "6".
        /// FormatAll is 0, the reportType that remains when no case matches; with 0 the code falls
        /// through and produces the full set of forms.
        /// </summary>
        private const int Format2 = 1;
        private const int Format4 = 2;
        private const int Format5 = 3;
        private const int Format6 = 4;
        /// <summary>
        /// 支払内訳書(横2用紙)指定フォーマットナンバー
        /// </summary>
        public const int InputFormat5 = 103;
        /// <summary>
        /// 支払内訳書(横2用紙)指定フォーマットナンバー(文字列型)
        /// </summary>
        public const string FormatNumberInputFormat5 = "105";
        /// <summary>
        /// 支払内訳書(横2用紙)指定フォーマットナンバー(プライム会社用)
        /// </summary>
        public const int InputFormat5ForPrime = 1031;
        /// <summary>
        /// 支払内訳書(横2用紙)指定フォーマットナンバー(文字列型)(プライム会社用)
        /// </summary>
        public const string FormatNumberInputFormat5Prime = "1051";
        /// <summary>
        /// 支払内訳書(横1用紙)・7月以上の年月で指定
        /// </summary>
        public const int FormatAll2 = 99;
        /// <summary>
        /// 支払内訳書(横1用紙)・7月以上の年月で指定
        /// </summary>
        public const string FormatNumberFormatAll2 = "99";
        /// <summary>
        /// FirstHalf equals the value of n on the first of the two passes in
        /// GenerateBusinessReportSubForSpecialFileSplit. There n == 0 selects the part of the
        /// period before its month boundary.
        /// </summary>
        private const int FirstHalf = 0;
        /// <summary>
        /// 支払内訳書33日以上時に分割で確認している月の1サイクル目を判定
        /// </summary>
        public int summaryResult = new int();
        /// <summary>
        /// Reset to false on every GenerateBusinessReport call. It becomes true only when the
        /// site's registering company and branch equal the reporting company's. Together with an
        /// empty IsFilterFirstCompany, it switches the header to the all-offices layout.
        /// </summary>
        private bool ownerOut = new bool();
        /// <summary>
        /// Either empty or "True", and reset on each run of GenerateBusinessReport.
        /// CreateHeaderInfoForRport reads this field directly, not the map copy, when it decides
        /// the consignor-agreement mark.
        /// </summary>
        private string IsFilterFirstCompany;
        /// <summary>
        /// 一次より下の会社が存在するか判定
        /// </summary>
        private bool lowerExists;
        /// <summary>
        /// 本帳票で表示する各種項目を格納するためのHashMapクラスのインスタンスを保持するプロパティ
        /// </summary>
        public HashMap Map { get; set; }
        /// <summary>
        /// 作成されたエクセルファイルなどの情報
        /// </summary>
        public List<HashMap> ListGenerateFile { get; set; }
        /// <summary>
        /// 出力した帳票のパス
        /// </summary>
        public List<string> ResultPathList { get; set; }
        /// <summary>
        /// データ抽出指定フォームで選択した協力会社
        /// </summary>
        string _reportingCompanyKyosaiKeiyakuCode = "";
        string _reportingCompanyBranchCode = "";
        string _reportingCompanyKyosaiKeiyakuName = "";
        /// <summary>
        /// データ抽出指定フォームで選択した工事
        /// </summary>
        string _constructionCode = "";
        string _constructionName = "";
        /// <summary>
        /// The prime contractor values come from the PRIME_CONTRACTOR_COMPANY_* keys. They are kept
        /// apart from kyosai_keiyaku_code, which the queries below use as the site's registering
        /// company.
        /// </summary>
        string _primeKyosaiKeiyakuCode = "";
        string _primeBranchCode = "";
        string _primeKyosaiKeiyakuName = "";
        string _constructionStart = "";
        string _constructionEnd = "";
        /// <summary>
        /// データ抽出指定フォームで選択した一次会社
        /// </summary>
        string _firstCompanyCode = "";
        string _firstBranchCode = "";
        string _firstCompanyName = "";
        /// <summary>
        /// データ抽出指定フォームで選択した送付先の会社
        /// </summary>
        string _sendToCompanyCode = "";
        string _sendToBranchCode = "";
        string _sendToCompanyName = "";
        /// <summary>
        /// データ抽出指定フォームに入力した期間(年月)
        /// </summary>
        string _reportStart = "";
        /// <summary>
        /// _reportStart, _reportEnd and _cutoffDate feed GetReportingListWithSelectedSpan.
        /// DateTime.Parse there throws unless both period values hold parseable dates.
        /// </summary>
        string _reportEnd = "";
        /// <summary>
        /// データ抽出指定フォームで指定した請求情報の締日
        /// </summary>
        string _cutoffDate = "";
        /// <summary>
        /// データ抽出指定フォームで指定した出力種類
        /// </summary>
        string _reportType = "";
        /// <summary>
        /// データ抽出指定フォームで指定したパスワード
        /// </summary>
        string _password = "";
        /// <summary>
        /// データ抽出指定フォームで指定した出力先フォルダ
        /// </summary>
        string _outputFolder = "";
        /// <summary>
        /// データ抽出指定フォームで指定した電子申請の有無
        /// </summary>
        string _electronicApplicationStatus = "";


        /// <summary>
        /// データ抽出指定フォームで指定した現場のID
        /// </summary>
        string _siteId = "";


        #region コンストラクタ
        /// <summary>
        /// 支払内訳書(横2用紙)作成モデルクラスのコンストラクタ。
        /// </summary>
        public DataExportForm2207Model()
        {
            // ListGenerateFile is created once here and only cleared in GenerateFile, so one list
            // collects the files from every format and every period of a run. ResultPathList is
            // not created here; it exists only after GenerateBusinessReport has run.
            this.Map = new HashMap();
            this.ListGenerateFile = new List<HashMap>();
        }
        #endregion

        /// <summary>
        /// 下請契約情報と下請契約情報の子データを取得する。
        /// キーを元にSQLを作成してデータを取得する。
        /// </summary>
        /// <param name="dbControl">SQLite操作オブジェクト</param>
        /// <param name="map">協力会社キー(キー)情報</param>
        /// <returns>下請契約情報</returns>
        public DataTable GetHasWorkingHistoryContractorCompanyInformation(DbControl dbControl, HashMap map)
        {
            // 設定項目
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            // The three lookups in this group bind the same three map keys: the registering
            // company, its branch and the construction. Each placeholder name must match the SQL
            // text that DataExportForm2207Sql returns.
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@branchCode", map.Get("branch_code")));
            paramList.Add(new SQLiteParameter("@constructionCode", map.Get("construction_code")));

            // SQL作成
            string sqlStr = DataExportForm2207Sql.GetSqlHasWorkingHistoryContractorCompanyInformation();

            // SQL実行してデータを返却
            return dbControl.QuerySelect(sqlStr, paramList.ToArray());
        }

        /// <summary>
        /// 出面情報から直近の下請契約情報一次会社情報レコードを取得する
        /// </summary>
        /// <param name="dbControl">SQLite操作オブジェクト</param>
        /// <param name="map">キー</param>
        /// <returns>直近の下請契約情報一次会社情報レコード</returns>
        public DataTable GetHasWorkingHistoryFirstCompanyInformation(DbControl dbControl, HashMap map)
        {
            // 設定項目
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            // Same bindings as the contractor lookup above. Only the SQL getter differs, here the
            // first-company variant.
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@branchCode", map.Get("branch_code")));
            paramList.Add(new SQLiteParameter("@constructionCode", map.Get("construction_code")));

            // SQL作成
            string sqlStr = DataExportForm2207Sql.GetSqlHasWorkingHistoryFirstCompanyInformation();

            // SQL実行してデータを返却
            return dbControl.QuerySelect(sqlStr, paramList.ToArray());

        }

        /// <summary>
        /// 出面情報から直近の下請契約情報二次会社情報レコードを取得する
        /// </summary>
        /// <param name="dbControl">SQLite操作オブジェクト</param>
        /// <param name="map">キー</param>
        /// <returns>直近の下請契約情報二次会社情報レコード</returns>
        public DataTable GetHasWorkingHistorySecondCompanyInformation(DbControl dbControl, HashMap map)
        {
            // 設定項目
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            // Same bindings again, with the second-company SQL.
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@branchCode", map.Get("branch_code")));
            paramList.Add(new SQLiteParameter("@constructionCode", map.Get("construction_code")));

            // SQL作成
            string sqlStr = DataExportForm2207Sql.GetSqlHasWorkingHistorySecondCompanyInformation();

            // SQL実行してデータを返却
            return dbControl.QuerySelect(sqlStr, paramList.ToArray());

        }

        /// <summary>
        /// 受け取ったymd形式8桁数字を、y/m/d形式の文字列に変換する
        /// ただし8桁数字が形式にあわない場合や、月・日が空の場合、空文字を返す
        /// </summary>
        /// <param name="ymdStr"></param>
        /// <returns></returns>
        public static string YmdStr2DateStr(string ymdStr)
        {
            
            // Null or empty input returns an empty string before any regex work.
            if (string.IsNullOrEmpty(ymdStr))
            {
                return "";
            }

            try
            {
                // \b on both ends means the eight digits must stand alone. "12345678" matches, but
                // a run of nine digits has no word boundary after its eighth digit, so it does not
                // match at any position.
                var regEx = @"\b(?<year>\d{4})(?<month>\d{2})(?<day>\d{2})\b";
                // Regex.Replace returns the input unchanged when nothing matches, so text without
                // an isolated 8-digit group comes back as it was. The digits are not
                // range-checked, so "12345678" becomes "1234/56/78". Every such group in a longer
                // text is rewritten.
                var res = Regex.Replace(ymdStr, regEx, "${year}/${month}/${day}");
                return res;
            }
            catch (Exception)
            {
                // Any exception thrown by the replace yields an empty string.
                return "";
            }

            
        }

        /// <summary>
        /// ver2.20.7 ver2.20.3をベースに修正
        /// 支払通知書等の対象データを抽出し、CSVファイルを出力する。
        /// 概要
        ///   支払情報として必須な元請会社、工事、一次会社が取得できない場合は、空文字の特記事項エラーを返却する。
        ///   複数の下請契約から作成される場合、該当する下請契約番号の出力するCSVリストパスの配列を返却する。
        /// 引数
        /// ・dbControl                 DBControl、呼出元 :AdminReportView.cs GeneratePaymentDocument メソッド
        /// ・map["kyosai_keiyaku_code"]                    協力会社キー、呼出元：AdminReportModel.cs CreateTemporaryReportData メソッド
        /// ・map["branch_code"]                            支店コード、呼出元：AdminReportModel.cs CreateTemporaryReportData メソッド
        /// ・map["construction_code"]                      工事コード、呼出元：AdminReportModel.cs CreateTemporaryReportData メソッド
        /// ・map["first_kyosai_keiyaku_code"]              一次協力会社キー[任意]、呼出元：AdminReportModel.cs CreateTemporaryReportData メソッド
        /// ・map["first_branch_code"]                      一次支店コード、呼出元：AdminReportModel.cs CreateTemporaryReportData メソッド
        /// ・map["upper_kyosai_keiyaku_code"]              選択した相手協力会社キー、呼出元：AdminReportModel.cs CreateTemporaryReportData メソッド
        /// ・map["upper_branch_code"]                      選択した支店コード、呼出元：AdminReportModel.cs CreateTemporaryReportData メソッド
        /// ・map["own_kyosai_keiyaku_code"]                選択した協力会社キー、呼出元：AdminReportModel.cs CreateTemporaryReportData メソッド
        /// ・map["own_branch_code"]                        支店コード、呼出元：AdminReportModel.cs CreateTemporaryReportData メソッド
        /// ・map["REPORT_START_DATE"]                           対象年月(開始)、呼出元：AdminReportModel.cs CreateTemporaryReportData メソッド
        /// ・map["REPORT_END_DATE"]                             対象年月(終了)、呼出元：AdminReportModel.cs CreateTemporaryReportData メソッド
        /// ・map["cutoff_date"]                            締日、呼出元：AdminReportModel.cs CreateTemporaryReportData メソッド
        /// ・map["OutputOperationType"]                     帳票出力操作タイプ[01:支払通知書作成、06:下請金額確認書作成]
        /// ・map["TicketPrintFlg"]                          出力帳票状態[False:帳票の作成、True:証明書等解錠のチケット発券のみ]
        /// ・map["FormatNumber"]                            帳票フォーマット番号
        /// ・map["OutputFileType"]                          出力ファイル種類[excel、pdf]
        /// ・map["FOLDER_NAME"]                             帳票フォルダ
        /// 戻り値
        /// ・正常終了時は0
        /// ・作成対象データがない場合はデータなしのエラーコード
        /// </summary>
        /// <param name="dbControl">DbControl</param>
        /// <param name="map">HashMap</param>
        /// <returns>int コード値、正常終了は0</returns>
        public int GenerateFile(DbControl dbControl, HashMap map)
        {
            // 帳票出力操作タイプ
            var outputOperationType = map.Get("OutputOperationType"); 

            // 自社協力会社コード
            this._reportingCompanyKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            // 自社支店コード
            this._reportingCompanyBranchCode = map.Get("own_branch_code");
            // 自社協力会社名
            this._reportingCompanyKyosaiKeiyakuName = map.Get("own_kyosai_keiyaku_name");

            // 選択した工事コード 
            this._constructionCode = map.Get("construction_code");
            // 選択した工事名
            this._constructionName = map.Get("construction_name");

            //選択したプライムコード
            this._primeKyosaiKeiyakuCode = map.Get("PRIME_CONTRACTOR_COMPANY_CODE");

            //選択した支店コード
            this._primeBranchCode = map.Get("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE");

            //選択したプライム会社名
            this._primeKyosaiKeiyakuName = map.Get("PRIME_CONTRACTOR_COMPANY_NAME");

            // 工期開始
            this._constructionStart = map.Get("construction_starting_date");
            // 工期終了
            this._constructionEnd = map.Get("construction_completion_date");

            // 工事を起動した一次会社の会社キー
            this._firstCompanyCode = map.Get("first_kyosai_keiyaku_code");
            // 工事を起動した一次会社の会社キー
            this._firstBranchCode = map.Get("first_branch_code");
            // 工事を起動した一次会社名
            this._firstCompanyName = map.Get("first_kyosai_keiyaku_name");

            // 選択した送付先の協力会社キー
            this._sendToCompanyCode = map.Get("upper_kyosai_keiyaku_code");
            // 選択した送付先の支店コード
            this._sendToBranchCode = map.Get("upper_branch_code");
            // 選択した送付先の会社名
            this._sendToCompanyName = map.Get("upper_kyosai_keiyaku_name");

            // 対象年月(開始)-ブランクだった場合、NULLが入る。
            this._reportStart = map.Get("REPORT_START_DATE");

            // 対象年月(終了)-ブランクだった場合、NULLが入る。
            this._reportEnd = map.Get("REPORT_END_DATE");


            // 締日
            var cutoffDateTmp = map.Get("cutoff_date");
            // GenerateFile copies request values from map into fields, clears ListGenerateFile and
            // delegates. Only a one-character cutoff is padded, so "5" becomes "05" while "20" and
            // "99" pass through. The padded form is stored in _cutoffDate, but
            // GenerateBusinessReport rereads the unpadded cutoff_date from map for Int32.Parse and
            // for the "99" comparisons. Those give the same results either way, because "99"
            // already has two characters.
            if (cutoffDateTmp.Length == 1)
            {
                cutoffDateTmp = "0" + cutoffDateTmp;
            }
            this._cutoffDate = cutoffDateTmp;
            // 出力種類
            this._reportType = map.Get("report_type");
            // パスワード
            this._password = map.Get("password");
            // 出力先フォルダ
            this._outputFolder = map.Get("FOLDER_NAME");
            // 電子申請有無
            this._electronicApplicationStatus = map.Get("electronic_application_status");

            //現場ID
            this._siteId = map.Get("site_id");
            // 生成したエクセルファイルなどの情報記録をクリア

            this.ListGenerateFile.Clear();
            // 帳票作成
            return this.GenerateBusinessReport(dbControl, map);
        }
        /// <summary>
        /// 事前処理からビジネスレポート作成処理までを行う
        /// </summary>
        /// <param name="dbControl">DBControl</param>
        /// <param name="map">HashMap</param>
        /// <returns>int コード値、正常終了は0</returns>
        private int GenerateBusinessReport(DbControl dbControl, HashMap map)
        {
            // A new ResultPathList is created on each run. Only the split path adds to it, so it
            // stays empty when no period is split.
            this.ResultPathList = new List<string>();

            // フォーマットを取得
            string formatNumber = string.Empty;
            // An empty FormatNumber becomes "A". "A" matches no case of the format switch below,
            // so reportType stays 0 and the full set of forms is produced for every period.
            if (!map.Get("FormatNumber").Equals(string.Empty))
            {
                formatNumber = map.Get("FormatNumber");
            }
            else
            {
                formatNumber = "A";
            }
            // 出力ファイル種類を取得
            var outputFileType = map.Get("OutputFileType");

            // outputDirPath and exportDirPath are passed to every OutputDesignatedFileFormModel
            // built below. The headers separately carry FOLDER_NAME under ExportPath.
            var outputDirPath = map.Get("FOLDER_NAME");

            var exportDirPath = map.Get("ExportPath");


            // 絞り込み用HashMap生成
            HashMap detailFilterMap = new HashMap();
            // detailFilterMap starts from the site keys and later receives the possibly adjusted
            // first and own codes. The tree, lower-company and monthly-report queries read
            // detailFilterMap, while CreateTemporaryReportData and the worker counts read map,
            // which keeps the original codes.
            detailFilterMap.Put("kyosai_keiyaku_code", map.Get("kyosai_keiyaku_code"));
            detailFilterMap.Put("branch_code", map.Get("branch_code"));
            detailFilterMap.Put("construction_code", map.Get("construction_code"));
            string firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
            string firstBranchCode = map.Get("first_branch_code");
            string filterOwnKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            string ownBranchCode = map.Get("own_branch_code");
            // Reset here because the field keeps its value between calls on the same instance.
            this.ownerOut = false;
            //2020-07-10 追加
            //電子申請有だった場合、絞込み会社番号をサイト登録の会社番号(ログインユーザ紐づけ)にする。
            bool denshi = false;
            // Only the exact value "Y" counts as electronic application.
            if (map.Get("electronic_application_status") == "Y")
            {
                denshi = true;
            }
            // 2023-07-21 ここから修正
            this.IsFilterFirstCompany = string.Empty;
            // 現場の登録会社 = 報告会社である場合
            if (map.Get("kyosai_keiyaku_code") == map.Get("own_kyosai_keiyaku_code")
                && map.Get("branch_code") == map.Get("own_branch_code"))
            {
                // Reached only when the site's registering company and branch are the reporting
                // company's own. With electronic application, the first company becomes the
                // reporter itself. Otherwise, when the passed first company differs from the
                // registering company, filtering by first company is switched on.
                if (denshi)
                {
                    // 電子申請で、現場登録会社が報告会社の場合は、
                    // 一次会社を現場の登録会社（報告会社）にする
                    firstKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
                    firstBranchCode = map.Get("own_branch_code");
                }
                else if (!(firstKyosaiKeiyakuCode.Equals(map.Get("kyosai_keiyaku_code"))
                    && firstBranchCode.Equals(map.Get("branch_code"))))
                {
                    // 紐付け先の会社が、現場の登録会社じゃなくて、
                    // 一次会社が現場の登録会社じゃない場合には、絞込み条件を追加する
                    // ※プライム会社用の対応
                    this.IsFilterFirstCompany = "True";
                    // Written to map as well as to the field. CreateTemporaryReportData builds its
                    // query conditions from map, and CreateWorkingHistoryDataForDisplay runs the
                    // first-company filter statement only when this key is "True".
                    map.Put("IsFilterFirstCompany", this.IsFilterFirstCompany);
                    // さかのぼって締め日時点で現場登録から一次が変わっていた場合下準備してfaxから自分宛サイトに来た場合以外
                    // 下請け金額覧のタイトルでは、1次会社の名前を表示するための特殊対応
                    filterOwnKyosaiKeiyakuCode = firstKyosaiKeiyakuCode;
                    // The own codes used for filtering take the first company's values. As a
                    // result, detailFilterMap's own_* entries, and with them the tree and
                    // monthly-report lookups, point at the first company, while map's own_* keys
                    // keep the original values.
                    ownBranchCode = firstBranchCode;
                }
                // 表示上の上位会社が「元請け」の場合
                // データ抽出画面の全角フィルタ枠が不要
                this.ownerOut = true;
            }
            // 2023-07-21　ここまで修正

            // 2020-06-26 修正
            detailFilterMap.Put("IsFilterFirstCompany", this.IsFilterFirstCompany);
            detailFilterMap.Put("SenderFormTitle", map.Get("SenderFormTitle"));
            // These are the adjusted locals from the branch above, not map's first-company values.
            detailFilterMap.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCode);
            detailFilterMap.Put("first_branch_code", firstBranchCode);
            detailFilterMap.Put("upper_kyosai_keiyaku_code", map.Get("upper_kyosai_keiyaku_code"));
            detailFilterMap.Put("upper_branch_code", map.Get("upper_branch_code"));
            detailFilterMap.Put("own_kyosai_keiyaku_code", filterOwnKyosaiKeiyakuCode);
            detailFilterMap.Put("own_branch_code", ownBranchCode);
            detailFilterMap.Put("electronic_application_status", map.Get("electronic_application_status"));

            // 共済契約ツリーに一次から上位までの会社名，共済契約番号を取得
            var constructionTreeTable = this.GetConstructionTreeDataOne(dbControl, detailFilterMap);

            // At least one tree row is required, because row 0 supplies every name and address
            // used below. An empty result aborts the whole run with an exception before anything
            // is exported.
            if (constructionTreeTable.Rows.Count == 0)
            {
                // 共済契約ツリーが存在しない
                throw new Exception("Error. There is no tr_construction_tree.");
            }

            // 一次より下の会社の有無を取得する
            var lowerCompanyTable = this.GetConstructionTreeLower(dbControl, detailFilterMap);
            // lowerExists is reset on each run. CreateHeaderInfoForRport uses it later to set the
            // trustee-confirmation mark.
            lowerExists = false;
            if (lowerCompanyTable.Rows.Count > 0)
            {
                lowerExists = true;
            }

            // Only the first tree row is used, even when the query returns several.
            var target1 = constructionTreeTable.Rows[0];
            var constructionName = target1["construction_name"].ToString();
            var kyosaiKeiyakuName = target1["kyosai_keiyaku_name"].ToString();
            var firstKyosaiKeiyakuName = target1["first_kyosai_keiyaku_name"].ToString();
            var upperKyosaiKeiyakuCode = target1["upper_kyosai_keiyaku_code"].ToString();
            var upperKyosaiKeiyakuName = target1["upper_kyosai_keiyaku_name"].ToString();
            var ownKyosaiKeiyakuCode = target1["own_kyosai_keiyaku_code"].ToString();
            var ownKyosaiKeiyakuName = target1["own_kyosai_keiyaku_name"].ToString();
            // 自社情報
            var ownCompanyPostCode = Util.FormatPostCodeChanger(Util.DbNullToStringEmpty(target1["post_code"].ToString()));
            var ownCompanyPrefecture = Util.DbNullToStringEmpty(target1["prefecture"].ToString());
            var ownCompanyAddress1 = Util.DbNullToStringEmpty(target1["address_1"].ToString());
            var ownCompanyAddress2 = Util.DbNullToStringEmpty(target1["address_2"].ToString());
            var ownCompanyAddress3 = Util.DbNullToStringEmpty(target1["address_3"].ToString());
            var ownCompanyTel = Util.DbNullToStringEmpty(target1["tel"].ToString());

            // remarks_to_receptor and the four corporate numbers are read from the same row. Each
            // non-empty corporate number below replaces the matching printed code.
            var remarksToReceptor = target1["remarks_to_receptor"].ToString();
            var primeCorporateNumber = Util.DbNullToStringEmpty(target1["prime_corporate_number"].ToString());
            var firstCorporateNumber = Util.DbNullToStringEmpty(target1["first_corporate_number"].ToString());
            var upperCorporateNumber = Util.DbNullToStringEmpty(target1["upper_corporate_number"].ToString());
            var ownCorporateNumber = Util.DbNullToStringEmpty(target1["own_corporate_number"].ToString());

            // These *Form copies are what the forms print. They start as the filter codes and may
            // be replaced by a literal or blanked below, while the codes used for queries stay
            // intact.
            var primeKyosaiKeiyakuCodeForm = detailFilterMap.Get("kyosai_keiyaku_code");
            var firstKyosaiKeiyakuCodeForm = detailFilterMap.Get("first_kyosai_keiyaku_code");
            var upperKyosaiKeiyakuCodeForm = detailFilterMap.Get("upper_kyosai_keiyaku_code");

            // The branch for the CCUS lookup comes from the tree row, not from the request map.
            var ownBranchCodeForCcus = target1["own_branch_code"].ToString();

            // This lookup runs before ownKyosaiKeiyakuCode can be overwritten below, because it
            // needs the real own code. Rows[0] requires the lookup to return at least one row.
            var ccusInformationRow = GetCcusInformation(dbControl, map.Get("kyosai_keiyaku_code"), map.Get("branch_code"), map.Get("construction_code"), ownKyosaiKeiyakuCode, ownBranchCodeForCcus).Rows[0];
            var ccusCompanyId = Util.DbNullToStringEmpty(ccusInformationRow["ccus_company_id"]);
            var siteId = Util.DbNullToStringEmpty(ccusInformationRow["site_id"]);

            // Only display values are replaced here. FormatKyosaiKeiyakuCodeWithHyphen returns
            // strings shorter than seven characters unchanged, so the three-character replacement
            // text prints without a hyphen.
            if (!string.IsNullOrEmpty(ownCorporateNumber))
            {
                // 自社の法人番号がブランク以外（自社付き）、自社情報は[未加入]を表示（会社名・会社コード）
                ownKyosaiKeiyakuCode = "未加入";
            }

            if (!string.IsNullOrEmpty(firstCorporateNumber))
            {
                // 1次会社の法人番号がブランク以外（自社付き）、派遠の場合の挙動
                firstKyosaiKeiyakuCodeForm = "未加入";
            }

            if (!string.IsNullOrEmpty(primeCorporateNumber))
            {
                // プライム会社の法人番号が空じゃない
                primeKyosaiKeiyakuCodeForm = "未加入";
            }

            // The upper company is handled the same way. Its replaced form code reaches the header
            // as upper_kyosai_keiyaku_code.
            if (!string.IsNullOrEmpty(upperCorporateNumber))
            {
                // 発注会社の法人番号が空じゃない
                upperKyosaiKeiyakuCodeForm = "未加入";
            }
            // 2020/07/09 修正
            // 絞り込みで一次未加入の場合とそうでないときとで表示が変わる。
            var isAllCompany = ownerOut && IsFilterFirstCompany.Equals(string.Empty);
            // isAllCompany requires ownerOut to be true and no first-company filter. isFormatAll
            // is false only for format strings "105" and "1051", so those two formats keep the
            // real company details even when isAllCompany holds.
            bool isFormatAll = (formatNumber != FormatNumberInputFormat5 && formatNumber != FormatNumberInputFormat5Prime);
            if (isAllCompany && isFormatAll)
            {
                // 2020/06/26 上限層pdf出力画面対応
                firstKyosaiKeiyakuName = "全事業所";
                // Blanking ownKyosaiKeiyakuCode and firstKyosaiKeiyakuCodeForm makes the header
                // print no code at all, because the hyphen formatter passes empty strings through.
                // Address fields and the CCUS company id are cleared as well.
                ownKyosaiKeiyakuName = "全事業所";
                ownKyosaiKeiyakuCode = "";
                firstKyosaiKeiyakuCodeForm = "";
                detailFilterMap.Put("first_kyosai_keiyaku_code", "");
                // 自社情報は全部空欄
                ownCompanyPostCode = "";
                ownCompanyPrefecture = "";
                ownCompanyAddress1 = "";
                ownCompanyAddress2 = "";
                ownCompanyAddress3 = "";
                ownCompanyTel = "";
                ccusCompanyId = "";

                // 電子申請の場合、上位会社は建退共とする
                if (denshi)
                {
                    // upperKyosaiKeiyakuName feeds FirstCompanyName, receiver_kyosai_keiyaku_name
                    // and map's upper_kyosai_keiyaku_name. This label therefore reaches both the
                    // headers and the temporary table build.
                    upperKyosaiKeiyakuName = "建退共";
                    upperKyosaiKeiyakuCodeForm = "";
                }
            }

            // result holds the last export's code. When every period succeeds it ends as 0.
            int result = 0;

            // 締日算出
            var cutoffDateYmd = "";

            // データ出力範囲の開始時・終了時の年度と月度をいったん取得しリスト化する。
            List<DateTime> reportDates = this.GetReportingListWithSelectedSpan(
                this._cutoffDate,
                this._reportStart,
                this._reportEnd
                );

            // Counts periods that had rows in the temporary table or ran in template mode. If it
            // is still zero at the end, the method returns the no-record error code.
            var reportOutputCount = 0;

            // Periods are processed oldest first, because GetReportingListWithSelectedSpan sorts
            // its list. Each iteration overwrites the period keys in map and rebuilds the
            // temporary tables.
            foreach (DateTime reportMonth in reportDates)
            {
                // For month-end cutoff "99", only reportMonth's own month is used and
                // WorkingYearMonth2 stays empty. Any other cutoff spans two months, so
                // WorkingYearMonth1 takes the previous month and WorkingYearMonth2 the cutoff
                // month.
                var workingYearMonth = reportMonth.ToString("yyyyMM");
                var workingYearMonth2 = "";

                if (this._cutoffDate != DataExportForm2207Model.FormatNumberFormatAll2)
                {
                    workingYearMonth = reportMonth.AddMonths(-1).ToString("yyyyMM");
                    workingYearMonth2 = reportMonth.ToString("yyyyMM");
                }
                // CutoffDateYmd is read back through DateTime.Parse by
                // CreateColumnDisplayListWithCutoffDate, and by
                // MakeHashMapForCreateWorkingHistoryTemporary.
                cutoffDateYmd = reportMonth.ToString("yyyy/MM/dd");
                map.Put("CutoffDateYmd", cutoffDateYmd);
                // 2022-06-27追加
                map.Put("report_type", map.Get("report_type"));

                // The names put into map here become the name parameters of the temporary table
                // insert.
                map.Put("WorkingYearMonth1", workingYearMonth);
                map.Put("WorkingYearMonth2", workingYearMonth2);
                map.Put("first_kyosai_keiyaku_name", firstKyosaiKeiyakuName);
                map.Put("upper_kyosai_keiyaku_name", upperKyosaiKeiyakuName);

                //2021.05.07
                var startDt = reportMonth.AddDays(1).AddMonths(-1);
                
                // 締日の取得と、変更期間の取得
                var cutoffDateStr = map.Get("cutoff_date");
                // startDt starts as the day after reportMonth, moved back one month. If
                // reportMonth is the 20th with cutoff 20, that gives the 21st of the previous
                // month; 21 is past 20, so the correction below is skipped.
                var cutoffDate = Int32.Parse(cutoffDateStr);
                // shimebi is the date GetEndOfMonth returns for the month before reportMonth.
                var shimebi = BrisaTra.Util.GetEndOfMonth(reportMonth.AddMonths(-1));

                // The correction applies only when the computed start day is not past the cutoff,
                // which happens when adding a day rolled into a new month. With cutoff 30 and
                // reportMonth on the 28th of February, the start is first the 1st of February.
                // Since 30 is less than January's last day, 31, startDt becomes the 31st of
                // January.
                if (cutoffDateStr != FormatNumberFormatAll2 && startDt.Day <= cutoffDate)
                {
                    if (cutoffDate < shimebi.Day)
                    {
                        startDt = new DateTime(shimebi.Year, shimebi.Month, cutoffDate + 1);
                    }
                    // 変更期間が月末を含む場合
                    else
                    {
                        // When the cutoff is not below that month's last day, the period starts
                        // one day after reportMonth's date one month earlier.
                        startDt = reportMonth.AddMonths(-1).AddDays(1);
                    }
                }

                // A period splits only when the cutoff is not "99" and
                // IsRangeDuringAmendmentDateIncludes returns true for startDt through reportMonth.
                // The split path then exports each side of the month boundary separately.
                var isSpecialFileSplit = (cutoffDateStr != DataExportForm2207Model.FormatNumberFormatAll2
                        && ApplicationCommon.IsRangeDuringAmendmentDateIncludes(startDt, reportMonth));

                List<string> columnDisplayList;

                // Rebuilds TW_WORKING_HISTORY for this period and returns its row count. With
                // isSpecialFileSplit true, the summary-record step is left to the split path,
                // which runs it for each half.
                int sequentialNo = this.CreateTemporaryReportData(dbControl, map, out columnDisplayList, isSpecialFileSplit);

                // Template mode carries on even with zero rows, so a template can still be
                // produced for an empty period.
                if (sequentialNo >= 1 || map.Get("TemplateFlg").Equals("True"))
                {
                    // Counted before any export. A period later skipped by the format "5" check,
                    // or one that fails, still counts here.
                    reportOutputCount = reportOutputCount + 1;

                    //以下が分割の場合の挙動
                    if (isSpecialFileSplit)
                    {
                        //分割前の合計時間数量確認
                        this.BuckupToTwWorkingHistoryWk2(dbControl);

                        // The backup made just above holds the whole period's rows without summary
                        // records, and the split method restores from it before the second half.
                        // Any non-zero code from the split ends the whole run immediately.
                        result = this.GenerateBusinessReportSubForSpecialFileSplit(
                            dbControl,
                            map,
                            detailFilterMap,
                            firstKyosaiKeiyakuCode,
                            firstBranchCode,
                             startDt,
                             reportMonth,
                             upperKyosaiKeiyakuCode,
                             upperKyosaiKeiyakuName,
                             ownKyosaiKeiyakuName,
                             ownCompanyPostCode,
                             ownCompanyPrefecture,
                             ownCompanyAddress1,
                             ownCompanyAddress2,
                             ownCompanyAddress3,
                             ownCompanyTel,
                             ownKyosaiKeiyakuCode,
                             constructionName,
                             remarksToReceptor,
                             primeKyosaiKeiyakuCodeForm,
                             kyosaiKeiyakuName,
                             firstKyosaiKeiyakuCodeForm,
                             firstKyosaiKeiyakuName,
                             ccusCompanyId,
                             siteId,
                         outputFileType,
                         formatNumber,
                         columnDisplayList,
                         outputDirPath,
                         exportDirPath,
                         denshi,
                         cutoffDateStr,
                         upperKyosaiKeiyakuCodeForm);
                        if (result == 0)
                        {
                            continue;
                        }
                        return result;
                    }
                    //以下分割でない場合の挙動
                    map.Put("receiver_kyosai_keiyaku_code", map.Get("upper_kyosai_keiyaku_code"));
                    // The receiver is the upper company and the reporter the own company, both
                    // taken from map's original keys, for the worker and stamp count query.
                    map.Put("receiver_branch_code", map.Get("upper_branch_code"));
                    map.Put("ReporterKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code"));
                    map.Put("ReporterBranchCode", map.Get("own_branch_code"));

                    DataTable countTable = this.GetCountOfWorkersAndStamps(dbControl, map);
                    int countOfTotalWorkers = 0;
                    int countOfTotalStamps = 0;
                    // Without a result row both counts stay 0. Column 0 is read as workers and
                    // column 1 as stamps.
                    if (0 < countTable.Rows.Count)
                    {
                        var countTarget = countTable.Rows[0];
                        countOfTotalWorkers = Util.DbNullToZero(countTarget[0].ToString());
                        countOfTotalStamps = Util.DbNullToZero(countTarget[1].ToString());
                    }

                    // 2022-02-23 改修
                    // 照会番号１～４と追加テキスト１、受領者印鑑欄用の日付４つを月報提出テーブルから抜き出す
                    DataTable monthlyReportTable = this.GetMonthlyReport(dbControl,
                        detailFilterMap.Get("kyosai_keiyaku_code"),
                        detailFilterMap.Get("branch_code"),
                        detailFilterMap.Get("construction_code"),
                        firstKyosaiKeiyakuCode,
                        firstBranchCode,
                        detailFilterMap.Get("upper_kyosai_keiyaku_code"),
                        detailFilterMap.Get("upper_branch_code"),
                        detailFilterMap.Get("own_kyosai_keiyaku_code"),
                        detailFilterMap.Get("own_branch_code"),
                        reportMonth.ToString("yyyyMMdd"));

                    // These stay empty when no monthly report row exists. The lookup is keyed on
                    // reportMonth as yyyyMMdd plus the adjusted first and own codes.
                    string referenceNumber01 = "";
                    string referenceNumber02 = "";
                    string referenceNumber03 = "";
                    string referenceNumber04 = "";
                    string additionalText01 = "";
                    string reportingDate01 = "";
                    string reportingDate02 = "";
                    string reportingDate03 = "";
                    string reportingDate04 = "";

                    if (monthlyReportTable.Rows.Count > 0)
                    {
                        var monthlyReportTarget = monthlyReportTable.Rows[0];
                        referenceNumber01 = monthlyReportTarget["reference_number_01"].ToString();
                        referenceNumber02 = monthlyReportTarget["reference_number_02"].ToString();
                        referenceNumber03 = monthlyReportTarget["reference_number_03"].ToString();
                        referenceNumber04 = monthlyReportTarget["reference_number_04"].ToString();
                        additionalText01 = monthlyReportTarget["additional_text_01"].ToString();

                        reportingDate01 = monthlyReportTarget["reporting_date_01"].ToString();
                        reportingDate02 = monthlyReportTarget["reporting_date_02"].ToString();
                        reportingDate03 = monthlyReportTarget["reporting_date_03"].ToString();
                        reportingDate04 = monthlyReportTarget["reporting_date_04"].ToString();
                    }
                    //---------------------------
                    // 帳票ヘッダ情報作成用
                    //---------------------------
                    HashMap headerInfoHash = new HashMap();
                    // OutputFileType here is always "3". The actual file kind goes to
                    // ExportForExcelFile separately, as outputType.
                    headerInfoHash.Put("OutputFileType", "3");
                    headerInfoHash.Put("ExportPath", map.Get("FOLDER_NAME"));

                    headerInfoHash.Put("reference_number_01", referenceNumber01);
                    headerInfoHash.Put("reference_number_02", referenceNumber02);
                    headerInfoHash.Put("reference_number_03", referenceNumber03);
                    headerInfoHash.Put("reference_number_04", referenceNumber04);
                    headerInfoHash.Put("additional_text_01", additionalText01);
                    headerInfoHash.Put("reporting_date_01", reportingDate01);
                    headerInfoHash.Put("reporting_date_02", reportingDate02);
                    headerInfoHash.Put("reporting_date_03", reportingDate03);
                    headerInfoHash.Put("reporting_date_04", reportingDate04);

                    headerInfoHash.Put("upper_kyosai_keiyaku_code", upperKyosaiKeiyakuCodeForm);
                    // The upper company's name is stored under FirstCompanyName and
                    // receiver_kyosai_keiyaku_name, while the first company's name goes under
                    // FirstCompanyName2. CreateHeaderInfoForRport copies these keys through by
                    // name.
                    headerInfoHash.Put("FirstCompanyName", upperKyosaiKeiyakuName);  // 2023-07-24 修正、当初は未設定だった
                    headerInfoHash.Put("NowYear", reportMonth.Year.ToString());
                    headerInfoHash.Put("NowMonth", reportMonth.Month.ToString());
                    headerInfoHash.Put("NowDay", reportMonth.Day.ToString());
                    headerInfoHash.Put("OwnCompanyName", ownKyosaiKeiyakuName);
                    // The postal code is followed by one full-width space and the address parts
                    // are joined without separators. In the all-offices case every part is empty,
                    // so only that space remains.
                    headerInfoHash.Put("Address", ownCompanyPostCode + "　" + ownCompanyPrefecture + ownCompanyAddress1 + ownCompanyAddress2 + ownCompanyAddress3);
                    headerInfoHash.Put("tel", ownCompanyTel);
                    headerInfoHash.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCode);
                    headerInfoHash.Put("construction_name", constructionName);
                    headerInfoHash.Put("construction_code", detailFilterMap.Get("construction_code"));
                    headerInfoHash.Put("remarks_to_receptor", remarksToReceptor);
                    headerInfoHash.Put("PrimeKyosaiKeiyakuCode", primeKyosaiKeiyakuCodeForm);
                    headerInfoHash.Put("PrimeCompanyName", kyosaiKeiyakuName);
                    headerInfoHash.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCodeForm);
                    headerInfoHash.Put("FirstCompanyName2", firstKyosaiKeiyakuName);
                    // The header period runs from startDt to reportMonth. For cutoff 20 that is
                    // the 21st of one month to the 20th of the next.
                    headerInfoHash.Put("StartYear", startDt.Year.ToString());
                    headerInfoHash.Put("StartMonth", startDt.Month.ToString());
                    headerInfoHash.Put("StartDay", startDt.Day.ToString());
                    headerInfoHash.Put("EndYear", reportMonth.Year.ToString());
                    headerInfoHash.Put("EndMonth", reportMonth.Month.ToString());
                    headerInfoHash.Put("EndDay", reportMonth.Day.ToString());
                    headerInfoHash.Put("receiver_kyosai_keiyaku_name", upperKyosaiKeiyakuName);
                    headerInfoHash.Put("CountOfTotalStamps", countOfTotalStamps.ToString());
                    headerInfoHash.Put("CountOfTotalWorkers", countOfTotalWorkers.ToString());
                    headerInfoHash.Put("OneDayTicket", "");
                    headerInfoHash.Put("first_branch_code", detailFilterMap.Get("first_branch_code"));
                    // 2020-06-26 修正 絞り込みフラグ伝播
                    headerInfoHash.Put("IsFilterFirstCompany", detailFilterMap.Get("IsFilterFirstCompany"));

                    // 2020-07-10 追加
                    //電子申請用フラグ伝播
                    headerInfoHash.Put("electronic_application_status", detailFilterMap.Get("electronic_application_status"));
                    // 2020/08/03 修正
                    headerInfoHash.Put("SenderFormTitle", detailFilterMap.Get("SenderFormTitle"));
                    headerInfoHash.Put("ccus_company_id", ccusCompanyId);
                    headerInfoHash.Put("site_id", siteId);
                    // The unit price is looked up for startDt, the first day of this period, and
                    // shown with the yen suffix.
                    string unitPrice = string.Format("{0}円", ApplicationCommon.GetUnitPrice(startDt));
                    headerInfoHash.Put("UnitPrice", unitPrice);
                    // Cutoff "99" prints as the month-end label; any other cutoff prints as given.
                    if (cutoffDateStr.Equals(FormatNumberFormatAll2))
                    {
                        headerInfoHash.Put("cutoff_date", "月末");
                    }
                    else
                    {
                        headerInfoHash.Put("cutoff_date", cutoffDateStr);
                    }
                    headerInfoHash.Put("year", reportMonth.Year.ToString());
                    headerInfoHash.Put("month", reportMonth.Month.ToString());

                    //テンプレートフラグ伝播
                    headerInfoHash.Put("TemplateFlg", map.Get("TemplateFlg"));

                    //元受(会社別確認用)用
                    headerInfoHash.Put("ForCompanyConfirmation", "会社別確認用");

                    // 2022-01-06 申請書番号伝播
                    headerInfoHash.Put("application_construction_code", map.Get("application_construction_code"));

                    // 帳票タイプ設定
                    int outputType = 3;
                    // "excel" gives 1, "pdf" gives 2, and any other value, including empty, gives
                    // 3.
                    if (outputFileType == "excel")
                    {
                        outputType = 1;
                    }
                    else if (outputFileType == "pdf")
                    {
                        outputType = 2;
                    }
                    else
                    {
                        outputType = 3;
                    }
                    int reportType = 0;
                    // Format strings "2", "4", "5", "6", "105", "1051" and "99" each select a
                    // single form. Any other value, including the "A" default, leaves reportType
                    // at 0 and falls through to the full set below.
                    switch (formatNumber)
                    {
                        case "2":
                            reportType = 1;
                            break;
                        case "4":
                            reportType = 2;
                            break;
                        case "5":
                            reportType = 3;
                            // Without day-column labels (report_type other than "1"), format "5"
                            // is skipped. The continue leaves the switch and moves to the next
                            // period, so this period produces nothing.
                            if (columnDisplayList.Count == 0)
                            {
                                continue;
                            }
                            break;
                        case "6":
                            reportType = 4;
                            break;
                        case FormatNumberInputFormat5:
                            //支払内訳書(橫2)
                            reportType = InputFormat5;
                            break;

                        case FormatNumberInputFormat5Prime:
                            //支払内訳書(横２)ver2.20.7プライム会社用
                            reportType = InputFormat5ForPrime;
                            break;

                        case FormatNumberFormatAll2:
                            //下請金額確認書
                            reportType = FormatAll2;
                            break;
                    }
                    if (reportType != 0)
                    {
                        // Single-format exports receive the day-column labels. Files from the
                        // exporter are appended to ListGenerateFile before the result is checked,
                        // so files written before a failure stay listed.
                        Dictionary<string, string> headerInfo = this.CreateHeaderInfoForRport(headerInfoHash, reportType, columnDisplayList);
                        OutputDesignatedFileFormModel excelForm = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                        result = excelForm.ExportForExcelFile(dbControl, headerInfo, outputType, reportType, null);
                        foreach (HashMap map2 in excelForm.ListTemplateFile)
                        {
                            this.ListGenerateFile.Add(map2);
                        }
                        if (result == 0)
                        {
                            continue;
                        }
                        return result;
                    }
                    // 電子申請がオフの場合にのみ以下を出力する
                    if (!denshi)
                    {
                        //支払通知書(縦１)
                        OutputDesignatedFileFormModel paymentDocChoFormForm1 = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                        // The payment notice is skipped for electronic application. Each remaining
                        // form is exported in turn, and the first non-zero code stops the run.
                        reportType = 1;
                        Dictionary<string, string> headerInfo = this.CreateHeaderInfoForRport(headerInfoHash, reportType);
                        result = paymentDocChoFormForm1.ExportForExcelFile(dbControl, headerInfo, outputType, reportType, null);
                        foreach (HashMap map2 in paymentDocChoFormForm1.ListTemplateFile)
                        {
                            this.ListGenerateFile.Add(map2);
                        }
                        if (result != 0)
                        {
                            return result;
                        }
                    }
                    //支払内訳書(横１)
                    OutputDesignatedFileFormModel paymentDocDetailYokoFormForm1 = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                    reportType = 2;
                    Dictionary<string, string> headerInfo1 = this.CreateHeaderInfoForRport(headerInfoHash, reportType);
                    // The breakdown form is produced on this path for every period, with or
                    // without electronic application.
                    result = paymentDocDetailYokoFormForm1.ExportForExcelFile(dbControl, headerInfo1, outputType, reportType, null);
                    foreach (HashMap map2 in paymentDocDetailYokoFormForm1.ListTemplateFile)
                    {
                        this.ListGenerateFile.Add(map2);
                    }
                    if (result != 0)
                    {
                        return result;
                    }
                    // 支払通知一覧表(データが1行以上ある場合のみ)
                    if (columnDisplayList.Count != 0)
                    {
                        // The payment list needs day-column labels, so it is made only when
                        // columnDisplayList has entries.
                        OutputDesignatedFileFormModel paymentDocListFormForm1 = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                        reportType = 3;
                        Dictionary<string, string> headerInfo0 = this.CreateHeaderInfoForRport(headerInfoHash, reportType, columnDisplayList);
                        result = paymentDocListFormForm1.ExportForExcelFile(dbControl, headerInfo0, outputType, reportType, null);
                        foreach (HashMap map2 in paymentDocListFormForm1.ListTemplateFile)
                        {
                            this.ListGenerateFile.Add(map2);
                        }
                        if (result != 0)
                        {
                            return result;
                        }
                    }
                    // 労務証明
                    OutputDesignatedFileFormModel paymentDocLabourCertificateForm1 = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                    // The labour certificate closes the set and is always produced on this path.
                    reportType = 4;

                    Dictionary<string, string> headerInfo2 = this.CreateHeaderInfoForRport(headerInfoHash, reportType);

                    result = paymentDocLabourCertificateForm1.ExportForExcelFile(dbControl, headerInfo2, outputType, reportType, null);
                    foreach (HashMap map2 in paymentDocLabourCertificateForm1.ListTemplateFile)
                    {
                        this.ListGenerateFile.Add(map2);
                    }
                    if (result != 0)
                    {
                        return result;
                    }
                }
            }

            // If no period had rows and template mode was off, the method returns the no-record
            // code from OutputWorkingHistoryInfoModel.
            if (reportOutputCount == 0)
            {
                return OutputWorkingHistoryInfoModel.iErrorNothingRecord;
            }
            // Otherwise it returns the last export's code, which is 0 on success.
            return result;
        }

        /// <summary>
        /// GenerateBusinessReportから分割時のみ切り出したメソッド 
        /// </summary>
        /// <param name="dbControl">dbControl:DBControl オブジェクト</param>
        /// <param name="map"></param>
        private int GenerateBusinessReportSubForSpecialFileSplit(DbControl dbControl,
            HashMap map,
            HashMap mapTree,
            string firstKyosaiKeiyakuCodeTree,
            string firstBranchCodeTree,  
             DateTime startDt,
             DateTime cutoffDt,
             string upperKyosaiKeiyakuCode,
             string upperKyosaiKeiyakuName,
             string ownKyosaiKeiyakuName,
             string ownCompanyPostCode,
             string ownCompanyPrefecture,
             string ownCompanyAddress1,
             string ownCompanyAddress2,
             string ownCompanyAddress3,
             string ownCompanyTel,
             string ownKyosaiKeiyakuCode,
             string constructionName,
             string remarksToReceptor,
             string primeKyosaiKeiyakuCodeForm,
             string kyosaiKeiyakuName,
             string firstKyosaiKeiyakuCodeForm,
             string firstKyosaiKeiyakuName,
            string ccusCompanyId,
            string siteId,
           string outputFileType,
           string formatNumber,
           List<string> columnDisplayList,
           string outputDirPath,
           string exportDirPath,
           bool isDenshi,
           string cutoffDay,
           string upperKyosaiKeiyakuCodeForm
    )
        {
            // Exports one split period in two passes: n = 0 covers startDt to the end of its
            // month, and n = 1 covers the first of cutoffDt's month to cutoffDt. Each pass changes
            // TW_WORKING_HISTORY in place, zeroing the day slots of the other half and rerunning
            // the summary steps. For that reason pass 1 first restores the unsummarised copy from
            // TW_WORKING_HISTORY_WK2. Returns the first non-zero export code, otherwise 0.
            var result = 0;

            // The boundaries are kept as strings because startDt is reused further down as a
            // cursor for the day labels, which changes its value.
            string startDtStr = startDt.ToString("yyyy/MM/dd");
            // endDtStr is the end of startDt's month as GetEndOfMonth returns it. firstDtForAfter
            // is the day after it, which opens the second half.
            DateTime tmp = BrisaTra.Util.GetEndOfMonth(startDt);
            string endDtStr = tmp.ToString("yyyy/MM/dd");
            DateTime? endDt = BrisaTra.Util.FormatDateTimeFromString(endDtStr);
            tmp = endDt.Value;
            tmp = tmp.AddDays(1);
            string firstDtForAfter = tmp.ToString("yyyy/MM/dd");
            // endDtForAfterStr marks the last day of the second half, the cutoff date itself.
            string endDtForAfterStr = cutoffDt.ToString("yyyy/MM/dd");

            for (int n = 0; n < 2; n++)
            {
                // clearDayList holds day slot numbers from 1 to 31. These are positions in the
                // period, not calendar days; the pathList built below maps each slot to its
                // calendar day.
                List<int> clearDayList = new List<int>();
                
                DateTime startDate; // 分割した場合の印刷対象日の開始日

                endDt = BrisaTra.Util.FormatDateTimeFromString(startDtStr);
                tmp = endDt.Value;
                int monthStartDay = tmp.Day; // 出力データの初日

                endDt = BrisaTra.Util.FormatDateTimeFromString(endDtStr);
                tmp = endDt.Value;
                int monthEndDay = tmp.Day; // 月の最終日

                // clearTargetLength is the number of days in the first half. With startDt on the
                // 21st of a 31-day month it is 31 - 21 + 1 = 11, so slots 1 to 11 hold the 21st to
                // the 31st.
                int clearTargetLength = monthEndDay - monthStartDay + 1; // 前半の出力データの日数
                if (n == 0)
                {
                    // First pass: summary rows are deleted, and in that example slots 12 to 31 are
                    // zeroed, leaving only first-half stamps.
                    startDate = startDt;

                    //TW_WORKING_HISTORY_SUMMARYの集計データを全件削除する
                    this.DeleteTwWorkingHistorySummaryRows(dbControl);

                    for (int i = clearTargetLength + 1; i <= 31; i++)
                    {
                        clearDayList.Add(i);
                    }
                    // 前半日の「TW_WORKING_HISTORY」の余分な日の出力時間数量をクリアする。
                    this.UpdateTwWorkingHistoryZeroStampsByDayList(dbControl, clearDayList);
                }
                else
                {
                    // Second pass: the first pass changed the table, so the copy from
                    // TW_WORKING_HISTORY_WK2 is restored before slots 1 to 11 are zeroed, leaving
                    // only the second half.
                    startDate = new DateTime(cutoffDt.Year, cutoffDt.Month, 1);

                    this.RestoreFromTwWorkingHistoryWk2(dbControl);
                    for (int i = 1; i <= clearTargetLength; i++)
                    {
                        clearDayList.Add(i);
                    }
                    // 前半日のその後の日の出力時間数量をクリアする。
                    this.UpdateTwWorkingHistoryZeroStampsByDayList(dbControl, clearDayList);
                }
                // Recomputes the summary stamps for the days that remain, then runs the
                // summary-record statements that CreateTemporaryReportData skipped for split
                // periods.
                this.UpdateSummaryStampsTwWorkingHistory(dbControl, map, n == 0);

                //--------------------------
                // エクセル出力
                //--------------------------
                //支払通知書作成
                map.Put("receiver_kyosai_keiyaku_code", map.Get("upper_kyosai_keiyaku_code"));
                map.Put("receiver_branch_code", map.Get("upper_branch_code"));
                map.Put("ReporterKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code"));
                map.Put("ReporterBranchCode", map.Get("own_branch_code"));

                // Counting happens after zeroing, so each half gets its own worker and stamp
                // totals.
                DataTable countTable = this.GetCountOfWorkersAndStamps(dbControl, map);
                int countOfTotalWorkers = 0;
                int countOfTotalStamps = 0;
                if (0 < countTable.Rows.Count)
                {
                    var countTarget = countTable.Rows[0];
                    countOfTotalWorkers = Util.DbNullToZero(countTarget[0].ToString());
                    countOfTotalStamps = Util.DbNullToZero(countTarget[1].ToString());
                }
                // A half with no workers adds an empty entry to ResultPathList and produces no
                // files, but the other half still runs.
                if (countOfTotalWorkers == 0)
                {
                    this.ResultPathList.Add(string.Empty);
                    continue;
                }
                
                // 2022-02-23 改修
                // 照会番号１～４と追加テキスト１、受領者印鑑欄用の日付４つを月報提出テーブルから抜き出す
                DataTable monthlyReportTable = this.GetMonthlyReport(dbControl,
                    mapTree.Get("kyosai_keiyaku_code"),
                    mapTree.Get("branch_code"),
                    mapTree.Get("construction_code"),
                    firstKyosaiKeiyakuCodeTree,
                    firstBranchCodeTree,
                    mapTree.Get("upper_kyosai_keiyaku_code"),
                    mapTree.Get("upper_branch_code"),
                    mapTree.Get("own_kyosai_keiyaku_code"),
                    mapTree.Get("own_branch_code"),
                    cutoffDt.ToString("yyyyMMdd"));

                // The monthly report lookup is keyed on the cutoff date in both passes, so both
                // halves print the same reference numbers and reporting dates.
                string referenceNumber01 = "";
                string referenceNumber02 = "";
                string referenceNumber03 = "";
                string referenceNumber04 = "";
                string additionalText01 = "";
                string reportingDate01 = "";
                string reportingDate02 = "";
                string reportingDate03 = "";
                string reportingDate04 = "";

                if (monthlyReportTable.Rows.Count > 0)
                {
                    var monthlyReportTarget = monthlyReportTable.Rows[0];
                    referenceNumber01 = monthlyReportTarget["reference_number_01"].ToString();
                    referenceNumber02 = monthlyReportTarget["reference_number_02"].ToString();
                    referenceNumber03 = monthlyReportTarget["reference_number_03"].ToString();
                    referenceNumber04 = monthlyReportTarget["reference_number_04"].ToString();
                    additionalText01 = monthlyReportTarget["additional_text_01"].ToString();

                    reportingDate01 = monthlyReportTarget["reporting_date_01"].ToString();
                    reportingDate02 = monthlyReportTarget["reporting_date_02"].ToString();
                    reportingDate03 = monthlyReportTarget["reporting_date_03"].ToString();
                    reportingDate04 = monthlyReportTarget["reporting_date_04"].ToString();
                }
                //---------------------------
                // 帳票ヘッダ情報作成用
                //---------------------------
                HashMap headerInfoHash = new HashMap();
                headerInfoHash.Put("OutputFileType", "3");
                headerInfoHash.Put("ExportPath", map.Get("FOLDER_NAME"));

                headerInfoHash.Put("reference_number_01", referenceNumber01);
                headerInfoHash.Put("reference_number_02", referenceNumber02);
                headerInfoHash.Put("reference_number_03", referenceNumber03);
                headerInfoHash.Put("reference_number_04", referenceNumber04);
                headerInfoHash.Put("additional_text_01", additionalText01);
                headerInfoHash.Put("reporting_date_01", reportingDate01);
                headerInfoHash.Put("reporting_date_02", reportingDate02);
                headerInfoHash.Put("reporting_date_03", reportingDate03);
                headerInfoHash.Put("reporting_date_04", reportingDate04);

                // Apart from the period dates, unit price and cutoff label, this header is filled
                // like the unsplit one, but without TemplateFlg and application_construction_code.
                headerInfoHash.Put("upper_kyosai_keiyaku_code", upperKyosaiKeiyakuCodeForm);
                headerInfoHash.Put("FirstCompanyName", upperKyosaiKeiyakuName);  // 2023-07-24 修正、当初は未設定だった
                headerInfoHash.Put("NowYear", cutoffDt.Year.ToString());
                headerInfoHash.Put("NowMonth", cutoffDt.Month.ToString());
                headerInfoHash.Put("NowDay", cutoffDt.Day.ToString());
                headerInfoHash.Put("OwnCompanyName", ownKyosaiKeiyakuName);
                headerInfoHash.Put("Address", ownCompanyPostCode + "　" + ownCompanyPrefecture + ownCompanyAddress1 + ownCompanyAddress2 + ownCompanyAddress3);
                headerInfoHash.Put("tel", ownCompanyTel);
                headerInfoHash.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCode);
                headerInfoHash.Put("construction_name", constructionName);
                headerInfoHash.Put("construction_code", mapTree.Get("construction_code"));
                headerInfoHash.Put("remarks_to_receptor", remarksToReceptor);
                headerInfoHash.Put("PrimeKyosaiKeiyakuCode", primeKyosaiKeiyakuCodeForm);
                headerInfoHash.Put("PrimeCompanyName", kyosaiKeiyakuName);
                headerInfoHash.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCodeForm);
                headerInfoHash.Put("FirstCompanyName2", firstKyosaiKeiyakuName);
                // Header dates differ by pass: pass 0 runs from startDt to the end of its month,
                // and pass 1 from the first of cutoffDt's month to cutoffDt. With cutoff 20 that
                // is the 21st to the month end, then the 1st to the 20th.
                if (n == 0)
                {
                    headerInfoHash.Put("StartYear", startDt.Year.ToString());
                    headerInfoHash.Put("StartMonth", startDt.Month.ToString());
                    headerInfoHash.Put("StartDay", startDt.Day.ToString());

                    tmp = BrisaTra.Util.GetEndOfMonth(startDt);
                    headerInfoHash.Put("EndYear", tmp.Year.ToString());
                    headerInfoHash.Put("EndMonth", tmp.Month.ToString());
                    headerInfoHash.Put("EndDay", tmp.Day.ToString());
                }
                else
                {
                    DateTime newStartDt = new DateTime(cutoffDt.Year, cutoffDt.Month, 1);
                    headerInfoHash.Put("StartYear", newStartDt.Year.ToString());
                    headerInfoHash.Put("StartMonth", newStartDt.Month.ToString());
                    headerInfoHash.Put("StartDay", newStartDt.Day.ToString());
                    headerInfoHash.Put("EndYear", cutoffDt.Year.ToString());
                    headerInfoHash.Put("EndMonth", cutoffDt.Month.ToString());
                    headerInfoHash.Put("EndDay", cutoffDt.Day.ToString());
                }
                headerInfoHash.Put("receiver_kyosai_keiyaku_name", upperKyosaiKeiyakuName);
                headerInfoHash.Put("CountOfTotalStamps", countOfTotalStamps.ToString());
                headerInfoHash.Put("CountOfTotalWorkers", countOfTotalWorkers.ToString());
                headerInfoHash.Put("OneDayTicket", "");
                headerInfoHash.Put("first_branch_code", mapTree.Get("first_branch_code"));
                // 2020-06-26 修正 絞り込みフラグ伝播
                headerInfoHash.Put("IsFilterFirstCompany", mapTree.Get("IsFilterFirstCompany"));

                // 2020-07-10 追加
                //電子申請用フラグ伝播
                headerInfoHash.Put("electronic_application_status", mapTree.Get("electronic_application_status"));
                // 2020/08/03 修正
                headerInfoHash.Put("SenderFormTitle", mapTree.Get("SenderFormTitle"));
                headerInfoHash.Put("ccus_company_id", ccusCompanyId);
                headerInfoHash.Put("site_id", siteId);
                // Each half is priced by its own start day: startDate is startDt in pass 0 and the
                // first of cutoffDt's month in pass 1.
                string unitPrice = string.Format("{0}円", ApplicationCommon.GetUnitPrice(startDate));
                headerInfoHash.Put("UnitPrice", unitPrice);
                
                // No month-end label is needed here, because a period is split only when the
                // cutoff is not "99".
                headerInfoHash.Put("cutoff_date", cutoffDay);

                headerInfoHash.Put("year", cutoffDt.Year.ToString());
                headerInfoHash.Put("month", cutoffDt.Month.ToString());

                //元受(会社別確認用)用
                headerInfoHash.Put("ForCompanyConfirmation", "会社別確認用");

                // 帳票タイプ設定

                int outputType = 3;
                if (outputFileType == "excel")
                {
                    outputType = 1;
                }
                else if (outputFileType == "pdf")
                {
                    outputType = 2;
                }
                else
                {
                    outputType = 3;
                }
                int reportType = 0;

                // Same format mapping as the unsplit path, but single-format exports here also get
                // the slot day labels and the zeroed slot list.
                switch (formatNumber)
                {
                    case "2":

                        reportType = 1;
                        break;
                    case "4":
                        reportType = 2;
                        break;
                    case "5":
                        reportType = 3;
                        // Returning here ends both passes, not just this one. No export has run
                        // before this point, so 0 is returned and the caller moves on to the next
                        // period.
                        if (columnDisplayList.Count == 0)
                        {
                            return result;
                        }
                        break;
                    case "6":
                        reportType = 4;
                        break;
                    case FormatNumberInputFormat5:
                        //支払内訳書(橫2)
                        reportType = InputFormat5;
                        break;
                    case FormatNumberInputFormat5Prime:
                        //支払内訳書(横２)ver2.20.7プライム会社用
                        reportType = InputFormat5ForPrime;
                        break;

                    case FormatNumberFormatAll2:
                        //下請金額確認書
                        reportType = FormatAll2;
                        break;
                }

                if (reportType != 0)
                {
                    //--------------------------
                    // 帳票ヘッダ情報作成
                    //--------------------------
                    Dictionary<string, string> headerInfo = this.CreateHeaderInfoForRport(headerInfoHash, reportType, columnDisplayList);

                    OutputDesignatedFileFormModel excelForm =
                        new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);

                    // pathList gives the calendar day for each of the 31 slots: the first-half
                    // days in order, then the second-half days, padded with empty strings. For a
                    // 30-day month with cutoff 20 it reads 21 to 30, then 1 to 20, then one blank.
                    var pathList = new List<string>();
                    // startDt is reset from the saved string because the loop below advances it;
                    // pass 1 would otherwise start from where pass 0 ended.
                    startDt = BrisaTra.Util.FormatDateTimeFromString(startDtStr).Value;
                    do
                    {
                        pathList.Add(startDt.Day.ToString());
                        startDt = startDt.AddDays(1);
                    } while (startDt <= BrisaTra.Util.FormatDateTimeFromString(endDtStr).Value);

                    startDt = BrisaTra.Util.FormatDateTimeFromString(firstDtForAfter).Value;
                    do
                    {
                        pathList.Add(startDt.Day.ToString());
                        startDt = startDt.AddDays(1);
                    } while (startDt <= BrisaTra.Util.FormatDateTimeFromString(endDtForAfterStr).Value);

                    for (int i = pathList.Count + 1; i <= 31; i++)
                    {
                        pathList.Add("");
                    }
                    // Both passes receive the same slot labels; only the report start and end days
                    // set below differ.
                    excelForm.SplitExcel5DaysList = pathList;
                    if (n == 0)
                    {
                        excelForm.SplitExcel5ReportStartDay = BrisaTra.Util.FormatDateTimeFromString(startDtStr).Value.ToString("yyyy/MM/dd");
                        excelForm.SplitExcel5ReportEndDay = BrisaTra.Util.FormatDateTimeFromString(endDtStr).Value.ToString("yyyy/MM/dd");
                    }
                    else
                    {
                        excelForm.SplitExcel5ReportStartDay = BrisaTra.Util.FormatDateTimeFromString(firstDtForAfter).Value.ToString("yyyy/MM/dd");
                        excelForm.SplitExcel5ReportEndDay = BrisaTra.Util.FormatDateTimeFromString(endDtForAfterStr).Value.ToString("yyyy/MM/dd");
                    }
                    // The slots zeroed in this pass are handed to the exporter along with this
                    // pass's data.
                    result = excelForm.ExportForExcelFile(dbControl, headerInfo, outputType, reportType, clearDayList);
                    // ResultPathList receives the path of the single-format file for each half
                    // that was exported.
                    this.ResultPathList.Add(excelForm.ResultPath);
                    foreach (HashMap map2 in excelForm.ListTemplateFile)
                    {
                        this.ListGenerateFile.Add(map2);
                    }

                    excelForm = null;
                    // continue moves to the next pass, so on success both halves are exported
                    // before the method returns.
                    if (result == 0)
                    {
                        continue;
                    }
                    return result;
                }
                // 電子申請がオフの場合にのみ以下を出力する
                if (!isDenshi)
                {
                    //支払通知書(縦１)
                    OutputDesignatedFileFormModel paymentDocChoFormForm1 =
                        new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                    reportType = 1;
                    Dictionary<string, string> headerInfo = this.CreateHeaderInfoForRport(headerInfoHash, reportType);
                    // The full-set forms below use the same header for both halves, differing only
                    // in the values set per pass above.
                    result = paymentDocChoFormForm1.ExportForExcelFile(dbControl, headerInfo, outputType, reportType, null);
                    foreach (HashMap map2 in paymentDocChoFormForm1.ListTemplateFile)
                    {
                        this.ListGenerateFile.Add(map2);
                    }
                    if (result != 0)
                    {
                        return result;
                    }
                }

                //支払内訳書(横１)
                OutputDesignatedFileFormModel paymentDocDetailYokoFormForm1 =
                    new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                reportType = 2;
                Dictionary<string, string> headerInfo1 = this.CreateHeaderInfoForRport(headerInfoHash, reportType);
                result = paymentDocDetailYokoFormForm1.ExportForExcelFile(dbControl, headerInfo1, outputType, reportType, null);
                foreach (HashMap map2 in paymentDocDetailYokoFormForm1.ListTemplateFile)
                {
                    this.ListGenerateFile.Add(map2);
                }
                if (result != 0)
                {
                    return result;
                }

                // 支払通知一覧表(データが1行以上ある場合のみ)
                if (columnDisplayList.Count != 0)
                {
                    OutputDesignatedFileFormModel paymentDocListFormForm1 =
                        new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                    reportType = 3;
                    Dictionary<string, string> headerInfo0 = this.CreateHeaderInfoForRport(headerInfoHash, reportType, columnDisplayList);
                    // On this path, the payment list is the only full-set form that also receives
                    // clearDayList.
                    result = paymentDocListFormForm1.ExportForExcelFile(dbControl, headerInfo0, outputType, reportType, clearDayList);
                    foreach (HashMap map2 in paymentDocListFormForm1.ListTemplateFile)
                    {
                        this.ListGenerateFile.Add(map2);
                    }
                    if (result != 0)
                    {
                        return result;
                    }
                }

                // 労務証明
                OutputDesignatedFileFormModel paymentDocLabourCertificateForm1 =
                    new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                reportType = 4;
                Dictionary<string, string> headerInfo2 = this.CreateHeaderInfoForRport(headerInfoHash, reportType);

                result = paymentDocLabourCertificateForm1.ExportForExcelFile(dbControl, headerInfo2, outputType, reportType, null);
                foreach (HashMap map2 in paymentDocLabourCertificateForm1.ListTemplateFile)
                {
                    this.ListGenerateFile.Add(map2);
                }
                
                if (result != 0)
                {
                    return result;
                }
            }

            // Returns 0 when both passes succeeded or were skipped for lack of workers.
            return result;
        }

        /// <summary>
        /// データを集計して一時Table格納
        /// 概要
        /// 報告書作成用の一時TABLE(TW_WORKING_HISTORY) および 集計時に利用した未集計データの作業用テーブル(TW_WORKING_HISTORY_SUMMARY) に報告書へ表示させる会社名や出退堀情報を生成する。
        /// 一時TABLEに登録したデータに紐づくTW_WORKING_HISTORY_SUMMARYのデータを削除する。
        /// 引数
        /// ・dbControl                     DBControl、呼出元 :AdminReportView.cs GeneratePaymentDocument メソッド
        /// ・string kyosaiKeiyakuCode      キー、呼出元：AdminReportModel.cs CreateTemporaryReportData メソッド
        /// ・string branchCode             支店コード、呼出元：AdminReportModel.cs CreateTemporaryReportData メソッド
        /// ・string constructionCode       工事コード、呼出元：AdminReportModel.cs CreateTemporaryReportData メソッド
        /// ・string firstKyosaiKeiyakuCode 一次会社キー、呼出元：AdminReportModel.cs CreateTemporaryReportData メソッド
        /// ・string firstBranchCode        一次支店コード、呼出元：AdminReportModel.cs CreateTemporaryReportData メソッド
        /// ・string upperKyosaiKeiyakuCode 上位会社キー、呼出元：AdminReportModel.cs CreateTemporaryReportData メソッド
        /// ・string upperBranchCode        上位支店コード、呼出元：AdminReportModel.cs CreateTemporaryReportData メソッド
        /// ・string ownKyosaiKeiyakuCode   自社会社キー、呼出元：AdminReportModel.cs CreateTemporaryReportData メソッド
        /// ・string ownBranchCode          自社支店コード、呼出元：AdminReportModel.cs CreateTemporaryReportData メソッド
        /// ・columnDisplayList             エクセル用の配列
        /// ・string cutoffDateYmd					   締日
        /// ・string workingYearMonth1                       処理対象年月1(締日後)
        /// ・string workingYearMonth2                       処理対象年月2
        /// ・string kyosaiKeiyakuName              協力会社名
        /// ・string firstKyosaiKeiyakuName         一次会社名
        /// ・string upperKyosaiKeiyakuName         上位会社名
        /// ・string ownKyosaiKeiyakuName           自社会社名
        /// ・string FormatNumber フォーマットナンバ：分割請求書かの判定に使用 
        /// ・詳しくは「DataOutput.docx」の「3.3.5 帳票作成時の一時TABLE展開処理概要」参照
        /// 戻り値
        /// ・int TW_WORKING_HISTORYのデータ件数
        /// </summary>
        /// <param name="dbControl">DbControl</param>
        /// <param name="map">HashMap</param>
        /// <param name="columnDisplayList">列表示リスト</param>
        /// <param name="isSpecialFileSplit">isSpecialFileSplit</param>
        /// <returns>int TW_WORKING_HISTORYのデータ件数</returns>
        private int CreateTemporaryReportData(DbControl dbControl, HashMap map,
                                               out List<string> columnDisplayList,
                                               bool isSpecialFileSplit = false)
        {
            // cutoffDateYmdで締日計算する
            var cutoffDay = map.Get("cutoff_date");
            // Reads the cutoff, period date and report_type that GenerateBusinessReport put into
            // map for this period, so those keys must be set before the call.
            var cutoffDateYmd = map.Get("CutoffDateYmd");
            var reportType = map.Get("report_type");
            List<string> columNameList;
            // columNameList (62 entries, or empty) drives the SQL that fills the table.
            // columnDisplayList (31 compacted labels, or empty) goes back to the caller for the
            // form headers.
            this.CreateColumnDisplayList(reportType, cutoffDay, cutoffDateYmd, out columNameList, out columnDisplayList);

            // The condition map carries receiver and reporter codes copied from upper and own,
            // plus fixed defaults for the detail filter.
            HashMap conditionMap = MakeHashMapForCreateWorkingHistoryTemporary(map);
            var logger = LogManager.GetCurrentClassLogger();
            logger.Debug("CreateWorkingHistoryDataForDisplay START AT " + DateTime.Now);
            // Deletes and refills TW_WORKING_HISTORY. Its return value is replaced below by a
            // fresh row count.
            int result = this.CreateWorkingHistoryDataForDisplay(
                    dbControl,
                    conditionMap,
                    columNameList
            );
            logger.Debug("CreateWorkingHistoryDataForDisplay FINISH AT " + DateTime.Now);

            // Runs after the insert and before summarising, bound to the SourceUnit keys from the
            // caller's map.
            DeleteExceptSourceUnitCompany(dbControl, map);

            // Skipped for split periods, because the split method runs the same step after zeroing
            // each half.
            if (!isSpecialFileSplit)
            {
                logger.Debug("UpdateWorkingHistoryDataForAddSummaryRecords START AT " + DateTime.Now);
                this.UpdateWorkingHistoryDataForAddSummaryRecords(dbControl, conditionMap);
                logger.Debug("UpdateWorkingHistoryDataForAddSummaryRecords FINISH AT " + DateTime.Now);
            }
            logger.Debug("GetCountOfWorkingHistoryDataForDisplay START AT " + DateTime.Now);
            // GenerateBusinessReport compares the returned count with 1 to decide whether this
            // period produces forms.
            result = this.GetCountOfWorkingHistoryDataForDisplay(dbControl);
            logger.Debug("GetCountOfWorkingHistoryDataForDisplay FINISH AT " + DateTime.Now);
            return result;

        }

        /// <summary>
        /// 変更後の仕様
        /// 16行目を日付として31行列を作るのではなく、DB抽出の際に「0」を表示するようにして
        /// １６行目をそのまま返す
        /// 2020-08-13 第2弾・第4弾改修対応
        ///  表示列数を31列のままに修正
        /// </summary>
        /// <param name="reportType">帳票タイプ　月末締指定か問わない場合、1を指定する</param>
        /// <param name="cutoffDay">締日</param>
        private void CreateColumnDisplayList(string reportType,
            string cutoffDay,
            string cutoffDateYmd,
            out List<string> columNameList,
            out List<string> columnDisplayList
        )
        {
            // DBカラム名の日付順リスト作成
            List<string> columnNameList = new List<string>();
            // 列表示リスト
            List<string> columnDispList = new List<string>();
            // 帳票タイプが1の場合
            if (reportType == "1")
            {
            
                // データ向けDBカラム名の日付順リスト作成
                columnNameList = 
                this.CreateColumnDisplayListWithCutoffDate(cutoffDay, cutoffDateYmd);

                // 列表示リスト作成
                columnDispList = this.MoveToDisplayList(columnNameList);
            }
            // Both outputs stay as new empty lists unless reportType is "1". An empty
            // columnDisplayList makes the callers skip format "5" and the payment list.
            columNameList = columnNameList;
            columnDisplayList = columnDispList;
        }


        /// <summary>
        /// 指定日数で締めたとき日付列に表示すべき名称(01～31、またはブランク文字)のリストを返す
        /// </summary>
        /// <param name="cutoffDay">締日</param>
        /// <returns>指定日数で締めたとき日付列に表示すべき名称(01～31、またはブランク文字)のリスト</returns>
        private List<string> CreateColumnDisplayListWithCutoffDate(string cutoffDay, string cutoffDateYmd)
        {
            // Throws if cutoffDateYmd or cutoffDay does not parse. Cutoff "99" parses to 99 and is
            // passed to GetCutoffDate as it is.
            DateTime cutoffDateTime = DateTime.Parse(cutoffDateYmd);
            int cutoffDate = int.Parse(cutoffDay);
            // 一次締め切り日取得
            DateTime firstCutoffEntireDate, secondCutoffEntireDate;
            // The two dates from GetCutoffDate bound the period. The first date's day is the first
            // shown day of the first month, and the second date's day is the last shown day of the
            // second month.
            BrisaTra.Util.GetCutoffDate(cutoffDateTime, cutoffDate, out firstCutoffEntireDate, out secondCutoffEntireDate);
            // 一次締め切りの始日
            int firstCutoffStartDay = firstCutoffEntireDate.Day;
            // 一次締め切りの末日
            DateTime lastEntireDate = BrisaTra.Util.GetEndOfMonth(firstCutoffEntireDate);
            // By default the first block shows days from the period's first day to the end of that
            // month.
            int firstCutoffEndDay = lastEntireDate.Day;

            // 二次締め切りの終了日
            int secondCutoffEndDay = 0;

            // When both bounds fall in the same month with a cutoff other than "99", the value 62
            // places the first block's range beyond every one of the 31 slots, so that block stays
            // blank. Only days 1 to the second bound's day appear, in the second block.
            if (cutoffDay != DataExportForm2207Model.FormatNumberFormatAll2 && firstCutoffEntireDate.Month == secondCutoffEntireDate.Month)
            {
                firstCutoffEndDay = 62;
                firstCutoffStartDay = 62;
                secondCutoffEndDay = secondCutoffEntireDate.Day;
            }
            else if (cutoffDay != DataExportForm2207Model.FormatNumberFormatAll2 && firstCutoffEntireDate.Month != secondCutoffEntireDate.Month)
            {
                // Bounds in different months: the first block runs to the first month's end, and
                // the second block from day 1 to the second bound's day. For "99",
                // secondCutoffEndDay stays 0 and the second block is blank.
                lastEntireDate = BrisaTra.Util.GetEndOfMonth(firstCutoffEntireDate);
                firstCutoffEndDay = lastEntireDate.Day;
                secondCutoffEndDay = secondCutoffEntireDate.Day;
            }


            // 2020-08-13 第2弾・第4弾改修
            List<string> columnDisplayList = new List<string>();
            // 一次締め切りの始日から末日までを表示し、それ以外は空白を追加
            for (int i = 0; i < 31; i++)
            {
                // Each loop always adds 31 entries, so the result has 62. Index i of each block
                // stands for day i + 1, shown as two digits or left blank.
                string columnText = "";  // 列には表示しない
                // 対象月初からのリストに記入すべき
                if ((firstCutoffStartDay - 1 <= i) && (i < firstCutoffEndDay))
                {
                    // A period starting on the 21st of a 30-day month fills indexes 20 to 29 with
                    // "21" to "30" and leaves index 30 blank.
                    columnText = String.Format("{0:D2}", i + 1);
                }
                columnDisplayList.Add(columnText);
            }

            // 二次締め末日まで表示する場合
            for (int i = 0; i < 31; i++)
            {
                string columnText = "";  // 列には表示しない
                // 対象月初からのリストに記入すべき
                if (i < secondCutoffEndDay)
                {
                    // With a second bound on the 20th, indexes 0 to 19 of the second block get
                    // "01" to "20".
                    columnText = String.Format("{0:D2}", i + 1);
                }
                columnDisplayList.Add(columnText);
            }


            return columnDisplayList;
        }

        /// <summary>
        /// 空欄以外の列名を前に詰め、31件に満たない分は空欄を追加する
        /// </summary>
        /// <param name="columnNameList"></param>
        /// <returns></returns>
        private List<string> MoveToDisplayList(List<string> columnNameList)
        {
            // 列表示リスト作成
            // 2020-08-13 第2弾・第4弾改修
            List<string> columnDisplayList = new List<string>();

            //プライムの改修に伴う最適化
            var emptystringList = from a in columnNameList
                                  where a != ""
                                  select a;
            // Drops blanks and keeps the order, so the example's 62 entries become "21" to "30"
            // followed by "01" to "20", which is 30 labels.
            columnDisplayList.AddRange(emptystringList);

            // 期間が超えた場合31行目までブランク行を加える。
            for (int i = columnDisplayList.Count; i < 31; i++)
            {
                // Pads to 31 so that CreateHeaderInfoForRport can read indexes 0 to 30. A list
                // already holding 31 or more is not trimmed.
                columnDisplayList.Add("");
            }
            return columnDisplayList;

        }

        /// <summary>
        /// Copies the keys needed to build the temporary table from conditionMap into a new map,
        /// adding receiver = upper and reporter = own. The only call passes no detailFilterMap, so
        /// the filter mode is always -1, the filter word empty and the combo mode 0.
        /// </summary>
        private static HashMap MakeHashMapForCreateWorkingHistoryTemporary(HashMap conditionMap, HashMap detailFilterMap = null)
        {
            var kyosaiKeiyakuCode = conditionMap.Get("kyosai_keiyaku_code");
            var branchCode = conditionMap.Get("branch_code");
            var constructionCode = conditionMap.Get("construction_code");
            var firstKyosaiKeiyakuCode = conditionMap.Get("first_kyosai_keiyaku_code");
            var firstBranchCode = conditionMap.Get("first_branch_code");
            var upperKyosaiKeiyakuCode = conditionMap.Get("upper_kyosai_keiyaku_code");
            var upperBranchCode = conditionMap.Get("upper_branch_code");
            var ownKyosaiKeiyakuCode = conditionMap.Get("own_kyosai_keiyaku_code");
            var ownBranchCode = conditionMap.Get("own_branch_code");

            var receiverKyosaiKeiyakuCode = upperKyosaiKeiyakuCode;
            var receiverBranchCode = upperBranchCode;
            var reporterKyosaiKeiyakuCode = ownKyosaiKeiyakuCode;
            var reporterBranchCode = ownBranchCode;

            // CutoffDateYmd arrives as yyyy/MM/dd from the period loop and is reformatted by
            // FormatDateTimeStringChanger before it becomes @cutoffDateYmd.
            var cutoffDateYmd = BrisaTra.Util.FormatDateTimeStringChanger(conditionMap.Get("CutoffDateYmd"));
            var workingYearMonth1 = conditionMap.Get("WorkingYearMonth1");
            var workingYearMonth2 = conditionMap.Get("WorkingYearMonth2");
            var kyosaiKeiyakuName = conditionMap.Get("kyosai_keiyaku_name");
            var firstKyosaiKeiyakuName = conditionMap.Get("first_kyosai_keiyaku_name");
            var upperKyosaiKeiyakuName = conditionMap.Get("upper_kyosai_keiyaku_name");
            var ownKyosaiKeiyakuName = conditionMap.Get("own_kyosai_keiyaku_name");

            var detailFilterMode = -1;
            var detailFilterWord = "";
            var detailFilterComboMode = 0;
            if (detailFilterMap != null)
            {
                detailFilterMode = detailFilterMap.GetInt("DetailFilterWordMode");
                detailFilterWord = detailFilterMap.Get("DetailFilterWord");
                detailFilterComboMode = detailFilterMap.GetInt("DetailFilterComboMode");
            }

            var formatNumber = conditionMap.Get("FormatNumber");

            // 2020-06-26 修正
            var isFilterFirstCompany = conditionMap.Get("IsFilterFirstCompany");

            HashMap map = new HashMap();
            map.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
            map.Put("branch_code", branchCode);
            map.Put("construction_code", constructionCode);
            map.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCode);
            map.Put("first_branch_code", firstBranchCode);
            map.Put("upper_kyosai_keiyaku_code", upperKyosaiKeiyakuCode);
            map.Put("upper_branch_code", upperBranchCode);
            map.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCode);
            map.Put("own_branch_code", ownBranchCode);

            map.Put("receiver_kyosai_keiyaku_code", receiverKyosaiKeiyakuCode);
            map.Put("receiver_branch_code", receiverBranchCode);
            map.Put("ReporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode);
            map.Put("ReporterBranchCode", reporterBranchCode);
            
            map.Put("DetailFilterWordMode", detailFilterMode);
            map.Put("DetailFilterWord", detailFilterWord);
            map.Put("DetailFilterComboMode", detailFilterComboMode);

            map.Put("CutoffDateYmd", cutoffDateYmd);
            map.Put("WorkingYearMonth1", workingYearMonth1);
            map.Put("WorkingYearMonth2", workingYearMonth2);
            map.Put("kyosai_keiyaku_name", kyosaiKeiyakuName);
            map.Put("first_kyosai_keiyaku_name", firstKyosaiKeiyakuName);
            map.Put("upper_kyosai_keiyaku_name", upperKyosaiKeiyakuName);
            map.Put("own_kyosai_keiyaku_name", ownKyosaiKeiyakuName);
            map.Put("FormatNumber", formatNumber);

            // 2020-06-26 修正 絞り込みフラグ  今時点ではここからのみ伝播される。
            map.Put("IsFilterFirstCompany", isFilterFirstCompany);

            return map;
        }
        /// <summary>
        /// 概要
        /// 指定した条件でTW_WORKING_HISTORYにデータを作成する。
        /// 引数
        /// ・string kyosaiKeiyakuCode      キー、呼出元：AdminReportModel.cs 
        /// ・string branchCode             支店コード
        /// ・string constructionCode       工事コード
        /// ・string firstKyosaiKeiyakuCode 一次会社キー
        /// ・string firstBranchCode        一次支店コード
        /// ・string upperKyosaiKeiyakuCode 上位会社キー
        /// ・string upperBranchCode        上位支店コード
        /// ・string ownKyosaiKeiyakuCode   自社会社キー
        /// ・string ownBranchCode          自社支店コード
        /// ・string cutoffDateYmd					   締日
        /// ・string workingYearMonth1                       処理対象年月1(締日後)
        /// ・string workingYearMonth2                       処理対象年月2
        /// ・string kyosaiKeiyakuName             協力会社名
        /// ・string firstKyosaiKeiyakuName         一次会社名
        /// ・string upperKyosaiKeiyakuName         上位会社名
        /// ・string ownKyosaiKeiyakuName           自社会社名
        /// 戻り値
        /// int                                                      TW_WORKING_HISTORYに登録された件数
        /// </summary>
        /// <param name="dbControl">dbControl:DbControl</param>
        /// <param name="map">condition:HashMap</param>
        /// <param name="columnDisplayList">列表示リスト</param>
        /// <returns></returns>
        private int CreateWorkingHistoryDataForDisplay(
                DbControl dbControl,
                HashMap map,
                List<string> columnDisplayList
        )
        {
            // Replaces the contents of TW_WORKING_HISTORY. It deletes every row, inserts rows
            // built by SQL generated from the column list and company codes, optionally applies
            // the first-company filter, then updates row error status. The columnDisplayList
            // parameter receives the 62-entry column list, not the compacted labels.
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchCode = map.Get("branch_code");
            var constructionCode = map.Get("construction_code");
            var firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
            var firstBranchCode = map.Get("first_branch_code");
            var upperKyosaiKeiyakuCode = map.Get("upper_kyosai_keiyaku_code");
            var upperBranchCode = map.Get("upper_branch_code");
            var ownKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            var ownBranchCode = map.Get("own_branch_code");
            var cutoffDateYmd = map.Get("CutoffDateYmd");
            var workingYearMonth1 = map.Get("WorkingYearMonth1");
            var workingYearMonth2 = map.Get("WorkingYearMonth2");
            var kyosaiKeiyakuName = map.Get("kyosai_keiyaku_name");
            var firstKyosaiKeiyakuName = map.Get("first_kyosai_keiyaku_name");
            var upperKyosaiKeiyakuName = map.Get("upper_kyosai_keiyaku_name");
            var ownKyosaiKeiyakuName = map.Get("own_kyosai_keiyaku_name");
            var formatNumber = map.Get("FormatNumber");
            var isFilterFirstCompany = map.Get("IsFilterFirstCompany");
            //
            // 一時TABLEから削除する
            //
            this.DeleteWorkingHistoryTemporary(dbControl);
            //
            // 一時TABLEを作成する
            //
            var receiverKyosaiKeiyakuCode = upperKyosaiKeiyakuCode;
            var receiverBranchCode = upperBranchCode;
            var reporterKyosaiKeiyakuCode = ownKyosaiKeiyakuCode;
            var reporterBranchCode = ownBranchCode;


            // Parameters are added in blocks, so names such as @kyosaiKeiyakuCode appear several
            // times, always with the same value as their first occurrence.
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", upperKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@upperBranchCode", upperBranchCode));
            paramList.Add(new SQLiteParameter("@cutoffDateYmd", cutoffDateYmd));
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuName", kyosaiKeiyakuName));
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuName", firstKyosaiKeiyakuName));
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuName", upperKyosaiKeiyakuName));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuName", ownKyosaiKeiyakuName));
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@branchCode", branchCode));
            paramList.Add(new SQLiteParameter("@constructionCode", constructionCode));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@ownBranchCode", ownBranchCode));
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@branchCode", branchCode));
            paramList.Add(new SQLiteParameter("@constructionCode", constructionCode));
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", upperKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@upperBranchCode", upperBranchCode));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@ownBranchCode", ownBranchCode));
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@branchCode", branchCode));
            paramList.Add(new SQLiteParameter("@constructionCode", constructionCode));
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", upperKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@upperBranchCode", upperBranchCode));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@ownBranchCode", ownBranchCode));
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@branchCode", branchCode));
            paramList.Add(new SQLiteParameter("@constructionCode", constructionCode));
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", upperKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@upperBranchCode", upperBranchCode));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@ownBranchCode", ownBranchCode));
            paramList.Add(new SQLiteParameter("@workingYearMonth1", workingYearMonth1));
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@branchCode", branchCode));
            paramList.Add(new SQLiteParameter("@constructionCode", constructionCode));
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", upperKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@upperBranchCode", upperBranchCode));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@ownBranchCode", ownBranchCode));
            paramList.Add(new SQLiteParameter("@workingYearMonth1", workingYearMonth1));
            paramList.Add(new SQLiteParameter("@workingYearMonth2", workingYearMonth2));
            // The receiver and reporter bindings reuse the upper and own values directly.
            paramList.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", upperKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@receiverBranchCode", upperBranchCode));
            paramList.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", ownKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@reporterBranchCode", ownBranchCode));

            var logger = LogManager.GetCurrentClassLogger();
            logger.Debug("WorkingHistorySql.GetSqlCreateWorkingHistoryForDisplay START AT " + DateTime.Now);
            // 一時TABLEに作成
            string sqlStr = WorkingHistorySql.GetSqlCreateWorkingHistoryForDisplay(
                columnDisplayList, kyosaiKeiyakuCode, branchCode, firstKyosaiKeiyakuCode,
                firstBranchCode, upperKyosaiKeiyakuCode, upperBranchCode,
                ownKyosaiKeiyakuCode, ownBranchCode);

            // This statement's return value becomes the method's result; CreateTemporaryReportData
            // replaces it with a row count.
            int result = dbControl.ExecuteQuery(sqlStr, paramList.ToArray());
            logger.Debug("WorkingHistorySql.GetSqlCreateWorkingHistoryForDisplay FINISH AT " + DateTime.Now);

            if (isFilterFirstCompany == "True")
            {
                logger.Debug("WorkingHistorySql.GetSqlFilterWorkingHistoryForFirstCompany START AT " + DateTime.Now);
                // 一次会社で絞り込む場合
                // 一時TABLEから削除する
                sqlStr = WorkingHistorySql.GetSqlFilterWorkingHistoryForFirstCompany();
                // The filter statement reuses the same parameter array as the insert.
                dbControl.ExecuteQuery(sqlStr, paramList.ToArray());
                logger.Debug("WorkingHistorySql.GetSqlFilterWorkingHistoryForFirstCompany FINISH AT " + DateTime.Now);
            }

            logger.Debug("WorkingHistorySql.GetSqlUpdateWorkingHistoryForRowErrorStatus START AT " + DateTime.Now);
            // 行のエラー状態を更新する
            sqlStr = WorkingHistorySql.GetSqlUpdateWorkingHistoryForRowErrorStatus();
            // Runs without parameters over whatever rows remain after the optional filter.
            dbControl.ExecuteQuery(sqlStr);
            logger.Debug("WorkingHistorySql.GetSqlUpdateWorkingHistoryForRowErrorStatus FINISH AT " + DateTime.Now);


            return result;
        }

        /// <summary>
        /// 一時TABLE(TW_WORKING_HISTORY)の全件を削除する。
        /// 引数
        /// ・DbControl       ：SQL実行オブジェクト
        /// 戻り値 
        /// ・なし
        /// </summary>
        /// <param name="dbControl">DbControl</param>
        void DeleteWorkingHistoryTemporary(DbControl dbControl)
        {
            // Also called by RestoreFromTwWorkingHistoryWk2 before it copies the backup back in.
            string sqlStr = WorkingHistorySql.GetSqlDeleteWorkingHistoryForTemporary();
            dbControl.ExecuteQuery(sqlStr);
        }

        /// <summary>
        /// Runs the delete from DataExportForm2207Sql, bound to SourceUnitKyosaiKeiyakuCode and
        /// SourceUnitBranchCode from the caller's map. It is called after the temporary table is
        /// filled and before it is summarised.
        /// </summary>
        private void DeleteExceptSourceUnitCompany(DbControl dbControl, HashMap map)
        {
            // 設定項目
            var paramList = new List<System.Data.SQLite.SQLiteParameter>();
            paramList.Add(new SQLiteParameter("@sourceUnitKyosaiKeiyakuCode", map.Get("SourceUnitKyosaiKeiyakuCode")));
            paramList.Add(new SQLiteParameter("@sourceUnitBranchCode", map.Get("SourceUnitBranchCode")));

            // SQL作成
            var sqlStr = DataExportForm2207Sql.GetSqlDeleteExceptSourceUnitCompany();

            // SQL実行
            dbControl.ExecuteQuery(sqlStr, paramList.ToArray());
        }

        /// <summary>
        /// 概要
        /// TW_WORKING_HISTORYのデータに集計レコードなどを反映する
        /// 引数
        /// ・dbControl                       DbControl
        /// ・map                             条件
        /// 戻り値
        /// ・なし
        /// </summary>
        /// <param name="dbControl">dbControl:DbControl</param>
        /// <param name="map">condition:HashMap</param>
        private void UpdateWorkingHistoryDataForAddSummaryRecords(DbControl dbControl, HashMap map)
        {
            
            // The statements are collected in a fixed order and ExecuteQueries receives them in
            // that order. Per the step comments, copying first-tier and lower companies comes
            // before duplicate removal, and aggregation into mid- and end-of-month rows comes
            // last.
            var sqlList = new List<string>();

            sqlList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports02());

            sqlList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports03());

            // 実働TABLEから1次～下位会社をWorkingHistoryに転記
            sqlList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04());

            sqlList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04A());

            sqlList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04B());
            sqlList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04C());

            sqlList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04D());

            sqlList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04E());
            sqlList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04F());

            // 1次より上の会社の重複データを削除する
            sqlList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports05());
            // 2020-07-13 追加分
            sqlList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports06());

            // 2020-07-13 絞込時の重複出力問題対応
            sqlList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports07());
            sqlList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports08());

            sqlList.Add(WorkingHistorySql.GetSqlDeleteSequencer());
            // WorkingHistoryを末日、中日行に集計する処理

            sqlList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports09());

            // 月中・月末行再集計
            sqlList.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports10());
            
            // Called once per unsplit period from CreateTemporaryReportData, and once per half
            // from UpdateSummaryStampsTwWorkingHistory.
            dbControl.ExecuteQueries(sqlList);
            
        }

        /// <summary>
        /// 概要
        /// TW_WORKING_HISTORYのデータ件数を取得する。
        /// 戻り値
        /// ・int                                                      TW_WORKING_HISTORYのデータ件数
        /// </summary>
        /// <param name="dbControl">DbControl</param>
        /// <returns></returns>
        private int GetCountOfWorkingHistoryDataForDisplay(DbControl dbControl)
        {
            // SQL作成
            string sqlStr = WorkingHistorySql.GetSqlCountOfWorkingHistoryDataForDisplay();

            // SQL実行
            DataTable dataTable = dbControl.QuerySelect(sqlStr);

            // データ件数が0だったら0を返却
            if (dataTable.Rows.Count < 1)
            {
                // No row means 0; otherwise the first cell is parsed as the count.
                return 0;
            }

            // TW_WORKING_HISTORYのデータ件数を返却    
            return int.Parse(dataTable.Rows[0][0].ToString());
        }

        /// <summary>
        /// TW_WORKING_HISTORYのバックアップをTW_WORKING_HISTORY_WK2に取る
        /// </summary>
        /// <param name="dbControl"></param>
        private void BuckupToTwWorkingHistoryWk2(DbControl dbControl)
        {
            // The backup table is emptied first, so it holds only the current period's rows.
            string sqlStr = WorkingHistorySql.GetDeleteTwWorkingHistoryWk2();
            dbControl.ExecuteQuery(sqlStr);


            // This copy is taken after CreateTemporaryReportData and before any zeroing, and it is
            // what the second half restores.
            sqlStr = WorkingHistorySql.GetSqlInsertTwWorkingHistoryWk2FromOriginal();
            dbControl.ExecuteQuery(sqlStr);
        }

        /// <summary>
        /// 取得した工事契約コード、所属会社に紐づく作業員数と延べ作業手数を取得する。
        /// 引数
        /// ・dbControl          DBControl、呼出元:AdminReportView.cs generateDocomentExcelForm メソッド
        /// ・map["kyosai_keiyaku_code"]       キー、呼出元：AdminReportView.cs generateDocomentExcelForm メソッド
        /// ・map["branch_code"]               支店コード、呼出元：AdminReportView.cs generateDocomentExcelForm メソッド
        /// ・map["construction_code"]         工事コード、呼出元：AdminReportView.cs generateDocomentExcelForm メソッド
        /// ・map["first_kyosai_keiyaku_code"] 一次会社キー、呼出元：AdminReportView.cs generateDocomentExcelForm メソッド
        /// ・map["first_branch_code"]         一次支店コード、呼出元：AdminReportView.cs generateDocomentExcelForm メソッド
        /// ・map["receiver_kyosai_keiyaku_code"]           相手会社キー[一番最後の支払先として設定した会社を使用]、呼出元：AdminReportView.cs generateDocomentExcelForm メソッド
        /// ・map["receiver_branch_code"]                   相手支店コード[一番最後の支払先として設定した会社を使用]、呼出元：AdminReportView.cs generateDocomentExcelForm メソッド
        /// ・map["ReporterKyosaiKeiyakuCode"]              紐付け先の会社[一番最後の支払先として設定した会社を使用]、呼出元：AdminReportView.cs generateDocomentExcelForm メソッド
        /// ・map["ReporterBranchCode"]                     紐付け先の支店[一番最後の支払先として設定した会社を使用_、呼出元：AdminReportView.cs generateDocomentExcelForm メソッド
        /// ・map["DetailFilterComboMode"]                  絞込条件モード[ver2.20.7：支払情報一覧参照画面の絞り込み条件の選択項目連動において、不要のため0を指定する。]
        /// ・map["DetailFilterWord"]                       絞込条件ワード[ver2.20.7：支払情報一覧参照画面の絞り込み条件の入力欄連動において、不要のため空文字を指定する。]
        /// ・map["DetailFilterWordMode"]                   絞込モードコンボ[ver2.20.7：支払情報一覧参照画面の絞り込み条件の入力欄連動において、不要のため0を指定する。]
        /// ・map["own_kyosai_keiyaku_code"]                自社の會社キー
        /// ・map["own_branch_code"]                        自社支店コード
        /// 戻り値
        /// ・DataTable 作業員数と延べ作業手数、取得件数は1。該当データなしの場合は取得件数0
        /// </summary>
        /// <param name="dbControl">DbControl</param>
        /// <param name="map">HashMap</param>
        /// <returns>DataTable 作業員数と延べ作業手数、取得件数は1。該当データなしの場合は取得件数0</returns>
        private System.Data.DataTable GetCountOfWorkersAndStamps(DbControl dbControl, HashMap map)
        {
            // 絞り込み条件
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string constructionCode = map.Get("construction_code");
            string firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
            string firstBranchCode = map.Get("first_branch_code");
            string receiverKyosaiKeiyakuCode = map.Get("receiver_kyosai_keiyaku_code");
            string receiverBranchCode = map.Get("receiver_branch_code");
            string reporterKyosaiKeiyakuCode = map.Get("ReporterKyosaiKeiyakuCode");
            string reporterBranchCode = map.Get("ReporterBranchCode");
            // The combo and mode values are passed to the SQL builder instead of being bound; only
            // the filter word becomes a parameter.
            int detailFilterComboMode = map.GetInt("DetailFilterComboMode");
            int detailFilterMode = map.GetInt("DetailFilterWordMode");
            string detailFilterWord = map.Get("DetailFilterWord");

            // 2020-06-26 上限層pdf対応
            string ownKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            string ownBranchCode = map.Get("own_branch_code");

            // 設定項目
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@branchCode", branchCode));
            paramList.Add(new SQLiteParameter("@constructionCode", constructionCode));
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            paramList.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@receiverBranchCode", receiverBranchCode));
            paramList.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@reporterBranchCode", reporterBranchCode));
            // 2020-06-26 上限層pdf対応
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@ownBranchCode", ownBranchCode));
            paramList.Add(new SQLiteParameter("@filterWord", detailFilterWord));


            // SQL作成
            string sqlStr = WorkingHistoryFormSql.GetSqlWorkingHistoryCountOfWorkersAndStamps(kyosaiKeiyakuCode, branchCode, firstKyosaiKeiyakuCode,
                                                                                               firstBranchCode, reporterKyosaiKeiyakuCode, reporterBranchCode, detailFilterComboMode, detailFilterMode
                                                                                            );

            // SQL実行
            return dbControl.QuerySelect(sqlStr, paramList.ToArray());
        }

        /// <summary>
        /// Empties the summary work table. Only the first split pass calls it.
        /// </summary>
        private void DeleteTwWorkingHistorySummaryRows(DbControl dbControl)
        {
            string sqlStr = WorkingHistorySql.GetSqlDeleteTwWorkingHistorySummaryRows();

            dbControl.ExecuteQuery(sqlStr);
        }

        /// <summary>
        /// 指定した日の打刻数量をゼロに更新する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="clearDayList"></param>
        private void UpdateTwWorkingHistoryZeroStampsByDayList(DbControl dbControl, List<int> clearDayList)
        {
            // The slot numbers go to the SQL builder, which produces the update for exactly those
            // slots.
            string sqlStr = WorkingHistorySql.GetSqlUpdateTwWorkingHistoryZeroStampsByDayList(clearDayList);

            dbControl.ExecuteQuery(sqlStr);
        }

        /// <summary>
        /// TW_WORKING_HISTORYをWK2の内容で復元する
        /// </summary>
        /// <param name="dbControl"></param>
        private void RestoreFromTwWorkingHistoryWk2(DbControl dbControl)
        {
            // TW_WORKING_HISTORY全件削除
            // 一時TABLEから削除する
            DeleteWorkingHistoryTemporary(dbControl);
            // Returns the table to the state saved by BuckupToTwWorkingHistoryWk2 by emptying it
            // and copying the backup back in.
            string sqlStr = WorkingHistorySql.GetSqlInsertTwWorkingHistoryFromWk2();
            dbControl.ExecuteQuery(sqlStr);
        }

        /// <summary>
        /// Recalculates the summary stamps after zeroing. It then clears adjustment days for the
        /// first half or applies them for the second, and only after that step runs the
        /// summary-record statements.
        /// </summary>
        private void UpdateSummaryStampsTwWorkingHistory(DbControl dbControl, HashMap map, bool isFirstHalf)
        {
            string sqlStr = WorkingHistorySql.GetSqlUpdateTwWorkingHistorySummaryStamps();
            dbControl.ExecuteQuery(sqlStr);
            // 前半の場合
            if (isFirstHalf)
            {
                sqlStr = WorkingHistorySql.GetUpdateTwWorkingHistoryClearAdjustmentDays();
                dbControl.ExecuteQuery(sqlStr);
            }
            // 後半の場合
            else
            {
                sqlStr = WorkingHistorySql.GetUpdateTwWorkingHistoryApplyAdjustmentDays();
                dbControl.ExecuteQuery(sqlStr);
            }

            // 最後に、集計レコードを反映
            this.UpdateWorkingHistoryDataForAddSummaryRecords(dbControl, map);
        }

        /// <summary>
        /// 帳票作成用のヘッダ情報を作成する。
        /// 引数
        /// ・Map        キー(キー)情報、呼出元:AdminReportView.cs HeaderInfoCreate メソッド
        /// ・int        引数：帳票フォーマット状態[1:支払通知書(縦1)、2:支払内訳書(横1)、3:支払通知一覧表、4:労務証明書(縦)、5:労務証明書(横)、6:下請退職金共済制度労務者雇用状況報告書(紙)]
        /// ・map["NowYear"] 現在年、呼出元：AdminReportView.cs GeneratePaymentDocument メソッド
        /// ・map["NowMonth"] 現在月、呼出元：AdminReportView.cs GeneratePaymentDocument メソッド
        /// ・map["NowDay"] 現在日、呼出元：AdminReportView.cs GeneratePaymentDocument メソッド
        /// ・map["OwnCompanyName"] 自社会社名、呼出元：AdminReportView.cs GeneratePaymentDocument メソッド
        /// ・map["Address"] 住所、呼出元：AdminReportView.cs GeneratePaymentDocument メソッド
        /// ・map["tel"] TEL、呼出元：AdminReportView.cs GeneratePaymentDocument メソッド
        /// ・map["own_kyosai_keiyaku_code"] 自社共済契約コード、呼出元：AdminReportView.cs GeneratePaymentDocument メソッド
        /// ・map["construction_name"] 工事名、呼出元：AdminReportView.cs GeneratePaymentDocument メソッド
        /// ・map["construction_code"] 工事コード、呼出元：AdminReportView.cs GeneratePaymentDocument メソッド
        /// ・map["StartYear"] 開始年、呼出元：AdminReportView.cs GeneratePaymentDocument メソッド
        /// ・map["StartMonth"] 開始月、呼出元：AdminReportView.cs GeneratePaymentDocument メソッド
        /// ・map["StartDay"] 開始日、呼出元：AdminReportView.cs GeneratePaymentDocument メソッド
        /// ・map["EndYear"] 終了年、呼出元：AdminReportView.cs GeneratePaymentDocument メソッド
        /// ・map["EndMonth"] 終了月、呼出元：AdminReportView.cs GeneratePaymentDocument メソッド
        /// ・map["EndDay"] 終了日、呼出元：AdminReportView.cs GeneratePaymentDocument メソッド
        /// ・map["first_kyosai_keiyaku_code"] 一次会社コード、呼出元：AdminReportView.cs GeneratePaymentDocument メソッド
        /// ・map["first_branch_code"] 一次支店コード、
        /// ・map["IsFilterFirstCompany"] 絞り込みフラグ
        /// ・map["CountOfTotalStamps"] 作業員数、呼出元：AdminReportView.cs GeneratePaymentDocument メソッド
        /// ・map["CountOfTotalWorkers"] 延べ作業手数、呼出元：AdminReportView.cs GeneratePaymentDocument メソッド
        /// ・map["OneDayTicket"] 一日券　新価格の場合はブランク
        /// ・map["TemplateFlg"] 雛形出力の有無
        /// ・map["ForCompanyConfirmation"] 元請け会社用確認用ラベルー文字列
        /// </summary>
        /// <param name="map">HashMap 情報</param>
        /// <param name="formatKind">int フォーマットの帳票指定数字</param>
        /// <param name="columnDisplayList">日付の行へ</param>
        /// <returns>Dictionary 帳票ヘッダ情報</returns>
        private Dictionary<string, string> CreateHeaderInfoForRport(HashMap map, int formatKind, List<string> columnDisplayList = null)
        {
            // CurrentCondition.GetInstance() supplies SelectedConstructionIcon, which together
            // with IsFilterFirstCompany decides the consignor-agreement mark.
            CurrentCondition current = CurrentCondition.GetInstance();
            //---------------------------
            // 帳票ヘッダ情報作成
            //---------------------------
            Dictionary<string, string> headerInfo = new Dictionary<string, string>();
            // Keys are added with Add, which throws on a duplicate key, so later changes to keys
            // already present use the indexer instead.
            headerInfo.Add("NowYear", map.Get("NowYear"));
            headerInfo.Add("NowMonth", map.Get("NowMonth"));
            headerInfo.Add("NowDay", map.Get("NowDay"));
            headerInfo.Add("OwnCompanyName", map.Get("OwnCompanyName"));
            headerInfo.Add("Address", map.Get("Address"));
            headerInfo.Add("Tel", map.Get("tel"));
            // The own code is stored under OwnKyosaiKeiyakuName after hyphen formatting; replaced
            // or blanked codes print unchanged.
            headerInfo.Add("OwnKyosaiKeiyakuName", this.FormatKyosaiKeiyakuCodeWithHyphen(map.Get("own_kyosai_keiyaku_code")));

            headerInfo.Add("ConstructionName", map.Get("construction_name"));
            // 申請書番号があればそれを工事コードとする
            string constructionCode = map.Get("application_construction_code");
            // Only the unsplit headers set application_construction_code. Split-period headers
            // never set it, so they always print construction_code.
            if (string.IsNullOrEmpty(constructionCode))
            {
                //ブランク文字だったら
                constructionCode = map.Get("construction_code");
            }
            headerInfo.Add("ConstructionCode", constructionCode);

            headerInfo.Add("StartYear", map.Get("StartYear"));
            headerInfo.Add("StartMonth", map.Get("StartMonth"));
            headerInfo.Add("StartDay", map.Get("StartDay"));
            headerInfo.Add("EndYear", map.Get("EndYear"));
            headerInfo.Add("EndMonth", map.Get("EndMonth"));
            headerInfo.Add("EndDay", map.Get("EndDay"));

            headerInfo.Add("SelectedFirstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code"));
            headerInfo.Add("SelectedFirstBranchCode", map.Get("first_branch_code"));
            headerInfo.Add("IsFilterFirstCompany", map.Get("IsFilterFirstCompany"));

            // 支払通知書、下請け金額覧を出力する際には候に委託している事業所単位を出力する。
            headerInfo.Add("DispConsignorAgreement", "False");
            headerInfo.Add("ConsignorAgreement", string.Empty);
            // 下請け金額覧で1次会社と2次会社のとき、二次会社に建退共を委託しているかを出力する
            headerInfo.Add("DispTrusteeConfirmation", "False");
            headerInfo.Add("TrusteeConfirmation", string.Empty);
            // ver2.20.7
            // アイコン状態値がfirstかsecondの時もしくは絞込が存在する場合にチェックを入れる。
            if (map.Get("construction_code") != "00000000000000000000")
            {
                // Unless construction_code equals the literal in this condition, the
                // consignor-agreement mark is set when the selected icon is "first" or "second",
                // or when first-company filtering is on.
                if (current.SelectedConstructionIcon == "first" || current.SelectedConstructionIcon == "second" || this.IsFilterFirstCompany == "True")
                {
                    // チェックを入れる。
                    headerInfo["DispConsignorAgreement"] = "True";
                    headerInfo["ConsignorAgreement"] = "○";
                }
            }


            // 一次より下の会社が存在する場合にチェックを入れる。
            if ((map.Get("construction_code") != "00000000000000000000") && this.lowerExists)
            {
                // The trustee mark depends on lowerExists, which GenerateBusinessReport sets from
                // the lower-company lookup.
                headerInfo["DispTrusteeConfirmation"] = "True";
                headerInfo["TrusteeConfirmation"] = "○";
            }



            // 受領者印鑑欄用の日付
            string reportingDate01 = map.Get("reporting_date_01");
            string reportingDate02 = map.Get("reporting_date_02");
            string reportingDate03 = map.Get("reporting_date_03");
            string reportingDate04 = map.Get("reporting_date_04");

            // A non-empty reporting date must have at least eight characters. Characters 0-3, 4-5
            // and 6-7 become year, month and day, so "12345678" gives "1234", "56" and "78".
            string reportingDate01Year = (Util.DbNullToStringEmpty(reportingDate01) == string.Empty) ? string.Empty : reportingDate01.Substring(0, 4);
            string reportingDate01Month = (Util.DbNullToStringEmpty(reportingDate01) == string.Empty) ? string.Empty : reportingDate01.Substring(4, 2);
            string reportingDate01Day = (Util.DbNullToStringEmpty(reportingDate01) == string.Empty) ? string.Empty : reportingDate01.Substring(6, 2);

            headerInfo.Add("NowYearFormat2", reportingDate01Year);
            headerInfo.Add("NowMonthFormat2", reportingDate01Month);
            headerInfo.Add("NowDayFormat2", reportingDate01Day);

            // Reporting date 1 and reference number 1 fill the Format2 fields. Dates 2, 3 and 4,
            // with reference numbers 2, 3 and 4, fill Format4, Format5 and Format6.
            headerInfo.Add("ReferenceNumberFormat2", map.Get("reference_number_01"));
            headerInfo.Add("ReceiverCompanyName", map.Get("receiver_kyosai_keiyaku_name"));
            headerInfo.Add("Workers", map.Get("CountOfTotalWorkers"));
            // Workers comes from CountOfTotalWorkers and WorkingDays from CountOfTotalStamps.
            headerInfo.Add("WorkingDays", map.Get("CountOfTotalStamps"));

            headerInfo.Add("ReferenceNumberFormat2_2", map.Get("reference_number_01"));
            headerInfo.Add("ReceiverCompanyName2", map.Get("receiver_kyosai_keiyaku_name"));
            headerInfo.Add("OwnKyosaiKeiyakuName2", map.Get("OwnCompanyName"));
            //「一日券」
            headerInfo.Add("OneDayTicket", "");

            // The second set of date fields is always blank.
            headerInfo.Add("NowYear2", "");
            headerInfo.Add("NowMonth2", "");
            headerInfo.Add("NowDay2", "");
            string reportingDate02Year = (Util.DbNullToStringEmpty(reportingDate02) == string.Empty) ? string.Empty : reportingDate02.Substring(0, 4);
            string reportingDate02Month = (Util.DbNullToStringEmpty(reportingDate02) == string.Empty) ? string.Empty : reportingDate02.Substring(4, 2);
            string reportingDate02Day = (Util.DbNullToStringEmpty(reportingDate02) == string.Empty) ? string.Empty : reportingDate02.Substring(6, 2);

            headerInfo.Add("NowYearFormat4", reportingDate02Year);
            headerInfo.Add("NowMonthFormat4", reportingDate02Month);
            headerInfo.Add("NowDayFormat4", reportingDate02Day);

            headerInfo.Add("ReferenceNumberFormat4", map.Get("reference_number_02"));
            // FirstCompanyName holds the upper company's name supplied by the caller, and the
            // upper code is hyphenated like the other codes.
            headerInfo.Add("FirstCompanyName", map.Get("FirstCompanyName"));
            headerInfo.Add("upper_kyosai_keiyaku_code", this.FormatKyosaiKeiyakuCodeWithHyphen(map.Get("upper_kyosai_keiyaku_code")));

            string reportingDate04Year = (Util.DbNullToStringEmpty(reportingDate04) == string.Empty) ? string.Empty : reportingDate04.Substring(0, 4);
            string reportingDate04Month = (Util.DbNullToStringEmpty(reportingDate04) == string.Empty) ? string.Empty : reportingDate04.Substring(4, 2);
            string reportingDate04Day = (Util.DbNullToStringEmpty(reportingDate04) == string.Empty) ? string.Empty : reportingDate04.Substring(6, 2);

            headerInfo.Add("NowYearFormat6", reportingDate04Year);
            headerInfo.Add("NowMonthFormat6", reportingDate04Month);
            headerInfo.Add("NowDayFormat6", reportingDate04Day);

            headerInfo.Add("ReferenceNumberFormat6", map.Get("reference_number_04"));
            headerInfo.Add("Remarks", map.Get("remarks_to_receptor"));
            // Prime and first-company codes go through the same hyphen formatting, so their
            // replaced or blanked values print unchanged.
            headerInfo.Add("PrimeKyosaiKeiyakuCode", this.FormatKyosaiKeiyakuCodeWithHyphen(map.Get("PrimeKyosaiKeiyakuCode")));
            headerInfo.Add("PrimeCompanyName", map.Get("PrimeCompanyName"));
            headerInfo.Add("FirstKyosaiKeiyakuCode", this.FormatKyosaiKeiyakuCodeWithHyphen(map.Get("first_kyosai_keiyaku_code")));
            headerInfo.Add("FirstCompanyName2", map.Get("FirstCompanyName2"));

            string reportingDate03Year = (Util.DbNullToStringEmpty(reportingDate03) == string.Empty) ? string.Empty : reportingDate03.Substring(0, 4);
            string reportingDate03Month = (Util.DbNullToStringEmpty(reportingDate03) == string.Empty) ? string.Empty : reportingDate03.Substring(4, 2);
            string reportingDate03Day = (Util.DbNullToStringEmpty(reportingDate03) == string.Empty) ? string.Empty : reportingDate03.Substring(6, 2);

            headerInfo.Add("NowYearFormat5", reportingDate03Year);
            headerInfo.Add("NowMonthFormat5", reportingDate03Month);
            headerInfo.Add("NowDayFormat5", reportingDate03Day);

            headerInfo.Add("ReferenceNumberFormat5", map.Get("reference_number_03"));

            // 支払内訳書(横2)の場合は常にヘッダの 委託契約確認印曄を表示する
            if (formatKind == InputFormat5 && map.Get("construction_code") != "00000000000000000000")
            {
                // For InputFormat5 only, not the prime variant, the agreement box is always shown
                // but its mark is cleared, overriding the earlier decision.
                headerInfo["DispConsignorAgreement"] = "True";
                headerInfo["ConsignorAgreement"] = string.Empty;
            }

            // 列表示名リストをヘッダにセット
            if (columnDisplayList != null && columnDisplayList.Count != 0)
            {
                // 2023-10-09 「日」を付与
                headerInfo.Add("WorkingDay01", this.RemoveZeroPadding(columnDisplayList[0]));
                // Reads indexes 0 to 30, so the list needs at least 31 entries, which
                // MoveToDisplayList guarantees. Labels such as "05" become "5日", and blanks stay
                // blank.
                headerInfo.Add("WorkingDay02", this.RemoveZeroPadding(columnDisplayList[1]));
                headerInfo.Add("WorkingDay03", this.RemoveZeroPadding(columnDisplayList[2]));
                headerInfo.Add("WorkingDay04", this.RemoveZeroPadding(columnDisplayList[3]));
                headerInfo.Add("WorkingDay05", this.RemoveZeroPadding(columnDisplayList[4]));
                headerInfo.Add("WorkingDay06", this.RemoveZeroPadding(columnDisplayList[5]));
                headerInfo.Add("WorkingDay07", this.RemoveZeroPadding(columnDisplayList[6]));
                headerInfo.Add("WorkingDay08", this.RemoveZeroPadding(columnDisplayList[7]));
                headerInfo.Add("WorkingDay09", this.RemoveZeroPadding(columnDisplayList[8]));
                headerInfo.Add("WorkingDay10", this.RemoveZeroPadding(columnDisplayList[9]));
                headerInfo.Add("WorkingDay11", this.RemoveZeroPadding(columnDisplayList[10]));
                headerInfo.Add("WorkingDay12", this.RemoveZeroPadding(columnDisplayList[11]));
                headerInfo.Add("WorkingDay13", this.RemoveZeroPadding(columnDisplayList[12]));
                headerInfo.Add("WorkingDay14", this.RemoveZeroPadding(columnDisplayList[13]));
                headerInfo.Add("WorkingDay15", this.RemoveZeroPadding(columnDisplayList[14]));
                headerInfo.Add("WorkingDay16", this.RemoveZeroPadding(columnDisplayList[15]));
                headerInfo.Add("WorkingDay17", this.RemoveZeroPadding(columnDisplayList[16]));
                headerInfo.Add("WorkingDay18", this.RemoveZeroPadding(columnDisplayList[17]));
                headerInfo.Add("WorkingDay19", this.RemoveZeroPadding(columnDisplayList[18]));
                headerInfo.Add("WorkingDay20", this.RemoveZeroPadding(columnDisplayList[19]));
                headerInfo.Add("WorkingDay21", this.RemoveZeroPadding(columnDisplayList[20]));
                headerInfo.Add("WorkingDay22", this.RemoveZeroPadding(columnDisplayList[21]));
                headerInfo.Add("WorkingDay23", this.RemoveZeroPadding(columnDisplayList[22]));
                headerInfo.Add("WorkingDay24", this.RemoveZeroPadding(columnDisplayList[23]));
                headerInfo.Add("WorkingDay25", this.RemoveZeroPadding(columnDisplayList[24]));
                headerInfo.Add("WorkingDay26", this.RemoveZeroPadding(columnDisplayList[25]));
                headerInfo.Add("WorkingDay27", this.RemoveZeroPadding(columnDisplayList[26]));
                headerInfo.Add("WorkingDay28", this.RemoveZeroPadding(columnDisplayList[27]));
                headerInfo.Add("WorkingDay29", this.RemoveZeroPadding(columnDisplayList[28]));
                headerInfo.Add("WorkingDay30", this.RemoveZeroPadding(columnDisplayList[29]));
                headerInfo.Add("WorkingDay31", this.RemoveZeroPadding(columnDisplayList[30]));
            }

            // 2020-07-10 追加
            //電子申請判定時の現場IDを伝播
            headerInfo.Add("ccus_company_id", map.Get("ccus_company_id"));
            // 2020/08/03 修正
            headerInfo.Add("site_id", map.Get("site_id"));
            headerInfo.Add("UnitPrice", map.Get("UnitPrice"));
            headerInfo.Add("cutoff_date", map.Get("cutoff_date"));
            headerInfo.Add("year", map.Get("year"));
            headerInfo.Add("month", map.Get("month"));
            // Any TemplateFlg other than exactly "True", including empty, becomes "False".
            if (!map.Get("TemplateFlg").Equals("True"))
            {
                headerInfo.Add("TemplateFlg", "False");
            }
            else
            {
                headerInfo.Add("TemplateFlg", "True");
            }
            headerInfo.Add("ConvertToExcel5Flg", "False");
            // 支払内訳書計の最後に記入する事業所のラベルを伝播
            headerInfo.Add("ForCompanyConfirmation", map.Get("ForCompanyConfirmation"));
            return headerInfo;
        }

        /// <summary>
        /// 「05」「06」などの先頭の「0」を削除し、「日」を付与する
        /// 数値でない場合はそのまま返す
        /// </summary>
        /// <param name="w"></param>
        /// <returns></returns>
        string RemoveZeroPadding(string w)
        {
            int result;
            // int.TryParse drops leading zeros, so "05" becomes "5日". Empty or non-numeric text is
            // returned unchanged.
            if (int.TryParse(w, out result))
            {
                return result.ToString() + "日";
            }
            else
            {
                return w;
            }
        }

        /// <summary>
        /// 「締日」「報告日付・時刻期間(開始)」「報告日付・時刻期間(終了)」の入力値に基づき、
        /// 相当する締切日のリストを返す
        /// === 例 ===
        /// 締日が月末(99)
        /// 相当期間開始"2019/02/01 00:00:00"
        /// なら"2019/02/28 00:00:00"のDateTime型を返す
        /// 相当期間開始"2019/02/01 00:00:00"
        /// 相当終了"2019/02/28 00:00:00"
        /// なら"2019/02/28 00:00:00"のDateTime型を返す
        /// 相当終了"2019/03/01 00:00:00"
        /// なら"2019/02/28 00:00:00"、"2019/03/31 00:00:00"のDateTime型を返す
        /// </summary>
        private List<DateTime> GetReportingListWithSelectedSpan(string cutoffDay, string reportStart, string reportEnd)
        {
            List<DateTime> result = new List<DateTime>();
            // Walks backwards from reportEnd one cutoff period at a time. Each pass gets the two
            // period bounds from GetCutoffDate for parsedReportEnd, keeps the end bound, then
            // moves to the day before the start bound.
            var cutoffDate = int.Parse(cutoffDay);
            /// 1のステップ
            DateTime parsedReportStart = DateTime.Parse(reportStart);
            // Both values must parse with DateTime.Parse; a null or blank value throws.
            DateTime parsedReportEnd = DateTime.Parse(reportEnd);
            // 2のステップ
            while (true)
            {
                // 一次締め切り日取得
                DateTime firstCutoffEntireDate, secondCutoffEntireDate;
                BrisaTra.Util.GetCutoffDate(parsedReportEnd, cutoffDate, out firstCutoffEntireDate, out secondCutoffEntireDate);

                // 条件式に足して月末の確認が必要2/26~3/25入力で2/28末が認められない不具合修正
                if (secondCutoffEntireDate < parsedReportStart)
                {
                    /// 締めたら対象月が報告期間の始期に満たない場合はbreak
                    break;
                }
                else
                {
                    // The loop stops at the first period whose end lies before reportStart. A
                    // period ending on or after reportStart is included even if it began earlier.
                    result.Add(secondCutoffEntireDate);
                }
                // 3のステップ  前の締め期間へ移る
                parsedReportEnd = firstCutoffEntireDate.AddDays(-1);
            }
            // 4のステップ
            result.Sort();    // 昇順にソート

            // The list is sorted ascending, so the caller processes the oldest period first.
            return result;
        }

        /// <summary>
        /// 協力会社キーをハイフン付きで整形する
        /// </summary>
        /// <param name="kyosaiKeiyakuCode">整形対象</param>
        /// <returns></returns>
        private string FormatKyosaiKeiyakuCodeWithHyphen(string kyosaiKeiyakuCode)
        {
            // Splits after two characters, or after three when the code starts with "100":
            // "1234567" becomes "12-34567" and "1001234" becomes "100-1234".
            int firstPartLength = 2;  // ハイフン前の長さ

            // Codes shorter than seven characters, such as an empty code or a three-character
            // replacement text, come back unchanged.
            if (kyosaiKeiyakuCode.Length < 7)  // 桁数が足りない(ありえないはずだが)
            {
                return kyosaiKeiyakuCode;
            }

            // 3桁のコードのものかどうか
            if (kyosaiKeiyakuCode.Substring(0, 3) == "100")
            {
                firstPartLength = 3;
            }

            // ハイフン付きで返す
            return kyosaiKeiyakuCode.Substring(0, firstPartLength) + "-" + kyosaiKeiyakuCode.Substring(firstPartLength);
        }

        /// <summary>
        /// 月報提出テーブルから指定する会社を自社、上位会社として、締日においてデータがある
        /// 照会番号１－４、追加テキスト１、受領者印鑑欄用の日付を取得する
        /// </summary>
        private DataTable GetMonthlyReport(DbControl dbControl,
             string kyosaiKeiyakuCode, string branchCode, string constructionCode,
             string firstKyosaiKeiyakuCode, string firstBranchCode,
             string upperKyosaiKeiyakuCode, string upperBranchCode,
             string ownKyosaiKeiyakuCode, string ownBrandCode,
             string workingYearMonthCutoffDate)
        {
            // 設定項目
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            // The last argument is bound as @workingYearMonthCutoffDate; both callers pass the
            // period end date as yyyyMMdd.
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@branchCode", branchCode));
            paramList.Add(new SQLiteParameter("@constructionCode", constructionCode));
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", upperKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@upperBranchCode", upperBranchCode));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode));
            // This placeholder is named @ownBrandCode, and the SQL from GetSqlSelectMonthlyReport
            // must use that same name.
            paramList.Add(new SQLiteParameter("@ownBrandCode", ownBrandCode));
            paramList.Add(new SQLiteParameter("@workingYearMonthCutoffDate", workingYearMonthCutoffDate));

            // SQL作成
            string sqlStr = ConfirmReportFormSql.GetSqlSelectMonthlyReport();

            // SQL実行とデータを返却
            return dbControl.QuerySelect(sqlStr, paramList.ToArray());
        }
    }
}
