// Public enums of JalvoRia.ExcelCreator and JalvoRia.Xlsx. The values follow the casts and bit
// tests in the code that reads them (XlsxCore.8 SetCellStyle, CT_border, XFKey, Crypt ...).
using System;

namespace JalvoRia.ExcelCreator
{
    /// <summary>
    /// エラー番号。NoError 以外の名前は Properties.Resources のメッセージ名と同じ。
    /// </summary>
    public enum ErrorNo
    {
        /// <summary>
        /// Values are explicit and consecutive from 0 to 42, then jump to 50 for Memory, so adding
        /// or reordering names cannot shift an existing number.
        /// </summary>
        NoError = 0,
        Action = 1, Attr = 2, CannotOpen = 3, Clear = 4, ComboFile = 5, Copy = 6, Create = 7,
        DataKind = 8, Delete = 9, Document = 10, DupOpen = 11, EmbedFile = 12, EndOfData = 13,
        ErrorValue = 14, FileHandle = 15, Function = 16, Insert = 17, Internal = 18,
        InternalMemory = 19, InvalidFileName = 20, Length = 21, Locate = 22, MaxFileName = 23,
        Mutex = 24, NotOpen = 25, NotSheet = 26, NotVariable = 27, Paste = 28, Protect = 29,
        SaveAbort = 30, SaveDelete = 31,
        /// <summary>32: CT_colBreaks.SetBreak の範囲外</summary>
        Param = 32,
        SaveStream = 33, SheetNo = 34,
        /// <summary>35: CT_colBreaks.SetBreak で削除する改ページがない</summary>
        NoData = 35,
        Stream = 36, TempCreate = 37,
        /// <summary>38: CT_colBreaks.SetBreak で改ページが 1024 を超える</summary>
        BreakCount = 38,
        TempOpen = 39, VarPoint = 40, Version = 41, Write = 42,
        /// <summary>50: CT_worksheet.SetColBreak/SetRowBreak で要素を作れない</summary>
        Memory = 50
    }

    /// <summary>Memory（既定）はシートのセルをメモリに、File は一時ファイルに持つ</summary>
    public enum StreamMode { Memory = 0, File, NotDefined }

    /// <summary>
    /// 色。上位バイト 0x70 はパレット番号（下位24ビット）を表し、0 は自動。
    /// </summary>
    public enum xlColor { Auto = 0x70000000 }

    /// <summary>
    /// 罫線の種類。上位バイト + 1 が ST_BorderStyle の番号。
    /// </summary>
    public enum BorderStyle
    {
        /// <summary>
        /// None is 0. Every other style keeps its number in the top byte with zeros below it;
        /// Medium is 0x02000000, top byte 2.
        /// </summary>
        None = 0,
        Thin = 0x01000000, Medium = 0x02000000, Dashed = 0x03000000, Dotted = 0x04000000,
        Thick = 0x05000000, Double = 0x06000000, Hair = 0x07000000, MediumDashed = 0x08000000,
        DashDot = 0x09000000, MediumDashDot = 0x0A000000, DashDotDot = 0x0B000000,
        MediumDashDotDot = 0x0C000000, SlantDashDot = 0x0D000000
    }

    /// <summary>
    /// No explicit values, so Over is 0 through All at 4; the designer's BoxType copies these.
    /// </summary>
    public enum BoxType { Over, Under, Left, Right, All }

    /// <summary>
    /// Each style owns one bit, so they combine: Bold with Underline is 5, and Italic with
    /// Subscript is 34.
    /// </summary>
    [Flags]
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, Underline = 4, Strikeout = 8, Superscript = 16, Subscript = 32 }

    /// <summary>下線（ST_UnderlineValues の番号）</summary>
    public enum FontULine { Normal = 0, Single, Double, SingleAccounting, DoubleAccounting }

    /// <summary>
    /// 横位置。20 未満は左寄せのインデント、20 以降が ST_HorizontalAlignment の番号 - 1 + 20。
    /// </summary>
    public enum HorizontalAlignment { General = 20, Left, Center, Right, Fill, Justify, CenterContinuous, Distributed }

    /// <summary>縦位置（ST_VerticalAlignment の番号）</summary>
    public enum VerticalAlignment { Top = 1, Center, Bottom, Justify, Distributed }

    /// <summary>文字の向き。角度 -90..103 と重ならない値。</summary>
    public enum Orientation { Horizontal = 1000, Up, Down, Top }

    /// <summary>模様。上位バイトが ST_PatternType の番号。</summary>
    public enum Pattern
    {
        /// <summary>
        /// None starts at 0x01000000, which leaves 0 free; the designer uses that 0 for its not-set
        /// value.
        /// </summary>
        None = 0x01000000, Solid = 0x02000000, MediumGray = 0x03000000, DarkGray = 0x04000000,
        LightGray = 0x05000000, DarkHorizontal = 0x06000000, DarkVertical = 0x07000000,
        DarkDown = 0x08000000, DarkUp = 0x09000000, DarkGrid = 0x0A000000, DarkTrellis = 0x0B000000,
        LightHorizontal = 0x0C000000, LightVertical = 0x0D000000, LightDown = 0x0E000000,
        LightUp = 0x0F000000, LightGrid = 0x10000000, LightTrellis = 0x11000000,
        Gray125 = 0x12000000, Gray0625 = 0x13000000
    }

    /// <summary>用紙の向き（ST_Orientation の番号）</summary>
    public enum PageOrientation { Landscape = 0, Portrait = 2 }

    /// <summary>
    /// DownThenOver is 0 and OverThenDown is 1.
    /// </summary>
    public enum PageOrder { DownThenOver = 0, OverThenDown }

    /// <summary>
    /// Insert is 0 and Overwrite is 1.
    /// </summary>
    public enum VarInsertMode { Insert = 0, Overwrite }

    public enum HeaderFooterMode { Normal = 0, Differ }

    /// <summary>
    /// Only the bits 4, 8, 16 and 32 are defined, and no member uses the values 1 or 2. Print with
    /// Copy is 20.
    /// </summary>
    [Flags]
    public enum PdfPermit { None = 0, Print = 4, Modify = 8, Copy = 16, Annotate = 32 }

    /// <summary>
    /// セル属性の種類。Font*, Pattern..BackColor, HorizontalAlignment..MergeCells は範囲で判定される。
    /// </summary>
    public enum CellStyles
    {
        /// <summary>
        /// No explicit values, so Format is 0, the Font group is 1 to 5, Pattern to BackColor is 6
        /// to 8, and HorizontalAlignment to MergeCells is 9 to 14. Because the groups are tested by
        /// range, a member added inside or between them changes which group a value falls in.
        /// </summary>
        Format,
        FontName, FontPoint, FontColor, FontStyle, FontULine,
        Pattern, ForeColor, BackColor,
        HorizontalAlignment, VerticalAlignment, Orientation, WrapText, ShrinkToFit, MergeCells,
        Break, Locked,
        LineTop, LineBottom, LineLeft, LineRight, LineLeftUp, LineRightUp
    }

    /// <summary>図形の線種（下位4ビット）</summary>
    public enum LineStyle
    {
        /// <summary>
        /// Solid through Triple run from 0 to 11, which fits in four bits. NoFill is -1, which has
        /// every bit set.
        /// </summary>
        Solid = 0, Dotted, RounDotted, BDotChain, BDotDotChain, RBDotChain, RBDotDotChain, RConDotChain,
        Double, ThickThin, ThinThick, Triple,
        NoFill = -1
    }

    /// <summary>矢印（ST_LineEndTypes の番号）</summary>
    public enum ArrowType { None = 0, Triangle, Stealth, Diamond, Oval, Arrow }

    /// <summary>縦書き（ST_TextVerticalType の番号）</summary>
    public enum TextVertical { Normal = 0, EaVert, Horz, MongolianVert, Vert, Vert270, WordArtVert, WordArtVertRtl }

    [Flags]
    public enum TextBoxFontStyle { Normal = 0, Bold = 1, Italic = 2 }

    /// <summary>テキストの縦位置（ST_TextAnchoringType の番号）</summary>
    public enum TextAnchor { Top = 1, Center, Bottom, Justify, Distributed }

    /// <summary>テキストの横位置（ST_TextAlignType の番号）</summary>
    public enum TextAlign { Center = 1, Distributed, Justify, JustLow, Left, Right, ThaiDistributed }

    /// <summary>図形の種類（ST_ShapeType の番号）</summary>
    public enum xlsxShapeType { Line = 1, LineInv, Triangle, RtTriangle, Rect, Diamond }

    /// <summary>
    /// Declaration order gives Millimeter 0 through Character 6.
    /// </summary>
    public enum ScaleMode { Millimeter, Centimeter, Inch, Pixel, Point, Twip, Character }

    /// <summary>
    /// AUTO is 0, the value of a default-initialised ImageType field.
    /// </summary>
    public enum ImageType { AUTO, BMP, GIF, JPEG, PNG }

    public enum PdfEncryptionType { None = 0, Acrobat6_RC4_128 }

    public enum DocType { Html4, Html5 }

    public enum ExcelFileType { xls, xlsx }

    /// <summary>
    /// NotOpen is 0, so a field of this type reads as NotOpen until it is assigned.
    /// </summary>
    public enum OpenMode { NotOpen = 0, Create, FileOpen, Read, TemporartyOpen }

    public enum CellMode { Cell, Pos }

    /// <summary>
    /// All is 0, the default value of the type.
    /// </summary>
    public enum CellClearMode { All, Value, Attr, CellValue }

    public enum MaxEndPoint { EndPoint, MaxPoint, Exclude }

    /// <summary>
    /// Horz and Vert are separate bits, and both together give 3.
    /// </summary>
    [Flags]
    public enum PageCenter { None = 0, Horz = 1, Vert = 2 }

    /// <summary>用紙サイズ（SpreadsheetML の paperSize 番号）</summary>
    public enum PaperSize { XlLetter = 1, XlA3 = 8, XlA4 = 9, XlA5 = 11, XlB4 = 12, XlB5 = 13 }

    /// <summary>
    /// Normal is 0, FirstPage 1 and EvenPage 2.
    /// </summary>
    public enum HeaderFooterType { Normal, FirstPage, EvenPage }

    public enum ProgressType { File, Page }

    /// <summary>
    /// Default is 0, so an unset mode reads as Default.
    /// </summary>
    public enum DoubleCellValueMode { Default = 0, G17 }

    /// <summary>斜線（CT_border の diagonal ビット：1 = diagonalDown, 2 = diagonalUp）</summary>
    public enum DiagBorderDef { DiagDown = 1, DiagUp = 2 }

    /// <summary>
    /// Same bit values as Bold and Italic in FontStyle, so those two bits mean the same in either
    /// enum.
    /// </summary>
    [Flags]
    public enum FONTSTYLE { font_Bold = 1, font_Italic = 2 }

    /// <summary>上付き・下付き（ST_VerticalAlignRun の番号）</summary>
    public enum XlsxVertAlign { Baseline = 1, Superscript, Subscript }

    /// <summary>エラー値の種類（XlsxCellValue.lVal と比べるので int 定数）</summary>
    public static class XlsxErrorType
    {
        /// <summary>
        /// The error codes all sit below 0x100, while ERR_FALSE and ERR_TRUE use 0x100 and 0x101,
        /// so a boolean stored in lVal never equals an error code.
        /// </summary>
        public const int ERR_NULL = 0x00;
        public const int ERR_DIV0 = 0x07;
        public const int ERR_VALUE = 0x0F;
        public const int ERR_REF = 0x17;
        public const int ERR_NAME = 0x1D;
        public const int ERR_NUM = 0x24;
        public const int ERR_NA = 0x2A;
        public const int ERR_TRUE = 0x101;
        public const int ERR_FALSE = 0x100;
    }

    /// <summary>FormatCellData のデータ種類（Cell.FormattedString の kind：1 文字列、2 実数、3 その他の数値）</summary>
    public enum XcAttribute { Data = 0, String = 1, Decimal = 2, Number = 3 }

    /// <summary>BorderKey.pos の添字</summary>
    public enum XlsXlayout { Left = 0, Rigiht, Top, Bottom, Dnone }

    /// <summary>入力規則の種類（ST_DataValidationType の番号）</summary>
    public enum DataValidationType { None = 0, Number, Decimal, List, Date, Time, Text, Custom }

    /// <summary>入力規則の演算子（ST_DataValidationOperatorType の番号）</summary>
    public enum DataValidationOperator { Between = 0, NotBetween, Equal, NotEqual, GreaterThan, LessThan, GreaterThanOrEqual, LessThanOrEqual }

    /// <summary>セル値の種類</summary>
    public enum XlsxCellValueType
    {
        /// <summary>
        /// No explicit values: None is 0 and each following name takes the next integer, so
        /// reordering the list changes the stored numbers.
        /// </summary>
        None = 0, InitValue, Clear, Cell,
        String, SharedString, InlineString, InlineStr,
        Long, Integer, Int64, Double, Number, Numeric, Numeric64,
        Bool, Boolean, Logical, Error,
        Date, DateString, DateTime, OldDate,
        Formula, FormulaS, FormulaV, FormulaBool, FormulaNumeric, FormulaStr, FormulaString, SharedFormula,
        ExpressionD, ExpressionI, ExpressionL,
        XFNO,
        XT_ERROR, XT_BOOL, XT_INT, XT_LONGLONG, XT_DBL, XT_STR, XT_TEXT, XT_ANSI_STR, XT_UNI, XT_UTF8
    }
}

namespace JalvoRia.Xlsx
{
    /// <summary>FindOnly は FindOfMatch（完全一致）の別名。FindOfNext は挿入位置（より大きい最初の要素）</summary>
    public enum SearchMode { FindOfMatch = 0, FindOnly = FindOfMatch, FindOfStartPos, FindOfNext }

    public enum XlsxDrawType { Shape, SimpleShape, Picture, Group, GraphicFrame, Connect, Connection }

    /// <summary>
    /// Unknown is 0, so a relation type left at its default reads as Unknown.
    /// </summary>
    public enum XlsxRelationType { Unknown = 0, Drawing, CtrlProp, VmlDrawing, Chart, PivotTable, Comments, Table, Hyperlink, ChartUserShapes, Slicer, Control }

    /// <summary>
    /// ChangeBorder is 0 through ChangeProtection at 6, in declaration order.
    /// </summary>
    public enum ChangeXfnoMode { ChangeBorder, ChangeFont, ChangeFill, ChangeNumFmt, ChangeCellStyle, ChangeAlignment, ChangeProtection }

    public enum ClipMode { Block, Row, Column }

    /// <summary>XFKey.ApplyFlags のビット（XFKey.DEF_XF_* と同じ）</summary>
    [Flags]
    public enum ApplyFlags : uint
    {
        /// <summary>
        /// One bit per apply attribute; applyFont with applyFill is 12.
        /// </summary>
        applyAlignment = 1, applyBorder = 2, applyFill = 4, applyFont = 8, applyNumFmt = 16, applyProtection = 32
    }

    /// <summary>
    /// ver2007 is 0 and ver2019S is 7, and each S variant follows its base version.
    /// </summary>
    public enum xlsxVersion { ver2007, ver2010, ver2013, ver2013S, ver2016, ver2016S, ver2019, ver2019S }

    /// <summary>EncryptionHeader.Flags（fCryptoAPI = 0x04, fAES = 0x20）</summary>
    [Flags]
    public enum EncryptionFlags : uint { Password = 0x04, Aes = 0x20 }

    /// <summary>
    /// AlgId, AlgHashId and ProviderType each have a single member and a uint underlying type, like
    /// EncryptionFlags.
    /// </summary>
    public enum AlgId : uint { AES128 = 0x660E }

    public enum AlgHashId : uint { SHA1 = 0x8004 }

    public enum ProviderType : uint { AES = 0x18 }
}
