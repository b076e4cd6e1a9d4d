namespace ExcelCreateTools
{
    /// <summary>
    /// ExcelCreate の戻り値と StartTran の対象シート指定
    /// </summary>
    public static class Define
    {
        /// <summary>ExcelCreate のメソッドの戻り値（正常は iNormal と同じ 0、それ以外は 40xx などのエラーコード）</summary>
        public enum EXCEL_RESULT
        {
            /// <summary>正常終了</summary>
            RetOK = 0,
        }

        /// <summary>StartTran の対象シート番号</summary>
        public enum TranKbn
        {
            /// <summary>先頭シート</summary>
            tkSSheet = 0,
        }
    }
}
