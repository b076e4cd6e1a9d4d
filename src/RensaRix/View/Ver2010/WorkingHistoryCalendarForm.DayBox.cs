/*
 * Manages one day cell of the working-history calendar. DayBox wraps nine labels supplied by the
 * caller, starts them blank on white, and records each construction name with its stamp count as
 * it is added. The first three entries go into their own count and name labels. Once the running
 * stamp total reaches four, the whole cell turns yellow and a separate label shows the total in
 * parentheses on orange. ConstructionAndStamps is the record kept per added entry.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using NLog;

namespace RensaRix.View.Ver2010
{
    public partial class WorkingHistoryCalendarForm : RensaRix.View.Ver2207.SizableDefaultSizeBaseForm
    {
        #region - Static member -

        /// <summary>
        /// 3連以上前後カウント色（黄色より強いオレンジ色：3連以上前後カウント色）
        /// </summary>
        private static readonly Color ORANGE_OVER3 = Color.FromArgb(255, 128, 000);
        /// <summary>
        /// 3連以上の連番色（黄色：3連以上の連番色）
        /// </summary>
        private static readonly Color YELLOW_OVER3 = Color.FromArgb(255, 255, 128);

        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly NLog.Logger NLogger = LogManager.GetCurrentClassLogger();

        #endregion


        #region - Classes -

        /// <summary>
        /// 日付リージョンのコントロール管理クラス
        /// </summary>
        private class DayBox
        {
            #region - Instance members -

            /// <summary>
            /// 背景色用ラベル
            /// </summary>
            private readonly Label _LblBG;

            /// <summary>
            /// 日付用ラベル
            /// </summary>
            private readonly Label _LblDay;

            /// <summary>
            /// 3連以上カウント用ラベル
            /// </summary>
            private readonly Label _LblOver3;

            /// <summary>
            /// 工事１カウント数用ラベル
            /// </summary>
            private readonly Label _LblConst1Cnt;

            /// <summary>
            /// 工事１名用ラベル
            /// </summary>
            private readonly Label _LblConst1Name;

            /// <summary>
            /// 工事２カウント数用ラベル
            /// </summary>
            private readonly Label _LblConst2Cnt;

            /// <summary>
            /// 工事２名用ラベル
            /// </summary>
            private readonly Label _LblConst2Name;

            /// <summary>
            /// 工事３カウント数用ラベル
            /// </summary>
            private readonly Label _LblConst3Cnt;

            /// <summary>
            /// 工事３名用ラベル
            /// </summary>
            private readonly Label _LblConst3Name;

            /// <summary>
            /// リージョンのコントロールリスト
            /// </summary>
            private readonly System.Collections.Generic.List<System.Windows.Forms.Control> _ctrlList;


            /// <summary>
            /// 日付用ラベルのテキスト
            /// </summary>
            public string Day
            {
                // Reads straight from the day label, so IsAccessDay sees exactly the text last
                // written there.
                get
                {
                    return this._LblDay.Text;
                }

                // IsAccessDay compares this text to the plain day number, so write it unpadded:
                // "5" matches, "05" does not.
                set
                {
                    this._LblDay.Text = value;
                }
            }

            /// <summary>
            /// リージョンの表示状態
            /// </summary>
            public bool Visible
            {
                // Write-only; shows or hides every label of the cell together, the background
                // label included.
                set
                {
                    foreach (var ctrl1 in this._ctrlList)
                    {
                        ctrl1.Visible = value;
                    }
                }
            }

            /// <summary>
            /// 日付用ラベル
            /// </summary>
            public Label LblDay
            {
                // Exposes the label itself rather than its text, so callers can attach handlers or
                // change its layout.
                get
                {
                    return this._LblDay;
                }
            }

            #endregion


            #region - Constructors -

            /// <summary>
            /// Keeps references to labels the caller already owns; it creates none and does not add
            /// them to any form.
            /// </summary>
            public DayBox(Label bgLbl, Label dayLbl, Label over3Lbl,
                          Label const1CntLbl, Label const1NameLbl,
                          Label const2CntLbl, Label const2NameLbl,
                          Label const3CntLbl, Label const3NameLbl)
            {
                this._LblBG = bgLbl;
                this._LblDay = dayLbl;
                this._LblOver3 = over3Lbl;

                this._LblConst1Cnt = const1CntLbl;
                this._LblConst1Name = const1NameLbl;
                // Long construction names are cut off with a trailing ellipsis instead of
                // overflowing the cell.
                this._LblConst1Name.AutoEllipsis = true;    // 末尾に…で省略文字を表示
                this._LblConst2Cnt = const2CntLbl;
                this._LblConst2Name = const2NameLbl;
                this._LblConst2Name.AutoEllipsis = true;
                this._LblConst3Cnt = const3CntLbl;
                this._LblConst3Name = const3NameLbl;
                this._LblConst3Name.AutoEllipsis = true;

                // Collects all nine labels so that Visible, the reset below and the highlight can
                // treat the cell as one unit.
                this._ctrlList = new System.Collections.Generic.List<System.Windows.Forms.Control>()
                {
                    this._LblBG, this._LblDay, this._LblOver3,
                    this._LblConst1Cnt, this._LblConst1Name,
                    this._LblConst2Cnt, this._LblConst2Name,
                    this._LblConst3Cnt, this._LblConst3Name
                };

                // カウントをリセット
                foreach (var ctrl1 in this._ctrlList)
                {
                    // The day label is cleared as well, so Day must be set after construction.
                    ctrl1.Text = string.Empty;
                    // Starts every label on white; the yellow and orange highlight only comes from
                    // SetConstructionAndStamps.
                    ctrl1.BackColor = Color.White;
                }
            }

            #endregion


            #region - Properties -

            /// <summary>
            /// 工事・スタンプ数のリスト
            /// </summary>
            private readonly System.Collections.Generic.List<ConstructionAndStamps> _ConstructionAndStampsList = new System.Collections.Generic.List<ConstructionAndStamps>();

            #endregion


            #region - Methods -

            /// <summary>
            /// 指定日の日付リージョンかどうか（表示中の月の日付で判定）
            /// </summary>
            /// <param name="date">日付</param>
            /// <returns>指定日なら true</returns>
            public bool IsAccessDay(System.DateTime date)
            {
                // Only the day of the month is compared, so the month and year of the argument are
                // ignored. For example, any date whose Day is 7 matches a cell whose text is "7",
                // and a blank cell matches no date.
                return this.Day == date.Day.ToString();
            }

            /// <summary>
            /// 工事・スタンプ数のセット
            /// </summary>
            /// <param name="constructionName">工事名</param>
            /// <param name="stamps">スタンプ数</param>
            public void SetConstructionAndStamps(string constructionName, int stamps)
            {
                // The entry is appended before the switch, so Count - 1 is the zero-based slot of
                // the entry just added.
                this._ConstructionAndStampsList.Add(new ConstructionAndStamps() { ConstructionName = constructionName, Stamps = stamps });

                // From the fourth entry on, no case applies, so that entry gets no label, although
                // its stamps still count toward the total.
                switch (this._ConstructionAndStampsList.Count - 1)
                {
                    case 0:
                        this._LblConst1Cnt.Text = stamps.ToString();
                        this._LblConst1Name.Text = constructionName;
                        break;

                    case 1:
                        this._LblConst2Cnt.Text = stamps.ToString();
                        this._LblConst2Name.Text = constructionName;
                        break;

                    case 2:
                        this._LblConst3Cnt.Text = stamps.ToString();
                        this._LblConst3Name.Text = constructionName;
                        break;
                }

                // Sums every entry added so far, including any beyond the third.
                int sumStamps = _ConstructionAndStampsList.Select(x => x.Stamps).Sum();

                // For example, entries of 1 and 3 stamps give a total of 4, so the cell is
                // highlighted and shows "(4)". Entries of 2 and 1 give 3, so colours and text are
                // left unchanged.
                if (sumStamps >= 4)
                {
                    //背景色を黄色にする
                    foreach (var ctrl1 in this._ctrlList)
                    {
                        // This also paints the total label yellow, so it must run before the
                        // orange override on the next line.
                        ctrl1.BackColor = YELLOW_OVER3;
                    }
                    this._LblOver3.BackColor = ORANGE_OVER3;
                    // Rewritten on every call that stays at or above four, so the label always
                    // shows the latest total.
                    this._LblOver3.Text = string.Format("({0})", sumStamps.ToString());
                }
            }


            #endregion
        }

        /// <summary>
        /// 工事・スタンプ数
        /// </summary>
        private class ConstructionAndStamps
        {
            /// <summary>
            /// 工事名
            /// </summary>
            public string ConstructionName { get; set; }
            /// <summary>
            /// スタンプ数
            /// </summary>
            public int Stamps { get; set; }
        }

        #endregion
    }
}
