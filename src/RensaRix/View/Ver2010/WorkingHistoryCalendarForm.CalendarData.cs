/*
 * Fills the monthly calendar form for the selected worker. Header labels come from the worker
 * row's bound data. Each daily detail grid row with a nonzero stamp total then passes its per-day
 * stamp counts to the day box for that date. Dispose releases the designer components before base
 * disposal.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RensaRix.View.Ver2207;
using BrisaTra;
using RensaRix.ViewModel;
using RensaRix.Common;
using System.Data;
using System.Drawing.Printing;


namespace RensaRix.View.Ver2010
{
    public partial class WorkingHistoryCalendarForm : SizableDefaultSizeBaseForm
    {
        private void SetData()
        {
            // The header shows FirstDate's year and month, for example 2021年4月.
            uiLabelYm.Text = string.Format("{0}年{1}月", FirstDate.Year, FirstDate.Month);
            // SelectedWorkerRow must be bound to a DataRowView, or the cast throws.
            var dr = ((DataRowView)SelectedWorkerRow.DataBoundItem).Row;

            var code = dr["kyosai_keiyaku_code"].ToString();
            var branch_code = dr["branch_code"].ToString();
            var branch_name = dr["kyosai_keiyaku_name"].ToString();
            var branch_name_alias = dr["company_name_alias"].ToString();
            var corporate_number = dr["corporate_number"].ToString();
            var business_code = dr["branch_business_code"].ToString();
            // The code text is derived from the contract code and corporate number, then combined
            // with the branch fields into the company label.
            var kyosai_keiyaku_code_with_hyphen_or_mikanyu = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(code, corporate_number);
            uiLabelCompany.Text = ApplicationCommon.GetCompanyCodeAndName(kyosai_keiyaku_code_with_hyphen_or_mikanyu, branch_code, branch_name, branch_name_alias, corporate_number, business_code, true, false);

            uiLabelWorkerNumber.Text = ApplicationCommon.GetKyosaiWorkerCodeWithHyphen(dr["kyosai_worker_code"].ToString());
            uiLabelWorkerName.Text = string.Format("{0} {1}", dr["last_name"].ToString(), dr["first_name"].ToString());

            foreach (DataGridViewRow rw in GridWorkingHistoryDetailDaily.Rows)
            {
                var drw = ((DataRowView)rw.DataBoundItem).Row;
                // Rows whose row_type is "T" are skipped.
                if (drw["row_type"].ToString() == "T")
                    continue;
                var summaryStamps = Util.DbNullToZero(drw["summary_stamps"]);
                // A zero total, with DB null counted as zero, skips the row's day cells entirely.
                if (summaryStamps == 0) continue;
                var constructionName = drw["construction_name"].ToString();
                // Thirty-one consecutive columns, one per day, start at the day-1 stamp column.
                for (var ci = _viewModel.ColumnNumberDate01StampsIdxOnGrid; ci < _viewModel.ColumnNumberDate01StampsIdxOnGrid + 31; ci++)
                {
                    var stamps = Util.DbNullToZero(rw.Cells[ci].Value);
                    if (stamps == 0) continue;
                    // If the day-1 column index is 10, column 12 maps to day 3.
                    var day = ci - _viewModel.ColumnNumberDate01StampsIdxOnGrid + 1;
                    // The first day box that accepts the date receives the values; if no box
                    // accepts it, First() throws.
                    _DayboxList.Where(a => a.IsAccessDay(new DateTime(FirstDate.Year, FirstDate.Month, day))).Select(a => a).First().SetConstructionAndStamps(constructionName, stamps);
                }
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null when the designer added none.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal runs whether or not disposing is true.
            base.Dispose(disposing);
        }
    }
}
