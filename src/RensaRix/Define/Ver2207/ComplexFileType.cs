/*
 * Exposes the CCUS file type constant ThreedayLabor, which is defined from
 * CorporateNumberComplexData.CcusBulkImportPrimary so that both names always hold one value. It
 * also lists the corporate-number grid columns in display order; since the enum uses default
 * values, Number is 0 and Address is 12.
 */
namespace RensaRix.Define.Ver2207
{
    /// <summary>
    /// CCUSファイル種類区分（CorporateNumberComplexData.CcusFileType の値）
    /// </summary>
    public static class ComplexFileType
    {
        /// <summary>現場前（元請に紐づける一括取込）</summary>
        public const int ThreedayLabor = CorporateNumberComplexData.CcusBulkImportPrimary;
    }

    /// <summary>
    /// 法人番号入力画面のグリッドの列（表示順）
    /// </summary>
    public enum CorporateNumberInputDataGridViewColumnHeaderNames
    {
        Number,
        ImportAvailability,
        CcusCompanyId,
        CompanyName,
        TotalDays,
        NonTargetImportFlag,
        ImportToPrimeFlag,
        InputNumberFlag,
        CorporateNumber,
        KyosaiKeiyakuCode,
        OfficeSearchResult,
        PostalCode,
        Address
    }
}
