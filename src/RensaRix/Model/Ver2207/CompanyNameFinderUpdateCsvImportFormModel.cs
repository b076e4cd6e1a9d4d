/*
 * Validates a company-name update CSV before it is imported, and reads the release date of the
 * previously installed update.csv. GetPreviousUpdateCsvReleaseDate reads the date from the office
 * directory. ExecuteReadCsvFileConfirm copies the chosen file into a cleared temporary directory
 * and checks that it is text. It then parses it as Shift_JIS with no header: the first record is a
 * release-date line, and every later record is a company row. The release date is compared with
 * the system version and with the previous date. Each valid row is trimmed into
 * CompanyNameFinderUpdateCsvDataList through CheckCsvData, and any fault is returned as a single
 * code in the error list.
 */
using RensaRix.Common;
using RensaRix.Define.Ver2207;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System;
using CsvHelper.Configuration;
using CsvHelper;
using System.Linq;
using BrisaTra;
using ManipulateCSV;

namespace RensaRix.Model.Ver2207
{
    /// <summary>
    /// 協力会社名検索取込フォームモデルクラスを表します
    /// </summary>
    public class CompanyNameFinderUpdateCsvImportFormModel : BaseModel
    {
        #region プロパティ
        /// <summary>
        /// 協力会社名検索更新データリストを取得または設定します
        /// </summary>
        /// <value>
        /// 協力会社名検索更新データリスト
        /// </value>
        private List<CompanyNameFinderUpdateCsvData> CompanyNameFinderUpdateCsvDataList { get; set; }
        #endregion

        /// <summary>
        /// NLogインスタンス
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// カレント条件
        /// </summary>
        private readonly CurrentCondition _currentCondition = CurrentCondition.GetInstance();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CompanyNameFinderUpdateCsvImportFormModel()
        {
            // The list starts empty, and ExecuteReadCsvFileConfirm clears it again before each
            // parse, so rows from an earlier file never mix with a new one.
            this.CompanyNameFinderUpdateCsvDataList = new List<CompanyNameFinderUpdateCsvData>();
        }

        /// <summary>
        /// Returns the first field of the first record of update.csv as read from disk. It returns
        /// an empty string when the file is absent, has no record, or that record does not have
        /// exactly three fields.
        /// </summary>
        public string GetPreviousUpdateCsvReleaseDate()
        {
            string ret = string.Empty;

            // update.csv sits in the office directory, whereas the file being checked by
            // ExecuteReadCsvFileConfirm is copied into the temporary directory.
            string srcPath = Path.Combine(CurrentCondition.GetInstance().OfficeDirectoryPath, "update.csv");
            if (!System.IO.File.Exists(srcPath))
            {
                return ret;
            }

            //CSV読み込み
            using (var sr = new StreamReader(srcPath, Encoding.GetEncoding("shift_jis")))
            {
                // It uses the same reader settings as the import check (Shift_JIS, no header
                // record), so the release-date line is read the same way in both places.
                var CsvReader = new CsvReader(sr,
                    new CsvConfiguration
                    {
                        Encoding = Encoding.GetEncoding("shift_jis"),
                        HasHeaderRecord = false,
                        QuoteAllFields = true
                    });
                if (!CsvReader.Read())
                {
                    return ret;
                }

                // A first record with a field count other than three is treated as no previous
                // update, the same as a missing file.
                if (CsvReader.CurrentRecord.Length != 3)
                {
                    return ret;
                }
                var column = CsvReader.CurrentRecord.ToList();

                // The first field is the release date, the same field that
                // ExecuteReadCsvFileConfirm compares as an integer.
                string updateDate = column[0];

                Util.FormatDateTimeStringChanger(updateDate, true);
                if (updateDate != null)
                {
                    ret = updateDate;
                }
            }

            return ret;
        }

        #region パブリック関数
        /// <summary>
        /// CSVファイル取込処理を行い、エラーリストを返します
        /// </summary>
        /// <param name="targetFileFullPath">取込対象ファイルのフルパス</param>
        /// <param name="systemVersion">システムバージョン</param>
        /// <param name="previousUpdateCsvDate">update.csvの日付</param>
        /// <returns>
        /// エラーリスト
        /// </returns>
        public List<int> ExecuteReadCsvFileConfirm(string targetFileFullPath, string systemVersion, string previousUpdateCsvDate, out string releaseDate)
        {
            var errorList = new List<int>();
            // Assigned up front so the out value is defined on every early return; it stays empty
            // unless the date on the first line converts successfully.
            releaseDate = string.Empty;
            try
            {
                //作業場内データをクリアする
                ClearWorkSpace(this._currentCondition, true);
                // The temporary directory has just been emptied by ClearWorkSpace, so the copy
                // below is the only file the manipulator works against.
                var workDirPath = this._currentCondition.TemporaryDirectoryPath;

                //選択ファイルを作業場へコピーする
                string fileName = Path.GetFileName(targetFileFullPath);
                string copyGoalPath = Path.Combine(workDirPath, fileName);
                // The copy overwrites any file of the same name, and all later reads use the copy
                // rather than the user's original path.
                File.Copy(targetFileFullPath, copyGoalPath, true);

                //取込予定データリストをクリアする
                this.CompanyNameFinderUpdateCsvDataList.Clear();

                ManipulateCSV.CsvManipulator csvManipulator = new ManipulateCSV.CsvManipulator(workDirPath, "shift_jis", false, true);

                //ファイルがテキスト形式かどうかをチェックする
                if (!csvManipulator.IsTextFile(copyGoalPath))
                {
                    // ErrorNotCsv means the file is not a text file; nothing is parsed in that case.
                    errorList.Add(CompanyNameFinderUpdateDefine.ErrorNotCsv);
                    return errorList;
                }

                // This reads the copied file, not targetFileFullPath.
                using (var sr = new StreamReader(copyGoalPath, Encoding.GetEncoding("shift_jis")))
                {
                    var reader = new CsvReader(sr,
                        new CsvHelper.Configuration.CsvConfiguration
                        {
                            Encoding = Encoding.GetEncoding("shift_jis"),
                            HasHeaderRecord = false,
                            QuoteAllFields = true
                        });

                    // i counts every record read, including the release-date line, and is used
                    // only to detect a file with no records at all.
                    int i = 0;
                    while (reader.Read())
                    {
                        i++;
                        //1行目はリリース日になっているか確認
                        if (reader.Row == 1)
                        {
                            //列数をチェック
                            if (reader.CurrentRecord.Length != 3)
                            {
                                // ErrorHeaderFormatError covers every fault on the release-date line: wrong field
                                // count, unreadable date, or a non-blank second field.
                                errorList.Add(CompanyNameFinderUpdateDefine.ErrorHeaderFormatError);
                                return errorList;
                            }

                            var column = reader.CurrentRecord.ToList();

                            // DateStr is kept raw, because the version checks below parse it as an
                            // integer. For example, with DateStr "105" and systemVersion "110",
                            // 105 < 110 gives ErrorOldReleaseDate. A non-numeric value makes
                            // int.Parse throw, and the catch logs and rethrows that.
                            string DateStr = column[0];

                            //日付のチェック
                            releaseDate = Util.FormatDateTimeStringChanger(DateStr, true);
                            // The converted date is written straight to releaseDate, so on a
                            // header error it may already hold a value even though an error is
                            // returned.
                            if (string.IsNullOrEmpty(releaseDate))
                            {
                                errorList.Add(CompanyNameFinderUpdateDefine.ErrorHeaderFormatError);
                                return errorList;
                            }

                            //2列目はブランク
                            if (column[1] != "")
                            {
                                errorList.Add(CompanyNameFinderUpdateDefine.ErrorHeaderFormatError);
                                return errorList;
                            }

                            //更新用のCSVが非対応バージョンのものでないか
                            if (int.Parse(DateStr) < int.Parse(systemVersion))
                            {
                                // ErrorOldReleaseDate means the file was released before the running system
                                // version.
                                errorList.Add(CompanyNameFinderUpdateDefine.ErrorOldReleaseDate);
                                return errorList;
                            }

                            //前回取込したCSVより古いものでないか
                            if (!string.IsNullOrEmpty(previousUpdateCsvDate) && int.Parse(DateStr) < int.Parse(previousUpdateCsvDate))
                            {
                                // ErrorOldReleaseDate2 means the file is older than the update already installed.
                                errorList.Add(CompanyNameFinderUpdateDefine.ErrorOldReleaseDate2);
                                return errorList;
                            }
                            // The release-date line has passed every check and is not added as a
                            // company row.
                            continue;
                        }

                        //列数をチェック
                        if (reader.CurrentRecord.Length != 3)
                        {
                            // ErrorDetailRowFormatError covers a company row with a field count other than three, and
                            // also a file with no company rows.
                            errorList.Add(CompanyNameFinderUpdateDefine.ErrorDetailRowFormatError);
                            return errorList;
                        }

                        // CSVから取得した値を取込予定データリストにセットする
                        errorList = this.CheckCsvData(reader.CurrentRecord.ToList(), errorList);
                        if (errorList.Count != 0)
                        {
                            return errorList;
                        }
                    }

                    // Zero records means the file was empty, which is reported separately from a
                    // file that has only the release-date line.
                    if (i == 0)
                    {
                        errorList.Add(CompanyNameFinderUpdateDefine.ErrorEmpty);
                        return errorList;
                    }
                }

                // A file with a valid release-date line but no company rows reaches this point and
                // is reported as a detail-row error.
                if (this.CompanyNameFinderUpdateCsvDataList.Count < 1)
                {
                    errorList.Add(CompanyNameFinderUpdateDefine.ErrorDetailRowFormatError);
                    return errorList;
                }

                // An empty list means the file passed every check and its rows are held in
                // CompanyNameFinderUpdateCsvDataList.
                return errorList;

            }
            catch (Exception e)
            {
                // Any exception is logged with its stack trace, and then passed on to the
                // caller.
                NLogger.Error(e);
                // throw without an operand keeps the original stack trace for the caller.
                NLogger.Error(e.StackTrace);
                throw;
            }
        }
        #endregion

        #region プライベート関数
        /// <summary>
        /// CSVデータのチェックを行い、CSVから取得した値を取込予定データリストにセットします
        /// </summary>
        /// <param name="dataList">CSVから取得したデータリスト</param>
        /// <param name="errorList">エラーリスト</param>
        /// <returns>
        /// エラーリスト
        /// </returns>
        private List<int> CheckCsvData(List<string> dataList, List<int> errorList)
        {
            // 協力会社名検索取込データ
            var companyNameFinderUpdateCsvData = new CompanyNameFinderUpdateCsvData
            {
                KyosaiKeiyakuCode = dataList[0].Trim(),
                KyosaiKeiyakuName = dataList[1].Trim(),
            };

            // Only the first two fields are kept, trimmed of surrounding spaces; the third field
            // of each row is ignored.
            this.CompanyNameFinderUpdateCsvDataList.Add(companyNameFinderUpdateCsvData);

            return errorList;
        }
        #endregion
    }
}
