using System.Windows.Forms;

namespace RensaRix.Define
{
	/// <summary>
	/// アプリケーション全体で使用する定数
	/// </summary>
	public class ApplicationConstants
	{

		#region アプリ固有定数


		/// <summary>
		/// 実行モード
		/// </summary>
		public enum APP_ENV
		{
			/// <summary>
			/// 本番
			/// </summary>
			Production,
			/// <summary>
			/// 開発
			/// </summary>
			Development
		}

		/// <summary>
		/// ツール動作モード
		/// </summary>
		public enum RunMode
		{
			/// <summary>
			/// 通常の実行モード
			/// </summary>
			NormalMode,
			/// <summary>
			/// CCUSモード
			/// </summary>
			CcusMode
		}

		/// <summary>
		/// ソフトの無料期間有効日付
		/// </summary>
		public const string ExpireDateTime = "2026/12/31 23:59:59";

		/// <summary>
		/// 金額計算改訂日
		/// </summary>
		public const string AmountSystemAmendmentDate = "2021/10/01";
		/// <summary>
		/// 掛け金計算日単価(改訂前)
		/// </summary>
		public const int UnitPriceOriginal = 310;
		/// <summary>
		/// 掛け金計算日単価(改訂後)
		/// </summary>
		public const int UnitPriceAfter202110 = 320;
		/// <summary>
		/// 起動用実行ファイル名
		/// </summary>
		public const string StartExecFileName = "就労実績報告作成ツール.exe";
		/// <summary>
		/// 現場情報DBを開閉するときの呼び出し元名（ログ用）
		/// </summary>
		public const string DefaultDBName = "current";
		/// <summary>
		/// ダイアログフィルター名
		/// </summary>
		public const string FilterPhrase = "実行ファイル|就労実績報告作成ツール.exe";

		/// <summary>
		/// マイグレーション実施可能最低バージョン
		/// </summary>
		public const string MigrationEnableVersion = "2002";

		#region フォルダ周りの処理で使用する文字列

		/// <summary>
		/// アプリ実行ファイル名
		/// </summary>
		public const string F45Exe = "f45.exe";

		/// <summary>
		///ファイルパス区切り
		/// </summary>
		public const string WinDirSeparater = "\\";

		/// <summary>
		///アプリ実行ファイルのパス
		/// </summary>
		public const string F45RelationalPath = "app" + WinDirSeparater + "system" + WinDirSeparater + "f45.exe";
		/// <summary>
		/// 設定XMLファイルの相対パス
		/// </summary>
		public const string SettingXmlFileRelationalPath = "appdata" + WinDirSeparater + "setting" + WinDirSeparater + "setting.xml";

		/// <summary>
		/// DBインデックスファイル
		/// </summary>
		public const string IndexDirRelationalPath = "appdata" + WinDirSeparater + "index";

		#endregion //#region フォルダ周りの処理で使用する文字列

		#region ディレクトリ名・ファイル名関連

		/// <summary>
		/// マイグレーション実施可能最低バージョン
		/// </summary>
		public const string MigrationEnableVersion1 = "2201";

		/// <summary>
		/// マイグレーション実施可能最低バージョン
		/// </summary>
		public const string MigrationEnableVersion2 = "2207";

		/// <summary>
		/// マイグレーション実施可能最低バージョン
		/// </summary>
		public const string MigrationEnableVersion3 = "2303";

		/// <summary>
		/// マイグレーション実施可能最低バージョン
		/// </summary>
		public const string MigrationEnableVersion4 = "2308";


		/// <summary>
		/// DBパスワード（現状未設定）
		/// </summary>
		public const string DbPassword = "";

        #endregion //#region ディレクトリ名・ファイル名関連

        #region 建退共発行リンク関連

        /// <summary>
        /// 建退共-WEBシステムリンク：事業所・工事現場検索URL
        /// </summary>
        public const string WebLinkKentaikyoSearchUrl = @"http://www.kentaikyo.taisyokukin.go.jp/k_koukai/htdocs/public_html/pc/keiyaku/";

		#endregion

		#region メッセージリスト関連

		/// <summary>
		/// メッセージリストのリソース名
		/// </summary>
		public const string XmlMessageResourceName = "RensaRix.Define.messages.xml";

		#endregion

		#endregion //#region アプリ固有定数

		#region アプリ・ディレクトリ名・ファイル名関連

		/// <summary>アプリケーション名</summary>
		public const string ApplicationName = "RensaRix";

		/// <summary>アプリケーションデータディレクトリ</summary>
		public const string AppDataDirectoryName = "appdata";

		/// <summary>会社ディレクトリ名</summary>
		public const string CompaniesDirectoryName = "companies";

		/// <summary>建設現場ディレクトリ名</summary>
		public const string ConstructionsDirectoryName = "constructions";

		/// <summary>DBインデックスディレクトリ名</summary>
		public const string IndexDirectoryName = "index";

		/// <summary>ログディレクトリ名</summary>
		public const string LogDirectoryName = "logs";

		/// <summary>設定ディレクトリ名</summary>
		public const string SettingDirectoryName = "setting";

		/// <summary>一時ディレクトリ名</summary>
		public const string TemporaryDirectoryName = "temp";

		/// <summary>外部ファイルディレクトリ名</summary>
		public const string IoFilesDirectoryName = "iofiles";

		/// <summary>取込ディレクトリ名</summary>
		public const string ImportDirectoryName = "import";

		/// <summary>作成先ディレクトリ名</summary>
		public const string ExportDirectoryName = "export";

		/// <summary>現在使用中DBファイル名</summary>
		public const string CurrentDbFileName = "current.sqlite3";

		/// <summary>インデックスDBファイル名</summary>
		public const string IndexDbFileName = "index.sqlite3";

		/// <summary>初期登録DBファイル名</summary>
		public const string DefaultCompanyDbFileName = "_defaultCompany.sqlite3";

		/// <summary>初期登録DBファイル名</summary>
		public const string DefaultConstructionDbFileName = "_defaultConstruction.sqlite3";

		/// <summary>一時利用DBファイル名</summary>
		public const string TemporaryDbFileName = "temporary.sqlite3";

		/// <summary>DBファイル拡張子</summary>
		public const string DbFileExtention = ".sqlite3";

		/// <summary>アプリケーション配置場所</summary>
		/// <remarks>固定場所ではなく EXEファイル位置から取得できることが判明したため利用しない。</remarks>
		public const string AppDirectoryName = "app";

		/// <summary>アプリディレクトリ名</summary>
		public const string SystemDirectoryName = "system";

		/// <summary>アプリ通常ファイルディレクトリ名</summary>
		public const string SystemFilesDirectoryName = "sysfiles";

		/// <summary>アプリ郵便番号ディレクトリ名</summary>
		public const string PostCodeDirectoryName = "postCode";

		/// <summary>アプリ官公署ディレクトリ名</summary>
		public const string OfficeDirectoryName = "office";

		/// <summary>
		/// アプリケーション更新時使用一時フォルダ
		/// </summary>
		public const string AppDataTemporaryDirectory = "appdata.tmp";

		#endregion //#region アプリ･ディレクトリ名･ファイル名関連

		#region フォーム関連初期値

		/// <summary>初期起動画面幅(左端・右端のボーダー分を含まない絶対値)</summary>
		public const int BasicWindowSizeWidth = 1280;

		/// <summary>初期起動画面高(上下の枠を含まない絶対値)</summary>
		public const int BasicWindowSizeHeight = 700;

		/// <summary>最小画面高(上下の枠を含まない絶対値)</summary>
		public const int MinimumWindowSizeHeight = 300;

		/// <summary>ハイフン</summary>
		public const string Hyphen = "-";

		/// <summary>半角スペース</summary>
		public const string Space = " ";

		/// <summary>全角スペース</summary>
		public const string Space2 = "　";

		/// <summary>アンダーズコア</summary>
		public const string UnderBar = "_";

		#endregion //#region フォーム関連初期値

		#region フォーム定数

		/// <summary>初期起動</summary>
		public const int InitialStarting = 1;

		/// <summary>新規作成</summary>
		public const int NewRecord = 2;

		/// <summary>参照</summary>
		public const int Reference = 3;

		/// <summary>編集</summary>
		public const int EditRecord = 4;

		/// <summary>ＣＣＵＳ処理時の印確認文末尾文字列</summary>
		public const string CcusStampCircleDecorationCircle = @"Circle";

		/// <summary>ＣＣＵＳ処理時の印確認文末尾文字列</summary>
		public const string CcusStampCircleDecorationNone = @"None";

		/// <summary>パスワード変更設定：毎回</summary>
		public const string PasswordChangeEachTime = @"EachTime";

		/// <summary>パスワード変更設定：変更なし</summary>
		public const string PasswordChangeNoChange = @"NoChange";
		#endregion

		#region 日付関連文字列

		/// <summary>日時 年月日足りない部分0詰め</summary>
		/// <remarks>yyyy/MM/dd HH:mm:ss</remarks>
		public const string YmdhmsLong = "yyyy/MM/dd HH:mm:ss";

		/// <summary>日時時刻フォーマット</summary>
		/// <remarks>yyyyMMddHHmmss</remarks>
		public const string YmdhmsShort = "yyyyMMddHHmmss";

		/// <summary>日時時刻フォーマット</summary>
		/// <remarks>yyyy/MM/dd</remarks>
		public const string YmdLong = "yyyy/MM/dd";

		/// <summary>日時 年月日足りない部分0詰め</summary>
		/// <remarks>yyyyMMdd</remarks>
		public const string YmdShort = "yyyyMMdd";

		/// <summary>時刻フォーマット</summary>
		/// <remarks>HH:mm:ss</remarks>
		public const string HmsLong = "HH:mm:ss";

		#endregion // 日付関連文字列

		#region 電子申請可能フラグ定数

		/// <summary>電子申請可能</summary>
		public const string ElectronicApplicationStatusDenshi = "Y";

		/// <summary>紙のみ</summary>
		public const string ElectronicApplicationStatusShoshi = "N";

		#endregion

		#region データ入力種別
		/// <summary>データ入力種別：手入力</summary>
		public const string InputTypeManual = "1";

		/// <summary>データ入力種別：CCUS形式1</summary>
		public const string InputTypeCcusType1 = "2";

		/// <summary>データ入力種別：共通フォーマット</summary>
		public const string InputTypeCommon = "6";

		/// <summary>データ入力種別：独自フォーマット</summary>
		public const string InputTypeDokuji = "7";

		#endregion //データ入力種別

		#region 委託契約同意フラグ

		/// <summary>委託契約合意</summary>
		public const string ConsignorAgreementAgreed = "○";
		#endregion //委託契約同意フラグ

		#region データグリッドビューセルクリアモード

		/// <summary>セルの値・書式・その他の書式設定クリア</summary>
		public const int CellClearModeAll = 0;

		/// <summary>セルの値のみクリア</summary>
		public const int CellClearModeValue = 1;

		/// <summary>真の文字列表現</summary>
		public const string BoolTrue = "True";

		/// <summary>偽の文字列表現</summary>
		public const string BoolFalse = "False";

		#endregion //データグリッドビューセルクリアモード

		#region Excel連携マスタコード

		/// <summary>Excel連携マスタ　EXCEL_FORMAT_5</summary>
		public const string SystemCodeEXCEL_FORMAT_5 = @"EXCEL_FORMAT_5";

		/// <summary>Excel連携マスタ　EXCEL_FORMAT_JIMU</summary>
		public const string SystemCodeEXCEL_FORMAT_JIMU = @"EXCEL_FORMAT_JIMU";

        /// <summary>Excel連携マスタ　EXCEL_FORMAT_IKKATSU</summary>
        public const string SystemCodeEXCEL_FORMAT_IKKATSU = @"EXCEL_FORMAT_IKKATSU";
        #endregion

        #region 項目識別ID

		/// <summary>項目識別ID:EXCEL_FORMAT_CCUS（CCUS様式）</summary>
		public const int IdCcusFormat = 1;

		/// <summary>項目識別ID:EXCEL_FORMAT_STANDARD（標準様式）</summary>
		public const int IdStandardFormat = 2;

		/// <summary>項目識別ID:EXCEL_FORMAT_D_ROW_WORKING_RESOULT（日々の就労実績報告様式）</summary>
		public const int IdWorkingResultFormat = 3;

		/// <summary>項目識別ID:EXCEL_FORMAT_CONSTRUCTION_INFORMATION（工事一覧様式）</summary>
		public const int IdConstructionInfoFormat = 4;

		#endregion //項目識別ID

		#region 会社情報パスワード関連

		/// <summary>
		/// パスワードのカテゴリー
		/// </summary>
		public const string SystemSettingCategoryPassword = "password";

		/// <summary>
		/// バージョンのカテゴリー
		/// </summary>
		public const string SystemSettingCategoryVersion = "VERSION";

		#endregion

		#region 操作種別の区分

		/// <summary>
		/// 操作種別の区分：就労実績入力
		/// </summary>
		public const string OperationTypeWorkingHistory = "WorkingHistory";

		/// <summary>
		/// 操作種別の区分：工事登録
		/// </summary>
		public const string OperationTypeConstruction = "Construction";

		/// <summary>
		/// 操作種別の区分：共有工事登録（事務組合版を想定）
		/// </summary>
		public const string OperationTypeShareConstruction = "ShareConstruction";

		/// <summary>
		/// 操作種別の区分：共有就労実績入力（事務組合版を想定）
		/// </summary>
		public const string OperationTypeShareHistory = "ShareHistory";

		/// <summary>
		/// 操作種別の区分：バックアップ
		/// </summary>
		public const string OperationTypeBackup = "Backup";

		/// <summary>
		/// 操作種別の区分：DATA共有化
		/// </summary>
		public const string OperationTypeDataSharing = "DataSharing";

		/// <summary>
		/// 操作種別の区分：電子申請専用サイト用ファイル作成
		/// </summary>
		public const string OperationTypeDenshiFileExport = "DenshiFileExport";

		#endregion

		#region バッチログ関連の定数

		/// <summary>
		/// ファイル出力パス最大文字数
		/// </summary>
		public const int FilePathMaxCharacters = 100;

		#endregion //バッチログ関連の定数
	
		#region 各フォームの状態（タブ文字・メッセージ等）

		/// <summary>
		/// 初期登録通常フォーム = "初期登録"（フォームのタイトル）
		/// </summary>
		public const string FormTitleInitialRegister = "初期登録";

		/// <summary>
		/// ツール利用方式選択フォーム = "ツール利用方式選択"
		/// </summary>
		public const string FormTitleRunModeSelectForm = "ツール利用方式選択";

		/// <summary>
		/// メニュータイプ選択フォーム = "メニュータイプ選択"
		/// </summary>
		public const string FormTitleMenuTypeSelectForm = "メニュータイプ選択";

		/// <summary>
		/// メインメニュー = "メインメニュー"（フォームのタイトル）
		/// </summary>
		public const string FormTitleMainMenuForm = "メインメニュー";

		/// <summary>
		/// メインメニュー = "簡易メニュー"（フォームのタイトル）
		/// </summary>
		public const string FormTitleEasyMenuForm = "簡易メニュー";

		/// <summary>
		/// 当社（会社情報登録）一覧 = 会社情報一覧
		/// </summary>
		public const string FormTitleCompanyListForm = "会社情報一覧";

		/// <summary>
		/// 当社（会社情報登録）一覧（選択） = 会社情報選択
		/// </summary>
		public const string FormTitleCompanyListFormSelector = "会社情報選択";


		/// <summary>
		/// 会社情報（按分用業種登録）一覧（選択） ＝ 按分用会社情報選択
		/// </summary>
		public const string FormTitleCompanyListForProrateFormSelector = "按分用会社情報選択";

		/// <summary>
		/// 会社情報登録 = 会社情報登録・編集
		/// </summary>
		public const string FormTitleCompanyForm = "会社情報登録・編集";

		/// <summary>
		/// 被共済者登録一覧 = 被共済者情報一覧
		/// </summary>
		public const string FormTitleWorkerListForm = "被共済者情報一覧";

		/// <summary>
		/// 被共済者登録 = 被共済者情報登録・編集
		/// </summary>
		public const string FormTitleWorkerForm = "被共済者情報登録・編集";

		/// <summary>
		/// 支店・事業所（事業所情報登録）一覧 = 支店事業情報一覧
		/// </summary>
		public const string FormTitleBranchBusinessListForm = "支店事業情報一覧";

		/// <summary>
		/// 支店・事業所（事業所情報登録）一覧 = 支店事業情報登録・編集
		/// </summary>
		public const string FormTitleBranchBusinessForm = "支店事業情報登録・編集";

		/// <summary>
		/// 支店・事業所（事業所情報登録）一覧選択 = 支店事業情報選択
		/// </summary>
		public const string FormTitleBranchBusinessSelectForm = "支店事業情報選択";

		/// <summary>
		/// 支店事業情報別工事情報一覧 = 支店事業情報別工事情報一覧
		/// </summary>
		public const string FormTitleBranchBusinessAndConstructionForm = "支店事業情報別工事情報一覧";

		/// <summary>
		/// csv作成 = 外部ファイル作成
		/// </summary>
		public const string FormTitleDataExportForm = "外部ファイル作成";

		/// <summary>
		/// csv取込 = 外部ファイル取込
		/// </summary>
		public const string FormTitleDataImportForm = "外部ファイル取込";

		/// <summary>
		/// 就労実績入力（工事別）
		/// </summary>
		public const string FormTitleWorkingHistoryForm = "就労実績入力（工事別）";

		/// <summary>就労実績入力（被共済者別）</summary>
		public const string FormTitleWorkingHistoryAnalysisForm = "就労実績入力（被共済者別）";

		/// <summary>様式確認（Excel）建退共施工管理統合システム</summary>
		public const string FormTitleConfirmReportForm = "様式確認";

		/// <summary>様式確認（Excel）建退共事務受託様式２号</summary>
		public const string FormTitleConfirmReportForm02 = "就労報告書様式確認 - 建退共事務受託様式２号";

		/// <summary>工事選択 = 就労報告書提出先登録</summary>
		public const string FormTitleConstructionAndCompanyForm = "就労報告書提出先登録";

		/// <summary>被共済者選択 = 工事別被共済者選択</summary>
		public const string FormTitleConstructionAndWorkerForm = "工事別被共済者選択";

		/// <summary>工事情報登録（１件） = 工事情報登録・編集</summary>
		public const string FormTitleConstructionForm = "工事情報登録・編集";

		/// <summary>自他社現場（工事情報登録）一覧 = 工事情報一覧</summary>
		public const string FormTitleConstructionListForm = "工事情報一覧";

		/// <summary>工事情報登録（１件）のFormSelector = 工事情報選択</summary>
		public const string FormTitleConstructionFormSelector = "工事情報選択";

		/// <summary>工事情報登録（按分　複数工事）のFormSelector = 按分用工事情報選択</summary>
		public const string FormTitleConstructionForProrateFormSelector = "按分用工事情報選択";

		/// <summary>外部ファイル作成=Excel5号様式作成</summary>
		public const string FormTitleExcel5FileExportForm = "Excel5号様式作成";

		/// <summary>外部ファイル取込=Excel5号様式取込</summary>
		public const string FormTitleExcel5FileImportForm = "Excel5号様式取込";

		/// <summary>工事情報展開</summary>
		public const string FormTitleConstructionDeploymentForm = "工事情報展開";

		/// <summary>就労実績情報展開</summary>
		public const string FormTitleWorkingHistoryDeploymentForm = "就労実績情報展開";

		/// <summary>証紙貼付状況報告書</summary>
		public const string FormTitleCertificateStampReportForm = "証紙貼付状況報告書";

		/// <summary>外部ファイル作成 = 電子申請専用サイト用ファイル作成</summary>
		public const string FormTitleDenshiFileExportForm = "電子申請専用サイト用ファイル作成";

		/// <summary>建退共未加入元請用（CCUS）電子申請専用サイト用ファイル作成</summary>
		public const string FormTitleMikanyuContractorDenshiFileExportForm = "建退共未加入元請用電子申請専用サイト用ファイル作成";

		/// <summary>電子申請結果レポート作成</summary>
		public const string FormTitleDenshiResultReportForm = "電子申請就労実績報告結果レポート作成";

		/// <summary>電子申請地方版申込書作成</summary>
		public const string FormTitleDenshiEntryForm = "電子申請利用申込書作成";

		/// <summary>外部ファイル作成・取込履歴</summary>
		public const string FormTitleIoFileHistoryForm = "ファイル作成・取込履歴";

		/// <summary>データ管理=バックアップ</summary>
		public const string FormTitleBackUpForm = "バックアップ";

		/// <summary>データ管理=共有機能</summary>
		public const string FormTitleDataSharingForm = "本支店データ共有";

		/// <summary>CCUS現場・契約情報ファイル取込</summary>
		public const string FormTitleCcusGenbaCsvImportForm = "CCUS現場・契約情報ファイル取込";

		/// <summary> CCUS就業履歴情報ファイル取込</summary>
		public const string FormTitleCcusWorkingHistoryCsvImportForm = "CCUS就業履歴一覧ファイル取込";

		/// <summary>一現場複数工事按分</summary>
		public const string FormTitleMultipleConstructionProrationForm = "一現場複数工事按分";

		/// <summary>JV工事按分</summary>
		public const string FormTitleJvConstructionProrationForm = "JV工事按分";

		/// <summary>電子申請専用サイト用工事情報ファイル確認</summary>
		public const string FormTitleConfirmDenshiConstructionFileForm = "電子申請専用サイト用工事情報ファイル確認";

		/// <summary>電子申請専用サイト用就労実績ファイル確認</summary>
		public const string FormTitleConfirmDenshiWorkingHistoryFileForm = "電子申請専用サイト用就労実績ファイル確認";

		/// <summary>工事別共済証紙受払簿</summary>
		public const string FormTitleCertificateStampReceiptPaymentReportForEachConstructionForm = "工事別共済証紙受払簿";

		/// <summary>掛金充当実績総括表作成</summary>
		public const string FormTitleSummaryReportExportForm = "掛金充当実績総括表作成";

		/// <summary>施工体制確認</summary>
		public const string FormTitleConstructionTreeForm = "施工体制確認";

		/// <summary>CCUS一覧データ登録（R方式）</summary>
		public const string FormTitleCcusWorkingHistoryCsvExportForm = "CCUS一覧データ登録方式ファイル（R方式）作成";

		/// <summary>事務組合ExcelImport</summary>
		public const string FormTitleOfficeAssociationExcelImportForm = "事務組合専用就労実績入力様式作成取込";

		/// <summary>CCUS就業履歴一覧ファイル変換(Excel5号)</summary>
		public const string FormTitleConvertCcusWorkingHistoryIntoExcel5Form = "CCUS就業履歴一覧ファイル変換(Excel5号)";

		/// <summary>CCUS元請け用ファイル取込</summary>
		public const string FormTitleCcusBulkImportPrimaryForm = "CCUS元請用ファイル取込";

		/// <summary>CCUS一次下請け用ファイル取込</summary>
		public const string FormTitleCcusBulkImportFirstForm = "CCUS一次下請用ファイル取込";

		/// <summary> 就労履歴連携用CSVファイル </summary>
		public const string FormTitleDokujiBulkImportForm = "就労履歴連携用CSVファイル取込";

        /// <summary>複数工事集約</summary>
        public const string FormTitleMultipleConstructionAggregationForm = "複数工事集約";

        /// <summary>加入事業所検索用データ更新</summary>
        public const string FormTitleCompanyNameFinderUpdateCsvImportForm = "加入事業所検索用データ更新";

        /// <summary>一括入力用Excel作成・取込</summary>
        public const string FormTitleIkkatsuExcelImportForm = "一括入力用Excel作成・取込";

		#endregion// 各フォームの状態

		#region ボタンアクションテキスト

		/// <summary>
		/// マニュアル表示
		/// </summary>
		public const string ButtonTitleManualOn = "簡易マニュアル";

		/// <summary>
		/// マニュアル非表示
		/// </summary>
		public const string ButtonTitleManualOff = "マニュアル非表示";

        #endregion //ボタンアクションテキスト

        #region データグリッドビュー用文字長さ・比較項目値

        /// <summary>番号長さ</summary>
        public const int NumberTypeWidth = 150;

		/// <summary>番号枝番長さ</summary>
		public const int NumberSubTypeWidth = 100;

		/// <summary>氏名長さ</summary>
		public const int NameTypeWidth = 250;

		/// <summary>半角氏名長さ</summary>
		public const int NameShortTypeWidth = 150;

		/// <summary>大項目（会社名、工事名等）長さ</summary>
		public const int MainTypeWidth = 300;

		/// <summary>種別項目（職種、支店区分等）長さ</summary>
		public const int SymbolTypeWidth = 100;

		/// <summary>日付長さ</summary>
		public const int DateTypeWidth = 150;

		/// <summary>日時長さ</summary>
		public const int DateTimeTypeWidth = 220;

		/// <summary>電話番号長さ</summary>
		public const int TelTypeWidth = 200;

		/// <summary>メールアドレス長さ</summary>
		public const int EmailTypeWidth = 300;

		/// <summary>テキスト長さ（短め）</summary>
		public const int TextShortTypeWidth = 150;

		/// <summary>
		/// 左詰め
		/// </summary>
		public const DataGridViewContentAlignment TextJustification = DataGridViewContentAlignment.MiddleLeft;

		/// <summary>
		/// 中央詰め
		/// </summary>
		public const DataGridViewContentAlignment DefaultJustication = DataGridViewContentAlignment.MiddleCenter;

		#endregion //データグリッドビュー用文字長さ・比較項目値

		#region プログラムで利用する名前や値

		/// <summary>
		/// 建退共システム時自社工事コード
		/// </summary>
		public const string OwnConstructionCode = @"00000000000000000000";

		/// <summary>
		/// 建退共システム時自社工事名
		/// </summary>
		public const string OwnConstructionName = @"自社工事";

		/// <summary>
		/// アプリ内工事一覧用アイコン表示識別子:目下の工事
		/// </summary>
		public const string ConstRuctionIconSelf = @"self";

		/// <summary>
		/// アプリ内工事一覧用アイコン表示識別子:元請工事
		/// </summary>
		public const string ConstRuctionIconPrime = @"prime";

		/// <summary>
		/// アプリ内工事一覧用アイコン表示識別子:一次下請工事
		/// </summary>
		public const string ConstRuctionIconFirst = @"first";

		/// <summary>
		/// アプリ内工事一覧用アイコン表示識別子:二次下請工事
		/// </summary>
		public const string ConstRuctionIconSecond = @"second";

		/// <summary>
		/// JV工事ではない
		/// </summary>
		public const string JvStatusIsNotJv = @"0";

		/// <summary>
		/// JV工事である
		/// </summary>
		public const string JvStatusIsJv = @"1";

		/// <summary>
		/// JV工事を構成するサブ会社である
		/// </summary>
		public const string JvStatusIsJvSubCompany = @"2";

		/// <summary>
		/// 複数工事按分の按分タイプ
		/// </summary>
		public const string ProrateTypeIsMultipleConstruction = @"1";

		/// <summary>
		/// JV工事按分の按分タイプ
		/// </summary>
		public const string ProrateTypeIsJvConstruction = @"2";

		/// <summary>
		/// メッセージ入れ替え元情報
		/// </summary>
		public const string MessageReplaceSource = "%1";

		/// <summary>
		/// 共通関数で使用する元号名
		/// </summary>
		public const string WarekiShowa = @"昭和";

		/// <summary>
		/// 共通関数で使用する元号名
		/// </summary>
		public const string WarekiHeisei = @"平成";

		/// <summary>
		/// 共通関数で使用する元号名
		/// </summary>
		public const string WarekiReiwa = @"令和";

		/// <summary>
		/// 昭和の年に加算して西暦にする年数
		/// </summary>
		public const int PlusYearOfShowa = 1925;

		/// <summary>
		/// 平成の年に加算して西暦にする年数
		/// </summary>
		public const int PlusYearOfHeisei = 1988;

		/// <summary>
		/// 令和の年に加算して西暦にする年数
		/// </summary>
		public const int PlusYearOfReiwa = 2018;

		/// <summary>
		/// 和暦でFormat変換相当を行う場合の開始日付
		/// </summary>
		public const int StartDateOfShowa = 19261225;

		/// <summary>
		/// 和暦でFormat変換相当を行う場合の開始日付
		/// </summary>
		public const int StartDateOfHeisei = 19890108;

		/// <summary>
		/// 和暦でFormat変換相当を行う場合の開始日付
		/// </summary>
		public const int StartDateOfReiwa = 20190501;

		/// <summary>
		/// 和暦でFormat変換相当を行う場合の終了日付
		/// </summary>
		public const int EndDateOfShowa = 19890107;

		/// <summary>
		/// 和暦でFormat変換相当を行う場合の終了日付
		/// </summary>
		public const int EndDateOfHeisei = 20190430;

		/// <summary>
		/// メニュータイプ（通常メニュー選択）
		/// </summary>
		public const string NormalMenuSelected = "1";

		/// <summary>
		/// メニュータイプ（簡易メニュー選択）
		/// </summary>
		public const string EasyMenuSelected  = "2";

		/// <summary>
		/// メニュータイプ（未設定）
		/// </summary>
		public const string NoMenuSelected = "0";

		/// <summary>
		/// バックアップを勧める間隔（日数）
		/// </summary>
		public const int BackUpSpanToSuggest = 30;

		/// <summary>
		/// デバッグログ出力レベル：情報
		/// </summary>
		public const string DebugLogLevelInfo = "3";

		/// <summary>
		/// ログ保持期間（60日）
		/// </summary>
		public const int LogRotation60 = 60;

		/// <summary>
		/// 報告書種別：日報
		/// </summary>
		public const string ReportTypeDaily = "1";

		/// <summary>
		/// 報告書種別：月報
		/// </summary>
		public const string ReportTypeMonthly = "2";

		/// <summary>
		/// レコード状態：表示
		/// </summary>
		public const string RecordStatusVisible = "Y";

		/// <summary>
		/// レコード状態：非表示
		/// </summary>
		public const string RecordStatusInvisible = "N";

		/// <summary>
		/// 職位コード：職長
		/// </summary>
		public const string PositionForeman = "10100";

		/// <summary>
		/// 職位コード：班長
		/// </summary>
		public const string PositionGroupLeader = "10200";

		/// <summary>
		/// 調整日数の最小値
		/// </summary>
		public const int AdjustmentDaysMin = -93;

		/// <summary>
		/// 調整日数の最大値
		/// </summary>
		public const int AdjustmentDaysMax = 312;

		/// <summary>
		/// 共済契約者番号：大手事業所の先頭文字列
		/// </summary>
		public const string KyosaiKeiyakuCodeBigCompanyHeader = "100";

		/// <summary>
		/// 共済契約者番号：事務組合の番号
		/// </summary>
		public const int KyosaiKeiyakuCodeJimuKumiaiNumber = 0;

		/// <summary>
		/// 共済契約者番号：事務組合の先頭文字列
		/// </summary>
		public const string KyosaiKeiyakuCodeJimuKumiaiPrefix = "00";

		/// <summary>
		/// 共済契約者番号：範囲の最小値
		/// </summary>
		public const int KyosaiKeiyakuCodeMinNumber = 51;

		/// <summary>
		/// 共済契約者番号：範囲の最大値
		/// </summary>
		public const int KyosaiKeiyakuCodeMaxNumber = 99;

		/// <summary>
		/// 除外対象の被共済者コード
		/// </summary>
		public const string ExclusionKyosaiWorkerCode = "9";

		/// <summary>
		/// 姓の最大文字数
		/// </summary>
		public const int LastNameMaxLength = 15;

		/// <summary>
		/// 名の最大文字数
		/// </summary>
		public const int FirstNameMaxLength = 15;

		/// <summary>
		/// 証紙合計枚数の最小値
		/// </summary>
		public const int MinTotalStamps = 0;

		/// <summary>
		/// 証紙合計枚数の最大値
		/// </summary>
		public const int MaxTotalStamps = 312;

		/// <summary>
		/// 電子申請ファイル出力時の証紙合計枚数の最大値
		/// </summary>
		public const int MaxTotalStampsForOutputDenshi = 999;

		/// <summary>
		/// 全事業所
		/// </summary>
		public const string AllCompany = "全事業所";

		/// <summary>
		/// 帳票でのマイナス表記
		/// </summary>
		public const string MinusInReport = "▲ ";

		/// <summary>
		/// 未加入
		/// </summary>
		public const string Mikanyu = "未加入";

		/// <summary>
		/// 本店の支店事業所コード
		/// </summary>
		public const string HeadOfficeBranchBusinessCode = "0000000";

		/// <summary>
		/// 本店の支店事業所名
		/// </summary>
		public const string HeadOfficeBranchBusinessName = "（本店）";

		/// <summary>
		/// 名称未設定時の支店事業所名
		/// </summary>
		public const string NotSetNameBranchBusinessName = "（未設定）";

        /// <summary>
        /// 集約会社CCUS中間ファイルの有効性：無効）
        /// </summary>
        public const string ValidityStatusInvalid = "0";

        /// <summary>
        /// 集約会社CCUS中間ファイルの有効性：有効）
        /// </summary>
        public const string ValidityStatusValidity = "1";

        /// <summary>
        /// 民間工事・自社工事集約用工事コード
        /// </summary>
        public const string PrivateConstructionCode = @"11111111111111111111";

        /// <summary>
        /// 民間工事・自社工事集約用工事名
        /// </summary>
        public const string PrivateConstructionName = @"民間工事集約用工事";

        /// <summary>
        /// 複数工事集約ステータス：非対象
        /// </summary>
        public const string MultipleConstructionAggregationStatusNotSubject = @"0";

        /// <summary>
        /// 複数工事集約ステータス：代表工事
        /// </summary>
        public const string MultipleConstructionAggregationStatusRepresentative = @"1";

        /// <summary>
        /// 複数工事集約ステータス：対象工事
        /// </summary>
        public const string MultipleConstructionAggregationStatusBeingSet = @"2";


        /// <summary>
        /// 複数工事集約開始日の文字列表現
        /// </summary>
        public const string RepresentativeConstructionStartingDate = @"2022/04/01";


        /// <summary>
        ///  個別加入様式取込フラグ：未取込
        /// </summary>
        public const string DesignatedFormatImportStatusNotImport = @"0";

        /// <summary>
        ///  個別加入様式取込フラグ：取込済
        /// </summary>
        public const string DesignatedFormatImportStatusImported = @"1";

        /// <summary>
        /// 共通フォーマットの項目数
        /// </summary>
        public const int ColumnCountCcus = 50;


        /// <summary>
        /// 独自様式の項目数
        /// </summary>
        public const int ColumnCountDokuji = 55;


		/// <summary>
		/// 枝番：000固定
		/// </summary>
		public const string BranchCodeDefault = @"000";
		/// <summary>
		/// CCUS会社情報初期値（未登録）
		/// </summary>
		public const string CcusCompanyIdUnregistered = @"99999999999999";

		/// <summary>
		/// CCUS元請用ファイル取込処理ログのファイルタイプ名
		/// </summary>
		public const string FileTypeCcusBulkImportPrimary = @"CCUS->TOOL(Primary)";

		/// <summary>
		/// CCUS一次下請用ファイル取込処理ログのファイルタイプ名
		/// </summary>
		public const string FileTypeCcusBulkImportFirst = @"CCUS->TOOL(First)";

		/// <summary>
		/// 独自フォーマット用ファイル取込処理ログのファイルタイプ名
		/// </summary>
		public const string FileTypeDokujiBulkImport = @"EXT->TOOL";

		/// <summary>
		/// 01 以上はBASE 80 でエンコードする
		/// </summary>
		public const string BASE80 = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz!#$%&()+;=[]^{}~_`";

        /// <summary>
        /// 会社別確認用
        /// </summary>
        public const string ReportForCompanyConfirmation  = @"会社別確認用";

        /// <summary>
        /// プライム・ファースト同時一括取り込みステータス：初期値
        /// </summary>
        public const string PrimeFirstBatchCsvImportStatusNone = @"0";
        /// <summary>
        /// プライム・ファースト同時一括取り込みステータス：プライムのみ
        /// </summary>
        public const string PrimeFirstBatchCsvImportStatusPrime = @"1";
        /// <summary>
        /// プライム・ファースト同時一括取り込みステータス：プライム＋ファースト
        /// </summary>
        public const string PrimeFirstBatchCsvImportStatusFirst = @"2";

        /// <summary>
        /// AddressSymbol 〒
        /// </summary>
        public const string AddressSymbol = @"〒";

        /// <summary>
        /// ExpireDate　有効期限切れ日数
        /// </summary>
        public const int ExpireDays = 30;

		/// <summary>
		/// 連携フラグ：連携なし
		/// </summary>
		public const string CcusWorkingHistoryImportFlgNotLink = @"0";
		/// <summary>
		/// 連携フラグ：電子申請連携
		/// </summary>
		public const string CcusWorkingHistoryImportFlgCcus = @"1A";
		/// <summary>
		/// 連携フラグ：就労履歴連携
		/// </summary>
		public const string CcusWorkingHistoryImportFlgDokuji = @"1B";
		/// <summary>
		/// 連携フラグ：手入力
		/// </summary>
		public const string CcusWorkingHistoryImportFlgManual = @"1C";

        #endregion //プログラムで利用する名前や値

        #region 表示用定数

        /// <summary>
        /// アプリケーションバージョン
        /// </summary>
        public const string ApplicationVersion2207 = "2207";

        #endregion
    }//End of Class
}
