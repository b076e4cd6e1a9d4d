/*
 * Validates a source tool folder, reads summary details from it, copies its appdata folder to a
 * new location and checks the copy, and runs a set of fixed SQL statements for the migration.
 * FileCheck and GetMigrationDataInformation fill the public properties FileVersion,
 * RegisteredCompanyName, LatestDateTime, TotalFileSize and TotalFileSizeByte, which a caller reads
 * after a successful result. RunMigration takes the byte total from an earlier
 * GetMigrationDataInformation call on the source. It compares that total with one computed by a
 * second instance over localTopDirectory\appdata, so the check covers the copy only when
 * destinationDirectory is that folder. Each Insert and Search method takes one statement from
 * Migration2103FormSql and runs it with no parameters, so the order of those calls is left to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.Model.Ver2103.Sql;

using NLog;
using SqliteController;
using BrisaTra;

namespace RensaRix.Model.Ver2103
{

  /// <summary>
  /// バージョン２１０３データ移行フォームモデル
  /// </summary>
  public class Migration2103FormModel : BaseModel
  {

    #region クラス メンバー変数

    /// 最高位のロガー
    static readonly NLog.Logger NLogger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Result codes returned by FileCheck: NoError when every check passes, 11 to 13 for the first
    /// check that fails, and GeneralError when reading the version info throws.
    /// </summary>
    public const int NoError = 1;
    // エラーメッセージ
    public const int GeneralError = 999;
    public const int NoFileExists = 11;
    public const int FileNameError = 12;
    public const int FileVersionError = 13;

    /// <summary>
    /// Result codes returned by RunMigration, each matching one exit path of that method.
    /// </summary>
    public const int MigrationSuccess = 20;
    public const int MigrationErrorRequiredFileDeficiency = 21;
    public const int MigrationErrorCreatedLocalFolderDeletion = 22;
    public const int MigrationErrorFileAndDirectoryStructure = 23;
    public const int MigrationErrorFileSize = 24;
    public const int MigrationErrorUnexpected = 25;
    public const int MigrationErrorIndex = 26;
    public const int MigrationErrorCompany = 27;
    public const int MigrationErrorConstruction = 28;

    // 置換ハッシュ
    public HashMap Map { get; set; }

    /// <summary>
    /// Filled by GetMigrationDataInformation and reset to empty strings and zero when it fails;
    /// FileVersion is also written by FileCheck.
    /// </summary>
    public string FileVersion { get; set; }
    public string RegisteredCompanyName { get; set; }
    public string LatestDateTime { get; set; }
    public string TotalFileSize { get; set; }
    /// <summary>
    /// Raw byte count from GetDirSize, which RunMigration compares exactly; TotalFileSize is only
    /// its truncated kilobyte display text.
    /// </summary>
    public long TotalFileSizeByte { get; set; }

    #endregion

    #region クラス メソッド（追加）

    /// <summary>
    /// データ移行フォームモデル
    /// </summary>
    public Migration2103FormModel()
    {
      this.Map = new HashMap();
    }

    /// <summary>
    /// データ移行 指定セットアップファイルの存在チェック
    /// </summary>
    /// <param name="filePath">ファイルパス</param>
    /// <param name="fileName">ファイル名</param>
    /// <param name="relationalFilePath">相対ーパス</param>
    /// <param name="fileVersions">ファイルバーション</param>
    public int FileCheck(string filePath, string fileName, string relationalFilePath, string[] fileVersions)
    {
      // 指定ファイルの存在チェック
      if (!System.IO.File.Exists(filePath))
      {
        // Existence is checked first, so the name and version steps only run on a file that is
        // there.
        return NoFileExists;
      }
      // ファイル名チェック
      if (string.Compare(System.IO.Path.GetFileName(filePath), fileName, StringComparison.Ordinal) != 0)
      {
        // Ordinal comparison is case-sensitive, so "Tool.exe" against an expected "tool.exe"
        // returns FileNameError even though Windows would open the file either way.
        return FileNameError;
      }

      // The version is read from a second file resolved against filePath's folder, e.g.
      // C:\x\tool.exe with app\system\f45.exe gives C:\x\app\system\f45.exe.
      string checkPath = Path.Combine(Path.GetDirectoryName(filePath), relationalFilePath);

      // バージョンチェック
      try
      {
        bool versionCheck = false;
        foreach (string fileVersion in fileVersions)
        {
          FileVersionInfo version = FileVersionInfo.GetVersionInfo(checkPath);

          // Stored before the comparison, so after a FileVersionError the caller can still show
          // which version was found.
          this.FileVersion = version.FileVersion;
          // A file with no version resource has a null FileVersion, so Contains throws and the
          // catch returns GeneralError; a missing checkPath also lands there through
          // GetVersionInfo.
          if (version.FileVersion.Contains(fileVersion))
          {
            versionCheck = true;
            break;
          }
        }

        if (!versionCheck)
        {
          return FileVersionError;
        }
      }
      catch (Exception e)
      {
        // The exception goes only to the console, not to NLogger.
        Console.WriteLine(e);
        return GeneralError;
      }

      return NoError;
    }

    /// <summary>
    /// データ移行 ファイルからデータ情報を取得します。
    /// </summary>
    /// <param name="filePath">ツールパス</param>
    /// <param name="f45RelationalPath">f45ー相対パス</param>
    /// <param name="isCheckF45">f45バージョン取得有無</param>
    /// <param name="settingXmlRelationalPath">設定ファイルー相対パス</param>
    /// <param name="indexDirRelationalPath">インデックスー相対パス</param>
    public Boolean GetMigrationDataInformation(string filePath, string f45RelationalPath, bool isCheckF45, string settingXmlRelationalPath, string indexDirRelationalPath)
    {
      // Every failure in this block, including the explicit throw below, runs the same catch, so
      // callers see either all five properties set or all cleared.
      try
      {
        // ルートパスを取得する
        string topDirectory = Path.GetDirectoryName(filePath);

        // 指定したファイルからバージョン情報を取得する
        {
          // When false, FileVersion keeps whatever value it already had, such as one set earlier
          // by FileCheck; RunMigration passes false.
          if (isCheckF45)
          {
            FileVersionInfo version = FileVersionInfo.GetVersionInfo(Path.Combine(topDirectory, f45RelationalPath));
            this.FileVersion = version.FileVersion;
          }
        }

        // 指定したルートパス内の必須ファイル・ディレクトリの存在確認
        if (!ConfirmFilesAndDirectoriesExistence(topDirectory))
        {
          // Thrown rather than returned so that missing files clear the properties in the same way
          // as I/O errors.
          throw new Exception("ファイルとフォルダ―の存在チェックでエラーが発生しました。");
        }

        // 設定XMLから登録法人名・契約名を取得
        string companyName = RensaRix.Define.ApplicationSettingOperation.ReadXmlFile(Path.Combine(topDirectory, settingXmlRelationalPath)).RegisteredCompanyKyosaiKeiyakuName;
        this.RegisteredCompanyName = companyName;

        // Index内の最終更新日時
        DirectoryInfo directory2 = new DirectoryInfo(Path.Combine(topDirectory, indexDirRelationalPath));
        // Lists only files directly in the index folder, not in subfolders; a missing folder
        // throws DirectoryNotFoundException and the method returns false.
        System.IO.FileInfo[] files2 = directory2.GetFiles("*.*");
        // new DateTime() is DateTime.MinValue, so the first file always replaces it; an empty
        // index folder leaves MinValue and shows year 0001.
        DateTime latest2 = new DateTime();
        foreach (var file in files2)
        {
          var temp = System.IO.File.GetLastWriteTime(file.FullName);
          // CompareTo below zero means the kept time is older than this file's, so the loop keeps
          // the newest write time.
          if (latest2.CompareTo(temp) < 0)
          {
            latest2 = temp;
          }
        }
        // Short date and long time formats follow the current culture, so the text differs between
        // machines.
        string latest3 = latest2.ToShortDateString() + " " + latest2.ToLongTimeString();
        this.LatestDateTime = latest3;

        // データサイズ取得
        DirectoryInfo dirInfo = new DirectoryInfo(Path.Combine(topDirectory, "appdata"));
        // The size always comes from a folder named appdata under the root, not from any
        // parameter.
        this.TotalFileSizeByte = GetDirSize(dirInfo);
        // Integer division truncates: 1,535 bytes gives 1, and 5,000,000 bytes gives 4,882, shown
        // as "4,882（キロバイト）".
        var tempFileSize = (TotalFileSizeByte / 1024);
        TotalFileSize = tempFileSize.ToString("#,0") + "（キロバイト）";
      }
      catch (Exception e)
      {
        FileVersion = "";
        RegisteredCompanyName = "";
        LatestDateTime = "";
        TotalFileSize = "";
        TotalFileSizeByte = 0;

        Console.WriteLine(e);
        return false;
      }

      return true;
    }

    /// <summary>
    /// データ移行 指定したファイルから直下のフォルダを特定し、
    /// 指定したフォルダ内のファイルを任意のディレクトリにコピーして
    /// 任意のディレクトリ内のファイル構成とサイズが正しいか確認します
    /// </summary>
    /// <param name="filePath">ツールファイルパス</param>
    /// <param name="totalFileSizeByte">合計ファイルサイズ（バイト）</param>
    public int RunMigration(string filePath, string destinationDirectory, string localTopDirectory, long totalFileSizeByte)
    {
      // Every exception in this block becomes MigrationErrorUnexpected, after being written to the
      // console and to NLogger.
      try
      {
        // ルートパスを取得する
        string topDirectory = Path.GetDirectoryName(filePath);
        // The source of the copy is always the appdata folder beside filePath.
        string copyDirectory = Path.Combine(topDirectory, "appdata");

        // 指定したルートパス内の必須ファイル・ディレクトリの存在確認
        if (!ConfirmFilesAndDirectoriesExistence(topDirectory))
        {
          // The required files are checked again here, so a source changed since it was inspected
          // is stopped before anything is deleted.
          return MigrationErrorRequiredFileDeficiency;
        }

        // ファイルのコピーが前に作成したフォルダが存在する場合削除
        if (!BrisaTra.Util.DeleteDirectory(destinationDirectory))
        {
          // A false result from BrisaTra.Util.DeleteDirectory stops the migration before any copy
          // starts.
          return MigrationErrorCreatedLocalFolderDeletion;
        }

        // 任意のディレクトリに指定したコピー用ファイルを任意のディレクトリにコピー
        Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(copyDirectory, destinationDirectory, Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);

        // 任意のディレクトリ内のツールから再帰的にファイルの整合性をチェック
        string path = Path.Combine(localTopDirectory, "就労実績報告作成ツール.exe");

        // A separate instance keeps this instance's properties, which describe the source, from
        // being overwritten; the copy just above shows the Windows progress and error dialogs, and
        // with UICancelOption.DoNothing a user cancel does not throw, so a cancelled copy is
        // caught below by the structure or size checks.
        Migration2103FormModel model = new Migration2103FormModel();
        // Only the directory part of path is used, so the tool exe itself need not exist; with
        // isCheckF45 false the f45 path is never read.
        var checkResult = model.GetMigrationDataInformation(path, @"app\system\f45.exe", false, @"appdata\setting\setting.xml", @"appdata\index");

        if (!checkResult)
        {
          NLogger.Error("構成確認エラー");
          return MigrationErrorFileAndDirectoryStructure;
        }

        // Sizes must match byte for byte, e.g. a source of 5,000,000 and a copy of 4,999,999
        // returns MigrationErrorFileSize; file contents are not compared.
        if (totalFileSizeByte != model.TotalFileSizeByte)
        {
          NLogger.Error("ファイルサイズエラー");
          return MigrationErrorFileSize;
        }
      }
      catch (Exception e)
      {
        Console.WriteLine(e);

        NLogger.Error("移行処理エラー");
        NLogger.Error(e);

        // Failures of the copy itself, such as a locked or missing file, also end here.
        return MigrationErrorUnexpected;
      }

      return MigrationSuccess;
    }

    /// <summary>
    /// INSERT[TR_COMPANY_FILE_TEMP]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertCompanyFileTemp(DbControl dbControl)
    {
      // Each Insert method takes its SQL text from Migration2103FormSql and passes an empty
      // parameter array, so each statement must be complete in itself.
      string query = Migration2103FormSql.InsertTrCompanyFileTemp();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TR_CONSTRUCTION_FILE_TEMP]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertConstructionFileTemp(DbControl dbControl)
    {
      // This method adds no try/catch, so whatever ExecuteQuery does on failure reaches the caller
      // unchanged.
      string query = Migration2103FormSql.InsertTrConstructionFileTemp();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TR_ACTION_HISTORY_TEMP]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertActionHistoryTemp(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTrActionHistoryTemp();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TM_COMPANY_TEMP]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertCompanyTemp(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTmCompanyTemp();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TM_SYSTEM_SETTING_TEMP]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertSystemSettingTemp(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTmSystemSettingTemp();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TR_IO_FILES_HISTORY_TEMP]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertIoFilesHistoryTemp(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTrIoFilesHistoryTemp();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TR_COMPANY_FILE]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertCompanyFile(DbControl dbControl)
    {
      // Same pattern as the Temp methods, with no transaction started here; grouping the calls is
      // left to the caller and DbControl.
      string query = Migration2103FormSql.InsertTrCompanyFile();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TR_CONSTRUCTION_FILE]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertConstructionFile(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTrConstructionFile();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TR_ACTION_HISTORY]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertActionHistory(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTrActionHistory();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TM_COMPANY]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertCompany(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTmCompany();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TM_SYSTEM_SETTING]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertSystemSetting(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTmSystemSetting();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TR_IO_FILES_HISTORY]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertIoFilesHistory(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTrIoFilesHistory();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// SELECT[TR_COMPANY_FILE]
    /// </summary>
    /// <param name="dbControl"></param>
    public DataTable SearchCompanyFile(DbControl dbControl)
    {
      // Search methods return the DataTable produced by QuerySelect as-is, again with no
      // parameters.
      string query = Migration2103FormSql.SearchTrCompanyFile();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      return dbControl.QuerySelect(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TM_CONSTRUCTION_TEMP]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertConstructionTemp(DbControl dbControl)
    {
      // Statement text comes only from Migration2103FormSql; this method adds nothing to it.
      string query = Migration2103FormSql.InsertTmConstructionTemp();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TM_WORKER_TEMP]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertWorkerTemp(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTmWorkerTemp();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TM_CONSTRUCTION]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertConstruction(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTmConstruction();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TM_WORKER]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertWorker(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTmWorker();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// SELECT[TR_CONSTRUCTION_FILE]
    /// </summary>
    /// <param name="dbControl"></param>
    public DataTable SearchConstructionFile(DbControl dbControl)
    {
      string query = Migration2103FormSql.SearchTrConstructionFile();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      return dbControl.QuerySelect(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TR_CONSTRUCTION_AND_WORKER_TEMP]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertConstructionAndWorkerTemp(DbControl dbControl)
    {
      // No value from the file checks above reaches these statements, because every parameter list
      // stays empty.
      string query = Migration2103FormSql.InsertTrConstructionAndWorkerTemp();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TR_CONSTRUCTION_TREE_TEMP]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertConstructionTreeTemp(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTrConstructionTreeTemp();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TR_MONTHLY_TEMP]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertMonthlyTemp(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTrMonthlyTemp();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TR_WORKING_HISTORY_MONTHLY_TEMP]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertWorkingHistoryMonthlyTemp(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTrWorkingHistoryMonthlyTemp();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TR_WORKING_HISTORY_TEMP]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertWorkingHistoryTemp(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTrWorkingHistoryTemp();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TW_WORKING_HISTORY_DIFFERENCE_TEMP]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertWorkingHistoryDifferenceTemp(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTwWorkingHistoryDifferenceTemp();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TR_CERTIFICATE_REPORT_TEMP]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertCertificateReportTemp(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTrCertificateReportTemp();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TR_CONSTRUCTION_AND_WORKER]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertConstructionAndWorker(DbControl dbControl)
    {
      // Called separately from its Temp counterpart; nothing here links the two calls.
      string query = Migration2103FormSql.InsertTrConstructionAndWorker();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TR_CONSTRUCTION_TREE]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertConstructionTree(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTrConstructionTree();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TR_MONTHLY]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertMonthly(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTrMonthly();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TR_WORKING_HISTORY_MONTHLY]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertWorkingHistoryMonthly(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTrWorkingHistoryMonthly();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TR_WORKING_HISTORY]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertWorkingHistory(DbControl dbControl)
    {
      // As with the other Insert methods, the result of ExecuteQuery is discarded.
      string query = Migration2103FormSql.InsertTrWorkingHistory();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TW_WORKING_HISTORY_DIFFERENCE]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertWorkingHistoryDifference(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTwWorkingHistoryDifference();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// INSERT[TR_CERTIFICATE_REPORT]
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertCertificateReport(DbControl dbControl)
    {
      string query = Migration2103FormSql.InsertTrCertificateReport();
      List<SQLiteParameter> sqliteParameterList = new List<SQLiteParameter>();

      dbControl.ExecuteQuery(query, sqliteParameterList.ToArray());
    }

    /// <summary>
    /// ディレクトリサイズを取得します
    /// </summary>
    /// <param name="dirInfo"></param>
    private static long GetDirSize(DirectoryInfo dirInfo)
    {
      // Sums file lengths recursively, e.g. an appdata folder with one 100-byte file and an index
      // subfolder holding 200 and 300 bytes gives 600.
      long size = 0;

      // Only files directly in this folder are counted here; subfolders are handled by the
      // recursion below.
      FileInfo[] fileInfos = dirInfo.GetFiles();
      foreach (FileInfo fileInfo in fileInfos)
        size += fileInfo.Length;

      // Each subfolder adds its own full total, and an unreadable folder throws to the caller,
      // whose catch reports failure.
      DirectoryInfo[] dirInfos = dirInfo.GetDirectories();
      foreach (DirectoryInfo dif in dirInfos)
        size += GetDirSize(dif);

      return size;
    }

    /// <summary>
    /// ファイルとディレクトリの存在チェック
    /// </summary>
    /// <param name="topDirectory">ルートディレクトリパス</param>
    private Boolean ConfirmFilesAndDirectoriesExistence(string topDirectory)
    {
      // Joining "appdata" with "\index" gives appdata\index, using the Windows separator.
      string indexDir = Path.Combine(topDirectory, @"appdata" + @"\index");

      string indexPath = Path.Combine(indexDir, "index.sqlite3");
      string currentPath = Path.Combine(indexDir, "current.sqlite3");
      string temporaryPath = Path.Combine(indexDir, "temporary.sqlite3");

      string settingPath = Path.Combine(topDirectory, @"appdata\setting\setting.xml");

      // All four files must exist; the folders are not checked on their own, since a missing
      // folder makes its files missing too.
      if (
        !System.IO.File.Exists(indexPath)
        || !System.IO.File.Exists(currentPath)
        || !System.IO.File.Exists(temporaryPath)
        || !System.IO.File.Exists(settingPath)
        )
      {
        return false;
      }

      return true;
    }
    #endregion
  }
}
