/*
 * Drives a screen that imports a workbook file: the user picks or drops a file, checks its
 * contents, chooses a submit-to company and a first-tier company, then runs the import. The form
 * does no parsing itself; it hands the path to _viewModel through Map key FILE_NAME, calls
 * LoadData to check the file and ImportData to import it, and gets results back as numbered
 * delegated events that it turns into message boxes and button states. The buttons move in a fixed
 * order: changing the path enables Confirm and disables Execute, a successful confirm fills the
 * read-only info rows and both company combos and enables Execute, and a finished import disables
 * Execute again. While the combos are rebuilt, _nowConfirming stops their selection events from
 * raising combination warnings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.View.Helper;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2010;
using BrisaTra;

namespace RensaRix.View.Ver2010
{
    public partial class Excel5FileImportForm : Form
    {
        //ロガー初期化
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Holds the state shared with the import logic: Map carries FILE_NAME and the
        /// INFORMATION_nn_TITLE/VALUE pairs, CurrentCondition carries the selected construction
        /// data, and DelegatedEvent reports outcomes back to CallBackDelegatedEvent.
        /// </summary>
        private readonly Excel5FileImportFormViewModel _viewModel;
        /// <summary>
        /// Toggled by the manual button; true while the yellow guide labels are shown and the
        /// button reads as the hide caption.
        /// </summary>
        private bool _guideFlag;
        // 画面編集モード (1:登録 2:修正 3:すべて無効:4:表示のみ)
        private int _editMode;
        /// <summary>
        /// Lets FormClosing pass. It is false until CloseForm sets it, so every close attempt
        /// before that is cancelled and sent through CloseForm.
        /// </summary>
        private bool _canCloseForm;
        /// <summary>
        /// True only when the last LoadData call returned 0. CanImport reads it to decide whether
        /// Execute may be enabled after a confirm.
        /// </summary>
        private bool _confirmed;
        private ComboBoxHelper _comboUpperCompany;
        /// <summary>
        /// Rows returned by GetUpperCompanyInformation. The upper combo is filled from this list in
        /// list order, and CheckSelectionAvailability looks up the selected row by the combo's
        /// SelectedIndex.
        /// </summary>
        private List<HashMap> _upperCompaniesList;
        private ComboBoxHelper _comboFirstCompany;
        /// <summary>
        /// Rows returned by GetFirstCompanyInformation. CheckSelectionAvailability reads this list
        /// by the first-company combo's SelectedIndex.
        /// </summary>
        private List<HashMap> _firstCompaniesList;
        /// <summary>
        /// Set only inside ConfirmFile while the combos are cleared, refilled and auto-selected.
        /// Those changes raise SelectedIndexChanged, and this flag makes
        /// CheckUpperAndFirstCompaniesCombination ignore them so no warning appears during the
        /// rebuild.
        /// </summary>
        private bool _nowConfirming;
        /// <summary>
        /// Public map owned by the form. Case 4002 of CallBackDelegatedEvent reads its nested
        /// "HashMapForCondition" entry, if one has been put there, and marks it with
        /// IsUpdateRecord.
        /// </summary>
        public HashMap Map { get; }

        #region 定数.色名

        /// <summary>
        /// Theme colour used when the electronic application status is "Y" or any value other than
        /// "N". It matches the dark blue set in the designer.
        /// </summary>
        private readonly Color _blue = Color.FromArgb(0, 0, 153);
        private readonly Color _pink = Color.HotPink;

        #endregion

        /// <summary>
        /// Map is created before InitializeComponent, so it exists before any designer-wired
        /// handler can run. The view model is then seeded with an empty FILE_NAME, and only after
        /// that is its delegated event hooked up, because the subscription needs _viewModel to
        /// exist.
        /// </summary>
        public Excel5FileImportForm()
        {
            Map = new HashMap();

            InitializeComponent();

            _viewModel = new Excel5FileImportFormViewModel();
            // Puts FILE_NAME in the map before any confirm or import, so it always has a value;
            // ConfirmFile and ExecuteFileImport later overwrite it with the trimmed path.
            _viewModel.Map.Put("FILE_NAME", "");

            ApplicationCommon.SetDefaultWindowSize(this);
            // Subscribes to the view model's callbacks. Messages raised by LoadData and ImportData
            // reach this form only after this call.
            InitializeDelegatedAction();
        }
        /// <summary>
        /// フォームロードイベント
        /// </summary>
        private void Excel5FileImportForm_Load(object sender, EventArgs e)
        {
            // The view model is created in the constructor, so Load can use it to build the title
            // and read the colour status.
            NLogger.Info("-> Excel5FileImportForm.Excel5FileImportForm_Load ");

            // フォーム初期化
            LoadForm();
        }
        /// <summary>
        /// 簡易マニュアルクリックイベント
        /// </summary>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileImportForm.UiButtonManual_Click ");

            // Shows or hides the on-screen guide labels; no other state changes.
            ToggleGuideLabel();
        }

        /// <summary>
        /// フォーム終了処理イベント
        /// </summary>
        private void Excel5FileImportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> Excel5FileImportForm.Excel5FileImportForm_FormClosing ");

            // The second time through, after CloseForm has set the flag, the close is allowed to
            // go ahead.
            if (_canCloseForm)
            {
                return;
            }

            // 画面が閉じる前にキャンセル
            e.Cancel = true;
            // 画面を閉じる
            CloseForm();
        }
        #region 戻るボタンクリック

        /// <summary>
        /// Calls Close, which raises FormClosing; that handler cancels the first attempt and sends
        /// it through CloseForm.
        /// </summary>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileImportForm.UiButtonClose_Click ");

            // 閉じる
            this.Close();
        }

        #endregion
        #region ファイルドラッグアンドドロップ

        private void UiPanelDropDown_DragEnter(object sender, DragEventArgs e)
        {
            NLogger.Info("-> Excel5FileImportForm.UiPanelDropDown_DragEnter ");

            // Only file drops get the Copy effect. Any other drag keeps the default effect, so the
            // drop is refused and DragDrop does not fire.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void UiPanelDropDown_DragDrop(object sender, DragEventArgs e)
        {
            NLogger.Info("-> Excel5FileImportForm.UiPanelDropDown_DragDrop ");

            // Only the first path is used; any other dropped files are ignored. Setting the text
            // raises TextChanged, which resets the info rows and the buttons exactly as typing a
            // path does.
            var files = (string[]) e.Data.GetData(DataFormats.FileDrop);

            uiTextFileName.Text = files[0];
        }

        #endregion
        #region 取込ファイルテキストボックス

        /// <summary>
        /// 取込ファイルテキストボックスのTextChangedイベント
        /// 入力ファイルテキストボックスの値が変更されたら取込情報をクリアし、内容確認ボタン、取込実行ボタンにフォーカスします。
        /// </summary>
        private void UiTextFileName_TextChanged(object sender, EventArgs e)
        {
            // Any change to the path, whether typed, dropped or chosen in the dialog, empties all
            // ten title/value rows so the details of an earlier file are not left on screen.
            InitializeFileInformation();

            // Confirm depends only on the text not being empty. Execute is always turned off here,
            // so a new path has to be confirmed before it can be imported.
            uiButtonConfirm.Enabled = CanConfirm();
            uiButtonExecute.Enabled = false;
        }

        #endregion

        #region 内容確認ボタン
        
        /// <summary>
        /// 内容確認ボタンクリック
        /// </summary>
        private void UiButtonConfirm_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileImportForm.UiButtonConfirm_Click ");

            ConfirmFile();
        }
        #endregion

        #region ファイル選択ボタン

        /// <summary>
        /// ファイル選択ボタンクリック
        /// </summary>
        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileImportForm.UiButtonSelectFile_Click ");

            SelectFile();
        }
        #endregion

        #region 会社名コンボボックス

        /// <summary>
        /// Fired both by the user and by code that sets the selection, such as SetSelectedRow in
        /// SetValuesToFormControl; _nowConfirming decides whether this leads to a check.
        /// </summary>
        private void UiComboUpperCompanyName_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileImportForm.UiComboUpperCompanyName_SelectedIndexChanged ");

            // 「提出先」と「一次会社」が設定されている場合は組み合わせの正当性チェックを実施する。
            CheckUpperAndFirstCompaniesCombination();
        }

        /// <summary>
        /// Fired when the user picks a first-tier company, and also when ConfirmFile auto-selects
        /// the only entry; the auto-select happens while _nowConfirming is true.
        /// </summary>
        private void UiComboFirstCompanyName_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileImportForm.UiComboFirstCompanyName_SelectedIndexChanged ");

            // 「提出先」と「一次会社」が設定されている場合は組み合わせの正当性チェックを実施する。
            CheckUpperAndFirstCompaniesCombination();
        }
        #endregion

        #region チェック

        /// <summary>
        /// Shows warning W0137 whenever CheckSelectionAvailability returns false. That also happens
        /// when either combo has no selection, so picking only one of the two companies outside a
        /// confirm still shows the warning.
        /// </summary>
        private void CheckUpperAndFirstCompaniesCombination()
        {
            // ファイル読み込み、フォーム初期化の処理時には処理しない
            if (_nowConfirming)
            {
                return;
            }

            // A valid pair returns quietly. CheckSelectionAvailability has already enabled Execute
            // in that case.
            if (CheckSelectionAvailability())
            {
                return;
            }
            // 「提出先」と「事務組合会社」の組み合わせが不正です。
            // 再度、「提出先」と「事務組合会社」の組み合わせをご確認ください。
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0137");
        }

        /// <summary>
        /// Reads the contract code and branch code of both selected companies and asks the view
        /// model whether the pair is allowed. The result is written to uiButtonExecute.Enabled and
        /// also returned. If either combo has SelectedIndex -1, it returns false and leaves the
        /// button as it was.
        /// </summary>
        private bool CheckSelectionAvailability()
        {
            var firstCompanySelectedIndex = uiComboFirstCompanyName.SelectedIndex;
            // The first-tier selection is checked before the upper one, so with both unselected
            // the method returns here without reading either list.
            if (firstCompanySelectedIndex < 0)
            {
                return false;
            }
            var firstCompany = _firstCompaniesList[firstCompanySelectedIndex];
            var firstKyosaiKeiyakuCode = firstCompany.Get("first_kyosai_keiyaku_code");
            var firstBranchCode = firstCompany.Get("first_branch_code");
            var retFlag = true;

            var upperCompanySelectedIndex = uiComboUpperCompanyName.SelectedIndex;
            if (upperCompanySelectedIndex < 0)
            {
                return false;
            }
            var upperCompany = _upperCompaniesList[upperCompanySelectedIndex];
            var upperKyosaiKeiyakuCode = upperCompany.Get("upper_kyosai_keiyaku_code");
            var upperBranchCode = upperCompany.Get("upper_branch_code");

            // 「提出先」と「事務組合会社」の組み合わせが不正です。
            // 再度、「提出先」と「事務組合会社」の組み合わせをご確認ください。
            retFlag = _viewModel.CheckSelectionAvailability(firstKyosaiKeiyakuCode, firstBranchCode, upperKyosaiKeiyakuCode, upperBranchCode);

            // A rejected pair disables Execute, so an invalid combination cannot be imported until
            // the user picks a valid pair.
            uiButtonExecute.Enabled = retFlag;
            return retFlag;
        }

        #endregion

        #region 取込実行

        /// <summary>
        /// 取込実行クリック
        /// </summary>
        private void UiButtonExecute_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileImportForm.UiButtonExecute_Click ");

            ExecuteFileImport();
        }

        #endregion

        #region 委譲アクション

        private void InitializeDelegatedAction()
        {
            try
            {
                // The view model raises this event with a DelegateNumber; CallBackDelegatedEvent
                // maps each number to a message and, for some numbers, to a button change.
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch(Exception ex)
            {
                // Subscription failures are written to the console and rethrown, so the
                // constructor fails and the form is never built.
                Console.WriteLine(ex);
                throw;
            }
        }
        /// <summary>
        /// 委譲先処理コールバック関数
        /// </summary>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // Each case shows the message id in its comment. Only 4001 and 4002 also change
            // controls: 4001 enables Execute, and 4002 disables it and moves focus to the manual
            // button.
            var delegateNumber = e.DelegateNumber;
            switch (delegateNumber)
            {
                case 3999:
                    // 「Excel5号様式」には「編集」機能はありません。
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0134");
                    break;

                case 2025:
                    // 入力されていないデータがあります。よろしいですか？
                    ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0025");
                    break;

                case 3055:
                    // あなたには登録・修正権限がありません。
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0055");
                    break;

                case 4001:
                    //エクセルファイルの内容確認に成功しました。
                    //【！！！取込実行ボタンをクリックすると取込が始まり、もどるボタンをクリックすると元の画面に戻ります！！！】
                    ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0013");
                    uiButtonExecute.Enabled = true;
                    break;

                case 4002:
                    //「Excel５号様式」の取込が完了しました。電子申請の画面を起動します。
                    ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0002");
                    uiButtonManual.Focus();
                    uiButtonExecute.Enabled = false;
                    // 取り込みが終わったらupdateにするため
                    var conditionHashMap = Map.GetHashMap("HashMapForCondition");
                    conditionHashMap?.Put("IsUpdateRecord", "IsUpdateRecord");
                    break;

                case 5000:
                    // 重機諸元登録ファイルの内容に誤りがあります。
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0020");
                    break;

                case 5001:
                    // 「Excel５号様式」の条件設定に誤りがあります。
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0028");
                    break;

                case 5002:
                    // 指定された「Excel５号様式」の形式が違います。
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0029");
                    break;

                case 5003:
                    // 電子申請ファイルの取込は出来ません。
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0027");
                    break;

                case 5101:
                    // 正常に取り込めませんでした。
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0024");
                    break;

                case 9904:
                    // Excelがインストールされていません。
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0024");
                    break;

                default:
                    // Any number not listed above shows the generic error E0001 on the UI thread
                    // through Invoke and then ends the whole process with exit code 1.
                    Invoke(new MethodInvoker(() => ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001")));
                    Environment.Exit(1);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// 取込ボタンの活性判定
        /// </summary>
        private bool CanConfirm()
        {
            // Whitespace counts as input. A path of "  " has length 2 and enables Confirm, but
            // ConfirmFile trims it to "" and File.Exists then fails.
            return uiTextFileName.Text.Length > 0;
        }

        /// <summary>
        /// データ取込ボタンの活性判定
        /// </summary>
        private bool CanImport()
        {
            // Execute follows only the outcome of the last confirm; it does not look at the
            // company combos.
            return _confirmed;
        }

        /// <summary>
        /// フォーム初期化処理
        /// </summary>
        private void LoadForm()
        {
            // The window caption is built by the view model from the reporting company's
            // information and the screen name.
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("Excel5号様式取込", true);

            uiButtonConfirm.Enabled = CanConfirm();
            // At load no file has been confirmed, so _confirmed is false and Execute starts
            // disabled. Confirm starts enabled only if the path box already holds text.
            uiButtonExecute.Enabled = CanImport();

            #region フォーム背景色変更

            // フォーム背景色変更
            // (青1:登録は青色 白0:登録専用ライセンスの場合白色 ピンク2:報告日付の入っている工事情報を報告しようとしているのでピンク色)
            switch (_viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus)
            {
                // Status "Y" and the default case both use _blue; only "N" switches the title, the
                // divider line (label25) and all five buttons to _pink.
                case "Y":
                    {
                        var backColor = _blue;
                        uiLabelTitle.ForeColor = backColor;
                        label25.BackColor = backColor;
                        uiButtonClose.BackColor = backColor;
                        uiButtonManual.BackColor = backColor;
                        uiButtonSelectFile.BackColor = backColor;
                        uiButtonConfirm.BackColor = backColor;
                        uiButtonExecute.BackColor = backColor;
                        break;
                    }
                case "N":
                    {
                        var backColor = _pink;
                        uiLabelTitle.ForeColor = backColor;
                        label25.BackColor = backColor;
                        uiButtonClose.BackColor = backColor;
                        uiButtonManual.BackColor = backColor;
                        uiButtonSelectFile.BackColor = backColor;
                        uiButtonConfirm.BackColor = backColor;
                        uiButtonExecute.BackColor = backColor;
                        break;
                    }
                default:
                    {
                        var backColor = _blue;
                        uiLabelTitle.ForeColor = backColor;
                        label25.BackColor = backColor;
                        uiButtonClose.BackColor = backColor;
                        uiButtonManual.BackColor = backColor;
                        uiButtonSelectFile.BackColor = backColor;
                        uiButtonConfirm.BackColor = backColor;
                        uiButtonExecute.BackColor = backColor;
                        break;
                    }
            }

            #endregion

            // Passed into SetValuesToFormControl by ConfirmFile; the comment on the field gives
            // the meaning of each mode value.
            _editMode = 3;

            // 「提出先」と「一次会社」をクリアしておく
            uiComboUpperCompanyName.Items.Clear();
            // Removes the sample entries built into the designer, so both combos stay empty until
            // ConfirmFile fills them from the view model.
            uiComboFirstCompanyName.Items.Clear();
        }

        /// <summary>
        /// フォームを終了する
        /// </summary>
        private void CloseForm()
        {
            // The flag is set before the stack close runs, so the FormClosing that this close
            // raises on this form is not cancelled again.
            _canCloseForm = true;
            // 最後に呼び出されたフォームを閉じる
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// 取り込み情報をクリアする
        /// </summary>
        private void InitializeFileInformation()
        {
            // Empties both the title labels and the value boxes. The designer's default titles are
            // lost too, so after the first path change the left column stays blank until a confirm
            // succeeds.
            uiLabelInformation01Title.Text = "";
            uiLabelInformation02Title.Text = "";
            uiLabelInformation03Title.Text = "";
            uiLabelInformation04Title.Text = "";
            uiLabelInformation05Title.Text = "";
            uiLabelInformation06Title.Text = "";
            uiLabelInformation07Title.Text = "";
            uiLabelInformation08Title.Text = "";
            uiLabelInformation09Title.Text = "";
            uiLabelInformation10Title.Text = "";

            uiTextInformation01Value.Text = "";
            uiTextInformation02Value.Text = "";
            uiTextInformation03Value.Text = "";
            uiTextInformation04Value.Text = "";
            uiTextInformation05Value.Text = "";
            uiTextInformation06Value.Text = "";
            uiTextInformation07Value.Text = "";
            uiTextInformation08Value.Text = "";
            uiTextInformation09Value.Text = "";
            uiTextInformation10Value.Text = "";
        }

        /// <summary>
        /// 入力されたデータをフォームに反映
        /// </summary>
        private void SetValuesToFormControl(int editMode)
        {
            // Each of the ten rows shows the title and value that LoadData stored in
            // _viewModel.Map under matching INFORMATION_nn keys; rows whose keys the file did not
            // fill show whatever Get returns for them.
            uiLabelInformation01Title.Text = _viewModel.Map.Get("INFORMATION_01_TITLE");
            uiLabelInformation02Title.Text = _viewModel.Map.Get("INFORMATION_02_TITLE");
            uiLabelInformation03Title.Text = _viewModel.Map.Get("INFORMATION_03_TITLE");
            uiLabelInformation04Title.Text = _viewModel.Map.Get("INFORMATION_04_TITLE");
            uiLabelInformation05Title.Text = _viewModel.Map.Get("INFORMATION_05_TITLE");
            uiLabelInformation06Title.Text = _viewModel.Map.Get("INFORMATION_06_TITLE");
            uiLabelInformation07Title.Text = _viewModel.Map.Get("INFORMATION_07_TITLE");
            uiLabelInformation08Title.Text = _viewModel.Map.Get("INFORMATION_08_TITLE");
            uiLabelInformation09Title.Text = _viewModel.Map.Get("INFORMATION_09_TITLE");
            uiLabelInformation10Title.Text = _viewModel.Map.Get("INFORMATION_10_TITLE");

            uiTextInformation01Value.Text = _viewModel.Map.Get("INFORMATION_01_VALUE");
            uiTextInformation02Value.Text = _viewModel.Map.Get("INFORMATION_02_VALUE");
            uiTextInformation03Value.Text = _viewModel.Map.Get("INFORMATION_03_VALUE");
            uiTextInformation04Value.Text = _viewModel.Map.Get("INFORMATION_04_VALUE");
            uiTextInformation05Value.Text = _viewModel.Map.Get("INFORMATION_05_VALUE");
            uiTextInformation06Value.Text = _viewModel.Map.Get("INFORMATION_06_VALUE");
            uiTextInformation07Value.Text = _viewModel.Map.Get("INFORMATION_07_VALUE");
            uiTextInformation08Value.Text = _viewModel.Map.Get("INFORMATION_08_VALUE");
            uiTextInformation09Value.Text = _viewModel.Map.Get("INFORMATION_09_VALUE");
            uiTextInformation10Value.Text = _viewModel.Map.Get("INFORMATION_10_VALUE");

            // 「提出先」を検索する。
            _upperCompaniesList = _viewModel.GetUpperCompanyInformation();
            // The helper is recreated and cleared on every successful confirm, so repeated
            // confirms do not add duplicate entries.
            _comboUpperCompany = new ComboBoxHelper(uiComboUpperCompanyName);
            _comboUpperCompany.Clear();
            foreach (var upperCompany in _upperCompaniesList)
            {
                var kyosaiKeiyakuCode = upperCompany.Get("upper_kyosai_keiyaku_code");
                var branchCode = upperCompany.Get("upper_branch_code");
                var kyosaiKeiyakuName = upperCompany.Get("upper_kyosai_keiyaku_name");
                var companyNameAlias = upperCompany.Get("upperCompanyNameAlias");
                // The combo key is the contract code followed by the branch code.
                // ExecuteFileImport later splits it at offset 7 into a 7-character code and a
                // 3-character branch, for example "1234567001" becomes "1234567" and "001".
                var key = kyosaiKeiyakuCode + branchCode;
                var corporateNumber = upperCompany.Get("upper_corporate_number");
                var value = string.Empty;
                // Without a corporate number, the display text shows the contract code in
                // hyphenated form. With one, the raw code is passed and the corporate number goes
                // in as well.
                if (string.IsNullOrEmpty(corporateNumber))
                {
                    value = ApplicationCommon.GetCompanyCodeAndName(
                        ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(kyosaiKeiyakuCode),
                        branchCode,
                        kyosaiKeiyakuName,
                        companyNameAlias,
                        corporateNumber,
                        "",
                        true,
                        false);
                }
                else
                {
                    value = ApplicationCommon.GetCompanyCodeAndName(
                        kyosaiKeiyakuCode,
                        branchCode,
                        kyosaiKeiyakuName,
                        companyNameAlias,
                        corporateNumber,
                        "",
                        true,
                        false);
                }
                // Rows are added in the order of _upperCompaniesList, which keeps combo positions
                // in step with the list that CheckSelectionAvailability indexes.
                _comboUpperCompany.Add(key, value);
            }
            // 入力情報補正が無い場合は 1番目のデータを表示する
            _comboUpperCompany.SetSelectedRow(_comboUpperCompany.GetKey(0));

            // 「一次会社」は会社情報表示時に検索する。

            uiButtonExecute.Enabled = false;
        }

        /// <summary>
        /// ガイドラベルの表示・非表示を切り替える。
        /// </summary>
        private void ToggleGuideLabel()
        {
            // Only guide labels 01 through 05 follow the flag; the caption of the manual button
            // changes with it.
            _guideFlag = !_guideFlag;
            uiButtonManual.Text = _guideFlag ? "マニュアル非表示" : "簡易マニュアル";
            uiLabelGuide01.Visible = _guideFlag;
            uiLabelGuide02.Visible = _guideFlag;
            uiLabelGuide03.Visible = _guideFlag;
            uiLabelGuide04.Visible = _guideFlag;
            uiLabelGuide05.Visible = _guideFlag;
        }

        /// <summary>
        /// ファイルを選択する
        /// </summary>
        private void SelectFile()
        {
            // Starts in the last input folder kept in CurrentCondition when it is set and still
            // exists; otherwise the dialog opens on the user's desktop.
            var initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            if (_viewModel.CurrentCondition.InputDirPath != "")
            {
                if (Directory.Exists(_viewModel.CurrentCondition.InputDirPath))
                {
                    initialDirectory = _viewModel.CurrentCondition.InputDirPath;
                }
            }

            var ofd = new OpenFileDialog
            {
                FileName = "",
                InitialDirectory = initialDirectory,
                FilterIndex = 1,
                Title = "取込ファイルを選択してください",
                RestoreDirectory = true,
                CheckFileExists = true,
                CheckPathExists = true
            };

            // Cancelling the dialog leaves both the path box and the saved input folder unchanged.
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Setting the text first raises TextChanged, which clears the info rows; the chosen
            // path is then saved to CurrentCondition for the next dialog.
            uiTextFileName.Text = ofd.FileName;
            _viewModel.UpdateCurrentCondition(ofd.FileName);
        }

        /// <summary>
        /// 内容確認指示
        /// </summary>
        private void ConfirmFile()
        {
            // 確認前に一旦初期化
            var filePath = uiTextFileName.Text.Trim();
            try
            {
                // If the file is missing, the user gets warning W0055 and nothing else changes. An
                // exception from the check is only written to the console, and the confirm then
                // goes on with the same path.
                if (!File.Exists(filePath))
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0055");
                    return;
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex);
            }

            _viewModel.Map.Put("FILE_NAME", filePath);

            HashMap resultHashMap;
            // LoadData returns 0 on success and fills resultHashMap with facts about the file; its
            // messages arrive through CallBackDelegatedEvent while this call runs.
            var result = _viewModel.LoadData(out resultHashMap);

            // Set after LoadData and before the combos are rebuilt, so the selection events raised
            // below are ignored by the combination check.
            _nowConfirming = true;

            _comboFirstCompany = new ComboBoxHelper(uiComboFirstCompanyName);
            // The first-tier combo is rebuilt even when LoadData failed, so it always reflects the
            // most recent confirm attempt.
            _comboFirstCompany.Clear();
            _firstCompaniesList = _viewModel.GetFirstCompanyInformation();
            foreach (var firstCompany in _firstCompaniesList)
            {
                var kyosaiKeiyakuCode = firstCompany.Get("first_kyosai_keiyaku_code");
                var branchCode = firstCompany.Get("first_branch_code");
                var kyosaiKeiyakuName = firstCompany.Get("first_kyosai_keiyaku_name");
                var companyNameAlias = firstCompany.Get("firstCompanyNameAlias");
                var corporateNumber = firstCompany.Get("corporate_number");

                var key = kyosaiKeiyakuCode + branchCode;

                var value = string.Empty;
                if (string.IsNullOrEmpty(corporateNumber))
                {
                    value = ApplicationCommon.GetCompanyCodeAndName(
                        ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(kyosaiKeiyakuCode),
                        branchCode,
                        kyosaiKeiyakuName,
                        companyNameAlias,
                        corporateNumber,
                        "",
                        true,
                        false);
                }
                else
                {
                    value = ApplicationCommon.GetCompanyCodeAndName(
                        kyosaiKeiyakuCode,
                        branchCode,
                        kyosaiKeiyakuName,
                        companyNameAlias,
                        corporateNumber,
                        "",
                        true,
                        false);
                }

                // 実取り込みデータの法人情報がある場合は、法人番号あり一次会社のみ表示する
                var companyNumberExistence = resultHashMap.Get(Excel5FileImportFormViewModel.CorporateNumberExistence);
                // When the file carries corporate information ("Y"), every first-tier company
                // without a corporate number is left out.
                if (companyNumberExistence == "Y")
                {
                    if (string.IsNullOrEmpty(corporateNumber))
                    {
                        continue;
                    }
                }
                else
                {
                    // 実取り込みにおいて法人情報の取得はエラーになるが
                    // 次の処理に進まないため１次会社の取得はされないことになるが念のため元のフローは残しておく。
                    // 一次会社情報が取り込みデータと同じものとする。
                    // 実取り込みデータには法人情報がなく、登録データから取ってくる。
                    if (resultHashMap.Get("first_kyosai_keiyaku_code") != kyosaiKeiyakuCode
                        && resultHashMap.Get("first_branch_code") != branchCode)
                    {
                        continue;
                    }
                }

                _comboFirstCompany.Add(key, value);
            }
            // A single remaining candidate is selected automatically; with two or more, the user
            // must choose, and with none the combo stays empty.
            if (uiComboFirstCompanyName.Items.Count == 1)
            {
                // 「選択肢」が1行の場合は、その選択肢を初期選択とする
                uiComboFirstCompanyName.SelectedIndex = 0;
            }

            // Success fills the info rows and the upper combo, enables Execute and disables
            // Confirm until the path changes. On failure the rows stay blank and Execute keeps its
            // current state.
            _confirmed = result == 0;
            if (_confirmed)
            {
                SetValuesToFormControl(_editMode);
                // Must come after SetValuesToFormControl, which ends by disabling Execute; in this
                // order Execute ends up enabled after a successful confirm.
                uiButtonExecute.Enabled = CanImport();
                uiButtonConfirm.Enabled = false;
            }

            // Selection events are honoured again, so later changes the user makes to either combo
            // trigger the combination check.
            _nowConfirming = false;
        }

        /// <summary>
        /// ファイルの取り込みを行う。
        /// </summary>
        private void ExecuteFileImport()
        {
            var filePath = uiTextFileName.Text.Trim();
            // The path is checked again because the file may have been moved or deleted since the
            // confirm.
            if (filePath.Length == 0 || !File.Exists(filePath))
            {
                // 有効なファイルを指定してください。
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0055");
                return;
            }

            // Nothing is imported, and no selection is read, unless the user answers Yes to C0018.
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0018") == DialogResult.No)
            {
                // 処理を中断する
                return;
            }

            // 提出先情報
            var upperKeyCode = _comboUpperCompany.GetSelectedKey();
            // An empty key means no submit-to company is selected; the user gets W0101 and the
            // import stops.
            if (upperKeyCode == "")
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0101");
                return;
            }
            var upperKyosaiKeiyakuCode = upperKeyCode.SubstringExt(0, 7);
            var upperBranchCode = upperKeyCode.SubstringExt(7, 3);
            var upperCompanyName = "";
            // The company name is cut from the combo's display text, starting at offset 8 when the
            // text begins with 未加入 and at offset 13 otherwise.
            if (_comboUpperCompany.GetSelectedValue().SubstringExt(0, 3) == "未加入")
            {
                upperCompanyName = _comboUpperCompany.GetSelectedValue().SubstringExt(8, 0);
            }
            else
            {
                upperCompanyName = _comboUpperCompany.GetSelectedValue().SubstringExt(13, 0);
            }

            //一次会社情報
            var firstKeyCode = _comboFirstCompany.GetSelectedKey();
            // An empty key means no first-tier company is selected; the user gets W0159 and the
            // import stops.
            if (firstKeyCode == "")
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0159");
                return;
            }
            var firstKyosaiKeiyakuCode = firstKeyCode.SubstringExt(0, 7);
            var firstBranchCode = firstKeyCode.SubstringExt(7, 3);
            var firstCompanyName = "";
            if (_comboFirstCompany.GetSelectedValue().SubstringExt(0, 3) == "未加入")
            {
                firstCompanyName = _comboFirstCompany.GetSelectedValue().SubstringExt(8, 0);
            }
            else
            {
                firstCompanyName = _comboFirstCompany.GetSelectedValue().SubstringExt(13, 0);
            }

            // Rewrites the whole construction condition, keeping the current values except the two
            // companies. The first-tier and submit-to code, branch and name come from the combos,
            // and the remaining string fields are passed as "".
            _viewModel.CurrentCondition.SetConstructionAllInformation(
                _viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode,
                _viewModel.CurrentCondition.SelectedContractorBranchCode,
                _viewModel.CurrentCondition.SelectedConstructionCode,
                _viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuName,
                _viewModel.CurrentCondition.SelectedContractorCompanyNameAlias,
                _viewModel.CurrentCondition.SelectedConstructionName,
                _viewModel.CurrentCondition.SelectedConstructionNameAlias,
                _viewModel.CurrentCondition.SelectedConstructionStartingDate,
                _viewModel.CurrentCondition.SelectedConstructionCompletionDate,
                _viewModel.CurrentCondition.SelectedConstructionCutoffDay,
                _viewModel.CurrentCondition.SelectedConstructionReportType,
                firstKyosaiKeiyakuCode,
                firstBranchCode,
                firstCompanyName,
                "",
                upperKyosaiKeiyakuCode,
                upperBranchCode,
                upperCompanyName,
                "",
                _viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus,
                _viewModel.CurrentCondition.SelectedConstructionIcon,
                _viewModel.CurrentCondition.SelectedApplicationConstructionCode,
                "","","");

            // 添付ファイル指定
            _viewModel.Map.Put("FILE_NAME", filePath);

            // ファイルの取り込みを行う（検査のみ）。
            var confirmOnly = true;
            // The first ImportData call only checks. A true result leads to the C0025 question,
            // and only a Yes then runs the second call with confirmOnly false, which does the real
            // import. A false result skips the question and the second call.
            if (_viewModel.ImportData(confirmOnly))
            {
                // 入力されていないデータがあります。よろしいですか？
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0025") == DialogResult.No)
                {
                    return;
                }
                confirmOnly = false;
                _viewModel.ImportData(confirmOnly);
            }
            // Execute is turned off whatever the outcome, including a No answer at C0025, so a new
            // confirm is needed before another import.
            uiButtonExecute.Enabled = false;
        }
    }
}
