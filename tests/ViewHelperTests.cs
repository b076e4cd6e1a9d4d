using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.Model.Sql;
using RensaRix.View.Helper;
using SqliteController;
using Xunit;

namespace Tests
{
    public class ViewHelperTests
    {
        /// <summary>
        /// A screen closed the way the program's forms close: FormClosing cancels the first close
        /// and hands it to CloseForm, which sets the flag and closes through FormHandling.
        /// </summary>
        private class Screen : RensaRix.View.Ver2207.SizableBaseForm
        {
            private bool _canCloseForm;

            public Screen(string name, EventHandler load = null)
            {
                Name = name;
                ShowInTaskbar = false;
                if (load != null) Load += load;
                FormClosing += (s, e) =>
                {
                    if (_canCloseForm) return;
                    e.Cancel = true;
                    _canCloseForm = true;
                    FormHandling.GetInstance().CloseStackedTopForm();
                };
            }
        }

        [Fact]
        public void ShownFormClosesBackToTheOneBelowAndAHiddenFirstScreenStaysUnderTheMenu()
        {
            // As InitializeForm opens MenuTypeSelectForm with showFlg false, whose Load opens the menu
            // at once; then the menu opens a sub screen, and the user closes the sub screen and the menu.
            var start = new Screen("start");
            Screen menu = null;
            var select = new Screen("select", (s, e) =>
                FormHandling.GetInstance().ShowFormSwitch((Form)s, menu = new Screen("menu"), true));
            var sub = new Screen("sub");
            try
            {
                start.Show();
                FormHandling.GetInstance().ShowFormSwitch(start, select, false);
                Assert.True(menu.Visible);
                Assert.False(select.Visible);
                Assert.False(start.Visible);

                FormHandling.GetInstance().ShowFormSwitch(menu, sub);
                Assert.True(sub.Visible);
                Assert.False(menu.Visible);

                sub.Close();
                Application.DoEvents();
                Assert.True(sub.IsDisposed);
                Assert.True(menu.Visible);

                menu.Close();
                Application.DoEvents();
                Assert.True(menu.IsDisposed);
                Assert.True(select.Visible);
                Assert.False(start.Visible);
            }
            finally
            {
                foreach (var f in new Form[] { sub, menu, select, start }) f?.Dispose();
            }
        }

        [Fact]
        public void ComboBoxFilledFromTheCategoryListSelectsAndReadsByKey()
        {
            // The index database as the program creates it, and the classification list as
            // InitializeFormViewModel loads it at start-up.
            string index = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "index.sqlite3");
            Directory.CreateDirectory(Path.GetDirectoryName(index));
            new InitializeDatabaseModel().InitializeDatabase(InitializeDatabaseSql.GetSqlCreateTableForIndex(), index, "", true);
            var dbControl = new DbControl(index, "");
            dbControl.OpenDb();
            try
            {
                CommonViewHelper.ClassificationInfoList = dbControl.QuerySelect(CommonSql.GetSqlSelectClassificationList()).Rows.Cast<DataRow>()
                    .Select(x => new CommonViewHelper.ClassificationInfo
                    {
                        CategoryCode = (string)x["category_code"],
                        ClassCode = (string)x["class_code"],
                        ClassName = (string)x["class_name"]
                    }).ToList();
            }
            finally
            {
                dbControl.CloseDb();
            }

            // As BranchBusinessForm fills, sets and reads its validity combo (designer items are replaced).
            var combo = new ComboBox();
            combo.Items.AddRange(new object[] { "なし", "あり" });
            ComboBoxHelper.InitializeRowsFromCategoryList(combo, ColumnNameConstants.CategoryCodeEnum.validity_status, false);
            Assert.Equal(new[] { "無効", "有効" }, combo.Items.Cast<object>().Select(x => x.ToString()));

            Assert.True(ComboBoxHelper.SetSelectedRow(combo, "1"));
            var helper = new ComboBoxHelper(combo);
            Assert.Equal("1", helper.GetSelectedKey());
            Assert.Equal("有効", helper.GetSelectedValue());
            Assert.Equal("有効", combo.SelectedItem.ToString());

            // An unknown key reports false and keeps the selection (DataExportForm then picks row 0).
            Assert.False(helper.SetSelectedRow("9"));
            Assert.Equal(1, combo.SelectedIndex);
            Assert.Equal("0", helper.GetKey(0));
        }

        [Fact]
        public void ListWithRowsOf24DrawsItsCodesInTheFontItsScreenSets()
        {
            // The CCUS CSV → Excel5 list (rows of 24 in its designer) with the fonts its SetGridDataFormat sets.
            var screen = new RensaRix.View.Ver2201.ConvertCcusWorkingHistoryIntoExcel5Form();
            var grid = (DataGridView)screen.Controls.Find("uiGridWorkingHistoryDetailDaily", true).Single();
            var form = new Form { ShowInTaskbar = false, ClientSize = grid.Size };
            grid.Location = Point.Empty;
            form.Controls.Add(grid);
            grid.Columns.Add("worker_code", "被共済者番号");
            grid.Rows.Add("12-34567890");
            CommonViewHelper.FormatDataGridViewFont(grid);
            try
            {
                form.Show();
                grid.ClearSelection();
                Rectangle cell = grid.GetCellDisplayRectangle(0, 0, false);
                using (var image = new Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(image, new Rectangle(Point.Empty, grid.Size));
                    Assert.Contains(Enumerable.Range(cell.Left, cell.Width), x =>
                        Enumerable.Range(cell.Top, cell.Height).Any(y => image.GetPixel(x, y).R < 100));
                }
            }
            finally
            {
                form.Dispose();
                screen.Dispose();
            }
        }

        [Fact]
        public void UndoBackToFewerRowsRestoresTheSelectionThatStillFits()
        {
            // As WorkingHistoryForm: the undo copy is taken with two rows, a row is added and a cell
            // of it selected, then undo rebinds and puts back widths, scroll and selection.
            var table = new DataTable();
            table.Columns.Add("worker_code");
            table.Columns.Add("memo");
            table.Rows.Add("001", "a");
            table.Rows.Add("002", "b");
            var grid = new DataGridView { AllowUserToAddRows = false, Dock = DockStyle.Fill };
            var undo = new BrisaTra.UndoControls.UndoGridButton();
            var form = new Form { ShowInTaskbar = false };
            form.Controls.Add(grid);
            form.Controls.Add(undo);
            try
            {
                form.Show();
                grid.DataSource = table;
                undo.InitializeUndoGridButton(grid, string.Empty);
                undo.SetUndoDataSource(table.DefaultView);
                table.Rows.Add("003", "c");
                grid.ClearSelection();
                grid[0, 0].Selected = true;
                grid[1, 2].Selected = true;

                undo.PerformClick();
                undo.SetGridColumnsWidthRecovery();
                undo.SetGridScrollPositionRecovery();
                undo.SetGridSelectionCellsRecovery();

                Assert.Equal(2, grid.RowCount);
                Assert.True(grid[0, 0].Selected);
                Assert.False(undo.Enabled);
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
