using System.Runtime.CompilerServices;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.View.Ver2108;
using NLog;

namespace RensaRix.View.Ver2108
{
    /// <summary>
    /// メインメニューForm.
    /// </summary>
    /// <remarks>
    /// 就労実績報告作成ツールのアプリケーション起動時に表示される、メインメニューの画面です。
    /// </remarks>
    public partial class MainMenu2108Form : View.Ver2207.SizableBaseForm
    {
        /// <summary>
        /// ロガー.
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        #region プライベート定数

        /// <summary>
        /// タブのインデックス.
        /// </summary>
        private enum TabsIdxEnum
        {
            /// <summary>
            /// ホームタブ.
            /// </summary>
            Home                = 0,

            /// <summary>
            /// 報告作成タブ.
            /// </summary>
            CreateFile          = 1,

            /// <summary>
            /// 就労者履歴タブ.
            /// </summary>
            WorkerHistory       = 2,

            /// <summary>
            /// 電子申請協力会社タブ.
            /// </summary>
            ESiteCooperation    = 3,

            /// <summary>
            /// 設定タブ.
            /// </summary>
            Settings            = 4,
        };

        /// <summary>
        /// 電子申請協力会社タブのコントロールのインデックス.
        /// </summary>
        private enum ESiteCooperationTabCtrlsIdxEnum
        {
            /// <summary>
            /// Zero means no control on this tab is selected, so real entries start at 1.
            /// Renumbering would shift every index that is stored or compared elsewhere.
            /// </summary>
            NotSelected     = 0,

             /// <summary>
            /// 電子申請情報登録.
            /// </summary>
            DenshiEntry         = 1,

            /// <summary>
            /// 電子申請用ファイル.
            /// </summary>
            DenshiFile          = 2,

            /// <summary>
            /// 電子申請帳票按分.
            /// </summary>
            DenshiProrate       = 3,

            /// <summary>
            /// 電子申請へ遷移.
            /// </summary>
            LinkESite           = 4,

            /// <summary>
            /// 建退共システムへ遷移.
            /// </summary>
            LinkKentaikyo       = 5,

            /// <summary>
            /// CCUSシステムへ遷移.
            /// </summary>
            LinkCcus            = 6
        };

        /// <summary>
        /// 電子申請用ファイルタブのセカンドコントロールのインデックス.
        /// </summary>
        private enum ESiteCooperationTabSecondDenshiFileCtrlsIdxEnum
        {
            /// <summary>
            /// 未選択.
            /// </summary>
             NotSelected = 0,

            /// <summary>
            /// 電子申請ファイル作成.
            /// </summary>
             CreateFile = 1,

            /// <summary>
            /// 建退共電子申請ファイル作成.
            /// </summary>
             CreateFile2 = 2,

            /// <summary>
            /// 建退共調査回答ファイル作成.
            /// </summary>
             ConfirmError = 3,

            /// <summary>
            /// 電子申請ファイル作成「未入力工事」.
            /// </summary>
             CreateFileMikanyuConstruction = 4,

            /// <summary>
            /// 電子申請ファイル作成「未入力就労履歴」.
            /// </summary>
             CreateFileMikanyWorkingHistory = 5
        };

        /// <summary>
        /// 電子申請帳票按分タブのセカンドコントロールのインデックス.
        /// </summary>
        private enum ESiteCooperationTabSecondProrateCtrlsIdxEnum
        {
            /// <summary>
            /// 未選択.
            /// </summary>
            NotSelected = 0,

            /// <summary>
            /// CCUS按分.
            /// </summary>
            CcusProration = 1,

            /// <summary>
            /// JV按分.
            /// </summary>
            JvProrate = 2,

            /// <summary>
            /// 工事別按分.
            /// </summary>
            Construction = 3,

            /// <summary>
            /// 就労者別按分.
            /// </summary>
            WorkingHistory = 4,
        };

        /// <summary>
        /// 設定タブのコントロールのインデックス.
        /// </summary>
        private enum SettingsTabCtrlsIdxEnum
        {
            /// <summary>
            /// As on the electronic-application tab, zero is kept for no selection and the settings
            /// entries count from 1. Keep new members after the existing ones so the current values
            /// stay unchanged.
            /// </summary>
            NotSelected         = 0,

             /// <summary>
            /// 各種アプリケーション設定.
            /// </summary>
            SettingMenu         = 1,

            /// <summary>
            /// 報告作成履歴.
            /// </summary>
            FileHistory         = 2,

            /// <summary>
            /// バックアップ.
            /// </summary>
            Backup              = 3,

            /// <summary>
            /// データ連携.
            /// </summary>
            ShareData           = 4,

            /// <summary>
            /// 会員データ連携.
            /// </summary>
            MemberData           = 5
        };

        #endregion
    }
}
