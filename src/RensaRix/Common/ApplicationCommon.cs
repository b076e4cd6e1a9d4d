/*
 * Collects static helpers for a Windows Forms application: a start-up expiry check, message
 * dialogs, relative storage folder paths, display strings for codes and names, cut-off period
 * lists, worker-code check-digit validation, SHA-256 hashing, network adapter address lookup and
 * temporary folder handling. Each message-ID dialog variant first loads its text with
 * GetMessageString and then hands it to the matching plain-text variant or to MessageBox.Show.
 * Every dialog passes the text through ReplaceNewLine and uses the assembly product name as its
 * caption, and the question dialogs also log the user's answer. The date helpers turn a date and a
 * cut-off day into a period through Util.GetCutoffDate. The class keeps no instance state; the
 * only shared field is the logger.
 */
namespace RensaRix.Common {
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Net.NetworkInformation;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using RensaRix.Model;
    using RensaRix.View.Helper;
    using BrisaTra;

    /// <summary>
    /// Application Common
    /// </summary>
    public class ApplicationCommon
    {

        /// <summary>
        /// One logger shared by the whole class: it records the expiry exit, failed code
        /// hyphenation, temporary-folder cleanup problems and the answers to question dialogs.
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>正常終了（エラーなし）</summary>
        public const int C_NO_ERROR = 0;

        /// <summary>
        /// アプリケーションを起動できるか
        /// </summary>
        /// <returns></returns>
        public static bool CanUseApplication()
        {
            // The limit is parsed with the current culture's rules and compared with the local
            // clock, so the check depends on the machine's time setting.
            DateTime limitDate = DateTime.Parse("2026/12/31 23:59:59");
            if (limitDate < DateTime.Now)
            {
                //使用不可
                string version = GetProductVersion();
                // By default the message shows only the date part of the limit.
                string limitDateStr = limitDate.ToShortDateString();
                //日付部分が同じなら
                if (limitDate.ToShortDateString() == DateTime.Today.ToShortDateString())
                {
                    // The time is added only when the limit falls on today, so a same-day expiry
                    // shows the exact moment it passed.
                    limitDateStr += " " + limitDate.ToShortTimeString();
                }
                // The exit is logged before the dialog, so the log entry exists even if the user
                // never closes the box.
                NLogger.Info("-> ApplicationCommon.CanUseApplication exit");
                MessageBoxError("使用可能期限が過ぎています。ご利用になれません。\n最新のアプリケーションをダウンロードしてください。\n\nVersion " + version + "\n\n有効期限 " + limitDateStr);
                // Environment.Exit ends the process with code 1 once the user dismisses the error
                // dialog.
                Environment.Exit(1);
                return false;
            }
            // Reached while the limit moment is still in the future.
            return true;
        }


        /// <summary>
        /// アプリケーションのバージョンを取得する
        /// </summary>
        /// <returns></returns>
        public static string GetProductVersion()
        {
            // Reads the product version from the file version resource of the executing assembly's
            // file on disk, not the assembly version attribute.
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            return versionInfo.ProductVersion;
        }

        /// <summary>
        /// アプリケーションの製品名を取得する
        /// </summary>
        /// <returns></returns>
        public static string GetAssemblyProductName()
        {
            object aPAttribute = Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyProductAttribute));
            // If the assembly has no AssemblyProductAttribute, GetCustomAttribute returns null and
            // reading Product throws NullReferenceException. This name is used as the caption of
            // every dialog in the class.
            return ((AssemblyProductAttribute)aPAttribute).Product;
        }

        /// <summary>
        /// メッセージIDに紐付けられたメッセージを取得する
        /// </summary>
        /// <param name="messageId"></param>
        /// <returns></returns>
        public static string GetMessageString(string messageId)
        {

            // Stays empty only if an exception is thrown, and that exception is rethrown, so the
            // parse below never sees an empty string from this path.
            string content = "";

            try
            {
                // The embedded XML is opened and read again on every call; nothing is cached. If
                // the resource name is not found the stream is null and the StreamReader
                // constructor throws ArgumentNullException, which the catch below rethrows.
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("RensaRix.Define.messages.xml");
                StreamReader sr = new StreamReader(stream, Encoding.UTF8);

                if (sr == null)
                {
                    throw new Exception("リソースを取得できない");
                }

                content = sr.ReadToEnd();

            }
            catch (Exception e)
            {
                // The error text goes only to the console, not to NLog; the bare throw keeps the
                // original stack trace.
                Console.WriteLine(e.Message);
                throw;
            }

            // Expects a root element named "messages" with one child element per ID, e.g. ID
            // "E001" reads the text of messages/E001. An unknown ID makes Element return null and
            // .Value throws NullReferenceException, and an ID that is not a valid XML name throws
            // while being converted to an XName.
            return XDocument.Parse(content).Element("messages").Element(messageId).Value;

        }

        /// <summary>
        /// Okのみ、メッセージ
        /// </summary>
        /// <param name="form"></param>
        /// <param name="messageId"></param>
        public static void MessageBoxInfoOkOnlyWithMessageId(Form form, string messageId)
        {

            // The raw text may contain literal backslash-n markers; MessageBoxInfoOkOnly turns
            // them into line breaks.
            string message = GetMessageString(messageId);
            MessageBoxInfoOkOnly(form, message);

        }

        /// <summary>
        /// YesNo、アイコン。はい or いいえ
        /// </summary>
        /// <param name="form"></param>
        /// <param name="messageId"></param>
        /// <returns></returns>
        public static DialogResult MessageBoxQuestionYesNoWithMessageId(Form form, string messageId)
        {

            string message = GetMessageString(messageId);
            // Shown directly rather than through MessageBoxQuestionYesNo so the log line can carry
            // the message ID.
            DialogResult result = MessageBox.Show(form, ReplaceNewLine(message), GetAssemblyProductName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // Logs the chosen button together with the ID and the text with its line breaks
            // removed.
            WriteLogQuestionMessageAndResult(result, message, messageId);
            return result;

        }

        /// <summary>
        /// Okのみ、警告メッセージ
        /// </summary>
        /// <param name="form"></param>
        /// <param name="messageId"></param>
        public static void MessageBoxWarningOkOnlyWithMessageId(Form form, string messageId)
        {

            // Same lookup as the other ID variants; the dialog is owned by the given form.
            string message = GetMessageString(messageId);
            ApplicationCommon.MessageBoxWarningOkOnly(form, message);

        }

        /// <summary>
        /// Okのみ、警告メッセージ
        /// </summary>
        /// <param name="messageId"></param>
        public static void MessageBoxWarningOkOnlyWithMessageId(string messageId)
        {

            // Ownerless variant, for callers that have no form at hand.
            string message = GetMessageString(messageId);
            ApplicationCommon.MessageBoxWarningOkOnly(message);

        }

        /// <summary>
        /// 警告メッセージIDの紐づくメッセージを表示
        /// OK / キャンセル
        /// </summary>
        /// <param name="messageId"></param>
        public static DialogResult MessageBoxWarningOkCancelWithMessageId(Form form, string messageId)
        {

            // Returns OK or Cancel from the warning dialog; this answer is not logged.
            string message = GetMessageString(messageId);
            return ApplicationCommon.MessageBoxWarningOkCancel(form, message);

        }

        /// <summary>
        /// Errorメッセージ
        /// </summary>
        /// <param name="form"></param>
        /// <param name="messageId"></param>
        public static void MessageBoxErrorWithMessageId(Form form, string messageId)
        {

            // Error dialog owned by the given form; the text comes from the embedded message XML.
            string message = GetMessageString(messageId);
            ApplicationCommon.MessageBoxError(form, message);

        }

        /// <summary>
        /// Errorメッセージ
        /// </summary>
        /// <param name="messageId"></param>
        public static void MessageBoxErrorWithMessageId(string messageId)
        {

            // Ownerless error dialog, used where no form is available.
            string message = GetMessageString(messageId);
            ApplicationCommon.MessageBoxError(message);

        }

        /// <summary>
        /// Okのみ、メッセージ表示
        /// </summary>
        /// <param name="message"></param>
        public static void MessageBoxInfoOkOnly(Form form, string message)
        {
            // Passing the owner form makes the dialog modal to that form and keeps it in front of
            // it.
            MessageBox.Show(form, ReplaceNewLine(message), GetAssemblyProductName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// ファイル出力の結果を通知する（情報メッセージで表示）
        /// </summary>
        public static void ShowOutputMessageToastNotification(Form form, string message)
        {
            // Despite its name this shows a blocking modal information dialog, not a toast; the
            // caller waits until the user presses OK.
            MessageBoxInfoOkOnly(form, message);
        }

        /// <summary>
        /// YesNo、メッセージ表示
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult MessageBoxQuestionYesNo(Form form, string message)
        {
            // Modal Yes/No question owned by the form.
            DialogResult result = MessageBox.Show(form, ReplaceNewLine(message), GetAssemblyProductName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // No message ID is known here, so the log line has an empty ID field.
            WriteLogQuestionMessageAndResult(result, message);
            return result;
        }

        /// <summary>
        /// Okのみ、警告メッセージ表示
        /// </summary>
        /// <param name="message"></param>
        public static void MessageBoxWarningOkOnly(Form form, string message)
        {
            // MessageBoxIcon.Exclamation and MessageBoxIcon.Warning share the same enum value, so
            // all warning variants show the same icon.
            MessageBox.Show(form, ReplaceNewLine(message), GetAssemblyProductName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Okのみ、警告メッセージ表示
        /// </summary>
        /// <param name="message"></param>
        public static void MessageBoxWarningOkOnly(string message)
        {
            // Without an owner, WinForms uses the currently active window as the parent.
            MessageBox.Show(ReplaceNewLine(message), GetAssemblyProductName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// OK/キャンセル、警告メッセージ
        /// </summary>
        /// <param name="message"></param>
        /// <returns>DialogResult</returns>
        public static DialogResult MessageBoxWarningOkCancel(Form form, string message)
        {
            // The caller must check for DialogResult.OK; closing the box with the window's close
            // button returns Cancel.
            return MessageBox.Show(form, ReplaceNewLine(message), GetAssemblyProductName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Errorメッセージ
        /// </summary>
        /// <param name="message"></param>
        public static void MessageBoxError(Form form, string message)
        {
            // Error icon with a single OK button, owned by the given form.
            MessageBox.Show(form, ReplaceNewLine(message), GetAssemblyProductName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Errorメッセージ
        /// </summary>
        /// <param name="message"></param>
        public static void MessageBoxError(string message)
        {
            // Ownerless error dialog; CanUseApplication uses this form before any window exists.
            MessageBox.Show(ReplaceNewLine(message), GetAssemblyProductName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// Yes No Cancel
        /// </summary>
        /// <param name="form"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult MessageBoxQuestionYesNoCancel(Form form, string message)
        {
            // Closing the dialog through the title bar returns Cancel, and that is what gets
            // logged.
            DialogResult result = MessageBox.Show(form, ReplaceNewLine(message), GetAssemblyProductName(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            WriteLogQuestionMessageAndResult(result, message);
            return result;
        }

        /// <summary>
        /// Yes No Cancel
        /// </summary>
        /// <param name="form"></param>
        /// <param name="messageId"></param>
        /// <returns></returns>
        public static DialogResult MessageBoxQuestionYesNoCancelWithMessageId(Form form, string messageId)
        {
            string message = GetMessageString(messageId);
            // Same as MessageBoxQuestionYesNoCancel, but the text comes from the message XML and
            // the ID is written to the log.
            DialogResult result = MessageBox.Show(form, ReplaceNewLine(message), GetAssemblyProductName(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            WriteLogQuestionMessageAndResult(result, message, messageId);
            return result;
        }

        /// <summary>
        /// 利用のディレクトリ一覧を作成する
        /// </summary>
        /// <returns></returns>
        public static List<string> GetDirectories()
        {

            // All entries are relative paths, so they resolve against the process's current
            // working directory when used. The export and import folders come after the iofiles
            // folder they sit in, so creating the folders in list order builds each parent first.
            List<string> Directorylist = new List<string>();

            //会社一覧
            Directorylist.Add(GetCompaniesDirecotryPath());
            //現場一覧
            Directorylist.Add(GetConstructionsDirecotryPath());
            //現場・作業者等Index
            Directorylist.Add(GetIndexDirecotryPath());
            //ログ
            Directorylist.Add(GetLogDirectoryPath());
            //設定ファイル
            Directorylist.Add(GetSettingDirectoryPath());
            //一時ファイル
            Directorylist.Add(GetTemporaryDirectoryPath());
            //操作ファイル
            Directorylist.Add(GetIoFilesDirectoryPath());
            //CSVエクスポート
            Directorylist.Add(GetExportDirectoryPath());
            //CSVインポート
            Directorylist.Add(GetImportDirectoryPath());

            // The sysfiles-based folders (postCode, office) are not part of this list.
            return Directorylist;
        }

        /// <summary>
        /// 会社の保存フォルダパスを戻します。
        /// </summary>
        /// <returns></returns>
        public static string GetCompaniesDirecotryPath()
        {
            // A relative path under "appdata", not the Windows per-user AppData folder; it depends
            // on the current directory at the time of use.
            return Path.Combine("appdata", "companies");
        }

        /// <summary>
        /// 現場の保存フォルダパスを戻します。
        /// </summary>
        /// <returns></returns>
        public static string GetConstructionsDirecotryPath()
        {
            return Path.Combine("appdata", "constructions");
        }

        /// <summary>
        /// インデックスの保存フォルダパスを戻します。
        /// </summary>
        /// <returns></returns>
        public static string GetIndexDirecotryPath()
        {
            return Path.Combine("appdata", "index");
        }

        /// <summary>
        /// ログファイルの保存フォルダパスを戻します
        /// </summary>
        /// <returns></returns>
        public static string GetLogDirectoryPath()
        {
            return Path.Combine("appdata", "logs");
        }


        /// <summary>
        /// 設定ファイルの保存フォルダパスを戻します
        /// </summary>
        /// <returns></returns>
        public static string GetSettingDirectoryPath()
        {
            return Path.Combine("appdata", "setting");
        }

        /// <summary>
        /// 一時ファイルの保存フォルダパスを戻します
        /// </summary>
        /// <returns></returns>
		public static string GetTemporaryDirectoryPath()
        {
            return Path.Combine("appdata", "temp");
        }

        /// <summary>
        /// 操作ファイルの保存フォルダパスを戻します
        /// </summary>
        /// <returns></returns>
        public static string GetIoFilesDirectoryPath()
        {
            return Path.Combine("appdata", "iofiles");
        }

        /// <summary>
        /// システムファイルの保存フォルダパスを戻します
        /// </summary>
        /// <returns></returns>
        public static string GetSysFilesDirectoryPath()
        {
            // Starts from the executable folder returned by BrisaTra.CommonTools.GetExecDirPath.
            DirectoryInfo dif = new DirectoryInfo(BrisaTra.CommonTools.GetExecDirPath());
            // Only the last path segment is kept, not the full path.
            string strSysFilesDirectoryPath = dif.Name;

            //親がある場合
            if (dif.Parent != null)
            {
                // With a parent folder, its name replaces the executable folder's name, e.g. an
                // executable folder of C:\apps\RensaRix\bin gives "RensaRix".
                strSysFilesDirectoryPath = dif.Parent.Name;
            }
            // The result is a relative path such as "RensaRix\sysfiles", resolved against the
            // current working directory.
            return Path.Combine(strSysFilesDirectoryPath, "sysfiles");
        }

        /// <summary>
        /// 郵便番号ファイル保存先フォルダ取得
        /// </summary>
        /// <returns></returns>
        public static string GetPostCodeDirectoryPath()
        {
            // Built on GetSysFilesDirectoryPath, so it is a relative path as well.
            return Path.Combine(GetSysFilesDirectoryPath(), "postCode");
        }

        /// <summary>
        /// 事業所コードファイル保存先フォルダ取得
        /// </summary>
        /// <returns></returns>
        public static string GetOfficeDirectoryPath()
        {
            // The office code files sit next to postCode under the same sysfiles base.
            return Path.Combine(GetSysFilesDirectoryPath(), "office");
        }

        /// <summary>
        /// エクスポートファイル保存先フォルダ取得
        /// </summary>
        /// <returns></returns>
        public static string GetExportDirectoryPath()
        {
            // Gives appdata\iofiles\export.
            return Path.Combine(GetIoFilesDirectoryPath(), "export");
        }

        /// <summary>
        /// インポートファイル保存先フォルダ取得
        /// </summary>
        /// <returns></returns>
        public static string GetImportDirectoryPath()
        {
            // Gives appdata\iofiles\import.
            return Path.Combine(GetIoFilesDirectoryPath(), "import");
        }


        /// <summary>
        /// フォームの初期サイズを設定する
        /// </summary>
        /// <param name="form"></param>
        public static void SetDefaultWindowSize(Form form)
        {
            // Sets the size to 1280 by 700 pixels.
            form.Size = new Size(1280, 700);
            // The minimum width equals the default width, so the user can shrink the window only
            // in height, down to 300 pixels.
            form.MinimumSize = new Size(1280, 300);
        }

        /// <summary>
        /// 共済契約者・支部の支部人保健者コードと名称を取得する
        /// </summary>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <param name="branchCode"></param>
        /// <param name="kyosaiKeiyakuName"></param>
        /// <param name="companyNameAlias"></param>
        /// <param name="isUseAlias"></param>
        /// <returns></returns>
        public static string GetCompanyCodeAndName(string kyosaiKeiyakuCode, string branchCode, string kyosaiKeiyakuName, string companyNameAlias, bool isUseAlias)
        {
            //エイリアス使用時は、エイリアスが設定されている場合はそちらを使用する。
            string strBodyCompanyName = kyosaiKeiyakuName;
            // The alias wins only when aliases are on and the alias is not blank after trimming; a
            // null alias counts as blank.
            if (isUseAlias)
            {
                if ((companyNameAlias ?? "").Trim() != "")
                {
                    strBodyCompanyName = companyNameAlias;
                }
            }

            // Parts are joined with single spaces and not trimmed, e.g. code "1001234", branch
            // "01", name "A" gives "1001234 01 A"; an empty code leaves a leading space.
            return kyosaiKeiyakuCode + " " + branchCode + " " + strBodyCompanyName;
        }

        /// <summary>
        /// 共済契約者・支部の支部人保健者コードと名称を取得する
        /// </summary>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <param name="branchCode"></param>
        /// <param name="kyosaiKeiyakuName"></param>
        /// <param name="companyNameAlias"></param>
        /// <param name="isUseAlias"></param>
        /// <returns></returns>
        public static string GetCompanyCodeAndName(string kyosaiKeiyakuCode, string branchCode, string kyosaiKeiyakuName, string companyNameAlias, string corporateNumber, string branchBusinessCode, bool isUseAlias, bool showBranchBusinessCode = false)
        {
            //エイリアス使用時は、エイリアスが設定されている場合はそちらを使用する。
            string strBodyCompanyName = kyosaiKeiyakuName;
            // Same alias rule as the shorter overload.
            if (isUseAlias)
            {
                if ((companyNameAlias ?? "").Trim() != "")
                {
                    strBodyCompanyName = companyNameAlias;
                }
            }
            // Any non-empty corporate number replaces the code with the text 未加入, whatever code
            // was passed.
            if (!string.IsNullOrEmpty(corporateNumber))
            {
                kyosaiKeiyakuCode = "未加入";
            }

            string resStr = "";
            // The branch business code is shown between the branch code and the name only when
            // asked for.
            if (showBranchBusinessCode)
            {
                resStr = kyosaiKeiyakuCode + " " + branchCode + " " + branchBusinessCode + " " + strBodyCompanyName;
            }
            else
            {
                resStr = kyosaiKeiyakuCode + " " + branchCode + " " + strBodyCompanyName;
            }

            // Trim removes the outer spaces left when the leading or trailing parts are empty;
            // inner double spaces from empty middle parts stay.
            return resStr.Trim();
        }

        /// <summary>
        /// 現場コードと現場名を取得する
        /// </summary>
        /// <param name="constructionCode"></param>
        /// <param name="constructionName"></param>
        /// <param name="constructionNameAlias"></param>
        /// <param name="isUseAlias"></param>
        /// <returns></returns>
        public static string GetConstructionCodeAndName(string constructionCode, string constructionName, string constructionNameAlias, bool isUseAlias, string applicationConstructionCode)
        {
            //エイリアス使用時は、エイリアスが設定されている場合はそちらを使用する。
            string strConstructionName = constructionName;
            // Alias choice works as in GetCompanyCodeAndName.
            if (isUseAlias)
            {
                if ((constructionNameAlias ?? "").Trim() != "")
                {
                    strConstructionName = constructionNameAlias;
                }
            }

            string strConstructionCode = constructionCode;
            // A non-empty applicationConstructionCode replaces the construction code in the
            // output.
            if (!string.IsNullOrEmpty(applicationConstructionCode))
            {
                strConstructionCode = applicationConstructionCode;
            }


            // e.g. code "C01" with name "X" gives "C01 X".
            return strConstructionCode + " " + strConstructionName;
        }

        /// <summary>
        /// 工期から作業年月（単月）を取得する
        /// </summary>
        /// <param name="baseDate"></param>
        /// <param name="cutoffDate"></param>
        /// <param name="startingDate"></param>
        /// <param name="completionDate"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        public static void GetMonthInCutoffDateWithPeriodOfConstruction(DateTime baseDate, string cutoffDate, string startingDate, string completionDate, out string startDate, out string endDate)
        {
            // Both dates are nullable; the branches below treat a null start date as "no start
            // date" and a null completion date as an open-ended construction period.
            DateTime? dtStartingDate = Util.FormatDateTimeFromString(startingDate);
            DateTime? dtCompletionDate = Util.FormatDateTimeFromString(completionDate);

            //基準日付が着工日より前
            if (baseDate < dtStartingDate && dtStartingDate != null)
            {
                // The base date is before the start date, so the period that Util.GetCutoffDate
                // computes from the start date is used. When the start date is null the lifted
                // comparison is false and this branch is skipped. cutoffDate must be numeric or
                // int.Parse throws FormatException.
                Util.GetCutoffDate(dtStartingDate.Value, int.Parse(cutoffDate), out DateTime fromDate, out DateTime toDate);
                startDate = Util.FormatDateTimeFromDateTime(fromDate);
                endDate = Util.FormatDateTimeFromDateTime(toDate);
            }
            else if (dtCompletionDate == null)
            {
                // With no completion date, the period is computed from the base date itself.
                Util.GetCutoffDate(baseDate, int.Parse(cutoffDate), out DateTime fromDate, out DateTime toDate);
                startDate = Util.FormatDateTimeFromDateTime(fromDate);
                endDate = Util.FormatDateTimeFromDateTime(toDate);
            }
            else
            {
                //基準日付が完工日を過ぎているなら、完工日を基準日付にする
                if (dtCompletionDate != null && dtCompletionDate.Value < baseDate)
                {
                    // The base date is after the completion date, so the period is computed from
                    // the completion date instead.
                    Util.GetCutoffDate(dtCompletionDate.Value, int.Parse(cutoffDate), out DateTime fromDate, out DateTime toDate);
                    startDate = Util.FormatDateTimeFromDateTime(fromDate);
                    endDate = Util.FormatDateTimeFromDateTime(toDate);
                }
                else
                {
                    // The base date lies within the construction period, so the period comes from
                    // the base date.
                    Util.GetCutoffDate(baseDate, int.Parse(cutoffDate), out DateTime fromDate, out DateTime toDate);
                    startDate = Util.FormatDateTimeFromDateTime(fromDate);
                    endDate = Util.FormatDateTimeFromDateTime(toDate);
                }
            }
        }

        /// <summary>
        /// 締日からドロップダウンリストのデータ一覧を返す
        /// </summary>
        /// <param name="baseDate"></param>
        /// <param name="cutoffDay"></param>
        /// <param name="startingDate"></param>
        /// <param name="completionDate"></param>
        /// <param name="isIsolation"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetCutoffDateListForDropDownList(DateTime baseDate, string cutoffDay, string startingDate, string completionDate, bool isIsolation = false)
        {
            // Keys are period end dates and values are display texts; insertion order is the order
            // the periods are generated.
            Dictionary<string, string> resultDic = new Dictionary<string, string>();

            // Parsed the same way as in GetMonthInCutoffDateWithPeriodOfConstruction.
            DateTime? dtStartingDate = Util.FormatDateTimeFromString(startingDate);
            DateTime? dtCompletionDate = Util.FormatDateTimeFromString(completionDate);

            // Placeholder values; every path that reaches the loop overwrites all four.
            DateTime fromDateLoopStart = DateTime.Today;
            DateTime toDateLoopStart = DateTime.Today;
            DateTime fromDateLoopEnd = DateTime.Today;
            DateTime toDateLoopEnd = DateTime.Today;

            //基準日付が着工日より前
            if (dtStartingDate == null || baseDate < dtStartingDate)
            {
                //ループ処理しない場合、戻る
                return resultDic;
            }

            //まずは着工日から
            if (dtCompletionDate == null)
            {
                //開始 着工日
                Util.GetCutoffDate(dtStartingDate.Value, int.Parse(cutoffDay), out fromDateLoopStart, out toDateLoopStart);
                //終了 基準日
                Util.GetCutoffDate(baseDate, int.Parse(cutoffDay), out fromDateLoopEnd, out toDateLoopEnd);
            }
            else
            {
                //基準日付が完工日を過ぎているなら、完工日を基準日付にする
                if (dtCompletionDate != null && dtCompletionDate.Value < baseDate)
                {
                    //開始 着工日
                    Util.GetCutoffDate(dtStartingDate.Value, int.Parse(cutoffDay), out fromDateLoopStart, out toDateLoopStart);
                    //終了 基準日
                    Util.GetCutoffDate(dtCompletionDate.Value, int.Parse(cutoffDay), out fromDateLoopEnd, out toDateLoopEnd);
                }
                else
                {
                    //開始 着工日
                    Util.GetCutoffDate(dtStartingDate.Value, int.Parse(cutoffDay), out fromDateLoopStart, out toDateLoopStart);
                    //終了 基準日
                    Util.GetCutoffDate(baseDate, int.Parse(cutoffDay), out fromDateLoopEnd, out toDateLoopEnd);
                }
            }

            //ループする。
            int iCutoffDay = int.Parse(cutoffDay);
            int i = 0;
            // Loops while the current period's start is on or before both the base date and the
            // end of the last period. The first period is the one computed from the start date,
            // and the last one comes from the base date or from the completion date when the base
            // date is past it.
            while (!(baseDate < fromDateLoopStart || toDateLoopEnd < fromDateLoopStart))
            {
                // Each key is the period's end date in the format Util.FormatDateTimeFromDateTime
                // produces.
                string key = Util.FormatDateTimeFromDateTime(toDateLoopStart);
                string val = Util.FormatDateTimeFromDateTime(fromDateLoopStart);
                // In isolation mode the value is only the start date; otherwise it is "start ～
                // end", the form IsRangeDuringAmendmentDateIncludesForSelectableSpanCombo splits
                // on.
                if (!isIsolation)
                {
                    val = val + " ～ " + key;
                }

                // Dictionary.Add throws ArgumentException if two periods produce the same end-date
                // key.
                resultDic.Add(key, val);

                i++;

                // The next period is computed from the day after the current end, so successive
                // entries follow each other with no gap.
                Util.GetCutoffDate(toDateLoopStart.AddDays(1), iCutoffDay, out fromDateLoopStart, out toDateLoopStart);
            }

            // Empty when the start date is missing or the base date is before it, since the method
            // returns before the loop.
            return resultDic;
        }

        /// <summary>
        /// 現在日時を取得する YYYYMMDDHHmmss
        /// </summary>
        /// <returns></returns>
        public static string GetNowYmdhmsShort()
        {
            DateTime dtNow = DateTime.Now;
            // Fourteen digits in local time: four for the year, then two each for month, day, hour
            // (24-hour clock), minute and second.
            return dtNow.ToString("yyyyMMddHHmmss");
        }

        /// <summary>
        /// Gridの自動リサイズを停止する
        /// </summary>
        /// <param name="grid"></param>
        public static void StopAutoSize(DataGridView grid)
        {
            // Turns off automatic column and row sizing and header height resizing, so the grid
            // does not recalculate sizes when data changes.
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        }

        /// <summary>
        /// 7桁の郵便番号を表示用文字列に変更する
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string Str2PostalStr(string str)
        {
            // Anything that is not exactly seven characters, including null and empty input, gives
            // an empty string rather than the input.
            string resStr = "";
            if (!string.IsNullOrEmpty(str))
            {
                //定型なら想定の形式に変更する
                if (str.Length == 7)
                {
                    // Splits 3+4, e.g. "1234567" becomes "123-4567"; the characters are not
                    // checked to be digits.
                    resStr = string.Format("{0}-{1}", str.Substring(0, 3), str.Substring(3, 4));
                }
            }

            return resStr;
        }

        /// <summary>
        /// 共済契約者番号にハイフンを付ける
        /// </summary>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <returns></returns>
        public static string GetKyosaiKeiyakuCodeWithHyphen(string kyosaiKeiyakuCode)
        {
            // A null code throws NullReferenceException here; any length other than seven is
            // returned unchanged.
            if (kyosaiKeiyakuCode.Length == 7)
            {
                //100xxxxを想定
                if (kyosaiKeiyakuCode.Substring(0, 3) == "100")
                {
                    // Codes starting with "100" get the 3-4 split, e.g. "1001234" becomes
                    // "100-1234".
                    return Str2PostalStr(kyosaiKeiyakuCode);
                }
                //99は2-5を想定
                else
                {
                    // A first pair that does not parse as a number is logged and the code is
                    // returned unchanged.
                    if (!int.TryParse(kyosaiKeiyakuCode.Substring(0, 2), out int iMaster))
                    {
                        NLogger.Error($"-> ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen kyosaiKeiyakuCode = {kyosaiKeiyakuCode}");
                        return kyosaiKeiyakuCode;
                    }
                    // First two digits of 00 or 51 to 99 get a 2-5 split, e.g. "9912345" becomes
                    // "99-12345"; 01 to 50 (other than the "100" prefix) is returned unchanged,
                    // e.g. "4512345".
                    if (iMaster == 0 || (51 <= iMaster && iMaster <= 99))
                    {
                        return $"{kyosaiKeiyakuCode.Substring(0, 2)}-{kyosaiKeiyakuCode.Substring(2, 5)}";
                    }
                    else
                    {
                        return kyosaiKeiyakuCode;
                    }
                }
            }
            else
            {
                return kyosaiKeiyakuCode;
            }
        }

        /// <summary>
        /// 作業者番号のチェック
        /// </summary>
        /// <param name="workerCode"></param>
        /// <returns></returns>
        public static bool CheckWorkerCode(string workerCode, bool isDigit10 = false)
        {
            // Weights for every digit except the last (check) digit: eight for the 9-digit form,
            // nine for the 10-digit form.
            int[] weightOfDigit9 = new int[] { 9, 8, 7, 6, 5, 4, 3, 2 };
            int[] weightOfDigit10 = new int[] { 9, 8, 7, 6, 5, 4, 3, 2, 1 };

            //全角半角スペース除去
            workerCode = workerCode.Trim();

            //入力チェック
            string pattern;
            int[] weight;
            // A 9-digit code passes only when isDigit10 is false and a 10-digit code only when it
            // is true; any other length fails.
            switch (workerCode.Length)
            {
                case 9:
                    if (isDigit10) return false;
                    // The first two digits must be 01 to 47 and all remaining characters must be
                    // ASCII digits.
                    pattern = "^(0[1-9]|[1-3][0-9]|4[0-7])[0-9]{7}$";
                    weight = weightOfDigit9;
                    break;
                case 10:
                    if (!isDigit10) return false;
                    pattern = "^(0[1-9]|[1-3][0-9]|4[0-7])[0-9]{8}$";
                    weight = weightOfDigit10;
                    break;
                default:
                    return false;
            }

            // The regex also stops non-digits from reaching int.Parse in the loop below.
            if (!Regex.IsMatch(workerCode, pattern))
            {
                return false;
            }

            //チェックディジット
            int sumResult = 0;
            // Multiplies each digit except the last by its weight. For "012345679", the products
            // of 0 to 7 with weights 9 to 2 are 0+8+14+18+20+20+18+14=112.
            for (int i = 0; i < workerCode.Length - 1; i++)
            {
                int code = int.Parse(workerCode.Substring(i, 1));
                sumResult = sumResult + (weight[i] * code);
            }

            // Eleven minus the remainder: 112 mod 11 is 2, so the check digit is 9 and "012345679"
            // passes.
            int checkDigit = 11 - (sumResult % 11);
            // Remainders 1 and 0 give 10 and 11, which become 0 and 1 so the check digit stays a
            // single digit.
            if (checkDigit >= 10)
            {
                checkDigit = checkDigit - 10;
            }

            // Compares the check digit with the last character as text.
            if (workerCode.Substring(workerCode.Length - 1, 1) != checkDigit.ToString())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 行番号列がある場合、レコード行番号の列に連番で行番号を設定する
        /// </summary>
        /// <param name="gridView"></param>
        public static void SetGridViewLineNumberColumns(DataGridView gridView)
        {
            // Finds the first column whose header text is exactly 行番号; the match depends on the
            // visible header text, not on the column name.
            DataGridViewColumn lineNumberColumn = gridView.Columns.Cast<DataGridViewColumn>().Where(x => x.HeaderText == "行番号")
                    .Select(x => x).FirstOrDefault();
            // Grids without such a column are left untouched.
            if (lineNumberColumn == null)
            {
                return;
            }

            foreach (DataGridViewRow gridRow in gridView.Rows)
            {
                // Numbers start at 1 and follow each row's current position, so calling this again
                // after sorting or deleting renumbers the rows. When the grid allows adding rows,
                // its empty new row is part of Rows and gets a number too.
                gridRow.Cells[lineNumberColumn.Index].Value = gridRow.Index + 1;
            }
        }
        /// <summary>
        /// 日付文字列 ----> DateTime型変換関数(返却値はN)
        /// </summary>
        /// <param name="strDt">日付文字列</param>
        public static DateTime? String2DateTime(string strDt)
        {
            // Null and empty strings give null; anything else is converted by
            // DataExportFormModel.String2Date.
            return string.IsNullOrEmpty(strDt) ? null : DataExportFormModel.String2Date(strDt);
        }
        /// <summary>
        /// DateTime(空可) ----> 日付文字列変換関数
        /// </summary>
        /// <param name="dd">DateTime(空可)</param>
        public static string DateTime2String(DateTime? dd)
        {
            // The "/" in a custom format string is the current culture's date separator, so the
            // output uses slashes only under cultures that use them.
            return dd == null ? "" : ((DateTime)dd).ToString("yyyy/MM/dd");
        }

        /// <summary>
        /// 引数付きハッシュ
        /// </summary>
        /// <param name="lstHashSource">ハッシュ化する文字列</param>
        /// <returns></returns>
        public static string GetSHA256HashCode(List<string> lstHashSource)
        {
            // The parts are joined with no separator, so ["ab","c"] and ["a","bc"] give the same
            // hash; a null list throws.
            StringBuilder hashSource = new StringBuilder();
            foreach (string data in lstHashSource)
            {
                hashSource.Append(data);
            }

            // The text is hashed as UTF-8 bytes.
            byte[] bytHashSource = Encoding.UTF8.GetBytes(hashSource.ToString().ToCharArray());
            // SHA-256 gives 32 bytes.
            byte[] bytHashResult = new SHA256CryptoServiceProvider().ComputeHash(bytHashSource);

            StringBuilder sbHashResult = new StringBuilder();
            for (int i = 0; i < bytHashResult.Length; i++)
            {
                // Each byte becomes two uppercase hex digits, so the result is always 64
                // characters.
                sbHashResult.AppendFormat("{0:X2}", bytHashResult[i]);
            }

            return sbHashResult.ToString();
        }

        /// <summary>
        /// 物理アドレス取得メソッド
        /// </summary>
        /// <returns></returns>
        public static string GetPhysicalAddress()
        {
            // Returned only when no Ethernet or Wi-Fi adapter is found.
            string macAddress = "MAC_ADDRESS";

            //システムに登録されているネットワークインターフェース一覧を取得
            NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();

            // No interfaces at all gives null, which differs from the fallback string below.
            if (networkInterfaces == null || networkInterfaces.Length < 1) return null;

            foreach (NetworkInterface n in networkInterfaces)
            {
                //有線LANもしくは無線LANのみ
                if ((n.NetworkInterfaceType == NetworkInterfaceType.Ethernet) || (n.NetworkInterfaceType == NetworkInterfaceType.Wireless80211))
                {
                    // Only the first Ethernet or Wi-Fi adapter in enumeration order is used,
                    // whether it is up or down.
                    byte[] physicalAddress = n.GetPhysicalAddress().GetAddressBytes();

                    StringBuilder stringBuilder = new StringBuilder();
                    for (int i = 0; i < physicalAddress.Length; i++)
                    {
                        // Bytes are written as uppercase hex with no separators, so a 6-byte
                        // address gives 12 characters.
                        stringBuilder.Append(physicalAddress[i].ToString("X2"));     // MACアドレスを取得
                    }

                    // An adapter with no address bytes gives an empty string here rather than the
                    // fallback.
                    return stringBuilder.ToString();
                }
            }

            return macAddress;

        }


        /// <summary>
        /// RensaRixが作成した環境変数にある、一時ファイルを削除します
        /// </summary>
        public static void DeleteEnvTemporaryFilesAndFolders()
        {
            int iDeleteFileCount;
            int iDeleteFileErrCount;
            int iDeleteFolderCount;
            int iDeleteFolderErrCount;
            // The return value is the number of files and folders deleted, or -1 or -2, the two
            // codes the switch below logs.
            int iResult = Util.DeleteFilesAndFolders(GetEnvTemporaryFolderPath(), out iDeleteFileCount, out iDeleteFileErrCount, out iDeleteFolderCount, out iDeleteFolderErrCount);

            // The counts go only to the console; NLog receives only the two failure codes.
            Console.WriteLine("削除したファイル：" + iDeleteFileCount.ToString());
            Console.WriteLine("削除できなかったファイル：" + iDeleteFileErrCount.ToString());
            Console.WriteLine("削除したフォルダー：" + iDeleteFolderCount.ToString());
            Console.WriteLine("削除できなかったフォルダー：" + iDeleteFolderErrCount.ToString());
            Console.WriteLine("削除したファイルとフォルダーの合計：" + iResult.ToString());

            // -2 is logged as an unexpected error and -1 as a missing folder; a count of zero or
            // more is not logged.
            switch (iResult)
            {
                case -2:
                    NLogger.Error("予期しないエラーが発生しました。(GetEnvTemporaryFolderPath())");
                    break;
                case -1:
                    NLogger.Warn("環境変数にある一時フォルダーが存在しませんでした。(GetEnvTemporaryFolderPath())");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// RensaRixが作成した環境変数にある一時フォルダーのパスを取得する
        /// </summary>
        /// <param name="isIncludeSubFolder"></param>
        /// <returns></returns>
        public static string GetEnvTemporaryFolderPath(bool isIncludeSubFolder = false)
        {
            // A new Random is created on each call and used only when a subfolder name is needed.
            Random rnd = new Random();
            // The base is a "RensaRix" folder under the current user's temp path.
            string strPath = Path.Combine(Path.GetTempPath(), "RensaRix");

            // Without a subfolder, the result is the shared RensaRix folder under the user
            // temp path. That is the folder DeleteEnvTemporaryFilesAndFolders clears.
            if (!isIncludeSubFolder)
            {
                return strPath;
            }

            DateTime dtNow = DateTime.Now;
            // The subfolder name starts with the local time as 14 digits.
            string YMDHMS = dtNow.ToString("yyyyMMddHHmmss");
            // Next(9999) gives 0 to 9998. The number is appended without padding, so the name is
            // 15 to 18 characters long. The path is only built here, not created on disk.
            int randomInt = rnd.Next(9999);
            strPath = Path.Combine(strPath, YMDHMS + randomInt.ToString());

            return strPath;
        }

        /// <summary>
        /// 共済作業者番号にハイフンを付ける
        /// </summary>
        /// <param name="kyosaiWorkerCode"></param>
        /// <returns></returns>
        public static string GetKyosaiWorkerCodeWithHyphen(string kyosaiWorkerCode)
        {
            // Nine- and ten-digit codes get a hyphen after the first two characters, e.g.
            // "0112345678" becomes "01-12345678"; null throws NullReferenceException.
            if (kyosaiWorkerCode.Length == 9 || kyosaiWorkerCode.Length == 10)
            {
                //9桁または10桁を想定
                return $"{kyosaiWorkerCode.Substring(0, 2)}-{kyosaiWorkerCode.Substring(2)}";
            }
            else
            {
                // Other lengths are returned unchanged.
                return kyosaiWorkerCode;
            }
        }

        /// <summary>
        /// 着工日~完工日の範囲の値が適用改定日を含むかどうか
        /// 着工日~完工日のドロップダウン用
        /// </summary>
        /// <param name="comboStartDate">開始日用</param>
        /// <param name="comboEndDate">終了日用</param>
        /// <param name="cutOffDate"></param>
        /// <returns>
        /// true = 改定日を含む
        /// false 含まない
        /// </returns>
        public static bool IsRangeDuringAmendmentDateIncludesForStartDayEndDayCombo(ComboBoxHelper comboStartDate, ComboBoxHelper comboEndDate, string cutOffDate)
        {
            // The selected key must parse to a date; otherwise .Value throws
            // InvalidOperationException.
            var startDate = Util.FormatDateTimeFromString(comboStartDate.GetSelectedKey());
            // Uses the start of the period that contains the selected start date.
            Util.GetCutoffDate(startDate.Value, int.Parse(cutOffDate), out DateTime fromDateFromStartDate, out DateTime toDateFromStartDate);

            var endDate = Util.FormatDateTimeFromString(comboEndDate.GetSelectedKey());
            // Uses the end of the period that contains the selected end date, so the checked range
            // covers whole periods.
            Util.GetCutoffDate(endDate.Value, int.Parse(cutOffDate), out DateTime fromDateFromEndDate, out DateTime toDateFromEndDate);

            // The test itself is done by IsRangeDuringAmendmentDateIncludes.
            return IsRangeDuringAmendmentDateIncludes(fromDateFromStartDate, toDateFromEndDate);
        }

        /// <summary>
        /// 着工日~完工日の範囲の値が適用改定日を含むかどうか
        /// 締日期間指定ドロップダウン用
        /// </summary>
        /// <param name="comboSelectableSpan">締日　期間ドロップダウン</param>
        /// <param name="cutoffDay">締日</param>
        /// <returns>
        /// true = 改定日を含む
        /// false 含まない
        /// </returns>
        public static bool IsRangeDuringAmendmentDateIncludesForSelectableSpanCombo(ComboBoxHelper comboSelectableSpan, string cutoffDay)
        {
            // A cut-off day of "99" returns false before the combo value is read.
            if (cutoffDay == "99")
            {
                return false;
            }

            // Expects the "start ～ end" text built by GetCutoffDateListForDropDownList when
            // isIsolation is false.
            var selectedDateSpan = comboSelectableSpan.GetSelectedValue();

            // Both sides are taken around the ～ and their slashes are removed before parsing.
            // Without a ～, First and Last both return the whole text, so the range is a single
            // date.
            var fromDate = selectedDateSpan.Split('～').First().Trim().Replace("/", "");
            var toDate = selectedDateSpan.Split('～').Last().Trim().Replace("/", "");

            var fromDateFromComboSelectableSpan = Util.FormatDateTimeFromString(fromDate);
            var toDateFromComboSelectableSpan = Util.FormatDateTimeFromString(toDate);

            // A side that fails to parse makes .Value throw InvalidOperationException.
            return IsRangeDuringAmendmentDateIncludes(fromDateFromComboSelectableSpan.Value, toDateFromComboSelectableSpan.Value);
        }

        /// <summary>
        /// 開始日、終了日を指定して適用改定日を含むかどうか
        /// </summary>
        /// <param name="dateFrom"></param>
        /// <param name="dateTo"></param>
        /// <returns>
        /// true = 改定日を含む
        /// false 含まない
        /// </returns>
        public static bool IsRangeDuringAmendmentDateIncludes(DateTime dateFrom, DateTime dateTo)
        {
            // The fixed revision date, parsed as midnight.
            DateTime excelTargetStartDate = DateTime.Parse("2021/10/01");
            // Ranges starting on or after the revision date use the revised workbook, so they do
            // not count as spanning it.
            if (excelTargetStartDate <= dateFrom)
            {
                //開始日10/1以降ならエクセル改定版を使用
                return false;
            }
            // Ranges ending before the revision date do not include it.
            if (dateTo < excelTargetStartDate)
            {
                return false;
            }

            // Only ranges that start before the revision date and end on or after it remain, so
            // they span the revision date.
            if (dateFrom <= excelTargetStartDate && excelTargetStartDate <= dateTo)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 指定した日付時点での単価を取得する
        /// </summary>
        /// <param name="targetDate"></param>
        /// <returns></returns>
        public static int GetUnitPrice(DateTime targetDate)
        {
            // The price changes at the same revision date, parsed as midnight.
            DateTime excelTargetStartDate = DateTime.Parse("2021/10/01");
            if (targetDate < excelTargetStartDate)
            {
                // Any moment before the revision date gives 310 and any moment from its midnight
                // on gives 320.
                return 310;
            }

            return 320;
        }

        /// <summary>
        /// NLogに書き込むメッセージのために改行コードを削除する
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static string RemoveLF(string message)
        {
            // Null gives an empty string, so the result can be written to the log without a null
            // check.
            if (message == null)
            {
                return "";
            }

            // Only LF characters are removed; CR characters remain.
            return message.Replace("\n", "");
        }

        /// <summary>
        /// メッセージ中の\\nでない改行、\\n：改行とその他の改行
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private static string ReplaceNewLine(string message)
        {
            // Null becomes an empty string before the text reaches MessageBox.Show.
            if (message == null)
            {
                return "";
            }

            // Replaces the two-character sequence backslash-n, as written in the message XML, with
            // the platform newline; real line breaks already in the text are kept.
            return message.Replace("\\n", Environment.NewLine);
        }

        /// <summary>
        /// ダイアログの結果とメッセージをログに出力する
        /// </summary>
        /// <param name="result"></param>
        /// <param name="message"></param>
        /// <param name="messageId"></param>
        private static void WriteLogQuestionMessageAndResult(DialogResult result, string message, string messageId = "")
        {
            // Stays empty for any value the switch does not list.
            string writeResult = string.Empty;
            switch (result)
            {
                case DialogResult.None:
                    writeResult = "None";
                    break;
                case DialogResult.OK:
                    // OK is written with full-width letters, and Yes, No and Cancel in Japanese,
                    // so the log shows the button labels the user saw.
                    writeResult = "ＯＫ";
                    break;
                case DialogResult.Cancel:
                    writeResult = "キャンセル";
                    break;
                case DialogResult.Abort:
                    writeResult = "Abort";
                    break;
                case DialogResult.Retry:
                    writeResult = "Retry";
                    break;
                case DialogResult.Ignore:
                    writeResult = "Ignore";
                    break;
                case DialogResult.Yes:
                    writeResult = "はい";
                    break;
                case DialogResult.No:
                    writeResult = "いいえ";
                    break;
                default:
                    break;
            }

            //改行を除去する
            message = message.Replace("\\n", string.Empty);
            // Removes both the backslash-n markers and real LFs so each answer takes one log line;
            // a null message throws here.
            message = message.Replace("\n", string.Empty);

            // Logs answer, message ID and text separated by full-width colons; calls without an ID
            // leave the middle field empty.
            NLogger.Info($"{writeResult}：{messageId}：{message}");
        }

        /// <summary>
        /// 共済契約者番号にハイフンを付ける
        /// </summary>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <param name="corporateNumber"></param>
        /// <returns></returns>
        public static string GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(string kyosaiKeiyakuCode, string corporateNumber)
        {
            // With no corporate number the code is hyphenated by GetKyosaiKeiyakuCodeWithHyphen.
            if (string.IsNullOrEmpty(corporateNumber))
            {
                return ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(kyosaiKeiyakuCode);
            }
            else
            {
                // Any non-empty corporate number gives 未加入, the same text GetCompanyCodeAndName
                // uses.
                return "未加入";
            }
        }

        /// <summary>
        /// 都道府県のリストを取得する
        /// </summary>
        /// <returns></returns>
        public static List<string> GetPrefectureList()
        {
            // A new list is built on each call, so callers may change it without affecting other
            // callers.
            List<string> prefList = new List<string>();
            prefList.Add("北海道");
            prefList.Add("青森県");
            prefList.Add("岩手県");
            prefList.Add("宮城県");
            prefList.Add("秋田県");
            prefList.Add("山形県");
            prefList.Add("福島県");
            prefList.Add("茨城県");
            prefList.Add("栃木県");
            prefList.Add("群馬県");
            prefList.Add("埼玉県");
            prefList.Add("千葉県");
            prefList.Add("東京都");
            prefList.Add("神奈川県");
            prefList.Add("新潟県");
            prefList.Add("富山県");
            prefList.Add("石川県");
            prefList.Add("福井県");
            prefList.Add("山梨県");
            prefList.Add("長野県");
            prefList.Add("岐阜県");
            prefList.Add("静岡県");
            prefList.Add("愛知県");
            prefList.Add("三重県");
            prefList.Add("滋賀県");
            prefList.Add("京都府");
            prefList.Add("大阪府");
            prefList.Add("兵庫県");
            prefList.Add("奈良県");
            prefList.Add("和歌山県");
            prefList.Add("鳥取県");
            prefList.Add("島根県");
            prefList.Add("岡山県");
            prefList.Add("広島県");
            prefList.Add("山口県");
            prefList.Add("徳島県");
            prefList.Add("香川県");
            prefList.Add("愛媛県");
            prefList.Add("高知県");
            prefList.Add("福岡県");
            prefList.Add("佐賀県");
            prefList.Add("長崎県");
            prefList.Add("熊本県");
            prefList.Add("大分県");
            prefList.Add("宮崎県");
            prefList.Add("鹿児島県");
            prefList.Add("沖縄県");

            // Holds all 47 prefectures, ordered from 北海道 in the north to 沖縄県 in the south.
            return prefList;
        }

    }
}
