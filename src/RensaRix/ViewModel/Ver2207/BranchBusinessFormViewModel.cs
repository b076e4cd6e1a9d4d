/*
 * Loads one branch business record of the reporting company into Map for the screen, checks that a
 * branch business code was entered, and saves the record. LoadData and SaveRecord both add the
 * reporting company's kyosai_keiyaku_code and branch_code to the caller's map before passing it to
 * the model, so the screen supplies only the branch business fields. SaveRecord does the insert or
 * update and the optional company update in one transaction, and reports failure as false instead
 * of throwing.
 */
using System;
using System.Data;
using RensaRix.Define;
using RensaRix.Model.Ver2207;
using NLog;

namespace RensaRix.ViewModel.Ver2207
{
    /// <summary>
    /// 支店事業情報登録・編集 ビューモデル
    /// </summary>
    public class BranchBusinessFormViewModel : BaseViewModel
    {
        /// <summary>
        /// Used only by SaveRecord, to log the exception before the rollback.
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Each model call receives CurrentCondition.CurrentDbControl, which the calling method has
        /// already opened.
        /// </summary>
        private readonly BranchBusinessFormModel _model;

        /// <summary>
        /// 画面と共有する値（branch_business_code、branch_business_name、validity_status、default_select、EditMode）
        /// </summary>
        public HashMap Map { get; set; }

        public BranchBusinessFormViewModel()
        {
            // Starts empty; only LoadData fills it, and it stays empty if no row is found.
            Map = new HashMap();
            _model = new BranchBusinessFormModel();
        }

        /// <summary>
        /// 報告会社の支店事業情報を読み込み、Map に設定する
        /// </summary>
        /// <param name="paramMap">branch_business_code</param>
        public void LoadData(HashMap paramMap)
        {
            // Writes into the caller's map in place, so the caller sees these two keys after the
            // call.
            paramMap.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            paramMap.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);

            DataTable dataTable;
            CurrentCondition.CurrentDbControl.OpenDb();
            // CloseDb runs in finally whether or not the query throws; there is no catch, so a
            // query exception reaches the caller.
            try
            {
                dataTable = _model.GetBranchBusiness(CurrentCondition.CurrentDbControl, paramMap);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }

            // With no matching row, Map keeps whatever it held before and the caller gets no
            // error.
            if (dataTable.Rows.Count == 0)
            {
                return;
            }
            // Only the first row is used; each value is stored as a string, and a DBNull column
            // becomes an empty string through ToString.
            DataRow row = dataTable.Rows[0];
            Map.Put("branch_business_code", row["branch_business_code"].ToString());
            Map.Put("branch_business_name", row["branch_business_name"].ToString());
            Map.Put("validity_status", row["validity_status"].ToString());
            Map.Put("default_select", row["default_select"].ToString());
        }

        /// <summary>
        /// 入力チェック（エラーがなければ空文字）
        /// </summary>
        /// <param name="paramMap">画面の入力値</param>
        /// <returns>メッセージID</returns>
        public string ValidateInputData(HashMap paramMap)
        {
            // 業者事業所コード
            if (string.IsNullOrEmpty(paramMap.Get("branch_business_code")))
            {
                // Only the code is checked; a non-empty code passes whatever the other fields
                // hold.
                return MessageConstants.W0146;
            }
            return string.Empty;
        }

        /// <summary>
        /// 支店事業情報を登録（EditMode 2）または更新し、既定の選択なら会社の支店事業コードにする
        /// </summary>
        /// <param name="paramMap">画面の入力値</param>
        /// <returns>成功なら true</returns>
        public bool SaveRecord(HashMap paramMap)
        {
            // Same scoping keys as LoadData, added to the caller's map in place.
            paramMap.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            paramMap.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);
            SetUserNameInMap(paramMap);
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                CurrentCondition.CurrentDbControl.BeginTransaction();
                // Exactly "2" inserts; any other value, including a missing key, updates.
                if (paramMap.Get("EditMode") == "2")
                {
                    _model.InsertBranchBusiness(CurrentCondition.CurrentDbControl, paramMap);
                }
                else
                {
                    _model.UpdateBranchBusiness(CurrentCondition.CurrentDbControl, paramMap);
                }
                // Only "1" updates the company; it shares the transaction, so if it fails the
                // insert or update is rolled back too.
                if (paramMap.Get("default_select") == "1")
                {
                    _model.UpdateCompany(CurrentCondition.CurrentDbControl, paramMap);
                }
                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed; the caller only learns of it through the
                // false result.
                NLogger.Error(ex);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                return false;
            }
            finally
            {
                // Runs after both the commit path and the rollback path.
                CurrentCondition.CurrentDbControl.CloseDb();
            }
            return true;
        }
    }
}
