/*
 * Maps conditional-formatting operator names to indexes and back through a static table, which the
 * static constructor fills once before first use. Index 0 is the unspecified slot, and the
 * operators run from 1 ("beginsWith") to 12 ("notEqual"). GetName and GetIndex are inverse lookups
 * over that same table.
 */
using System;

namespace JalvoRia.Xlsx
{
    internal sealed class ST_ConditionalFormattingOperatorType
    {
        private static System.String[] ST_ConditionalFormattingOperatorType_NameTable;
        public static System.String GetName(System.Int32 index)
        {
            // Indexes outside 0..12 return null.
            if (index < 0 || index >= ST_ConditionalFormattingOperatorType_NameTable.Length)
                return null;

            return ST_ConditionalFormattingOperatorType_NameTable[index];
        }

        public static System.Int32 GetIndex(System.String s)
        {
            if (s == null)
                return -1;

            for (int i = 0; i < ST_ConditionalFormattingOperatorType_NameTable.Length; i++)
            {
                // This is a case-sensitive linear scan. Null or a name not in the table gives -1,
                // and "equal" gives 5.
                if (System.String.Compare(ST_ConditionalFormattingOperatorType_NameTable[i], s) == 0)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Entry order defines the numbers, so moving an entry changes what stored indexes mean.
        /// </summary>
        static ST_ConditionalFormattingOperatorType()
        {
            // なし  指定しない
            // beginsWith    指定された文字列の先頭に含まれている場合に一致する
            // between   指定された 2 つの数の間に含まれている場合に一致する
            // containsText  指定された文字列を含む場合に一致する
            // endsWith  指定された文字列で末尾に含まれている場合に一致する
            // equal 指定した値に等しい場合に一致する
            // greaterThan   指定された値より大きい場合に一致する
            // greaterThanOrEqual    指定された値以上の場合に一致する
            // lessThan  指定された値より小さい場合に一致する
            // lessThanOrEqual   指定された値以下の場合に一致する
            // notBetween    指定された 2 つの数の間に含まれていない場合に一致する
            // notContains   指定された文字列を含まない場合に一致する
            // notEqual  指定した値に等しくない場合に一致する
            ST_ConditionalFormattingOperatorType_NameTable = new string[]{
                "",
				"beginsWith",
				"between",
				"containsText",
				"endsWith",
				"equal",
				"greaterThan",
				"greaterThanOrEqual",
				"lessThan",
				"lessThanOrEqual",
				"notBetween",
				"notContains",
				"notEqual",
			};
        }

        /// <summary>
        /// An instance holds no state; all lookups go through the static members.
        /// </summary>
        public ST_ConditionalFormattingOperatorType()
        {
        }
    }
}
