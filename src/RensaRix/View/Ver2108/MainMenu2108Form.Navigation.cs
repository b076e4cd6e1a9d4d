/*
 * Handles navigation and display for the main menu form. Click handlers on the second-type
 * joint-business tab and the settings tab check the state of `_viewModel`, then pass a new form to
 * `FormHandling.GetInstance().ShowFormSwitch`. The MouseEnter handlers move focus to their button,
 * so hovering and tabbing both reach the Enter handler that recolors the tab. `LoadForm` and
 * `ShowReportingCompanyAndSelectedConstruction` fill labels, icons and the footer from
 * `_viewModel.CurrentCondition`. The company and construction pickers run as modal dialogs, return
 * values through a shared HashMap, write them back into `CurrentCondition`, and redraw the footer.
 * The two recolor methods first reset every control they own to gray, then highlight one control
 * chosen by an enum value.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.View.Helper;
using RensaRix.View.Ver2010;
using RensaRix.View.Ver2103;
using RensaRix.View.Ver2207;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2108;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrisaTra;
using static RensaRix.View.Helper.FormHandling;
using static RensaRix.Common.ApplicationCommon;

/// <summary>
/// ＫＮ工事情報送信ツール用 メイン画面 
/// </summary>
namespace RensaRix.View.Ver2108
{
    public partial class MainMenu2108Form : SizableBaseForm
    {
        /// <summary>
        /// 共同事業タブ第2種 出来高変更届ボタンクリックイベント
        /// </summary>
        private void UiButtonCcusProrate_Click(object sender, EventArgs e)
        {
            // The guards below run in a fixed order. Each failure shows one warning id and
            // returns, so the user sees only the first condition that fails, and the proration
            // form opens only when all of them pass.
            NLogger.Info("-> MainMenu2108Form.UiButtonCcusProrate_Click ");

            // CCUS一括作成画面では利用できないことを確認
            if (_viewModel.HasCorporateNumber())
            {
                // A true result from HasCorporateNumber stops the handler here. The same guard
                // opens each joint-business handler in this file, so none of those screens open in
                // that mode.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0162");
                return;
            }

            // 工事選択チェック
            if (String.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionCode))
            {
                // A null or empty construction code ends here, so the row lookups further down
                // always run with a construction selected.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0291");
                return;
            }

            // 選択中会社・支店と報告会社・支店とは異なる場合、抜ける
            // 別会社・支店に対して届出はできない
            if (_viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode != _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode ||
                _viewModel.CurrentCondition.SelectedContractorBranchCode != _viewModel.CurrentCondition.ReportingCompanyBranchCode)
            {
                // The contract code and the branch code must both match the reporting company.
                // Same contract code with a different branch still counts as a mismatch and shows
                // W0292.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0292");
                return;
            }

            // 建設工事明細書から取得できる工事情報を参照
            DataRow dr = _viewModel.GetDataRowConstructionDataOne();

            // 業者利用申込書議(電子申請)チェック
            if (_viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus != "Y")
            {
                // Only the exact value "Y" passes. "N", an empty string or any other value shows
                // W0293. The construction row dr was already read above but is first used after
                // this check.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0293");
                return;
            }

            // 共同事業工事番号の入力をチェック
            if (String.IsNullOrEmpty(dr["site_id"].ToString()))
            {
                // site_id is read through ToString, so a DBNull value becomes an empty string and
                // fails this check with W0232.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0232");
                return;
            }

            // 工事基本情報の「共同事業枝番」 site_id_sub_number が「0」であることをチェック
            if (dr["site_id_sub_number"].ToString() != "0")
            {
                // The sub number is compared as text and must be exactly "0". DBNull turns into ""
                // and fails as well. The JV handler below tests the same column numerically
                // against 1 instead.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0295");
                return;
            }

            // 建設工事明細書から取得できる工事情報を参照
            // (JV参照)単体工事であることをチェック
            if (dr["jv_status"].ToString() != "0")
            {
                // This screen requires jv_status "0"; the JV handler requires the opposite. W0294
                // is also reused below when the filing history holds another proration type.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0294");
                return;
            }

            // 建設工事明細書から取得できる出来高履歴情報を参照
            // (存在しない場合、取得結果がnullとなるためチェックを迂回する)
            DataRow drHist = _viewModel.GetDataRowProrateHistoryDataOne();

            // 届出履歴が存在する場合
            if (drHist != null)
            {
                // (出来高履歴情報を参照)出来高の届出「１」かを判定する。
                if (drHist["prorate_type"].ToString() != "1")
                {
                    // A missing history row (null) skips this check entirely, so a construction
                    // with no earlier filing passes. An existing row must carry prorate_type "1".
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0294");
                    return;
                }
            }

            // 選択した会社のCCUS連携キーが登録されているかをチェック
            if (_viewModel.CheckCcusCompanyIdInMenu(false))
            {
                // A true result from CheckCcusCompanyIdInMenu blocks the screen with W0312. This
                // handler passes false, while the JV handler passes true.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0312");
                return;
            }

            // 共同計算の集計状態を参照
            String aggregationStatus = _viewModel.GetDataRowConstructionDataOne().Field<String>("multiple_construction_aggregation_status");

            // 共同計算対象工事の場合は専用の画面から変更内容を登録する
            if (aggregationStatus == "1")
            {
                // The aggregation status comes from a second call to GetDataRowConstructionDataOne
                // rather than from dr. Field<String> returns null for DBNull, and null matches
                // neither "1" nor "2", so it falls through to opening the form.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0465");
                return;
            }

            // Status "2" gets its own warning, W0382. Every other value, including null and "0",
            // continues.
            if (aggregationStatus == "2")
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0382");
                return;
            }

            // Reached only after every guard above has passed. The true flag is passed the same
            // way by every ShowFormSwitch call in this file.
            FormHandling.GetInstance().ShowFormSwitch(this, new MultipleConstructionProrationForm(), true);
            return;
        }

        /// <summary>
        /// 共同事業タブ第2種 受注者間契約変更届 > フォーカス・エンターイベント
        /// </summary>
        private void UiButtonJvProrate_MouseEnter(object sender, EventArgs e)
        {
            // Moving focus raises the button's Enter event, so hovering with the mouse recolors
            // the tab through the same handler that keyboard focus uses.
            uiButtonJvProrate.Focus();
        }

        private void UiButtonJvProrate_Enter(object sender, EventArgs e)
        {
            // Passes the JvProrate index so the recolor routine highlights this button.
            ChangeButtonColorOnESiteCooperationTabSecondProrate(ESiteCooperationTabSecondProrateCtrlsIdxEnum.JvProrate);
        }

        /// <summary>
        /// 共同事業タブ第2種 受注者間契約変更届ボタンクリックイベント
        /// </summary>
        private void UiButtonJvProrate_Click(object sender, EventArgs e)
        {
            // Repeats the guard sequence of the CCUS proration handler with these differences: no
            // site_id check, a numeric sub-number test, jv_status must not be "0", a history type
            // of "2", and true passed to the CCUS key check.
            NLogger.Info("-> MainMenu2108Form.UiButtonJvProrate_Click ");

            // CCUS一括作成画面では利用できないことを確認
            if (_viewModel.HasCorporateNumber())
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0162");
                return;
            }

            // 工事選択チェック
            if (String.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionCode))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0291");
                return;
            }

            // 選択中会社・支店と報告会社・支店とは異なる場合、抜ける
            // 別会社・支店に対して届出はできない
            if (_viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode != _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode ||
                _viewModel.CurrentCondition.SelectedContractorBranchCode != _viewModel.CurrentCondition.ReportingCompanyBranchCode)
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0292");
                return;
            }

            // 建設工事明細書から取得できる工事情報を参照
            DataRow dr = _viewModel.GetDataRowConstructionDataOne();

            // 業者利用申込書議(電子申請)チェック
            if (_viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus != "Y")
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0293");
                return;
            }

            // 工事基本情報の「共同事業枝番」 site_id_sub_number が「1」以上でないことをチェック
            if (Util.DbNullToZero(dr["site_id_sub_number"]) >= 1)
            {
                // Compares the numeric value against 1. For example, a sub number of 2 is rejected
                // with W0295, while 0 passes.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0295");
                return;
            }

            // 建設工事明細書から取得できる工事情報を参照
            // (JV参照)単体工事でないことをチェック
            if (dr["jv_status"].ToString() == "0")
            {
                // Only jv_status "0" is rejected here. Any other text passes, including ""
                // produced by DBNull.ToString.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0296");
                return;
            }

            // 建設工事明細書から取得できる出来高履歴情報を参照
            // (存在しない場合、取得結果がnullとなるためチェックを迂回する)
            DataRow drHist = _viewModel.GetDataRowProrateHistoryDataOne();

            // 届出履歴が存在する場合
            if (drHist != null)
            {
                // (出来高履歴情報を参照)出来高の届出「２」かを判定する。
                if (drHist["prorate_type"].ToString() != "2")
                {
                    // When a filing history exists, it must hold type "2". A row of type "1", as
                    // written by the single-construction flow, shows W0297.
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0297");
                    return;
                }
            }

            // 選択した会社のCCUS連携キーが登録されているかをチェック
            if (_viewModel.CheckCcusCompanyIdInMenu(true))
            {
                // Passes true, unlike the CCUS proration handler; a true result again blocks with
                // W0312.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0312");
                return;
            }

            // 共同計算の集計状態を参照
            String aggregationStatus = _viewModel.GetDataRowConstructionDataOne().Field<String>("multiple_construction_aggregation_status");

            // 共同計算対象工事の場合は専用の画面から変更内容を登録する
            if (aggregationStatus == "1")
            {
                // Uses the same aggregation gate as the CCUS proration handler: "1" shows W0465,
                // "2" shows W0382, and anything else opens the JV form.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0465");
                return;
            }

            if (aggregationStatus == "2")
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0382");
                return;
            }

            // Opens the JV proration screen only after every guard above has passed.
            FormHandling.GetInstance().ShowFormSwitch(this, new JvConstructionProrationForm(), true);
            return;
        }

        /// <summary>
        /// 共同事業タブ第2種 共同事業届出書見本ボタンクリックイベント
        /// </summary>
        private void UiButtonConstructionViewer_MouseEnter(object sender, EventArgs e)
        {
            // Focusing the button on hover makes its Enter handler below run.
            uiButtonConstructionViewer.Focus();
        }

        private void UiButtonConstructionViewer_Enter(object sender, EventArgs e)
        {
            // Highlights the Construction entry of the second-type tab.
            ChangeButtonColorOnESiteCooperationTabSecondProrate(ESiteCooperationTabSecondProrateCtrlsIdxEnum.Construction);
        }

        /// <summary>
        /// 共同事業タブ第2種 共同事業届出書見本ボタンクリックイベント
        /// </summary>
        private void UiButtonConstructionViewer_Click(object sender, EventArgs e)
        {
            // This viewer only needs the corporate-number guard. No construction or company checks
            // apply, so it opens even with nothing selected.
            NLogger.Info("-> MainMenu2108Form.UiButtonConstructionViewer_Click ");

            // CCUS一括作成画面では利用できないことを確認
            if (_viewModel.HasCorporateNumber())
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0162");
                return;
            }

            // Opens ConfirmDenshiConstructionFileForm through the same FormHandling switch as the
            // other handlers.
            FormHandling.GetInstance().ShowFormSwitch(this, new ConfirmDenshiConstructionFileForm(), true);
        }

        /// <summary>
        /// 共同事業タブ第2種 作業履歴書見本ボタンクリックイベント
        /// </summary>
        private void UiButtonWorkingHistoryViewer_MouseEnter(object sender, EventArgs e)
        {
            uiButtonWorkingHistoryViewer.Focus();
        }

        private void UiButtonWorkingHistoryViewer_Enter(object sender, EventArgs e)
        {
            ChangeButtonColorOnESiteCooperationTabSecondProrate(ESiteCooperationTabSecondProrateCtrlsIdxEnum.WorkingHistory);
        }

        /// <summary>
        /// 共同事業タブ第2種 作業履歴書見本ボタンクリックイベント
        /// </summary>

        private void UiButtonWorkingHistoryViewer_Click(object sender, EventArgs e)
        {
            // Like the construction viewer, this handler only checks HasCorporateNumber before
            // opening.
            NLogger.Info("-> MainMenu2108Form.UiButtonWorkingHistoryViewer_Click ");

            // CCUS一括作成画面では利用できないことを確認
            if (_viewModel.HasCorporateNumber())
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0162");
                return;
            }

            // Opens ConfirmDenshiWorkingHistoryFileForm without any construction selection check.
            FormHandling.GetInstance().ShowFormSwitch(this, new ConfirmDenshiWorkingHistoryFileForm(), true);
        }

        /// <summary>
        /// 各種設定タブ 環境設定ボタンクリックイベント
        /// </summary>
        private void UiButtonSettingMenu_MouseEnter(object sender, EventArgs e)
        {
            // Focus on hover routes highlighting through UiButtonSettingMenu_Enter.
            uiButtonSettingMenu.Focus();
        }

        private void UiButtonSettingMenu_Enter(object sender, EventArgs e)
        {
            // The settings tab uses ChangeButtunColorOnSettingTab, a separate recolor routine from
            // the joint-business tab.
            ChangeButtunColorOnSettingTab(SettingsTabCtrlsIdxEnum.SettingMenu);
        }

        private void UiButtonSettingMenu_Click(object sender, EventArgs e)
        {
            // The settings-tab handlers for settings, file history, backup and member data run no
            // guards; they log and open their form directly.
            NLogger.Info("-> MainMenu2108Form.UiButtonSettingMenu_Click ");

            // Opens SettingForm with the same true flag as the other transitions.
            FormHandling.GetInstance().ShowFormSwitch(this, new SettingForm(), true);
        }

        /// <summary>
        /// 各種設定タブ ファイル履歴ボタンクリックイベント
        /// </summary>
        private void UiButtonFileHistory_MouseEnter(object sender, EventArgs e)
        {
            uiButtonFileHistory.Focus();
        }

        private void UiButtonFileHistory_Enter(object sender, EventArgs e)
        {
            // Highlights the FileHistory index on the settings tab.
            ChangeButtunColorOnSettingTab(SettingsTabCtrlsIdxEnum.FileHistory);
        }

        /// <summary>
        /// 各種設定タブ ファイル履歴ボタンクリックイベント
        /// </summary>
        private void UiButtonFileHistory_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MainMenu2108Form.UiButtonFileHistory_Click ");

            // Opens IoFileHistoryForm without any precondition.
            FormHandling.GetInstance().ShowFormSwitch(this, new IoFileHistoryForm(), true);
        }

        /// <summary>
        /// 各種設定タブ データバックアップボタンクリックイベント
        /// </summary>
        private void UiButtonBackup_MouseEnter(object sender, EventArgs e)
        {
            uiButtonBackup.Focus();
        }

        private void UiButtonBackup_Enter(object sender, EventArgs e)
        {
            // Highlights the Backup index on the settings tab.
            ChangeButtunColorOnSettingTab(SettingsTabCtrlsIdxEnum.Backup);
        }

        /// <summary>
        /// 各種設定タブ データバックアップボタンクリックイベント
        /// </summary>
        private void UiButtonBackup_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MainMenu2108Form.UiButtonBackup_Click ");

            // Opens BackUpForm without any precondition.
            FormHandling.GetInstance().ShowFormSwitch(this, new BackUpForm(), true);
        }

        /// <summary>
        /// 各種設定タブ 2次元コード引き継ぎボタンクリックイベント
        /// </summary>
        private void UiButtonShareData_MouseEnter(object sender, EventArgs e)
        {
            uiButtonShareData.Focus();
        }

        private void UiButtonShareData_Enter(object sender, EventArgs e)
        {
            // Highlights the ShareData index on the settings tab.
            ChangeButtunColorOnSettingTab(SettingsTabCtrlsIdxEnum.ShareData);
        }

        /// <summary>
        /// 各種設定タブ 2次元コード引き継ぎボタンクリックイベント
        /// </summary>
        private void UiButtonShareData_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MainMenu2108Form.UiButtonShareData_Click ");

            // CCUS一括作成画面では利用できないことを確認
            if (!String.IsNullOrEmpty(_viewModel.CurrentCondition.ReportingCompanyCorporateNumber))
            {
                // This handler tests ReportingCompanyCorporateNumber directly instead of calling
                // HasCorporateNumber, but it shows the same W0162 warning when that number is
                // non-empty.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0162");
                return;
            }

            // Opens DataSharingForm only when the corporate number is empty.
            FormHandling.GetInstance().ShowFormSwitch(this, new DataSharingForm(), true);
        }

        /// <summary>
        /// 各種設定タブ 会員データ更新ボタンクリックイベント
        /// </summary>
        private void UiButtonUpdateMemberData_MouseEnter(object sender, EventArgs e)
        {
            uiButtonUpdateMemberData.Focus();
        }

        private void UiButtonUpdateMemberData_Enter(object sender, EventArgs e)
        {
            // Highlights the MemberData index on the settings tab.
            ChangeButtunColorOnSettingTab(SettingsTabCtrlsIdxEnum.MemberData);
        }

        /// <summary>
        /// 各種設定タブ 会員データ更新ボタンクリックイベント
        /// </summary>
        private void UiButtonUpdateMemberData_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MainMenu2108Form.UiButtonUpdateMemberData_Click ");
            
            // Opens CompanyNameFinderUpdateCsvImportForm with no guard.
            FormHandling.GetInstance().ShowFormSwitch(this, new CompanyNameFinderUpdateCsvImportForm(), true);
        }

        /// <summary>
        /// 委譲処理受取用関数の登録
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // Each call adds another subscription to DelegatedEvent, so this must run once per
                // form; a second call would deliver each event twice.
                _viewModel.DelegatedEvent +=
                    new BaseViewModel.MyEventHandler(this.CallBackDelegatedEvent);
            }
            catch (Exception ex)
            {
                // The exception is written to the console and then rethrown with `throw;`, which
                // keeps the original stack trace for the caller.
                Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// 委譲処理受取用関数
        /// </summary>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // 委譲処理番号が必要な場合
            int delegateNumber = e.DelegateNumber;
        }

        /// <summary>
        /// 画面 Load時処理
        /// </summary>
        private void LoadForm()
        {

            // 画面のTitleタグにアプリケーション名を設定する
            this.Text = ApplicationCommon.GetAssemblyProductName() + " - メインメニュー ";

            // バージョン表示
            uiLabelVersion.Text = "Version " + ApplicationCommon.GetProductVersion() + "　使用期限：" + "2026/12/31 23:59:59".Substring(0, 10);

            // The APP_ENV setting is compared with the enum member's name as text. Only
            // Development makes the label visible; otherwise the label keeps whatever state it
            // already had.
            if (Properties.Settings.Default.APP_ENV == ApplicationConstants.APP_ENV.Development.ToString())
            {
                // 実行環境モード表示
                uiLabelAppEnv.Visible = true;
                // Produces the text "Development Mode".
                uiLabelAppEnv.Text = ApplicationConstants.APP_ENV.Development.ToString() + " Mode";
            }

            // 一括作成版か判定し、一括作成版の場合は切替ボタンを隠す
            if (_viewModel.IsRunModeCcus(true))
            {
                // In the bulk-run mode the label reads 一括版 in dark blue (RGB 0, 0, 153), and the
                // convert button is hidden. Otherwise the label and the button are left as they
                // are.
                uiLabelRunMode.Text = "一括版";
                uiLabelRunMode.ForeColor = Color.FromArgb(0, 0, 153);
                uiButtonConvertCcusCsvToExcel.Visible = false;
            }

            // 画面下部に報告会社名、工事名を設定する
            ShowReportingCompanyAndSelectedConstruction();

            // 操作履歴を取得
            _viewModel.ShowActionHistory();
            // 操作履歴を表示
            ShowActionHistoryOnText();

            // 報告会社情報
            uiTextKyosaiKeiyakuCode.Text = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(_viewModel.CurrentCondition.RegisteredCompanyKyosaiKeiyakuCode, _viewModel.CurrentCondition.RegisteredCompanyCorporateNumber);
            // These boxes show the Registered* company fields, which are separate from the
            // reporting company shown in the footer. ShowActionHistory is called before
            // ShowActionHistoryOnText, which reads the "ActionHistory" entry from
            // `_viewModel.Map`.
            uiTextBranchCode.Text = _viewModel.CurrentCondition.RegisteredCompanyBranchCode;
            uiTextBranchBusinessCode.Text = _viewModel.CurrentCondition.RegisteredCompanyBranchBusinessCode;
            uiTextKyosaiKeiyakuName.Text = _viewModel.CurrentCondition.RegisteredCompanyKyosaiKeiyakuName;
            uiTextRegisteredAt.Text = _viewModel.CurrentCondition.RegisteredCompanyRegisteredAt;

            // OSバージョンチェック
            String message = "";
            // Defaults: hidden with no text, in red. Only the three named cases below change them.
            Boolean visible = false;
            Color color = Color.Red;

            // GetWindowsVersion returns a decimal, as the case labels show. 0, 7 and 8 get a
            // warning. 8.1, 10, 11 and any unlisted value fall to default, so the message stays
            // empty and the label stays hidden. For example, 8.1m shows nothing.
            switch (Util.GetWindowsVersion())
            {
                // 判定できないOS
                case 0m:
                    // 0 is treated as an OS that cannot be identified, and gets a generic message.
                    message = "お使いのOSは動作対象外です。\n最新のOS（Windows10 または Windows11 推奨）でご利用ください。";
                    visible = true;
                    break;
                case 7m:
                    message = "お使いのOS（Windows 7）は動作対象外です。\n最新のOS（Windows10 または Windows11 推奨）でご利用ください。";
                    visible = true;
                    break;
                case 8m:
                    message = "お使いのOS（Windows 8）は動作対象外です。\n最新のOS（Windows10 または Windows11 推奨）でご利用ください。";
                    visible = true;
                    break;
                case 8.1m:
                case 10m:
                case 11m:
                // The listed supported versions share the default branch, so adding a version
                // needs no change here.
                default:
                    break;
            }

            // 表示項目にセット
            uiLabelWarning.Text = message;
            // The label is written on every load, so a later load on a supported OS clears an
            // earlier warning.
            uiLabelWarning.Visible = visible;
            uiLabelWarning.ForeColor = color;
        }

        /// <summary>
        /// 画面下部 報告会社名と選択工事名を画面に表示
        /// </summary>
        private void ShowReportingCompanyAndSelectedConstruction()
        {
            // 報告会社名と選択工事名を表示
            uiTextSelectedCompany.Text = _viewModel.GetReportingCompanyInformation(true);
            // The footer text combines the code, the name, the alias and the application
            // construction code. Its result is copied into uiTextConstruction further down.
            uiTextSelectedConstruction.Text = ApplicationCommon.GetConstructionCodeAndName(
                _viewModel.CurrentCondition.SelectedConstructionCode,
                _viewModel.CurrentCondition.SelectedConstructionName,
                _viewModel.CurrentCondition.SelectedConstructionNameAlias,
                true,
                _viewModel.CurrentCondition.SelectedApplicationConstructionCode
                );

            // アイコン表示制御
            uiLabelSelfConstruction.Visible = _viewModel.CurrentCondition.SelectedConstructionIcon == "self";
            // All four role labels test the same string, so at most one is visible. An empty or
            // unknown icon value hides all four.
            uiLabelPrimeConstruction.Visible = _viewModel.CurrentCondition.SelectedConstructionIcon == "prime";
            uiLabelFirstConstruction.Visible = _viewModel.CurrentCondition.SelectedConstructionIcon == "first";
            uiLabelSecondConstruction.Visible = _viewModel.CurrentCondition.SelectedConstructionIcon == "second";
            // The stamp and e-point labels follow the electronic status. "N" shows the stamp, "Y"
            // the e-point, and any other value hides both.
            uiLabelStamp.Visible = _viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus == "N";
            uiLabelEPoint.Visible = _viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus == "Y";

            // 報告会社名
            uiTextReporter.Text = uiTextSelectedCompany.Text;
            // 表示工事名
            uiTextConstruction.Text = uiTextSelectedConstruction.Text;

            //　工事の表示色
            switch (_viewModel.CurrentCondition.SelectedConstructionIcon)
            {
                // 自社施工
                case "self":
                    // The switch uses the same icon string as the labels above. The default branch
                    // sets the image to null, so a previous construction's image does not remain.
                    uiPicturePosition.Image = Properties.Resources.self;
                    break;
                // 元請
                case "prime":
                    uiPicturePosition.Image = Properties.Resources.prime;
                    break;
                // 1次
                case "first":
                    uiPicturePosition.Image = Properties.Resources.first;
                    break;
                // 2次
                case "second":
                    uiPicturePosition.Image = Properties.Resources.second;
                    break;
                default:
                    // 該当するものがなければ画像表示が残ってしまうので非表示処理をしておく
                    uiPicturePosition.Image = null;
                    break;
            }

            // 電子申請区分の状態
            switch (_viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus)
            {
                // 利用あり
                case "Y":
                    // "Y" shows 電 on `_blue`, "N" shows 証 on `_pink`, and any other value clears
                    // the text and makes the background transparent.
                    uiLabelInstitution.Text = "電";
                    uiLabelInstitution.BackColor = _blue;
                    break;
                // 利用なし
                case "N":
                    uiLabelInstitution.Text = "証";
                    uiLabelInstitution.BackColor = _pink;
                    break;
                default:
                    uiLabelInstitution.Text = "";
                    uiLabelInstitution.BackColor = Color.Transparent;
                    break;
            }

            // CCUSアイコンは別枠で判定
            uiPictureCcus.Image = null;
            // CCUS現場IDの存在確認
            if (!String.IsNullOrEmpty(_viewModel.GetCcusGenbaId()))
            {
                // CCUS利用ありの場合
                uiPictureCcus.Image = Properties.Resources.ccus;
            }
        }

        /// <summary>
        /// メインメニュー画面の閉じる処理
        /// </summary>
        private void CloseForm()
        {
            // 「区分選択画面」から表示されたメインメニューなら区分選択画面を閉じ、メインメニューのフォームは閉じないで残す
            if (_showMenuTypeSelect)
            {
                // `_canCloseForm` is set before CloseStackedTopForm, so the flag is already true
                // while that call runs.
                _canCloseForm = true;
                FormHandling.GetInstance().CloseStackedTopForm();
            }
            else
            {
                // アプリケーション終了時にロックファイルを削除する
                String resultOfDeleteLockFile = _viewModel.CloseLockFile();
                // The exit code stays 0 unless CloseLockFile returns something other than "0000".
                // Any other result, including an empty string, shows E0001 and exits with 1.
                int exitCode = 0;

                // 異常終了
                if (resultOfDeleteLockFile != "0000")
                {
                    ApplicationCommon.MessageBoxErrorWithMessageId("E0001");
                    exitCode = 1;
                }

                // The log line is written before Environment.Exit, which ends the process and does
                // not return here.
                NLogger.Info("MainMenu Application End.");

                Environment.Exit(exitCode);
            }
        }

        /// <summary>
        /// 操作履歴をテキストボックス作成メソッドから呼ばれるメソッド
        /// </summary>
        private void ShowActionHistoryOnText()
        {
            // The text comes from the "ActionHistory" entry in `_viewModel.Map`, so the view model
            // must fill that entry before this runs.
            String actionHistory = _viewModel.Map.Get("ActionHistory");
            uiTextActionHistory.Text = actionHistory;
        }

        /// <summary>
        /// 報告会社名テキストボックスを再作成メソッドから呼ばれるメソッド
        /// </summary>
        private void RefreshReportingCompanyName()
        {
            // 操作履歴取得
            _viewModel.ShowActionHistory();
            // 操作履歴表示
            ShowActionHistoryOnText();
            // 画面下部に報告会社名、工事名を表示
            ShowReportingCompanyAndSelectedConstruction();
        }

        /// <summary>
        /// 画面下部の表示アイコンの表示/非表示を切り替えるメソッド
        /// </summary>
        /// <param name="visible"></param>
        private void ChangeIconVisible(Boolean visible)
        {
            // Shows or hides five footer controls together. The role labels and the stamp and
            // e-point labels are not touched here.
            uiPicturePosition.Visible = visible;
            uiTextReporter.Visible = visible;
            uiLabelInstitution.Visible = visible;
            uiTextConstruction.Visible = visible;
            uiPictureCcus.Visible = visible;
        }

        /// <summary>
        /// 会社選択画面を呼び出しメソッド
        /// </summary>
        private void CallCompanySelectView()
        {
            // 前回選択していた工事とは異なるかをチェックするためにここで退避しておく
            String selectedConstructionCode = _viewModel.CurrentCondition.SelectedConstructionCode;

            // The code saved above is later compared with the new company's constructions, so it
            // must be read before the dialog can change CurrentCondition.
            var nextForm = new CompanySelectForm();
            // 戻り値用ハッシュマップを宣言
            HashMap hash = new HashMap();
            nextForm.Map.Put("HashMapForCondition", hash);
            // CCUS一括作成画面で選択できない対象会社を表示しないように渡すためのパラメータ
            nextForm.Map.Put("OnlySelectableCompany", "OnlySelectableCompany");
            // The dialog opens at this form's position, and ShowDialog blocks until it closes. Its
            // results come back through the same HashMap object placed in its Map.
            nextForm.Location = this.Location;
            nextForm.ShowDialog();

            // 会社選択画面から情報の取得を行う
            var kyosai_keiyaku_code = hash.Get("kyosai_keiyaku_code");
            // An empty contract code means no company came back, so the method returns with
            // CurrentCondition and the footer unchanged.
            if (kyosai_keiyaku_code == "")
            {
                return;
            }
            // The remaining company values are read only after a company was returned, and all six
            // are passed to ChangeCompanyConnection.
            var branch_code = hash.Get("branch_code");
            var branch_business_code = hash.Get("branch_business_code");
            var kyosai_keiyaku_name = hash.Get("kyosai_keiyaku_name");
            var company_name_alias = hash.Get("company_name_alias");
            var corporate_number = hash.Get("corporate_number");

            // DBのCurrentConditionへ会社情報を更新する
            _viewModel.ChangeCompanyConnection(kyosai_keiyaku_code, branch_code, branch_business_code, kyosai_keiyaku_name, company_name_alias, corporate_number, false);

            // 選択している会社に今選択している工事が紐づいているかチェック
            if (_viewModel.IsExistSameConstruction(selectedConstructionCode))
            {
                //　会社選択画面で選択した会社に、選択工事に紐づく会社情報が存在すれば更新する
                DataRow drConstruction = ((DataTable)_viewModel.Map.GetObject("DataTableObject1")).Rows[0];

                // 工事情報(CurrentCondition)を更新するパラメータを取得
                String kaishaKeiyakuCode = drConstruction["kyosai_keiyaku_code"].ToString();
                // The row is the first one of the "DataTableObject1" table in `_viewModel.Map`,
                // read after IsExistSameConstruction returned true. Values go through ToString, so
                // DBNull columns become empty strings.
                String branchCode = drConstruction["branch_code"].ToString();
                String kaishaKeiyakuName = drConstruction["kyosai_keiyaku_name"].ToString();
                String kaishaNameAlias = drConstruction["company_name_alias"].ToString();
                String constructionName = drConstruction["construction_name"].ToString();
                String constructionNameAlias = drConstruction["construction_name_alias"].ToString();
                String constructionFrom = drConstruction["construction_starting_date"].ToString();
                String constructionTo = drConstruction["construction_completion_date"].ToString();
                String cutoffDay = drConstruction["cutoff_date"].ToString();
                String reportType = drConstruction["report_type"].ToString();
                // These values are copied out before ChangeConstructionConnection runs, so they
                // reflect the row found for the new company.
                String electronicApprovalStatus = drConstruction["electronic_application_status"].ToString();

                // 会社選択画面で選択した会社に紐づく選択工事情報を取得して更新する
                _viewModel.ChangeConstructionConnection(kaishaKeiyakuCode, branchCode, selectedConstructionCode);

                // The icon and the application code are fetched after
                // ChangeConstructionConnection, for the new company paired with the previously
                // selected construction code.
                var selectedConstructionIcon = _viewModel.GetSelectedConstructionIcon(kaishaKeiyakuCode, branchCode, selectedConstructionCode, false);
                var selectedApplicationConstructionCode = _viewModel.GetSelectedApplicationConstructionCode(kaishaKeiyakuCode, branchCode, selectedConstructionCode, false);

                // The saved construction code is kept, while the company and construction details
                // come from the new company's row.
                _viewModel.CurrentCondition.SetConstructionMainInformation(kaishaKeiyakuCode, branchCode, selectedConstructionCode,
                    kaishaKeiyakuName, kaishaNameAlias, constructionName, constructionNameAlias, constructionFrom, constructionTo, cutoffDay, reportType, electronicApprovalStatus,
                    selectedConstructionIcon, selectedApplicationConstructionCode);

                // Runs after SetConstructionMainInformation so it works from the updated basic
                // construction values.
                _viewModel.SetConstructionInfoToCurrentCondition();
            }
            else
            {
                // 選択限工事の締日の初期値を入れ直す
                _viewModel.ResetSelectedCutoffDateYmd();
            }

            // 会社変更の検知処理、添付ファイルの保存処理
            _viewModel.ChangeAttachFileAndSaveToXml();

            // 画面下部の報告会社名、工事名を再表示
            ShowReportingCompanyAndSelectedConstruction();
        }

        /// <summary>
        /// 工事選択画面を呼び出しメソッド
        /// </summary>
        private void CallConstructionSelectView()
        {
            // 前回選択していた工事とは異なるかをチェックするためにここで退避しておく
            String selectedConstructionCode = _viewModel.CurrentCondition.SelectedConstructionCode;

            // Follows the same dialog-and-HashMap pattern as the company picker, without the
            // OnlySelectableCompany filter.
            var nextForm = new ConstructionSelectForm();
            HashMap hash = new HashMap();
            nextForm.Map.Put("HashMapForCondition", hash);
            nextForm.Location = this.Location;
            nextForm.ShowDialog();

            // 工事選択画面から情報の取得を行う
            String constructionCode = hash.Get("construction_code");
            // An empty construction code means nothing was chosen, so the method returns before
            // any state changes.
            if (constructionCode == "")
            {
                return;
            }

            // 工事選択が変更されていたらここで「選択工事の締日」の初期値を入れ直す
            if (constructionCode != selectedConstructionCode)
            {
                // The cutoff date is reset only when the code differs. For example, choosing the
                // already selected construction again keeps its cutoff date.
                _viewModel.ResetSelectedCutoffDateYmd();
            }

            // 選択工事の会社情報を取得
            var selectedKaishaKeiyakuCode = hash.Get("kyosai_keiyaku_code");
            // The company values for the chosen construction come from the dialog, not from the
            // current reporting company.
            var selectedBranchCode = hash.Get("branch_code");
            var selectedKaishaKeiyakuName = hash.Get("kyosai_keiyaku_name");
            var selectedKaishaNameAlias = hash.Get("company_name_alias");

            // 選択工事の工事情報が新たに取得されているのでそこから取得する
            var constructionName = hash.Get("construction_name");
            var constructionNameAlias = hash.Get("construction_name_alias");
            var constructionFrom = hash.Get("construction_starting_date");
            var constructionTo = hash.Get("construction_completion_date");
            var cutoffDay = hash.Get("cutoff_date");
            var reportType = hash.Get("report_type");
            var electronicApprovalStatus = hash.Get("electronic_application_status");
            var selectedConstructionIcon = _viewModel.GetSelectedConstructionIcon(selectedKaishaKeiyakuCode, selectedBranchCode, constructionCode, false);
            // Of all the values stored below, only the icon and the application construction code
            // are queried from the view model; the rest come from the dialog's HashMap.
            var selectedApplicationConstructionCode = _viewModel.GetSelectedApplicationConstructionCode(selectedKaishaKeiyakuCode, selectedBranchCode, constructionCode, false);

            // CurrentCondition内にある基本工事情報にこれらの情報を保存する
            _viewModel.CurrentCondition.SetConstructionMainInformation(selectedKaishaKeiyakuCode, selectedBranchCode, constructionCode,
                selectedKaishaKeiyakuName, selectedKaishaNameAlias, constructionName, constructionNameAlias, constructionFrom, constructionTo, cutoffDay, reportType, electronicApprovalStatus,
                selectedConstructionIcon, selectedApplicationConstructionCode);

            // Viewにこれらの情報を反映する
            _viewModel.SetConstructionInfoToCurrentCondition();

            // 会社変更の検知処理、添付ファイルの保存処理
            _viewModel.ChangeAttachFileAndSaveToXml();

            // 報告会社名と選択工事名を再表示
            ShowReportingCompanyAndSelectedConstruction();
        }

        /// <summary>
        /// 共同事業タブん 操作説明とボタンを表示切り替え
        /// </summary>
        /// <param name="pattern"></param>
        private void ChangeButtonColorOnESiteCooperationTab(ESiteCooperationTabCtrlsIdxEnum pattern)
        {
            // ボタンをすべて灰色にして再設定
            uiButtonDenshiEntry.BackColor = _gray;
            // Every button and the CCUS link start in `_gray`. The explain label, both triangles
            // and six panels are also reset, so only the selected pattern shows afterwards.
            uiButtonDenshiFile.BackColor = _gray;
            uiButtonDenshiProrate.BackColor = _gray;
            uiButtonDenshiSite.BackColor = _gray;
            uiButtonKentaikyo.BackColor = _gray;
            uiLinkCCUS.LinkColor = _gray;

            // 操作説明欄を非表示
            uiLabelExplain.Visible = false;

            // 三角形
            uiPictureDenshi.Image = Properties.Resources.triangle_gray;
            uiPictureProrate.Image = Properties.Resources.triangle_gray;

            // 第二種パネル
            uiPanelButtonsDenshiFile.Visible = false;
            uiPanelButtonsDenshiProrate.Visible = false;
            uiPanelInfoDenshiFile.Visible = false;
            uiPanelInfoConfirmError.Visible = false;
            uiPanelInfoMikanyuMotouke.Visible = false;
            uiPanelInfoMikanyuMotouke2.Visible = false;

            // 電子携行ファイルメニューの表示位置
            Point locationDenshiFileMenu = new Point
            {
                X = 440,
                Y = 30
            };
            // 電子携行 > 出来高変更届
            Point locationDenshiFileProrate = new Point
            {
                X = 440,
                Y = 0
            };

            // Each case turns one control blue, or the link `_highlight`. Three cases also write
            // an explanation, and the two menu cases show a panel and a blue triangle.
            switch (pattern)
            {
                // 電子申請データ登録
                case ESiteCooperationTabCtrlsIdxEnum.DenshiEntry:
                    {
                        // Highlights the data-entry button and describes the screen it leads to.
                        uiButtonDenshiEntry.BackColor = _blue;

                        // 操作説明ラベルに表示
                        uiLabelExplain.Text = "電子申請利用申込書作成画面に遷移します。";
                        uiLabelExplain.Visible = true;

                        break;
                    }
                // 電子携行ファイルメニュー
                case ESiteCooperationTabCtrlsIdxEnum.DenshiFile:
                    {
                        // The file menu shows the explain label with empty text, turns its
                        // triangle blue, and places its button panel at (440, 30).
                        uiButtonDenshiFile.BackColor = _blue;
                        // 操作説明欄は空にしておく

                        // 操作説明ラベルに表示
                        uiLabelExplain.Text = "";
                        uiLabelExplain.Visible = true;

                        uiPictureDenshi.Image = Properties.Resources.triangle_blue;
                        uiPanelButtonsDenshiFile.Location = locationDenshiFileMenu;
                        uiPanelButtonsDenshiFile.Visible = true;

                        break;
                    }
                // 電子携行変更届メニュー
                case ESiteCooperationTabCtrlsIdxEnum.DenshiProrate:
                    {
                        // The proration menu clears the explanation like the file menu does, but
                        // places its panel at (440, 0).
                        uiButtonDenshiProrate.BackColor = _blue;
                        // 操作説明欄は空にしておく

                        // 操作説明ラベルに表示
                        uiLabelExplain.Text = "";
                        uiLabelExplain.Visible = true;

                        uiPictureProrate.Image = Properties.Resources.triangle_blue;
                        uiPanelButtonsDenshiProrate.Location = locationDenshiFileProrate;
                        uiPanelButtonsDenshiProrate.Visible = true;

                        break;
                    }
                // 電子申請専用サイト
                case ESiteCooperationTabCtrlsIdxEnum.LinkESite:
                    {
                        // Highlights the site button and explains that it opens in a web browser.
                        uiButtonDenshiSite.BackColor = _blue;

                        // 操作説明ラベルに表示
                        uiLabelExplain.Text = "電子申請専用サイトをWebブラウザで開きます。";
                        uiLabelExplain.Visible = true;

                        break;
                    }
                // 建退共ホームページ
                case ESiteCooperationTabCtrlsIdxEnum.LinkKentaikyo:
                    {
                        // Highlights the Kentaikyo button and shows its browser explanation.
                        uiButtonKentaikyo.BackColor = _blue;

                        // 操作説明ラベルに表示
                        uiLabelExplain.Text = "建退共ホームページをWebブラウザで開きます。";
                        uiLabelExplain.Visible = true;

                        break;
                    }
                // CCUSホームページ
                case ESiteCooperationTabCtrlsIdxEnum.LinkCcus:
                    {
                        // The CCUS entry is a link, so its LinkColor uses `_highlight` instead of
                        // a button BackColor.
                        uiLinkCCUS.LinkColor = _highlight;

                        // 操作説明ラベルに表示
                        uiLabelExplain.Text = "建設キャリアアップシステムホームページをWebブラウザで開きます。";
                        uiLabelExplain.Visible = true;

                        break;
                    }
                default:
                    {
                        // Any value not listed highlights every control at once and leaves the
                        // explanation and all panels hidden.
                        uiButtonDenshiEntry.BackColor = _blue;
                        uiButtonDenshiFile.BackColor = _blue;
                        uiButtonDenshiProrate.BackColor = _blue;
                        uiButtonDenshiSite.BackColor = _blue;
                        uiButtonKentaikyo.BackColor = _blue;
                        uiLinkCCUS.LinkColor = _highlight;
                        break;
                    }
            }
        }

        /// <summary>
        /// 電子申請データ登録 > ファイルメニュー内のボタンの色を変更
        /// </summary>
        /// <param name="pattern"></param>
        private void ChangeButtonColorOnESiteCooperationTabSecondDenshiFile(ESiteCooperationTabSecondDenshiFileCtrlsIdxEnum pattern)
        {
            // 最初に元に戻しておくこと
            uiButtonCreateFile.BackColor = _gray;
            // All five file-menu buttons are reset to `_gray` before one is highlighted.
            uiButtonCreateFile2.BackColor = _gray;
            uiButtonConfirmError.BackColor = _gray;
            uiButtonCreateFileMikanyu.BackColor = _gray;
            uiButtonCreateFileMikanyu2.BackColor = _gray;

            // 操作説明欄を非表示
            uiLabelExplain.Visible = false;

            // パネルの表示位置設定
            Point locationCreateDenshiFile = new Point
            {
                X = 850,
                Y = 30
            };
            // An X of -1500 moves a panel off the visible area. The cases below move the other
            // panels there instead of setting Visible to false.
            Point locationHideInfo = new Point
            {
                X = -1500,
                Y = 50
            };

            // Each case turns its own button blue, moves its info panel to (850, 30) and shows it,
            // then moves the other three panels to the off-screen location.
            switch (pattern)
            {
                // 【電子携行】新件1次
                case ESiteCooperationTabSecondDenshiFileCtrlsIdxEnum.CreateFile:
                    // 該当コントロールの色を変える
                    uiButtonCreateFile.BackColor = _blue;
                    // パネルの表示を切替
                    uiPanelInfoDenshiFile.Location = locationCreateDenshiFile;
                    uiPanelInfoDenshiFile.Visible = true;
                    // 他のパネルは消しておく
                    uiPanelInfoConfirmError.Location = locationHideInfo;
                    uiPanelInfoMikanyuMotouke.Location = locationHideInfo;
                    uiPanelInfoMikanyuMotouke2.Location = locationHideInfo;
                    // Shares the info panel with CreateFile2, so both cases show the same panel.
                    break;
                // 【電子携行】新件2次以下
                case ESiteCooperationTabSecondDenshiFileCtrlsIdxEnum.CreateFile2:
                    // 該当コントロールの色を変える
                    uiButtonCreateFile2.BackColor = _blue;
                    // パネルの表示を切替
                    uiPanelInfoDenshiFile.Location = locationCreateDenshiFile;
                    uiPanelInfoDenshiFile.Visible = true;
                    // 他のパネルは消しておく
                    uiPanelInfoConfirmError.Location = locationHideInfo;
                    uiPanelInfoMikanyuMotouke.Location = locationHideInfo;
                    uiPanelInfoMikanyuMotouke2.Location = locationHideInfo;
                    // Shows the same panel as CreateFile.
                    break;
                // 【電子携行】確認通知エラー解消
                case ESiteCooperationTabSecondDenshiFileCtrlsIdxEnum.ConfirmError:
                    // 該当コントロールの色を変える
                    uiButtonConfirmError.BackColor = _blue;
                    // パネルの表示を切替
                    uiPanelInfoConfirmError.Location = locationCreateDenshiFile;
                    uiPanelInfoConfirmError.Visible = true;
                    // 他のパネルは消しておく
                    uiPanelInfoDenshiFile.Location = locationHideInfo;
                    uiPanelInfoMikanyuMotouke.Location = locationHideInfo;
                    uiPanelInfoMikanyuMotouke2.Location = locationHideInfo;
                    // Moves the error panel on screen and sends the others away.
                    break;
                // 【電子携行】未入力申込書（元請締日あり）
                case ESiteCooperationTabSecondDenshiFileCtrlsIdxEnum.CreateFileMikanyuConstruction:
                    // 該当コントロールの色を変える
                    uiButtonCreateFileMikanyu.BackColor = _blue;
                    // パネルの表示を切替
                    uiPanelInfoMikanyuMotouke.Location = locationCreateDenshiFile;
                    uiPanelInfoMikanyuMotouke.Visible = true;
                    // 他のパネルは消しておく
                    uiPanelInfoDenshiFile.Location = locationHideInfo;
                    uiPanelInfoConfirmError.Location = locationHideInfo;
                    uiPanelInfoMikanyuMotouke2.Location = locationHideInfo;
                    // Shows the first mikanyu panel.
                    break;
                // 【電子携行】未入力申込書差
                case ESiteCooperationTabSecondDenshiFileCtrlsIdxEnum.CreateFileMikanyWorkingHistory:
                    // 該当コントロールの色を変える
                    uiButtonCreateFileMikanyu2.BackColor = _blue;
                    // パネルの表示を切替
                    uiPanelInfoMikanyuMotouke2.Location = locationCreateDenshiFile;
                    uiPanelInfoMikanyuMotouke2.Visible = true;
                    // 他のパネルは消しておく
                    uiPanelInfoDenshiFile.Location = locationHideInfo;
                    uiPanelInfoConfirmError.Location = locationHideInfo;
                    uiPanelInfoMikanyuMotouke.Location = locationHideInfo;
                    // Shows the second mikanyu panel.
                    break;
                // An unlisted value turns all five buttons blue and leaves the panels where they
                // were.
                default:
                    uiButtonCreateFile.BackColor = _blue;
                    uiButtonCreateFile2.BackColor = _blue;
                    uiButtonConfirmError.BackColor = _blue;
                    uiButtonCreateFileMikanyu.BackColor = _blue;
                    uiButtonCreateFileMikanyu2.BackColor = _blue;
                    break;
            }
        }
    }
}
