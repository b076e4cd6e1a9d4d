/*
 * Converts conditional-formatting rule type names to table indexes and back through one static
 * table, which the static constructor fills before either lookup first runs. Index 0 is the
 * undefined slot, so real types run from 1 ("cellIs") to 19 ("uniqueValues").
 */
using System;

namespace JalvoRia.Xlsx
{
    internal sealed class ST_CfType
    {
        private static System.String[] ST_CfType_NameTable;
        public static System.String GetName(System.Int32 index)
        {
            // Out-of-range indexes, negative or 20 and above, return null instead of throwing.
            if (index < 0 || index >= ST_CfType_NameTable.Length)
                return null;

            return ST_CfType_NameTable[index];
        }

        public static System.Int32 GetIndex(System.String s)
        {
            if (s == null)
                return -1;

            for (int i = 0; i < ST_CfType_NameTable.Length; i++)
            {
                // This is a linear scan with String.Compare, which is case-sensitive. "CellIs"
                // matches nothing and gives -1, as do null and unknown names.
                if (System.String.Compare(ST_CfType_NameTable[i], s) == 0)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// The table order fixes the numbers GetIndex returns and GetName accepts, so inserting an
        /// entry shifts every index after it.
        /// </summary>
        static ST_CfType()
        {
            // NOT_DEFINE
            // 値の比較、日付の期間、重複する値または一意の値、先頭または末尾にある特定の数または比率などに基づいて条件付き書式を設定します。
            // 指定した数式を満たすセルに、条件付き書式を適用します。
            // 平均より上または下の値を含むセルに、条件付き書式を適用します。
            // 指定した値で始まるセルに、条件付き書式を適用します。
            // セルのセット内における、対応する値の相対的な大きさを色で表示する条件付き書式を適用します。
            // 別の行または列内の隣接するセルに条件付き書式を適用します。
            // 空白を含むセルに条件付き書式を適用します。
            // エラーを含むセルに、条件付き書式を適用します。
            // 指定した文字や値を含むセルに、条件付き書式を適用します。
            // データ バーで条件付き書式を表示するセルに条件付き書式を適用します。
            // セル範囲で重複する値を含むセルに、条件付き書式を適用します。
            // 指定した値で終わるセルに、条件付き書式を適用します。
            // アイコン セットで条件付き書式を表示するセルに、条件付き書式を適用します。
            // 空白を含まないセルに条件付き書式を適用します。
            // エラーを含まないセルに、条件付き書式を適用します。
            // 指定した文字や値を含まないセルに、条件付き書式を適用します。
            // 指定した日付の期間に関連するセルに条件付き書式を適用します。
            // 選択したセルの上位または下位になるセルに、条件付き書式を適用します。
            // 一意の値を含むセルに、条件付き書式を適用します。
            ST_CfType_NameTable = new string[]{
                "",
				"cellIs",
				"expression",
				"aboveAverage",
				"beginsWith",
				"colorScale",
				"compareColumns",
				"containsBlanks",
				"containsErrors",
				"containsText",
				"dataBar",
				"duplicateValues",
				"endsWith",
				"iconSet",
				"notContainsBlanks",
				"notContainsErrors",
				"notContainsText",
				"timePeriod",
				"top10",
				"uniqueValues",
			};
        }

        /// <summary>
        /// Every member is static, so an instance carries no state.
        /// </summary>
        public ST_CfType()
        {
        }
    }
}
