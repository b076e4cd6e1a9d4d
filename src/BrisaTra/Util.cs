/*
 * Static helpers used across the program: null and DBNull conversion, string trimming and
 * character stripping, date and time string normalization, cutoff-period dates, file-system
 * deletion and write tests, and Windows version detection. Most methods stand alone. The date
 * group chains: both FormatDateTimeFromString overloads rely on FormatDateTimeStringChanger and
 * FormatDateTimeStringChangerHHmmss. The deletion group recurses: DeleteFilesAndFolders first
 * removes every file and then hands each subfolder to DeleteFolders. The only shared state is the
 * class logger, which is used when the write test finds an existing probe file. Failures are
 * mostly reported as an empty string, null, false or a negative code, plus console output, rather
 * than as exceptions.
 */
using Microsoft.VisualBasic;
using NLog;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Management;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace BrisaTra
{
    /// <summary>
    /// ユーティリティクラス
    /// </summary>
    public static class Util
    {
        /// <summary>フォルダー削除処理 戻り値 削除対象のフォルダーが存在しない</summary>
        public const int NoTargetFolderInDeleteFilesAndFolders = -1;
        /// <summary>フォルダー削除処理 戻り値 予測外エラー</summary>
        public const int UnexpectedErrorInDeleteFilesAndFolders = -2;
        /// <summary>ロガー</summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// システム名 共通プログラム
        /// クラス名 public static T DeepClone<T>(this T src);
        /// 機能名 バイナリ―コピー
        /// 概要 Serializeしたオブジェクトをバイナリ―コピー
        /// 
        /// 引数1   src    バイナリ―コピーされるインスタンス
        /// 
        /// 戻り値    同じオブジェクトのインスタンス
        /// 
        /// 作成日 2012.01.01
        /// 更新日 2012.01.12
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="src"></param>
        /// <returns></returns>
        public static T DeepClone<T>(this T src)
        {
            // Round-trips src through binary serialization in memory, so the result is a separate
            // object graph. The type of src and of every object it references must be marked
            // serializable, or Serialize throws.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(memoryStream, src);
                // Serialize leaves the stream positioned at its end, so without this rewind
                // Deserialize would find no data to read.
                memoryStream.Seek(0, SeekOrigin.Begin);

                return (T)binaryFormatter.Deserialize(memoryStream);
            }
        }

        /// <summary>
        /// システム名 共通プログラム
        /// クラス名 public static string TrimEndCheck(string str)
        /// 機能名 TrimEnd
        /// 概要 nullチェック付きのTrimEnd
        /// 
        /// 引数1   str    対象文字列
        /// 
        /// 戻り値 String 変換結果
        /// 
        /// 備考 nullで渡されてもnullにはならずStringEmptyで返されます。
        /// 
        /// 作成日 2012.02.09
        /// 更新日 2012.02.09
        /// </summary>
        public static string TrimEndCheck(string str)
        {
            // Starts from an empty string so that null input returns "" and never null. TrimEnd
            // with no arguments removes only trailing whitespace, so " ab \t" becomes " ab".
            string rtn = "";
            if (str != null)
            {
                rtn = str.TrimEnd();
            }
            return rtn;
        }

        /// <summary>
        /// システム名 共通プログラム
        /// クラス名  public static bool RemoveCrLfTab(string charsIn, out string charsOut);
        /// 機能名 改行記号削除
        /// 概要 改行記号である\rと\n、およびタブを削除します。
        /// 
        /// 引数1   charsIn    入力文字列
        /// 引数2   charsOut    出力文字列
        /// 
        /// 戻り値    true 改行記号が含まれていた　false 改行記号は含まれていない
        /// 
        /// 作成日 2012.01.01
        /// 更新日 2012.01.12
        /// </summary>
        public static bool RemoveCrLfTab(string charsIn, out string charsOut)
        {
            // The three flags are computed first so that input with no CR, LF or tab returns false
            // early. In that case charsOut stays "" and is not a copy of the input, so callers
            // should read charsOut only when the result is true.
            bool blCr = false;
            bool blLf = false;
            bool blTab = false;
            charsOut = "";

            // Null input returns false and leaves charsOut as "".
            if (charsIn == null)
            {
                return false;
            }
            blCr = charsIn.Contains("\r");
            blLf = charsIn.Contains("\n");
            blTab = charsIn.Contains("\t");

            if (!blCr && !blLf && !blTab)
            {
                return false;
            }
            string strRtn = charsIn;
            // Each character kind is removed only if it was found. For example, "a\r\nb\tc"
            // becomes "abc" and the method returns true.
            if (blCr)
            {
                strRtn = strRtn.Replace("\r", "");
            }
            if (blLf)
            {
                strRtn = strRtn.Replace("\n", "");
            }
            if (blTab)
            {
                strRtn = strRtn.Replace("\t", "");
            }
            charsOut = strRtn;
            return true;
        }

        /// <summary>
        /// システム名 共通プログラム
        /// クラス名 public static string NullToStringEmpty(string source)
        /// 機能名 NullToStringEmpty
        /// 概要 nullをStringEmptyに変換
        /// 
        /// 引数1  string   Nullをチェックする文字列
        /// 
        /// 戻り値  String StringEmpty
        /// 
        /// 作成日 2012.01.05
        /// 更新日 2012.01.12
        /// </summary>
        public static string NullToStringEmpty(string source)
        {

            // Returns the input unchanged unless it is null, so empty and whitespace-only strings
            // pass through as they are.
            string ret = source;

            if (source == null)
            {
                ret = string.Empty;
            }
            return ret;
        }


        /// <summary>
        /// システム名 共通プログラム
        /// クラス名 public static string DbNullToStringEmpty(object source)
        /// 機能名 DbNullToStringEmpty
        /// 概要  DBのNull値を""に変更
        /// 
        /// 引数  object
        /// 
        /// 戻り値  String StringEmpty
        /// 
        /// 作成日 2012.01.05
        /// 更新日 2012.01.05
        /// </summary>
        public static string DbNullToStringEmpty(object source)
        {

            // Only DBNull.Value maps to "". A plain null does not equal DBNull.Value, so it
            // reaches ToString and throws NullReferenceException.
            if (DBNull.Value.Equals(source))
            {
                return string.Empty;
            }

            return source.ToString();
        }


        /// <summary>
        /// システム名 共通プログラム
        /// クラス名 public static int DbNullToZero(object source)
        /// 機能名 DbNullToZero
        /// 概要  DBのNull値を0に変更
        /// 
        /// 引数  object
        /// 
        /// 戻り値  int 
        /// 
        /// 作成日 2012.01.05
        /// 更新日 2012.01.05
        /// </summary>
        public static int DbNullToZero(this object source)
        {
            // As an extension on object, this can be called on any value. DBNull and any text that
            // int.TryParse rejects both give 0. For example, "12" gives 12, while "12.5" and "abc"
            // both give 0, so a real zero cannot be told apart from a failed conversion.
            if (DBNull.Value.Equals(source))
            {
                return 0;
            }

            int ret;
            //数値変換
            if (!int.TryParse(source.ToString(), out ret))
            {
                return 0;
            }

            return ret;
        }


        /// <summary>
        /// システム名 共通プログラム
        /// クラス名 public static string DbNullCheck(object row, string replaceStr);
        /// 機能名 DbNullチェック
        /// 概要 DBNullかどうかチェックしDBNullなら置き換え値を返す
        /// 
        /// 引数1   row    チェックする文字列
        /// 引数2   replaceStr    DBNullの時にNullの代わりに置き換えられる値
        /// 
        /// 戻り値    変換結果のstring
        /// 
        /// 作成日 2011.09.13
        /// 更新日 2012.01.12
        /// </summary>
        public static string DbNullCheck(object row, string replaceStr)
        {
            // Works like DbNullToStringEmpty, except the caller chooses the replacement, which is
            // returned as given even if it is null. A plain null row falls through to ToString and
            // throws.
            if (DBNull.Value.Equals(row))
            {
                return replaceStr;
            }
            else
            {
                return row.ToString();
            }
        }

        /// <summary>
        /// システム名 共通プログラム
        /// クラス名 public static string KatakanaHanToZen(string w)
        /// 機能名 KatakanaHanToZen
        /// 概要 文字列を全角にコンバート
        /// 
        /// 引数  string
        /// 
        /// 戻り値    String 変換結果
        /// 
        /// 作成日 2012.02.09
        /// 更新日 2012.02.09
        /// </summary>
        public static string KatakanaHanToZen(string w)
        {
            // StrConv with VbStrConv.Wide converts every narrow character that has a wide form,
            // which includes half-width katakana and also ASCII letters, digits and symbols. Null
            // input follows the VB StrConv behavior.
            return Strings.StrConv(w, VbStrConv.Wide, 0x411);
        }

        /// <summary>
        /// システム名 特定技能管理システム
        /// クラス名 Util
        /// 機能名 文字列データからMD5値を取得する
        /// 概要 ログイン認証作業に使う
        /// 
        /// 引数1   source    文字列データ
        /// 
        /// 戻り値 String MD5値
        /// 
        /// 作成日 2012.02.16
        /// 更新日 2012.02.18
        /// </summary>
        public static string GetMd5(string source)
        {
            // 文字列データをバイト型に変換
            byte[] originBytes = Encoding.UTF8.GetBytes(source);
            // MD5プロバイダ
            MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
            // 元の文字列データをバイト型で渡してハッシュを取得
            byte[] hashedBytes = provider.ComputeHash(originBytes);
            // MD5プロバイダ　もう使わないからクローズにする。
            provider.Clear();

            // ハッシュ値を16進数の文字列に変換する
            StringBuilder builder = new StringBuilder();
            // Each of the 16 digest bytes is written as two lowercase hex digits, so the result is
            // always 32 characters long; a byte 0x0A becomes "0a". A null source throws in
            // Encoding.GetBytes before hashing.
            foreach (byte hashedByte in hashedBytes)
            {
                builder.Append(hashedByte.ToString("x2"));
            }
            return builder.ToString();
        }

        /// <summary>
        /// システム名 共通プログラム
        /// クラス名 public static int ConvertStringToInt(string source)
        /// 機能名 文字型を数値型に変換する
        /// 概要 文字列をバイト型の文字コード数値を数値型に変換する
        /// 
        /// 引数1   source   文字列
        /// 
        /// 戻り値 int  文字型を数値型に変換した値
        /// 
        /// 作成日 2012.03.26
        /// 更新日 2012.03.23
        /// </summary>
        public static int ConvertStringToInt(string source)
        {
            // Sums the UTF-8 byte values instead of parsing digits. For example, "12" gives 49 +
            // 50 = 99, and "ab" and "ba" both give 97 + 98 = 195, so different strings can share a
            // result. A character that takes several bytes adds each of its bytes, and null input
            // throws.
            int result = 0;
            byte[] bytes = Encoding.UTF8.GetBytes(source);
            foreach (byte intSource in bytes)
            {
                result = result + intSource;
            }

            return result;
        }

        /// <summary>
        /// フォルダーへの書き込み許可をチェックする。
        /// </summary>
        /// <param name="folderPath">フォルダーのパス</param>
        /// <returns>書き込み権限があるならtrue</returns>
        public static bool CanWriteFile(string folderPath)
        {
            // Delegates to HasPermissionOnDirectory with FileSystemRights.Write.
            return HasPermissionOnDirectory(folderPath, FileSystemRights.Write);
        }

        /// <summary>
        /// 指定のフォルダーに対して、指定の権限操作を実行できるかチェックする。
        /// </summary>
        /// <param name="folderPath">フォルダーのパス</param>
        /// <param name="accessRight">操作対象の権限</param>
        /// <returns>権限がある（操作を実行できる）ならtrue</returns>
        public static bool HasPermissionOnDirectory(string folderPath, FileSystemRights accessRight)
        {
            // Null, empty or missing folders give false at once. Otherwise permission is tested by
            // actually creating and deleting a probe file named .tmp in the folder, not by reading
            // access rules.
            if (string.IsNullOrEmpty(folderPath))
            {
                return false;
            }

            try
            {
                DirectoryInfo directory = new DirectoryInfo(folderPath);
                if (!directory.Exists)
                {
                    return false;
                }

                // An existing .tmp is treated as a hard error instead of being reused, so the
                // probe never deletes a file it did not create itself.
                FileInfo fileInfo = new FileInfo(Path.Combine(folderPath, ".tmp"));
                if (fileInfo.Exists)
                {
                    throw new ApplicationException("Util.HasPermissionOnDirectory フォルダー書込テストにて「.tmp」ファイルが既に存在していたため終了する");
                }
                // Create returns an open FileStream; it must be closed before Delete, or the open
                // handle would block the deletion.
                fileInfo.Create().Close();
                fileInfo.Delete();

                return true; // 書込テスト成功
            }
            catch (ApplicationException exc)
            {
                // Only the ApplicationException from the .tmp check is logged and rethrown. Every
                // other failure, such as UnauthorizedAccessException when creating the probe, is
                // caught by the next handler, printed, and ends as false.
                NLogger.Error(exc.Message);
                throw;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.StackTrace);
            }

            return false;
        }

        /// <summary>
        /// 指定の文字列を指定の開始位置から指定の長さだけ切り出す。指定文字列（引数w）の長さが指定の開始位置＋指定の長さにマッチしなければ空文字を戻す。<br/>
        /// C# の Substringだと文字列長以上の指定があれば例外が発生してしまう。そのため。
        /// </summary>
        /// <param name="w">入力文字列</param>
        /// <param name="start">開始位置</param>
        /// <param name="length">切り出し文字数（省略すると、開始位置から終わりまで）</param>
        /// <returns>切り出し済み文字列</returns>
        public static string SubstringExt(this string w, int start, int length = 0)
        {
            // If start + length runs past the end, the method returns "" instead of throwing. For
            // example, "abcde".SubstringExt(3, 2) gives "de" but (3, 3) gives "". With the default
            // length 0 the check becomes wLen < start, so (5) gives "" through Substring(5). A
            // null w throws here.
            var wLen = w.Length;
            //------------------------------------------------------
            // 開始文字位置＋切り出し文字数の合計 が現状文字列長を超える場合 空文字を戻す
            //------------------------------------------------------
            if (wLen < start + length)
            {
                return "";
            }

            try
            {
                // A length of zero or less means up to the end of the string, so
                // "abcde".SubstringExt(2, -1) gives "cde".
                if (0 < length)
                {
                    return w.Substring(start, length);
                }
                return w.Substring(start);
            }
            catch (Exception exc)
            {
                // Any other out-of-range input, such as a negative start, makes Substring throw;
                // the exception is printed here and turned into "".
                Console.WriteLine("SubstringExt :" + exc.Message);
                return "";
            }
        }

        /// <summary>
        /// ファイル名に使用できない文字を削除する。（サロゲートペア/拡張ラテン文字は保持する。）
        /// </summary>
        /// <param name="input">リプレイス前の文字列</param>
        /// <returns></returns>
        public static string RemoveProhibitFilePathCharSupportingSqlite(string input)
        {
            // The pattern removes four kinds of match. First, control characters and any of < > :
            // " / \ | ? *. Second, a leading reserved device name (CON, PRN, AUX, NUL, COMn, LPTn
            // or CLOCK$) together with a following dot, or when it is the whole string, in any
            // letter case. Third, a single trailing dot or space. Fourth, ] and ;. For example,
            // "a:b?.txt" becomes "ab.txt" and "con.txt" becomes "txt". Null input throws from
            // Regex.Replace.
            const string regex = @"[\x00-\x1f<>:""/\\|?*]|^(CON|PRN|AUX|NUL|COM[0-9]|LPT[0-9]|CLOCK\$)(\.|$)|[\. ]$|[];]";
            return new Regex(regex, RegexOptions.IgnoreCase)
                .Replace(input, string.Empty);
        }

        /// <summary>
        /// 指定のファイル名（ファイルパスを含む）がWindows OSのファイルシステム上のファイル名として有効か
        /// Path.GetFullPathにより調べる。
        /// </summary>
        /// <param name="fileName">ファイルパス付きファイル名文字列</param>
        /// <param name="reason">
        /// 無効時の原因。以下のいずれかの値をとる。<br/>
        /// 0： 有効<br/>
        /// 1： 空文字列や使用できない文字を含むなど、引数が無効<br/>
        /// 2： 必要なアクセス許可がない<br/>
        /// 3： サポートされない形式<br/>
        /// 4： 長さ制限を超える
        /// </param>
        /// <returns>true 有効なファイルパスとファイル名, false 無効なファイルパス</returns>
        public static bool IsValidFileName(string fileName, out int reason)
        {
            // Asks Path.GetFullPath to resolve the name and does not check that the file exists or
            // can be created. The reason code depends on which exception type is caught. A null
            // fileName throws ArgumentNullException, which derives from ArgumentException, so it
            // also gives reason 1. Exception types not listed here propagate to the caller.
            reason = 0;
            try
            {
                Path.GetFullPath(fileName);
            }
            catch (ArgumentException)
            {
                reason = 1;
                return false;
            }
            catch (System.Security.SecurityException)
            {
                reason = 2;
                return false;
            }
            catch (NotSupportedException)
            {
                reason = 3;
                return false;
            }
            catch (PathTooLongException)
            {
                reason = 4;
                return false;
            }
            return true;
        }

        /// <summary>
        /// DATE型へのフォーマット変化を行う
        /// </summary>
        /// <param name="dateTime">文字列から、変更したい日付時刻</param>
        /// <param name="isContainTime">時刻情報を含んでいるか？</param>
        /// <returns>変換後の日付, もしくは、nullが戻る。</returns>
        public static DateTime? FormatDateTimeFromString(string dateTime, bool isContainTime)
        {
            // With isContainTime, two layouts are recognized. One is exactly 14 characters, read
            // as yyyyMMddHHmmss; the other is a date of at least 8 characters, then a space, then
            // a time. A null from either helper means the part had the right length but was not a
            // valid date or time, and the method then returns null.
            if (string.IsNullOrEmpty(dateTime))
            {
                return null;
            }
            if (isContainTime)
            {
                var idx = dateTime.IndexOf(" ", StringComparison.Ordinal);
                var d = "";
                var t = "00:00:00";

                //--------------------------------------------------------
                // 時刻を含んでいた場合は
                // (1)YYYYMMDDhhmmss（長さ14) もしくは
                // (2)日付と時刻を空白で区切った形式
                //--------------------------------------------------------
                if (dateTime.Length == 14)
                {
                    // For example, "20010405093000" is split into "20010405" → "2001/04/05" and
                    // "093000" → "09:30:00", and these are then parsed together as "2001/04/05
                    // 09:30:00".
                    d = FormatDateTimeStringChanger(dateTime.Substring(0, 8), true);
                    t = FormatDateTimeStringChangerHHmmss(dateTime.Substring(8, 6), true);
                }
                else if (idx >= 8)
                {
                    // The first space must be at index 8 or later. For example, "2001/04/05
                    // 09:30:00" splits at index 10 into "2001/04/05" and "09:30:00", which is
                    // trimmed of the leading space.
                    d = FormatDateTimeStringChanger(dateTime.Substring(0, idx), true);
                    t = FormatDateTimeStringChangerHHmmss(dateTime.Substring(idx).Trim(), true);
                }
                if (d == null || t == null)
                {
                    return null;
                }
                if (!DateTime.TryParse(d + " " + t, out DateTime result))
                {
                    return null;
                }
                return result;
            }
            else
            {
                // Without isContainTime, the text goes through the date-only overload, so any time
                // part makes the length check there fail.
                return FormatDateTimeFromString(dateTime);
            }
        }

        /// <summary>
        /// DATE型へのフォーマット変化を行なう
        /// </summary>
        /// <param name="dateTime">文字列から、変更したい日付</param>
        /// <returns>変換後の日付, もしくは、nullが戻る。</returns>
        public static DateTime? FormatDateTimeFromString(this string dateTime)
        {
            if (string.IsNullOrEmpty(dateTime))
            {
                return null;
            }
            // The text is first normalized to yyyy/MM/dd so that "20010401" and "2001/04/01" parse
            // the same way. If normalization returns "" (not 8 characters once slashes are
            // removed) or null (not a real date), TryParse fails and the method returns null.
            if (!DateTime.TryParse(FormatDateTimeStringChanger(dateTime, true), out DateTime result))
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// yyyyMMddもしくは yyyy/MM/dd形式の文字を、
        /// yyyy/MM/dd形式もしくは、yyyyMMdd形式に整形する。<br />
        /// </summary>
        /// <param name="dateTime">変更したい日付</param>
        /// <param name="isSlashOn">スラッシュ区切りか？</param>
        /// <returns>変更した日付、形式が違えば空文字、日付として解釈できなければnull</returns>
        public static string FormatDateTimeStringChanger(this string dateTime, bool isSlashOn = true)
        {
            // There are three kinds of result. The method returns "" when the input is empty or is
            // not 8 characters after removing slashes, and null when it has that length but is not
            // a real date, such as "20010230". Otherwise it returns the date in the layout chosen
            // by isSlashOn.
            if (string.IsNullOrEmpty(dateTime))
            {
                return "";
            }
            string s = dateTime.Replace("/", "");
            if (s.Length != 8)
            {
                return "";
            }
            string d;
            //---------------------------------------------
            // yyyyMMdd なら入力値を区切って変換する
            //--------------------------------------------
            if (s == dateTime)
            {
                // Text without slashes is rebuilt as yyyy/MM/dd, so "20010401" is parsed as
                // "2001/04/01" and the parser gets separators it can read.
                if (!DateTime.TryParse(dateTime.Substring(0, 4) + "/"
                    + dateTime.Substring(4, 2) + "/"
                    + dateTime.Substring(6, 2), out DateTime result))
                {
                    return null;
                }
                // In a custom format, '/' stands for the current culture's date separator, so the
                // separator in the output follows the culture.
                d = result.ToString("yyyy/MM/dd");
                s = result.ToString("yyyyMMdd");
            }
            //--------------------------------------------
            // それ以外ならシステム標準の変換器で変換を行う。
            //--------------------------------------------
            else
            {
                // Text that already contained slashes, such as "2001/4/011", is handed to
                // DateTime.TryParse as it is, so how it is read depends on the current culture.
                if (!DateTime.TryParse(dateTime, out DateTime result2))
                {
                    return null;
                }
                d = result2.ToString("yyyy/MM/dd");
                s = result2.ToString("yyyyMMdd");
            }
            // isSlashOn only chooses which of the two formatted strings is returned; both are
            // built from the same parsed value.
            if (!isSlashOn)
            {
                return s;
            }
            return d;
        }

        /// <summary>
        /// HH:mm:ssもしくはHHmmss形式の文字を、
        /// HH:mm:ssもしくはHHmmss形式に整形する。<br />
        /// </summary>
        /// <param name="dateTime">変更したい時刻</param>
        /// <param name="isColonOn">コロン区切りか？</param>
        /// <returns>変更した時刻</returns>
        public static string FormatDateTimeStringChangerHHmmss(string dateTime, bool isColonOn)
        {
            // Gives the same three kinds of result as the date version. It returns "" for empty
            // input or when the text is not 6 characters after removing colons, and null for a
            // time that is not valid, such as "250000". Otherwise it returns HH:mm:ss or HHmmss.
            if (string.IsNullOrEmpty(dateTime))
            {
                return "";
            }
            string s = dateTime.Replace(":", "");
            if (s.Length != 6)
            {
                return "";
            }
            string t;
            //---------------------------------------------
            // HHmmss なら入力値を区切って変換する
            //--------------------------------------------
            if (s == dateTime)
            {
                // Unseparated input is rebuilt with colons, so "093000" is parsed as "09:30:00".
                if (!DateTime.TryParse(dateTime.Substring(0, 2) + ":"
                    + dateTime.Substring(2, 2) + ":"
                    + dateTime.Substring(4, 2), out DateTime result))
                {
                    return null;
                }
                t = result.ToString("HH:mm:ss");
                s = result.ToString("HHmmss");
            }
            //--------------------------------------------
            // それ以外ならシステム標準の変換器で変換を行う。
            //--------------------------------------------
            else
            {
                // Text that contained colons is parsed as it is. DateTime.TryParse fills in a
                // date, and that date is dropped because only the time is formatted.
                if (!DateTime.TryParse(dateTime, out DateTime result2))
                {
                    return null;
                }
                t = result2.ToString("HH:mm:ss");
                s = result2.ToString("HHmmss");
            }
            if (!isColonOn)
            {
                return s;
            }
            return t;
        }

        /// <summary>
        /// yyyyMMddHHmmss形式の文字を整形する。
        /// 変換後のデータ：yyyy/MM/dd HH:mm:ss もしくは yyyyMMddHHmmss
        /// </summary>
        /// <param name="dateTime">変換したい日付時刻</param>
        /// <param name="isSlashOn">区切り付きか？</param>
        /// <returns>変更した日付時刻</returns>
        public static string FormatDateTimeStringChangerLong(this string dateTime, bool isSlashOn = true)
        {
            // Handles 14-character timestamps and gives the same three kinds of result. It returns
            // "" for empty input or a wrong length, null when the text is not a valid date and
            // time, and otherwise yyyy/MM/dd HH:mm:ss or yyyyMMddHHmmss. The length test counts
            // the text after colons are removed.
            if (string.IsNullOrEmpty(dateTime))
            {
                return "";
            }
            string s = dateTime.Replace("/", "");
            s = dateTime.Replace(":", "");
            if (s.Length != 14)
            {
                return "";
            }
            string t;
            //---------------------------------------------
            // yyyyMMddHHmmss なら入力値を区切って変換する
            //--------------------------------------------
            if (s == dateTime)
            {
                // Unseparated input is rebuilt before parsing, so "20010401093000" is read as
                // "2001/04/01 09:30:00".
                if (!DateTime.TryParse(dateTime.Substring(0, 4) + "/"
                    + dateTime.Substring(4, 2) + "/"
                    + dateTime.Substring(6, 2) + " "
                    + dateTime.Substring(8, 2) + ":"
                    + dateTime.Substring(10, 2) + ":"
                    + dateTime.Substring(12, 2), out DateTime result))
                {
                    return null;
                }
                t = result.ToString("yyyy/MM/dd HH:mm:ss");
                s = result.ToString("yyyyMMddHHmmss");
            }
            //--------------------------------------------
            // それ以外ならシステム標準の変換器で変換を行う。
            //--------------------------------------------
            else
            {
                if (!DateTime.TryParse(dateTime, out DateTime result2))
                {
                    return null;
                }
                t = result2.ToString("yyyy/MM/dd HH:mm:ss");
                s = result2.ToString("yyyyMMddHHmmss");
            }
            // isSlashOn picks between the separated and the unseparated form of the same parsed
            // value.
            if (!isSlashOn)
            {
                return s;
            }
            return t;
        }

        /// <summary>
        /// NULLの場合は "" に、違う場合は yyyy/MM/dd 形式の文字列に変換する。<br/>
        /// </summary>
        /// <param name="dateTime">日付</param>
        /// <returns></returns>
        public static string FormatDateTimeFromDateTime(DateTime? dateTime)
        {
            // A null value gives "", so the result can be shown directly; otherwise only the date
            // part is formatted and the time is dropped.
            if (!dateTime.HasValue)
            {
                return "";
            }
            else
            {
                return dateTime.Value.ToString("yyyy/MM/dd");
            }
        }

        /// <summary>
        /// NULLの場合は "" に、違う場合は yyyy/MM/dd HH:mm:ss 形式の文字列に変換する。
        /// </summary>
        /// <param name="dateTime">日付時刻</param>
        /// <returns></returns>
        public static string FormatDateTimeLongFromDateTime(DateTime? dateTime)
        {
            // Same as FormatDateTimeFromDateTime, but the time is kept, in 24-hour form.
            if (!dateTime.HasValue)
            {
                return "";
            }
            else
            {
                return dateTime.Value.ToString("yyyy/MM/dd HH:mm:ss");
            }
        }

        /// <summary>
        /// 指定された日付が属する月の月末日を戻す
        /// </summary>
        /// <param name="date">日付</param>
        /// <returns>月末日付,１ヶ月の終わりの日付</returns>
        /// <example>
        /// date -> 2001/04/01の場合
        /// 戻る値　-> 2001/04/30
        /// </example>
        public static DateTime GetEndOfMonth(DateTime date)
        {
            // Moves to day 1, adds one month, then steps back one day, so month lengths and leap
            // years are handled. For example, 2000/02/15 becomes 2000/03/01 and then 2000/02/29.
            // The time of day is dropped.
            return new DateTime(date.Year, date.Month, 1).AddMonths(1).AddDays(-1);
        }

        /// <summary>
        /// 指定された日が属する「締日集計期間」の開始と終了日付の取得
        /// </summary>
        /// <param name="baseDate"></param>
        /// <param name="cutoffDay"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        public static void GetCutoffDate(DateTime baseDate, int cutoffDay, out DateTime startDate, out DateTime endDate)
        {
            // 締日が28～30の場合は月末日を考慮して期間を求める
            // 締日99の場合は月初～月末
            switch (cutoffDay)
            {
                // Cutoff days 28 to 30 can be later than the last day of a short month, so both
                // ends of the period are clamped against the real month end.
                case 28:
                case 29:
                case 30:
                    var instanceMonthAdd = 0;

                    // instanceMonthAdd is -1 when baseDate is on or before the cutoff day. In that
                    // case the period started after the previous month's cutoff and ends at this
                    // month's cutoff.
                    if (baseDate.Day <= cutoffDay)
                    {
                        instanceMonthAdd = -1;
                    }

                    //前回締めの月末
                    var endOfMonth = GetEndOfMonth(baseDate.AddMonths(instanceMonthAdd));

                    //開始日
                    var instanceEndOfMonth = endOfMonth.Day;

                    // Trace with cutoff 30 and base 2001/03/15: the previous month ends on 02/28,
                    // and since 30 is not below 28, the start falls back to 2001/03/01. With base
                    // 2001/03/29 and cutoff 28, the start is 2001/03/29.
                    if (cutoffDay < instanceEndOfMonth)
                    {
                        //締日が月末日より小さい場合
                        startDate = new DateTime(endOfMonth.Year, endOfMonth.Month, cutoffDay + 1);
                    }
                    else
                    {
                        //基準日の月の月初日
                        startDate = new DateTime(baseDate.Year, baseDate.Month, 1);
                    }

                    endOfMonth = GetEndOfMonth(baseDate.AddMonths(1 + instanceMonthAdd));

                    //終了日
                    var instanceEndOfMonth2 = endOfMonth.Day;
                    // Continuing the first trace: March has 31 days, so the end is 2001/03/30. If
                    // the month is shorter than the cutoff, its last day is used instead.
                    if (cutoffDay <= instanceEndOfMonth2)
                    {
                        // 締日が月末日以内
                        endDate = new DateTime(endOfMonth.Year, endOfMonth.Month, cutoffDay);
                    }
                    else
                    {
                        // 締日が月末日より大きい
                        endDate = GetEndOfMonth(baseDate.AddMonths(1 + instanceMonthAdd));
                    }

                    break;

                // Cutoff 99 means the whole calendar month of baseDate, from day 1 to the month
                // end.
                case 99:
                    startDate = new DateTime(baseDate.Year, baseDate.Month, 1);
                    endDate = GetEndOfMonth(baseDate);
                    break;

                default:
                    // Any other value is used directly as a day number. For example, cutoff 20
                    // with base 2001/04/25 gives 2001/04/21 to 2001/05/20, and with base
                    // 2001/04/10 gives 2001/03/21 to 2001/04/20. The DateTime constructors here
                    // only succeed for cutoffs from 1 to 27; other values throw
                    // ArgumentOutOfRangeException.
                    if (baseDate.Day <= cutoffDay)
                    {
                        //締日以内は
                        var lastBaseDate = baseDate.AddMonths(-1);
                        var planeLastBaseDate = new DateTime(lastBaseDate.Year, lastBaseDate.Month, cutoffDay + 1);
                        startDate = planeLastBaseDate;
                        endDate = new DateTime(baseDate.Year, baseDate.Month, cutoffDay);
                    }
                    else
                    {
                        var nextBaseDate = baseDate.AddMonths(1);
                        startDate = new DateTime(baseDate.Year, baseDate.Month, cutoffDay + 1);
                        endDate = new DateTime(nextBaseDate.Year, nextBaseDate.Month, cutoffDay);
                    }

                    break;
            }
        }

        /// <summary>
        /// 日本の暦が使われているかを調べる
        /// </summary>
        /// <returns>true:使われている/false:使われていない</returns>
        public static bool IsCalendarTypeJapaneseCalenderType()
        {
            // current culture information
            CultureInfo ci = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            JapaneseCalendar jcal = new JapaneseCalendar();
            // Calendar.ToString returns the type name here, so the result is true only when the
            // active calendar of the current culture is JapaneseCalendar. For ja-JP the default
            // calendar is GregorianCalendar, so it must have been set explicitly.
            return ((ci.Calendar.ToString() == jcal.ToString()));
        }

        /// <summary>
        /// 渡された文字列をemailにふさわしいかどうか判断するメソッド
        /// </summary>
        /// <param name="strIn">チェックする文字列</param>
        /// <returns>正当なemailかどうか</returns>
        public static bool IsValidEmail(string strIn)
        {
            // Before matching, DomainMapper rewrites the part after the first '@' into ASCII
            // Punycode, so internationalized domains can pass the ASCII-only pattern. If the
            // conversion fails, that part and the '@' are removed, the address can no longer
            // contain an '@', and the pattern rejects it.
            if (String.IsNullOrEmpty(strIn))
            {
                return false;
            }
            // Use IdnMapping class to convert Unicode domain names.
            strIn = Regex.Replace(strIn, @"(@)(.+)$", DomainMapper, RegexOptions.None);

            if (strIn == "")
            {
                return false;
            }

            // Return true if strIn is in valid e-mail format.
            return Regex.IsMatch(strIn,
                @"^([a-zA-Z0-9_/\.\-\?\+])+\@([a-zA-Z0-9]+[a-zA-Z0-9\-]*\.)+[a-zA-Z0-9\-]+$",
                RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// ファイルを存在している場合は削除する
        /// </summary>
        /// <param name="path">ファイルパス</param>
        public static bool DeleteFile(string path)
        {
            // A missing file counts as success, so true means the file is gone afterwards. Any
            // exception, such as a read-only or locked file, is printed and gives false.
            try
            {
                //存在していない場合
                if (!File.Exists(path))
                {
                    return true;
                }
                File.Delete(path);
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc);
                return false;
            }
            return true;
        }

        /// <summary>
        /// ドメイン部分を抽出しPunyCodeに変換する
        /// </summary>
        /// <param name="match"></param>
        /// <returns></returns>
        private static string DomainMapper(Match match)
        {
            // Group 1 is the '@' and group 2 is everything after it, and the '@' is put back in
            // front of the converted domain. An ArgumentException from GetAscii returns "", which
            // removes the whole '@' part from the address.
            string ret = "";
            IdnMapping idn = new IdnMapping();

            // Get IPv6 , domain from e-mail address.
            var ipv6OrDomain = match.Groups[2].Value;

            try
            {
                ipv6OrDomain = idn.GetAscii(ipv6OrDomain);
            }
            catch (ArgumentException)
            {
                return ret;
            }
            ret = match.Groups[1].Value + ipv6OrDomain;

            return ret;
        }

        /// <summary>
        /// 郵便番号のフォーマット変化を行なう<br/>
        /// 例） 〒0010001　=> 〒001-0001<br/>
        /// </summary>
        /// <param name="postCode">元データ</param>
        /// <param name="useIcon">アイコン付けるか？</param>
        /// <param name="hyphenOn">ハイフンをつけるか</param>
        /// <returns></returns>
        public static String FormatPostCodeChanger(string postCode, Boolean useIcon = false, bool hyphenOn = true)
        {
            // Every 〒 and hyphen is removed first, so all these layouts are normalized. Anything
            // that is not exactly 7 characters afterwards is returned stripped but otherwise as it
            // is; for example, "〒12-34" gives "1234". Digits are not checked, and a null postCode
            // throws.
            string s = postCode.Replace("〒", "").Replace("-", "");
            if (s.Length != 7)
            {
                return s;
            }
            // useIcon takes priority and always adds the hyphen, whatever hyphenOn says. For
            // example, "001-0001" gives "〒001-0001", and with both flags false it gives "0010001".
            if (useIcon)
            {
                s = '〒' + s.Substring(0, 3) + '-' + s.Substring(3, 4);
                return s;
            }
            if (hyphenOn)
            {
                s = s.Substring(0, 3) + '-' + s.Substring(3, 4);
            }
            return s;
        }

        /// <summary>
        /// 指定された物理フォルダーの中に在るファイルとフォルダーを
        /// 全部削除する。
        /// </summary>
        /// <param name="targetDirectoryPath">消したい物理フォルダーのフルパス</param>
        public static bool DeleteDirectory(string targetDirectoryPath)
        {
            // Works depth first. It deletes this folder's files, then each subfolder by recursion,
            // and then the now-empty folder itself with a non-recursive Directory.Delete. A
            // missing folder or any exception gives false.
            try
            {
                //存在していない場合
                if (!Directory.Exists(targetDirectoryPath))
                {
                    return false;
                }
                //ディレクトリ以外の完全削除
                string[] filePaths = Directory.GetFiles(targetDirectoryPath);
                foreach (string filePath in filePaths)
                {
                    // Resetting the attributes to Normal clears read-only, which File.Delete would
                    // otherwise refuse.
                    File.SetAttributes(filePath, FileAttributes.Normal);
                    File.Delete(filePath);
                }

                //ディレクトリの完全削除
                string[] directoryPaths = Directory.GetDirectories(targetDirectoryPath);
                // The recursive result is ignored. If a subfolder cannot be fully removed, the
                // final non-recursive Directory.Delete throws because the folder is not empty, and
                // the outer call then returns false.
                foreach (string directoryPath in directoryPaths)
                {
                    //再帰呼出により、配下も削除
                    DeleteDirectory(directoryPath);
                }

                //最後にディレクトリを消す。
                Directory.Delete(targetDirectoryPath, false);

                return true;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc);
                return false;
            }
        }

        /// <summary>
        /// 数字を文字に変換する
        /// </summary>
        /// <param name="table">変換に使う文字列</param>
        /// <param name="number">数字</param>
        /// <returns></returns>
        public static string EncodeNumberToAnyChars(string table, string number)
        {
            int BASE1;
            decimal num;
            decimal ii;
            int ip1;
            string ids;
            string work;
            string p1;
            string rtn;

            try
            {
                // Writes number in base table.Length, using the characters of table as digits.
                // Each new digit is the remainder and is put in front. For example, table
                // "0123456789ABCDEF" with "255" gives 15 → 'F', then 15 → 'F', so "FF". Zero gives
                // table[0] once because the loop runs at least once.
                BASE1 = table.Length;
                num = decimal.Parse(number);
                work = "";
                do
                {
                    ii = decimal.Remainder(num, BASE1);
                    // A negative number gives a negative remainder and therefore a negative index,
                    // which throws. That exception, a parse failure and an empty table (division
                    // by zero) all end in the catch below and give "".
                    ip1 = (decimal.ToInt32(ii));
                    p1 = (table[ip1]).ToString();
                    work = p1 + work;
                    ids = work;
                    // Subtracting the remainder first makes the division exact, so for whole
                    // numbers this is integer division: (255 − 15) / 16 = 15.
                    num = (num - (num % BASE1)) / BASE1;
                } while (num != 0);

                Console.WriteLine(ids);
                rtn = ids;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc);
                rtn = "";
            }
            return rtn;
        }

        /// <summary>
        /// Windowsのバージョンを取得する。
        /// </summary>
        /// <returns>Windowsのバージョン。</returns>
        public static decimal GetWindowsVersion()
        {
            // 戻り値
            decimal rtnVal_WindowsVersion;

            ManagementClass os;
            ManagementObjectCollection col;
            // Reads Version and BuildNumber from the WMI class Win32_OperatingSystem. Where
            // System.Management throws NotImplementedException, VersionUnderWindows7 (0) is
            // returned.
            try
            {
                os = new ManagementClass("Win32_OperatingSystem");
                col = os.GetInstances();
            }
            catch (NotImplementedException)
            {
                // WMI のない環境（Mono）ではバージョン不明
                return VersionUnderWindows7;
            }
            var version_temp = "";
            var buildNumber = "";

            // If the query returns several instances, the values from the last one are kept. Every
            // field is also printed to the console.
            foreach (ManagementObject mo in col)
            {
                version_temp = mo["Version"].ToString();
                buildNumber = mo["BuildNumber"].ToString();

                Console.WriteLine(mo["Caption"]);
                Console.WriteLine(mo["Version"]);
                Console.WriteLine(mo["BuildNumber"]);
                Console.WriteLine(mo["OSType"]);                // OSの種類
                Console.WriteLine(mo["ProductType"]);           // OSのプロダクトタイプ
                Console.WriteLine(mo["CSDVersion"]);            // OSのサービスパックバージョン
                Console.WriteLine(mo["OSLanguage"]);            // OSの言語ID
                Console.WriteLine(mo["OSLanguage"]);
            }
            // Both WMI objects are disposed once the two strings have been copied out.
            col.Dispose();
            os.Dispose();

            // 格納対象 バージョン数値
            decimal version_number = default(decimal);
            // .で分解
            var version_number_array = version_temp.Split(".".ToCharArray());
            // 数値に変換
            version_number = Decimal.Parse(version_number_array[0] + "." + version_number_array[1]);
            // 結果の格納
            decimal version_result = default(decimal);

            // バージョンによって、Windowsメジャーバージョンを格納
            if (version_number < 6.2m)          // Windows7以前
            {
                // Only major.minor is compared. For example, "6.1.7601" becomes 6.1, which is
                // below 6.2 and maps to VersionWindows7, as does any older release. "6.3.9600"
                // becomes 6.3 and maps to VersionWindows8Dot1.
                version_result = Util.VersionWindows7;
            }
            else if (version_number < 6.3m)     // Windows8
            {
                version_result = Util.VersionWindows8;

            }
            else if (version_number < 10.0m)    // Windows8.1
            {
                version_result = Util.VersionWindows8Dot1;
            }
            else if (version_number >= 10.0m)    // Windows10以降
            {
                // Windows 10 and 11 both report version 10.0, so the build number separates them.
                // A build such as 19045 gives VersionWindows10, and 22000 or higher gives
                // VersionWindows11.
                if (Decimal.Parse(buildNumber) < VersionWindows11BuildNumber)
                {
                    version_result = Util.VersionWindows10;
                }
                else
                {
                    version_result = Util.VersionWindows11;
                }
            }
            // 戻り値に設定
            rtnVal_WindowsVersion = version_result;

            return rtnVal_WindowsVersion;
        }

        /// <summary> Windowsのバージョンが不明なための初期値。 </summary>
        public const decimal VersionUnderWindows7 = 0m;
        /// <summary> Windows 7のバージョン。 </summary>
        public const decimal VersionWindows7 = 7m;
        /// <summary> Windows 8のバージョン。 </summary>
        public const decimal VersionWindows8 = 8m;
        /// <summary> Windows 8.1のバージョン。 </summary>
        public const decimal VersionWindows8Dot1 = 8.1m;
        /// <summary> Windows 10のバージョン。 </summary>
        public const decimal VersionWindows10 = 10m;
        /// <summary> Windows 11のバージョン。 </summary>
        public const decimal VersionWindows11 = 11m;
        /// <summary> このBuildNumber以上はWindows 11の閾値。 </summary>
        public const decimal VersionWindows11BuildNumber = 22000m;

        /// <summary>
        /// フォルダー以下のファイルと、フォルダーをすべて削除する。<br />
        /// フォルダーが在ることは前提にしない。<br />
        /// フォルダーが無い時は NoTargetFolderInDeleteFilesAndFolders を戻す。
        /// </summary>
        /// <param name="targetFolderPath">対象となるフォルダーは指定する（必須）</param>
        /// <param name="successFiles">成功したファイルの数</param>
        /// <param name="failureFiles">失敗したファイルの数</param>
        /// <param name="successFolders">成功したフォルダーの数</param>
        /// <param name="failureFolders">失敗したフォルダーの数</param>
        /// <returns>0以上の場合は 正常終了, NoTargetFolderInDeleteFilesAndFolders（-1） 対象となるフォルダーが存在しない, UnexpectedErrorInDeleteFilesAndFolders（-2） 予測外エラー</returns>
        public static int DeleteFilesAndFolders(string targetFolderPath, out int successFiles, out int failureFiles,
            out int successFolders, out int failureFolders)
        {
            // Works in two passes. First it deletes every file at any depth, counting successes
            // and failures without stopping. Then it hands each direct subfolder to DeleteFolders,
            // which removes empty folders from the bottom up. The target folder itself is kept.
            // The return value is files plus folders deleted; for example, 3 files and 2 folders
            // give 5. If -2 is returned, the counts stay at whatever they had reached.
            successFiles = 0;
            failureFiles = 0;
            successFolders = 0;
            failureFolders = 0;

            //存在していない場合
            if (!Directory.Exists(targetFolderPath))
            {
                // A missing folder returns -1 with all four counts at zero.
                return NoTargetFolderInDeleteFilesAndFolders;
            }

            try
            {
                DirectoryInfo target = new DirectoryInfo(targetFolderPath);

                // 配下のファイルをすべて取得する
                FileInfo[] fileInfos = target.GetFiles("*", SearchOption.AllDirectories);

                // Because AllDirectories listed files in every subfolder, the folders are empty by
                // the second pass unless a file failed to delete. Such a failure is counted but
                // does not stop the loop.
                foreach (var fileInfo in fileInfos)
                {
                    try
                    {
                        fileInfo.Delete();
                        Console.WriteLine("ファイルを削除しました。" + fileInfo.Name);
                        successFiles++;
                    }
                    catch (Exception exc)
                    {
                        Console.WriteLine("ファイルの削除に失敗しました。" + fileInfo.Name);
                        Console.WriteLine(exc);
                        failureFiles++;
                    }
                }

                DirectoryInfo[] directoryInfos = target.GetDirectories();

                // Only the out counts of DeleteFolders are added; its return code, such as -3, is
                // not used. A folder still holding a file is counted as a failure when its Delete
                // throws.
                foreach (var directoryInfo in directoryInfos)
                {
                    // 再帰
                    DeleteFolders(directoryInfo.FullName, out int successFolder, out int failureFolder);

                    successFolders += successFolder;
                    failureFolders += failureFolder;
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc);
                return UnexpectedErrorInDeleteFilesAndFolders;
            }
            return successFiles + successFolders;
        }

        /// <summary>
        /// フォルダー（対象フォルダーは 空になっていること）を削除する。<br />
        /// 再帰呼出しに合わせるために配下のフォルダーをすべて削除することを試みる。(配下のファイルを削除することは無い）<br />
        /// フォルダーが在ることは前提にしない。<br />
        /// フォルダーが無い時は NoTargetFolderInDeleteFilesAndFolders を戻す。
        /// </summary>
        /// <param name="targetFolderPath">対象となるフォルダーは指定する（必須）</param>
        /// <param name="successFolders">成功したフォルダーの数</param>
        /// <param name="failureFolders">失敗したフォルダーの数</param>
        /// <returns>0以上の場合は 正常終了, NoTargetFolderInDeleteFilesAndFolders（-1） 対象となるフォルダーが存在しない,
        /// UnexpectedErrorInDeleteFilesAndFolders（-2） 予測外エラー,
        /// -3  フォルダー内が空ではない</returns>
        public static int DeleteFolders(string targetFolderPath, out int successFolders, out int failureFolders)
        {
            // Recurses into subfolders first and adds their counts. It then deletes this folder
            // only if no subfolder remains. Files are never deleted, so a folder that still holds
            // files makes target.Delete throw, which counts as one failure.
            successFolders = 0;
            failureFolders = 0;
            //存在していない場合
            if (!Directory.Exists(targetFolderPath))
            {
                return NoTargetFolderInDeleteFilesAndFolders;
            }

            try
            {
                var target = new DirectoryInfo(targetFolderPath);
                // 再帰のためにフォルダーのみ（ファイルは消さない！）
                var directoryInfos = target.GetDirectories();
                // Each recursive call reports through its out counts. For example, for a/b/c where
                // all three are deleted, c adds 1 and b adds 1, then a adds its own, so the call
                // on a returns 3.
                foreach (var directoryInfo in directoryInfos)
                {
                    // 再帰
                    DeleteFolders(directoryInfo.FullName, out int successFolder, out int failureFolder);

                    successFolders += successFolder;
                    failureFolders += failureFolder;
                }

                // Subfolders are listed again because any that could not be deleted are still
                // present. In that case this folder counts as failed and -3 is returned, keeping
                // the counts gathered so far.
                var allchild = target.GetDirectories();
                var name = target.Name;
                if (allchild.Length != 0)
                {
                    Console.WriteLine("フォルダー内が空ではないため、フォルダーを削除できませんでした。" + name);
                    failureFolders++;
                    return -3;
                }

                try
                {
                    // A Delete failure on this folder alone is counted and does not turn into -2.
                    // Only exceptions from listing the folders reach the outer handler.
                    target.Delete();
                    Console.WriteLine("フォルダーを削除しました。" + name);
                    successFolders++;
                }
                catch (Exception exc)
                {
                    Console.WriteLine("フォルダーの削除に失敗しました。" + name);
                    Console.WriteLine(exc);
                    failureFolders++;
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc);
                return UnexpectedErrorInDeleteFilesAndFolders;
            }
            // The result includes every folder deleted at any depth below, as well as this folder.
            return successFolders;
        }
    }
}
