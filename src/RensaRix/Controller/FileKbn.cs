namespace RensaRix.Controller
{
    /// <summary>
    /// 帳票出力のファイル種類（OutputDesignatedFileFormModel.ExportForExcelFile の出力区分）
    /// </summary>
    public enum FileKbn
    {
        /// <summary>Excel</summary>
        Kind_excel = 1,

        /// <summary>PDF</summary>
        Kind_pdf = 2
    }

    /// <summary>
    /// 帳票出力の様式（OutputDesignatedFileFormModel.ExportForExcelFile の様式区分）
    /// </summary>
    public enum FormKbn
    {
        /// <summary>事務委託Excel様式３号</summary>
        CERTIFICATE_FORM3 = 5
    }
}
