using System.Collections.Generic;
using System.Text;
using RensaRix.Common;
using RensaRix.Define.Ver2207;
using RensaRix.Define.Ver2303;
using ManipulateCSV;
using SqliteController;
using BrisaTra.CsvFormatChecker;
using ApplicationCommon = RensaRix.Common.ApplicationCommon;

namespace RensaRix.Model.Ver2207
{
    /// <summary>
    /// 建設キャリアアップシステム基幹システム連携新ファイル仕様書一括インポートモデル 基底クラス
    /// </summary>
    public abstract partial class BaseCcusBulkImportModel : BaseModel
    {
        #region 定数

        /// <summary>
        /// 追加・変更するCSVファイルのエンコード 利用時は Encoding.GetEncoding(CharCodeUtf8) または new System.Text.UTF8Encoding(false) とする。
        /// </summary>
        protected const string CharCodeUtf8 = @"utf-8";

        /// <summary>
        /// CSVインポート ステータス：新規
        /// </summary>
        public const string StatusInsert = "新規";

        /// <summary>
        /// CSVインポート ステータス：更新
        /// </summary>
        public const string StatusUpdate = "更新";

        /// <summary>
        /// CSVインポート ステータス：変更なし
        /// </summary>
        public const string StatusNoEdit = "変更なし";

        /// <summary>
        /// カナの最大文字数
        /// </summary>
        protected const int KanaMaxLength = 15;

        // ---- --- ﾚｺｰﾄﾞ区分 ---- --- //
        /// <summary> ﾚｺｰﾄﾞ区分のヘッダ文字列 </summary>
        public const string RecordTypeHeader = "レコード区分";

        /// <summary> ファイル情報 ヘッダ </summary>
        public const string RecordTypeFileInfoHead = "00";

        /// <summary> ファイル情報 データ </summary>
        public const string RecordTypeFileInfoData = "01";

        /// <summary> 会社基礎情報 ヘッダ </summary>
        public const string RecordTypeCompanyInfoHead = "10";

        /// <summary> 会社基礎情報 データ </summary>
        public const string RecordTypeCompanyInfoData = "11";

        /// <summary> 現場情報 ヘッダ </summary>
        public const string RecordTypeConstructionInfoHead = "20";

        /// <summary> 現場情報 データ </summary>
        public const string RecordTypeConstructionInfoData = "21";

        /// <summary> 施工体制情報 ヘッダ </summary>
        public const string RecordTypeTreeInfoHead = "30";

        /// <summary> 施工体制情報 データ </summary>
        public const string RecordTypeTreeInfoData = "31";

        /// <summary> 就業履歴情報 ヘッダ </summary>
        public const string RecordTypeWorkingInfoHead = "40";

        /// <summary> 就業履歴情報 データ </summary>
        public const string RecordTypeWorkingInfoData = "41";

        /// <summary> セイが エラーの時に使用するセイ文字列 </summary>
        public const string LastNameErrorString = "セイ・エラー";

        /// <summary> メイが エラーの時に使用するメイ文字列 </summary>
        public const string FirstNameErrorString = "メイ・エラー";

        #endregion 定数

        #region protected フィールド

        /// <summary>
        /// 設定CSVを操作するクラス
        /// </summary>
        protected CsvManipulator _objManipulateCsv;

        /// <summary>
        /// 建設キャリアアップシステム基幹システム連携新ファイル仕様準拠CSV一括インポート用 ファイル名/CSVインポート状態
        /// </summary>
        protected string _primeFirstBatchCsvImportStatus;

        /// <summary>
        /// 報告者建設キャリアアップシステム事業者ID
        /// </summary>
        protected string _reporterCcusCompanyId;

        /// <summary>
        /// 建キャリCSVのインポート（プライム） なら true
        /// </summary>
        protected bool _isPrime;

        /// <summary>
        /// CurrentCondition ｼﾝｸﾞﾙﾄﾝｲﾝｽﾀﾝｽ
        /// </summary>
        protected CurrentCondition _objCurrentCond = CurrentCondition.GetInstance();

        /// <summary>
        /// 都道府県のｺｰﾄﾞと名称のﾘｽﾄ
        /// </summary>
        protected List<string> _prefectureList = new List<string>();

        #endregion protected フィールド

        #region 自動プロパティ

        /// <summary>   
        /// 出力日時   
        /// </summary>
        public string FileCreationDateTimeString { get; set; }

        /// <summary>   
        /// 対象年月   
        /// </summary>
        public string TargetYearMonth { get; set; }

        /// <summary>   
        /// ファイルのバージョンCSV文字列   
        /// </summary>
        public string FileVersionCsv { get; set; }

        /// <summary>   
        /// CCUS取込みデータのすべてを格納するクラス   
        /// </summary>
        public CcusBulkAllData BulkAllData { get; set; }

        /// <summary>   
        /// CSVの元レコード情報をすべて格納したリスト   
        /// </summary>
        public List<CcusOriginalRecordInfo> CsvOriginalList { get; set; }

        /// <summary>
        /// 設定CSVのフォーマットエラーのリスト
        /// </summary>
        public List<CsvErrorInfo> FormatErrorList { get; set; }

        /// <summary>
        /// 整合性チェックのエラーのリスト
        /// </summary>
        public List<CsvErrorInfo> LogicalErrorList { get; set; }

        /// <summary>   
        /// 支店営業業者コード ディフォルト   
        /// </summary>
        public string BranchBusinessCodeDefault { get; set; }

        /// <summary>
        /// Ver2303追加 - 技能者取込選択データのリスト
        /// </summary>
        public List<TechnicianImportSelectData> TechnicianImportSelectDataListAll { get; set; }

        #endregion 自動プロパティ

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BaseCcusBulkImportModel()
        {
            // The qualified name resolves through the using alias to
            // RensaRix.Common.ApplicationCommon, so it is not affected by any same-named type in
            // the other imported namespaces. The returned list replaces the empty list from the
            // field initializer, and each new model instance loads its own list. That initializer
            // runs before the BaseModel constructor and this body runs after it, so code in
            // BaseModel's constructor sees the empty list, while derived constructors and all
            // later members see the loaded one.
            _prefectureList = ApplicationCommon.GetPrefectureList();
        }

        #endregion コンストラクタ

        #region 抽象メソッド

        /// <summary>
        /// 設定CSVファイル の有無・ファイル形式エラー
        /// </summary>
        /// <param name="fileFullPath">ファイルのフルパス</param>
        /// <param name="encUtf8N">BOMなしの UTF-8 エンコード</param>
        /// <param name="version">ファイルのバージョンCSV文字列</param>
        /// <returns></returns>
        protected abstract string GetFileErrorAndFormatError(string fileFullPath, UTF8Encoding encUtf8N, string version);

        /// <summary>
        /// 現場情報の各ﾚｺｰﾄﾞの整合性（１）チェック - 現場情報の単体チェック
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="construction"></param>
        /// <param name="companyList"></param>
        /// <returns></returns>
        protected abstract List<CsvErrorInfo> GetLogicalErrorInfosConstruction(DbControl dbControl, CcusConstructionCsvData construction, List<CcusCompanyCsvData> companyList);

        /// <summary>
        /// 施工体制情報の各ﾚｺｰﾄﾞの整合性（２）チェック - 施工体制情報単体チェック
        /// </summary>
        /// <param name="tree">施工体制情報データ</param>
        /// <param name="companyList">会社基礎情報リスト</param>
        /// <param name="constructionAndTreeList">現場情報／施工体制情報リスト</param>
        /// <returns></returns>
        protected abstract List<CsvErrorInfo> GetLogicalErrorInfosTree(CcusConstructionTreeCsvData tree, List<CcusCompanyCsvData> companyList, List<CcusConstructionAndTree> constructionAndTreeList);

        /// <summary>
        /// 就業履歴情報の各ﾚｺｰﾄﾞの整合性（３）チェック - 就業履歴情報単体チェック
        /// </summary>
        /// <param name="working">就業履歴情報データ</param>
        /// <param name="companyList">会社基礎情報リスト</param>
        /// <param name="constructionAndTreeList">現場情報／施工体制情報リスト</param>
        /// <param name="kyosaiWorkerCodeMultiList"></param>
        protected abstract void GetLogicalErrorInfosWorking(CcusWorkingHistoryCsvData working, List<CcusCompanyCsvData> companyList, List<CcusConstructionAndTree> constructionAndTreeList, List<string> kyosaiWorkerCodeMultiList);

        /// <summary>
        /// 施工体制のない現場に対して追加する施工体制の記録情報リストを取得する。
        /// </summary>
        /// <param name="companyCsvDataList">会社基礎情報のリスト</param>
        /// <param name="constructionAndTreeList">現場情報／施工体制情報のリスト</param>
        /// <param name="ccusOriginalList">元レコード情報のリスト</param>
        /// <param name="list31">施工体制情報データの記録情報リスト</param>
        protected abstract List<CcusOriginalRecordInfo> GetAdditionalTreeListForNoTreeConstruction(List<CcusCompanyCsvData> companyCsvDataList, List<CcusConstructionAndTree> constructionAndTreeList, List<CcusOriginalRecordInfo> ccusOriginalList, List<CcusOriginalRecordInfo> list31);

        /// <summary>   
        /// 施工体制の会社CCUS事業者IDが未登録の場合の編集   
        /// </summary>
        protected abstract void EditTreeCompanyIdUnregistered(List<CcusConstructionAndTree> constructionAndTreeList, List<CcusOriginalRecordInfo> list31);

        /// <summary>   
        /// 取込なしを選択した会社の施工体制の編集   
        /// </summary>
        protected abstract void EditTreeNoImportCompanyByChecks(List<CcusCompanyCsvData> companyCsvDataList, List<CcusOriginalRecordInfo> list31);

        #endregion 抽象メソッド
    }
}
