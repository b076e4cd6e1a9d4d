// セル情報（CellInfo）のデザイナ用の型。値は CellManager がキャストする ExcelCreator の列挙と同じ。
using System;
using System.ComponentModel;
using System.Drawing;

namespace JalvoRia.ExcelCreator.Design
{
    public partial class CellInfo
    {
        /// <summary>
        /// InfoKind の値：タグはセルをまとめて繰り返すだけで、セルだけが値を書く
        /// </summary>
        public enum InfoType { 無し = -1, 開始タグ = 0, シート = 1, セル = 2, 終了タグ = 3 }
    }

    /// <summary>
    /// Values run from 0 to 3 in declaration order, as in the other designer enums here that have
    /// no explicit values.
    /// </summary>
    public enum CellType { A1形式, セル名, 変数名, 座標 }

    public enum DataType { 文字列, 整数, 実数, 日付, コメント }

    public enum RepeatType { 使用しない, 横方向, 縦方向 }

    public enum RepeatCondition { リピート回数で設定, データ件数で設定 }

    /// <summary>模様（ExcelCreator.Pattern と同じ値。0 は設定しない）</summary>
    public enum PatternStyle { 設定しない = 0, なし = JalvoRia.ExcelCreator.Pattern.None, 塗りつぶし = JalvoRia.ExcelCreator.Pattern.Solid }

    /// <summary>罫線（ExcelCreator.BorderStyle と同じ値）</summary>
    public enum BorderStyle
    {
        /// <summary>
        /// -1 means the border is left as it is. It cannot clash with the library's
        /// BorderStyle.None, which is 0.
        /// </summary>
        設定しない = -1,
        なし = JalvoRia.ExcelCreator.BorderStyle.None,
        /// <summary>
        /// Each value equals the library enum's value, so a plain cast carries it over. 細線 is
        /// 0x01000000, whose top byte is 1.
        /// </summary>
        細線 = JalvoRia.ExcelCreator.BorderStyle.Thin,
        中線 = JalvoRia.ExcelCreator.BorderStyle.Medium,
        太線 = JalvoRia.ExcelCreator.BorderStyle.Thick,
        二重線 = JalvoRia.ExcelCreator.BorderStyle.Double,
        点線 = JalvoRia.ExcelCreator.BorderStyle.Dotted,
        破線 = JalvoRia.ExcelCreator.BorderStyle.Dashed
    }

    /// <summary>囲みの種類（ExcelCreator.BoxType と同じ値）</summary>
    public enum BoxType
    {
        /// <summary>
        /// Values 0 to 4 line up with the library BoxType, whose members have no explicit values.
        /// </summary>
        上 = JalvoRia.ExcelCreator.BoxType.Over, 下 = JalvoRia.ExcelCreator.BoxType.Under,
        左 = JalvoRia.ExcelCreator.BoxType.Left, 右 = JalvoRia.ExcelCreator.BoxType.Right,
        外枠 = JalvoRia.ExcelCreator.BoxType.All
    }

    public enum HorizontalAlignment
    {
        /// <summary>
        /// The library numbers start at 20, so 標準 is 20 and 右詰め is 23. Only four of the library's
        /// horizontal alignments are offered.
        /// </summary>
        標準 = JalvoRia.ExcelCreator.HorizontalAlignment.General,
        左詰め = JalvoRia.ExcelCreator.HorizontalAlignment.Left,
        中央揃え = JalvoRia.ExcelCreator.HorizontalAlignment.Center,
        右詰め = JalvoRia.ExcelCreator.HorizontalAlignment.Right
    }

    public enum VerticalAlignment
    {
        上詰め = JalvoRia.ExcelCreator.VerticalAlignment.Top,
        中央揃え = JalvoRia.ExcelCreator.VerticalAlignment.Center,
        下詰め = JalvoRia.ExcelCreator.VerticalAlignment.Bottom
    }

    public enum Orientation
    {
        横書き = JalvoRia.ExcelCreator.Orientation.Horizontal,
        /// <summary>
        /// 縦書き maps to Orientation.Top (1003), not to Up or Down.
        /// </summary>
        縦書き = JalvoRia.ExcelCreator.Orientation.Top,
        上向き = JalvoRia.ExcelCreator.Orientation.Up,
        下向き = JalvoRia.ExcelCreator.Orientation.Down
    }

    /// <summary>
    /// Flag values match the library's. The library's Underline bit 4 has no member here, so
    /// underline is chosen through FontULine. Bold with Italic gives 3.
    /// </summary>
    [Flags]
    public enum FontStyle
    {
        Normal = JalvoRia.ExcelCreator.FontStyle.Normal,
        Bold = JalvoRia.ExcelCreator.FontStyle.Bold,
        Italic = JalvoRia.ExcelCreator.FontStyle.Italic,
        Strikeout = JalvoRia.ExcelCreator.FontStyle.Strikeout
    }

    public enum FontULine
    {
        /// <summary>
        /// These are the first three library values: Normal 0, Single 1, Double 2.
        /// </summary>
        Normal = JalvoRia.ExcelCreator.FontULine.Normal,
        Single = JalvoRia.ExcelCreator.FontULine.Single,
        Double = JalvoRia.ExcelCreator.FontULine.Double
    }

    /// <summary>セルに入れる値（データソースの列、またはコメント）</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CellValue
    {
        public DataType DataType { get; set; } = DataType.文字列;
        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";
        public string Comment { get; set; } = "";
    }

    /// <summary>セルの繰返し</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class RepeatInfo
    {
        public RepeatType RepeatType { get; set; } = RepeatType.使用しない;
        /// <summary>
        /// Stays 0 until it is set.
        /// </summary>
        public int RepeatTimes { get; set; }
        public int RepeatLength { get; set; }
        public RepeatCondition RepeatCondition { get; set; } = RepeatCondition.リピート回数で設定;
        public string Comment { get; set; } = "";
    }

    /// <summary>罫線。BorderColor が空（Name が "0"）のとき FixedBorderColor（xlColor の値）を使う</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class BorderInfo
    {
        public BorderStyle BorderStyle { get; set; } = BorderStyle.設定しない;
        public Color BorderColor { get; set; } = Color.Empty;
        /// <summary>
        /// Starts at xlColor.Auto, 0x70000000, which is the top-byte-0x70 palette form with index
        /// 0.
        /// </summary>
        public int FixedBorderColor { get; set; } = (int)xlColor.Auto;
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class BoxInfo : BorderInfo
    {
        /// <summary>
        /// A box adds only the side choice to the inherited style and colours. The default covers
        /// the whole outline, BoxType.All (4).
        /// </summary>
        public BoxType BoxType { get; set; } = BoxType.外枠;
    }

    /// <summary>模様。色が空（Name が "0"）のとき Fixed*Color（xlColor の値）を使う</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PatternInfo
    {
        /// <summary>
        /// Here 0 means the fill is left as it is. That value is free because the library's
        /// Pattern.None is 0x01000000.
        /// </summary>
        public PatternStyle PatternStyle { get; set; } = PatternStyle.設定しない;
        public Color ForeColor { get; set; } = Color.Empty;
        public Color BackColor { get; set; } = Color.Empty;
        public int FixedForeColor { get; set; } = (int)xlColor.Auto;
        public int FixedBackColor { get; set; } = (int)xlColor.Auto;
    }

    /// <summary>
    /// PropertyDisplayNameAttribute の名前を表示名にするプロパティ記述子
    /// </summary>
    internal class PropertyDisplayPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// The wrapped descriptor; every member except DisplayName forwards to it.
        /// </summary>
        private readonly PropertyDescriptor oneProperty;

        /// <summary>
        /// base(desc) copies the name and attributes of desc, so the wrapper reports the same
        /// property.
        /// </summary>
        public PropertyDisplayPropertyDescriptor(PropertyDescriptor desc) : base(desc)
        {
            oneProperty = desc;
        }

        public override string DisplayName
        {
            get
            {
                // The lookup by type gives null when the property has no
                // PropertyDisplayNameAttribute, and then the wrapped display name is kept.
                PropertyDisplayNameAttribute attr = (PropertyDisplayNameAttribute)oneProperty.Attributes[typeof(PropertyDisplayNameAttribute)];
                return attr != null ? attr.PropertyDisplayName : oneProperty.DisplayName;
            }
        }

        public override Type ComponentType { get { return oneProperty.ComponentType; } }
        public override bool IsReadOnly { get { return oneProperty.IsReadOnly; } }
        public override Type PropertyType { get { return oneProperty.PropertyType; } }
        public override bool CanResetValue(object component) { return oneProperty.CanResetValue(component); }
        public override object GetValue(object component) { return oneProperty.GetValue(component); }
        public override void ResetValue(object component) { oneProperty.ResetValue(component); }
        /// <summary>
        /// Reads and writes go straight through, so values edited in the grid land on the real
        /// component.
        /// </summary>
        public override void SetValue(object component, object value) { oneProperty.SetValue(component, value); }
        public override bool ShouldSerializeValue(object component) { return oneProperty.ShouldSerializeValue(component); }
    }
}
