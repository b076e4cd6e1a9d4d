using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using RensaRix.ViewModel;
using Xunit;

namespace Tests
{
    // 共通の CurrentCondition を切り替えるので、ほかのテストと並行して動かさない
    [Collection("Start")]
    public class ModelsTests
    {
        private static string NewWorkFolder()
        {
            string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(work);
            return work;
        }

        [Fact]
        public void QrSaveWritesAPngThatADecoderReadsBack()
        {
            string file = Path.Combine(NewWorkFolder(), "Row1.png");
            string source = "12345678901,001,就労実績,2026/12/13\n";

            // 帳票と同じく 1 モジュール 1 ピクセルで保存する
            new DotNetBarcode(DotNetBarcode.Types.QRCode).QRSave(source, file, 1);

            using (var bitmap = new Bitmap(file))
            {
                var result = new ZXing.BarcodeReader { Options = { PureBarcode = true } }.Decode(bitmap);
                Assert.NotNull(result);
                Assert.Equal(source, result.Text);
            }
        }

        /// <summary>
        /// 画面のスレッドを起動し、待つ通知番号が来るまでの通知番号を返す
        /// </summary>
        private static List<int> Run(BaseViewModel vm, System.Action start, params int[] expected)
        {
            var numbers = new List<int>();
            var done = new ManualResetEvent(false);
            vm.DelegatedEvent += e => { lock (numbers) numbers.Add(e.DelegateNumber); if (expected.Contains(e.DelegateNumber)) done.Set(); };
            start();
            done.WaitOne(60000);
            lock (numbers) return new List<int>(numbers);
        }

        /// <summary>
        /// 通知の後も確認・取込スレッドは確定して閉じるまで続くので、その終わりを待つ
        /// </summary>
        private static void Join(DataImportFormViewModel vm)
        {
            ((Thread)typeof(DataImportFormViewModel).GetField("_Thread", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(vm)).Join();
        }

        [Fact]
        public void ConstructionZipFromTheExportIsReadByTheImport()
        {
            var c = BaseViewModelTests.NewEnvironment();
            Directory.CreateDirectory(c.TemporaryDirectoryPath);
            Directory.CreateDirectory(c.ExportDirectoryPath);
            BaseViewModelTests.AddCompany(c, "0011111", "001", "元請建設", "モトウケ", "本社ビル新築");
            BaseViewModelTests.AddCompany(c, "0022222", "002", "下請工業", "シタウケ", "駅前改修");
            const string code = "00000000000000000001";
            c.RegisteredCompanyKyosaiKeiyakuCode = "0011111";
            c.RegisteredCompanyBranchCode = "001";
            var select = new ConstructionSelectFormViewModel();
            select.ChangeCompanyConnection("0011111", "001", "", "元請建設", "モトウケ", "");
            select.ChangeAttachFileAndSaveToXml();
            BaseViewModelTests.Execute(c.CompanyDbFilePath, "UPDATE tm_construction SET construction_starting_date = '2026/04/01', construction_completion_date = '2027/03/31', cutoff_date = '31', report_type = '1', electronic_application_status = 'N'");
            select.ChangeConstructionConnection("0011111", "001", code);
            // 施工体系：元請と、その下の一次下請
            BaseViewModelTests.Execute(c.ConstructionDbFilePath, "INSERT INTO tr_construction_tree (kyosai_keiyaku_code, branch_code, construction_code, first_kyosai_keiyaku_code, first_branch_code, upper_kyosai_keiyaku_code, upper_branch_code, own_kyosai_keiyaku_code, own_branch_code, first_kyosai_keiyaku_name, upper_kyosai_keiyaku_name, own_kyosai_keiyaku_name) VALUES ('0011111', '001', @p0, '', '', '', '', '0011111', '001', '', '', '元請建設'), ('0011111', '001', @p0, '0022222', '002', '0011111', '001', '0022222', '002', '下請工業', '元請建設', '下請工業')", code);
            c.SetConstructionMainInformation("0011111", "001", code, "元請建設", "モトウケ", "本社ビル新築", "", "2026/04/01", "2027/03/31", "31", "1", "N",
                select.GetSelectedConstructionIcon("0011111", "001", code), "");
            select.ChangeAttachFileAndSaveToXml();

            // 元請が工事情報ZIPを作る
            var export = new DataExportFormViewModel { OutputOperationType = DataExportFormViewModel.OutputOperationTypeConstructionReport, OutputType = DataExportFormViewModel.ZipOutput, Password = "", FolderName = c.ExportDirectoryPath };
            Assert.Contains(DataExportFormViewModel.EventFileGenerationDone, Run(export, export.EventOutputFile, DataExportFormViewModel.EventFileGenerationDone));
            string zip = Assert.Single(Directory.GetFiles(c.ExportDirectoryPath, "*.zip"));

            // 下請が取り込む
            select.ChangeCompanyConnection("0022222", "002", "", "下請工業", "シタウケ", "");
            select.ChangeAttachFileAndSaveToXml();
            var import = new DataImportFormViewModel { FunctionType = 4 };
            import.Map.Put("FILE_NAME", zip);
            import.Map.Put("password", "");
            Assert.Contains(DataImportFormViewModel.InfoConfirmedOk, Run(import, import.LoadData, DataImportFormViewModel.InfoConfirmedOk));
            Join(import);
            // 同じ機械の会社マスタに両社が既にあるため、会社の反映は一部のみ（8004）になる
            Assert.Contains(DataImportFormViewModel.WarnInComplateRefrectionToConstruction, Run(import, () => import.ImportData(false, false),
                DataImportFormViewModel.InfoImportDone, DataImportFormViewModel.WarnInComplateRefrectionToConstruction));
            Join(import);
            c.CurrentDbControl.OpenDb();
            var names = c.CurrentDbControl.QuerySelect("SELECT construction_name FROM tm_construction WHERE kyosai_keiyaku_code = '0011111'");
            c.CurrentDbControl.CloseDb();
            Assert.Equal("本社ビル新築", Assert.Single(names.Rows.Cast<DataRow>())["construction_name"]);
        }
    }
}
