/*
 * Copies or zips files that were imported or exported into a year-month folder under the
 * application data directory, records each one as a row in the IO file history table, and also
 * looks up, saves and deletes those history entries. CreateExportFileHistory and
 * CreateImportFileHistory build the folder path, pick a zip or a plain copy by the map's
 * file_class, and then insert the row through CreateIoFilesHistory. The helpers CreateZipFile and
 * RenameFileNameAddTimestampOnly write file_size and file_created_at into the shared map and set
 * the FileName field. Both create methods read FileName to build file_path, so a helper must run
 * before the insert.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BrisaTra;

namespace RensaRix.Model.Ver2010
{
    class IoFileHistoryFormModel : BaseModel
    {
        /// <summary>
        /// Appended to every archive name built in CreateZipFile; the Excel 5 prefix below begins
        /// the custom archive name that export uses for file class 14.
        /// </summary>
        static string stExtensionZip = ".zip";
        //Excel5号様式入力出力
        private static readonly string _stExportTargetFileNameHeaderForm5ForInput = "Excel5号様式";

        /// <summary>
        /// 履歴に登録するファイル名
        /// </summary>
        private string FileName;
        
        /// <summary>
        /// 現在の状態を設定したCurrentConditionクラスオブジェクトを生成する
        /// </summary>
        private Common.CurrentCondition _objCurrentCond = Common.CurrentCondition.GetInstance();

		/// <summary>
		/// データテーブルに保管されているＩＯファイル履歴情報から
		/// 指定した区分に紐づく分類を取得する。
		/// </summary>
		/// <param name="dbControl">dbControl</param>
		/// <param name="categoryCode">マスタ区分コード</param>
		/// <returns>IOファイル履歴区分情報</dataTable>
		public DataTable SearchClassification(SqliteController.DbControl dbControl ,String categoryCode)
        {
            // The category code is the only bound parameter; the SQL text itself comes from
            // IoFileHistoryFormSql.
            List<SQLiteParameter> paramList = new List<SQLiteParameter> {
                new SQLiteParameter ("@categoryCode", categoryCode)
            };

            var stSql = Model.Ver2010.Sql.IoFileHistoryFormSql.GetSqlSearchClassification();
            // The returned DataTable holds whatever rows the classification query yields; an
            // unknown code gives an empty table rather than an error.
            return dbControl.QuerySelect(stSql, paramList.ToArray());
        }

		/// <summary>
		/// マスタデータベースに保管されている労災保険情報から
		/// 共済加入団体ごとに事業所情報を取得する。
		/// </summary>
        /// <param name="dbControl">dbControl</param>
        /// <returns>会社名取得情報のデータテーブル</dataTable>
        public DataTable GetCreateCompany(SqliteController.DbControl dbControl)
        {
           

            // The company query takes no arguments, so an empty parameter array is passed to
            // QuerySelect.
            List<SQLiteParameter> paramList = new List<SQLiteParameter> {
            };

            var stSql = Model.Ver2010.Sql.IoFileHistoryFormSql.GetSqlSearchCreateCompany();
            return dbControl.QuerySelect(stSql, paramList.ToArray());
        }

        /// <summary>
        /// データテーブルに保管されているＩＯファイル履歴情報から
        /// 入出力区分、ファイル区分、会社名が同じものを取得する。
        /// </summary>
        /// <param name="dbControl">dbControl</param>
        /// <param name="ioClass">IO区分</param>
        /// <param name="fileClass">ファイル区分</param>
        /// <param name="reporter">報告会社</param>
        /// <returns>IOファイル履歴情報ファイル区分情報</dataTable>
        public DataTable SearchIoFileHistory(SqliteController.DbControl dbControl,String ioClass, String fileClass, String reporter)
        {
            //事業所コードを取得する
            String stReporterKyosaiKeiyakuCode = "";
            // All three code parts stay empty strings when no reporter is given, and the SQL
            // builder still receives them.
            String stReporterBranchCode = "";
            String stReporterBranchBusinessCode = "";

            //会社名が空だったら事業所コードは取得しない
            if (!String.IsNullOrEmpty(reporter))
            {
                //現在表示しているファイルの事業所コード取得
                stReporterKyosaiKeiyakuCode = reporter.Substring( 0, 7 );
                // The reporter string is split by position: 7 characters of contract code, 3 of
                // branch code, then the rest. For example, "1234567001002" gives "1234567", "001"
                // and "002". A non-empty value shorter than 10 characters makes Substring throw
                // ArgumentOutOfRangeException.
                stReporterBranchCode = reporter.Substring(7, 3);
                stReporterBranchBusinessCode = reporter.Substring(10);
            }


            // Nothing is bound here, because the class codes and reporter parts are passed
            // straight to the SQL builder on the next statement.
            List<SQLiteParameter> paramList = new List<SQLiteParameter> {

            };

            // The builder receives the IO class, the file class and the three reporter parts, and
            // decides itself how empty parts narrow the search.
            var stSql = Model.Ver2010.Sql.IoFileHistoryFormSql.GetSqlSearchIoFileHistory(ioClass, fileClass, stReporterKyosaiKeiyakuCode, stReporterBranchCode, stReporterBranchBusinessCode );
            return dbControl.QuerySelect(stSql, paramList.ToArray());
        }

        /// <summary>
        /// ExcelファイルをIO履歴から保存する。
        /// </summary>
        /// <param name="targetFolder"></param>
        /// <param name="filePath"></param>
        public void SaveFile(String targetFolder, String filePath)
        {
            // The copy keeps the history file's own name, for example "20180315093012_data.csv",
            // and overwrites a file of that name already in the target folder.
            string fileName = Path.GetFileName(filePath);
            File.Copy(filePath, Path.Combine(targetFolder, fileName), true);
        }

        /// <summary>
        /// 指定された1件を削除する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="historyNumber"></param>
        /// <param name="filePath"></param>
        public void DeleteHistoryFile(SqliteController.DbControl dbControl, int historyNumber, String filePath )
        {
            //指定されたファイルを削除する
            File.Delete(filePath);

            //対象テーブルを削除する
            List<SQLiteParameter> paramList = new List<SQLiteParameter>
			{
				new SQLiteParameter( "@historyNumber", historyNumber )
			};

            //対象テーブルを更新する
            var stSql = Model.Ver2010.Sql.IoFileHistoryFormSql.GetSqlUpdateIoFileHistory();
            // The file is deleted before this update runs, so if File.Delete throws, the row is
            // left unchanged. This method runs the update statement, while DeleteHistory below
            // runs the delete statement.
            dbControl.ExecuteQueryOne(stSql, paramList.ToArray());
        }

        /// <summary>
        /// 指定された1件を削除する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="historyNumber"></param>
        /// <param name="filePath"></param>
        public void DeleteHistory(SqliteController.DbControl dbControl, int historyNumber, String filePath )
        {
            //指定されたファイルを確認して削除する
            if (File.Exists(filePath))
            {
                // The existence check lets a row whose file is already gone still be removed; the
                // row delete follows in either case.
                File.Delete(filePath);
            }

            //対象テーブルを削除する
            List<SQLiteParameter> paramList = new List<SQLiteParameter>
            {
                new SQLiteParameter( "@historyNumber", historyNumber )
            };


            //対象テーブルを更新する
            var stSql = Model.Ver2010.Sql.IoFileHistoryFormSql.GetSqlDeleteIoFileHistory();
            // The row is removed by its history number alone; the file path is used only for the
            // file step above.
            dbControl.ExecuteQueryOne(stSql, paramList.ToArray());
        }

        #region ファイル履歴の登録メソッド
        /// <summary>
        /// IOファイル履歴登録処理
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="map"></param>
        public bool CreateExportFileHistory(String[] filePath, Define.HashMap map)
        {

            //ZIP化したファイルを格納するフォルダを作成する
            
            //「prodata」フォルダを作成し、配下にさらに「iofiles」フォルダを作成する
            var stIoFiles = System.IO.Path.Combine("iofiles", "export");

            //export配下に「連携用ファイルのテンプレートを出力したとき」、その取り込んだ日付で作成する。
            //201803とか
            var dtTimeNow = DateTime.Now;
            // The month folder is named from the current time, for example "201803" for March
            // 2018. All files registered in the same month share that folder.
            var stDate = dtTimeNow.ToString("yyyyMM");
            // This relative path, for example iofiles/export/201803, is what later goes into
            // file_path in the database, while the absolute path below is used for copying.
            var stFormatFilePath = Path.Combine(stIoFiles, stDate);

            //パスを作っておく
            var stBaseFilePath = System.IO.Path.Combine(_objCurrentCond.AppDataDirectory, stFormatFilePath);
            // Folder creation and the file work share this try, so a failure in either is logged
            // and rethrown.
            try
            {

                // CreateDirectory also builds any missing parent folders, so iofiles and export
                // need not exist beforehand.
                if (!Directory.Exists(stBaseFilePath))
                {
                    Directory.CreateDirectory(stBaseFilePath);
                }

                //ファイル区分を取り出して、複数ファイル以外から作られたファイルはファイル名をタイムスタンプだけにする
                //それにより、元のファイル名は消えるが、格納先のフォルダとDBに保持しているため復元可能
                var stFileClass = map.Get("file_class");
                // The file class decides between a zip archive and a plain timestamped copy, and
                // for some classes it also fixes the archive name.
                switch (stFileClass)
                {
                    //Excel5号様式入力は独自のファイル名を指定する
                    case "14":
                        //事業主の情報を取得
                        var stPrimaryKyosaiKeiyakuName = map.Get("primary_kyosai_keiyaku_name");
                        //工事名称
                        var stConstructionCode = map.Get("construction_code");
                        //報告会社
                        var stReporterKyosaiKeiyakuCode = map.Get("ReporterKyosaiKeiyakuCode");
                        //報告開始日
                        var stReportStartDate = map.Get("REPORT_START_DATE");
                        //報告終了日
                        var stReportEndDate = map.Get("REPORT_END_DATE");
                        //ファイル作成日時
                        dtTimeNow = DateTime.Now;
                        // The timestamp ends the Excel 5 archive name, for example
                        // "20180315093012". Note that CreateZipFile still puts io_at and an
                        // underscore in front of the whole name.
                        var stIoAt = dtTimeNow.ToString("yyyyMMddHHmmss");

                        //作成するファイル名を変数に格納する
                        var stZipName = _stExportTargetFileNameHeaderForm5ForInput
                                        + FileNameConnector
                                        + FileNamePrime + Util.RemoveProhibitFilePathCharSupportingSqlite(stPrimaryKyosaiKeiyakuName)
                                        + FileNameConnector
                                        + Util.RemoveProhibitFilePathCharSupportingSqlite(stConstructionCode)
                                        + FileNameConnector
                                        + FileNameReporter + Util.RemoveProhibitFilePathCharSupportingSqlite(stReporterKyosaiKeiyakuCode)
                                        + FileNameConnector
                                        + FileNameTerm + GetNumberString(stReportStartDate)
                                        + FileNameConnector
                                        + GetNumberString(stReportEndDate)
                                        + FileNameConnector
                                        + stIoAt;

                        //Excelと帳票を固めてZIP化し取込履歴に登録する
                        CreateZipFile(filePath, stBaseFilePath, ref map, stZipName);
                        // GetNumberString strips the report dates to digits, for example
                        // "2018/03/01" becomes "20180301". The other parts pass through
                        // Util.RemoveProhibitFilePathCharSupportingSqlite before they are joined.
                        break;
                    //複数ファイルをアーカイブにする場合はファイル名を指定する
                    case "21":
                    // For these classes no name is passed, so the archive is named after the first
                    // file in the array.
                    case "22":
                    case "23":
                    case "24":
                    case "31":
                    case "64":
                        // Every path in the array goes into one archive for these classes.
                        CreateZipFile(filePath, stBaseFilePath, ref map);
                        break;
                    case "34":
                        // Class 34 uses a fixed archive name instead of the first file's name.
                        CreateZipFile(filePath, stBaseFilePath, ref map, "就労実績報告結果レポート");
                        break;
                    default:
                        // The default branch copies only filePath[0], and any further entries in
                        // the array are ignored. An empty array throws IndexOutOfRangeException
                        // here.
                        RenameFileNameAddTimestampOnly(filePath[0], stBaseFilePath, ref map);
                        break;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // On export the exception reaches the caller after logging, and no history row is
                // inserted.
                throw;
            }


            //DB登録するファイルパスを変更する
            map.Put("file_path", System.IO.Path.Combine(stFormatFilePath, this.FileName));

            //データベースに登録する
            CreateIoFilesHistory(_objCurrentCond.CurrentDbControl, map);

            // This line is reached only after the insert, so the method returns true or throws and
            // never returns false.
            return true;
        }

        /// <summary>
        /// IOファイル履歴登録処理
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="map"></param>
        public bool CreateImportFileHistory(String[] filePath, Define.HashMap map)
        {

            //imports配下に「連携用ファイルのテンプレートを出力したとき」、その取り込んだ日付で作成する。
            //201803とか
            var dtTimeNow = DateTime.Now;
            // The year-month is worked out the same way as on export, but the folder path below is
            // iofiles/import/yyyyMM.
            var stDate = dtTimeNow.ToString("yyyyMM");

            //「prodata」フォルダを作成し、配下にさらに「iofiles」フォルダを作成する
            //上記で取った日付のフォルダを作成し、その配下にさらにimportフォルダを作成する
            var stIoFiles = System.IO.Path.Combine("iofiles", "import");
            // This relative path becomes the prefix of file_path for the imported file.
            var stFormatFilePath = Path.Combine(stIoFiles, stDate);

            //パスを作っておく
            var stBaseFilePath = System.IO.Path.Combine(_objCurrentCond.AppDataDirectory, stFormatFilePath);

            try
            {
                // The folder is created only when missing, and any parents are created too.
                if (!Directory.Exists(stBaseFilePath))
                {
                    Directory.CreateDirectory(stBaseFilePath);
                }

                //ファイル区分を取り出して、複数ファイル以外から作られたファイルはファイル名をタイムスタンプだけにする
                //それにより、元のファイル名は消えるが、格納先のフォルダとDBに保持しているため復元可能
                var stFileClass = map.Get("file_class");
                // On import, class 14 is zipped under the first file's name rather than the custom
                // Excel 5 name, and classes 33, 51 and 52 are also zipped.
                switch (stFileClass)
                {
                    //複数ファイルをアーカイブにする場合はファイル名を指定する
                    case "14":
                    case "21":
                    case "22":
                    case "23":
                    case "24":
                    case "31":
                    case "33":
                    case "51":
                    case "52":
                        CreateZipFile(filePath, stBaseFilePath, ref map);
                        break;
                    default:
                        // As with export, only the first path is copied for classes not listed
                        // above.
                        RenameFileNameAddTimestampOnly(filePath[0], stBaseFilePath, ref map);
                        break;
                }


            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // Unlike export, an import failure is logged and reported as false, and the
                // history row is skipped.
                return false;
            }

            //DB登録するファイルパスを変更する
            map.Put("file_path", System.IO.Path.Combine(stFormatFilePath, this.FileName));

            //データベースに登録する
            CreateIoFilesHistory(_objCurrentCond.CurrentDbControl, map);

            // True means both the file step and the insert finished.
            return true;
        }


        /// <summary>
        /// Zipファイルを作成する
        /// </summary>
        /// <param name="filePaths">ファイル配列</param>
        /// <param name="targetFolderPath">格納対象のフォルダパス</param>
        /// <param name="map">ファイルCreatedAtなどファイル情報を取得するマップ</param>
        private void CreateZipFile(String[] filePaths, String targetFolderPath, ref Define.HashMap map
                                    , String zipFileNameForMultipleFiles = "")
        {
            //zipにする前に格納するフォルダを作成して、そこに対象ファイルをコピーする
            //一時フォルダを取得
            String stTargetTemporaryFolder = RensaRix.Common.ApplicationCommon.GetEnvTemporaryFolderPath(false);

            // Both the staging folder and the finished zip sit under the environment's temporary
            // folder before the zip is copied to the target folder.
            var stBaseFilePath = stTargetTemporaryFolder;

            //zipファイル名
            var stZipFileName = map.Get("io_at") + "_" + Path.GetFileNameWithoutExtension(filePaths[0]);
            // With io_at "20180315093012" and a first file "report.xlsx", the default name is
            // "20180315093012_report". A non-empty override such as the class 34 name gives
            // "20180315093012_就労実績報告結果レポート" instead.
            if (zipFileNameForMultipleFiles != "")
            {
                stZipFileName = map.Get("io_at") + "_" + zipFileNameForMultipleFiles;
            }

            //zipにする際にファイル名を変えて中にファイルを格納する
            var stFileName = map.Get("io_at") + "_" + map.Get("file_class");
            // The staging folder is named from io_at and the file class, for example
            // "20180315093012_34", so staging folders made at different times or for different
            // classes stay apart.
            stBaseFilePath = System.IO.Path.Combine(stBaseFilePath, stFileName);
            
            try
            {
                if (!Directory.Exists(stBaseFilePath))
                {
                    // The folder is reused if it already exists, and files already in it end up in
                    // the archive too.
                    Directory.CreateDirectory(stBaseFilePath);
                }

                // Files are copied flat by file name only, so two inputs with the same name from
                // different folders leave just the last one.
                foreach (var item in filePaths)
                {
                    String stItemFilePath = Path.GetFileName(item);
                    // Overwrite is allowed, so a rerun into an existing staging folder does not
                    // fail on existing files.
                    File.Copy(item, Path.Combine(stBaseFilePath, stItemFilePath), true);
                }
                
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // A copy failure ends the method before the archive exists and before the map or
                // FileName is changed.
                throw;
            }

            //zipファイルを作る
            var resourcePath = Path.Combine(stBaseFilePath);
            // The archiver is pointed at the whole staging folder, not at single files.
            var zfa = new ZipFileArchiver.ZipFileArchive(resourcePath);
            // The zip is written next to the staging folder in the temporary folder, not inside
            // it.
            var zipResourcePath = Path.Combine(stTargetTemporaryFolder, stZipFileName + stExtensionZip);

            string encoding = "shift_jis";
            // Shift_JIS is passed as the encoding, which matters for Japanese file names inside
            // the archive.
            zfa.ExecuteCompress(zipResourcePath, string.Empty, encoding);

            //ファイルサイズを計算する
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(zipResourcePath);
            // The size is stored in kilobytes with two decimals. For example, 1536 bytes gives
            // 1.5, which is formatted as "1.50", and an empty file gives "0.00".
            float fFileKiloByte = (fileInfo.Length) / 1024f;
            // The string is written into the map as file_size and later bound to @fileSize.
            String stReadFileSize = fFileKiloByte.ToString("0.#0");

            //hashに入れる
            map.Put("file_size", stReadFileSize);

            //コピー先のファイルをコピーする
            //対象フォルダは解答履歴用対象フォルダ
            //Zip後のファイル配置場所をコピーする
            File.Copy(zipResourcePath, Path.Combine(targetFolderPath,Path.GetFileName(zipResourcePath)), true);


            //ファイルCreatedAtを取得する
            var fileCreatedAt = fileInfo.CreationTime.ToString("yyyyMMddHHmmss");

            //hashに入れる
            map.Put("file_created_at", fileCreatedAt);

            //ファイル名を設定する
            this.FileName = System.IO.Path.GetFileName(zipResourcePath);

        }

		/// <summary>
		/// zipファイル以外で登録する時のファイル作成時に使用するメソッド
		/// </summary>
		/// <param name="filePath">ファイルパス</param>
		/// <param name="targetFolderPath">対象フォルダパス</param>
		/// <param name="map">格納Hashマップ</param>
		private void RenameFileNameAddTimestampOnly(String filePath, String targetFolderPath, ref Define.HashMap map)
        {
            //ファイル名を取得する
            var stFileName = Path.GetFileName(filePath);

            // The stored copy is named io_at, an underscore and the original name, for example
            // "20180315093012_data.csv". This keeps copies of the same file apart while the
            // original name stays visible.
            var stZipName = map.Get("io_at") + "_" + stFileName;

            //ファイルサイズを計算する
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(filePath);
            // The size and creation time are read from the source file, before the copy, and use
            // the same kilobyte format as the zip path.
            float fFileKiloByte = (fileInfo.Length) / 1024f;
            // For example, 3000 bytes gives 2.9296…, which is formatted as "2.93".
            String stReadFileSize = fFileKiloByte.ToString("0.#0");

            //hashに入れる
            map.Put("file_size", stReadFileSize);

            //ファイルCreatedAtを取得する
            var fileCreatedAt = fileInfo.CreationTime.ToString("yyyyMMddHHmmss");

            //hashに入れる
            map.Put("file_created_at", fileCreatedAt);

            //直下のファイルでは、AppDataにコピーする
            File.Copy(filePath, System.IO.Path.Combine(targetFolderPath, stZipName), true);

            //ファイル名を設定する
            this.FileName = System.IO.Path.GetFileName(stZipName);

        }

        /// <summary>
        /// IOファイルをファイル履歴に残すために送られてきたHashを展開して
        /// データベースに取込履歴としてレコードを追加する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        int CreateIoFilesHistory(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // Each parameter reads the map key that the caller filled. The keys mix lower case,
            // upper case and camel case (FILE_STATUS, ReporterKyosaiKeiyakuCode,
            // REPORT_START_DATE), and each must match exactly what was put.
            var paramList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@ioAt", map.Get("io_at")),
                new SQLiteParameter("@ioClass", map.Get("io_class")),
                new SQLiteParameter("@fileClass", map.Get("file_class")),
                new SQLiteParameter("@ioKyosaiKeiyakuCode", map.Get("io_kyosai_keiyaku_code")),
                new SQLiteParameter("@ioBranchCode", map.Get("io_branch_code")),
                new SQLiteParameter("@ioBranchBusinessCode", map.Get("io_branch_business_code")),
                new SQLiteParameter("@ioKyosaiKeiyakuName", map.Get("io_kyosai_keiyaku_name")),
                new SQLiteParameter("@ioKyosaiKeiyakuNameAlias", map.Get("io_kyosai_keiyaku_name_alias")),
                new SQLiteParameter("@filePath", map.Get("file_path")),
                new SQLiteParameter("@fileCreatedAt", map.Get("file_created_at")),
                new SQLiteParameter("@fileStatus", map.Get("FILE_STATUS")),
                new SQLiteParameter("@fileSize", map.Get("file_size")),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", map.Get("ReporterKyosaiKeiyakuCode")),
                new SQLiteParameter("@reporterBranchCode", map.Get("ReporterBranchCode")),
                new SQLiteParameter("@reporterBranchBusinessCode", map.Get("reporter_branch_business_code")),
                new SQLiteParameter("@reporterKyosaiKeiyakuName", map.Get("reporter_kyosai_keiyaku_name")),
                new SQLiteParameter("@password", map.Get("password")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@constructionName", map.Get("construction_name")),
                new SQLiteParameter("@constructionNameAlias", map.Get("construction_name_alias")),
                new SQLiteParameter("@reportStartDate", map.Get("REPORT_START_DATE")),
                new SQLiteParameter("@reportEndDate", map.Get("REPORT_END_DATE")),
                new SQLiteParameter("@primaryKyosaiKeiyakuCode", map.Get("primary_kyosai_keiyaku_code")),
                new SQLiteParameter("@primaryBranchCode", map.Get("primary_branch_code")),
                new SQLiteParameter("@primaryBranchBusinessCode", map.Get("primary_branch_business_code")),
                new SQLiteParameter("@primaryKyosaiKeiyakuName", map.Get("primary_kyosai_keiyaku_name")),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")),
                new SQLiteParameter("@firstBranchBusinessCode", map.Get("first_branch_business_code")),
                new SQLiteParameter("@firstKyosaiKeiyakuName", map.Get("first_kyosai_keiyaku_name")),
                new SQLiteParameter("@receiverKyosaiKeiyakuCode", map.Get("receiver_kyosai_keiyaku_code")),
                new SQLiteParameter("@receiverBranchCode", map.Get("receiver_branch_code")),
                new SQLiteParameter("@receiverBranchBusinessCode", map.Get("receiver_branch_business_code")),
                new SQLiteParameter("@receiverKyosaiKeiyakuName", map.Get("receiver_kyosai_keiyaku_name")),
                new SQLiteParameter("@applicationConstructionCode", map.Get("application_construction_code"))
            };

            var stSql = Model.Ver2010.Sql.IoFileHistoryFormSql.GetSqlInsertIoFileHistory();
            // The result of ExecuteQueryOne is returned, but both create methods ignore it.
            return dbControl.ExecuteQueryOne(stSql, paramList.ToArray());
        }

        #endregion

        /// <summary>
        /// 文字列から数字のみを取り出して返却する
        /// </summary>
        /// <param name="stTarget">対象文字列</param>
        /// <returns>返却文字列、数字が無ければ空文字で返却する</returns>
        private String GetNumberString(String stTarget)
        {
            // Every character that is not 0 to 9 is removed, so "2018年3月1日" gives "201831", and
            // input without digits gives an empty string. A null argument makes Regex.Replace
            // throw ArgumentNullException.
            return Regex.Replace(stTarget, @"[^0-9]", "");
        }
    }
}
