using System.Collections.Generic;
using RensaRix.Common;
using BrisaTra;
using RensaRix.Define.Ver2207;
using System.Windows.Forms;

namespace RensaRix.Model.Ver2207
{
    /// <summary>
    /// 独自一括取込様式Excelに対応するCSVの取込を行う為のデータを保持するModel
    /// </summary>
    public partial class DokujiBulkImportFormModel : BaseModel
    {
        #region 定数

        // CSVファイルの文字コードSJIS
        private const string CharCodeSjis = "shift_jis";

        /// <summary>
        /// 工事データの状況「新規」
        /// </summary>
        public const string StatusInsert = "新規";

        /// <summary>
        /// 工事データの状況「更新」
        /// </summary>
        public const string StatusUpdate = "更新";

        /// <summary>
        /// 工事データの状況「変更なし」
        /// </summary>
        public const string StatusNoEdit = "変更なし";

        /// <summary>
        /// CSVレコード区分名称
        /// </summary>
        public const string RecordTypeHeader = "レコード区分";

        /// <summary>
        /// レコード区分「00」
        /// </summary>
        public const string RecordTypeFileInfoHead = "00";
        /// <summary>
        /// レコード区分「01」
        /// </summary>
        public const string RecordTypeFileInfoData = "01";
        /// <summary>
        /// レコード区分「10」
        /// </summary>
        public const string RecordTypeCompanyInfoHead = "10";
        /// <summary>
        /// レコード区分「11」
        /// </summary>
        public const string RecordTypeCompanyInfoData = "11";
        /// <summary>
        /// レコード区分「20」
        /// </summary>
        public const string RecordTypeConstructionInfoHead = "20";
        /// <summary>
        /// レコード区分「21」
        /// </summary>
        public const string RecordTypeConstructionInfoData = "21";

        /// <summary>
        /// レコード区分「40」
        /// </summary>
        public const string RecordTypeWorkingInfoHead = "40";

        /// <summary>
        /// レコード区分「41」
        /// </summary>
        public const string RecordTypeWorkingInfoData = "41";
        #endregion

        #region プロパティ
        /// <summary>
        /// ファイル作成日時
        /// </summary>
        public string FileCreationDateTimeString { get; set; }

        /// <summary>
        /// ファイルバージョン
        /// </summary>
        public string FileVersionCsv { get; set; }
        /// <summary>
        /// 独自一括CSV取込で使用する各情報を保持したデータ
        /// </summary>
        public DokujiBulkAllData BulkAllData { get; set; }

        /// <summary>
        /// 独自一括CSV取込の際に使用するCSVの各行の情報を保持するリスト
        /// </summary>
        public List<DokujiOriginalRecordInfo> CsvOriginalList { get; set; }

        /// <summary>
        /// ファイルフォーマットのエラーリスト
        /// </summary>
        public List<BrisaTra.CsvFormatChecker.CsvErrorInfo> FormatErrorList { get; set; }

        /// <summary>
        /// 論理エラーのリスト
        /// </summary>
        public List<BrisaTra.CsvFormatChecker.CsvErrorInfo> LogicalErrorList { get; set; }
        /// <summary>
        /// 主コードの入力状態(未入力の支店は支店主コードを入力する)
        /// </summary>
        public string BranchBusinessCodeDefault { get; set; }

        #endregion #プロパティ

        #region フィールド

        /// <summary>
        /// カレントの条件を保持するクラスのインスタンス
        /// </summary>
        private CurrentCondition _objCurrentCond = CurrentCondition.GetInstance();

        // CSVファイル操作用のオブジェクト
        private ManipulateCSV.CsvManipulator _objManipulateCsv;

        /// <summary>
        /// 都道府県リスト
        /// </summary>
        private List<string> _prefectureList = new List<string>();
        #endregion
        #region  コンストラクタ
        /// <summary>
        /// Builds the model and fills the prefecture list, so the list is ready before any row is
        /// checked. The field initializer also creates an empty list, but this constructor always
        /// replaces it with the result of ApplicationCommon.GetPrefectureList(). Each instance
        /// therefore holds the list returned at the time it was built. That list is not reloaded
        /// while an import runs.
        /// </summary>
        public DokujiBulkImportFormModel()
        {
            // This assignment replaces the list from the field initializer rather than adding to
            // it. Because of that, the prefecture list holds only what GetPrefectureList returns.
            // If this call is removed or fails, the field keeps the empty list from its
            // initializer. Any lookup of a prefecture by the model's other code would then find no
            // match. A caller should keep this in mind when the prefecture check reports every row
            // as invalid.
            _prefectureList = ApplicationCommon.GetPrefectureList();
        }
        #endregion
    }
}
