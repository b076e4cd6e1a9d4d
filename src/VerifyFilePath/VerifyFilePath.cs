/*
 *** 値の検証を行うクラスライブラリ ***

DLL名：VerifyFilePath
クラス名：VerifyFilePath

   (確認チェック項目)
１．パスのチェック
２．パスの存在チェック
３．出力先データの存在チェック

*/


using System;
using System.IO;
using System.Security;
using System.Security.Authentication;
using System.Security.Permissions;

namespace VerifyFilePath
{
    /// <summary>
    /// Validates a path in stages and reports the result as an int status code: 0 when every check
    /// passes, otherwise one of the positive codes held in the public readonly fields. The first
    /// stage checks only the path's format. The second checks the drive's readiness and free space,
    /// then whether the folder or file exists and the file's size. The third requires the folder to
    /// contain at least one file. The two Check methods run these stages in order and return the
    /// first nonzero code. LimitFileSize, set to 1 GiB by the constructor, is both the free-space
    /// minimum and the file-size limit.
    /// </summary>
    public  class VerifyFilePath
    {

        #region  パブリック変数

        //  ***** 処理全般のステータス ************

        // 正常
        public readonly int iNormal = 0;

        //  ***** エラー検知ﾌﾗｸﾞ ************

        // 異常なﾊﾟﾗﾒｰﾀを検知        //エラーコード 1001
        public readonly int iAbnormalParam = 1001;

        // 対象ファイルが見つからない場合のエラー   //エラーコード 2001
        public readonly int iNotFoundFormatTemplate = 2001;

        // ファイルを開けない場合のエラー           //エラーコード 2002
        public readonly int iErrorFileOpen = 2002;

        // パス名が長すぎる場合のエラー             //エラーコード 2003
        public readonly int iOverLengthFilePath = 2003;

        // パス名をシステムに拒絶された場合のエラー //エラーコード 2004
        public readonly int iInvalidFormatPath = 2004;

        // データ保存エラー                         //エラーコード 2005
        public readonly int iErrorSaving = 2005;

        // 権限不足により取得できない場合           //エラーコード 2006
        public readonly int iErrorAuthority = 2006;

        // データ書込みエラー                       //エラーコード 2007
        public readonly int iErrorWriting = 2007;

        // 不明なフォルダ名を検出                   //エラーコード 2008
        public readonly int iNotExistFolder = 2008;

        //データ読込み時のエラー                    //エラーコード 2009
        public readonly int iErrorReading = 2009;

        //ファイルが見つからない場合のエラー        //エラーコード 2010
        public readonly int iNotExistFile = 2010;

        // ディスク容量を圧迫していないかのエラー   //エラーコード 3001
        public readonly int iOutOfDiskSpace = 3001;

        // 対象ファイルの存在チェック               //エラーコード 3002
        public readonly int iNotExistTaregetFile = 3002;

        // 対象ファイルのファイルサイズチェック     //エラーコード 3003
        public readonly int iOverFileSize = 3003;

        // 対象ドライブ未稼動エラー                 //エラーコード 3004
        public readonly int iNotReadyDrive = 3004;

        // 未展開エラー                             //エラーコード 3005
        public readonly int iNotYetOpen = 3005;

        // 展開済みエラー                           //エラーコード 3006
        public readonly int iAlreadyOpen = 3006;

        #endregion  パブリック変数

        /// <summary>
        /// ディスク容量不足確認用データ
        /// </summary>
        public long LimitFileSize { set; get; }

        //コンストラクタ
        public VerifyFilePath()
        {
            //ディスク残容量閾値を1GBに設定
            LimitFileSize = ((long)(1024 * 1024) * 1024);
        }


        /// <summary>  
        /// 対象パスを受け取り、各検証処理を順次実行していく
        /// </summary>  
        /// <param name="stPathName">ﾊﾟｽに含まれるﾌｧｲﾙ名</param>       
        /// <returns>int > 終了コード</returns>         
        /// <remarks></remarks>
        public int GetStatusCodeByFilePathForm(string stPathName)
        {

            // Returned unchanged at the end when no check fails.
            int intReturn = iNormal;

            // The results of GetFullPath and GetFileName are discarded: only the exceptions they
            // throw decide the code.
            try
            {
                // パス空白時
                if (stPathName == "")
                {
                    // An empty string is rejected with 1001 before any Path call. A null value is
                    // not caught here; it reaches GetFullPath, whose ArgumentNullException falls
                    // into the ArgumentException catch and gives 2004.
                    intReturn = iAbnormalParam;
                    return intReturn;
                }

                // 対象のパスが有効な場合
                Path.GetFullPath(stPathName);

                // ファイル名の取得(義務的に行う必要がある処理)
                Path.GetFileName(stPathName);

            }
            // 対象のパスが254文字以上の場合
            catch (PathTooLongException)
            {
                // An over-long path gives 2003. Invalid characters or an unsupported format give
                // 2004 through the two catches below.
                intReturn = iOverLengthFilePath;
                return intReturn;
            }
            //パスと名前に渡された値の書式が正しくない場合
            catch (NotSupportedException)
            {
                intReturn = iInvalidFormatPath;
                return intReturn;
            }
            //パスと名前に渡された値の書式が正しくない場合
            catch (ArgumentException)
            {
                intReturn = iInvalidFormatPath;
                return intReturn;
            }

            // Reached only when neither Path call threw.
            return intReturn;
        }


        /// <summary>  
        /// 対象パスにファイルが存在するかの検証した際の
        /// 終了ｺｰﾄﾞを取得し、終了ｺｰﾄﾞを返すﾒｿｯﾄﾞ。
        /// </summary>  
        /// <param name="stPathName">検証対象ﾊﾟｽ</param>
        /// <returns>int > 終了ｺｰﾄﾞ</returns>         
        public int GetStatusCodeByFilePath(string stPathName)
        {

            int intReturn = iNormal;

            try
            {
                // パス空白時
                if (stPathName == "")
                {
                    intReturn = iAbnormalParam;
                    return intReturn;
                }

                // 出力するドライブを取得、検証に使用
                string stRoot = Path.GetPathRoot(stPathName);

                // DriveInfo does not accept a UNC root, so the drive checks are skipped for
                // network shares.
                if (stRoot == null || !stRoot.StartsWith(@"\\"))
                {
                    // A null root also reaches this constructor. Its exception is caught as an
                    // ArgumentException and gives 2004.
                    DriveInfo cDrive = new DriveInfo(stRoot);

                    // 取得できたドライブが稼働しているか
                    if (!cDrive.IsReady)
                    {
                        // NG時 稼働していない
                        // NGステータスコードを返す
                        intReturn = iNotReadyDrive;
                        // A drive that is not ready ends the check before free space or any file
                        // is examined.
                        return intReturn;
                    }

                    // 取得できたドライブの容量が足りているか
                    if (cDrive.AvailableFreeSpace < LimitFileSize)
                    {
                        // The comparison is strict. With the default limit of 1073741824 bytes,
                        // 1073741823 bytes free gives 3001, while exactly 1 GiB free passes.
                        intReturn = iOutOfDiskSpace;
                        return intReturn;
                    }
                }

                // ファイル名が空白、つまりフォルダであるかのチェック
                if (Path.GetFileName(stPathName) == "")
                {
                    // フォルダが存在するか
                    if (Directory.Exists(stPathName))
                    {
                        // 禁止ディレクトリ以下が指定される可能性を考えて戻り値を受け取る
                        string[] stFiles = Directory.GetFiles(stPathName);
                    }
                    else
                    {
                        // Only a path whose last part is empty, such as one ending in a separator,
                        // takes the folder branch and can yield 2008. An existing folder named
                        // without a trailing separator takes the file branch, where File.Exists is
                        // false, so it passes.
                        intReturn = iNotExistFolder;
                        return intReturn;
                    }
                }
                else
                {
                    // ファイルが存在するか
                    if (File.Exists(stPathName))
                    {
                        // The size check applies only to files that exist. A missing file name
                        // produces no error in this method.
                        FileInfo cFileInfo = new FileInfo(stPathName);

                        // ファイルサイズが閾値を超えていないか
                        if (LimitFileSize <= cFileInfo.Length)
                        {
                            // The file limit is inclusive: a file of exactly 1073741824 bytes
                            // gives 3003, one byte less passes.
                            intReturn = iOverFileSize;
                            return intReturn;
                        }
                    }
                }

            }
            // 対象のパスが254文字以上の場合
            catch (PathTooLongException)
            {
                // Caught before the other handlers, so an over-long path gives 2003 rather than a
                // format code.
                intReturn = iOverLengthFilePath;
                return intReturn;
            }
            // パスが空白、アクセスしているディレクトリに似てるディレクトリが指定される可能性、
            // パスがファイル名で終わっている、ドライブにアクセス出来ない場合
            catch (ArgumentException)
            {
                // Also covers invalid drive names rejected by DriveInfo and path characters
                // rejected by the Path and Directory calls.
                intReturn = iInvalidFormatPath;
                return intReturn;
            }
            // パスが不正でディレクトリへのアクセスが拒否された場合
            catch (DirectoryNotFoundException)
            {
                // Raised when Directory.GetFiles cannot reach part of the path, and mapped to the
                // same code as a malformed path.
                intReturn = iInvalidFormatPath;
                return intReturn;
            }
            //パスと名前に渡された値の書式が正しくない場合
            catch (NotSupportedException)
            {
                intReturn = iInvalidFormatPath;
                return intReturn;
            }
            //取得しようとしているフォルダが不正な場合
            catch (SecurityException)
            {
                // Security and access-rights failures both map to 2006.
                intReturn = iErrorAuthority;
                return intReturn;
            }
            // ファイルフォルダ、ドライブ情報の取得権限が無い場合
            catch (UnauthorizedAccessException)
            {
                intReturn = iErrorAuthority;
                return intReturn;
            }

            // Reached when the drive, the folder or file, and the size checks all passed.
            return intReturn;
        }


        /// <summary>  
        /// 対象パス内のファイルが存在するかの検証した際の終了ｺｰﾄﾞを取得し
        /// 、終了ｺｰﾄﾞを返すﾒｿｯﾄﾞ。
        /// </summary>  
        /// <param name="stPathName">ﾊﾟｽに含まれるﾌｧｲﾙ情報</param>
        /// <returns>int > 終了ｺｰﾄﾞ</returns>         
        public int GetStatusCodeByFileExist(string stPathName)
        {
            // Stays 0 only when the folder holds at least one file.
            int intReturn = iNormal;
            try
            {
                // パス空白時
                if (stPathName == "")
                {
                    // As in the other stages, the empty string is checked before any file-system
                    // call.
                    intReturn = iAbnormalParam;
                    return intReturn;
                }

                // 対象のパス情報を含めたﾌｧｲﾙの配列情報を取得
                string[] stFiles = Directory.GetFiles(stPathName);

                // GetFiles lists only files directly in the folder, so a folder holding only
                // subfolders gives 3002.
                if (stFiles.Length == 0)
                {
                    //対象ﾃﾝﾌﾟﾚｰﾄ不在
                    intReturn = iNotExistTaregetFile;
                    return intReturn;
                }
            }
            // パスが空白
            catch (ArgumentException)
            {
                // Covers malformed paths and null input.
                intReturn = iInvalidFormatPath;
                return intReturn;
            }
            // アクセスしているディレクトリに似てるディレクトリが指定され、
            // ドライブにアクセス出来ない場合
            catch (DirectoryNotFoundException)
            {
                // This catch must stay above the IOException catch: DirectoryNotFoundException
                // derives from IOException and would otherwise be reported as 2008.
                intReturn = iInvalidFormatPath;
                return intReturn;
            }
            // パスがフォルダではなくファイルを指している場合
            catch (IOException)
            {
                // Any other IOException, including PathTooLongException, gives 2008. This is the
                // code for a path naming a file instead of a folder.
                intReturn = iNotExistFolder;
                return intReturn;
            }

            //取得しようとしているフォルダが不正な場合
            catch (SecurityException)
            {
                // Security and access-rights failures again both map to 2006.
                intReturn = iErrorAuthority;
                return intReturn;
            }
            // ファイルフォルダ、ドライブ情報の取得権限が無い場合
            catch (UnauthorizedAccessException)
            {
                intReturn = iErrorAuthority;
                return intReturn;
            }
            // Reached only after a non-empty file list.
            return intReturn;
        }


        /// <summary>  
        /// 帳票ﾃﾝﾌﾟﾚｰﾄ保存時の終了ｺｰﾄﾞを取得し、終了ｺｰﾄﾞを返すﾒｿｯﾄﾞ。
        /// </summary>  
        /// <param name="stTargetPath">対象のフォアルバス</param>   
        /// <returns>int > 終了ｺｰﾄﾞ</returns>  
        public int CheckTargetPathWithFileExist(string stTargetPath)
        {
            // Every error code is positive, so any stage result greater than this 0 stops the
            // sequence.
            int intReturn = iNormal;

            // パスの書式が正しくない場合
            int intFormatStatus = this.GetStatusCodeByFilePathForm(stTargetPath);
            // For example, an empty path stops here with 1001 and the later stages never run.
            if (intReturn < intFormatStatus)
            {
                // NGステータスコードを返す
                return intFormatStatus;
            }

            // パスが正しくない、ﾄﾞﾗｲﾌﾞが稼働していない、長さが足りない、ﾌｧｲﾙへのｱｸｾｽが出来ない場合
            int intPathStatus = this.GetStatusCodeByFilePath(stTargetPath);
            // Runs only after the format check passed. Drive, free-space, existence and size
            // failures are returned here.
            if (intReturn < intPathStatus)
            {
                // NGステータスコードを返す
                return intPathStatus;
            }

            // ﾌｧｲﾙが不在の場合
            int intExistStatus = this.GetStatusCodeByFileExist(stTargetPath);
            // A path naming a file can pass the earlier stages but reaches GetFiles here and ends
            // with 2008. In practice this method therefore succeeds only for a folder that
            // contains at least one file.
            if (intReturn < intExistStatus)
            {
                // NGステータスコードを返す
                return intExistStatus;
            }
            // Reached only when all three stages returned 0.
            return intReturn;
        }


        /// <summary>  
        /// 帳票の出力先パスの存在確認時の終了ｺｰﾄﾞを取得し、終了ｺｰﾄﾞを返すﾒｿｯﾄﾞ。
        /// </summary>  
        /// <param name="stTargetPath">対象のフォアルバス</param>   
        /// <returns>int > 終了ｺｰﾄﾞ</returns>   
        public int CheckTargetPath(string stTargetPath)
        {
            // Compared against each stage result. Unlike CheckTargetPathWithFileExist, no
            // folder-content check follows.
            int intReturn = iNormal;

            // パスの書式が正しくない場合
            int intFormatStatus = this.GetStatusCodeByFilePathForm(stTargetPath);
            if (intReturn < intFormatStatus)
            {
                // NGステータスコードを返す
                return intFormatStatus;
            }

            // パスが正しくない、ﾄﾞﾗｲﾌﾞが稼働していない、ディスクが足りない、ﾌｧｲﾙへのｱｸｾｽが出来ない場合
            int intPathStatus = this.GetStatusCodeByFilePath(stTargetPath);
            // A file path that does not exist still passes, because GetStatusCodeByFilePath raises
            // no error for a missing file.
            if (intReturn < intPathStatus)
            {
                // NGステータスコードを返す
                return intPathStatus;
            }

            // 0 here means the path is well formed, the drive is ready with enough free space, and
            // any existing file is under the size limit.
            return intReturn;
        }

    }
}
