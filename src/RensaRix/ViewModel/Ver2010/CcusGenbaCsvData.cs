namespace RensaRix.ViewModel.Ver2010
{
    /// <summary>
    /// CCUS建設キャリアアップシステム現場情報取込用ファイルCSVデータ
    /// </summary>
    public class CcusGenbaCsvData
    {
        /// <summary>
        /// 事業所CCUSコード(必須)
        /// </summary>
        public string Site_id { get; set; }
        /// <summary>
        /// 現場名(必須)
        /// </summary>
        public string Site_name { get; set; }
        /// <summary>
        /// 組織名１
        /// </summary>
        public string Soshiki1 { get; set; }
        /// <summary>
        /// 組織名２
        /// </summary>
        public string Soshiki2 { get; set; }
        /// <summary>
        /// 組織名３
        /// </summary>
        public string Soshiki3 { get; set; }
        /// <summary>
        /// 電話番号
        /// </summary>
        public string Tel { get; set; }
        /// <summary>
        /// FAX番号
        /// </summary>
        public string Fax { get; set; }
        /// <summary>
        /// 郵便番号
        /// </summary>
        public string Post_code { get; set; }
        /// <summary>
        /// 都道府県
        /// </summary>
        public string Prefecture { get; set; }
        /// <summary>
        /// 住所1
        /// </summary>
        public string Address_1 { get; set; }
        /// <summary>
        /// 住所2
        /// </summary>
        public string Address_2 { get; set; }
        /// <summary>
        /// 住所3
        /// </summary>
        public string Address_3 { get; set; }


    }
}
