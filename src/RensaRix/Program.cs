/*
 * Runs the checks that must pass before the main form opens, in a fixed order, then runs the form
 * until it closes. First it finds the top directory two levels above the executable, creates the
 * working directories, reads or creates the settings file and configures logging. It then refuses
 * to start when a second instance, a Japanese-era calendar setting or another copy of the tool in
 * an ancestor folder is found. An unsupported OS or a near expiry only shows a warning. One named
 * mutex, held from the duplicate-launch check to the end of Main, is what blocks a second
 * instance.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using RensaRix.Common;
using RensaRix.Define;
using BrisaTra;

using static RensaRix.Define.ApplicationSettingOperation;

namespace RensaRix
{
    static class Program
    {
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Runs before any logging call, because this step is what configures the log file;
            // when it fails, the user has already seen message E0003.
            if (!InitializeDirectoriesAndCreateLogFile())
            {
                return;
            }

            NLogger.Info("Application Start." + " Version " + ApplicationCommon.GetProductVersion());
            // Logs an MD5 hash of the machine name, so the raw name does not appear in the log.
            NLogger.Info("PC " + BrisaTra.Util.GetMd5(Environment.MachineName));

            // Sends unhandled UI-thread exceptions to a handler that reports them and shuts the
            // application down.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            NLogger.Info("-> Program.Main 0100");

            if (!ApplicationCommon.CanUseApplication())
            {
                return;
            }

            // The name is the product name, so every running copy of this application opens the
            // same system-wide mutex.
            Mutex mutex = new Mutex(false, Application.ProductName);
            NLogger.Info("-> Program.Main 0200");

            // ミューテックスの所有権を要求する
            if (!mutex.WaitOne(0, false))
            {
                // 要求に失敗したということは、既に起動している
                NLogger.Info("-> Program.Main 0201 exit");
                ApplicationCommon.MessageBoxError("二重起動はできません。");
                // Keeps the mutex reachable until this point, so it cannot be collected while
                // still needed.
                GC.KeepAlive(mutex);
                mutex.Close();
                return;
            }

            NLogger.Info("-> Program.Main 0300");

            // A Japanese-era calendar format stops startup here, before any form is shown.
            if (BrisaTra.Util.IsCalendarTypeJapaneseCalenderType())
            {
                NLogger.Info("-> Program.Main 0301 exit");
                ApplicationCommon.MessageBoxError("お使いのPCでは、日付の表示形式に「和暦」が設定されています。\n当アプリケーションは和暦設定でのご利用ができません。\nWindowsの設定画面を開き、日付の表示形式を「西暦」に変更してください。");
                GC.KeepAlive(mutex);
                mutex.Close();
                return;
            }

            NLogger.Info("-> Program.Main 0400");

            CheckOsVersion(); // 動作対象外でもアプリケーションを動かすため無条件で先に進む

            NLogger.Info("-> Program.Main 0500");

            // A true result means the user has already been told why, so Main only cleans up and
            // returns.
            if (IsExistAppOnUpperFolders())
            {
                NLogger.Info("-> Program.Main 0501 exit");
                GC.KeepAlive(mutex);
                mutex.Close();
                return;
            }

            NLogger.Info("-> Program.Main 0600");

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            NLogger.Info("-> Program.Main 0700");

            // Only shows a notice; startup goes on whatever the date is.
            CheckExpireTool();

            Application.Run(new View.Ver2108.InitializeForm());

            NLogger.Info("Main Application End.");
            // The mutex is owned here because WaitOne succeeded, so it can be released before it
            // is closed.
            mutex.ReleaseMutex();
            GC.KeepAlive(mutex);
            mutex.Close();
        }

        /// <summary>
        /// 予期せぬ例外処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // The finally block exits even if logging or the message box throws.
            try
            {
                Console.WriteLine(e);
                NLogger.Error(" Application_ThreadException : " + e.Exception.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId("E0001");
            }
            finally
            {
                Application.ExitThread();
                Application.Exit();
            }
        }

        /// <summary>
        /// OSチェック
        /// </summary>
        private static void CheckOsVersion()
        {
            // The version is a decimal, so 8.1 can be told apart from 8.
            decimal version = BrisaTra.Util.GetWindowsVersion();

            switch (version)
            {
                // Versions 0, 7, 8 and 8.1 show a warning; 10, 11 and any other value are only
                // logged.
                case 0:
                    NLogger.Info("-> Program.Main 0410");
                    ApplicationCommon.MessageBoxWarningOkOnly("お使いのOSは動作対象外です。\n最新のOS（Windows10 または Windows11 推奨）でご利用ください。");
                    break;
                case 7:
                    NLogger.Info("-> Program.Main 0420");
                    ApplicationCommon.MessageBoxWarningOkOnly("お使いのOS（Windows 7）は動作対象外です。\n最新のOS（Windows10 または Windows11 推奨）でご利用ください。");
                    break;
                case 8:
                    NLogger.Info("-> Program.Main 0430");
                    ApplicationCommon.MessageBoxWarningOkOnly("お使いのOS（Windows 8）は動作対象外です。\n最新のOS（Windows10 または Windows11 推奨）でご利用ください。");
                    break;
                case 8.1m:
                    NLogger.Info("-> Program.Main 0440");
                    ApplicationCommon.MessageBoxWarningOkOnly("お使いのOS（Windows 8.1）は動作対象外です。\n最新のOS（Windows10 または Windows11 推奨）でご利用ください。");
                    break;
                case 10:
                    NLogger.Info("-> Program.Main 0450");
                    break;
                case 11:
                    NLogger.Info("-> Program.Main 0460");
                    break;
                default:
                    NLogger.Info("-> Program.Main 0490");
                    break;
            }
        }

        /// <summary>
        /// 親フォルダーにアプリケーションがないか、チェックする
        /// </summary>
        /// <returns></returns>
        private static bool IsExistAppOnUpperFolders()
        {
            // The search starts at the top directory, two levels above the executable folder, and
            // walks upward from there.
            DirectoryInfo topDirectory = new DirectoryInfo(CommonTools.GetExecDirPath());
            int topDirectoryNestPath = 0;
            // The loop runs while 20 >= count and adds one after each clean level, so at most 21
            // ancestor folders are scanned before the "too deep" message.
            int topDirectoryNestMaxNumber = 20;

            try
            {
                // A missing parent throws here, which is reported as an unexpected error and stops
                // startup.
                topDirectory = topDirectory.Parent.Parent;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                ApplicationCommon.MessageBoxWarningOkOnly("フォルダーチェック中に予期しないエラーが発生しました。\n\nアプリケーションを終了します。");
                return true;
            }

            do
            {
                try
                {
                    // Reaching the root without a match returns false, so startup goes on.
                    topDirectory = topDirectory.Parent;
                    if (topDirectory == null)
                    {
                        return false;
                    }

                    FileInfo[] files = topDirectory.GetFiles();

                    foreach (FileInfo file in files)
                    {
                        // The name comparison is exact and case-sensitive.
                        if (file.Name.Equals("就労実績報告作成ツール.exe"))
                        {
                            ApplicationCommon.MessageBoxWarningOkOnly("就労実績報告作成ツールを保存したフォルダの上位に別の就労実績報告作成ツールが存在します。\n\n就労実績報告作成ツールを保存したフォルダを移動して再起動してください。");
                            ApplicationCommon.MessageBoxWarningOkOnly("アプリケーションを終了します。");
                            return true;
                        }
                    }

                    topDirectoryNestPath++;
                }
                catch (System.Security.SecurityException e)
                {
                    Console.WriteLine(e);
                    ApplicationCommon.MessageBoxWarningOkOnly("セキュリティ例外が発生しました。\n\nアプリケーションを終了します。");
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    ApplicationCommon.MessageBoxWarningOkOnly("フォルダーチェック中に予期しないエラーが発生しました。\n\nアプリケーションを終了します。");
                    return true;
                }
            } while (topDirectoryNestMaxNumber >= topDirectoryNestPath);

            // Reached only after the level limit runs out with no match and no root reached.
            ApplicationCommon.MessageBoxWarningOkOnly("フォルダー階層が多すぎます。\n\n別のフォルダーに移動して実行してください。");
            return true;
        }

        /// <summary>
        /// ディレクトリーの作成を行い、ログファイルも作成する
        /// </summary>
        /// <returns>処理を継続するか</returns>
        private static bool InitializeDirectoriesAndCreateLogFile()
        {
            string topDirectory = GetTopDirectory();
            // An empty string is how GetTopDirectory reports failure.
            if (topDirectory.Equals(""))
            {
                ApplicationCommon.MessageBoxErrorWithMessageId(null, "E0003");
                return false;
            }

            if (!CreateDirectories(topDirectory))
            {
                ApplicationCommon.MessageBoxErrorWithMessageId(null, "E0003");
                return false;
            }

            // The settings path is relative and is joined to the top directory; its DebugLogLevel
            // sets the log level.
            ApplicationSetting xml = ReadSettingXml(Path.Combine(topDirectory, ApplicationCommon.GetSettingDirectoryPath()));

            string logFileDirectoryPath = Path.Combine(topDirectory, ApplicationCommon.GetLogDirectoryPath());
            CommonTools.CreateNLoggerConfig(xml.DebugLogLevel, logFileDirectoryPath);
            return true;
        }

        /// <summary>
        /// 配布用ツールの利用期限が迫っていれば警告する
        /// </summary>
        private static void CheckExpireTool()
        {
            // The date is parsed with the current culture and then compared by calendar day only.
            DateTime expireDate = DateTime.Parse("2026/12/31 23:59:59"); // 有効期限を指定
            DateTime nowDate = DateTime.Now;
            DateTime displayBaseDate = nowDate.AddDays(30); // 何日前から警告を出すか
            // For expiry day D, a run on D-29 gives a base of D+1, and D < D+1 warns; a run on
            // D-30 gives D < D, so no warning. The notice appears from 29 days before expiry and
            // on every run after.
            if (expireDate.Date < displayBaseDate.Date)
            {
                string baseMessage = ApplicationCommon.GetMessageString("I0070");
                ApplicationCommon.MessageBoxInfoOkOnly(new Form(), string.Format(baseMessage, expireDate.ToShortDateString()));
            }
        }

        /// <summary>
        /// トップディレクトリーのパスを取得する
        /// </summary>
        /// <returns>トップディレクトリーのパス 取得できなかったら ブランクを返す</returns>
        public static string GetTopDirectory()
        {
            string exeDirectoryPath = "";
            try
            {
                // For an executable in X\Y\bin, the result is X; if either parent is missing, the
                // result is an empty string.
                exeDirectoryPath = new DirectoryInfo(CommonTools.GetExecDirPath()).Parent?.Parent?.FullName ?? "";
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return "";
            }

            return exeDirectoryPath;
        }

        /// <summary>
        /// Creates each configured directory under topDirectory; a directory that already exists is
        /// left as it is.
        /// </summary>
        public static bool CreateDirectories(string topDirectory)
        {
            try
            {
                // The first failure stops the loop and returns false; directories created before
                // it stay in place.
                foreach (var targetName in ApplicationCommon.GetDirectories())
                {
                    new DirectoryInfo(Path.Combine(topDirectory, targetName)).Create();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 設定ファイルを読み込み、アプリケーション設定をセットする
        /// </summary>
        /// <param name="settingDirectoryPath">ディレクトリパス</param>
        /// <returns>アプリケーション設定</returns>
        private static ApplicationSetting ReadSettingXml(string settingDirectoryPath)
        {
            string settingFilePath = Path.Combine(settingDirectoryPath, "setting.xml");

            // A missing file is first written with default values, so the read below always has a
            // file to open.
            if (!File.Exists(settingFilePath)) // 設定ファイルが存在しなければ、初期値で作成する
            {
                _ = new ApplicationSetting();
                CreateXmlFile(settingFilePath);
            }

            return ReadXmlFile(settingFilePath);
        }
    }
}
