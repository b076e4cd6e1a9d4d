/*
 * Applies one style attribute or border to cell ranges of the current sheet, turns packed colour,
 * pattern and line integers into stored values, resolves theme and palette colours to RGB, and
 * creates or loads books. SetCellStyle reads the xf of the start cell from xlsxBookInfo's current
 * sheet and copies the font, fill, alignment or protection key that the attribute belongs to. It
 * changes that one attribute and passes the key to the matching xlsxSheetData setter for the whole
 * rectangle. WriteLine and WriteBox walk cellString through CellToPosition until no chained range
 * remains. CreateBook and ReadBook hold the mutex only while the zip and book data are built, then
 * select sheet 0.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

using JalvoRia.Xlsx;

namespace JalvoRia.ExcelCreator.Xlsx
{
  public partial class XlsxCore : IDisposable
  {
    /// <summary>
    /// Returns false only when the font or fill that the base xf points to cannot be found; every
    /// other case returns true, including MergeCells and Break, which change nothing. The range
    /// tests below rely on the CellStyles order: FontName..FontULine are font attributes,
    /// Pattern..BackColor are fill attributes, HorizontalAlignment..MergeCells are alignment
    /// attributes, and Locked is protection. Format needs none of these copies.
    /// </summary>
    private Boolean SetCellStyle(XlsxSheetData sheetData, int sx, int sy, int ex, int ey,
        CellStyles cellStyles, String s, double dbl, int val, XFKey xfKey)
    {

      // An end of -1 collapses the range to the start cell's column or row, e.g. sx=3, ex=-1 gives
      // columns 3..3.
      if (-1 == ex) {
        ex = sx;
      }
      if (-1 == ey) {
        ey = sy;
      }

      FontKey fontKey = null;
      FillKey fillKey = null;
      AlignmentKey alignmentKey = null;
      ProtectionKey protectionKey = null;

      // A missing cell or one with internals -1 falls back to xf index 0, so new cells inherit the
      // book's first cell format.
      int internals = 0;
      CT_c c = xlsxBookInfo.xlsxSheetData.worksheet.sheetData.SelectCell(sx, sy);
      if (c != null && c.internals != -1) {
        internals = c.internals;
      }
      // value may be null; font and fill then fall back to id 0, while alignment and protection
      // start from freshly constructed keys.
      CT_xf value = xlsxBookInfo.xlsxBookData.GetXf(internals);
      // Font属性
      if ((cellStyles >= CellStyles.FontName)
          && (cellStyles <= CellStyles.FontULine)) {
        int fontId;

        fontId = value == null ? 0 : value.xfKey.fontId;
        CT_font font = xlsxBookInfo.xlsxBookData.GetFont(fontId);
        if (font == null) {
          return false;
        }
        //色、太字、…の設定項目以外はコピー
        fontKey = new FontKey();
        // The existing font is copied first, so the new font differs from the cell's current one
        // only in the attribute set below; scheme is then forced to -1 on the copy.
        font.fontKey.CopyTo(ref fontKey);
        fontKey.attr.scheme = -1;
      }
      // 塗りつぶしパターン
      if ((cellStyles >= CellStyles.Pattern) && (cellStyles <= CellStyles.BackColor)) {
        int fillId;

        fillId = value == null ? 0 : value.xfKey.fillId;

        CT_fill fill = xlsxBookInfo.xlsxBookData.GetFill(fillId);
        if (fill == null) {
          return false;
        }
        fillKey = new FillKey();
        // As with fonts, the whole current fill is copied so a colour or pattern change keeps the
        // other fill settings.
        fill.fillKey.CopyTo(ref fillKey);
      }
      // 整列
      if ((cellStyles >= CellStyles.HorizontalAlignment) && (cellStyles <= CellStyles.MergeCells)) {
        alignmentKey = new AlignmentKey();
        if (null != value && null != value.xfKey.alignmentKey) {
          value.xfKey.alignmentKey.CopyTo(ref alignmentKey);
        }
      }
      // Protection
      if (cellStyles == CellStyles.Locked) {
        protectionKey = new ProtectionKey();
        // The existing protection is copied only when bit 0x20 of ApplyFlags is set; otherwise the
        // new key keeps its constructor defaults.
        if (null != value && 0 != (value.xfKey.ApplyFlags & 0x20)) {
          value.xfKey.protectionKey.CopyTo(ref protectionKey);
        }
      }
      // colorDefine holds the colour built by the colour cases and doubles as the swap temporary
      // in the Pattern case.
      ColorDefine colorDefine = null;

      // 設定
      switch (cellStyles) {
      case CellStyles.Format:
        // Unlike the other cases, the number format is not based on the cell's current format;
        // only formatCode is filled in.
        NumFmtKey nfk = new NumFmtKey();
        nfk.formatCode = s;
        xlsxBookInfo.xlsxSheetData.SetNumFmt(sx, sy, ex, ey, nfk);
        break;
      case CellStyles.FontName:
        fontKey.name = s;
        xlsxBookInfo.xlsxSheetData.SetFont(sx, sy, ex, ey, fontKey);
        break;
      case CellStyles.FontPoint:
        fontKey.attr.sz = dbl;
        xlsxBookInfo.xlsxSheetData.SetFont(sx, sy, ex, ey, fontKey);
        break;
      case CellStyles.FontColor:
        // val is a packed colour: when its top byte is 0x70 the low 24 bits are a palette index,
        // e.g. 0x70000005 gives indexed 5, and palette 0 becomes auto. For fonts auto stores the
        // value 0, while the fill cases store 1. Any other val is stored as an rgb value cast to
        // uint.
        colorDefine = new ColorDefine();
        if (IsIndex(val)) {
          uint indexed = GetColorPal(val);
          if (0 == indexed) {
            colorDefine.Set_auto(indexed);
          }
          else {
            colorDefine.Set_indexed(indexed);
          }
        }
        else {
          colorDefine.Set_rgb((uint)val);
        }
        fontKey.attr.col = colorDefine;
        xlsxBookInfo.xlsxSheetData.SetFont(sx, sy, ex, ey, fontKey);
        break;
      case CellStyles.FontStyle:
        // 標準の字体は全てのアトリビュートをクリアする。
        if (0 == val) {
          fontKey.attr.b = 0;
          fontKey.attr.i = 0;
          fontKey.attr.strike = 0;
          fontKey.attr.vertAlign = 0;
        }
        else {
          if (0 != (val & (int)FontStyle.Bold)) {
            fontKey.attr.b = val;
          }
          if (0 != (val & (int)FontStyle.Italic)) {
            fontKey.attr.i = val;
          }
          if (0 != (val & (int)FontStyle.Strikeout)) {
            fontKey.attr.strike = val;
          }
          if (0 != (val & (int)FontStyle.Superscript)) {
            fontKey.attr.vertAlign = ST_VerticalAlignRun.GetIndex("superscript");
          }
          if (0 != (val & (int)FontStyle.Subscript)) {
            fontKey.attr.vertAlign = ST_VerticalAlignRun.GetIndex("subscript");
          }
        }
        xlsxBookInfo.xlsxSheetData.SetFont(sx, sy, ex, ey, fontKey);
        break;
      case CellStyles.FontULine:
        fontKey.attr.u = val;
        xlsxBookInfo.xlsxSheetData.SetFont(sx, sy, ex, ey, fontKey);
        break;
      case CellStyles.Pattern:
        // パターンなしに戻すときは前景色と背景色を入れ替える。
        int ptn = GetPattern(val);
        if (ptn < 1 || ptn > 19) {
          ptn = 1;
        }
        if (fillKey.attr.patternType != 1 && ptn == 1) {
          colorDefine = fillKey.attr.fgcol;
          fillKey.attr.fgcol = fillKey.attr.bgcol;
          fillKey.attr.bgcol = colorDefine;
        }
        fillKey.attr.patternType = ptn;
        xlsxBookInfo.xlsxSheetData.SetFill(sx, sy, ex, ey, fillKey);
        break;
      case CellStyles.ForeColor:
        // With patternType 1 nothing is written, yet the method still returns true.
        if (1 != fillKey.attr.patternType) {
          colorDefine = new ColorDefine();
          if (IsIndex(val)) {
            uint indexed = GetColorPal(val);
            if (0 == indexed) {
              colorDefine.Set_auto(1u);
            }
            else {
              colorDefine.Set_indexed(indexed);
            }
          }
          else {
            colorDefine.Set_rgb((uint)val);

          }
          // For patternType 2 the new colour goes into bgcol. The old bgcol moves to fgcol, or
          // fgcol becomes indexed 65 when bgcol has no valid flags or the low 24 bits of val are
          // 0. That last test applies to rgb values too, so an rgb of 0 also selects 65.
          if (2 == fillKey.attr.patternType) {
            if (1 > fillKey.attr.bgcol.validFlgs
                || 0 == GetColorPal(val)) {
              fillKey.attr.fgcol.Set_indexed(65u);
            }
            else {
              fillKey.attr.fgcol = fillKey.attr.bgcol;
            }
            fillKey.attr.bgcol = colorDefine;
          }
          else {
            fillKey.attr.fgcol = colorDefine;
          }

          xlsxBookInfo.xlsxSheetData.SetFill(sx, sy, ex, ey, fillKey);
        }
        break;
      case CellStyles.BackColor:
        colorDefine = new ColorDefine();
        if (IsIndex(val)) {
          uint indexed = GetColorPal(val);
          if (0 == indexed) {
            colorDefine.Set_auto(1u);
          }
          else {
            colorDefine.Set_indexed(indexed);
          }
        }
        else {
          colorDefine.Set_rgb((uint)val);
        }
        // Patterns 0 to 2 are switched to "solid": the new colour becomes the foreground and the
        // old foreground moves to bgcol. Any other pattern keeps its foreground and replaces only
        // bgcol.
        if (fillKey.attr.patternType <= 2) {
          fillKey.attr.patternType = ST_PatternType.GetIndex("solid");
          fillKey.attr.bgcol = fillKey.attr.fgcol;
          fillKey.attr.fgcol = colorDefine;
        }
        else {
          fillKey.attr.bgcol = colorDefine;
        }
        xlsxBookInfo.xlsxSheetData.SetFill(sx, sy, ex, ey, fillKey);
        break;
      case CellStyles.HorizontalAlignment:
        // XlsxCore の HorizontalAlignment は、インデントは20以降での指定にしているので index() を下記のようにした。
        if (20 <= val) {
          alignmentKey.horizontal = val - 20 + 1;
        }
        else {
          alignmentKey.horizontal = ST_HorizontalAlignment.GetIndex("left");
          alignmentKey.indent = val;
        }
        xlsxBookInfo.xlsxSheetData.SetAlignment(sx, sy, ex, ey, alignmentKey);
        break;
      case CellStyles.VerticalAlignment:
        alignmentKey.vertical = val;
        xlsxBookInfo.xlsxSheetData.SetAlignment(sx, sy, ex, ey, alignmentKey);
        break;
      case CellStyles.Orientation:
        // Named Orientation values map to fixed rotations; any other val is taken as degrees.
        Orientation type = (Orientation)(val);
        switch (type) {
        case Orientation.Horizontal:
          alignmentKey.textRotation = 0;
          break;
        case Orientation.Down:
          alignmentKey.textRotation = 0xFF;
          break;
        case Orientation.Up:
          alignmentKey.textRotation = 90;
          break;
        case Orientation.Top:
          alignmentKey.textRotation = 180;
          break;
        default:
          // val below -90, from 91 to 99, or above 103 becomes 0. Negative values from -1 to -90
          // become 90 - val, e.g. -30 gives 120 and -90 gives 180. Values 0..90 and 100..103 pass
          // through unchanged.
          if (val < -90 || ((90 < val && val < 100) || 103 < val)) {
            val = 0;
          }
          else {
            if (val < 0) {
              val = Math.Abs(val - 90);
            }
          }
          alignmentKey.textRotation = val;
          break;
        }
        xlsxBookInfo.xlsxSheetData.SetAlignment(sx, sy, ex, ey, alignmentKey);
        break;
      case CellStyles.WrapText:
        // Any non-zero val turns wrapping on, e.g. 5 stores 1.
        alignmentKey.wrapText = (val == 0) ? 0 : 1;
        xlsxBookInfo.xlsxSheetData.SetAlignment(sx, sy, ex, ey, alignmentKey);
        break;
      case CellStyles.ShrinkToFit:
        alignmentKey.shrinkToFit = (val == 0) ? 0 : 1;
        xlsxBookInfo.xlsxSheetData.SetAlignment(sx, sy, ex, ey, alignmentKey);
        break;
      // MergeCells and Break write nothing; the alignment copy made for MergeCells is dropped.
      case CellStyles.MergeCells:
        break;
      case CellStyles.Break:
        break;
      case CellStyles.Locked:
        protectionKey.locked = (val == 0) ? 0 : 1;
        // valid is set so the protection element is stored even when the copy came from defaults.
        protectionKey.valid = 1;
        xlsxBookInfo.xlsxSheetData.SetProtection(sx, sy, ex, ey, protectionKey);
        break;
      }
      return true;
    }


    /// <summary>
    /// The requested edge or diagonal is drawn over every range in cellString. Each CellToPosition
    /// call parses one range and may leave the rest in setRange and a variable name in prec. Locate
    /// returns at once and keeps edges already drawn. VarPoint or Attr ends the loop. SetError is
    /// called even with NoError, which clears an earlier error.
    /// </summary>
    private void WriteLine(CellStyles cellStyles,
        BorderStyle borderStyle, int borderColor)
    {
      if (!IsValid()) {
        return;
      }
      if (xlsxBookInfo.xlsxSheetData == null) {
        SetError(ErrorNo.SheetNo);
        return;
      }
      String range = cellString;
      String setRange = "";
      String prec = "";
      ErrorNo errno = ErrorNo.NoError;
      bool rc = false;

      // The border colour uses the same packing as cell colours, with auto storing 0. styleNo is
      // the top byte of borderStyle plus 1, e.g. 0x02000000 gives 3.
      BorderDefine atr = new BorderDefine();
      if (IsIndex(borderColor)) {
        uint indexed = GetColorPal(borderColor);
        if (0 == indexed) {
          atr.col.Set_auto(indexed);
        }
        else {
          atr.col.Set_indexed(indexed);
        }
      }
      else {
        atr.col.Set_rgb((uint)borderColor);
      }
      atr.styleNo = GetLineType((int)borderStyle) + 1;
      // The first pass parses cellString and later passes parse the remainder that CellToPosition
      // returned.
      do {
        if (!String.IsNullOrEmpty(setRange)) {
          range = setRange;
        }
        Rectangle rec = CellToPosition(xlsxBookInfo.xlsxBookData, range, ref setRange, ref prec);
        // Width and Height are used as end column and end row; -1 means no end cell was given, so
        // the end is set to the start cell.
        if (rec.Height == -1) {
          rec.Height = rec.Y;
        }
        if (rec.Width == -1) {
          rec.Width = rec.X;
        }
        // For a variable name, GetVarIndexPosition gives the first definition index and a count.
        // Each definition's offset is added to rec.X and rec.Y, and the line is drawn on that
        // single cell. The first failing call stops the inner loop, and prec is cleared so the
        // next pass does not reuse it.
        if (!String.IsNullOrEmpty(prec)) {
          Int32 nameIndex = -1;
          Int32 nameCount = -1;
          rc = xlsxBookInfo.xlsxSheetData.GetVarIndexPosition(prec, ref nameIndex, ref nameCount);
          if (rc) {
            for (int i = 0; i < nameCount; i++) {
              XlsxVarNameDef varName = xlsxBookInfo.xlsxSheetData.GetVarNameDef(nameIndex + i);
              if ((0 != varName.txtBoxId) && (null != varName.txBody)) {
                // txBody が テキストボックス用の名前情報であるためスキップ。
                continue;
              }
              Int32 sx = rec.X + varName.sx;
              Int32 sy = rec.Y + varName.sy;
              switch (cellStyles) {
              case CellStyles.LineRight:
                rc = xlsxBookInfo.xlsxSheetData.RightLine(sx, sy, sx, sy, atr);
                break;
              case CellStyles.LineLeft:
                rc = xlsxBookInfo.xlsxSheetData.LeftLine(sx, sy, sx, sy, atr);
                break;
              case CellStyles.LineTop:
                rc = xlsxBookInfo.xlsxSheetData.OverLine(sx, sy, sx, sy, atr);
                break;
              case CellStyles.LineBottom:
                rc = xlsxBookInfo.xlsxSheetData.UnderLine(sx, sy, sx, sy, atr);
                break;
              case CellStyles.LineRightUp:
                rc = xlsxBookInfo.xlsxSheetData.DiagLine(sx, sy, sx, sy, atr, (int)DiagBorderDef.DiagUp);
                break;
              case CellStyles.LineLeftUp:
                rc = xlsxBookInfo.xlsxSheetData.DiagLine(sx, sy, sx, sy, atr, (int)DiagBorderDef.DiagDown);
                break;
              }
              if (!rc) {
                break;
              }
            }
          }
          if (!rc) {
            errno = ErrorNo.VarPoint;
          }
          prec = "";
        }
        else {
          // Only the start cell is checked against -1 and the sheet limits before drawing.
          if ((rec.X == -1) || (rec.Y == -1) || (rec.X > _MAX_COLUMN) || (rec.Y > _MAX_ROW)) {
            SetError(ErrorNo.Locate);
            return;
          }
          switch (cellStyles) {
          case CellStyles.LineRight:
            rc = xlsxBookInfo.xlsxSheetData.RightLine(rec.X, rec.Y, rec.Width, rec.Height, atr);
            break;
          case CellStyles.LineLeft:
            rc = xlsxBookInfo.xlsxSheetData.LeftLine(rec.X, rec.Y, rec.Width, rec.Height, atr);
            break;
          case CellStyles.LineTop:
            rc = xlsxBookInfo.xlsxSheetData.OverLine(rec.X, rec.Y, rec.Width, rec.Height, atr);
            break;
          case CellStyles.LineBottom:
            rc = xlsxBookInfo.xlsxSheetData.UnderLine(rec.X, rec.Y, rec.Width, rec.Height, atr);
            break;
          case CellStyles.LineRightUp:
            rc = xlsxBookInfo.xlsxSheetData.DiagLine(rec.X, rec.Y, rec.Width, rec.Height, atr, (int)DiagBorderDef.DiagUp);
            break;
          case CellStyles.LineLeftUp:
            rc = xlsxBookInfo.xlsxSheetData.DiagLine(rec.X, rec.Y, rec.Width, rec.Height, atr, (int)DiagBorderDef.DiagDown);
            break;

          }
          if (!rc) {
            errno = ErrorNo.Attr;
          }
        }
      } while (!String.IsNullOrEmpty(setRange) && errno == ErrorNo.NoError);
      SetError(errno);
    }

    /// <summary>
    /// This follows the same range loop as WriteLine, but boxType picks which edges are drawn. All
    /// uses LtcLine and every unlisted value draws through BoxLine. The -1 end fix-up is done only
    /// in the direct-range branch, because the name branch uses rec.X and rec.Y alone.
    /// </summary>
    private void WriteBox(
        BorderStyle borderStyle, BoxType boxType, int borderColor)
    {
      if (!IsValid()) {
        return;
      }
      if (xlsxBookInfo.xlsxSheetData == null) {
        SetError(ErrorNo.SheetNo);
        return;
      }
      String range = cellString;
      String setRange = "";
      String prec = "";
      ErrorNo errno = ErrorNo.NoError;
      bool rc = false;

      BorderDefine atr = new BorderDefine();
      if (IsIndex(borderColor)) {
        uint indexed = GetColorPal(borderColor);
        if (0 == indexed) {
          atr.col.Set_auto(indexed);
        }
        else {
          atr.col.Set_indexed(indexed);
        }
      }
      else {
        atr.col.Set_rgb((uint)borderColor);
      }
      // Same packed colour and line style conversion as in WriteLine, e.g. a style value of
      // 0x01000000 gives styleNo 2.
      atr.styleNo = GetLineType((int)borderStyle) + 1;
      do {
        if (!String.IsNullOrEmpty(setRange)) {
          range = setRange;
        }
        Rectangle rec = CellToPosition(xlsxBookInfo.xlsxBookData, range, ref setRange, ref prec);
        if (!String.IsNullOrEmpty(prec)) {
          Int32 nameIndex = -1;
          Int32 nameCount = -1;
          rc = xlsxBookInfo.xlsxSheetData.GetVarIndexPosition(prec, ref nameIndex, ref nameCount);
          if (rc) {
            for (int i = 0; i < nameCount; i++) {
              XlsxVarNameDef varName = xlsxBookInfo.xlsxSheetData.GetVarNameDef(nameIndex + i);
              if ((0 != varName.txtBoxId) && (null != varName.txBody)) {
                // txBody が テキストボックス用の名前情報。
                continue;
              }
              Int32 sx = rec.X + varName.sx;
              Int32 sy = rec.Y + varName.sy;
              switch (boxType) {
              case BoxType.All:
                rc = xlsxBookInfo.xlsxSheetData.LtcLine(sx, sy, sx, sy, atr);
                break;
              case BoxType.Over:
                rc = xlsxBookInfo.xlsxSheetData.OverLine(sx, sy, sx, sy, atr);
                break;
              case BoxType.Under:
                rc = xlsxBookInfo.xlsxSheetData.UnderLine(sx, sy, sx, sy, atr);
                break;
              case BoxType.Left:
                rc = xlsxBookInfo.xlsxSheetData.LeftLine(sx, sy, sx, sy, atr);
                break;
              case BoxType.Right:
                rc = xlsxBookInfo.xlsxSheetData.RightLine(sx, sy, sx, sy, atr);
                break;
              default:
                rc = xlsxBookInfo.xlsxSheetData.BoxLine(sx, sy, sx, sy, atr);
                break;
              }
              if (!rc) {
                break;
              }
            }
          }
          // Any failed definition, or a name that cannot be found, is reported as VarPoint and
          // ends the outer loop.
          if (!rc) {
            errno = ErrorNo.VarPoint;
          }
          prec = "";
        }
        else {
          if (rec.Height == -1) {
            rec.Height = rec.Y;
          }
          if (rec.Width == -1) {
            rec.Width = rec.X;
          }
          if ((rec.X == -1) || (rec.Y == -1) || (rec.X > _MAX_COLUMN) || (rec.Y > _MAX_ROW)) {
            SetError(ErrorNo.Locate);
            return;
          }
          switch (boxType) {
          case BoxType.All:
            rc = xlsxBookInfo.xlsxSheetData.LtcLine(rec.X, rec.Y, rec.Width, rec.Height, atr);
            break;
          case BoxType.Over:
            rc = xlsxBookInfo.xlsxSheetData.OverLine(rec.X, rec.Y, rec.Width, rec.Height, atr);
            break;
          case BoxType.Under:
            rc = xlsxBookInfo.xlsxSheetData.UnderLine(rec.X, rec.Y, rec.Width, rec.Height, atr);
            break;
          case BoxType.Left:
            rc = xlsxBookInfo.xlsxSheetData.LeftLine(rec.X, rec.Y, rec.Width, rec.Height, atr);
            break;
          case BoxType.Right:
            rc = xlsxBookInfo.xlsxSheetData.RightLine(rec.X, rec.Y, rec.Width, rec.Height, atr);
            break;
          default:
            rc = xlsxBookInfo.xlsxSheetData.BoxLine(rec.X, rec.Y, rec.Width, rec.Height, atr);
            break;
          }
          if (!rc) {
            errno = ErrorNo.Attr;
          }
        }
      } while (!String.IsNullOrEmpty(setRange) && errno == ErrorNo.NoError);
      SetError(errno);
    }

    private int GetLineType(int val)
    {
      // The arithmetic shift keeps the sign, so a value with bit 31 set yields a negative line
      // type.
      return (val >> 24);
    }

    public uint GetColorPal(int val)
    {
      // Keeps the low 24 bits, e.g. 0x70000012 gives 0x12.
      return (uint)(val & 0xffffff);
    }

    private int GetPattern(int val)
    {
      // Masking with 0x7f drops the sign bit, so the result always lies in 0..127.
      return ((val >> 24) & 0x7f);
    }

    public bool IsIndex(int val)
    {
      // The top byte must be exactly 0x70; because the shift keeps the sign, values with bit 31
      // set never match.
      if ((val >> 24) == 0x70) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// validFlgs is tested in priority order: bits 3 or 4 select the theme colour, bit 2 the rgb
    /// value, and bit 0 the palette index, with index 0 replaced by 64. Otherwise palette 65 is
    /// used for foregrounds and 64 for the rest. The bit 1 branch and the final branch return the
    /// same value. The bytes of the stored colour are passed to Tools.RGB in reverse order.
    /// </summary>
    private uint GetColor(ColorDefine colorDefine, bool isFG = false)
    {
      if ((0 != (colorDefine.validFlgs & (1 << 3))) ||
        (0 != (colorDefine.validFlgs & (1 << 4)))) {
        // テーマ指定
        int color = GetThemeSchemeColorFromThemeNo((int)colorDefine.theme);
        if (colorDefine.tint != 0) {
          // Positive tint fills lumMod and negative tint fills lumOff, each scaled to thousandths
          // and rounded by Round9. The one that is set is subtracted from 100000. For example, a
          // lumMod of 40000 gives lumOff 60000. The call below then receives 60000 as its lumMod
          // and 40000 as its lumOff.
          int lumMod = colorDefine.tint > 0 ? Tools.Round9((int)(colorDefine.tint * 1000), 10)
                                            * 1000 : 0;
          int lumOff = colorDefine.tint < 0 ? Tools.Round9((int)(colorDefine.tint * -1000), 10)
                                            * 1000 : 0;
          if (lumOff == 0) {
            lumOff = 100000 - lumMod;
          }
          else {
            lumOff = 100000 - lumOff;
          }
          return GetSchemeColor(Tools.GetColorRGB(color), lumOff, lumMod);
        }
        byte B = (byte)((color >> 16) & 0xFF);
        byte G = (byte)((color >> 8) & 0xFF);
        byte R = (byte)(color & 0xFF);
        return Tools.RGB(B, G, R);
      }
      if (0 != (colorDefine.validFlgs & (1 << 2))) {
        // カラー指定
        byte B = (byte)((colorDefine.rgb >> 16) & 0xFF);
        byte G = (byte)((colorDefine.rgb >> 8) & 0xFF);
        byte R = (byte)(colorDefine.rgb & 0xFF);
        return Tools.RGB(B, G, R);
      }
      if (0 != (colorDefine.validFlgs & (1 << 0))) {
        // インデックス指定
        var index = colorDefine.indexed != 0 ? colorDefine.indexed : 64u;
        return GetPalette((int)index);
      }
      // 白（自動)
      if (0 != (colorDefine.validFlgs & (1 << 1))) {
        int index = isFG ? 65 : 64;
        return GetPalette(index);
      }
      else {
        int index = isFG ? 65 : 64;
        return GetPalette(index);
      }
    }

    private int GetThemeSchemeColorFromThemeNo(int themeNo)
    {
      // Theme numbers are shifted by one to reach the scheme index, e.g. theme 0 gives index 1,
      // which is a system colour. Negative numbers give -1.
      if (themeNo < 0) return -1;
      // テーマ番号=> themeSchemeColorVal or ST_SchemeColorVal のインデックスに変換
      return GetThemeSchemeColorFromIndex(themeNo + 1);
    }

    private int GetThemeSchemeColorFromIndex(int index)
    {
      // Indexes 1, 2, 13 and 14 come from ST_SchemeColorVal's fixed colours; other valid indexes
      // are read from the book's theme colours; out-of-range ones give -1.
      if (index < 0 || index >= ST_SchemeColorVal.GetCount()) return -1;
      if (this.IsSysColorIndex(index)) {
        // システムカラー
        return ST_SchemeColorVal.GetColorFromIndex(index);
      }
      return this.xlsxBookInfo.xlsxBookData.themeSchemeColorVal[index];
    }

    private bool IsSysColorIndex(int color)
    {
      switch (color) {
      case 1:
      case 2:
      case 13:
      case 14:
        return true;
      }
      return false;
    }

    // 配色に指定のある色を overlap に合わせた値に変換
    private uint GetSchemeColor(int schemeColor, int lumMod, int lumOff)
    {
      // Forwards with shade 0, so the shaded white case below is reached only through direct
      // callers of the four-argument overload.
      return GetSchemeColor(schemeColor, lumMod, lumOff, 0);
    }

    private uint GetSchemeColor(int schemeColor, int lumMod, int lumOff, int shade)
    {
      // Two scheme colours get fixed results: 0xE1ECEE uses a table keyed by lumMod in
      // thousandths, and white with shade 50000 gives 0xBCBCBC.
      switch (schemeColor) {
      case 0xE1ECEE:
        switch (lumMod / 1000) {
        case 10:
          return Tools.RGB(0x1D, 0x1B, 0x11);
        case 25:
          return Tools.RGB(0x4A, 0x45, 0x2A);
        case 50:
          return Tools.RGB(0x94, 0x8B, 0x54);
        case 75:
          return Tools.RGB(0xC5, 0xBE, 0x97);
        case 90:
          return Tools.RGB(0xDD, 0xD9, 0xC3);
        default:
          return Tools.RGB(0xEE, 0xEC, 0xE1);
        }
      case 0xFFFFFF:
        if (50000 == shade) {
          return Tools.RGB(0xBC, 0xBC, 0xBC);
        }
        break;
      }
      // With lumMod 0 the colour is returned unchanged. A non-zero lumOff lightens each channel
      // toward 255 by lumOff percent. Otherwise each channel keeps lumMod percent, e.g. lumMod
      // 75000 with R=200 gives 200 - 200*25/100 = 150.
      if (lumMod != 0) {
        lumMod = lumMod == 0 ? 0 : lumMod / 1000;
        lumOff = lumOff == 0 ? 0 : lumOff / 1000;
        byte R = (byte)((uint)schemeColor & 0xFF);
        byte G = (byte)((uint)(schemeColor >> 8) & 0xFF);
        byte B = (byte)((uint)(schemeColor >> 16) & 0xFF);
        if (lumOff != 0) {
          R = (byte)(Tools.Round9((0xFF - R) * lumOff, 100) + R);
          G = (byte)(Tools.Round9((0xFF - G) * lumOff, 100) + G);
          B = (byte)(Tools.Round9((0xFF - B) * lumOff, 100) + B);
          return Tools.RGB(R, G, B);
        }
        else {
          R = (byte)(R - ((R * (100 - lumMod)) / 100));
          G = (byte)(G - ((G * (100 - lumMod)) / 100));
          B = (byte)(B - ((B * (100 - lumMod)) / 100));
          return Tools.RGB(R, G, B);
        }
      }
      return (uint)schemeColor;
    }

    public uint GetPalette(int index)
    {
      // 65 is white. Any index outside 0..63, including 64, is black.
      if (index == 65) {
        return Tools.RGB(255, 255, 255);
      }
      if (index < 0 || index >= 64) {
        return Tools.RGB(0, 0, 0);
      }
      if (colorPalettes != null) {
        // ToArgb packs alpha, red, green and blue from high to low byte. Red and blue are swapped
        // and alpha is dropped, e.g. 0xFF102030 becomes 0x302010.
        uint color = (uint)colorPalettes[index].ToArgb();
        return (((color >> 16) & 0xFF) | (color & 0xFF00) | ((color << 16) & 0xFF0000));
      }
      else {
        // Without a custom palette the default palette colour for the index is used.
        return Tools.GetDefaultPaletteRGB(index);
      }
    }

    private string GetTemporaryFileName()
    {
      string cache_file_name = "";
      // With a temporaryPath a random .tmp name is made there; otherwise Path.GetTempFileName
      // creates an empty file in the system temp folder and returns its path.
      if (!String.IsNullOrEmpty(temporaryPath)) {
        Tools.GetRandomFileName(temporaryPath, "", "tmp", out cache_file_name);
      }
      else {
        cache_file_name = Path.GetTempFileName();
      }
      return cache_file_name;
    }

    internal void SetError(ErrorNo err)
    {
      // Negative codes are stored as their positive value, e.g. -5 is stored as 5. Each call
      // replaces the previous error.
      errorNo = (int)err < 0 ? (ErrorNo)(-(int)err) : err;
    }

    // Excelと併用の場合は、同様にこのMUTEXを取得することにする。
    private Boolean MutexSet(uint milliseconds)
    {
      // A waitTimeout of int.MaxValue or more turns locking off: both this method and MutexReset
      // then report success without touching the mutex. The timeout tested here is the field, not
      // the milliseconds argument.
      if (waitTimeout >= int.MaxValue) {
        return true;
      }
      try {
        // An invalid handle, or a null mutex caught as NullReferenceException, counts as failure
        // to acquire.
        if (mutex.SafeWaitHandle.IsInvalid) {
          return false;
        }
        // TimeSpan counts 100 ns ticks, so each millisecond is 10000 ticks; the long factor 10000L
        // keeps large timeouts from overflowing.
        return mutex.WaitOne(new TimeSpan(milliseconds * 10000L), false);
      }
      catch (NullReferenceException) {
        return false;
      }
    }

    private Boolean MutexReset()
    {
      // Mirrors MutexSet: with locking off nothing is released, and an invalid or null mutex
      // returns false.
      if (waitTimeout >= int.MaxValue) {
        return true;
      }
      try {
        if (mutex.SafeWaitHandle.IsInvalid) {
          return false;
        }
        mutex.ReleaseMutex();
      }
      catch (NullReferenceException) {
        return false;
      }
      return true;
    }

    private int CreateBook(String fileName, Int32 sheetMax, xlsxVersion fileVersion, ref XlsxBookInfo bookInfo)
    {
      // A null bookInfo returns -1 without recording an error.
      if (null == bookInfo) {
        return -1;
      }
      // Any open book is closed and state re-initialised before the parameters are checked, so a
      // bad file name still discards the previous book.
      if (bookInfo.openMode != OpenMode.NotOpen) {
        CloseBook(false, bookInfo);
      }

      Initialize(true);

      // パラメータ判定
      if (String.IsNullOrEmpty(fileName)) {
        SetError(ErrorNo.InvalidFileName);
        return -1;
      }
      // Names longer than 516 characters are rejected; a sheet count of zero or less becomes 3.
      if (fileName.Length > 516) {
        SetError(ErrorNo.MaxFileName);
        return -1;
      }
      if (sheetMax <= 0) {
        sheetMax = 3; /*　初期値設定 */
      }
      if (!MutexSet(waitTimeout)) {
        SetError(ErrorNo.Mutex);
        return -1;
      }
      bookInfo.xlsxZip = new XlsxZip();
      bookInfo.xlsxBookData = new XlsxBookData();
      bookInfo.xlsxZip.streamMode = streamMode;
      bookInfo.xlsxZip.temporaryPath = temporaryPath;

      try {
        // Each failure path releases the mutex, records NotOpen and clears bookInfo through
        // TermBookInfo, so no partly built book remains.
        if (!bookInfo.xlsxZip.CreateXmlx((int)fileVersion)) {
          MutexReset();
          SetError(ErrorNo.NotOpen);
          TermBookInfo(bookInfo);
          return -1;
        }
        // A negative fileVersion marks the book data as strict.
        if (fileVersion < 0) {
          bookInfo.xlsxBookData.isStrict = true;
        }
        if (!bookInfo.xlsxBookData.GetElementData(bookInfo.xlsxZip)) {
          MutexReset();
          SetError(ErrorNo.NotOpen);
          TermBookInfo(bookInfo);
          return -1;
        }
        for (int i = 0; i < sheetMax; i++) {
          bookInfo.xlsxBookData.CreateNewSheet(null, -1, null);
        }
      }
      catch {
        MutexReset();
        SetError(ErrorNo.NotOpen);
        TermBookInfo(bookInfo);
        return -1;
      }
      MutexReset();
      // fileName is only remembered here; CreateXmlx does not receive it.
      bookInfo.fileName = fileName;
      bookInfo.openMode = OpenMode.Create;
      bookInfo.xlsxSheetData = bookInfo.xlsxBookData.SelectSheet(0);
      return 0;
    }

    private int ReadBook(String fileName, ref XlsxBookInfo bookInfo)
    {
      // Same order as CreateBook: close the previous book, re-initialise, validate the name, then
      // build under the mutex.
      if (null == bookInfo) {
        return -1;
      }
      if (bookInfo.openMode != OpenMode.NotOpen) {
        CloseBook(false, bookInfo);
      }

      Initialize(true);

      // パラメータ判定
      if (String.IsNullOrEmpty(fileName)) {
        SetError(ErrorNo.InvalidFileName);
        return -1;
      }
      if (fileName.Length > 516) {
        SetError(ErrorNo.MaxFileName);
        return -1;
      }
      if (!MutexSet(waitTimeout)) {
        SetError(ErrorNo.Mutex);
        return -1;
      }
      bookInfo.xlsxZip = new XlsxZip();
      bookInfo.xlsxBookData = new XlsxBookData();
      bookInfo.xlsxZip.streamMode = streamMode;
      bookInfo.xlsxZip.temporaryPath = temporaryPath;

      try {
        if (!bookInfo.xlsxZip.LoadXmlx(fileName, null)) {
          MutexReset();
          SetError(ErrorNo.NotOpen);
          TermBookInfo(bookInfo);
          return -1;
        }
        // clearVarNameFlg is passed on so the element reader can handle variable names while
        // loading.
        if (!bookInfo.xlsxBookData.GetElementData(bookInfo.xlsxZip, clearVarNameFlg)) {
          MutexReset();
          SetError(ErrorNo.NotOpen);
          TermBookInfo(bookInfo);
          return -1;
        }
      }
      catch {
        MutexReset();
        SetError(ErrorNo.NotOpen);
        TermBookInfo(bookInfo);
        return -1;
      }
      MutexReset();
      // After the mutex is released, the default font size is taken from font 0 when it exists,
      // and the default column width is derived before sheet 0 is selected.
      CT_font fontData = bookInfo.xlsxBookData.GetFont(0);
      if (fontData != null) {
        FontKey fontAttributes = fontData.fontKey;
        bookInfo.defaultFontPoint = fontAttributes.attr.sz;
      }
      SetDefaultWidth(bookInfo);
      bookInfo.fileName = fileName;
      bookInfo.openMode = OpenMode.Read;
      bookInfo.xlsxSheetData = bookInfo.xlsxBookData.SelectSheet(0);
      return 0;
    }

  }
}
