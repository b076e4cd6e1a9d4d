using System.Xml.Serialization;

namespace RensaRix.Define
{
    /// <summary>
    /// 共通エンドユーザlib_export.exeに渡す集計テンプレートのxmlを作成するためのクラス
    /// </summary>
    public class SummaryXmlForExport
    {
        /// <summary>
        /// ヘッダに出力する項目数
        /// </summary>
        public int CountOfInformation { get; set; }

        /// <summary>
        /// ヘッダに出力する項目名1
        /// </summary>
        public string Information01Title { get; set; }

        /// <summary>
        /// ヘッダに出力するデータ1
        /// </summary>
        public string Information01Value { get; set; }


        /// <summary>
        /// ヘッダに出力する項目名2
        /// </summary>
        public string Information02Title { get; set; }

        /// <summary>
        /// ヘッダに出力するデータ2
        /// </summary>
        public string Information02Value { get; set; }

        /// <summary>
        /// ヘッダに出力する項目名3
        /// </summary>
        public string Information03Title { get; set; }

        /// <summary>
        /// ヘッダに出力するデータ3
        /// </summary>
        public string Information03Value { get; set; }

        /// <summary>
        /// ヘッダに出力する項目名4
        /// </summary>
        public string Information04Title { get; set; }

        /// <summary>
        /// ヘッダに出力するデータ4
        /// </summary>
        public string Information04Value { get; set; }

        /// <summary>
        /// ヘッダに出力する項目名5
        /// </summary>
        public string Information05Title { get; set; }

        /// <summary>
        /// ヘッダに出力するデータ5
        /// </summary>
        public string Information05Value { get; set; }

        /// <summary>
        /// ヘッダに出力する項目名6
        /// </summary>
        public string Information06Title { get; set; }

        /// <summary>
        /// ヘッダに出力するデータ6
        /// </summary>
        public string Information06Value { get; set; }

        /// <summary>
        /// ヘッダに出力する項目名7
        /// </summary>
        public string Information07Title { get; set; }

        /// <summary>
        /// ヘッダに出力するデータ7
        /// </summary>
        public string Information07Value { get; set; }

        /// <summary>
        /// ヘッダに出力する項目名8
        /// </summary>
        public string Information08Title { get; set; }

        /// <summary>
        /// ヘッダに出力するデータ8
        /// </summary>
        public string Information08Value { get; set; }

        /// <summary>
        /// ヘッダに出力する項目名9
        /// </summary>
        public string Information09Title { get; set; }

        /// <summary>
        /// ヘッダに出力するデータ9
        /// </summary>
        public string Information09Value { get; set; }

        /// <summary>
        /// ヘッダに出力する項目名10
        /// </summary>
        public string Information10Title { get; set; }

        /// <summary>
        /// ヘッダに出力するデータ10
        /// </summary>
        public string Information10Value { get; set; }

        /// <summary>
        /// 実行モード
        /// </summary>
        public string OperationType { get; set; }

        /// <summary>
        /// 一次業者主注番
        /// </summary>
        public string PrimaryKyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 親番
        /// </summary>
        public string PrimaryBranchCode { get; set; }

        /// <summary>
        /// 一次業者名称
        /// </summary>
        public string PrimaryKyosaiKeiyakuName { get; set; }

        /// <summary>
        /// 工事番号
        /// </summary>
        public string ConstructionCode { get; set; }

        /// <summary>
        /// 工事名
        /// </summary>
        public string ConstructionName { get; set; }

        /// <summary>
        /// 二次以降主注番
        /// </summary>
        public string FirstKyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 子番
        /// </summary>
        public string FirstBranchCode { get; set; }

        /// <summary>
        /// 二次以降業者名称
        /// </summary>
        public string FirstKyosaiKeiyakuName { get; set; }

        /// <summary>
        /// 上位主注番
        /// </summary>
        public string UpperKyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 親番(上位)
        /// </summary>
        public string UpperBranchCode { get; set; }

        /// <summary>
        /// 上位業者名称
        /// </summary>
        public string UpperKyosaiKeiyakuName { get; set; }

        /// <summary>
        /// 報告書作成主注番
        /// </summary>
        public string ReportKyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 親番(報告書)
        /// </summary>
        public string ReportBranchCode { get; set; }

        /// <summary>
        /// 報告書作成業者名称
        /// </summary>
        public string ReportKyosaiKeiyakuName { get; set; }

        /// <summary>
        /// 工事開始日
        /// </summary>
        public string ConstructionStartingDate { get; set; }

        /// <summary>
        /// 工事完成日
        /// </summary>
        public string ConstructionCompletionDate { get; set; }

        /// <summary>
        /// 報告開始日
        /// </summary>
        public string ReportStartDate { get; set; }

        /// <summary>
        /// 報告終了日
        /// </summary>
        public string ReportEndDate { get; set; }

        /// <summary>
        /// 締め日
        /// </summary>
        public string CutoffDay { get; set; }

        /// <summary>
        /// 報告カテゴリ
        /// </summary>
        public string ReportType { get; set; }

        /// <summary>
        /// 実行日
        /// </summary>
        public string CreateDate { get; set; }

        /// <summary>
        /// バージョン
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 電子申請ステータス
        /// </summary>
        public string ElectronicApplicationStatus { get; set; }

        /// <summary>
        /// 工事番号1
        /// </summary>
        public string ConstructionCode1 { get; set; }

        /// <summary>
        /// 工事番号2
        /// </summary>
        public string ConstructionCode2 { get; set; }

        /// <summary>
        /// 工事番号3
        /// </summary>
        public string ConstructionCode3 { get; set; }

        /// <summary>
        /// 工事番号4
        /// </summary>
        public string ConstructionCode4 { get; set; }

        /// <summary>
        /// 工事番号5
        /// </summary>
        public string ConstructionCode5 { get; set; }

        /// <summary>
        /// CCUS取込対応（新規格）時の計算方法を指定するフラグ
        /// </summary>
        public string IsRunModeCcus { get; set; }

    }
}
