using System;

namespace RensaRix.ViewModel.Ver2103
{
    /// <summary>
    /// 画面ViewModelから画面へ渡すイベント引数
    /// （JvConstructionProrationForm の出力フォルダ処理要求イベントの引数型。追加の値は持たない）
    /// </summary>
    public class ScreenViewModelEventArgs : EventArgs
    {
    }
}
