/*
 * Lets the user enter or edit one branch business entry (code, name, validity and default-select
 * flags) for the current reporting company, with a view model doing the lookup, validation and
 * saving. On load the form starts a new entry when the caller's Map has no branch_business_code,
 * or looks that code up otherwise, then copies values into the controls and keeps a snapshot of
 * them. Saving builds a parameter map from the controls, runs validation and confirmations, and
 * persists it. After a save the form either resets for another new entry or closes. Closing
 * compares the controls with the snapshot and offers to save, discard or cancel.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.View.Helper;
using NLog;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrisaTra;

namespace RensaRix.View.Ver2207
{
    /// <summary>
    /// 支店事業情報登録・編集 画面
    /// </summary>
    /// <remarks>
    /// Create date: 2022/06/02
    /// Update date: 2022/06/07
    /// </remarks>
    public partial class BranchBusinessForm : SizableDefaultSizeBaseForm
    {
        #region "プロパティ定義"
        /// <summary>
        /// HashMapクラスのインスタンス
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// 呼出し元にてキャンセルした時に元に戻す用
        /// </summary>
        public HashMap MapBk { get; set; }
        #endregion

        #region "メンバ変数"
        /// <summary>
        /// NLogクラスのインスタンス生成
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// ViewModelクラスのインスタンス生成
        /// </summary>
        private readonly ViewModel.Ver2207.BranchBusinessFormViewModel _viewModel;

        /// <summary>
        /// 簡易マニュアルフラグ
        /// </summary>
        private bool _guideFlag;

        /// <summary>
        /// 編集モード（2：新規編集、4：変更編集）
        /// </summary>
        private int _editMode;

        /// <summary>
        ///  編集モード退避（2：新規編集、4：変更編集）
        /// </summary>
        private int _editModeStatus;

        /// <summary>
        /// 変更前の値（List）
        /// </summary>
        private List<string> _saveValues;

        /// <summary>
        /// 閉じるボタンが押されているか
        /// </summary>
        private bool _IsNormalStatus;
        #endregion

        #region "コンストラクタ"
        /// <summary>
        /// 支店事業情報登録・編集 画面
        /// </summary>
        public BranchBusinessForm()
        {
            InitializeComponent();

            // Map is handed to the view model once, at construction; replacing the Map property
            // later does not update _viewModel.Map, which is why SaveRecord always reassigns both
            // together.
            Map = new HashMap();
            MapBk = new HashMap();
            _viewModel = new ViewModel.Ver2207.BranchBusinessFormViewModel();
            _viewModel.Map = Map;

            //イベントの受け取り設定
            InitializeDelegatedAction();
        }
        #endregion

        #region "イベントハンドラ"
        /// <summary>
        /// Form Load イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BranchBusinessForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> BranchBusinessForm.BranchBusinessForm_Load ");
            // Values the caller put into Map after construction are read here, so loading waits
            // for the Load event rather than running in the constructor.
            LoadForm();
        }

        /// <summary>
        /// 戻るボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> BranchBusinessForm.UiButtonClose_Click ");
            // Close raises FormClosing, so the unsaved-changes check in CheckDirtyAndClose runs on
            // this path too.
            Close();
        }

        /// <summary>
        /// 保存するボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonSave_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> BranchBusinessForm.UiButtonSave_Click ");
            // false means this is an explicit save, so the overwrite confirmation is shown.
            SaveRecord(false);
        }

        /// <summary>
        /// 簡易マニュアルボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> BranchBusinessForm.UiButtonManual_Click ");
            ToggleGuideLabel();
        }

        /// <summary>
        /// 支店事業名 TextChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiTextBranchBusinessName_TextChanged(object sender, EventArgs e)
        {
            var text = uiTextBranchBusinessName.Text;
            // The text is reassigned only when the helper reports that it stripped something; the
            // assignment raises this handler again, which then has nothing left to strip.
            if (Util.RemoveCrLfTab(text, out string t))
            {
                uiTextBranchBusinessName.Text = t;
            }
        }

        /// <summary>
        /// Form Closing イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BranchBusinessForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> BranchBusinessForm.BranchBusinessForm_FormClosing ");
            // false comes back when the user picked Cancel or a save from the prompt did not
            // complete, so the window stays open.
            if (!CheckDirtyAndClose())
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region "デリゲート定義"
        /// <summary>
        /// イベントの受け取り設定
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                //ベースフォームのViewModelと呼び出し元のFormとを紐づけるのにデリゲートを使用
                //デリゲートはベースフォームとの間でイベントを受け取る時に使用
                this._viewModel.DelegatedEvent += new ViewModel.BaseViewModel.MyEventHandler(this.CallBackDelegatedEvent);
            }
            catch (Exception err)
            {
                // The exception is written out and rethrown, so a failed subscription makes the
                // form's construction fail.
                Console.WriteLine(err);
                throw;
            }
        }

        /// <summary>
        /// デリゲート(ViewModelからのコールバック)
        /// </summary>
        /// <param name="e"></param>
        private void CallBackDelegatedEvent(ViewModel.BaseViewModel.MyEventArgs e)
        {
            var delegateNumber = e.DelegateNumber;
        }
        #endregion

        #region "サブルーチン"
        /// <summary>
        /// フォームロード
        /// </summary>
        private void LoadForm()
        {
            this.Text = this._viewModel.GetReportingCompanyInformationWithScreenTitle("支店事業情報登録・編集");

            //定義ファイルから告示サイズを取得し、フォームサイズを決定します。
            ApplicationCommon.SetDefaultWindowSize(this);

            Map.GetObject("HashMapForCondition");

            // The combos are filled before SetValuesToFormControl selects rows in them by key.
            ComboBoxHelper.InitializeRowsFromCategoryList(uiComboValidityStatus, ColumnNameConstants.CategoryCodeEnum.validity_status, false);
            ComboBoxHelper.InitializeRowsFromCategoryList(uiComboDefaultSelect, ColumnNameConstants.CategoryCodeEnum.default_select, false);


            // The deep copy is taken only while MapBk lacks HashMapForCondition, as on the first
            // load; SaveRecord later rebuilds Map from it to get back the caller's original
            // parameters.
            if (MapBk.GetObject("HashMapForCondition") == null)
            {
                MapBk = Util.DeepClone<HashMap>(Map);
            }

            string branchBusinessCode = Map.Get("branch_business_code");

            if (string.IsNullOrEmpty(branchBusinessCode))
            {
                //支店事業情報コードパラメータ無しなら新規編集モード
                _editMode = 2;
                // These are written into the shared map, so SetValuesToFormControl preselects
                // validity "1" for a new entry.
                _viewModel.Map.Put("EditMode", _editMode.ToString());
                _viewModel.Map.Put("validity_status", "1");
            }
            else
            {
                //コードパラメータあるなら変更編集モードで一致してる情報を検索
                HashMap paramMap = new HashMap();
                // The found values are read back from _viewModel.Map by SetValuesToFormControl;
                // _editMode is not assigned in this branch, so the code box ends up disabled
                // because the mode is not 2.
                paramMap.Put("branch_business_code", branchBusinessCode);
                _viewModel.LoadData(paramMap);
            }

            // Unlike _editMode, which a successful save sets to 4, this keeps the mode chosen at
            // load and decides whether SaveRecord reloads or closes.
            _editModeStatus = _editMode;

            SetValuesToFormControl(_editMode);
        }

        /// <summary>
        /// ViewModelの値を画面に設定
        /// </summary>
        /// <param name="mode"></param>
        private void SetValuesToFormControl(int mode)
        {
            // The display code is built from the reporting company's contract code and corporate
            // number and then combined with branch code and names for the read-only company box.
            var kyosaiKeiyakuCode = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(_viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, _viewModel.CurrentCondition.ReportingCompanyCorporateNumber);

            uiTextCompany.Text = ApplicationCommon.GetCompanyCodeAndName(kyosaiKeiyakuCode, _viewModel.CurrentCondition.ReportingCompanyBranchCode, _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuName, _viewModel.CurrentCondition.ReportingCompanyCompanyNameAlias, _viewModel.CurrentCondition.ReportingCompanyCorporateNumber, string.Empty, true);

            uiTextBranchBusinessCode.Text = _viewModel.Map.Get("branch_business_code");
            // The code is the record key, so it is editable only in mode 2.
            uiTextBranchBusinessCode.Enabled = mode == 2;

            uiTextBranchBusinessName.Text = _viewModel.Map.Get("branch_business_name");

            // Rows are selected by key; a key missing from the map (default_select on a new entry)
            // leaves the selection to the helper.
            ComboBoxHelper.SetSelectedRow(uiComboValidityStatus, _viewModel.Map.Get("validity_status"));
            ComboBoxHelper.SetSelectedRow(uiComboDefaultSelect, _viewModel.Map.Get("default_select"));

            //新規編集ならフォーカスをコードに、変更編集なら支店事業名にする。
            if (string.IsNullOrEmpty(uiTextBranchBusinessCode.Text.Trim()))
            {
                // An empty code means a new entry, so focus starts on the code field.
                this.ActiveControl = uiTextBranchBusinessCode;
            }
            else
            {
                this.ActiveControl = uiTextBranchBusinessName;
            }

            //変更前の値を保存
            _saveValues = GetValuesList();

            //アンドゥボタンのコントローラを初期化する。
            undoButton1.InitializeUndoButton(this);
        }

        /// <summary>
        /// 画面の入力内容をViewModelに保存
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        private HashMap SetValuesToViewModel(int mode)
        {
            HashMap paramMap = new HashMap();
            // Values are trimmed, and line feeds are removed from the name before it is stored.
            paramMap.Put("branch_business_code", uiTextBranchBusinessCode.Text.Trim());
            paramMap.Put("branch_business_name", ApplicationCommon.RemoveLF(uiTextBranchBusinessName.Text.Trim()));
            ComboBoxHelper validityStatuscomboBox = new ComboBoxHelper(uiComboValidityStatus);
            paramMap.Put("validity_status", validityStatuscomboBox.GetSelectedKey());
            ComboBoxHelper defaultSelectcomboBox = new ComboBoxHelper(uiComboDefaultSelect);
            paramMap.Put("default_select", defaultSelectcomboBox.GetSelectedKey());
            // EditMode travels with the values so the view model can tell insert from update.
            paramMap.Put("EditMode", mode.ToString());

            return paramMap;
        }

        /// <summary>
        /// 簡易マニュアルを表示する
        /// </summary>
        private void ToggleGuideLabel()
        {
            // All five guide labels share one flag, so each click shows or hides them together.
            _guideFlag = !_guideFlag;
            uiLabelGuide01.Visible = _guideFlag;
            uiLabelGuide02.Visible = _guideFlag;
            uiLabelGuide03.Visible = _guideFlag;

            uiLabelGuide04.Visible = _guideFlag;
            uiLabelGuide05.Visible = _guideFlag;
        }

        /// <summary>
        /// 画面に入力されている値
        /// </summary>
        /// <returns>画面に入力されている値</returns>
        private List<string> GetValuesList()
        {
            List<string> values = new List<string>();
            // The order (code, name, validity text, default text) must stay stable because IsDirty
            // compares these lists position by position.
            values.Add(uiTextBranchBusinessCode.Text);
            values.Add(uiTextBranchBusinessName.Text);
            values.Add(uiComboValidityStatus.SelectedItem.ToString());
            values.Add(uiComboDefaultSelect.SelectedItem.ToString());

            return values;
        }

        /// <summary>
        /// 引数で与えられたリストの値が違うか
        /// </summary>
        /// <param name="s1"></param>
        /// <param name="s2"></param>
        /// <returns>変更あり/なし</returns>
        private bool IsDirty(List<string> s1, List<string> s2)
        {
            // Lists of different length count as changed.
            if (s1.Count != s2.Count)
            {
                return true;
            }
            int i = 0;
            foreach (var item in s1)
            {
                // Plain string comparison by index: for example ["1234567","サイタマ","あり","なし"]
                // against the same list with the name "サイタマ2" returns true at index 1.
                if (item != s2[i])
                {
                    return true;
                }
                i++;
            }
            return false;
        }


        /// <summary>
        /// この画面が閉じるかどうかの判定
        /// </summary>
        /// <returns>画面を閉じるのか、キャンセルするのか</returns>
        private bool CheckDirtyAndClose()
        {
            List<string> values = GetValuesList();

            if (IsDirty(_saveValues, values))
            {
                // The user answers Yes (save), No (discard) or Cancel (stay).
                DialogResult ret = ApplicationCommon.MessageBoxQuestionYesNoCancelWithMessageId(this, "C0001");
                switch (ret)
                {
                    //「キャンセル」を押したとき
                    case DialogResult.Cancel:
                        return false;

                    //「はい」を押したとき
                    //保存処理を行い、true
                    case DialogResult.Yes:
                        // Reset first: SaveRecord sets this true only after a successful save, so
                        // a validation stop, a declined confirmation or a database failure keeps
                        // the form open.
                        _IsNormalStatus = false;
                        SaveRecord(true);
                        if (!_IsNormalStatus)
                        {
                            return false;
                        }
                        break;
                    //「いいえ」を押したとき
                    case DialogResult.No:
                        // Unsaved edits are discarded and the close goes ahead.
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// 保存実行
        /// </summary>
        /// <param name="fromCloseButton">戻るボタンからならTrue</param>
        private void SaveRecord(bool fromCloseButton)
        {
            HashMap paramMap = this.SetValuesToViewModel(_editMode);
            // Captured before saving so that, on success, these values become the new baseline for
            // the dirty check.
            List<string> values = this.GetValuesList();

            //必須入力チェック
            string errmsgid = this._viewModel.ValidateInputData(paramMap);
            if (errmsgid != "")
            {
                // Message ids not starting with "C" are blocking warnings; "C" ids are
                // confirmations the user may accept to continue saving.
                if (errmsgid.Substring(0, 1) != "C")
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(errmsgid);
                    return;
                }
                else
                {
                    if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, errmsgid) != DialogResult.Yes)
                    {
                        return;
                    }
                }
            }

            //入力値上書き時の確認
            if (!fromCloseButton && ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0076") != DialogResult.Yes)
            {
                // A save started from the closing prompt skips this question, because the user
                // already chose Yes there.
                return;
            }

            //データベースへの保存実行
            if (!_viewModel.SaveRecord(paramMap))
            {
                //失敗メッセージ+システムログ
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0012");
                // On failure the baseline and mode stay unchanged and _IsNormalStatus stays false,
                // so a pending close is cancelled.
                return;
            }
            //成功
            undoButton1.ClearAllUndoBuffer();
            // With the baseline matching the controls the closing check finds nothing to ask, and
            // mode 4 makes a further save an update.
            this._saveValues = values;
            this._editMode = 4;
            this._IsNormalStatus = true;

            //登録・編集処理を行ったこと、呼出し元に通知
            var conditionMap = (HashMap)this.Map.GetObject("HashMapForCondition");
            // The caller is told a save happened only if it passed a condition map.
            conditionMap?.Put("IsUpdateRecord", "saved");

            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0003");

            // A session that began as a new entry resets instead of closing: the shared maps are
            // emptied and rebuilt from the MapBk copy, and LoadForm shows a fresh blank entry.
            if (_editModeStatus == 2)
            {
                Map.Clear();
                _viewModel.Map.Clear();
                Map = Util.DeepClone<HashMap>(this.MapBk);
                // The view model must get the new instance too, or it would keep working on the
                // cleared map.
                _viewModel.Map = Map;
                this.LoadForm();
            }
            else
            {
                // The controls have not changed since the baseline was taken, so the closing check
                // passes without a prompt.
                Close();
            }
        }
        #endregion
    }
}
