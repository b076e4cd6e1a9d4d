/*
 * Writes an XML lock file next to the running assembly and keeps it open, so other processes can
 * read it but not write it. The file records who started the program: timestamp, machine, user and
 * physical address. The constructor captures that identity once and fixes LockFilePath.
 * CreateLockFile serializes the identity and holds the stream in _objFileStream, and CloseLockFile
 * later closes that same stream and deletes the file. Results come back as four-digit string codes
 * rather than exceptions.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using NLog;
using RensaRix.Common;

namespace RensaRix.Define.Ver2010
{
    public class AccessCheck
    {
        // 成功
        public const string Success = "0000";

        // スリーDファイルオープンエラー・保存エラー
        public const string FileOpenOrSaveError = "2002";

        // ロックファイル作成エラー
        public const string CreationLockFileError = "2007";

        // 入出力例外
        public const string exceptionError = "2010";

        // ロックファイル名
        public const string LockFileName = "RensaRix.lock";

        // 排他制御情報（プロパティクラス）
        private ExclusionControl _objExclusionControl;

        // ロックファイルパス
        public string LockFilePath { get; set; }

        // xml原紙・ロックファイル作成元の現在実行していたパス
        private static string appPath;

        // ロックファイル情報（出力先のストリーム）
        private FileStream _objFileStream;

        // NLogクラス
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AccessCheck()
        {
            // Identity values are read once here, so a lock written later still carries the
            // construction-time timestamp, not the time CreateLockFile runs.
            string strMchine = Environment.MachineName;
            string strUser = Environment.UserName;
            string strMacAddress = ApplicationCommon.GetPhysicalAddress();

            // XML原紙・ロックファイル作成元のパスを設定
            appPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // ロックファイル出力先パス設定
            LockFilePath = Path.Combine(appPath, LockFileName);

            // 排他制御情報設定
            _objExclusionControl = new ExclusionControl(DateTime.Now.ToString("yyyyMMddHHmmss"),
                                                         strMchine, strUser, strMacAddress);
        }

        /// <summary>
        /// ロックファイルを閉じて削除する
        /// </summary>
        /// <returns>処理結果</returns>
        public string CloseLockFile()
        {
            // Must follow CreateLockFile, since it closes the stream that call opened; any failure
            // while closing or deleting is reported as exceptionError (2010).
            try
            {
                if (_objExclusionControl != null)
                {
                    _objFileStream.Close();
                    File.Delete(LockFilePath);
                }

                return AccessCheck.Success;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return exceptionError;
            }
        }

        /// <summary>
        /// Returns Success (0000), FileOpenOrSaveError (2002) for an IOException, or
        /// CreationLockFileError (2007) for anything else. An IOException includes the sharing
        /// violation raised while another process still holds the file open for writing.
        /// </summary>
        public string CreateLockFile()
        {
            var errNo = AccessCheck.Success;

            // ロックファイルを新規作成
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ExclusionControl));

                // ロックファイルオープン & 作成
                _objFileStream = new FileStream(LockFilePath, FileMode.OpenOrCreate,
                                                 FileAccess.Write, FileShare.Read);

                // シリアライズしてファイルに書きこむ
                serializer.Serialize(_objFileStream, _objExclusionControl);

                // The stream stays open after a successful return; that open handle, not the
                // file's presence, is what blocks a second writer until CloseLockFile.
                return errNo;
            }
            catch (IOException e)
            {
                Console.WriteLine(e);
                return FileOpenOrSaveError;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return CreationLockFileError;
            }
        }
    }

    public class ExclusionControl
    {
        // 起動日時
        public string StartDateTime { get; set; }

        // コンピューター名
        public string PcName { get; set; }

        // ユーザー名
        public string UserName { get; set; }

        // MACアドレス
        public string MacAddress { get; set; }

        /// <summary>
        /// This parameterless constructor lets XmlSerializer build instances, and it starts every
        /// field as an empty string rather than null.
        /// </summary>
        public ExclusionControl()
        {
            this.StartDateTime = "";
            this.PcName = "";
            this.UserName = "";
            this.MacAddress = "";
        }

        public ExclusionControl(string startDateTime, string pcName, string userName, string macAddress)
        {
            this.StartDateTime = startDateTime;
            this.PcName = pcName;
            this.UserName = userName;
            this.MacAddress = macAddress;
        }
    }
}
