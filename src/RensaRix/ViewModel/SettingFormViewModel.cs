/*
 * Backs the settings screen: it loads the registered company record into Map for display, compares
 * a company selection with the one held in CurrentCondition, reads company data by code, decides
 * whether developer settings may open, reports assembly and table-definition values, and reads or
 * writes a database version. Queries go through the shared CurrentCondition connection, opened and
 * closed around each call. The version methods copy the database file into a temporary folder and
 * work on the copy; only SetDbVersion copies the result back over the original.
 */
using System;
using System.Data;
using System.IO;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.Model.Sql;
using System.Windows.Forms;
using System.Reflection;
using NLog;
using BrisaTra;
using SqliteController;

namespace RensaRix.ViewModel
{
    public class SettingFormViewModel : BaseViewModel
    {
        #region 定数
        public const int MESSAGE_UPDATE = 1; // メッセージ更新
        public const int CLOSE_FORM = 2; // フォーム閉じる
        #endregion

        /// <summary>
        /// Filled by LoadData with string values keyed mostly by column name for the form to
        /// display.
        /// </summary>
        public HashMap Map { get; set; }
        readonly SettingFormModel _model = new SettingFormModel();

        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        public SettingFormViewModel()
        {
            Map = new HashMap();
        }

        /// <summary>
        /// 画面に登録されている値を反映させます
        /// </summary>
        /// <returns></returns>
        public bool LoadData()
        {
            CurrentCondition.CurrentDbControl.OpenDb("");
            DataTable dt = _model.GetRegisteredCompanyData(CurrentCondition.CurrentDbControl);
            CurrentCondition.CurrentDbControl.CloseDb("");

            // Returns false when no registered company row exists, leaving Map untouched.
            if (dt.Rows.Count == 0)
            {
                return false;
            }

            // Only the first row is used even if the query returns several.
            DataRow dr = dt.Rows[0];
            Map.Put("company_type", dr["company_type"].ToString());
            Map.Put("kyosai_keiyaku_code", dr["kyosai_keiyaku_code"].ToString());
            Map.Put("branch_code", dr["branch_code"].ToString());
            Map.Put("kyosai_keiyaku_name", dr["kyosai_keiyaku_name"].ToString());
            Map.Put("post_code", dr["post_code"].ToString());
            Map.Put("prefecture", dr["prefecture"].ToString());
            Map.Put("address_1", dr["address_1"].ToString());
            Map.Put("address_2", dr["address_2"].ToString());
            Map.Put("address_3", dr["address_3"].ToString());
            Map.Put("tel", dr["tel"].ToString());
            Map.Put("fax", dr["fax"].ToString());
            Map.Put("contact_mail_address", dr["contact_mail_address"].ToString());
            Map.Put("contact_department", dr["contact_department"].ToString());
            Map.Put("contact_position", dr["contact_position"].ToString());
            Map.Put("contact_person_name", dr["contact_person_name"].ToString());
            Map.Put("company_name_alias", dr["company_name_alias"].ToString());
            Map.Put("report_type", dr["report_type"].ToString());
            Map.Put("cutoff_date", dr["cutoff_date"].ToString());
            Map.Put("record_status", dr["record_status"].ToString());
            string register = dr["registered_at"].ToString();
            string temp = "";
            // A 14-character value is split into its first 8 and last 6 characters, each formatted
            // by Util, and joined with a space.
            if (register.Length == 14)
            {
                string registerY = Util.FormatDateTimeStringChanger(register.Substring(0, 8), true);
                temp = Util.FormatDateTimeStringChangerHHmmss(register.Substring(8, 6), true);
                register = registerY + " " + temp;
            }
            // An 8-character value is formatted as a date only; the result of the 14-character
            // branch is longer, so this check cannot match it too, and other lengths pass through
            // unchanged.
            if (register.Length == 8)
            {
                register = Util.FormatDateTimeStringChanger(register, true);
            }
            Map.Put("registered_at", register);

            return true;
        }

        /// <summary>
        /// 自社企業の選択が変更されたかを判定します。
        /// </summary>
        /// <returns></returns>
        public bool CheckReportingCompanyIsChanged(string kyosaiKeiyakuCode, string branchCode)
        {
            // OKボタンクリック直後の選択の値
            string clickAfterChange = kyosaiKeiyakuCode + branchCode;

            // 施工体制システム画面起動時に記録た値
            string nowSelected = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode + CurrentCondition.ReportingCompanyBranchCode;

            // Codes are compared after concatenation, so a pair like "AB" and "C" equals "A" and
            // "BC" and counts as unchanged.
            if (clickAfterChange != nowSelected)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 企業情報取得
        /// </summary>
        /// <param name="ownKyosaiKeiyakuCode"></param>
        /// <param name="ownBranchCode"></param>
        /// <returns></returns>
        public HashMap GetCompanyData(string ownKyosaiKeiyakuCode, string ownBranchCode)
        {
            // Returns an empty map when no row matches; exceptions are logged and rethrown, with
            // CloseDb still run in finally.
            HashMap map = new HashMap();
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");
                DataTable dt = _model.GetCompanyData(CurrentCondition.CurrentDbControl, ownKyosaiKeiyakuCode, ownBranchCode);
                if (0 < dt.Rows.Count)
                {
                    DataRow dataRow = dt.Rows[0];
                    map.Put("kyosai_keiyaku_code", dataRow["kyosai_keiyaku_code"].ToString());
                    map.Put("branch_code", dataRow["branch_code"].ToString());
                    map.Put("kyosai_keiyaku_name", dataRow["kyosai_keiyaku_name"].ToString());
                    map.Put("company_name_alias", dataRow["company_name_alias"].ToString());
                    map.Put("corporate_number", dataRow["corporate_number"].ToString());
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.StackTrace);

                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
            return map;
        }

        /// <summary>
        /// 開発者向け設定機能を開くかどうか
        /// </summary>
        public bool CanShowDevmode()
        {
            // Developer mode depends only on DebugLogLevel matching one fixed value.
            if (CurrentCondition.DebugLogLevel == "220")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 開発者向け設定画面のパスワード判定
        /// </summary>
        /// <returns></returns>
        public bool CanShowSettingForDevelopment(string pwd)
        {
            // True only for an exact, case-sensitive ordinal match with a fixed string.
            if (pwd == "YOUR_DEVELOPER_PASSWORD")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 値取得
        /// </summary>
        /// <returns></returns>
        public HashMap GetValues()
        {
            HashMap result = new HashMap();

            //コード
            int hash = Assembly.GetExecutingAssembly().GetName().Version.Revision;
            string revision = hash.ToString();
            // Each table value comes from GetTableSqlHash over that table's CREATE TABLE SQL,
            // converted to int by Util and back to text.
            hash = Util.ConvertStringToInt(InitializeDatabaseSql.GetTableSqlHash(InitializeDatabaseSql.GetSqlCreateTableForIndex()));
            string versionForIndex = hash.ToString();
            hash = Util.ConvertStringToInt(InitializeDatabaseSql.GetTableSqlHash(InitializeDatabaseSql.GetSqlCreateTableForCompany()));
            string versionForCompany = hash.ToString();
            hash = Util.ConvertStringToInt(InitializeDatabaseSql.GetTableSqlHash(InitializeDatabaseSql.GetSqlCreateTableForWorkingHistory()));
            // The working-history table's value is stored under the versionForConstruction key.
            string versionForConstruction = hash.ToString();
            hash = Util.ConvertStringToInt(InitializeDatabaseSql.GetTableSqlHash(InitializeDatabaseSql.GetSqlCreateTableForWorkingHistoryTemporary()));
            string versionForTemporary = hash.ToString();

            result.Put("revision", revision);
            result.Put("versionForIndex", versionForIndex);
            result.Put("versionForCompany", versionForCompany);
            result.Put("versionForConstruction", versionForConstruction);
            result.Put("versionForTemporary", versionForTemporary);

            return result;
        }

        /// <summary>
        /// DBバージョン取得
        /// </summary>
        /// <returns></returns>
        public string GetDbVersion(string filePath)
        {
            // Returns an empty string when the file is missing or on any failure; failures also
            // show a message box.
            var version = "";

            try
            {
                //データベースファイルチェック
                if (!File.Exists(filePath))
                {
                    return version;
                }

                //一時フォルダ取得
                var tempFolderPath = ApplicationCommon.GetEnvTemporaryFolderPath(true);

                //DBファイルパスのファイル名
                var dbFile = new System.IO.FileInfo(filePath);

                //データベースファイルを一時フォルダコピー
                var tempDbFilePath = Path.Combine(tempFolderPath, dbFile.Name);
                Directory.CreateDirectory(tempFolderPath);
                // File.Copy without overwrite throws when a file with the same name is already in
                // the temporary folder, which is then shown as a failed operation.
                File.Copy(filePath, tempDbFilePath);

                //DBファイルのバージョンを取得
                var dbControl = new DbControl(tempDbFilePath, CurrentCondition.CurrentDbPassword);
                var dbVersion = dbControl.GetDbVersion();
                // A negative version is treated as a failure and turned into an exception so it
                // reaches the message box.
                if (dbVersion < 0)
                {
                    throw new Exception("DbVersionを取得できませんでした。");
                }

                version = dbVersion.ToString();

            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                MessageBox.Show("操作に失敗しました。\n\n" + e.Message);
            }

            return version;
        }

        /// <summary>
        /// DBバージョン設定
        /// </summary>
        /// <returns></returns>
        public bool SetDbVersion(string filePath, int newVersion)
        {
            try
            {
                //データベースファイルチェック
                if (!File.Exists(filePath))
                {
                    return false;
                }

                //一時フォルダ取得
                var tempFolderPath = ApplicationCommon.GetEnvTemporaryFolderPath(true);

                //DBファイルパスのファイル名
                var dbFile = new System.IO.FileInfo(filePath);

                //データベースファイルを一時フォルダコピー
                var tempDbFilePath = Path.Combine(tempFolderPath, dbFile.Name);
                Directory.CreateDirectory(tempFolderPath);
                File.Copy(filePath, tempDbFilePath);
                
                //DBバージョンを設定
                var dbControl = new DbControl(tempDbFilePath, CurrentCondition.CurrentDbPassword);
                // The new version is written to the copy first; the original file is left
                // unchanged unless this succeeds.
                var result = dbControl.SetDbVersion(tempDbFilePath, newVersion);
                if (!result)
                {
                    throw new Exception("DbVersionを登録できませんでした。");
                }

                //テンポラリファイルをDBファイルにコピー
                File.Copy(tempDbFilePath, filePath, true);

            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                MessageBox.Show("操作に失敗しました。\n\n" + e.Message);
                // Any failure, including a missing copy or a failed version write, shows a message
                // and returns false.
                return false;
            }

            return true;
        }
    }
}
