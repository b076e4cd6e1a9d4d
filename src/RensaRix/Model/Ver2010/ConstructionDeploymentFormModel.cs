/*
 * Builds a construction-information distribution package for the screen. GenerateFile copies the
 * screen's values from a HashMap into private fields, and GenerateConstructionReport then runs
 * three steps in order: a CSV export through OutputConstructionInfoModel, a summary.xml written to
 * the shared temporary directory, and a tamper-check file plus a ZIP of that directory that is
 * copied to the output folder. The private fields are the state those steps share, so GenerateFile
 * must fill them before any step reads them. A CSV result other than 0, or a checksum or ZIP
 * result above 0, stops the chain and is returned unchanged. GetFirstCompanyInformation,
 * GetUpperCompanyInformation and GetAllAgencyData are separate parameterized lookups that return
 * DataTables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RensaRix.Define;
using System.Data;
using System.Data.SQLite;
using RensaRix.Common;
using RensaRix.Model.Ver2010.Sql;
using SqliteController;
using BrisaTra;
using ZipFileArchiver;
using TamperProof;

namespace RensaRix.Model.Ver2010
{
    /// <summary>
    /// 工事配布情報出力画面のモデルを定義します。
    /// </summary>
    internal class ConstructionDeploymentFormModel : BaseModel
    {
        /// <summary>
        /// mapの取得・設定を行います。
        /// </summary>
        public HashMap Map { get; set; }

        // 申請会社共済契約者コード
        private string _reportingCompanyKyosaiKeiyakuCode = "";
        // 申請会社部店コード
        private string _reportingCompanyBranchCode = "";
        // 申請会社法人名
        private string _reportingCompanyKyosaiKeiyakuName = "";
        // 工事コード
        private string _constructionCode = "";
        // 工事名
        private string _constructionName = "";
        // 元請会社共済契約者コード
        private string _primeKyosaiKeiyakuCode = "";
        // 元請会社部店コード
        private string _primeBranchCode = "";
        // 元請会社法人名
        private string _primeKyosaiKeiyakuName = "";
        // 工事開始日
        private string _constructionStart = "";
        // 工事完了日
        private string _constructionEnd = "";
        // 一次会社コード
        private string _firstCompanyCode = "";
        // 一次部店コード
        private string _firstBranchCode = "";
        // 一次会社名
        private string _firstCompanyName = "";
        // 送信先コード
        private string _sendToCompanyCode = "";
        // 送信先部店コード
        private string _sendToBranchCode = "";
        // 送信先会社名
        private string _sendToCompanyName = "";
        // 締め日
        private string _cutoffDate = "";
        // 報告区分
        private string _reportType = "";
        // 配布先パスワード
        private string _password = "";
        // 出力先フォルダパス
        private string _outputFolder = "";
        // 出力文字列
        public string _fileNmae = "";
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public ConstructionDeploymentFormModel()
        {
            // Map is created here so callers can read and write it straight after construction
            // without a null check.
            Map = new HashMap();
        }

        /// <summary>
        /// 自社上位会社取得
        /// </summary>
        /// <param name="dbControl">SQLiteデータベースコントロールのインスタンス</param>
        /// <param name="kyosaiKeiyakuCode">共済契約者コード</param>
        /// <param name="branchCode">部店コード</param>
        /// <param name="constructionCode">現場コード</param>
        /// <param name="ownKyosaiKeiyakuCode">自社上位会社の共済契約者コード</param>
        /// <param name="ownBranchCode">自社上位会社の部店コード</param>
        /// <returns>出力対象データテーブル</returns>
        public DataTable GetFirstCompanyInformation(DbControl dbControl, string kyosaiKeiyakuCode, string branchCode,
                                                    string constructionCode, string ownKyosaiKeiyakuCode, string ownBranchCode)
        {
            // Both SQL variants chosen below receive the same five named parameters, so any
            // parameter either query references must stay in this list.
            List<SQLiteParameter> paramDic = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@ownBranchCode", ownBranchCode)
            };
            string strSql = string.Empty;
            // Plain ordinal string equality picks the query: ("123","01") against own ("123","01")
            // takes the "All" variant, but branch "02", or "1" against "01", takes the narrower
            // one.
            if (kyosaiKeiyakuCode == ownKyosaiKeiyakuCode && branchCode == ownBranchCode)
            {
                strSql = ConstructionInformationDevelopmentFormSql.GetSqlAllFirstCompanyInformation();
            }
            else
            {
                strSql = ConstructionInformationDevelopmentFormSql.GetSqlFirstCompanyInformation();
            }

            // The chosen SQL and the parameter array go to DbControl.QuerySelect, and its
            // DataTable is returned as it is.
            return dbControl.QuerySelect(strSql, paramDic.ToArray());
        }

        /// <summary>
        /// 上位会社情報の取得
        /// </summary>
        /// <param name="dbControl">SQLiteデータベースコントロールのインスタンス</param>
        /// <param name="kyosaiKeiyakuCode">共済契約者コード</param>
        /// <param name="branchCode">部店コード</param>
        /// <param name="constructionCode">工事コード</param>
        /// <param name="ownKyosaiKeiyakuCode">自社上位会社の共済契約者コード</param>
        /// <param name="ownBranchCode">自社上位会社の部店コード</param>
        /// <returns>出力対象データテーブル</returns>
        public DataTable GetUpperCompanyInformation(DbControl dbControl, string kyosaiKeiyakuCode, string branchCode,
                                                    string constructionCode, string ownKyosaiKeiyakuCode, string ownBranchCode)
        {
            // This is the same five-parameter set as the first-company lookup, but here there is
            // no branching on whether the codes match.
            List<SQLiteParameter> paramDic = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@ownBranchCode", ownBranchCode)
            };
            // One fixed upper-company query is used whatever the own codes are.
            string strSql = ConstructionInformationDevelopmentFormSql.GetSqlUpperCompanyInformation();
            return dbControl.QuerySelect(strSql, paramDic.ToArray());
        }

        /// <summary>
        /// 工事配布情報出力画面の「ファイル作成」ボタンを押した時の処理です。
        /// </summary>
        /// <param name="dbControl">SQLiteデータベースコントロールのインスタンス</param>
        /// <param name="map">出力するデータを格納したディクショナリ</param>
        /// <returns>エラーコード</returns>
        public int GenerateFile(DbControl dbControl, HashMap map)
        {
            // 申請会社共済契約者コード
            this._reportingCompanyKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            // 申請会社部店コード
            this._reportingCompanyBranchCode = map.Get("own_branch_code");
            // 申請会社法人名
            this._reportingCompanyKyosaiKeiyakuName = map.Get("own_kyosai_keiyaku_name");
            // 工事コード
            this._constructionCode = map.Get("construction_code");
            // 工事名
            this._constructionName = map.Get("construction_name");
            // 元請会社共済契約者コード
            this._primeKyosaiKeiyakuCode = map.Get("PRIME_CONTRACTOR_COMPANY_CODE");
            // 元請会社部店コード
            this._primeBranchCode = map.Get("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE");
            // 元請会社法人名
            this._primeKyosaiKeiyakuName = map.Get("PRIME_CONTRACTOR_COMPANY_NAME");
            // 工事開始日
            this._constructionStart = map.Get("construction_starting_date");
            // 工事完了日
            this._constructionEnd = map.Get("construction_completion_date");
            // 一次会社コード
            this._firstCompanyCode = map.Get("first_kyosai_keiyaku_code");
            // 一次部店コード
            this._firstBranchCode = map.Get("first_branch_code");
            // 一次会社名
            this._firstCompanyName = map.Get("first_kyosai_keiyaku_name");
            // 送信先コード
            this._sendToCompanyCode = map.Get("upper_kyosai_keiyaku_code");
            // 送信先部店コード
            this._sendToBranchCode = map.Get("upper_branch_code");
            // 送信先会社名
            this._sendToCompanyName = map.Get("upper_kyosai_keiyaku_name");
            // 締め日
            string tempCutoff = map.Get("cutoff_date");
            // A one-character cutoff day is left-padded with zero, so "5" becomes "05", while
            // "25", two-character text or an empty string pass through unchanged.
            if (tempCutoff.Length == 1)
            {
                tempCutoff = "0" + tempCutoff;
            }
            // The padded value is what later reaches SummaryXmlForExport.CutoffDay.
            this._cutoffDate = tempCutoff;
            // 報告区分
            this._reportType = map.Get("report_type");
            // 配布先パスワード
            this._password = map.Get("password");
            // 出力先フォルダパス
            this._outputFolder = map.Get("FOLDER_NAME");

            // Every field above must be assigned before this call, because the report, summary and
            // ZIP steps read the fields and never the map.
            return GenerateConstructionReport(dbControl);
        }

        /// <summary>
        /// YYYYMMDD文字列をYYYY/MM/DD文字列に変換
        /// </summary>
        public static string YmdStr2DateStr(string ymdStr)
        {
            // Null or empty input returns an empty string before the regex runs.
            if (string.IsNullOrEmpty(ymdStr))
            {
                return "";
            }

            string result;
            try
            {
                // Every run of exactly eight digits bounded by word boundaries is split 4/2/2, so
                // "12345678" becomes "1234/56/78" with no check that month or day are in range.
                // Text that does not match, such as seven digits, is returned unchanged.
                result = System.Text.RegularExpressions.Regex.Replace(ymdStr, @"\b(?<year>\d{4})(?<month>\d{2})(?<day>\d{2})\b", "${year}/${month}/${day}");
            }
            catch (Exception)
            {
                // Any exception from Regex.Replace is turned into an empty string instead of being
                // passed to the caller.
                result = "";
            }

            return result;
        }

        /// <summary>
        /// 代理権限のある上位会社データを取得
        /// </summary>
        /// <param name="dbControl">SQLiteデータベースコントロールのインスタンス</param>
        /// <param name="map">代理データを格納したディクショナリ</param>
        /// <returns>パラメータ情報の取得</returns>
        public DataTable GetAllAgencyData(DbControl dbControl, HashMap map)
        {
            // All six values come from map keys; the map's "company_type" entry is bound to
            // @companyTypeOther.
            List<SQLiteParameter> paramDic = new List<SQLiteParameter>
            {
                new SQLiteParameter("@contractorKyosaiKeiyakuCode", map.Get("SelectedContractorKyosaiKeiyakuCode")),
                new SQLiteParameter("@contractorBranchCode", map.Get("SelectedContractorBranchCode")),
                new SQLiteParameter("@constructionCode", map.Get("SelectedConstructionCode")),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", map.Get("ReporterKyosaiKeiyakuCode")),
                new SQLiteParameter("@reporterBranchCode", map.Get("ReporterBranchCode")),
                new SQLiteParameter("@companyTypeOther", map.Get("company_type"))
            };

            // There is a single fixed query, with no branching on the parameter values.
            string strSql =
                ConstructionInformationDevelopmentFormSql.GetSqlSelectAllAgency();
            return dbControl.QuerySelect(strSql, paramDic.ToArray());
        }
        #region privateメソッド
        /// <summary>
        /// 工事配布情報ファイルの出力を行います。
        /// </summary>
        /// <param name="dbControl">SQLiteデータベースコントロールのインスタンス</param>
        private int GenerateConstructionReport(DbControl dbControl)
        {
            // 出力する工事情報をCSVに出力
            OutputConstructionInfoModel model = new OutputConstructionInfoModel("shift_jis", true, false);
            // The CSV model writes into the same output folder that the final ZIP is copied to.
            model.TargetFolderPath = this._outputFolder;
            // The base code and branch passed here are the prime contractor's, while the Own* pair
            // below is the reporting company's and the Upper* pair is the send-to company's.
            model.KyosaiKeiyakuCode = this._primeKyosaiKeiyakuCode;
            model.BranchCode = this._primeBranchCode;
            model.ConstructionCode = this._constructionCode;
            model.OwnKyosaiKeiyakuCode = this._reportingCompanyKyosaiKeiyakuCode;
            model.OwnBranchCode = this._reportingCompanyBranchCode;
            model.FirstKyosaiKeiyakuCode = this._firstCompanyCode;
            model.FirstBranchCode = this._firstBranchCode;
            model.UpperKyosaiKeiyakuCode = this._sendToCompanyCode;
            model.UpperBranchCode = this._sendToBranchCode;
            model.TaskOwnerName = this._reportingCompanyKyosaiKeiyakuName;
            // The distribution password is passed only to the CSV model; the ZIP step later gets
            // an empty string for its second argument.
            model.PassWord = this._password;
            Dictionary<string, string> dicSummaryFileInfo;
            // The dictionary filled here is passed on to the summary step.
            int tempResult = model.ExecuteOutputCsvFileToConstructionInfo(dbControl, out dicSummaryFileInfo);
            // On a CSV failure no summary.xml, checksum or ZIP is produced.
            if (tempResult != 0)
            {
                return tempResult;
            }

            // ファイル出力、ZIP化
            GenerateSummaryFile("constructionReport",
                                new SummaryXmlForExport(), dicSummaryFileInfo);
            // This runs after the summary is written, so summary.xml is already in the temporary
            // directory on which the archiver is built.
            tempResult = ExecuteOutputZipFileToConstructionInfo();

            return tempResult;
        }

        #region Summaryファイル出力

        /// <summary>
        /// サマリーファイルの出力
        /// </summary>
        /// <param name="outputType"></param>
        /// <param name="xml"></param>
        private bool GenerateSummaryFile(string outputType, SummaryXmlForExport xml, Dictionary<string, string> outputCount)
        {
            // summary.xml is placed in the temporary directory held by the CurrentCondition
            // singleton, the same directory that is checksummed and zipped afterwards.
            string dirTemp = Path.Combine(CurrentCondition.GetInstance().TemporaryDirectoryPath, "summary.xml");

            // This label is combined with the current time to form the first information value.
            string strOutputType = "配布用 工事情報ファイル作成";

            //Information 1～10

            const int maxInfoNum = 10;
            // There are ten slots, matching the ten Information properties of the XML; only the
            // first four are filled, and the rest keep their default of null.
            string[] info_title = new string[maxInfoNum];
            string[] info_value = new string[maxInfoNum];
            // i counts the filled slots and ends at 4, which becomes CountOfInformation.
            int i = 0;

            info_title[i] = "業務種別";
            // ToLongTimeString uses the current culture, so the time text follows the machine's
            // settings.
            info_value[i++] = String.Format("{0} {1}", strOutputType, DateTime.Now.ToLongTimeString());

            info_title[i] = "報告元";
            // The reporting company's code, branch and name go through
            // ApplicationCommon.GetCompanyCodeAndName with an empty fourth argument and false.
            info_value[i++] = ApplicationCommon.GetCompanyCodeAndName(this._reportingCompanyKyosaiKeiyakuCode, this._reportingCompanyBranchCode, this._reportingCompanyKyosaiKeiyakuName, "", false);

            info_title[i] = "工事情報";
            // The construction code and name are joined by a single space.
            info_value[i++] = String.Format("{0} {1}", this._constructionCode, this._constructionName);

            info_title[i] = "元請会社 ";
            // The prime contractor is formatted the same way as the reporting company.
            info_value[i++] = ApplicationCommon.GetCompanyCodeAndName(this._primeKyosaiKeiyakuCode, this._primeBranchCode, this._primeKyosaiKeiyakuName, "", false);


            // Summaryファイル出力

            //数i
            xml.CountOfInformation = i;

            // All ten pairs are copied whatever i is, so Information05 to Information10 receive
            // nulls.
            xml.Information01Title = info_title[0];
            xml.Information01Value = info_value[0];

            xml.Information02Title = info_title[1];
            xml.Information02Value = info_value[1];

            xml.Information03Title = info_title[2];
            xml.Information03Value = info_value[2];

            xml.Information04Title = info_title[3];
            xml.Information04Value = info_value[3];

            xml.Information05Title = info_title[4];
            xml.Information05Value = info_value[4];

            xml.Information06Title = info_title[5];
            xml.Information06Value = info_value[5];

            xml.Information07Title = info_title[6];
            xml.Information07Value = info_value[6];

            xml.Information08Title = info_title[7];
            xml.Information08Value = info_value[7];

            xml.Information09Title = info_title[8];
            xml.Information09Value = info_value[8];

            xml.Information10Title = info_title[9];
            xml.Information10Value = info_value[9];

            // The operation type is fixed to "Construction" for this export.
            xml.OperationType = "Construction";

            // 元請コード
            xml.PrimaryKyosaiKeiyakuCode = this._primeKyosaiKeiyakuCode;

            // 元請部店コード
            xml.PrimaryBranchCode = this._primeBranchCode;

            // 元請会社法人名
            xml.PrimaryKyosaiKeiyakuName = this._primeKyosaiKeiyakuName;

            // 工事コード
            xml.ConstructionCode = this._constructionCode;

            // 工事名
            xml.ConstructionName = this._constructionName;

            // 工事開始日
            xml.ConstructionStartingDate = this._constructionStart;

            // 工事完了日
            xml.ConstructionCompletionDate = this._constructionEnd;

            // 報告区分コード
            xml.ReportType = this._reportType;

            // 締め日
            xml.CutoffDay = this._cutoffDate;

            // 一次コード
            xml.FirstKyosaiKeiyakuCode = this._firstCompanyCode;

            // 一次部店コード
            xml.FirstBranchCode = this._firstBranchCode;

            // 一次会社法人名
            xml.FirstKyosaiKeiyakuName = this._firstCompanyName;

            // 送信先会社コード
            xml.UpperKyosaiKeiyakuCode = this._sendToCompanyCode;

            // 送信先部店コード
            xml.UpperBranchCode = this._sendToBranchCode;

            // 送信先会社法人名
            xml.UpperKyosaiKeiyakuName = this._sendToCompanyName;

            // 報告元会社コード
            xml.ReportKyosaiKeiyakuCode = this._reportingCompanyKyosaiKeiyakuCode;

            // 報告元部店コード
            xml.ReportBranchCode = this._reportingCompanyBranchCode;

            // 報告元会社法人名
            xml.ReportKyosaiKeiyakuName = this._reportingCompanyKyosaiKeiyakuName;

            // Summaryファイル作成
            xml.CreateDate = DateTime.Now.ToString("yyyyMMddHHmmss");
            // The XML is written to summary.xml in the temporary directory. The method returns
            // true once this call comes back; an exception from it is not caught here.
            SummaryXmlForExportOperation.CreateXmlFile(dirTemp, xml);
            return true;
        }
        #endregion

        #region 画面機能 - 工事情報ファイル出力

        /// <summary>
        /// 工事情報ファイル・代理契約書情報ファイル・パッキングサマリファイルをZIP化する
        /// </summary>
        private int ExecuteOutputZipFileToConstructionInfo()
        {
            // 0 means success, and the checks below treat only codes greater than this as
            // failures.
            const int NormalCode = 0;
            int tempResultCode = NormalCode;

            // The singleton supplies both the temporary directory and the selected contractor code
            // used in the file name.
            CurrentCondition current = CurrentCondition.GetInstance();

            //改ざん検知チェックサム作成開始
            TamperProofer tamperProofer = new TamperProofer(current.TemporaryDirectoryPath);
            // The tamper-check file is created as "SummaryFile.csv" in the temporary directory, in
            // shift_jis, with an empty third argument.
            tempResultCode = tamperProofer.CreateTamperCheckFile("SummaryFile.csv",
                                                                 "shift_jis", "");
            //改ざん検知チェックサム作成結果
            if (tempResultCode > NormalCode)
            {
                // A failed checksum returns before any ZIP is built or copied.
                return tempResultCode;
            }
            //ZIP化
            //ファイル名
            //    配布_契約者共済契約者コード_現場コード_報告元共済契約者コード_日時.zip
            string zipDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            // The name follows the pattern 配布_contractor_construction_reporter_yyyyMMddHHmmss.zip,
            // with each code passed through RemoveProhibitFilePathCharSupportingSqlite. Contractor
            // "A1", construction "K9" and reporter "B2" give 配布_A1_K9_B2_ followed by 14 digits
            // and .zip. The contractor part comes from CurrentCondition, not from the
            // prime-contractor field.
            string zipFileName = string.Concat("配布_",
                                               BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(current.SelectedContractorKyosaiKeiyakuCode),
                                               "_",
                                               BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(this._constructionCode)
                                               , "_",
                                               BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(this._reportingCompanyKyosaiKeiyakuCode),
                                               "_",
                                               zipDateTime,
                                               ".zip");

            // The archive is first built inside the temporary directory and only copied out once
            // it succeeds.
            string tempZipFileName = Path.Combine(current.TemporaryDirectoryPath, zipFileName);
            var archive = new ZipFileArchive(current.TemporaryDirectoryPath);
            // Entries are compressed with shift_jis naming and an empty second argument.
            tempResultCode = archive.ExecuteCompress(tempZipFileName, "", "shift_jis");
            if (tempResultCode > NormalCode)
            {
                return tempResultCode;
            }
            // _fileNmae is public and holds the final copied path for the caller after a
            // successful run.
            _fileNmae = Path.Combine(this._outputFolder, zipFileName);
            // Overwrite is true, so two runs in the same second with the same codes replace the
            // earlier ZIP.
            File.Copy(tempZipFileName, _fileNmae, true);

            return NormalCode;
        }
        #endregion
        #endregion privateメソッド
    }
}
