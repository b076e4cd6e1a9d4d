/*
 * Builds SQL text for the input/output file history table and the lookup tables it refers to; no
 * method runs a query, and each returns a string for a caller to execute. The classification
 * lookup, the update, the delete and the insert use named @ parameters that the caller must bind.
 * The history search instead writes its optional filters into the text as quoted literals, passing
 * each value through EscapeLiteral first. That search joins tm_classification twice to turn codes
 * into display names, and joins tm_company to resolve receiver names. The methods share no state,
 * so they can be called in any order.
 */
using System;
using System.Text;

namespace RensaRix.Model.Ver2010.Sql
{
    /// <summary>
    /// Holds only static methods and no fields, so callers never need an instance.
    /// </summary>
    class IoFileHistoryFormSql
    {
        /// <summary>
        /// 分類名称を検索する。
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSearchClassification()
        {
            StringBuilder sbWhere = new StringBuilder();

            // The caller must bind @categoryCode. One statement serves every category, and rows
            // come back in sort_number order so lists show a fixed sequence.
            sbWhere.Append(" SELECT ");
            sbWhere.Append("   class_code ");
            sbWhere.Append("   , class_name ");
            sbWhere.Append(" FROM ");
            sbWhere.Append("   tm_classification ");
            sbWhere.Append(" WHERE ");
            sbWhere.Append("   category_code = @categoryCode ");
            sbWhere.Append(" ORDER BY ");
            sbWhere.Append("   sort_number ");

            return sbWhere.ToString();
        }

        /// <summary>
        /// 作成者を検索する。
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSearchCreateCompany()
        {
            StringBuilder sbWhere = new StringBuilder();

            // Each history row repeats its creator's code, branch and name, so DISTINCT reduces
            // the result to one row per combination of the three selected columns.
            sbWhere.Append(" SELECT DISTINCT ");
            sbWhere.Append("   io_kyosai_keiyaku_code ");
            sbWhere.Append("   , io_branch_code ");
            sbWhere.Append("   ,io_kyosai_keiyaku_name ");
            sbWhere.Append(" FROM ");
            sbWhere.Append("   tr_io_files_history as io ");
            // A left join keeps creators that have no tm_company row. The join matches on the
            // contract code only and is used here just to order by the company's registered_at.
            sbWhere.Append(" LEFT OUTER JOIN ");
            sbWhere.Append("   tm_company as co ");
            sbWhere.Append("     ON io_kyosai_keiyaku_code = co.kyosai_keiyaku_code ");
            sbWhere.Append(" ORDER BY ");
            sbWhere.Append("   co.registered_at ");

            return sbWhere.ToString();
        }

        /// <summary>
        /// 給付情報届書入出力ファイル履歴情報を検索する。
        /// </summary>
        /// <param name="ioClass">入出力区分</param>
        /// <param name="fileClass">ファイル区分</param>
        /// <param name="kyosaiKeiyakuCode">共済契約者コード</param>
        /// <param name="branchCode">支所コード</param>
        /// <param name="kyosaiKeiyakuName">共済契約者名称</param>
        /// <returns>SQL</returns>
        public static string GetSqlSearchIoFileHistory(string ioClass, string fileClass, string kyosaiKeiyakuCode, string branchCode, string kyosaiKeiyakuName)
        {
            StringBuilder sbWhere = new StringBuilder();

            sbWhere.Append(" SELECT ");
            sbWhere.Append("   record_history_number ");
            sbWhere.Append("   , io_at ");
            sbWhere.Append("   , class1.class_name as class_code ");
            sbWhere.Append("   , class2.class_name as file_class ");
            sbWhere.Append("   , CASE ");
            // The creator shown as sakusei is the stored alias when it is non-empty, otherwise the
            // stored name. IFNULL makes a NULL alias count as empty.
            sbWhere.Append("       WHEN IFNULL(io_kyosai_keiyaku_name_alias, '') = '' ");
            sbWhere.Append("         THEN io_kyosai_keiyaku_name ");
            sbWhere.Append("         ELSE io_kyosai_keiyaku_name_alias ");
            sbWhere.Append("     END AS sakusei ");
            // The addressee (atesaki) is filled only for the listed file classes; every other
            // class shows '-'. For the listed classes, a matched tm_company row wins, and the
            // history row's own receiver name is used only when no company matched.
            sbWhere.Append("   , CASE WHEN file_class in ( ");
            sbWhere.Append("           '12' ");
            sbWhere.Append("         , '21' ");
            sbWhere.Append("         , '22' ");
            sbWhere.Append("         , '23' ");
            sbWhere.Append("         , '24' ");
            sbWhere.Append("         ) ");
            sbWhere.Append("         THEN CASE ");
            sbWhere.Append("            WHEN company.kyosai_keiyaku_code IS NOT NULL ");
            sbWhere.Append("                THEN CASE ");
            // Inside a matched company, a non-empty company_name_alias takes precedence over
            // kyosai_keiyaku_name.
            sbWhere.Append("                WHEN COALESCE(company.company_name_alias, '') != '' ");
            sbWhere.Append("                    THEN company.company_name_alias ");
            sbWhere.Append("                ELSE company.kyosai_keiyaku_name ");
            sbWhere.Append("                END ");
            sbWhere.Append("            ELSE io.receiver_kyosai_keiyaku_name ");
            sbWhere.Append("            END ");
            sbWhere.Append("        ELSE '-' ");
            sbWhere.Append("        END AS atesaki ");
            // The summary (gaiyo) is chosen in order. The first list of file classes gets '-', and
            // the second list gets report_start_date. All other classes get a construction code
            // and a name joined by a space.
            sbWhere.Append("   , CASE WHEN file_class in ( ");
            sbWhere.Append("           '31' ");
            sbWhere.Append("         , '32' ");
            sbWhere.Append("         , '35' ");
            sbWhere.Append("         , '36' ");
            sbWhere.Append("         , '41' ");
            sbWhere.Append("         , '42' ");
            sbWhere.Append("         , '71' ");
            sbWhere.Append("         , '72' ");
            sbWhere.Append("         ) ");
            sbWhere.Append("       THEN '-' ");
            sbWhere.Append("      WHEN file_class in ( ");
            sbWhere.Append("           '63' ");
            sbWhere.Append("         , '65' ");
            sbWhere.Append("         , '67' ");
            sbWhere.Append("         , '13' ");
            sbWhere.Append("         ) ");
            sbWhere.Append("       THEN report_start_date ");
            sbWhere.Append("       ELSE  ");
            // The construction label prefers application_construction_code over construction_code,
            // and construction_name_alias over construction_name, each only when non-empty. For
            // example, an empty alias with application code 'X' gives 'X ' followed by
            // construction_name.
            sbWhere.Append("    (CASE ");
            sbWhere.Append("       WHEN IFNULL(construction_name_alias, '') = '' THEN ");
            sbWhere.Append("         CASE ");
            sbWhere.Append("           WHEN IFNULL(application_construction_code, '') = '' ");
            sbWhere.Append("           THEN construction_code || ' ' || construction_name ");
            sbWhere.Append("           ELSE application_construction_code  || ' ' || construction_name ");
            sbWhere.Append("         END ");
            sbWhere.Append("       ELSE ");
            sbWhere.Append("         CASE ");
            sbWhere.Append("           WHEN IFNULL(application_construction_code, '') = '' ");
            sbWhere.Append("           THEN construction_code || ' ' || construction_name_alias ");
            sbWhere.Append("           ELSE application_construction_code  || ' ' || construction_name_alias ");
            sbWhere.Append("         END ");
            sbWhere.Append("     END) END AS gaiyo ");
            sbWhere.Append("   , file_size ");
            // These four constant empty-string columns give every result row fields with those
            // names that carry no table data. The stored password comes back separately as
            // password_value, so this password column is always ''.
            sbWhere.Append("   , '' as password ");
            sbWhere.Append("   , '' as file_save ");
            sbWhere.Append("   , '' as delete_file ");
            sbWhere.Append("   , '' as delete_record ");
            sbWhere.Append("   , file_path ");
            sbWhere.Append("   , CASE ");
            // A NULL or empty stored password is reported as 'なし'; any other value is returned as
            // stored.
            sbWhere.Append("       WHEN IFNULL(password, '') = '' ");
            sbWhere.Append("         THEN 'なし' ");
            sbWhere.Append("         ELSE password ");
            sbWhere.Append("     END AS password_value ");
            sbWhere.Append(" FROM ");
            sbWhere.Append("   tr_io_files_history AS io ");
            sbWhere.Append(" LEFT OUTER JOIN ");
            // Both classification joins read the same table and are kept apart by category_code.
            // Because that condition sits in ON rather than WHERE, a code with no classification
            // row still returns its history row, with a NULL name.
            sbWhere.Append("   tm_classification AS class1 ");
            sbWhere.Append("   ON io.io_class = class1.class_code ");
            sbWhere.Append("   AND class1.category_code = 'io_class' ");
            sbWhere.Append(" LEFT OUTER JOIN ");
            sbWhere.Append("   tm_classification AS class2 ");
            sbWhere.Append("   ON io.file_class = class2.class_code ");
            sbWhere.Append("   AND class2.category_code = 'file_class' ");
            // Companies are matched on both contract code and branch code, so a code that exists
            // only under another branch does not match and falls back to
            // receiver_kyosai_keiyaku_name.
            sbWhere.Append("        LEFT OUTER JOIN tm_company AS company ");
            sbWhere.Append("            ON io.receiver_kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            sbWhere.Append("            AND io.receiver_branch_code = company.branch_code ");

            // A WHERE clause is added only when at least one of ioClass, fileClass or
            // kyosaiKeiyakuCode is non-empty. branchCode and kyosaiKeiyakuName on their own never
            // filter anything.
            if (!string.IsNullOrEmpty(ioClass) || !string.IsNullOrEmpty(fileClass) || !string.IsNullOrEmpty(kyosaiKeiyakuCode))
            {
                sbWhere.Append(" WHERE ");
                // flag stays true until the first condition is written. Each later condition
                // checks it to decide whether to prefix " AND ", so no clause starts with AND.
                bool flag = true;

                if (!string.IsNullOrEmpty(ioClass))
                {
                    // Values are embedded as quoted literals after EscapeLiteral doubles any
                    // single quote.
                    string sbCreator = " io_class = '" + EscapeLiteral(ioClass) + "' ";
                    sbWhere.Append(sbCreator);
                    flag = false;
                }
                if (!string.IsNullOrEmpty(fileClass))
                {
                    if (!flag)
                    {
                        sbWhere.Append(" AND ");
                    }

                    // Example: ioClass "1" and fileClass "2" give " WHERE  io_class = '1'  AND
                    // file_class = '2' ".
                    string sbCreator = " file_class = '" + EscapeLiteral(fileClass) + "' ";
                    sbWhere.Append(sbCreator);
                    flag = false;
                }
                if (!string.IsNullOrEmpty(kyosaiKeiyakuCode))
                {
                    if (!flag)
                    {
                        sbWhere.Append(" AND ");
                    }

                    // The creator filter requires code and branch to match exactly, and the name
                    // to equal either the stored name or the alias. When branchCode or
                    // kyosaiKeiyakuName is null, EscapeLiteral returns null and C# concatenation
                    // inserts nothing, so the text compares against ''.
                    string sbCreator = " io_kyosai_keiyaku_code = '" + EscapeLiteral(kyosaiKeiyakuCode) + "' AND io_branch_code = '" + EscapeLiteral(branchCode) + "'"
                        + "  AND (io_kyosai_keiyaku_name = '" + EscapeLiteral(kyosaiKeiyakuName) + "'"
                        + " OR io_kyosai_keiyaku_name_alias = '" + EscapeLiteral(kyosaiKeiyakuName) + "') ";
                    sbWhere.Append(sbCreator);
                    flag = false;
                }
            }

            // Rows are always returned newest first, whether or not a WHERE clause was added.
            sbWhere.Append(" ORDER BY ");
            sbWhere.Append("   io_at DESC ");
            return sbWhere.ToString();
        }

        /// <summary>
        /// 給付情報届書入出力ファイル履歴情報ファイルパス更新する。
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlUpdateIoFileHistory()
        {
            StringBuilder sbWhere = new StringBuilder();

            sbWhere.Append(" UPDATE ");
            sbWhere.Append("     tr_io_files_history ");
            sbWhere.Append(" SET ");
            // Only file_path is blanked and the history row stays in place. @historyNumber selects
            // the record.
            sbWhere.Append("     file_path = '' ");
            sbWhere.Append(" WHERE  ");
            sbWhere.Append("     record_history_number = @historyNumber ");

            return sbWhere.ToString();
        }

        /// <summary>
        /// 給付情報届書入出力ファイル履歴情報を削除する。
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlDeleteIoFileHistory()
        {
            StringBuilder sbWhere = new StringBuilder();

            // Removes the whole history row matching @historyNumber. The file at file_path is left
            // to the caller.
            sbWhere.Append(" DELETE FROM ");
            sbWhere.Append("     tr_io_files_history ");
            sbWhere.Append(" WHERE  ");
            sbWhere.Append("     record_history_number = @historyNumber ");

            return sbWhere.ToString();
        }

        /// <summary>
        /// 給付情報届書入出力ファイル履歴情報を登録する。
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlInsertIoFileHistory()
        {
            StringBuilder sbWhere = new StringBuilder();

            // Values are matched to columns by position. Any column added here needs a parameter
            // at the same place in the VALUES list, and the caller must bind every @ name.
            sbWhere.Append(" INSERT INTO tr_io_files_history ( ");
            sbWhere.Append("   io_at ");
            sbWhere.Append("   , io_class ");
            sbWhere.Append("   , file_class ");
            sbWhere.Append("   , io_kyosai_keiyaku_code ");
            sbWhere.Append("   , io_branch_code ");
            sbWhere.Append("   , io_branch_business_code ");
            sbWhere.Append("   , io_kyosai_keiyaku_name ");
            sbWhere.Append("   , io_kyosai_keiyaku_name_alias ");
            sbWhere.Append("   , file_path ");
            sbWhere.Append("   , file_created_at ");
            sbWhere.Append("   , file_status ");
            sbWhere.Append("   , file_size ");
            sbWhere.Append("   , reporter_kyosai_keiyaku_code ");
            sbWhere.Append("   , reporter_branch_code ");
            sbWhere.Append("   , reporter_branch_business_code ");
            sbWhere.Append("   , reporter_kyosai_keiyaku_name ");
            sbWhere.Append("   , password ");
            sbWhere.Append("   , construction_code ");
            sbWhere.Append("   , construction_name ");
            sbWhere.Append("   , construction_name_alias ");
            sbWhere.Append("   , report_start_date ");
            sbWhere.Append("   , report_end_date ");
            sbWhere.Append("   , primary_kyosai_keiyaku_code ");
            sbWhere.Append("   , primary_branch_code ");
            sbWhere.Append("   , primary_branch_business_code ");
            sbWhere.Append("   , primary_kyosai_keiyaku_name ");
            sbWhere.Append("   , first_kyosai_keiyaku_code ");
            sbWhere.Append("   , first_branch_code ");
            sbWhere.Append("   , first_branch_business_code ");
            sbWhere.Append("   , first_kyosai_keiyaku_name ");
            sbWhere.Append("   , receiver_kyosai_keiyaku_code ");
            sbWhere.Append("   , receiver_branch_code ");
            sbWhere.Append("   , receiver_branch_business_code ");
            sbWhere.Append("   , receiver_kyosai_keiyaku_name ");
            sbWhere.Append("   , application_construction_code ");
            sbWhere.Append("  ) VALUES ( ");
            sbWhere.Append("   @ioAt ");
            sbWhere.Append("   , @ioClass ");
            sbWhere.Append("   , @fileClass ");
            sbWhere.Append("   , @ioKyosaiKeiyakuCode ");
            sbWhere.Append("   , @ioBranchCode ");
            sbWhere.Append("   , @ioBranchBusinessCode ");
            sbWhere.Append("   , @ioKyosaiKeiyakuName ");
            sbWhere.Append("   , @ioKyosaiKeiyakuNameAlias ");
            sbWhere.Append("   , @filePath ");
            sbWhere.Append("   , @fileCreatedAt ");
            sbWhere.Append("   , @fileStatus ");
            sbWhere.Append("   , @fileSize ");
            sbWhere.Append("   , @reporterKyosaiKeiyakuCode ");
            sbWhere.Append("   , @reporterBranchCode ");
            sbWhere.Append("   , @reporterBranchBusinessCode ");
            sbWhere.Append("   , @reporterKyosaiKeiyakuName ");
            sbWhere.Append("   , @password ");
            sbWhere.Append("   , @constructionCode ");
            sbWhere.Append("   , @constructionName ");
            sbWhere.Append("   , @constructionNameAlias ");
            sbWhere.Append("   , @reportStartDate ");
            sbWhere.Append("   , @reportEndDate ");
            sbWhere.Append("   , @primaryKyosaiKeiyakuCode ");
            sbWhere.Append("   , @primaryBranchCode ");
            sbWhere.Append("   , @primaryBranchBusinessCode ");
            sbWhere.Append("   , @primaryKyosaiKeiyakuName ");
            sbWhere.Append("   , @firstKyosaiKeiyakuCode ");
            sbWhere.Append("   , @firstBranchCode ");
            sbWhere.Append("   , @firstBranchBusinessCode ");
            sbWhere.Append("   , @firstKyosaiKeiyakuName ");
            sbWhere.Append("   , @receiverKyosaiKeiyakuCode ");
            sbWhere.Append("   , @receiverBranchCode ");
            sbWhere.Append("   , @receiverBranchBusinessCode ");
            sbWhere.Append("   , @receiverKyosaiKeiyakuName ");
            sbWhere.Append("   , @applicationConstructionCode ");
            sbWhere.Append("   ) ");

            return sbWhere.ToString();
        }

        /// <summary>
        /// SQL文字列リテラル用に単一引用符をエスケープする。
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>エスケープ後の値</returns>
        private static string EscapeLiteral(string value)
        {
            // A null value returns null, and any other value has each ' replaced by ''. For
            // example, O'Neil becomes O''Neil, which stays a single literal inside the surrounding
            // quotes.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
