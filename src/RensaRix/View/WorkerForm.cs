/*
 * Runs a Windows Forms screen that adds or edits one worker record held in a shared HashMap. The
 * constructor builds the controls, gives the view model the same Map instance, and attaches the
 * date-picker helper. On load, LoadForm reads the "HashMapForCondition" entry from Map and keeps a
 * one-time deep copy in MapBk. It picks edit mode (4) and asks the view model to load data when a
 * worker code is given, or add mode (2) otherwise, then fills the controls and snapshots their
 * values. Save and close both copy control values back into Map, and closing compares them with
 * the snapshot to offer a save. After a save started in add mode, the form restarts from MapBk;
 * after one started in edit mode, it closes.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.View.Ver2201;
using RensaRix.View.Ver2207;
using RensaRix.ViewModel;
using NLog;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrisaTra;

namespace RensaRix.View
{
    /// <summary>
    /// Before the form loads, callers must put a HashMap into Map under the key
    /// "HashMapForCondition", because LoadForm reads it without a null check.
    /// </summary>
    public class WorkerForm : SizableDefaultSizeBaseForm
    {
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created in InitializeFormControls, and every date read or write in this form goes
        /// through its SetDate and GetDate rather than the picker's Value.
        /// </summary>
        private BrisaTra.CustomDateTimePicker _customDateTimePicker;
        /// <summary>
        /// Starts false, which matches the guide labels being hidden in the designer, and each
        /// press of the manual button flips it.
        /// </summary>
        private bool _guideFlag = false;

        private readonly WorkerFormViewModel _viewModel;
        /// <summary>
        /// Set to 2 for add or 4 for edit in LoadForm, and changed to 4 after any successful save.
        /// It decides whether the worker code box is editable and whether hyphens are stripped when
        /// the code is written to Map.
        /// </summary>
        private int _mode = 0;
        /// <summary>
        /// Holds the mode chosen at load. Unlike _mode it is not changed by a save, so SaveRecord
        /// uses it to choose between restarting the form and closing it.
        /// </summary>
        private int _modeStatus = 0;
        /// <summary>
        /// Holds the control values captured by GetValuesList after loading and after each
        /// successful save. IsDirty compares it with the current values.
        /// </summary>
        private List<string> _saveValues = null;
        /// <summary>
        /// Set true only at the end of a successful SaveRecord, and CheckDirtyAndClose reads it to
        /// tell whether the save it asked for succeeded.
        /// </summary>
        private Boolean _IsNormalStatus = false;
        /// <summary>
        /// Shared by reference with the view model, which loads into it and saves from it.
        /// </summary>
        public HashMap Map { get; set; }
        /// <summary>
        /// Starts empty so that the first LoadForm takes a deep copy of Map. An add-mode save
        /// restores Map from this copy.
        /// </summary>
        public HashMap MapBk { get; set; }

        //画面表示用共済契約者コード、枝番コード、建設業退職金共済契約者名
        private string _kyosaiKeiyakuCode = "";
        private string _branchCode = "";
        private string _kyosaiKeiyakuName = "";
        // 事務所名(カタカナ)
        private string _companyNameAlias = "";
        // 管理枝番_事業所.事業所コード 
        private string _branchBusinessCodeOfCompany = "";
        //被共済者コード
        private string _workerCode = "";
        //法人番号
        private string _corporateNumber = "0000000000000";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label uiLabelFirstBookDelivery;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Button uiButtonSave;
        private System.Windows.Forms.Label uiLabelAdditionalText03;
        private BrisaTra.UndoControls.UndoTextBox uiTextAdditionalText03;
        private System.Windows.Forms.Label uiLabelAdditionalText02;
        private BrisaTra.UndoControls.UndoTextBox uiTextAdditionalText02;
        private System.Windows.Forms.Label uiLabelAdditionalText01;
        private BrisaTra.UndoControls.UndoTextBox uiTextAdditionalText01;
        private System.Windows.Forms.Label uiLabelBookCount;
        private BrisaTra.UndoControls.UndoTextBox uiTextBookCount;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label uiLabelFirstName;
        private BrisaTra.UndoControls.UndoTextBox uiTextFirstName;
        private System.Windows.Forms.Label uiLabelLastName;
        private BrisaTra.UndoControls.UndoTextBox uiTextLastName;
        private System.Windows.Forms.Label uiLabelWorkerCode;
        private BrisaTra.UndoControls.UndoTextBox uiTextWorkerCode;
        private System.Windows.Forms.Label uiLabelCompany;
        private BrisaTra.UndoControls.UndoTextBox uiTextCompany;
        private System.Windows.Forms.DateTimePicker uiDtLastUpdatedDateOfBook;
        private System.Windows.Forms.Label uiLabelGuide01;
        private System.Windows.Forms.Label uiLabelRemarks;
        private BrisaTra.UndoControls.UndoTextBox uiTextRemarks;
        private System.Windows.Forms.Label uiLabelGuide03;
        private System.Windows.Forms.Label uiLabelGuide04;
        private System.Windows.Forms.Label uiLabelGuide05;
        private System.Windows.Forms.Button uiButtonManual;
        private System.Windows.Forms.Label uiLabelGuide06;
        private System.Windows.Forms.Label uiLabelGuide07;
        private System.Windows.Forms.Label uiLabelGuide08;
        private BrisaTra.UndoControls.UndoButton undoButton1;

        /// <summary>
        /// InitializeComponent must run first, because InitializeFormControls subscribes to events
        /// of a picker that InitializeComponent creates.
        /// </summary>
        public WorkerForm()
        {
            InitializeComponent();

            Map = new HashMap();
            _viewModel = new WorkerFormViewModel();
            _viewModel.Map = Map;

            MapBk = new HashMap();
            InitializeDelegatedAction();
            InitializeFormControls();
        }

        private void WorkerForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkerForm.WorkerForm_Load ");

            this.LoadForm();
        }

        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkerForm.UiButtonClose_Click ");

            this.Close();
        }

        private void UiButtonSave_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkerForm.UiButtonSave_Click ");
            SaveRecord(false);
        }

        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkerForm.UiButtonManual_Click ");

            this.ToggleGuideLabel();
        }

        private void UiTextLastName_TextChanged(object sender, EventArgs e)
        {
            // The text is written back only when RemoveCrLfTab returns true. Assigning Text raises
            // this handler again with the returned string. The five handlers below follow the same
            // pattern for their own boxes.
            if (Util.RemoveCrLfTab(uiTextLastName.Text, out string new_string))
            {
                uiTextLastName.Text = new_string;
            }
        }

        private void UiTextFirstName_TextChanged(object sender, EventArgs e)
        {
            if (Util.RemoveCrLfTab(uiTextFirstName.Text, out string new_string))
            {
                uiTextFirstName.Text = new_string;
            }
        }

        private void UiTextRemarks_TextChanged(object sender, EventArgs e)
        {
            if (Util.RemoveCrLfTab(uiTextRemarks.Text, out string new_string))
            {
                uiTextRemarks.Text = new_string;
            }
        }

        private void UiTextAdditionalText01_TextChanged(object sender, EventArgs e)
        {
            if (Util.RemoveCrLfTab(uiTextAdditionalText01.Text, out string new_string))
            {
                uiTextAdditionalText01.Text = new_string;
            }
        }

        private void UiTextAdditionalText02_TextChanged(object sender, EventArgs e)
        {
            if (Util.RemoveCrLfTab(uiTextAdditionalText02.Text, out string new_string))
            {
                uiTextAdditionalText02.Text = new_string;
            }
        }

        private void UiTextAdditionalText03_TextChanged(object sender, EventArgs e)
        {
            if (Util.RemoveCrLfTab(uiTextAdditionalText03.Text, out string new_string))
            {
                uiTextAdditionalText03.Text = new_string;
            }
        }

        private void WorkerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> WorkerForm.WorkerForm_FormClosing ");

            if (!CheckDirtyAndClose())
            {// 変更ありの場合は閉じる動作はキャンセル
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 委譲アクションの初期化
        /// </summary>
        private void InitializeDelegatedAction()
        {
            // Any failure is printed and rethrown, so it still propagates out of the constructor.
            try
            {
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception err)
            {
                Console.WriteLine(err);
                throw;
            }
        }

        /// <summary>
        /// 委譲アクションのイベントハンドラー
        /// </summary>
        /// <param name="e"></param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
        }

        private void InitializeFormControls()
        {
            // The helper's KeyDown, MouseDown and CloseUp handlers are attached to the picker, and
            // the same instance is kept for the later SetDate and GetDate calls.
            var customDateTimePicker = new BrisaTra.CustomDateTimePicker();
            this.uiDtLastUpdatedDateOfBook.KeyDown += customDateTimePicker.KeyDown;
            this.uiDtLastUpdatedDateOfBook.MouseDown += customDateTimePicker.MouseDown;
            this.uiDtLastUpdatedDateOfBook.CloseUp += customDateTimePicker.CloseUp;
            _customDateTimePicker = customDateTimePicker;
        }
      
        /// <summary>
        /// 画面ロード時処理
        /// </summary>
        private void LoadForm()
        {
            this.Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("被共済者情報登録・編集", true);

            ApplicationCommon.SetDefaultWindowSize(this);

            // A null result here makes the Get calls below throw.
            HashMap hashMapForCondition = Map.GetObject("HashMapForCondition") as HashMap;
            // MapBk only lacks the key before the first load, so the copy is taken once. A reload
            // after an add-mode save keeps the original copy.
            if (MapBk.GetObject("HashMapForCondition") == null)
            {
                MapBk = Util.DeepClone(Map);
            }
            _kyosaiKeiyakuCode = hashMapForCondition.Get("kyosai_keiyaku_code");
            _branchCode = hashMapForCondition.Get("branch_code");
            _kyosaiKeiyakuName = hashMapForCondition.Get("kyosai_keiyaku_name");
            _companyNameAlias= hashMapForCondition.Get("company_name_alias");
            _corporateNumber = hashMapForCondition.Get("corporate_number");
            _branchBusinessCodeOfCompany = hashMapForCondition.Get("branch_business_code_OF_COMPANY");

            string kyosaiWorkerCode = hashMapForCondition.Get("kyosai_worker_code");
            // 被共済者コードの有無で追加：編集を決定
            if (kyosaiWorkerCode != "")
            {// （よく使う）建退共口座情報更新画面からの「編集」ボタンで呼び出された場合
                _mode = 4;  // 編集モード

                _workerCode = kyosaiWorkerCode;

                Map.Put("kyosai_keiyaku_code", _kyosaiKeiyakuCode);
                Map.Put("kyosai_worker_code", kyosaiWorkerCode);

                // If LoadData fails, a warning is shown, but the controls are still filled from
                // whatever Map holds.
                if (!_viewModel.LoadData())
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0025");
                }
            }
            else
            {// （よく使う）被共済者管理一覧からの「追加」ボタンで呼び出された場合
                _mode = 2; // 追加モード
            }
            // This value is fixed for the session, while _mode can later change to 4.
            _modeStatus = _mode;

            SetValuesToFormControl();
        }

        /// <summary>
        /// フォームのコントロールに値を設定
        /// </summary>
        private void SetValuesToFormControl()
        {
            var normalizedCorporateNumber = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(_kyosaiKeiyakuCode, _corporateNumber);
            uiTextCompany.Text = ApplicationCommon.GetCompanyCodeAndName(normalizedCorporateNumber, _branchCode, _kyosaiKeiyakuName, _companyNameAlias, _corporateNumber, _branchBusinessCodeOfCompany, true, false);
            // Map's worker code may be a DB null, so it is turned into an empty string before the
            // hyphen formatting is applied.
            uiTextWorkerCode.Text = ApplicationCommon.GetKyosaiWorkerCodeWithHyphen(Util.DbNullToStringEmpty(Map.Get("kyosai_worker_code")));
            // The worker code can be edited only in add mode.
            uiTextWorkerCode.Enabled = (_mode == 2);
            uiTextLastName.Text = Map.Get("last_name");
            uiTextFirstName.Text = Map.Get("first_name");
            _customDateTimePicker.SetDate(uiDtLastUpdatedDateOfBook, ApplicationCommon.String2DateTime(Map.Get("last_updated_date_of_book")));
            uiTextBookCount.Text = Map.Get("number_of_book");
            uiTextRemarks.Text = Map.Get("remarks");
            uiTextAdditionalText01.Text = Map.Get("additional_text_01");
            uiTextAdditionalText02.Text = Map.Get("additional_text_02");
            uiTextAdditionalText03.Text = Map.Get("additional_text_03");
            // This replaces the corporate number read from the condition map after the company
            // text was built from it. SetValuesToViewModel writes this Map value back.
            _corporateNumber = Map.Get("corporate_number");

            // Focus goes to the worker code box when it is empty, which is the add case, and to
            // the last name box otherwise.
            if (String.IsNullOrEmpty(uiTextWorkerCode.Text.Trim()))
            {// 共済契約者番号入力なしの場合
                this.ActiveControl = uiTextWorkerCode;
            }
            else
            {// 入力ありの場合
                this.ActiveControl = uiTextLastName;
            }
            // The snapshot must come after every control is filled, so the loaded values, already
            // passed through the TextChanged cleanup, do not count as user changes.
            _saveValues = this.GetValuesList();

            // The undo button is set up last, after the values are in place.
            undoButton1.InitializeUndoButton(this, null);
        }

        /// <summary>
        /// 被共済者情報登録・編集フォーム Map のアップデート
        /// </summary>
        private void SetValuesToViewModel()
        {
            Map.Put("kyosai_keiyaku_code", _kyosaiKeiyakuCode);
            // For example, "123-456" is stored unchanged in add mode but as "123456" in edit mode.
            if (_mode == 2)
            {//新規入力の場合ハイフンあり
                Map.Put("kyosai_worker_code", uiTextWorkerCode.Text.Trim());
            }
            else
            {//更新の場合ハイフンなし
                Map.Put("kyosai_worker_code", uiTextWorkerCode.Text.Trim().Replace("-", String.Empty));
            }
            Map.Put("corporate_number", _corporateNumber);
            Map.Put("last_name", uiTextLastName.Text.Trim());
            Map.Put("first_name", uiTextFirstName.Text.Trim());
            Map.Put("stamp_type", 310.ToString());
            Map.Put("last_updated_date_of_book", ApplicationCommon.DateTime2String(_customDateTimePicker.GetDate(uiDtLastUpdatedDateOfBook)));
            // The book count has line feeds removed but, unlike the fields below, is not trimmed.
            Map.Put("number_of_book", ApplicationCommon.RemoveLF(uiTextBookCount.Text));
            Map.Put("remarks", ApplicationCommon.RemoveLF(uiTextRemarks.Text.Trim()));
            Map.Put("additional_text_01", ApplicationCommon.RemoveLF(uiTextAdditionalText01.Text.Trim()));
            Map.Put("additional_text_02", ApplicationCommon.RemoveLF(uiTextAdditionalText02.Text.Trim()));
            Map.Put("additional_text_03", ApplicationCommon.RemoveLF(uiTextAdditionalText03.Text.Trim()));
            // The record status and today's date in yyyy/MM/dd form are written on every call,
            // including the call CheckDirtyAndClose makes even when the user later discards the
            // changes.
            Map.Put("record_status", "Y");
            Map.Put("imported_at", DateTime.Today.ToString("yyyy/MM/dd"));
        }

        private void ToggleGuideLabel()
        {
            this._guideFlag = !this._guideFlag;
            this.uiLabelGuide01.Visible = this._guideFlag;
            this.uiLabelGuide03.Visible = this._guideFlag;
            this.uiLabelGuide04.Visible = this._guideFlag;
            this.uiLabelGuide05.Visible = this._guideFlag;
            this.uiLabelGuide06.Visible = this._guideFlag;
            this.uiLabelGuide07.Visible = this._guideFlag;
            this.uiLabelGuide08.Visible = this._guideFlag;
        }

        /// <summary>
        /// 画面の変更チェック対象項目を文字列リスト化して返す
        /// </summary>
        private List<String> GetValuesList()
        {
            // IsDirty compares these values by position, so both lists must come from this method.
            // The company text is left out, so it never counts as a change.
            List<String> values = new List<String>();
            values.Add(uiTextWorkerCode.Text);
            values.Add(uiTextLastName.Text);
            values.Add(uiTextFirstName.Text);
            values.Add(ApplicationCommon.DateTime2String(_customDateTimePicker.GetDate(uiDtLastUpdatedDateOfBook)));
            values.Add(uiTextBookCount.Text);
            values.Add(uiTextRemarks.Text);
            values.Add(uiTextAdditionalText01.Text);
            values.Add(uiTextAdditionalText02.Text);
            values.Add(uiTextAdditionalText03.Text);
            return values;
        }

        /// <summary>
        /// 更新があったか否か
        /// </summary>
        private bool IsDirty(List<String> s1, List<String> s2)
        {
            // A different count counts as dirty. Otherwise the strings are compared in order and
            // the first mismatch returns true. For example, "ヤマダ" against "ヤマダ " is dirty, because
            // the raw Text is used without trimming.
            if (s1.Count != s2.Count)
            {
                return true;
            }
            else
            {
                int i = 0;
                foreach (var item in s1)
                {
                    if (item != s2[i])
                    {
                        return true;
                    }
                    i++;
                }
            }
            return false;
        }

        private bool CheckDirtyAndClose()
        {
            // This updates Map with the current control values whether or not anything has
            // changed.
            this.SetValuesToViewModel();
            List<String> valuesNew = this.GetValuesList();
            if (this.IsDirty(this._saveValues, valuesNew))
            {
                // Cancel keeps the form open, No lets it close without saving, and Yes saves with
                // bFromCloseButton set to true so that the second confirmation is skipped.
                var dialogResult = ApplicationCommon.MessageBoxQuestionYesNoCancelWithMessageId(this, "C0001");
                switch (dialogResult)
                {
                    case DialogResult.Cancel:
                        return false;
                    case DialogResult.Yes:
                        this._IsNormalStatus = false;
                        this.SaveRecord(true);
                        // _IsNormalStatus is set only after a successful save. It is cleared just
                        // before this save, so an earlier success on the same screen does not let
                        // a failed save close the form.
                        if (!this._IsNormalStatus)
                        {
                            return false;
                        }
                        break;

                    case DialogResult.No:
                        break;

                    default:
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="bFromCloseButton">戻るボタン押下フラグ</param>
        private void SaveRecord(bool bFromCloseButton)
        {
            // Map を更新
            this.SetValuesToViewModel();

            // 更新があるか否か
            List<String> valuesNew = this.GetValuesList();

            // 入力項目の妥当性チェック
            string message = _viewModel.ValidateInputData(_mode);
            // The view model returns a message ID, or an empty string when the input is valid. It
            // receives _mode so it can check add and edit input differently.
            if (message != "")
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(message);
                return;
            }

            // The save confirmation is asked only for the save button, because on the close path
            // the user has already chosen Yes.
            if (
                ( (!bFromCloseButton))
                &&
                ( ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this,"C0003") != DialogResult.Yes )
                )
            {
                return;
            }

            // On failure, _saveValues and _IsNormalStatus are left unchanged, so the close check
            // still sees unsaved changes and keeps the form open.
            if (!_viewModel.SaveRecord())
            {
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0012");
                return;
            }
            // The undo history is cleared only after a successful save.
            this.undoButton1.ClearAllUndoBuffer();

            // 保存値と画面値の値を同じにしておく 
            this._saveValues = valuesNew;

            // The two names are joined with no separator for the history entry. The branch below
            // uses the enabled state of the code box to tell a new worker from an edit.
            string workerName = uiTextLastName.Text.Trim() + uiTextFirstName.Text.Trim();

            // （よく使う）被共済者管理一覧画面で追加ボタン押下の場合のみ再表示対応
            // ［保存する］ボタン押下後の状態が追加モードだった場合
            if (uiTextWorkerCode.Enabled)
            {
                // 被共済者コードは項目編集できないようする
                uiTextWorkerCode.Enabled = false;

                //更新履歴テーブルへの登録　操作項目「新規登録」
                _viewModel.AddActionHistorySaveNewWorker(workerName, null);
            }
            else
            {
                //更新履歴テーブルへの登録　操作項目「被共済者情報登録・編集」
                _viewModel.AddActionHistorySaveWorker(workerName, null);
            }

            // 再表示の場合も編集モードに切り替える（モードは常に編集モード）
            _mode = 4;
            // This is set before the info message, so CheckDirtyAndClose sees success even though
            // the form may close or reload afterwards.
            this._IsNormalStatus = true;
            
            {
                HashMap hashMapForCondition = Map.GetObject("HashMapForCondition") as HashMap;
                if(hashMapForCondition != null)
                {
                    // Writes "saved" under IsUpdateRecord in the condition map that Map currently
                    // holds.
                    hashMapForCondition.Put("IsUpdateRecord", "saved");
                }
            }

            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this,"I0003");

            // 追加モードからの保存の場合は、変更値を元に空表示モードで再開
            // 編集モードからの保存の場合は、画面を閉じる
            if (this._modeStatus == 2)
            {
                // Map is rebuilt from a new deep copy of MapBk, so MapBk stays intact for later
                // reloads. The view model is then pointed at the new instance, because it still
                // refers to the old one.
                Map.Clear();
                _viewModel.Map.Clear();
                Map = Util.DeepClone(MapBk);
                _viewModel.Map = this.Map;

                // LoadForm chooses the mode again from the copied condition values, refills the
                // controls and takes a new snapshot.
                this.LoadForm();
            }
            else
            {
                // Close raises FormClosing, where CheckDirtyAndClose finds no change because
                // _saveValues was just updated, so no prompt appears.
                this.Close();
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the layout: the guide labels start hidden and the undo button starts disabled.
        /// The sample texts set here are replaced in SetValuesToFormControl, and the title is
        /// replaced in LoadForm.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkerForm));
            this.uiLabelFirstBookDelivery = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiButtonSave = new System.Windows.Forms.Button();
            this.uiLabelAdditionalText03 = new System.Windows.Forms.Label();
            this.uiLabelAdditionalText02 = new System.Windows.Forms.Label();
            this.uiLabelAdditionalText01 = new System.Windows.Forms.Label();
            this.uiLabelBookCount = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.uiLabelFirstName = new System.Windows.Forms.Label();
            this.uiLabelLastName = new System.Windows.Forms.Label();
            this.uiLabelWorkerCode = new System.Windows.Forms.Label();
            this.uiLabelCompany = new System.Windows.Forms.Label();
            this.uiDtLastUpdatedDateOfBook = new System.Windows.Forms.DateTimePicker();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiLabelRemarks = new System.Windows.Forms.Label();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            this.uiLabelGuide07 = new System.Windows.Forms.Label();
            this.uiLabelGuide08 = new System.Windows.Forms.Label();
            this.undoButton1 = new BrisaTra.UndoControls.UndoButton();
            this.uiTextRemarks = new BrisaTra.UndoControls.UndoTextBox();
            this.uiTextCompany = new BrisaTra.UndoControls.UndoTextBox();
            this.uiTextAdditionalText03 = new BrisaTra.UndoControls.UndoTextBox();
            this.uiTextAdditionalText02 = new BrisaTra.UndoControls.UndoTextBox();
            this.uiTextAdditionalText01 = new BrisaTra.UndoControls.UndoTextBox();
            this.uiTextBookCount = new BrisaTra.UndoControls.UndoTextBox();
            this.uiTextFirstName = new BrisaTra.UndoControls.UndoTextBox();
            this.uiTextLastName = new BrisaTra.UndoControls.UndoTextBox();
            this.uiTextWorkerCode = new BrisaTra.UndoControls.UndoTextBox();
            this.SuspendLayout();
            // 
            // uiLabelFirstBookDelivery
            // 
            this.uiLabelFirstBookDelivery.AutoSize = true;
            this.uiLabelFirstBookDelivery.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelFirstBookDelivery.Location = new System.Drawing.Point(42, 351);
            this.uiLabelFirstBookDelivery.Name = "uiLabelFirstBookDelivery";
            this.uiLabelFirstBookDelivery.Size = new System.Drawing.Size(115, 21);
            this.uiLabelFirstBookDelivery.TabIndex = 382;
            this.uiLabelFirstBookDelivery.Text = "交付年月日";
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.label25.Enabled = false;
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.Location = new System.Drawing.Point(15, 55);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(1235, 1);
            this.label25.TabIndex = 381;
            this.label25.UseMnemonic = false;
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(362, 33);
            this.uiLabelTitle.TabIndex = 380;
            this.uiLabelTitle.Text = "被共済者情報登録・編集";
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.Location = new System.Drawing.Point(1120, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 3;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiButtonSave
            // 
            this.uiButtonSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.uiButtonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSave.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSave.Location = new System.Drawing.Point(840, 8);
            this.uiButtonSave.Name = "uiButtonSave";
            this.uiButtonSave.Size = new System.Drawing.Size(130, 40);
            this.uiButtonSave.TabIndex = 1;
            this.uiButtonSave.Text = "保存する";
            this.uiButtonSave.UseVisualStyleBackColor = false;
            this.uiButtonSave.Click += new System.EventHandler(this.UiButtonSave_Click);
            // 
            // uiLabelAdditionalText03
            // 
            this.uiLabelAdditionalText03.AutoSize = true;
            this.uiLabelAdditionalText03.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelAdditionalText03.Location = new System.Drawing.Point(634, 312);
            this.uiLabelAdditionalText03.Name = "uiLabelAdditionalText03";
            this.uiLabelAdditionalText03.Size = new System.Drawing.Size(87, 21);
            this.uiLabelAdditionalText03.TabIndex = 361;
            this.uiLabelAdditionalText03.Text = "自由欄３";
            // 
            // uiLabelAdditionalText02
            // 
            this.uiLabelAdditionalText02.AutoSize = true;
            this.uiLabelAdditionalText02.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelAdditionalText02.Location = new System.Drawing.Point(635, 222);
            this.uiLabelAdditionalText02.Name = "uiLabelAdditionalText02";
            this.uiLabelAdditionalText02.Size = new System.Drawing.Size(87, 21);
            this.uiLabelAdditionalText02.TabIndex = 359;
            this.uiLabelAdditionalText02.Text = "自由欄２";
            // 
            // uiLabelAdditionalText01
            // 
            this.uiLabelAdditionalText01.AutoSize = true;
            this.uiLabelAdditionalText01.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelAdditionalText01.Location = new System.Drawing.Point(635, 184);
            this.uiLabelAdditionalText01.Name = "uiLabelAdditionalText01";
            this.uiLabelAdditionalText01.Size = new System.Drawing.Size(87, 21);
            this.uiLabelAdditionalText01.TabIndex = 357;
            this.uiLabelAdditionalText01.Text = "自由欄１";
            // 
            // uiLabelBookCount
            // 
            this.uiLabelBookCount.AutoSize = true;
            this.uiLabelBookCount.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelBookCount.Location = new System.Drawing.Point(42, 312);
            this.uiLabelBookCount.Name = "uiLabelBookCount";
            this.uiLabelBookCount.Size = new System.Drawing.Size(52, 21);
            this.uiLabelBookCount.TabIndex = 352;
            this.uiLabelBookCount.Text = "冊目";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label10.Location = new System.Drawing.Point(222, 222);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(21, 21);
            this.label10.TabIndex = 342;
            this.label10.Text = "*";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label9.Location = new System.Drawing.Point(222, 182);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(21, 21);
            this.label9.TabIndex = 341;
            this.label9.Text = "*";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.Location = new System.Drawing.Point(222, 142);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(21, 21);
            this.label8.TabIndex = 340;
            this.label8.Text = "*";
            // 
            // uiLabelFirstName
            // 
            this.uiLabelFirstName.AutoSize = true;
            this.uiLabelFirstName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelFirstName.Location = new System.Drawing.Point(42, 222);
            this.uiLabelFirstName.Name = "uiLabelFirstName";
            this.uiLabelFirstName.Size = new System.Drawing.Size(172, 21);
            this.uiLabelFirstName.TabIndex = 339;
            this.uiLabelFirstName.Text = "メイ（全角カナのみ）";
            // 
            // uiLabelLastName
            // 
            this.uiLabelLastName.AutoSize = true;
            this.uiLabelLastName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelLastName.Location = new System.Drawing.Point(42, 182);
            this.uiLabelLastName.Name = "uiLabelLastName";
            this.uiLabelLastName.Size = new System.Drawing.Size(174, 21);
            this.uiLabelLastName.TabIndex = 337;
            this.uiLabelLastName.Text = "セイ（全角カナのみ）";
            // 
            // uiLabelWorkerCode
            // 
            this.uiLabelWorkerCode.AutoSize = true;
            this.uiLabelWorkerCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelWorkerCode.Location = new System.Drawing.Point(42, 142);
            this.uiLabelWorkerCode.Name = "uiLabelWorkerCode";
            this.uiLabelWorkerCode.Size = new System.Drawing.Size(136, 21);
            this.uiLabelWorkerCode.TabIndex = 335;
            this.uiLabelWorkerCode.Text = "被共済者番号";
            // 
            // uiLabelCompany
            // 
            this.uiLabelCompany.AutoSize = true;
            this.uiLabelCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCompany.Location = new System.Drawing.Point(42, 76);
            this.uiLabelCompany.Name = "uiLabelCompany";
            this.uiLabelCompany.Size = new System.Drawing.Size(136, 21);
            this.uiLabelCompany.TabIndex = 386;
            this.uiLabelCompany.Text = "共済契約者名";
            // 
            // uiDtLastUpdatedDateOfBook
            // 
            this.uiDtLastUpdatedDateOfBook.CalendarForeColor = System.Drawing.Color.Black;
            this.uiDtLastUpdatedDateOfBook.CalendarMonthBackground = System.Drawing.Color.White;
            this.uiDtLastUpdatedDateOfBook.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtLastUpdatedDateOfBook.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiDtLastUpdatedDateOfBook.Location = new System.Drawing.Point(249, 347);
            this.uiDtLastUpdatedDateOfBook.Name = "uiDtLastUpdatedDateOfBook";
            this.uiDtLastUpdatedDateOfBook.Size = new System.Drawing.Size(192, 28);
            this.uiDtLastUpdatedDateOfBook.TabIndex = 11;
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(216, 111);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide01.Size = new System.Drawing.Size(176, 24);
            this.uiLabelGuide01.TabIndex = 391;
            this.uiLabelGuide01.Text = "「*」は必須項目です。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelRemarks
            // 
            this.uiLabelRemarks.AutoSize = true;
            this.uiLabelRemarks.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelRemarks.Location = new System.Drawing.Point(635, 142);
            this.uiLabelRemarks.Name = "uiLabelRemarks";
            this.uiLabelRemarks.Size = new System.Drawing.Size(52, 21);
            this.uiLabelRemarks.TabIndex = 393;
            this.uiLabelRemarks.Text = "備考";
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(414, 133);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new System.Drawing.Size(200, 40);
            this.uiLabelGuide03.TabIndex = 395;
            this.uiLabelGuide03.Text = "セイ・メイは\r\nそれぞれ最大50文字まで。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(1054, 93);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide04.Size = new System.Drawing.Size(184, 60);
            this.uiLabelGuide04.TabIndex = 396;
            this.uiLabelGuide04.Text = "備考は最大50文字まで。\r\n就労実績入力画面に\r\n表示されます。";
            this.uiLabelGuide04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(1054, 192);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide05.Size = new System.Drawing.Size(184, 60);
            this.uiLabelGuide05.TabIndex = 397;
            this.uiLabelGuide05.Text = "自由欄は\r\nそれぞれ最大300文字\r\nまで。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonManual.Location = new System.Drawing.Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new System.Drawing.Size(130, 40);
            this.uiButtonManual.TabIndex = 2;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(345, 311);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide06.Size = new System.Drawing.Size(200, 24);
            this.uiLabelGuide06.TabIndex = 398;
            this.uiLabelGuide06.Text = "冊目は0～99の範囲まで。";
            this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide06.Visible = false;
            // 
            // uiLabelGuide07
            // 
            this.uiLabelGuide07.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide07.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide07.Location = new System.Drawing.Point(345, 371);
            this.uiLabelGuide07.Name = "uiLabelGuide07";
            this.uiLabelGuide07.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide07.Size = new System.Drawing.Size(200, 40);
            this.uiLabelGuide07.TabIndex = 399;
            this.uiLabelGuide07.Text = "カレンダーから手帳交付年月日を指定します。";
            this.uiLabelGuide07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide07.Visible = false;
            // 
            // uiLabelGuide08
            // 
            this.uiLabelGuide08.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide08.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide08.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide08.Location = new System.Drawing.Point(606, 51);
            this.uiLabelGuide08.Name = "uiLabelGuide08";
            this.uiLabelGuide08.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide08.Size = new System.Drawing.Size(327, 24);
            this.uiLabelGuide08.TabIndex = 400;
            this.uiLabelGuide08.Text = "１つ前の項目で、入力した内容を元に戻します。";
            this.uiLabelGuide08.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide08.Visible = false;
            // 
            // undoButton1
            // 
            this.undoButton1.BackColor = System.Drawing.Color.White;
            this.undoButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("undoButton1.BackgroundImage")));
            this.undoButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.undoButton1.Enabled = false;
            this.undoButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.undoButton1.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.undoButton1.Location = new System.Drawing.Point(700, 8);
            this.undoButton1.Name = "undoButton1";
            this.undoButton1.Size = new System.Drawing.Size(130, 40);
            this.undoButton1.TabIndex = 0;
            this.undoButton1.UseVisualStyleBackColor = false;
            // 
            // uiTextRemarks
            // 
            this.uiTextRemarks.BackColor = System.Drawing.Color.White;
            this.uiTextRemarks.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextRemarks.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextRemarks.ForeColor = System.Drawing.Color.Black;
            this.uiTextRemarks.ImeMode = System.Windows.Forms.ImeMode.On;
            this.uiTextRemarks.Location = new System.Drawing.Point(832, 138);
            this.uiTextRemarks.MaxLength = 50;
            this.uiTextRemarks.Name = "uiTextRemarks";
            this.uiTextRemarks.Size = new System.Drawing.Size(325, 28);
            this.uiTextRemarks.TabIndex = 13;
            this.uiTextRemarks.Text = "第一事業部二課";
            this.uiTextRemarks.TextChanged += new System.EventHandler(this.UiTextRemarks_TextChanged);
            // 
            // uiTextCompany
            // 
            this.uiTextCompany.BackColor = System.Drawing.Color.White;
            this.uiTextCompany.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextCompany.Location = new System.Drawing.Point(249, 76);
            this.uiTextCompany.Multiline = true;
            this.uiTextCompany.Name = "uiTextCompany";
            this.uiTextCompany.ReadOnly = true;
            this.uiTextCompany.Size = new System.Drawing.Size(325, 45);
            this.uiTextCompany.TabIndex = 4;
            this.uiTextCompany.TabStop = false;
            this.uiTextCompany.Text = "1234567 000 サンプル建設本社";
            // 
            // uiTextAdditionalText03
            // 
            this.uiTextAdditionalText03.BackColor = System.Drawing.Color.White;
            this.uiTextAdditionalText03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextAdditionalText03.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAdditionalText03.ForeColor = System.Drawing.Color.Black;
            this.uiTextAdditionalText03.ImeMode = System.Windows.Forms.ImeMode.On;
            this.uiTextAdditionalText03.Location = new System.Drawing.Point(832, 308);
            this.uiTextAdditionalText03.MaxLength = 300;
            this.uiTextAdditionalText03.Multiline = true;
            this.uiTextAdditionalText03.Name = "uiTextAdditionalText03";
            this.uiTextAdditionalText03.Size = new System.Drawing.Size(325, 71);
            this.uiTextAdditionalText03.TabIndex = 16;
            this.uiTextAdditionalText03.TextChanged += new System.EventHandler(this.UiTextAdditionalText03_TextChanged);
            // 
            // uiTextAdditionalText02
            // 
            this.uiTextAdditionalText02.BackColor = System.Drawing.Color.White;
            this.uiTextAdditionalText02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextAdditionalText02.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAdditionalText02.ForeColor = System.Drawing.Color.Black;
            this.uiTextAdditionalText02.ImeMode = System.Windows.Forms.ImeMode.On;
            this.uiTextAdditionalText02.Location = new System.Drawing.Point(832, 222);
            this.uiTextAdditionalText02.MaxLength = 300;
            this.uiTextAdditionalText02.Multiline = true;
            this.uiTextAdditionalText02.Name = "uiTextAdditionalText02";
            this.uiTextAdditionalText02.Size = new System.Drawing.Size(325, 71);
            this.uiTextAdditionalText02.TabIndex = 15;
            this.uiTextAdditionalText02.TextChanged += new System.EventHandler(this.UiTextAdditionalText02_TextChanged);
            // 
            // uiTextAdditionalText01
            // 
            this.uiTextAdditionalText01.BackColor = System.Drawing.Color.White;
            this.uiTextAdditionalText01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextAdditionalText01.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextAdditionalText01.ForeColor = System.Drawing.Color.Black;
            this.uiTextAdditionalText01.ImeMode = System.Windows.Forms.ImeMode.On;
            this.uiTextAdditionalText01.Location = new System.Drawing.Point(832, 180);
            this.uiTextAdditionalText01.MaxLength = 300;
            this.uiTextAdditionalText01.Name = "uiTextAdditionalText01";
            this.uiTextAdditionalText01.Size = new System.Drawing.Size(325, 28);
            this.uiTextAdditionalText01.TabIndex = 14;
            this.uiTextAdditionalText01.Text = "自由表記その１";
            this.uiTextAdditionalText01.TextChanged += new System.EventHandler(this.UiTextAdditionalText01_TextChanged);
            // 
            // uiTextBookCount
            // 
            this.uiTextBookCount.BackColor = System.Drawing.Color.White;
            this.uiTextBookCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextBookCount.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextBookCount.ForeColor = System.Drawing.Color.Black;
            this.uiTextBookCount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextBookCount.Location = new System.Drawing.Point(249, 308);
            this.uiTextBookCount.MaxLength = 2;
            this.uiTextBookCount.Name = "uiTextBookCount";
            this.uiTextBookCount.Size = new System.Drawing.Size(66, 28);
            this.uiTextBookCount.TabIndex = 10;
            this.uiTextBookCount.Text = "3";
            this.uiTextBookCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // uiTextFirstName
            // 
            this.uiTextFirstName.BackColor = System.Drawing.Color.White;
            this.uiTextFirstName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextFirstName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextFirstName.ForeColor = System.Drawing.Color.Black;
            this.uiTextFirstName.ImeMode = System.Windows.Forms.ImeMode.Katakana;
            this.uiTextFirstName.Location = new System.Drawing.Point(249, 222);
            this.uiTextFirstName.MaxLength = 50;
            this.uiTextFirstName.Name = "uiTextFirstName";
            this.uiTextFirstName.Size = new System.Drawing.Size(325, 28);
            this.uiTextFirstName.TabIndex = 7;
            this.uiTextFirstName.Text = "タロウ";
            this.uiTextFirstName.TextChanged += new System.EventHandler(this.UiTextFirstName_TextChanged);
            // 
            // uiTextLastName
            // 
            this.uiTextLastName.BackColor = System.Drawing.Color.White;
            this.uiTextLastName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextLastName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextLastName.ForeColor = System.Drawing.Color.Black;
            this.uiTextLastName.ImeMode = System.Windows.Forms.ImeMode.Katakana;
            this.uiTextLastName.Location = new System.Drawing.Point(249, 180);
            this.uiTextLastName.MaxLength = 50;
            this.uiTextLastName.Name = "uiTextLastName";
            this.uiTextLastName.Size = new System.Drawing.Size(325, 28);
            this.uiTextLastName.TabIndex = 6;
            this.uiTextLastName.Text = "ヤマダ";
            this.uiTextLastName.TextChanged += new System.EventHandler(this.UiTextLastName_TextChanged);
            // 
            // uiTextWorkerCode
            // 
            this.uiTextWorkerCode.BackColor = System.Drawing.Color.White;
            this.uiTextWorkerCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextWorkerCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextWorkerCode.ForeColor = System.Drawing.Color.Black;
            this.uiTextWorkerCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextWorkerCode.Location = new System.Drawing.Point(249, 139);
            this.uiTextWorkerCode.MaxLength = 10;
            this.uiTextWorkerCode.Name = "uiTextWorkerCode";
            this.uiTextWorkerCode.Size = new System.Drawing.Size(128, 28);
            this.uiTextWorkerCode.TabIndex = 5;
            this.uiTextWorkerCode.Text = "123456789";
            this.uiTextWorkerCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // WorkerForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.undoButton1);
            this.Controls.Add(this.uiLabelGuide08);
            this.Controls.Add(this.uiLabelGuide07);
            this.Controls.Add(this.uiLabelGuide06);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelRemarks);
            this.Controls.Add(this.uiTextRemarks);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiDtLastUpdatedDateOfBook);
            this.Controls.Add(this.uiLabelCompany);
            this.Controls.Add(this.uiTextCompany);
            this.Controls.Add(this.uiLabelFirstBookDelivery);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiButtonSave);
            this.Controls.Add(this.uiLabelAdditionalText03);
            this.Controls.Add(this.uiTextAdditionalText03);
            this.Controls.Add(this.uiLabelAdditionalText02);
            this.Controls.Add(this.uiTextAdditionalText02);
            this.Controls.Add(this.uiLabelAdditionalText01);
            this.Controls.Add(this.uiTextAdditionalText01);
            this.Controls.Add(this.uiLabelBookCount);
            this.Controls.Add(this.uiTextBookCount);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.uiLabelFirstName);
            this.Controls.Add(this.uiTextFirstName);
            this.Controls.Add(this.uiLabelLastName);
            this.Controls.Add(this.uiTextLastName);
            this.Controls.Add(this.uiLabelWorkerCode);
            this.Controls.Add(this.uiTextWorkerCode);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WorkerForm";
            this.Text = "就労報告書作成ツール - 被共済者情報登録・編集";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WorkerForm_FormClosing);
            this.Load += new System.EventHandler(this.WorkerForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
