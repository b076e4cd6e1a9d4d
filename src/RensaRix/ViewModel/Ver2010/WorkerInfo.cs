namespace RensaRix.ViewModel.Ver2010
{
    /// <summary>
    /// 作業員情報
    /// </summary>
    public class WorkerInfo
    {
        /// <summary>
        /// 共済契約者番号
        /// </summary>
        public string Kyosai_worker_code { get; set; }

        /// <summary>
        /// 姓
        /// </summary>
        public string Last_name { get; set; }

        /// <summary>
        /// 名
        /// </summary>
        public string First_name { get; set; }

        /// <summary>
        /// なまえ
        /// </summary>
        public string Worker_Name_Kana { get; set; }
    }

    /// <summary>
    /// 就労実績報告（建退共より情報取得）
    /// </summary>
    public class ConstructionAndWorkerInfo
    {
        /// <summary>
        /// 共済契約者番号
        /// </summary>
        public string Kyosai_worker_code { get; set; }
    }
}
