/*
 * Validates and loads a construction-information CSV for electronic filing, working entirely
 * inside the temporary directory taken from the CurrentCondition singleton. ExecuteUnzip empties
 * that directory, copies the given archive into it and extracts it there.
 * ExecuteReadCsvFileConfirm checks a CSV against fixed header names on row 1 and per-column
 * formats on row 2, and accepts exactly those two rows. GetConstructionInfoData reads
 * 工事情報電子申請用.csv from the same directory into a list, so that file has to be placed there first,
 * for example by extracting an archive that contains it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using CsvHelper;
using CsvHelper.Configuration;
using RensaRix.Common;
using RensaRix.Define;
using ManipulateCSV;
using ManipulateCSV.DataMapper;
using ZipFileArchiver;
using System.Diagnostics;
using BrisaTra.CsvFormatChecker;

namespace RensaRix.Model.Ver2103
{
    /// <summary>
    /// 工事情報電子申請用ファイル確認画面のModel。
    /// </summary>
    public class ConfirmDenshiConstructionFileFormModel : BaseModel
    {
        #region 定数

        /// <summary>
        /// Used only in the catch block of ExecuteReadCsvFileConfirm to record the exception
        /// message and stack trace.
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary> 文字コード </summary>
        private const string CharCode = "shift_jis";
        /// <summary> Unzipエラー </summary>
        private const int ErrorNothingZipFile = 1001;
        /// <summary> Unzipエラー </summary>
        private const int ErrorFalseClearWorkSpace = 1002;
        /// <summary> Unzipエラー </summary>
        private const int ErrorFalseUnZip = 1003;

        /// <summary> ファイル存在エラー </summary>
        private const int ErrorFile = 1004;

        /// <summary>工事情報電子申請用CSVファイル名</summary>
        public static string ConstractFileName = "工事情報電子申請用.csv";

        /// <summary>対象データデータなし</summary>
        private const int ErrorNothingTargetData = 1006;

        #endregion

        #region 変数
        /// <summary> ZIP操作クラス </summary>
        private readonly ZipFileArchiver.ZipFileArchive _objZipFileArchiver;

        /// <summary> CSVファイル操作クラス </summary>
        private readonly ManipulateCSV.CsvManipulator _objManipulateCsv;

        /// <summary> プロパティ情報 </summary>
        public HashMap Map { get; set; }
        #endregion

        #region プロパティ
        /// <summary> 共通設定情報 </summary>
        private CurrentCondition _objCurrentCond = CurrentCondition.GetInstance();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConfirmDenshiConstructionFileFormModel()
        {
            // _objCurrentCond is set by its field initializer before this body runs, so
            // TemporaryDirectoryPath is already available for the two helpers built below.
            Map = new HashMap();
            //-----CSVファイル操作クラス
            _objManipulateCsv = new ManipulateCSV.CsvManipulator(_objCurrentCond.TemporaryDirectoryPath, CharCode, true, false);
            //-----ZIP操作クラス
            _objZipFileArchiver = new ZipFileArchiver.ZipFileArchive(_objCurrentCond.TemporaryDirectoryPath);

        }
        #endregion

        #region ExecuteUnzip
        /// <summary>
        /// Unzip処理を実行する
        /// </summary>
        /// <returns> 正常:0, エラー:0以外 </returns>
        public int ExecuteUnzip(string targetFilePath, String password,String charCode)
        {
            // Stays 0 for success; each failure path sets its own code: 1001 if the archive is
            // missing, 1002 if the workspace could not be cleared, 1003 if extraction failed or
            // anything threw.
            int result = 0;
            try
            {
                //--ファイルの存在チェック
                if (!File.Exists(targetFilePath))
                {
                    // Checked before the workspace is cleared, so a missing source file leaves the
                    // temporary directory untouched.
                    result = ErrorNothingZipFile;
                    return result;
                }
                //　作業フォルダをクリアする
                if (!ClearWorkSpace(_objCurrentCond, true))
                {
                    // Returning here skips the copy, so nothing is written into a workspace that
                    // could not be emptied.
                    result = ErrorFalseClearWorkSpace;
                    return result;
                }

                //-------Zipファイルを解凍用のフォルダにコピー
                String _copyZipFilePath = Path.GetFileName(targetFilePath);
                // Only the file name is kept, so the copy lands directly in the temporary
                // directory and replaces any file with the same name there; extraction then writes
                // into that same directory, next to the copied archive.
                System.IO.File.Copy(targetFilePath, System.IO.Path.Combine(_objCurrentCond.TemporaryDirectoryPath, _copyZipFilePath), true);

                //-------zipを解凍
                int unzipResult = _objZipFileArchiver.ExecuteExtrace(System.IO.Path.Combine(_objCurrentCond.TemporaryDirectoryPath, _copyZipFilePath)
                                                                        , _objCurrentCond.TemporaryDirectoryPath, password,charCode);

                //--Unzip失敗
                if (result < unzipResult)
                {
                    // result is still 0 at this point, so any positive return from ExecuteExtrace
                    // is turned into 1003.
                    result = ErrorFalseUnZip;
                    return result;
                }

            }
            catch (Exception)
            {
                // A failed copy or any other exception is also reported as 1003, so it cannot be
                // told apart from a failed extraction.
                result = ErrorFalseUnZip;
            }
            return result;
        }
        #endregion

        #region ExecuteReadCsvFileConfirm
        /// <summary>
        /// Csvファイルの取り込み検査を実行する
        /// </summary>
        /// <returns> 正常:true, エラー:false </returns>
        public bool ExecuteReadCsvFileConfirm(string filePath)
        {
            bool result = true;
            try
            {
                //CSVマニピュレータ
                var csv = new CsvManipulator(_objCurrentCond.TemporaryDirectoryPath, CharCode, false, true);

                //テキスト判定
                if (!_objManipulateCsv.IsTextFile(filePath))
                {
                    // Returns false at once without logging, before any header or detail checks
                    // run.
                    return false;
                }

                //■CSVチェッカー生成
                //ヘッダーチェックで使用する項目名のリストを設定
                List<string> headerNameList = new List<string>()
                    {
                        "共済契約者番号","支店事業コード","工事コード","共済契約者名","工事名","データ区分","報告方式","事業コード","発注者名","受注者名","受注者種別","工事開始日",
                        "工事完了日","締日","締日月区分","工事名略称","工事会社名別名","郵便番号","都道府県","住所1","住所2","住所3","電話番号","現場コード","JV名","公共／民間区分"
                    };
                //ヘッダーのフォーマットを設定
                List<CsvItemFormat> headerFormates = new List<CsvItemFormat>
                {
                    new CsvItemFormat(7, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(7, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(20, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.HalfWidthCharacter, string.Empty),
                    new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                    new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, true, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                    new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                    new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                    new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(8, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.yyyyMMdd, string.Empty),
                    new CsvItemFormat(8, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.yyyyMMdd, string.Empty),
                    new CsvItemFormat(2, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                    new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                    new CsvItemFormat(7, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(8, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                    new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                    new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                    new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                    new CsvItemFormat(13, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Tel, string.Empty),
                    new CsvItemFormat(14, CsvItemFormat.FixedVariableEnum.Fixed, false, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty),
                    new CsvItemFormat(50, CsvItemFormat.FixedVariableEnum.Variable, false, CsvItemFormat.CharacterTypeEnum.Other, string.Empty),
                    new CsvItemFormat(1, CsvItemFormat.FixedVariableEnum.Fixed, true, CsvItemFormat.CharacterTypeEnum.HalfWidthDigit, string.Empty)
                };
                // Both lists hold 26 entries in the same order, so the 12th name, 工事開始日, sits
                // beside the 12th format, an 8-character fixed yyyyMMdd entry.
                CsvHeaderFormatChecker csvHeaderFormatChecker = new CsvHeaderFormatChecker(headerNameList);

                //データ部のフォーマットを設定
                CsvDetailFormatChecker csvDetailformatChecker = new CsvDetailFormatChecker(headerFormates, csvHeaderFormatChecker);

                // Only the bare file name, not the full path, is handed to both checkers.
                FileInfo fileInfo = new FileInfo(filePath);
                csvHeaderFormatChecker.FileName = fileInfo.Name;
                csvDetailformatChecker.FileName = fileInfo.Name;
                //----ここから先はCSVファイルを検証している
                //CsvHelperを使用してCSVファイルを読み込む
                using (StreamReader streamReader = new StreamReader(filePath, Encoding.GetEncoding(CharCode)))
                using (CsvReader csvReader = new CsvReader(streamReader, new CsvConfiguration()
                {
                    Encoding = Encoding.GetEncoding(CharCode),
                    HasHeaderRecord = false,
                    QuoteAllFields = true
                }))
                {
                    // Holds the number of the last row read; it stays 0 for an empty file, so an
                    // empty file fails the row-count check after the loop.
                    int dtRowIdx = 0;
                    while (csvReader.Read())
                    {
                        // Because HasHeaderRecord is false, the title line comes back as an
                        // ordinary record, so the first record read has Row 1.
                        dtRowIdx = csvReader.Row;
                        switch (csvReader.Row)
                        {
                            // Row 1 must carry the 26 expected column names.
                            case 1:
                                //ヘッダー部のチェック
                                if (!csvHeaderFormatChecker.CheckHeader(csvReader.Row, csvReader.CurrentRecord.ToList(), "タイトル部"))
                                {
                                    result = false;
                                    return result;
                                }
                                break;
                            // Row 2 is the single data row and is checked against the formats.
                            case 2:
                                //データ部のチェック
                                if (!csvDetailformatChecker.CheckDetail(csvReader.Row, csvReader.CurrentRecord.ToList(), "データ部"))
                                {
                                    result = false;
                                    return result;
                                }
                                break;
                            // A third record fails at once, so a file with more than one data row
                            // is rejected without reading further.
                            default:
                                result = false;
                                return result;
                        }

                    }

                    //データ部が2行目になっていなかったらエラー
                    if (dtRowIdx != 2)
                    {
                        //エラー
                        result = false;
                        // Catches files that ended early; for example, a file with only the title
                        // line leaves dtRowIdx at 1 and returns false here.
                        return result;
                    }
                }
                // Reached only when row 1 and row 2 both passed and no third row exists.
                result = true;
                return result;

            }
            catch (Exception ex)
            {
                // Read, encoding or parse exceptions are logged and reported as false, the same
                // result as a format failure.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                result = false;
                return result;

            }

        }
        #endregion



        #region GetConstructionInfoData
        /// <summary> 
        /// 工事情報取得
        /// </summary>
        public int GetConstructionInfoData(out List<ConstructionInfoDenshiCsv> constructionInfo) 
        {
                // 0 means success; 1004 means a missing file or no rows, 1006 means no target
                // data, and any positive code from GetCsvData is passed through unchanged.
                int result = 0;

                // C# requires the out parameter to be assigned before any return, so on a missing
                // file the caller receives an empty list rather than null.
                constructionInfo = new List<ConstructionInfoDenshiCsv>();

            //ファイル存在チェック
            if (!File.Exists(Path.Combine(_objCurrentCond.TemporaryDirectoryPath, ConstractFileName)))
            {
                // The file is looked up only in the temporary directory under the fixed name
                // ConstractFileName.
                result = ErrorFile;
                return result;
            }

            #region 工事情報電子申請用データ取得
            //工事情報の読み込み
            int jret = _objManipulateCsv.GetCsvData<ConstructionInfoDenshiCsv, ConstructionInfoDenshiMapper>(ConstractFileName, out constructionInfo);
            //正常処理以外は抜ける
            if (result < jret)
            {
                // The reader's own error code is returned as is rather than mapped to one of this
                // class's codes.
                return jret;
            }

            //データのゼロ件チェック
            if (constructionInfo.Count( )== 0)
            {
                // A file that exists but yields no records gets the same 1004 as a missing file.
                result = ErrorFile;
                return result;
            }
            #endregion

            #region 対象データなしチェック
            //工事情報のデータのゼロ件確認
            if (constructionInfo.OrderBy( comp => comp.kyosai_keiyaku_code).Count() == 0)
            {
                result = ErrorNothingTargetData;
                return result;
            }
             #endregion


            // The OrderBy above is only counted, so the returned list stays in the order
            // GetCsvData produced it.
            return result;
        }
        #endregion
    }
}
