// Replacement for the DotNetBarcode library, which is not served here. Only what the program
// calls: new DotNetBarcode(DotNetBarcode.Types.QRCode) and QRSave(data, fileName, size), which
// writes the QR code of the data as a PNG file; the encoding is done by the NuGet package QRCoder.
using System.IO;
using QRCoder;

/// <summary>
/// バーコード（QRコード）イメージ作成
/// </summary>
public class DotNetBarcode
{
    /// <summary>
    /// バーコードの種類
    /// </summary>
    public enum Types
    {
        QRCode
    }

    /// <summary>
    /// バーコードの種類
    /// </summary>
    public Types Type { get; set; }

    public DotNetBarcode(Types type)
    {
        Type = type;
    }

    /// <summary>
    /// QRコードをPNGファイルに保存する（同名のファイルは置き換える）
    /// </summary>
    /// <param name="data">QRコードにするデータ</param>
    /// <param name="fileName">保存先のファイル名</param>
    /// <param name="size">1モジュールのピクセル数</param>
    public void QRSave(string data, string fileName, int size)
    {
        using (QRCodeGenerator generator = new QRCodeGenerator())
        using (QRCodeData qrData = generator.CreateQrCode(data, QRCodeGenerator.ECCLevel.M))
        {
            File.WriteAllBytes(fileName, new PngByteQRCode(qrData).GetGraphic(size));
        }
    }
}
