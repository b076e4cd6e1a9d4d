/*
 * Switches the highlight colours and explanation text for two button groups on the main menu,
 * draws the tab headers by hand, and holds small helpers for opening the electronic-application
 * screen, offering a backup and toggling the run mode in development. Both colour methods first
 * grey out every button in their group, then use the enum value to mark just the chosen button in
 * _blue and set its explanation. In each, the default case acts as a reset. The other helpers
 * check state on _viewModel and either return early or open a form through FormHandling.
 */
using RensaRix.Common;
using RensaRix.Define;
using System;
using System.Drawing;
using System.Windows.Forms;
using RensaRix.Properties;
using RensaRix.View.Helper;
using RensaRix.View.Ver2010;
using RensaRix.View.Ver2207;
using RensaRix.ViewModel.Ver2207;

namespace RensaRix.View.Ver2108
{
    /// <summary>
    /// メインメニュー画面(2108)
    /// </summary>
    public partial class MainMenu2108Form : SizableBaseForm
    {
        /// <summary>
        /// 電子申請タブ（按分・ビューア）のボタン色と説明文を切り替える。
        /// </summary>
        /// <param name="pattern">ボタンの色間違いを防ぐためにIF文ではなく、enumを使ってスイッチ文を使う</param>
        private void ChangeButtonColorOnESiteCooperationTabSecondProrate(ESiteCooperationTabSecondProrateCtrlsIdxEnum pattern)
        {
            // CCUS再按分ボタン：灰色に設定
            uiButtonCcusProrate.BackColor = _gray;
            // 突き合わせボタン：灰色に設定
            uiButtonJvProrate.BackColor = _gray;
            // 工事情報閲覧ボタン：灰色に設定
            uiButtonConstructionViewer.BackColor = _gray;
            // 就労実績情報閲覧ボタン：灰色に設定
            uiButtonWorkingHistoryViewer.BackColor = _gray;
            // 上記の説明を一旦すべて見えなくする
            uiLabelExplain.Visible = false;

            // Every button was greyed and the label hidden just above, so each case only colours
            // its own button and re-shows the label. For example, JvProrate leaves three grey
            // buttons and one blue button, with the JV text visible.
            switch (pattern)
            {
                case ESiteCooperationTabSecondProrateCtrlsIdxEnum.CcusProration:
                    // CCUS再按分ボタン：青色に設定
                    uiButtonCcusProrate.BackColor = _blue;
                    uiLabelExplain.Text = "建設キャリアアップシステムの工事が対象です。\n1つの現場で複数の工事を扱っている場合、工事ごとに電子ポイントを按分します。\n\n1つの現場で1工事だけを扱う場合は按分不要です。";
                    uiLabelExplain.Visible = true;
                    break;
                case ESiteCooperationTabSecondProrateCtrlsIdxEnum.JvProrate:
                    // 突き合わせボタン：青色に設定
                    uiButtonJvProrate.BackColor = _blue;
                    uiLabelExplain.Text = "JV工事（甲型）を電子申請する場合に使用します。";
                    uiLabelExplain.Visible = true;
                    break;
                case ESiteCooperationTabSecondProrateCtrlsIdxEnum.Construction:
                    // 工事情報閲覧ボタン：青色に設定
                    uiButtonConstructionViewer.BackColor = _blue;
                    uiLabelExplain.Text = "幹事企業から受け渡された電子申請用工事情報（ZIPファイル）の内容を、電子申請専用サイトアップロード前に閲覧できます。";
                    uiLabelExplain.Visible = true;
                    break;
                case ESiteCooperationTabSecondProrateCtrlsIdxEnum.WorkingHistory:
                    // 就労実績情報閲覧ボタン：青色に設定
                    uiButtonWorkingHistoryViewer.BackColor = _blue;
                    uiLabelExplain.Text = "幹事企業から受け渡された電子申請用就労実績情報（ZIPファイル）の内容を、電子申請専用サイトアップロード前に閲覧できます。";
                    uiLabelExplain.Visible = true;
                    break;
                // Any value not listed colours all four buttons blue. The label stays hidden and
                // keeps whatever text it last had.
                default:
                    uiButtonCcusProrate.BackColor = _blue;
                    uiButtonJvProrate.BackColor = _blue;
                    uiButtonConstructionViewer.BackColor = _blue;
                    uiButtonWorkingHistoryViewer.BackColor = _blue;
                    break;
            }
        }

        /// <summary>
        /// Settingタブ：青色変更
        /// </summary>
        private void ChangeButtunColorOnSettingTab(SettingsTabCtrlsIdxEnum pattern)
        {
            // 説明：ボタンを灰色に設定
            uiButtonSettingMenu.ForeColor = _gray;
            // ファイル履歴：ボタンを灰色に設定
            uiButtonFileHistory.ForeColor = _gray;
            // バックアップ・復元：ボタンを灰色に設定
            uiButtonBackup.ForeColor = _gray;
            // データ共有(本支店連携)：ボタンを灰色に設定
            uiButtonShareData.ForeColor = _gray;
            // 加入事業所データ更新：ボタンを灰色に設定
            uiButtonUpdateMemberData.ForeColor = _gray;

            // Unlike the other tab, this method changes ForeColor rather than BackColor and never
            // hides uiLabelSettingExplain. Each case replaces the text, so the previous
            // explanation does not linger.
            switch (pattern)
            {
                case SettingsTabCtrlsIdxEnum.SettingMenu:
                    // 説明：ボタンを青色に設定
                    uiButtonSettingMenu.ForeColor = _blue;

                    // 説明：説明文の変更
                    uiLabelSettingExplain.Text = "パスワード表示の設定を変更します。";
                    break;
                case SettingsTabCtrlsIdxEnum.FileHistory:
                    // ファイル履歴：ボタンを青色に設定
                    uiButtonFileHistory.ForeColor = _blue;

                    // ファイル履歴：説明文の変更
                    uiLabelSettingExplain.Text = "作成や取込を実行したファイルの履歴を一覧で表示します。\n\nパスワード確認や、ファイルを取りだして保存することができます。";
                    break;
                case SettingsTabCtrlsIdxEnum.Backup:
                    // バックアップ・復元：ボタンを青色に設定
                    uiButtonBackup.ForeColor = _blue;

                    // バックアップ・復元：説明文の変更
                    uiLabelSettingExplain.Text = "作成ツールのデータをバックアップします。\n\nあるいは、バックアップしたファイルを復元します。";
                    break;
                case SettingsTabCtrlsIdxEnum.ShareData:
                    // データ共有(本支店連携)：ボタンを青色に設定
                    uiButtonShareData.ForeColor = _blue;

                    // データ共有(本支店連携)：説明文の変更
                    uiLabelSettingExplain.Text = "就労実績データを本店に集約するためのファイルを作成できます。\n\n本店では、支店で作成したファイルを取り込むことができます。";
                    break;
                case SettingsTabCtrlsIdxEnum.MemberData:
                    // 加入事業所データ更新：ボタンを青色に設定
                    uiButtonUpdateMemberData.ForeColor = _blue;

                    // 加入事業所データ更新：説明文の変更
                    uiLabelSettingExplain.Text = "加入事業所CSVファイルをツールに取り込み、最新の加入事業所情報（共済契約者情報）にデータを更新することができます。";
                    break;
                // Unmatched values turn all five buttons black instead of leaving them grey and
                // empty the explanation, so no button looks selected.
                default:
                    // ボタンを黒色に戻す
                    uiButtonSettingMenu.ForeColor = _black;
                    uiButtonFileHistory.ForeColor = _black;
                    uiButtonBackup.ForeColor = _black;
                    uiButtonShareData.ForeColor = _black;
                    uiButtonUpdateMemberData.ForeColor = _black;

                    uiLabelSettingExplain.Text = "";
                    break;
            }
        }

        #region Private Functions

        /// <summary>
        /// 電子申請ビューを表示する
        /// </summary>
        private void DenshiApplicationEntry()
        {
            // Entry is refused while the current condition holds a reporting company corporate
            // number: the W0162 warning is shown and no form opens. A null or empty number lets
            // the call continue.
            if (!string.IsNullOrEmpty(_viewModel.CurrentCondition.ReportingCompanyCorporateNumber))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0162");
                return;
            }

            // A new DenshiEntryForm is created on every call and handed to the shared FormHandling
            // instance, with this form as the caller.
            FormHandling.GetInstance().ShowFormSwitch(this, new DenshiEntryForm(), true);
        }

        /// <summary>
        /// 必要ならバックアップする
        /// </summary>
        private void SuggestBackUp()
        {
            // バックアップが不要な場合は処理を行わない
            if (!_viewModel.IsNeedBackUp())
            {
                return;
            }

            // Two gates apply: the view model must report that a backup is needed, and the user
            // must answer Yes to prompt C0060. Answering No returns without doing anything.
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0060") == DialogResult.Yes) // Yesが選択された場合
            {
                var form = new BackUpForm();
                FormHandling.GetInstance().ShowFormSwitch(this, form, true);
            }
        }

        /// <summary>
        /// タブを部分的に色変更するためにOwnerDrawFixedにした時、タブの描画処理
        /// </summary>
        private void TabControl1_DrawItem(object sender, DrawItemEventArgs e)
        {
            // タブのテキストを取得
            var tabText = ((TabControl)sender).TabPages[e.Index].Text;

            // 選択されているか
            var selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            Brush brushText, brushBack;

            // Text is black in both branches, so only the background tells the selected tab
            // (White) apart from the others (Gainsboro).
            if (selected)
            {
                // テキストの色 変更
                brushText = Brushes.Black;

                // 選択されている時の背景色 変更
                brushBack = Brushes.White;
            }
            else
            {
                // テキストの色 変更
                brushText = Brushes.Black;

                // 選択されていない時の背景色 変更
                brushBack = Brushes.Gainsboro;
            }

            // 文字の描画フォーマット（主に配置が格納される）
            var sf = new StringFormat();
            // StringFormatの描画の中央位置を中央に設定
            sf.Alignment = StringAlignment.Center;
            // StringFormatの描画のLine
            sf.LineAlignment = StringAlignment.Center;

            // The background has to be filled before the caption is drawn, or the rectangle would
            // paint over the text. Both calls use e.Bounds, so the caption is centred horizontally
            // and vertically inside that tab's own header.
            e.Graphics.FillRectangle(brushBack, e.Bounds);
            e.Graphics.DrawString(tabText, e.Font, brushText, e.Bounds, sf);
        }

        /// <summary>
        /// 開発モード時のみ、利用方式（一括版／通常版）を切り替えて表示を更新する。
        /// </summary>
        private void StubPropRunMode()
        {
            // 開発モードでなければ 変更しないまま終わる
            if (Settings.Default.APP_ENV != ApplicationConstants.APP_ENV.Development.ToString())
            {
                // The setting string is compared with the Development enum name. In any other mode
                // the method leaves the view model, the saved run mode and the labels untouched.
                return;
            }

            // 逆に開発モード時の処理
            if (Settings.Default.APP_ENV == ApplicationConstants.APP_ENV.Development.ToString())
            {
                // The view model switches its run mode first. The resulting
                // CurrentCondition.RunMode is then saved through a new RunModeSelectFormViewModel,
                // so the label logic below reads the mode that has already been changed.
                _viewModel.PropRunMode();
                new RunModeSelectFormViewModel().ThreadSaveRunMode(_viewModel.CurrentCondition.RunMode);

                // IsRunModeCcus(false) picks the display. True shows the bulk label in dark blue
                // and hides the CCUS CSV-to-Excel button; otherwise the normal label is shown in
                // lime green.
                if (_viewModel.IsRunModeCcus(false))
                {
                    uiLabelRunMode.Text = "一括版";
                    uiLabelRunMode.ForeColor = Color.FromArgb(0, 0, 153);

                    uiButtonConvertCcusCsvToExcel.Visible = false;
                }
                else
                {
                    uiLabelRunMode.Text = "通常版";
                    uiLabelRunMode.ForeColor = Color.LimeGreen;
                }

                // The confirmation appears in both branches, after the mode has been saved and the
                // label updated.
                ApplicationCommon.MessageBoxInfoOkOnly(this, "利用方式を切り替えました。");
            }
        }

        #endregion

        #region Overriden Function

        /// <summary>
        /// コンテナが所有してる全てのコンポーネントをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースが破棄される場合 true、破棄されない場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // This is the designer pattern: components is disposed only when called with disposing
            // true and the designer created a container. base.Dispose runs in every case.
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        #endregion
    }
}
