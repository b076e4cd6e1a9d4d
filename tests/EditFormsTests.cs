using System.Data;
using System.Linq;
using System.Windows.Forms;
using RensaRix.Define;
using RensaRix.View.Ver2207;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2207;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 支店事業情報登録・編集、自社工事の工事開始日入力、就労実績のメモ編集：画面が呼ぶ順に、入力した値が保存され、開き直すと読める
    /// </summary>
    // 共通の CurrentCondition を切り替えるので、ほかのテストと並行して動かさない
    [Collection("Start")]
    public class EditFormsTests
    {
        private static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void BranchBusinessIsRegisteredAsDefaultAndEditedAndReadBack()
        {
            var c = BaseViewModelTests.NewEnvironment();
            BaseViewModelTests.AddCompany(c, "0011111", "001", "元請建設", "モトウケ", "本社ビル新築");
            var vm = new BranchBusinessFormViewModel();
            vm.ChangeCompanyConnection("0011111", "001", "", "元請建設", "モトウケ", "");

            // 新規（コードなしで開いた画面）：コード未入力は W0146、入力すれば登録して既定の選択にする
            var input = new HashMap();
            input.Put("branch_business_code", "");
            input.Put("branch_business_name", "サイタマ");
            input.Put("validity_status", "1");
            input.Put("default_select", "1");
            input.Put("EditMode", "2");
            Assert.Equal("W0146", vm.ValidateInputData(input));
            input.Put("branch_business_code", "1234567");
            Assert.Equal("", vm.ValidateInputData(input));
            Assert.True(vm.SaveRecord(input));
            // 同じコードの二重登録は保存失敗（画面は E0012）
            Assert.False(new BranchBusinessFormViewModel().SaveRecord(input));

            // 一覧から開き直す：画面の Map にコードがあれば読み込む（画面はこのとき EditMode を 0 のまま渡す）
            var edit = new BranchBusinessFormViewModel();
            var load = new HashMap();
            load.Put("branch_business_code", "1234567");
            edit.LoadData(load);
            Assert.Equal(new[] { "1234567", "サイタマ", "1", "1" }, new[] { "branch_business_code", "branch_business_name", "validity_status", "default_select" }.Select(edit.Map.Get));
            input.Put("branch_business_name", "サイタマ北");
            input.Put("validity_status", "0");
            input.Put("EditMode", "0");
            Assert.True(edit.SaveRecord(input));

            var again = new BranchBusinessFormViewModel();
            again.LoadData(load);
            Assert.Equal("サイタマ北", again.Map.Get("branch_business_name"));
            Assert.Equal("0", again.Map.Get("validity_status"));
            c.CurrentDbControl.OpenDb();
            DataTable company = c.CurrentDbControl.QuerySelect("SELECT branch_business_code FROM tm_company WHERE kyosai_keiyaku_code = '0011111'");
            c.CurrentDbControl.CloseDb();
            Assert.Equal("1234567", company.Rows[0][0].ToString());
        }

        [Fact]
        public void OwnConstructionStartingDateRefusesABadDateAndHandsTheEnteredOneBack()
        {
            var condition = new HashMap();
            var form = new OwnConstructionStartingDateEditForm { ShowInTaskbar = false };
            form.Map.Put("HashMapForCondition", condition);
            form.Show();
            var text = Control<TextBox>(form, "uiTextConstructionStartingDate");

            // 日付でない入力は W0065 を出して画面に残る
            text.Text = "2026/13/45";
            FormsMissingTests.Answering(Control<Button>(form, "uiButtonOK").PerformClick);
            Assert.False(form.IsDisposed);
            Assert.Equal("", condition.Get("construction_starting_date"));

            text.Text = "2026/04/01";
            Control<Button>(form, "uiButtonOK").PerformClick();
            Assert.True(form.IsDisposed);
            Assert.Equal("2026/04/01", condition.Get("construction_starting_date"));
        }

        [Fact]
        public void WorkingHistoryMemoShowsTheRowAndHandsBackTheEditedMemo()
        {
            var info = new WorkingHistoryMemoEditInfo { KyosaiWorkerCode = "010000003", LastName = "ヤマダ", FirstName = "タロウ", SummaryStamps = "2", AdjustmentDays = "0", Memo = "前のメモ" };

            // 変えずに OK：更新なし
            var form = new WorkingHistoryMemoEditForm(info) { ShowInTaskbar = false };
            form.Map.Put("HashMapForCondition", new HashMap());
            form.Show();
            Assert.Equal("前のメモ", Control<TextBox>(form, "uiTextMemo").Text);
            Assert.Equal("ヤマダ", Control<TextBox>(form, "uiTextLastName").Text);
            Control<Button>(form, "uiButtonOK").PerformClick();
            Assert.False(form.IsWorkingHistoryMemoUpdated);

            // 書き換えて OK：前後の空白と改行を除いたメモを返す
            var condition = new HashMap();
            form = new WorkingHistoryMemoEditForm(info) { ShowInTaskbar = false };
            form.Map.Put("HashMapForCondition", condition);
            form.Show();
            Control<TextBox>(form, "uiTextMemo").Text = " 雨天\n中止 ";
            Control<Button>(form, "uiButtonOK").PerformClick();
            Assert.True(form.IsWorkingHistoryMemoUpdated);
            Assert.Equal("雨天中止", condition.Get("memo"));
        }
    }
}
