/*
 * Validates paths for the zip code and returns integer status codes instead of throwing: 0 for
 * success, 1001 for bad input, 2000s for path, access and existence problems, and 3000s for
 * capacity and target problems. Three checks go from string form, to drive and file state, to
 * folder contents. CheckTargetPathWithFileExist runs all three and CheckTargetPath runs the first
 * two, and both stop at the first failing code. LimitFileSize is shared by two checks: the largest
 * file size accepted and the smallest free disk space accepted.
 */
using System;
using System.IO;

namespace ZipFileArchiver
{
    /// <summary>
    /// 入力パスの情報を検証するクラス
    /// </summary>
    public class VerifyOfFilePath
    {
        #region property
        /// <summary>クラスで扱うファイルサイズ</summary>
        public long LimitFileSize { get; set; }
        #endregion

        #region field
        /// <summary>正常終了</summary>
        public readonly int iNormal = 0;

        /// <summary>初期値異常</summary>
        public readonly int iAbnormalParam = 1001;

        /// <summary>フォーマットファイルはプログラムと一緒に構成していない</summary>
        public readonly int iNotFoundFormatTemplate = 2001;

        /// <summary>フォーマットファイルを開けない</summary>
        public readonly int iErrorFileOpen = 2002;

        /// <summary>ファイルのパスは255文字以上</summary>
        public readonly int iOverLengthFilePath = 2003;

        /// <summary>ファイルのパスは不正</summary>
        public readonly int iInvalidFormatPath = 2004;

        /// <summary>保存の時アクセス権削除</summary>
        public readonly int iErrorSaving = 2005;

        /// <summary>管理権限なし</summary>
        public readonly int iErrorAuthority = 2006;

        /// <summary>書込み失敗</summary>
        public readonly int iErrorWriting = 2007;

        /// <summary>フォルダなし</summary>
        public readonly int iNotExistFolder = 2008;

        /// <summary>読込み失敗</summary>
        public readonly int iErrorReading = 2009;

        /// <summary>ファイルなし</summary>
        public readonly int iNotExistFile = 2010;

        /// <summary>ハードディスクの空き容量エラー</summary>
        public readonly int iOutOfDiskSpace = 3001;

        /// <summary>圧縮対象のファイル／ディレクトリがなし</summary>
        public readonly int iNotExistTaregetFile = 3002;

        /// <summary>圧縮するファイルのファイルサイズ超え</summary>
        public readonly int iOverFileSize = 3003;

        /// <summary>ドライブは未ロード</summary>
        public readonly int iNotReadyDrive = 3004;

        /// <summary>ファイルを開いていない</summary>
        public readonly int iNotYetOpen = 3005;

        /// <summary>ファイルハンドルロック</summary>
        public readonly int iAlreadyOpen = 3006;
        #endregion

        #region constructor / destructor
        /// <summary>
        /// コンストラクタ<br></br>
        /// </summary>
        public VerifyOfFilePath()
        {
            // 1024 * 1024 * 1024 = 1,073,741,824 bytes (1 GiB). Change this value and both the
            // file size limit and the free space requirement change together.
            LimitFileSize = 1024 * 1024 * 1024;
        }

        #endregion

        #region method
        /// <summary>
        /// 文字列がファイルパスとして正しい書式か調べる
        /// </summary>
        /// <param name="stPathName">ファイルパス、検索文字等</param>
        /// <returns>ステータスコード</returns>
        public int GetStatusCodeByFilePathForm(string stPathName)
        {
            int iStatusCode = iNormal;

            try
            {
                //空の確認
                if (stPathName == "")
                {
                    iStatusCode = iAbnormalParam;
                    return iStatusCode;
                }

                // Both results are discarded. These calls are made only for the exceptions they
                // raise on a malformed path. A null path skips the empty check and reaches
                // GetFullPath; its ArgumentNullException is an ArgumentException, so it returns
                // iInvalidFormatPath.
                string stFullPathName = Path.GetFullPath(stPathName);
                string stfName = Path.GetFileName(stPathName);

            }
            catch (PathTooLongException)
            {
                iStatusCode = iOverLengthFilePath;
            }
            catch (NotSupportedException)
            {
                iStatusCode = iInvalidFormatPath;
            }
            catch (ArgumentException)
            {
                iStatusCode = iInvalidFormatPath;
            }

            return iStatusCode;
        }


        /// <summary>ファイルの状態を検証する
        /// <para>
        /// ・ファイルサイズの上限</para>
        /// <para>
        /// ・ファイルの読み書き権限の確認</para>
        /// <para>
        /// ・Disk容量の検査</para>
        /// </summary>
        /// <param name="stPathName">ファイルパス</param>
        /// <returns>ステータスコード</returns>
        public int GetStatusCodeByFilePath(string stPathName)
        {
            int iStatusCode = iNormal;

            try
            {
                //空の確認
                if (stPathName == "")
                {
                    iStatusCode = iAbnormalParam;
                    return iStatusCode;
                }

                // DriveInfo は UNC のルートを受け付けないため、ネットワーク共有ではドライブ確認をしない
                string stRoot = Path.GetPathRoot(stPathName);
                if (stRoot == null || !stRoot.StartsWith(@"\\"))
                {
                    DriveInfo drv = new DriveInfo(stRoot);

                    //ドライブ装着確認
                    if (drv.IsReady)
                    {

                        // The limit is compared with the free space, not with the size of the
                        // data. With the default 1,073,741,824 bytes, a drive with 500 MB free
                        // returns iOutOfDiskSpace even for a small file.
                        if (drv.AvailableFreeSpace < LimitFileSize)
                        {
                            iStatusCode = iOutOfDiskSpace;
                            return iStatusCode;
                        }
                    }
                    else
                    {
                        iStatusCode = iNotReadyDrive;
                        return iStatusCode;
                    }
                }



                //存在確認
                string stfName = Path.GetFileName(stPathName);
                // GetFileName returns "" when the path ends in a separator, as in C:\data\. Such a
                // path is checked as a folder, and any other path is checked as a file.
                if (stfName == "")
                {
                    //存在確認
                    if (Directory.Exists(stPathName))
                    {
                        //存在した場合
                        Directory.GetFiles(stPathName);
                    }
                    else
                    {
                        iStatusCode = iNotExistFolder;
                        return iStatusCode;
                    }
                }
                else
                {
                    //ファイルの存在確認
                    if (File.Exists(stPathName))
                    {
                        FileInfo fi = new FileInfo(stPathName);
                        // The limit is inclusive: a file of exactly 1,073,741,824 bytes already
                        // returns iOverFileSize.
                        if (LimitFileSize <= fi.Length)
                        {
                            //[MESSAGE] ｿﾉﾌｧｲﾙの容量(｛0｝以上)超過です。
                            iStatusCode = iOverFileSize;
                            return iStatusCode;
                        }
                    }
                }
            }
            catch (PathTooLongException)
            {
                iStatusCode = iOverLengthFilePath;
            }
            catch (ArgumentException)
            {
                iStatusCode = iInvalidFormatPath;
            }
            catch (DirectoryNotFoundException)
            {
                iStatusCode = iInvalidFormatPath;
            }
            catch (NotSupportedException)
            {
                iStatusCode = iInvalidFormatPath;
            }
            catch (System.Security.SecurityException)
            {
                iStatusCode = iErrorAuthority;
            }
            catch (UnauthorizedAccessException)
            {
                iStatusCode = iErrorAuthority;
            }

            return iStatusCode;
        }

        /// <summary>
        /// フォルダ内に実在のファイルがあるか調べる
        /// </summary>
        /// <param name="stPathName">ファイルパス、検索文字等</param>
        /// <returns>ステータスコード</returns>
        public int GetStatusCodeByFileExist(string stPathName)
        {
            int iStatusCode = iNormal;

            try
            {
                //空の確認
                if (stPathName == "")
                {
                    iStatusCode = iAbnormalParam;
                    return iStatusCode;
                }

                // GetFiles lists only the folder's top level. A folder that holds nothing but
                // subfolders returns iNotExistTaregetFile, even though those subfolders contain
                // files.
                if (Directory.GetFiles(stPathName).Length == 0)
                {
                    iStatusCode = iNotExistTaregetFile;
                    return iStatusCode;
                }


            }
            catch (System.ArgumentException)
            {
                iStatusCode = iInvalidFormatPath;
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                iStatusCode = iInvalidFormatPath;
            }
            catch (System.Security.SecurityException)
            {
                iStatusCode = iErrorAuthority;
            }
            catch (System.UnauthorizedAccessException)
            {
                iStatusCode = iErrorAuthority;
            }

            return iStatusCode;
        }
        /// <summary>
        /// ファイルの状態を検証する
        /// </summary>
        /// <param name="stTargetPath">チェック対象のパス</param>
        /// <returns>ステータスコード</returns>
        public int CheckTargetPathWithFileExist(string stTargetPath)
        {
            int iStatusCode = iNormal;

            //パス文字列が不正でないか確認
            int iTempCode = this.GetStatusCodeByFilePathForm(stTargetPath);
            // Every failure code is greater than iNormal, so any failure ends the chain. Its code
            // is returned unchanged to the caller.
            if (iNormal < iTempCode)
            {
                return iTempCode;
            }

            //パスが不正でないか確認
            iTempCode = this.GetStatusCodeByFilePath(stTargetPath);
            if (iNormal < iTempCode)
            {
                return iTempCode;
            }

            //実際にファイルがあるか確認
            iTempCode = this.GetStatusCodeByFileExist(stTargetPath);
            if (iNormal < iTempCode)
            {
                return iTempCode;
            }

            return iStatusCode;
        }


        /// <summary>
        /// ファイルの状態を検証する
        /// </summary>
        /// <param name="stTargetPath">チェック対象のパス</param>
        /// <returns>ステータスコード</returns>
        public int CheckTargetPath(string stTargetPath)
        {
            // Same as CheckTargetPathWithFileExist but without the folder-contents check. It suits
            // a path whose target need not exist yet, such as the output of a compression or an
            // extraction folder.
            int iStatusCode = iNormal;

            //パス文字列が不正でないか確認
            int iTempCode = this.GetStatusCodeByFilePathForm(stTargetPath);
            if (iNormal < iTempCode)
            {
                return iTempCode;
            }

            //パスが不正でないか確認
            iTempCode = this.GetStatusCodeByFilePath(stTargetPath);
            if (iNormal < iTempCode)
            {
                return iTempCode;
            }


            return iStatusCode;
        }
        #endregion

    }
}
