/*
 * Shows one worker's code, names, stamp total and adjustment count from the
 * WorkingHistoryMemoEditInfo given to the constructor, and lets the user change only the memo. OK
 * compares the box text with the original memo. When they differ, OK writes a cleaned memo into
 * the HashMap the caller stored under "HashMapForCondition" and sets IsWorkingHistoryMemoUpdated;
 * either way the form then closes. Cancel closes without touching the map or the flag.
 */
using System;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2207;
using NLog;

// ===============================================
//クラス概要：就労実績のメモ編集 フォーム
//
//クラス用途：就労実績のメモの編集を行う（V2112新規）
//
//注意事項：なし
// ===============================================
namespace RensaRix.View.Ver2207
{
    public partial class WorkingHistoryMemoEditForm : SizableBaseForm
    {
        private readonly WorkingHistoryMemoEditFormViewModel _viewModel;
        /// <summary>
        /// Read by LoadForm to fill the controls and by MemoInputOK for the original memo to
        /// compare against.
        /// </summary>
        private WorkingHistoryMemoEditInfo _workingHistoryMemoEditInfo;

        /// <summary>
        /// メモ更新フラグ
        /// </summary>
        public bool IsWorkingHistoryMemoUpdated { get; set; }

        /// <summary>
        /// Map
        /// </summary>
        public HashMap Map { get; set; }


        #region コンストラクタ


        public WorkingHistoryMemoEditForm(WorkingHistoryMemoEditInfo workingHistoryMemoEditInfo)
        {
            InitializeComponent();
            _viewModel = new WorkingHistoryMemoEditFormViewModel();
            // Starts false and is set true only in MemoInputOK, so a caller sees false after
            // Cancel or after OK with an unchanged memo.
            IsWorkingHistoryMemoUpdated = false;
            // The caller must place a HashMap under "HashMapForCondition" before OK is pressed
            // with a changed memo.
            Map = new HashMap();
            _workingHistoryMemoEditInfo = workingHistoryMemoEditInfo;
            InitializeDelegatedAction();
        }
        #endregion

        #region イベント

        //Logger クラスのインスタンスを取得
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// フォーム初期表示時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkingHistoryMemoEditForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryMemoEditForm.WorkingHistoryMemoEditForm_Load ");
            LoadForm();
        }

        /// <summary>
        /// OKボタン押下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonOK_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryMemoEditForm.UiButtonOK_Click ");
            MemoInputOK();
        }

        /// <summary>
        /// キャンセルボタン押下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryMemoEditForm.UiButtonClose_Click ");
            // Closes directly, leaving Map and IsWorkingHistoryMemoUpdated as they were.
            Close();
        }

        #endregion

        #region デリゲート

        private void InitializeDelegatedAction()
        {
            try
            {
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // Rethrown after console output, so construction fails instead of continuing
                // without the subscription.
                throw;
            }
        }

        /// <summary>
        /// コールバック用デリゲート
        /// </summary>
        /// <param name="e"></param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // No DelegateNumber has its own branch; each event falls to default and is ignored.
            switch (e.DelegateNumber)
            {

                default:
                    break;
            }
        }
        #endregion

        #region 表示処理
        /// <summary>
        /// フォーム表示処理
        /// </summary>
        private void LoadForm()
        {
            // The stored worker code is shown after formatting by
            // ApplicationCommon.GetKyosaiWorkerCodeWithHyphen.
            uiLabelWorkerNumber.Text = ApplicationCommon.GetKyosaiWorkerCodeWithHyphen(_workingHistoryMemoEditInfo.KyosaiWorkerCode);
            uiTextLastName.Text = _workingHistoryMemoEditInfo.LastName;
            uiTextFirstName.Text = _workingHistoryMemoEditInfo.FirstName;
            uiTextTotalStamps.Text = _workingHistoryMemoEditInfo.SummaryStamps;
            uiTextAdjustmentDays.Text = _workingHistoryMemoEditInfo.AdjustmentDays;
            // The memo box's MaxLength of 200 limits typing only, not this assignment, so a longer
            // stored memo is shown in full.
            uiTextMemo.Text = _workingHistoryMemoEditInfo.Memo;
        }
        #endregion
        #region 共通メソッド
        /// <summary>
        /// フォームを閉じます
        /// </summary>
        private void CloseForm()
        {
            Close();
        }



        /// <summary>
        /// 入力チェック処理
        /// </summary>
        private void MemoInputOK()
        {


            // The check uses the raw box text, but the stored value is trimmed and passed through
            // ApplicationCommon.RemoveLF. Adding only trailing spaces therefore still counts as a
            // change, even though the saved text then equals the original.
            if (!_workingHistoryMemoEditInfo.Memo.Equals(uiTextMemo.Text))
            {
                ((HashMap)Map.GetObject("HashMapForCondition")).Put("memo", ApplicationCommon.RemoveLF(uiTextMemo.Text.Trim())); 
                //メモのみの変更なら更新できるようにする場合Trueを
                IsWorkingHistoryMemoUpdated = true;
            }

            // Reached whether or not the memo changed, so OK without an edit leaves the caller's
            // map and flag the same as Cancel does.
            CloseForm();
        }
        #endregion
    }

}
