/*
 * Builds the rows of a corporate-number input grid from a parsed CCUS bulk file. The constructor
 * keeps companies whose KyosaiKeiyakuCodeCsv is blank, or is set with IsOptionalAssociationFromCsv
 * true, and makes one CorporateNumberInputData per company with a 1-based row number and a
 * working-day total. Each row wraps the company object itself, so CorporateNumber and
 * KyosaiKeiyakuCode read and write that object's fields rather than copies. The three choice flags
 * on a row act as a radio group: setting one to true clears the other two, and setting one to
 * false does nothing. IsAllOk and HasDisplayFlag only count the IsOk and DisplayFlag values that
 * other code sets on the rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RensaRix.Define.Ver2207
{
    /// <summary>
    /// 法人番号入力の複合クラス
    /// </summary>
    [Serializable]
    public class CorporateNumberComplexData
    {

        /// <summary>
        /// 基幹システムに取込を行うかどうかのフラグプライマリー
        /// </summary>
        public const int CcusBulkImportPrimary = 0;

        /// <summary>
        /// 基幹システムに取込を行うかどうかのフラグファースト
        /// </summary>
        public const int CcusBulkImportFirst = 1;

        /// <summary>
        /// エラーコードNG0001
        /// </summary>
        public const string Ng01 = "1：法人番号または共済契約者番号を入力してください。";

        /// <summary>
        /// エラーコードNG0002
        /// </summary>
        public const string Ng02 = "2：法人番号と共済契約者番号のどちらかをブランクにしてください。";

        /// <summary>
        /// エラーコードNG0003
        /// </summary>
        public const string Ng03 = "3：法人番号の書式が不正です。";

        /// <summary>
        /// エラーコードNG0004
        /// </summary>
        public const string Ng04 = "4：共済契約者番号の書式が不正です。";

        /// <summary>
        /// エラーコードNG0005
        /// </summary>
        public const string Ng05 = "5：法人番号の重複入力があります。";

        /// <summary>
        /// エラーコードNG0006
        /// </summary>
        public const string Ng06 = "6：共済契約者番号の重複入力があります。";

        /// <summary>
        /// エラーコードNG0007
        /// </summary>
        public const string Ng07 = "7：法人番号が異なる事業者IDでツールに登録済みです。";

        /// <summary>
        /// エラーコードNG0008
        /// </summary>
        public const string Ng08 = "8：共済契約者番号が異なる事業者IDでツールに登録済みです。";

        /// <summary>
        /// エラーコードNG0009
        /// </summary>
        public const string Ng09 = "9：報告元の法人番号を共済契約者番号で上書きできません。";

        /// <summary>
        /// エラーコードNG0010
        /// </summary>
        public const string Ng10 = "10：法人番号で登録済みのため、他の番号に変更できません。";

        /// <summary>
        /// エラーコードNG0011
        /// </summary>
        public const string Ng11 = "11:＜取込対象外＞＜元請に紐づける＞＜番号入力する＞のいずれかを選択してください。";

        /// <summary>
        /// エラーコードNG0012
        /// </summary>
        public const string Ng12 = "12:＜取込対象外＞＜一次に紐づける＞＜番号入力する＞のいずれかを選択してください。";

        /// <summary>
        /// エラーコードNG0013
        /// </summary>
        public const string Ng13 = "13:任意組合のため、＜取込対象外＞＜元請に紐づける＞のいずれかを選択してください。";

        /// <summary>
        /// エラーコードNG0014
        /// </summary>
        public const string Ng14 = "14:任意組合のため、＜取込対象外＞＜一次に紐づける＞のいずれかを選択してください。";

        /// <summary>
        /// エラーコードNG0015
        /// </summary>
        public const string Ng15 = "15:一次会社が建退共未加入のため、＜一次に紐づける＞の選択はできません。";

        /// <summary>
        /// エラーコードNG0016
        /// </summary>
        public const string Ng16 = "16:元請会社のため、＜番号入力する＞を選択してください。";

        /// <summary>
        /// エラーコードNG0017
        /// </summary>
        public const string Ng17 = "17:一次会社のため、＜番号入力する＞を選択してください。";

        /// <summary>
        /// エラーコードNG0018
        /// </summary>
        public const string Ng18 = "18:任意組合で且つ一次会社が建退共未加入のため、＜取込対象外＞を選択してください。";

        /// <summary>
        /// エラーコードEX0000
        /// </summary>
        public const string Ex00 = "▲：法人番号による登録から共済契約者番号による登録に切り替えます。";

        /// <summary>
        /// 正常コード
        /// </summary>
        public const string Ok00 = "○";

        /// <summary>
        ///  報告元の共済契約者番号
        /// </summary>
        public string ReporterKyosaiKeiyakuCode { get; set; }

        /// <summary>
        ///  報告元共済契約者名称
        /// </summary>
        public string ReporterKyosaiKeiyakuName { get; set; }

        /// <summary>
        /// 報告元支店コード
        /// </summary>
        public string ReporterBranchCode { get; set; }

        /// <summary>
        ///  報告元のCCUS事業者ID
        /// </summary>
        public string ReporterCcusCompanyID { get; set; }

        /// <summary>
        /// CCUSファイル対象年月
        /// </summary>
        public string WorkingYearMonth { get; set; }

        /// <summary>
        /// CCUSファイル種類区分
        /// </summary>
        public int CcusFileType { get; set; }

        /// <summary>
        /// ファイルハッシュ値
        /// </summary>
        public string FileHash { get; set; }

        /// <summary>
        /// 直下の会社リスト
        /// </summary>
        public List<CorporateNumberInputData> CorporateNumberInputDataList { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="bulkAllData">全体データ</param>
        public CorporateNumberComplexData(CcusBulkAllData bulkAllData)
        {
            // The list is created before any filtering. If no company qualifies, the list stays
            // empty rather than null. In that case IsAllOk returns true and HasDisplayFlag returns
            // false.
            this.CorporateNumberInputDataList = new List<CorporateNumberInputData>();

            // 共済契約者番号が無い事業者、または任意加入有りの事業者を抽出する
            var companyCsvDataSearchByUpperCompany = bulkAllData.CompanyCsvDataList.Where(x => !string.IsNullOrEmpty(x.KyosaiKeiyakuCodeCsv) ? x.IsOptionalAssociationFromCsv : true).ToList();

            // 表示用行番号の開始値
            int rowNumber = CorporateNumberComplexData.CcusBulkImportFirst;

            // Rows are numbered in the order of the filtered list, starting at CcusBulkImportFirst
            // (1). For example, with companies A (blank code), B (code, optional association
            // false) and C (code, optional association true), only A and C are kept, and they get
            // row numbers 1 and 2.
            foreach (var company in companyCsvDataSearchByUpperCompany)
            {

                #region 就労日数の集計
                // 先頭の工事のツリー情報から自社が一致するものを抽出する
                var firstTreeInfo = bulkAllData.ConstructionAndTreeList.First();
                // Only the first construction's tree is searched. First() throws
                // InvalidOperationException when ConstructionAndTreeList is empty, so this needs
                // at least one construction once any company qualifies. Matching is by
                // OwnCcusCompanyId, not by the mutual-aid contract code.
                var treeInfoSearchByUpperCompany = firstTreeInfo.TreeList.Where(x => x.OwnCcusCompanyId == company.CcusCompanyId).ToList();

                // Both branches below assign totalDays, so it is always set before the row is
                // built.
                int totalDays;


                // The fallback to NotTakenWorkingList applies only when the company has no tree
                // rows at all. If it has tree rows but none of their working records has
                // IsNeedImport set, the total is 0 and NotTakenWorkingList is not consulted.
                if (0 < treeInfoSearchByUpperCompany.Count)
                {
                    // Sums TotalStamps over the working records flagged IsNeedImport across all
                    // matching tree rows. For example, a row with records "3" (needed) and "5"
                    // (needed), plus a row with "2" (not needed), gives 8. int.Parse throws on an
                    // empty or non-numeric TotalStamps, and Enumerable.Sum on int throws
                    // OverflowException if the total exceeds int.MaxValue.
                    totalDays = treeInfoSearchByUpperCompany.Sum(x => x.WorkingList.Where(y => y.IsNeedImport).Sum(z => int.Parse(z.TotalStamps)));
                }
                else
                {
                    // ツリー情報が0件の場合は、ツリーに紐づかない就労情報から集計する
                    totalDays = bulkAllData.NotTakenWorkingList.Where(x => x.OwnCcusCompanyId == company.CcusCompanyId).Sum(z => int.Parse(z.TotalStamps));
                }

                #endregion


                // 入力データを作成してリストへ追加する
                var inputData = new CorporateNumberInputData(company, rowNumber, totalDays);
                // The row holds the same company object that sits in
                // bulkAllData.CompanyCsvDataList. Edits made through the row's number properties
                // are therefore visible through that list too.
                this.CorporateNumberInputDataList.Add(inputData);

                // Advances once per kept company, so row numbers have no gaps.
                rowNumber++;
            }


        }

        /// <summary>
        /// 処理可能かどうかを確認する。
        /// </summary>
        /// <returns>可能ならTrueを返します。</returns>
        public bool IsAllOk()
        {
            // エラー箇所を探す
            var ng = CorporateNumberInputDataList.Count(x => x.IsOk == false);
            // Returns true only when no row has IsOk false. Because the row constructor sets IsOk
            // to false, this stays false until other code marks every row OK. An empty list yields
            // true.
            return ng == 0;
        }

        /// <summary>
        /// 直下の会社で1行でも表示行があるかどうか
        /// </summary>
        /// <returns>あるならtrueを返します</returns>
        public bool HasDisplayFlag()
        {
            // 表示行を数える
            var ng = CorporateNumberInputDataList.Count(x => x.DisplayFlag == true);
            // Returns true as soon as at least one row has DisplayFlag true. Rows start with
            // DisplayFlag true, so this is true for any non-empty list until other code hides
            // every row.
            return ng > 0;
        }



    }

    /// <summary>
    /// 法人番号入力の行データクラス
    /// </summary>
    [Serializable]
    public class CorporateNumberInputData
    {
        // The grid generates its columns in property order; these five come first because the
        // form indexes the columns in display order (CorporateNumberInputDataGridViewColumnHeaderNames).
        /// <summary>
        /// 表示用行番号
        /// </summary>
        public int RowNumber { get; set; }

        /// <summary>
        /// 法人の取込可能性メッセージ
        /// </summary>
        public string ImportAvailabilityMessage { get; set; }

        /// <summary>
        /// CCUS事業者ID
        /// </summary>
        public string CcusCompanyId
        {
            get
            {
                // Read live from CompanyCsvData, so this property has no setter and follows any
                // change to the wrapped company.
                return CompanyCsvData.CcusCompanyId;
            }
        }

        /// <summary>
        /// CCUS事業者名
        /// </summary>
        public string CcusCompanyName
        {
            get
            {
                return CompanyCsvData.CcusCompanyName;
            }
        }

        /// <summary>
        /// 就労日数 
        /// 計算して取得
        /// </summary>
        public int WorkingHistoryTotalDays { get; set; }

        /// <summary>
        /// 「取込対象外」が選択されているか
        /// </summary>
        public bool NonTargetImportFlag
        {
            get
            {
                return this._nonTargetImportFlag;
            }
            set
            {
                // Assigning false is ignored, so a choice can only be changed by setting another
                // flag to true. That keeps exactly one of the three flags true after construction.
                if (value)
                {
                    this._nonTargetImportFlag = true;
                    this._importToPrimeFlag = false;
                    this._inputNumberFlag = false;

                    // 番号の入力内容を破棄する
                    this.CorporateNumber = string.Empty;
                    this.KyosaiKeiyakuCode = string.Empty;
                    this.OfficeSearchResult = string.Empty;
                }
            }
        }
        private bool _nonTargetImportFlag = false;

        /// <summary>
        /// 「元請に紐づける」が選択されているか
        /// </summary>
        public bool ImportToPrimeFlag
        {
            get
            {
                return this._importToPrimeFlag;
            }
            set
            {
                // Same radio-group rule as NonTargetImportFlag: false is ignored, and true clears
                // the other two choices and the entered numbers.
                if (value)
                {
                    this._nonTargetImportFlag = false;
                    this._importToPrimeFlag = true;
                    this._inputNumberFlag = false;

                    // 番号の入力内容を破棄する
                    this.CorporateNumber = string.Empty;
                    this.KyosaiKeiyakuCode = string.Empty;
                    this.OfficeSearchResult = string.Empty;
                }
            }
        }
        private bool _importToPrimeFlag = false;

        /// <summary>
        /// 「番号入力する」が選択されているか
        /// </summary>
        public bool InputNumberFlag
        {
            get
            {
                return this._inputNumberFlag;
            }
            set
            {
                // Unlike the other two choices, selecting number input leaves CorporateNumber,
                // KyosaiKeiyakuCode and OfficeSearchResult as they are.
                if (value)
                {
                    this._nonTargetImportFlag = false;
                    this._importToPrimeFlag = false;
                    this._inputNumberFlag = true;
                }
            }
        }
        private bool _inputNumberFlag = false;

        /// <summary>
        /// 法人番号
        /// </summary>
        public string CorporateNumber
        {
            get
            {
                return CompanyCsvData.CorporateNumber;
            }
            set
            {
                // Writes through to the wrapped company, so the value entered here is what the
                // company object carries afterwards.
                CompanyCsvData.CorporateNumber = value;
            }
        }

        /// <summary>
        /// 共済契約者番号
        /// </summary>
        public string KyosaiKeiyakuCode
        {
            get
            {
                return CompanyCsvData.KyosaiKeiyakuCodeCsv;
            }
            set
            {
                // Writes into KyosaiKeiyakuCodeCsv of the wrapped company. This also changes that
                // company's own IsKanyu-style checks, which test the same field.
                CompanyCsvData.KyosaiKeiyakuCodeCsv = value;
            }
        }

        /// <summary>
        /// 事業所の検索結果
        /// </summary>
        public string OfficeSearchResult { get; set; }

        /// <summary>
        /// 郵便番号
        /// </summary>
        public string PostCode
        {
            get
            {
                // Splits the stored code into the first three characters and the next four, joined
                // by a hyphen. For example, "1234567" becomes "123-4567".
                return $"{BrisaTra.Util.SubstringExt(CompanyCsvData.PostCode , 0 , 3)}-{BrisaTra.Util.SubstringExt(CompanyCsvData.PostCode, 3, 4)}";
            }
        }

        /// <summary>
        /// 会社住所
        /// </summary>
        public string Address
        {
            get
            {
                // Prefecture and the three address lines are joined with no separator between
                // them.
                return $"{CompanyCsvData.Prefecture}{CompanyCsvData.Address1}{CompanyCsvData.Address2}{CompanyCsvData.Address3}";
            }
        }

        /// <summary>
        /// 取込方法拡張フラグ
        /// </summary>
        public bool ImportMethodExtensionFlag { get; set; }

        /// <summary>
        /// 共済契約者番号。
        /// データベースから取得した、法人の共済契約者番号。
        /// </summary>
        public string KyosaiKeiyakuCodeForHojinFromDb { get; set; }

        /// <summary>
        /// 法人番号。
        /// データベースから取得した法人番号。
        /// </summary>
        public string CorporateNumberFromDb { get; set; }
        
        /// <summary>
        /// 会社
        /// </summary>
        public CcusCompanyCsvData CompanyCsvData { get; set; }

        /// <summary>
        /// 表示用フラグ現在行は表示されるか
        /// </summary>
        public bool DisplayFlag { get; set; }

        /// <summary>
        /// 処理可能ならtrue
        /// </summary>
        public bool IsOk { get; set; }

        /// <summary>
        /// CSVの任意加入有無のフラグ
        /// </summary>
        public bool IsOptionalAssociationFromCsv
        {
            get
            {
                return this.CompanyCsvData.IsOptionalAssociationFromCsv;
            }
        }

        /// <summary>
        /// 入力された共済契約者番号の任意加入有無のフラグ
        /// </summary>
        public bool IsOptionalAssociationInput { get; set; }

        /// <summary>
        /// A new row starts visible, not yet OK, with number input chosen and no optional
        /// association from an entered number.
        /// </summary>
        public CorporateNumberInputData(CcusCompanyCsvData companyCsvData, int rowNumber, int workingHistoryTotalDays)
        {
            this.CompanyCsvData = companyCsvData;
            this.RowNumber = rowNumber;
            this.DisplayFlag = true;
            this.IsOk = false;
            this.WorkingHistoryTotalDays = workingHistoryTotalDays;
            // Goes through the property setter, so the other two choice flags are explicitly
            // cleared and the radio-group rule holds from the start.
            this.InputNumberFlag = true;
            this.IsOptionalAssociationInput = false;
        }

        #region 文字列処理
        /// <summary>
        /// 共済契約者番号文字列を取得する
        /// </summary>
        /// <returns></returns>
        public string GetKyosaiKeiyakuCodeForHojin()
        {
            // 変換
            string encode = BrisaTra.Util.EncodeNumberToAnyChars("0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz!#$%&()+;=[]^{}~_`", this.CorporateNumber);

            // 7桁未満なら頭の方を0詰している。
            if (encode.Length < 7)
            {
                // Left-pads the converted value with '0' to seven characters. For example, a
                // 3-character result "1aB" becomes "00001aB". Results of seven or more characters
                // are returned unchanged.
                encode = new String('0', 7 - encode.Length) + encode;
            }

            return encode;
        }
        #endregion



        /// <summary>
        /// 共済契約者名称と任意加入有無を事業所検索で取得して設定する。
        /// </summary>
        public void SetOfficeSearchResult()
        {

            // 事業所検索
            RensaRix.Define.Ver2201.SearchKyosaiKeiyakuCompany.OfficeCsv office = new RensaRix.Define.Ver2201.SearchKyosaiKeiyakuCompany().GetOfficeCsvByKyosaiKeiyakuCode(this.KyosaiKeiyakuCode, null);


            // 取得できた「共済契約者名称」を検索結果に設定する
            this.OfficeSearchResult = office.KyosaiKeiyakuName;

            // 検索にかけた「共済契約者番号」の「任意加入有無」が１なら任意加入有り、それ以外無しと判定。
            if (office.IsOptionalAssociationFlag == "1")
            {
                // Only the exact string "1" counts as optional association. Any other value,
                // including null or empty, sets the flag to false.
                this.IsOptionalAssociationInput = true;
            }
            else
            {
                this.IsOptionalAssociationInput = false;
            }
        }
    }
}
