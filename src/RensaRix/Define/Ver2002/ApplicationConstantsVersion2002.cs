/*
 * Holds the fixed executable name, a file-dialog filter in label|pattern form, the two minimum
 * versions that allow migration, and backslash-separated relative paths.
 */
namespace RensaRix.Define.Ver2002
{
    internal class ApplicationConstantsVersion2002
    {

        /// <summary>
        /// 起動時コマンド
        /// </summary>
        public const string StartExecFileName = "就労実績報告作成ツール.exe";

        /// <summary>
        /// 起動時ファイル名のフィルタ条件
        /// </summary>
        public const string FilterPhrase = "実行ファイル|就労実績報告作成ツール.exe";

        /// <summary>
        /// 更新が出来る最古の面接官ツールバージョン
        /// </summary>
        public const string MigrationEnableVersion1 = "1.0.3.147";
        public const string MigrationEnableVersion2 = "1.0.5.149";

        public const string F45Exe = @"f45.exe";
        public const string WinDirSeparater = @"\";
        /// <summary>
        /// The relative paths carry no leading separator, so they can follow WinDirSeparater or be
        /// passed to Path.Combine.
        /// </summary>
        public const string F45RelationalPath = @"app\system\f45.exe";
        public const string SettingXmlFileRelationalPath = @"appdata\setting\setting.xml";
        public const string IndexDirRelationalPath = @"appdata\index";
    }
}
