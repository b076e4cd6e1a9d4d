/*
 * Holds the persisted application settings as one XML-serializable object: the company shown in
 * the registered-company and reporting-company selection screens, the contractor and construction
 * a work report is filed against, the first-tier and upper companies, the input and output
 * folders, the last backup date, the menu type, the stamp and password options, and the log
 * settings. ApplicationSettingOperation reads this object from the settings XML and writes it
 * back, so each public property and public field here becomes an element of that file. The
 * constructor supplies the defaults for a new file and for any element missing when a file is
 * read. SetConstructionMainInformation replaces the selected report destination in a single call.
 */
namespace RensaRix.Define
{
    /// <summary>
    /// アプリケーション設定クラス
    /// </summary>
    public class ApplicationSetting
    {
        #region プロパティ

        /// <summary>登録会社情報選択画面表示事業所建退共工事現場番号（00000000）</summary>
        public string RegisteredCompanyKyosaiKeiyakuCode { get; set; }

        /// <summary>登録会社情報選択画面表示支店コード</summary>
        public string RegisteredCompanyBranchCode { get; set; }


        /// <summary>登録会社情報選択画面表示事業所枝番</summary>
        public string RegisteredCompanyBranchBusinessCode { get; set; }

        /// <summary>登録会社情報選択画面表示法人番号</summary>
        public string RegisteredCompanyCorporateNumber { get; set; }

        /// <summary>
        /// 登録会社情報選択画面表示事業所略称名
        /// </summary>
        public string RegisteredCompanyKyosaiKeiyakuName { get; set; }

        /// <summary>
        /// 登録会社情報選択画面表示事業所カナ略称名
        /// </summary>
        public string RegisteredCompanyCompanyNameAlias { get; set; }

        /// <summary>
        /// 登録会社情報選択画面表示事業所新規作成日
        /// </summary>
        public string RegisteredCompanyRegisteredAt { get; set; }

        /// <summary>
        /// 登録会社情報選択画面表示事業所タイプ
        /// </summary>
        public string RegisteredCompanyCompanyType { get; set; }


        /// <summary>就労報告書会社情報選択画面表示事業所建退共工事現場番号（00000000）</summary>
        public string ReportingCompanyKyosaiKeiyakuCode { get; set; }

        /// <summary>就労報告書会社情報選択画面表示支店コード</summary>
        public string ReportingCompanyBranchCode { get; set; }


        /// <summary>就労報告書会社情報選択画面表示事業所枝番</summary>
        public string ReportingCompanyBranchBusinessCode { get; set; }

        /// <summary>就労報告書会社情報選択画面表示法人番号</summary>
        public string ReportingCompanyCorporateNumber { get; set; }

        /// <summary>
        /// 就労報告書会社情報選択画面表示事業所略称名
        /// </summary>
        public string ReportingCompanyKyosaiKeiyakuName { get; set; }

        /// <summary>
        /// 就労報告書会社情報選択画面表示事業所カナ略称名
        /// </summary>
        public string ReportingCompanyCompanyNameAlias { get; set; }

        /// <summary>
        /// 外部ファイル作成画面の印鑑設定
        /// </summary>
        /// <remarks>ApplicationConstants.CcusStampCircleDecorationCircle or ApplicationConstants.CcusStampCircleDecorationNone</remarks>
        public string CcusStampCircleDecoration { get; set; }

        /// <summary>
        /// パスワード変更設定
        /// </summary>
        /// <remarks>EachTime or NoChange</remarks>
        public string PasswordChange { get; set; }

        /// <summary>就労報告書提出先 建退共事業所番号（00000000）</summary>
        public string SelectedContractorKyosaiKeiyakuCode { get; set; }

        /// <summary>就労報告書提出先 支店コード</summary>
        public string SelectedContractorBranchCode { get; set; }

        /// <summary>就労報告書提出先 事業所略称名</summary>
        public string SelectedContractorKyosaiKeiyakuName { get; set; }


        /// <summary>就労報告書提出先 事業所カナ略称名</summary>
        public string SelectedContractorCompanyNameAlias { get; set; }

        /// <summary>就労報告書提出先 工事コード</summary>
        public string SelectedConstructionCode { get; set; }

        /// <summary>就労報告書提出先 工事名</summary>
        public string SelectedConstructionName { get; set; }

        /// <summary>就労報告書提出先 工事略称名</summary>
        public string SelectedConstructionNameAlias { get; set; }

        /// <summary>就労報告書提出先 着工年月日</summary>
        public string SelectedConstructionStartingDate { get; set; }


        /// <summary>就労報告書提出先 完了年月日</summary>
        public string SelectedConstructionCompletionDate { get; set; }

        /// <summary>就労報告書提出先 就労報告末日</summary>
        public string SelectedConstructionCutoffDay { get; set; }

        /// <summary>就労報告書提出先 報告書種別</summary>
        public string SelectedConstructionReportType { get; set; }

        /// <summary>就労報告書提出先 電子申請</summary>
        public string SelectedConstructionElectronicApplicationStatus { get; set; }

        /// <summary>就労報告書提出先 アイコン</summary>
        public string SelectedConstructionIcon { get; set; }

        /// <summary>就労報告書提出先 就労日締切日・年月日型（yyyy/mm/dd）</summary>
        public string SelectedCutoffDateYmd { get; set; }

        /// <summary>就労報告書提出先 申請用工事コード</summary>
        public string SelectedApplicationConstructionCode { get; set; }

        /// <summary>一次事業所 事業所建退共工事現場番号（00000000）</summary>
        public string SelectedFirstKyosaiKeiyakuCode { get; set; }

        /// <summary>一次事業所 支店・工事現場コード</summary>
        public string SelectedFirstBranchCode { get; set; }

        /// <summary>一次事業所 事業所略称名</summary>
        public string SelectedFirstKyosaiKeiyakuName { get; set; }


        /// <summary>一次事業所 事業所カナ略称名</summary>
        public string SelectedFirstCompanyNameAlias { get; set; }

        /// <summary>上位事業所 事業所建退共工事現場番号（00000000）</summary>
        public string SelectedUpperKyosaiKeiyakuCode { get; set; }

        /// <summary>上位事業所 支店・工事現場コード</summary>
        public string SelectedUpperBranchCode { get; set; }

        /// <summary>上位事業所事業所略称名</summary>
        public string SelectedUpperKyosaiKeiyakuName { get; set; }

        /// <summary>上位事業所　事業所カナ略称名</summary>
        public string SelectedUpperCompanyNameAlias { get; set; }

        /// <summary>外部ファイル出力先パス</summary>
        public string OutputDirPath { get; set; }

        /// <summary>外部ファイル取込元パス</summary>
        public string InputDirPath { get; set; }

        /// <summary>最終バックアップ日</summary>
        public string LastBackUpDate { get; set; }

        /// <summary>メニュータイプ</summary>
        public string SelectedMenuType { get; set; }

        /// <summary>ログ保持期間</summary>
        public int LogRotation = 60;

        /// <summary>デバッグログ保持期間</summary>
        public int DebugLogRotation = 30;

        /// <summary>デバッグログ出力ロジックレベル</summary>
        public string DebugLogLevel = ApplicationConstants.DebugLogLevelInfo;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ApplicationSetting()
        {
            // Each identity field starts as an empty string, not null. A new settings file
            // therefore gets an empty element for each one instead of leaving it out, and a reader
            // gets "" rather than null when a saved file lacks the element.
            this.RegisteredCompanyKyosaiKeiyakuCode = "";
            this.RegisteredCompanyBranchCode = "";
            this.RegisteredCompanyBranchBusinessCode = "";
            this.RegisteredCompanyCorporateNumber = "";
            this.RegisteredCompanyKyosaiKeiyakuName = "";
            this.RegisteredCompanyCompanyNameAlias = "";
            this.RegisteredCompanyRegisteredAt = "";
            this.RegisteredCompanyCompanyType = "";
            // This group does not assign ReportingCompanyCompanyNameAlias. It starts as null, and
            // XmlSerializer leaves it out of the file until a value is set.
            this.ReportingCompanyKyosaiKeiyakuCode = "";
            this.ReportingCompanyBranchCode = "";
            this.ReportingCompanyBranchBusinessCode = "";
            this.ReportingCompanyCorporateNumber = "";
            this.ReportingCompanyKyosaiKeiyakuName = "";
            // Only the contractor code, branch, name and alias and the construction code and name
            // are cleared here. The construction name alias, dates, cutoff day, report type,
            // electronic-application status, icon, SelectedCutoffDateYmd and application
            // construction code stay null until a deserialized file or a setter fills them.
            // SetConstructionMainInformation covers all of these except SelectedCutoffDateYmd.
            this.SelectedContractorKyosaiKeiyakuCode = "";
            this.SelectedContractorBranchCode = "";
            this.SelectedContractorKyosaiKeiyakuName = "";
            this.SelectedContractorCompanyNameAlias = "";
            this.SelectedConstructionCode = "";
            this.SelectedConstructionName = "";
            // The first-tier and upper company fields are cleared to empty strings.
            // SetConstructionMainInformation never touches them, so they change only through their
            // own setters or from a loaded file.
            this.SelectedFirstKyosaiKeiyakuCode = "";
            this.SelectedFirstBranchCode = "";
            this.SelectedFirstKyosaiKeiyakuName = "";
            this.SelectedFirstCompanyNameAlias = "";
            this.SelectedUpperKyosaiKeiyakuCode = "";
            this.SelectedUpperBranchCode = "";
            this.SelectedUpperKyosaiKeiyakuName = "";
            this.SelectedUpperCompanyNameAlias = "";
            // A new setting uses the "Circle" stamp decoration and the "EachTime" password option.
            // A loaded file overrides both whenever it contains those elements.
            this.CcusStampCircleDecoration = ApplicationConstants.CcusStampCircleDecorationCircle;
            this.PasswordChange = ApplicationConstants.PasswordChangeEachTime;
            // The folder paths, the last backup date and the menu type start empty. An empty
            // SelectedMenuType is not equal to ApplicationConstants.NoMenuSelected ("0"), so a
            // comparison against that constant does not match a new setting. An empty
            // LastBackUpDate holds no date to parse.
            this.OutputDirPath = "";
            this.InputDirPath = "";
            this.LastBackUpDate = "";
            this.SelectedMenuType = "";

        }


        /// <summary>
        /// メイン情報を一括Setを行う。
        /// </summary>
        /// <param name="primaryKyosaiKeiyakuCode">事業所建退共工事現場番号（00000000）</param>
        /// <param name="primaryBranchCode">支店コード</param>
        /// <param name="primaryKyosaiKeiyakuName">事業所略称名</param>
        /// <param name="primaryKyoasaiKeiyakuNameAlias">事業所カナ略称名</param>
        /// <param name="constructionCode">工事コード</param>
        /// <param name="constructionName">工事名</param>
        /// <param name="constructionNameAlias">工事略称名</param>
        /// <param name="startingDate">着工年月日</param>
        /// <param name="completionDate">完了年月日</param>
        /// <param name="cutoffDay">就労報告末日</param>
        /// <param name="reportType">報告書種別</param>
        /// <param name="electronicApplicationStatus">電子申請</param>
        /// <param name="icon">アイコン画像ファイル名</param>
        /// <param name="applicationConstructionCode">申請用工事コード</param>
        public void SetConstructionMainInformation(
            string primaryKyosaiKeiyakuCode,
            string primaryBranchCode,
            string primaryKyosaiKeiyakuName,
            string primaryKyoasaiKeiyakuNameAlias,
            string constructionCode,
            string constructionName,
            string constructionNameAlias,
            string startingDate,
            string completionDate,
            string cutoffDay,
            string reportType,
            string electronicApplicationStatus,
            string icon,
            string applicationConstructionCode)
        {
            // Arguments are stored exactly as passed, with no validation or trimming, so a null
            // argument replaces the old value with null. The primary* arguments fill the
            // SelectedContractor* properties, not the Registered or Reporting ones.
            this.SelectedContractorKyosaiKeiyakuCode = primaryKyosaiKeiyakuCode;
            this.SelectedContractorBranchCode = primaryBranchCode;
            this.SelectedContractorKyosaiKeiyakuName = primaryKyosaiKeiyakuName;
            this.SelectedContractorCompanyNameAlias = primaryKyoasaiKeiyakuNameAlias;
            // Nothing here writes to disk; the new values are persisted only when this object is
            // passed to ApplicationSettingOperation.SaveXmlFile. SelectedCutoffDateYmd and the
            // first-tier and upper company properties keep whatever they held before this call.
            this.SelectedConstructionCode = constructionCode;
            this.SelectedConstructionName = constructionName;
            this.SelectedConstructionNameAlias = constructionNameAlias;
            this.SelectedConstructionStartingDate = startingDate;
            this.SelectedConstructionCompletionDate = completionDate;
            // The cutoffDay string goes to SelectedConstructionCutoffDay, which is a different
            // property from the yyyy/mm/dd value in SelectedCutoffDateYmd.
            this.SelectedConstructionCutoffDay = cutoffDay;
            // ApplicationConstants defines the values "1"/"2" (daily/monthly) for the report type
            // and "Y"/"N" for the electronic-application status. Nothing here checks that the
            // arguments match them.
            this.SelectedConstructionReportType = reportType;
            this.SelectedConstructionElectronicApplicationStatus = electronicApplicationStatus;
            // ApplicationConstants defines the icon identifiers "self", "prime", "first" and
            // "second". Any other string is stored unchanged.
            this.SelectedConstructionIcon = icon;
            this.SelectedApplicationConstructionCode = applicationConstructionCode;
        }

    }// クラス end
}
