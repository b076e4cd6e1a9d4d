/*
 * Holds view helpers shared across screens: the classification master rows kept in memory for
 * combo boxes, and the grid font setup.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RensaRix.View.Helper
{
    /// <summary>
    /// 画面共通の処理をまとめたヘルパークラスです。
    /// </summary>
    public static partial class CommonViewHelper
    {
        /// <summary>
        /// 分類マスタの1行（画面表示用）
        /// </summary>
        public class ClassificationInfo
        {
            /// <summary>分類コード</summary>
            public string CategoryCode { get; set; }

            /// <summary>区分コード</summary>
            public string ClassCode { get; set; }

            /// <summary>区分名</summary>
            public string ClassName { get; set; }
        }

        /// <summary>
        /// 分類マスタの内容（起動時に施工管理データから読み込む）
        /// </summary>
        public static List<ClassificationInfo> ClassificationInfoList { get; set; } = new List<ClassificationInfo>();

        /// <summary>
        /// DataGridViewのフォントを日本語対応字体に設定します（見出し12pt、明細15.75pt）。
        /// 明細15.75ptは高さ28以上の行に合わせた大きさで、それより低い行（デザイナーの24や21）に
        /// 入れるとセルが何も描かれないため、その一覧の明細は見出しと同じ12ptにします。
        /// </summary>
        /// <param name="gridView">対象のDataGridView</param>
        public static void FormatDataGridViewFont(DataGridView gridView)
        {
            const string fontName = "MS UI Gothic";
            gridView.Font = new Font(fontName, 12F);
            // Only RowTemplate.Height decides: a template height of 24 gives 12pt cells and 28
            // gives 15.75pt, and heights set on single rows are not looked at.
            gridView.DefaultCellStyle.Font = new Font(fontName, gridView.RowTemplate.Height < 28 ? 12F : 15.75F);
        }
    }
}
