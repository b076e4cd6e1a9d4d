/*
 * Fills Excel templates through _objExcelCreator and records where the finished file ends up. The
 * worker report method opens a transaction on sheet 0, which sets _objExcelBook. That book is then
 * passed to every write until EndTran. The method writes header labels and a header QR code, then
 * lays out statement records in blocks of ten, spread over pages and copied sheets. It adds a
 * footer QR code per page, then saves the workbook as PDF or xlsx and adds the path to
 * ListTemplateFile. The office method stamps a version into its template and copies the file into
 * WorkSpacePath, setting ResultPath.
 */
using ExcelCreateTools;
using RensaRix.Common;
using RensaRix.Define;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using BrisaTra;
using System.IO;
using NLog;

namespace RensaRix.Model
{
    /// <summary>
    /// 指定ファイル出力画面
    /// </summary>
    public partial class OutputDesignatedFileFormModel : BaseModel
    {
        #region 請求書面データ出力

        /// <summary>
        /// 建保手書き帳票Excel出力
        /// </summary>
        /// <returns>0:正常, 0以外:エラー</returns>
        public int ExportForFormWorkerInfoByConstruction()
        {
            // Every status check below treats only a positive value as failure, so zero or
            // negative results let the export continue.
            int iRetStatus = 0;

            // 忘れずに開始させる
            iRetStatus = _objExcelCreator.StartTran(0,
                    _objExcelCreator.ActiveWorkBookNameFormWorkerInfoByConstruction.ToString(), out _objExcelBook);
            if (0 < iRetStatus)
            {
                NLogger.Error("トランザクション開始エラー。11010: iRetStatus = " + iRetStatus);
                return iRetStatus;

            }

            // ヘッダデータ出力
            // 固定ヘッダー作成
            string[,] stMappingFixedHeader = new string[iExportTopHeaderCountFormWorkerInfoByConstruction, 3];
            int iFixedHeaderMappingLimit = 0;

            // Each mapping entry holds three strings: entry 0 is a key into _objGetHeaderInfo
            // whose label is stored without line feeds, and entries 1 and 2 are kept as text for
            // the cell coordinates used in the next loop.
            foreach (List<string> mappingHeader in _lstSetHeaderDataMappingFormWorkerInfoByConstruction)
            {
                //ヘッダマッピング順のラベル名を配列に保持
                stMappingFixedHeader[iFixedHeaderMappingLimit, 0] =
                    ApplicationCommon.RemoveLF(_objGetHeaderInfo[mappingHeader[0].ToString()]);
                stMappingFixedHeader[iFixedHeaderMappingLimit, 1] = mappingHeader[1].ToString();
                stMappingFixedHeader[iFixedHeaderMappingLimit, 2] = mappingHeader[2].ToString();
                iFixedHeaderMappingLimit++;
            }

            //固定ヘッダデータ打点
            for (int i = 0; i < iExportTopHeaderCountFormWorkerInfoByConstruction; i++)
            {

                // Each label is written as a one-element list, so exactly one cell on sheet 0 is
                // filled; int.Parse throws if a stored coordinate is not numeric.
                List<string> lstSetFixedHeader = new List<string> { stMappingFixedHeader[i, 0] };

                iRetStatus = _objExcelCreator.SetDataInCellHorisontalTr<string>(0,
                    int.Parse(stMappingFixedHeader[i, 1]), int.Parse(stMappingFixedHeader[i, 2]), 
                    lstSetFixedHeader, _objExcelBook);

                if (0 < iRetStatus)
                {
                    NLogger.Error("_objExcelCreator.SetDataInCellHorisontalTr エラー。11020: i = " + i
                                + ", iRetStatus = " + iRetStatus);
                    return iRetStatus;
                }
            }

            //ヘッダー取得用クエリ実行
            DataTable dtHeaderInfo = new DataTable();
            GetWworkerReportHeaderByConstruction(out dtHeaderInfo);
            // An empty header result stops the export before any statement query, using the same
            // error code as the empty statement and footer cases.
            if (dtHeaderInfo.Rows.Count == 0)
            {
                iRetStatus = iErrorGetTwWorkingHistoryRecord;
                NLogger.Error("GetWworkerReportHeaderByConstructionエラー。11030: iRetStatus = " + iRetStatus);
                return iRetStatus;
            }


            //請求書QRコード打点
            string stHeaderQrImagePath = dtHeaderInfo.Rows[0]["header_qr_image_path"].ToString();
            System.Drawing.Image imgHeaderQrCode = null;
            // The header QR code is optional and goes in column G at row iFirstHeaderQrImagePos on
            // sheet 0; the same image, or null, is handed to AddPageFormWorkerInfo below.
            if (!string.IsNullOrEmpty(stHeaderQrImagePath))
            {
                imgHeaderQrCode = System.Drawing.Image.FromFile(stHeaderQrImagePath);

                _objExcelCreator.SetImageInCellHorisontalTr(0, "G" + iFirstHeaderQrImagePos,
                imgHeaderQrCode, iHeaderQrImageSize, _objExcelBook);
            }

            //*明細情報取得用クエリ実行
            DataTable dtStatementInfo = new DataTable();
            // The representative flag only selects which query fills dtStatementInfo; both must
            // supply the columns read in the record loop.
            if(this.IsRepresentative)
            {
                GetWworkerReportStatementByConstructionForRepresentative(out dtStatementInfo);
            }
            else
            {
                GetWworkerReportStatementByConstruction(out dtStatementInfo);
            }

            
            var iRowsCount = dtStatementInfo.Rows.Count;
            if (iRowsCount == 0)
            {
                iRetStatus = iErrorGetTwWorkingHistoryRecord;
                NLogger.Error("GetWworkerReportStatementByConstructionエラー。11040: iRetStatus = " + iRetStatus);
                return iRetStatus;
            }

            //行数が1シート合計出力行数を超えた場合はシート分割
            if (iRowsCount > iRowsLimitInSheetFormWorkerInfo)
            {
                string stBaseSheetName;
                _objExcelCreator.GetSheetNameTr(0, out stBaseSheetName, _objExcelBook);

                //シート分割
                //10ページを超えていない場合は、１件も作成しない
                var iCreateSheetCount = iRowsCount / iRowsLimitInSheetFormWorkerInfo;
                // This is ceiling division. For example, with a limit of 100 and 250 rows, 250/100
                // gives 2 and the remainder adds 1, so 3 sheets are needed. The loop then copies
                // two, named base_2 and base_3, while the first sheet keeps its name.
                if (iRowsCount % iRowsLimitInSheetFormWorkerInfo != 0)
                {
                    iCreateSheetCount++;
                }
                for (var i = 1; i < iCreateSheetCount; i++)
                {
                    var stNewSheetName = stBaseSheetName + "_" + (i + 1);
                    _objExcelCreator.CopySheetTr(0, stNewSheetName, _objExcelBook);
                }
            }

            //Excelの罫線分割数 ページ数*10枚
            int iExcelDevisionCount = Convert.ToInt32(Math.Ceiling(dtStatementInfo.Rows.Count / 10.0));
            //コピーシート作成
            if (iExcelDevisionCount > 1)
            {
                // Example: 23 rows give Ceiling(2.3) = 3 blocks of ten, so extra pages are added
                // and iExportRecordCount becomes 30, leaving 7 numbered empty slots at the end.
                AddPageFormWorkerInfo(dtStatementInfo.Rows.Count, imgHeaderQrCode);
            }

            //print用レコード数算出
            int iExportRecordCount = iExcelDevisionCount * 10;


            // iPostionAdjust is the first row of the current record, iContentsPosition counts data
            // records written in the current block, iSheetCounter is the block number on the
            // current sheet and iTotalPageCounter is the sheet index passed to every write.
            int iPostionAdjust = 15;					//開始位置は15
            int iContentsPosition = 1;					//開始明細は固定1
            int iSheetCounter = 1;						//出力対象シートは1つ目
            int iTotalPageCounter = 0;					//処理中シート加算ページ数0
            for (var j = 0; j < iExportRecordCount; j++)
            {
                //ページ数が画像から溢れた場合は次画像へ
                if (iContentsPosition > 10)
                {
                    // Trace: after ten records in block 1, the eleventh starts at row 15 +
                    // iNextPageAdjustFormWorkerInfo and block 2; the twenty-first starts at 15 + 2
                    // * iNextPageAdjustFormWorkerInfo.
                    iPostionAdjust = 15 + (iNextPageAdjustFormWorkerInfo * iSheetCounter);
                    iContentsPosition = 1;
                    iSheetCounter++;
                }


                //シート上限ページに達した場合は改ページしてpostion初期化
                if (iSheetCounter > iPageLimitInSheetFormWorkerInfo)
                {
                    // Once the blocks pass the per-sheet limit, writing moves to the next sheet
                    // index, back at row 15 and block 1, so it depends on the copied sheets made
                    // above.
                    iTotalPageCounter++;
                    iSheetCounter = 1;
                    iPostionAdjust = 15;
                }

                //連番
                int iRenbanGrowth = j + 1;

                // The serial number in column 0 is written for every slot, padding included, so
                // numbering runs to a multiple of ten. Padding slots move down three rows without
                // raising iContentsPosition; they only follow the last partial block, so they stay
                // inside it.
                _objExcelCreator.SetDataInCellHorisontalTr<int>(iTotalPageCounter, 0, iPostionAdjust,
                    new List<int> { iRenbanGrowth }, _objExcelBook);


                //データセット
                if (iRowsCount - 1 < j)
                {
                    //レコード数がデータセットされている累積数未満の場合は、空データ出力
                    iPostionAdjust += 3;
                }
                else
                {
                    //レコード数がデータセットされている累積数以内の場合は、データセット行取得
                    var dataRow = dtStatementInfo.Rows[j];

                    //事業所共済契約者番号  3byte目は'-'付きで出力
                    _objExcelCreator.SetDataInCellHorisontalTr<string>(iTotalPageCounter, 1, iPostionAdjust,
                        new List<string> { ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(dataRow["employer_kyosai_keiyaku_code"].ToString()) },
                        _objExcelBook);


                    //事業所名
                    _objExcelCreator.SetDataInCellHorisontalTr<string>(iTotalPageCounter, 3, iPostionAdjust,
                        new List<string> { ApplicationCommon.RemoveLF(dataRow["employer_kyosai_keiyaku_name"].ToString()) },
                        _objExcelBook);


                    //着脱共済被保険者番号
                    _objExcelCreator.SetDataInCellHorisontalTr<string>(iTotalPageCounter, 1, iPostionAdjust + 2,
                        new List<string> { ApplicationCommon.GetKyosaiWorkerCodeWithHyphen(dataRow["kyosai_worker_code"].ToString()) },
                        _objExcelBook);

                    //被保険者氏名
                    var stMeigi = dataRow["last_name"].ToString() + "\u3000" + dataRow["first_name"].ToString();
                    // Each record uses three rows. Its first row holds the contract code in column
                    // 1 and the employer name in column 3. Two rows down come the worker code, the
                    // name joined by a full-width space, and the QR code in column G.
                    _objExcelCreator.SetDataInCellHorisontalTr<string>(iTotalPageCounter, 3, iPostionAdjust + 2,
                        new List<string> { stMeigi }, _objExcelBook);

                    //明細QRコード取得
                    if (string.Empty != Util.DbNullToStringEmpty(dataRow["worker_qr_image_path"]))
                    {
                        // A record whose QR path is empty or DBNull gets no image; the rest of its
                        // cells are still written.
                        var statementImage =
                        System.Drawing.Image.FromFile(dataRow["worker_qr_image_path"].ToString());

                        _objExcelCreator.SetImageInCellHorisontalTr(iTotalPageCounter, "G" + (iPostionAdjust + 2),
                        statementImage, iStatementQrImageSize, _objExcelBook);
                    }


                    //使用行位置を3下げる(1レコードあたり3行使用)
                    iPostionAdjust += 3;
                    //使用済ランク(ページ)を1つ上げる
                    iContentsPosition++;

                }


            }

            //QRコード打点
            DataTable dtPrintInfo = new DataTable();
            // Footer rows are read in order, one per page block, and only their QR image paths are
            // used.
            GetWworkerReportFooter(out dtPrintInfo);
            if (dtPrintInfo.Rows.Count == 0)
            {
                iRetStatus = iErrorGetTwWorkingHistoryRecord;
                NLogger.Error("GetWworkerReportFooterエラー。11050: iRetStatus = " + iRetStatus);
                return iRetStatus;
            }

            //用紙1枚11ページとして算出
            iTotalPageCounter = 0;

            //フッターのQRコードを打点
            var index = 0;
            // index counts page blocks on the current sheet and sets the image row as 48 + 58 *
            // index: index 0 gives E48 and index 1 gives E106. When index reaches the per-sheet
            // page limit, the sheet index advances and index restarts at 0, matching the sheet
            // change in the record loop.
            foreach (DataRow stampingRow in dtPrintInfo.Rows)
            {
                //改ページ処理判定
                if (index + 1 > iPageLimitInSheetFormWorkerInfo)
                {
                    iTotalPageCounter++;
                    index = 0;
                }

                if (string.Empty != Util.DbNullToStringEmpty(stampingRow["page_qr_image_path"]))
                {

                    System.Drawing.Image pageQrImage =
                    System.Drawing.Image.FromFile(stampingRow["page_qr_image_path"].ToString());

                    _objExcelCreator.SetImageInCellHorisontalTr(iTotalPageCounter, "E" + (48 + 58 * index),
                        pageQrImage, iFooterQrImageSize, _objExcelBook);
                }
                index++;
            }

            // 出力のシートの終了
            iRetStatus = _objExcelCreator.EndTran(_objExcelBook);
            // Conversion and copying below run only after EndTran returns a non-positive status.
            if (0 < iRetStatus)
            {
                NLogger.Error("トランザクション終了エラーエラー。11060: iRetStatus = " +iRetStatus);
                return iRetStatus;
            }

            //ファイル名の作成
            string stOutputFileName = GetExportFileNameWorkerInfo(_stExportTargetFileNameHeaderFormWorkerInfoByConstruction);

            HashMap hashListTemplateFile = new HashMap();

            // Output kind 1 makes a PDF and 2 saves the xlsx; any other value writes no file and
            // leaves ResultPath unchanged. It still adds a map without OutputFileName to
            // ListTemplateFile.
            switch (_iOutputKind)
            {
                case 1:
                    //エクセルでPDFに変換
                    _objExcelCreator.CreatePdfFromExcelFile(_objExcelCreator.ActiveWorkBookName
                                                , stOutputFileName + FileNameExtentionPdf
                                                ,0);

                    // The PDF is read from WorkSpacePath and copied, with overwrite, only when
                    // OutputPath is set and differs. ResultPath always combines OutputPath, so an
                    // empty OutputPath leaves just the file name.
                    if(!string.IsNullOrEmpty(OutputPath) && !OutputPath.Equals(WorkSpacePath))
                    {
                        File.Copy(Path.Combine(WorkSpacePath, stOutputFileName + FileNameExtentionPdf),
                                  Path.Combine(OutputPath, stOutputFileName + FileNameExtentionPdf), true);
                    }

                    ResultPath = Path.Combine(OutputPath, stOutputFileName + FileNameExtentionPdf);
                    hashListTemplateFile.Put("OutputFileName", Path.Combine(OutputPath
                                            , stOutputFileName + FileNameExtentionPdf));
                    break;
                // The third argument true overwrites any existing file of the same name in
                // OutputPath.
                case 2:
                    //CSV出力はさせずに、Excelファイルを保存する
                    File.Copy(_objExcelCreator.ActiveWorkBookName,
                        Path.Combine(OutputPath, stOutputFileName + FileNameExtentionXlsx),
                        true);
                    ResultPath = Path.Combine(OutputPath, stOutputFileName + FileNameExtentionXlsx);
                    hashListTemplateFile.Put("OutputFileName", Path.Combine(OutputPath
                                            , stOutputFileName + FileNameExtentionXlsx));
                    break;
            }

            //出力したファイルを入れておく
            ListTemplateFile.Add(hashListTemplateFile);

            return 0;
        }

        #endregion

        #region 事業所出力凡用

        /// <summary>
        /// 入力依頼書　Excel出力
        /// </summary>
        /// <returns>0:正常, 0以外:エラー</returns>
        public int ExportForInputFormOfficeAssociation()
        {
            int iRetStatus = 0;
            int iActiveSheet = 0; //シートのインデックス番号は 0 から始まる
            
            // 出力ソムリエのトランザクション開始
            iRetStatus = _objExcelCreator.StartTran(iActiveSheet,
                   _objExcelCreator.ActiveWorkBookNameFormOfficeAssociation.ToString(), out _objExcelBook);

            // Unlike the report export, failures here return their status without logging.
            if (0 < iRetStatus)
            {
                return iRetStatus;
            }

            // Excelのバージョンを書き込む
            string stVer = VersionCheck.WriteExcelVersion(_objDbControl, _objExcelCreator, "EXCEL_FORMAT_JIMU", _objExcelBook);
            // WriteExcelVersion reports its status as a string, so int.Parse throws if that string
            // is not numeric.
            iRetStatus = int.Parse(stVer);
            if (0 < iRetStatus)
            {
                return iRetStatus;
            }

            // 出力ソムリエのトランザクション終了
            iRetStatus = _objExcelCreator.EndTran(_objExcelBook);

            if (0 < iRetStatus)
            {
                return iRetStatus;
            }

            // excelファイルを保存する
            File.Copy(_objExcelCreator.ActiveWorkBookNameFormOfficeAssociation, Path.Combine(WorkSpacePath, _stTemplateNameOfficeAssociationOutput));
            
            // The copy above has no overwrite flag, so it throws when the target already exists in
            // WorkSpacePath; ResultPath is set only after a successful copy.
            ResultPath = Path.Combine(WorkSpacePath, _stTemplateNameOfficeAssociationOutput);

            return 0;
        }
        #endregion
    }
}
