/*
 * Builds the database work for a joint-venture construction proration screen. Each public method
 * collects named SQLiteParameter values from a HashMap, a DataRow or its own arguments, takes the
 * SQL text from JvConstructionProrationFormSql, and runs it on the DbControl the caller passes in.
 * Reads go through QuerySelect, which returns a DataTable; writes go through ExecuteQuery. The
 * class keeps no state of its own, so everything shared between calls lives in the tables those
 * statements touch. Save and restore methods pair a delete-named statement with insert-named ones,
 * always in that order, and the looping methods issue one insert per source row with counters that
 * start at 1.
 */
using RensaRix.Define;
using RensaRix.Model.Ver2103.Sql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using BrisaTra;

namespace RensaRix.Model.Ver2103
{
    /// <summary>
    /// Derives from BaseModel, but none of the methods below calls an inherited member. Each one
    /// works only from its arguments, so any method can be called on any instance without prior
    /// setup beyond a usable dbControl.
    /// </summary>
    public class JvConstructionProrationFormModel : BaseModel
    {
        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public int GetTotalDaysFromWhMonthly(SqliteController.DbControl dbControl, RensaRix.Define.HashMap map)
        {
            // Binds four map keys by name: the three prorate_origination codes, which recur in
            // almost every method, plus working_year_month_cutoff_date. Get returns a string here,
            // and the value goes in unchanged, so an empty string is bound as an empty string, not
            // as null.
            var list =
                new List<SQLiteParameter>
                {
                    new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                        map.Get("prorate_origination_kyosai_keiyaku_code")),
                    new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                    new SQLiteParameter("@prorateOriginationConstructionCode",
                        map.Get("prorate_origination_construction_code")),
                    new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date"))
                };
            // Only the SQL text comes from the SQL class; map values travel as parameters and
            // never become part of the statement text, so a code containing quotes cannot change
            // the query.
            var sqlSelectTotalDaysFromWhMonthly =
                JvConstructionProrationFormSql.GetSqlTotalDaysFromWhMonthly();
            // The result is read by position below: only the first column of the first row is
            // used, so the column order of this statement decides what the method returns.
            var dataTable1 = dbControl.QuerySelect(sqlSelectTotalDaysFromWhMonthly,
                list.ToArray<SQLiteParameter>());
            // An empty result returns 0 here instead of reaching Rows[0], which would throw
            // IndexOutOfRangeException on a table with no rows.
            if (0 >= dataTable1.Rows.Count)
                return 0;
            // The cell is an object that may be DBNull; it goes through
            // BrisaTra.Util.DbNullToZero, and that int is returned as is.
            return BrisaTra.Util.DbNullToZero(dataTable1.Rows[0][0]);
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public int GetTotalDaysFromWhMonthlyAllSpan(SqliteController.DbControl dbControl,
            RensaRix.Define.HashMap map)
        { var list =
                new List<SQLiteParameter>
                {
                    new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                        map.Get("prorate_origination_kyosai_keiyaku_code")),
                    new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                    new SQLiteParameter("@prorateOriginationConstructionCode",
                        map.Get("prorate_origination_construction_code"))
                };

            // Same flow as GetTotalDaysFromWhMonthly, but only the three origination codes are
            // bound. No @workingYearMonthCutoffDate parameter exists for this statement, so the
            // caller's cutoff date in the map has no effect on this result.
            var sqlSelectTotalDaysFromWhMonthlyAllSpan =
                JvConstructionProrationFormSql.GetSqlTotalDaysFromWhMonthlyAllSpan();
            // QuerySelect gets the three-element array; the list is built fresh on every call, so
            // no parameter object is shared between calls.
            var dataTable1 = dbControl.QuerySelect(sqlSelectTotalDaysFromWhMonthlyAllSpan,
                list.ToArray<SQLiteParameter>());
            // Same empty-table guard as above: with no rows the method returns 0 without indexing
            // Rows[0].
            if (0 >= dataTable1.Rows.Count)
                return 0;
            // Positional read again: first column, first row, passed through DbNullToZero.
            return BrisaTra.Util.DbNullToZero(dataTable1.Rows[0][0]);
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public DataTable GetDtWhMonthly(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // Binds the same four keys as GetTotalDaysFromWhMonthly, so the rows returned here and
            // that total are both scoped by the same origination codes and cutoff date.
            var list =
                new List<SQLiteParameter>
                {
                    new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                        map.Get("prorate_origination_kyosai_keiyaku_code")),
                    new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                    new SQLiteParameter("@prorateOriginationConstructionCode",
                        map.Get("prorate_origination_construction_code")),
                    new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date"))
                };

            // Whatever columns this statement selects become the columns of the returned table;
            // this method reads none of them itself.
            var sqlSelectWhMonthly = JvConstructionProrationFormSql.GetSqlSelectWhMonthly();
            // Returns the table unchanged, including an empty one; unlike the total-days methods
            // there is no row check, so callers must handle Rows.Count of 0.
            return dbControl.QuerySelect(sqlSelectWhMonthly, list.ToArray<SQLiteParameter>());
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public DataTable GetDtWhDaily(SqliteController.DbControl dbControl, Define.HashMap map,
            List<int> targetDayColumnList, string workingYearMonth)
        {
            // Five parameters: the four map keys as in GetDtWhMonthly, plus workingYearMonth,
            // which comes from the argument rather than the map. A caller can therefore keep one
            // map and read several months by changing only the argument.
            var list1 =
                new List<SQLiteParameter>
                {
                    new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                        map.Get("prorate_origination_kyosai_keiyaku_code")),
                    new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                    new SQLiteParameter("@prorateOriginationConstructionCode",
                        map.Get("prorate_origination_construction_code")),
                    new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date")),
                    new SQLiteParameter("@workingYearMonth", workingYearMonth)
                };

            // targetDayColumnList shapes the SQL text itself, not a parameter value; the variable
            // named date holds that statement. Each call can produce a different column set in the
            // returned table, so the caller should read day columns by the same list it passed in.
            var date = JvConstructionProrationFormSql.GetSqlWhDaily(targetDayColumnList);
            // Only the five values are bound; the day list already lives in the text built above.
            return dbControl.QuerySelect(date, list1.ToArray<SQLiteParameter>());
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public DataTable GetDtWhMonthlyAdjustmentDays(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // Same four-key scope as GetDtWhMonthly, so the adjustment-day rows line up with the
            // monthly rows for one origination construction and cutoff date.
            var list1 =
                new List<SQLiteParameter>
                {
                    new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                        map.Get("prorate_origination_kyosai_keiyaku_code")),
                    new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                    new SQLiteParameter("@prorateOriginationConstructionCode",
                        map.Get("prorate_origination_construction_code")),
                    new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date"))
                };
            // Text comes from GetSqlWhMonthlyAdjustmentDays; this method adds no filtering of its
            // own.
            var monthlyAdjustmentDays = JvConstructionProrationFormSql.GetSqlWhMonthlyAdjustmentDays();
            // Returns the raw table, possibly empty; no row count check is done here.
            return dbControl.QuerySelect(monthlyAdjustmentDays, list1.ToArray<SQLiteParameter>());
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public DataTable GetDtOriginationConstructionSave(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // Three origination codes only; no cutoff date is bound, so this read is not limited
            // to the cutoff month held in the map.
            var list =
                new List<SQLiteParameter>
                {
                    new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                        map.Get("prorate_origination_kyosai_keiyaku_code")),
                    new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                    new SQLiteParameter("@prorateOriginationConstructionCode",
                        map.Get("prorate_origination_construction_code"))
                };

            // The select text for the origination save data comes from
            // GetSqlSelectOriginationConstructionSave.
            var originationConstructionSave =
                JvConstructionProrationFormSql.GetSqlSelectOriginationConstructionSave();
            // The caller receives the table as QuerySelect builds it, with no row check.
            return dbControl.QuerySelect(originationConstructionSave, list.ToArray<SQLiteParameter>());
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void TemporarySavingOriginationConstructionSave(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // First parameter set: only the three origination codes, used by the delete-named
            // statement. The cutoff date is not among them, so this statement is scoped more
            // widely than the insert that follows, which does bind it.
            var list =
                new List<SQLiteParameter>
                {
                    new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                        map.Get("prorate_origination_kyosai_keiyaku_code")),
                    new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                    new SQLiteParameter("@prorateOriginationConstructionCode",
                        map.Get("prorate_origination_construction_code"))
                };

            // Delete-named text for the origination save data, fetched before the insert text
            // below.
            var deleteOriginationConstructionSave =
                JvConstructionProrationFormSql.GetSqlDeleteOriginationConstructionSave();
            // Runs first. Both statements go through the same dbControl in this order on every
            // call, so the insert is never issued before it.
            dbControl.ExecuteQuery(deleteOriginationConstructionSave, list.ToArray<SQLiteParameter>());
            // Insert parameters: eight values. @prorateType is the fixed string "2" rather than a
            // map value. @totalDays reads the upper-case key TOTAL_DAYS, unlike every other
            // lower-case key here, so the caller must store the total under exactly that spelling.
            var list2 =
                new List<SQLiteParameter>
                {
                    new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                        map.Get("prorate_origination_kyosai_keiyaku_code")),
                    new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                    new SQLiteParameter("@prorateOriginationConstructionCode",
                        map.Get("prorate_origination_construction_code")),
                    new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date")),
                    new SQLiteParameter("@prorateOriginationConstructionName",
                        map.Get("prorate_origination_construction_name")),
                    new SQLiteParameter("@prorateType", "2"),
                    new SQLiteParameter("@siteId", map.Get("site_id")),
                    new SQLiteParameter("@totalDays", map.Get("TOTAL_DAYS"))
                };
            // Insert text for the origination save data, matching the eight parameter names above.
            var insertOriginationConstructionSave =
                JvConstructionProrationFormSql.GetSqlInsertOriginationConstructionSave();
            // Second statement of the pair; if it throws, the delete above has already run.
            dbControl.ExecuteQuery(insertOriginationConstructionSave, list2.ToArray<SQLiteParameter>());
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void TemporarySavingTrDestinationConstructionSaveFromGrid(SqliteController.DbControl dbControl,
            Define.HashMap map)
        {
            // Three origination codes for the delete-named statement that precedes the per-row
            // inserts.
            var list =
                new List<SQLiteParameter>
                {
                    new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                        map.Get("prorate_origination_kyosai_keiyaku_code")),
                    new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                    new SQLiteParameter("@prorateOriginationConstructionCode",
                        map.Get("prorate_origination_construction_code"))
                };

            // Text for the delete step; it is fetched and run once, outside the loop.
            var sqlDeleteTrDestinationConstructionSave =
                JvConstructionProrationFormSql.GetSqlDeleteTrDestinationConstructionSave();
            // Runs once before any row is inserted, so the loop below always follows it within
            // this call.
            dbControl.ExecuteQuery(sqlDeleteTrDestinationConstructionSave, list.ToArray<SQLiteParameter>());
            // The object under DataTableObject1 must be a DataView here; anything else throws
            // InvalidCastException. The loop walks dataView.Table.Rows, the underlying table, so
            // the view's RowFilter and Sort do not change which rows are saved or in what order.
            var dataView = (DataView)map.GetObject("DataTableObject1");
            // A hand-written enumerator with try/finally does what foreach does: the enumerator is
            // disposed even if an insert throws partway through.
            var enumerator = dataView.Table.Rows.GetEnumerator();
            // If an insert fails midway, the rows before it have already been written and the
            // delete above has already run.
            try
            {
                // One pass per table row, in the table's own row order.
                while (enumerator.MoveNext())
                {
                    // Each row of the underlying table is handled in turn; the indexers below
                    // require every named column to exist, or ArgumentException is thrown.
                    var dataRow = (DataRow)enumerator.Current;
                    // Sixteen parameters per row: the four origination keys from the map, then
                    // twelve cells read straight from the row as objects, without ToString. DBNull
                    // or typed cell values therefore reach SQLite as they are, unlike
                    // TemporarySavingTrSelectedFirstCompany, which converts to strings.
                    var list3 =
                        new List<SQLiteParameter>
                        {
                            new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                                map.Get("prorate_origination_kyosai_keiyaku_code")),
                            new SQLiteParameter("@prorateOriginationBranchCode",
                                map.Get("prorate_origination_branch_code")),
                            new SQLiteParameter("@prorateOriginationConstructionCode",
                                map.Get("prorate_origination_construction_code")),
                            new SQLiteParameter("@workingYearMonthCutoffDate",
                                map.Get("working_year_month_cutoff_date")),
                            new SQLiteParameter("@rowNumber", dataRow["row_number"]),
                            new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode",
                                dataRow["prorate_destination_kyosai_keiyaku_code"]),
                            new SQLiteParameter("@prorateDestinationBranchCode",
                                dataRow["prorate_destination_branch_code"]),
                            new SQLiteParameter("@prorateDestinationKyosaiKeiyakuName",
                                dataRow["prorate_destination_kyosai_keiyaku_name"]),
                            new SQLiteParameter("@prorateDestinationConstructionCode",
                                dataRow["prorate_destination_construction_code"]),
                            new SQLiteParameter("@prorateDestinationConstructionName",
                                dataRow["prorate_destination_construction_name"]),
                            new SQLiteParameter("@prorateDestinationApplicationConstructionCode",
                                dataRow["prorate_destination_application_construction_code"]),
                            new SQLiteParameter("@constructionStartingDate", dataRow["construction_starting_date"]),
                            new SQLiteParameter("@constructionCompletionDate", dataRow["construction_completion_date"]),
                            new SQLiteParameter("@prorateRatio", dataRow["prorate_ratio"]),
                            new SQLiteParameter("@inputProrateStamps", dataRow["input_prorate_stamps"]),
                            new SQLiteParameter("@displayOrder", dataRow["display_order"])
                        };
                    // The insert text is fetched again on every pass and is the same each time.
                    var sqlInsertTrDestinationConstructionSaveFromGrid =
                        JvConstructionProrationFormSql.GetSqlInsertTrDestinationConstructionSaveFromGrid();
                    // One insert per grid row; a table with no rows leaves only the delete step
                    // done.
                    dbControl.ExecuteQuery(sqlInsertTrDestinationConstructionSaveFromGrid,
                        list3.ToArray<SQLiteParameter>());
                }
            }
            finally
            {
                // The finally disposes the enumerator only when it implements IDisposable,
                // matching what the compiler emits for foreach.
                var disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    // Runs on both normal exit and an exception from the loop.
                    disposable.Dispose();
                }
            }
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public DataTable GetDtTwDestinationConstructionTemp(SqliteController.DbControl dbControl)
        {
            // No parameters: the select reads the temp table without any map scope, so its result
            // depends on what earlier calls left there.
            var destinationConstructionTemp =
                JvConstructionProrationFormSql.GetSqlSelectTwDestinationConstructionTemp();
            // QuerySelect is called without a parameter array here.
            return dbControl.QuerySelect(destinationConstructionTemp);
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void DeleteTemps(SqliteController.DbControl dbControl)
        {
            // Two parameterless statements in a fixed order: first the delete-all-named text for
            // the destination construction temp table.
            var allTwDestinationConstructionTemp =
                JvConstructionProrationFormSql.GetSqlDeleteAllTwDestinationConstructionTemp();
            // Executed with no parameters, so no key narrows it.
            dbControl.ExecuteQuery(allTwDestinationConstructionTemp);
            // The same variable is reused for the second text, the delete-all-named statement for
            // the selected-first-company temp table.
            allTwDestinationConstructionTemp =
                JvConstructionProrationFormSql.GetSqlDeleteAllTwSelectedFirstCompanyTemp();
            // Second statement; if the first throws, this one never runs.
            dbControl.ExecuteQuery(allTwDestinationConstructionTemp);
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void RestoreFromTemporarySaving(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // The parameterless delete-all-named statement runs before the restore insert, so it
            // is not limited to the construction in the map.
            var allTwDestinationConstructionTemp =
                JvConstructionProrationFormSql.GetSqlDeleteAllTwDestinationConstructionTemp();
            // Runs before the parameter list is even built.
            dbControl.ExecuteQuery(allTwDestinationConstructionTemp);
            // Four keys including the cutoff date scope the insert-from-save statement. The
            // matching save method's delete uses only three, so save and restore differ on whether
            // the cutoff month takes part.
            var list =
                new List<SQLiteParameter>
                {
                    new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                        map.Get("prorate_origination_kyosai_keiyaku_code")),
                    new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                    new SQLiteParameter("@prorateOriginationConstructionCode",
                        map.Get("prorate_origination_construction_code")),
                    new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date"))
                };
            // Same variable reused; it now holds the insert-from-save text.
            allTwDestinationConstructionTemp =
                JvConstructionProrationFormSql.GetSqlInsertTwDestinationConstructionTempFromSave();
            // Runs after the delete above, so the temp table is refilled only through this
            // statement.
            dbControl.ExecuteQuery(allTwDestinationConstructionTemp, list.ToArray<SQLiteParameter>());
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void UpdateRow(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // Six codes pick the target: three origination and three destination. The three
            // editable values map an empty string to null: prorate_ratio "" binds null, while "50"
            // binds the string "50". A cleared grid cell is therefore stored as null, not as an
            // empty string.
            var list =
                new List<SQLiteParameter>
                {
                    new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                        map.Get("prorate_origination_kyosai_keiyaku_code")),
                    new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                    new SQLiteParameter("@prorateOriginationConstructionCode",
                        map.Get("prorate_origination_construction_code")),
                    new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode",
                        map.Get("prorate_destination_kyosai_keiyaku_code")),
                    new SQLiteParameter("@prorateDestinationBranchCode", map.Get("prorate_destination_branch_code")),
                    new SQLiteParameter("@prorateDestinationConstructionCode",
                        map.Get("prorate_destination_construction_code")),
                    new SQLiteParameter("@prorateRatio",
                        string.IsNullOrEmpty(map.Get("prorate_ratio")) ? null : map.Get("prorate_ratio")),
                    new SQLiteParameter("@inputProrateStamps",
                        string.IsNullOrEmpty(map.Get("input_prorate_stamps")) ? null : map.Get("input_prorate_stamps")),
                    new SQLiteParameter("@displayOrder",
                        string.IsNullOrEmpty(map.Get("display_order")) ? null : map.Get("display_order"))
                };

            // Update text for the destination construction temp table.
            var destinationConstructionTemp =
                JvConstructionProrationFormSql.GetSqlUpdateTwDestinationConstructionTemp();
            // One statement per call; a caller editing many rows calls this once per row.
            dbControl.ExecuteQuery(destinationConstructionTemp, list.ToArray<SQLiteParameter>());
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void InsertRow(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // Twelve values: the origination codes, row number, destination codes and names, and
            // the two dates. Ratio, stamps and display order are not bound, so this method sets
            // none of them; UpdateRow is what binds those three.
            var list =
                new List<SQLiteParameter>
                {
                    new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                        map.Get("prorate_origination_kyosai_keiyaku_code")),
                    new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                    new SQLiteParameter("@prorateOriginationConstructionCode",
                        map.Get("prorate_origination_construction_code")),
                    new SQLiteParameter("@rowNumber", map.Get("row_number")),
                    new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode",
                        map.Get("prorate_destination_kyosai_keiyaku_code")),
                    new SQLiteParameter("@prorateDestinationBranchCode", map.Get("prorate_destination_branch_code")),
                    new SQLiteParameter("@prorateDestinationKyosaiKeiyakuName",
                        map.Get("prorate_destination_kyosai_keiyaku_name")),
                    new SQLiteParameter("@prorateDestinationConstructionCode",
                        map.Get("prorate_destination_construction_code")),
                    new SQLiteParameter("@prorateDestinationConstructionName",
                        map.Get("prorate_destination_construction_name")),
                    new SQLiteParameter("@prorateDestinationApplicationConstructionCode",
                        map.Get("prorate_destination_application_construction_code")),
                    new SQLiteParameter("@constructionStartingDate", map.Get("construction_starting_date")),
                    new SQLiteParameter("@constructionCompletionDate", map.Get("construction_completion_date"))
                };

            // Insert text for one destination construction temp row.
            var destinationConstructionTemp =
                JvConstructionProrationFormSql.GetSqlInsertTwDestinationConstructionTemp();
            // Values are passed as Get returns them, with no empty-to-null step, unlike UpdateRow.
            dbControl.ExecuteQuery(destinationConstructionTemp, list.ToArray<SQLiteParameter>());
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void DeleteRow(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // The same six-code key as UpdateRow, with no cutoff date and no row number, so the
            // delete is addressed by codes alone.
            var list =
                new List<SQLiteParameter>
                {
                    new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                        map.Get("prorate_origination_kyosai_keiyaku_code")),
                    new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                    new SQLiteParameter("@prorateOriginationConstructionCode",
                        map.Get("prorate_origination_construction_code")),
                    new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode",
                        map.Get("prorate_destination_kyosai_keiyaku_code")),
                    new SQLiteParameter("@prorateDestinationBranchCode", map.Get("prorate_destination_branch_code")),
                    new SQLiteParameter("@prorateDestinationConstructionCode",
                        map.Get("prorate_destination_construction_code"))
                };

            // Delete text for one destination construction temp row.
            var deleteTwDestinationConstructionTemp =
                JvConstructionProrationFormSql.GetSqlDeleteTwDestinationConstructionTemp();
            // Runs the delete with those six codes.
            dbControl.ExecuteQuery(deleteTwDestinationConstructionTemp, list.ToArray<SQLiteParameter>());
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void DeleteRowAll(SqliteController.DbControl dbControl)
        {
            // The same parameterless statement that opens DeleteTemps and
            // RestoreFromTemporarySaving, run here on its own.
            var allTwDestinationConstructionTemp =
                JvConstructionProrationFormSql.GetSqlDeleteAllTwDestinationConstructionTemp();
            // No parameters, so no map key narrows it.
            dbControl.ExecuteQuery(allTwDestinationConstructionTemp);
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void InsertProrateResult(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // Twenty-nine parameters covering the origination, first, upper, own, receiver,
            // reporter and destination codes, the worker identity and the result stamps. Values go
            // in exactly as Get returns them, with no ToString and no empty-to-null step, so a
            // null from Get is bound rather than throwing.
            var list = new List<SQLiteParameter>
            {
                new SQLiteParameter("@seqNumber", map.Get("seq_number")),
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                    map.Get("prorate_origination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                new SQLiteParameter("@prorateOriginationConstructionCode",
                    map.Get("prorate_origination_construction_code")),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code")),
                new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code")),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code")),
                new SQLiteParameter("@receiverKyosaiKeiyakuCode", map.Get("receiver_kyosai_keiyaku_code")),
                new SQLiteParameter("@receiverBranchCode", map.Get("receiver_branch_code")),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", map.Get("reporter_kyosai_keiyaku_code")),
                new SQLiteParameter("@reporterBranchCode", map.Get("reporter_branch_code")),
                new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date")),
                new SQLiteParameter("@rowNumber", map.Get("row_number")),
                new SQLiteParameter("@kyosaiWorkerCode", map.Get("kyosai_worker_code")),
                new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode",
                    map.Get("prorate_destination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateDestinationBranchCode", map.Get("prorate_destination_branch_code")),
                new SQLiteParameter("@prorateDestinationConstructionCode",
                    map.Get("prorate_destination_construction_code")),
                new SQLiteParameter("@technicianId", map.Get("technician_id")),
                new SQLiteParameter("@lastName", map.Get("last_name")),
                new SQLiteParameter("@firstName", map.Get("first_name")),
                new SQLiteParameter("@firstCcusCompanyId", map.Get("first_ccus_company_id")),
                new SQLiteParameter("@ownCcusCompanyId", map.Get("own_ccus_company_id")),
                new SQLiteParameter("@businessConsignFlg", map.Get("business_consign_flg")),
                new SQLiteParameter("@ccusImportFlg", map.Get("ccus_import_flg")),
                new SQLiteParameter("@prorateResultStamps", map.Get("prorate_result_stamps")),
                new SQLiteParameter("@inputTypeMonthly", map.Get("input_type_monthly"))
            };

            // Insert text for one prorate result row.
            var prorateResult = JvConstructionProrationFormSql.GetSqlInsertProrateResult();
            // list.ToArray() yields the same SQLiteParameter[] as the generic
            // ToArray<SQLiteParameter> calls used elsewhere.
            dbControl.ExecuteQuery(prorateResult, list.ToArray());
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void InsertProrateHistory(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // Reads the unprefixed keys kyosai_keiyaku_code, branch_code and construction_code
            // rather than the prorate_origination keys, so the caller must copy the codes into
            // these keys before calling. prorate_type, number_of_times and registered_user also
            // come from the map.
            var list = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date")),
                new SQLiteParameter("@prorateType", map.Get("prorate_type")),
                new SQLiteParameter("@numberOfTimes", map.Get("number_of_times")),
                new SQLiteParameter("@registeredUser", map.Get("registered_user"))
            };

            // Insert text for one history row.
            var prorateHistory = JvConstructionProrationFormSql.GetSqlInsertProrateHistory();
            // One history row per call.
            dbControl.ExecuteQuery(prorateHistory, list.ToArray());
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public DataTable GetDtProrateHistory(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // The parameter names match InsertProrateHistory, but the values come from the
            // prorate_origination keys plus the cutoff date. This read therefore works on the
            // usual screen map, while the insert needs the unprefixed keys filled.
            var list = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("prorate_origination_kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("prorate_origination_branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("prorate_origination_construction_code")),
                new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date"))
            };
            // Select text for the history rows.
            var prorateHistory = JvConstructionProrationFormSql.GetSqlSelectProrateHistory();
            // Returns the raw table; the caller decides what an empty result means.
            return dbControl.QuerySelect(prorateHistory, list.ToArray());
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void RefreshTwFirstCompanyFromTree(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // The parameterless delete-all-named statement for the first-company work table runs
            // before anything is read.
            var allTwFirstCompany = JvConstructionProrationFormSql.GetSqlDeleteAllTwFirstCompany();
            // Executed with no parameters, so it is not tied to the map's construction.
            dbControl.ExecuteQuery(allTwFirstCompany);
            // Three origination codes bound under the unprefixed names used by the tree select.
            var list1 = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("prorate_origination_kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("prorate_origination_branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("prorate_origination_construction_code"))
            };
            // Same variable reused, now holding the tree select text.
            allTwFirstCompany = JvConstructionProrationFormSql.GetSqlFirstCompanyFromTree();
            // The tree rows are read once into dataTable1; the inserts below do not re-run this
            // select.
            var dataTable1 = dbControl.QuerySelect(allTwFirstCompany, list1.ToArray());
            // Counter starts at 1 and rises once per inserted row: a tree result of three rows is
            // stored with row numbers 1, 2 and 3, in the order the select returned them.
            var rowNumber = 1;
            // Same hand-written foreach pattern as above, with disposal in the finally.
            var enumerator = dataTable1.Rows.GetEnumerator();
            try
            {
                // One pass per tree row.
                while (enumerator.MoveNext())
                {
                    var dataRow = (DataRow)enumerator.Current;
                    // Each tree row's own codes and name become the first-company parameters.
                    // ToString turns DBNull into an empty string, so a null code is bound as ""
                    // rather than null. The counter is bound as @row_number with an underscore,
                    // unlike the @rowNumber used elsewhere in this class.
                    var list2 = new List<SQLiteParameter>
                    {
                        new SQLiteParameter("@row_number", rowNumber),
                        new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                            map.Get("prorate_origination_kyosai_keiyaku_code")),
                        new SQLiteParameter("@prorateOriginationBranchCode",
                            map.Get("prorate_origination_branch_code")),
                        new SQLiteParameter("@prorateOriginationConstructionCode",
                            map.Get("prorate_origination_construction_code")),
                        new SQLiteParameter("@firstKyosaiKeiyakuCode", dataRow["own_kyosai_keiyaku_code"].ToString()),
                        new SQLiteParameter("@firstBranchCode", dataRow["own_branch_code"].ToString()),
                        new SQLiteParameter("@firstKyosaiKeiyakuName", dataRow["kyosai_keiyaku_name"].ToString())
                    };

                    // Insert text for one first-company row, fetched on every pass.
                    var sqlInsertTwFirstCompany =
                        JvConstructionProrationFormSql.GetSqlInsertTwFirstCompany();
                    // One insert per tree row.
                    dbControl.ExecuteQuery(sqlInsertTwFirstCompany, list2.ToArray());
                    // Advanced only after the insert returns; an exception leaves the loop through
                    // the finally with the counter unchanged.
                    ++rowNumber;
                }
            }
            finally
            {
                // Disposes the enumerator if it implements IDisposable, on both normal and
                // exceptional exit.
                var disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public DataTable GetDtRight(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // Three origination codes, no cutoff date, scope the select of the
            // selected-first-company temp rows.
            var list = new List<SQLiteParameter>
            {
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                    map.Get("prorate_origination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                new SQLiteParameter("@prorateOriginationConstructionCode",
                    map.Get("prorate_origination_construction_code"))
            };
            // Select text for the right-hand list.
            var selectedFirstCompanyTemp =
                JvConstructionProrationFormSql.GetSqlSelectTwSelectedFirstCompanyTemp();
            // Returned unchanged; InitializeSortTables later takes a table like this as dtRight
            // and reads its destination and first-company columns.
            return dbControl.QuerySelect(selectedFirstCompanyTemp, list.ToArray());
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void RestoreRightFromSelectedFirstCompanySave(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // Same two-step shape as RestoreFromTemporarySaving, applied to the
            // selected-first-company tables: a parameterless delete-all statement, then an insert
            // from the save data.
            var allTwSelectedFirstCompanyTemp =
                JvConstructionProrationFormSql.GetSqlDeleteAllTwSelectedFirstCompanyTemp();
            // The delete runs with no parameters, before the scoped insert.
            dbControl.ExecuteQuery(allTwSelectedFirstCompanyTemp);
            // Four keys, including the cutoff date, scope the insert-from-save statement.
            var list = new List<SQLiteParameter>
            {
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                    map.Get("prorate_origination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                new SQLiteParameter("@prorateOriginationConstructionCode",
                    map.Get("prorate_origination_construction_code")),
                new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date"))
            };
            // Same variable reused for the insert-from-save text.
            allTwSelectedFirstCompanyTemp =
                JvConstructionProrationFormSql.GetSqlInsertTwSelectedFirstCompanyTempFromSave();
            // Runs after the delete, so the temp table is refilled only through this statement.
            dbControl.ExecuteQuery(allTwSelectedFirstCompanyTemp, list.ToArray());
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public DataTable GetDtLeft(SqliteController.DbControl dbControl)
        {
            // Takes no map, so whatever scope this select has comes from the SQL text alone and
            // from what earlier calls left in the work tables.
            var unselectedFirstCompany = JvConstructionProrationFormSql.GetSqlUnselectedFirstCompany();
            // QuerySelect without parameters.
            return dbControl.QuerySelect(unselectedFirstCompany);
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public DataTable GetCountWorkerStamps(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // The unprefixed keys kyosai_keiyaku_code and branch_code are bound as
            // @ownKyosaiKeiyakuCode and @ownBranchCode, so the caller fills the same unprefixed
            // keys as for InsertProrateHistory. Construction code and cutoff date complete the
            // four values.
            var list = new List<SQLiteParameter>
            {
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@ownBranchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date"))
            };
            // Select text for the worker and stamp counts.
            var countWorkerStamps = JvConstructionProrationFormSql.GetSqlCountWorkerStamps();
            // Returns the table; this method reads none of its columns.
            return dbControl.QuerySelect(countWorkerStamps, list.ToArray());
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void InsertRight(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // Twelve values for one selected-first-company temp row. They are passed as Get
            // returns them, so an empty total_stamps is bound as "".
            // TemporarySavingTrSelectedFirstCompany instead maps empty counts to null.
            var list = new List<SQLiteParameter>
            {
                new SQLiteParameter("@rowNumber", map.Get("row_number")),
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                    map.Get("prorate_origination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                new SQLiteParameter("@prorateOriginationConstructionCode",
                    map.Get("prorate_origination_construction_code")),
                new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode",
                    map.Get("prorate_destination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateDestinationBranchCode", map.Get("prorate_destination_branch_code")),
                new SQLiteParameter("@prorateDestinationConstructionCode",
                    map.Get("prorate_destination_construction_code")),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")),
                new SQLiteParameter("@firstKyosaiKeiyakuName", map.Get("first_kyosai_keiyaku_name")),
                new SQLiteParameter("@totalKyosaiWorker", map.Get("total_kyosai_worker")),
                new SQLiteParameter("@totalStamps", map.Get("total_stamps"))
            };

            // Insert text for one right-hand row.
            var selectedFirstCompanyTemp =
                JvConstructionProrationFormSql.GetSqlInsertTwSelectedFirstCompanyTemp();
            // One row per call.
            dbControl.ExecuteQuery(selectedFirstCompanyTemp, list.ToArray());
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void DeleteRight(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // Only the two first-company codes are bound. The statement receives no origination or
            // destination code, so it cannot narrow the delete by construction through parameters.
            var list = new List<SQLiteParameter>
            {
                new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code"))
            };
            // Text for deleting one selected-first-company temp entry.
            var oneTwSelectedFirstCompanyTemp =
                JvConstructionProrationFormSql.GetSqlDeleteOneTwSelectedFirstCompanyTemp();
            // Runs with those two values.
            dbControl.ExecuteQuery(oneTwSelectedFirstCompanyTemp, list.ToArray());
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void GetSqlDeleteTwSelectedFirstCompanyTempByConstruction(SqliteController.DbControl dbControl,
            Define.HashMap map)
        {
            // Despite the GetSql prefix, this method runs a statement and returns nothing. It
            // binds the six origination and destination codes, a narrower key than DeleteRight,
            // which passes only the first-company codes.
            var list = new List<SQLiteParameter>
            {
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                    map.Get("prorate_origination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                new SQLiteParameter("@prorateOriginationConstructionCode",
                    map.Get("prorate_origination_construction_code")),
                new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode",
                    map.Get("prorate_destination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateDestinationBranchCode", map.Get("prorate_destination_branch_code")),
                new SQLiteParameter("@prorateDestinationConstructionCode",
                    map.Get("prorate_destination_construction_code"))
            };

            // Delete-by-construction text for the selected-first-company temp table.
            var twSelectedFirstCompanyTempByConstruction =
                JvConstructionProrationFormSql.GetSqlDeleteTwSelectedFirstCompanyTempByConstruction();
            // Runs with the six codes.
            dbControl.ExecuteQuery(twSelectedFirstCompanyTempByConstruction, list.ToArray());
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void UpdateDisplayOrderOfGridRight(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // display_order is bound as Get returns it, without the empty-to-null step UpdateRow
            // applies, so an empty value arrives as "". Like DeleteRight, the row is addressed
            // only by the two first-company codes.
            var list = new List<SQLiteParameter>
            {
                new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")),
                new SQLiteParameter("@displayOrder", map.Get("display_order"))
            };
            // Update text for the selected-first-company temp table.
            var twSelectedFirstCompanyTemp =
                JvConstructionProrationFormSql.GetSqlUpdateTwSelectedFirstCompanyTemp();
            // One update per call; reordering a whole grid means one call per row.
            dbControl.ExecuteQuery(twSelectedFirstCompanyTemp, list.ToArray());
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void TemporarySavingTrSelectedFirstCompany(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // Three origination codes for the delete-named statement that runs once before the
            // per-row inserts.
            var list = new List<SQLiteParameter>
            {
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                    map.Get("prorate_origination_kyosai_keiyaku_code")),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")),
                new SQLiteParameter("@prorateOriginationConstructionCode",
                    map.Get("prorate_origination_construction_code"))
            };

            // Delete text for the selected-first-company save data.
            var selectedFirstCompanySave =
                JvConstructionProrationFormSql.GetSqlDeleteTrSelectedFirstCompanySave();
            // Runs before the loop, so every insert below follows it.
            dbControl.ExecuteQuery(selectedFirstCompanySave, list.ToArray());
            // Same DataTableObject1 key as TemporarySavingTrDestinationConstructionSaveFromGrid,
            // but the cast here is to DataTable. The caller must store a DataTable for this call
            // and a DataView for that one; a mismatch throws InvalidCastException.
            var dataTable = (DataTable)map.GetObject("DataTableObject1");
            // Hand-written foreach over the table's rows, disposed in the finally.
            var enumerator = dataTable.Rows.GetEnumerator();
            try
            {
                // One pass per row, in the table's row order.
                while (enumerator.MoveNext())
                {
                    // Each row's named columns must exist, or the indexers below throw
                    // ArgumentException.
                    var dataRow = (DataRow)enumerator.Current;
                    // Codes and names go through ToString, so DBNull cells become "". The four
                    // fields row_number, total_kyosai_worker, total_stamps and display_order also
                    // map an empty result to null: a DBNull total_stamps becomes "" and then null,
                    // while a cell holding 12 binds "12".
                    var list2 = new List<SQLiteParameter>
                    {
                        new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                            map.Get("prorate_origination_kyosai_keiyaku_code")),
                        new SQLiteParameter("@prorateOriginationBranchCode",
                            map.Get("prorate_origination_branch_code")),
                        new SQLiteParameter("@prorateOriginationConstructionCode",
                            map.Get("prorate_origination_construction_code")),
                        new SQLiteParameter("@workingYearMonthCutoffDate",
                            map.Get("working_year_month_cutoff_date")),
                        new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode",
                            dataRow["prorate_destination_kyosai_keiyaku_code"].ToString()),
                        new SQLiteParameter("@prorateDestinationBranchCode",
                            dataRow["prorate_destination_branch_code"].ToString()),
                        new SQLiteParameter("@prorateDestinationConstructionCode",
                            dataRow["prorate_destination_construction_code"].ToString()),
                        new SQLiteParameter("@firstKyosaiKeiyakuCode",
                            dataRow["first_kyosai_keiyaku_code"].ToString()),
                        new SQLiteParameter("@firstBranchCode", dataRow["first_branch_code"].ToString()),
                        new SQLiteParameter("@rowNumber",

                            string.IsNullOrEmpty(dataRow["row_number"].ToString())
                                ? null
                                : dataRow["row_number"].ToString()),
                        new SQLiteParameter("@firstKyosaiKeiyakuName",
                            dataRow["first_kyosai_keiyaku_name"].ToString()),
                        new SQLiteParameter("@totalKyosaiWorker",
                            string.IsNullOrEmpty(dataRow["total_kyosai_worker"].ToString())
                                ? null
                                : dataRow["total_kyosai_worker"].ToString()),
                        new SQLiteParameter("@totalStamps",
                            string.IsNullOrEmpty(dataRow["total_stamps"].ToString())
                                ? null
                                : dataRow["total_stamps"].ToString()),
                        new SQLiteParameter("@displayOrder",
                            string.IsNullOrEmpty(dataRow["display_order"].ToString())
                                ? null
                                : dataRow["display_order"].ToString())
                    };
                    // Insert text for one save row, fetched on every pass.
                    var sqlInsertTrSelectedFirstCompanySave =
                        JvConstructionProrationFormSql.GetSqlInsertTrSelectedFirstCompanySave();
                    // One insert per row; an empty table leaves only the delete done.
                    dbControl.ExecuteQuery(sqlInsertTrSelectedFirstCompanySave, list2.ToArray());
                }
            }
            finally
            {
                // Disposes the enumerator if it implements IDisposable, even when an insert
                // throws.
                var disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void ClearProrationWorkTablesAll(SqliteController.DbControl dbControl)
        {
            // Six parameterless statements run one after another through one reused variable.
            // Nothing here catches exceptions, so if one throws, the remaining ones are not run.
            var allProrateResult = JvConstructionProrationFormSql.GetSqlDeleteAllProrateResult();
            dbControl.ExecuteQuery(allProrateResult);
            // Second: the selected-first-company sort table statement.
            allProrateResult = JvConstructionProrationFormSql.GetSqlDeleteAllTwSelectedFirstCompanySort();
            dbControl.ExecuteQuery(allProrateResult);
            // Third: the unselected-first-company sort table statement.
            allProrateResult = JvConstructionProrationFormSql.GetSqlDeleteAllTwUnselectedFirstCompanySort();
            dbControl.ExecuteQuery(allProrateResult);
            // Fourth: the worker stamps statement.
            allProrateResult = JvConstructionProrationFormSql.GetSqlDeleteAllKyosaiWorkerStamps();
            dbControl.ExecuteQuery(allProrateResult);
            // The last two, lack and surplus, are also exactly what
            // ClearProrationWorkTablesLackSurplus runs.
            allProrateResult = JvConstructionProrationFormSql.GetSqlDeleteAllLackStamps();
            dbControl.ExecuteQuery(allProrateResult);
            // Sixth and final statement of the set.
            allProrateResult = JvConstructionProrationFormSql.GetSqlDeleteAllSurplusStamps();
            dbControl.ExecuteQuery(allProrateResult);
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void ClearProrationWorkTablesLackSurplus(SqliteController.DbControl dbControl)
        {
            // Runs only the last two statements of ClearProrationWorkTablesAll, in the same order:
            // lack first, then surplus.
            var allLackStamps = JvConstructionProrationFormSql.GetSqlDeleteAllLackStamps();
            dbControl.ExecuteQuery(allLackStamps);
            // Same variable reused for the surplus text.
            allLackStamps = JvConstructionProrationFormSql.GetSqlDeleteAllSurplusStamps();
            dbControl.ExecuteQuery(allLackStamps);
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void InitializeSortTables(SqliteController.DbControl dbControl, DataTable dtLeft, DataTable dtRight,
            DataTable dtTwDestinationConstructionTemp)
        {
            // Two separate numbering passes. dtLeft rows get seq 1 to n into the unselected sort
            // table; then the counter restarts at 1 for the selected rows, so the two tables each
            // hold their own sequence.
            var rowNumber = 1;
            // Hand-written foreach over dtLeft, disposed in the finally below.
            var enumerator = dtLeft.Rows.GetEnumerator();
            try
            {
                // One pass per left row, in dtLeft's row order.
                while (enumerator.MoveNext())
                {
                    DataRow dataRow = (DataRow)enumerator.Current;
                    // Only the two first-company codes and the seq number are bound. seq goes in
                    // as a string from rowNumber.ToString(), so the first left row binds "1".
                    var list = new List<SQLiteParameter>
                    {
                        new SQLiteParameter("@firstKyosaiKeiyakuCode", dataRow["first_kyosai_keiyaku_code"].ToString()),
                        new SQLiteParameter("@firstBranchCode", dataRow["first_branch_code"].ToString()),
                        new SQLiteParameter("@seqNumber", rowNumber.ToString())
                    };

                    // Insert text for the unselected sort table, fetched on every pass.
                    var sqlInsertTwUnselectedFirstCompanySort =
                        JvConstructionProrationFormSql.GetSqlInsertTwUnselectedFirstCompanySort();
                    dbControl.ExecuteQuery(sqlInsertTwUnselectedFirstCompanySort, list.ToArray());
                    // One step per inserted left row.
                    ++rowNumber;
                }
            }
            finally
            {
                // Disposes the left enumerator before the second pass reuses the variable.
                var disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }

            // Reset, so selected numbering does not continue from the left count.
            rowNumber = 1;
            // The outer loop follows dtTwDestinationConstructionTemp's row order, and the counter
            // is not reset per destination. A destination A with two matching right rows and B
            // with one give seq 1, 2, 3. A destination with no match adds nothing, and the next
            // one continues the count.
            enumerator = dtTwDestinationConstructionTemp.Rows.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    // Field<string> returns null for DBNull and throws InvalidCastException if the
                    // column is not string-typed. The construction code is compared through
                    // ToString instead, so it matches across column types, and DBNull compares as
                    // "".
                    var dRowDestConst = (DataRow)enumerator.Current;
                    // Rows match on destination kyosai keiyaku code, branch code and construction
                    // code, so each destination row takes only its own right rows.
                    var dataRows = from x in dtRight.AsEnumerable()
                                   where x.Field<string>("prorate_destination_kyosai_keiyaku_code") ==
                                         dRowDestConst.Field<string>("prorate_destination_kyosai_keiyaku_code") &&
                                         x.Field<string>("prorate_destination_branch_code") ==
                                         dRowDestConst.Field<string>("prorate_destination_branch_code") &&
                                         x["prorate_destination_construction_code"].ToString() ==
                                         dRowDestConst["prorate_destination_construction_code"].ToString()
                                   select x;
                    // CopyToDataTable throws on an empty source, so a destination with no selected
                    // companies is skipped before the copy. (Any() rather than AsDataView().Count:
                    // Mono does not implement AsDataView on a LINQ query and throws.)
                    if (!dataRows.Any())
                        continue;
                    // The query is deferred: Any above and CopyToDataTable here each run the
                    // filter over dtRight. The copy is a new table, so iterating it leaves
                    // dtRight's rows untouched.
                    var enumerator2 = dataRows.CopyToDataTable().Rows.GetEnumerator();
                    try
                    {
                        // One pass per right row that belongs to the current destination, in
                        // dtRight's order.
                        while (enumerator2.MoveNext())
                        {
                            var dataRow = (DataRow)enumerator2.Current;
                            // Six values: the three destination codes and two first-company codes
                            // from the copied row, plus the running seq as a string.
                            var list2 = new List<SQLiteParameter>
                            {
                                new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode",
                                    dataRow["prorate_destination_kyosai_keiyaku_code"].ToString()),
                                new SQLiteParameter("@prorateDestinationBranchCode",
                                    dataRow["prorate_destination_branch_code"].ToString()),
                                new SQLiteParameter("@prorateDestinationConstructionCode",
                                    dataRow["prorate_destination_construction_code"].ToString()),
                                new SQLiteParameter("@firstKyosaiKeiyakuCode",
                                    dataRow["first_kyosai_keiyaku_code"].ToString()),
                                new SQLiteParameter("@firstBranchCode", dataRow["first_branch_code"].ToString()),
                                new SQLiteParameter("@seqNumber", rowNumber.ToString())
                            };

                            // Insert text for the selected sort table, fetched on every pass.
                            var sqlInsertTwSelectedFirstCompanySort =
                                JvConstructionProrationFormSql.GetSqlInsertTwSelectedFirstCompanySort();
                            dbControl.ExecuteQuery(sqlInsertTwSelectedFirstCompanySort, list2.ToArray());
                            // The counter spans all destinations, so seq is unique across the
                            // whole selected pass.
                            ++rowNumber;
                        }
                    }
                    finally
                    {
                        // Disposes the inner enumerator before the outer loop moves to the next
                        // destination.
                        var disposable = enumerator2 as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }
            }
            finally
            {
                // Disposes the outer enumerator on both normal and exceptional exit.
                var disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void InsertOriginationKyosaiWorkerStamps(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // Twenty-nine values. Every one except input_type_monthly goes through ToString, so a
            // null from Get throws NullReferenceException while the list is built, before any SQL
            // runs. input_type_monthly is passed as Get returns it. @totalStamps carries the stamp
            // count for this worker row.
            var list = new List<SQLiteParameter>
            {
                new SQLiteParameter("@seqNumber", map.Get("seq_number").ToString()),
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                    map.Get("prorate_origination_kyosai_keiyaku_code").ToString()),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code").ToString()),
                new SQLiteParameter("@prorateOriginationConstructionCode",
                    map.Get("prorate_origination_construction_code").ToString()),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code").ToString()),
                new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code").ToString()),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code").ToString()),
                new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code").ToString()),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code").ToString()),
                new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code").ToString()),
                new SQLiteParameter("@receiverKyosaiKeiyakuCode", map.Get("receiver_kyosai_keiyaku_code").ToString()),
                new SQLiteParameter("@receiverBranchCode", map.Get("receiver_branch_code").ToString()),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", map.Get("reporter_kyosai_keiyaku_code").ToString()),
                new SQLiteParameter("@reporterBranchCode", map.Get("reporter_branch_code").ToString()),
                new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date").ToString()),
                new SQLiteParameter("@rowNumber", map.Get("row_number").ToString()),
                new SQLiteParameter("@kyosaiWorkerCode", map.Get("kyosai_worker_code").ToString()),
                new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode",
                    map.Get("prorate_destination_kyosai_keiyaku_code").ToString()),
                new SQLiteParameter("@prorateDestinationBranchCode", map.Get("prorate_destination_branch_code").ToString()),
                new SQLiteParameter("@prorateDestinationConstructionCode",
                    map.Get("prorate_destination_construction_code").ToString()),
                new SQLiteParameter("@technicianId", map.Get("technician_id").ToString()),
                new SQLiteParameter("@lastName", map.Get("last_name").ToString()),
                new SQLiteParameter("@firstName", map.Get("first_name").ToString()),
                new SQLiteParameter("@firstCcusCompanyId", map.Get("first_ccus_company_id").ToString()),
                new SQLiteParameter("@ownCcusCompanyId", map.Get("own_ccus_company_id").ToString()),
                new SQLiteParameter("@businessConsignFlg", map.Get("business_consign_flg").ToString()),
                new SQLiteParameter("@ccusImportFlg", map.Get("ccus_import_flg").ToString()),
                new SQLiteParameter("@totalStamps", map.Get("total_stamps").ToString())
                ,
                new SQLiteParameter("@inputTypeMonthly", map.Get("input_type_monthly"))
            };

            // Insert text for one worker stamps row.
            var kyosaiWorkerStamps =
                JvConstructionProrationFormSql.GetSqlInsertKyosaiWorkerStamps();
            // One row per call.
            dbControl.ExecuteQuery(kyosaiWorkerStamps, list.ToArray());
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public DataTable GetDtOriginationKyosaiWorkerStamps(SqliteController.DbControl dbControl)
        {
            // No parameters; the result depends only on what the insert methods above put into the
            // work table.
            var kyosaiWorkerStamps = JvConstructionProrationFormSql.GetSqlSelectKyosaiWorkerStamps();
            // Returns the table unchanged.
            return dbControl.QuerySelect(kyosaiWorkerStamps);
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public DataTable GetDtOriginationKyosaiWorkerStampsWk2(SqliteController.DbControl dbControl)
        {
            // The Wk2 select, also without parameters; this method adds no logic beyond running
            // the text.
            var kyosaiWorkerStampsWk = JvConstructionProrationFormSql.GetSqlSelectKyosaiWorkerStampsWk2();
            return dbControl.QuerySelect(kyosaiWorkerStampsWk);
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public DataTable GetDtOriginationKyosaiWorkerStamps2(SqliteController.DbControl dbControl)
        {
            // The second worker stamps select, again with no parameters.
            var kyosaiWorkerStamps2 = JvConstructionProrationFormSql.GetSqlSelectKyosaiWorkerStamps2();
            return dbControl.QuerySelect(kyosaiWorkerStamps2);
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public DataTable GetDtOriginationKyosaiWorkerStamps2Wk2(SqliteController.DbControl dbControl)
        {
            // The Wk2 form of the second select, parameterless.
            var kyosaiWorkerStamps2Wk = JvConstructionProrationFormSql.GetSqlSelectKyosaiWorkerStamps2Wk2();
            return dbControl.QuerySelect(kyosaiWorkerStamps2Wk);
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public DataTable GetDtProrateDest2(SqliteController.DbControl dbControl)
        {
            // Parameterless select whose text comes from GetSqlSelectProrateDest2.
            var sqlSelectProrateDest2 = JvConstructionProrationFormSql.GetSqlSelectProrateDest2();
            return dbControl.QuerySelect(sqlSelectProrateDest2);
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public DataTable GetDtProrateDest2Wk2(SqliteController.DbControl dbControl)
        {
            // The Wk2 form of the ProrateDest2 select, parameterless.
            var sqlSelectProrateDest2Wk = JvConstructionProrationFormSql.GetSqlSelectProrateDest2Wk2();
            return dbControl.QuerySelect(sqlSelectProrateDest2Wk);
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void InsertSurplusStamps(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // Same parameter list as InsertOriginationKyosaiWorkerStamps, except that
            // @surplusStamps, read from surplus_stamps, takes the place of @totalStamps. The same
            // ToString rule applies: a null from any key but input_type_monthly throws before the
            // insert runs.
            var list = new List<SQLiteParameter>
            {
                new SQLiteParameter("@seqNumber", map.Get("seq_number").ToString()),
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                    map.Get("prorate_origination_kyosai_keiyaku_code").ToString()),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code").ToString()),
                new SQLiteParameter("@prorateOriginationConstructionCode",
                    map.Get("prorate_origination_construction_code").ToString()),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code").ToString()),
                new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code").ToString()),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code").ToString()),
                new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code").ToString()),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code").ToString()),
                new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code").ToString()),
                new SQLiteParameter("@receiverKyosaiKeiyakuCode", map.Get("receiver_kyosai_keiyaku_code").ToString()),
                new SQLiteParameter("@receiverBranchCode", map.Get("receiver_branch_code").ToString()),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", map.Get("reporter_kyosai_keiyaku_code").ToString()),
                new SQLiteParameter("@reporterBranchCode", map.Get("reporter_branch_code").ToString()),
                new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date").ToString()),
                new SQLiteParameter("@rowNumber", map.Get("row_number").ToString()),
                new SQLiteParameter("@kyosaiWorkerCode", map.Get("kyosai_worker_code").ToString()),
                new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode",
                    map.Get("prorate_destination_kyosai_keiyaku_code").ToString()),
                new SQLiteParameter("@prorateDestinationBranchCode", map.Get("prorate_destination_branch_code").ToString()),
                new SQLiteParameter("@prorateDestinationConstructionCode",
                    map.Get("prorate_destination_construction_code").ToString()),
                new SQLiteParameter("@technicianId", map.Get("technician_id").ToString()),
                new SQLiteParameter("@lastName", map.Get("last_name").ToString()),
                new SQLiteParameter("@firstName", map.Get("first_name").ToString()),
                new SQLiteParameter("@firstCcusCompanyId", map.Get("first_ccus_company_id").ToString()),
                new SQLiteParameter("@ownCcusCompanyId", map.Get("own_ccus_company_id").ToString()),
                new SQLiteParameter("@businessConsignFlg", map.Get("business_consign_flg").ToString()),
                new SQLiteParameter("@ccusImportFlg", map.Get("ccus_import_flg").ToString()),
                new SQLiteParameter("@surplusStamps", map.Get("surplus_stamps").ToString())
                ,
                new SQLiteParameter("@inputTypeMonthly", map.Get("input_type_monthly"))
            };

            // Insert text for one surplus stamps row.
            var surplusStamps = JvConstructionProrationFormSql.GetSqlInsertSurplusStamps();
            // One row per call; ClearProrationWorkTablesLackSurplus and
            // ClearProrationWorkTablesAll run the matching delete-all statement.
            dbControl.ExecuteQuery(surplusStamps, list.ToArray());
        }

        // RensaRix.Model.Ver2103.JvConstructionProrationFormModel
        public void InsertLackStamps(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // Nine values: the origination and destination codes, the first-company codes and
            // lack_stamps. There is no seq number, cutoff date or worker code, unlike the surplus
            // insert. Each value goes through ToString, so a null from Get throws before the
            // insert.
            var list = new List<SQLiteParameter>
            {
                new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode",
                    map.Get("prorate_origination_kyosai_keiyaku_code").ToString()),
                new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code").ToString()),
                new SQLiteParameter("@prorateOriginationConstructionCode",
                    map.Get("prorate_origination_construction_code").ToString()),
                new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode",
                    map.Get("prorate_destination_kyosai_keiyaku_code").ToString()),
                new SQLiteParameter("@prorateDestinationBranchCode", map.Get("prorate_destination_branch_code").ToString()),
                new SQLiteParameter("@prorateDestinationConstructionCode",
                    map.Get("prorate_destination_construction_code").ToString()),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code").ToString()),
                new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code").ToString()),
                new SQLiteParameter("@lackStamps", map.Get("lack_stamps").ToString())
            };

            // Insert text for one lack stamps row.
            var lackStamps = JvConstructionProrationFormSql.GetSqlInsertLackStamps();
            // One row per call, run with the nine values above.
            dbControl.ExecuteQuery(lackStamps, list.ToArray());
        }
    }
}
