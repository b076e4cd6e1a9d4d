using System.Drawing;
using System.IO;
using Xunit;

namespace Tests
{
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
    }
}
