namespace RensaRix.Define
{
    /// <summary>
    /// 画面共通の定義
    /// </summary>
    public static class Define
    {
        /// <summary>
        /// 移行画面へのデリゲート通知番号（Migration2103FormViewModel の通知番号。Migration2108Form と同じ番号）
        /// </summary>
        public enum DelegateEnum
        {
            /// <summary>ファイル確認OK</summary>
            MigrationSuccess = 1,

            /// <summary>ファイルが存在しない</summary>
            MigrationMessageFileNotFound = 12,

            /// <summary>ファイル名が正しくない</summary>
            MigrationMessageFileNameFormat = 13,

            /// <summary>移行対象外のバージョン</summary>
            MigrationMessageNotForMigration = 14,

            /// <summary>ファイル情報取得時のエラー</summary>
            MigrationMessageErrorGetFileInformation = 15,

            /// <summary>移行が正常に終了</summary>
            MigrationMessageCompleted = 80,

            /// <summary>移行失敗（エラーコードは DelegateString）</summary>
            ErrorProcess = 90,

            /// <summary>旧ファイルの削除失敗</summary>
            ErrorDeleteOldFile = 91,

            /// <summary>旧ファイルの削除完了</summary>
            DeleteOldFileDone = 99,

            /// <summary>移行元のデータを確認中</summary>
            MigrationMessageConfirm = 101,

            /// <summary>移行処理を実行中</summary>
            MigrationMessageMigration = 102,

            /// <summary>削除処理を実行中</summary>
            DeleteOldFilesRun = 103
        }
    }
}
