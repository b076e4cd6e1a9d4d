/*
 * Lets the user set one start date, either typed into the text box or picked from a calendar that
 * stays hidden until the box is clicked, and passes the date back to the caller through Map. Load
 * fills the box with today's date. A click on the box opens the calendar on the typed date, a pick
 * writes the date back and hides the calendar, and a click on bare form area also hides it. OK
 * accepts the text only if DateTime.TryParse reads it, stores it in the HashMap the caller placed
 * under "HashMapForCondition", and closes the form.
 */
using System;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2207;
using NLog;

// ===============================================
//クラス概要：工事（手入力）修正・登録 フォーム
//
//クラス用途：工事（手入力）修正・登録処理を行う（V2112新規）
//
//注意事項：なし
// ===============================================
namespace RensaRix.View.Ver2207
{
    public partial class OwnConstructionStartingDateEditForm : Form
    {
        /// <summary>
        /// Created in the constructor, which also subscribes to its DelegatedEvent; nothing else in
        /// this form calls it.
        /// </summary>
        private readonly OwnConstructionStartingDateEditFormViewModel _viewModel;


        /// <summary>
        /// Map
        /// </summary>
        public HashMap Map { get; set; }


        #region コンストラクタ


        public OwnConstructionStartingDateEditForm()
        {
            InitializeComponent();
            _viewModel = new OwnConstructionStartingDateEditFormViewModel();
            // Map starts empty. The caller must put a HashMap under "HashMapForCondition" before
            // OK is pressed, because the OK handler casts that entry and writes into it.
            Map = new HashMap();
            InitializeDelegatedAction();
        }
        #endregion

        #region イベント

        //Logger クラスのインスタンスを取得
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// フォーム初期表示時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OwnConstructionStartingDateEditForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> OwnConstructionStartingDateEditForm.OwnConstructionStartingDateEditForm_Load ");
            LoadForm();
        }

        /// <summary>
        /// 工事開始日TextBoxクリック時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiTextConstructionStartingDate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> OwnConstructionStartingDateEditForm.UiTextConstructionStartingDate_Click ");
            OpenCalenderAndSetDateToCalender(uiTextConstructionStartingDate, uiCalenderStartingDate);
        }
        /// <summary>
        /// 工事開始日カレンダー日時選択時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiCalenderStartingDate_DateSelected(object sender, DateRangeEventArgs e)
        {
            NLogger.Info("-> OwnConstructionStartingDateEditForm.UiCalenderStartingDate_DateSelected ");
            var dtValue = e.Start;
            // The format has a four-digit year and a two-digit month and day, joined by slashes:
            // ten characters, which exactly fills the text box's MaxLength of 10.
            uiTextConstructionStartingDate.Text = dtValue.ToString("yyyy/MM/dd");
            // MaxSelectionCount is 1, so e.Start is the single day chosen, and the calendar closes
            // after one pick.
            uiCalenderStartingDate.Visible = false;
        }

        /// <summary>
        /// フォームクリック時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OwnConstructionStartingDateEditForm_MouseClick(object sender, MouseEventArgs e)
        {

            NLogger.Info("-> OwnConstructionStartingDateEditForm.UiCalenderStartingDate_DateSelected ");
            // Only clicks on the form's own surface reach this handler; clicks on child controls
            // do not, so clicking the text box leaves the calendar open.
            HideCalenders();
        }

        /// <summary>
        /// OKボタン押下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonOK_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> OwnConstructionStartingDateEditForm.UiButtonOK_Click ");
            ConstructionStartingDateInputOK();

        }
        #endregion
        #region デリゲート

        private void InitializeDelegatedAction()
        {
            try
            {
                // Any exception from the subscription is written to the console and rethrown, so
                // the constructor fails rather than yielding a form without the callback.
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// コールバック用デリゲート
        /// </summary>
        /// <param name="e"></param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // Every DelegateNumber falls to the default branch, so view-model callbacks leave the
            // form unchanged.
            switch (e.DelegateNumber)
            {

                default:
                    break;
            }
        }
        #endregion

        #region 表示処理
        /// <summary>
        /// フォーム表示処理
        /// </summary>
        private void LoadForm()
        {
            // Today's local date is the default, so pressing OK without editing submits today.
            var dtValue = DateTime.Now;
            uiTextConstructionStartingDate.Text = dtValue.ToString("yyyy/MM/dd");
        }
        #endregion
        #region 共通メソッド

        /// <summary>
        /// カレンダーの表示
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="calender"></param>
        private void OpenCalenderAndSetDateToCalender(TextBox textBox, MonthCalendar calender)
        {
            // The calendar is synced only when the text parses to a date within the calendar's range;
            // otherwise it opens on its previous selection. Start and end are both set so the selection is that one day.
            if (textBox.Text != "" && DateTime.TryParse(textBox.Text.Trim(), out var dtValue)
                && dtValue >= calender.MinDate && dtValue <= calender.MaxDate)
            {
                calender.SelectionStart = dtValue;
                calender.SelectionEnd = dtValue;
            }
            calender.Visible = true;
        }

        /// <summary>
        /// カレンダーを隠す
        /// </summary>
        private void HideCalenders()
        {
            uiCalenderStartingDate.Visible = false;
        }
        /// <summary>
        /// フォームを閉じます
        /// </summary>
        private void CloseForm()
        {
            Close();
        }



        /// <summary>
        /// 入力チェック処理
        /// </summary>
        private void ConstructionStartingDateInputOK()
        {
            // Only parseability is checked, using the current culture. A parsable date outside the
            // calendar's MinDate/MaxDate range still passes.
            if (!DateTime.TryParse(uiTextConstructionStartingDate.Text.Trim(), out var dtValue))
            {
                // The warning is shown, then the text is focused and selected so it can be
                // retyped; the form stays open.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0065");
                uiTextConstructionStartingDate.Focus();
                uiTextConstructionStartingDate.SelectAll();
                return;
            }

            ((HashMap)Map.GetObject("HashMapForCondition")).Put("construction_starting_date", uiTextConstructionStartingDate.Text);

            // The value put into the map is the text box string as it stands, not the parsed
            // dtValue.
            CloseForm();
        }
        #endregion
    }

}
