/*
 * Runs a resizable proration setup form: a span combo box picks a cutoff date, and a destination
 * grid holds a ratio, a stamp count and a display order for each row. Two side grids move entries
 * between them with buttons or double clicks. Most handlers log on entry, pass the work to a form
 * method or the view model, and on any exception log it, show message E0001, call CloseForm and
 * end the process with exit code 1. The grid handlers share _nowFiltering and _isEditingCell, so
 * edits the code makes itself, or makes inside a running validation, do not start validation or
 * recalculation again. Closing always goes through FormClosing, and the size kept after Shown is
 * restored when the window leaves the minimized or maximized state.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrisaTra;
using System.Diagnostics;
using NLog;
using RensaRix.Common;
using RensaRix.View.Helper;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2103; 
using System.Text.RegularExpressions;
using RensaRix.Model.Ver2207;

namespace RensaRix.View.Ver2103
{ 
    public partial class JvConstructionProrationForm : RensaRix.View.Ver2207.SizableBaseForm
    {
        /// <summary>
        /// ViewModel
        /// </summary>
        private readonly JvConstructionProrationFormViewModel _viewModel;

        private readonly Color _red = Color.Red;
        private readonly Color _black = Color.Black;

        /// <summary>画面を閉じるか否か</summary>
        bool _canCloseForm = false;

        /// <summary>説明文を表示するか否か</summary>
        bool _guideFlag;

        /// <summary>
        /// 1次施工店の設定を編集中か否か
        /// </summary>
        private bool _firstCompanyFlag;

        /// <summary>
        /// 条件指定・按分結果に変更点があるか否か
        /// </summary>
        private bool _isDirty;

        #region 1次施工店の按分計算（※他次施工店設定画面で使用する可能性あり、修正の際は注意） 

        /// <summary>
        /// ・按分率計算のトリガー実行フラグ（ロジックの流れに依るセル変更イベントを仕掛けない目的）。
        /// ・按分スタンプ数計算のトリガー実行フラグ（ロジックの流れに依るセル変更イベントを仕掛けない目的）。
        /// </summary>
        private bool _nowFiltering;

        /// <summary>
        /// doubleクリック編集中フラグ
        /// </summary>
        private bool _isEditingCell;

        #endregion

        private int _checkBoxColumnIndex;

        private const int PanelBottomHeightMin = 88;
        private const int PanelBottomHeightMax = 440;

        private bool _temporarySavedFlg;

        #region フォームリサイズ（※他次施工店設定画面で使用する可能性あり、修正の際は注意）

        /// <summary>
        /// フォーム始動中はfalse
        /// </summary>
        private bool _formShownEnd;

        /// <summary>
        /// フォームサイズ変更中フラグ（保存などのフォームサイズ以外の操作で使用）
        /// </summary>
        private bool _sizeAdjusting;

        /// <summary>
        /// フォームの最小・最大状況
        /// </summary>
        private FormWindowState _windowState;

        /// <summary>
        /// フォームの現時点の幅
        /// </summary>
        private int _thisWidthKeep;

        /// <summary>
        /// フォームの現時点の高さ
        /// </summary>
        private int _thisHeightKeep;

        #endregion

        /// <summary>
        /// Designer-built controls that InitializeComponent creates in the constructor; handlers
        /// reach them by these field names and read grid columns by name ("prorate_ratio",
        /// "input_prorate_stamps", "display_order"), so a rename in the designer must be matched in
        /// the handlers.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button uiButtonManual;
        private System.Windows.Forms.Label uiTitleSeparater;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.TextBox uiTextSiteId;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox uiTextConstructionDate;
        private System.Windows.Forms.TextBox uiTextConstructionCode;
        private System.Windows.Forms.Label uiLabelConstructionCodeKizon;
        private System.Windows.Forms.Label uiLabelConstructionDateKizon;
        private System.Windows.Forms.TextBox uiTextConstructionName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox uiTextKyosaiKeiyakuName;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Declared internal, so other types in the same assembly can reach this grid; the
        /// validation and undo handlers cast its DataSource to DataTable, so it must stay bound to
        /// a DataTable.
        /// </summary>
        internal System.Windows.Forms.DataGridView uiGridDestinationConstructionTemp;
        private System.Windows.Forms.Button uiButtonSaveTemp;
        /// <summary>
        /// Undo button from the BrisaTra library: every accepted edit in the destination grid hands
        /// it the table's DefaultView first, and its Click handler rebinds the grid and then
        /// restores column widths, scroll position and the selected row.
        /// </summary>
        private BrisaTra.UndoControls.UndoGridButton uiButtonUndoGrid;
        private System.Windows.Forms.TextBox uiTextProrationConstructionSelection;
        private System.Windows.Forms.TextBox uiTextInputProrateStampsSum;
        private System.Windows.Forms.Label uiLabelGuide01;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Label uiLabelGuide03;
        private System.Windows.Forms.Label uiLabelGuide05;
        private System.Windows.Forms.Label uiLabelGuide06;
        private System.Windows.Forms.Label uiLabelGuide07;
        private System.Windows.Forms.Label uiLabelGuide04;
        private System.Windows.Forms.ComboBox uiComboSelectableSpan;
        private System.Windows.Forms.Label uiLabelReportingPeriod;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button uiButtonBranchSelection;
        private System.Windows.Forms.Button uiButtonProrationConstructionSelection;
        private System.Windows.Forms.Button uiButtonProrationConstructionAdd;
        private System.Windows.Forms.TextBox uiTextSubCompany;
        private System.Windows.Forms.TextBox uiTextTotalDays;
        private System.Windows.Forms.Button uiButtonDeleteRow;
        private System.Windows.Forms.Label uiLabelWorkingDayCount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label uiLabelGuide13;
        private System.Windows.Forms.PictureBox uiPictEye;
        private System.Windows.Forms.Label uiLabelGuide09;
        private System.Windows.Forms.Button uiButtonExecuteProration;
        private System.Windows.Forms.Label uiLabelPassword1;
        private System.Windows.Forms.TextBox uiTextPassword1;
        private System.Windows.Forms.Label uiLabelPassword2;
        private System.Windows.Forms.TextBox uiTextPassword2;
        private System.Windows.Forms.Label uiLabelGuide10;
        private System.Windows.Forms.Button uiButtonSelectFolder;
        private System.Windows.Forms.Label uiLabelOutputFolder;
        private System.Windows.Forms.TextBox uiTextOutputFolder;
        private System.Windows.Forms.Label uiLabelGuide11;
        private System.Windows.Forms.Panel uiPanelBottom;
        private System.Windows.Forms.Panel uiPanelFirstCompanyList;
        private System.Windows.Forms.TextBox uiTextSubCompanyName;
        private System.Windows.Forms.TextBox uiTextSubCompanyDays;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button uiButtonRemove;
        private System.Windows.Forms.Button uiButtonAdd;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DataGridView uiGridRight;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridView uiGridLeft;
        private System.Windows.Forms.Label uiLabelWorkerList;
        private System.Windows.Forms.Button uiButtonDisplay;
        private System.Windows.Forms.Label uiLabelGuide12;
        private System.Windows.Forms.Label uiLabelGuide08;
        private System.Windows.Forms.Label uiLabelGuide16;
        private System.Windows.Forms.Label uiLabelGuide15;
        private System.Windows.Forms.Label uiLabelGuide14;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label uiLabelComment;

        /// <summary>
        /// Starts at InitializePt7Nothing, the same value the Shown handler passes to
        /// SetEnableControl when the all-span day total is zero.
        /// </summary>
        private ControlEventEnum _initializeType = ControlEventEnum.InitializePt7Nothing;

        /// <summary>
        /// Created empty here, so the selected sub-company info is never null before the user picks
        /// one.
        /// </summary>
        private JvSubCompanyInfo _selectedSubCompanyInfo = new JvSubCompanyInfo();

        /// <summary>
        /// Created empty for the same reason, so the selected destination info can be read before
        /// any selection is made.
        /// </summary>
        private JvDestinationConstructionInfo _selectedDestinationConstructionInfo = new JvDestinationConstructionInfo();

// ReSharper disable InheritdocConsiderUsage
        public JvConstructionProrationForm()
        {       
            // 初期化
            this.InitializeComponent();

            // 画面の初期化処理
            _viewModel = new JvConstructionProrationFormViewModel();
            // Adds the FILE_NAME key to the view model map, with an empty value, as soon as the
            // view model exists; it has to follow the assignment above, or _viewModel would still
            // be null.
            _viewModel.Map.Put("FILE_NAME", ""); 
            // CancelFirstFlag runs before the view model's callbacks are wired up, so it cannot
            // trigger CallBackDelegatedEvent.
            this.CancelFirstFlag();
            // Subscribes to _viewModel.DelegatedEvent, so it must stay after _viewModel is
            // assigned.
            this.InitializeDelegatedAction();
        }

        /// <summary>
        /// -1 means no combo index has been saved yet; it is the value SelectedIndex uses for "no
        /// selection".
        /// </summary>
        private int _savedIndexOfUiComboSelectableSpan = -1;
        /// <summary>
        /// Starts true, and the span combo handler sets it back to true before each requery.
        /// </summary>
        private bool _isFirstTime = true;
        /// <summary>
        /// Load runs before Shown: LoadForm prepares the form here, and the Shown handler later
        /// decides from the day total whether to query data at all.
        /// </summary>
        private void JvConstructionProrationForm_Load(object sender, EventArgs e)
        {
            // Entry logs use the form "-> Class.Method", so a log trace shows the order in which
            // handlers fired.
            NLogger.Info("-> JvConstructionProrationForm.JvConstructionProrationForm_Load ");
            try
            {
                // フォームロード処理の呼び出し
                this.LoadForm();
            }
            catch (Exception ex)
            {
                // Failure handling used by most handlers in this class: write the exception to the
                // console and NLog, show E0001 to the user, run CloseForm, then end the whole
                // process with exit code 1, so an error in any handler is fatal.
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
        }

        /// <summary> フォーム初期表示時イベント </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void JvConstructionProrationForm_Shown(object sender, EventArgs e)
        {
            // Shown fires once, after Load and once the form is first visible, which is why the
            // size captured here is the window's initial size.
            NLogger.Info("-> JvConstructionProrationForm.JvConstructionProrationForm_Shown ");
            try
            {
                // 現時点の幅、高さを保存しておく(リサイズ時に使用。既定位置に戻して始める)
                this._thisWidthKeep = this.Width;
                // Together with the width saved on the line above, this is the size that
                // SizeChanged writes back when the window returns to normal from minimized or
                // maximized.
                this._thisHeightKeep = this.Height;

                // フォーム始動終了
                this._formShownEnd = true;

                // 不要な再計算用一時保存テーブルをDropする
                this._viewModel.DeleteTemps();

                // 全期間の日数がゼロなら画面起動時に通知する
                if (this._viewModel.GetTotalDaysFromWhMonthlyAllSpan() == 0)
                {
                    // A zero day total for all spans means there is nothing to choose: the
                    // controls are set to the "nothing" state, and the combo is emptied and
                    // disabled so no SelectedIndexChanged can start a requery; then W0305 is
                    // shown.
                    this.SetEnableControl(ControlEventEnum.InitializePt7Nothing);
                    this.uiComboSelectableSpan.Items.Clear();
                    this.uiComboSelectableSpan.Enabled = false;
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0305");
                }
                else
                {
                    // Passes false, while the span combo handler passes true after the user picks
                    // a different cutoff date.
                    this.RequeryWithSelectableSpan(false);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }

        }

        #region 終了処理

        /// <summary>
        /// フォームロード直後に_canCloseFormはFalseにセットされているため、本メソッドはフォームが閉じないように起動する
        /// 真の終了処理は、CloseForm() で行うように調整した
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void JvConstructionProrationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> JvConstructionProrationForm.JvConstructionProrationForm_FormClosing ");
            try
            {
                // While _canCloseForm is false, every close request is cancelled and handed to
                // CloseForm. That covers the window's own close box and UiButtonClose_Click,
                // because Form.Close raises FormClosing. Only when the flag is true does the close
                // go ahead.
                if (!this._canCloseForm)
                {
                    // 直接の終了を阻止
                    e.Cancel = true;
                    // 終了処理
                    this.CloseForm();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
        }

        #endregion

        #region フォームのリサイズ

        /// <summary>最小化、最大化イベント</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void JvConstructionProrationForm_SizeChanged(object sender, EventArgs e)
        {
            // 起動中はスキップ
            if (!this._formShownEnd) { return; }

            // The restore loop below sets _sizeAdjusting while it writes Width and Height; those
            // writes raise SizeChanged again, and returning here stops the handler from
            // re-entering itself.
            if (this._sizeAdjusting) { return; }

            try
            {
                // On entering minimized or maximized, the state is only recorded; the size kept in
                // _thisWidthKeep/_thisHeightKeep is left untouched so it can be restored later.
                if (
                    this.WindowState == FormWindowState.Minimized ||
                    this.WindowState == FormWindowState.Maximized
                    )
                {
                    
                    this._windowState = this.WindowState;
                }
                else if (
                    this.WindowState == FormWindowState.Normal &&
                    this._windowState != FormWindowState.Normal
                    )
                {
                    // Reached only on the change back to Normal after a recorded minimize or
                    // maximize. Example: kept 1000x700; after restore the window reports 1016x739,
                    // so the loop writes 1000x700 back; if it reads 1000x700 afterwards, the while
                    // condition ends the loop.
                    if (
                        this.Width != this._thisWidthKeep ||
                        this.Height != this._thisHeightKeep
                        )
                    {
                        // The size is written again until it holds or stops changing, because the
                        // window can still change the size right after the assignment.
                        do
                        {
                            int widthBefore = this.Width;
                            int heightBefore = this.Height;

                            this._sizeAdjusting = true;

                            this.Width = this._thisWidthKeep;
                            this.Height = this._thisHeightKeep;

                            // Records Normal inside the loop, so later SizeChanged events in the
                            // normal state no longer match the restore branch.
                            this._windowState = this.WindowState;

                            this._sizeAdjusting = false;

                            // Ends the loop when a write changed neither dimension, for example
                            // because the window keeps the same size as before; without this check
                            // a size that can never be reached would loop forever.
                            if (this.Width == widthBefore && this.Height == heightBefore) { break; }

                        } while (
                            this.Width != this._thisWidthKeep ||
                            this.Height != this._thisHeightKeep
                            );
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }

        }

        #endregion

        #region リサイズ後の処理

        /// <summary> フォーム(ウインドウ)のサイズ変更完了イベント </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void JvConstructionProrationForm_ResizeEnd(object sender, EventArgs e)
        {
            // Ignores the ends of programmatic adjustments made by the SizeChanged loop.
            if (this._sizeAdjusting) { return; }

            try
            {
                // ResizeEnd is raised when the user finishes dragging a move or a resize, so the
                // kept size follows the user's drags, while maximize and minimize, which do not
                // raise it, leave it as it was.
                this._thisWidthKeep = this.Width;
                this._thisHeightKeep = this.Height;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
        }

        #endregion

        #region 説明文ボタン

        /// <summary>説明文表示制御ボタン イベント</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> JvConstructionProrationForm.UiButtonManual_Click ");
            try
            {
                // ToggleGuideLabel shows or hides the guide texts; the visible state is tracked in
                // _guideFlag.
                this.ToggleGuideLabel();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }

        }
        #endregion

        #region 閉じるボタン

        /// <summary>閉じるボタン イベント</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> JvConstructionProrationForm.UiButtonClose_Click ");
            try
            {
                // Close raises FormClosing, which decides through _canCloseForm whether the form
                // really closes or CloseForm handles it.
                this.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
        }

        #endregion

        #region 工事締切日選択リスト（作成期間）

        /// <summary> 工事締切日選択リスト（作成期間）イベント </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void UiComboSelectableSpan_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> JvConstructionProrationForm.UiComboSelectableSpan_SelectedIndexChanged ");
            try
            {
                // While _nowFiltering is set, the combo is being changed by code, and the
                // selection change must not start another requery.
                if (this._nowFiltering) { return; }
                // The key of the selected item, not its display text, is converted by
                // FormatDateTimeStringChanger and becomes the working cutoff date.
                this._viewModel.WorkingYearMonthCutoffDate = BrisaTra.Util.FormatDateTimeStringChanger(new ComboBoxHelper(uiComboSelectableSpan).GetKey(uiComboSelectableSpan.SelectedIndex), false);
                this._isFirstTime = true;
                // The order matters: the cutoff date is stored in the current condition first,
                // then written to the XML file, then the grid is requeried, so the saved file
                // already holds the new date by the time the data reloads.
                this._viewModel.CurrentCondition.SetSelectedCutoffDateYmd(this._viewModel.WorkingYearMonthCutoffDate);
                this._viewModel.SaveXmlFileFromCurrentCondition();
                this.RequeryWithSelectableSpan(true);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
        }

        #endregion
        
        #region 右スクロ部：支社選択ボタン［按分元］

        /// <summary> 右スクロ部：支社選択ボタン［按分元］イベント </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void UiButtonBranchSelection_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> JvConstructionProrationForm.UiButtonBranchSelection_Click ");
            try
            {
                this.CallCompanySelectView();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }

        }

        #endregion

        #region 右スクロ部：施工店選択ボタン［按分先］

        /// <summary> 右スクロ部：施工店選択ボタン［按分先］イベント </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void UiButtonProrationConstructionSelection_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> JvConstructionProrationForm.UiButtonProrationConstructionSelection_Click ");
            try
            {
                this.CallConstructionSelectView();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
        }

        #endregion

        #region 右スクロ部：表示追加ボタン
       
        /// <summary> 右スクロ部：表示追加ボタン イベント </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void UiButtonProrationConstructionAdd_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> JvConstructionProrationForm.UiButtonProrationConstructionAdd_Click ");
            try
            {
                this.AddselectedDestinationConstruction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
        }

        #endregion
       
        #region 按分条件部：行削除ボタン
        
        /// <summary> 按分条件部：行削除ボタン イベント </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void UiButtonDeleteRow_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> JvConstructionProrationForm.UiButtonDeleteRow_Click ");
            try
            {
                this.DeleteSelectedRows();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
        }

        #endregion

        #region 按分実行部：フォルダ選択ボタン

        /// <summary> 按分実行部：フォルダ選択ボタン イベント </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void UiButtonSelectFolder_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> JvConstructionProrationForm.UiButtonSelectFolder_Click ");
            try
            {
                this.SelectFolder();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
        }

        #endregion

        #region 一時保存ボタン

        /// <summary> 按分条件部：条件保存ボタン イベント </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void UiButtonSaveTemp_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> JvConstructionProrationForm.UiButtonSaveTemp_Click ");    
            try
            {
                this.TemporarySaving(false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
        }
        
        #endregion

        #region 按分実行ボタン

        /// <summary> 按分実行ボタン イベント </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void UiButtonExecuteProration_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> JvConstructionProrationForm.UiButtonExecuteProration_Click ");
            try
            {
                // Reset on every click, so a true left over from an earlier run does not carry
                // into this one.
                this._viewModel.IsSpecialZipSplit = false;

                // If the selectable span range includes the amendment date for the selected cutoff
                // day, the user is told (I0047) and the special zip split is turned on; proration
                // then runs in both cases.
                if (ApplicationCommon.IsRangeDuringAmendmentDateIncludesForSelectableSpanCombo
                    (new ComboBoxHelper(uiComboSelectableSpan), this._viewModel.CurrentCondition.SelectedConstructionCutoffDay))
                {
                    ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0047");
                    this._viewModel.IsSpecialZipSplit = true;
                }

                this.ExecuteProration();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
        }

        #endregion

        #region 按分条件部：右データグリッドのイベント

        /// <summary> 5-2 按分条件部：右データグリッドの按分率を書式は％で表示 <see cref="UiGridDestinationConstructionTemp_CellFormatting"/></summary>
        /// <param name="sender">sender</param>
        /// <param name="e">書式イベントパラメータ</param>
        private void UiGridDestinationConstructionTemp_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                //（按分率）は％を表示する
                if (e.ColumnIndex == this.uiGridDestinationConstructionTemp.Columns["prorate_ratio"].Index)
                {
                    // The new-row placeholder is left to the default formatting; only bound rows
                    // get the percent suffix.
                    if (e.RowIndex != this.uiGridDestinationConstructionTemp.NewRowIndex)
                    {
                        // DBNull.ToString() returns an empty string, so a blank ratio from the
                        // table shows as empty rather than as "0%".
                        if (String.IsNullOrEmpty(e.Value.ToString())) { e.Value = String.Empty; }
                        else
                        { 
                            // Parsed with the current culture and shown with a percent sign: a
                            // stored 25 shows as "25%", and 12.5 as "12.5%".
                            double pValue = Double.Parse(e.Value.ToString());
                            e.Value = pValue.ToString() + "%";
                        }
                        // Tells the grid the value is already formatted, so it applies no further
                        // conversion to the string.
                        e.FormattingApplied = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
        }
        /// <summary> 5－3 按分条件部：右データグリッドの按分率編集時は％を除いて表示 <see cref="UiGridDestinationConstructionTemp_EditingControlShowing"/></summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void UiGridDestinationConstructionTemp_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Skipped while code is refreshing the grid, or while a cell validation is
                // running, so editing controls opened by the code are left as they are.
                if (this._nowFiltering) { return; }

                if (this._isEditingCell) { return; }

                //表示グリッドの列index
                int colIndex = this.uiGridDestinationConstructionTemp.CurrentCell.ColumnIndex;

                //按分率ではない場合はスキップ
                if (this.uiGridDestinationConstructionTemp.Columns["prorate_ratio"].Index != colIndex)
                {
                    // Other columns keep the editing text exactly as the grid provides it.
                    return;
                }
                else
                {
                    // When the ratio cell's text box opens with "25%", the user edits "25"; that
                    // digits-only form is what the 0–100 check in CellValidating expects.
                    if (e.Control is TextBox xTextBox)
                    {
                        var xValue = xTextBox.Text;
                        
                        //按分率を％を除いた状態で編集できるようにする
                        xTextBox.Text = xValue.Replace("%", "");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
        }
        /// <summary> 5-4 按分条件部：右データグリッドのセル入力編集時のバリデーションイベント </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void UiGridDestinationConstructionTemp_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // _isEditingCell is true while a validation of this grid is running. CancelEdit,
            // message boxes and writes to cells can raise validation again, and this guard stops
            // that nested call.
            if (this._isEditingCell) { return; }

            if (this._nowFiltering) { return; }

            try
            {
                DataGridView xDataGridView = (DataGridView)sender;

                // The new-row placeholder is skipped, and so is a cell whose value the user did
                // not change (IsCurrentCellDirty is false).
                if (e.RowIndex == xDataGridView.NewRowIndex || !xDataGridView.IsCurrentCellDirty)
                {
                    return;
                }

                // 按分率、按分スタンプ数、表示順のみ対応
                if (e.ColumnIndex != xDataGridView.Columns["prorate_ratio"].Index &&

                    e.ColumnIndex != xDataGridView.Columns["input_prorate_stamps"].Index &&

                    e.ColumnIndex != xDataGridView.Columns["display_order"].Index)
                {
                    // Only the three editable numeric columns are checked; any other column passes
                    // without a check.
                    return;
                }

                // 更新前の値
                object oldWordType = ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                // 更新後の値
                object newWordType = e.FormattedValue;

                if (oldWordType == newWordType)
                {
                    return;
                }

                // Set before any dialog or write to the grid; the finally block clears it on every
                // way out, the early returns included.
                this._isEditingCell = true;


                if (e.ColumnIndex == xDataGridView.Columns["prorate_ratio"].Index)
                {
                    //※0~100までのほかに入れない（未入力は可）
                    if ( !String.IsNullOrEmpty( newWordType.ToString()) )
                    {
                        // Accepts whole numbers 0 to 100 with no leading zero: "0", "7", "45" and
                        // "100" pass; "07", "101", "12.5" and "-1" fail. On failure the edit is
                        // undone, e.Cancel keeps focus in the cell, and W0288 is shown.
                        if (!Regex.IsMatch(newWordType.ToString(), "^([0-9]|[1-9][0-9]|100)$") )
                        {
                            xDataGridView.CancelEdit();
                            e.Cancel = true;
                            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0288");
                            return;
                        }
                    }

                    // An accepted ratio marks the form dirty, takes an undo snapshot, then
                    // recalculates the row's stamp count from the new ratio.
                    this._isDirty = true;

                    // The undo button gets the table view here, before
                    // CalculationInputProrateStamps writes to the row.
                    this.uiButtonUndoGrid.SetUndoDataSource(((DataTable)this.uiGridDestinationConstructionTemp.DataSource).DefaultView);

                    this.CalculationInputProrateStamps(e.RowIndex, newWordType.ToString());
                }
                else if (e.ColumnIndex == xDataGridView.Columns["input_prorate_stamps"].Index)
                {
                    //※0~9999までのほかに入れない（未入力は可）
                    if (!String.IsNullOrEmpty(newWordType.ToString()))
                    {

                        // Accepts whole numbers 0 to 9999 with no leading zero: "0", "10" and
                        // "9999" pass; "0012", "10000" and "3.5" fail.
                        if (!Regex.IsMatch(newWordType.ToString(), "^([0-9]|[1-9][0-9]{1,3})$"))
                        {
                            xDataGridView.CancelEdit();
                            e.Cancel = true;
                            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0289");
                            return;
                        }
                    }

                   
                    // Same order as for the ratio: mark dirty, give the undo button the view, then
                    // recalculate the ratio from the entered stamp count.
                    this._isDirty = true;

                    this.uiButtonUndoGrid.SetUndoDataSource(((DataTable)this.uiGridDestinationConstructionTemp.DataSource).DefaultView);

                    // ゼロ按分教示対応
                    if (	this.CalculationProrateRatio(e.RowIndex, newWordType.ToString())	)
                    {
                        //計算対象となるレコードのProrateRatioを空にする
                        xDataGridView[
                            xDataGridView.Columns["prorate_ratio"].Index, //○列側
                            e.RowIndex                                    //□行側
                            ].Value = System.DBNull.Value;

                        // Reached when CalculationProrateRatio returns true for the entered stamp
                        // count; the row's ratio has just been set to DBNull, which the formatter
                        // shows as blank, and W0287 tells the user.
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0287");
                    }
                }
                else if (e.ColumnIndex == xDataGridView.Columns["display_order"].Index)
                {

                    //※0~9999までのほかに入れない（未入力は可）
                    if ( !String.IsNullOrEmpty(newWordType.ToString()))
                    {
                        // Same 0–9999 rule as the stamp column; a display order change marks the
                        // form dirty and updates the undo source, but does not recalculate
                        // anything.
                        if (!Regex.IsMatch(newWordType.ToString(), "^([0-9]|[1-9][0-9]{1,3})$"))
                        {
                            xDataGridView.CancelEdit();
                            e.Cancel = true;
                            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0290");
                            return;
                        }
                    }

                    this._isDirty = true;
                    
                    this.uiButtonUndoGrid.SetUndoDataSource(((DataTable)this.uiGridDestinationConstructionTemp.DataSource).DefaultView);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
            finally 
            {
                // Runs on every exit path, so one failed or cancelled validation never leaves the
                // guard set and silently stops later validations.
                this._isEditingCell = false;
            }
             
        }
       
        /// <summary> 5-5 按分条件部：右データグリッドのセルバリデーションチェックの後 <see cref="UiGridDestinationConstructionTemp_CellValidated"/></summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void UiGridDestinationConstructionTemp_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // Same guards as CellValidating: nothing is redrawn during nested validation or while
            // code refreshes the grid.
            if (this._isEditingCell) { return; }

            if (this._nowFiltering) { return; }

            try
            {
                DataGridView xDataGridView = (DataGridView)sender;

                //按分率、按分スタンプ数更新時は集計を再描画
                if (e.ColumnIndex == xDataGridView.Columns["prorate_ratio"].Index ||
                    e.ColumnIndex == xDataGridView.Columns["input_prorate_stamps"].Index)
                {
                    // After a ratio or stamp change has passed validation, the stamp sum is
                    // redrawn first, then the right grid and text info in the Saved mode.
                    this.DisplayInputProrateStampsSum(false);

                    this.ShowDataGridRightAndTextInfo(DispFirstCompanyTypeEnum.Saved);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
        }
        #endregion

        #region 按分条件部：右データグリッドのセルにフォーカス遷移（按分率明細表示を伴う編集保存中のデータを用いて即再表示） 

        /// <summary> 按分条件部：右データグリッドのセルにフォーカスが遷移後イベント <see cref="UiGridDestinationConstructionTemp_RowEnter"/></summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void UiGridDestinationConstructionTemp_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // While code is refreshing the grid, row changes are not followed; otherwise each row
            // the user enters shows its company details in the Saved mode.
            if (this._nowFiltering) { return; }

            try
            {
                this.SetDataFirstCompany(DispFirstCompanyTypeEnum.Saved, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
          }

        #endregion

        #region 按分条件部：6 グリッド表示を元に戻す

        private void UiButtonUndoGrid_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> JvConstructionProrationForm.UiButtonUndoGrid_Click ");
            try
            {
                // The table currently bound to the grid is handed back to the view model before
                // the grid is unbound and rebuilt by ShowDataGrid(true).
                this._viewModel.DtTwDestinationConstructionTemp = (DataTable)this.uiGridDestinationConstructionTemp.DataSource;

                // Clearing DataSource first makes the rebind below a fresh binding and not an
                // assignment of a source that may be the same object.
                this.uiGridDestinationConstructionTemp.DataSource = null;

                // Rebinding resets column widths, scroll position and selection, which is why the
                // undo button restores those three only after this call.
                this.ShowDataGrid(true);

                //列幅・スクロール位置・選択行を復元
                this.uiButtonUndoGrid.SetGridColumnsWidthRecovery();
                this.uiButtonUndoGrid.SetGridScrollPositionRecovery();
                this.uiButtonUndoGrid.SetGridSelectionRowRecovery();



                // The stamp sum and the company panel are refreshed last, so they show the rebound
                // data.
                this.DisplayInputProrateStampsSum(false);

                this.SetDataFirstCompany(DispFirstCompanyTypeEnum.Saved, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
        }

        #endregion

        #region 右スクロバー：説明文（物件情報チェックボタン）

        /// <summary> 右スクロ部：説明文（物件情報チェックボタン）イベント </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void UiButtonDisplay_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> JvConstructionProrationForm.UiButtonDisplay_Click ");

            // 右側スクロール可能
            this.AutoScroll = true;

            try
            {
                this.ChangeDisplayFirstCompany();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }

        }

        #endregion

        #region 並び順コントロールボタン（で左データグリッドと按分条件グリッドを連携させて再悦設定）

        #region 左スクロール部：並び順コントロールボタン「 > 」

        /// <summary> 左スクロ部：並び順コントロールボタン「 > 」 イベント </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void UiButtonAdd_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> JvConstructionProrationForm.UiButtonAdd_Click ");
            try
            {
                // The button always passes row 0, while a double click in the left grid passes the
                // clicked row.
                this.AddRight(0);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
        }
        /// <summary> 按分条件部：グリッド左スクロール部：firstcompany列 ダブルクリックイベント </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void UiGridLeft_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            NLogger.Info("-> JvConstructionProrationForm.UiGridLeft_CellDoubleClick ");
            try
            {
                // Passes the clicked row index as it is; a double click on the column header gives
                // -1.
                this.AddRight(e.RowIndex);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
        }

        #endregion

        #region 右スクロ部：並び順コントロールボタン「 < 」
        /// <summary> 右スクロ部：並び順コントロールボタン「 < 」 イベント </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void UiButtonRemove_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> JvConstructionProrationForm.UiButtonRemove_Click ");
            try
            {
                // The "<" button always passes row 0, while a double click in the right grid
                // passes the clicked row.
                this.RemoveRight(0);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
        }
        /// <summary> 按分条件部：グリッド右スクロール部：firstcompany列 ダブルクリックイベント </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void UiGridRight_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            NLogger.Info("-> JvConstructionProrationForm.UiGridRight_CellDoubleClick ");
            try
            {
                // As with the left grid, a header double click gives a row index of -1.
                this.RemoveRight(e.RowIndex);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
        }

        /// <summary>按分条件部：グリッド右スクロール部：display_order列　バリデーション</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void UiGridRight_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Guards and the dirty/new-row checks work as in the destination grid's
            // CellValidating; this grid only checks display_order.
            if (this._isEditingCell) { return; }

            if (this._nowFiltering) { return; }

            try
            {
                DataGridView xDataGridView = (DataGridView)sender;

                if (e.RowIndex == xDataGridView.NewRowIndex || !xDataGridView.IsCurrentCellDirty)
                {
                    return;
                }

                //表示順のみ対応
                if (e.ColumnIndex != xDataGridView.Columns["display_order"].Index ) { return; }

                // 更新前の値
                object oldWordType = ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                // 更新後の値
                object newWordType = e.FormattedValue;

                if (oldWordType == newWordType) { return; }

                this._isEditingCell = true;

                if (e.ColumnIndex == xDataGridView.Columns["display_order"].Index)
                {

                    //※0~9999までのほかに入れない（未入力は可）
                    if (!String.IsNullOrEmpty(newWordType.ToString()) &&
                        !Regex.IsMatch(newWordType.ToString(), "^([0-9]|[1-9][0-9]{1,3})$"))
                    {
                        xDataGridView.CancelEdit();
                        e.Cancel = true;
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0290");
                        return;
                    }
                    this._isDirty = true;

                    // The new display order goes to the view model together with the row it
                    // belongs to, and the form is already marked dirty.
                    this._viewModel.UpdateDisplayOrderOfGridRight(xDataGridView.Rows[e.RowIndex], newWordType.ToString());


                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
            finally
            {
                // Cleared on every exit path, as in the destination grid's validation.
                this._isEditingCell = false;
            }


        }

        #endregion
        #endregion
        
        #region ViewModelからの委譲イベント
 
        /// <summary> ViewModelからの委譲イベントを登録する <see cref="InitializeDelegatedAction"/></summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // Lets the view model call back into the form through CallBackDelegatedEvent; it
                // runs from the constructor, once _viewModel exists.
                this._viewModel.DelegatedEvent +=
                    new BaseViewModel.MyEventHandler(this.CallBackDelegatedEvent);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // Unlike the event handlers, this rethrows after writing to the console, so a
                // failed subscription makes the constructor throw to its caller.
                throw;
            }
        }

        #endregion

    }
}
