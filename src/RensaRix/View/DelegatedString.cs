using RensaRix.ViewModel;

namespace RensaRix.View
{
    /// <summary>
    /// 工事一覧画面が受け取るデリゲート通知番号（ConstructionListFormViewModel の通知番号）
    /// </summary>
    public static class DelegatedString
    {
        /// <summary>リスト表示への移行</summary>
        public const int TransitionShowList = ConstructionListFormViewModel.InfoRefreshDataGrid;

        /// <summary>未選択のエラーメッセージ出力</summary>
        public const int OutputErrorMessage = ConstructionListFormViewModel.WarnNoConstructionSelected;

        /// <summary>削除確認</summary>
        public const int DeleteConfirm = ConstructionListFormViewModel.ConfirmDeleteConstruction;

        /// <summary>削除通知</summary>
        public const int DeleteNotification = ConstructionListFormViewModel.DeleteConstructionDone;

        /// <summary>削除エラー通知</summary>
        public const int DeleteErrorNotification = ConstructionListFormViewModel.DeleteConstructionFailed;

        /// <summary>取込完了</summary>
        public const int ImportSucceeded = ConstructionListFormViewModel.EventShowData;

        /// <summary>取込中</summary>
        public const int ImportProgress = ConstructionListFormViewModel.EventShowProgressBarOnLoading;

        /// <summary>取込データなし</summary>
        public const int ImportError = ConstructionListFormViewModel.EventNoDataFound;
    }
}
