namespace RensaRix.View.Ver2207
{
    /// <summary>
    /// サイズ変更でき、既定のサイズで開く画面の基底クラスです。
    /// </summary>
    public class SizableDefaultSizeBaseForm : SizableBaseForm
    {
    }
}
