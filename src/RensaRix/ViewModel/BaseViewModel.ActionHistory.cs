/*
 * Writes one row per user operation to the action history table. Each public AddAction method
 * builds a fixed action code and a content text, then calls AddActionHistoryCore. That method uses
 * the caller's DbControl when one is given and otherwise builds its own attached connection. It
 * counts the existing rows and calls RotateActionHistory with a flag that says whether the limit
 * of 100 is reached. Failures are logged and never reach the caller.
 */
using System;
using System.Data;
using RensaRix.Model;
using SqliteController;

namespace RensaRix.ViewModel
{
    /// <summary>
    /// 基底ViewModel：操作履歴（tr_action_history）の登録
    /// メイン画面の操作履歴欄には登録日時と内容（content）が表示される。
    /// </summary>
    public partial class BaseViewModel
    {
        // 操作履歴の保持件数（超えたら最も古い履歴を上書きする）
        private const int ActionHistoryMaxCount = 100;

        // エラー区分：正常
        private const string ActionErrorTypeSuccess = "S";

        #region 操作履歴
        /// <summary>
        /// 操作履歴を登録する
        /// </summary>
        /// <param name="actionCode">操作コード</param>
        /// <param name="errorType">エラー区分</param>
        /// <param name="content">内容</param>
        /// <param name="dbControl">呼出元のDB制御（nullなら現在のDB制御）</param>
        private void AddActionHistoryCore(string actionCode, string errorType, string content, DbControl dbControl)
        {
            // 呼出元が開いているDB制御を渡した時は、その接続（トランザクション）で書く
            var control = dbControl ?? AttachDbControl(null, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword);
            // OpenDb is called even on a control supplied by the caller. Only the close in finally
            // is skipped for it.
            try
            {
                control.OpenDb("AddActionHistory");
                var model = new BaseModel();
                DataTable dt = model.GetActionHistoryCount(control);
                // The count is read from the first column of the first row. An empty result
                // throws, is caught below, and no history is written.
                int count = Convert.ToInt32(dt.Rows[0][0]);
                // The flag is true once the count is at or above the limit. For example, 100 rows
                // gives true and 99 gives false.
                model.RotateActionHistory(control, CurrentCondition.UserName, actionCode, errorType, content, ActionHistoryMaxCount <= count);
            }
            catch (Exception ex)
            {
                // 操作履歴が書けなくても操作自体は止めない
                NLogger.Error(ex.Message);
                // Only logged, so the operation that asked for the history entry carries on.
                NLogger.Error(ex.StackTrace);
            }
            finally
            {
                // A connection is closed only when this method created it, so a caller's open
                // connection or transaction stays usable.
                if (dbControl == null)
                {
                    control.CloseDb("AddActionHistory");
                }
            }
        }

        private void AddActionHistoryCore(string actionCode, string content, DbControl dbControl)
        {
            // Every overload without an error type records the success type "S".
            AddActionHistoryCore(actionCode, ActionErrorTypeSuccess, content, dbControl);
        }

        public void AddActionHistoryStartApplication(string errorType, DbControl dbControl)
        {
            // This is the only entry point that takes an explicit error type and has no default
            // for dbControl.
            AddActionHistoryCore("StartApplication", errorType, "アプリケーションを起動しました", dbControl);
        }

        public void AddActionHistoryChangeReportingCompany(string company, DbControl dbControl = null)
        {
            // String concatenation turns a null company into an empty string, so the entry ends
            // with the colon.
            AddActionHistoryCore("ChangeReportingCompany", "報告会社を変更しました：" + company, dbControl);
        }

        public void AddActionHistoryDeleteCompany(int count, DbControl dbControl = null)
        {
            // The count is written as a plain number followed by the item unit.
            AddActionHistoryCore("DeleteCompany", $"会社情報を削除しました：{count}件", dbControl);
        }

        public void AddActionHistoryDeleteBranchBusiness(int count, DbControl dbControl = null)
        {
            AddActionHistoryCore("DeleteBranchBusiness", $"営業所情報を削除しました：{count}件", dbControl);
        }

        public void AddActionHistorySaveNewConstruction(string constructionName, DbControl dbControl = null)
        {
            AddActionHistoryCore("SaveNewConstruction", "工事情報を登録しました：" + constructionName, dbControl);
        }

        public void AddActionHistoryDeleteConstruction(int count, DbControl dbControl = null)
        {
            AddActionHistoryCore("DeleteConstruction", $"工事情報を削除しました：{count}件", dbControl);
        }

        public void AddActionHistorySaveConstructionAndCompany(string constructionName, int count, DbControl dbControl = null)
        {
            // Both the construction name and the company count go into one content string.
            AddActionHistoryCore("SaveConstructionAndCompany", $"施工体制を登録しました：{constructionName}（{count}社）", dbControl);
        }

        public void AddActionHistorySaveConstructionAndWorker(string constructionName, int count, DbControl dbControl = null)
        {
            AddActionHistoryCore("SaveConstructionAndWorker", $"工事の被共済者を登録しました：{constructionName}（{count}人）", dbControl);
        }

        public void AddActionDeleteConstructionTree(string constructionName, string firstCompanyName, DbControl dbControl = null)
        {
            // Although the name lacks "History", it writes through the same core method as the
            // others.
            AddActionHistoryCore("DeleteConstructionTree", $"施工体制を削除しました：{constructionName}（{firstCompanyName}）", dbControl);
        }

        public void AddActionDeleteWorkingHistory(string month, string constructionName, string firstCompanyName, DbControl dbControl = null)
        {
            // Month, construction and first company are joined with spaces, and the company is put
            // in parentheses.
            AddActionHistoryCore("DeleteWorkingHistory", $"就労実績を削除しました：{month} {constructionName}（{firstCompanyName}）", dbControl);
        }

        public void AddActionHistorySaveNewWorker(string workerName, DbControl dbControl = null)
        {
            AddActionHistoryCore("SaveNewWorker", "被共済者を登録しました：" + workerName, dbControl);
        }

        public void AddActionHistorySaveWorker(string workerName, DbControl dbControl = null)
        {
            AddActionHistoryCore("SaveWorker", "被共済者を更新しました：" + workerName, dbControl);
        }

        public void AddActionHistoryDeleteWorker(int count, DbControl dbControl = null)
        {
            AddActionHistoryCore("DeleteWorker", $"被共済者を削除しました：{count}人", dbControl);
        }

        public void AddActionHistorySaveWorkingHistory(string constructionName, int count, DbControl dbControl = null)
        {
            AddActionHistoryCore("SaveWorkingHistory", $"就労実績を保存しました：{constructionName}（{count}人）", dbControl);
        }

        public void AddActionHistorySaveCertificateReport(string constructionName, DbControl dbControl = null)
        {
            AddActionHistoryCore("SaveCertificateReport", "証紙貼付状況報告書を保存しました：" + constructionName, dbControl);
        }

        public void AddActionHistoryCertificateReportExcel(string constructionName, DbControl dbControl = null)
        {
            AddActionHistoryCore("CertificateReportExcel", "証紙貼付状況報告書（Excel）を作成しました：" + constructionName, dbControl);
        }

        public void AddActionHistoryCertificateReportPdf(string constructionName, DbControl dbControl = null)
        {
            AddActionHistoryCore("CertificateReportPdf", "証紙貼付状況報告書（PDF）を作成しました：" + constructionName, dbControl);
        }

        public void AddActionHistoryImportConstructionInformation(string constructionName, DbControl dbControl = null)
        {
            AddActionHistoryCore("ImportConstructionInformation", "工事情報ファイルを取り込みました：" + constructionName, dbControl);
        }

        public void AddActionHistoryImportWorkingHistory(string constructionName, DbControl dbControl = null)
        {
            AddActionHistoryCore("ImportWorkingHistory", "就労実績ファイルを取り込みました：" + constructionName, dbControl);
        }

        public void AddActionHistoryImportCsvOfOriginalFormat(string constructionName, DbControl dbControl = null)
        {
            AddActionHistoryCore("ImportCsvOfOriginalFormat", "指定様式ファイルを取り込みました：" + constructionName, dbControl);
        }

        public void AddActionHistoryImportCcusWorkingHistoryCsv(DbControl dbControl = null)
        {
            AddActionHistoryCore("ImportCcusWorkingHistoryCsv", "CCUS就業履歴CSVを取り込みました", dbControl);
        }

        public void AddActionHistoryCcusBulkImportPrimary(string fileCreatedAt, DbControl dbControl = null)
        {
            // fileCreatedAt is written as given, without any parsing or formatting.
            AddActionHistoryCore("CcusBulkImportPrimary", "CCUS一括取込（元請）を行いました：作成日時 " + fileCreatedAt, dbControl);
        }

        public void AddActionHistoryCcusBulkImportFirst(string fileCreatedAt, DbControl dbControl = null)
        {
            AddActionHistoryCore("CcusBulkImportFirst", "CCUS一括取込（一次下請）を行いました：作成日時 " + fileCreatedAt, dbControl);
        }

        public void AddActionHistoryExportConstructionInformation(string constructionName, DbControl dbControl = null)
        {
            AddActionHistoryCore("ExportConstructionInformation", "工事情報ファイルを作成しました：" + constructionName, dbControl);
        }

        public void AddActionHistoryExportWorkingHistory(string constructionName, DbControl dbControl = null)
        {
            AddActionHistoryCore("ExportWorkingHistory", "就労実績ファイルを作成しました：" + constructionName, dbControl);
        }

        public void AddActionHistoryOutputExcel(string constructionName, DbControl dbControl = null)
        {
            AddActionHistoryCore("OutputExcel", "Excelファイルを作成しました：" + constructionName, dbControl);
        }

        public void AddActionHistoryOutputPdf(string constructionName, DbControl dbControl = null)
        {
            AddActionHistoryCore("OutputPdf", "PDFファイルを作成しました：" + constructionName, dbControl);
        }

        public void AddActionHistoryOutputRegistrationFormExcel(DbControl dbControl = null)
        {
            AddActionHistoryCore("OutputRegistrationFormExcel", "電子申請利用申込書（Excel）を作成しました", dbControl);
        }

        public void AddActionHistoryOutputRegistrationFormPdf(DbControl dbControl = null)
        {
            AddActionHistoryCore("OutputRegistrationFormPdf", "電子申請利用申込書（PDF）を作成しました", dbControl);
        }

        public void AddActionHistoryDenshiConstructionInformation(string constructionName, DbControl dbControl = null)
        {
            AddActionHistoryCore("DenshiConstructionInformation", "電子申請用工事情報ファイルを作成しました：" + constructionName, dbControl);
        }

        public void AddActionHistoryDenshiWorkingHistory(string constructionName, DbControl dbControl = null)
        {
            AddActionHistoryCore("DenshiWorkingHistory", "電子申請用就労実績ファイルを作成しました：" + constructionName, dbControl);
        }

        public void AddActionHistoryConvertCcusWorkingHistoryIntoExcel5(string kyosaiKeiyakuCode, DbControl dbControl = null)
        {
            AddActionHistoryCore("ConvertCcusWorkingHistoryIntoExcel5", "CCUS就業履歴をExcel5号様式に変換しました：" + kyosaiKeiyakuCode, dbControl);
        }

        public void AddActionHistoryMultipleConstructionAggregation(string content, DbControl dbControl = null)
        {
            // The caller's content text is appended after a fixed prefix.
            AddActionHistoryCore("MultipleConstructionAggregation", "複数工事を集約しました：" + content, dbControl);
        }

        public void AddActionJvConstructionProration(string constructionCode, DbControl dbControl = null)
        {
            // The construction code, not a name, is recorded here.
            AddActionHistoryCore("JvConstructionProration", "JV工事按分を行いました：" + constructionCode, dbControl);
        }

        public void AddActionMultipleConstructionProration(string constructionCode, DbControl dbControl = null)
        {
            AddActionHistoryCore("MultipleConstructionProration", "一現場複数工事按分を行いました：" + constructionCode, dbControl);
        }
        #endregion
    }
}
