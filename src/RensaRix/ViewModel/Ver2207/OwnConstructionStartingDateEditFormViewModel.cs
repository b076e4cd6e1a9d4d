/*
 * Creates its own OwnConstructionStartingDateEditFormModel in the constructor and keeps it in a
 * read-only field, adding no other members to BaseViewModel.
 */
using RensaRix.Model.Ver2207;

namespace RensaRix.ViewModel.Ver2207
{
    /// <summary>
    /// 自社工事の工事開始日入力 ビューモデル
    /// </summary>
    public class OwnConstructionStartingDateEditFormViewModel : BaseViewModel
    {
        private readonly OwnConstructionStartingDateEditFormModel _model;

        public OwnConstructionStartingDateEditFormViewModel()
        {
            _model = new OwnConstructionStartingDateEditFormModel();
        }
    }
}
