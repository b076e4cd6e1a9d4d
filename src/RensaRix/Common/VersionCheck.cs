/*
 * Checks and stamps version numbers for import and export files against the values stored in the
 * tm_system_setting table. GetVersionFromSystemSetting is the single lookup used by every other
 * method. WriteVersion and WriteExcelVersion copy the stored version into an export: either an XML
 * summary object, or a version sheet in an Excel book together with the system code.
 * VersionCompare and ExcelVersionCompare read a file's version back and compare it with the stored
 * one as decimals. ExcelVersionCompare reads the book through ReadExcelVersion. The public methods
 * report their outcome as short numeric string codes from the constants below, with "0" meaning
 * success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using NLog;
using System.Data.SQLite;

using RensaRix.Common;
using ExcelCreateTools;
using RensaRix.Define;
using SqliteController;






namespace RensaRix.Common
{
    internal class VersionCheck
    {
        /// <summary>
        /// Class-level logger. The Excel paths log only the positive return code, while the XML
        /// paths also log the exception message and stack trace.
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();




        // xml書き込み用
        public const string Success = "0";					// 正常
        public const string NothingVersion = "1";			// バージョンが空
        public const string WritingMiss = "2";				// バージョンの書き込みに失敗
        public const string FileVersionNeedUpgrade = "5";	// エクセルファイルのバージョンが古い
        public const string AppVersionNeedUpgrade = "6";	// アプリケーションのバージョンが古い
        /// <summary>
        /// GetVersionFromSystemSetting itself returns this when no row matches, so callers compare
        /// the looked-up string against it to tell a missing setting from a real version.
        /// </summary>
        public const string Nodata = "7";					// バージョン番号取得時に該当ファイル無
        /// <summary>
        /// Only VersionCompare returns this, and only for the CONSTRUCTION and WORK_HISTORY system
        /// codes.
        /// </summary>
        public const string ExceptionImportOkVersionDifferent = "8";	// システム設定が準備組合の場合に、アプリバージョンが2308を含み、ファイルバージョンが2207.1の場合。
                                                                        // 取込を可能とするが、データ上の値の問題でファイルの取込はできず、アプリバージョンのダウンロードを促すメッセージを表示
                                                                        // (取り込んでもパラメータ不足でエラーとなるため。)
        public static string WriteVersion( DbControl dbControl, ref SummaryXmlForExport xml, 
            string systemCode)
        {
											// （バージョンの取得を行い、xmlファイルへ書く）
            string version = "";			// バージョン
            try
            {
                /// バージョンの取得
                version = GetVersionFromSystemSetting(dbControl, systemCode);
                // A missing row comes back as Nodata ("7"), and a NULL value column becomes an
                // empty string through ToString, so both cases report NothingVersion.
                if (string.IsNullOrEmpty(version) || Nodata.Equals(version))
                {
					return NothingVersion;
				}
			}
            catch (Exception e)
            {
                // Lookup failures are written to the console and the log, and the caller receives
                // NothingVersion instead of the exception.
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                return NothingVersion;
            }

            /// バージョンのxmlファイルへの書込み
            try
            {
                // バージョンのセット
                xml.Version = version;
            }
			catch(Exception)
			{
				// 書き込みに失敗
				return WritingMiss;
			}

            return Success;
        }


        /// <summary>
        /// Application version used for CONSTRUCTION and WORK_HISTORY imports. VersionCompare
        /// resets and refills it on each call, so it holds nothing meaningful between calls and is
        /// static state shared by all callers.
        /// </summary>
        private static string _applicationVersion = "";

        /// <summary>
        /// fileとappVersionの同時比較
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="xml"></param>
        /// <param name="systemCode"></param>
        /// <returns></returns>
        public static string VersionCompare(DbControl dbControl, SummaryXmlForExport xml, 
            string systemCode)
        {
            // ファイルの中にあるバージョン番号を比較する(ファイル取込の場合)
			// 数値の比較（decimal）

			string appVersion = "";				// アプリケーションに組込まれているバージョン(システム設定から取得)
			decimal intAppVersion;

            try
            {
                appVersion = GetVersionFromSystemSetting(dbControl, systemCode);

                // Nodata must be checked before decimal.Parse, because "7" would otherwise parse
                // as version 7 and be compared as a real version.
                if (appVersion.Equals(Nodata))
                {
					return Nodata;
				}

                // A value that is not a decimal makes Parse throw, and the catch below turns that
                // into NothingVersion.
                intAppVersion = decimal.Parse(appVersion);

				// 建設・就労履歴の場合は、アプリケーションのバージョンを取得する
				_applicationVersion = "";
				if (systemCode.Equals(ColumnNameConstants.SystemCodeEnum.CONSTRUCTION.ToString()) ||
					systemCode.Equals(ColumnNameConstants.SystemCodeEnum.WORK_HISTORY.ToString()))
				{
					// For these two system codes, the version that gets compared is still the
					// system-specific one. The APPLICATION setting only feeds the special case
					// further down.
					_applicationVersion = GetVersionFromSystemSetting(dbControl, ColumnNameConstants.SystemCodeEnum.APPLICATION.ToString());
				}

			}
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                return NothingVersion;
            }

            decimal intXmlFileVersion;
            try
            {
                intXmlFileVersion = decimal.Parse(xml.Version);
            }
            catch ( Exception)
            {
                // A missing or unparsable file version falls back to 1907, so such a file compares
                // as older than any stored version above 1907 and yields FileVersionNeedUpgrade.
                intXmlFileVersion = DefaultFileVersion;	// 取込対象ファイルのバージョンがない場合がある。
            }

			// 建設・就労履歴の場合は、アプリケーションのバージョンを再取得する
			if (systemCode.Equals(ColumnNameConstants.SystemCodeEnum.CONSTRUCTION.ToString()) ||
				systemCode.Equals(ColumnNameConstants.SystemCodeEnum.WORK_HISTORY.ToString()))
			{
				// This second lookup sits outside any try block, so a database error here
				// propagates to the caller rather than becoming a code.
				_applicationVersion = GetVersionFromSystemSetting(dbControl, ColumnNameConstants.SystemCodeEnum.APPLICATION.ToString());

				// アプリバージョンが2308を含み、かつファイルバージョンが2207.1の場合は、アプリケーションのダウンロードを促すメッセージコードを返す
				// 取り込んでもパラメータ不足でエラーとなるため。
				if (_applicationVersion.Contains("2308") == true &&
					intXmlFileVersion.ToString().Equals("2207.1"))
				{
					// This is checked before the numeric comparison, so it wins over
					// FileVersionNeedUpgrade. The match is on the decimal's text, and decimal
					// keeps trailing zeros, so a file version of 2207.10 prints as "2207.10" and
					// does not match.
					return ExceptionImportOkVersionDifferent;
				}
			}

			// Example: stored 2308 against file 2207.1 gives FileVersionNeedUpgrade, stored 2207.1
			// against file 2308 gives AppVersionNeedUpgrade, and 2308 against 2308.0 compares
			// equal and gives Success.
			if (intAppVersion > intXmlFileVersion)
			{
				// エクセルファイルのバージョンが古い
				return FileVersionNeedUpgrade;
			}
			else if (intAppVersion < intXmlFileVersion)
			{
				// アプリケーションのバージョンが古い
				return AppVersionNeedUpgrade;
			}

			return Success;
        }



        //////////////////////////////////////////////////////////////////


        /// <summary>
        /// バージョンをExcelファイルに書込む
        /// </summary>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        public static string WriteExcelVersion(
            DbControl dbControl, 
            ExcelCreate objExcel, 
            string systemCode, 
            Object objBook)
        {
            int ret = 0;								// 戻り値
            string version = "";						// ***タグバージョン

            try
            {
                // システム設定からバージョンを取得
                version = GetVersionFromSystemSetting(dbControl, systemCode);
                // Only an empty value stops the write here.
                if (string.IsNullOrEmpty(version))
                {
                    return NothingVersion;
                }
            }
            catch (Exception)
            {
                // Lookup exceptions are reported as the general Excel error code, without logging.
                return ExcelOtherError;
            }

            // ***Excelにバージョン情報を書込む
            try
            {
                // シート取得
                int intSheetNo = 0;
                // The version sheet must already exist in objBook. A positive return code from the
                // lookup is logged and reported as NoVersionSheet.
                ret = objExcel.GetSheetNoTr(VersionSheetName, out intSheetNo, objBook);
                if (ret > 0)
                {
                    NLogger.Warn(ret);
                    return NoVersionSheet;
                }

                // エクセルデータ書込
                ret = objExcel.SetDataInCellHorisontalTr<string>(intSheetNo, 0, 0, new List<string> { version }, objBook);
                // The version goes to cell position (0, 0) and the system code to (0, 1). These
                // are the same positions ReadExcelVersion reads back, so a stamped book later
                // passes the FileKindDifferent check only for the same system code.
                if (ret > 0)
                {
                    NLogger.Warn(ret);
                    return WritingMiss;
                }

                // エクセルデータ書込
                ret = objExcel.SetDataInCellHorisontalTr<string>(intSheetNo, 0, 1, new List<string> { systemCode }, objBook);
                if (ret > 0)
                {
                    NLogger.Warn(ret);
                    return WritingMiss;
                }

            }
            catch (Exception)
            {
                // Exceptions from the Excel calls are likewise reported as ExcelOtherError,
                // without logging.
                return ExcelOtherError;
            }

            return Success;
        }


        /// <summary>
        /// Excelファイルのバージョンとアプリケーションのバージョンを比較する
        /// </summary>
        /// <returns></returns>
        public static string ExcelVersionCompare(DbControl dbControl, string pathFile, string systemCode)
        {
            // ファイルの中にあるバージョン番号を比較する(ファイル取込の場合)
            // 数値の比較（decimal）

            string appVersion = "";				// アプリケーションに組込まれているバージョン
            decimal intAppVersion;

            try
            {
                appVersion = GetVersionFromSystemSetting(dbControl, systemCode);

                // As in VersionCompare, Nodata is returned before parsing so "7" is never taken as
                // a version number.
                if (appVersion.Equals(Nodata))
                {
                    return Nodata;
                }

                intAppVersion = decimal.Parse(appVersion);
            }
            catch (Exception)
            {
                // A lookup or parse failure becomes ExcelOtherError here, not NothingVersion as in
                // VersionCompare.
                return ExcelOtherError;
            }

            decimal fileVersion;
            string fileKind = string.Empty;
            try
            {
                string ret = "";

                // Any code other than "0" from the read, such as NoVersionSheet, is passed through
                // unchanged. An exception, including one from parsing a non-numeric version cell,
                // becomes ExcelOtherError.
                ret = ReadExcelVersion(pathFile, systemCode, out fileVersion, out fileKind);
                if (ret != "0")
				{
                    return ret;
				}
            }
            catch (Exception)
            {
                return ExcelOtherError;
            }

            // 取込ファイルの種類とダウンロードボタンが異なる場合エラーにする。
            if (systemCode != fileKind)
            {
                // The kind cell must equal the system code exactly (case-sensitive) before
                // versions are compared at all, so a file of the wrong kind reports
                // FileKindDifferent even when its version matches.
                return FileKindDifferent;
            }

            // Same outcomes as VersionCompare's comparison, tested in the opposite order, and with
            // no 2207.1 special case.
            if (intAppVersion < fileVersion)
            {
                // アプリケーションのバージョンが古い
                return AppVersionNeedUpgrade;
            }
            else if (intAppVersion > fileVersion)
            {
                // エクセルファイルのバージョンが古い
                return FileVersionNeedUpgrade;
            }

            return Success;
        }

		////////////////////////////////////////////////////////
                                            // 個別メソッド
		////////////////////////////////////////////////////////

		/// <summary>
		/// システム設定テーブルからバージョンを取得
		/// </summary>
		/// <param name="dbControl"></param>
		/// <param name="systemCode"></param>
		/// <returns></returns>
		public static string  GetVersionFromSystemSetting(
            DbControl dbControl,
            string systemCode)
		{
			string version = "";

			DataTable dt;
			List<SQLiteParameter> listSQLiteParameter = new List<SQLiteParameter>()
            {
                // SQLiteパラメータ
                new SQLiteParameter("@systemCode", systemCode),
            };

            // SQL
            string sql = GetSearchSystemSettingSql();

            try
			{
				// The system code is bound as a parameter rather than concatenated into the SQL.
				dt = dbControl.QuerySelect(sql, listSQLiteParameter.ToArray());
                // No matching row returns the Nodata code instead of throwing, so callers must
                // check for "7" before treating the result as a version.
                if (dt.Rows.Count == 0)
                {
					return Nodata;
				}
                // If several rows share the system code, only the first is read. The column is
                // selected as value but read as VALUE, which DataTable resolves
                // case-insensitively.
                version = dt.Rows[0]["VALUE"].ToString();
            }
			catch (Exception)
			{
				// Database errors are rethrown unchanged, so each caller's own catch decides which
				// code they become.
				throw;
			}

			return version;
		}

        static private string GetSearchSystemSettingSql()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(@" SELECT ");
            sb.Append(@"     value");
            sb.Append(@" FROM tm_system_setting");
            sb.Append(@" WHERE system_code = @systemCode ");


            return sb.ToString();
        }


        /// <summary>
        /// Name of the sheet that holds the version and kind cells, used by both the write and the
        /// read path.
        /// </summary>
        private const string VersionSheetName = "バージョン";
        /// <summary>
        /// Resource names passed to ExcelCreate.Initialize by ReadExcelVersion, one per recognised
        /// Excel system code.
        /// </summary>
        private const string ResourceNameInputForm5 = "Excel5号様式";
        private const string ResourceNameInputFormJimu = "事務組合専用就労実績入力様式";
        private const string ResourceNameInputIkkatsu = "一括入力用Excel";
        /// <summary>
        /// File version assumed when a file carries none (VersionCompare and ReadExcelVersion).
        /// </summary>
        private const int DefaultFileVersion = 1907;

        public const string FileVersionNotFound = "101";
        /// <summary>
        /// The Excel paths use codes in the 100 range plus 900, kept apart from the single-digit
        /// codes of the XML paths.
        /// </summary>
        public const string NoVersionSheet = "102";
        public const string FileKindDifferent = "103";
        public const string ExcelOtherError = "900";




        /// <summary>
        /// ファイルパスを指定して、ファイルのExcelバージョンと形式を取得する
        /// </summary>
        /// <param name="pathFile"></param>
        /// <param name="systemCode"></param>
        /// <param name="fileVersion"></param>
        /// <param name="fileKind"></param>
        /// <returns></returns>
        private static string ReadExcelVersion(
            string pathFile,
            string systemCode,
            out decimal fileVersion,
            out string fileKind)
        {
            // Both out values get defaults first so that every early return leaves them assigned.
            // Callers only use them after Success.
            fileVersion = new decimal();
            fileKind = string.Empty;

            int ret = 0;

            string exceltemp = CurrentCondition.GetInstance().TemporaryDirectoryPath.ToString();
            // The Excel object is released on every return, including the failures and a version that
            // does not parse. EndTran is not called: it saves the book, and the book here is the user's
            // own file, which a version check must not rewrite.
            using (ExcelCreate objExcel = new ExcelCreate(exceltemp))
            {
                // Only these three system codes pick a resource. Any other code skips Initialize,
                // leaves ret at 0 and goes on to open the file.
                if (systemCode == "EXCEL_FORMAT_5")
                {
                    ret = objExcel.Initialize(ResourceNameInputForm5, exceltemp, 103);
                }
                else if (systemCode == "EXCEL_FORMAT_JIMU")
                {
                    ret = objExcel.Initialize(ResourceNameInputFormJimu, exceltemp, 31);
                }
                else if (systemCode == "EXCEL_FORMAT_IKKATSU")
                {
                    ret = objExcel.Initialize(ResourceNameInputIkkatsu, exceltemp, 32);
                }

                if (ret > 0)
                {
                    NLogger.Warn(ret);
                    return ExcelOtherError;
                }


                // StartTran fills objBook from the file at pathFile, and every later Excel call
                // must receive that same book.
                Object objBook = null;

                // Excel開始
                ret = objExcel.StartTran(0, pathFile, out objBook);
                if (ret > 0)
                {
                    NLogger.Warn(ret);
                    return ExcelOtherError;
                }


                string strVersion = string.Empty;

                // バージョンシート位置取得
                int intSheetNoVer;
                ret = objExcel.GetSheetNoTr(VersionSheetName, out intSheetNoVer, objBook);
                // A negative sheet index is treated like a failed lookup, so a book without the
                // version sheet reports NoVersionSheet.
                if (ret > 0 || intSheetNoVer < 0)
                {
                    NLogger.Warn(ret);
                    return NoVersionSheet;
                }

                // バージョン取得
                ret = objExcel.GetDataInCellTr(intSheetNoVer, 0, 0, out strVersion, objBook);
                if (ret > 0)
                {
                    NLogger.Warn(ret);
                    return ExcelOtherError;
                }

                // An empty version cell means the default 1907. A non-empty one is parsed only
                // after the kind cell has been read.
                if (string.IsNullOrEmpty(strVersion))
                {
                    fileVersion = DefaultFileVersion;
                }


                string strFileKind = string.Empty;

                ret = objExcel.GetDataInCellTr(intSheetNoVer, 0, 1, out strFileKind, objBook);
                if (ret > 0)
                {
                    NLogger.Warn(ret);
                    return ExcelOtherError;
                }

                if (!string.IsNullOrEmpty(strVersion))
                {
                    // decimal.Parse throws on text that is not a number. The exception leaves this
                    // method, and ExcelVersionCompare turns it into ExcelOtherError.
                    fileVersion = decimal.Parse(strVersion);
                }
                // The kind is returned exactly as read, for the caller to compare with systemCode.
                fileKind = strFileKind;

                return Success;
            }
        }




    }
}
