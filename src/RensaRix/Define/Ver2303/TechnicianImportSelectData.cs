namespace RensaRix.Define.Ver2303
{
    /// <summary>
    /// 現場内の常用技術者取込み対象絞込み情報データを保持するクラスです
    /// </summary>
    public class TechnicianImportSelectData
    {
        /// <summary>
        /// 取込みフラグ
        /// </summary>
        public bool ImportFlag { get; set; }

        /// <summary>
        /// 作番（会社ID）
        /// </summary>
        public string OwnCcusCompanyId { get; set; }

        /// <summary>
        /// 作番名（会社名）（漢字）
        /// </summary>
        public string OwnCcusCompanyName { get; set; }

        /// <summary>
        /// 技能者ID（技術者ID）
        /// </summary>
        public string TechnicianId { get; set; }

        /// <summary>
        /// 技術者コード
        /// </summary>
        public string KyosaiWorkerCode { get; set; }

        /// <summary>
        /// 姓
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// 名
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// 総取得数
        /// </summary>
        public int TotalStamps { get; set; }
    }
}
