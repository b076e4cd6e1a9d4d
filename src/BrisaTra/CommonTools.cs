/*
 * Keeps at most one shared wait dialog and shows it modally over a caller's form, and also
 * supplies the executable's directory and rebuilds the NLog configuration at runtime. The Prepare
 * methods create the dialog and close any existing one first. The Open methods show it.
 * CloseWaitDialog closes it and clears the shared field. ShowDialog blocks the caller until the
 * dialog closes, so the close has to come from code that runs while the dialog is shown.
 */
using System;
using System.Windows.Forms;

namespace BrisaTra
{
    public class CommonTools
    {

        // ロガー
        static NLog.Logger
            NLogger = NLog.LogManager.GetCurrentClassLogger();

        // 待機ダイアログのフォームをシングルトンで
        public static WaitDialogForm WaitDialogFormInstance = null;

        //========================================
        // 待機ダイアログ準備
        //========================================
        public static void PrepareWaitDialog(String message = "")
        {
            // Closing first stops an earlier dialog from being left open with no field still
            // pointing at it.
            if (WaitDialogFormInstance != null) CloseWaitDialog();

            WaitDialogFormInstance = new WaitDialogForm(message);
        }

        //========================================
        // 待機ダイアログ準備(高さ可変)
        //========================================
        public static void PrepareWaitDialogRow(int height, String message = "")
        {
            if (WaitDialogFormInstance != null) CloseWaitDialog();

            WaitDialogFormInstance = new WaitDialogForm(message, height);
        }

        //========================================
        // 待機ダイアログ表示
        //========================================
        public static void OpenWaitDialog(Form form)
        {
            if (WaitDialogFormInstance == null) return;
            // Does nothing if no dialog was prepared; otherwise this call returns only after the
            // dialog has been closed.
            WaitDialogFormInstance.ShowDialog(form);   // モーダル
        }
        //========================================
        // 待機ダイアログ表示(文言をセットする)
        //========================================
        public static void OpenWaitDialog(Form form, String message)
        {
            // This overload always builds a fresh dialog with the given message, replacing any
            // dialog already prepared.
            PrepareWaitDialog(message);

            if (WaitDialogFormInstance == null) return;
            WaitDialogFormInstance.ShowDialog(form);   // モーダル
        }

        //========================================
        // 待機ダイアログ表示(高さ可変,文言をセットする)
        //========================================
        public static void OpenWaitDialogRow(Form form, String message, int height)
        {
            // Works like the message overload, but passes the height to the form constructor.
            PrepareWaitDialogRow(height, message);

            if (WaitDialogFormInstance == null) return;
            WaitDialogFormInstance.ShowDialog(form);   // モーダル
        }
        //========================================
        // 待機ダイアログの文言をセットする
        //========================================
        public static void SetMessageOnWaitDialog(String message)
        {
            // Needs a prepared dialog: with none, the field is null and this call throws.
            WaitDialogFormInstance.SetMessage(message);
        }

        //========================================
        // 待機ダイアログを閉じる
        //========================================
        public static void CloseWaitDialog()
        {
            if (WaitDialogFormInstance == null) return;

            WaitDialogFormInstance.CloseForm();
            // Clearing the field makes later Open calls without a message do nothing until Prepare
            // runs again.
            WaitDialogFormInstance = null;
        }

        //========================================
        // 実行パスを返す
        //========================================
        public static string GetExecDirPath()
        {
            // Uses the directory of the entry assembly's file, not the process's current working
            // directory.
            return (System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location));
        }

        //========================================
        // コンフィグ情報を渡して、Nloggerを再構築する
        //========================================
        public static void CreateNLoggerConfig(string debugLogLevel , string dirPath )
        {
            // The three arrays run in parallel by index. For example, the setting "3" is found at
            // index 3, which gives the file prefix "info" and the level LogLevel.Info.
            string[] DebugLogLevel = new string[] { "0", "1", "2", "3", "4", "5", "6" };
            string[] DebugLogLevel2 = new string[] { "off", "trace", "debug", "info", "warn", "error", "fatal" };
            NLog.LogLevel[] DebangLogLevel3 = new NLog.LogLevel[] {
                NLog.LogLevel.Off ,
                NLog.LogLevel.Trace ,
                NLog.LogLevel.Debug  ,
                NLog.LogLevel.Info  ,
                NLog.LogLevel.Warn ,
                NLog.LogLevel.Error ,
                NLog.LogLevel.Fatal
            };
 
            // ログレベル配列読み
            int debug_level = Array.IndexOf(DebugLogLevel, debugLogLevel);
            // Any string outside "0" to "6", including a level name such as "info", falls back to
            // index 0, which is Off.
            if (debug_level < 0) debug_level = 0;

            // NLogの設定読み込み
            var config = new NLog.Config.LoggingConfiguration();
            var consoleTarget = new NLog.Targets.ConsoleTarget("console");

            var fileTarget = new NLog.Targets.FileTarget("f");

            // nlogをテキスト確認する際に文字化けしないように
            fileTarget.Encoding = System.Text.Encoding.UTF8;

            // システムログをローテート設定を付けて出力１日１ファイル、それを１０世代保持
            fileTarget.FileName = System.IO.Path.Combine(dirPath, DebugLogLevel2[debug_level] + ".${date:format=yyyyMMdd}.log");
            fileTarget.Layout = "${longdate} [${threadid:padding=8}] [${uppercase:${level:padding=-5}}] ${callsite}() ${message} ${exception:format=tostring}";
            fileTarget.ArchiveEvery = NLog.Targets.FileArchivePeriod.Day;
            // With date numbering, {#} becomes the archive date in yyyyMMdd form, so archived
            // files follow the same prefix-and-date pattern as the live file. MaxArchiveFiles
            // keeps ten of them.
            fileTarget.ArchiveFileName = System.IO.Path.Combine(dirPath, DebugLogLevel2[debug_level] + ".{#}.log");
            fileTarget.ArchiveNumbering = NLog.Targets.ArchiveNumberingMode.Date;
            fileTarget.ArchiveDateFormat = "yyyyMMdd";
            fileTarget.MaxArchiveFiles = 10;

            config.AddTarget(consoleTarget);
            config.AddTarget(fileTarget);
            // The console and the file get the same minimum level. At index 0 that level is Off,
            // so neither target writes anything.
            config.LoggingRules.Add(new NLog.Config.LoggingRule("*", DebangLogLevel3[debug_level], consoleTarget));
            config.LoggingRules.Add(new NLog.Config.LoggingRule("*", DebangLogLevel3[debug_level], fileTarget));
            // Assigning the configuration replaces any earlier one and applies to loggers that
            // already exist, including the static NLogger.
            NLog.LogManager.Configuration = config;
        }

    }

}
