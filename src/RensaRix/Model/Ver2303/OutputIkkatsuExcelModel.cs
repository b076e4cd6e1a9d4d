/*
 * Writes header values into the batch-input Excel workbook and saves it to the output folder.
 * ExportForExcelFile drives an ExcelCreate instance through Initialize, StartTran, the cell
 * writes, EndTran and a file copy, and every step shares the workbook object in _excelBook. The
 * ExcelCreate is disposed at the end of a full run, and also when an exception is thrown. The five
 * cell targets come from SetDataMappingInfo, and each value is looked up by column name in the
 * caller's dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using ExcelCreateTools;
using RensaRix.Common;
using NLog;
using SqliteController;

namespace RensaRix.Model.Ver2303
{
    public class OutputIkkatsuExcelModel : BaseModel
    {
        #region static
        private static readonly string ExportTargetFileName = "一括入力用Excel";
        private static readonly int ExportTopHeaderCount = 5;
        /// <summary>
        /// Format kind passed to ExcelCreate.Initialize together with the export name and the
        /// output folder.
        /// </summary>
        private const int FormatKindIkkatsuExcel = 32;
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
        #endregion

        #region メンバ変数
        //出力 excel操作用
        private readonly ExcelCreate _excelCreator;
        /// <summary>
        /// Workbook handle filled by StartTran and passed to every later write and to EndTran; it
        /// is set back to null after the export.
        /// </summary>
        private object _excelBook;
        #endregion

        #region プロパティ変数
        public string OutputPath { get; set; }
        public string ResultPath { get; set; }
        #endregion

        #region コンストラクタ
        public OutputIkkatsuExcelModel(string stOutputPath)
        {
            OutputPath = stOutputPath;
            // This ExcelCreate is created once per model and disposed inside ExportForExcelFile.
            _excelCreator = new ExcelCreate(OutputPath);
        }
        #endregion

        #region 公開メソッド
        /// <summary>
        /// 一括入力用Excelのエクスポート処理
        /// </summary>
        /// <param name="dbControl">SQLite制御クラスのオブジェクト</param>
        /// <param name="headerInfo">一括入力用Excelの内容</param>
        public int ExportForExcelFile(DbControl dbControl, Dictionary<string, string> headerInfo)
        {
            int result = 0;
            List<string>[] dataMappingInfo = SetDataMappingInfo();

            try
            {
                // Excel出力の共通処理(初期化、開始、終了、ファイル保存)
                // Excel初期化
                int resultTmp = _excelCreator.Initialize(ExportTargetFileName, OutputPath, FormatKindIkkatsuExcel);
                // A result code above 0 counts as failure and is returned at once; 0 lets the next
                // step run.
                if (result < resultTmp)
                {
                    return resultTmp;
                }

                // 共通作成開始
                resultTmp = _excelCreator.StartTran(0, _excelCreator.ActiveTemplateBookNameFormIkkatsuExcel.ToString(), out _excelBook);
                if (result < resultTmp)
                {
                    return resultTmp;
                }

                // 一括入力用Excelのエクスポート
                result = ExportForIkkatsuExcel(dbControl, headerInfo, dataMappingInfo);

                // 共通作成終了
                resultTmp = _excelCreator.EndTran(_excelBook);
                if (result < resultTmp)
                {
                    return resultTmp;
                }

                // ファイル出力
                ExportFile();
                _excelBook = null;
                _excelCreator.Dispose();
                return result;
            }
            catch(Exception e)
            {
                _excelBook = null;
                _excelCreator.Dispose();
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw e;
            }
        }
        #endregion

        #region 内部メソッド
        /// <summary>
        /// 一括入力用Excelのデータ出力先情報を整理
        /// </summary>
        /// <returns></returns>
        private List<string>[] SetDataMappingInfo()
        {
            // Each entry holds the headerInfo key, then the two cell coordinates as text that are
            // given to SetDataInCellHorisontalTr; the array size ExportTopHeaderCount must equal
            // the five entries set here.
            List<string>[] dataMappingInfo = new List<string>[ExportTopHeaderCount];
            // 共済契約コード
            dataMappingInfo[0] = new List<string>()
            {
                "kyosai_keiyaku_code",
                "1",
                "3"
            };
            // 支部支会コード
            dataMappingInfo[1] = new List<string>()
            {
                "branch_code",
                "1",
                "4"
            };
            // 共済契約者名
            dataMappingInfo[2] = new List<string>()
            {
                "kyosai_keiyaku_name",
                "4",
                "3"
            };
            // 工事現場コード
            dataMappingInfo[3] = new List<string>()
            {
                "construction_code",
                "1",
                "5"
            };
            // 工事現場名
            dataMappingInfo[4] = new List<string>()
            {
                "construction_name",
                "4",
                "4"
            };
            return dataMappingInfo;
        }

        /// <summary>
        /// 一括入力用Excelのエクスポート処理
        /// </summary>
        /// <param name="dbControl">SQLite制御クラスのオブジェクト</param>
        /// <param name="headerInfo">一括入力用Excelの内容</param>
        /// <param name="dataMappingInfo">データ出力先情報</param>
        private int ExportForIkkatsuExcel(DbControl dbControl, Dictionary<string, string> headerInfo, List<string>[] dataMappingInfo)
        {
            int result = 0;
            int sheetNo = 0;

            // 一括入力用Excelの出力先マッピング・データ準備
            string[,] exportMapping = new string[ExportTopHeaderCount, 3];
            int infoNo = 0;
            foreach(List<string> dataMapping in dataMappingInfo)
            {
                // headerInfo must contain all five keys, or a KeyNotFoundException is thrown
                // before anything is written.
                exportMapping[infoNo, 0] = ApplicationCommon.RemoveLF(headerInfo[dataMapping[0]]);
                exportMapping[infoNo, 1] = dataMapping[1];
                exportMapping[infoNo, 2] = dataMapping[2];
                infoNo++;
            }

            // 一括入力用Excelのデータ出力
            for (int col = 0; col < ExportTopHeaderCount; col++)
            {
                List<string> exportCell = new List<string> { exportMapping[col, 0] };
                // Every value goes to sheet 0; the first write that returns a code above 0 stops
                // the loop, and that code is returned.
                int setResult = _excelCreator.SetDataInCellHorisontalTr(sheetNo, int.Parse(exportMapping[col, 1]), int.Parse(exportMapping[col, 2]), exportCell, _excelBook);
                if (result < setResult)
                {
                    return setResult;
                }
            }

            // データバージョン情報出力
            int exportResult = int.Parse(VersionCheck.WriteExcelVersion(dbControl, _excelCreator, "EXCEL_FORMAT_IKKATSU", _excelBook));
            if (result < exportResult)
            {
                return exportResult;
            }
            return result;
        }

        /// <summary>
        /// 一括入力用Excelファイルを出力
        /// </summary>
        private void ExportFile()
        {
            // The file named by ActiveTemplateBookNameFormIkkatsuExcel is copied over any existing
            // file of the same name in OutputPath, and ResultPath records where it went.
            File.Copy(_excelCreator.ActiveTemplateBookNameFormIkkatsuExcel, Path.Combine(OutputPath, ExportTargetFileName + FileNameExtentionXlsx), true);
            ResultPath = Path.Combine(OutputPath, ExportTargetFileName + FileNameExtentionXlsx);
        }
        #endregion
    }
}
