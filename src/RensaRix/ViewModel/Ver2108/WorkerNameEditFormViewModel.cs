using RensaRix.Common;
using RensaRix.Define;
using System;
using System.Text.RegularExpressions;
using BrisaTra;
using RensaRix.Model.Ver2108;
using RensaRix.Model.Sql;

namespace RensaRix.ViewModel.Ver2108
{
    /// <summary>
    /// 作業員名略称変更画面 ViewModelクラス
    /// </summary>
    public class WorkerNameEditFormViewModel : BaseViewModel
    {
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 作業員名略称変更画面 Modelクラスオブジェクト
        /// </summary>
        private readonly WorkerNameEditFormModel _model;

        /// <summary>
        /// Constructor of WorkerNameEditFormViewModel.
        /// </summary>
        public WorkerNameEditFormViewModel()
        {
            this._model = new WorkerNameEditFormModel();
        }
        /// <summary>
        /// Check basic information input.
        /// </summary>
        /// <param name="map">HashMap information</param>
        /// <returns>The error message id</returns>
        public string ValidateInputData(HashMap map)
        {
            string errorMessage = "";

            // Empty checks come before format checks, so a blank name reports W0032 or W0033 and
            // never the format codes. Get must not return null here, or Trim throws.
            if (string.IsNullOrEmpty(map.Get("last_name").Trim()))
            {
                errorMessage = "W0032";
                return errorMessage;
            }

            if (string.IsNullOrEmpty(map.Get("first_name").Trim()))
            {
                errorMessage = "W0033";
                return errorMessage;
            }

            // Names must be 1 to 50 characters from the full-width katakana range ァ through ー,
            // plus the full-width period, the ideographic space, and the standalone sound marks.
            if (!Regex.IsMatch(map.Get("last_name").Trim(), @"^[ァ-ー．　゛゜]{1,50}$"))
            {
                errorMessage = "W0035";
                return errorMessage;
            }

            if (!Regex.IsMatch(map.Get("first_name").Trim(), @"^[ァ-ー．　゛゜]{1,50}$"))
            {
                errorMessage = "W0036";
                return errorMessage;
            }

            // An empty string means the input is valid. Otherwise the result is the message id of
            // the first failed check.
            return errorMessage;
        }

        /// <summary>
        /// Update worker name
        /// </summary>
        /// <param name="map">map information</param>
        /// <returns>Success or failure</returns>
        public bool UpdateWorkerName(HashMap map)
        {
            bool result = false;
            try
            {
                // The update runs in a single transaction. On any exception it rolls back and
                // returns false, and the exception is only written to the console.
                CurrentCondition.CurrentDbControl.OpenDb("");
                CurrentCondition.CurrentDbControl.BeginTransaction();
                SetUserNameInMap(map);
                this._model.UpdateWorkerName(CurrentCondition.CurrentDbControl, map);

                CurrentCondition.CurrentDbControl.CommitTransaction();
                result = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                // CloseDb runs here and again in finally, so on the error path it is called twice.
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }

            return result;
        }
    }

    /// <summary>
    /// Several codes here are documented as null for a newly registered worker, so check them for
    /// null before use.
    /// </summary>
    public class WorkerEditInfo
    {
        /// <summary>
        /// 今回作業届（登録済）協力会社.
        /// 新規登録した場合は null
        /// </summary>
        public string KyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 今回作業届（登録済）支店.
        /// 新規登録した場合は null
        /// </summary>
        public string BranchCode { get; set; }

        /// <summary>
        /// 今回作業届（登録済）工事コード.
        /// 新規登録した場合は null
        /// </summary>
        public string ConstructionCode { get; set; }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WorkerEditInfo()
        {

        }

        /// <summary>
        /// 初回作業届 協力会社.
        /// 新規登録した場合は null
        /// </summary>
        public string FirstKyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 初回作業届 支店.
        /// 新規登録した場合は null
        /// </summary>
        public string FirstBranchCode { get; set; }

        /// <summary>
        /// 上位作業届 協力会社.
        /// </summary>
        public string UpperKyosaiKeiyakuCode { get; set; }
        /// <summary>
        /// 上位作業届 支店.
        /// </summary>
        public string UpperBranchCode { get; set; }

        /// <summary>
        /// 自下請 協力会社.
        /// </summary>
        public string OwnKyosaiKeiyakuCode{ get; set; }
        /// <summary>
        /// 自下請 支店.
        /// </summary>
        public string OwnBranchCode { get; set; }

        /// <summary>
        /// 受領者 協力会社.
        /// 新規登録した場合はNULL
        /// </summary>
        public string ReceiverKyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 受領者 支店.
        /// 新規登録した場合はNULL
        /// </summary>
        public string ReceiverBranchCode { get; set; }

        /// <summary>
        /// 報告者 協力会社.
        /// 新規登録した場合はNULL
        /// </summary>
        public string ReporterKyosaiKeiyakuCode { get; set; }
        /// <summary>
        /// 報告者 支店.
        /// 新規登録した場合はNULL
        /// </summary>
        public string ReporterBranchCode { get; set; }

        /// <summary>
        /// 出勤対象年月
        /// </summary>
        public string WorkingYearMonth1 { get; set; }

        /// <summary>
        /// 出勤対象年月の翌月
        /// </summary>
        public string WorkingYearMonth2 { get; set; }

        /// <summary>
        /// 翌月締日
        /// </summary>
        public string WorkingYearMonthCutoffDate { get; set; }

        /// <summary>
        /// 作業員コード.
        /// </summary>
        public string KyosaiWorkerCode { get; set; }

        /// <summary>
        /// 会社名.
        /// 元請会社の名称を設定する.
        /// </summary>
        public string OwnCompanyName { get; set; }
        
        /// <summary>
        /// 作業員編集前の姓
        /// </summary>
        public string LastNameBefore { get; set; }

        /// <summary>
        /// 作業員編集前の名
        /// </summary>
        public string FirstNameBefore { get; set; }

    }
}
