/*
 * Writes a finished report workbook out as Excel, PDF or both, and fills form 5 sheets with Excel
 * formulas. ExportFile picks a base name from SelectedFormType and turns it into an export name.
 * By _iOutputKind it then copies the working book held by _objExcelCreator to OutputPath, renders
 * a PDF in WorkSpacePath and copies it out, or does both, and adds a HashMap of paths, form number
 * and cutoff date to ListTemplateFile for each output it records. SetExcel5Func writes formula and
 * initial-value pairs through SetFuncInCellHorisontalTr into _objExcelBook: the first page gets
 * computed formulas, and a later page gets references back to the first page's cells, shifted down
 * by a page margin. GetTargetCellYForm5 maps a data-row index to its sheet row across pages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Define.Ver2201;
using ExcelCreateTools;

namespace RensaRix.Model
{
    public partial class OutputDesignatedFileFormModel : BaseModel
    {
        // Excelファイル出力メソッド
        private void ExportFile()
        {
            // 出力先ファイル名
            var stExportTargetFileName = string.Empty;
            // エクスポート先ファイル名の状態
            var stExportFileName = string.Empty;
            // 帳票種類により、出力先ファイル名を変更する
            switch (SelectedFormType)
            {
                // Each form type maps to its own header field; a SelectedFormType matching no case
                // leaves the name empty, and that empty value is still passed to the name builder
                // below.
                case (int)FormType.Form2:
                    stExportTargetFileName = _stExportTargetFileNameHeaderForm2;
                    break;
                case (int)FormType.Form4:
                    stExportTargetFileName = _stExportTargetFileNameHeaderForm4;
                    break;
                case (int)FormType.Form5:
                    stExportTargetFileName = _stExportTargetFileNameHeaderForm5;
                    break;
                case (int)FormType.Form6:
                    stExportTargetFileName = _stExportTargetFileNameHeaderForm6;
                    break;
                case (int)FormType.ALL:
                    stExportTargetFileName = _stExportTargetFileNameHeaderFormAll;
                    break;
                case (int)FormType.Form5ForInput:
                    stExportTargetFileName = _stExportTargetFileNameHeaderForm5ForInput;
                    break;
                // Form5ForInput1 reuses the Form5ForInput header, so both input variants get the
                // same base name.
                case (int)FormType.Form5ForInput1:
                    stExportTargetFileName = _stExportTargetFileNameHeaderForm5ForInput;
                    break;
            }
            // 入力用フォーム５の場合
            if (SelectedFormType == (int)FormType.Form5ForInput
                || SelectedFormType == (int)FormType.Form5ForInput1)
            {
                // Both input variants of form 5 use a separate name builder; the returned stem
                // carries no extension and is reused for every .xlsx and .pdf path below.
                stExportFileName = GetExportFileNameInputFormat5(stExportTargetFileName);
            }
            else
            {
                stExportFileName = GetExportFileName(stExportTargetFileName);
            }
            // エクスポート先ファイル名
            ExportFileNameFormat5 = stExportFileName;

            // 出力先区分
            switch (_iOutputKind)
            {
                // Excel only: the working book is copied over any same-named file in OutputPath,
                // and ResultPath points at that copy. The record added to ListTemplateFile has no
                // PDF keys.
                case (int)OutputKind.Excel:
                    // Excelファイル
                    File.Copy(_objExcelCreator.ActiveWorkBookName,
                        Path.Combine(OutputPath, stExportFileName + FileNameExtentionXlsx), true);
                    // Excelは保存先にだけ書かれるので、結果はそのファイル
                    ResultPath = Path.Combine(OutputPath, stExportFileName + FileNameExtentionXlsx);
                    // cutoff_date joins EndYear, EndMonth and EndDay from the header info as plain
                    // strings with no separator, so its shape depends on how those values are
                    // padded.
                    var hmFileNameXls = new HashMap();
                    // 帳票番号
                    hmFileNameXls.Put("FormatNumber", SelectedFormType.ToString());
                    // 基準月
                    hmFileNameXls.Put("cutoff_date", _objGetHeaderInfo["EndYear"] + _objGetHeaderInfo["EndMonth"] + _objGetHeaderInfo["EndDay"]);
                    // Excel出力処理用ファイル
                    hmFileNameXls.Put("ActiveWorkBookName", _objExcelCreator.ActiveWorkBookName);
                    // Excelテンプレートファイル
                    hmFileNameXls.Put("ActiveTemplateBookName", _objExcelCreator.ActiveTemplateBookName);
                    // 出力処理後出力先ファイルPath
                    hmFileNameXls.Put("OutputFileName", Path.Combine(OutputPath, stExportFileName + FileNameExtentionXlsx));
                    ListTemplateFile.Add(hmFileNameXls);
                    break;
                // PDF only: no .xlsx is written to OutputPath in this case; the PDF is built from
                // the working book and lands in WorkSpacePath.
                case (int)OutputKind.PDF:
                    // PDFファイル
                    _objExcelCreator.CreatePdfFromExcelFile(_objExcelCreator.ActiveWorkBookName,
                        stExportFileName + FileNameExtentionPdf, 0);
                    // ワークフォルダと保存先パスの比較
                    if (!string.IsNullOrEmpty(OutputPath) && !OutputPath.Equals(WorkSpacePath))
                    {
                        // The copy runs only when OutputPath is set and differs from WorkSpacePath
                        // by exact, case-sensitive string comparison.
                        var workPdfFile = Path.Combine(WorkSpacePath, stExportFileName + FileNameExtentionPdf);
                        var OPdfFile = Path.Combine(OutputPath, stExportFileName + FileNameExtentionPdf);
                        File.Copy(workPdfFile, OPdfFile, true);
                    }
                    // ResultPath names the work-folder PDF, not the copy in OutputPath, so it
                    // exists whether or not a copy was made.
                    ResultPath = Path.Combine(WorkSpacePath, stExportFileName + FileNameExtentionPdf);
                    var hmFileNamePdf = new HashMap();
                    // 帳票番号
                    hmFileNamePdf.Put("FormatNumber", SelectedFormType.ToString());
                    // 基準月
                    hmFileNamePdf.Put("cutoff_date", _objGetHeaderInfo["EndYear"] + _objGetHeaderInfo["EndMonth"] + _objGetHeaderInfo["EndDay"]);
                    // Excel出力処理用ファイル
                    hmFileNamePdf.Put("ActiveWorkBookName", _objExcelCreator.ActiveWorkBookName);
                    // Excelテンプレートファイル
                    hmFileNamePdf.Put("ActiveTemplateBookName", _objExcelCreator.ActiveTemplateBookName);
                    // 出力処理後出力先ファイルPath(PDF用)
                    hmFileNamePdf.Put("WorkPdfFileName", Path.Combine(WorkSpacePath, stExportFileName + FileNameExtentionPdf));
                    // Both the work and output PDF paths are recorded; when OutputPath is empty,
                    // Path.Combine returns just the file name here.
                    hmFileNamePdf.Put("OutputPdfFilename", Path.Combine(OutputPath, stExportFileName + FileNameExtentionPdf));
                    ListTemplateFile.Add(hmFileNamePdf);
                    break;
                // Excel and PDF: the .xlsx copy happens before the try block, so it stays in
                // OutputPath even if PDF creation throws.
                case (int)OutputKind.ExcelPdf:
                    // Excel/PDFファイル
                    // PDF
                    // Excelのコピーで保存先作成
                    File.Copy(_objExcelCreator.ActiveWorkBookName,
                        Path.Combine(OutputPath, stExportFileName + FileNameExtentionXlsx), true);
                    // Only NotSupportedException is caught; in that case the method ends without
                    // adding a ListTemplateFile entry, and any other exception propagates to the
                    // caller.
                    try
                    {
                        _objExcelCreator.CreatePdfFromExcelFile(_objExcelCreator.ActiveWorkBookName,
                            stExportFileName + FileNameExtentionPdf, 0);
                        // CreatePdfFromExcelFile is given only a file name, and the PDF is then
                        // read from WorkSpacePath, so the PDF is created in the work folder. It is
                        // copied only when OutputPath differs from WorkSpacePath.
                        if (!string.IsNullOrEmpty(OutputPath) && !OutputPath.Equals(WorkSpacePath))
                        {
                            File.Copy(Path.Combine(WorkSpacePath, stExportFileName + FileNameExtentionPdf),
                                Path.Combine(OutputPath, stExportFileName + FileNameExtentionPdf), true);
                        }
                        // The record combines the keys of the two single-format cases:
                        // OutputFileName for the workbook plus WorkPdfFileName and
                        // OutputPdfFilename for the PDF.
                        var hmFileName = new HashMap();
                        // 帳票番号
                        hmFileName.Put("FormatNumber", SelectedFormType.ToString());
                        // 基準月
                        hmFileName.Put("cutoff_date", _objGetHeaderInfo["EndYear"] + _objGetHeaderInfo["EndMonth"] + _objGetHeaderInfo["EndDay"]);
                        // Excel出力処理用ファイル
                        hmFileName.Put("ActiveWorkBookName", _objExcelCreator.ActiveWorkBookName);
                        // Excelテンプレートファイル
                        hmFileName.Put("ActiveTemplateBookName", _objExcelCreator.ActiveTemplateBookName);
                        // 出力処理後出力先ファイルPath
                        hmFileName.Put("OutputFileName", Path.Combine(OutputPath, stExportFileName + FileNameExtentionXlsx));
                        // 出力処理後出力先ファイルPath(PDF用)
                        hmFileName.Put("WorkPdfFileName", Path.Combine(WorkSpacePath, stExportFileName + FileNameExtentionPdf));
                        hmFileName.Put("OutputPdfFilename", Path.Combine(OutputPath, stExportFileName + FileNameExtentionPdf));
                        ListTemplateFile.Add(hmFileName);
                    }
                    catch (NotSupportedException ex)
                    {
                        // The exception goes to the console and to NLogger as message and stack
                        // trace, and is not rethrown.
                        Console.WriteLine(ex);
                        NLogger.Error(ex.Message);
                        NLogger.Error(ex.StackTrace);
                    }
                    break;
            }
        }

        /// <summary>
        /// 指定した文字列を数値にして戻す
        /// </summary>
        /// <param name="stTarget">対象文字列</param>
        /// <returns>数値部分の文字列</returns>
        private string GetNumberString(string stTarget)
        {
            // Removes every character outside ASCII 0 to 9, so "No.12-3" becomes "123"; full-width
            // digits are removed as well, input with no digits gives an empty string, and
            // Regex.Replace throws ArgumentNullException on null.
            return new Regex(@"[^0-9]").Replace(stTarget, "");
        }
        
        /// <summary>
        /// 対象の行の、代入するセルの行を取得する
        /// </summary>
        /// <param name="i">対象の行</param>
        /// <returns>代入するセルの行</returns>
        private int GetTargetCellYForm5(int i)
        {
            // ページ数
            int targetPage = 1;
            // 行
            if (i >= iTopPageSetCountForm5)
            {
                // Row index i is zero-based: the first iTopPageSetCountForm5 rows stay on page 1
                // and each further block of iNextPageSetCountForm5 rows adds a page, so that count
                // is a divisor and must be nonzero. With example counts 10 and 20, i=9 is page 1,
                // i=10 page 2 and i=30 page 3.
                targetPage = (i - iTopPageSetCountForm5) / iNextPageSetCountForm5 + 2;
            }
            // とにかく何かを入れる
            int tmp = i + 1;

            // On page 1 the rows end one before iTopPageAdjustForm5: with example top count 10 and
            // top adjust 40, i=0 maps to 30 and i=9 to 39.
            int yCell = tmp + (iTopPageAdjustForm5 - iTopPageSetCountForm5 - 1);

            // For later pages tmp is the 1-based position inside the page, and each page's block
            // ends one before iTopPageAdjustForm5 + iNextPageAdjustForm5 * (targetPage - 1). With
            // next count 20, next adjust 45 and the numbers above, i=10 gives 24+1+40 = 65 and
            // i=30 gives 24+1+40+45 = 110.
            if (targetPage > 1)
            {
                // 対象の行
                tmp = (i - iTopPageSetCountForm5) % iNextPageSetCountForm5 + 1;
                yCell = (iNextPageAdjustForm5 - iNextPageSetCountForm5 - 1) + tmp
                            + iTopPageAdjustForm5 + iNextPageAdjustForm5 * (targetPage - 2);
            }
            return yCell;
        }

        /// <summary>
        /// Excel5で記載されている関数をセットする
        /// </summary>
        /// <param name="targetSheetNo">対象のシート</param>
        /// <param name="firstPage">先頭ページ</param>
        /// <param name="pageCount">出力ページ数</param>
        // ReSharper disable once FunctionComplexityOverflow
        private void SetExcel5Func(int targetSheetNo, bool inputType, FuncInitialValueForExcel5 funcInitialValue, bool firstPage = true, int pageCount = 0)
        {
            // ReSharper disable once TooWideLocalVariableScope
            string func;
            // Coordinates given to SetFuncInCellHorisontalTr are a zero-based column then a
            // zero-based row, so (16, 5) is Q6 and (8, 24) is I25, matching the references written
            // for later pages. Each list entry pairs a formula with an initial value.
            if (firstPage)
            {
                // The two label formulas compare E5 (then D11) with D20 and T20 to say whether the
                // submission target, then the reporter, is the prime contractor, first tier or a
                // lower tier. When D11 equals D20 and starts with "00", a blank T20 is allowed;
                // otherwise a blank T20 also blanks the label.
                if (inputType)
                {
                    func = "=IF(AND(D11=D20,LEFT(D11,2)=\"00\"),"
                        + "IF(OR(E5=\"\",D11=\"\",D20=\"\"),\"\","
                          + "IF(E5=D20,\"提出先は元請です\","
                            + "IF(E5=T20,\"提出先は一次です\",\"提出先は二次以降です\"))),"
                    + "IF(OR(E5=\"\",D11=\"\",D20=\"\",T20=\"\"),\"\","
                          + "IF(E5=D20,\"提出先は元請です\","
                            + "IF(E5=T20,\"提出先は一次です\",\"提出先は二次以降です\"))))";
                    // The submission-target label goes to Q6 with no initial value.
                    _objExcelCreator.SetFuncInCellHorisontalTr<string>(targetSheetNo, 16, 5,
                         new List<object[]> { new object[] { func, null } }, _objExcelBook);
                    func = "=IF(AND(D11=D20,LEFT(D11,2)=\"00\"),"
                        + "IF(OR(E5=\"\",D11=\"\",D20=\"\"),\"\","
                          + "IF(D11=D20,\"報告元は元請です\","
                            + "IF(D11=T20,\"報告元は一次です\",\"報告元は二次以降です\"))),"
                    + "IF(OR(E5=\"\",D11=\"\",D20=\"\",T20=\"\"),\"\","
                          + "IF(D11=D20,\"報告元は元請です\","
                            + "IF(D11=T20,\"報告元は一次です\",\"報告元は二次以降です\"))))";
                    // The reporter label goes to Q11 and tests D11 where the first formula tested
                    // E5.
                    _objExcelCreator.SetFuncInCellHorisontalTr<string>(targetSheetNo, 16, 10,
                        new List<object[]> { new object[] { func, null } }, _objExcelBook);
                    // AH11 shows ○ once D16 holds any value; its initial value comes from
                    // CcusCheck.
                    func = "=IF(D16=\"\",\"\",\"○\")";
                    _objExcelCreator.SetFuncInCellHorisontalTr<string>(targetSheetNo, 33, 10,
                        new List<object[]> { new object[] { func, funcInitialValue.CcusCheck } }, _objExcelBook);
                }
                // The header flag must be the exact string "True"; the formula written to AI9
                // shows a two-line notice only when D11 differs from D20.
                if (_objGetHeaderInfo["DispConsignorAgreement"] == "True")
                {
                    func = "=IF(D11=D20,\"\",\"掛金納付についての\n事務を委託します。\")";
                    _objExcelCreator.SetFuncInCellHorisontalTr<string>(targetSheetNo, 34, 8,
                        new List<object[]> { new object[] { func, funcInitialValue.ConsignInfo } }, _objExcelBook);
                }
                // 対象年月
                func = "=IF(AS6=\"月末\",DATE(AS4,AS5,1),"
                    + "IF(AND(VALUE(AS5)=2,OR(VALUE(AS6)=29,VALUE(AS6)=30)),DATE(AS4,VALUE(AS5)-1,VALUE(AS6)+1),"
                    + "(EDATE(AB24,-1)+1)))";
                // Start date goes to T24, reading AS4, AS5 and AS6 as year, month and closing day.
                // A closing day of 月末 starts on the 1st of that month, a February closing day of
                // 29 or 30 starts the day after that day in January, and any other day starts one
                // day after the date one month before AB24, so closing day 20 gives a period from
                // the 21st of the prior month.
                _objExcelCreator.SetFuncInCellHorisontalTr<string>(targetSheetNo, 19, 23,
                        new List<object[]> { new object[] { func, funcInitialValue.ReportStartDate } }, _objExcelBook);
                func = "=IF(AS6=\"月末\",EOMONTH(DATE(AS4,AS5,1),0),IF(OR(VALUE(AS6)=29,VALUE(AS6)=30),"
                    + "IF(EOMONTH(DATE(AS4,AS5,1),0)>=DATE(AS4,AS5,AS6),DATE(AS4,AS5,AS6),"
                    + "EOMONTH(DATE(AS4,AS5,1),0)),DATE(AS4,AS5,AS6)))";
                // End date goes to AB24: 月末 gives the month's last day; a closing day of 29 or 30
                // is clamped to the last day when the month is shorter, since DATE would otherwise
                // roll into the next month; any other day is used as is.
                _objExcelCreator.SetFuncInCellHorisontalTr<string>(targetSheetNo, 27, 23,
                        new List<object[]> { new object[] { func, funcInitialValue.ReportEndDate } }, _objExcelBook);

                // 日付
                var tempList = new List<object[]>();
                // Builds 31 day-of-month cells for I25 to AM25, counting up from T24. Cells 0 to
                // 27 always show a day; cells 28 to 30 (AK25 to AM25) go blank when the cell to
                // their left is blank or already equals the day of AB24, so a 28-day period ends
                // at AJ25.
                for (int i = 0; i <= 30; i++)
                {
                    var tempStr = string.Empty;
                    if (i == 0)
                    {
                        tempStr = "=DAY(T24)";
                    }
                    else if (i == 28)
                    {
                        tempStr = "=IF(OR(DAY(AB24)=AJ25,AJ25=\"\"),\"\",DAY(T24+28))";
                    }
                    else if (i == 29)
                    {
                        tempStr = "=IF(OR(DAY(AB24)=AK25,AK25=\"\"),\"\",DAY(T24+29))";
                    }
                    else if (i == 30)
                    {
                        tempStr = "=IF(OR(DAY(AB24)=AL25,AL25=\"\"),\"\",DAY(T24+30))";
                    }
                    else
                    {
                        tempStr = "=DAY(T24+" + i + ")";
                    }
                    // Each day cell takes its initial value from funcInitialValue.Date at the same
                    // index, so that array needs at least 31 entries.
                    tempList.Add(new string[] { tempStr, funcInitialValue.Date[i] });
                }
                // The whole day row is written in one call starting at I25.
                _objExcelCreator.SetFuncInCellHorisontalTr<string>(targetSheetNo, 8, 24, tempList, _objExcelBook);
            }
            else
            {
                // 2ページ目以降

                var yMargin = iTopPageAdjustForm5 * pageCount;
                // On later pages each cell is shifted down by yMargin = iTopPageAdjustForm5 *
                // pageCount rows and refers to the same cell on page 1, so edits on page 1 show on
                // every page; with pageCount 2 and an adjust of 40, the copy of Q6 sits 80 rows
                // lower.
                if (inputType)
                {
                    // 提出先担当者
                    func = "=Q6";
                    // The Q6 and Q11 copies are written only for inputType, matching the page 1
                    // labels, and have no initial value.
                    _objExcelCreator.SetFuncInCellHorisontalTr<string>(targetSheetNo, 16, 5 + yMargin,
                        new List<object[]> { new object[] { func, null }}, _objExcelBook);
                    // 報告元
                    func = "=Q11";
                    _objExcelCreator.SetFuncInCellHorisontalTr<string>(targetSheetNo, 16, 10 + yMargin,
                        new List<object[]> { new object[] { func, null }}, _objExcelBook);
                }

                // 照会先連絡先
                func = "=AH5";
                // From here the initial values come from _objGetHeaderInfo rather than
                // funcInitialValue, and the generic argument is object; name and address fields
                // pass through ApplicationCommon.RemoveLF.
                _objExcelCreator.SetFuncInCellHorisontalTr<object>(targetSheetNo, 33, 4 + yMargin,
                    new List<object[]> { new object[] { func, _objGetHeaderInfo["ReferenceNumberFormat5"]} }, _objExcelBook);
                // 今年の年
                func = "=AH6";
                _objExcelCreator.SetFuncInCellHorisontalTr<object>(targetSheetNo, 33, 5 + yMargin,
                    new List<object[]> { new object[] { func, _objGetHeaderInfo["NowYearFormat5"] } }, _objExcelBook);
                // 今年の月
                func = "=AK6";
                _objExcelCreator.SetFuncInCellHorisontalTr<object>(targetSheetNo, 36, 5 + yMargin,
                    new List<object[]> { new object[] { func, _objGetHeaderInfo["NowMonthFormat5"] } }, _objExcelBook);
                // 今年の日
                func = "=AN6";
                _objExcelCreator.SetFuncInCellHorisontalTr<object>(targetSheetNo, 39, 5 + yMargin,
                    new List<object[]> { new object[] { func, _objGetHeaderInfo["NowDayFormat5"] } }, _objExcelBook);

                // 共済契約者番号
                func = "=E5";
                // E5 is at column index 4, row index 4; the company block below sits in column D
                // (index 3) at rows 8 to 12.
                _objExcelCreator.SetFuncInCellHorisontalTr<object>(targetSheetNo, 4, 4 + yMargin,
                    new List<object[]> { new object[] { func, _objGetHeaderInfo["upper_kyosai_keiyaku_code"] } }, _objExcelBook);

                // 所属会社(会社名)
                func = "=B6";
                _objExcelCreator.SetFuncInCellHorisontalTr<object>(targetSheetNo, 1, 5 + yMargin,
                    new List<object[]> { new object[] { func, ApplicationCommon.RemoveLF(_objGetHeaderInfo["FirstCompanyName"]) } }, _objExcelBook);
                // 所属会社(所属会社名)
                func = "=D8";
                _objExcelCreator.SetFuncInCellHorisontalTr<object>(targetSheetNo, 3, 7 + yMargin,
                    new List<object[]> { new object[] { func, ApplicationCommon.RemoveLF(_objGetHeaderInfo["OwnCompanyName"]) } }, _objExcelBook);
                // 所属会社(所属会社所在地)
                func = "=D9";
                _objExcelCreator.SetFuncInCellHorisontalTr<object>(targetSheetNo, 3, 8 + yMargin,
                    new List<object[]> { new object[] { func, ApplicationCommon.RemoveLF(_objGetHeaderInfo["Address"]) } }, _objExcelBook);
                // 所属会社(電話番号)
                func = "=D10";
                _objExcelCreator.SetFuncInCellHorisontalTr<object>(targetSheetNo, 3, 9 + yMargin,
                    new List<object[]> { new object[] { func, _objGetHeaderInfo["Tel"] } }, _objExcelBook);
                // 所属会社(共済契約者番号)
                func = "=D11";
                _objExcelCreator.SetFuncInCellHorisontalTr<object>(targetSheetNo, 3, 10 + yMargin,
                    new List<object[]> { new object[] { func, _objGetHeaderInfo["OwnKyosaiKeiyakuName"] } }, _objExcelBook);
                // 所属会社(CCUS会社コード)
                func = "=D12";
                _objExcelCreator.SetFuncInCellHorisontalTr<object>(targetSheetNo, 3, 11 + yMargin,
                    new List<object[]> { new object[] { func, _objGetHeaderInfo["ccus_company_id"] } }, _objExcelBook);
                // 建設現場
                // 建設現場(建設現場名)
                func = "=D14";
                // The site block copies D14, D15, D16 and D18; row 17 gets no reference on later
                // pages.
                _objExcelCreator.SetFuncInCellHorisontalTr<object>(targetSheetNo, 3, 13 + yMargin,
                    new List<object[]> { new object[] { func, ApplicationCommon.RemoveLF(_objGetHeaderInfo["ConstructionName"]) } }, _objExcelBook);
                // 建設現場(工事コード)
                func = "=D15";
                _objExcelCreator.SetFuncInCellHorisontalTr<object>(targetSheetNo, 3, 14 + yMargin,
                    new List<object[]> { new object[] { func, _objGetHeaderInfo["ConstructionCode"] } }, _objExcelBook);
                // 建設現場ID
                func = "=D16";
                _objExcelCreator.SetFuncInCellHorisontalTr<object>(targetSheetNo, 3, 15 + yMargin,
                    new List<object[]> { new object[] { func, _objGetHeaderInfo["site_id"] } }, _objExcelBook);
                // 備考
                func = "=D18";
                _objExcelCreator.SetFuncInCellHorisontalTr<object>(targetSheetNo, 3, 17 + yMargin,
                    new List<object[]> { new object[] { func, ApplicationCommon.RemoveLF(_objGetHeaderInfo["Remarks"]) } }, _objExcelBook);

                // 加入企業
                // 加入企業(共済契約者番号)
                func = "=D20";
                // D20 and T20 hold the contract codes that the page 1 label formulas compare; here
                // they are plain copies with header values as initial values.
                _objExcelCreator.SetFuncInCellHorisontalTr<object>(targetSheetNo, 3, 19 + yMargin,
                    new List<object[]> { new object[] { func, _objGetHeaderInfo["PrimeKyosaiKeiyakuCode"] } }, _objExcelBook);

                // 加入企業(会社名)
                func = "=D21";
                _objExcelCreator.SetFuncInCellHorisontalTr<object>(targetSheetNo, 3, 20 + yMargin,
                    new List<object[]> { new object[] { func, ApplicationCommon.RemoveLF(_objGetHeaderInfo["PrimeCompanyName"]) } }, _objExcelBook);

                // 提出先(共済契約者番号)
                func = "=T20";
                _objExcelCreator.SetFuncInCellHorisontalTr<object>(targetSheetNo, 19, 19 + yMargin,
                    new List<object[]> { new object[] { func, _objGetHeaderInfo["FirstKyosaiKeiyakuCode"] } }, _objExcelBook);

                // 提出先(会社名)
                func = "=T21";
                _objExcelCreator.SetFuncInCellHorisontalTr<object>(targetSheetNo, 19, 20 + yMargin,
                    new List<object[]> { new object[] { func, ApplicationCommon.RemoveLF(_objGetHeaderInfo["FirstCompanyName2"]) } }, _objExcelBook);

                // Later pages copy the period dates from T24 and AB24 instead of recomputing them,
                // with the same initial values as page 1.
                func = "=T24";
                _objExcelCreator.SetFuncInCellHorisontalTr<string>(targetSheetNo, 19, 23 + yMargin,
                    new List<object[]> { new object[] { func, funcInitialValue.ReportStartDate } }, _objExcelBook);
                func = "=AB24";
                _objExcelCreator.SetFuncInCellHorisontalTr<string>(targetSheetNo, 27, 23 + yMargin,
                    new List<object[]> { new object[] { func, funcInitialValue.ReportEndDate } }, _objExcelBook);

                // 日付
                var tempList = new List<object[]>();
                string tempStr = string.Empty;

                // Entry k refers to page 1 day cell k, from I25 to AM25 in column order, so each
                // copy shows whatever that cell shows, including the blanks after the end date.
                tempStr = "=I25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[0] });
                tempStr = "=J25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[1] });
                tempStr = "=K25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[2] });
                tempStr = "=L25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[3] });
                tempStr = "=M25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[4] });
                tempStr = "=N25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[5] });
                tempStr = "=O25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[6] });
                tempStr = "=P25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[7] });
                tempStr = "=Q25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[8] });
                tempStr = "=R25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[9] });
                tempStr = "=S25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[10] });
                tempStr = "=T25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[11] });
                tempStr = "=U25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[12] });
                tempStr = "=V25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[13] });
                tempStr = "=W25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[14] });
                tempStr = "=X25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[15] });
                tempStr = "=Y25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[16] });
                tempStr = "=Z25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[17] });
                tempStr = "=AA25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[18] });
                tempStr = "=AB25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[19] });
                tempStr = "=AC25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[20] });
                tempStr = "=AD25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[21] });
                tempStr = "=AE25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[22] });
                tempStr = "=AF25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[23] });
                tempStr = "=AG25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[24] });
                tempStr = "=AH25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[25] });
                tempStr = "=AI25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[26] });
                tempStr = "=AJ25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[27] });
                tempStr = "=AK25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[28] });
                tempStr = "=AL25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[29] });
                tempStr = "=AM25";
                tempList.Add(new string[] { tempStr, funcInitialValue.Date[30] });
                // Written as one horizontal run from I25 shifted by yMargin, mirroring the page 1
                // call.
                _objExcelCreator.SetFuncInCellHorisontalTr<string>(targetSheetNo, 8, 24 + yMargin, tempList, _objExcelBook);
            }
        }
    }
}
