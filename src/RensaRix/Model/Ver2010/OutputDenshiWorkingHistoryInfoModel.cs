/*
 * Builds the electronic-application work-history CSV: a header table and a statement table are
 * read from SQLite, adjusted row by row, mapped by reflection to WorkingHistoryDenshiReportCsv
 * objects and written by one CsvManipulator into a file named by GetExportFileName from the shared
 * CurrentCondition selection and the report dates. Each public Execute method stores the DbControl
 * it is given and then runs a private output path. The values in fileId, ReportingDate, CreatedAt,
 * outputOperationType, IsProrateResult and, for the month-half paths, the two temporary folder
 * properties are read during that run, so they need their values before the call. Every step
 * returns an int where 0 means success, and any larger value is handed straight back. Row index 0
 * of each result table is never edited, numbered or merged; a table with Count 1 counts as empty,
 * yet ConvertToList still maps index 0 and writes it out.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

using RensaRix.Common;
using RensaRix.Define;

using ManipulateCSV;
using ManipulateCSV.DataMapper;

using NLog;

using BrisaTra;

using SqliteController;
using TamperProof;

using RensaRix.Model.Ver2010.Sql;
using RensaRix.Model.Sql;

namespace RensaRix.Model.Ver2010
{
    /// <summary>
    /// 就労実績登録申請書からの出力データ（電子申請）
    /// </summary>
    public class OutputDenshiWorkingHistoryInfoModel: BaseModel
    {
        /// <summary>
        /// 拡張子
        /// </summary>
        private static string stExtensionCSV = ".csv";

        /// <summary>
        /// モード：新規
        /// </summary>
        private static int iModeNew = 0;

        /// <summary>
        /// モード：追加
        /// </summary>
        private static int iModeAdd = 1;

        /// <summary>
        /// 事務委託あり
        /// </summary>
        private const string PaperworkCommissioning = "1";

        /// <summary>
        /// 事務委託なし
        /// </summary>
        private const string NotCommissionedAffairs = "0";

        /// <summary>
        /// 事務委託
        /// </summary>
        private const string CommissionedAffairs = "1";

        /// <summary>
        /// CCUS対象外
        /// </summary>
        private const string NotCcus = "0";

        #region　パブリックメンバ

        /// <summary>
        /// ファイル名ヘッダ
        /// </summary>
        public static string stFileNameHeader = "就労実績情報電子申請用";
        /// <summary>
        /// ファイル名のオプション部分（電子媒体）
        /// </summary>
        public static string stFileNameOptionDiff = "差分";

        #endregion

        #region　エラーコード

        /// <summary>
        /// エラーコード：該当レコード0件
        /// </summary>
        public static readonly int iErrorNothingRecord = 9002;
        /// <summary>
        /// エラーコード：DB制御（SQLite）での異常
        /// </summary>
        public static readonly int iErrorSqlite = 9004;
        /// <summary>
        /// エラーコード：職種が異なる技術者IDのエラー
        /// </summary>
        public static readonly int iErrorVaryTechnicianId = 9005;
        /// <summary>
        /// エラーコード：証印数合計が999を超えているエラー
        /// </summary>
        public static readonly int iErrorOverTotalStamps = 9006;

        #endregion

        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// DB制御のインスタンス
        /// </summary>
        private DbControl _objDbControl;

        /// <summary>
        /// 帳票出力情報
        /// </summary>
        private OutputDenshiWorkingHistoryData _objOutputData;

        // 現在の画面状態を保持するクラスのインスタンス
        // メモリ上にデータを保存
        private CurrentCondition _objCurrentCond = CurrentCondition.GetInstance();

        /// <summary>
        /// CSV操作クラスのインスタンス
        /// </summary>
        private CsvManipulator _objManupuateCsv;

        /// <summary>
        /// 改ざん防止制御クラス
        /// </summary>
        private readonly TamperProofer _objTamperProof;

        /// <summary>
        /// CSVを作成できたかどうか
        /// </summary>
        private bool _canCreateCsv;

        /// <summary>
        /// 対象フォルダのパス
        /// </summary>
        public string TargetFolderPath { get; set; }

        /// <summary>
        /// 作成主名
        /// </summary>
        public string TaskOwnerName { get; set; }

        /// <summary>
        /// パスワード
        /// </summary>
        public string PassWord { get; set; }

        /// <summary>
        /// 文字コード
        /// </summary>
        public string CharCode { get; set; }

        /// <summary>
        /// 報告年月日
        /// </summary>
        public string ReportingDate { get; set; }

        /// <summary>
        /// 作成年月日
        /// </summary>
        public string CreatedAt { get; set; }

        /// <summary>
        /// ファイル識別コード保存用
        /// </summary>
        public string fileId { get; set; }

        /// <summary>
        /// 就労実績の種別
        /// workingReport1: 就労実績情報（1次契約者用）
        /// workingReport2: 就労実績情報（2次以下事業者用）
        /// </summary>
        public string outputOperationType { get; set; }

        /// <summary>
        /// 按分結果から出力するかどうか
        /// </summary>
        public bool IsProrateResult { get; set; }

        /// <summary>
        ///  月半締め日付変更前のフォルダパス
        /// </summary>
        public string TempFolderOfBeforeAmendmentDate { get; set; }

        /// <summary>
        /// 月半締め日付変更後のフォルダパス
        /// </summary>
        public string TempFolderOfAfterAmendmentDate { get; set; }


        /// <summary>
        /// ベース中間フォルダの日付変更前文字
        /// </summary>
        public const string FolderAppendNameBeforeAmendmentDate = "9月30日まで";
        /// <summary>
        /// ベース中間フォルダの日付変更後文字
        /// </summary>
        public const string FolderAppendNameAfterAmendmentDate = "10月1日以降";


        #region　コンストラクタ

        /// <summary>
        /// 新規コンストラクタ(CSV用生成)
        /// </summary>
        /// <param name="objOutputData">就労実績情報</param>
        /// <param name="stCharCode">文字コード</param>
        /// <param name="bHasHeader">ヘッダ出力あり</param>
        /// <param name="bQuoteAllFields">全フィールドのクオーテーション</param>
        public OutputDenshiWorkingHistoryInfoModel
        (
            OutputDenshiWorkingHistoryData objOutputData,
            string stCharCode,
            bool bHasHeader,
            bool bQuoteAllFields
        )
        {
            // 帳票出力情報を作る
            _objOutputData = objOutputData;

            // The CSV writer is rooted at the singleton's TemporaryDirectoryPath as it is at
            // construction time. The month-half and zip-split paths later redirect it through
            // WorkSpaceOfFullPath, and that redirection stays on this writer for any later call on
            // the same instance.
            _objManupuateCsv = new CsvManipulator(_objCurrentCond.TemporaryDirectoryPath,
                                                  stCharCode, bHasHeader, bQuoteAllFields);

            // The tamper-proofing controller is built on the same temporary directory as the CSV
            // writer.
            _objTamperProof = new TamperProofer(_objCurrentCond.TemporaryDirectoryPath);

            // CharCode records the encoding already passed to the CsvManipulator above; assigning
            // CharCode later does not change the encoding the writer uses.
            CharCode = stCharCode;

            // Selects the working-history statement source by default; a caller must set
            // IsProrateResult to true after construction to read prorated results instead.
            IsProrateResult = false;

        }


        #endregion


        #region　パブリックメソッド

        /// <summary>
        /// 就労実績CSVと就労実績内訳CSVを出力する
        /// </summary>
        /// <param name="dbControl">DB制御のインスタンス</param>
        /// <param name="map">キー保持</param>
        /// <param name="isSpecialZipSplit">中間月半締め時に親圧縮分割を行っているかどうか</param>
        /// <returns>結果点群</returns>
        public int ExecuteOutputCSVFileToDenshiWorkingHistory(DbControl dbControl, HashMap map, bool isSpecialZipSplit)
        {
            // 戻り値
            int iRes = 0;

            // DB制御を保存
            this._objDbControl = dbControl;

            // 就労実績CSVと就労実績内訳CSVを出力する

            // <workingReport1>
            // <workingReport2>
            int iResult = this.OutputDenshiCsvOfWorkingHistory(map, isSpecialZipSplit);
            // Any positive code from the worker is passed through unchanged, including
            // iErrorNothingRecord (9002) and iErrorSqlite (9004); zero or any negative value falls
            // through to the return of 0 below.
            if (iRes < iResult)
            {
                // 該当レコード0件のエラー判定はしない
                return iResult;
            }

            // A 0 here does not prove a file was written, because an empty statement list also
            // ends with 0; CanCreateCsv tells the two apart.
            return iRes;
        }

        /// <summary>
        /// [特別処理]就労実績CSVと就労実績内訳CSVを出力する
        /// [月半締め]
        /// </summary>
        /// <param name="dbControl">DB制御のインスタンス</param>
        /// <param name="map">キー保持</param>
        /// <param name="targetDayColumnList">対象日のカラム名点群</param>
        /// <param name="isFirstHalf">前半部分かどうか</param>
        /// <returns>結果点群</returns>
        public int ExecuteOutputCSVFileToDenshiWorkingHistoryForSpecialFileSplitMonthHalf(DbControl dbControl, HashMap map, List<int> targetDayColumnList, bool isFirstHalf)
        {
            // 戻り値
            int iRes = 0;

            // DB制御を保存
            this._objDbControl = dbControl;
            

            // 就労実績CSVと就労実績内訳CSVを出力する
            // <workingReport1>
            // <workingReport2>
            int iResult = this.OutputDenshiCsvOfWorkingHistoryForSpecialFileSplitMonthHalf(map, targetDayColumnList, isFirstHalf);
            // Same pass-through rule as the plain path: only codes above 0 reach the caller. The
            // first-half and second-half runs are separate calls, and each one reports only its
            // own result.
            if (iRes < iResult)
            {
                // 該当レコード0件のエラー判定はしない
                return iResult;
            }

            // Reaching this line means the half was written, or its statement list held only the
            // index-0 row.
            return iRes;
        }

        /// <summary>
        /// CSV制作ができたかどうか判定する
        /// </summary>
        /// <returns>結果</returns>
        public bool CanCreateCsv()
        {
            // Set to true only after both the header write and the statement write have succeeded
            // in one of the three output paths. Nothing in this class sets it back to false, so
            // once an instance has written a file, it keeps reporting true.
            return this._canCreateCsv;
        }

        /// <summary>
        /// 就労実績CSVを出力する
        /// 工事が複数存在する場合のみ
        /// </summary>
        /// <param name="dbControl">DB制御のインスタンス</param>
        /// <returns>結果点群</returns>
        public int ExecuteOutputCSVFileToDenshiWorkingHistoryMultipleConstruction(DbControl dbControl)
        {
            // 戻り値
            int iRes = 0;

            // DB制御を保存
            this._objDbControl = dbControl;

            // 就労実績CSVを出力する

            // <workingReport2>
            int iResult = this.OutputDenshiCsvOfWorkingHistoryMultipleConstruction();
            // Positive codes pass through, for example iErrorOverTotalStamps (9006) from the stamp
            // limit check in the working-history statement source; zero or a negative value
            // becomes 0.
            if (iRes < iResult)
            {
                // 該当レコード0件のエラー判定はしない
                return iResult;
            }

            // As in the other wrappers, CanCreateCsv must be checked to learn whether a file
            // exists.
            return iRes;
        }

        #endregion

        #region　プライベートメソッド
        /// <summary>
        /// 就労実績CSVと就労実績内訳CSVを出力する
        /// </summary>
        /// <param name="map">マップ</param>
        /// <param name="isSpecialZipSplit">中間月半締め時に親圧縮分割を行っているかどうか</param>
        /// <returns>結果点群</returns>
        private int OutputDenshiCsvOfWorkingHistory(HashMap map, bool isSpecialZipSplit)
        {
            // 戻り値
            int iRes = 0;

            // 書き出ししない部分はプロパティの設定
            this._objManupuateCsv.PackCsvFileName = this.GetExportFileName() + stExtensionCSV;


            // <作成月/作成月Wkフォルダ>の就労実績ひな型CSVを出力する

            // ヘッダ用DataTable作成
            // データが0件の場合は就労実績CSVを出力しない
            DataTable objDataTable;
            // The header query binds this instance's fileId, ReportingDate and CreatedAt, together
            // with the primary codes and report dates from _objOutputData. PackCsvFileName has
            // already been set above, so the file name is fixed before any query runs.
            int iResult = this.GetWorkingHistoryHeaderForDenshi(out objDataTable);
            // A positive code here, such as 9004 when SQLite fails, ends the run before either CSV
            // write.
            if (iRes < iResult)
            {
                // エラー
                // 該当レコード0件のエラー判定はしない
                return iResult;
            }

            // Count == 1 means the query returned only the index-0 row, which the code never
            // treats as data, so this is the no-record case.
            if (objDataTable.Rows.Count == 1)
            {
                // 該当データがない
                iRes = iErrorNothingRecord;
                // 9002 is positive, so the public wrapper returns it to the caller even though no
                // SQL error occurred.
                return iRes;
            }

            // 就労実績DataTable作成
            DataTable objDataTable2 = new DataTable();

            // IsProrateResult picks the statement source; both sources feed the same ext_02,
            // ext_05, mapping and write steps below. The prorate source is keyed by the map, and
            // the other source by _objOutputData.
            if (IsProrateResult)
            {
                // 按分結果から生成
                iResult = this.GetDtWorkingHistoryStatementForDenshiFromProrateResult(out objDataTable2, map);
            }
            else
            {
                // This source also merges rows that share the same first company, own company and
                // worker code before numbering them, and it can return 9005 or 9006 from that
                // merge.
                iResult = this.GetDtWorkingHistoryStatementForDenshi(out objDataTable2);
            }
            // On a positive code the statement table is discarded, and no file is written for this
            // call.
            if (iRes < iResult)
            {
                // エラー
                // 該当レコード0件のエラー判定はしない
                return iResult;
            }

            // 技術者内訳明細書一括作成含むフラグ
            {
                // Index 1 is the header's only edited row; its ext_02 is overwritten here before
                // mapping, whatever the SQL returned.
                DataRow objRow = objDataTable.Rows[1];

                // ext_02 becomes "1" when at least one statement row, index 0 included, has ext_03
                // exactly equal to "1". A value such as " 1" or "01" does not count, and the
                // result is "0".
                DataRow[] drResults = objDataTable2.AsEnumerable().Where(entrusted => entrusted["ext_03"].ToString().Equals("1")).ToArray();
                if (drResults != null && drResults.Count() > 0)
                {
                    objRow["ext_02"] = "1";
                }
                else
                {
                    objRow["ext_02"] = "0";
                }
            }

            // 一次会社がなしの場合は一社目のテクニシャンカウントをなしにする
            if (string.IsNullOrEmpty(objDataTable.Rows[1]["kyosai_keiyaku_code"].ToString()))
            {
                // When the header row's kyosai_keiyaku_code is null, DBNull or empty, ext_05 is
                // forced to "0" on every statement row after index 0.
                bool row_first = true; // 初回カウント除外
                foreach (DataRow dr in objDataTable2.Rows)
                {
                    if (row_first)
                    {
                        // The flag flips on the first iteration, so only index 0 is skipped. With
                        // rows 0 to 3, rows 1, 2 and 3 all receive "0".
                        row_first = false;
                        continue;
                    }
                    dr["ext_05"] = "0";
                }
            }


            //CSVファイルを作成するParamのDataMapperに詰め替える処理
            var paramWorkingHistoryDenshiReportHeader = new List<WorkingHistoryDenshiReportCsv>();
            // A column reaches the CSV only if WorkingHistoryDenshiReportCsv has a property with
            // exactly the same name. The list created on the line above is replaced here.
            paramWorkingHistoryDenshiReportHeader = ConvertToList<WorkingHistoryDenshiReportCsv>(objDataTable);


            //CSVファイルを作成するParamのDataMapperに詰め替える処理
            var paramWorkingHistoryDenshiReport = new List<WorkingHistoryDenshiReportCsv>();
            // The statement list has one element per table row, index 0 included, which is what
            // the Count == 1 check below relies on.
            paramWorkingHistoryDenshiReport = ConvertToList<WorkingHistoryDenshiReportCsv>(objDataTable2);


            // A one-element list holds only the index-0 row. The method then returns 0 without
            // writing and leaves _canCreateCsv as it was, which is how the caller learns that no
            // statements exist.
            if (paramWorkingHistoryDenshiReport.Count == 1)
            {
                // 該当データがない
                // 画面に対して表示するメッセージがあるため、NLogはだしていない。
                return iRes;
            }

            
            // 月半締め時で親圧縮分割時は、出力先フォルダを切り替える
            if (isSpecialZipSplit)
            {
                // 月半締めの締め日付変更前と後それぞれのファイルを作る
                DateTime? triggerDate = Util.FormatDateTimeFromString(_objOutputData.ReportEndDate);

                // The report end date picks the target folder. An end date before the fixed
                // cut-over date in the code goes to TempFolderOfBeforeAmendmentDate, and any other
                // date to TempFolderOfAfterAmendmentDate. ReportEndDate must convert to a date
                // here, because .Value on a null result throws InvalidOperationException.
                if (triggerDate.Value < DateTime.Parse("2021/10/01"))
                {
                    // 修正前
                    this._objManupuateCsv.WorkSpaceOfFullPath = TempFolderOfBeforeAmendmentDate;
                }
                else
                {
                    // 修正後
                    this._objManupuateCsv.WorkSpaceOfFullPath = TempFolderOfAfterAmendmentDate;
                }
            }

            // ApplicationCommon.RemoveLF is applied to first_kyosai_keiyaku_name, remarks and
            // ext_06 on every statement object, index 0 included; the header objects are written
            // exactly as mapped.
            foreach (var param in paramWorkingHistoryDenshiReport)
            {
                // 1次業者社名
                // "Lf"を除去して設定する。
                param.first_kyosai_keiyaku_name = ApplicationCommon.RemoveLF(param.first_kyosai_keiyaku_name);

                // 備考
                // "Lf"を除去して設定する。
                param.remarks = ApplicationCommon.RemoveLF(param.remarks);

                // ext_06
                // "Lf"を除去して設定する。
                param.ext_06 = ApplicationCommon.RemoveLF(param.ext_06);
            }

            // CSVファイル作成（ヘッダ）
            iResult = this._objManupuateCsv.CreateCsvFile<WorkingHistoryDenshiReportCsv, WorkingHistoryDenshiReportMapper>(paramWorkingHistoryDenshiReportHeader, iModeNew, false);
            // The header list is written first in iModeNew (0), and the statements follow in
            // iModeAdd (1) into the same PackCsvFileName and workspace. The header call has to
            // come first; the third argument is false in both calls.
            if (iRes < iResult)
            {
                // エラー
                NLogger.Error("CreateCsvFile0:" + iResult.ToString());
                // CreateCsvFile reports failure through its return value, so only the code and the
                // current stack are logged; there is no exception object on this path.
                NLogger.Error(Environment.StackTrace); // スタックトレース
                // A failed header write stops the run before the statement write, and
                // _canCreateCsv is not set.
                return iResult;
            }

            // CSVファイル作成
            iResult = this._objManupuateCsv.CreateCsvFile<WorkingHistoryDenshiReportCsv, WorkingHistoryDenshiReportMapper>(paramWorkingHistoryDenshiReport, iModeAdd, false);
            // The statement write is reached only when the header write returned 0 or less.
            if (iRes < iResult)
            {
                // エラー
                NLogger.Error("CreateCsvFile1:" + iResult.ToString());
                NLogger.Error(Environment.StackTrace); // スタックトレース
                // A failure here returns without setting _canCreateCsv, so CanCreateCsv keeps its
                // earlier value.
                return iResult;
            }

            // CSV制作できた事を教えてやる
            _canCreateCsv = true;

            // Both writes returned 0 or less, and _canCreateCsv has just been set to true.
            return iRes;

        }

        /// <summary>
        /// [特別処理]就労実績CSVと就労実績内訳CSVを出力する
        /// [月半締め]
        /// </summary>
        /// <param name="map">マップ</param>
        /// <param name="targetDayColumnList">対象日のカラム名点群</param>
        /// <param name="isFirstHalf">前半部分かどうか</param>
        /// <returns>結果点群</returns>
        private int OutputDenshiCsvOfWorkingHistoryForSpecialFileSplitMonthHalf(HashMap map, List<int> targetDayColumnList, bool isFirstHalf)
        {
            // 戻り値
            int iRes = 0;

            // 書き出ししない部分はプロパティの設定
            this._objManupuateCsv.PackCsvFileName = this.GetExportFileName() + stExtensionCSV;


            // <作成月/作成月Wkフォルダ>の就労実績ひな型CSVを出力する

            // ヘッダ用DataTable作成
            // データが0件の場合は就労実績CSVを出力しない
            DataTable objDataTable;
            // Runs the same header query and empty checks as the plain path. The differences are
            // the statement source, the second-half stamp adjustment and the way the folder is
            // chosen.
            int iResult = this.GetWorkingHistoryHeaderForDenshi(out objDataTable);
            if (iRes < iResult)
            {
                // エラー
                // 該当レコード0件のエラー判定はしない
                return iResult;
            }

            // Count == 1 again means the header query gave only its index-0 row, and the run
            // returns 9002.
            if (objDataTable.Rows.Count == 1)
            {
                // 該当データがない
                iRes = iErrorNothingRecord;
                return iRes;
            }

            // 就労実績DataTable作成
            DataTable objDataTable2 = new DataTable();

            // With prorated results, the half is chosen by the SQL alone. Otherwise
            // targetDayColumnList and isFirstHalf shape the query, and the second half folds
            // adjustment_days into total_stamps.
            if (IsProrateResult)
            {
                // 按分結果から生成
                iResult = this.GetDtWorkingHistoryStatementForDenshiFromProrateResultMonthHalfProrate(out objDataTable2, map, targetDayColumnList, isFirstHalf);
            }
            else
            {
                // This source does not merge rows for the same worker, so duplicate workers stay
                // as separate statement rows.
                iResult = this.GetDtWorkingHistoryStatementForDenshiForSpecialFileSplitMonthHalf(out objDataTable2, targetDayColumnList, isFirstHalf);
            }

            // Positive codes stop the run here before any folder switch or write.
            if (iRes < iResult)
            {
                // エラー
                // 該当レコード0件のエラー判定はしない
                return iResult;
            }

            // 技術者内訳明細書一括作成含むフラグ
            {
                DataRow objRow = objDataTable.Rows[1];

                // ext_02 follows the same rule as the plain path: "1" if any statement row has
                // ext_03 equal to "1", otherwise "0".
                DataRow[] drResults = objDataTable2.AsEnumerable().Where(entrusted => entrusted["ext_03"].ToString().Equals("1")).ToArray();
                if (drResults != null && drResults.Count() > 0)
                {
                    objRow["ext_02"] = "1";
                }
                else
                {
                    objRow["ext_02"] = "0";
                }
            }

            // 一次会社がなしの場合は一社目のテクニシャンカウントをなしにする
            if (string.IsNullOrEmpty(objDataTable.Rows[1]["kyosai_keiyaku_code"].ToString()))
            {
                // As in the plain path, every statement row after index 0 gets ext_05 = "0" when
                // the header row has no kyosai_keiyaku_code.
                bool row_first = true; // 初回カウント除外
                foreach (DataRow dr in objDataTable2.Rows)
                {
                    if (row_first)
                    {
                        row_first = false;
                        continue;
                    }
                    dr["ext_05"] = "0";
                }
            }


            //CSVファイルを作成するParamのDataMapperに詰め替える処理
            var paramWorkingHistoryDenshiReportHeader = new List<WorkingHistoryDenshiReportCsv>();
            paramWorkingHistoryDenshiReportHeader = ConvertToList<WorkingHistoryDenshiReportCsv>(objDataTable);


            //CSVファイルを作成するParamのDataMapperに詰め替える処理
            var paramWorkingHistoryDenshiReport = new List<WorkingHistoryDenshiReportCsv>();
            // The mapped statement list keeps the row order produced by the selected statement
            // source.
            paramWorkingHistoryDenshiReport = ConvertToList<WorkingHistoryDenshiReportCsv>(objDataTable2);


            // Returning here leaves the writer's workspace unchanged for this call, because the
            // folder switch comes after this check.
            if (paramWorkingHistoryDenshiReport.Count == 1)
            {
                // 該当データがない
                // 画面に対して表示するメッセージがあるため、NLogはだしていない。
                return iRes;
            }


            // Here the folder follows isFirstHalf and not the report end date: false selects
            // TempFolderOfAfterAmendmentDate, and true selects TempFolderOfBeforeAmendmentDate.
            // The choice stays on the shared CSV writer after the method returns.
            if (!isFirstHalf)
            {
                // 後半の時はtempフォルダを後半の方に修正する
                this._objManupuateCsv.WorkSpaceOfFullPath = TempFolderOfAfterAmendmentDate;
            }
            else
            {
                // 前半の時はtempフォルダを前半の方に修正する
                this._objManupuateCsv.WorkSpaceOfFullPath = TempFolderOfBeforeAmendmentDate;
            }


            // CSVファイル作成（ヘッダ）
            iResult = this._objManupuateCsv.CreateCsvFile<WorkingHistoryDenshiReportCsv, WorkingHistoryDenshiReportMapper>(paramWorkingHistoryDenshiReportHeader, iModeNew, false);
            // The header is written in new mode and then the statements in add mode. The two
            // halves land in different folders because of the switch above, while PackCsvFileName
            // is the same name for both.
            if (iRes < iResult)
            {
                // エラー
                NLogger.Error("CreateCsvFile0:" + iResult.ToString());
                NLogger.Error(Environment.StackTrace); // スタックトレース
                return iResult;
            }

            // CSVファイル作成
            iResult = this._objManupuateCsv.CreateCsvFile<WorkingHistoryDenshiReportCsv, WorkingHistoryDenshiReportMapper>(paramWorkingHistoryDenshiReport, iModeAdd, false);
            // Only reached after the header write succeeded in the folder chosen above.
            if (iRes < iResult)
            {
                // エラー
                NLogger.Error("CreateCsvFile1:" + iResult.ToString());
                NLogger.Error(Environment.StackTrace); // スタックトレース

                return iResult;
            }

            // CSV制作できた事を教えてやる
            _canCreateCsv = true;

            // Both writes for this half succeeded, and _canCreateCsv is now true.
            return iRes;

        }

        /// <summary>
        /// 電子申請用の就労実績ヘッダ抽出
        /// </summary>
        /// <param name="objDataTable">抽出結果データ</param>
        /// <returns>結果コード</returns>
        private int GetWorkingHistoryHeaderForDenshi(out DataTable objDataTable)
        {
            // 戻り値
            int iRes = 0;

            // データテーブル初期化
            objDataTable = new DataTable();

            // パラメータ用リスト
            SQLiteParameter[] lstParams = new SQLiteParameter[] { };

            // パラメータ追加
            lstParams = new SQLiteParameter[]
            {
                new SQLiteParameter("@kyosai_keiyaku_code", _objOutputData.PrimaryKyosaiKeiyakuCode),
                new SQLiteParameter("@branch_code", _objOutputData.PrimaryBranchCode),
                new SQLiteParameter("@construction_code", _objOutputData.ConstructionCode),
                new SQLiteParameter("@FileId", fileId),
                new SQLiteParameter("@ReportingDate", ReportingDate),
                new SQLiteParameter("@ReportStartDate", _objOutputData.ReportStartDate),
                new SQLiteParameter("@ReportEndDate", _objOutputData.ReportEndDate),
                new SQLiteParameter("@CreatedAt", CreatedAt)
            };

            // SQL文字列作成
            string stSql = DenshiFileExportFormSql.GetSQLWorkingHistoryReportHeader();

            // SQL発行
            int iResult = this.GetListFromSqlite(_objDbControl, stSql, lstParams, out objDataTable);
            // A SQLite failure has already been logged by GetListFromSqlite and arrives here as
            // 9004; other exception types were not caught and do not reach this line.
            if (iRes < iResult)
            {
                // エラー
                return iResult;
            }

            // On failure objDataTable is the empty table created in GetListFromSqlite, so a caller
            // must test the code before reading rows from it.
            return iRes;
        }

        /// <summary>
        /// 電子申請用の就労実績明細抽出
        /// </summary>
        /// <param name="objDataTable">抽出結果データ</param>
        /// <returns>結果コード</returns>
        private int GetDtWorkingHistoryStatementForDenshi(out DataTable objDataTable)
        {
            // 戻り値
            int iRes = 0;

            // データテーブル初期化
            objDataTable = new DataTable();

            // 就労実績か就労実績２の判定。就労実績２は集計のみする
            bool bSummaryOnly = false;
            // outputOperationType must be exactly "workingReport2" to request the summary-only
            // form of the statement SQL; any other value, null included, selects the full form.
            // The same comparison adds the diff part to the file name.
            if (this.outputOperationType == "workingReport2")
            {
                bSummaryOnly = true;
            }

            // パラメータ用リスト
            SQLiteParameter[] lstParams = new SQLiteParameter[] { };

            // パラメータ追加
            lstParams = new SQLiteParameter[]
            {
                new SQLiteParameter("@kyosai_keiyaku_code", _objOutputData.PrimaryKyosaiKeiyakuCode),
                new SQLiteParameter("@branch_code", _objOutputData.PrimaryBranchCode),
                new SQLiteParameter("@construction_code", _objOutputData.ConstructionCode),
                new SQLiteParameter("@working_year_month_cutoff_date", _objOutputData.ReportEndDate)
            };

            // SQL文字列作成
            string stSql = DenshiFileExportFormSql.GetSQLWorkingHistoryReportStatement(bSummaryOnly);

            // SQL発行
            int iResult = this.GetListFromSqlite(_objDbControl, stSql, lstParams, out objDataTable);
            // The cutoff date bound above is ReportEndDate. The month-half source binds
            // WorkingYearMonthCutoffDate instead.
            if (iRes < iResult)
            {
                // エラー
                return iResult;
            }

            // tmpResult receives the merge outcome: 0, 9005 when one worker carries two different
            // technician IDs, or 9006 when a merged total exceeds 999.
            int tmpResult = 0;

            // 同一技術者の行を合算する
            objDataTable = SummarySameKyosaiWorker(objDataTable, out tmpResult);
            // On error the method returns before numbering, and the caller discards the partly
            // merged table.
            if (iRes < tmpResult)
            {
                // エラー
                return tmpResult;
            }

            // 同一の情報を検索して取得する
            for (int i = 1; i < objDataTable.Rows.Count; i++)
            {
                // 一次会社の共済契約者コード、支店コード取得
                string stSearch1stKyosaiKeiyakuCode = objDataTable.Rows[i]["first_kyosai_keiyaku_code"].ToString();
                // first_branch_code is read here for the per-row lookups and is removed from the
                // table only after every row is processed, so the Columns.Remove call must stay
                // after the loop.
                string stSearch1stBranchCode = objDataTable.Rows[i]["first_branch_code"].ToString();
                // 工事コード取得
                string stConstructionCode = _objOutputData.ConstructionCode;

                // 建設BPデータベース登録取得
                lstParams = new SQLiteParameter[]
                {
                    new SQLiteParameter("@kyosai_keiyaku_code", stSearch1stKyosaiKeiyakuCode),
                    new SQLiteParameter("@branch_code", stSearch1stBranchCode),
                    new SQLiteParameter("@construction_code", stConstructionCode)
                };
                        
                // If a registered construction is found for the row's first company and the
                // selected construction code, all three first-company columns are cleared.
                // Otherwise exactly one of the contract code and the corporate number is kept.
                stSql = DenshiFileExportFormSql.GetSqlSearchTmConstruction();

                // QuerySelect is called directly here, outside GetListFromSqlite, so a
                // SQLiteException from these per-row lookups is not turned into 9004 and
                // propagates to the caller.
                if (this._objDbControl.QuerySelect(stSql, lstParams).Rows.Count < 1)
                {
                    // 工事が見つからない場合は法人番号会社名取得しに行く
                    // 一次会社の共済契約者コード、支店コード取得
                    stSql = CommonSql.GetSqlCorporateNumber();

                    // The corporate-number query uses other parameter names (@kyosaiKeiyakuCode,
                    // @branchCode) and only two values, so the array is rebuilt.
                    lstParams = new SQLiteParameter[]
                    {
                        new SQLiteParameter("@kyosaiKeiyakuCode", stSearch1stKyosaiKeiyakuCode),
                        new SQLiteParameter("@branchCode", stSearch1stBranchCode)
                    };

                    // The result is used only for its row count and for corporate_number in its
                    // first row.
                    DataTable dtResult = _objDbControl.QuerySelect(stSql, lstParams);

                    // A first company absent from the corporate-number lookup aborts the whole
                    // export with an exception instead of a result code, so the public wrapper
                    // never returns for this case.
                    if (dtResult.Rows.Count == 0)
                    {
                        //  会社共済テーブルに一次会社が存在しない場合のエラー処理
                        string stTestKyosaiKeiyakuCode = _objOutputData.PrimaryKyosaiKeiyakuCode;
                        string stTestBranchCode = _objOutputData.PrimaryBranchCode;
                        string stTestConstructionCode = stConstructionCode;
                        StringBuilder sb = new StringBuilder();
                        // The message has one newline-separated line per identifier: primary
                        // contract code, primary branch, construction code, then the first-company
                        // codes. The last line has no trailing newline.
                        sb.Append("一次会社が存在しません。\n");
                        sb.Append("元請会社の共済契約者コード " + stTestKyosaiKeiyakuCode + "\n");
                        sb.Append("元請会社の支店コード " + stTestBranchCode + "\n");
                        sb.Append("工事コード " + stTestConstructionCode + "\n");
                        sb.Append("一次会社の共済契約者コード " + stSearch1stKyosaiKeiyakuCode + "\n");
                        sb.Append("一次会社の支店コード" + stSearch1stBranchCode);
                        throw new Exception(sb.ToString());
                    }

                    // An empty or DBNull corporate_number keeps the contract code and clears
                    // first_corporate_number; a non-empty one does the reverse. Only the first
                    // lookup row is consulted.
                    if (string.IsNullOrEmpty(Util.DbNullToStringEmpty(dtResult.Rows[0]["corporate_number"])))
                    {
                        // 共済契約者コードを使うため法人番号は空
                        objDataTable.Rows[i]["first_corporate_number"] = null;
                    }
                    else
                    {
                        // 法人番号を使うため共済契約者コードは空
                        objDataTable.Rows[i]["first_kyosai_keiyaku_code"] = null;
                    }
                }
                else
                {
                    // 工事が見つかった場合
                    objDataTable.Rows[i]["first_kyosai_keiyaku_code"] = null;
                    objDataTable.Rows[i]["first_corporate_number"] = null;
                    // The company name is cleared only in this branch; in the not-found branch the
                    // name column keeps its SQL value.
                    objDataTable.Rows[i]["first_kyosai_keiyaku_name"] = null;
                }

                // 何行目か
                objDataTable.Rows[i]["working_history_item_id"] = i.ToString();

            }

            // 必要の無いカラムを消す
            objDataTable.Columns.Remove("first_branch_code");

            // Item numbers come from the loop index after merging, so they run 1, 2, 3 without
            // gaps even when SummarySameKyosaiWorker removed rows.
            return iRes;
        }

        /// <summary>
        /// 電子申請用の就労実績明細抽出
        /// [月半締め時の特別処理]
        /// </summary>
        /// <param name="objDataTable">抽出結果データ</param>
        /// <param name="targetDayColumnList">対象日のカラム名点群</param>
        /// <param name="isFirstHalf">前半部分かどうか</param>
        /// <returns>結果コード</returns>
        private int GetDtWorkingHistoryStatementForDenshiForSpecialFileSplitMonthHalf(out DataTable objDataTable, List<int> targetDayColumnList, bool isFirstHalf)
        {
            // 戻り値
            int iRes = 0;

            // データテーブル初期化
            objDataTable = new DataTable();

            // 就労実績か就労実績２の判定。就労実績２は集計のみする
            bool bSummaryOnly = false;
            // Same summary-only rule as the plain statement path. This query also binds the first
            // six characters of ReportStartDate as working_year_month, so a ReportStartDate
            // shorter than six characters makes Substring throw ArgumentOutOfRangeException before
            // the query runs.
            if (this.outputOperationType == "workingReport2")
            {
                bSummaryOnly = true;
            }

            // パラメータ用リスト
            SQLiteParameter[] lstParams = new SQLiteParameter[] { };

            // パラメータ追加
            lstParams = new SQLiteParameter[]
            {
                new SQLiteParameter("@kyosai_keiyaku_code", _objOutputData.PrimaryKyosaiKeiyakuCode),
                new SQLiteParameter("@branch_code", _objOutputData.PrimaryBranchCode),
                new SQLiteParameter("@construction_code", _objOutputData.ConstructionCode),
                new SQLiteParameter("@working_year_month_cutoff_date", _objOutputData.WorkingYearMonthCutoffDate),
                new SQLiteParameter("@working_year_month", _objOutputData.ReportStartDate.Substring(0,6))
            };

            // SQL文字列作成
            string stSql = DenshiFileExportFormSql.GetSQLWorkingHistoryReportStatementForSpecialFileSplit(bSummaryOnly, targetDayColumnList);

            // SQL発行
            int iResult = this.GetListFromSqlite(_objDbControl, stSql, lstParams, out objDataTable);
            // This path does not call SummarySameKyosaiWorker, so duplicate workers are not merged
            // and the 999 total check of that merge is not applied here.
            if (iRes < iResult)
            {
                // エラー
                return iResult;
            }

            // 同一の情報を検索して取得する
            for (int i = 1; i < objDataTable.Rows.Count; i++)
            {
                // 一次会社の共済契約者コード、支店コード取得
                string stSearch1stKyosaiKeiyakuCode = objDataTable.Rows[i]["first_kyosai_keiyaku_code"].ToString();
                // The first-company lookup and identifier clearing that follow match the plain
                // statement path row for row.
                string stSearch1stBranchCode = objDataTable.Rows[i]["first_branch_code"].ToString();
                // 工事コード取得
                string stConstructionCode = _objOutputData.ConstructionCode;

                // 建設BPデータベース登録取得
                lstParams = new SQLiteParameter[]
                {
                    new SQLiteParameter("@kyosai_keiyaku_code", stSearch1stKyosaiKeiyakuCode),
                    new SQLiteParameter("@branch_code", stSearch1stBranchCode),
                    new SQLiteParameter("@construction_code", stConstructionCode)
                };

                stSql = DenshiFileExportFormSql.GetSqlSearchTmConstruction();

                // As in the plain path, SQLite errors from these lookups propagate without being
                // converted to 9004.
                if (this._objDbControl.QuerySelect(stSql, lstParams).Rows.Count < 1)
                {
                    // 工事が見つからない場合は法人番号会社名取得しに行く
                    // 一次会社の共済契約者コード、支店コード取得
                    stSql = CommonSql.GetSqlCorporateNumber();

                    lstParams = new SQLiteParameter[]
                    {
                        new SQLiteParameter("@kyosaiKeiyakuCode", stSearch1stKyosaiKeiyakuCode),
                        new SQLiteParameter("@branchCode", stSearch1stBranchCode)
                    };

                    DataTable dtResult = _objDbControl.QuerySelect(stSql, lstParams);

                    // A first company missing from the corporate-number table throws with the same
                    // message layout as in the plain path.
                    if (dtResult.Rows.Count == 0)
                    {
                        //  会社共済テーブルに一次会社が存在しない場合のエラー処理
                        string stTestKyosaiKeiyakuCode = _objOutputData.PrimaryKyosaiKeiyakuCode;
                        string stTestBranchCode = _objOutputData.PrimaryBranchCode;
                        string stTestConstructionCode = stConstructionCode;
                        StringBuilder sb = new StringBuilder();
                        sb.Append("一次会社が存在しません。\n");
                        sb.Append("元請会社の共済契約者コード " + stTestKyosaiKeiyakuCode + "\n");
                        sb.Append("元請会社の支店コード " + stTestBranchCode + "\n");
                        sb.Append("工事コード " + stTestConstructionCode + "\n");
                        sb.Append("一次会社の共済契約者コード " + stSearch1stKyosaiKeiyakuCode + "\n");
                        sb.Append("一次会社の支店コード" + stSearch1stBranchCode);
                        throw new Exception(sb.ToString());
                    }

                    // Again only the first row of the corporate-number result decides which
                    // identifier survives.
                    if (string.IsNullOrEmpty(Util.DbNullToStringEmpty(dtResult.Rows[0]["corporate_number"])))
                    {
                        // 共済契約者コードを使うため法人番号は空
                        objDataTable.Rows[i]["first_corporate_number"] = null;
                    }
                    else
                    {
                        // 法人番号を使うため共済契約者コードは空
                        objDataTable.Rows[i]["first_kyosai_keiyaku_code"] = null;
                    }
                }
                else
                {
                    // 工事が見つかった場合
                    objDataTable.Rows[i]["first_kyosai_keiyaku_code"] = null;
                    objDataTable.Rows[i]["first_corporate_number"] = null;
                    objDataTable.Rows[i]["first_kyosai_keiyaku_name"] = null;
                }

                // 何行目か
                objDataTable.Rows[i]["working_history_item_id"] = i.ToString();

                // In the second half, each row's total_stamps is raised by adjustment_days. For
                // example, 20 stamps with 3 adjustment days become 23, and with -2 they become 18.
                // A zero or DBNull adjustment leaves the value as read, and the first half ignores
                // the column.
                if (!isFirstHalf)
                {
                    // 後半部分合計の場合はadjustment_daysを合計側に入れる
                    // なければ計算しない
                    int adjustmentDays = Util.DbNullToZero(objDataTable.Rows[i]["adjustment_days"]);
                    if (adjustmentDays != 0)
                    {
                        // total_stampsに証印数調整を合計
                        objDataTable.Rows[i]["total_stamps"] = Util.DbNullToZero(objDataTable.Rows[i]["total_stamps"]) + adjustmentDays;
                    }
                }


            }

            // 必要の無いカラムを消す
            objDataTable.Columns.Remove("first_branch_code");
            // adjustment_days is dropped in both halves, so it never reaches the mapping step.
            objDataTable.Columns.Remove("adjustment_days");

            // Rows keep their SQL order and are numbered from 1 by position.
            return iRes;
        }

        /// <summary>
        /// 電子申請用の就労実績明細抽出
        /// 按分結果から抽出する場合
        /// </summary>
        /// <param name="objDataTable">抽出結果データ</param>
        /// <param name="map">マップ</param>
        /// <returns>結果コード</returns>
        private int GetDtWorkingHistoryStatementForDenshiFromProrateResult(out DataTable objDataTable, HashMap map)
        {
            // 戻り値
            int iRes = 0;

            // データテーブル初期化
            objDataTable = new DataTable();

            // 按分結果から取る場合は按分先のプライマリキー群でとって集計だけする

            // パラメータ用リスト
            SQLiteParameter[] lstParams = new SQLiteParameter[] { };

            // パラメータ追加
            lstParams = new SQLiteParameter[]
            {
                new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode", map.Get("prorate_destination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateDestinationBranchCode", map.Get("prorate_destination_branch_code")),
                new SQLiteParameter("@prorateDestinationConstructionCode", map.Get("prorate_destination_construction_code"))
            };

            // SQL文字列作成
            string stSql = DenshiFileExportFormSql.GetSQLWorkingHistoryReportStatementFromProrateResult();

            // SQL発行
            int iResult = this.GetListFromSqlite(_objDbControl, stSql, lstParams, out objDataTable);
            // The prorate source takes its three keys from the map's prorate_destination_* entries
            // and not from _objOutputData, while the per-row construction lookups below still use
            // _objOutputData.ConstructionCode.
            if (iRes < iResult)
            {
                // エラー
                return iResult;
            }

            // 同一の情報を検索して取得する
            for (int i = 1; i < objDataTable.Rows.Count; i++)
            {
                // 一次会社の共済契約者コード、支店コード取得
                string stSearch1stKyosaiKeiyakuCode = objDataTable.Rows[i]["first_kyosai_keiyaku_code"].ToString();
                // The prorate SQL must return first_kyosai_keiyaku_code and first_branch_code
                // columns, because both are read by name here and the branch column is later
                // removed.
                string stSearch1stBranchCode = objDataTable.Rows[i]["first_branch_code"].ToString();
                // 工事コード取得
                string stConstructionCode = _objOutputData.ConstructionCode;

                // 建設BPデータベース登録取得
                lstParams = new SQLiteParameter[]
                {
                    new SQLiteParameter("@kyosai_keiyaku_code", stSearch1stKyosaiKeiyakuCode),
                    new SQLiteParameter("@branch_code", stSearch1stBranchCode),
                    new SQLiteParameter("@construction_code", stConstructionCode)
                };

                stSql = DenshiFileExportFormSql.GetSqlSearchTmConstruction();

                // No row means no registered construction, and the identifiers then depend on the
                // corporate-number lookup.
                if (this._objDbControl.QuerySelect(stSql, lstParams).Rows.Count < 1)
                {
                    // 工事が見つからない場合は法人番号会社名取得しに行く
                    // 一次会社の共済契約者コード、支店コード取得
                    stSql = CommonSql.GetSqlCorporateNumber();

                    lstParams = new SQLiteParameter[]
                    {
                        new SQLiteParameter("@kyosaiKeiyakuCode", stSearch1stKyosaiKeiyakuCode),
                        new SQLiteParameter("@branchCode", stSearch1stBranchCode)
                    };

                    DataTable dtResult = _objDbControl.QuerySelect(stSql, lstParams);

                    // This path reads Rows[0] of the corporate-number result directly, so it
                    // requires that lookup to return at least one row.
                    if (string.IsNullOrEmpty(Util.DbNullToStringEmpty(dtResult.Rows[0]["corporate_number"])))
                    {
                        // 共済契約者コードを使うため法人番号は空
                        objDataTable.Rows[i]["first_corporate_number"] = null;
                    }
                    else
                    {
                        // 法人番号を使うため共済契約者コードは空
                        objDataTable.Rows[i]["first_kyosai_keiyaku_code"] = null;
                    }
                }
                else
                {
                    // 工事が見つかった場合
                    objDataTable.Rows[i]["first_kyosai_keiyaku_code"] = null;
                    objDataTable.Rows[i]["first_corporate_number"] = null;
                    // Clearing the name here means the CSV carries no first-company name for rows
                    // whose construction is registered.
                    objDataTable.Rows[i]["first_kyosai_keiyaku_name"] = null;
                }

                // 何行目か
                objDataTable.Rows[i]["working_history_item_id"] = i.ToString();

            }

            // 必要の無いカラムを消す
            objDataTable.Columns.Remove("first_branch_code");

            // No merging or stamp limit check runs on this source; prorate rows are numbered as
            // the SQL returned them.
            return iRes;
        }

        /// <summary>
        /// 電子申請用の就労実績明細抽出
        /// 就労実績から抽出する場合
        /// </summary>
        /// <param name="objDataTable">抽出結果データ</param>
        /// <returns>結果コード</returns>
        private int GetDtWorkingHistoryStatementForDenshiFromWorkingHistoryReportStatement(out DataTable objDataTable)
        {
            // 戻り値
            int iRes = 0;

            // データテーブル初期化
            objDataTable = new DataTable();

            // パラメータ用リスト
            SQLiteParameter[] lstParams = new SQLiteParameter[] { };

            
            // SQL文字列作成
            string stSql = DenshiFileExportFormSql.GetSQLWorkingHistoryReportStatementFromWorkingHistoryReportStatement();

            // SQL発行
            int iResult = this.GetListFromSqlite(_objDbControl, stSql, lstParams, out objDataTable);
            // This source binds no parameters, so the statement SQL alone decides which rows are
            // read. Inside the loop, a total_stamps above 999 ends the method with 9006; the cell
            // must parse as an int, so an empty or non-numeric value throws FormatException
            // instead.
            if (iRes < iResult)
            {
                // エラー
                return iResult;
            }

            // 同一の情報を検索して取得する
            for (int i = 1; i < objDataTable.Rows.Count; i++)
            {
                // 大きい数取られていると困るのでチェックする
                if (int.Parse(objDataTable.Rows[i]["total_stamps"].ToString()) > 999)
                {
                    // 証印数が999を超えている
                    return iErrorOverTotalStamps;
                }

                // 一次会社の共済契約者コード、支店コード取得
                string stSearch1stKyosaiKeiyakuCode = objDataTable.Rows[i]["first_kyosai_keiyaku_code"].ToString();
                // When 9006 is returned, rows before the offending one have already been edited,
                // but the caller discards the table on any positive code.
                string stSearch1stBranchCode = objDataTable.Rows[i]["first_branch_code"].ToString();
                // 工事コード取得
                string stConstructionCode = _objOutputData.ConstructionCode;

                // 建設BPデータベース登録取得
                lstParams = new SQLiteParameter[]
                {
                    new SQLiteParameter("@kyosai_keiyaku_code", stSearch1stKyosaiKeiyakuCode),
                    new SQLiteParameter("@branch_code", stSearch1stBranchCode),
                    new SQLiteParameter("@construction_code", stConstructionCode)
                };

                stSql = DenshiFileExportFormSql.GetSqlSearchTmConstruction();

                // The construction lookup uses _objOutputData.ConstructionCode even though the
                // statement query itself took no parameters.
                if (this._objDbControl.QuerySelect(stSql, lstParams).Rows.Count < 1)
                {
                    // 工事が見つからない場合は法人番号会社名取得しに行く
                    // 一次会社の共済契約者コード、支店コード取得
                    stSql = CommonSql.GetSqlCorporateNumber();

                    lstParams = new SQLiteParameter[]
                    {
                        new SQLiteParameter("@kyosaiKeiyakuCode", stSearch1stKyosaiKeiyakuCode),
                        new SQLiteParameter("@branchCode", stSearch1stBranchCode)
                    };

                    DataTable dtResult = _objDbControl.QuerySelect(stSql, lstParams);

                    // As in the plain path, a missing first company throws rather than returning a
                    // code.
                    if (dtResult.Rows.Count == 0)
                    {
                        //  会社共済テーブルに一次会社が存在しない場合のエラー処理
                        string stTestKyosaiKeiyakuCode = _objOutputData.PrimaryKyosaiKeiyakuCode;
                        string stTestBranchCode = _objOutputData.PrimaryBranchCode;
                        string stTestConstructionCode = stConstructionCode;
                        StringBuilder sb = new StringBuilder();
                        sb.Append("一次会社が存在しません。\n");
                        sb.Append("元請会社の共済契約者コード " + stTestKyosaiKeiyakuCode + "\n");
                        sb.Append("元請会社の支店コード " + stTestBranchCode + "\n");
                        sb.Append("工事コード " + stTestConstructionCode + "\n");
                        sb.Append("一次会社の共済契約者コード " + stSearch1stKyosaiKeiyakuCode + "\n");
                        sb.Append("一次会社の支店コード" + stSearch1stBranchCode);
                        throw new Exception(sb.ToString());
                    }

                    // The surviving identifier follows the same corporate_number rule as the other
                    // sources.
                    if (string.IsNullOrEmpty(Util.DbNullToStringEmpty(dtResult.Rows[0]["corporate_number"])))
                    {
                        // 共済契約者コードを使うため法人番号は空
                        objDataTable.Rows[i]["first_corporate_number"] = null;
                    }
                    else
                    {
                        // 法人番号を使うため共済契約者コードは空
                        objDataTable.Rows[i]["first_kyosai_keiyaku_code"] = null;
                    }
                }
                else
                {
                    // 工事が見つかった場合
                    objDataTable.Rows[i]["first_kyosai_keiyaku_code"] = null;
                    objDataTable.Rows[i]["first_corporate_number"] = null;
                    objDataTable.Rows[i]["first_kyosai_keiyaku_name"] = null;
                }

                // 何行目か
                objDataTable.Rows[i]["working_history_item_id"] = i.ToString();

            }

            // 必要の無いカラムを消す
            objDataTable.Columns.Remove("first_branch_code");

            // Unlike the merge step elsewhere, this limit is checked per row as returned by the
            // SQL, with no summing across rows.
            return iRes;
        }

        /// <summary>
        /// 月半締め時の特別処理
        /// 電子申請用の就労実績明細抽出
        /// 按分結果から抽出する場合
        /// </summary>
        /// <param name="objDataTable">抽出結果データ</param>
        /// <param name="map">マップ</param>
        /// <param name="targetDayColumnList">対象日のカラム名点群</param>
        /// <param name="isFirstHalf">前半部分かどうか</param>
        /// <returns>結果コード</returns>
        private int GetDtWorkingHistoryStatementForDenshiFromProrateResultMonthHalfProrate(out DataTable objDataTable, HashMap map, List<int> targetDayColumnList, bool isFirstHalf)
        {
            // 戻り値
            int iRes = 0;

            // データテーブル初期化
            objDataTable = new DataTable();

            // 按分結果から取る場合は按分先のプライマリキー群でとって集計だけする

            // パラメータ用リスト
            SQLiteParameter[] lstParams = new SQLiteParameter[] { };

            // パラメータ追加
            lstParams = new SQLiteParameter[]
            {
                new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode", map.Get("prorate_destination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateDestinationBranchCode", map.Get("prorate_destination_branch_code")),
                new SQLiteParameter("@prorateDestinationConstructionCode", map.Get("prorate_destination_construction_code"))
            };

            // SQL文字列作成
            string stSql = string.Empty;

            // The first half uses the same prorate statement query as the non-split path, and the
            // second half a separate query. Neither half adds adjustment_days here.
            if (isFirstHalf)
            {
                // 前半部分
                stSql = DenshiFileExportFormSql.GetSQLWorkingHistoryReportStatementFromProrateResult();
            }
            else
            {
                // 後半部分
                stSql = DenshiFileExportFormSql.GetSQLWorkingHistoryReportStatementFromProrateResultWk2();
            }

            // SQL発行
            int iResult = this.GetListFromSqlite(_objDbControl, stSql, lstParams, out objDataTable);
            // A positive code from either query stops before any row is edited.
            if (iRes < iResult)
            {
                // エラー
                return iResult;
            }

            // 同一の情報を検索して取得する
            for (int i = 1; i < objDataTable.Rows.Count; i++)
            {
                // 一次会社の共済契約者コード、支店コード取得
                string stSearch1stKyosaiKeiyakuCode = objDataTable.Rows[i]["first_kyosai_keiyaku_code"].ToString();
                string stSearch1stBranchCode = objDataTable.Rows[i]["first_branch_code"].ToString();
                // 工事コード取得
                string stConstructionCode = _objOutputData.ConstructionCode;

                // 建設BPデータベース登録取得
                lstParams = new SQLiteParameter[]
                {
                    new SQLiteParameter("@kyosai_keiyaku_code", stSearch1stKyosaiKeiyakuCode),
                    new SQLiteParameter("@branch_code", stSearch1stBranchCode),
                    new SQLiteParameter("@construction_code", stConstructionCode)
                };

                stSql = DenshiFileExportFormSql.GetSqlSearchTmConstruction();

                // The same construction check decides whether the first-company columns are
                // cleared.
                if (this._objDbControl.QuerySelect(stSql, lstParams).Rows.Count < 1)
                {
                    // 工事が見つからない場合は法人番号会社名取得しに行く
                    // 一次会社の共済契約者コード、支店コード取得
                    stSql = CommonSql.GetSqlCorporateNumber();

                    lstParams = new SQLiteParameter[]
                    {
                        new SQLiteParameter("@kyosaiKeiyakuCode", stSearch1stKyosaiKeiyakuCode),
                        new SQLiteParameter("@branchCode", stSearch1stBranchCode)
                    };

                    DataTable dtResult = _objDbControl.QuerySelect(stSql, lstParams);

                    // As in the plain prorate path, the corporate-number lookup must return a row,
                    // because Rows[0] is read directly.
                    if (string.IsNullOrEmpty(Util.DbNullToStringEmpty(dtResult.Rows[0]["corporate_number"])))
                    {
                        // 共済契約者コードを使うため法人番号は空
                        objDataTable.Rows[i]["first_corporate_number"] = null;
                    }
                    else
                    {
                        // 法人番号を使うため共済契約者コードは空
                        objDataTable.Rows[i]["first_kyosai_keiyaku_code"] = null;
                    }
                }
                else
                {
                    // 工事が見つかった場合
                    objDataTable.Rows[i]["first_kyosai_keiyaku_code"] = null;
                    objDataTable.Rows[i]["first_corporate_number"] = null;
                    objDataTable.Rows[i]["first_kyosai_keiyaku_name"] = null;
                }

                // 何行目か
                objDataTable.Rows[i]["working_history_item_id"] = i.ToString();

            }

            // 必要の無いカラムを消す
            objDataTable.Columns.Remove("first_branch_code");

            // Rows are numbered in SQL order, and first_branch_code is dropped before mapping.
            return iRes;
        }


        /// <summary>
        /// 工事が複数存在するときの就労実績CSVを出力する
        /// </summary>
        /// <returns>結果点群</returns>
        private int OutputDenshiCsvOfWorkingHistoryMultipleConstruction()
        {
            // 戻り値
            int iRes = 0;

            // 書き出ししない部分はプロパティの設定
            this._objManupuateCsv.PackCsvFileName = this.GetExportFileName() + stExtensionCSV;


            // <作成月/作成月Wkフォルダ>の就労実績ひな型CSVを出力する

            // ヘッダ用DataTable作成
            // データが0件の場合は就労実績CSVを出力しない
            DataTable objDataTable;
            // The multiple-construction path always uses the plain header query and the
            // working-history statement source. It ignores IsProrateResult and writes into
            // whatever workspace the CSV writer currently has.
            int iResult = this.GetWorkingHistoryHeaderForDenshi(out objDataTable);
            if (iRes < iResult)
            {
                // エラー
                // 該当レコード0件のエラー判定はしない
                return iResult;
            }

            // As in the other paths, a header with only its index-0 row returns 9002.
            if (objDataTable.Rows.Count == 1)
            {
                // 該当データがない
                iRes = iErrorNothingRecord;
                return iRes;
            }

            // 就労実績DataTable作成
            DataTable objDataTable2 = new DataTable();

            // 工事が複数存在するときに作成するので就労実績から作るしかない
            iResult = this.GetDtWorkingHistoryStatementForDenshiFromWorkingHistoryReportStatement(out objDataTable2);

            // 9006 from the per-row stamp limit surfaces here as a positive code.
            if (iRes < iResult)
            {
                // エラー
                // 該当レコード0件のエラー判定はしない
                return iResult;
            }

            // Extension 2に技術者内訳明細書一括作成含むフラグ
            {
                DataRow objRow = objDataTable.Rows[1];

                // Only ext_02 is set on the header row in this path, using the same ext_03 equal
                // to "1" rule.
                DataRow[] drResults = objDataTable2.AsEnumerable().Where(entrusted => entrusted["ext_03"].ToString().Equals("1")).ToArray();
                if (drResults != null && drResults.Count() > 0)
                {
                    objRow["ext_02"] = "1";
                }
                else
                {
                    objRow["ext_02"] = "0";
                }
            }

            //CSVファイルを作成するParamのDataMapperに詰め替える処理
            var paramWorkingHistoryDenshiReportHeader = new List<WorkingHistoryDenshiReportCsv>();
            paramWorkingHistoryDenshiReportHeader = ConvertToList<WorkingHistoryDenshiReportCsv>(objDataTable);


            //CSVファイルを作成するParamのDataMapperに詰め替える処理
            var paramWorkingHistoryDenshiReport = new List<WorkingHistoryDenshiReportCsv>();
            paramWorkingHistoryDenshiReport = ConvertToList<WorkingHistoryDenshiReportCsv>(objDataTable2);


            // A statement list holding only the index-0 row returns 0 with no file written.
            if (paramWorkingHistoryDenshiReport.Count == 1)
            {
                // 該当データがない
                // 画面に対して表示するメッセージがあるため、NLogはだしていない。
                return iRes;
            }

            // CSVファイル作成（ヘッダ）
            iResult = this._objManupuateCsv.CreateCsvFile<WorkingHistoryDenshiReportCsv, WorkingHistoryDenshiReportMapper>(paramWorkingHistoryDenshiReportHeader, iModeNew, false);
            // Header in new mode first, then statements in add mode, into the same
            // PackCsvFileName.
            if (iRes < iResult)
            {
                // エラー
                NLogger.Error("CreateCsvFile0:" + iResult.ToString());
                NLogger.Error(Environment.StackTrace); // スタックトレース
                return iResult;
            }

            // CSVファイル作成
            iResult = this._objManupuateCsv.CreateCsvFile<WorkingHistoryDenshiReportCsv, WorkingHistoryDenshiReportMapper>(paramWorkingHistoryDenshiReport, iModeAdd, false);
            // Only reached after the header write returned 0 or less.
            if (iRes < iResult)
            {
                // エラー
                NLogger.Error("CreateCsvFile1:" + iResult.ToString());
                NLogger.Error(Environment.StackTrace); // スタックトレース
                return iResult;
            }

            // CSV制作できた事を教えてやる
            _canCreateCsv = true;
            
            // _canCreateCsv is now true for this instance.
            return iRes;

        }

        /// <summary>
        /// SQLで電子申請用就労実績情報を取得する
        /// </summary>
        /// <param name="dbControl">DB制御</param>
        /// <param name="stSql">SQL文</param>
        /// <param name="lstParams">パラメータ群</param>
        /// <param name="objDataTable">結果格納</param>
        /// <returns>結果点群</returns>
        private int GetListFromSqlite(DbControl dbControl, string stSql, SQLiteParameter[] lstParams, out DataTable objDataTable)
        {
            // 戻り値
            int iRes = 0;

            // 捕捉
            objDataTable = new DataTable();

            // Only SQLiteException is caught: the SQL text and stack trace are logged, and 9004 is
            // returned together with the empty table created above. Any other exception type
            // propagates to the caller, and lstParams.ToArray() passes a copy of the array.
            try
            {
                // SQLiteで発行
                objDataTable = dbControl.QuerySelect(stSql, lstParams.ToArray());
            }
            catch (SQLiteException ex)
            {
                // SQLiteでエラー時
                NLogger.Error(stSql);
                NLogger.Error(ex.StackTrace);
                // 9004 is the only code this helper produces, and callers stop on it because it is
                // greater than 0.
                iRes = iErrorSqlite;
            }

            return iRes;
        }

        /// <summary>
        /// List<T>への詰め替え処理
        /// </summary>
        /// <typeparam name="T">DataTableをListに変更する際のの型</typeparam>
        /// <param name="objTable">詰め替え元のDataTable</param>
        /// <returns>List</returns>
        private List<T> ConvertToList<T>(DataTable objTable)
        {
            // Column names are captured once per table and public properties of T once per type.
            // Each row then becomes one T, so the list has exactly Rows.Count elements, in row
            // order.
            var vColumns = objTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            var vProperties = typeof(T).GetProperties();

            return objTable.AsEnumerable().Select(row => GetT<T>(row, vColumns, vProperties)).ToList();
        }

        /// <summary>
        /// DataRowをListで定義したT型に格納する
        /// </summary>
        /// <param name="objRow">DataRow</param>
        /// <param name="objProperties">プロパティ</param>
        /// <param name="lstColumnName">DataRowの列名Map</param>
        /// <returns>T</returns>
        private T GetT<T>(DataRow objRow, List<string> lstColumnName, PropertyInfo[] objProperties)
        {

            // T needs a public parameterless constructor for Activator.CreateInstance<T>.
            // Properties without a same-named column keep their default value.
            T objT = Activator.CreateInstance<T>();

            foreach (var p in objProperties)
            {
                // List.Contains compares names with ordinal, case-sensitive equality, so a column
                // named Total_Stamps would not fill a total_stamps property.
                if (lstColumnName.Contains(p.Name))
                {
                    // The value is always set as a string, with string.Empty as the DbNullCheck
                    // fallback, so every matched property must accept a string or SetValue throws
                    // ArgumentException.
                    String sValue = Util.DbNullCheck(objRow[p.Name], string.Empty);
                    p.SetValue(objT, sValue, null);
                }
            }
            // One new object per row; rows are not shared or reused between calls.
            return objT;
        }

        #region　プリミティブ

        /// <summary>
        /// 数値部分だけ取る
        /// </summary>
        /// <param name="stTarget">数値部分だけ取り除いたものにしたい文字列</param>
        /// <returns>結果</returns>
        private string GetNumberString(string stTarget)
        {
            //取得文字列
            return new Regex("[^0-9]").Replace(stTarget, "");
        }

        /// <summary>
        /// ファイル名取得
        /// </summary>
        /// <returns>結果</returns>
        private string GetExportFileName()
        {
            // 選択された工事コードを取得
            string stConstructionCode = "";

            // The application-side construction code wins when it is non-empty; only a null or
            // empty SelectedApplicationConstructionCode falls back to SelectedConstructionCode.
            if (string.IsNullOrEmpty(_objCurrentCond.SelectedApplicationConstructionCode))
            {
                stConstructionCode = _objCurrentCond.SelectedConstructionCode;
            }
            else
            {
                stConstructionCode = _objCurrentCond.SelectedApplicationConstructionCode;
            }

            // The parts are joined by FileNameConnector: the header, the diff option for
            // workingReport2 only, the contractor code, the construction code, the digits of the
            // report start and end dates, and CreatedAt. That gives seven parts and six connectors
            // for workingReport2, or six parts and five connectors otherwise. Dates keep only 0-9,
            // so "ab-12/3c" becomes "123", and a null date string makes Regex.Replace throw
            // ArgumentNullException.
            return stFileNameHeader
                   + (outputOperationType == "workingReport2" ? FileNameConnector + stFileNameOptionDiff : string.Empty)
                   + FileNameConnector
                   + Util.RemoveProhibitFilePathCharSupportingSqlite(_objCurrentCond.SelectedContractorKyosaiKeiyakuCode)
                   + FileNameConnector
                   + Util.RemoveProhibitFilePathCharSupportingSqlite(stConstructionCode)
                   + FileNameConnector
                   + GetNumberString(_objOutputData.ReportStartDate)
                   + FileNameConnector
                   + GetNumberString(_objOutputData.ReportEndDate)
                   + FileNameConnector
                   + CreatedAt;
        }


        /// <summary>
        /// 同一技術者の行を合算する
        /// </summary>
        /// <param name="dt">データ</param>
        /// <param name="result">結果点群</param>
        /// <returns>結果点群</returns>
        private DataTable SummarySameKyosaiWorker(DataTable dt, out int result)
        {
            // 結果
            result = 0;

            // 合算リスト
            List<OutputDenshiWorkingHistoryDataForSummary> SummaryList = new List<OutputDenshiWorkingHistoryDataForSummary>();

            // Walks from the last row up to index 1, looking for an earlier row with the same
            // first company, own company and worker code. Lower duplicates are folded into
            // SummaryList and removed, and the topmost occurrence receives the sum. Example: rows
            // A(10), B(5), A(7), A(4) give summary A=4 and A=11 as rows 4 and 3 are removed, then
            // row 1 becomes A=21. Walking downward keeps the lower indices valid after each
            // removal.
            for (int skipLine = dt.Rows.Count - 1; 1 <= skipLine; skipLine--)
            {
                // 照合する共済契約者コード
                string firstKyosaiKeiyakuCode = dt.Rows[skipLine]["first_kyosai_keiyaku_code"].ToString();
                string ownKyosaiKeiyakuCode = dt.Rows[skipLine]["kyosai_keiyaku_code"].ToString();
                // All three codes are compared as strings after ToString, so DBNull and an empty
                // string match each other.
                string kyosaiWorkerCode = dt.Rows[skipLine]["kyosai_worker_code"].ToString();


                // 上の行に同一の技術者が存在する場合にTrue。
                // SummaryListに追加して削除する
                bool bExists = false;
      
                // 比較対象として存在する。
                for (int respondLine = 1; respondLine < skipLine; respondLine++)
                {
                    // Only rows above skipLine are searched, so for skipLine == 1 the loop is
                    // empty, and the topmost row of each group always takes the else branch.
                    DataRow respondRow = dt.Rows[respondLine];
                    // 比較する共済契約者コード
                    string respondFirstKyosaiKeiyakuCode = respondRow["first_kyosai_keiyaku_code"].ToString();
                    string respondOwnKyosaiKeiyakuCode = respondRow["kyosai_keiyaku_code"].ToString();
                    string respondKyosaiWorkerCode = respondRow["kyosai_worker_code"].ToString();

                    // All three codes must match for two rows to count as the same worker.
                    if (
                        (firstKyosaiKeiyakuCode == respondFirstKyosaiKeiyakuCode) &&
                        (ownKyosaiKeiyakuCode == respondOwnKyosaiKeiyakuCode) &&
                        (kyosaiWorkerCode == respondKyosaiWorkerCode)
                       )
                    {
                        // 各共済契約者コード、共済従業者コードが一致する場合は同名の技術者とする。
                        // 見つかったのでループ抜ける
                        bExists = true;
                        break;
                    }
                }

                // Every row that has an earlier duplicate is removed at the end of this branch,
                // whatever the summary step found.
                if (bExists)
                {
                    // 比較対象となるレコードを発見した場合

                    // 比較対象の配列
                    List<OutputDenshiWorkingHistoryDataForSummary> equalObject = SummaryList.Where(x =>
                        (x.FirstKyosaiKeiyakuCode == firstKyosaiKeiyakuCode) &&
                        (x.OwnKyosaiKeiyakuCode == ownKyosaiKeiyakuCode) &&
                        (x.KyosaiWorkerCode == kyosaiWorkerCode)
                       ).ToList();

                    // The first lower duplicate met in the upward walk creates the summary entry.
                    // Its technician ID and names are taken only when ext_04 is non-empty.
                    if (equalObject.Count == 0)
                    {
                        // 比較対象がない
                        // 新規登録
                        OutputDenshiWorkingHistoryDataForSummary objSummary = new OutputDenshiWorkingHistoryDataForSummary();

                        objSummary.FirstKyosaiKeiyakuCode = firstKyosaiKeiyakuCode;
                        objSummary.OwnKyosaiKeiyakuCode = ownKyosaiKeiyakuCode;
                        objSummary.KyosaiWorkerCode = kyosaiWorkerCode;

                        DataRow dataResult = dt.Rows[skipLine];

                        // total_stamps must parse as an int, so an empty or non-numeric cell
                        // throws FormatException. Sums held in SummaryList are never compared with
                        // 999; only the final total on the kept row is.
                        objSummary.TotalStamps = int.Parse(dataResult["total_stamps"].ToString());
                        string technicianId = dataResult["ext_04"].ToString();

                        if (!string.IsNullOrEmpty(technicianId))
                        {
                            objSummary.TechnicianId = technicianId;
                            objSummary.LastName = dataResult["last_name"].ToString();
                            objSummary.FirstName = dataResult["first_name"].ToString();
                        }

                        SummaryList.Add(objSummary);
                    }
                    else
                    {
                        // 比較対象がある時
                        OutputDenshiWorkingHistoryDataForSummary objSummary = equalObject[0];

                        DataRow dataResult = dt.Rows[skipLine];


                        // Later duplicates only add their stamps to the existing entry.
                        objSummary.TotalStamps += int.Parse(dataResult["total_stamps"].ToString());
                        string technicianId = dataResult["ext_04"].ToString();

                        if (!string.IsNullOrEmpty(technicianId))
                        {
                            if (!string.IsNullOrEmpty(objSummary.TechnicianId))
                            {
                                // Two non-empty, different ext_04 values in one group stop the
                                // merge with 9005 and return the table half-merged; the caller
                                // discards it.
                                if (technicianId != objSummary.TechnicianId)
                                {
                                    // 同一の技術者のもので、技術者IDが違う場合にエラー
                                    result = iErrorVaryTechnicianId;
                                    return dt;
                                }
                            }
                            else
                            {
                                // A group whose earlier-processed rows had no technician ID adopts
                                // the first non-empty ID met later in the walk, together with that
                                // row's names.
                                objSummary.TechnicianId = technicianId;
                                objSummary.LastName = dataResult["last_name"].ToString();
                                objSummary.FirstName = dataResult["first_name"].ToString();
                            }
                        }
                    }

                    // このループで処理した共済契約者の行を削除する
                    dt.Rows.Remove(dt.Rows[skipLine]);
                }
                else
                {
                    // 共済契約者が重複しない処理
                    // 共済契約者で検索する
                    List<OutputDenshiWorkingHistoryDataForSummary> objSame = SummaryList.Where(x =>
                        (x.FirstKyosaiKeiyakuCode == firstKyosaiKeiyakuCode) &&
                        (x.OwnKyosaiKeiyakuCode == ownKyosaiKeiyakuCode) &&
                        (x.KyosaiWorkerCode == kyosaiWorkerCode)
                       ).ToList();

                    // No summary entry means the worker appears only once, so the row stays
                    // unchanged.
                    if (objSame.Count > 0)
                    {
                        // 実際に処理する本体
                        OutputDenshiWorkingHistoryDataForSummary objSummary = objSame[0];
                        DataRow dataResult = dt.Rows[skipLine];


                        // 合計証印数を足し込んで、999を超えるかチェック
                        int addedTotalStamp = int.Parse(dataResult["total_stamps"].ToString()) + objSummary.TotalStamps;
                        // The kept row's total is its own stamps plus those of all removed
                        // duplicates. Above 999 the method returns 9006, so 600 + 400 = 1000 fails
                        // while 600 + 399 = 999 passes.
                        if (addedTotalStamp > 999)
                        {
                            result = iErrorOverTotalStamps;
                            return dt;
                        }

                        // total_stamps is written back as a string.
                        dataResult["total_stamps"] = addedTotalStamp.ToString();


                        // 技術者IDがある場合は整合性を確認する
                        if (!string.IsNullOrEmpty(objSummary.TechnicianId))
                        {
                            // Technician checks run only when the group's summary has an ID. A
                            // kept row whose summary has no ID is left as it is.
                            string technicianId = dataResult["ext_04"].ToString();
                            if (!string.IsNullOrEmpty(technicianId))
                            {
                                // The kept row and the summary must agree when both have an ID;
                                // otherwise the method returns 9005.
                                if (technicianId != objSummary.TechnicianId)
                                {
                                    // 同一の技術者のもので、技術者IDが違う場合にエラー
                                    result = iErrorVaryTechnicianId;
                                    return dt;
                                }
                            }
                            else
                            {
                                // エラーを防ぐためにあった方を入れておくだけ
                                dataResult["ext_04"] = objSummary.TechnicianId;
                                // A kept row without ext_04 takes the ID and both names from the
                                // summary, so the merged row carries the technician supplied by
                                // the removed rows.
                                dataResult["last_name"] = objSummary.LastName;
                                dataResult["first_name"] = objSummary.FirstName;
                            }
                        }
                    }
                }
            }

            // Returns the same table object that was passed in, modified in place, with one row
            // left per worker key.
            return dt;
        }

        #endregion

        #endregion
    }
}
