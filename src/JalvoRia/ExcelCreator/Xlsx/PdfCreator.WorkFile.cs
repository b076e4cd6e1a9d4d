/*
 * Copies a workbook stream into a new temporary file and points excelFileName at it, so the later
 * steps read from that file.
 */
using System.IO;

namespace JalvoRia.ExcelCreator.Xlsx
{
    public partial class PdfCreator
    {
        /// <summary>
        /// ストリームのブックを作業ファイルに書き出し、そのファイルから PDF を作るようにします。
        /// 作業ファイルは保存後と Dispose で削除されます。
        /// </summary>
        private void CreateWorkFile(Stream sourceStream)
        {
            workFileName = Path.GetTempFileName();
            using (FileStream fs = new FileStream(workFileName, FileMode.Create))
            {
                // Copies from the stream's current position, so the caller must position it first.
                sourceStream.CopyTo(fs);
            }
            excelFileName = workFileName;
        }
    }
}
