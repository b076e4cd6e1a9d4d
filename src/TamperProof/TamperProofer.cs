/*
 * Builds and verifies an HMAC-SHA256 fingerprint of every file under a folder, returning integer
 * status codes where 0 means success and any positive value is an error. CreateTamperCheckFile
 * validates the folder through VerifyOfFilePath, deletes the old generated files, lists the rest
 * recursively, and then writes a summary file of names and a check file of keyed hashes.
 * ExamineTamper later lists the folder again, confirms that both generated files exist and agree
 * on counts, and rehashes each named file against the check file row by row. Names are relative,
 * with '\' separators and a ".\" prefix for files in subfolders. The second namespace holds a
 * DateTimePicker that can show a blank value and an NLog logger that rotates daily.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Security.Cryptography;


namespace TamperProof
{
    //==========================================================================
    //  改ざんチェッククラス
    //==========================================================================
    public class TamperProofer
    {
        //==========================================================================
        // 定数
        //==========================================================================
        public static readonly int iErrorFileCountInFile = 5001;
        public static readonly int iErrorLineCountInFile = 5002;
        public static readonly int iErrorHashInValid = 5003;
        public static readonly int iErrorExistsSummaryFile = 5004;
        public static readonly int iErrorExistsCheckFile = 5005;
        public static readonly int iErrorCreateHashValue = 5006;
        public static readonly int iErrorCreateSummaryFile = 5007;
        public static readonly int iErrorCreateCheckFile = 5008;
        public static readonly int iErrorExistsFileOnTargetFolder = 5009;
        public static readonly int iErrorDeleteCheckFile = 5010;

        /// <summary>
        /// Path validator whose CheckTargetPath runs before either public operation; its
        /// iAbnormalParam code is also returned here for empty arguments.
        /// </summary>
        public VerifyOfFilePath objVerify;
        /// <summary>
        /// Never assigned, so it keeps the default 0, the same success value the public methods
        /// return; IsMatchHashValue compares hash results against it.
        /// </summary>
        public readonly int iNormal;
        /// <summary>
        /// Matches the -1 that Array.IndexOf returns when a name is absent.
        /// </summary>
        public readonly int iNothing = -1;
        /// <summary>
        /// ExamineTamper needs strictly more listed files than this: the summary file, the check
        /// file and at least one covered file.
        /// </summary>
        public readonly int iCheckExistFile = 2;

        //==========================================================================
        // プロパティ
        //==========================================================================
        public string TargetFolderPath { get; set; }                    // チェック対象フォルダ
        /// <summary>
        /// Encoding name given to Encoding.GetEncoding for the summary and check files and for the
        /// HMAC key, used whenever a caller passes an empty encoding name.
        /// </summary>
        public string DefaultCharCode { get; set; }                     // デフォルト文字コード
        public string FindPattern { get; set; }                         // 検索パターン
        public string CheckFileName { get; set; }                       // チェックファイル名

        //==========================================================================
        // 初期化
        //==========================================================================
        public TamperProofer(string stTargetPath)
        {
            // GetFileLists strips this path as plain text from each listed path, so it should end
            // with a separator. For example, "C:\data\" turns "C:\data\sub\a.txt" into
            // ".\sub\a.txt".
            TargetFolderPath = stTargetPath;
            DefaultCharCode = "Shift_JIS";
            FindPattern = "*.*";
            CheckFileName = "CheckFile.dat";

            objVerify = new VerifyOfFilePath();
        }

        //==========================================================================
        // チェックファイル作成
        //==========================================================================
        public int CreateTamperCheckFile(string stSummaryFileName
                                        , string stCharCode
                                        , string stSaltKey)
        {
            // 0 is the success value; each later result is compared with it so that any positive
            // code is passed straight back.
            int iRet = 0;

            // 引数チェック
            if (stSummaryFileName == "")
            {
                iRet = objVerify.iAbnormalParam;
                return iRet;
            }

            if (stCharCode == "")
            {
                stCharCode = DefaultCharCode;
            }

            // チェック対象フォルダチェック
            int hRet = objVerify.CheckTargetPath(TargetFolderPath);
            // Any positive code from CheckTargetPath stops the run before anything is deleted,
            // such as 2008 for a missing folder given with a trailing separator.
            if (iRet < hRet)
            {
                return hRet;
            }

            {
                // チェックファイル、サマリファイルが存在する場合は自身を含めて削除する
                string stDeleteFilePath;
                // チェックファイル名
                stDeleteFilePath = Path.Combine(TargetFolderPath, CheckFileName);
                // Both old files are removed before listing so that neither is hashed or named in
                // the new output. Attributes are reset first because File.Delete refuses a
                // read-only file.
                if (File.Exists(stDeleteFilePath))
                {
                    try
                    {
                        File.SetAttributes(stDeleteFilePath, FileAttributes.Normal);
                        File.Delete(stDeleteFilePath);
                    }
                    catch (Exception)
                    {
                        // A deletion failure for either file returns 5010; when the summary
                        // deletion fails, the check file may already be gone.
                        iRet = iErrorDeleteCheckFile;
                        return iRet;
                    }
                }

                // サマリファイル名
                stDeleteFilePath = Path.Combine(TargetFolderPath, stSummaryFileName);
                if (File.Exists(stDeleteFilePath))
                {
                    try
                    {
                        File.SetAttributes(stDeleteFilePath, FileAttributes.Normal);
                        File.Delete(stDeleteFilePath);
                    }
                    catch (Exception)
                    {
                        iRet = iErrorDeleteCheckFile;
                        return iRet;
                    }
                }
            }

            // 対象フォルダのファイル一覧を取得（再帰処理）
            string[] stFileNames = GetFileLists(TargetFolderPath, FindPattern);
            // If the folder holds no files once the generated ones are deleted, 5009 is returned
            // and nothing is written.
            if (stFileNames.Count() == 0)
            {
                iRet = iErrorExistsFileOnTargetFolder;
                return iRet;
            }

            // CreateSummaryFile and CreateCheckFile read DefaultCharCode instead of taking an
            // encoding argument. The caller's encoding is therefore swapped in for the duration,
            // and the finally block restores the previous value even when a step fails or throws.
            string stSaveCharCode = DefaultCharCode;
            DefaultCharCode = stCharCode;
            try
            {
                // チェック対象ファイル一覧ファイルの作成
                int sRet = CreateSummaryFile(stSummaryFileName, stFileNames);
                if (iRet < sRet)
                {
                    return sRet;
                }

                // チェックファイルの作成
                int cRet = CreateCheckFile(stSummaryFileName, stFileNames, stSaltKey);
                if (iRet < cRet)
                {
                    return cRet;
                }
            }
            finally
            {
                DefaultCharCode = stSaveCharCode;
            }

            return iRet;
        }

        //==========================================================================
        // 改ざんチェック
        //==========================================================================
        public int ExamineTamper(string stSummaryFileName
                                , string stCharCode
                                , string stSaltKey)
        {
            int iRet = 0;

            // 引数チェック
            if (stSummaryFileName == "")
            {
                iRet = objVerify.iAbnormalParam;
                return iRet;
            }

            if (stCharCode == "")
            {
                stCharCode = DefaultCharCode;
            }

            // チェック対象フォルダチェック
            int hRet = objVerify.CheckTargetPath(TargetFolderPath);
            if (iRet < hRet)
            {
                return hRet;
            }

            // 対象フォルダのファイル一覧を取得（再帰処理）
            string[] stFileNames = GetFileLists(TargetFolderPath, FindPattern);
            // After a successful CreateTamperCheckFile the listing holds the N covered files plus
            // the two generated files, N+2 entries in all. A folder holding only the two generated
            // files gives 2 and returns 5009.
            if (stFileNames.Count() <= iCheckExistFile)
            {
                iRet = iErrorExistsFileOnTargetFolder;
                return iRet;
            }

            // Unlike creation, the encoding is passed down explicitly, so DefaultCharCode is never
            // changed on this path.
            int cRet = CheckTamperProof(stSummaryFileName, stFileNames, stCharCode, stSaltKey);
            if (iRet < cRet)
            {
                return cRet;
            }

            return iRet;
        }

        //==========================================================================
        // サマリファイル作成
        //==========================================================================
        private int CreateSummaryFile(string stTargetFileName, string[] stFileNames)
        {
            int iRet = 0;
            string stSummaryFilePath = Path.Combine(TargetFolderPath, stTargetFileName);

            try
            {
                // Overwrites any existing file, since append is false. The first line is the file
                // count and each later line one relative name, so 3 names give 4 lines.
                using (StreamWriter sw = new StreamWriter(stSummaryFilePath, false, Encoding.GetEncoding(DefaultCharCode)))
                {
                    // 総ファイル数
                    sw.WriteLine(stFileNames.Count());

                    // ファイル名
                    foreach (string stFileName in stFileNames)
                    {
                        sw.WriteLine(stFileName);
                    }
                    sw.Close();
                }

                return iRet;

            }
            catch (IOException)
            {
                // Only IOException maps to 5007; other exceptions, such as
                // UnauthorizedAccessException or an unknown encoding name, propagate to the
                // caller.
                iRet = iErrorCreateSummaryFile;
                return iRet;
            }
        }

        //==========================================================================
        // チェックファイル作成（サマリファイル対象→チェックファイル対象）
        //==========================================================================
        private int CreateCheckFile(string stTargetFileName, string[] stFileNames, string stSaltKey)
        {
            // iNormal is 0, the same success value CreateSummaryFile returns.
            int iRet = objVerify.iNormal;

            string stCheckFilePath = Path.Combine(TargetFolderPath, CheckFileName);
            string stWorkFilePath = "";
            string stHashVal = "";

            try
            {
                // チェックファイル生成
                using (StreamWriter sw = new StreamWriter(stCheckFilePath, false, Encoding.GetEncoding(DefaultCharCode)))
                {
                    // 総ファイル数
                    sw.WriteLine(stFileNames.Count());

                    // ファイル数分HMACSHA256を計算
                    foreach (string stFileName in stFileNames)
                    {
                        // ハッシュ値計算（メモリ読み込み）
                        if (stFileName.Contains("\\"))
                        {
                            // Names containing '\' are subfolder entries such as ".\sub\a.txt",
                            // and replacing ".\" with the folder path rebuilds the full path: with
                            // "C:\data\" this gives "C:\data\sub\a.txt". Root-level names such as
                            // "a.txt" are joined with Path.Combine instead.
                            stWorkFilePath = stFileName.Replace(@".\", TargetFolderPath);
                        }
                        else
                        {
                            stWorkFilePath = Path.Combine(TargetFolderPath, stFileName);
                        }
                        // DefaultCharCode here is the swapped-in caller encoding, and it affects
                        // only how the salt key is turned into bytes. A hash failure returns 5006
                        // at once.
                        int gRet = CreateHashHMACSHA256(DefaultCharCode, stWorkFilePath, stSaltKey, out stHashVal);
                        if (iRet < gRet)
                        {
                            return gRet;
                        }

                        // チェックファイル作成
                        sw.WriteLine(stHashVal + "," + stFileName);
                    }
                    sw.Close();
                }
                return iRet;
            }
            catch (IOException)
            {
                // Only IOException from creating or writing the check file maps to 5008; a hash
                // failure has already returned its own code.
                iRet = iErrorCreateCheckFile;
                return iRet;
            }
        }
        //==========================================================================
        // チェック実施
        //==========================================================================
        private int CheckTamperProof(string stTargetFileName, string[] stFileNames, string stCharCode, string stSaltKey)
        {
            int iRet = objVerify.iNormal;

            // 引数チェック
            if (stTargetFileName == "" || stFileNames.Length == 0)
            {
                iRet = objVerify.iAbnormalParam;
                return iRet;
            }

            if (stCharCode == "")
            {
                stCharCode = DefaultCharCode;
            }

            // ファイル自体の件数チェック
            string[] stFileNameOnlies = MakeFileNameOnly(stFileNames);
            // Names are flattened first so that the two generated files in the folder root can be
            // found by bare name. 5004 or 5005 tells which one is missing.
            if (Array.IndexOf(stFileNameOnlies, stTargetFileName) == iNothing)
            {
                iRet = iErrorExistsSummaryFile;
                return iRet;
            }
            if (Array.IndexOf(stFileNameOnlies, CheckFileName) == iNothing)
            {
                iRet = iErrorExistsCheckFile;
                return iRet;
            }
            // Drops every entry equal to either generated name, leaving the covered files, whose
            // count is compared with the entries recorded in both files.
            string[] stWorkFiles = Array.FindAll(Array.FindAll(stFileNameOnlies, stFileName => stFileName != CheckFileName),
                                                stFileName => stFileName != stTargetFileName);
            // Both files are read whole with the caller's encoding; read failures are not caught
            // here and propagate.
            string[] stTargetData = File.ReadAllLines(Path.Combine(TargetFolderPath, stTargetFileName), Encoding.GetEncoding(stCharCode));
            string[] stCheckData = File.ReadAllLines(Path.Combine(TargetFolderPath, CheckFileName), Encoding.GetEncoding(stCharCode));

            // Each file has one header line plus one line per covered file, so 3 covered files
            // require 4 lines in each. Adding or removing a file in the folder, or a line in
            // either file, gives 5002.
            if (stTargetData.Count() - 1 != stWorkFiles.Count() || stCheckData.Count() - 1 != stWorkFiles.Count())
            {
                iRet = iErrorLineCountInFile;
                return iRet;
            }

            // ファイル数チェック
            if (stTargetData.Count() != stCheckData.Count())
            {
                iRet = iErrorLineCountInFile;
                return iRet;
            }

            // The header lines hold the recorded counts and must be identical text. "3" against
            // "3" passes, while an edited header gives 5001 even when the line counts agree.
            if (stTargetData[0] != stCheckData[0])
            {
                iRet = iErrorFileCountInFile;
                return iRet;
            }

            // ファイル数分HMACSHA256を計算し、一覧と比較チェック
            if (IsMatchHashValue(stCharCode, stTargetData, stCheckData, stSaltKey))
            {
                // Only a full hash match returns 0; a mismatch, a missing file or a hash failure
                // all become 5003.
                return iRet;
            }

            iRet = iErrorHashInValid;
            return iRet;
        }

        //==========================================================================
        // チェック対象とハッシュ値が match するか
        //==========================================================================
        private bool IsMatchHashValue(string stEncValue
                                        , string[] stSummaryValue
                                        , string[] stCheckValue
                                        , string stSaltKey)
        {
            bool bRet = true;
            string stWorkFilePath = "";
            string stWorkVal = "";

            if (stEncValue == "")
            {
                stEncValue = DefaultCharCode;
            }

            // サマリファイルの先頭行は対象外
            Array.Clear(stSummaryValue, 0, 1);
            // Array.Clear nulls the header inside the caller's array, so stTargetData in
            // CheckTamperProof changes too. List.Remove then drops that first null, leaving only
            // the names.
            List<string> lstWorkSummaryValue = new List<string>(stSummaryValue);            // 配列をリストに変換
            lstWorkSummaryValue.Remove(null);                                               // nullとなった先頭行を削除
            stSummaryValue = lstWorkSummaryValue.ToArray();                                 // リストを配列に変換

            // Starts at 1 because row 0 of the check data is its count header, so name k (0-based,
            // after the header is removed) pairs with check line k+1.
            int intIndex = 1;
            foreach (string stRow in stSummaryValue)
            {
                // Paths are rebuilt exactly as in CreateCheckFile, so the same name hashes the
                // same file.
                if (stRow.Contains("\\"))
                {
                    stWorkFilePath = stRow.Replace(@".\", TargetFolderPath);
                }
                else
                {
                    stWorkFilePath = Path.Combine(TargetFolderPath, stRow);
                }
                // A named file that no longer exists fails the whole check. The name after the
                // comma in the check line is never compared, so the pairing rests only on row
                // order.
                if (File.Exists(stWorkFilePath))
                {
                    if (CreateHashHMACSHA256(stEncValue, stWorkFilePath, stSaltKey, out stWorkVal) != iNormal)
                    {
                        bRet = false;
                        return bRet;
                    }

                    // Split(',')[0] takes the hash part; a line with no comma yields the whole
                    // line.
                    string stChkVal = stCheckValue[intIndex].Split(',')[0];

                    // Ordinal string equality of two lowercase hex strings; the first mismatch
                    // ends the loop.
                    if (stWorkVal == stChkVal)
                    {
                        // 次のファイルをチェック
                    }
                    else
                    {
                        // ハッシュ値が一致しない場合はＩＮＶＡＬＩＤ
                        bRet = false;
                        return bRet;
                    }
                }
                else
                {
                    // ファイルが存在しない場合はＩＮＶＡＬＩＤ
                    bRet = false;
                    return bRet;
                }
                intIndex++;
            }

            return bRet;
        }

        //==========================================================================
        // フォルダ内ファイルのハッシュ取得
        //==========================================================================
        private int CreateHashHMACSHA256(string stEncValue, string stTargetFileName, string stSaltKey, out string stHashVal)
        {
            int iRet = objVerify.iNormal;
            stHashVal = "";

            // An empty path returns iAbnormalParam (1001), which IsMatchHashValue treats like any
            // non-zero result.
            if (stTargetFileName == "")
            {
                iRet = objVerify.iAbnormalParam;
                return iRet;
            }

            if (stEncValue == "")
            {
                stEncValue = DefaultCharCode;
            }

            try
            {
                //文字列をbyte型配列に変換
                Encoding enc = Encoding.GetEncoding(stEncValue);
                // The file's raw bytes are hashed, so the encoding only turns the salt key into
                // key bytes. ReadAllBytes loads the whole file, so memory use grows with the
                // largest covered file.
                byte[] btTargetByte = File.ReadAllBytes(stTargetFileName);

                //キー配列
                using (HMACSHA256 hmacsha256 = new HMACSHA256(enc.GetBytes(stSaltKey)))
                {
                    //ハッシュ値を計算
                    byte[] btHashValue = hmacsha256.ComputeHash(btTargetByte);

                    //ハッシュ値を16進数に変更
                    hmacsha256.Clear();
                    // BitConverter gives "AB-01-..." style text; lowercasing it and removing the
                    // hyphens yields 64 hex characters for the 32-byte HMAC, the form stored in
                    // the check file.
                    stHashVal = BitConverter.ToString(btHashValue).ToLower().Replace("-", "");
                }
                return iRet;
            }
            catch (IOException)
            {
                // Only IOException becomes 5006; an unknown encoding name or a null key raises
                // other exceptions that reach the public caller.
                stHashVal = "";
                iRet = iErrorCreateHashValue;
                return iRet;
            }
        }

        //==========================================================================
        // フォルダ内ファイルの一覧を再帰により取得
        //==========================================================================
        private string[] GetFileLists(string stRootPath, string stPattern)
        {
            // Empty arguments fall back to the configured folder and pattern, the same values both
            // callers pass.
            if (stRootPath == "")
            {
                stRootPath = TargetFolderPath;
            }

            if (stPattern == "")
            {
                stPattern = FindPattern;
            }

            // 一覧は Windows と同じく '\' 区切りで作る（Mono では '/' 区切りで返るため）
            string[] stFileBasePath = Directory.GetFiles(stRootPath, stPattern, SearchOption.AllDirectories).Select(f => f.Replace(Path.DirectorySeparatorChar, '\\')).ToArray();
            // The root gets the same separator swap so that it still matches the start of each
            // listed path as text.
            stRootPath = stRootPath.Replace(Path.DirectorySeparatorChar, '\\');

            // One slot per file, filled in enumeration order, which fixes the order written to
            // both generated files.
            string[] stFileLists = new string[stFileBasePath.Count()];

            int intIndex = 0;
            foreach (string stTargetFile in stFileBasePath)
            {
                // Replace removes the root text. With root "C:\data\", the path "C:\data\a.txt"
                // leaves "a.txt", which is kept bare, and "C:\data\sub\a.txt" leaves "sub\a.txt",
                // which is rewritten as ".\sub\a.txt".
                if (stTargetFile.Replace(stRootPath, "").Contains("\\"))
                {
                    stFileLists[intIndex] = stTargetFile.Replace(stRootPath, @".\");
                }
                else
                {
                    stFileLists[intIndex] = stTargetFile.Replace(stRootPath, "");
                }
                intIndex++;
            }

            return stFileLists;
        }
        /// <summary>
        /// Flattens listed names for lookup by removing ".\" and then every '\': "CheckFile.dat"
        /// stays as it is, while ".\sub\a.txt" becomes "suba.txt". The result keeps the input's
        /// order and length.
        /// </summary>
        private string[] MakeFileNameOnly(string[] stArrTarget)
        {
            string[] stFileLists = new string[stArrTarget.Count()];

            int intIndex = 0;
            foreach (string stTargetFile in stArrTarget)
            {
                stFileLists[intIndex] = stTargetFile.Replace(@".\", "").Replace("\\", "");
                intIndex++;
            }

            return stFileLists;
        }

    }


    //==========================================================================
    // エラー検出
    public class VerifyOfFilePath
    {

        /// <summary>
        /// Used both as the minimum free space on the target drive and as the exclusive upper bound
        /// on a file's size in GetStatusCodeByFilePath.
        /// </summary>
        public long LimitFileSize { get; set; }
        /// <summary>
        /// Never assigned, so it is 0; every check starts from it and returns it on success.
        /// </summary>
        public readonly int iNormal;

        public VerifyOfFilePath()
        {
            // 1073741824 bytes is 1024×1024×1024.
            LimitFileSize = 1073741824;        // 制限値（1GB）
        }

        // パラメータ等不正
        public readonly int iAbnormalParam = 1001;
        //
        // ファイル系エラー
        public readonly int iNotFoundFormatTemplate = 2001;
        public readonly int iErrorFileOpen = 2002;
        public readonly int iOverLengthFilePath = 2003;
        public readonly int iInvalidFormatPath = 2004;
        public readonly int iErrorSaving = 2005;
        public readonly int iErrorAuthority = 2006;
        public readonly int iErrorWriting = 2007;
        public readonly int iNotExistFolder = 2008;
        public readonly int iErrorReading = 2009;
        public readonly int iNotExistFile = 2010;
        //
        // 環境系エラー
        public readonly int iOutOfDiskSpace = 3001;
        public readonly int iNotExistTaregetFile = 3002;
        public readonly int iOverFileSize = 3003;
        public readonly int iNotReadyDrive = 3004;
        public readonly int iNotYetOpen = 3005;
        public readonly int iAlreadyOpen = 3006;

        //==========================================================================
        // ファイルパス表記のみの検査
        //==========================================================================
        public int GetStatusCodeByFilePathForm(string stPathName)
        {
            int iRet = iNormal;

            try
            {
                if (stPathName == "")
                {
                    iRet = iAbnormalParam;
                    return iRet;
                }
                // The calls matter only for the exceptions they raise, each mapped to a code
                // below. A null path also ends as iInvalidFormatPath, since it passes the
                // empty-string test and ArgumentNullException is an ArgumentException.
                string stWork = System.IO.Path.GetFullPath(stPathName);
                string filename = System.IO.Path.GetFileName(stPathName);

                return iRet;
            }
            catch (PathTooLongException pex)
            {
                // 2003 for a path longer than the platform allows.
                iRet = iOverLengthFilePath;
                return iRet;
            }
            catch (NotSupportedException nex)
            {
                iRet = iInvalidFormatPath;
                return iRet;
            }
            catch (ArgumentException aex)
            {
                iRet = iInvalidFormatPath;
                return iRet;
            }

        }

        //==========================================================================
        // ファイルパスの状態チェック。（存在する、存在しない両方のチェック）
        //==========================================================================
        public int GetStatusCodeByFilePath(string stPathName)
        {
            int iRet = iNormal;

            try
            {
                if (stPathName == "")
                {
                    iRet = iAbnormalParam;
                    return iRet;
                }
                // ドライブ状態および空き容量の確認
                // DriveInfo は UNC のルートを受け付けないため、ネットワーク共有ではドライブ確認をしない
                string stRoot = System.IO.Path.GetPathRoot(stPathName);
                // A UNC root such as \\server\share skips the drive and free-space checks
                // entirely. A null root reaches DriveInfo, whose ArgumentNullException is mapped
                // to 2004.
                if (stRoot == null || !stRoot.StartsWith(@"\\"))
                {
                    System.IO.DriveInfo dr = new System.IO.DriveInfo(stRoot);
                    if (dr.IsReady)
                    {
                        // Free space below LimitFileSize fails: 500 MB free against the default
                        // limit gives 3001, while exactly the limit passes.
                        if (dr.AvailableFreeSpace < LimitFileSize)
                        {
                            iRet = iOutOfDiskSpace;
                            return iRet;
                        }
                    }
                    else
                    {
                        // A drive that exists but is not ready gives 3004.
                        iRet = iNotReadyDrive;
                        return iRet;
                    }
                }

                // ファイル名が '*.*' など、使用できない文字列が入っていないか
                string filename = System.IO.Path.GetFileName(stPathName);
                // An empty file name means the path ends in a separator, so it is treated as a
                // folder. An existing folder passes after its top-level files are listed, which
                // can raise the access exceptions mapped below; a missing one gives 2008.
                if (filename == "")
                {
                    if (System.IO.Directory.Exists(stPathName))
                    {
                        string[] filenames = System.IO.Directory.GetFiles(stPathName);
                        return iRet;
                    }
                    else
                    {
                        iRet = iNotExistFolder;
                        return iRet;
                    }
                }
                // A path with no trailing separator passes when no file exists there, even if it
                // names a folder. An existing file must be smaller than LimitFileSize, so exactly
                // 1073741824 bytes already gives 3003.
                if (System.IO.File.Exists(stPathName))
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(stPathName);
                    if (LimitFileSize <= fi.Length)
                    {
                        iRet = iOverFileSize;
                        return iRet;
                    }
                }
                return iRet;
            }
            catch (PathTooLongException pex)
            {
                iRet = iOverLengthFilePath;
                return iRet;
            }
            catch (ArgumentException arex)
            {
                iRet = iInvalidFormatPath;
                return iRet;
            }
            catch (System.IO.DirectoryNotFoundException dix)
            {
                // A DirectoryNotFoundException is reported as a format error (2004), not as 2008.
                iRet = iInvalidFormatPath;
                return iRet;
            }
            catch (NotSupportedException nex)
            {
                iRet = iInvalidFormatPath;
                return iRet;
            }
            catch (System.Security.SecurityException secx)
            {
                // Both kinds of permission failure give 2006.
                iRet = iErrorAuthority;
                return iRet;
            }
            catch (UnauthorizedAccessException ux)
            {
                iRet = iErrorAuthority;
                return iRet;
            }

        }

        //==========================================================================
        // ファイルパス上に、指定file がそこに存在しているか
        //==========================================================================
        public int GetStatusCodeByFileExist(string stPathName)
        {
            int iRet = iNormal;

            try
            {
                if (stPathName == "")
                {
                    iRet = iAbnormalParam;
                    return iRet;
                }
                // Only the folder's top level is listed, so a folder whose files all sit in
                // subfolders gives 3002.
                string[] filenames = System.IO.Directory.GetFiles(stPathName);
                if (filenames.Length == 0)
                {
                    iRet = iNotExistTaregetFile;
                    return iRet;
                }
                return iRet;
            }
            catch (ArgumentException arex)
            {
                iRet = iInvalidFormatPath;
                return iRet;
            }
            catch (System.IO.DirectoryNotFoundException dix)
            {
                // A missing folder is reported as 2004 here.
                iRet = iInvalidFormatPath;
                return iRet;
            }
            catch (System.Security.SecurityException secx)
            {
                iRet = iErrorAuthority;
                return iRet;
            }
            catch (UnauthorizedAccessException ux)
            {
                iRet = iErrorAuthority;
                return iRet;
            }

        }

        //==========================================================================
        // ファイルパスの存在チェック（Exist）＋ファイル存在チェック
        //==========================================================================
        public int CheckTargetPathWithFileExist(string stTargetPath)
        {
            int iRet = iNormal;

            // Runs the form check, then the state check, then the file-presence check, stopping at
            // the first positive code, so a malformed path never reaches the disk checks.
            int fRet = GetStatusCodeByFilePathForm(stTargetPath);
            if (iRet < fRet)
            {
                return fRet;
            }

            int dRet = GetStatusCodeByFilePath(stTargetPath);
            if (iRet < dRet)
            {
                return dRet;
            }

            int iRetFileExist = GetStatusCodeByFileExist(stTargetPath);
            if (iRet < iRetFileExist)
            {
                return iRetFileExist;
            }

            return iRet;
        }

        //==========================================================================
        // ファイルパスの存在チェック（Exist）
        //==========================================================================
        public int CheckTargetPath(string stTargetPath)
        {
            int iRet = iNormal;

            // The same as CheckTargetPathWithFileExist without the file-presence step, so an empty
            // folder passes here; TamperProofer relies on its own empty-listing check instead.
            int fRet = GetStatusCodeByFilePathForm(stTargetPath);
            if (iRet < fRet)
            {
                return fRet;
            }

            int dRet = GetStatusCodeByFilePath(stTargetPath);
            if (iRet < dRet)
            {
                return dRet;
            }

            return iRet;
        }
    }

}



namespace BrisaTra
{
    /// <summary>
    /// Each handler takes the control from sender, so it can be wired to any DateTimePicker, not
    /// only this instance. SetDate and GetDate together treat a Custom format of a single space as
    /// the blank state.
    /// </summary>
    public class CustomDateTimePicker : System.Windows.Forms.DateTimePicker
    {
        //==========================================================================
        // 日付部分がクリックされた場合、「ドロップダウンを開く」指示を出す
        //==========================================================================
        public void MouseDown(Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.Windows.Forms.DateTimePicker dtp = (System.Windows.Forms.DateTimePicker)sender;

            // クリックされたところがカレンダー部分かどうか判定する危ないコードなので、
            // 見えてるカレンダー部分をクリックされた時には「ドロップダウンを開く」⇒「閉じる」になるのだけど、
            // クリックされたのと逆の動作をするように（こっちの方がその後の動きが自然になる）
            if ((e.Y < 0) || (e.Y > dtp.Height))
            {
                // In SendKeys syntax "%{DOWN}" is Alt+Down, the keyboard toggle for the drop-down,
                // and SendWait waits until the keystroke is processed. e.Y is relative to the
                // control, so a value outside 0..Height means the click landed on the open
                // calendar.
                System.Windows.Forms.SendKeys.SendWait("%{DOWN}");
            }
        }

        //==========================================================================
        // 削除キーが押下された場合、空白を設定する
        //==========================================================================
        public void KeyDown(Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Delete キーが押下された場合、「空白」にセットする
            if (e.KeyData == System.Windows.Forms.Keys.Delete)
            {
                // Only a bare Delete matches KeyData; Shift+Delete or Ctrl+Delete carry modifier
                // bits and are ignored.
                SetDate(sender, null);
            }
        }

        //==========================================================================
        // 日付変更で値をセットする
        //==========================================================================
        public void ValueChanged(Object sender, System.EventArgs e)
        {
            // SetDate assigns Value, which can raise this event again, but with the same date, so
            // the second pass changes nothing and the repetition stops.
            System.Windows.Forms.DateTimePicker dtp = (System.Windows.Forms.DateTimePicker)sender;

            // ValueChangedだけだと、何もしないでクローズすると更新が反映されないので CloseUpを追加
            SetDate(sender, dtp.Value);
        }

        //==========================================================================
        // 日付ドロップダウンのクローズで値をセットする
        //==========================================================================
        public void CloseUp(Object sender, System.EventArgs e)
        {
            System.Windows.Forms.DateTimePicker dtp = (System.Windows.Forms.DateTimePicker)sender;

            // When the picker is blank and the user closes the drop-down on the date it already
            // holds, ValueChanged does not fire, so this call is what restores the Long format and
            // shows the date.
            SetDate(sender, dtp.Value);
        }

        //==========================================================================
        // 渡されたタイムスタンプのフォーマットを[ブランク][yyyy/mm/dd]で設定する
        //==========================================================================
        public void SetDate(Object sender, DateTime? datetime)
        {
            System.Windows.Forms.DateTimePicker dtp = (System.Windows.Forms.DateTimePicker)sender;

            // nullが渡された場合、空白表示にする
            if (datetime.HasValue == false)
            {
                // Only the format changes, not Value, so the picker keeps its last date while it
                // displays a single space.
                dtp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                dtp.CustomFormat = " ";
            }
            else
            {
                // Switching back to Long makes the date visible again before the new value is
                // stored.
                dtp.Format = System.Windows.Forms.DateTimePickerFormat.Long;
                dtp.Value = datetime.Value;
            }
        }

        //==========================================================================
        // 設定されたタイムスタンプを取得する(Null対応)
        //==========================================================================
        public DateTime? GetDate(Object sender)
        {
            // Text is " " only while the blank Custom format is active, so that single space is
            // the null marker, and the date still held in Value is hidden from callers.
            System.Windows.Forms.DateTimePicker dtp = (System.Windows.Forms.DateTimePicker)sender;

            // 空白が設定されている場合は、nullを返却
            if (dtp.Text == " ")
            {
                return null;
            }
            else
            {
                // Returns the full DateTime held by the control, including its time part.
                return dtp.Value;
            }
        }
    }

    // ロガークラス
    public class ProductLogger
    {
        /// <summary>
        /// Comes from a private LogFactory, so the configuration built in the constructor applies
        /// only to loggers of that factory, not to NLog's global LogManager.
        /// </summary>
        private NLog.Logger PLogger;

        /// <summary>										
        /// コンストラクタ(ロガー)
        /// </summary>	
        public ProductLogger(string logPath)
        {
            // Used when no log path is given. The folder is joined to file names by plain
            // concatenation, so a supplied logPath needs a trailing separator.
            string lp = "c:/vendor/uhfgatecontroller/logs/";

            // log用のパス
            if (Util.NullToStringEmpty(logPath) != String.Empty)
            {
                lp = logPath;
            }
            NLog.LogFactory lgf = new NLog.LogFactory();
  
            // 出力先の指定
            PLogger = lgf.GetLogger("ProductLogger");
            var config = new NLog.Config.LoggingConfiguration();

            var fileTarget = new NLog.Targets.FileTarget("file");

            fileTarget.Encoding = System.Text.Encoding.UTF8;
            // The date layout renderer gives one file per day, named "app" plus an eight-digit
            // yyyyMMdd stamp.
            fileTarget.FileName = lp + "app${date:format=yyyyMMdd}.log";
            // Each line holds the long timestamp, the level in upper case and the message.
            fileTarget.Layout = "${longdate} ${uppercase:${level}} ${message}";

            // ローテート設定を1日、10世代に設定
            fileTarget.ArchiveEvery = NLog.Targets.FileArchivePeriod.Day;
            fileTarget.ArchiveFileName = lp + "app{#}.log";
            // With Date numbering, the {#} in ArchiveFileName is replaced by the archive date in
            // yyyyMMdd form, and MaxArchiveFiles keeps the newest 10 archives.
            fileTarget.ArchiveNumbering = NLog.Targets.ArchiveNumberingMode.Date;
            fileTarget.ArchiveDateFormat = "yyyyMMdd";
            fileTarget.MaxArchiveFiles = 10;

            config.AddTarget(fileTarget);

            // 実ルール
            config.LoggingRules.Add(new NLog.Config.LoggingRule("ProductLogger", NLog.LogLevel.Info, fileTarget));

            // The configuration is assigned last, after the rule exists. The rule's name
            // "ProductLogger" matches the logger fetched above, and its Info minimum writes Info,
            // Warn and Error while dropping Debug and Trace.
            PLogger.Factory.Configuration = config;
        }

        /// <summary>
        /// Thin pass-throughs, each writing at the level its name states, all at or above the Info
        /// minimum.
        /// </summary>
        public void Info(string message)
        {
            PLogger.Info(message);
        }
        public void Warn(string message)
        {
            PLogger.Warn(message);
        }
        public void Error(string message)
        {
            PLogger.Error(message);
        }
    }
}
