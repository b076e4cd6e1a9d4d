namespace JalvoRia.Html
{
    /// <summary>TableCreator の設定対象の選び方</summary>
    public enum SelectMethod { all, zone, colGroup, col, row, cell }

    /// <summary>表を 3x3 に分けた範囲</summary>
    public enum TableZone
    {
        all, top, middle, bottom, left, center, right,
        top_left, top_center, top_right, middle_left, middle_center, middle_right, bottom_left, bottom_center, bottom_right,
    }

    /// <summary>セルの値の種類 (入力欄の種類)</summary>
    public enum ValueType { auto, literal, text, textarea, number, date, select }

    /// <summary>CSS の font-style</summary>
    public enum FontStyle { normal, italic, oblique }

    /// <summary>CSS の font-weight</summary>
    public enum FontWeight { normal, bold }

    /// <summary>CSS の font-variant</summary>
    public enum FontVariant { normal, small_caps }

    /// <summary>CSS の text-align</summary>
    public enum TextAlign { left, center, right, justify }

    /// <summary>CSS の vertical-align</summary>
    public enum VerticalAlign { top, middle, bottom }

    /// <summary>CSS の border-style (double はキーワードのため大文字)</summary>
    public enum BorderStyle { none, solid, dotted, dashed, DOUBLE }

    /// <summary>CSS の background-repeat</summary>
    public enum BackgroundRepeat { repeat, no_repeat }

    /// <summary>CSS の background-position</summary>
    public enum BackgroundPosition { left, center, right, top, bottom }

    /// <summary>CSS の background-attachment</summary>
    public enum BackgroundAttachment { scroll }
}
