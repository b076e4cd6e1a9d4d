/*
 * Holds the settings of one workbook, sheet or cell entry (position, value, repeat rule, display
 * format, alignment, font, borders and fill) and exposes them as attributed properties for a
 * property grid. CellInfoConverter decides which of those properties the grid receives: it reads
 * the instance's InfoKind, filters each property by the text of its CategoryAttribute, and wraps
 * each survivor in a descriptor that uses PropertyDisplayNameAttribute. Clone copies the settings
 * into a freshly constructed instance. CellInfoCollection gives an ArrayList an indexer typed to
 * CellInfo.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace JalvoRia.ExcelCreator.Design
{
    /// <summary>
    /// セルの情報です。
    /// </summary>
    [DefaultProperty("ID")]
    [TypeConverter(typeof(CellInfoConverter))]
    public partial class CellInfo : ICloneable
    {
        /// <summary>
        /// Starts as an empty string, never null. Its 名前 category keeps ID visible for every
        /// InfoKind that CellInfoConverter handles.
        /// </summary>
        private string id;

		private CellPosition cellPosition;

		private CellValue cellValue;
		private bool rangeCell;
        private CellType cellType;
		private RepeatInfo repeatInfo;

		private string format;

		private HorizontalAlignment horizontalAlignment;
		private VerticalAlignment verticalAlignment;
		private Orientation orientation;
		private bool wrapText;
		private bool shrinkToFit;
		private bool mergeCells;

		private FontInfo fontInfo;

		private BoxInfo boxInfo;
		private BorderInfo lineLeft;
		private BorderInfo lineTop;
		private BorderInfo lineRight;
		private BorderInfo lineBottom;
		private BorderInfo lineLeftUp;
		private BorderInfo lineRightUp;

		private PatternInfo patternInfo;

        /// <summary>
        /// Child CellInfo entries; the list starts empty, is hidden from the grid and is serialized
        /// by content through CellInfoes.
        /// </summary>
        private List<CellInfo> cellInfoes;

        /// <summary>
        /// Selects the categories CellInfoConverter lets through. -1, 0 and 1 show 名前, plus シート for
        /// 1; 2 shows everything except シート, and セル繰返し only for a range cell; 3 and 4 show 名前 and
        /// セル; any other value shows all properties. Starts at 0.
        /// </summary>
        private int infoKind;

        /// <summary>
        /// Starts empty and is copied by Clone; the SheetName property that exposes it is kept out
        /// of the grid.
        /// </summary>
        private string sheetName;

        /// <summary>
        /// Gives every reference field its own new object and every string an empty value, so no
        /// property starts out null; these values are what a new entry shows in the grid before any
        /// edit.
        /// </summary>
        public CellInfo()
            : base()
        {
            this.id = "";
            this.cellPosition = new CellPosition();
            this.cellValue = new CellValue();
			this.cellType = CellType.A1形式;
            this.repeatInfo = new RepeatInfo();
            this.format = "";
            this.fontInfo = new FontInfo();
            // Each instance builds its own 11-point font, with Apply left false until something
            // sets it.
            this.fontInfo.Font = new System.Drawing.Font("MS UI Gothic", 11.0f);
            this.fontInfo.FontStyle = FontStyle.Normal;
            this.fontInfo.FontULine = FontULine.Normal;
            this.fontInfo.Apply = false;
            this.boxInfo = new BoxInfo();
            this.lineLeft = new BorderInfo();
            this.lineTop = new BorderInfo();
            this.lineRight = new BorderInfo();
            this.lineBottom = new BorderInfo();
            this.lineLeftUp = new BorderInfo();
            this.lineRightUp = new BorderInfo();
            this.patternInfo = new PatternInfo();
			this.patternInfo.PatternStyle = PatternStyle.設定しない;
            this.horizontalAlignment =HorizontalAlignment.標準;
            this.verticalAlignment = VerticalAlignment.中央揃え;
            this.orientation = Orientation.横書き;
            this.wrapText = false;
            this.shrinkToFit = false;
            this.mergeCells = false;
            this.cellInfoes = new List<CellInfo>();
            this.infoKind = 0;
            this.sheetName = "";
        }

        /// <summary>
        /// Starts from a new CellInfo, so every nested settings object in the copy is the one its
        /// constructor created, and then copies values across member by member; later edits to the
        /// clone's nested objects leave this instance's nested objects as they were.
        /// </summary>
        public object Clone()
        {
            CellInfo cellInfo = new CellInfo();
            cellInfo.id = this.id;
            // CellPosition is filled through its four index properties rather than by assigning
            // the object, so the clone keeps its own CellPosition instance.
            cellInfo.CellPosition.StartColumnIndex = this.CellPosition.StartColumnIndex;
			cellInfo.CellPosition.StartRowIndex = this.CellPosition.StartRowIndex;
			cellInfo.CellPosition.EndColumnIndex = this.CellPosition.EndColumnIndex;
			cellInfo.CellPosition.EndRowIndex = this.CellPosition.EndRowIndex;

			cellInfo.cellValue.DataType = this.cellValue.DataType;
            cellInfo.cellValue.DataSource = this.cellValue.DataSource;
            cellInfo.cellValue.DisplayMember = this.cellValue.DisplayMember;
			cellInfo.cellValue.Comment = this.cellValue.Comment;

			cellInfo.rangeCell = this.rangeCell;
            cellInfo.cellType = cellType;

			cellInfo.RepeatInfo.RepeatType = this.RepeatInfo.RepeatType;
			cellInfo.RepeatInfo.RepeatTimes = this.RepeatInfo.RepeatTimes;
			cellInfo.RepeatInfo.RepeatLength = this.RepeatInfo.RepeatLength;
			cellInfo.RepeatInfo.RepeatCondition = this.RepeatInfo.RepeatCondition;
			cellInfo.RepeatInfo.Comment = this.RepeatInfo.Comment;

			cellInfo.format = this.format;

            cellInfo.fontInfo.Font = this.fontInfo.Font;
            cellInfo.fontInfo.FontStyle = this.fontInfo.FontStyle;
            cellInfo.fontInfo.FontULine = this.fontInfo.FontULine;
            cellInfo.fontInfo.Apply = this.fontInfo.Apply;
            cellInfo.boxInfo.BoxType = this.boxInfo.BoxType;
            cellInfo.boxInfo.BorderStyle = this.boxInfo.BorderStyle;
            cellInfo.boxInfo.BorderColor = this.boxInfo.BorderColor;
            cellInfo.lineLeft.BorderStyle = this.lineLeft.BorderStyle;
            cellInfo.lineLeft.BorderColor = this.lineLeft.BorderColor;
            cellInfo.lineTop.BorderStyle = this.lineTop.BorderStyle;
            cellInfo.lineTop.BorderColor = this.lineTop.BorderColor;
            cellInfo.lineRight.BorderStyle = this.lineRight.BorderStyle;
            cellInfo.lineRight.BorderColor = this.lineRight.BorderColor;
            cellInfo.lineBottom.BorderStyle = this.lineBottom.BorderStyle;
            cellInfo.lineBottom.BorderColor = this.lineBottom.BorderColor;
            cellInfo.lineLeftUp.BorderStyle = this.lineLeftUp.BorderStyle;
            cellInfo.lineLeftUp.BorderColor = this.lineLeftUp.BorderColor;
            cellInfo.lineRightUp.BorderStyle = this.lineRightUp.BorderStyle;
            cellInfo.lineRightUp.BorderColor = this.lineRightUp.BorderColor;
            cellInfo.patternInfo.PatternStyle = this.patternInfo.PatternStyle;
            cellInfo.patternInfo.BackColor = this.patternInfo.BackColor;
            cellInfo.patternInfo.ForeColor = this.patternInfo.ForeColor;
            
            cellInfo.horizontalAlignment = this.horizontalAlignment;
            cellInfo.verticalAlignment = this.verticalAlignment;
            cellInfo.orientation = this.orientation;
            cellInfo.wrapText = this.wrapText;
            cellInfo.shrinkToFit = this.shrinkToFit;
            cellInfo.mergeCells = this.mergeCells;

            // InfoKind is copied as well, so the clone shows the same set of categories in the
            // property grid as the source.
            cellInfo.infoKind = this.infoKind;
            cellInfo.sheetName = this.sheetName;

            return cellInfo;
        }

        /// <summary>
        /// ブック、シート、セルを識別する ID を設定、取得します。
        /// </summary>
        [PropertyDisplayName("ID")]
        [CategoryAttribute("名前")]
        [DescriptionAttribute("Excel のブック、シート、セルを識別するための ID です。")]
        public string ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Marked Browsable(false) and given no category, so the property grid does not list it.
        /// </summary>
        [Browsable(false)]
        public string SheetName
        {
            get
            {
                return this.sheetName;
            }
            set
            {
                this.sheetName = value;
            }
        }

        /// <summary>
        /// Excel シート上のセル位置を設定、取得します。
        /// </summary>
        [PropertyDisplayName("セル位置")]
        [CategoryAttribute("セル")]
        [DescriptionAttribute("Excel シート上のセル位置です。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CellPosition CellPosition
        {
            // Category セル: shown for InfoKind 2, 3 and 4 and hidden for -1, 0 and 1. When InfoKind
            // is 2, its RangeCell flag also decides whether the セル繰返し category appears.
            get
            {
                return this.cellPosition;
            }
            set
            {
                this.cellPosition = value;
            }
        }

        /// <summary>
        /// セルの内容を設定、取得します。
        /// </summary>
        [PropertyDisplayName("セル値")]
        [CategoryAttribute("セル")]
        [DescriptionAttribute("セルに設定する値です。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CellValue CellValue
        {
            // Category セル, so it is filtered like CellPosition: listed for InfoKind 2 to 4 and
            // hidden for -1 to 1.
            get
            {
                return this.cellValue;
            }
            set
            {
                this.cellValue = value;
            }
        }

        /// <summary>
        /// セルの指定方法を設定、取得します。
        /// </summary>
		[PropertyDisplayName("セル指定方法")]
		[CategoryAttribute("セル")]
		[DescriptionAttribute("セルの指定方法を設定します。")]
		public CellType CellType
		{
            get
            {
                return this.cellType;
            }
            set
            {
                this.cellType = value;
            }
        }

		/// <summary>
		/// セルの繰返しを設定、取得します。
		/// </summary>
		[PropertyDisplayName("セル繰返し")]
		[CategoryAttribute("セル繰返し")]
		[DescriptionAttribute("セルの繰返しを指定します。")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepeatInfo RepeatInfo
        {
            // Category セル繰返し: with InfoKind 2 it is listed only while CellPosition.RangeCell is
            // true; with InfoKind -1 to 1, 3 or 4 it is always dropped.
            get
            {
                return this.repeatInfo;
            }
            set
            {
                this.repeatInfo = value;
            }
        }

        /// <summary>
        /// セルの表示形式を設定、取得します。
        /// </summary>
		[PropertyDisplayName("表示形式")]
		[CategoryAttribute("表示形式")]
		[DescriptionAttribute("セルの表示形式を設定します。")]
		public string Format
        {
            // Its 表示形式 category is dropped for InfoKind -1 to 1, 3 and 4, so of the filtered kinds
            // only InfoKind 2 lists it. The constructor leaves it as an empty string.
            get
            {
                return this.format;
            }
            set
            {
                this.format = value;
            }
        }

        /// <summary>
        /// 横方向の文字の配置を設定、取得します。
        /// </summary>
        [PropertyDisplayName("横位置")]
        [CategoryAttribute("配置")]
        [DescriptionAttribute("横方向の文字の配置を設定します。")]
        public JalvoRia.ExcelCreator.Design.HorizontalAlignment HorizontalAlignment
        {
            // This and the other 配置 properties (vertical position, orientation, wrap, shrink,
            // merge) are listed only for InfoKind 2 among the kinds the converter filters.
            get
            {
                return this.horizontalAlignment;
            }
            set
            {
                this.horizontalAlignment = value;
            }
        }

        /// <summary>
        /// 縦方向の文字の配置を設定、取得します。
        /// </summary>
        [PropertyDisplayName("縦位置")]
        [CategoryAttribute("配置")]
        [DescriptionAttribute("縦方向の文字の配置を設定します。")]
        public VerticalAlignment VerticalAlignment
        {
            get
            {
                return this.verticalAlignment;
            }
            set
            {
                this.verticalAlignment = value;
            }
        }

        /// <summary>
        /// 文字の向きを設定、取得します。
        /// </summary>
        [PropertyDisplayName("方向")]
        [CategoryAttribute("配置")]
        [DescriptionAttribute("文字の方向を設定します。")]
        public Orientation Orientation
        {
            get
            {
                return this.orientation;
            }
            set
            {
                this.orientation = value;
            }
        }

        /// <summary>
        /// 折り返して全体を表示を設定、取得します。
        /// </summary>
        [PropertyDisplayName("折り返して全体を表示")]
        [CategoryAttribute("配置")]
        [DescriptionAttribute("折り返して全体を表示を設定します。")]
        public bool WrapText
        {
            get
            {
                return this.wrapText;
            }
            set
            {
                this.wrapText = value;
            }
        }

        /// <summary>
        /// 縮小して全体を表示を設定、取得します。
        /// </summary>
        [PropertyDisplayName("縮小して全体を表示")]
        [CategoryAttribute("配置")]
        [DescriptionAttribute("縮小して全体を表示を設定します。")]
        public bool ShrinkToFit
        {
            get
            {
                return this.shrinkToFit;
            }
            set
            {
                this.shrinkToFit = value;
            }
        }

        /// <summary>
        /// セルの結合を設定、取得します。
        /// </summary>
        [PropertyDisplayName("セルの結合")]
        [CategoryAttribute("配置")]
        [DescriptionAttribute("セルの結合を設定します。")]
        public bool MergeCells
        {
            get
            {
                return this.mergeCells;
            }
            set
            {
                this.mergeCells = value;
            }
        }

        /// <summary>
        /// セルのフォントを取得、設定します。
        /// </summary>
        [PropertyDisplayName("フォント")]
		[CategoryAttribute("フォント")]
		[DescriptionAttribute("セルのフォントを設定します。")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FontInfo FontInfo
        {
            // Category フォント, treated like the 配置 group: listed for InfoKind 2 and dropped for -1
            // to 1, 3 and 4.
            get
            {
                return this.fontInfo;
            }
            set
            {
                this.fontInfo = value;
            }
        }

        /// <summary>
        /// 箱形罫線を設定、取得します。
        /// </summary>
        [PropertyDisplayName("Box 罫線")]
        [CategoryAttribute("罫線")]
        [DescriptionAttribute("箱形罫線を設定します。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BoxInfo BoxInfo
        {
            // Category 罫線, shared with the six single-side and diagonal borders below; all of them
            // are listed for InfoKind 2 and dropped for the other filtered kinds.
            get
            {
                return this.boxInfo;
            }
            set
            {
                this.boxInfo = value;
            }
        }

        /// <summary>
        /// 左罫線を設定、取得します。
        /// </summary>
        [PropertyDisplayName("左罫線")]
        [CategoryAttribute("罫線")]
        [DescriptionAttribute("左罫線を設定します。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BorderInfo LineLeft
        {
            get
            {
                return this.lineLeft;
            }
            set
            {
                this.lineLeft = value;
            }
        }

        /// <summary>
        /// 上罫線を設定、取得します。
        /// </summary>
        [PropertyDisplayName("上罫線")]
        [CategoryAttribute("罫線")]
        [DescriptionAttribute("上罫線を設定します。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BorderInfo LineTop
        {
            get
            {
                return this.lineTop;
            }
            set
            {
                this.lineTop = value;
            }
        }

        /// <summary>
        /// 右罫線を設定、取得します。
        /// </summary>
        [PropertyDisplayName("右罫線")]
        [CategoryAttribute("罫線")]
        [DescriptionAttribute("右罫線を設定します。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BorderInfo LineRight
        {
            get
            {
                return this.lineRight;
            }
            set
            {
                this.lineRight = value;
            }
        }

        /// <summary>
        /// 下罫線を設定、取得します。
        /// </summary>
        [PropertyDisplayName("下罫線")]
        [CategoryAttribute("罫線")]
        [DescriptionAttribute("下罫線を設定します。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BorderInfo LineBottom
        {
            get
            {
                return this.lineBottom;
            }
            set
            {
                this.lineBottom = value;
            }
        }

        /// <summary>
        /// 左上罫線を設定、取得します。
        /// </summary>
        [PropertyDisplayName("左上罫線")]
        [CategoryAttribute("罫線")]
        [DescriptionAttribute("左上罫線を設定します。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BorderInfo LineLeftUp
        {
            get
            {
                return this.lineLeftUp;
            }
            set
            {
                this.lineLeftUp = value;
            }
        }

        /// <summary>
        /// 右上罫線を設定、取得します。
        /// </summary>
        [PropertyDisplayName("右上罫線")]
        [CategoryAttribute("罫線")]
        [DescriptionAttribute("右上罫線を設定します。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BorderInfo LineRightUp
        {
            get
            {
                return this.lineRightUp;
            }
            set
            {
                this.lineRightUp = value;
            }
        }

        /// <summary>
        /// セルの塗りつぶし、パターンを設定、取得します。
        /// </summary>
        [PropertyDisplayName("塗りつぶし")]
        [CategoryAttribute("塗りつぶし")]
        [DescriptionAttribute("セルの塗りつぶし、パターンを設定します。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PatternInfo PatternInfo
        {
            // Category 塗りつぶし follows the same rule as the border group: visible only for InfoKind
            // 2 among the filtered kinds.
            get
            {
                return this.patternInfo;
            }
            set
            {
                this.patternInfo = value;
            }
        }

		/// <summary>
		/// 情報の種類を取得、設定します。
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public int InfoKind
		{
			// Browsable(false) keeps this switch itself out of the grid. Changing it changes what
			// CellInfoConverter returns the next time the grid asks for properties.
			get
			{
				return this.infoKind;
			}
			set
			{
				this.infoKind = value;
			}
		}

		/// <summary>
		/// Hidden from the grid, yet serialized by content, so designer serialization writes out
		/// the items of the child list.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public List<CellInfo> CellInfoes
		{
			get
			{
				return this.cellInfoes;
			}
			set
			{
				this.cellInfoes = value;
			}
		}
	}	// CellInfo


	/// <summary>
	/// ArrayList whose indexer returns CellInfo; Add and the other inherited members still accept
	/// any object.
	/// </summary>
	public class CellInfoCollection : System.Collections.ArrayList
	{
		public CellInfoCollection() : base()
		{

		}

		/// <summary>
		/// Hides the base indexer rather than overriding it, so code that holds the collection as
		/// an ArrayList gets untyped object access.
		/// </summary>
		public new CellInfo this[int index]
		{
			get
			{
				// The cast throws InvalidCastException if a non-CellInfo item was stored through
				// an inherited member; a stored null comes back as null.
				return (CellInfo) base[index];
			}
			set
			{
				base[index] = value;
			}
		}

		public void AddRange(CellInfo[] obj)
		{
			// Hands the array to ArrayList.AddRange as an ICollection, which appends the items in
			// array order and rejects a null array.
			base.AddRange(obj);
		}
	}	// CellInfoCollection	




	/// <summary>
	/// Builds the property list a property grid shows for a CellInfo, filtered by its InfoKind.
	/// Every case reads (value as CellInfo).InfoKind, so a value of any other type makes the cast
	/// yield null and that read throw.
	/// </summary>
	internal class CellInfoConverter : TypeConverter
    {
        /// <summary>
        /// 実際に表示しているオブジェクトからpropertygridに表示しているものを返す
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // Reads the reflected properties that match the grid's attribute filter, without going
            // through a custom type descriptor on the object.
            PropertyDescriptorCollection originals = TypeDescriptor.GetProperties(value, attributes, true);
            // Starts empty; only properties that pass the InfoKind filter are added to it, each
            // one wrapped.
            PropertyDescriptorCollection news = new PropertyDescriptorCollection(new PropertyDescriptor[]{});

            foreach (PropertyDescriptor p in originals)
            {
                // A property stays visible unless one of its CategoryAttributes rules it out, so a
                // property with no such attribute passes every case.
                bool bDisp = true;

                // InfoKind values other than -1 to 4 match no case, which leaves bDisp true and
                // keeps every property.
                switch ((value as CellInfo).InfoKind)
                {
                    case -1:
                    case 0:
                    case 1:
                        foreach (Attribute a in p.Attributes)
                        {
                            // The test compares exact types, so an attribute class derived from
                            // CategoryAttribute is ignored by all three filters.
                            if (a.GetType() == typeof(CategoryAttribute))
                            {
                                string s = ((CategoryAttribute)a).Category;
                                // Keeps only 名前, plus シート when InfoKind is 1. Example: with
                                // InfoKind 0, ID (名前) passes, while CellPosition (セル) fails and is
                                // dropped.
                                if (!(s == "シート" && (value as CellInfo).InfoKind == 1) && s != "名前")
                                {
                                    bDisp = false;
                                    break;
                                }
                            }
                        }
                        break;

                    case 2:
                        foreach (Attribute a in p.Attributes)
                        {
                            if (a.GetType() == typeof(CategoryAttribute))
                            {
                                string cat = ((CategoryAttribute)a).Category;
                                // Example: with InfoKind 2 and a single cell (RangeCell false),
                                // RepeatInfo is dropped; once RangeCell is true it is listed.
                                // Every other category except シート stays.
                                if (cat == "セル繰返し" && (value as CellInfo).CellPosition.RangeCell == false)
                                {
                                    bDisp = false;
                                    break;
                                }
                                else if (cat == "シート")
                                {
                                    bDisp = false;
                                    break;
                                }
                            }
                        }
                        break;

                    case 3:
                    case 4:
                        foreach (Attribute a in p.Attributes)
                        {
                            if (a.GetType() == typeof(CategoryAttribute))
                            {
                                string cat = ((CategoryAttribute)a).Category;
                                // Only 名前 and セル survive here. For example, ID, CellPosition,
                                // CellValue and CellType are listed, while the display format,
                                // alignment, font, border and fill properties are not.
                                if (cat == "名前" || cat == "セル")
                                {
                                }
                                else
                                {
                                    bDisp = false;
                                    break;
                                }
                            }
                        }
                        break;
                }

                if (bDisp)
                {
                    /// PropertyDisplayNameAttributeを適応したPropertyDescriptorに置き換える。
                    news.Add(new PropertyDisplayPropertyDescriptor(p));
                }
            }
            // A new collection is built on each call, so the result follows InfoKind and RangeCell
            // as they stand when the grid asks.
            return news;
        }

        /// <summary>
        /// プロパティをサポートしているか返すメソッド
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Returning true makes the property grid call GetProperties above, which is what puts
            // the filtering into effect.
            return true;
        }
    }	// CellInfoConverter



	/// <summary>
	/// プロパティ表示名を変更するAttribute
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
    internal class PropertyDisplayNameAttribute : Attribute
    {
        /// <summary>
        /// The name given where the attribute is used, such as "セル位置" on CellPosition; it is set
        /// once in the constructor and read-only after that.
        /// </summary>
        private string myPropertyDisplayName;
        public PropertyDisplayNameAttribute(string name)
        {  
            myPropertyDisplayName = name;
        }
        public string PropertyDisplayName
        {
            get { return myPropertyDisplayName; }
        }
    }	//PropertyDisplayNameAttribute
}
