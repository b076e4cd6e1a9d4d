/*
 * Drives the settings screen by copying the shared current condition into private fields and radio
 * buttons when the form loads, then keeping those fields in step with user edits. Any edit, or a
 * company picked in the selection dialog, sets _dirty. Saving passes the fields to the view model,
 * which updates the current condition and then writes the settings XML; an XML write is attempted
 * only after the condition update succeeds. Closing is intercepted so unsaved edits can be saved,
 * discarded or kept open. A password-gated panel shows database versions and writes a new version
 * into a chosen file. Hidden buttons build key/value maps from the current condition and pass them
 * to the export model.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.ViewModel;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BrisaTra;
using System.Data;
using System.Threading;
using System.IO;

namespace RensaRix.View
{
    public partial class SettingForm : View.Ver2207.SizableBaseForm
    {
        /// <summary>
        /// Shared by every instance. Each handler writes an "-&gt;" entry on entry, so the log
        /// shows which buttons were pressed and in what order.
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created anew in LoadForm on every Load, so it is null until Load has run.
        /// RequeryOwnCompanyInformation, SaveSetting and the developer handlers all read it, and
        /// therefore depend on Load having happened first.
        /// </summary>
        private RensaRix.ViewModel.SettingFormViewModel _viewModel = null;

        /// <summary>
        /// Toggled only by SwitchGuideLabel. When it is true the guide label is visible and the
        /// manual button offers to hide it; the flag starts false, matching the designer's hidden
        /// guide labels.
        /// </summary>
        private bool _guideFlag = false;

        /// <summary>
        /// Set only by CloseForm, just before it asks FormHandling to close the form. FormClosing
        /// lets the close proceed only when this is true, so every other close request is routed
        /// through CloseForm's unsaved-changes check.
        /// </summary>
        private bool _canCloseForm = false;

        /// <summary>
        /// Stays false while LoadForm assigns the radio buttons. Those assignments raise
        /// CheckedChanged, and SaveUiData ignores them until this flag is true, so simply opening
        /// the form never marks it dirty.
        /// </summary>
        private bool _formLoaded = false;

        /// <summary>
        /// The reporting company's code. Together with _reportingBranchCode it is the key passed to
        /// GetCompanyData and CheckReportingCompanyIsChanged, and it is passed on to the save.
        /// </summary>
        private string _reportingCompanyCode = null;

        /// <summary>
        /// The reporting company's branch code. It forms the second half of the company lookup key,
        /// and it is included in the text recorded in the action history when the company changes.
        /// </summary>
        private string _reportingBranchCode = null;

        /// <summary>
        /// Only ever set from the current condition or from the selection dialog, never refreshed
        /// from company data, and passed through unchanged to SaveCurrentConditionAtSettingForm.
        /// </summary>
        private string _reportingBranchBusinessCode = null;

        /// <summary>
        /// Overwritten by RequeryOwnCompanyInformation each time the form becomes visible, so the
        /// saved name is the latest one returned by GetCompanyData, not necessarily the one read at
        /// load.
        /// </summary>
        private string _reportingCompanyName = null;

        /// <summary>
        /// Alias shown alongside the name by GetCompanyCodeAndName. Like the name, it is refreshed
        /// from company data whenever the form is shown.
        /// </summary>
        private string _reportingCompanyNameAlias = null;

        /// <summary>
        /// Passed to GetKyosaiKeiyakuCodeWithHyphenOrMikanyu together with the company code, so it
        /// affects how the code is displayed as well as what is saved.
        /// </summary>
        private string _reportingCorporateNumber = null;

        /// <summary>
        /// True when the stored decoration setting equals "Circle". This flag, not its partner, is
        /// what SaveSetting passes to the view model.
        /// </summary>
        private bool _uiRadioCirleOnCcusChecked = false;

        /// <summary>
        /// Read as the complement of the CCUS flag and refreshed by SaveUiData, but never passed to
        /// the save; the stored setting comes only from the CCUS flag.
        /// </summary>
        private bool _uiRadioCircleOnManualInputChecked = false;

        /// <summary>
        /// True when the stored password setting equals "EachTime". It is the only password flag
        /// passed to SaveCurrentConditionAtSettingForm.
        /// </summary>
        private bool _uiRadioPasswordEachTimeChecked = false;

        /// <summary>
        /// Complement of the each-time flag at load. It is kept in sync by SaveUiData but does not
        /// reach the save.
        /// </summary>
        private bool _uiRadioPasswordPreviousChecked = false;

        /// <summary>
        /// Registered company fields are used only to build the text of the read-only
        /// registered-company box; SaveSetting does not send them anywhere.
        /// </summary>
        private string _registeredCompanyCode = null;

        private string _registeredBranchCode = null;

        private string _registeredCompanyName = null;

        /// <summary>
        /// Read from the condition, shown in the registered-date box, and copied back from that
        /// read-only box by SaveUiData.
        /// </summary>
        private string _registeredCompanyRegisteredAt = null;

        /// <summary>
        /// True when the registered company type equals "1". It also decides which of the two type
        /// radio buttons LoadForm leaves enabled.
        /// </summary>
        private bool _uiRadioReportItselfChecked = false;

        /// <summary>
        /// Complement of the type flag. It is refreshed from its radio button by SaveUiData, but
        /// SaveSetting does not pass either type flag on.
        /// </summary>
        private bool _uiRadioRerportNoneChecked = false;

        // 変更があるか
        private bool _dirty = false;

        //------------------------------ 画面の初期化 -------------------------------

        /// <summary>
        ///　設定の確認・変更の初期化
        /// </summary>
        public SettingForm()
        {
            // Builds the controls and wires their handlers. The view model is not created here;
            // that happens in LoadForm when the Load event fires.
            InitializeComponent();
        }

        //------------------------------ フォームロード -------------------------------

        private void SettingForm_Load(object sender, EventArgs e)
        {
            // Load is raised before the first VisibleChanged of a WinForms form, so _viewModel
            // exists by the time RequeryOwnCompanyInformation runs on first show.
            NLogger.Info("-> SettingForm.SettingForm_Load ");

            // Every Load rebuilds the view model and rereads the condition, discarding any in-form
            // state.
            LoadForm();
        }

        //------------------------------ フォームクローズイベント -------------------------------

        private void SettingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> SettingForm.SettingForm_FormClosing ");

            // A close that CloseForm has already approved goes ahead without a second prompt.
            if (_canCloseForm == true)
            {
                return;
            }

            // Any other close, such as the title-bar button, is cancelled and replaced by
            // CloseForm. CloseForm may then close the form through FormHandling, which raises this
            // event again with _canCloseForm set.
            e.Cancel = true;
            CloseForm();
        }

        //------------------------------ マニュアルボタンを押した時のイベント -------------------------------

        /// <summary>
        /// マニュアルボタンが押された時　簡易マニュアル表示／非表示の状態を切り替え
        /// </summary>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SettingForm.UiButtonManual_Click ");

            // Only toggles the guide display; no setting is changed and _dirty is untouched.
            SwitchGuideLabel();
        }

        //------------------------------ 可視状態が変更された時のイベント -------------------------------

        private void SettingForm_VisibleChanged(object sender, EventArgs e)
        {
            // Fires both when the form is shown and when it is hidden; the called method returns
            // at once in the hidden case.
            RequeryOwnCompanyInformation();
        }

        //------------------------------ 戻る（×）ボタンを押した時のイベント -------------------------------

        /// <summary>
        /// uiButtonClose の Clickプロシージャ
        /// </summary>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SettingForm.UiButtonClose_Click ");

            // Goes through the same unsaved-changes check as the title-bar close.
            CloseForm();
        }

        //------------------------------ 保存するボタン押した時のイベント -------------------------------

        private void UiButtonSave_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SettingForm.UiButtonSave_Click ");

            // false means the call comes from the save button, so SaveSetting asks for
            // confirmation first.
            SaveSetting(false);
        }

        //------------------------------ 会社情報ボタンを押した時のイベント -------------------------------

        private void UiButtonCompany_Click(object sender, EventArgs e)
        {
            // A new list form is built on every click and handed to FormHandling, which switches
            // to it from this form.
            NLogger.Info("-> SettingForm.UiButtonCompany_Click ");

            // 会社情報一覧画面
            View.Helper.FormHandling.GetInstance().ShowFormSwitch(this, new CompanyListForm(), true);
        }

        //------------------------------ 被共済者情報ボタンを押した時のイベント -------------------------------

        private void UiButtonWorker_Click(object sender, EventArgs e)
        {
            // Same pattern as the company button, opening a fresh worker list form on every click.
            NLogger.Info("-> SettingForm.UiButtonWorker_Click ");

            // 被共済者情報一覧画面
            View.Helper.FormHandling.GetInstance().ShowFormSwitch(this, new WorkerListForm(), true);
        }

        //------------------------------ 報告元会社の選択「選択」ボタンを押した時のイベント -------------------------------

        private void UiButtonSelectKyosaiKeiyakuCode_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SettingForm.UiButtonSelectKyosaiKeiyakuCode_Click ");

            // SelectCompany updates the reporting fields and the displayed name only if the dialog
            // returns a non-empty code.
            SelectCompany();

        }

        //------------------------------ 報告元会社が変更された時のイベント -------------------------------

        private void UiTextKyosaiKeiyakuName_TextChanged(object sender, EventArgs e)
        {
            // Only logs. It still runs whenever SelectCompany, SaveUiData or
            // RequeryOwnCompanyInformation assign the box's text, so those assignments appear in
            // the log.
            NLogger.Info("-> SettingForm.UiTextKyosaiKeiyakuName_TextChanged ");

        }

        //------------------------------ CCUS連携データを丸数字にするが変更された時のイベント -------------------------------

        private void UiRadioCirleOnCcus_CheckedChanged(object sender, EventArgs e)
        {
            // Radio buttons in one panel raise CheckedChanged on both the button being unchecked
            // and the one being checked. One click therefore calls SaveUiData twice, which is
            // harmless because it only copies the current states.
            NLogger.Info("-> SettingForm.UiRadioCirleOnCcus_CheckedChanged ");

            SaveUiData();
        }

        //------------------------------ 手入力を丸数字にする変更された時のイベント -------------------------------

        private void UiRadioCircleOnManualInput_CheckedChanged(object sender, EventArgs e)
        {
            // Paired with the CCUS option inside uiPanelGroup1, so either handler is enough to
            // capture the group's state.
            NLogger.Info("-> SettingForm.UiRadioCircleOnManualInput_CheckedChanged ");

            SaveUiData();
        }

        //------------------------------ パスワード設定_各回ごと変更された時のイベント -------------------------------

        private void UiRadioPasswordEachTime_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> SettingForm.UiRadioPasswordEachTime_CheckedChanged ");

            // Paired with the previous-password option in uiPanelGroup2; both raise this
            // copy-and-mark-dirty step.
            SaveUiData();
        }

        //------------------------------ パスワード設定_前回設定が変更された時のイベント -------------------------------

        private void UiRadioPasswordPrevious_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> SettingForm.UiRadioPasswordPrevious_CheckedChanged ");

            // Fires alongside the each-time handler on a single click, for the reason given for
            // the CCUS option.
            SaveUiData();
        }

        //------------------------------ 登録している会社の就労報告書作成のチェックが変更された時のイベント -------------------------------

        private void UiRadioReportItself_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> SettingForm.UiRadioReportItself_CheckedChanged ");

            // uiRadioRerportNone has no handler of its own. Because it shares uiPanelGroup3 with
            // this button, any change to it also changes this one, so its state is still captured
            // here.
            SaveUiData();
        }

        //------------------------------ 報告元を選択ボタンを押した時のイベント -------------------------------

        /// <summary>
        /// 報告元を選択ボタンを押した時のイベント
        /// </summary>
        private void UiButtonSetting2_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SettingForm.UiButtonSetting2_Click ");

            // Shows a fixed message box and changes nothing.
            MessageBox.Show("実装されていません");
        }



        //------------------------------ 開発者用ボタンを押した時のイベント -------------------------------

        /// <summary>
        /// uiButtonDev の Clickプロシージャ
        /// </summary>
        private void UiButtonDev_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SettingForm.UiButtonDev_Click ");

            // Read from the masked box. It is passed to the view model as is; no trimming or
            // validation happens here.
            string _pwd = uiTextPwdForDev.Text;

            // The view model decides whether the password is accepted. On success SetValues fills
            // and shows the developer panel; on failure the panel is hidden, so a wrong entry also
            // hides a panel opened earlier.
            if (_viewModel.CanShowSettingForDevelopment(_pwd))
            {
                SetValues();
            }
            else
            {
                uiPanelForDev.Visible = false;
            }

        }



        //------------------------------ ファイル選択_選択ボタンを押した時のイベント -------------------------------

        /// <summary>
        /// 選択ボタンを押した時のイベント
        /// </summary>
        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SettingForm.UiButtonSelectFile_Click ");

            // SelectFile fills the file-name and current-version boxes only when the dialog
            // returns OK.
            SelectFile();

        }

        //------------------------------ Versionを更新するボタンを押した時のイベント -------------------------------

        /// <summary>
        /// バージョンを更新するボタンを押した時のイベント
        /// </summary>
        private void UiButtonSetDbVersion_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SettingForm.UiButtonSetDbVersion_Click ");

            // Taken from the read-only box that SelectFile fills; it is empty if no file has been
            // chosen, and it is passed on without a check.
            string _filename = uiTextFileName.Text;
            // The checks below run in order: exact length, then ASCII digits only, then integer
            // parse.
            string _newDbVersion = uiTextNewDbVersion.Text;

            // 文字数4文字かチェック
            if (_newDbVersion.Length != 4)
            {
                // Rejects anything other than exactly four characters, so "123" and "12345" both
                // stop here before the digit check.
                MessageBox.Show("新しいバージョンを半角数字4文字で入力してください。");
                return;
            }

            // 半角数値以外はNG
            if (!Regex.IsMatch(_newDbVersion, @"^[0-9]*$"))
            {
                // The pattern accepts only ASCII 0-9, so full-width digits or letters fail here
                // even at length four; for example "12a4" is rejected.
                MessageBox.Show("半角数字以外の文字が入力されています。\n\n新しいバージョンを半角数字4文字で入力してください。");
                return;
            }

            // int型変換できない場合はNG
            int _newVersion;
            // Input that reaches this point is four ASCII digits, which always fits in an int.
            // Leading zeros are dropped: "0120" becomes 120, and that is the value sent to
            // SetDbVersion.
            if (!int.TryParse(_newDbVersion, out _newVersion))
            {
                MessageBox.Show("数字に変換できない文字が入力されています。\n\n新しいバージョンを半角数字4文字で入力してください。");
                return;
            }


            // The view model reports success as a bool; no other detail of a failure comes back to
            // this form.
            if (_viewModel.SetDbVersion(_filename, _newVersion))
            {
                MessageBox.Show("登録に成功しました。\n\n選択したファイルのバージョンを読み込みます。");
                // Re-reads the version from the same file, so the box shows what is actually
                // stored rather than echoing the typed value.
                uiTextSelectedFileDbVersion.Text = _viewModel.GetDbVersion(uiTextFileName.Text);
            }
            else
            {
                // On failure the current-version box keeps its previous value.
                MessageBox.Show("登録に失敗しました。");
            }


        }


        //------------------------------ 処理済みの画面切り替え -------------------------------

        /// <summary>
        /// 処理済みの画面切り替え
        /// </summary>
        private void InitializeDelegatedAction()
        {
            // Subscribes the callback to the view model's event. It must be called after
            // _viewModel is created, since the subscription dereferences it.
            try
            {
                // デリゲート後の処理
                _viewModel.DelegatedEvent += this.CallBackDelegatedEvent;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // Rethrows the same exception with its stack intact after printing it to the
                // console.
                throw;
            }
        }

        /// <summary>
        /// コールバック
        /// </summary>
        /// <param name="e"></param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // The number is switched on as a string: "1" is ignored, "2" shows the execution-path
            // error, and any other value shows the unexpected-error message.
            string _callbackString = e.DelegateNumber.ToString();
            switch (_callbackString)
            {
                case "1":
                    break;
                case "2":
                    // Invoke runs the message box on the UI thread and blocks the raising thread
                    // until it is dismissed, so the callback is safe to raise from a worker
                    // thread.
                    this.Invoke(new MethodInvoker(ShowExecutionPathErrorMessage));
                    break;
                default:
                    // Every value other than 1 and 2 falls here, including numbers the switch does
                    // not list.
                    this.Invoke(new MethodInvoker(ShowUnexpectedErrorMessage));
                    break;
            }
        }

        #region 01.機能メソッド

        //------------------------------ イベント -------------------------------

        /// <summary>
        /// フォームをロードして初期化
        /// </summary>
        private void LoadForm()
        {
            // Cleared first so that the radio assignments below, which raise CheckedChanged, do
            // not mark the form dirty.
            _formLoaded = false;
            // A fresh view model on each load; nothing from a previous instance carries over.
            _viewModel = new SettingFormViewModel();

            // 現在の状態を取得
            if (!ReadCurrentCondition())
            {
                // ReadCurrentCondition returns true on every path shown, so in practice the form
                // always continues. If it ever returned false, _formLoaded would stay false and
                // SaveUiData would ignore all edits.
                return;
            }


            // 表示
            uiTextRegisteredCompanyName.Text =
                _registeredCompanyCode + " " +
                _registeredBranchCode + " " +
                _registeredCompanyName;
            // Assigning Checked on one radio of a panel unchecks its sibling automatically, so the
            // order of these assignments does not matter.
            uiRadioCirleOnCcus.Checked = _uiRadioCirleOnCcusChecked;
            uiRadioCircleOnManualInput.Checked = _uiRadioCircleOnManualInputChecked;
            uiRadioPasswordEachTime.Checked = _uiRadioPasswordEachTimeChecked;
            uiRadioPasswordPrevious.Checked = _uiRadioPasswordPreviousChecked;
            uiRadioReportItself.Checked = _uiRadioReportItselfChecked;

            // Only the option that matches the stored type is enabled, which leaves the user
            // unable to switch the type here. For example, with type "1" the "report itself"
            // option is checked and enabled, while the other is unchecked and disabled.
            uiRadioReportItself.Enabled = _uiRadioReportItselfChecked;

            uiRadioRerportNone.Checked = _uiRadioRerportNoneChecked;
            // The mirror of the rule above: this option is enabled only when the stored type is
            // not "1".
            uiRadioRerportNone.Enabled = _uiRadioRerportNoneChecked;

            // Read-only box; SaveUiData copies its text back into the field.
            uiTextRegisteredDate.Text = _registeredCompanyRegisteredAt;



            // 開発者用オプションが見えるかどうかのチェック
            if (_viewModel.CanShowDevmode())
            {
                // Only the password box and its button appear here; the developer panel itself
                // stays hidden until UiButtonDev_Click accepts a password.
                uiTextPwdForDev.Visible = true;
                uiButtonDev.Visible = true;
            }

            // ロード完了
            _formLoaded = true;
        }

        /// <summary>
        /// 現在の状態を取得
        /// </summary>
        private bool ReadCurrentCondition()
        {
            // Never set to false below, so every call returns true.
            bool result = true;
            // All reporting, registered and option values come from this one condition object
            // exposed by the view model.
            CurrentCondition _current = _viewModel.CurrentCondition;

            // 報告書作成会社情報
            _reportingCompanyCode = _current.ReportingCompanyKyosaiKeiyakuCode;
            _reportingCompanyName = _current.ReportingCompanyKyosaiKeiyakuName;
            _reportingBranchCode = _current.ReportingCompanyBranchCode;
            _reportingBranchBusinessCode = _current.ReportingCompanyBranchBusinessCode;
            _reportingCompanyNameAlias = _current.ReportingCompanyCompanyNameAlias;
            // The corporate number here comes from the registered-company property of the
            // condition, not from a reporting-company property.
            _reportingCorporateNumber = _current.RegisteredCompanyCorporateNumber;

            // CCUSスタンプの数字
            bool checked1 = _current.CcusStampCircleDecoration == "Circle";
            // Exact, case-sensitive comparison. Any other stored value, including null or empty,
            // leaves the manual-input option checked instead.
            _uiRadioCirleOnCcusChecked = checked1;
            _uiRadioCircleOnManualInputChecked = (true != checked1);

            // パスワード
            bool checked2 = _current.PasswordChange == "EachTime";
            // Same rule as above: only the exact text "EachTime" selects the each-time option;
            // anything else selects previous.
            _uiRadioPasswordEachTimeChecked = checked2;
            _uiRadioPasswordPreviousChecked = (true != checked2);

            // 登録している会社情報会社情報
            _registeredCompanyCode = _current.RegisteredCompanyKyosaiKeiyakuCode;
            _registeredCompanyName = _current.RegisteredCompanyKyosaiKeiyakuName;
            _registeredBranchCode = _current.RegisteredCompanyBranchCode;
            // Kept as the string stored in the condition and shown without reformatting.
            _registeredCompanyRegisteredAt = _current.RegisteredCompanyRegisteredAt;

            // 会社種別
            bool checked3 = _current.RegisteredCompanyCompanyType == "1";
            // Only the exact string "1" counts; "01" or null select the other option.
            _uiRadioReportItselfChecked = checked3;
            _uiRadioRerportNoneChecked = (true != checked3);

            return result;
        }

        /// <summary>
        /// ウインドウを閉じる
        /// </summary>
        private void CloseForm()
        {
            // 変更があったら確認する
            if (_dirty == true)
            {
                // Asks a yes/no question by message id; the answer decides whether to save first
                // or to discard.
                DialogResult result = ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0001");
                switch (result)
                {
                    // Yes saves with bFromCloseButton set to true, which skips the second
                    // confirmation in SaveSetting.
                    case DialogResult.Yes:

                        // 保存して終了
                        if (!SaveSetting(true))
                        {
                            // If the save fails, the form stays open and _canCloseForm stays
                            // false, so the user keeps the unsaved edits.
                            return;
                        }
                        break;

                    // No skips saving; the edits are discarded when the form closes.
                    case DialogResult.No:
                        // 破棄して終了
                        break;
                }
            }

            // Must be set before closing, because the close raises FormClosing again, and that
            // handler lets it through only when this flag is true.
            _canCloseForm = true;
            // FormHandling performs the actual close of its top stacked form, not this.Close().
            View.Helper.FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// 簡易マニュアルの表示／非表示 をTOGGLE
        /// </summary>
        private void SwitchGuideLabel()
        {
            // Each click flips the flag, so two clicks return the display to its starting state.
            _guideFlag = !_guideFlag;

            if (_guideFlag == true)
            {
                uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                uiButtonManual.Text = "簡易マニュアル";
            }
            // Only this one guide label follows the flag; the other guide labels keep the hidden
            // state set by the designer.
            uiLabelGuide03.Visible = (_guideFlag);
        }

        //------------------------------ 選択した会社情報を表示 -------------------------------

        private void SelectCompany()
        {
            // A new dialog each time; the HashMap put into its Map is the channel through which
            // the selection comes back.
            CompanySelectForm _dialog = new CompanySelectForm();
            //HashMap引数用
            HashMap _hashMap = new HashMap();
            // The same HashMap instance is read after the dialog closes, so anything the dialog
            // writes into it becomes visible here.
            _dialog.Map.Put("HashMapForCondition", _hashMap);
            // 事務組合を除く
            _dialog.Map.Put("OnlySelectableCompany", "OnlySelectableCompany");

            // Opens the dialog at this form's top-left position.
            _dialog.Location = Location;
            // Modal with this form as owner; the code below runs only after the dialog closes.
            _dialog.ShowDialog(this);

            // An empty code means there is nothing to apply; the reporting fields, the display and
            // _dirty all stay unchanged.
            if (_hashMap.Get("kyosai_keiyaku_code") == "")
            {
                return;
            }

            // All six fields are overwritten together from the map, so fields the map returns
            // empty become empty rather than keeping their old values.
            _reportingCompanyCode = _hashMap.Get("kyosai_keiyaku_code");
            _reportingBranchCode = _hashMap.Get("branch_code");
            _reportingBranchBusinessCode = _hashMap.Get("branch_business_code");
            _reportingCompanyName = _hashMap.Get("kyosai_keiyaku_name");
            _reportingCompanyNameAlias = _hashMap.Get("company_name_alias");
            _reportingCorporateNumber = _hashMap.Get("corporate_number");

            // 選択した会社を表示
            uiTextKyosaiKeiyakuName.Text = ApplicationCommon.GetCompanyCodeAndName(
                                                    _reportingCompanyCode,
                                                    _reportingBranchCode,
                                                    _reportingCompanyName,
                                                    _reportingCompanyNameAlias,
                                                    _reportingCorporateNumber,
                                                    "",
                                                    true);
            // A company change counts as an unsaved edit even if the same company is picked again.
            _dirty = true;
        }

        /// <summary>
        /// Despite its name, nothing is persisted here. It redraws both company boxes, copies every
        /// radio state and the registered date into fields, and sets _dirty.
        /// </summary>
        private void SaveUiData()
        {
            // フォームのロード完了していない場合は処理なし
            if (!_formLoaded)
            {
                // Ignores the CheckedChanged storm raised while LoadForm assigns the radio
                // buttons.
                return;
            }

            // The code shown in the box is the formatted code from this helper, built from both
            // the company code and the corporate number.
            string _displayCompanyCode = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(_reportingCompanyCode, _reportingCorporateNumber);

            // Rewriting the box here raises its TextChanged handler, which only logs.
            uiTextKyosaiKeiyakuName.Text = ApplicationCommon.GetCompanyCodeAndName(
                _displayCompanyCode,
                _reportingBranchCode,
                _reportingCompanyName,
                _reportingCompanyNameAlias,
                _reportingCorporateNumber,
                "",
                true);

            // Joins the three fields with single spaces; a null field becomes an empty string,
            // leaving a double space.
            uiTextRegisteredCompanyName.Text =
                _registeredCompanyCode + " " +
                _registeredBranchCode + " " +
                _registeredCompanyName;

            // From here on each field mirrors its radio button exactly, including the partner
            // flags that the save never reads.
            _uiRadioCirleOnCcusChecked = uiRadioCirleOnCcus.Checked;

            _uiRadioCircleOnManualInputChecked = uiRadioCircleOnManualInput.Checked;

            _uiRadioPasswordEachTimeChecked = uiRadioPasswordEachTime.Checked;

            _uiRadioPasswordPreviousChecked = uiRadioPasswordPrevious.Checked;

            _uiRadioReportItselfChecked = uiRadioReportItself.Checked;

            _uiRadioRerportNoneChecked = uiRadioRerportNone.Checked;

            // Copies the date back from the read-only box, so the field value is unchanged unless
            // code writes to that box.
            _registeredCompanyRegisteredAt = uiTextRegisteredDate.Text;

            // Set unconditionally, even if the states match what was loaded, so clicking an option
            // and then clicking back still prompts on close.
            _dirty = true;
        }

        /// <summary>
        /// 保存する
        /// </summary>
        private bool SaveSetting(bool bFromCloseButton)
        {

            // 保存前のメッセージ
            if (!bFromCloseButton)
            {
                // The extra confirmation is asked only for the save button; when CloseForm calls
                // this, the user has already answered yes.
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0007") == DialogResult.No)
                {
                    // Declining leaves _dirty as it was and reports failure to the caller.
                    return false;
                }
            }

            // 報告元会社が変わっているかチェック
            bool bReportCompanyChanged = _viewModel.CheckReportingCompanyIsChanged(_reportingCompanyCode, _reportingBranchCode);

            // カレントコンディションを更新
            if (!_viewModel.SaveCurrentConditionAtSettingForm(_reportingCompanyCode, _reportingBranchCode, _reportingBranchBusinessCode, _reportingCompanyName,
                                                              _reportingCompanyNameAlias, _reportingCorporateNumber, _uiRadioCirleOnCcusChecked, _uiRadioPasswordEachTimeChecked))
            {
                // Shown when the condition update fails; the XML write is then not attempted.
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0009");
                // Returning false keeps CloseForm from closing, and _dirty stays true.
                return false;
            }

            // 設定ファイルへ保存
            if (!_viewModel.SaveXmlFileFromCurrentCondition())
            {
                // The condition update has already run at this point, but _dirty stays true and
                // CloseForm keeps the form open.
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0010");
                // Failure of the file write is reported separately from failure of the condition
                // update.
                return false;
            }

            // 保存成功メッセージ
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0003");

            // 報告元会社を変更したアクション履歴
            if (bReportCompanyChanged)
            {
                // The change flag was captured before the condition update, so it compares against
                // the state as it was before this save. The history is added only after both
                // writes succeed.
                string _info = _reportingCompanyCode + " " + _reportingBranchCode + " " + _reportingCompanyName;
                // Recorded as code, branch and name separated by spaces.
                _viewModel.AddActionHistoryChangeReportingCompany(_info);
            }

            // Cleared only on full success, so a later close does not ask again.
            _dirty = false;
            // true lets CloseForm go on to close the form.
            return true;
        }

        /// <summary>
        /// フォーム再描画時に会社情報を問い合わせなおす（multiForm対応）
        /// </summary>
        private void RequeryOwnCompanyInformation()
        {
            // フォーム表示時のみ
            if (this.Visible == false)
            {
                // Also returns when the form is hidden, because VisibleChanged fires for both show
                // and hide.
                return;
            }

            // 自社情報を取得する
            HashMap _map = _viewModel.GetCompanyData(_reportingCompanyCode, _reportingBranchCode);
            // Refreshes name, alias and corporate number from company data each time the form is
            // shown, using the code and branch held in the fields as the key.
            _reportingCompanyName = _map.Get("kyosai_keiyaku_name");
            // The code, branch and branch business code are not refreshed; only these descriptive
            // values are.
            _reportingCompanyNameAlias = _map.Get("company_name_alias");
            _reportingCorporateNumber = _map.Get("corporate_number");
            _reportingCorporateNumber = _map.Get("corporate_number");

            // 表示する
            string _displayCompanyCode = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(_reportingCompanyCode, _reportingCorporateNumber);

            // The box is rebuilt from the refreshed values with the same formatting that
            // SaveUiData uses.
            uiTextKyosaiKeiyakuName.Text = ApplicationCommon.GetCompanyCodeAndName(_displayCompanyCode,
                                                                                   _reportingBranchCode,
                                                                                   _reportingCompanyName,
                                                                                   _reportingCompanyNameAlias,
                                                                                   _reportingCorporateNumber,
                                                                                   "",
                                                                                   true);
        }
        /// <summary>
        /// Fills the developer panel from view-model values and a locally built table, then makes
        /// the panel visible.
        /// </summary>
        private void SetValues()
        {
            // Values are read from the map by fixed keys; a missing key yields whatever
            // HashMap.Get returns.
            HashMap result = _viewModel.GetValues();
            // GUIの表示
            uiTextRevision.Text = result.Get("revision");
            // One read-only box per database file, in the same order as the labels beside them.
            uiTextIndexDbVersion.Text = result.Get("versionForIndex");
            uiTextCompanyDbVersion.Text = result.Get("versionForCompany");
            uiTextConstructionDbVersion.Text = result.Get("versionForConstruction");
            uiTextTemporaryDbVersion.Text = result.Get("versionForTemporary");

            #region 開発用の情報をセット

            // 開発用＞「詳細設定」タブ＞「DB-Version一覧」GridControl の中身作成

            // DataTableの列定義
            DataTable _dt = new DataTable();
            // Three text columns; the grid generates its columns from these names when the table
            // is bound.
            _dt.Columns.Add("AppRev");
            _dt.Columns.Add("DbName");
            _dt.Columns.Add("DbVersion");

            // 1レコード目
            DataRow _dr1 = _dt.NewRow();
            // Each of the four rows holds literal strings set here, separate from the versions
            // fetched from the view model above.
            _dr1["AppRev"] = "192";
            _dr1["DbName"] = "index";
            _dr1["DbVersion"] = "2182";
            // Rows must be added to the table after creation; NewRow alone does not insert them.
            _dt.Rows.Add(_dr1);

            // 2レコード目
            DataRow _dr2 = _dt.NewRow();
            _dr2["AppRev"] = "192";
            _dr2["DbName"] = "company";
            _dr2["DbVersion"] = "2118";
            _dt.Rows.Add(_dr2);

            // 3レコード目
            DataRow _dr3 = _dt.NewRow();
            _dr3["AppRev"] = "192";
            _dr3["DbName"] = "construction";
            _dr3["DbVersion"] = "2266";
            _dt.Rows.Add(_dr3);

            // 4レコード目
            DataRow _dr4 = _dt.NewRow();
            _dr4["AppRev"] = "192";
            _dr4["DbName"] = "temporary";
            _dr4["DbVersion"] = "2234";
            _dt.Rows.Add(_dr4);


            // DataGridViewに表示
            uiGridDbVersion.DataSource = _dt;



            // 詳細設定タブのDataGridView設定
            uiGridDbVersion.AllowUserToResizeColumns = false;
            // Must follow binding: Columns["AppRev"] exists only after DataSource has generated
            // the columns, and before that the indexer returns null.
            uiGridDbVersion.AutoSize = false;
            // Three columns of 80 each give 240 pixels, which fits inside the grid's designer
            // width of 270.
            uiGridDbVersion.Columns["AppRev"].Width = 80;
            uiGridDbVersion.Columns["DbName"].Width = 80;
            uiGridDbVersion.Columns["DbVersion"].Width = 80;
            uiGridDbVersion.MultiSelect = false;
            uiGridDbVersion.RowHeadersVisible = false;
            uiGridDbVersion.AllowUserToAddRows = false;
            uiGridDbVersion.AllowUserToResizeColumns = false;
            uiGridDbVersion.AllowUserToResizeRows = false;
            // Keeps cells from entering edit mode on user action; the grid is also ReadOnly from
            // the designer.
            uiGridDbVersion.EditMode = DataGridViewEditMode.EditProgrammatically;
            // Alternate rows are tinted so the four rows are easier to tell apart.
            uiGridDbVersion.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.Azure;
            #endregion

            // Shown only after the data is in place.
            uiPanelForDev.Visible = true;
        }
        //------------------------------ ファイル選択メソッド -------------------------------

        private void SelectFile()
        {
            // The desktop is the fallback start folder.
            string _initialFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
            string _inputDirPath = _viewModel.CurrentCondition.InputDirPath;

            // An empty path, or one that no longer exists, keeps the desktop. Directory.Exists
            // returns false for null, so a null path also falls back.
            if (_inputDirPath != "" && Directory.Exists(_inputDirPath))
            {
                // Use the configured input folder when it is present on disk.
                _initialFolderPath = _inputDirPath;
            }

            // RestoreDirectory puts the process's current directory back after the dialog closes;
            // the two Check flags make the dialog refuse names that do not exist.
            OpenFileDialog _cDialog = new OpenFileDialog()
            {
                FileName = "",
                InitialDirectory = _initialFolderPath,
                FilterIndex = 1,
                Title = "DataBaseファイルを選択してください",
                RestoreDirectory = true,
                CheckFileExists = true, //存在しないファイルの名前が指定されたとき警告を表示するか
                CheckPathExists = true, //存在しないパスが指定されたとき警告を表示するか
            };

            //何のファイルの種類を開くダイアログなのか
            _cDialog.Filter = "DBファイル(*.sqlite3)|*.sqlite3|すべてのファイル(*.*)|*.*";

            // Modal without an owner; cancelling leaves both boxes as they were.
            if (_cDialog.ShowDialog() == DialogResult.OK)
            {
                //OKボタンがクリックされたとき、選択されたファイル名を表示する
                uiTextFileName.Text = _cDialog.FileName;
                // Reads the version from the chosen file straight away, so the box always matches
                // the file named above it.
                uiTextSelectedFileDbVersion.Text = _viewModel.GetDbVersion(uiTextFileName.Text);
            }


        }

        #endregion 機能メソッド



        #region アクション

        #region エラーメッセージ


        /// <summary>
        /// 実行ファイルの位置が不正
        /// </summary>
        private void ShowExecutionPathErrorMessage()
        {
            // Shown through CallBackDelegatedEvent when the delegate number is 2.
            ApplicationCommon.MessageBoxError(this, "実行ファイルの位置が適切ではありません。\nもう一度サーバーからダウンロードして実行してください。");
        }

        /// <summary>
        /// 予期しないエラー
        /// </summary>
        private void ShowUnexpectedErrorMessage()
        {
            // Shown for any delegate number other than 1 or 2.
            ApplicationCommon.MessageBoxError(this, "予期しないエラーが発生しました。\nもう一度サーバーからダウンロードして実行してください。");
        }

        #endregion エラーメッセージ

        #endregion アクション

        /// <summary>
        /// Prepares the wait dialog before starting the worker thread, so that HeavyProcedure's
        /// message and close calls always find a prepared dialog.
        /// </summary>
        private void Test01Button_Click(object sender, EventArgs e)
        {
            // プログレスバー
            BrisaTra.CommonTools.PrepareWaitDialog("searching...");

            // Step2：クラウDB照合~テンポラリレポートファイル作製の別処理を実行するスレッド作成
            Thread _heavyThread = new Thread(this.HeavyProcedure);

            // Step3：ダイアログを別スレッドで表示
            _heavyThread.IsBackground = true;

            // IsBackground is set before Start, so this thread does not keep the process alive
            // when the application exits.
            _heavyThread.Start();


            #region 第3プロセスを行う画面は、別スレッドで動いたままにする

            // 本処理は、画面はブロックしているが、別スレッドで動いているので待機状態にはならない
            BrisaTra.CommonTools.OpenWaitDialog(this);

            #endregion
        }

        /// <summary>
        /// Runs on the worker thread: three seconds, a message update, three more seconds,
        /// "finished", then one second, which is seven seconds in all before the dialog is closed.
        /// </summary>
        private void HeavyProcedure()
        {
            // ３秒待機
            System.Threading.Thread.Sleep(3000);
            // Called from the worker thread. Any marshalling to the UI thread is left to
            // CommonTools.
            BrisaTra.CommonTools.SetMessageOnWaitDialog("found! create files...");


            // ３秒待機
            System.Threading.Thread.Sleep(3000);
            // Last message shown before the final one-second wait and the close.
            BrisaTra.CommonTools.SetMessageOnWaitDialog("finished");

            // １秒待機
            System.Threading.Thread.Sleep(1000);

            // ダイアログを閉じる
            BrisaTra.CommonTools.CloseWaitDialog();

        }

        /// <summary>
        /// Shows three message boxes by id, one after another; the yes/no answer of the second is
        /// not used.
        /// </summary>
        private void Test02Button_Click(object sender, EventArgs e)
        {
            // Despite the id, this one is shown through the info-style helper.
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "W0004");
            // Its DialogResult is discarded, so either answer leads to the next box.
            ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "W0005");
            // Shown after the question box is closed.
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0006");

        }

        private void TestButton03_Click(object sender, EventArgs e)
        {
            // Fills a summary object with eight title/value pairs and writes it to summary.xml in
            // the temporary directory.
            SummaryXmlForExport _summaryXmlForExport = new SummaryXmlForExport();

            // データを設定
            _summaryXmlForExport.CountOfInformation = 8;
            // CountOfInformation is 8, matching the eight filled pairs; pairs 9 and 10 are set to
            // empty strings.
            _summaryXmlForExport.Information01Title = "業務種別";
            // Appends the current time in long format, so each write produces a different value.
            _summaryXmlForExport.Information01Value = "就労報告　" + DateTime.Now.ToLongTimeString();
            _summaryXmlForExport.Information02Title = "報告元";
            _summaryXmlForExport.Information02Value = "6401234 000 株式会社テスト建設 本社";
            _summaryXmlForExport.Information03Title = "提出先";
            _summaryXmlForExport.Information03Value = "6409876 000 株式会社カナガワ建設 本社";
            _summaryXmlForExport.Information04Title = "工事情報";
            _summaryXmlForExport.Information04Value = "11234556671 横浜北幸２丁目橋梁工事第三北幸橋";
            _summaryXmlForExport.Information05Title = "元請会社 ";
            _summaryXmlForExport.Information05Value = "6309876 000 株式会社ミナト建設";
            _summaryXmlForExport.Information06Title = "一次会社";
            _summaryXmlForExport.Information06Value = "6321234 000 株式会社オオタ建設";
            _summaryXmlForExport.Information07Title = "対象年月日";
            _summaryXmlForExport.Information07Value = "2018/06/21 ～ 2018/07/20";
            _summaryXmlForExport.Information08Title = "就労実績件数";
            _summaryXmlForExport.Information08Value = "387件";
            _summaryXmlForExport.Information09Title = "";
            _summaryXmlForExport.Information09Value = "";
            _summaryXmlForExport.Information10Title = "";
            _summaryXmlForExport.Information10Value = "";

            // XMLファイルに書込み
            SummaryXmlForExportOperation.CreateXmlFile(Path.Combine(_viewModel.CurrentCondition.TemporaryDirectoryPath, "summary.xml"), _summaryXmlForExport);
        }
        /// <summary>
        /// Reads the same summary.xml path that TestButton03 writes, so it expects that file to
        /// exist already.
        /// </summary>
        private void TestButton04_Click(object sender, EventArgs e)
        {
            // XMLファイルを読込み
            SummaryXmlForExport _summaryXmlForExport
                = SummaryXmlForExportOperation.ReadXmlFile(Path.Combine(_viewModel.CurrentCondition.TemporaryDirectoryPath, "summary.xml"));

            // 表示
            string _summary = _summaryXmlForExport.Information01Title + "　" + _summaryXmlForExport.Information01Value + Environment.NewLine;
            // Always joins the first eight pairs, whatever CountOfInformation says, each as title,
            // a full-width space and value on its own line.
            _summary = _summary + _summaryXmlForExport.Information02Title + "　" + _summaryXmlForExport.Information02Value + Environment.NewLine;
            _summary = _summary + _summaryXmlForExport.Information03Title + "　" + _summaryXmlForExport.Information03Value + Environment.NewLine;
            _summary = _summary + _summaryXmlForExport.Information04Title + "　" + _summaryXmlForExport.Information04Value + Environment.NewLine;
            _summary = _summary + _summaryXmlForExport.Information05Title + "　" + _summaryXmlForExport.Information05Value + Environment.NewLine;
            _summary = _summary + _summaryXmlForExport.Information06Title + "　" + _summaryXmlForExport.Information06Value + Environment.NewLine;
            _summary = _summary + _summaryXmlForExport.Information07Title + "　" + _summaryXmlForExport.Information07Value + Environment.NewLine;
            _summary = _summary + _summaryXmlForExport.Information08Title + "　" + _summaryXmlForExport.Information08Value + Environment.NewLine;

            // Shows the joined text in one info box.
            ApplicationCommon.MessageBoxInfoOkOnly(this, _summary);
        }

        /// <summary>
        /// 様式５出力（Excelブック出力）
        /// </summary>
        private void Stabbutton1_Click(object sender, EventArgs e)
        {

            // Every failure inside this block is only written to the log; the user sees no message
            // for an exception.
            try
            {
                // Reads from the shared condition singleton, not from _viewModel.CurrentCondition.
                CurrentCondition _condition = CurrentCondition.GetInstance();

                // 出力先ディレクトリパスを取得
                string _outputDirPath = _condition.ExportDirectoryPath.ToString();
                // 入力ディレクトリパスを取得
                string _inputDirPath = _condition.ImportDirectoryPath.ToString();

                #region 仮データ作成

                // Dictionary.Add throws on a duplicate key, so each key below must appear only
                // once; a duplicate would jump straight to the catch.
                Dictionary<string, string> _hashMap = new Dictionary<string, string>();

                DateTime _dt = DateTime.Now;
                // The date as eight digits, sliced below into year, month and day.
                string _now = _dt.ToString("yyyyMMdd");

                // A literal reference value, identical in every export handler.
                _hashMap.Add("ReferenceNumber", "1234567890"); // CCUS就労報告書情報受付番号（3Lの様式５Rのオレンジ文字）
                // Each .ToString() on a condition property throws NullReferenceException if that
                // property is null. That exception is caught below and only logged.
                _hashMap.Add("FirstCompanyName", _condition.SelectedFirstCompanyNameAlias.ToString());

                _hashMap.Add("NowYear", _now.ToString().Substring(0, 4));
                // Month and day go through int.Parse to drop the leading zero: "03" becomes 3 and
                // then "3".
                _hashMap.Add("NowMonth", int.Parse(_now.ToString().Substring(4, 2)).ToString());
                _hashMap.Add("NowDay", int.Parse(_now.ToString().Substring(6, 2)).ToString());

                // The reporting company name is taken from the condition, not from this form's
                // unsaved fields.
                _hashMap.Add("OwnCompanyName", _condition.ReportingCompanyKyosaiKeiyakuName.ToString());

                _hashMap.Add("Address", "〒000-0000 サンプル県サンプル市1-2-3");
                _hashMap.Add("Tel", "000-000-0000");

                // Despite the key name, the value stored is the reporting company code.
                _hashMap.Add("OwnKyosaiKeiyakuName", _condition.ReportingCompanyKyosaiKeiyakuCode.ToString());

                _hashMap.Add("ConstructionName", _condition.SelectedConstructionName.ToString());
                _hashMap.Add("ConstructionCode", _condition.SelectedConstructionCode.ToString());
                _hashMap.Add("Remarks", "XXXX部"); // 備考

                _hashMap.Add("PrimeKyosaiKeiyakuCode", _condition.SelectedContractorKyosaiKeiyakuCode.ToString());
                _hashMap.Add("PrimeCompanyName", _condition.SelectedContractorCompanyNameAlias.ToString());

                _hashMap.Add("FirstKyosaiKeiyakuCode", _condition.SelectedFirstKyosaiKeiyakuCode.ToString());
                _hashMap.Add("FirstCompanyName2", _condition.SelectedFirstKyosaiKeiyakuName.ToString());

                // Expects a separator at positions 4 and 7, as in year/month/day text. A shorter
                // string throws ArgumentOutOfRangeException, and non-digit month or day text
                // throws FormatException; both are caught and logged.
                _hashMap.Add("StartYear", _condition.SelectedConstructionStartingDate.ToString().Substring(0, 4));
                _hashMap.Add("StartMonth", int.Parse(_condition.SelectedConstructionStartingDate.ToString().Substring(5, 2)).ToString());
                _hashMap.Add("StartDay", int.Parse(_condition.SelectedConstructionStartingDate.ToString().Substring(8, 2)).ToString());

                // The completion date is parsed the same way, with the same failure cases.
                _hashMap.Add("EndYear", _condition.SelectedConstructionCompletionDate.ToString().Substring(0, 4));
                _hashMap.Add("EndMonth", int.Parse(_condition.SelectedConstructionCompletionDate.ToString().Substring(5, 2)).ToString());
                _hashMap.Add("EndDay", int.Parse(_condition.SelectedConstructionCompletionDate.ToString().Substring(8, 2)).ToString());

                // Thirty-one literal day labels, WorkingDay01 to WorkingDay31. Only this handler
                // and Stabbutton4 to 6 add none of them.
                _hashMap.Add("WorkingDay01", "21");
                _hashMap.Add("WorkingDay02", "22");
                _hashMap.Add("WorkingDay03", "23");
                _hashMap.Add("WorkingDay04", "24");
                _hashMap.Add("WorkingDay05", "25");
                _hashMap.Add("WorkingDay06", "26");
                _hashMap.Add("WorkingDay07", "27");
                _hashMap.Add("WorkingDay08", "28");
                _hashMap.Add("WorkingDay09", "29");
                _hashMap.Add("WorkingDay10", "30");
                _hashMap.Add("WorkingDay11", "31");
                _hashMap.Add("WorkingDay12", "1");
                _hashMap.Add("WorkingDay13", "2");
                _hashMap.Add("WorkingDay14", "3");
                _hashMap.Add("WorkingDay15", "4");
                _hashMap.Add("WorkingDay16", "5");
                _hashMap.Add("WorkingDay17", "6");
                _hashMap.Add("WorkingDay18", "7");
                _hashMap.Add("WorkingDay19", "8");
                _hashMap.Add("WorkingDay20", "9");
                _hashMap.Add("WorkingDay21", "10");
                _hashMap.Add("WorkingDay22", "11");
                _hashMap.Add("WorkingDay23", "12");
                _hashMap.Add("WorkingDay24", "13");
                _hashMap.Add("WorkingDay25", "14");
                _hashMap.Add("WorkingDay26", "15");
                _hashMap.Add("WorkingDay27", "16");
                _hashMap.Add("WorkingDay28", "17");
                _hashMap.Add("WorkingDay29", "18");
                _hashMap.Add("WorkingDay30", "19");
                _hashMap.Add("WorkingDay31", "20");

                #endregion

                #region 「様式５」本処理

                // 出力～ファイル保存までの一連処理
                Model.OutputDesignatedFileFormModel _outputDesignatedFileFormModel = new Model.OutputDesignatedFileFormModel(_inputDirPath, _outputDirPath);
                // The database is opened before the export and closed after it, with the same
                // empty argument both times.
                _condition.CurrentDbControl.OpenDb("");
                // In these handlers report types 1, 2 and 3 are paired with the summaries for
                // workbook only, PDF only, and both.
                int _reportType = 1;
                // Export type 3 is paired with form 5 in these handlers, 2 with form 4, and 1 with
                // form 2.
                int _exportType = 3;
                // The last argument is passed as null in every export handler.
                int _result = _outputDesignatedFileFormModel.ExportForExcelFile(_condition.CurrentDbControl, _hashMap, _reportType, _exportType, null);
                _condition.CurrentDbControl.CloseDb("");

                #endregion


                # region 出力の結果

                // Only a result of 0 is treated as success; any other value shows the failure box.
                if (_result == 0)
                {
                    ApplicationCommon.MessageBoxInfoOkOnly(this, "Excelブックを作成しました");
                }
                else
                {
                    ApplicationCommon.MessageBoxError(this, "出力に失敗しました。");
                    // The return only leaves the method early; nothing follows the block in any
                    // case.
                    return;
                }

                #endregion

            }
            catch (Exception ex)
            {
                // Message and stack trace are logged as two separate error entries.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }
}
        /// <summary>
        /// 様式５出力（Pdfファイルのみ作成）
        /// </summary>
        private void Stabbutton2_Click(object sender, EventArgs e)
        {

            // Same flow as Stabbutton1 with report type 2, and without the WorkingDay keys.
            try
            {
                CurrentCondition _condition = CurrentCondition.GetInstance();

                // 出力先ディレクトリパスを取得
                string _outputDirPath = _condition.ExportDirectoryPath.ToString();
                // 入力ディレクトリパスを取得
                string _inputDirPath = _condition.ImportDirectoryPath.ToString();

                #region 仮データ作成

                // Same key set as the Stabbutton1 map except for the day labels, so the two cannot
                // collide on duplicates.
                Dictionary<string, string> _hashMap = new Dictionary<string, string>();

                DateTime _dt = DateTime.Now;
                string _now = _dt.ToString("yyyyMMdd");

                _hashMap.Add("ReferenceNumber", "1234567890"); // CCUS就労報告書情報受付番号（3Lの様式５Rのオレンジ文字）
                _hashMap.Add("FirstCompanyName", _condition.SelectedFirstCompanyNameAlias.ToString());

                // Same year slice and zero-dropping month and day parse as in Stabbutton1.
                _hashMap.Add("NowYear", _now.ToString().Substring(0, 4));
                _hashMap.Add("NowMonth", int.Parse(_now.ToString().Substring(4, 2)).ToString());
                _hashMap.Add("NowDay", int.Parse(_now.ToString().Substring(6, 2)).ToString());

                _hashMap.Add("OwnCompanyName", _condition.ReportingCompanyKyosaiKeiyakuName.ToString());

                _hashMap.Add("Address", "〒000-0000 サンプル県サンプル市1-2-3");
                _hashMap.Add("Tel", "000-000-0000");

                _hashMap.Add("OwnKyosaiKeiyakuName", _condition.ReportingCompanyKyosaiKeiyakuCode.ToString());

                _hashMap.Add("ConstructionName", _condition.SelectedConstructionName.ToString());
                _hashMap.Add("ConstructionCode", _condition.SelectedConstructionCode.ToString());
                _hashMap.Add("Remarks", "XXXX部"); // 備考

                _hashMap.Add("PrimeKyosaiKeiyakuCode", _condition.SelectedContractorKyosaiKeiyakuCode.ToString());
                _hashMap.Add("PrimeCompanyName", _condition.SelectedContractorCompanyNameAlias.ToString());

                _hashMap.Add("FirstKyosaiKeiyakuCode", _condition.SelectedFirstKyosaiKeiyakuCode.ToString());
                _hashMap.Add("FirstCompanyName2", _condition.SelectedFirstKyosaiKeiyakuName.ToString());

                // Same fixed-position slicing of the start date; a differently shaped date ends in
                // the catch.
                _hashMap.Add("StartYear", _condition.SelectedConstructionStartingDate.ToString().Substring(0, 4));
                _hashMap.Add("StartMonth", int.Parse(_condition.SelectedConstructionStartingDate.ToString().Substring(5, 2)).ToString());
                _hashMap.Add("StartDay", int.Parse(_condition.SelectedConstructionStartingDate.ToString().Substring(8, 2)).ToString());

                _hashMap.Add("EndYear", _condition.SelectedConstructionCompletionDate.ToString().Substring(0, 4));
                _hashMap.Add("EndMonth", int.Parse(_condition.SelectedConstructionCompletionDate.ToString().Substring(5, 2)).ToString());
                _hashMap.Add("EndDay", int.Parse(_condition.SelectedConstructionCompletionDate.ToString().Substring(8, 2)).ToString());

                #endregion

                #region 「様式５」本処理

                // 出力～ファイル保存までの一連処理
                Model.OutputDesignatedFileFormModel _outputDesignatedFileFormModel = new Model.OutputDesignatedFileFormModel(_inputDirPath, _outputDirPath);
                // Open and close bracket the export exactly as in the other export handlers.
                _condition.CurrentDbControl.OpenDb("");
                // Report type 2, paired here with the PDF-only success message.
                int _reportType = 2;
                int _exportType = 3;
                int _result = _outputDesignatedFileFormModel.ExportForExcelFile(_condition.CurrentDbControl, _hashMap, _reportType, _exportType, null);
                _condition.CurrentDbControl.CloseDb("");

                #endregion


                # region 出力の結果

                if (_result == 0)
                {
                    // Shown only when the export returns 0.
                    ApplicationCommon.MessageBoxInfoOkOnly(this, "Pdfファイルを作成しました");
                }
                else
                {
                    ApplicationCommon.MessageBoxError(this, "出力に失敗しました。");
                    return;
                }

                #endregion

            }
            catch (Exception ex)
            {
                // Failure is logged only, as in every export handler.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }
}

        /// <summary>
        /// 様式５出力（Excel,Pdfファイル二つの出力)
        /// </summary>
        private void Stabbutton3_Click(object sender, EventArgs e)
        {

            // Same map as Stabbutton2, with report type 3 for both outputs.
            try
            {
                CurrentCondition _condition = CurrentCondition.GetInstance();

                // 出力先ディレクトリパスを取得
                string _outputDirPath = _condition.ExportDirectoryPath.ToString();
                // 入力ディレクトリパスを取得
                string _inputDirPath = _condition.ImportDirectoryPath.ToString();

                #region 仮データ作成

                // Built from scratch on every click, so repeated clicks do not hit duplicate keys.
                Dictionary<string, string> _hashMap = new Dictionary<string, string>();

                DateTime _dt = DateTime.Now;
                string _now = _dt.ToString("yyyyMMdd");

                _hashMap.Add("ReferenceNumber", "1234567890"); // CCUS就労報告書情報受付番号（3Lの様式５Rのオレンジ文字）
                _hashMap.Add("FirstCompanyName", _condition.SelectedFirstCompanyNameAlias.ToString());

                _hashMap.Add("NowYear", _now.ToString().Substring(0, 4));
                _hashMap.Add("NowMonth", int.Parse(_now.ToString().Substring(4, 2)).ToString());
                _hashMap.Add("NowDay", int.Parse(_now.ToString().Substring(6, 2)).ToString());

                _hashMap.Add("OwnCompanyName", _condition.ReportingCompanyKyosaiKeiyakuName.ToString());

                _hashMap.Add("Address", "〒000-0000 サンプル県サンプル市1-2-3");
                _hashMap.Add("Tel", "000-000-0000");

                _hashMap.Add("OwnKyosaiKeiyakuName", _condition.ReportingCompanyKyosaiKeiyakuCode.ToString());

                _hashMap.Add("ConstructionName", _condition.SelectedConstructionName.ToString());
                _hashMap.Add("ConstructionCode", _condition.SelectedConstructionCode.ToString());
                _hashMap.Add("Remarks", "XXXX部"); // 備考

                _hashMap.Add("PrimeKyosaiKeiyakuCode", _condition.SelectedContractorKyosaiKeiyakuCode.ToString());
                _hashMap.Add("PrimeCompanyName", _condition.SelectedContractorCompanyNameAlias.ToString());

                _hashMap.Add("FirstKyosaiKeiyakuCode", _condition.SelectedFirstKyosaiKeiyakuCode.ToString());
                _hashMap.Add("FirstCompanyName2", _condition.SelectedFirstKyosaiKeiyakuName.ToString());

                // Start date slicing as above.
                _hashMap.Add("StartYear", _condition.SelectedConstructionStartingDate.ToString().Substring(0, 4));
                _hashMap.Add("StartMonth", int.Parse(_condition.SelectedConstructionStartingDate.ToString().Substring(5, 2)).ToString());
                _hashMap.Add("StartDay", int.Parse(_condition.SelectedConstructionStartingDate.ToString().Substring(8, 2)).ToString());

                _hashMap.Add("EndYear", _condition.SelectedConstructionCompletionDate.ToString().Substring(0, 4));
                _hashMap.Add("EndMonth", int.Parse(_condition.SelectedConstructionCompletionDate.ToString().Substring(5, 2)).ToString());
                _hashMap.Add("EndDay", int.Parse(_condition.SelectedConstructionCompletionDate.ToString().Substring(8, 2)).ToString());

                #endregion

                #region 「様式５」本処理

                // 出力～ファイル保存までの一連処理
                Model.OutputDesignatedFileFormModel _outputDesignatedFileFormModel = new Model.OutputDesignatedFileFormModel(_inputDirPath, _outputDirPath);
                _condition.CurrentDbControl.OpenDb("");
                // Report type 3 pairs with the message about creating both outputs.
                int _reportType = 3;
                int _exportType = 3;
                int _result = _outputDesignatedFileFormModel.ExportForExcelFile(_condition.CurrentDbControl, _hashMap, _reportType, _exportType, null);
                _condition.CurrentDbControl.CloseDb("");

                #endregion


                # region 出力の結果

                if (_result == 0)
                {
                    // Only reached when the result is 0.
                    ApplicationCommon.MessageBoxInfoOkOnly(this, "ExcelブックおよびPdfファイルを作成しました");
                }
                else
                {
                    ApplicationCommon.MessageBoxError(this, "出力に失敗しました。");
                    return;
                }

                #endregion

            }
            catch (Exception ex)
            {
                // Exceptions are logged, and no message box is shown.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }

        }

        /// <summary>
        /// CurrentConditionの内容をログに書き込む
        /// </summary>
        private void testButton05_Click(object sender, EventArgs e)
        {
            // Logs every key/value pair of the condition; a null value is logged as empty, and
            // keys and values are trimmed.
            foreach (KeyValuePair<string, string> _pair in _viewModel.CurrentCondition.GetAllValues())
            {
                // Defaults to empty so that a null value never reaches Trim.
                string _value = "";
                string _strValue = _pair.Value;

                if (null != _strValue)
                {
                    _value = _strValue.Trim();
                }
                // Written at debug level, so whether it appears depends on the logger's configured
                // level.
                NLogger.Debug(_pair.Key.Trim() + " = " + _value);
            }


            // The message itself states which log-level settings allow these entries to be
            // written.
            ApplicationCommon.MessageBoxInfoOkOnly(this, "CurrentConditionの内容をログに書き込みました。\n\nただし、DebugLogLevelの設定が「1」「2」の場合のみ書き込みます。");
        }

        /// <summary>
        /// setting.xmlを再読み込みし、CurrentConditionに反映する
        /// </summary>
        private void testButton06_Click(object sender, EventArgs e)
        {
            // A separate BaseViewModel instance; _viewModel is only used for the log directory
            // path.
            BaseViewModel _view = new BaseViewModel();
            // Reads the settings file into an ApplicationSetting object.
            ApplicationSetting _application = _view.StubReadSettingXml();

            // 設定ファイル読込み
            BrisaTra.CommonTools.CreateNLoggerConfig(_application.DebugLogLevel, _viewModel.CurrentCondition.LogDirectoryPath);
            // The logger is configured first, so the following condition update logs under the new
            // level.
            _view.StubSetCurrentConditionFromXmlFile(_application);

            // Shown after both steps, without checking either result.
            ApplicationCommon.MessageBoxInfoOkOnly(this, "setting.xmlを再読み込みしました。");
        }

        /// <summary>
        /// 様式４出力（Excelブック出力）
        /// </summary>
        private void Stabbutton4_Click(object sender, EventArgs e)
        {

            // Form 4 path: export type 2 with report type 1 for the workbook.
            try
            {
                CurrentCondition _condition = CurrentCondition.GetInstance();

                // 出力先ディレクトリパスを取得
                string _outputDirPath = _condition.ExportDirectoryPath.ToString();
                // 入力ディレクトリパスを取得
                string _inputDirPath = _condition.ImportDirectoryPath.ToString();

                #region 仮データ作成

                // Same key set as the form 5 PDF handler.
                Dictionary<string, string> _hashMap = new Dictionary<string, string>();

                DateTime _dt = DateTime.Now;
                string _now = _dt.ToString("yyyyMMdd");

                // The reference value is the same literal as in the form 5 handlers.
                _hashMap.Add("ReferenceNumber", "1234567890"); // CCUS就労報告書情報受付番号（3Lの様式５Rのオレンジ文字）
                _hashMap.Add("FirstCompanyName", _condition.SelectedFirstCompanyNameAlias.ToString());

                // Same date slicing as in the other handlers.
                _hashMap.Add("NowYear", _now.ToString().Substring(0, 4));
                _hashMap.Add("NowMonth", int.Parse(_now.ToString().Substring(4, 2)).ToString());
                _hashMap.Add("NowDay", int.Parse(_now.ToString().Substring(6, 2)).ToString());

                _hashMap.Add("OwnCompanyName", _condition.ReportingCompanyKyosaiKeiyakuName.ToString());

                _hashMap.Add("Address", "〒000-0000 サンプル県サンプル市1-2-3");
                _hashMap.Add("Tel", "000-000-0000");

                _hashMap.Add("OwnKyosaiKeiyakuName", _condition.ReportingCompanyKyosaiKeiyakuCode.ToString());

                _hashMap.Add("ConstructionName", _condition.SelectedConstructionName.ToString());
                _hashMap.Add("ConstructionCode", _condition.SelectedConstructionCode.ToString());
                _hashMap.Add("Remarks", "XXXX部"); // 備考

                _hashMap.Add("PrimeKyosaiKeiyakuCode", _condition.SelectedContractorKyosaiKeiyakuCode.ToString());
                _hashMap.Add("PrimeCompanyName", _condition.SelectedContractorCompanyNameAlias.ToString());

                _hashMap.Add("FirstKyosaiKeiyakuCode", _condition.SelectedFirstKyosaiKeiyakuCode.ToString());
                _hashMap.Add("FirstCompanyName2", _condition.SelectedFirstKyosaiKeiyakuName.ToString());

                // Start date parsed by fixed positions.
                _hashMap.Add("StartYear", _condition.SelectedConstructionStartingDate.ToString().Substring(0, 4));
                _hashMap.Add("StartMonth", int.Parse(_condition.SelectedConstructionStartingDate.ToString().Substring(5, 2)).ToString());
                _hashMap.Add("StartDay", int.Parse(_condition.SelectedConstructionStartingDate.ToString().Substring(8, 2)).ToString());

                _hashMap.Add("EndYear", _condition.SelectedConstructionCompletionDate.ToString().Substring(0, 4));
                _hashMap.Add("EndMonth", int.Parse(_condition.SelectedConstructionCompletionDate.ToString().Substring(5, 2)).ToString());
                _hashMap.Add("EndDay", int.Parse(_condition.SelectedConstructionCompletionDate.ToString().Substring(8, 2)).ToString());

                #endregion

                #region 「様式４」本処理

                // 出力～ファイル保存までの一連処理
                Model.OutputDesignatedFileFormModel _outputDesignatedFileFormModel = new Model.OutputDesignatedFileFormModel(_inputDirPath, _outputDirPath);
                // The database is opened for the export, then closed after it returns.
                _condition.CurrentDbControl.OpenDb("");
                // Report type 1, paired with the workbook message.
                int _reportType = 1;
                // Export type 2 distinguishes these form 4 handlers from the form 5 ones.
                int _exportType = 2;
                int _result = _outputDesignatedFileFormModel.ExportForExcelFile(_condition.CurrentDbControl, _hashMap, _reportType, _exportType, null);
                _condition.CurrentDbControl.CloseDb("");

                #endregion


                # region 出力の結果

                if (_result == 0)
                {
                    // Shown when the result is 0.
                    ApplicationCommon.MessageBoxInfoOkOnly(this, "Excelブックを作成しました");
                }
                else
                {
                    ApplicationCommon.MessageBoxError(this, "出力に失敗しました。");
                    return;
                }

                #endregion

            }
            catch (Exception ex)
            {
                // Exceptions are logged only.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }
        }
        /// <summary>
        /// 様式４出力（Pdfファイルのみ作成）
        /// </summary>
        private void Stabbutton5_Click(object sender, EventArgs e)
        {

            // Form 4, PDF only: report type 2, export type 2.
            try
            {
                CurrentCondition _condition = CurrentCondition.GetInstance();

                // 出力先ディレクトリパスを取得
                string _outputDirPath = _condition.ExportDirectoryPath.ToString();
                // 入力ディレクトリパスを取得
                string _inputDirPath = _condition.ImportDirectoryPath.ToString();

                #region 仮データ作成

                // Built fresh on every call.
                Dictionary<string, string> _hashMap = new Dictionary<string, string>();

                DateTime _dt = DateTime.Now;
                string _now = _dt.ToString("yyyyMMdd");

                _hashMap.Add("ReferenceNumber", "1234567890"); // CCUS就労報告書情報受付番号（3Lの様式５Rのオレンジ文字）
                _hashMap.Add("FirstCompanyName", _condition.SelectedFirstCompanyNameAlias.ToString());

                _hashMap.Add("NowYear", _now.ToString().Substring(0, 4));
                _hashMap.Add("NowMonth", int.Parse(_now.ToString().Substring(4, 2)).ToString());
                _hashMap.Add("NowDay", int.Parse(_now.ToString().Substring(6, 2)).ToString());

                _hashMap.Add("OwnCompanyName", _condition.ReportingCompanyKyosaiKeiyakuName.ToString());

                _hashMap.Add("Address", "〒000-0000 サンプル県サンプル市1-2-3");
                _hashMap.Add("Tel", "000-000-0000");

                _hashMap.Add("OwnKyosaiKeiyakuName", _condition.ReportingCompanyKyosaiKeiyakuCode.ToString());

                _hashMap.Add("ConstructionName", _condition.SelectedConstructionName.ToString());
                _hashMap.Add("ConstructionCode", _condition.SelectedConstructionCode.ToString());
                _hashMap.Add("Remarks", "XXXX部"); // 備考

                _hashMap.Add("PrimeKyosaiKeiyakuCode", _condition.SelectedContractorKyosaiKeiyakuCode.ToString());
                _hashMap.Add("PrimeCompanyName", _condition.SelectedContractorCompanyNameAlias.ToString());

                _hashMap.Add("FirstKyosaiKeiyakuCode", _condition.SelectedFirstKyosaiKeiyakuCode.ToString());
                _hashMap.Add("FirstCompanyName2", _condition.SelectedFirstKyosaiKeiyakuName.ToString());

                // Start date slicing as in the other handlers.
                _hashMap.Add("StartYear", _condition.SelectedConstructionStartingDate.ToString().Substring(0, 4));
                _hashMap.Add("StartMonth", int.Parse(_condition.SelectedConstructionStartingDate.ToString().Substring(5, 2)).ToString());
                _hashMap.Add("StartDay", int.Parse(_condition.SelectedConstructionStartingDate.ToString().Substring(8, 2)).ToString());

                _hashMap.Add("EndYear", _condition.SelectedConstructionCompletionDate.ToString().Substring(0, 4));
                _hashMap.Add("EndMonth", int.Parse(_condition.SelectedConstructionCompletionDate.ToString().Substring(5, 2)).ToString());
                _hashMap.Add("EndDay", int.Parse(_condition.SelectedConstructionCompletionDate.ToString().Substring(8, 2)).ToString());

                #endregion

                #region 「様式４」本処理

                // 出力～ファイル保存までの一連処理
                Model.OutputDesignatedFileFormModel _outputDesignatedFileFormModel = new Model.OutputDesignatedFileFormModel(_inputDirPath, _outputDirPath);
                // The database is bracketed by open and close.
                _condition.CurrentDbControl.OpenDb("");
                // Report type 2 pairs with the PDF message.
                int _reportType = 2;
                int _exportType = 2;
                int _result = _outputDesignatedFileFormModel.ExportForExcelFile(_condition.CurrentDbControl, _hashMap, _reportType, _exportType, null);
                _condition.CurrentDbControl.CloseDb("");

                #endregion


                # region 出力の結果

                if (_result == 0)
                {
                    // Success message.
                    ApplicationCommon.MessageBoxInfoOkOnly(this, "Pdfファイルを作成しました");
                }
                else
                {
                    ApplicationCommon.MessageBoxError(this, "出力に失敗しました。");
                    return;
                }

                #endregion

            }
            catch (Exception ex)
            {
                // Logged only.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }
}

        /// <summary>
        /// 様式４出力（Excel,Pdfファイル二つの出力)
        /// </summary>
        private void Stabbutton6_Click(object sender, EventArgs e)
        {

            // Form 4, both outputs: report type 3, export type 2.
            try
            {
                CurrentCondition _condition = CurrentCondition.GetInstance();

                // 出力先ディレクトリパスを取得
                string _outputDirPath = _condition.ExportDirectoryPath.ToString();
                // 入力ディレクトリパスを取得
                string _inputDirPath = _condition.ImportDirectoryPath.ToString();

                #region 仮データ作成

                // Same keys as the other form 4 maps.
                Dictionary<string, string> _hashMap = new Dictionary<string, string>();

                DateTime _dt = DateTime.Now;
                string _now = _dt.ToString("yyyyMMdd");

                _hashMap.Add("ReferenceNumber", "1234567890"); // CCUS就労報告書情報受付番号（3Lの様式５Rのオレンジ文字）
                _hashMap.Add("FirstCompanyName", _condition.SelectedFirstCompanyNameAlias.ToString());

                _hashMap.Add("NowYear", _now.ToString().Substring(0, 4));
                _hashMap.Add("NowMonth", int.Parse(_now.ToString().Substring(4, 2)).ToString());
                _hashMap.Add("NowDay", int.Parse(_now.ToString().Substring(6, 2)).ToString());

                _hashMap.Add("OwnCompanyName", _condition.ReportingCompanyKyosaiKeiyakuName.ToString());

                _hashMap.Add("Address", "〒000-0000 サンプル県サンプル市1-2-3");
                _hashMap.Add("Tel", "000-000-0000");

                _hashMap.Add("OwnKyosaiKeiyakuName", _condition.ReportingCompanyKyosaiKeiyakuCode.ToString());

                _hashMap.Add("ConstructionName", _condition.SelectedConstructionName.ToString());
                _hashMap.Add("ConstructionCode", _condition.SelectedConstructionCode.ToString());
                _hashMap.Add("Remarks", "XXXX部"); // 備考

                _hashMap.Add("PrimeKyosaiKeiyakuCode", _condition.SelectedContractorKyosaiKeiyakuCode.ToString());
                _hashMap.Add("PrimeCompanyName", _condition.SelectedContractorCompanyNameAlias.ToString());

                _hashMap.Add("FirstKyosaiKeiyakuCode", _condition.SelectedFirstKyosaiKeiyakuCode.ToString());
                _hashMap.Add("FirstCompanyName2", _condition.SelectedFirstKyosaiKeiyakuName.ToString());

                // Start date slicing as in the other handlers.
                _hashMap.Add("StartYear", _condition.SelectedConstructionStartingDate.ToString().Substring(0, 4));
                _hashMap.Add("StartMonth", int.Parse(_condition.SelectedConstructionStartingDate.ToString().Substring(5, 2)).ToString());
                _hashMap.Add("StartDay", int.Parse(_condition.SelectedConstructionStartingDate.ToString().Substring(8, 2)).ToString());

                _hashMap.Add("EndYear", _condition.SelectedConstructionCompletionDate.ToString().Substring(0, 4));
                _hashMap.Add("EndMonth", int.Parse(_condition.SelectedConstructionCompletionDate.ToString().Substring(5, 2)).ToString());
                _hashMap.Add("EndDay", int.Parse(_condition.SelectedConstructionCompletionDate.ToString().Substring(8, 2)).ToString());

                #endregion

                #region 「様式４」本処理

                // 出力～ファイル保存までの一連処理
                Model.OutputDesignatedFileFormModel _outputDesignatedFileFormModel = new Model.OutputDesignatedFileFormModel(_inputDirPath, _outputDirPath);
                // Open and close as in the other handlers.
                _condition.CurrentDbControl.OpenDb("");
                // Report type 3 pairs with the both-outputs message.
                int _reportType = 3;
                int _exportType = 2;
                int _result = _outputDesignatedFileFormModel.ExportForExcelFile(_condition.CurrentDbControl, _hashMap, _reportType, _exportType, null);
                _condition.CurrentDbControl.CloseDb("");

                #endregion


                # region 出力の結果

                if (_result == 0)
                {
                    // Success message.
                    ApplicationCommon.MessageBoxInfoOkOnly(this, "ExcelブックおよびPdfファイルを作成しました");
                }
                else
                {
                    ApplicationCommon.MessageBoxError(this, "出力に失敗しました。");
                    return;
                }

                #endregion

            }
            catch (Exception ex)
            {
                // Logged only.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }

        }

        /// <summary>
        /// 様式２出力（Excelブック出力）
        /// </summary>
        private void Stabbutton7_Click(object sender, EventArgs e)
        {

            // Form 2 path with a different key set: receiver name, worker counts, and a second
            // copy of several values under keys ending in 2.
            try
            {
                CurrentCondition _condition = CurrentCondition.GetInstance();

                // 出力先ディレクトリパスを取得
                string _outputDirPath = _condition.ExportDirectoryPath.ToString();
                // 入力ディレクトリパスを取得
                string _inputDirPath = _condition.ImportDirectoryPath.ToString();

                #region 仮データ作成

                // The second copies use distinct keys, such as NowYear2 and ReferenceNumber2,
                // because Dictionary.Add rejects repeated keys.
                Dictionary<string, string> _hashMap = new Dictionary<string, string>();

                DateTime _dt = DateTime.Now;
                string _now = _dt.ToString("yyyyMMdd");

                _hashMap.Add("ReferenceNumber", "1234567890"); // CCUS就労報告書情報受付番号（3Lの様式５Rのオレンジ文字）
                // The receiver is taken from the selected upper company's name in the condition.
                _hashMap.Add("ReceiverCompanyName", _condition.SelectedUpperKyosaiKeiyakuName.ToString());

                _hashMap.Add("NowYear", _now.ToString().Substring(0, 4));
                _hashMap.Add("NowMonth", int.Parse(_now.ToString().Substring(4, 2)).ToString());
                _hashMap.Add("NowDay", int.Parse(_now.ToString().Substring(6, 2)).ToString());

                _hashMap.Add("OwnCompanyName", _condition.ReportingCompanyKyosaiKeiyakuName.ToString());

                _hashMap.Add("Address", "〒000-0000 サンプル県サンプル市1-2-3");
                _hashMap.Add("Tel", "000-000-0000");

                // The key name says name, but the value is the reporting company code, as in the
                // other handlers.
                _hashMap.Add("OwnKyosaiKeiyakuName", _condition.ReportingCompanyKyosaiKeiyakuCode.ToString());

                _hashMap.Add("ConstructionName", _condition.SelectedConstructionName.ToString());
                _hashMap.Add("ConstructionCode", _condition.SelectedConstructionCode.ToString());

                // Start date slicing as elsewhere; a malformed date ends in the catch.
                _hashMap.Add("StartYear", _condition.SelectedConstructionStartingDate.ToString().Substring(0, 4));
                _hashMap.Add("StartMonth", int.Parse(_condition.SelectedConstructionStartingDate.ToString().Substring(5, 2)).ToString());
                _hashMap.Add("StartDay", int.Parse(_condition.SelectedConstructionStartingDate.ToString().Substring(8, 2)).ToString());

                _hashMap.Add("EndYear", _condition.SelectedConstructionCompletionDate.ToString().Substring(0, 4));
                _hashMap.Add("EndMonth", int.Parse(_condition.SelectedConstructionCompletionDate.ToString().Substring(5, 2)).ToString());
                _hashMap.Add("EndDay", int.Parse(_condition.SelectedConstructionCompletionDate.ToString().Substring(8, 2)).ToString());

                // Literal counts, as written here.
                _hashMap.Add("Workers", "23");
                _hashMap.Add("WorkingDays", "1080");

                // A second copy of the reference value under its own key.
                _hashMap.Add("ReferenceNumber2", "1234567890"); // CCUS就労報告書情報受付番号（3Lの様式５Rのオレンジ文字）
                _hashMap.Add("ReceiverCompanyName2", _condition.SelectedUpperKyosaiKeiyakuName.ToString());

                // A literal value, as written here.
                _hashMap.Add("OneDayTicket", "1080");
                // Repeats the date parts under separate keys, using the same slicing and
                // zero-dropping parse.
                _hashMap.Add("NowYear2", _now.ToString().Substring(0, 4));
                _hashMap.Add("NowMonth2", int.Parse(_now.ToString().Substring(4, 2)).ToString());
                _hashMap.Add("NowDay2", int.Parse(_now.ToString().Substring(6, 2)).ToString());

                // The key ending in 2 holds the reporting company name, unlike the key without the
                // suffix, which holds the code.
                _hashMap.Add("OwnKyosaiKeiyakuName2", _condition.ReportingCompanyKyosaiKeiyakuName.ToString());
                #endregion

                #region 「様式２」本処理

                // 出力～ファイル保存までの一連処理
                Model.OutputDesignatedFileFormModel _outputDesignatedFileFormModel = new Model.OutputDesignatedFileFormModel(_inputDirPath, _outputDirPath);
                // Open and close bracket the export.
                _condition.CurrentDbControl.OpenDb("");
                // Report type 1, workbook only; export type 1 marks the form 2 handlers.
                int _reportType = 1;
                int _exportType = 1;
                int _result = _outputDesignatedFileFormModel.ExportForExcelFile(_condition.CurrentDbControl, _hashMap, _reportType, _exportType, null);
                _condition.CurrentDbControl.CloseDb("");

                #endregion


                # region 出力の結果

                if (_result == 0)
                {
                    // Success message.
                    ApplicationCommon.MessageBoxInfoOkOnly(this, "Excelブックを作成しました");
                }
                else
                {
                    ApplicationCommon.MessageBoxError(this, "出力に失敗しました。");
                    return;
                }

                #endregion

            }
            catch (Exception ex)
            {
                // Logged only.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }
}
        /// <summary>
        /// 様式２出力（Pdfファイルのみ作成）
        /// </summary>
        private void Stabbutton8_Click(object sender, EventArgs e)
        {

            // Form 2, PDF only: report type 2, export type 1.
            try
            {
                CurrentCondition _condition = CurrentCondition.GetInstance();

                // 出力先ディレクトリパスを取得
                string _outputDirPath = _condition.ExportDirectoryPath.ToString();
                // 入力ディレクトリパスを取得
                string _inputDirPath = _condition.ImportDirectoryPath.ToString();

                #region 仮データ作成

                // Same keys as the Stabbutton7 map.
                Dictionary<string, string> _hashMap = new Dictionary<string, string>();

                DateTime _dt = DateTime.Now;
                string _now = _dt.ToString("yyyyMMdd");

                _hashMap.Add("ReferenceNumber", "1234567890"); // CCUS就労報告書情報受付番号（3Lの様式５Rのオレンジ文字）
                _hashMap.Add("ReceiverCompanyName", _condition.SelectedUpperKyosaiKeiyakuName.ToString());

                _hashMap.Add("NowYear", _now.ToString().Substring(0, 4));
                _hashMap.Add("NowMonth", int.Parse(_now.ToString().Substring(4, 2)).ToString());
                _hashMap.Add("NowDay", int.Parse(_now.ToString().Substring(6, 2)).ToString());

                _hashMap.Add("OwnCompanyName", _condition.ReportingCompanyKyosaiKeiyakuName.ToString());

                _hashMap.Add("Address", "〒000-0000 サンプル県サンプル市1-2-3");
                _hashMap.Add("Tel", "000-000-0000");

                _hashMap.Add("OwnKyosaiKeiyakuName", _condition.ReportingCompanyKyosaiKeiyakuCode.ToString());

                _hashMap.Add("ConstructionName", _condition.SelectedConstructionName.ToString());
                _hashMap.Add("ConstructionCode", _condition.SelectedConstructionCode.ToString());

                // Start date slicing as elsewhere.
                _hashMap.Add("StartYear", _condition.SelectedConstructionStartingDate.ToString().Substring(0, 4));
                _hashMap.Add("StartMonth", int.Parse(_condition.SelectedConstructionStartingDate.ToString().Substring(5, 2)).ToString());
                _hashMap.Add("StartDay", int.Parse(_condition.SelectedConstructionStartingDate.ToString().Substring(8, 2)).ToString());

                _hashMap.Add("EndYear", _condition.SelectedConstructionCompletionDate.ToString().Substring(0, 4));
                _hashMap.Add("EndMonth", int.Parse(_condition.SelectedConstructionCompletionDate.ToString().Substring(5, 2)).ToString());
                _hashMap.Add("EndDay", int.Parse(_condition.SelectedConstructionCompletionDate.ToString().Substring(8, 2)).ToString());

                _hashMap.Add("Workers", "23");
                _hashMap.Add("WorkingDays", "1080");

                // The duplicated values again use their own suffixed keys.
                _hashMap.Add("ReferenceNumber2", "1234567890"); // CCUS就労報告書情報受付番号（3Lの様式５Rのオレンジ文字）
                _hashMap.Add("ReceiverCompanyName2", _condition.SelectedUpperKyosaiKeiyakuName.ToString());

                _hashMap.Add("OneDayTicket", "1080");
                _hashMap.Add("NowYear2", _now.ToString().Substring(0, 4));
                _hashMap.Add("NowMonth2", int.Parse(_now.ToString().Substring(4, 2)).ToString());
                _hashMap.Add("NowDay2", int.Parse(_now.ToString().Substring(6, 2)).ToString());

                _hashMap.Add("OwnKyosaiKeiyakuName2", _condition.ReportingCompanyKyosaiKeiyakuName.ToString());
                #endregion

                #region 「様式２」本処理

                // 出力～ファイル保存までの一連処理
                Model.OutputDesignatedFileFormModel _outputDesignatedFileFormModel = new Model.OutputDesignatedFileFormModel(_inputDirPath, _outputDirPath);
                // Open and close bracket the export.
                _condition.CurrentDbControl.OpenDb("");
                // Report type 2 pairs with the PDF message.
                int _reportType = 2;
                int _exportType = 1;
                int _result = _outputDesignatedFileFormModel.ExportForExcelFile(_condition.CurrentDbControl, _hashMap, _reportType, _exportType, null);
                _condition.CurrentDbControl.CloseDb("");

                #endregion


                # region 出力の結果

                if (_result == 0)
                {
                    // Success message.
                    ApplicationCommon.MessageBoxInfoOkOnly(this, "Pdfファイルを作成しました");
                }
                else
                {
                    ApplicationCommon.MessageBoxError(this, "出力に失敗しました。");
                    return;
                }

                #endregion

            }
            catch (Exception ex)
            {
                // Logged only.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }
}

        /// <summary>
        /// 様式２出力（Excel,Pdfファイル二つの出力)
        /// </summary>
        private void Stabbutton9_Click(object sender, EventArgs e)
        {

            // Form 2, both outputs: report type 3, export type 1.
            try
            {
                CurrentCondition _condition = CurrentCondition.GetInstance();

                // 出力先ディレクトリパスを取得
                string _outputDirPath = _condition.ExportDirectoryPath.ToString();
                // 入力ディレクトリパスを取得
                string _inputDirPath = _condition.ImportDirectoryPath.ToString();

                #region 仮データ作成

                // Same keys as the other form 2 maps.
                Dictionary<string, string> _hashMap = new Dictionary<string, string>();

                DateTime _dt = DateTime.Now;
                string _now = _dt.ToString("yyyyMMdd");

                _hashMap.Add("ReferenceNumber", "1234567890"); // CCUS就労報告書情報受付番号（3Lの様式５Rのオレンジ文字）
                _hashMap.Add("ReceiverCompanyName", _condition.SelectedUpperKyosaiKeiyakuName.ToString());

                _hashMap.Add("NowYear", _now.ToString().Substring(0, 4));
                _hashMap.Add("NowMonth", int.Parse(_now.ToString().Substring(4, 2)).ToString());
                _hashMap.Add("NowDay", int.Parse(_now.ToString().Substring(6, 2)).ToString());

                _hashMap.Add("OwnCompanyName", _condition.ReportingCompanyKyosaiKeiyakuName.ToString());

                _hashMap.Add("Address", "〒000-0000 サンプル県サンプル市1-2-3");
                _hashMap.Add("Tel", "000-000-0000");

                _hashMap.Add("OwnKyosaiKeiyakuName", _condition.ReportingCompanyKyosaiKeiyakuCode.ToString());

                _hashMap.Add("ConstructionName", _condition.SelectedConstructionName.ToString());
                _hashMap.Add("ConstructionCode", _condition.SelectedConstructionCode.ToString());

                // Start date slicing as elsewhere.
                _hashMap.Add("StartYear", _condition.SelectedConstructionStartingDate.ToString().Substring(0, 4));
                _hashMap.Add("StartMonth", int.Parse(_condition.SelectedConstructionStartingDate.ToString().Substring(5, 2)).ToString());
                _hashMap.Add("StartDay", int.Parse(_condition.SelectedConstructionStartingDate.ToString().Substring(8, 2)).ToString());

                _hashMap.Add("EndYear", _condition.SelectedConstructionCompletionDate.ToString().Substring(0, 4));
                _hashMap.Add("EndMonth", int.Parse(_condition.SelectedConstructionCompletionDate.ToString().Substring(5, 2)).ToString());
                _hashMap.Add("EndDay", int.Parse(_condition.SelectedConstructionCompletionDate.ToString().Substring(8, 2)).ToString());

                _hashMap.Add("Workers", "23");
                _hashMap.Add("WorkingDays", "1080");

                _hashMap.Add("ReferenceNumber2", "1234567890"); // CCUS就労報告書情報受付番号（3Lの様式５Rのオレンジ文字）
                _hashMap.Add("ReceiverCompanyName2", _condition.SelectedUpperKyosaiKeiyakuName.ToString());

                _hashMap.Add("OneDayTicket", "1080");
                _hashMap.Add("NowYear2", _now.ToString().Substring(0, 4));
                _hashMap.Add("NowMonth2", int.Parse(_now.ToString().Substring(4, 2)).ToString());
                _hashMap.Add("NowDay2", int.Parse(_now.ToString().Substring(6, 2)).ToString());

                _hashMap.Add("OwnKyosaiKeiyakuName2", _condition.ReportingCompanyKyosaiKeiyakuName.ToString());
                #endregion

                #region 「様式２」本処理

                // 出力～ファイル保存までの一連処理
                Model.OutputDesignatedFileFormModel _outputDesignatedFileFormModel = new Model.OutputDesignatedFileFormModel(_inputDirPath, _outputDirPath);
                // Open and close bracket the export.
                _condition.CurrentDbControl.OpenDb("");
                // Report type 3 pairs with the both-outputs message.
                int _reportType = 3;
                int _exportType = 1;
                int _result = _outputDesignatedFileFormModel.ExportForExcelFile(_condition.CurrentDbControl, _hashMap, _reportType, _exportType, null);
                _condition.CurrentDbControl.CloseDb("");

                #endregion


                # region 出力の結果

                if (_result == 0)
                {
                    // Success message.
                    ApplicationCommon.MessageBoxInfoOkOnly(this, "ExcelブックおよびPdfファイルを作成しました");
                }
                else
                {
                    ApplicationCommon.MessageBoxError(this, "出力に失敗しました。");
                    return;
                }

                #endregion

            }
            catch (Exception ex)
            {
                // Logged only.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }

        }

        /// <summary>
        /// Runs on every key press in the worker-code box, but acts only on Enter.
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys.Return is the Enter key; every other key is ignored.
            if (e.KeyCode == Keys.Return)
            {
                // Checks the typed code with the second argument false; the method gives back only
                // a bool.
                bool _result = ApplicationCommon.CheckWorkerCode(uiTextWorkerCode.Text, false);
                // bool.ToString gives "True" or "False", and that text replaces the label's
                // caption.
                uiLabelWorkerCode.Text = _result.ToString();
            }
        }
    }
}
