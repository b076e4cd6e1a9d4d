/*
 * Compresses a folder into a zip file and extracts a zip file into a folder with DotNetZip,
 * returning status codes. The folder to compress is fixed at construction. Each operation first
 * validates its paths through the VerifyOfFilePath instance and passes its codes through
 * unchanged. The 4000-range codes defined here cover zip-specific failures. An empty password
 * means no encryption, and an empty character code means stDefaultCharCode.
 */
using System;
using System.IO;
using System.Text;
using Ionic.Zip;

namespace ZipFileArchiver
{
    /// <summary>
    /// zipファイルの圧縮・解凍を行う
    /// </summary>
    public class ZipFileArchive
    {
        #region property
        /// <summary>zip対象となるフォルダのパス</summary>
        public string TargetFolderPath { get; set; }
        #endregion

        #region field
        /// <summary>解凍の結果：CRCエラー</summary>
        public static readonly int iErrorFalsedetect = 4001;

        /// <summary>解凍の結果：パスワード不正</summary>
        public static readonly int iErrorInValidPassWord = 4002;

        /// <summary>解凍の結果：その他のエラー</summary>
        public static readonly int iErrorZipFileArchive = 4003;

        /// <summary>VALUE:zipファイル内のデフォルト文字コード</summary>
        public static readonly string stDefaultCharCode = "Shift_Jis";

        /// <summary>パスの検証を行うためのクラス変数</summary>
        public VerifyOfFilePath objVerify;
        #endregion

        #region constructor / destructor
        /// <summary>
        /// コンストラクタ<br></br>
        /// </summary>
        public ZipFileArchive(string FolderPath)
        {
            TargetFolderPath = FolderPath;
            objVerify = new ZipFileArchiver.VerifyOfFilePath();
        }

        #endregion

        #region method

        /// <summary>
        /// zipファイルを圧縮するプログラム
        /// </summary>
        /// <param name="stOutputFilePath">Zip化したファイルの出力先のパス</param>
        /// <param name="stPassWord">設定するパスワード。パスワードを設定しない時は ""を入力する。</param>
        /// <param name="stCharCode">Zip化対象となるフォルダ内の文字コード。既定の文字コードを使う時は""を入力する。</param>
        /// <returns>圧縮の結果のステータスコード</returns>
        public int ExecuteCompress(string stOutputFilePath, string stPassWord, string stCharCode)
        {
            int iStatusCode = objVerify.iNormal;
            try
            {
                //デフォルトの文字コードの設定
                if (String.Compare(stCharCode, "") == 0)
                {
                    stCharCode = stDefaultCharCode;
                }
                //zip対象の存在確認
                iStatusCode = objVerify.CheckTargetPathWithFileExist(TargetFolderPath);
                if (objVerify.iNormal < iStatusCode)
                {
                    return iStatusCode;
                }
                //OutPutFilePath対象の存在確認
                iStatusCode = objVerify.CheckTargetPath(stOutputFilePath);
                if (objVerify.iNormal < iStatusCode)
                {

                    return iStatusCode;
                }
                //Zipファイルの圧縮
                using (ZipFile zip = new ZipFile())
                {
                    zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                    zip.AlternateEncoding = Encoding.GetEncoding(stCharCode);
                    // With ZipOption.Always every entry name is written in stCharCode. Extraction
                    // decodes names with whatever code ExecuteExtrace is given, so names come back
                    // correctly only when both sides use the same code.
                    zip.AlternateEncodingUsage = ZipOption.Always;

                    //入力パスがあるとき
                    if (!string.Equals(stPassWord, ""))
                    {
                        zip.Password = stPassWord;
                        // Encryption is set only for a non-empty password, so passing "" produces
                        // an unencrypted archive.
                        zip.Encryption = EncryptionAlgorithm.PkzipWeak;
                    }
                    //圧縮対象のフォルダを読み込む
                    zip.AddDirectory(TargetFolderPath);

                    //zipファイルの保存
                    zip.Save(stOutputFilePath);
                }

                //圧縮の結果を取得する
                iStatusCode = objVerify.iNormal;
            }
            catch (Ionic.Zip.ZipException)
            {
                iStatusCode = iErrorZipFileArchive;
            }
            catch (IOException)
            {
                // An IOException from AddDirectory or Save, for example a locked output file, is
                // reported as iErrorWriting.
                iStatusCode = objVerify.iErrorWriting;
            }

            return iStatusCode;
        }

        /// <summary>
        /// zipファイルを解凍するプログラム
        /// </summary>
        /// <param name="stTargetFilePath">Zipファイルのパス</param>
        /// <param name="stOutputFilePath">解凍の結果を出力したいフォルダのパス</param>
        /// <param name="stPassWord">設定するパスワード。パスワードを設定しない時は ""を入力する。</param>
        /// <param name="stCharCode">Zip化対象となるフォルダ内の文字コード。既定の文字コードを使う時は""を入力する。</param>
        /// <returns>解凍の結果のステータスコード</returns>
        public int ExecuteExtrace(string stTargetFilePath, string stOutputFilePath, string stPassWord, string stCharCode)
        {
            int iStatusCode = 0;

            //入力パスが空である場合エラー
            if (string.Equals(stTargetFilePath, "") || string.Equals(stOutputFilePath, ""))
            {
                //入力値異常
                iStatusCode = objVerify.iAbnormalParam;
                return iStatusCode;
            }

            //zipファイルの存在確認
            if (File.Exists(stTargetFilePath))
            {
                //解凍先存在確認
                iStatusCode = objVerify.CheckTargetPath(stOutputFilePath);
                // The output folder gets only the form and drive checks. It may not exist yet, and
                // ExtractAll then writes into it.
                if (iStatusCode > 0)
                {
                    return iStatusCode;
                }
            }
            else
            {
                // A missing zip file is reported with iNotExistFolder (2008), not iNotExistFile.
                iStatusCode = objVerify.iNotExistFolder;
                return iStatusCode;
            }

            //デフォルトの文字コードの設定を行う
            if (String.Compare(stCharCode, "") == 0)
            {
                stCharCode = stDefaultCharCode;
            }

            //zipファイル内の文字コードを設定する
            ReadOptions optReadZip = new ReadOptions
            {
                Encoding = Encoding.GetEncoding(stCharCode)
            };

            //Zipファイルを解凍する前の操作をする
            ZipFile Zip;
            try
            {
                // Read is wrapped on its own because Zip stays unassigned if it throws. Returning
                // here lets the extraction block below always call Zip.Dispose on a real object.
                Zip = ZipFile.Read(stTargetFilePath, optReadZip);
            }
            catch (Ionic.Zip.ZipException)
            {
                return iErrorZipFileArchive;
            }

            //Zipファイルの解凍
            try
            {
                //入力されたpasswordがある場合
                if (!String.Equals(stPassWord, ""))
                {
                    Zip.Password = stPassWord;
                }
                //圧縮対象と同じファイルを上書き保存（同じ名前がある場合）する
                Zip.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                //指定フォルダに解凍する
                Zip.ExtractAll(stOutputFilePath);
                Zip.Dispose();

            }
            catch (Ionic.Zip.BadCrcException)
            {
                // This catch and the BadPasswordException one come before the ZipException catch.
                // Both types derive from ZipException, and C# rejects a catch for a derived type
                // placed after its base.
                Zip.Dispose();
                iStatusCode = iErrorFalsedetect;
            }
            catch (Ionic.Zip.BadPasswordException)
            {
                Zip.Dispose();
                iStatusCode = iErrorInValidPassWord;
            }
            catch (Ionic.Zip.ZipException)
            {
                Zip.Dispose();
                iStatusCode = iErrorZipFileArchive;
            }
            catch (IOException)
            {
                Zip.Dispose();
                iStatusCode = objVerify.iErrorWriting;
            }
            catch (UnauthorizedAccessException)
            {
                Zip.Dispose();
                // Access denied while writing extracted files maps to iErrorAuthority, the same
                // code the path checks use.
                iStatusCode = objVerify.iErrorAuthority;
            }
            finally
            {
                // The finally disposes the archive on every path, including exceptions not caught
                // above, which then leave the method after this disposal.
                Zip.Dispose();
            }

            return iStatusCode;
        }
        #endregion
    }
}
