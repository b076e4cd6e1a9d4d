using System.Data;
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
    }
}
