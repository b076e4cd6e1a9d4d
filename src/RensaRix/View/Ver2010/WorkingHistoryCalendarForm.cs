/*
 * Shows one month as a grid of 37 day boxes: five full weeks of seven columns plus two more, and
 * the user can pick a day from it. On load, the form wraps its designer labels into DayBox objects
 * in grid order. It numbers them starting from the weekday of FirstDate and stops at the day of
 * LastDate. Boxes after the last day are hidden, and SetData is then called. Clicking a day label
 * that has text stores that text in SelectedDay and closes the form; the Close button closes
 * without assigning it.
 */
using RensaRix.Common;
using RensaRix.View.Ver2207;
using RensaRix.ViewModel;
using NLog;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace RensaRix.View.Ver2010
{
    /// <summary>
    /// WorkingHistoryCalendarForm 
    /// </summary>
    /// <since>2020/10/30</since>
    public partial class WorkingHistoryCalendarForm : SizableDefaultSizeBaseForm
    {
        #region プロパティ
        /// <summary>
        /// Only the weekday of this date is used, not its day number; it decides which box shows 1.
        /// It must be set before the form loads, because SetCalendar reads it during Load.
        /// </summary>
        public DateTime FirstDate { get; set; }
        /// <summary>
        /// Only the Day component is read, and it is the count of boxes that get numbers. For
        /// example, 30 numbers the boxes up to index dayOfWeek + 29 and hides every later box.
        /// </summary>
        public DateTime LastDate { get; set; }
        public DataGridViewRow SelectedWorkerRow { get; set; }
        public DataGridView GridWorkingHistoryDetailDaily { get; set; }
        /// <summary>
        /// Holds the text of the clicked day label as a string, not as a date. It is not assigned
        /// when the form closes through the Close button, so it stays null unless it was set
        /// earlier.
        /// </summary>
        public String SelectedDay { get; set; }

        // 現場日表示用Box
        List<DayBox> _DayboxList = null;

        // View-ViewModel
        WorkingHistoryAnalysisFormViewModel _viewModel = null;
        #endregion

        #region コントロール
        /// <summary>
        /// The grid labels are named by column letter A to G, then week number 1 to 6. The lblPoint
        /// and txt labels also carry a third digit from 1 to 3; for example, lblPointC42 is column
        /// C, week 4, third digit 2. Week 6 has only columns A and B, which gives 37 boxes in all.
        /// </summary>
        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label lblBoxG1;
        private Label lblBoxF1;
        private Label lblBoxE1;
        private Label lblBoxD1;
        private Label lblBoxC1;
        private Label lblBoxB1;
        private Label lblBoxA1;
        private Label lblBoxG2;
        private Label lblBoxF2;
        private Label lblBoxE2;
        private Label lblBoxD2;
        private Label lblBoxC2;
        private Label lblBoxB2;
        private Label lblBoxA2;
        private Label lblBoxG3;
        private Label lblBoxF3;
        private Label lblBoxE3;
        private Label lblBoxD3;
        private Label lblBoxC3;
        private Label lblBoxB3;
        private Label lblBoxA3;
        private Label lblBoxG4;
        private Label lblBoxF4;
        private Label lblBoxE4;
        private Label lblBoxD4;
        private Label lblBoxC4;
        private Label lblBoxB4;
        private Label lblBoxA4;
        private Label lblBoxG5;
        private Label lblBoxF5;
        private Label lblBoxE5;
        private Label lblBoxD5;
        private Label lblBoxC5;
        private Label lblBoxB5;
        private Label lblBoxA5;
        private Label lblBoxB6;
        private Label lblBoxA6;
        private Label lblDayA1;
        private Label lblDayG1;
        private Label lblDayA2;
        private Label lblDayB2;
        private Label lblDayC2;
        private Label lblDayD2;
        private Label lblDayE2;
        private Label lblDayF2;
        private Label lblDayG2;
        private Label lblDayA3;
        private Label lblDayG3;
        private Label lblDayF3;
        private Label lblDayE3;
        private Label lblDayD3;
        private Label lblDayC3;
        private Label lblDayB3;
        private Label lblDayG4;
        private Label lblDayF4;
        private Label lblDayE4;
        private Label lblDayD4;
        private Label lblDayC4;
        private Label lblDayB4;
        private Label lblDayA4;
        private Label lblDayG5;
        private Label lblDayF5;
        private Label lblDayE5;
        private Label lblDayD5;
        private Label lblDayC5;
        private Label lblDayB5;
        private Label lblDayA5;
        private Label lblDayB6;
        private Label lblDayA6;
        private Label lblDayF1;
        private Label lblDayE1;
        private Label lblDayD1;
        private Label lblDayC1;
        private Label lblDayB1;
        private Label txtA11;
        private Label txtA12;
        private Label txtA13;
        private Label lblPointA11;
        private Label lblPointA12;
        private Label lblPointA13;
        private Label lblPointB13;
        private Label lblPointB12;
        private Label lblPointB11;
        private Label txtB13;
        private Label txtB12;
        private Label txtB11;
        private Label lblPointC13;
        private Label lblPointC12;
        private Label lblPointC11;
        private Label txtC13;
        private Label txtC12;
        private Label txtC11;
        private Label lblPointD13;
        private Label lblPointD12;
        private Label lblPointD11;
        private Label txtD13;
        private Label txtD12;
        private Label txtD11;
        private Label lblPointE13;
        private Label lblPointE12;
        private Label lblPointE11;
        private Label txtE13;
        private Label txtE12;
        private Label txtE11;
        private Label lblPointF13;
        private Label lblPointF12;
        private Label lblPointF11;
        private Label txtF13;
        private Label txtF12;
        private Label txtF11;
        private Label lblPointG13;
        private Label lblPointG12;
        private Label lblPointG11;
        private Label txtG13;
        private Label txtG12;
        private Label txtG11;
        private Label lblPointG23;
        private Label lblPointG22;
        private Label lblPointG21;
        private Label txtG23;
        private Label txtG22;
        private Label txtG21;
        private Label lblPointF23;
        private Label lblPointF22;
        private Label lblPointF21;
        private Label txtF23;
        private Label txtF22;
        private Label txtF21;
        private Label lblPointE23;
        private Label lblPointE22;
        private Label lblPointE21;
        private Label txtE23;
        private Label txtE22;
        private Label txtE21;
        private Label lblPointD23;
        private Label lblPointD22;
        private Label lblPointD21;
        private Label txtD23;
        private Label txtD22;
        private Label txtD21;
        private Label lblPointC23;
        private Label lblPointC22;
        private Label lblPointC21;
        private Label txtC23;
        private Label txtC22;
        private Label txtC21;
        private Label lblPointB23;
        private Label lblPointB22;
        private Label lblPointB21;
        private Label txtB23;
        private Label txtB22;
        private Label txtB21;
        private Label lblPointA23;
        private Label lblPointA22;
        private Label lblPointA21;
        private Label txtA23;
        private Label txtA22;
        private Label txtA21;
        private Label lblPointG33;
        private Label lblPointG32;
        private Label lblPointG31;
        private Label txtG33;
        private Label txtG32;
        private Label txtG31;
        private Label lblPointF33;
        private Label lblPointF32;
        private Label lblPointF31;
        private Label txtF33;
        private Label txtF32;
        private Label txtF31;
        private Label lblPointE33;
        private Label lblPointE32;
        private Label lblPointE31;
        private Label txtE33;
        private Label txtE32;
        private Label txtE31;
        private Label lblPointD33;
        private Label lblPointD32;
        private Label lblPointD31;
        private Label txtD33;
        private Label txtD32;
        private Label txtD31;
        private Label lblPointC33;
        private Label lblPointC32;
        private Label lblPointC31;
        private Label txtC33;
        private Label txtC32;
        private Label txtC31;
        private Label lblPointB33;
        private Label lblPointB32;
        private Label lblPointB31;
        private Label txtB33;
        private Label txtB32;
        private Label txtB31;
        private Label lblPointA33;
        private Label lblPointA32;
        private Label lblPointA31;
        private Label txtA33;
        private Label txtA32;
        private Label txtA31;
        private Label lblPointG43;
        private Label lblPointG42;
        private Label lblPointG41;
        private Label txtG43;
        private Label txtG42;
        private Label txtG41;
        private Label lblPointF43;
        private Label lblPointF42;
        private Label lblPointF41;
        private Label txtF43;
        private Label txtF42;
        private Label txtF41;
        private Label lblPointE43;
        private Label lblPointE42;
        private Label lblPointE41;
        private Label txtE43;
        private Label txtE42;
        private Label txtE41;
        private Label lblPointD43;
        private Label lblPointD42;
        private Label lblPointD41;
        private Label txtD43;
        private Label txtD42;
        private Label txtD41;
        private Label lblPointC43;
        private Label lblPointC42;
        private Label lblPointC41;
        private Label txtC43;
        private Label txtC42;
        private Label txtC41;
        private Label lblPointB43;
        private Label lblPointB42;
        private Label lblPointB41;
        private Label txtB43;
        private Label txtB42;
        private Label txtB41;
        private Label lblPointA43;
        private Label lblPointA42;
        private Label lblPointA41;
        private Label txtA43;
        private Label txtA42;
        private Label txtA41;
        private Label lblPointG53;
        private Label lblPointG52;
        private Label lblPointG51;
        private Label txtG53;
        private Label txtG52;
        private Label txtG51;
        private Label lblPointF53;
        private Label lblPointF52;
        private Label lblPointF51;
        private Label txtF53;
        private Label txtF52;
        private Label txtF51;
        private Label lblPointE53;
        private Label lblPointE52;
        private Label lblPointE51;
        private Label txtE53;
        private Label txtE52;
        private Label txtE51;
        private Label lblPointD53;
        private Label lblPointD52;
        private Label lblPointD51;
        private Label txtD53;
        private Label txtD52;
        private Label txtD51;
        private Label lblPointC53;
        private Label lblPointC52;
        private Label lblPointC51;
        private Label txtC53;
        private Label txtC52;
        private Label txtC51;
        private Label lblPointB53;
        private Label lblPointB52;
        private Label lblPointB51;
        private Label txtB53;
        private Label txtB52;
        private Label txtB51;
        private Label lblPointA53;
        private Label lblPointA52;
        private Label lblPointA51;
        private Label txtA53;
        private Label txtA52;
        private Label txtA51;
        private Label lblPointB63;
        private Label lblPointB62;
        private Label lblPointB61;
        private Label txtB63;
        private Label txtB62;
        private Label txtB61;
        private Label lblPointA63;
        private Label lblPointA62;
        private Label lblPointA61;
        private Label txtA63;
        private Label txtA62;
        private Label txtA61;
        private Label uiLabelYm;
        private Label uiLabelCompany;
        private Label uiLabelWorkerName;
        private Button uiButtonClose;
        private Label lblDayInfoA1;
        private Label lblDayInfoA2;
        private Label lblDayInfoA3;
        private Label lblDayInfoA4;
        private Label lblDayInfoA5;
        private Label lblDayInfoA6;
        private Label lblDayInfoB6;
        private Label lblDayInfoB5;
        private Label lblDayInfoB4;
        private Label lblDayInfoB3;
        private Label lblDayInfoB2;
        private Label lblDayInfoB1;
        private Label lblDayInfoC5;
        private Label lblDayInfoC4;
        private Label lblDayInfoC3;
        private Label lblDayInfoC2;
        private Label lblDayInfoC1;
        private Label lblDayInfoD5;
        private Label lblDayInfoD4;
        private Label lblDayInfoD3;
        private Label lblDayInfoD2;
        private Label lblDayInfoD1;
        private Label lblDayInfoE5;
        private Label lblDayInfoE4;
        private Label lblDayInfoE3;
        private Label lblDayInfoE2;
        private Label lblDayInfoE1;
        private Label lblDayInfoF5;
        private Label lblDayInfoF4;
        private Label lblDayInfoF3;
        private Label lblDayInfoF2;
        private Label lblDayInfoF1;
        private Label lblDayInfoG5;
        private Label lblDayInfoG4;
        private Label lblDayInfoG3;
        private Label lblDayInfoG2;
        private Label lblDayInfoG1;
        private Label uiLabelWorkerNumber;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WorkingHistoryCalendarForm(WorkingHistoryAnalysisFormViewModel viewmodel)
        {
            // Creates every label that InitializeDayBoxList later reads. The box list itself is
            // built in Load, not here, so _DayboxList is still null right after construction.
            InitializeComponent();
            // Stored as given; a null view model is not rejected here.
            _viewModel = viewmodel;
        }

        /// <summary>
        /// WorkingHistoryCalendarForm_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkingHistoryCalendarForm_Load(object sender, EventArgs e)
        {
            // Load runs its three steps in a fixed order. The box list must be filled before
            // SetCalendar iterates it; otherwise _DayboxList is still null and the ForEach call
            // throws a NullReferenceException.
            NLogger.Info("-> WorkingHistoryCalendarForm.WorkingHistoryCalendarForm_Load ");

            // 現場日表示用Box 初期化
            InitializeDayBoxList();

            // カレンダー設定
            SetCalendar();

            // Data設定
            SetData();
        }

        /// <summary>
        /// UiButtonClose_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            // Closing here leaves SelectedDay at its earlier value, which is null unless already
            // set. A day click, by contrast, assigns SelectedDay before closing.
            NLogger.Info("-> WorkingHistoryCalendarForm.UiButtonClose_Click ");

            // クローズ
            this.Close();
        }

        /// <summary>
        /// 現場日表示用Box 初期化
        /// </summary>
        void InitializeDayBoxList()
        {
            // 日付明細表示
            _DayboxList = new List<DayBox>() {
                // 1週
                new DayBox (this.lblBoxA1, this.lblDayA1, this.lblDayInfoA1, this.lblPointA11, this.txtA11, this.lblPointA12, this.txtA12, this.lblPointA13, this.txtA13),
                new DayBox (this.lblBoxB1, this.lblDayB1, this.lblDayInfoB1, this.lblPointB11, this.txtB11, this.lblPointB12, this.txtB12, this.lblPointB13, this.txtB13),
                new DayBox (this.lblBoxC1, this.lblDayC1, this.lblDayInfoC1, this.lblPointC11, this.txtC11, this.lblPointC12, this.txtC12, this.lblPointC13, this.txtC13),
                new DayBox (this.lblBoxD1, this.lblDayD1, lblDayInfoD1,this.lblPointD11, this.txtD11, this.lblPointD12, this.txtD12, this.lblPointD13, this.txtD13),
                new DayBox (this.lblBoxE1, this.lblDayE1, this.lblDayInfoE1,this.lblPointE11, this.txtE11, this.lblPointE12, this.txtE12, this.lblPointE13, this.txtE13),
                new DayBox (this.lblBoxF1, this.lblDayF1, this.lblDayInfoF1,this.lblPointF11, this.txtF11, this.lblPointF12, this.txtF12, this.lblPointF13, this.txtF13),
                new DayBox (this.lblBoxG1, this.lblDayG1, this.lblDayInfoG1,this.lblPointG11, this.txtG11, this.lblPointG12, this.txtG12, this.lblPointG13, this.txtG13),
                // 2週
                new DayBox (this.lblBoxA2, this.lblDayA2, this.lblDayInfoA2, this.lblPointA21, this.txtA21, this.lblPointA22, this.txtA22, this.lblPointA23, this.txtA23),
                new DayBox (this.lblBoxB2, this.lblDayB2, this.lblDayInfoB2,this.lblPointB21, this.txtB21, this.lblPointB22, this.txtB22, this.lblPointB23, this.txtB23),
                new DayBox (this.lblBoxC2, this.lblDayC2, this.lblDayInfoC2,this.lblPointC21, this.txtC21, this.lblPointC22, this.txtC22, this.lblPointC23, this.txtC23),
                new DayBox (this.lblBoxD2, this.lblDayD2, this.lblDayInfoD2,this.lblPointD21, this.txtD21, this.lblPointD22, this.txtD22, this.lblPointD23, this.txtD23),
                new DayBox (this.lblBoxE2, this.lblDayE2, this.lblDayInfoE2,this.lblPointE21, this.txtE21, this.lblPointE22, this.txtE22, this.lblPointE23, this.txtE23),
                new DayBox (this.lblBoxF2, this.lblDayF2, this.lblDayInfoF2,this.lblPointF21, this.txtF21, this.lblPointF22, this.txtF22, this.lblPointF23, this.txtF23),
                new DayBox (this.lblBoxG2, this.lblDayG2, this.lblDayInfoG2,this.lblPointG21, this.txtG21, this.lblPointG22, this.txtG22, this.lblPointG23, this.txtG23),
                // 3週
                new DayBox (this.lblBoxA3, this.lblDayA3, this.lblDayInfoA3,this.lblPointA31, this.txtA31, this.lblPointA32, this.txtA32, this.lblPointA33, this.txtA33),
                new DayBox (this.lblBoxB3, this.lblDayB3, this.lblDayInfoB3,this.lblPointB31, this.txtB31, this.lblPointB32, this.txtB32, this.lblPointB33, this.txtB33),
                new DayBox (this.lblBoxC3, this.lblDayC3, this.lblDayInfoC3,this.lblPointC31, this.txtC31, this.lblPointC32, this.txtC32, this.lblPointC33, this.txtC33),
                new DayBox (this.lblBoxD3, this.lblDayD3, this.lblDayInfoD3,this.lblPointD31, this.txtD31, this.lblPointD32, this.txtD32, this.lblPointD33, this.txtD33),
                new DayBox (this.lblBoxE3, this.lblDayE3, this.lblDayInfoE3,this.lblPointE31, this.txtE31, this.lblPointE32, this.txtE32, this.lblPointE33, this.txtE33),
                new DayBox (this.lblBoxF3, this.lblDayF3, this.lblDayInfoF3,this.lblPointF31, this.txtF31, this.lblPointF32, this.txtF32, this.lblPointF33, this.txtF33),
                new DayBox (this.lblBoxG3, this.lblDayG3, this.lblDayInfoG3,this.lblPointG31, this.txtG31, this.lblPointG32, this.txtG32, this.lblPointG33, this.txtG33),
                // 4週
                new DayBox (this.lblBoxA4, this.lblDayA4, this.lblDayInfoA4,this.lblPointA41, this.txtA41, this.lblPointA42, this.txtA42, this.lblPointA43, this.txtA43),
                new DayBox (this.lblBoxB4, this.lblDayB4, this.lblDayInfoB4,this.lblPointB41, this.txtB41, this.lblPointB42, this.txtB42, this.lblPointB43, this.txtB43),
                new DayBox (this.lblBoxC4, this.lblDayC4, this.lblDayInfoC4,this.lblPointC41, this.txtC41, this.lblPointC42, this.txtC42, this.lblPointC43, this.txtC43),
                new DayBox (this.lblBoxD4, this.lblDayD4, this.lblDayInfoD4,this.lblPointD41, this.txtD41, this.lblPointD42, this.txtD42, this.lblPointD43, this.txtD43),
                new DayBox (this.lblBoxE4, this.lblDayE4, this.lblDayInfoE4,this.lblPointE41, this.txtE41, this.lblPointE42, this.txtE42, this.lblPointE43, this.txtE43),
                new DayBox (this.lblBoxF4, this.lblDayF4, this.lblDayInfoF4,this.lblPointF41, this.txtF41, this.lblPointF42, this.txtF42, this.lblPointF43, this.txtF43),
                new DayBox (this.lblBoxG4, this.lblDayG4, this.lblDayInfoG4,this.lblPointG41, this.txtG41, this.lblPointG42, this.txtG42, this.lblPointG43, this.txtG43),
                // 5週
                new DayBox (this.lblBoxA5, this.lblDayA5, this.lblDayInfoA5,this.lblPointA51, this.txtA51, this.lblPointA52, this.txtA52, this.lblPointA53, this.txtA53),
                new DayBox (this.lblBoxB5, this.lblDayB5, this.lblDayInfoB5,this.lblPointB51, this.txtB51, this.lblPointB52, this.txtB52, this.lblPointB53, this.txtB53),
                new DayBox (this.lblBoxC5, this.lblDayC5, this.lblDayInfoC5,this.lblPointC51, this.txtC51, this.lblPointC52, this.txtC52, this.lblPointC53, this.txtC53),
                new DayBox (this.lblBoxD5, this.lblDayD5, this.lblDayInfoD5,this.lblPointD51, this.txtD51, this.lblPointD52, this.txtD52, this.lblPointD53, this.txtD53),
                new DayBox (this.lblBoxE5, this.lblDayE5, this.lblDayInfoE5,this.lblPointE51, this.txtE51, this.lblPointE52, this.txtE52, this.lblPointE53, this.txtE53),
                new DayBox (this.lblBoxF5, this.lblDayF5, this.lblDayInfoF5,this.lblPointF51, this.txtF51, this.lblPointF52, this.txtF52, this.lblPointF53, this.txtF53),
                new DayBox (this.lblBoxG5, this.lblDayG5, this.lblDayInfoG5,this.lblPointG51, this.txtG51, this.lblPointG52, this.txtG52, this.lblPointG53, this.txtG53),
                // 6週
                new DayBox (this.lblBoxA6, this.lblDayA6, this.lblDayInfoA6,this.lblPointA61, this.txtA61, this.lblPointA62, this.txtA62, this.lblPointA63, this.txtA63),
                new DayBox (this.lblBoxB6, this.lblDayB6, this.lblDayInfoB6,this.lblPointB61, this.txtB61, this.lblPointB62, this.txtB62, this.lblPointB63, this.txtB63)
            };

            // 日付イベント追加
            _DayboxList.ForEach(box => box.LblDay.Click += LblDay_Click);
        }

        /// <summary>
        /// LblDay クリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblDay_Click(object sender, EventArgs e)
        {
            // Subscribed only to the LblDay of each DayBox in InitializeDayBoxList. There is one
            // subscription per box and it is added once per load, so each click runs this handler
            // once.
            NLogger.Info("-> WorkingHistoryCalendarForm.LblDay_Click ");

            // The clicked label's displayed text is what this handler reads as the selected day.
            Label lbl = (Label)sender;
            // A day label with null or empty text is ignored. Nothing is stored and the form stays
            // open for another click.
            if (String.IsNullOrEmpty(lbl.Text)) return;
            // The text is stored as shown, without parsing, so SelectedDay holds a string such as
            // "7" rather than a DateTime.
            SelectedDay = lbl.Text;

            // クローズ
            this.Close();
        }


        /// <summary>
        /// カレンダー
        /// </summary>
        void SetCalendar()
        {
            // boxdate is used only to get the weekday. The loop computes day numbers from box
            // indexes and never advances this date.
            DateTime boxdate = this.FirstDate;
            // DayOfWeek counts Sunday as 0 and Saturday as 6. So box index 0, column A, lines up
            // with Sunday, and day 1 lands in the column whose index equals dayOfWeek.
            int dayOfWeek = (int)boxdate.DayOfWeek; // 月：1 、火：2・・・
            // sq is the index of the current box in _DayboxList, from 0 to 36. It follows list
            // order: week 1 columns A to G, then week 2, and so on.
            int sq = 0;

            // Boxes are visited in the order built by InitializeDayBoxList. Any box with an index
            // below dayOfWeek is neither numbered nor hidden; this loop leaves it unchanged.
            _DayboxList.ForEach(box =>
            {
                // Example: a FirstDate on a Wednesday gives dayOfWeek 3. Boxes 0 to 2 fail this
                // test and are skipped, and box 3 is the first to be numbered.
                if (sq >= dayOfWeek) // 月始めの日付 
                {
                    // Continuing the example with LastDate.Day at 31, the limit is 3 + 31 = 34.
                    // Boxes 3 to 33 show 1 to 31, and boxes 34 to 36 are hidden. The largest case,
                    // a Saturday start (6) with 31 days, numbers box 36 as 31 and hides none, so
                    // 37 boxes cover every such month.
                    if (dayOfWeek + this.LastDate.Day <= sq) // 月終わりの日付 凡例
                    {
                        // Hiding goes through the DayBox, which holds the box, day, info, point
                        // and txt labels of that grid cell together.
                        box.Visible = false;
                    }
                    else
                    {
                        // The day number is the box's offset from the first numbered box plus one;
                        // for example, box 10 with dayOfWeek 3 gives "8". Numbering always starts
                        // at 1, whatever the day number of FirstDate is.
                        box.Day = (sq - dayOfWeek + 1).ToString();
                    }
                }
                // sq is incremented for every box, whether it was skipped, hidden or numbered, so
                // it always matches the box's position in the list.
                sq++;
            });
        }
    }
}
