namespace RensaRix.Model.Ver2010
{
    /// <summary>
    /// 処理結果のエラーコード
    /// </summary>
    public enum EnumErrorMessageCode
    {
        /// <summary>ファイルへのアクセス権限がない（書き込めない）</summary>
        ErrorCode_2006 = 2006
    }
}
