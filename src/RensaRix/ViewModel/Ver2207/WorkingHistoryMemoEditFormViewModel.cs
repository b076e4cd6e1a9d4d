/*
 * Builds a WorkingHistoryMemoEditFormModel once in the constructor and keeps it in a read-only
 * field, adding nothing else to BaseViewModel.
 */
using RensaRix.Model.Ver2207;

namespace RensaRix.ViewModel.Ver2207
{
    /// <summary>
    /// 就労実績のメモ編集 ビューモデル
    /// </summary>
    public class WorkingHistoryMemoEditFormViewModel : BaseViewModel
    {
        private readonly WorkingHistoryMemoEditFormModel _model;

        public WorkingHistoryMemoEditFormViewModel()
        {
            _model = new WorkingHistoryMemoEditFormModel();
        }
    }
}
