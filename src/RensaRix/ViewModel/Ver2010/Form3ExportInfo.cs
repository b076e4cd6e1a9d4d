namespace RensaRix.ViewModel.Ver2010
{
	/// <summary>
	/// Form3の出力情報を格納するクラス
	/// </summary>
	public class Form3ExportInfo
	{
		/// <summary>
		/// PDF変換フラグ (true:PDF形式 false:Excel形式)
		/// </summary>
		public bool FlgPdf { get; set; }

		/// <summary>
		/// 出力ディレクトリパス
		/// </summary>
		public string OutputDirPath { get; set; }

		/// <summary>
		/// ファイル名
		/// </summary>
		public string ExportFileName { get; set; }

		/// <summary>
		/// 報告日(年)
		/// </summary>
		public string ReportingDateYear { get; set; }

		/// <summary>
		/// 報告日(月)
		/// </summary>
		public string ReportingDateMonth { get; set; }

		/// <summary>
		/// 報告日(日)
		/// </summary>
		public string ReportingDateDay { get; set; }

		/// <summary>
		/// 期別工事の共済保険関係成立届出済表の共済保険名称
		/// </summary>
		public string KyosaiKeiyakuName { get; set; }

		/// <summary>
		/// 工事名称
		/// </summary>
		public string ConstructionName { get; set; }

		/// <summary>
		/// 工事の上４桁
		/// </summary>
		public string ConstructionCode { get; set; }
		
		/// <summary>
		/// 工事の下２桁と、枝番の上１桁
		/// </summary>
		public string KyosaiKeiyakuNameUnder { get; set; }

		/// <summary>
		/// 工事の装置号機
		/// </summary>
		public string KyosaiKeiyakuCode1 { get; set; }

		/// <summary>
		/// 枝番の下１(2)桁
		/// </summary>
		public string KyosaiKeiyakuCode2 { get; set; }

		/// <summary>
		/// CCUS事業所ID
		/// </summary>
		public string CcusCompanyId { get; set; }

		/// <summary>
		/// サイトID
		/// </summary>
		public string SiteId { get; set; }

		/// <summary>
		/// 延人数
		/// </summary>
		public string SumWorkers { get; set; }

		/// <summary>
		/// 延労働日数
		/// </summary>
		public string SumWorkingDay { get; set; }

		/// <summary>
		/// 就労予定期間開始年
		/// </summary>
		public string ConstructionKoukiFromDateYear { get; set; }

		/// <summary>
		/// 就労予定期間開始月
		/// </summary>
		public string ConstructionKoukiFromDateMonth { get; set; }

		/// <summary>
		/// 就労予定期間開始日
		/// </summary>
		public string ConstructionKoukiFromDateDay { get; set; }

		/// <summary>
		/// 就労予定期間終了年
		/// </summary>
		public string ConstructionKoukiToDateYear { get; set; }

		/// <summary>
		/// 就労予定期間終了月
		/// </summary>
		public string ConstructionKoukiToDateMonth { get; set; }

		/// <summary>
		/// 就労予定期間終了日
		/// </summary>
		public string ConstructionKoukiToDateDay { get; set; }

		/// <summary>
		/// 報告月
		/// </summary>
		public string ReportingMonth { get; set; }

		/// <summary>
		/// 工事完了日年
		/// </summary>
		public string ConstructionCompletionDateYear { get; set; }

		/// <summary>
		/// 工事完了日月
		/// </summary>
		public string ConstructionCompletionDateMonth { get; set; }

		/// <summary>
		/// 工事完了日日
		/// </summary>
		public string ConstructionCompletionDateDay { get; set; }

		/// <summary>
		/// 報告対象月初日
		/// </summary>
		public string ReportingStartDay { get; set; }

		/// <summary>
		/// 報告対象月末日
		/// </summary>
		public string ReportingEndDay { get; set; }

		/// <summary>
		///  未入力退場を出力する場合
		/// </summary>
		public bool IsMikanyu { get; set; }
		
	}
}
