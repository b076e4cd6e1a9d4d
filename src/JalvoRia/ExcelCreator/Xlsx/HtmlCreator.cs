/*
 * Turns one worksheet held by an XlsxCore into HTML tables built with TableCreator, and can also
 * wrap a table in a full page, emit the script tags or produce an empty default grid. A caller
 * sets options through the setters and then calls GetHtml, GetHtmlArray, GetHtmlPage or SaveAs.
 * GetHtml and GetHtmlArray first load the sheet layout into the shared Document with SetViewData,
 * and every rendering path then goes through the four-argument CreateTable. That method calls
 * WriteTableData, which sets sizes, merges, borders, fonts, formats and cell text read back from
 * the Document by seeking to each cell's stored position. It then adds reference-sheet variables,
 * images, input validation and conditional formatting, and conditional formatting can override
 * what WriteTableData wrote. The view, the patterns cache and tableSize are instance fields that
 * each table build rewrites, so one instance builds one table at a time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Web;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Threading;
using JalvoRia.Html;

namespace JalvoRia.ExcelCreator.Xlsx
{
    // JalvoRia.ExcelCreator の同名の列挙より JalvoRia.Html のものを使う
    using ValueType = JalvoRia.Html.ValueType;
    using FontStyle = JalvoRia.Html.FontStyle;
    using BorderStyle = JalvoRia.Html.BorderStyle;
    using TextAlign = JalvoRia.Html.TextAlign;

    /// <summary>
    /// Implements IDisposable only to release the Document that the XlsxCore constructor creates;
    /// the other members hold nothing that needs disposing.
    /// </summary>
    public class HtmlCreator : IDisposable
    {
        #region Variables

        /// <summary>
        /// HTML4 ドキュメント型
        /// </summary>
        private const string docType4 = @"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.01 Transitional//EN"" ""http://www.w3.org/TR/html4/loose.dtd"">
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head>
<meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
<title>{0}</title>
{1}<link rel=""stylesheet"" type=""text/css"" href=""{2}ui/css/redmond/jquery-ui-1.10.0.custom.min.css"" />
</head>
";
        /// <summary>
        /// HTML5 ドキュメント型
        /// </summary>
        private const string docType5 = @"<!DOCTYPE html>
<html>
<head>
<meta charset=""UTF-8"">
<title>{0}</title>
{1}<link rel=""stylesheet"" type=""text/css"" href=""{2}ui/css/redmond/jquery-ui-1.10.0.custom.min.css"" />
</head>
";

        /// <summary>
        /// スクリプト
        /// </summary>
        private const string script = @"<script type=""text/javascript"" src=""{0}jquery-1.9.0.min.js""></script>
<script type=""text/javascript"" src=""{0}ui/js/jquery-ui-1.10.0.custom.min.js""></script>
<script type=""text/javascript"" src=""{0}ui/i18n/jquery.ui.datepicker-ja.js""></script>
<script type=""text/javascript"" src=""{0}tablecreator.js""></script>
";
        /// <summary>
        /// ボディー宣言
        /// </summary>
        private const string body = @"<body>
";
        /// <summary>
        /// HTMLフッター
        /// </summary>
        private const string footer = @"</body>
</html>
";
        /// <summary>
        /// セル拡大倍率(100分率)
        /// </summary>
        private int tableScale = 100;

        /// <summary>
        /// セルマージン
        /// </summary>
        private Rectangle tableMargin = new Rectangle(1, 0, 0, 0);

        /// <summary>
        /// HTMLビュー
        /// </summary>
        private View view = null;

        /// <summary>
        /// ドキュメント
        /// </summary>
        private Document document = null;

        /// <summary>
        /// XLSXファイル保持クラス
        /// </summary>
        private XlsxCore xlsxCore = null;

        /// <summary>
        /// 編集可能モード
        /// </summary>
        private int editMode = 0;

        /// <summary>
        /// ページのズーム(100分率)
        /// </summary>
        private int pageZoom = 0;

        /// <summary>
        /// 抽出した日付の書式
        /// </summary>
        private int dateFormat = 0;

        /// <summary>
        /// 編集可能なセル範囲の配列
        /// </summary>
        private Rectangle[] namedCells = null;

        /// <summary>
        /// 参照シートの配列
        /// </summary>
        private string[] refSheets = null;

        /// <summary>
        /// 数式の再計算
        /// </summary>
        private bool reCalcValue = false;

        /// <summary>
        /// 模様塗りつぶしパターン用のイメージ
        /// </summary>
        private Dictionary<string, string> patterns = null;

        /// <summary>
        /// 破棄済みか
        /// </summary>
        protected bool disposed;

        /// <summary>
        /// 数式エラー時のセル背景色
        /// </summary>
        private Color errorFormulaCellColor = Color.Gray;

        /// <summary>
        /// 画像ファイル出力先
        /// </summary>
        private string imagePath = "";

        /// <summary>
        /// ヘッダーフッターの表示制御
        /// </summary>
        private bool showHeaderFooter = true;

        /// <summary>
        /// ハイパーリンクの有効・無効設定
        /// </summary>
        private bool hyperlinkEnabled = true;

        /// <summary>
        /// テーブルの出力サイズ
        /// </summary>
        private Size tableSize = new Size(0,0);

        /// <summary>
        /// 数式編集の最小範囲
        /// </summary>
        private Point limitCellPosition = new Point(-1, -1);
        #endregion

        #region Properties

        /// <summary>
        /// 編集可能モード
        /// </summary>
        public int EditMode
        {
            // The value decides which cells get an input value type. 99 selects every cell and
            // first marks the whole table as auto. 1 selects unlocked cells, 2 selects cells
            // flagged through NamedCells, and 64 selects cells whose page-relative column is below
            // 10 and row below 15. 0 also skips WriteDataValidation. Any other value leaves only
            // formula cells with a value type.
            set
            {
                this.editMode = value;
            }
        }

        /// <summary>
        /// テーブルの拡大率
        /// </summary>
        public int TableScale
        {
            // Percentage applied to every column width, row height, font size and image rectangle.
            // 150 turns a 64px column into 96px. Integer division truncates, so 33 turns 64px into
            // 21px.
            set
            {
                this.tableScale = value;
            }
        }

        /// <summary>
        /// ページのズーム(100分率)
        /// </summary>
        public int PageZoom
        {
            // When greater than zero, GetHtml overwrites the page's own scale with this value
            // before MakeItem and CreateTable read it, so font sizes and xlsx image offsets follow
            // the zoom. 0 or less keeps the scale loaded from the file. GetHtmlArray does not read
            // it.
            set
            {
                this.pageZoom = value;
            }
        }

        /// <summary>
        /// テーブルの出力サイズ
        /// </summary>
        public Size TableSize
        {
            // Pixel size of the last table built by CreateTable, margins included. Every table
            // build overwrites it, so after GetHtmlArray it describes only the final page.
            get
            {
                return this.tableSize;
            }
        }

        /// <summary>
        /// テーブルのマージン
        /// </summary>
        public Rectangle TableMargin
        {
            // X, Y, Width and Height are read as the left, top, right and bottom margins in
            // pixels. CSS margin order is top, right, bottom, left, so they are emitted as Y,
            // Width, Height, X. The default is a 1px left margin only. Image positions are shifted
            // by X and Y as well.
            set
            {
                this.tableMargin = value;
            }
        }

        /// <summary>
        /// 抽出した日付の書式
        /// </summary>
        public int DateFomart
        {
            // 1 and 2 select the alternative patterns in GetDateFormat. Any other value, including
            // the default 0, falls back to the slash pattern.
            set
            {
                this.dateFormat = value;
            }
        }

        /// <summary>
        /// 編集可能なセル範囲の配列
        /// </summary>
        public Rectangle[] NamedCells
        {
            // Read only when EditMode is 2. In each rectangle X and Y are the first column and
            // row, and Width and Height are the last column and row, with -1 meaning "same as the
            // start".
            set
            {
                this.namedCells = value;
            }
        }

        /// <summary>
        /// 参照シートの配列
        /// </summary>
        public string[] RefSheets
        {
            // When non-empty, GetHtml loads these sheets as well and embeds every page of a
            // different sheet as a JSON variable in the table. It renders only the first page of
            // the XlsxCore's own sheet.
            set
            {
                this.refSheets = value;
            }
        }

        /// <summary>
        /// 数式の再計算
        /// </summary>
        public bool ReCalcValue
        {
            // Copied into Document.ApplyFormula at the start of GetHtml only. GetHtmlArray does
            // not read it.
            set
            {
                this.reCalcValue = value;
            }
        }

        /// <summary>
        /// 数式エラー時のセル背景色
        /// </summary>
        public Color ErrorFormulaCellColor
        {
            // Only the RGB part is used. The alpha byte is masked off when a cell with an invalid
            // formula gets this background.
            set
            {
                this.errorFormulaCellColor = value;
            }
        }

        /// <summary>
        /// 画像ファイル出力先
        /// </summary>
        public string ImagePath
        {
            // A virtual path that WriteImage resolves with HttpContext.Current.Server.MapPath, so
            // saving to disk only succeeds inside an ASP.NET request. When the path is empty or
            // writing fails, images are inlined as base64 data URIs instead.
            set
            {
                this.imagePath = value;
            }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HtmlCreator()
        {

        }

        /// <summary>
        /// リソースの破棄
        /// </summary>
        public void Dispose()
        {
            // Releases the Document now and suppresses finalization. The disposed flag makes a
            // second call do nothing.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// リソースの破棄
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // Managed objects are released only on the explicit path. The Document is the only
                // owned resource, and a creator built without an XlsxCore has a null document, so
                // there is nothing to release.
                if (disposing)
                {
                    if (this.document != null)
                    {
                        this.document.Dispose();
                    }
                }
                this.disposed = true;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HtmlCreator(
            string fileName
            )
        {

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HtmlCreator(
            XlsxCore xlsxCore
            )
        {
            // The XlsxCore is kept by reference and read later by SetViewData in GetHtml and
            // GetHtmlArray, so it must stay usable until those calls finish.
            this.xlsxCore = xlsxCore;
            // The Document buffers the loaded sheet in memory. WriteTableData,
            // WriteDataValidation, WriteConditionalFormatting and CreateJsonFromValue later seek
            // into it using each cell's pos to read the attribute index, the text flag and the
            // text runs.
            this.document = new Document("HtmlCreator", StreamMode.Memory);
            // GetHtml loads data only for xlsx documents. This type also selects hex output in
            // GetColorString and backslash removal in GetFormat; only xls would switch
            // GetColorString to palette lookups instead.
            this.document.ExcelFileType = ExcelFileType.xlsx;
        }

        /// <summary>
        /// ドキュメントタイプ
        /// </summary>
        private DocType docType = DocType.Html5;

        /// <summary>
        /// ドキュメントタイプ指定
        /// </summary>
        public DocType DocType
        {
            // Html4 and Html5 choose the head template in SaveAs. Any other value makes SaveAs
            // write no doctype or head section.
            set
            {
                this.docType = value;
            }
        }

        /// <summary>
        /// HTMLファイル内のスクリプト格納フォルダ
        /// </summary>
        private string scriptPath = "./Scripts/";

        /// <summary>
        /// ドキュメントタイトル
        /// </summary>
        private string title = "ExcelCreator 2016";

        /// <summary>
        /// ドキュメントタイトル指定
        /// </summary>
        public string HtmlTitle
        {
            // Placed in the title element of the page that SaveAs writes. GetHtml output alone
            // does not contain it.
            set
            {
                this.title = value;
            }
        }

        /// <summary>
        /// HTMLヘッダー
        /// </summary>
        private List<string> htmlHeader = new List<string>();

        /// <summary>
        /// HTMLヘッダー指定
        /// </summary>
        /// <param name="header"></param>
        public void AddHeader(IList<string> header)
        {
            // Replaces any earlier header lines with a copy of the given list. SaveAs writes each
            // line followed by a newline into the head, just before the stylesheet link.
            this.htmlHeader = new List<string>(header);
        }

        /// <summary>
        /// ヘッダーフッターの表示制御
        /// </summary>
        internal bool ShowHeaderFooter
        {
            // When false, the page-mode tables from GetHtmlArray and GetHtmlPage are returned
            // without the header and footer tables around them.
            set
            {
                this.showHeaderFooter = value;
            }
        }
        /// <summary>
        /// スクリプトフォルダ指定
        /// </summary>
        public string ScriptPath
        {
            // Prefix for every script and stylesheet URL that SaveAs writes. SaveAs appends a
            // trailing slash before writing the script tags when the value is longer than one
            // character.
            set
            {
                this.scriptPath = value;
            }
        }
        /// <summary>
        /// ハイパーリンクの内部機能使用指定
        /// </summary>
        internal bool HyperlinkEnabled
        {
            // When false, WriteTableData writes the cell text without anchor elements, even when
            // the sheet defines hyperlinks covering the cell.
            set
            {
                this.hyperlinkEnabled = value;
            }
        }

        /// <summary>
        /// スクリプトコードを取得
        /// HTMLデータにそのまま埋め込んで使用可能
        /// </summary>
        /// <param name="scriptPath">スクリプトファイル格納フォルダ</param>
        /// <param name="printCode">印刷コードを含むか</param>
        /// <returns></returns>
        public string GetScriptString(string scriptPath, bool printCode)
        {
            // Builds the tags by concatenation. Unlike the script constant used by SaveAs, it also
            // loads formula.js, placed between the datepicker locale and tablecreator.js.
            string scriptString = "";
            // Ensures exactly one slash before the file names, so "./js" and "./js/" produce the
            // same URLs.
            if (scriptPath[scriptPath.Length - 1] != '/')
            {
                scriptPath = scriptPath + "/";
            }

            scriptString = scriptString + "<script type=\"text/javascript\" src=\"" + scriptPath + "jquery-1.9.0.min.js\"></script>\n";
            scriptString = scriptString + "<script type=\"text/javascript\" src=\"" + scriptPath + "ui/js/jquery-ui-1.10.0.custom.min.js\"></script>\n";
            scriptString = scriptString + "<script type=\"text/javascript\" src=\"" + scriptPath + "ui/i18n/jquery.ui.datepicker-ja.js\"></script>\n";
            scriptString = scriptString + "<script type=\"text/javascript\" src=\"" + scriptPath + "formula.js\"></script>\n";
            scriptString = scriptString + "<script type=\"text/javascript\" src=\"" + scriptPath + "tablecreator.js\"></script>\n";
            // With printCode, the page focuses itself and opens the print dialog as soon as it has
            // loaded.
            if (printCode)
            {
                scriptString = scriptString + "<script type=\"text/javascript\">\n";
                scriptString = scriptString + "window.onload = function(){\n";
                scriptString = scriptString + "\tfocus();\n";
                scriptString = scriptString + "\tprint();\n";
                scriptString = scriptString + "\t}\n";
                scriptString = scriptString + "</script>\n";
            }
            return scriptString;
        }

        /// <summary>
        /// 初期状態のHTMLを作成
        /// </summary>
        /// <returns></returns>
        public string GetDefaultHtml()
        {
            // Ten by ten includes the header row and header column, so the grid shows 9 lettered
            // columns and 9 numbered rows.
            return this.GetDefaultHtml(10, 10);
        }

        /// <summary>
        /// 初期状態のHTMLを作成
        /// </summary>
        /// <param name="col">カラム数</param>
        /// <param name="row">行数</param>
        /// <returns></returns>
        public string GetDefaultHtml(int col, int row)
        {
            // Uses the same table name, "excelcreator", that SaveAs passes to GetHtml.
            TableCreator htmlTable = new TableCreator("excelcreator", col, row, 1, 0, 1, 0);
            // The zone-wide width is set first and column 0 is then narrowed to 30px. The result
            // is a slim row-number column beside 72px data columns.
            htmlTable.SetColWidth(SelectMethod.zone, TableZone.all, 0, 0, 0, "72px");
            htmlTable.SetColWidth(SelectMethod.col, TableZone.all, 0, 0, 0, "30px");
            htmlTable.SetRowHeight(SelectMethod.zone, TableZone.all, 0, 0, 0, "30px");
            // Light borders for every cell. The header row and header column then get darker
            // borders and a grey background, which override these for their cells.
            htmlTable.SetBorder(SelectMethod.zone, TableZone.all, 0, 0, 0, "1px", "#E1E8F0", BorderStyle.solid);
            htmlTable.SetFont(SelectMethod.zone, TableZone.all, 0, 0, 0, FontStyle.normal, FontVariant.normal, FontWeight.normal, "14px", null, "ＭＳ Ｐ ゴシック");
            // SelectMethod.row with index 0 targets the first row, which becomes the column
            // header.
            htmlTable.SetBackGroundColor(SelectMethod.row, TableZone.all, 0, 0, 0, "#DFE3E8");
            htmlTable.SetBorder(SelectMethod.row, TableZone.all, 0, 0, 0, "1px", "#9EB6CE", BorderStyle.solid);
            htmlTable.SetTextAlign(SelectMethod.row, TableZone.all, 0, 0, 0, TextAlign.center);
            // Letters start at column 1 because column 0 is the corner cell. Each letter is the
            // ASCII code 65 plus the offset from column 1, so column 1 gets 'A' and column 3 gets
            // 'C'.
            for (int i = 1; i < col; i++)
            {
                htmlTable.SetCellValue(SelectMethod.cell, TableZone.all, 0, i, 0, System.Text.Encoding.UTF8.GetString(new byte[] { (byte)(65 + i - 1) }));
            }
            // SelectMethod.col with index 0 styles the first column as the row-number header.
            htmlTable.SetBackGroundColor(SelectMethod.col, TableZone.all, 0, 0, 0, "#DFE3E8");
            htmlTable.SetBorder(SelectMethod.col, TableZone.all, 0, 0, 0, "1px", "#AAAAAA", BorderStyle.solid);
            htmlTable.SetTextAlign(SelectMethod.col, TableZone.all, 0, 0, 0, TextAlign.center);
            // Row numbers start at 1 below the corner cell and are written as plain decimal text.
            for (int i = 1; i < row; i++)
            {
                htmlTable.SetCellValue(SelectMethod.cell, TableZone.all, 0, 0, i, i.ToString());
            }
            return htmlTable.GetHTML(0, 0, false, true, 0);
        }

        /// <summary>
        /// ファイル名を指定して保存
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>エラー番号</returns>
        public ErrorNo SaveAs(
            string fileName
            )
        {
            // FileMode.Create truncates an existing file. An ArgumentException from the path maps
            // to InvalidFileName, and every other failure, such as a missing directory or denied
            // access, maps to SaveAbort.
            FileStream fs;
            try
            {
                fs = new FileStream(fileName, FileMode.Create);
            }
            catch (ArgumentException)
            {
                return ErrorNo.InvalidFileName;
            }
            catch
            {
                return ErrorNo.SaveAbort;
            }
            // Ownership of the stream passes on: SaveAs(Stream) disposes its writer, and that
            // closes this file.
            return this.SaveAs(fs);
        }

        /// <summary>
        /// Streamを指定して保存
        /// </summary>
        /// <param name="stream">保存先Stream</param>
        /// <returns>エラー番号</returns>
        public ErrorNo SaveAs(
            Stream stream
            )
        {
            // A null stream is reported as SaveAbort rather than thrown.
            if (stream == null)
            {
                return ErrorNo.SaveAbort;
            }

            // StreamWriter defaults to UTF-8 without a byte order mark, which matches the charset
            // declared in both head templates. Disposing it in the finally block also closes the
            // caller's stream.
            StreamWriter html = new StreamWriter(stream);
            try
            {
                // Extra header lines are gathered first so they can be substituted as placeholder
                // {1} into the head template.
                StringBuilder buf = new StringBuilder("");
                foreach (string line in htmlHeader)
                {
                    buf.Append(line);
                    buf.Append("\n");
                }
                // Template placeholders are {0} for the title, {1} for the header lines and {2}
                // for the script path in the stylesheet link.
                switch (this.docType)
                {
                    case DocType.Html4:
                        html.Write(string.Format(docType4, this.title, buf, this.scriptPath));
                        break;
                    case DocType.Html5:
                        html.Write(string.Format(docType5, this.title, buf, this.scriptPath));
                        break;
                }
                // The slash is appended to the field itself, so it persists for later calls. A
                // one-character path such as "." is left unchanged.
                if (this.scriptPath.Length > 1 && this.scriptPath[this.scriptPath.Length - 1] != '/')
                {
                    this.scriptPath = this.scriptPath + "/";
                }
                // The script tags follow the closing head tag and come immediately before the
                // body.
                html.Write(string.Format(script, this.scriptPath));
                html.Write(body);
                // Renders the sheet through GetHtml. If GetHtml returns an empty string, the page
                // is still complete but has an empty body.
                html.Write(this.GetHtml("excelcreator"));
                html.Write(footer);
            }
            finally
            {
                if (html != null)
                {
                    html.Dispose();
                }
            }

            // Returns NoError whenever writing did not throw. Exceptions from rendering propagate
            // after the writer has been disposed.
            return ErrorNo.NoError;

        }

        /// <summary>
        /// 指定したベーステーブル名でテーブルを作成
        /// </summary>
        /// <param name="tableName">テーブルベース名</param>
        /// <returns>作成したHTML文字列</returns>
        public string GetHtml(
            string tableName
            )
        {
            // Set before SetViewData, which is the call that loads the sheet into the Document.
            this.document.ApplyFormula = this.reCalcValue;
            // A new View at 96 dpi is created on every call and kept in the field, because
            // WritePattern later asks it for pattern bitmaps.
            this.view = new View();
            this.view.SetDpi(96, 96);
            this.view.Document = this.document;
            int pageCount = 0;
            string sheetName = "";
            // Only xlsx documents are loaded. The XlsxCore constructor fixes the type to xlsx; for
            // any other type pageCount stays 0 and the method returns an empty string.
            if (this.document.ExcelFileType == ExcelFileType.xlsx)
            {
                sheetName = this.xlsxCore.SheetName;
                // Without reference sheets only the XlsxCore's own sheet is loaded. With them, the
                // extra sheet names are passed so that their pages are loaded alongside it.
                if (this.refSheets == null || this.refSheets.Length == 0)
                {
                    pageCount = this.document.SetViewData(this.xlsxCore);
                }
                else
                {
                    pageCount = this.document.SetViewData(this.xlsxCore, true, 0, this.refSheets);
                }
            }
            // Close runs here, before CreateTable seeks into the Document for each cell's record.
            this.document.Close();
            // No pages means nothing was loaded, so no table is produced.
            if (pageCount == 0)
            {
                return "";
            }
            List<PageData> data = null;
            string table = "";

            //参照先シートのデータ
            List<RefSheetData> refSheetDatas = null;
            // Every page whose sheet name differs from the main sheet, compared without regard to
            // case, becomes one RefSheetData holding its JSON grid. Pages whose JSON is empty are
            // dropped.
            if (this.refSheets != null && this.refSheets.Length > 0)
            {
                refSheetDatas = new List<RefSheetData>();
                for (int i = 0; i < pageCount; i++)
                {
                    if (string.Compare(sheetName, this.document.ViewData[i].sheetName, true) != 0)
                    {
                        string value = CreateJsonFromValue(this.document.ViewData[i]);
                        if (!string.IsNullOrEmpty(value))
                        {
                            RefSheetData refSheetData = new RefSheetData();
                            refSheetData.sheetName = this.document.ViewData[i].sheetName;
                            refSheetData.sheetData = value;
                            refSheetDatas.Add(refSheetData);
                        }
                    }
                }
            }
            // Picks the first page of the main sheet, or page 0 when no reference sheets were
            // given, builds that one table and stops. Later pages of the sheet are not rendered
            // here.
            for (int i = 0; i < pageCount; i++)
            {
                if (string.Compare(sheetName, this.document.ViewData[i].sheetName, true) == 0 || (this.refSheets == null || this.refSheets.Length == 0))
                {
                    // A positive PageZoom replaces the page's scale before MakeItem and
                    // CreateTable read it.
                    if (this.pageZoom > 0)
                    {
                        this.document.ViewData[i].scale = this.pageZoom;
                    }
                    // MakeItem runs for the same page index just before CreateTable builds the
                    // table from that page.
                    this.view.MakeItem(this.document.ViewData[i], i, ref data);
                    table = this.CreateTable(tableName, this.document.ViewData[i], refSheetDatas);
                    break;
                }
            }

            return table;
        }

        /// <summary>
        /// テーブル枠外のデザインを行わせないためにページ分割した状態をそのまま配列に格納したデータを取得する
        /// </summary>
        /// <param name="tableName">テーブルベース名</param>
        /// <returns></returns>
        public List<string> GetHtmlArray(
            string tableName
            )
        {
            // Defaults to sheet offset 0 and page mode, so the result holds one string per printed
            // page.
            return this.GetHtmlArray(tableName, 0, true);
        }

        /// <summary>
        /// テーブル枠外のデザインを行わせないためにページ分割した状態をそのまま配列に格納したデータを取得する
        /// </summary>
        /// <param name="tableName">テーブルベース名</param>
        /// <param name="sheetOffset">表示する表のインデックス</param>
        /// <param name="pageMode">ページモードか</param>
        /// <returns></returns>
        public List<string> GetHtmlArray(
            string tableName,
            int sheetOffset,
            bool pageMode
            )
        {
            // Reloads the sheet from the XlsxCore with the given offset on every call. ReCalcValue
            // and PageZoom are not applied on this path.
            this.view = new View();
            this.view.SetDpi(96, 96);
            this.view.Document = this.document;
            int pageCount = 0;

            pageCount = this.document.SetViewData(this.xlsxCore, true, sheetOffset);
            this.document.Close();
            if (pageCount == 0)
            {
                return new List<string>();
            }
            List<PageData> data = null;
            List<string> tables = new List<string>();
            // Each ViewData entry is one sheet. Table names get _S plus the sheet index and, in
            // page mode, _P plus the page index, so base name "t" gives "t_S0_P2" for the third
            // page of the first sheet.
            for (int i = 0; i < pageCount; i++)
            {
                this.view.MakeItem(this.document.ViewData[i], i, ref data);
                string newTableName = tableName + "_S" + i.ToString();
                if(pageMode)
                {
                    // pageRect[j] holds X and Y as the first column and row and Width and Height
                    // as the last column and row, all inclusive.
                    for (int j = 0; j < this.document.ViewData[i].pageRectCount; j++)
                    {
                        string table = this.CreateTable(newTableName + "_P" + j.ToString(), this.document.ViewData[i], this.document.ViewData[i].pageRect[j]);
                        if (this.showHeaderFooter)
                        {
                            // Header and footer page numbers are 1-based and restart at 1 for each
                            // sheet.
                            List<string> headerFooters = this.CreateHeaderFooter(newTableName, this.document.ViewData[i], this.document.ViewData[i].pageRect[j], j + 1, this.document.ViewData[i].pageRectCount);
                            // The header table goes before the page table and the footer table
                            // after it, all in one string.
                            table = headerFooters[0] + table + headerFooters[1];
                        }
                        tables.Add(table);
                    }
                }
                else
                {
                    // Outside page mode, the whole used range of the sheet becomes one table.
                    string table = this.CreateTable(newTableName, this.document.ViewData[i]);
                    tables.Add(table);
                }
            }
            return tables;
        }

        /// <summary>
        /// データを元にページデータを取得する
        /// </summary>
        /// <param name="tableName">テーブルベース名</param>
        /// <param name="viewData">データ</param>
        /// <param name="pageNo">表示ページ</param>
        /// <returns></returns>
        public List<string> GetHtmlPage(
            ViewData viewData,
            string tableName,
            bool pageMode,
            int pageNo,
            int totalPage
            )
        {
            // Works on ViewData that is already loaded, so unlike GetHtml it neither calls
            // SetViewData nor creates a View. Cells with pattern fills therefore rely on the View
            // left behind by an earlier GetHtml or GetHtmlArray call.
            List<string> tables = new List<string>();
            // Every table from one call shares the name base_P{pageNo}.
            string newTableName = tableName + "_P" + pageNo.ToString();
            if (pageMode)
            {
                for (int i = 0; i < viewData.pageRectCount; i++)
                {
                    string table = this.CreateTable(newTableName, viewData, viewData.pageRect[i]);
                    if (this.showHeaderFooter)
                    {
                        // The label is pageNo + i out of totalPage, so with pageNo 3 the second
                        // rect is labelled page 4.
                        List<string> headerFooters = this.CreateHeaderFooter(newTableName, viewData, viewData.pageRect[i], pageNo + i, totalPage);
                        table = headerFooters[0] + table + headerFooters[1];
                    }
                    // Only the first table receives the paper-attribute comment.
                    if (tables.Count == 0)
                    {
                        //ページ属性をHTML内に埋め込む
                        WebPagesAttribute pageAttr = new WebPagesAttribute();
                        pageAttr.PaperSize = new SizeF(viewData.paperWidth, viewData.paperHeight);
                        pageAttr.PaperName = viewData.paperName;
                        pageAttr.Orientation = viewData.orientation;
                        string attrString = "";
                        // DataContractJsonSerializer writes the three data members of
                        // WebPagesAttribute, and the UTF-8 bytes are decoded back into a string.
                        var ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(WebPagesAttribute));
                        using (var ms = new System.IO.MemoryStream())
                        {
                            ser.WriteObject(ms, pageAttr);
                            attrString = Encoding.UTF8.GetString(ms.ToArray());
                        }
                        // Wrapped in an HTML comment so that browsers ignore it, while anything
                        // reading the HTML can still recover the paper name, size and orientation.
                        attrString = "<!--AdvPaperAttribute:" + attrString + "-->\n";
                        table = attrString + table;
                    }
                    tables.Add(table);
                }
            }
            else
            {
                string table = this.CreateTable(newTableName, viewData);
                tables.Add(table);
            }
            return tables;
        }

        /// <summary>
        /// 数式編集の最小範囲
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Point LimitCellPosition
        {
            set
            {
                // Values below -1 are ignored without error, and -1 itself is accepted. The setter
                // writes straight into the Document, so it needs a creator built with the XlsxCore
                // constructor.
                if (value.X < -1 || value.Y < -1)
                {
                    return;
                }
                this.document.LimitCellPosition = value;
            }
        }


        /// <summary>
        /// ヘッダー・フッター
        /// </summary>
        /// <param name="svVg"></param>
        /// <returns></returns>
        private List<string> CreateHeaderFooter(
            string tableName,
            ViewData viewData,
            Rectangle pageRect,
            int current,
            int all
            )
        {
            // Returns exactly two strings, header first and footer second, which the callers wrap
            // around the page table.
            List<string> headerFooters = new List<string>();
            int tableWidth = 0;
            // Sums the scaled widths of the page's columns, last column included, plus 1px per
            // column. Three 64px columns at scale 100 give 195px.
            for (int i = pageRect.X; i <= pageRect.Width; i++)
            {
                int width = viewData.cellWidth[i] * tableScale / 100;
                tableWidth += width + 1;
            }

            headerFooters.Add(CreateHeaderFooterTable(tableName + "_header", viewData, pageRect, current, all, viewData.headerString, tableWidth));
            headerFooters.Add(CreateHeaderFooterTable(tableName + "_footer", viewData, pageRect, current, all, viewData.footerString, tableWidth));
            return headerFooters;
        }

        /// <summary>
        /// ヘッダーフッターのテーブルを作成
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="tableWidth"></param>
        /// <returns></returns>
        private string CreateHeaderFooterTable(
            string tableName,
            ViewData viewData,
            Rectangle pageRect,
            int current,
            int all,
            string sourceString,
            int tableWidth
            )
        {
            // One row of three cells holds the left, centre and right sections of the header or
            // footer.
            TableCreator hfTable = new TableCreator(tableName, 3, 1, 0, 0, 0, 0);

            // Each section gets a third of the width, truncated, so 195px gives 65px cells.
            int width = tableWidth / 3;
            for (int i = 0; i < 3; i++)
            {
                hfTable.SetColWidth(SelectMethod.col, TableZone.all, 0, i, 0, width.ToString() + "px");
                TextAlign textAlign = TextAlign.left;
                switch (i)
                {
                    case 0:
                        textAlign = TextAlign.left;
                        break;
                    case 1:
                        textAlign = TextAlign.center;
                        break;
                    case 2:
                        textAlign = TextAlign.right;
                        break;
                }
                hfTable.SetTextAlign(SelectMethod.cell, TableZone.all, 0, i, 0, textAlign);
                hfTable.SetVerticalAlign(SelectMethod.cell, TableZone.all, 0, i, 0, VerticalAlign.top);
            }
            // Uses the same margin as the page table, so the header lines up with it horizontally.
            hfTable.SetStyle(SelectMethod.zone, TableZone.all, 0, 0, 0, "margin", string.Format("{0}px {1}px {2}px {3}px", this.tableMargin.Y, this.tableMargin.Width, this.tableMargin.Height, this.tableMargin.X), false);
            tableWidth = tableWidth + this.tableMargin.X + this.tableMargin.Width;

            for (int c = 0; c < 3; c++)
            {
                string hfValue = "";
                string hfClass = "";
                // Splits the source string into runs for section c, with the current page, the
                // total page count and the sheet name available for substitution.
                TextInfo[] hftexts = Format.FormatHeaderFooterString(sourceString, c, current, all, viewData.sheetName);
                if (hftexts != null && hftexts.Length > 0)
                {
                    for (int i = 0; i < hftexts.Length; i++)
                    {
                        if (hftexts[i] != null)
                        {
                            // Only the first non-null run styles the cell. GetDefinedColorString
                            // always returns a string starting with '#', so hfClass is non-empty
                            // afterwards and later runs only add text.
                            if (hfClass == "")
                            {
                                hfClass = this.GetDefinedColorString(hftexts[i].fontColor);
                                hfTable.SetClass(SelectMethod.cell, TableZone.all, 0, c, 0, hfClass, true);

                                // A size of 0 or a null name means the run did not set one, so the
                                // sheet defaults apply.
                                if (hftexts[i].fontPoint == 0)
                                {
                                    hftexts[i].fontPoint = viewData.defFontPoint;
                                }

                                if (hftexts[i].fontName == null)
                                {
                                    hftexts[i].fontName = viewData.defFontName;
                                }
                                // Font size follows the same chain as for cells: run points times
                                // the sheet scale, then tableScale and 96/72 in GetFontSize.
                                hfTable.SetFont(SelectMethod.cell, TableZone.all, 0, c, 0, this.GetFontStyle(hftexts[i].fontStyle), this.GetFontVariant(), this.GetFontWeight(hftexts[i].fontStyle), this.GetFontSize(hftexts[i].fontPoint * viewData.scale / 100, this.tableScale), null, hftexts[i].fontName);
                                int n1 = 0;
                                if (hftexts[i].fontULine != 0)
                                {
                                    n1 = 1;
                                }
                                // Peels the 16 and 8 flags off the style. A remaining value of 4
                                // to 7 means the 4 flag is set, which is read as strikethrough and
                                // adds 2 to n1.
                                int v = hftexts[i].fontStyle;
                                if (v >= 16)
                                {
                                    v = v - 16;
                                }
                                if (v >= 8)
                                {
                                    v = v - 8;
                                }
                                if (v >= 4 && v <= 7)
                                {
                                    n1 = n1 + 2;
                                }
                                // n1 is 1 for underline, 2 for strikethrough and 3 for both. Each
                                // case has its own class, so only one text-decoration rule applies
                                // to the cell.
                                switch (n1)
                                {
                                    case 1:
                                        hfTable.AddStyleSheet(".underline", "text-decoration", "underline");
                                        hfTable.SetClass(SelectMethod.cell, TableZone.all, 0, c, 0, "underline", true);
                                        break;
                                    case 2:
                                        hfTable.AddStyleSheet(".line-through", "text-decoration", "line-through");
                                        hfTable.SetClass(SelectMethod.cell, TableZone.all, 0, c, 0, "line-through", true);
                                        break;
                                    case 3:
                                        hfTable.AddStyleSheet(".under-through", "text-decoration", "underline line-through");
                                        hfTable.SetClass(SelectMethod.cell, TableZone.all, 0, c, 0, "under-through", true);
                                        break;
                                }
                            }
                            // Backslashes are shown as the yen sign U+00A5, and the 0x04 control
                            // character is removed before encoding.
                            string str = hftexts[i].text.Replace("\\", "¥");
                            if (str.IndexOf("\x0004") >= 0)
                            {
                                str = str.Replace("\x0004", "");
                            }
                            // Same order as for cells: encode first, then insert &nbsp; and <BR>,
                            // with CRLF replaced before LF.
                            str = HttpUtility.HtmlEncode(str);
                            if (str.IndexOf(" ") >= 0)
                            {
                                str = str.Replace(" ", "&nbsp;");
                            }
                            if (str.IndexOf("\r\n") >= 0)
                            {
                                str = str.Replace("\r\n", "<BR>");
                            }
                            if (str.IndexOf("\n") >= 0)
                            {
                                str = str.Replace("\n", "<BR>");
                            }
                            // Every run after the first starts on a new line.
                            if (i > 0)
                            {
                                str = "<BR>" + str;
                            }
                            hfValue = hfValue + str;
                        }
                    }
                    // Called only when the section produced runs; a section without runs gets no
                    // value.
                    hfTable.SetCellValue(SelectMethod.cell, TableZone.all, 0, c, 0, hfValue);
                }
            }

            return hfTable.GetHTML(0, 0, false, true, 0);
        }

        /// <summary>
        /// 定義されたドキュメントに含まれる全データを格納したテーブルを取得するためのエントリ
        /// </summary>
        /// <param name="tableName">取得時のテーブル名</param>
        /// <returns>HTML文字列</returns>
        private string CreateTable(
        string tableName
        )
        {
            // Needs a Document holding at least one page; otherwise the result is an empty string.
            if (this.document == null || this.document.ViewData == null || this.document.ViewData.Count == 0)
            {
                return "";
            }
            ViewData svVg = this.document.ViewData[0];
            // Covers the full range of the first page: columns and rows from 0 to their last
            // index, given as inclusive end coordinates.
            return this.CreateTable(tableName, svVg, new Rectangle(0, 0, svVg.cellWidth.Length - 1, svVg.cellHeight.Length - 1));
        }

        /// <summary>
        /// ビュー情報から全データを含んだ表を取得するためのエントリ
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="viewData">ビュー情報</param>
        /// <returns>作成したHTML文字列</returns>
        private string CreateTable(
            string tableName,
            ViewData viewData
            )
        {
            // Returns empty only when both size arrays are empty; a sheet with columns but no rows
            // still continues.
            if (viewData.cellWidth.Length == 0 && viewData.cellHeight.Length == 0)
            {
                return "";
            }
            // For example, 5 widths and 3 heights give the range (0,0,4,2).
            return this.CreateTable(tableName, viewData, new Rectangle(0, 0, viewData.cellWidth.Length - 1, viewData.cellHeight.Length - 1));
        }

        /// <summary>
        /// ビュー情報から全データを含んだ表を取得するためのエントリ
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="viewData">ビュー情報</param>
        /// <param name="refSheets">参照先シートのデータ</param>
        /// <returns>作成したHTML文字列</returns>
        private string CreateTable(
            string tableName,
            ViewData viewData,
            List<RefSheetData> refSheets
            )
        {
            if (viewData.cellWidth.Length == 0 && viewData.cellHeight.Length == 0)
            {
                return "";
            }
            // Passes the reference-sheet data through so CreateTable writes it as table variables.
            return this.CreateTable(tableName, viewData, new Rectangle(0, 0, viewData.cellWidth.Length - 1, viewData.cellHeight.Length - 1), refSheets);
        }

        /// <summary>
        /// ビュー情報から指定した範囲のデータを含んだ表を取得するためのエントリ
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="viewData">ビュー情報</param>
        /// <param name="pageRect">ページ範囲</param>
        /// <returns>作成したHTML文字列</returns>
        private string CreateTable(
            string tableName,
            ViewData viewData,
            Rectangle pageRect
            )
        {
            // A null reference list means no reference variables are written.
            return this.CreateTable(tableName, viewData, pageRect,null);
        }

        /// <summary>
        /// ビュー情報から指定した範囲のデータを含んだ表を取得するためのエントリ
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="viewData">ビュー情報</param>
        /// <param name="pageRect">ページ範囲</param>
        /// <param name="refSheets">参照先シートのデータ</param>
        /// <returns>作成したHTML文字列</returns>
        private string CreateTable(
            string tableName,
            ViewData viewData,
            Rectangle pageRect,
            List<RefSheetData> refSheets
            )
        {
            if (viewData.cellWidth.Length == 0 && viewData.cellHeight.Length == 0)
            {
                return "";
            }

            // Width and Height of pageRect are inclusive end indexes, so the range (2,0,5,9) gives
            // 4 columns and 10 rows.
            TableCreator htmlTable = new TableCreator(
                tableName,
                pageRect.Width - pageRect.X + 1,
                pageRect.Height - pageRect.Y + 1,
                0,
                0,
                0,
                0
                );
            // Must run first. It sizes the table, writes the cell content and creates the patterns
            // cache that WriteConditionalFormatting uses later.
            this.tableSize = this.WriteTableData(htmlTable, viewData, pageRect);

            //参照先シートのデータをテーブル変数に書き出す
            if (refSheets != null && refSheets.Count > 0)
            {
                foreach (RefSheetData refSheet in refSheets)
                {
                    // Each reference sheet's JSON grid becomes a variable named after that sheet
                    // inside the generated table.
                    htmlTable.AddReferenceVariable(refSheet.sheetName, refSheet.sheetData);
                }
            }

            // Image anchors are computed against the same pageRect and end up in page-relative
            // cell coordinates, like the cells.
            this.WriteImage(htmlTable, viewData, tableName, pageRect);

            // Validation is written only when an edit mode is active, because its cells are
            // filtered by the same input rules.
            if (this.editMode != 0)
            {
                this.WriteDataValidation(htmlTable, viewData);
            }

            if (viewData.conditionalFormattings != null && viewData.conditionalFormattings.Length > 0)
            {
                // Conditional formatting runs last, so its fills, borders, fonts and values
                // replace what WriteTableData set for the matching cells.
                this.WriteConditionalFormatting(htmlTable, viewData);
            }

            // The cache lives for one table. Its stylesheet rules were registered on this
            // TableCreator only, so the next table must register them again.
            this.patterns.Clear();
            return htmlTable.GetHTML(0, 0, false, true, 0);
        }

        /// <summary>
        /// 表データ書き出し処理
        /// </summary>
        /// <param name="tableCreator"></param>
        /// <param name="viewData"></param>
        /// <param name="pageRect"></param>
        private Size WriteTableData(
            TableCreator tableCreator,
            ViewData viewData,
            Rectangle pageRect
            )
        {
            // Mode 99 marks the whole zone as auto input first; individual cells then set their
            // own type below.
            if (this.editMode == 99)
            {
                tableCreator.SetValueType(SelectMethod.zone, TableZone.all, 0, 0, 0, ValueType.auto);
            }

            int width = 0;
            int height = 0;
            // Columns X through Width inclusive map to table columns starting at 0. Scaled widths
            // are truncated, so 64 at scale 150 becomes 96.
            for (int i = pageRect.X; i <= pageRect.Width; i++)
            {
                int val = viewData.cellWidth[i] * this.tableScale / 100;
                tableCreator.SetColWidth(SelectMethod.col, TableZone.all, 0, i - pageRect.X, 0, val.ToString() + "px");
                width += val;
            }

            for (int i = pageRect.Y; i <= pageRect.Height; i++)
            {
                int rowHeight = viewData.cellHeight[i] * this.tableScale / 100;
                // Hidden rows have height 0. They stay in the table with display none, which keeps
                // row indexes aligned with the sheet.
                if (rowHeight == 0)
                {
                    tableCreator.SetStyle(SelectMethod.row, TableZone.all, 0, 0, i - pageRect.Y, "display", "none", false);
                }
                else
                {
                    tableCreator.SetRowHeight(SelectMethod.row, TableZone.all, 0, 0, i - pageRect.Y, rowHeight.ToString() + "px");
                }
                height += rowHeight;
            }

            if (viewData.mergeRectArray != null)
            {
                Rectangle[] rects = viewData.mergeRectArray;
                for (int i = 0; i < rects.Length; i++)
                {
                    Rectangle mergeRect = rects[i];
                    // Only merges that overlap the page are used. Their ends are clipped to the
                    // page and then shifted to page-relative indexes.
                    if (mergeRect.X <= pageRect.Width && mergeRect.Y <= pageRect.Height && mergeRect.Width >= pageRect.X && mergeRect.Height >= pageRect.Y)
                    {
                        Rectangle fitRect = new Rectangle(mergeRect.X, mergeRect.Y, mergeRect.Width, mergeRect.Height);

                        if (fitRect.X < pageRect.X)
                        {
                            fitRect.X = pageRect.X;
                        }
                        if (fitRect.Y < pageRect.Y)
                        {
                            fitRect.Y = pageRect.Y;
                        }
                        if (fitRect.Width > pageRect.Width)
                        {
                            fitRect.Width = pageRect.Width;
                        }
                        if (fitRect.Height > pageRect.Height)
                        {
                            fitRect.Height = pageRect.Height;
                        }

                        // Example: merge (1,3,4,5) on page (2,0,6,9) clips to (2,3,4,5) and shifts
                        // to (0,3,2,5). That combines 3 columns by 3 rows starting at cell (0,3).
                        fitRect.X = fitRect.X - pageRect.X;
                        fitRect.Width = fitRect.Width - pageRect.X;
                        fitRect.Y = fitRect.Y - pageRect.Y;
                        fitRect.Height = fitRect.Height - pageRect.Y;

                        try
                        {
                            // ConbineCell takes the start column, the start row, and then the
                            // column and row counts. A failure for one merge is ignored, so the
                            // rest of the table still renders.
                            tableCreator.ConbineCell(fitRect.X, fitRect.Y, fitRect.Width - fitRect.X + 1, fitRect.Height - fitRect.Y + 1);
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // Margins are emitted in CSS order top, right, bottom, left, which is Y, Width,
            // Height, X.
            tableCreator.SetStyle(SelectMethod.zone, TableZone.all, 0, 0, 0, "margin", string.Format("{0}px {1}px {2}px {3}px", this.tableMargin.Y, this.tableMargin.Width, this.tableMargin.Height, this.tableMargin.X), false);
            // The returned size includes the horizontal and vertical margins.
            width = width + this.tableMargin.X + this.tableMargin.Width;
            height = height + this.tableMargin.Y + this.tableMargin.Height;

            // Sets the zone-wide default font. Cells override it only when their font index is not
            // 0.
            tableCreator.SetFont(
                            SelectMethod.zone,
                            TableZone.all,
                            0,
                            0,
                            0,
                            this.GetFontStyle(viewData.defFontStyle),
                            this.GetFontVariant(),
                            this.GetFontWeight(viewData.defFontStyle),
                            this.GetFontSize(viewData.defFontPoint * viewData.scale / 100, this.tableScale),
                            null,
                            viewData.defFontName
                            );

            // SetNamedCells may append placeholder CellData entries. It therefore runs before
            // dataCount is read, so those placeholders are included in the loop below.
            if (this.editMode == 2)
            {
                this.SetNamedCells(viewData, this.namedCells);
            }

            // isEqualsBorder and prevBorderAttr describe the last processed cell. They are used to
            // skip a left border that the previous cell's right border already draws.
            bool isEqualsBorder = false;

            CellAttrInfo prevBorderAttr = new CellAttrInfo();

            int dataCount = viewData.cellData.Count;
            // A new cache for this table. WritePattern fills it from here and from the
            // conditional-formatting step, and CreateTable clears it at the end.
            this.patterns = new Dictionary<string, string>();

            for (int i = 0; i < dataCount; i++)
            {
                int attrIndex = 0;
                int textExist = 0;
                string cf_class_key1 = null;
                string cf_class_key2 = null;
                string cf_class_key3 = null;
                bool firstCell = false;

                CellData cellData = viewData.cellData[i];
                // Skips cells that start outside the sheet arrays, lie entirely outside the page,
                // or start at negative positions. start.Width and start.Height hold the end column
                // and end row.
                if (cellData.start.X >= viewData.cellWidth.Length || cellData.start.X > pageRect.Width || cellData.start.Y >= viewData.cellHeight.Length || cellData.start.Y > pageRect.Height || cellData.start.Width < pageRect.X || cellData.start.Height < pageRect.Y || cellData.start.X < 0 || cellData.start.Y < 0)
                {
                    continue;
                }
                {
                    // A cell whose columns all have width 0, or whose rows all have height 0, is
                    // hidden and gets no output. Indexes past the arrays are ignored in this test.
                    bool noSizeCell = true;
                    for (int j = cellData.start.X; j <= cellData.start.Width; j++)
                    {
                        if (viewData.cellWidth.Length <= j)
                        {
                            continue;
                        }
                        if (viewData.cellWidth[j] != 0)
                        {
                            noSizeCell = false;
                            break;
                        }
                    }

                    if (noSizeCell)
                    {
                        continue;
                    }

                    noSizeCell = true;
                    for (int j = cellData.start.Y; j <= cellData.start.Height; j++)
                    {
                        if (viewData.cellHeight.Length <= j)
                        {
                            continue;
                        }
                        if (viewData.cellHeight[j] != 0)
                        {
                            noSizeCell = false;
                            break;
                        }
                    }

                    if (noSizeCell)
                    {
                        continue;
                    }
                }

                // A negative pos means there is no stored record. Such placeholders matter only in
                // mode 2, where the named ones become text inputs.
                if (cellData.pos < 0)
                {
                    if (this.editMode == 2)
                    {
                        if (cellData.isNamedCell)
                        {
                            tableCreator.SetValueType(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, ValueType.text);
                        }
                    }
                    continue;
                }

                // Each record starts with the attribute index and then the text flag. The text
                // runs, if any, follow and are read later by ReadTextInfo, so these reads must
                // stay in this order.
                this.document.Seek(cellData.pos, SeekOrigin.Begin);
                this.document.Read(ref attrIndex);
                this.document.Read(ref textExist);

                CellAttrInfo attr = viewData.attrInfo[attrIndex];
                // Coordinates are made page-relative in place on the shared CellData. The
                // left-border check below compares against the previous entry in these shifted
                // coordinates.
                cellData.start.X = cellData.start.X - pageRect.X;
                cellData.start.Y = cellData.start.Y - pageRect.Y;
                cellData.start.Width = cellData.start.Width - pageRect.X;
                cellData.start.Height = cellData.start.Height - pageRect.Y;

                // Cells that began before the page are clamped to its first row or column.
                if (cellData.start.X < 0)
                {
                    cellData.start.X = 0;
                }
                if (cellData.start.Y < 0)
                {
                    cellData.start.Y = 0;
                }
                if (cellData.start.Width < 0)
                {
                    cellData.start.Width = 0;
                }
                if (cellData.start.Height < 0)
                {
                    cellData.start.Height = 0;
                }

                //塗りつぶし
                if (attr.fls != 0)
                {
                    // fls 0 means no fill. 1 is a solid background color, and higher values are
                    // pattern images (see WritePattern).
                    this.WritePattern(tableCreator, attr, cellData.start.X, cellData.start.Y);
                }

                //罫線描画
                if (attr.dgTop > 0)
                {
                    tableCreator.SetBorderTop(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, this.GetBorderWeight(attr.dgTop), this.GetColorString(attr.icvTop), this.GetBorderStyle(attr.dgTop));
                }
                if (attr.dgBottom > 0)
                {
                    tableCreator.SetBorderBottom(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, this.GetBorderWeight(attr.dgBottom), this.GetColorString(attr.icvBottom), this.GetBorderStyle(attr.dgBottom));
                }
                // Skips the left border when the previous record sits directly to the left with
                // the same row span, its column is visible, and its right border uses the same
                // style, because that right border already draws the shared line.
                if (attr.dgLeft > 0)
                {
                    bool setBorder = true;
                    if (isEqualsBorder)
                    {
                        CellData prvData2 = viewData.cellData[i - 1];
                        if (cellData.start.Y == prvData2.start.Y && cellData.start.Height == prvData2.start.Height && cellData.start.X - 1 == prvData2.start.Width)
                        {
                            if (viewData.cellWidth[prvData2.start.X] != 0)
                            {
                                if (prevBorderAttr.dgRight == attr.dgLeft)
                                {
                                    setBorder = false;
                                }
                            }
                        }
                    }

                    if (setBorder)
                    {
                        tableCreator.SetBorderLeft(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, this.GetBorderWeight(attr.dgLeft), this.GetColorString(attr.icvLeft), this.GetBorderStyle(attr.dgLeft));
                    }
                }
                if (attr.dgRight > 0)
                {
                    tableCreator.SetBorderRight(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, this.GetBorderWeight(attr.dgRight), this.GetColorString(attr.icvRight), this.GetBorderStyle(attr.dgRight));
                }

                // Only cells that reach this point update the previous-border state.
                prevBorderAttr = attr;
                isEqualsBorder = true;

                FontInfo font = viewData.fontInfo[attr.ifnt];
                string fontColor = this.GetColorString(font.fontColor);

                // GetValueType maps the cell type and the wrap flag to an input kind. The same
                // value also chooses the format branch below.
                ValueType valueType = this.GetValueType(cellData.type, attr.fWrap);
                // The type is set only on cells that are inputs in the current mode or that hold a
                // formula. All cells still use it below to pick their format.
                if (this.editMode == 99 || (this.editMode == 1 && attr.fLocked == 0) || (this.editMode == 2 && cellData.isNamedCell) || (this.editMode == 64 && cellData.start.X < 10 && cellData.start.Y < 15) || !string.IsNullOrEmpty(cellData.formula))
                {
                    tableCreator.SetValueType(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, valueType);
                }
                switch (valueType)
                {
                    case ValueType.number:
                        int plus = 0;
                        int minus = -1;
                        int zero = -1;
                        // GetFormat returns the display part of the first section and, through the
                        // refs, the color indexes of up to three sections. A minus or zero value
                        // of -1 means that section was absent.
                        string format = this.GetFormat(cellData.fmt, ref plus, ref minus, ref zero);
                        // When a section has a positive color index, three class names are built
                        // from hex colors, so "#FF0000" gives "clrFF0000". They are appended to
                        // the format as "(plus;minus;zero)".
                        if (plus > 0 || minus > 0 || zero > 0)
                        {
                            // An index of 0 falls back to the cell's font color. Absent minus and
                            // zero sections reuse the plus color.
                            string plsColor = plus != 0 ? this.GetDefinedColorString(plus) : fontColor;
                            string minusColor = plsColor;
                            if (minus != -1)
                            {
                                minusColor = minus != 0 ? this.GetDefinedColorString(minus) : fontColor;
                            }
                            string zeroColor = plsColor;
                            if (zero != -1)
                            {
                                zeroColor = zero != 0 ? this.GetDefinedColorString(zero) : fontColor;
                            }
                            cf_class_key1 = "clr" + plsColor.Remove(0, 1);
                            cf_class_key2 = "clr" + minusColor.Remove(0, 1);
                            cf_class_key3 = "clr" + zeroColor.Remove(0, 1);
                            format = string.Format("{0}({1};{2};{3})", format, cf_class_key1, cf_class_key2, cf_class_key3);
                            tableCreator.AddStyleSheet("." + cf_class_key1, "color", plsColor);
                            tableCreator.AddStyleSheet("." + cf_class_key2, "color", minusColor);
                            // The zero rule is added only for a positive zero index. Otherwise its
                            // class name matches the plus or minus class, or the color it falls
                            // back to.
                            if (zero > 0)
                            {
                                tableCreator.AddStyleSheet("." + cf_class_key3, "color", zeroColor);
                            }
                            // firstCell means the color now comes from the sign classes, so the
                            // plain font color is not set below.
                            firstCell = true;
                        }
                        tableCreator.SetFormat(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, format);
                        break;
                    case ValueType.date:
                        // Dates get one of the fixed patterns chosen by DateFomart, not the
                        // sheet's own format.
                        tableCreator.SetFormat(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, this.GetDateFormat(this.dateFormat));
                        break;
                }

                // Font index 0 is the sheet default already set on the zone, so only other fonts
                // are written per cell.
                if (attr.ifnt != 0)
                {
                    if (!firstCell)
                    {
                        tableCreator.SetColor(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, fontColor);
                    }
                    tableCreator.SetFont(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, this.GetFontStyle(font.fontStyle), this.GetFontVariant(), this.GetFontWeight(font.fontStyle), this.GetFontSize(font.fontPoint * viewData.scale / 100, this.tableScale), null, font.fontName);
                    int n1 = 0;
                    if (font.fontULine != 0)
                    {
                        n1 = 1;
                    }
                    // Uses the same flag peeling as for headers: after removing 16 and 8, a value
                    // of 4 to 7 means strikethrough.
                    int v = font.fontStyle;
                    if (v >= 16)
                    {
                        v = v - 16;
                    }
                    if (v >= 8)
                    {
                        v = v - 8;
                    }
                    if (v >= 4 && v <= 7)
                    {
                        n1 = n1 + 2;
                    }
                    switch (n1)
                    {
                        case 1:
                            tableCreator.AddStyleSheet(".underline", "text-decoration", "underline");
                            tableCreator.SetClass(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, "underline", true);
                            break;
                        case 2:
                            tableCreator.AddStyleSheet(".line-through", "text-decoration", "line-through");
                            tableCreator.SetClass(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, "line-through", true);
                            break;
                        case 3:
                            tableCreator.AddStyleSheet(".under-through", "text-decoration", "underline line-through");
                            tableCreator.SetClass(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, "under-through", true);
                            break;
                    }
                }
                // General alignment (0) depends on the cell type: types 0 and 1 go left, all
                // others right.
                tableCreator.SetTextAlign(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, this.GetTextAlign(attr.alc, cellData.type));
                tableCreator.SetVerticalAlign(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, this.GetVerticalAlign(attr.alcV));
                // Wrapping cells keep their line breaks and runs of spaces and may break long
                // words.
                if (attr.fWrap != 0)
                {
                    tableCreator.SetStyle(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, "word-wrap", "break-word", false);
                    tableCreator.SetStyle(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, "white-space", "pre-wrap", false);
                }

                if (!string.IsNullOrEmpty(cellData.formula))
                {
                    // Valid formulas are passed on HTML-encoded. Invalid ones get the error
                    // background color and the literal value type instead.
                    if (cellData.isValidFormula)
                    {
                        tableCreator.SetFormula(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, HttpUtility.HtmlEncode(cellData.formula));
                    }
                    else
                    {
                        // For example, Color.Gray (ARGB FF808080) gives "#808080".
                        tableCreator.SetBackGroundColor(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, "#" + (this.errorFormulaCellColor.ToArgb() & 0x00ffffff).ToString("X6"));
                        tableCreator.SetValueType(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, ValueType.literal);
                    }
                }

                // Sleeps 1ms every 50 cells, giving other threads time to run during long tables.
                if (i % 50 == 0)
                {
                    System.Threading.Thread.Sleep(1);
                }
                if (textExist != 0)
                {
                    //Text表示
                    int count = this.document.GetTextInfoCount();
                    // The reader reports how many text runs follow; only the first run's text
                    // becomes the cell value.
                    TextInfo[] texts = new TextInfo[count];
                    for (int c = 0; c < count; c++)
                    {
                        texts[c] = new TextInfo();
                    }
                    this.document.ReadTextInfo(texts);
                    string cf_class;
                    // Picks the sign class: sign 0 uses the zero class, -1 the minus class, and
                    // any other value the plus class.
                    if (firstCell)
                    {
                        cf_class = cf_class_key1;
                        if (cellData.sign == 0)
                        {
                            cf_class = cf_class_key3;
                        }
                        else if (cellData.sign == -1)
                        {
                            cf_class = cf_class_key2;
                        }
                        tableCreator.SetClass(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, cf_class, true);
                    }
                    // Backslash becomes the yen sign U+00A5, and the control characters 0x01 to
                    // 0x04 and 0x0B are then removed.
                    string value = texts[0].text.Replace("\\", "¥");
                    if (value.IndexOf("\x0004") >= 0)
                    {
                        value = value.Replace("\x0004", "");
                    }
                    if (value.IndexOf((char)1) >= 0)
                    {
                        value = value.Replace(((char)1).ToString(), "");
                    }
                    if (value.IndexOf((char)2) >= 0)
                    {
                        value = value.Replace(((char)2).ToString(), "");
                    }
                    if (value.IndexOf((char)3) >= 0)
                    {
                        value = value.Replace(((char)3).ToString(), "");
                    }
                    if (value.IndexOf((char)11) >= 0)
                    {
                        value = value.Replace(((char)11).ToString(), "");
                    }
                    // HtmlEncode must come before the &nbsp; and <BR> replacements, or those would
                    // be escaped as well. "\r\n" is replaced before "\n" so that a CRLF gives one
                    // <BR>, not two.
                    value = HttpUtility.HtmlEncode(value);
                    if (value.IndexOf(" ") >= 0)
                    {
                        value = value.Replace(" ", "&nbsp;");
                    }
                    if (value.IndexOf("\r\n") >= 0)
                    {
                        value = value.Replace("\r\n", "<BR>");
                    }
                    if (value.IndexOf("\n") >= 0)
                    {
                        value = value.Replace("\n", "<BR>");
                    }

                    // Every hyperlink whose range contains the cell's start wraps the text in an
                    // anchor that opens in a new window. The URL must pass IsLinkableUrl and is
                    // attribute-encoded.
                    if (viewData.hyperlinks != null && viewData.hyperlinks.Length > 0 && hyperlinkEnabled)
                    {
                        for (int j = 0; j < viewData.hyperlinks.Length; j++)
                        {
                            Hyperlink link = viewData.hyperlinks[j];
                            if (link != null && link.cellPosition != null)
                            {
                                if (cellData.start.X >= link.cellPosition.sx && cellData.start.X <= link.cellPosition.ex)
                                {
                                    if (cellData.start.Y >= link.cellPosition.sy && cellData.start.Y <= link.cellPosition.ey && IsLinkableUrl(link.hyperlink))
                                    {
                                        value = "<a href=\"" + HttpUtility.HtmlAttributeEncode(link.hyperlink) + "\" target=\"_blank\">" + value + "</a>";
                                        // Removes the value type set above for this cell, if there
                                        // was one.
                                        tableCreator.DeleteValueType(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, valueType);
                                    }
                                }
                            }
                        }
                    }
                    // The value is HTML at this point: encoded text with &nbsp;, <BR> and possibly
                    // an anchor.
                    tableCreator.SetCellValue(SelectMethod.cell, TableZone.all, 0, cellData.start.X, cellData.start.Y, value);
                }
            }

            // The pixel size is the sum of scaled columns and rows plus the margins; hidden rows
            // add 0.
            return new Size(width, height);
        }

        /// <summary>
        /// リンク先として出力できるURLか
        /// </summary>
        /// <param name="url">URL</param>
        /// <returns>出力可能ならtrue</returns>
        private static bool IsLinkableUrl(string url)
        {
            // Null or empty URLs never produce a link.
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            Uri uri;
            // Absolute URIs are accepted only for the http, https, ftp, mailto, file, news and
            // nntp schemes; any other scheme returns false.
            if (Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri))
            {
                return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeFtp
                    || uri.Scheme == Uri.UriSchemeMailto || uri.Scheme == Uri.UriSchemeFile || uri.Scheme == Uri.UriSchemeNews
                    || uri.Scheme == Uri.UriSchemeNntp;
            }
            // Text that does not parse as an absolute URI is accepted when it has no colon, or
            // when a '/', '\', '?' or '#' comes before the first colon. For example, "docs/a.html"
            // passes because it has no colon.
            int colon = url.IndexOf(':');
            int delim = url.IndexOfAny(new char[] { '/', '\\', '?', '#' });
            return colon < 0 || (delim >= 0 && delim < colon);
        }

        /// <summary>
        /// 図形データ書き出し処理
        /// </summary>
        /// <param name="tableCreator"></param>
        /// <param name="viewData"></param>
        /// <param name="tableName"></param>
        /// <param name="pageRect"></param>
        private void WriteImage(
            TableCreator tableCreator,
            ViewData viewData,
            string tableName,
            Rectangle pageRect
            )
        {
            // Loops up to shapeCount but stops early if fewer ShapeInfo entries exist.
            for (int i = 0; i < viewData.shapeCount; i++)
            {
                if (viewData.shapeInfo.Count == i)
                {
                    return;
                }
                // rect holds the anchor cells: X and Y are the start column and row, and Width and
                // Height are the end column and row. rectRelative holds offsets inside those
                // cells.
                Rectangle imgRect = viewData.shapeInfo[i].rect;
                // Shapes that start outside the sheet, lie wholly outside the page, or start at
                // negative positions are skipped, with the same test used for cells.
                if (imgRect.X >= viewData.cellWidth.Length || imgRect.X > pageRect.Width || imgRect.Y >= viewData.cellHeight.Length || imgRect.Y > pageRect.Height || imgRect.Width < pageRect.X || imgRect.Height < pageRect.Y || imgRect.X < 0 || imgRect.Y < 0)
                {
                    continue;
                }
                // Anchors are made page-relative and clamped at 0, so a shape that starts before
                // the page begins at the page's first cell.
                imgRect.X = imgRect.X - pageRect.X;
                imgRect.Y = imgRect.Y - pageRect.Y;
                imgRect.Width = imgRect.Width - pageRect.X;
                imgRect.Height = imgRect.Height - pageRect.Y;
                if (imgRect.X < 0)
                {
                    imgRect.X = 0;
                }
                if (imgRect.Y < 0)
                {
                    imgRect.Y = 0;
                }
                if (imgRect.Width < 0)
                {
                    imgRect.Width = 0;
                }
                if (imgRect.Height < 0)
                {
                    imgRect.Height = 0;
                }

                // imgRectangle collects pixels. X and Y are the offset from the anchor cell, and
                // Width and Height are the far corner measured from the same origin.
                Rectangle imgRectangle = new Rectangle(0, 0, 0, 0);
                if (viewData.mergeRectArray != null)
                {
                    int rectCounts = viewData.mergeRectArray.Length;
                    for (int j = 0; j < rectCounts; j++)
                    {
                        // Only merge ranges that begin in row 0 or column 0 are considered here.
                        if (viewData.mergeRectArray[j].X == 0 || viewData.mergeRectArray[j].Y == 0)
                        {
                            if (viewData.mergeRectArray[j].X <= imgRect.X && viewData.mergeRectArray[j].Width >= imgRect.X && viewData.mergeRectArray[j].Y <= imgRect.Y && viewData.mergeRectArray[j].Height >= imgRect.Y)
                            {
                                // If the shape already starts at the merge origin, nothing
                                // changes. Otherwise the anchor moves to the merge origin, and the
                                // column widths and row heights it skips become pixel offsets.
                                if (viewData.mergeRectArray[j].X == imgRect.X && viewData.mergeRectArray[j].Y == imgRect.Y)
                                {
                                    break;
                                }
                                int xStart = 0;
                                int yStart = 0;
                                if (imgRect.X <= imgRect.Width)
                                {
                                    xStart = imgRect.X;
                                    imgRect.X = viewData.mergeRectArray[j].X;
                                }
                                else
                                {
                                    xStart = imgRect.Width;
                                    imgRect.Width = viewData.mergeRectArray[j].X;
                                }
                                // For example, a merge starting at column 0 with the shape at
                                // column 2 and 64px columns adds 128px to X.
                                for (int p = viewData.mergeRectArray[j].X; p < xStart; p++)
                                {
                                    imgRectangle.X += viewData.cellWidth[p];
                                }

                                if (imgRect.Y <= imgRect.Height)
                                {
                                    yStart = imgRect.Y;
                                    imgRect.Y = viewData.mergeRectArray[j].Y;
                                }
                                else
                                {
                                    yStart = imgRect.Height;
                                    imgRect.Height = viewData.mergeRectArray[j].Y;
                                }
                                for (int p = viewData.mergeRectArray[j].Y; p < yStart; p++)
                                {
                                    imgRectangle.Y += viewData.cellHeight[p];
                                }
                                break;
                            }
                        }
                    }
                }

                int x;
                // Width is the pixel distance from the start column to the end column. It is
                // negative when the end lies before the start; the same holds for Height below.
                if (imgRect.X < imgRect.Width)
                {
                    x = imgRect.X;
                    for (; x < imgRect.Width; x++)
                    {
                        imgRectangle.Width += viewData.cellWidth[x];
                    }
                }
                else
                {
                    x = imgRect.Width;
                    for (; x < imgRect.X; x++)
                    {
                        imgRectangle.Width -= viewData.cellWidth[x];
                    }
                }

                if (imgRect.Y < imgRect.Height)
                {
                    x = imgRect.Y;
                    for (; x < imgRect.Height; x++)
                    {
                        imgRectangle.Height += viewData.cellHeight[x];
                    }
                }
                else
                {
                    x = imgRect.Height;
                    for (; x < imgRect.Y; x++)
                    {
                        imgRectangle.Height -= viewData.cellHeight[x];
                    }
                }

                Rectangle offSetRect = viewData.shapeInfo[i].rectRelative;

                // xls offsets are fractions of the anchor cell: 1024ths of its width and 255ths of
                // its height. 512 in a 64px column gives 32px, and 128 in a 20px row gives 10px.
                if (document.ExcelFileType == ExcelFileType.xls)
                {
                    imgRectangle.X = imgRectangle.X + (viewData.cellWidth[imgRect.X] * offSetRect.X / 1024);
                    imgRectangle.Width = imgRectangle.Width + (viewData.cellWidth[imgRect.Width] * offSetRect.Width / 1024);
                    imgRectangle.Y = imgRectangle.Y + (viewData.cellHeight[imgRect.Y] * offSetRect.Y / 255);
                    imgRectangle.Height = imgRectangle.Height + (viewData.cellHeight[imgRect.Height] * offSetRect.Height / 255);
                }
                else
                {
                    //pixels * 0.75 = points
                    //points * 96 / 72 = pixels
                    int tmpWidth = (int)((viewData.defFontPoint * (96 / 72.0)) + 0.5);
                    // Width and height come from the same formula, so the multiply-then-divide
                    // below leaves each offset unchanged. At 11pt both sizes are 15 and then 8.
                    int defaultCellWidth = (int)((tmpWidth / 2.0) + 0.5);

                    int tmpHeight = (int)((viewData.defFontPoint * (96 / 72.0)) + 0.5);
                    int defaultCellHeight = (int)((tmpHeight / 2.0) + 0.5);

                    int xOffset;
                    if (offSetRect.X <= 0)
                    {
                        xOffset = 0;
                    }
                    else
                    {
                        xOffset = (offSetRect.X * defaultCellHeight / defaultCellWidth);
                    }

                    int yOffset;
                    if (offSetRect.Y <= 0)
                    {
                        yOffset = 0;
                    }
                    else
                    {
                        yOffset = (offSetRect.Y * defaultCellHeight / defaultCellWidth);
                    }

                    int cx;
                    if (offSetRect.Width <= 0)
                    {
                        cx = 0;
                    }
                    else
                    {
                        cx = (offSetRect.Width * defaultCellHeight / defaultCellWidth);
                    }

                    int cy;
                    if (offSetRect.Height <= 0)
                    {
                        cy = 0;
                    }
                    else
                    {
                        cy = (offSetRect.Height * defaultCellHeight / defaultCellWidth);
                    }

                    Rectangle rect = new Rectangle(xOffset, yOffset, cx, cy);
                    // The offsets are then scaled by the sheet scale, so 40 at scale 50 becomes
                    // 20.
                    imgRectangle.X = imgRectangle.X + rect.X * viewData.scale / 100;
                    imgRectangle.Width = imgRectangle.Width + rect.Width * viewData.scale / 100;
                    imgRectangle.Y = imgRectangle.Y + rect.Y * viewData.scale / 100;
                    imgRectangle.Height = imgRectangle.Height + rect.Height * viewData.scale / 100;
                }

                // The whole rectangle is scaled by tableScale, the same factor used for the cell
                // sizes.
                imgRectangle = new Rectangle((imgRectangle.X * tableScale / 100), (imgRectangle.Y * tableScale / 100), (imgRectangle.Width * tableScale / 100), (imgRectangle.Height * tableScale / 100));
                ShapeInfo shapeInfo = viewData.shapeInfo[i];
                if (shapeInfo.image != null)
                {
                    bool imageSaved = false;
                    if (!string.IsNullOrEmpty(this.imagePath))
                    {
                        try
                        {
                            // A random file name with a .png extension, prefixed by the table
                            // name, so each render writes a new file.
                            string imageName = tableName + "_image_" + Path.ChangeExtension(Path.GetRandomFileName(), "png");
                            // MapPath needs a current HTTP context. Without one, an exception is
                            // thrown, caught below, and the image is inlined instead.
                            string savePath = HttpContext.Current.Server.MapPath(this.imagePath) + @"\";
                            Directory.CreateDirectory(savePath);
                            File.WriteAllBytes(savePath + imageName, shapeInfo.image);
                            // The size is the far corner minus the offset, which is the drawn
                            // width and height in pixels. The position is the offset plus the
                            // margin, measured from the anchor cell.
                            tableCreator.AddImage(imgRect.X, imgRect.Y, imgRectangle.X + tableMargin.X, imgRectangle.Y + tableMargin.Y, (imgRectangle.Width - imgRectangle.X).ToString(), (imgRectangle.Height - imgRectangle.Y).ToString(), this.imagePath + "/" + imageName, "image" + (i + 1));
                            imageSaved = true;
                        }
                        catch
                        {
                        }
                    }

                    // Inline fallback: the bytes go into a data URI whose MIME type is detected
                    // from the image itself.
                    if (!imageSaved)
                    {
                        string imageData = "data:" + GetImageMimeType(shapeInfo.image) + ";base64," + Convert.ToBase64String(shapeInfo.image);
                        tableCreator.AddImage(imgRect.X, imgRect.Y, imgRectangle.X + tableMargin.X, imgRectangle.Y + tableMargin.Y, (imgRectangle.Width - imgRectangle.X).ToString(), (imgRectangle.Height - imgRectangle.Y).ToString(), imageData, tableName + "_image" + (i + 1));
                    }
                    // Sleeps 1ms after shapes 0, 10, 20 and so on.
                    if (i % 10 == 0)
                    {
                        System.Threading.Thread.Sleep(1);
                    }
                }
            }
        }

        /// <summary>
        /// 画像データからMimeTypeを取得
        /// </summary>
        /// <param name="imageBinary">画像データ</param>
        /// <returns>MimeType文字列</returns>
        private string GetImageMimeType
            (
            Byte[] imageBinary
            )
        {
            // Decodes the bytes with System.Drawing only to read RawFormat. Image.FromStream
            // throws when the bytes are not a readable image, and that exception is not caught
            // here.
            MemoryStream ms = new MemoryStream(imageBinary);
            System.Drawing.Image targetImage = System.Drawing.Image.FromStream(ms);
            // Formats not listed below, such as TIFF or icons, are reported as image/jpeg.
            string mimeType = "image/jpeg";
            if (targetImage.RawFormat.Equals(ImageFormat.Gif))
            {
                mimeType = "image/gif";
            }
            else if (targetImage.RawFormat.Equals(ImageFormat.Jpeg))
            {
                mimeType = "image/jpeg";
            }
            else if (targetImage.RawFormat.Equals(ImageFormat.Bmp))
            {
                mimeType = "image/bmp";
            }
            else if (targetImage.RawFormat.Equals(ImageFormat.Png))
            {
                mimeType = "image/png";
            }
            else if (targetImage.RawFormat.Equals(ImageFormat.Emf))
            {
                mimeType = "image/x-emf";
            }
            else if (targetImage.RawFormat.Equals(ImageFormat.Wmf))
            {
                mimeType = "image/x-wmf";
            }
            targetImage.Dispose();
            ms.Close();
            ms.Dispose();
            targetImage = null;
            ms = null;
            return mimeType;
        }

        /// <summary>
        /// 入力規則を書き出す処理
        /// </summary>
        /// <param name="tableCreator"></param>
        /// <param name="viewData"></param>
        private void WriteDataValidation(
            TableCreator tableCreator,
            ViewData viewData
            )
        {
            // No validations means there is nothing to write.
            if (viewData.dataValidations == null)
            {
                return;
            }

            for (int i = 0; i < viewData.dataValidations.Length; i++)
            {
                DataValidation validation = viewData.dataValidations[i];
                StringBuilder sb = null;
                if (validation != null)
                {
                    if (validation.data != null)
                    {
                        // List items become ";A;B" for the items A, "" and B. Empty items and a
                        // single space are left out, and the leading semicolon is kept.
                        sb = new StringBuilder();
                        foreach (string data2 in validation.data)
                        {
                            if (string.IsNullOrEmpty(data2) || data2 == " ")
                            {
                                continue;
                            }
                            sb = sb.Append(";");
                            sb = sb.Append(data2);
                        }
                    }

                    // Visits every cell of every range: rows sy to ey and columns sx to ex, both
                    // inclusive.
                    for (int m = 0; m < validation.cellPositions.Count; m++)
                    {
                        for (int j = validation.cellPositions[m].sy; j <= validation.cellPositions[m].ey; j++)
                        {
                            for (int k = validation.cellPositions[m].sx; k <= validation.cellPositions[m].ex; k++)
                            {
                                int attrIndex = 0;
                                // SearchCellData appends a placeholder when no record starts at
                                // this cell, so it returns an index even for empty cells.
                                int dataValidation = this.SearchCellData(viewData, k, j, false);
                                if (dataValidation >= 0 && dataValidation < viewData.cellData.Count)
                                {
                                    // Cells without a record count as locked, so mode 1 never
                                    // opens them.
                                    short protect = 1;
                                    if (viewData.cellData[dataValidation].pos >= 0)
                                    {
                                        this.document.Seek(viewData.cellData[dataValidation].pos, SeekOrigin.Begin);
                                        this.document.Read(ref attrIndex);
                                        protect = viewData.attrInfo[attrIndex].fLocked;
                                    }
                                    // Uses the same eligibility rules as WriteTableData, except
                                    // that formula cells are not included.
                                    if (this.editMode == 99 || (this.editMode == 1 && protect == 0) || (this.editMode == 2 && viewData.cellData[dataValidation].isNamedCell) || (this.editMode == 64 && k < 10 && j < 15))
                                    {
                                        switch (validation.type)
                                        {
                                            case DataValidationType.Number:
                                            case DataValidationType.Text:
                                                // Number and text rules become a verify string. An
                                                // empty result, from an operator GetVerify does not
                                                // handle, sets nothing.
                                                string verify = this.GetVerify(validation._operator, validation.min, validation.max, validation.error);
                                                if (!string.IsNullOrEmpty(verify))
                                                {
                                                    tableCreator.SetVerify(SelectMethod.cell, TableZone.all, 0, k, j, verify);
                                                }
                                                break;
                                            case DataValidationType.List:
                                                // List rules turn the cell into a select whose
                                                // options are the semicolon list; without data the
                                                // option string is empty.
                                                tableCreator.SetValueType(SelectMethod.cell, TableZone.all, 0, k, j, ValueType.select);
                                                tableCreator.SetFormat(SelectMethod.cell, TableZone.all, 0, k, j, sb == null ? "" : sb.ToString());
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }

        }

        /// <summary>
        /// 条件付き書式を書き出す処理
        /// </summary>
        /// <param name="tableCreator"></param>
        /// <param name="viewData"></param>
        private void WriteConditionalFormatting(
            TableCreator tableCreator,
            ViewData viewData
            )
        {
            if (viewData.conditionalFormattings == null)
            {
                return;
            }

            for (int i = 0; i < viewData.conditionalFormattings.Length; i++)
            {
                ConditionalFormatting formats = viewData.conditionalFormattings[i];
                // Entries without rules are skipped.
                if (formats == null || formats.cfRules == null)
                {
                    continue;
                }

                foreach (ConditionalFormattingRule rules in formats.cfRules)
                {
                    // fitPosition holds the cells the rule applies to; rules that match no cell
                    // are skipped.
                    if (rules.fitPosition == null || rules.fitPosition.Length == 0)
                    {
                        continue;
                    }

                    int xPosition = 0;
                    int yPosition = 0;
                    int beforeXPosition = 0;
                    int beforeYPosition = 0;

                    bool isEqualsBorder = false;

                    Formatting beforeFormatting = new Formatting();

                    //セル範囲ごとにループ
                    foreach (Point p in rules.fitPosition)
                    {
                        // The previous position is kept so that a horizontally adjacent cell on
                        // the same row can share a border.
                        beforeXPosition = xPosition;
                        beforeYPosition = yPosition;
                        xPosition = p.X;
                        yPosition = p.Y;
                        // A new row ends border sharing, while a gap within the same row only
                        // drops the previous formatting.
                        if (beforeYPosition != yPosition)
                        {
                            isEqualsBorder = false;
                        }
                        if (beforeYPosition != yPosition || beforeXPosition + 1 != xPosition)
                        {
                            beforeFormatting = new Formatting();
                        }

                        // Works on a copy, so the per-cell inheritance below never changes the
                        // rule's own dxf.
                        Formatting f = rules.dxf.CopyTo();

                        int attrIndex = 0;
                        int textExist = 0;
                        string cf_class_key1 = null;
                        string cf_class_key2 = null;
                        string cf_class_key3 = null;
                        bool firstCell = false;
                        CellAttrInfo attr = null;

                        // Index of the cell's record; a placeholder is appended when none starts
                        // here.
                        int dataIndex = this.SearchCellData(viewData, xPosition, yPosition, false);
                        if (dataIndex >= 0 && dataIndex < viewData.cellData.Count)
                        {
                            // Placeholders have no record, so attr stays null and the defaults
                            // come from attrInfo[0] and the sheet's default font.
                            if (viewData.cellData[dataIndex].pos >= 0)
                            {
                                this.document.Seek(viewData.cellData[dataIndex].pos, SeekOrigin.Begin);
                                this.document.Read(ref attrIndex);
                                attr = viewData.attrInfo[attrIndex];
                            }

                            // fls -1 means the rule sets no fill of its own, so the cell's fill is
                            // taken over. A 0 fill that has a background color becomes solid fill
                            // 1.
                            if (f.fls == -1)
                            {
                                if (attr != null)
                                {
                                    f.fls = attr.fls;
                                    f.icvBack = attr.icvBack;
                                    f.icvFore = attr.icvBack;
                                }
                                else
                                {
                                    f.fls = viewData.attrInfo[0].fls;
                                }
                                if (f.fls == 0 && f.icvBack != 0)
                                {
                                    f.fls = 1;
                                }
                            }

                            //塗りつぶし
                            if (f.fls > 0)
                            {
                                // A positive fill is drawn the same way as in WriteTableData.
                                this.WritePattern(tableCreator, f, xPosition, yPosition);
                            }
                            else if (f.fls == 0)
                            {
                                // A fill of 0 removes the background. The cell's own fill values
                                // are copied into f so that DeletePattern builds the class key of
                                // the pattern actually applied.
                                if (attr != null)
                                {
                                    f.fls = attr.fls;
                                    f.icvFore = attr.icvFore;
                                    f.icvBack = attr.icvBack;
                                }
                                else
                                {
                                    f.fls = viewData.attrInfo[0].fls;
                                    f.icvFore = viewData.attrInfo[0].icvFore;
                                    f.icvBack = viewData.attrInfo[0].icvBack;
                                }
                                this.DeletePattern(tableCreator, f, xPosition, yPosition);
                            }

                            //罫線描画
                            if (f.dgTop > 0)
                            {
                                // For each side, a positive style draws the border, 0 deletes the
                                // cell's existing border, and a negative value leaves it
                                // untouched.
                                tableCreator.SetBorderTop(SelectMethod.cell, TableZone.all, 0, xPosition, yPosition, this.GetBorderWeight(f.dgTop), this.GetColorString(f.icvTop), this.GetBorderStyle(f.dgTop));
                            }
                            else if (f.dgTop == 0)
                            {
                                tableCreator.DeleteBorderTop(SelectMethod.cell, TableZone.all, 0, xPosition, yPosition);
                            }
                            if (f.dgBottom > 0)
                            {
                                tableCreator.SetBorderBottom(SelectMethod.cell, TableZone.all, 0, xPosition, yPosition, this.GetBorderWeight(f.dgBottom), this.GetColorString(f.icvBottom), this.GetBorderStyle(f.dgBottom));
                            }
                            else if (f.dgBottom == 0)
                            {
                                tableCreator.DeleteBorderBottom(SelectMethod.cell, TableZone.all, 0, xPosition, yPosition);
                            }
                            if (f.dgLeft > 0)
                            {
                                // The left border is skipped when the previous adjacent cell's
                                // right border under this rule has the same style.
                                bool setBorder = true;
                                if (isEqualsBorder)
                                {
                                    if (beforeFormatting.dgRight == f.dgLeft)
                                    {
                                        setBorder = false;
                                    }
                                }
                                if (setBorder)
                                {
                                    tableCreator.SetBorderLeft(SelectMethod.cell, TableZone.all, 0, xPosition, yPosition, this.GetBorderWeight(f.dgLeft), this.GetColorString(f.icvLeft), this.GetBorderStyle(f.dgLeft));
                                }
                            }
                            else if (f.dgLeft == 0)
                            {
                                tableCreator.DeleteBorderLeft(SelectMethod.cell, TableZone.all, 0, xPosition, yPosition);
                            }
                            if (f.dgRight > 0)
                            {
                                tableCreator.SetBorderRight(SelectMethod.cell, TableZone.all, 0, xPosition, yPosition, this.GetBorderWeight(f.dgRight), this.GetColorString(f.icvRight), this.GetBorderStyle(f.dgRight));
                            }
                            else if (f.dgRight == 0)
                            {
                                tableCreator.DeleteBorderRight(SelectMethod.cell, TableZone.all, 0, xPosition, yPosition);
                            }

                            // A copy is stored, so later changes to f cannot affect the comparison
                            // for the next cell.
                            beforeFormatting = f.CopyTo();
                            isEqualsBorder = true;

                            string text = "";
                            FontInfo font = null;
                            if (attr != null)
                            {
                                font = viewData.fontInfo[attr.ifnt];
                            }

                            string fontColor = "";
                            //ドキュメントタイプで取得方法が異なる
                            if (this.document.ExcelFileType == ExcelFileType.xls && f.indexed > 0) //条件付き書式で塗りつぶしなしの場合の対応。indexedが0x8000のまま
                            {
                                // xls documents use the indexed palette color when one is set.
                                // Otherwise the rule's rgb value goes through the normal color
                                // conversion.
                                fontColor = this.GetColorString((int)f.indexed);
                            }
                            else
                            {
                                fontColor = this.GetColorString((int)f.rgb);
                            }

                            // Only rules that carry a number format rewrite the cell's value, type
                            // and format.
                            if (f.formatCode != null)
                            {
                                // Reads the record header again, because the earlier read stopped
                                // after the attribute index and the text flag follows it.
                                if (viewData.cellData[dataIndex].pos >= 0)
                                {
                                    this.document.Seek(viewData.cellData[dataIndex].pos, SeekOrigin.Begin);
                                    this.document.Read(ref attrIndex);
                                    this.document.Read(ref textExist);
                                }
                                short fWrap = attr == null ? (short)0 : attr.fWrap;
                                ValueType type = this.GetValueType(viewData.cellData[dataIndex].type, fWrap);

                                //値を取得
                                if (viewData.cellData[dataIndex].pos >= 0 && textExist > 0)
                                {
                                    int count = this.document.GetTextInfoCount();
                                    TextInfo[] texts = new TextInfo[count];
                                    for (int c = 0; c < count; c++)
                                    {
                                        texts[c] = new TextInfo();
                                    }
                                    this.document.ReadTextInfo(texts);
                                    text = texts[0].text;
                                }

                                double dv = 0.0;
                                // Number and date text is parsed with the current culture; a
                                // failure leaves dv at 0.
                                switch (type)
                                {
                                    case ValueType.number:
                                        try
                                        {
                                            dv = System.Convert.ToDouble(text);
                                        }
                                        catch { }
                                        break;
                                    case ValueType.date:
                                        try
                                        {
                                            DateTime tmpTime = System.Convert.ToDateTime(text);
                                            dv = tmpTime.ToOADate();
                                        }
                                        catch { }
                                        break;
                                    default:
                                        break;

                                }

                                //条件付き書式は表示表試に適合せず書式無しとなるため、特別に書式なしで表示してもセルから値が取れるようにする
                                int dataType = -1;
                                bool hSep = false;
                                // Non-empty number and date text gets a leading 0x01 character
                                // before formatting, and the first character of the result is
                                // removed again below.
                                if (type == ValueType.number || type == ValueType.date)
                                {
                                    StringBuilder buf = new StringBuilder();
                                    if (!string.IsNullOrEmpty(text))
                                    {
                                        buf = buf.Insert(0, new string((char)1, 1));
                                        text = buf.ToString();
                                    }
                                }

                                // FormatString returns the formatted text and reports through hSep
                                // whether the result is a date, which decides the value type
                                // below.
                                StringBuilder sb = new StringBuilder(Format.FormatString(text, dv, f.formatCode, f.ifmt, ref dataType, ref hSep, true));
                                // The first character is dropped for numbers and dates, and for
                                // text whose result starts with 0x02.
                                if (sb.Length > 0 && sb[0] != '\0')
                                {
                                    if (type == ValueType.number ||
                                        type == ValueType.date ||
                                        (type == ValueType.text && sb[0] == '\x0002')
                                        )
                                    {
                                        sb = sb.Remove(0, 1);
                                    }
                                }

                                text = sb.ToString();
                                // Backslashes are shown as U+00A5, as in WriteTableData.
                                text = text.Replace("\\", "¥");
                                if (type == ValueType.number || type == ValueType.date)
                                {
                                    if (!hSep)
                                    {
                                        type = ValueType.number;
                                    }
                                    else
                                    {
                                        type = ValueType.date;
                                    }
                                }

                                // In mode 1, eligibility uses the rule's own lock flag rather than
                                // the cell's.
                                if (editMode == 99 || (this.editMode == 1 && f.fLocked == 0) || (this.editMode == 2 && viewData.cellData[dataIndex].isNamedCell) || (this.editMode == 64 && xPosition < 10 && yPosition < 15) || !string.IsNullOrEmpty(viewData.cellData[dataIndex].formula))
                                {
                                    tableCreator.SetValueType(SelectMethod.cell, TableZone.all, 0, xPosition, yPosition, type);
                                }
                                switch (type)
                                {
                                    case ValueType.number:
                                        int plus = 0;
                                        int minus = -1;
                                        int zero = -1;
                                        // Color classes for the format sections are built exactly
                                        // as in WriteTableData.
                                        string format = this.GetFormat(f.formatCode, ref plus, ref minus, ref zero);
                                        if (plus > 0 || minus > 0 || zero > 0)
                                        {
                                            string plsColor = plus != 0 ? this.GetDefinedColorString(plus) : fontColor;
                                            string minusColor = plsColor;
                                            if (minus != -1)
                                            {
                                                minusColor = minus != 0 ? this.GetDefinedColorString(minus) : fontColor;
                                            }
                                            string zeroColor = plsColor;
                                            if (zero != -1)
                                            {
                                                zeroColor = zero != 0 ? this.GetDefinedColorString(zero) : fontColor;
                                            }
                                            cf_class_key1 = "clr" + plsColor.Remove(0, 1);
                                            cf_class_key2 = "clr" + minusColor.Remove(0, 1);
                                            cf_class_key3 = "clr" + zeroColor.Remove(0, 1);
                                            format = string.Format("{0}({1};{2};{3})", format, cf_class_key1, cf_class_key2, cf_class_key3);
                                            tableCreator.AddStyleSheet("." + cf_class_key1, "color", plsColor);
                                            tableCreator.AddStyleSheet("." + cf_class_key2, "color", minusColor);
                                            if (zero > 0)
                                            {
                                                tableCreator.AddStyleSheet("." + cf_class_key3, "color", zeroColor);
                                            }
                                            firstCell = true;
                                        }
                                        tableCreator.SetFormat(SelectMethod.cell, TableZone.all, 0, xPosition, yPosition, format);
                                        break;
                                    case ValueType.date:
                                        tableCreator.SetFormat(SelectMethod.cell, TableZone.all, 0, xPosition, yPosition, this.GetDateFormat(this.dateFormat));
                                        break;
                                    default:
                                        break;
                                }
                            }

                            // Cells with a record get the rule's font color, unless the sign
                            // classes already provide the color.
                            if (!firstCell && viewData.cellData[dataIndex].pos >= 0)
                            {
                                tableCreator.SetColor(SelectMethod.cell, TableZone.all, 0, xPosition, yPosition, fontColor);
                            }

                            FontStyle italic;
                            // For italic and bold, a value of 1 or more forces the style on, 0
                            // forces it off, and a negative value inherits from the cell font or
                            // the sheet default.
                            if (f.i >= 0)
                            {
                                italic = f.i > 0 ? FontStyle.italic : FontStyle.normal;
                            }
                            else if (font != null)
                            {
                                italic = this.GetFontStyle(font.fontStyle);
                            }
                            else
                            {
                                italic = this.GetFontStyle(viewData.defFontStyle);
                            }

                            FontWeight fontWeight;
                            if (f.b >= 0)
                            {
                                fontWeight = f.b > 0 ? FontWeight.bold : FontWeight.normal;
                            }
                            else if (font != null)
                            {
                                fontWeight = this.GetFontWeight(font.fontStyle);
                            }
                            else
                            {
                                fontWeight = this.GetFontWeight(viewData.defFontStyle);
                            }

                            string fontSize = "";
                            // Size and name always come from the cell font or the sheet default;
                            // the rule cannot change them.
                            if (font != null)
                            {
                                fontSize = GetFontSize((font.fontPoint * viewData.scale / 100), tableScale);
                            }
                            else
                            {
                                fontSize = GetFontSize((viewData.defFontPoint * viewData.scale / 100), tableScale);
                            }

                            string fontName = "";
                            if (font != null)
                            {
                                fontName = font.fontName;
                            }
                            else
                            {
                                fontName = viewData.defFontName;
                            }
                            tableCreator.SetFont(SelectMethod.cell, TableZone.all, 0, xPosition, yPosition, italic, this.GetFontVariant(), fontWeight, fontSize, null, fontName);

                            int v = 0;
                            // All three decoration classes are removed before at most one is
                            // reapplied, so a rule can also turn decoration off.
                            tableCreator.DeleteClass(SelectMethod.cell, TableZone.all, 0, xPosition, yPosition, "underline", true);
                            tableCreator.DeleteClass(SelectMethod.cell, TableZone.all, 0, xPosition, yPosition, "line-through", true);
                            tableCreator.DeleteClass(SelectMethod.cell, TableZone.all, 0, xPosition, yPosition, "under-through", true);
                            // Underline: a positive value forces it, 0 forces none, and a negative
                            // value inherits. Strikethrough follows the same rule and adds 2.
                            if (f.u > 0)
                            {
                                v = 1;
                            }
                            else if (f.u < 0)
                            {
                                if (font != null)
                                {
                                    if (font.fontULine != 0)
                                    {
                                        v = 1;
                                    }
                                }
                                else if (viewData.defFontULine != 0)
                                {
                                    v = 1;
                                }
                            }
                            if (f.strike > 0)
                            {
                                v += 2;
                            }
                            else if (f.strike < 0)
                            {
                                int n1 = 0;
                                if (font != null)
                                {
                                    n1 = font.fontStyle;
                                }
                                else
                                {
                                    n1 = viewData.defFontStyle;
                                }
                                if (n1 >= 16)
                                {
                                    n1 = n1 - 16;
                                }
                                if (n1 >= 8)
                                {
                                    n1 = n1 - 8;
                                }
                                if (n1 >= 4 && n1 <= 7)
                                {
                                    v = v + 2;
                                }
                            }
                            // v picks the class: 1 underline, 2 strikethrough, 3 both.
                            switch (v)
                            {
                                case 1:
                                    tableCreator.AddStyleSheet(".underline", "text-decoration", "underline");
                                    tableCreator.SetClass(SelectMethod.cell, TableZone.all, 0, xPosition, yPosition, "underline", true);
                                    break;
                                case 2:
                                    tableCreator.AddStyleSheet(".line-through", "text-decoration", "line-through");
                                    tableCreator.SetClass(SelectMethod.cell, TableZone.all, 0, xPosition, yPosition, "line-through", true);
                                    break;
                                case 3:
                                    tableCreator.AddStyleSheet(".under-through", "text-decoration", "underline line-through");
                                    tableCreator.SetClass(SelectMethod.cell, TableZone.all, 0, xPosition, yPosition, "under-through", true);
                                    break;
                            }
                            // Sign classes work as in WriteTableData: sign 0 uses the zero class,
                            // -1 the minus class, otherwise the plus class.
                            if (firstCell)
                            {
                                string cf_class = cf_class_key1;
                                if (viewData.cellData[dataIndex].sign == 0)
                                {
                                    cf_class = cf_class_key3;
                                }
                                else if (viewData.cellData[dataIndex].sign == -1)
                                {
                                    cf_class = cf_class_key2;
                                }
                                tableCreator.SetClass(SelectMethod.cell, TableZone.all, 0, xPosition, yPosition, cf_class, true);
                            }
                            // The formatted text is encoded and converted the same way as cell
                            // values, then replaces the cell's content.
                            if (f.formatCode != null)
                            {
                                if (text.IndexOf("\x0004") >= 0)
                                {
                                    text = text.Replace("\x0004", "");
                                }
                                text = HttpUtility.HtmlEncode(text);
                                if (text.IndexOf(" ") >= 0)
                                {
                                    text = text.Replace(" ", "&nbsp;");
                                }
                                if (text.IndexOf("\r\n") >= 0)
                                {
                                    text = text.Replace("\r\n", "<BR>");
                                }
                                if (text.IndexOf("\n") >= 0)
                                {
                                    text = text.Replace("\n", "<BR>");
                                }
                                tableCreator.SetCellValue(SelectMethod.cell, TableZone.all, 0, xPosition, yPosition, text);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 塗りつぶしの処理
        /// </summary>
        /// <param name="tableCreator"></param>
        /// <param name="attr"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void WritePattern(
            TableCreator tableCreator,
            CellAttrInfo attr,
            int x,
            int y
            )
        {
            // Fill 1 is a plain background color and needs no image.
            if (attr.fls == 1)
            {
                tableCreator.SetBackGroundColor(SelectMethod.cell, TableZone.all, 0, x, y, GetColorString(attr.icvBack));
                return;
            }

            Bitmap bitmapPattern = null;
            string imageCacheData = "";
            // The key combines the fill kind and both colors as six hex digits, so fill 3 with
            // FF0000 on FFFFFF gives "3-FF0000-FFFFFF". The key also forms the CSS class name.
            string imageKey = attr.fls + "-" + attr.icvFore.ToString("X6") + "-" + attr.icvBack.ToString("X6");
            // On first use the View draws the pattern bitmap, which is stored as base64 BMP and
            // registered once as a background-image rule. Later cells with the same key only get
            // the class.
            if (!this.patterns.ContainsKey(imageKey))
            {
                //初回呼び出し
                bitmapPattern = this.view.GetPattern(
                    attr.fls,
                    attr.icvFore,
                    attr.icvBack
                    );
                // If the View returns no bitmap, no rule is added, but the class is still set
                // below.
                if (bitmapPattern != null)
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        bitmapPattern.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                        imageCacheData = Convert.ToBase64String(ms.GetBuffer());
                        this.patterns.Add(imageKey, imageCacheData);
                        tableCreator.AddStyleSheet(".cellpattern" + imageKey, "background-image", "url(\"data:image/bmp;base64," + imageCacheData + "\")");
                    }
                }
            }
            else
            {
                imageCacheData = this.patterns[imageKey];
            }
            tableCreator.SetClass(SelectMethod.cell, TableZone.all, 0, x, y, "cellpattern" + imageKey, true);
            return;
        }

        /// <summary>
        /// 塗りつぶしの削除処理
        /// </summary>
        /// <param name="tableCreator"></param>
        /// <param name="attr"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void DeletePattern(
            TableCreator tableCreator,
            CellAttrInfo attr,
            int x,
            int y
            )
        {
            // Removes the background color and the pattern class, using the same key format as
            // WritePattern, so attr must carry the fill and colors that were applied.
            tableCreator.DeleteBackGroundColor(SelectMethod.cell, TableZone.all, 0, x, y, GetColorString(0));
            string imageKey = attr.fls + "-" + attr.icvFore.ToString("X6") + "-" + attr.icvBack.ToString("X6");
            tableCreator.DeleteClass(SelectMethod.cell, TableZone.all, 0, x, y, "cellpattern" + imageKey, true);
        }

        /// <summary>
        /// 値チェック書式文字列を取得する
        /// </summary>
        /// <returns></returns>
        private string GetVerify(
            DataValidationOperator operatorType,
            double min,
            double max,
            string error
            )
        {
            // An error message is appended in parentheses. Between 1 and 10 with "NG" gives
            // "1/10(NG)", and GreaterThanOrEqual 5 without a message gives "5/".
            string suffix = string.IsNullOrEmpty(error) ? "" : string.Format("({0})", error);
            // Operators other than the three handled return an empty string, so no verify is set.
            switch (operatorType)
            {
                case DataValidationOperator.Between:
                    return string.Format("{0}/{1}{2}", min, max, suffix);
                case DataValidationOperator.GreaterThanOrEqual:
                    return string.Format("{0}/{1}", min, suffix);
                case DataValidationOperator.LessThanOrEqual:
                    return string.Format("/{0}{1}", min, suffix);
                default:
                    return "";
            }
        }

        /// <summary>
        /// 操作可能セルを設定する処理
        /// </summary>
        /// <param name="viewData"></param>
        /// <param name="cellRanges"></param>
        private void SetNamedCells(
            ViewData viewData,
            Rectangle[] cellRanges
            )
        {
            if (cellRanges == null || cellRanges.Length == 0)
            {
                return;
            }
            for (int j = 0; j < cellRanges.Length; j++)
            {
                Rectangle cellRange = cellRanges[j];
                // A Width or Height of -1 means a single column or row. (2,3,-1,-1) marks only
                // cell (2,3), while (0,0,2,1) marks six cells.
                for (int i = cellRange.Y; i <= (cellRange.Height == -1 ? cellRange.Y : cellRange.Height); i++)
                {
                    for (int t = cellRange.X; t <= (cellRange.Width == -1 ? cellRange.X : cellRange.Width); t++)
                    {
                        // Rows beyond the height array are skipped.
                        if (i > viewData.cellHeight.Length)
                        {
                            continue;
                        }
                        // Existing records are flagged. For cells without a record, SearchCellData
                        // appends a placeholder that is already flagged as named.
                        int index = SearchCellData(viewData, t, i, true);
                        if (index >= 0 && index < viewData.cellData.Count)
                        {
                            viewData.cellData[index].isNamedCell = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// データを元にjavascript用のJSON化したデータを作成する
        /// </summary>
        /// <param name="viewData"></param>
        /// <returns></returns>
        private string CreateJsonFromValue(ViewData viewData)
        {
            // Uses the same empty check and full-range default as CreateTable.
            if (viewData.cellWidth.Length == 0 && viewData.cellHeight.Length == 0)
            {
                return "";
            }
            return this.CreateJsonFromValue(viewData, new Rectangle(0, 0, viewData.cellWidth.Length - 1, viewData.cellHeight.Length - 1));
        }

        /// <summary>
        /// データを元にjavascript用のJSON化したデータを作成する
        /// </summary>
        /// <param name="viewData"></param>
        /// <returns></returns>
        private string CreateJsonFromValue(ViewData viewData, Rectangle pageRect)
        {
            if (viewData.cellWidth.Length == 0 && viewData.cellHeight.Length == 0)
            {
                return "";
            }

            // Builds a grid of empty strings, height rows by width columns, so cells without text
            // serialize as "".
            int width = pageRect.Width - pageRect.X + 1;
            int height = pageRect.Height - pageRect.Y + 1;
            List<List<object>> rows = new List<List<object>>(height);
            for (int i = 0; i < rows.Capacity; i++)
            {
                List<object> columns = new List<object>(width);
                for (int j = 0; j < columns.Capacity; j++)
                {
                    columns.Add("");
                }
                rows.Add(columns);
            }

            int dataCount = viewData.cellData.Count;
            for (int i = 0; i < dataCount; i++)
            {
                int attrIndex = 0;
                int textExist = 0;

                CellData cellData = viewData.cellData[i];
                // Uses the same skipping rules as WriteTableData, but keeps cells in hidden rows
                // and columns.
                if (cellData.start.X >= viewData.cellWidth.Length || cellData.start.X > pageRect.Width || cellData.start.Y >= viewData.cellHeight.Length || cellData.start.Y > pageRect.Height || cellData.start.Width < pageRect.X || cellData.start.Height < pageRect.Y || cellData.start.X < 0 || cellData.start.Y < 0)
                {
                    continue;
                }

                if (cellData.pos < 0)
                {
                    continue;
                }

                // Reads the record header and then the text runs, in the same order as
                // WriteTableData.
                this.document.Seek(cellData.pos, SeekOrigin.Begin);
                this.document.Read(ref attrIndex);
                this.document.Read(ref textExist);

                // Coordinates are shifted in place on the shared records, as in WriteTableData.
                cellData.start.X = cellData.start.X - pageRect.X;
                cellData.start.Y = cellData.start.Y - pageRect.Y;
                cellData.start.Width = cellData.start.Width - pageRect.X;
                cellData.start.Height = cellData.start.Height - pageRect.Y;

                if (cellData.start.X < 0)
                {
                    cellData.start.X = 0;
                }
                if (cellData.start.Y < 0)
                {
                    cellData.start.Y = 0;
                }
                if (cellData.start.Width < 0)
                {
                    cellData.start.Width = 0;
                }
                if (cellData.start.Height < 0)
                {
                    cellData.start.Height = 0;
                }

                if (i % 50 == 0)
                {
                    System.Threading.Thread.Sleep(1);
                }
                if (textExist != 0)
                {
                    //Text表示
                    int count = this.document.GetTextInfoCount();
                    TextInfo[] texts = new TextInfo[count];
                    for (int c = 0; c < count; c++)
                    {
                        texts[c] = new TextInfo();
                    }
                    this.document.ReadTextInfo(texts);
                    // Only the first run's raw text is stored, at the start cell of a merged
                    // range.
                    rows[cellData.start.Y][cellData.start.X] = texts[0].text;
                }
            }
            JsonValue json = new JsonValue();
            json.Rows = rows;
            // Apostrophes become &#39;, so no raw apostrophe remains in the JSON.
            return json.GetJsonValue().Replace("'", "&#39;");
        }

        /// <summary>
        /// 古いバージョンの支援サーバーが
        /// indexの並びがおかしい場合に対応するために
        /// 指定した座標と一致する範囲をviewData内から検索する
        /// </summary>
        /// <param name="viewData"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="isNamedCell"></param>
        /// <returns></returns>
        private int SearchCellData(ViewData viewData, int x, int y, bool isNamedCell)
        {
            CellData result = null;

            // Searches from the end when y lies in the lower half of the rows, otherwise from the
            // start. Either way, it returns the first entry found whose start column and row
            // match.
            if (y > viewData.cellHeight.Length / 2)
            {
                for (int j = viewData.cellData.Count - 1; j >= 0; j--)
                {
                    if (viewData.cellData[j].start.Y == y && viewData.cellData[j].start.X == x)
                    {
                        return j;
                    }
                }
            }
            else
            {
                for (int j = 0; j < viewData.cellData.Count; j++)
                {
                    if (viewData.cellData[j].start.Y == y && viewData.cellData[j].start.X == x)
                    {
                        return j;
                    }
                }
            }

            // When nothing matches, a placeholder with pos -1 and a one-cell range is appended and
            // its index returned. Callers therefore always get a usable index, and the list grows.
            if (result == null)
            {
                result = new CellData();
                result.pos = -1;
                result.start = new Rectangle(x, y, x, y);
                result.end = new Rectangle(x, y, x, y);
                result.isNamedCell = isNamedCell;
                viewData.cellData.Add(result);
                return viewData.cellData.Count - 1;
            }

            return -1;
        }

        private string GetColorString(int color)
        {
            // Colors use the conversion path with isReverse set by default.
            return this.GetColorString(color, true);
        }

        private string GetColorString(int color, bool isReverse)
        {
            // xls colors are palette indexes. xlsx colors pass through Tools.GetColorRGB when
            // isReverse is set and are printed as six hex digits.
            if (this.document.ExcelFileType == ExcelFileType.xls)
            {
                return GetDefinedColorString(color);
            }
            else
            {
                if (isReverse)
                {
                    color = Tools.GetColorRGB(color);
                }
                return "#" + color.ToString("X6");
            }
        }

        private string GetDefinedColorString(
            int color
            )
        {
            // Looks up the palette and masks off the alpha byte, so ARGB FF0000FF gives "#0000FF".
            Color colorData = this.document.GetPalette(color);
            int colorArgb = colorData.ToArgb() & 0x00ffffff;
            return "#" + colorArgb.ToString("X6");
        }

        private string GetBorderWeight(
            short style
            )
        {
            // Style 0 is 0px; 2, 8, 10 and 13 are 2px; 5 is 3px. Every other style, including
            // unknown ones, is 1px.
            int result = 1;
            switch (style)
            {
                case 0:
                    result = 0;
                    break;
                case 1:
                case 3:
                    break;
                case 2:
                    result = 2;
                    break;
                case 4:
                    break;
                case 5:
                    result = 3;
                    break;
                case 6:
                    break;
                case 7:
                    break;
                case 8:
                    result = 2;
                    break;
                case 9:
                    break;
                case 10:
                    result = 2;
                    break;
                case 11:
                    break;
                case 12:
                    break;
                case 13:
                    result = 2;
                    break;
                default:
                    break;
            }
            return result.ToString() + "px";
        }

        private BorderStyle GetBorderStyle(
            short style
            )
        {
            // Style 0 is none, 3 and 8 to 13 are dashed, 4 is dotted and 6 is double. The rest,
            // including unknown values, are solid.
            switch (style)
            {
                case 0:
                    return BorderStyle.none;
                case 1:
                    return BorderStyle.solid;
                case 2:
                    return BorderStyle.solid;
                case 3:
                    return BorderStyle.dashed;
                case 4:
                    return BorderStyle.dotted;
                case 5:
                    return BorderStyle.solid;
                case 6:
                    return BorderStyle.DOUBLE;
                case 7:
                    return BorderStyle.solid;
                case 8:
                    return BorderStyle.dashed;
                case 9:
                    return BorderStyle.dashed;
                case 10:
                    return BorderStyle.dashed;
                case 11:
                    return BorderStyle.dashed;
                case 12:
                    return BorderStyle.dashed;
                case 13:
                    return BorderStyle.dashed;
                default:
                    return BorderStyle.solid;
            }
        }

        private string GetFormat(
        string fmt,
        ref int plus,
        ref int minus,
        ref int zero
        )
        {
            // Null or empty formats yield "" and leave the color refs unchanged.
            if (string.IsNullOrEmpty(fmt))
            {
                return "";
            }

            // Colors are read from up to three sections, but only the first section becomes the
            // display format.
            string[] format = fmt.Split(';');
            if (format.Length >= 3)
            {
                zero = Format.GetFormatColor(format[2]);
            }
            if (format.Length >= 2)
            {
                minus = Format.GetFormatColor(format[1]);
            }
            plus = Format.GetFormatColor(format[0]);

            string mainFormat = format[0];
            if (mainFormat.Contains(";"))
            {
                mainFormat = mainFormat.Substring(0, mainFormat.IndexOf(';'));
            }

            // Copies the first section while dropping bracketed parts, ']' itself, '*', '?', '@',
            // quote characters and, for xlsx, backslashes. '_' becomes one space and swallows the
            // next character.
            char[] outputCode = new char[mainFormat.Length];
            int index = 0;
            int skipCount = 0;
            for (int i = 0; i < mainFormat.Length; i++)
            {
                char code = mainFormat[i];
                // For example, "[Red]#,##0_)" gives "#,##0 ": the bracket content is skipped and
                // "_)" becomes a single space.
                if (code == '[')
                {
                    skipCount++;
                }

                if (code == ']')
                {
                    skipCount--;
                    continue;
                }
                else if (code == '_')
                {
                    outputCode[index++] = ' ';
                    i++;
                    continue;
                }

                if (code == '*' || code == '?' || code == '@' || code == '"')
                {
                    continue;
                }

                if (skipCount != 0)
                {
                    continue;
                }

                if (document.ExcelFileType == ExcelFileType.xlsx && code == '\\')
                {
                    continue;
                }

                outputCode[index++] = code;
            }
            return new string(outputCode, 0, index);
        }

        private string GetFontSize(double point, int scale)
        {
            // Points times the scale percent times 96/72, truncated. 11pt at scale 100 gives 14px,
            // and at 150 gives 22px.
            int px = (int)(point * scale * 96.0 / 7200);
            return px.ToString() + "px";
        }

        private FontStyle GetFontStyle(
            int fontStyle
            )
        {
            // Removes the 16, 8 and 4 flags in turn. A remainder of 2 or 3 means the 2 flag is
            // set, which is italic, so 6 reduces to 2 and is italic.
            if (fontStyle >= 16)
            {
                fontStyle = fontStyle - 16;
            }

            if (fontStyle >= 8)
            {
                fontStyle = fontStyle - 8;
            }

            if (fontStyle >= 4)
            {
                fontStyle = fontStyle - 4;
            }

            switch (fontStyle)
            {
                case 2:
                case 3:
                    return FontStyle.italic;
                default:
                    return FontStyle.normal;
            }
        }

        private FontVariant GetFontVariant()
        {
            return FontVariant.normal;
        }

        private FontWeight GetFontWeight(
            int fontStyle
            )
        {
            // Uses the same flag peeling. A remainder of 1 or 3 is bold, so 3 is bold and italic
            // and 5 is bold.
            if (fontStyle >= 16)
            {
                fontStyle = fontStyle - 16;
            }

            if (fontStyle >= 8)
            {
                fontStyle = fontStyle - 8;
            }

            if (fontStyle >= 4)
            {
                fontStyle = fontStyle - 4;
            }

            switch (fontStyle)
            {
                case 1:
                case 3:
                    return FontWeight.bold;
                case 2:
                    break;
                default:
                    break;
            }
            return FontWeight.normal;
        }

        private TextAlign GetTextAlign(
            int textAlign,
            int type
            )
        {
            // 0 is general alignment and depends on the type. Values 1 to 3 map directly, 4 is
            // left, 5 and 6 center, 7 justify, and unknown values left.
            switch (textAlign)
            {
                case 0:
                    return ((type <= 1) ? TextAlign.left : TextAlign.right);
                case 1:
                    return TextAlign.left;
                case 2:
                    return TextAlign.center;
                case 3:
                    return TextAlign.right;
                case 4:
                    return TextAlign.left;
                case 5:
                    return TextAlign.center;
                case 6:
                    return TextAlign.center;
                case 7:
                    return TextAlign.justify;
                default:
                    return TextAlign.left;
            }
        }

        private VerticalAlign GetVerticalAlign(
            int verticalAlign
            )
        {
            // Only 0 gives top and 2 gives bottom; every other value, including unknown ones, is
            // middle.
            switch (verticalAlign)
            {
                case 0:
                    return VerticalAlign.top;
                case 1:
                    return VerticalAlign.middle;
                case 2:
                    return VerticalAlign.bottom;
                case 3:
                    return VerticalAlign.middle;
                case 4:
                    return VerticalAlign.middle;
                default:
                    return VerticalAlign.middle;
            }
        }

        private ValueType GetValueType(
            int type,
            short fWrap
            )
        {
            // Types 0 and 1 become multi-line textareas when the cell wraps; otherwise 0 is auto
            // and 1 is text. 2 and 3 are numbers, 4 is a date, and anything else is text.
            switch (type)
            {
                case 0:
                    if (fWrap == 0)
                    {
                        return ValueType.auto;
                    }
                    return ValueType.textarea;
                case 1:
                    if (fWrap == 0)
                    {
                        return ValueType.text;
                    }
                    return ValueType.textarea;
                case 2:
                case 3:
                    return ValueType.number;
                case 4:
                    return ValueType.date;
                case 5:
                    return ValueType.text;
                default:
                    return ValueType.text;
            }
        }

        /// <summary>
        /// 日付書式の取得
        /// </summary>
        /// <param name="dateFormat">抽出する文字列</param>
        /// <returns>書式</returns>
        private string GetDateFormat(
        int dateFormat
        )
        {
            // 1 and 2 give the alternative patterns; any other value gives the slash pattern.
            switch (dateFormat)
            {
                case 1:
                    return "yy年mm月dd日";
                case 2:
                    return "yy-mm-dd";
                default:
                    return @"yy/mm/dd";
            }
        }
        /// <summary>
        /// 参照先シートのデータ
        /// </summary>
        internal class RefSheetData
        {
            /// <summary>
            /// Holds the sheet name and its JSON grid from CreateJsonFromValue, which CreateTable
            /// writes as a table variable.
            /// </summary>
            public string sheetName;
            public string sheetData;
        }

        /// <summary>
        /// Serialized to JSON in GetHtmlPage, where the DataMember fields become the keys for the
        /// page's paper name, size and orientation.
        /// </summary>
        [Serializable]
        [System.Runtime.Serialization.DataContract]
        private class WebPagesAttribute
        {
            [System.Runtime.Serialization.DataMember]
            public string PaperName;
            [System.Runtime.Serialization.DataMember]
            public SizeF PaperSize;
            [System.Runtime.Serialization.DataMember]
            public int Orientation;
        }
    }
}
