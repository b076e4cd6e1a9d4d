namespace RensaRix.Model
{
    /// <summary>
    /// 帳票の様式（OutputDesignatedFileFormModel.ExportForExcelFile の様式区分）
    /// </summary>
    public enum FormType
    {
        /// <summary>事務委託Excel様式２号</summary>
        Form2 = 1,

        /// <summary>事務委託Excel様式４号</summary>
        Form4 = 2,

        /// <summary>事務委託Excel様式５号</summary>
        Form5 = 3,

        /// <summary>事務委託Excel様式６号</summary>
        Form6 = 4,

        /// <summary>様式２号＋４号＋５号＋６号</summary>
        ALL = 99,

        /// <summary>Excel様式５号一覧ファイル（土木用）</summary>
        Form5ForInput = 103,

        /// <summary>Excel様式５号一覧ファイル（建築用）</summary>
        Form5ForInput1 = 1031
    }

    /// <summary>
    /// 帳票の出力形式（OutputDesignatedFileFormModel.ExportForExcelFile の出力区分）
    /// </summary>
    public enum OutputKind
    {
        /// <summary>Excel</summary>
        Excel = 1,

        /// <summary>PDF</summary>
        PDF = 2,

        /// <summary>Excel と PDF</summary>
        ExcelPdf = 3
    }
}
