/*
 * Holds the integer notification numbers that screens match by name against the numbers their
 * ViewModels send. The groups reuse values: 12 is both
 * DelegateExecutionFaildConstructionDeploymentCompetion and
 * Delegate.ConstructionTreeFormViewModel.DeleteConstructionTree, and 101 and 102 occur in both
 * AppRelease and DelegeteMessageType. A received number therefore means something only within the
 * group for the screen that sent it. The int constants are compared directly, while the enums give
 * each screen its own type to switch on.
 */
namespace RensaRix.ViewModel
{
    /// <summary>
    /// 基底ViewModel：画面が名前で受ける通知番号（値は各ViewModelが送る通知番号）
    /// </summary>
    public partial class BaseViewModel
    {
        #region 工事情報展開画面（ConstructionDeploymentFormViewModelの通知番号）
        // 画面読込完了（通知なし）
        public const int DelegateLoadFormCompetion = 0;
        // EventShowProgressBarOnConstructionZip
        public const int DelegateConstructionDeploymentStart = 2;
        // EventFileGenerationDone
        public const int DelegateConstructionDeploymentCompetion = 1;
        // EventCloseProgressBar
        public const int DelegateExecutionFaildConstructionDeploymentCompetion = 12;
        // ErrorOutputFile（DelegateStringに内容）
        public const int DelegateOutputMessage = 3006;
        #endregion

        #region 施工体制確認画面（ConstructionTreeFormViewModelの通知番号）
        /// <summary>
        /// 画面別の通知番号
        /// </summary>
        public class Delegate
        {
            /// <summary>
            /// Nested in the Delegate class, so code refers to it as
            /// BaseViewModel.Delegate.ConstructionTreeFormViewModel. Its 0 and 1 overlap
            /// DelegateLoadFormCompetion and DelegateConstructionDeploymentCompetion above. A
            /// handler must switch only on the numbers from this screen.
            /// </summary>
            public enum ConstructionTreeFormViewModel
            {
                // EventSearchComplete
                SearchConstructionTreeExist = 0,
                // EventSearchConstructionTreeZero
                SearchConstructionTreeNoDataFound = 1,
                // EventShownProgressBarSerching
                SearchConstructionTree = 10,
                // EventShownProgressBarDeleting
                DeleteStart = 11,
                // EventCloseWaitDialog
                DeleteConstructionTree = 12,
                // iErrorOther
                SearchConstructionTreeException = 9999,
            }
        }

        /// <summary>
        /// 施工体制確認画面の削除結果
        /// </summary>
        public enum AppRelease
        {
            // EventDeleteConstructionTreeComplete
            DeleteConstructionTreeException = 100,
            // EventDeleteWorkingHistoryComplete
            DeleteConstructionTreeAfterSuccess = 101,
            // EventDeleteCencel
            DeleteConstructionTreeSuccess = 102,
            // EventDeleteFailed
            DeleteFail = 9000,
        }
        #endregion

        #region 被共済者一覧画面（WorkerListFormViewModelの通知番号）
        /// <summary>
        /// 被共済者一覧画面への通知番号
        /// </summary>
        public enum DelegeteMessageType
        {
            // CmdFetchNewData
            RefilFilterAction = 2,
            // InfoDeleteWorkerSuccess
            DeleteWorkerSuccess = 105,
            // InfoGenerateFileDone
            OutEasyFileSuccess = 131,
            // ConfirmSaveWorkerInfo
            ConfirmMessageWorkerCode = 1003,
            // ConfirmAddQrCodeData
            ConfirmMessageBookCount = 1006,
            // ConfirmDeleteWorker
            ConfirmDeleteWorker = 1099,
            // EventNoDataFound
            TargetDataDoesNotExist = 2025,
            // WarnCannotAddQrCodeData
            DoneActionDelegator = 2027,
            // WarnWorkerAlreadyRegistered
            InValidChecker = 2040,
            // WarnNoWorkerSelected
            NoTargetWorker = 2053,
            // ErrorDeleteWorkerFailed
            WorkerNotFound = 3011,
            // ErrorOutputFile
            OutEasyFileFailure = 3040,
            // EventShowProgressBarOnLoading
            ShowWaitDialog = 4001,
            // WorkerListFormViewModelからは送られない
            FilledNameAlready = 2126,
            /// <summary>
            /// These three sit under the "not sent" note above and have no mapped event name. Every
            /// value in this enum is distinct (5 through 4001), which a switch with a case per
            /// member depends on: two members sharing a value would make duplicate case labels.
            /// </summary>
            DeleteWorkerFailure = 108,
            SystemException = 3009,
            SomethingIsRegistered = 5,
            // CheckExistsWorkerの戻り値：NotExistsWorker
            ConfirmMessageFindTarget = 101,
            // CheckExistsWorkerの戻り値：ExistsWorker
            ConfirmMessageDuplicat = 102,
        }
        #endregion

        #region CCUS就業履歴Excel5号様式変換画面
        /// <summary>
        /// CCUS就業履歴Excel5号様式変換画面への通知番号
        /// </summary>
        public enum DelegateNumber
        {
            /// <summary>
            /// Only the first member has an explicit value, so the rest follow on as 2 to 5 in
            /// declaration order. Inserting or reordering a member changes the numbers of all
            /// members after it.
            /// </summary>
            KnDialogDisplay = 1,
            AddOperationReportLog,
            ShowOutputMessage,
            ShowDataGrid,
            SearchTemp,
        }
        #endregion
    }
}
