/*
 * Holds one construction site's stamp ledger for a form and computes running totals and a summary
 * row from it. The constructor keeps the form's twelve summary labels in a private SummaryLabels
 * holder. CalculateAll walks LineDataList in list order to fill each line's cumulative counts,
 * balance and row number. It also gathers per-period counts for the amount totals, fills
 * SummaryData and then calls DisplaySummaryData to write SummaryData into those labels.
 * Form032LineData, Form032SummaryData and Form032ExportInfo are plain data holders that it and its
 * callers fill.
 */
using RensaRix.View.Ver2103;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RensaRix.ViewModel.Ver2103
{
    /// <summary>
    /// Callers set the header properties and fill LineDataList; CalculateAll treats list order as
    /// ledger order, so each line's cumulative values build on the line before it.
    /// </summary>
    public class Form032AllData
    {
        #region プロパティ属性
        //証紙実績請求データが存在しているか？
        public bool HasCertificateReportData { get; set; }

        //再取得するか？
        public bool IsReget { get; set; }

        //変更があったか?
        public bool IsDirtyAllData { get; set; }

        //協力会契約コード
        public string Kyosai_keiyaku_code { get; set; }

        //支店コード
        public string Branch_code { get; set; }

        //現場コード
        public string Construction_code { get; set; }
        
        //契約証紙貼付義務者における対象工事の発注者が契約会社との間で協力会契約を締結した年月日
        public string Kyosai_keiyaku_establishment_date { get; set; }

        //前期繰越証紙枚数
        public int? Prophase_carry_over_stamps { get; set; }

        //登録者
        public string RegisteredUser { get; set; }

        //エクスポート情報
        public Form032ExportInfo ExportInfo { get; set; }

        //エクスポートデータ
        public List<Form032LineData> LineDataList { get; set; }

        //合計データ
        public Form032SummaryData SummaryData { get; set; }

        //ラベルオブジェクト
        private readonly SummaryLabels _SummaryLabels;
        /// <summary>
        /// Holds references to the form's own Label controls, so setting Text here changes what the
        /// form shows.
        /// </summary>
        public class SummaryLabels
        {
            public Label UiLabelUkeireDays { get; set; }
            public Label UiLabelUkeireKingaku { get; set; }
            public Label UiLabelADays { get; set; }
            public Label UiLabelJishaDays { get; set; }
            public Label UiLabelJishaKingaku { get; set; }
            public Label UiLabelHaraidashiDays { get; set; }
            public Label UiLabelHaraidashiKingaku { get; set; }
            public Label UiLabelBDays { get; set; }
            public Label UiLabelBKingaku { get; set; }
            public Label UiLabelCDays { get; set; }
            public Label UiLabelHaritsukeJisha { get; set; }
            public Label UiLabelHaritsukeShitauke { get; set; }
        }
        #endregion
        #region パブリック関数
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="form"></param>
        public Form032AllData(CertificateStampReceiptPaymentReportForEachConstructionForm form, int stampType)
        {
            //証紙種類
            _StampType = stampType;

            //エクスポート情報
            this.ExportInfo = new Form032ExportInfo();

            //エクスポートデータ
            this.LineDataList = new List<Form032LineData>();

            //合計データ
            this.SummaryData = new Form032SummaryData();

            //フォームからラベルオブジェクトを引き継ぐ
            _SummaryLabels = new Form032AllData.SummaryLabels
            {
                UiLabelUkeireDays = form.uiLabelUkeireDays,
                UiLabelUkeireKingaku = form.uiLabelUkeireKingaku,
                UiLabelADays = form.uiLabelADays,
                UiLabelJishaDays = form.uiLabelJishaDays,
                UiLabelJishaKingaku = form.uiLabelJishaKingaku,
                UiLabelHaraidashiDays = form.uiLabelHaraidashiDays,
                UiLabelHaraidashiKingaku = form.uiLabelHaraidashiKingaku,
                UiLabelBDays = form.uiLabelBDays,
                UiLabelBKingaku = form.uiLabelBKingaku,
                UiLabelCDays = form.uiLabelCDays,
                UiLabelHaritsukeJisha = form.uiLabelHaritsukeJisha,
                UiLabelHaritsukeShitauke = form.uiLabelHaritsukeShitauke
            };
        }

        /// <summary>
        /// 全てのデータを計算する
        /// </summary>
        public void CalculateAll()
        {


            // Zero-based position counter; the stored Row_number is one more than it.
            int nRowNumber = 0;
            Form032LineData lineBeforeData = null;

            //枝番の受入金額が消えてたので追加
            bool flgTotalDashed = false;
            // Six counters split each kind of stamp count by whether the line's date is before a
            // fixed cutoff; flgTotalDashed, declared just above, stops the counting and forces
            // every amount total to 0 once set.
            int kizonUkeireCountShinShiki = 0;
            int kizonUkeireCountKyuShiki = 0;
            int kizonJishaCountShinShiki = 0;
            int kizonJishaCountKyuShiki = 0;
            int kizonHaraidashiCountShinShiki = 0;
            int kizonHaraidashiCountKyuShiki = 0;

            foreach (var d in LineDataList)
            {
                //Iの場合
                if (lineBeforeData == null)
                {
                    // For the first line, acceptance starts from the carried-over count and payout
                    // from this line's pasting plus payout; every null counts as 0.
                    d.Acceptance_cumulative_stamps = (Prophase_carry_over_stamps ?? 0) + (d.Acceptance_stamps ?? 0);
                    d.Payout_cumulative_stamps = (d.Pasting_stamps ?? 0) + (d.Payout_stamps ?? 0);
                }
                else
                {
                    // Example: the previous line has acceptance cumulative 50 and payout
                    // cumulative 20, and this line has acceptance 10, pasting 3 and payout 2,
                    // giving 60, 25 and a balance of 35.
                    d.Acceptance_cumulative_stamps = (lineBeforeData.Acceptance_cumulative_stamps ?? 0) + (d.Acceptance_stamps ?? 0);
                    d.Payout_cumulative_stamps = (lineBeforeData.Payout_cumulative_stamps ?? 0) + (d.Pasting_stamps ?? 0) + (d.Payout_stamps ?? 0);
                }
                // Both operands were just given non-null sums, so Balance is set on every line.
                d.Balance = d.Acceptance_cumulative_stamps - d.Payout_cumulative_stamps;
                d.Row_number = nRowNumber + 1;

                //枝番の受入金額が消えてたので追加
                if (!flgTotalDashed)
                {
                    // A first line whose date does not parse is skipped without setting the flag;
                    // an unparseable date on any later line sets the flag, and no line after it is
                    // counted.
                    DateTime? today = BrisaTra.Util.FormatDateTimeFromString(d.Acceptance_payout_date);
                    if (today != null)
                    {
                        // Lines dated before the cutoff add to the ShinShiki counters and all
                        // others to the KyuShiki counters; these are weighted by 310 and 320
                        // respectively below.
                        if (today < BrisaTra.Util.FormatDateTimeFromString("2021/10/01"))
                        {
                            //新式
                            kizonUkeireCountShinShiki += d.Acceptance_stamps ?? 0;
                            kizonJishaCountShinShiki += d.Pasting_stamps ?? 0;
                            kizonHaraidashiCountShinShiki += d.Payout_stamps ?? 0;
                        }
                        else
                        {
                            //旧式
                            kizonUkeireCountKyuShiki += d.Acceptance_stamps ?? 0;
                            kizonJishaCountKyuShiki += d.Pasting_stamps ?? 0;
                            kizonHaraidashiCountKyuShiki += d.Payout_stamps ?? 0;
                        }
                    }
                    else if (lineBeforeData != null)
                    {
                        // Checked at the top of each pass, so from here on the remaining lines add
                        // nothing to the six counters.
                        flgTotalDashed = true;
                    }
                }

                lineBeforeData = d;
                ++nRowNumber;
            }

            // Stamp-count totals sum every line whatever the flag, unlike the amount totals.
            this.SummaryData.Acceptance_stamps_total = this.LineDataList.Sum(x => x.Acceptance_stamps ?? 0);

            // Example: an acceptance count of 4 before the cutoff and 2 after gives 4 * 310 + 2 *
            // 320 = 1880.
            if (flgTotalDashed)
            {
                this.SummaryData.Acceptance_amount_total = 0;
            }
            else
            {
                //受入金額（合計）計算
                this.SummaryData.Acceptance_amount_total = kizonUkeireCountShinShiki * 310 + kizonUkeireCountKyuShiki * 320;
            }

            // After the loop lineBeforeData is the last line, or null for an empty list; the
            // cumulative totals copy the last line's running value, which the loop has set to a
            // non-null sum, so the int cast has a value.
            if (lineBeforeData == null)
            {
                this.SummaryData.Acceptance_cumulative_stamps_total = 0;
            }
            else
            {
                this.SummaryData.Acceptance_cumulative_stamps_total = (int)lineBeforeData.Acceptance_cumulative_stamps;
            }

            this.SummaryData.Pasting_stamps_total = this.LineDataList.Sum(x => x.Pasting_stamps ?? 0);

            if (flgTotalDashed)
            {
                this.SummaryData.Pasting_amount_total = 0;
            }
            else
            {
                //自社貼付（合計）計算
                this.SummaryData.Pasting_amount_total = kizonJishaCountShinShiki * 310 + kizonJishaCountKyuShiki * 320;
            }

            this.SummaryData.Payout_stamps_total = this.LineDataList.Sum(x => x.Payout_stamps ?? 0);

            if (flgTotalDashed)
            {
                this.SummaryData.Payout_amount_total = 0;
            }
            else
            {
                //払出金額（合計）計算
                this.SummaryData.Payout_amount_total = kizonHaraidashiCountShinShiki * 310 + kizonHaraidashiCountKyuShiki * 320;
            }

            if (lineBeforeData == null)
            {
                this.SummaryData.Payout_cumulative_stamps_total = 0;
            }
            else
            {
                this.SummaryData.Payout_cumulative_stamps_total = (int)lineBeforeData.Payout_cumulative_stamps;
            }

            // The payout cumulative amount weights pasting and payout together: with pasting 3 and
            // payout 1 before the cutoff and payout 2 after it, the result is (3 + 1) * 310 + 2 *
            // 320 = 1880.
            if (flgTotalDashed)
            {
                this.SummaryData.Payout_cumulative_amount_total = 0;
            }
            else
            {
                //払出累計（合計）計算
                this.SummaryData.Payout_cumulative_amount_total = (kizonJishaCountShinShiki + kizonHaraidashiCountShinShiki) * 310 + (kizonJishaCountKyuShiki + kizonHaraidashiCountKyuShiki) * 320;
            }


            if (lineBeforeData == null)
            {
                this.SummaryData.Balance_total = 0;
            }
            else
            {
                // Balance_total is the last line's running balance, not a sum of the balances.
                this.SummaryData.Balance_total = (int)lineBeforeData.Balance;
            }


            //貼付に関わった協力会社（合計）
            this.SummaryData.Pasting_kyosai_worker_number_total = this.LineDataList.Sum(x => x.Pasting_kyosai_worker_number ?? 0);

            //払出に関わった協力会社（合計）
            this.SummaryData.Payout__kyosai_worker_number_total = this.LineDataList.Sum(x => x.Payout_kyosai_worker_number ?? 0);

            //受入行の払出累計があったら0を消す
            if (0 < this.LineDataList.Count)
            {
                // Runs after the loop and the summary, so the running sums and
                // Payout_cumulative_stamps_total have already read the 0 before it is replaced
                // with null on the first line only.
                var x1 = this.LineDataList[0];
                if (x1.Payout_cumulative_stamps == 0)
                {
                    x1.Payout_cumulative_stamps = null;
                }
            }

            //合計行に表示
            DisplaySummaryData();
        }

        /// <summary>
        /// 内訳欄の合計部分の表示を最新にする
        /// </summary>
        public void DisplaySummaryData()
        {
            // Public, so callers that change SummaryData directly can refresh the labels; each
            // label shows the raw number followed by a fixed unit suffix.
            _SummaryLabels.UiLabelUkeireDays.Text = $"{this.SummaryData.Acceptance_stamps_total}日分";
            _SummaryLabels.UiLabelUkeireKingaku.Text = $"{this.SummaryData.Acceptance_amount_total}円";
            _SummaryLabels.UiLabelADays.Text = $"{this.SummaryData.Acceptance_cumulative_stamps_total}日分";
            _SummaryLabels.UiLabelJishaDays.Text = $"{this.SummaryData.Pasting_stamps_total}日分";
            _SummaryLabels.UiLabelJishaKingaku.Text = $"{this.SummaryData.Pasting_amount_total}円";
            _SummaryLabels.UiLabelHaraidashiDays.Text = $"{this.SummaryData.Payout_stamps_total}日分";
            _SummaryLabels.UiLabelHaraidashiKingaku.Text = $"{this.SummaryData.Payout_amount_total}円";
            _SummaryLabels.UiLabelBDays.Text = $"{this.SummaryData.Payout_cumulative_stamps_total}日分";
            _SummaryLabels.UiLabelBKingaku.Text = $"{this.SummaryData.Payout_cumulative_amount_total}円";
            _SummaryLabels.UiLabelCDays.Text = $"{this.SummaryData.Balance_total}日分";
            _SummaryLabels.UiLabelHaritsukeJisha.Text = $"{this.SummaryData.Pasting_kyosai_worker_number_total}人";
            _SummaryLabels.UiLabelHaritsukeShitauke.Text = $"{this.SummaryData.Payout__kyosai_worker_number_total}人";
        }

        #endregion

        #region プライベート関数
        private int _StampType;
        #endregion
    }

    /// <summary>
    /// ラインデータ
    /// </summary>
    public class Form032LineData
    {
        /// <summary>
        /// Parsed by BrisaTra.Util.FormatDateTimeFromString in CalculateAll; a value that does not
        /// parse on a line after the first zeroes every amount total.
        /// </summary>
        public string Acceptance_payout_date { get; set; }
        public string Financial_institution_name { get; set; }
        public int? Acceptance_stamps { get; set; }
        /// <summary>
        /// Overwritten by CalculateAll, together with Payout_cumulative_stamps and Balance; the
        /// first line's Payout_cumulative_stamps is set to null there when it comes to 0.
        /// </summary>
        public int? Acceptance_cumulative_stamps { get; set; }
        public int? Pasting_stamps { get; set; }
        public string Subcontract_name { get; set; }
        public int? Payout_stamps { get; set; }
        public int? Payout_cumulative_stamps { get; set; }
        public int? Balance { get; set; }
        public int? Pasting_kyosai_worker_number { get; set; }
        public int? Payout_kyosai_worker_number { get; set; }
        public string Working_year_month { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// One-based position in LineDataList, assigned by CalculateAll.
        /// </summary>
        public int Row_number { get; set; }
        public string Manual_entry_flag { get; set; }
    }

    /// <summary>
    /// 合計行データ
    /// </summary>
    public class Form032SummaryData
    {
        /// <summary>
        /// Filled by CalculateAll; the four amount totals are 0 when a later line's date fails to
        /// parse, and the cumulative and balance totals are 0 for an empty list.
        /// </summary>
        public int Acceptance_stamps_total { get; set; }
        public int Acceptance_amount_total { get; set; }
        public int Acceptance_cumulative_stamps_total { get; set; }
        public int Pasting_stamps_total { get; set; }
        public int Pasting_amount_total { get; set; }
        public int Payout_stamps_total { get; set; }
        public int Payout_amount_total { get; set; }
        public int Payout_cumulative_stamps_total { get; set; }
        public int Payout_cumulative_amount_total { get; set; }
        public int Balance_total { get; set; }
        public int Pasting_kyosai_worker_number_total { get; set; }
        public int Payout__kyosai_worker_number_total { get; set; }
    }

    /// <summary>
    /// 用途実績エクスポート情報
    /// </summary>
    public class Form032ExportInfo
    {
        public bool FlgPdf { get; set; }
        /// <summary>
        /// Joined with ExportFileName by callers, hence the trailing separator rule in the existing
        /// note.
        /// </summary>
        public string OutputDirPath { get; set; }               //出力先ディレクトリ(ディレクトリを表す場合は最後に"\"を付けること)
        public string ExportFileName { get; set; }              //出力ファイル名

        public string OwnerName { get; set; }                   //対象会社名
        public string ConstructionCode { get; set; }            //現場コード
        public string ConstructionName { get; set; }            //現場名
        public string SiteId { get; set; }                      //現場ID
        
        public string KyosaiKeiyakuName { get; set; }           //協力会社名
        public string KyosaiKeiyakuEstablishmentDateNengo { get; set; }   //契約締結日
        public string KyosaiKeiyakuEstablishmentDateYear { get; set; }    //契約締結日
        public string KyosaiKeiyakuEstablishmentDateMonth { get; set; }    //契約締結日
        public string KyosaiKeiyakuEstablishmentDateDay { get; set; }    //契約締結日
        
        public string KyosaiKeiyakuCode { get; set; }           //協力会社契約ID
        public string CcusCompanyId { get; set; }               //協力会社ID
        
        public string ConstructionKoukiFromDateYear { get; set; }       //工期 FROM
        public string ConstructionKoukiFromDateMonth { get; set; }
        public string ConstructionKoukiFromDateDay { get; set; }
        public string ConstructionKoukiToDateYear { get; set; }         //工期 TO
        public string ConstructionKoukiToDateMonth { get; set; }
        public string ConstructionKoukiToDateDay { get; set; }
    }
}
