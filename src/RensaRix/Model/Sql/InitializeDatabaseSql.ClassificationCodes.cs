/*
 * Builds the seed description for the tm_classification lookup table, in which each row pairs a
 * category name with a class code, a display name and a sort number. The method fills a jagged
 * string array of 118 rows of four values each. It then packs those rows, the table name, the
 * column names, the matching SQL parameter names and two index orders into one SqliteTableData and
 * returns it. It reads and changes no shared state, so every call builds a new object with the
 * same contents. How the rows reach SQLite is up to the code that consumes the returned object.
 */
namespace RensaRix.Model.Sql
{
    public partial class InitializeDatabaseSql
    {
        #region TM分類コードのParameters定義
        /// <summary>
        /// TM分類コードParameters
        /// </summary>
        private static SqliteTableData CreateParametersMClassificationCode()
        {
            //テーブル名
            string tableName = "tm_classification";
            //列名
            string[] columnName = new string[] { "category_code", "class_code", "class_name", "sort_number" };
            //値
            string[][] data = new string[118][];
            // Every row has the same four-value shape, in the order of columnName: the category as
            // the enum member's name, the class code, the display name and the sort number.
            // Enum.ToString gives the member name, so company_type becomes "company_type". All
            // four values are strings, sort number included. Rows of one category sit together,
            // and their sort numbers count up from "0" within that category.
            data[0] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.company_type.ToString(), "1", "自社", "0" };
            data[1] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.company_type.ToString(), "2", "事務組合", "1" };
            data[2] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.company_type.ToString(), "3", "代理入力対象", "2" };
            data[3] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.company_type.ToString(), "4", "他社", "3" };
            // Sort numbers restart with each category, so data_type's "1" and "2" sort at 0 and 1
            // even though company_type already used those sort values. A sort number only has
            // meaning together with its category code.
            data[4] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.data_type.ToString(), "1", "自動取込", "0" };
            data[5] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.data_type.ToString(), "2", "手動", "1" };
            // Class codes are not always numeric: record_status uses "N" and "Y", and later
            // categories use codes such as "S1", "E1" or "1A", which is why the class code is held
            // as a string.
            data[6] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.record_status.ToString(), "N", "×", "0" };
            data[7] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.record_status.ToString(), "Y", "○", "1" };
            data[8] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.report_type.ToString(), "1", "日次", "0" };
            data[9] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.report_type.ToString(), "2", "月次", "1" };
            // The display text here is the same as data_type's "2" row; a class name can repeat
            // across categories, so it only picks out a row together with its category.
            data[10] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.input_type.ToString(), "1", "手動", "0" };
            data[11] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.input_type.ToString(), "2", "CCUS(計上)", "1" };
            data[12] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.input_type.ToString(), "3", "CCUS(非計上)", "2" };
            // Class codes may skip values while sort numbers stay contiguous. Here input_type goes
            // from "3" to "6", yet "6" sorts at 3 and "7" at 4, so ordering by sort_number leaves
            // no gap.
            data[13] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.input_type.ToString(), "6", "独自様式", "3" };
            data[14] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.input_type.ToString(), "7", "就労履歴連携用CSVファイル", "4" };
            // Sort order follows the row order, not the code. For is_invalid, "Y" sorts first at 0
            // and "N" at 1, the reverse of record_status above, where "N" is 0.
            data[15] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.is_invalid.ToString(), "Y", "無効", "0" };
            data[16] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.is_invalid.ToString(), "N", "有効", "1" };
            data[17] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_status.ToString(), "1", "正常", "0" };
            data[18] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_status.ToString(), "2", "読み取り不可", "1" };
            data[19] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_status.ToString(), "3", "存在しない", "2" };
            // row_type uses letter codes; the three S codes and "T" follow "N" at sort numbers 1
            // to 4.
            data[20] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.row_type.ToString(), "N", "通常行", "0" };
            data[21] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.row_type.ToString(), "S1", "小計行(会社)", "1" };
            data[22] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.row_type.ToString(), "S2", "小計行(二次)", "2" };
            data[23] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.row_type.ToString(), "S3", "小計行(一次)", "3" };
            data[24] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.row_type.ToString(), "T", "合計行", "4" };
            data[25] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.row_error_status.ToString(), "N", "", "0" };
            // Each of these error and warning names begins with its own code, e.g. "E1:..." for
            // code "E1", so the display text already carries the code.
            data[26] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.row_error_status.ToString(), "E1", "E1:エラー(被共済者番号なし)", "1" };
            data[27] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.row_error_status.ToString(), "E2", "E2:エラー(4枚以上あり)", "2" };
            data[28] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.row_error_status.ToString(), "W1", "W1:警告(2枚または3枚あり)", "3" };
            data[29] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.row_error_status.ToString(), "W2", "W2:警告(1か月で30枚超)", "4" };
            data[30] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.contractor_type.ToString(), "1", "別名なし（初期値）", "0" };
            data[31] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.contractor_type.ToString(), "2", "別名有り", "1" };
            // The class name is display text with a yen amount; the codes "1" and "2" are what the
            // table keys on.
            data[32] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.stamp_type.ToString(), "1", "310円", "0" };
            data[33] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.stamp_type.ToString(), "2", "460円", "1" };
            // row_edit_status uses the single letters C, R, U and D, sorted 0 to 3 in that order.
            data[34] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.row_edit_status.ToString(), "C", "追加", "0" };
            data[35] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.row_edit_status.ToString(), "R", "更新なし", "1" };
            data[36] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.row_edit_status.ToString(), "U", "更新", "2" };
            data[37] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.row_edit_status.ToString(), "D", "削除", "3" };
            // construction_status codes start at "0" rather than "1", so code and sort number are
            // equal for all three rows.
            data[38] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.construction_status.ToString(), "0", "公共", "0" };
            data[39] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.construction_status.ToString(), "1", "民間", "1" };
            data[40] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.construction_status.ToString(), "2", "その他", "2" };
            data[41] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.electronic_application_status.ToString(), "Y", "電子申請", "0" };
            data[42] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.electronic_application_status.ToString(), "N", "証紙制度", "1" };
            // This category's enum member is itself named class_code, so its category value is the
            // text "class_code", the same spelling as the second column's name; the row value and
            // the column name are separate things.
            data[43] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.class_code.ToString(), "1", "報告月、報告日", "0" };
            data[44] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.class_code.ToString(), "2", "受入", "1" };
            data[45] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.class_code.ToString(), "3", "貼付", "2" };
            data[46] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.class_code.ToString(), "4", "払出", "3" };
            data[47] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.class_code.ToString(), "5", "各合計", "4" };
            data[48] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.class_code.ToString(), "6", "証紙残枚数", "5" };
            data[49] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.io_class.ToString(), "1", "作成", "0" };
            data[50] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.io_class.ToString(), "2", "取込", "1" };
            // file_class is the largest category, covering data[51] to data[92] (42 rows). Its
            // codes are two-digit strings that jump in groups, such as 11 to 17, 21 to 24 and 29
            // to 42, while the sort numbers climb from 0.
            data[51] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "11", "工事情報", "0" };
            data[52] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "12", "就労実績情報", "1" };
            data[53] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "13", "就労履歴連携用CSVファイル", "2" };
            data[54] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "14", "Excel様式5" , "3" };
            data[55] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "15", "事務組合専用就労実績入力様式", "4" };
            data[56] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "16", "就労履歴連携用CSV取込結果レポート" , "5" };
            data[57] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "17", "一括入力用Excel", "6" };
            data[58] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "21", "様式2, 4, 5, 共済契約者別一覧（Excel）", "6" };
            data[59] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "22", "様式2, 4, 5, 共済契約者別一覧（PDF）" , "7" };
            data[60] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "23", "様式4, 5, 共済契約者別一覧（Excel）", "8" };
            data[61] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "24", "様式4, 5, 共済契約者別一覧（PDF）", "9" };
            data[62] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "29", "建退共未加入元請用電子申請専用サイト用工事情報", "10" };
            data[63] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "30", "建退共未加入元請用電子申請専用サイト用就労実績" , "11" };
            data[64] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "31", "電子申請専用サイト用工事情報", "12" };
            data[65] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "32", "電子申請専用サイト用就労実績", "13" };
            data[66] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "33", "電子申請エラー情報CSV", "14" };
            data[67] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "34", "電子申請エラー情報PDF", "15" };
            data[68] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "35", "電子申請利用申込書（Excel）", "16" };
            data[69] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "36", "電子申請利用申込書（PDF）", "17" };
            data[70] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "38", "一現場複数工事按分電子申請専用サイト用就労実績", "18" };
            data[71] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "40", "JV按分電子申請専用サイト用就労実績", "19" };
            data[72] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "41", "本支店共有工事情報", "20" };
            data[73] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "42", "本支店共有就労実績", "21" };
            data[74] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "51", "共済証紙貼付状況報告書（Excel）", "22" };
            // From here on, most categories use codes starting at "0" that equal their sort
            // numbers, as with difference_flg's "0" at 0 and "1" at 1.
            data[75] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "52", "共済証紙貼付状況報告書（PDF）" , "23" };
            data[76] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "53", "工事別共済証紙受払簿（Excel）", "24" };
            data[77] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "54", "工事別共済証紙受払簿（PDF）", "25" };
            data[78] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "61", "CCUS工事情報", "26" };
            data[79] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "62", "CCUS就労実績取込", "27" };
            // position_code uses five-digit codes, "10100" and "10200", sorted 0 and 1; no other
            // category in the table uses codes of this length.
            data[80] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "63", "CCUS就業履歴Excel5号様式変換", "28" };
            data[81] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "64", "CCUS一覧データ登録方式ファイル", "29" };
            data[82] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "65", "CCUS元請用ファイル", "30" };
            data[83] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "66", "CCUS元請用ファイル取込結果レポート", "31" };
            data[84] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "67", "CCUS一次下請用ファイル", "32" };
            data[85] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "68", "CCUS一次下請用ファイル取込結果レポート", "33" };
            data[86] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "71", "被共済者情報一覧（雇用会社別）（Excel）", "34" };
            data[87] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "72", "被共済者情報一覧（雇用会社別）（PDF）" , "35" };
            data[88] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "73", "被共済者情報一覧（工事別）（Excel）", "36" };
            data[89] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "74", "被共済者情報一覧（工事別）（PDF）" , "37" };
            data[90] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "81", "掛金充当総括表（Excel）", "38" };
            data[91] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "82", "掛金充当総括表（PDF）", "39" };
            // ccus_working_history_import_flg mixes a plain "0" with the alphanumeric codes "1A"
            // to "1C", sorted 0 to 3.
            data[92] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.file_class.ToString(), "91", "加入事業所アップデートファイル", "40" };
            data[93] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.difference_flg.ToString(), "0", "差分出力対象外", "0" };
            data[94] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.difference_flg.ToString(), "1", "差分出力対象", "1" };
            data[95] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.jv_status.ToString(), "0", "非JV工事", "0" };
            data[96] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.jv_status.ToString(), "1", "JV工事（幹事企業として）", "1" };
            data[97] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.jv_status.ToString(), "2", "JV工事（構成企業として）", "2" };
            // The next line fills data[117], the last slot of the 118-element array. A new row
            // needs a larger size in new string[118] and the next free index, or its assignment
            // throws IndexOutOfRangeException. A size larger than the rows filled leaves null
            // entries at the end of data.
            data[98] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.position_code.ToString(), "10100", "職長", "0" };
            data[99] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.position_code.ToString(), "10200", "班長", "1" };
            // validity_status reuses the display names of is_invalid, but with the codes "0" and
            // "1" in place of "Y" and "N", and sorts the invalid entry first in both.
            data[100] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.validity_status.ToString(), "0", "無効", "0" };
            data[101] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.validity_status.ToString(), "1", "有効", "1" };
            data[102] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.designated_format_import_status.ToString(), "0", "未取込", "0" };
            data[103] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.designated_format_import_status.ToString(), "1", "取込済", "1" };
            data[104] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.prime_first_batch_csv_import_status.ToString(), "0", "未取込", "0" };
            data[105] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.prime_first_batch_csv_import_status.ToString(), "1", "元請一括CSV取込済", "1" };
            data[106] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.prime_first_batch_csv_import_status.ToString(), "2", "一次一括CSV取込済", "2" };
            data[107] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.multiple_construction_aggregation_status.ToString(), "0", "対象外", "0" };
            data[108] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.multiple_construction_aggregation_status.ToString(), "1", "代表工事", "1" };
            data[109] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.multiple_construction_aggregation_status.ToString(), "2", "被集約工事", "2" };
            data[110] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.ccus_working_history_import_flg.ToString(), "0", "2-4 未連携", "0" };
            data[111] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.ccus_working_history_import_flg.ToString(), "1A", "2-4 連携後変更なし", "1" };
            data[112] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.ccus_working_history_import_flg.ToString(), "1B", "2-4 連携後独自様式取込", "2" };
            data[113] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.ccus_working_history_import_flg.ToString(), "1C", "2-4 連携後手動更新あり", "3" };
            data[114] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.default_select.ToString(), "0", "×" , "0" };
            data[115] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.default_select.ToString(), "1", "○", "1" };
            data[116] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.manual_entry_flag.ToString(), "0", "自動入力", "0" };
            data[117] = new string[] { RensaRix.Define.ColumnNameConstants.CategoryCodeEnum.manual_entry_flag.ToString(), "1", "手入力", "1" };
            //パラメーター
            string[] parametersName = new string[] { "@categoryCode", "@classCode", "@className", "@sortNumber" };
            // Both orders hold indexes into the four-element arrays above. This identity order
            // keeps the parameters in the same order as columnName and as the values in each row,
            // so @categoryCode lines up with category_code, and so on.
            int[] parameterOrder = new int[] { 0, 1, 2, 3 };
            // The update order puts indexes 2 and 3 (@className, @sortNumber) ahead of 0 and 1
            // (@categoryCode, @classCode). Adding or removing a column therefore means changing
            // columnName, parametersName, every row and both orders together.
            int[] updateOrder = new int[] { 2, 3, 0, 1 };

            // All six properties are set before the return, and the table name aside, each
            // describes the same four columns in the same order, so the object is only consistent
            // when all of them change together.
            SqliteTableData sqlTableData = new SqliteTableData();
            sqlTableData.TableName = tableName;
            sqlTableData.ColumnsName = columnName;
            sqlTableData.Data = data;
            sqlTableData.ParametersNameForSql = parametersName;
            sqlTableData.ParameterOrderForInsertSql = parameterOrder;
            sqlTableData.ParameterOrderForUpdateSql = updateOrder;
            return sqlTableData;
        }
        #endregion
    }
}
