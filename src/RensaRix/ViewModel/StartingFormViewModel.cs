/*
 * Supplies the startup screen with its version label and the progress text shown during the system
 * checks. Each UpdateMessage method sets InformationMessage and then raises MessageUpdate through
 * EventDelegation, so a listener notified of the event reads the new text. The order in which the
 * steps are reported is decided by the caller, not by this class.
 */
using System;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Model;
using BrisaTra;

namespace RensaRix.ViewModel {
    /// <summary>
    /// Starting Form 用のViewModelクラス
    /// </summary>
    public class StartingFormViewModel : BaseViewModel {

        #region 定数
        /// <summary>
        /// メッセージを更新します
        /// </summary>
        public const int MessageUpdate = 1;

        /// <summary>
        /// フォームを閉じます
        /// </summary>
        public const int CloseForm = 2;

        #endregion

        #region 変数
        /// <summary>
        /// VersionLabel プロパティ
        /// </summary>
        public string VersionLabel { get; set; }

        /// <summary>
        /// Message プロパティ
        /// </summary>
        public string InformationMessage { get; set; }

        /// <summary>
        /// システムチェック用Model
        /// </summary>
        private readonly StartingFormModel Model = new StartingFormModel();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StartingFormViewModel() { }
        #endregion

        #region イベント通知

        /// <summary>
        /// Form読込時に呼び出し
        /// </summary>
        public void LoadForm() {
            // バージョン表示（フォーム左下)
            VersionLabel = "Version " + ApplicationCommon.GetProductVersion();
        }

        /// <summary>
        /// システムチェックの開始準備
        /// </summary>
        public void UpdateMessageStarting()
        {
            // The text is set before the notification so that a handler reading InformationMessage
            // sees the new value.
            InformationMessage = "システムチェックを開始しています";
            EventDelegation(MessageUpdate);
        }

        /// <summary>
        /// システムチェック（フォルダ）
        /// </summary>
        public void UpdateMessageDirectoryCheck()
        {
            // Like the other step methods, this only replaces the text and notifies; the check
            // itself is not performed in this class.
            InformationMessage = "フォルダーをチェック中です";
            EventDelegation(MessageUpdate);
        }

        /// <summary>
        /// システムチェック（IndexDB）
        /// </summary>
        public void UpdateMessageIndexDbCheck()
        {
            InformationMessage = "システムデータベースをチェック中です";
            EventDelegation(MessageUpdate);
        }

        /// <summary>
        /// システムチェック（CompanyDB）
        /// </summary>
        public void UpdateMessageCompanyDbCheck()
        {
            InformationMessage = "会社データベースをチェック中です";
            EventDelegation(MessageUpdate);
        }

        /// <summary>
        /// システムチェック（ConstructionDB）
        /// </summary>
        public void UpdateMessageConstructionDbCheck()
        {
            InformationMessage = "工事データベースをチェック中です";
            EventDelegation(MessageUpdate);
        }

        /// <summary>
        /// システムチェック（TemporaryDB）
        /// </summary>
        public void UpdateMessageTemporaryDbCheck()
        {
            InformationMessage = "一時データベースをチェック中です";
            EventDelegation(MessageUpdate);
        }

        /// <summary>
        /// システムチェック（CurrentDB）
        /// </summary>
        public void UpdateMessageCurrentDbCheck()
        {
            InformationMessage = "カレントデータベースをチェック中です";
            EventDelegation(MessageUpdate);
        }

        /// <summary>
        /// システムチェックの終了処理
        /// </summary>
        public void UpdateMessageFinishing() {
            // The message replaces the earlier text rather than adding to it, so only the latest
            // step is shown.
            InformationMessage = "システムチェックを終了しています";
            EventDelegation(MessageUpdate);
        }

        #endregion イベント通知
    }
}
