namespace RensaRix.Model.Ver2103
{
    /// <summary>
    /// 帳票出力の様式（OutputDesignatedFileFormModel.ExportForExcelFile の様式区分）
    /// </summary>
    public enum ReportFormKind
    {
        /// <summary>工事別共済証紙受払簿032号</summary>
        CertificateStampReceiptPaymentReportForEachConstruction = 6
    }

    /// <summary>
    /// 帳票出力のファイル種類（OutputDesignatedFileFormModel.ExportForExcelFile の出力区分）
    /// </summary>
    public static class OutputFileType
    {
        /// <summary>Excel</summary>
        public const int EXCEL = 1;

        /// <summary>PDF</summary>
        public const int PDF = 2;
    }
}
