using System;
using System.IO;
using System.Management;
using System.Security;

namespace VerifyFilePath {
    /// <summary>
    /// 用途：ファイルパスを精査するためのクラス
    /// </summary>
    public class VerifyOfFilePath {
        /// <summary>
        /// 正常終了のフラグです。
        /// </summary>
        public readonly int iNormal = 0;

        /// <summary>
        /// 異常終了１のフラグです。
        /// </summary>
        public readonly int iAbnormalParam = 1001;

        /// <summary>
        /// 異常終了２のフラグです。
        /// </summary>
        public readonly int iNotFoundFormatTemplate = 2001;

        /// <summary>
        /// 異常終了３のフラグです。
        /// </summary>
        public readonly int iErrorFileOpen = 2002;

        /// <summary>
        /// 異常終了４のフラグです。
        /// </summary>
        public readonly int iOverLengthFilePath = 2003;

        /// <summary>
        /// 異常終了５のフラグです。
        /// </summary>
        public readonly int iInvalidFormatPath = 2004;

        /// <summary>
        /// 異常終了６のフラグです。
        /// </summary>
        public readonly int iErrorSaving = 2005;

        /// <summary>
        /// 異常終了７のフラグです。
        /// </summary>
        public readonly int iErrorAuthority = 2006;

        /// <summary>
        /// 異常終了８のフラグです。
        /// </summary>
        public readonly int iErrorWriting = 2007;

        /// <summary>
        /// 異常終了９のフラグです。
        /// </summary>
        public readonly int iNotExistFolder = 2008;

        /// <summary>
        /// 異常終了１０のフラグです。
        /// </summary>
        public readonly int iErrorReading = 2009;

        /// <summary>
        /// 異常終了１１のフラグです。
        /// </summary>
        public readonly int iNotExistFile = 2010;

        /// <summary>
        /// 異常終了１２のフラグです。
        /// </summary>
        public readonly int iOutOfDiskSpace = 3001;

        /// <summary>
        /// 異常終了１３のフラグです。
        /// </summary>
        public readonly int iNotExistTaregetFile = 3002;

        /// <summary>
        /// 異常終了１４のフラグです。
        /// </summary>
        public readonly int iOverFileSize = 3003;
        
        /// <summary>
        /// 異常終了１５のフラグです。
        /// </summary>
        public readonly int iNotReadyDrive = 3004;
        
        /// <summary>
        /// 異常終了１の２のフラグです。
        /// </summary>
        public readonly int iNotYetOpen = 3005;
        
        /// <summary>
        /// 異常終了１の３のフラグです。
        /// </summary>
        public readonly int iAlreadyOpen = 3006;
        
        /// <summary>
        /// 判定対象となる移動ファイルサイズの変数です。
        /// </summary>
        public long LimitFileSize { get; set; }

        /// <summary>
        /// Callers can lower or raise LimitFileSize after construction. It drives both the
        /// free-space and the file-size checks at once.
        /// </summary>
        public VerifyOfFilePath()
        {
            // 1073741824 = 1024 × 1024 × 1024 bytes. The same value serves as both the required
            // free space and the exclusive file size ceiling.
            this.LimitFileSize = 1073741824; // 1GB
        }

        /// <summary>
        /// ファイルパスを文字列として正常にキャストできるかを判定する処理です。
        /// </summary>
        /// <param name='stPathName'>
        /// ファイルパスに置かれている文字列変数へのポインタです。
        /// </param>
        /// <exception cref='PathTooLongException'>
        /// ファイルパス文字列がシステム定義の文字列長より長い場合の例外です。
        /// </exception>
        /// <exception cref='NotSupportedException'>
        /// ファイルパス文字列がサポートしていないフォーマットの時の例外です。
        /// </exception>
        /// <exception cref='ArgumentException'>
        /// ファイルパス文字列が空文字列の場合の例外です。
        /// </exception>
        ///
        /// <remarks>
        /// ファイルパスが文字列として正しいフォーマットになっているかを判定する処理です。
        /// Path.GetFullPath関数がファイルパスの文字列内部をスキャンし、フォーマット文字を検索するため
        /// GetStatusCodeByFilePath関数と比べて処理速度が速くなっています。戻り値はCSV白地の0番で定義されています。
        /// </remarks>
        ///
        public int GetStatusCodeByFilePathForm(string stPathName)
        {
            int iReturn = this.iNormal;
            try {
                // Only the empty string is caught here. A null path skips this test and reaches
                // the path calls below.
                if (stPathName == "") {
                    iReturn = this.iAbnormalParam;
                    return iReturn;
                }
                // Both results are unused. The calls only run for their exceptions, which are
                // mapped to status codes below.
                Path.GetFullPath(stPathName);
                Path.GetFileName(stPathName);
            } catch(PathTooLongException) {
                iReturn = this.iOverLengthFilePath;
            } catch(NotSupportedException) {
                iReturn = this.iInvalidFormatPath;
            } catch(ArgumentException) {
                iReturn = this.iInvalidFormatPath;
            }
            return iReturn;
        }

        /// <summary>
        /// ファイルパスを文字列として正常にキャストできるか、存在するドライブかを判定する処理です。
        /// </summary>
        /// <param name='stPathName'>
        /// ファイルパスに置かれている文字列変数へのポインタです。
        /// </param>
        /// <exception cref='PathTooLongException'>
        /// ファイルパス文字列がシステム定義の文字列長より長い場合の例外です。
        /// </exception>
        /// <exception cref='NotSupportedException'>
        /// ファイルパス文字列がサポートしていないフォーマットの時の例外です。
        /// </exception>
        /// <exception cref='ArgumentException'>
        /// ファイルパス文字列が空文字列の場合の例外です。
        /// </exception>
        /// <exception cref='DirectoryNotFoundException'>
        /// ローカル以外の参照先が存在しないドライブを参照している場合の例外です。
        /// </exception>
        /// <exception cref='SecurityException'>
        /// 呼び出し元が、必要なアクセス許可を持っていない場合の例外です。
        /// </exception>
        /// <exception cref='UnauthorizedAccessException'>
        /// 呼び出し元が、必要なアクセス許可を持っていない場合の例外です。
        /// </exception>
        ///
        /// <remarks>
        /// ファイルパスが文字列として正しいフォーマットになって、ドライブ参照が正確であることを判定する処理です。
        /// Path.GetFullPath関数がファイルパスの文字列内部をスキャンし、フォーマット文字を検索すると
        /// C#の特性上、ドライブ参照のファイルパスは正規化を行われた上で戻り値として返却されます。
        /// 戻り値はCSV白地の0番で定義されています。
        /// </remarks>
        public int GetStatusCodeByFilePath(string stPathName)
        {
            int iReturn = this.iNormal;
            try {
                if (stPathName == "") {
                    iReturn = this.iAbnormalParam;
                    return iReturn;
                }
                // Drive readiness and free space are checked before any folder or file lookup. An
                // unready or nearly full drive therefore wins over a missing folder. A relative
                // path gives an empty root, which DriveInfo rejects with ArgumentException, so it
                // becomes iInvalidFormatPath.
                DriveInfo drive = new DriveInfo(Path.GetPathRoot(stPathName));
                if (drive.IsReady) {
                    // Free space is compared against LimitFileSize, not against the size of any
                    // file. With the default 1073741824, a drive with less than 1 GiB free returns
                    // iOutOfDiskSpace even if the file is small.
                    if (this.LimitFileSize > drive.AvailableFreeSpace) {
                        iReturn = this.iOutOfDiskSpace;
                        return iReturn;
                    }
                } else {
                    iReturn = this.iNotReadyDrive;
                    return iReturn;
                }
                // An empty file name means the path ends in a separator, so it is treated as a
                // folder. Only the separator decides this: "C:\data" without a trailing backslash
                // goes to the file branch. There, a missing file is not reported.
                if (Path.GetFileName(stPathName) == "") {
                    if (Directory.Exists(stPathName)) {
                        // The result is discarded. The call is kept so that an unreadable folder
                        // throws UnauthorizedAccessException here and maps to iErrorAuthority.
                        Directory.GetFiles(stPathName);
                        return iReturn;
                    }else {
                        iReturn = this.iNotExistFolder;
                        return iReturn;
                    }
                }
                if (File.Exists(stPathName)) {
                    FileInfo fileInfo = new FileInfo(stPathName);
                    // The limit is exclusive. A file of exactly 1073741824 bytes already returns
                    // iOverFileSize. A path to a file that does not exist skips this check and
                    // falls through as iNormal.
                    if (this.LimitFileSize <= fileInfo.Length) {
                        iReturn = this.iOverFileSize;
                        return iReturn;
                    }
                }
            } catch(PathTooLongException) {
                iReturn = this.iOverLengthFilePath;
            } catch(ArgumentException) {
                iReturn = this.iInvalidFormatPath;
            } catch(DirectoryNotFoundException) {
                iReturn = this.iInvalidFormatPath;
            } catch(NotSupportedException) {
                iReturn = this.iInvalidFormatPath;
            } catch(SecurityException) {
                iReturn = this.iErrorAuthority;
            } catch(UnauthorizedAccessException) {
                iReturn = this.iErrorAuthority;
            }
            return iReturn;
        }

        /// <summary>
        /// ファイルパスに置かれたファイルが存在するかを判定する処理です。
        /// </summary>
        /// <param name='stPathName'>
        /// ファイルパスに置かれている文字列変数へのポインタです。
        /// </param>
        /// <exception cref='ArgumentException'>
        /// ファイルパス文字列が空文字列の場合の例外です。
        /// </exception>
        /// <exception cref='DirectoryNotFoundException'>
        /// ローカル以外の参照先が存在しないドライブを参照している場合の例外です。
        /// </exception>
        /// <exception cref='SecurityException'>
        /// 呼び出し元が、必要なアクセス許可を持っていない場合の例外です。
        /// </exception>
        /// <exception cref='UnauthorizedAccessException'>
        /// 呼び出し元が、必要なアクセス許可を持っていない場合の例外です。
        /// </exception>
        ///
        /// <remarks>
        /// ファイルパスにファイルが存在するかを判定する処理です。
        /// Directory.GetFiles関数がファイルパスの文字列内部をスキャンします。
        /// 戻り値はCSV白地の0番で定義されています。
        /// </remarks>
        public int GetStatusCodeByFileExist(string stPathName)
        {
            int iReturn = this.iNormal;
            try {
                if (stPathName == "") {
                    iReturn = this.iAbnormalParam;
                    return iReturn;
                }
                // Only files directly in the folder count; subfolders are not searched. A file
                // path instead of a folder path throws an IOException, which is returned as
                // iNotExistFolder.
                if (Directory.GetFiles(stPathName).Length == 0) {
                    iReturn = this.iNotExistTaregetFile;
                    return iReturn;
                }
            } catch(ArgumentException) {
                iReturn = this.iInvalidFormatPath;
            } catch(DirectoryNotFoundException) {
                iReturn = this.iInvalidFormatPath;
            } catch(SecurityException) {
                iReturn = this.iErrorAuthority;
            } catch(UnauthorizedAccessException) {
                iReturn = this.iErrorAuthority;
            } catch(IOException) {
                iReturn = this.iNotExistFolder;
            }
            return iReturn;
        }

        /// <summary>
        /// ファイルパスが正常に読み書きできるかを判定する処理です。
        /// </summary>
        /// <param name='stTargetPath'>
        /// ファイルパスに置かれている文字列へのポインタです。
        /// </param>
        ///
        /// <remarks>
        /// クラス内で定義されている GetStatusCodeByFilePathForm関数と GetStatusCodeByFilePath関数と GetStatusCodeByFileExist関数を呼ぶ処理です。
        /// 内部処理は GetStatusCodeByFilePathForm関数 → GetStatusCodeByFilePath関数 → GetStatusCodeByFileExist関数の順で行われます。
        /// 実行した関数から順に異常終了（iNormal < return）とみなし、処理を行わず即座に呼び出し元へ値を返却します。
        /// 処理が中断された場合はその関数の戻り値を返却し、正常終了した場合は０を返却します。
        /// </remarks>
        public int CheckTargetPathWithFileExist(string stTargetPath) {
            int iReturn = this.iNormal;
            int iPathForm = this.GetStatusCodeByFilePathForm(stTargetPath);
            // Every failure code is above iNormal (0), so any positive result stops the chain. The
            // first failing check's code is returned and later checks do not run.
            if (iReturn < iPathForm) {
                return iPathForm;
            }
            int iPath = this.GetStatusCodeByFilePath(stTargetPath);
            if (iReturn < iPath) {
                return iPath;
            }
            // The folder-content check runs last, after the drive and size checks have passed. A
            // non-folder path can still reach it and gets the code described at the file-listing call.
            int iExistFile = this.GetStatusCodeByFileExist(stTargetPath);
            if (iReturn < iExistFile) {
                return iExistFile;
            }
            
            return iReturn;
        }
        
        /// <summary>
        /// ファイルパスを正常に示しているかを判定する処理です。
        /// </summary>
        /// <param name='stTargetPath'>
        /// ファイルパスに置かれている文字列へのポインタです。
        /// </param>
        ///
        /// <remarks>
        /// クラス内で定義されている GetStatusCodeByFilePathForm関数と GetStatusCodeByFilePath関数を呼ぶ処理です。
        /// 内部処理は GetStatusCodeByFilePathForm関数 → GetStatusCodeByFilePath関数の順で行われます。
        /// 実行した関数から順に異常終了（iNormal < return）とみなし、処理を行わず即座に呼び出し元へ値を返却します。
        /// 処理が中断された場合はその関数の戻り値を返却し、正常終了した場合は０を返却します。
        /// </remarks>
        public int CheckTargetPath(string stTargetPath) {
            int iReturn = this.iNormal;
            // This is the same sequence as CheckTargetPathWithFileExist without the file listing.
            // An existing but empty folder passes here.
            int iPathForm = this.GetStatusCodeByFilePathForm(stTargetPath);
            if (iReturn < iPathForm) {
                return iPathForm;
            }
            int iPath = this.GetStatusCodeByFilePath(stTargetPath);
            if (iReturn < iPath) {
                return iPath;
            }
            return iReturn;
        }
    }
}
