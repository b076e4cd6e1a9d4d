/*
 * Reads formatting, page setup, layout and cell data back out of the workbook and sheet currently
 * held in xlsxBookInfo, and converts them into the values ExcelCreator callers expect. Every
 * public method first checks IsValid(). Methods that use the sheet also check
 * xlsxBookInfo.xlsxSheetData and, when it is null, record ErrorNo.SheetNo through SetError and
 * return without touching their ref outputs. Style data is fetched from xlsxBookData by index (xf,
 * fill, border, font, number format), and colours are translated through GetColor. GetReadBin
 * works as a cursor: a call with offset 0 rewinds the sheet with top(), and each later call
 * continues with next() until nextOffset becomes -1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

using Microsoft.Win32;

using JalvoRia.Xlsx;

namespace JalvoRia.ExcelCreator.Xlsx {
  /// <summary>
  /// XLS CORE DLL ラップクラス
  /// </summary>
  public partial class XlsxCore : IDisposable {

    #region GetAttr 属性情報の取得
    /// <summary>
    /// 属性情報の取得
    /// </summary>
    /// <param name="xfno">取得する属性情報のインデックス番号</param>
    /// <param name="attr">取得した属性情報が返る</param>
    public void GetAttr(Int32 xfno, ref CellAttrInfo attr) {
      // 利用可能チェック
      if ( !IsValid() ) {
        return;
      }
      // The xf index selects a cell format record; when none exists, attr is returned exactly as
      // the caller passed it.
      CT_xf xf = xlsxBookInfo.xlsxBookData.GetXf(xfno);
      if (xf == null) return;
      // key holds the alignment, format, font, fill, border and protection indexes used below.
      // Horizontal alignment is shifted down by one, so Excel's 1-based values become 0-based
      // (horizontal 1 gives 0), while a stored 0 stays 0.
      XFKey key = xf.xfKey;

      // 配置情報
      // Excelは1肢で指定し左詰(left)を１
      // ExcelCreatorは0始まりで左詰めを0
      attr.alc = (short)(key.alignmentKey.horizontal != 0 ? key.alignmentKey.horizontal - 1 : key.alignmentKey.horizontal);
      attr.fWrap = (short)key.alignmentKey.wrapText;

      // 回転指定は直値で受けるので判断する
      attr.alcO = (short)(key.alignmentKey.textRotation == _MAX_FORMAT ? 1 : 0);
      // alcO is 1 only for the single rotation value equal to _MAX_FORMAT, while trot still
      // receives the raw rotation, so callers see both.
      attr.trot = (short)key.alignmentKey.textRotation;
      // Excelは1肢で指定し上詰を２
      // ExcelCreatorは0始まりで上詰を1
      attr.alcV = (short)(key.alignmentKey.vertical != 0 ? key.alignmentKey.vertical - 1 : 2);
      // In the vertical alignment above, nonzero values shift down by one (2 gives 1), but an
      // unset 0 maps to 2 rather than to -1.
      attr.fMergeCell = (short)key.alignmentKey.mergeCell;
      // 桁区切り書式
      attr.ifmt = (short)key.numFmtId;
      // フォント
      attr.ifnt = (short)key.fontId;
      // 網掛け/塗り潰し
      CT_fill fill = xlsxBookInfo.xlsxBookData.GetFill(key.fillId);
      // The fill record for the xf's fillId supplies the pattern and both colours for fls, icvBack
      // and icvFore.
      FillKey fillKey = fill.fillKey;
      // patternType is shifted down by one to a 0-based fill style; a result of 1 changes how the
      // colours below are read.
      attr.fls = (short)(fillKey.attr.patternType - 1);
      // The boolean passed to GetColor flips between the two colour reads depending on whether fls
      // is 1, and this keeps the pair consistent with the swap that follows.
      attr.icvBack = (int)GetColor(fillKey.attr.bgcol, attr.fls != 1 ? true : false);
      attr.icvFore = (int)GetColor(fillKey.attr.fgcol, attr.fls != 1 ? false : true);

      // For fls 1 the two colours just read are exchanged, so icvBack ends up holding the fgcol
      // colour and icvFore the bgcol colour.
      if (attr.fls == 1) {
        int backColor = attr.icvBack;
        attr.icvBack = attr.icvFore;
        attr.icvFore = backColor;
      }

      attr.fShrinkToFit = (short)key.alignmentKey.shrinkToFit;

      // セルロック
      if (xf.protection != null) {
        // hidden and locked are parsed from their attribute text only when that attribute is
        // present. TryParse writes 0 into the field when the text is not a number.
        if ( XlsxBaseAttr.IsValid(xf.protection.hidden) ) {
          Int16.TryParse(xf.protection.hidden.value, out attr.fHidden);
        }
        if ( XlsxBaseAttr.IsValid(xf.protection.locked) ) {
          Int16.TryParse(xf.protection.locked.value, out attr.fLocked);
        }
      }
      // セル内インデント
      attr.cIndent = (short)key.alignmentKey.indent;

      // 罫線情報
      CT_border border = xlsxBookInfo.xlsxBookData.GetBorder(key.borderId);
      // The border record for borderId; pos holds one entry per side, indexed by XlsXlayout.
      BorderKey bk = border.borderKey;

      // 左側:1,右側:2,上側:4,下側:8,斜め（左肩から右下）:16,斜め（右肩から左下）:32
      attr.icvLeft = (int)GetColor(bk.pos[ (int)XlsXlayout.Left ].col, false);
      // Each styleNo is shifted down by one to a 0-based line style, so a stored 0 becomes -1.
      attr.dgLeft = (short)(bk.pos[ (int)XlsXlayout.Left ].styleNo - 1); // インデックス0

      attr.icvTop = (int)GetColor(bk.pos[ (int)XlsXlayout.Top ].col, false);
      attr.dgTop = (short)(bk.pos[ (int)XlsXlayout.Top ].styleNo - 1); // インデックス2

      attr.icvRight = (int)GetColor(bk.pos[ (int)XlsXlayout.Rigiht ].col, false);
      attr.dgRight = (short)(bk.pos[ (int)XlsXlayout.Rigiht ].styleNo - 1); // インデックス1

      attr.icvBottom = (int)GetColor(bk.pos[ (int)XlsXlayout.Bottom ].col, false);
      attr.dgBottom = (short)(bk.pos[ (int)XlsXlayout.Bottom ].styleNo - 1); // インデックス3

      // The diagonal colour and style come from the Dnone slot, and grbitDiag below copies the
      // border's diagonal value unchanged.
      attr.icvDiag = (int)GetColor(bk.pos[ (int)XlsXlayout.Dnone ].col, false);
      attr.dgDiag = (short)(bk.pos[ (int)XlsXlayout.Dnone ].styleNo - 1);// インデックス4

      attr.grbitDiag = (short)bk.diagonal;

      attr.fLocked = (short)key.protectionKey.locked;
      attr.fHidden = (short)key.protectionKey.hidden;
    }
    #endregion

    #region GetPageMode2 ページ設定（印刷）情報の取得する
    /// <summary>
    /// ページ設定（印刷）情報の取得する
    /// </summary>
    public void GetPageMode2(ref Int32 paperSize, ref Int32 scale, ref Int32 orientation, ref Int32 resolution) {
      // 利用可能チェック
      if (!IsValid()) {
        return;
      }
      XlsxSheetData ws = xlsxBookInfo.xlsxSheetData;
      if (ws == null) {
        SetError(ErrorNo.SheetNo);
        return;
      }
      // fitPageFlag only receives GetPageSetup's fourth output and is not passed back to the
      // caller.
      int fitPageFlag = -1;
      
      ws.GetPageSetup(ref paperSize, ref scale, ref orientation, ref fitPageFlag);

      // Any value that GetPageSetup returns as -1 is replaced by a fixed default: paper size 9,
      // scale 100, orientation 2.
      if (paperSize == -1) {
        paperSize = 9;
      }
      if (scale == -1) {
        scale = 100;
      }
      if (orientation == -1) {
        orientation = 2;
      }

      // 印刷情報
      XlsxPrinterSettingsBin printerSettings = new XlsxPrinterSettingsBin();
      // printerSettings receives the stored printer-settings block. A size of 0 means no block
      // exists, and resolution is then left as the caller passed it.
      ws.GetPrinterSettingsBin(ref printerSettings);
      if (printerSettings.size != 0) {
        byte[] bp2 = new byte[2];
        // 印刷解像度
        Array.Copy(printerSettings.data, 90, bp2, 0, 2);
        // The two bytes at offset 90 are read as a signed 16-bit value by BitConverter, which uses
        // the machine's byte order.
        resolution = BitConverter.ToInt16(bp2, 0);
      }
    }
    #endregion

    #region GetPaperSize 用紙サイズの取得
    /// <summary>
    /// 用紙サイズの取得
    /// </summary>
    public void GetPaperSize(ref Int32 height, ref Int32 width, ref String paperName) {
      // 利用可能チェック
      if (!IsValid()) {
        return;
      }
      XlsxSheetData ws = xlsxBookInfo.xlsxSheetData;
      if (ws == null) {
        SetError(ErrorNo.SheetNo);
        return;
      }
      // 印刷情報
      XlsxPrinterSettingsBin printerSettings = new XlsxPrinterSettingsBin();
      // When no printer-settings block is stored, height, width and paperName all keep the values
      // the caller passed in.
      ws.GetPrinterSettingsBin(ref printerSettings);
      if (printerSettings.size != 0) {
        byte[] bp2 = new byte[2];
        // 縦 [80][81]
        Array.Copy(printerSettings.data, 80, bp2, 0, 2);
        // Height comes from bytes 80–81 and width from bytes 82–83, each read as a signed 16-bit
        // value.
        height = BitConverter.ToInt16(bp2, 0);
        // 横 [82][83]
        bp2 = new byte[2];
        Array.Copy(printerSettings.data, 82, bp2, 0, 2);
        width = BitConverter.ToInt16(bp2, 0);

        // 縦横
        bp2 = new byte[2];
        Array.Copy(printerSettings.data, 76,  bp2, 0, 2);
        int orientation = BitConverter.ToInt16(bp2, 0);

        // Only the exact pair height 2970 and width 2100 is reported as 0 by 0; every other size
        // passes through as read.
        if (height == 2970 && width == 2100) {
          // コンパチ対応
          height = 0;
          width = 0;
        }

        bp2 = new byte[64];
        Array.Copy(printerSettings.data, 102, bp2, 0, 64);
        // The name is the 64 bytes at offset 102 decoded as UTF-16, which gives at most 32
        // characters.
        paperName = System.Text.Encoding.Unicode.GetString(bp2);
        // IndexOf greater than 0 trims only when the first NUL comes after the first character. A
        // NUL at index 0 falls into the else branch, which empties the name. A name with no NUL
        // keeps all 32 characters.
        if (paperName.IndexOf('\u0000') > 0) {
          paperName = paperName.Substring(0, paperName.IndexOf('\u0000'));
        } else {
          if (!String.IsNullOrEmpty(paperName)) {
            if (paperName[0] == 0) {
              paperName = "";
            }
          }
        }
      }
      return;
    }
    #endregion

    #region GetMargin 余白情報の取得
    /// <summary>
    /// 余白情報の取得
    /// </summary>
    /// <param name="margin">左右上下の余白</param>
    /// <param name="header">ヘッダー上余白</param>
    /// <param name="footer">フッダー下余白</param>
    public void GetMargin(ref Rectangle margin, ref Int16 header, ref Int16 footer) {
      // 利用可能チェック
      if (!IsValid()) {
        return;
      }
      XlsxSheetData ws = xlsxBookInfo.xlsxSheetData;
      if (ws == null) {
        SetError(ErrorNo.SheetNo);
        return;
      }
      double left = 0.0;
      double right = 0.0;
      double top = 0.0;
      double bottom = 0.0;
      double headEdge = 0.0;
      double footEdge = 0.0;
      // The sheet's page margins arrive as doubles in inches. Each is multiplied by 25.4 to get
      // millimetres and truncated toward zero, so 0.75 gives 19.05 and then 19.
      ws.GetPageMargins(ref left, ref right, ref top, ref bottom, ref headEdge, ref footEdge);
      // The Rectangle is used as four separate values: X holds left, Y top, Width the right margin
      // and Height the bottom margin, not a size.
      margin.X = (int)(left * 25.4);
      margin.Y = (int)(top * 25.4);
      margin.Width = (int)(right * 25.4);
      margin.Height = (int)(bottom * 25.4);
      header = (short)(headEdge * 25.4);
      footer = (short)(footEdge * 25.4);
    }
    #endregion

    #region GetHeaderFooter2 ヘッダー・フッター情報の取得
    /// <summary>
    /// ヘッダー・フッター情報の取得
    /// </summary>
    public void GetHeaderFooter2(ref String header, ref String footer) {
      // 利用可能チェック
      if (!IsValid()) {
        return;
      }
      XlsxSheetData ws = xlsxBookInfo.xlsxSheetData;
      if (ws == null) {
        SetError(ErrorNo.SheetNo);
        return;
      }
      header = ws.GetHeaderString(0);
      footer = ws.GetFooterString(0);
    }
    #endregion

    #region GetReadBin 表計算バイナリデータの取得
    /// <summary>
    /// 表計算バイナリデータの取得
    /// </summary>
    public void GetReadBin(ref Int32 x, ref Int32 y, ref Int32 xfno, ref String stringData, ref Int32 dataType, ref Double dbldata, ref Int32 intData, ref String formula, Int32 offset, ref Int32 nextOffset) {
      // 利用可能チェック
      if (!IsValid()) {
        return;
      }
      XlsxSheetData ws = xlsxBookInfo.xlsxSheetData;
      if (ws == null) {
        SetError(ErrorNo.SheetNo);
        return;
      }
      // Offset 0 starts a fresh scan: top() rewinds the sheet and nextOffset becomes 1. Any other
      // offset continues from where the previous next() stopped, so calls must follow one another
      // on the same sheet.
      if (offset == 0) {
        ws.top();
        nextOffset = 1;
      }
      CT_row row = new CT_row();
      CT_c c = new CT_c();
      // x and y reach next() through copies and are written back only when a cell is found. When
      // the scan ends, the caller's coordinates still hold the last cell returned.
      int cellX = x;
      int cellY = y;
      if (ws.next(ref cellX, ref cellY, ref row, ref c)) {
        XlsxCellValue cellValue = new XlsxCellValue();
        c.GetCellValue(ref cellValue);
        // Each branch sets dataType and the outputs for its kind of value. The Error,
        // SharedFormula and InlineStr branches set nothing, so every output except x and y stays
        // as the caller passed it.
        switch (cellValue.valueType) {
          case XlsxCellValueType.None: // 空
            dataType = (int)XcAttribute.Data;
            // A cell style index of -1 is reported as attribute 0; every populated branch below
            // applies the same rule.
            xfno = cellValue.xfno == -1 ? 0 : cellValue.xfno;
            break;

          case XlsxCellValueType.Bool: // 真偽
            dataType = (int)XcAttribute.Number;
            intData  = cellValue.bVal == true ? 1 : 0;
            xfno = cellValue.xfno == -1 ? 0 : cellValue.xfno;
            break;

          case XlsxCellValueType.Error: // 型エラーは未対応
            break;

          case XlsxCellValueType.FormulaBool: // 数式＋真偽
            dataType = (int)XcAttribute.Number;
            intData  = cellValue.lVal;
            if (!String.IsNullOrEmpty(cellValue.s)) {
              formula = cellValue.s;
            }
            xfno = cellValue.xfno == -1 ? 0 : cellValue.xfno;
            break;

          case XlsxCellValueType.SharedFormula: // 共通数式は未対応
            break;

          // This kind is reported as Decimal, with the numeric value in dbldata and the formula
          // text copied only when it is non-empty.
          case XlsxCellValueType.FormulaStr:  // 文字列数式＋数値
            dataType = (int)XcAttribute.Decimal;
            dbldata = cellValue.dblVal;
            if (!String.IsNullOrEmpty(cellValue.s)) {
              formula = cellValue.s;
            }
            xfno = cellValue.xfno == -1 ? 0 : cellValue.xfno;
            break;

          case XlsxCellValueType.String:  // 文字列
            dataType = (int)XcAttribute.String;
            stringData = cellValue.s;
            xfno = cellValue.xfno == -1 ? 0 : cellValue.xfno;
            break;

          // This kind is reported as String but fills both dbldata and stringData, and it sets no
          // formula text.
          case XlsxCellValueType.FormulaNumeric: // 文字列数式
            dataType = (int)XcAttribute.String;
            dbldata = cellValue.dblVal;
            stringData = cellValue.strVal;
            xfno = cellValue.xfno == -1 ? 0 : cellValue.xfno;
            break;

          case XlsxCellValueType.FormulaString: // 文字列数式＋文字列
            dataType = (int)XcAttribute.String;
            stringData = cellValue.strVal;
            if (!String.IsNullOrEmpty(cellValue.s)) {
              formula = cellValue.s;
            }
            xfno = cellValue.xfno == -1 ? 0 : cellValue.xfno;
            break;

          case XlsxCellValueType.InlineStr: // 文字列インライン
            break;

          case XlsxCellValueType.DateTime:  // 日時
            dataType = (int)XcAttribute.Decimal;
            // The date text is parsed by Convert.ToDateTime using the current culture and returned
            // as an OLE Automation serial number in dbldata.
            dbldata = System.Convert.ToDateTime(cellValue.s).ToOADate();
            xfno = cellValue.xfno == -1 ? 0 : cellValue.xfno;
            break;
        }
        x = cellX;
        y = cellY;
      } else {
        // nextOffset -1 marks the end of the cells; no other output is changed on this path.
        nextOffset = -1;
      }
    }
    #endregion

    #region GetFormat 属性情報の取得
    /// <summary>
    /// 属性情報の取得
    /// </summary>
    /// <param name="fmtNo">取得する属性情報のインデックス番号</param>
    public string GetFormat(int fmtNo) {
      // 利用可能チェック
      if ( !IsValid() ) {
        return "";
      }
      string ret = "";
      CT_numFmt numFmt = xlsxBookInfo.xlsxBookData.GetNumFmtId(fmtNo);
      // A number format defined in the workbook takes priority. The built-in code is used only
      // when the workbook has none for fmtNo and fmtNo lies in 1.._MAX_BUILTINFMT. Any other case
      // returns "".
      if ( numFmt == null && fmtNo > 0 && fmtNo <= _MAX_BUILTINFMT ) {
        ret = CT_numFmt.GetBuiltinNumFmt(fmtNo);
      } else if ( numFmt != null ) {
        ret = numFmt.numFmtKey.formatCode;
      }
      return ret;
    }
    #endregion

    #region GetFormat 指定セルの書式を返す
    /// <summary>
    /// 指定セルの書式を返す
    /// </summary>
    /// <param name="x">セル位置Ｘ</param>
    /// <param name="y">セル位置Ｙ</param>
    public string GetFormat(int x, int y) {
      // 利用可能チェック
      if (!IsValid()) {
        return "";
      }
      CT_c cell = xlsxBookInfo.xlsxSheetData.worksheet.sheetData.SelectCell(x, y);
      if (cell == null) {
        return "";
      }

      XlsxCellValue cellValue = new XlsxCellValue();
      cell.GetCellValue(ref cellValue);

      // The cell's style index leads to its xf record, whose numFmtId is then resolved the same
      // way as in GetFormat(int).
      CT_xf xf = xlsxBookInfo.xlsxBookData.GetXf(cellValue.xfno);
      if (xf == null) {
        return "";
      }
      XFKey key = xf.xfKey;
      CT_numFmt numFmt = xlsxBookInfo.xlsxBookData.GetNumFmtId(key.numFmtId);
      string ret = "";
      if ( numFmt == null && key.numFmtId > 0 && key.numFmtId <= _MAX_BUILTINFMT ) {
        ret = CT_numFmt.GetBuiltinNumFmt(key.numFmtId);
      } else if ( numFmt != null ) {
        ret = numFmt.numFmtKey.formatCode;
      }
      return ret;
    }
    #endregion

    #region GetFormatNO 指定セルの書式Noを返す
    /// <summary>
    /// 指定セルの書式Noを返す
    /// </summary>
    /// <param name="x">セル位置Ｘ</param>
    /// <param name="y">セル位置Ｙ</param>
    public int GetFormatNo(int x, int y) {
      // 利用可能チェック
      if (!IsValid()) {
        return -1;
      }
      CT_c cell = xlsxBookInfo.xlsxSheetData.worksheet.sheetData.SelectCell(x, y);
      if (cell == null) {
        return -1;
      }

      XlsxCellValue cellValue = new XlsxCellValue();
      cell.GetCellValue(ref cellValue);

      CT_xf xf = xlsxBookInfo.xlsxBookData.GetXf(cellValue.xfno);
      // A missing cell gives -1 but a missing xf gives 0, so callers can tell the two apart.
      if (xf == null) {
        return 0;
      }
      return xf.xfKey.numFmtId;
    }
    #endregion

    #region FormatCellData 書式セルデータ情報の取得
    /// <summary>
    /// 書式セルデータ情報の取得
    /// </summary>
    public string FormatCellData(int dataType, string stringData, double dblData, string format, int formatNo, bool formatMode, ref int color, ref bool isDateTime) {
      // 利用可能チェック？
      if (!IsValid()) {
        return "";
      }
      // hColor starts at -1, so color is overwritten only when FormatString reports a colour.
      int hColor = -1;
      StringBuilder destBuf = new StringBuilder(stringData);
      // Numeric data is passed to FormatString with a leading \x1 marker. With no text, the marker
      // is followed by dblData.ToString() in the current culture, so 1.5 gives "\x1" followed by
      // "1.5". Otherwise the marker is inserted in front of the given text.
      if (dataType == (int)XcAttribute.Decimal || dataType == (int)XcAttribute.Number) {

        if (String.IsNullOrEmpty(stringData)) {
          destBuf = new StringBuilder(new string('\x1', 1));
          destBuf = destBuf.Append(dblData.ToString());
        } else {
          destBuf = destBuf.Insert(0, new string('\x1', 1));
        }
      }

      StringBuilder retStr = new StringBuilder(
        JalvoRia.ExcelCreator.Format.FormatString(destBuf.ToString(), dblData, format, formatNo, ref hColor, ref isDateTime, formatMode)
      );

      //  最初の１バイト（アプリケーションのタイプ）をはずす
      if (retStr.Length == 0) {
        return retStr.ToString();
      }

      // color is updated only for a non-empty result and only when FormatString returned a colour.
      if (hColor != -1) {
        color = hColor;
      }

      // The result starts with a one-character type marker. For numeric data any nonzero first
      // character is removed; for other data only a \x2 marker is removed. A \x0 first character
      // is always kept.
      if (retStr[0] != 0) {
        switch (dataType) {
          case (int)XcAttribute.Decimal:
          case (int)XcAttribute.Number:
            retStr = retStr.Remove(0, 1);
            break;
          default:
            if (retStr[0] == 2) {
              retStr = retStr.Remove(0, 1);
            }
            break;
        }
      }
      return retStr.ToString();
    }
    #endregion

    #region GetColXfNo 列の属性情報番号を返す
    /// <summary>
    /// 列の属性情報番号を返す
    /// </summary>
    public int GetColXfNo(int col) {
      // 利用可能チェック
      if ( !IsValid() ) {
        return 0;
      }

      XlsxSheetData ws = xlsxBookInfo.xlsxSheetData;
      if (ws == null) {
        SetError(ErrorNo.SheetNo);
        return 0;
      }

      return ws.GetColXfNo(col);
    }
    #endregion

    #region GetColWidth 列幅の取得
    /// <summary>
    /// 列幅の取得
    /// </summary>
    public double GetColWidth(int col) {
      // 利用可能チェック
      if (!IsValid()) {
        return 0;
      }
      XlsxSheetData ws = xlsxBookInfo.xlsxSheetData;
      if (ws == null) {
        SetError(ErrorNo.SheetNo);
        return 0;
      }
      // Starting at -1 lets a negative result mean that no width was found; a stored width of
      // exactly 0 is returned immediately.
      double value = -1.0;
      ws.GetColWidth(col, ref value);
      if (value == 0) {
        return value;
      }
      // A negative width falls back to the sheet default (column -1), and then to
      // GetDefaultColWidth(). That value is divided by 256 to put it in the same unit as stored
      // widths.
      if (value < 0) {
        ws.GetColWidth(-1, ref value);
        if (value < 0) {
          // チェック
          value = GetDefaultColWidth() / 256.0;
        }
      }

      // 丸一文字幅(Max)
      double size = value;
      // The stored width is converted to a character count. From 1.625 upward, 0.625 is
      // subtracted; between 0 and 1.625 it is divided by 1.625. For example, 2.0 gives 1.375 and
      // 1.0 gives about 0.615.
      if (value >= 1.625) {
        size = value - 0.625;
      } else if (value > 0.0) {
        size = value / 1.625;
      }
      // The result is rounded to two decimals by scaling by 100, adding 0.5 and truncating through
      // long. For example, 1.375 gives 137.5 + 0.5 = 138 and then 1.38, and 0.615 gives 0.62.
      size = (long)(size * 100 + ((value < 0.0) ? -0.5 : 0.5));
      value = (double)(size / 100);

      // 列幅を丸める
      return value;
    }
    #endregion

    #region GetColWidthEx 列幅の取得
    /// <summary>
    /// 列幅の取得
    /// </summary>
    public void GetColWidthEx(ref int[] colWidth, int col) {
      // 利用可能チェック
      if (!IsValid()) {
        return;
      }
      // col is the number of entries to fill; 0 leaves the array untouched, and every write below
      // stays under index col.
      if (col == 0) {
        return;
      }
      XlsxSheetData ws = xlsxBookInfo.xlsxSheetData;
      if (ws == null) {
        SetError(ErrorNo.SheetNo);
        return;
      }
      int colCount = ws.GetColCount();

      // 列幅Indexの取得
      double width = -1.0;
      ws.GetColWidth(-1, ref width);
      // 標準のセル幅
      int width2 = width >= 0 ? (int)(width * 256) : GetDefaultColWidth();
      int count = 0;
      // 標準のセル幅セット
      for ( ; count < col; count++ ) {
        colWidth[count] = width2;
      }
      // Each column record that has a width overrides its internalMin..internalMax range, clipped
      // below col, and a hidden record writes 0 for that range. For example, width "10" over 2..4
      // sets entries 2, 3 and 4 to 2560. Records without a width keep the default.
      for ( count = 0; count < colCount; count++ ) {
        CT_col cti = ws.GetCol(count);
        if (XlsxBaseAttr.IsValid(cti.width)) {
          if (XlsxBaseAttr.IsValid(cti.hidden)) {
            width2 = 0;
          } else {
            // Double.Parse reads the stored width text with the invariant culture it is written in;
            // text that does not parse throws.
            width2 = (int)(System.Double.Parse(cti.width.value, System.Globalization.CultureInfo.InvariantCulture) * 256);
          }
          // 列幅のセット
          int min = cti.internalMin;
          for ( ; min <= cti.internalMax; min++ ) {
            if (min < col) {
              colWidth[min] = width2;
            }
          }
        }
      }
    }
    #endregion

    #region GetRowHeight ※ 行高の取得
    /// <summary>
    /// ※ 行高の取得
    /// </summary>
    public Double GetRowHeight(int row) {
      // 利用可能チェック
      if ( !IsValid() ) {
        return 0.0;
      }
      XlsxSheetData ws = xlsxBookInfo.xlsxSheetData;
      if (ws == null) {
        SetError(ErrorNo.SheetNo);
        return 0.0;
      }
      double height = 0.0;
      ws.GetRowHeight(row, ref height);
      // A height of -1 for the row falls back to the sheet default row height, looked up as row
      // -1.
      if (height == -1) {
        ws.GetRowHeight(-1, ref height);
      }
      return height;
    }
    #endregion

    #region GetRowHeightEx 行高の取得
    /// <summary>
    /// 行高の取得
    /// </summary>
    public void GetRowHeightEx(int[] rowHeight, int row) {
      // 利用可能チェック
      if (!IsValid() ) {
        return;
      }
      if ( row == 0 ) {
        return;
      }
      XlsxSheetData ws = xlsxBookInfo.xlsxSheetData;
      if (ws == null) {
        SetError(ErrorNo.SheetNo);
        return;
      }
      // 現在有効な行の高さをインクワイア
      double height = 0;
      // The default height comes from row -1 with the extra true flag. It is scaled by 100 and
      // truncated, so 15.0 gives 1500, and that value fills entries 0..row-1.
      ws.GetRowHeight(-1, ref height, true);
      int height2 = (int)(height * 100);

      int count = 0;
      for ( ; count < row; count++ ) {
        rowHeight[count] = height2;
      }
      // 行高の数を取得（hidden行も返る予定）
      int rowCount = ws.GetRowCount();
      for ( count = 0; count < rowCount; count++ ) {
        CT_row cti = ws.GetRow(count);
        // Only row records with hidden or ht override the default, and only when their ry index is
        // below row. hidden takes priority and gives 0; otherwise ht is parsed with the invariant
        // culture, so "20.25" gives 2025.
        if (XlsxBaseAttr.IsValid(cti.hidden) || XlsxBaseAttr.IsValid(cti.ht) ) {
          if (row > cti.ry) {
            if (XlsxBaseAttr.IsValid(cti.hidden) ) {
              rowHeight[cti.ry] = 0;
            } else {
              rowHeight[cti.ry] = (int)(System.Double.Parse(cti.ht.value, System.Globalization.CultureInfo.InvariantCulture) * 100);
            }
          }
        }
      }
    }
    #endregion

    #region GetBreakCount 改ページ数の取得
    /// <summary>
    /// 改ページ数の取得
    /// </summary>
    public void GetBreakCount(ref Int32 vCount, ref Int32 hCount) {
      // 利用可能チェック
      if ( !IsValid() ) {
        return;
      }

      XlsxSheetData ws = xlsxBookInfo.xlsxSheetData;
      if (ws == null) {
        SetError(ErrorNo.SheetNo);
        return;
      }

      // Vertical breaks are counted from the column breaks and horizontal breaks from the row
      // breaks.
      vCount = ws.GetColBreaksCount();
      hCount = ws.GetRowBreaksCount();
    }
    #endregion

    #region GetVBreak ※改ページ情報の取得（Ｖ）
    /// <summary>
    /// ※改ページ情報の取得（Ｖ）
    /// </summary>
    public void GetVBreak(int[] vBreak, int count) {
      // 利用可能チェック
      if (!IsValid()) {
        return;
      }
      XlsxSheetData ws = xlsxBookInfo.xlsxSheetData;
      if (ws == null) {
        SetError(ErrorNo.SheetNo);
        return;
      }

      // count is used exactly as given, so vBreak must have room for count entries, each taken
      // from GetColBreak by index.
      for (int ix = 0; ix < count; ix++) {

        int col = 0;
        ws.GetColBreak(ix, ref col);
        vBreak[ix] = col;
      }
    }
    #endregion

    #region GetHBreak ※改ページ情報の取得（Ｈ）
    /// <summary>
    /// ※改ページ情報の取得（Ｈ）
    /// </summary>
    public void GetHBreak(int[] hBreak, int count) {
      // 利用可能チェック
      if (!IsValid()) {
        return;
      }
      XlsxSheetData ws = xlsxBookInfo.xlsxSheetData;
      if (ws == null) {
        SetError(ErrorNo.SheetNo);
        return;
      }

      // As with GetVBreak, hBreak must have room for count entries, each taken from GetRowBreak by
      // index.
      for (int ix = 0; ix < count; ix++) {

        int row = 0;
        ws.GetRowBreak(ix, ref row);
        hBreak[ix] = row;
      }
    }
    #endregion

    #region GetSheetMode 項目印刷の取得
    /// <summary>
    /// 項目印刷の取得
    /// </summary>
    public void GetSheetMode(ref Int32 order, ref Int32 center) {
      // 利用可能チェック
      if ( !IsValid() ) {
        return;
      }
      XlsxSheetData ws = xlsxBookInfo.xlsxSheetData;
      if (ws == null) {
        SetError(ErrorNo.SheetNo);
        return;
      }
      // paper, scale and orientation are fetched only to reach GetPageSetup's fourth output, which
      // goes into order; center comes from the sheet's print options.
      int paper = -1;
      int scale = -1;
      int ortent = -1;
      ws.GetPageSetup(ref paper, ref scale, ref ortent, ref order);
      ws.GetPrintOptions(ref center);
    }
    #endregion

    #region GetColorPalette パレットカラー情報の取得
    /// <summary>
    /// パレットカラー情報の取得
    /// </summary>
    public Color[] GetColorPalette() {
      // 利用可能チェック
      if ( !IsValid() ) {
        return null;
      }
      // Any earlier palette is dropped and rebuilt, so the array returned by a previous call is no
      // longer the one held in colorPalettes.
      if (colorPalettes != null) {
        colorPalettes = null;
      }
      int pc = xlsxBookInfo.xlsxBookData.GetPaletteCount();
      // A workbook with no palette entries gives null and leaves colorPalettes null.
      if (pc <= 0) {
        return null;
      }
      // 64 entries are read whatever the value of pc, each parsed from hex text by hexToUint.
      colorPalettes = new Color[64];
      for (int count = 0; count < 64; count++) {
        CT_rgbColor rgb = xlsxBookInfo.xlsxBookData.GetPalette(count);
        int color = (int)XlsxShared.hexToUint(rgb.rgb.value);
        // Alpha is _MAX_FORMAT. The three colour channels are the value shifted right by
        // DC_PAPERNAMES, by 8 and by 0, each masked with _MAX_FORMAT.
        colorPalettes[count] = Color.FromArgb(_MAX_FORMAT, _MAX_FORMAT & (color >> DC_PAPERNAMES), _MAX_FORMAT & (color >> 8), _MAX_FORMAT & color);
      }
      return colorPalettes;
    }
    #endregion

    #region GetFont フォント情報の取得
    /// <summary>
    /// フォント情報の取得
    /// </summary>
    public void GetFont(int fontNo, ref string fontName, ref double fontPoint,
  			    ref int fontColor, ref int fontStyle, ref int fontULine) {
      // 利用可能チェック
      if ( !IsValid() ) {
        return;
      }
      CT_font font = xlsxBookInfo.xlsxBookData.GetFont(fontNo);
      if (font == null) {
        return;
      }
      FontKey key = font.fontKey;
      fontName  = key.name;
      fontPoint = key.attr.sz;
      // ExcelCreatorに変換
      fontColor = (int)GetColor(key.attr.col, false);
      // fontStyle is rebuilt as bit flags: 0x01 when b is nonzero, 0x02 for i, 0x04 for strike,
      // 0x08 for subscript vertAlign and 0x10 for superscript. For example, nonzero b and i give
      // 0x03.
      fontStyle = 0;
      if ( key.attr.b != 0 ) {
        fontStyle |= 0x01;
      }
      if ( key.attr.i != 0 ) {
        fontStyle |= 0x02;
      }
      if ( key.attr.strike != 0 ) {
        fontStyle |= 0x04;
      }
      if ( key.attr.vertAlign == (int)XlsxVertAlign.Subscript ) {
        fontStyle |= 0x08;
      }
      if ( key.attr.vertAlign == (int)XlsxVertAlign.Superscript ) {
        fontStyle |= 0x10;
      }
      // fontULine is written only when u is nonzero; a zero u leaves the caller's value unchanged.
      if ( key.attr.u != 0 ) {
        fontULine = key.attr.u;
      }
    }
    #endregion

    #region GetAttrCount 属性数情報の取得
    /// <summary>
    /// 属性数情報の取得
    /// </summary>
    public void GetAttrCount(ref Int32 attr, ref Int32 format, ref Int32 font) {
      // 利用可能チェック
      if ( !IsValid() ) {
        return;
      }
      // 要素数取得の戻りが負の時は0にして返す
      attr   = xlsxBookInfo.xlsxBookData.GetXfCount();
      if (attr < 0) {
        attr = 0;
      }
      format = xlsxBookInfo.xlsxBookData.GetNumFmtCount();
      if (format < 0) {
        format = 0;
      }
      font   = xlsxBookInfo.xlsxBookData.GetFontCount();
      if (font < 0) {
        font = 0;
      }
    }
    #endregion

    #region GetShapeCount 図形数の取得
    /// <summary>
    /// 図形数の取得
    /// </summary>
    public void GetShapeCount(ref Int32 count, ref Int32 pos) {
      // 利用可能チェック
      if ( !IsValid() ) {
        return;
      }
      if (xlsxBookInfo.xlsxSheetData == null) {
        SetError(ErrorNo.SheetNo);
        return; 
      }
      // 図形数はitemの数
      count = xlsxBookInfo.xlsxSheetData.GetDrawCount();
      // pos is reset to 0 together with the count; GetShapeType then advances it by one on each
      // call.
      pos = 0;
    }
    #endregion

    #region GetShapeType 図形番目の図形タイプを返す
    /// <summary>
    /// 図形番目の図形タイプを返す
    /// </summary>
    public void GetShapeType(ref Int32 shapeType, ref Int32 pos) {
      // 利用可能チェック
      if ( !IsValid() ) {
        return;
      }
      // Every shape is reported as type 0, and the only other effect is advancing pos by one.
      shapeType = 0;
      pos++;
    }
    #endregion
  }
}
