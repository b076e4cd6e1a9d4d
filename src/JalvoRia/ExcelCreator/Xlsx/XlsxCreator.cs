/*
 * Exposes the workbook engine held in xlsxCore as a designer component whose members mostly
 * forward to it and then pass xlsxCore.ErrorNo to SetError, which stores the code and raises Error
 * unless it is NoError. Create, Read and Open calls keep the returned handle in hBook, which the
 * single-book CloseBook overloads test and reset. The Ex variants instead return a bookInfo object
 * for SelectBook and CloseBookEx. HTML output is written before the book closes. PDF and
 * page-image output is built afterwards from the closed file, using option fields filled through
 * the internal setters, with per-page events passed on as Progress.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using JalvoRia.Xlsx;

namespace JalvoRia.ExcelCreator.Xlsx
{
  /// <summary>
  /// Excelファイル作成ユーザーコントロール(Excel2007/2010対応)
  /// </summary>
  [ToolboxBitmap(typeof(JalvoRia.ExcelCreator.Xlsx.XlsxCreator), "Xlsx.16.v10.bmp")]
  public class XlsxCreator : Component
  {
    #region 定数定義
    /// <summary>
    /// 製品名
    /// </summary>
    private const string productName = "ExcelCreator 2016";
    /// <summary>
    /// 会社名
    /// </summary>
    private const string companyName = "JalvoRia Corp.";
    #endregion

    #region メンバー変数
    /// <summary>
    /// エラー発生時のイベントハンドラ
    /// </summary>
    public event CreatorErrorEventHandler Error;

    /// <summary>
    /// Errorイベント発生時に呼び出されるイベントハンドラメソッド
    /// </summary>
    /// <param name="e">CreatorErrorEventArgsオブジェクト</param>
    protected virtual void OnError(CreatorErrorEventArgs e)
    {
      // Raises Error only when at least one handler is attached. SetError is the only caller in
      // this class, so overriding this in a subclass changes how every recorded failure is
      // reported.
      if (Error != null) Error(this, e);
    }

    /// <summary>
    /// 進行状況更新時のイベントハンドラ
    /// </summary>
    public event CreatorProgressEventHandler Progress;

    /// <summary>
    /// Progressイベント発生時に呼び出されるイベントハンドラメソッド
    /// </summary>
    /// <param name="e">CreatorProgressEventArgsオブジェクト</param>
    protected virtual void OnProgress(CreatorProgressEventArgs e)
    {
      // Raises Progress only when a handler is attached. The two page-saved handlers near the end
      // of the class are its only callers, and they read Stop back from the same args object after
      // this returns, so a handler must set Stop before returning.
      if (Progress != null) Progress(this, e);
    }

    /// <summary>
    /// コンポーネントのコンテナ
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// ExcelCreatorコア処理を独立させたXlsxCoreクラスオブジェクト
    /// </summary>
    private XlsxCore xlsxCore = null;
    /// <summary>
    /// セルコレクションに対する操作を独立させたCellクラスオブジェクト
    /// </summary>
    private Cell cell = null;
    /// <summary>
    /// PDFに関するオプションを独立させたPdfOptionクラスオブジェクト
    /// </summary>
    private PdfOption pdfOption;
    /// <summary>
    /// HTMLに関するオプションを独立させたHtmlOptionクラスオブジェクト
    /// </summary>
    private HtmlOption htmlOption;
    /// <summary>
    /// データ編集用の編集モード
    /// </summary>
    private int editMode = 0;
    /// <summary>
    /// データ編集用のテーブルサイズ倍率
    /// </summary>
    private int tableScale = 100;
    /// <summary>
    /// データ編集用の編集開始位置余白
    /// </summary>
    private Rectangle tableMargin = new Rectangle(1, 0, 0, 0);
    /// <summary>
    /// データ編集用の日付出力型
    /// </summary>
    private int dateFormat = 0;
    /// <summary>
    /// データ編集用の名前の範囲指定セル
    /// </summary>
    private string[] namedCells = null;
    /// <summary>
    /// データ編集用の参照シート
    /// </summary>
    private string[] refSheets = null;
    /// <summary>
    /// データ編集用の参照シートを再計算するかどうかの指定
    /// </summary>
    private bool reCalcValue = false;
    /// <summary>
    /// 編集領域サイズ
    /// </summary>
    private Size tableSize = new Size();
    /// <summary>
    /// エラー状態のセル部の背景色
    /// </summary>
    private Color errorFormulaCellColor = Color.Gray;
    /// <summary>
    /// HTML出力時の埋め込みイメージの参照先パス
    /// </summary>
    private string imagePath = "";
    /// <summary>
    /// ExcelCreatorが使用する座標系
    /// </summary>
    private ScaleMode scaleMode = ScaleMode.Millimeter;
    /// <summary>
    /// PDFファイル内に記録するファイルのタイトル
    /// </summary>
    private string pdfTitle = productName;
    /// <summary>
    /// PDFファイル内に記録する作成者
    /// </summary>
    private string pdfAuthor = companyName;
    /// <summary>
    /// PDFファイル内に記録する内容
    /// </summary>
    private string pdfSubject = "";
    /// <summary>
    /// PDF作成を行うアプリケーションの名称
    /// </summary>
    private string pdfApplication = productName;
    /// <summary>
    /// PDFファイルの作成者
    /// </summary>
    private string pdfProducer = productName;
    /// <summary>
    /// PDFファイルの画質(既定値=960)
    /// </summary>
    private int pdfQuality = 960;
    /// <summary>
    /// PDFファイル内に埋め込むパターン画像の画質(既定値=96)
    /// </summary>
    private int pdfPatternQuality = 96;
    /// <summary>
    /// PDFファイル内に埋め込むイメージ画像の画像出力モード
    /// </summary>
    private ImageType pdfImageType;
    /// <summary>
    /// PDFファイルに埋め込むフォント
    /// </summary>
    private string[] pdfEmbedFonts = null;
    /// <summary>
    /// 円記号を半角円記号として置き換えるかどうか(既定値=置き換える)
    /// </summary>
    private bool isReplaceYenSign = true;
    /// <summary>
    /// 旧形式のフォントスタイルを使用するかどうか
    /// </summary>
    private bool isRegacyFontStyle = false;
    /// <summary>
    /// 印刷範囲を適用するかどうか
    /// </summary>
    private bool applyPrintArea = false;
    /// <summary>
    /// PDFファイル出力モード
    /// </summary>
    private StreamMode pdfStreamMode;
    /// <summary>
    /// 現在管理しているブックのハンドル番号、開いていない場合は -1
    /// </summary>
    private int hBook = -1;
    /// <summary>
    /// 編集中のブックの最終指定シート番号
    /// </summary>
    private int sheetNo = 0;
    /// <summary>
    /// エラー番号
    /// </summary>
    private ErrorNo errorNo = ErrorNo.NoError;
    /// <summary>
    /// 等倍表示を行うかどうか
    /// </summary>
    private bool doubleMode = false;
    /// <summary>
    /// PDF出力時に計算式を再計算するかどうか
    /// </summary>
    private bool pdfReCalcValue = false;
    /// <summary>
    /// 一時ファイルを格納するパス
    /// </summary>
    private string temporaryPath = "";
    /// <summary>
    /// PDFファイル暗号化方式(既定値=RC4 128 Bits)
    /// </summary>
    private PdfEncryptionType pdfEncryptionType = JalvoRia.ExcelCreator.PdfEncryptionType.Acrobat6_RC4_128;
    /// <summary>
    /// PDFファイル所有者パスワード
    /// </summary>
    private string pdfOwnerPassword = null;
    /// <summary>
    /// PDFファイルアクセスパスワード
    /// </summary>
    private string pdfUserPassword = null;
    /// <summary>
    /// PDFのパーミッション設定
    /// </summary>
    private PdfPermit pdfPermit;
    /// <summary>
    /// PDF文書追加イメージ格納リスト
    /// </summary>
    private System.Collections.Generic.List<CanvasImage> canvasImages = new System.Collections.Generic.List<CanvasImage>();
    /// <summary>
    /// 外字フォント一覧
    /// </summary>
    private string[][] pdfEudcFiles = null;
    #endregion

    #region 固有メンバー変数
    /// <summary>
    /// Html作成
    /// </summary>
    private HtmlCreator htmlCreator = null;
    /// <summary>
    /// HTMLヘッダー出力型(既定値=HTML5)
    /// </summary>
    private DocType docType = DocType.Html5;
    /// <summary>
    /// HTMLに埋め込みするscriptファイルパス
    /// </summary>
    private string scriptPath = "./Scripts/";
    /// <summary>
    /// HTMLファイルのタイトル
    /// </summary>
    private string htmlTitle = productName;
    /// <summary>
    /// HTMLファイル先頭ヘッダ文字列
    /// </summary>
    private System.Collections.Generic.List<string> htmlHeader = new System.Collections.Generic.List<string>();
    #endregion

    #region コンストラクタ・デストラクタ
    /// <summary>
    /// ExcelCreatorコアクラスXlsxCoreのインスタンスを生成し、Cell、PdfOption、HtmlOptionの各オブジェクトを作成します。
    /// </summary>
    public XlsxCreator()
    {
      // Creates the components container that Dispose later releases. No site has been assigned in
      // this constructor, so the DesignMode test below is false and Initialize runs.
      InitializeComponent();
      if (!DesignMode)
      {
        Initialize();
      }
    }
    /// <summary>
    /// ホストのContainerに自分自身を追加します。
    /// ExcelCreatorコアクラスXlsxCoreのインスタンスを生成し、Cell、PdfOption、HtmlOptionの各オブジェクトを作成します。
    /// </summary>
    /// <param name="container">クラスの処理対象となるIContainerオブジェクト</param>
    public XlsxCreator(IContainer container)
    {
      // Adding to the container first gives the component a site before the DesignMode test. When
      // that container is a designer host reporting design mode, Initialize is skipped and
      // xlsxCore, cell, pdfOption and htmlOption all stay null.
      container.Add(this);
      InitializeComponent();
      if (!DesignMode)
      {
        Initialize();
      }
    }
    /// <summary>
    /// 初期処理を行います。
    /// </summary>
    private void Initialize()
    {
      // Repeats the design-mode guard, so no engine object is created in the designer. ActiveSheet
      // and TabSelected test DesignMode before touching xlsxCore, which matches this guard.
      if (!DesignMode)
      {
        // Exactly one engine instance is created per component, and every later forwarding call
        // goes through it. Dispose disposes it together with the components container.
        xlsxCore = new XlsxCore(800912677);
        // cell, pdfOption and htmlOption each receive this component. The Cell returned by Cell
        // and Pos, and the objects returned by Pdf and Html, are therefore single shared instances
        // for the component's whole lifetime.
        cell = new Cell(this);
        pdfOption = new PdfOption(this);
        htmlOption = new HtmlOption(this);
      }
    }
    /// <summary>
    /// コンポーネントを初期化します。
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
    }
    #endregion

    #region プロパティ
    /// <summary>
    /// 変数名の先頭キーワード文字列
    /// </summary>
    [DefaultValue("**"), Description("変数名の先頭キーワード文字列を設定します。"), Category("オプション")]
    public string Keyword
    {
      // Write-only: the value goes straight to xlsxCore and nothing is stored here, so the
      // DefaultValue attribute only informs the designer. No SetError call follows, so ErrorNo
      // keeps whatever code the previous reporting call left.
      set { xlsxCore.Keyword = value; }
    }
    /// <summary>
    /// 計算式の結果を初期化するかどうか
    /// </summary>
    [Browsable(false)]
    public bool InitFormulaAnswer
    {
      // Like Keyword, this setter forwards without recording an error code, so ErrorNo is not
      // changed by it whatever xlsxCore does with the value.
      set { xlsxCore.InitFormulaAnswer = value; }
    }
    /// <summary>
    /// ファイルを開いたときに数式を再計算するかどうか
    /// </summary>
    [Browsable(false)]
    public bool FullCalcOnLoad
    {
      // The public name and the xlsxCore member it sets differ in letter case (FullCalcOnLoad
      // versus FullCalcOnload). Searches for one name will not find the other.
      set { xlsxCore.FullCalcOnload = value; }
    }
    /// <summary>
    /// 画像ファイルを処理終了後も削除しないかどうか
    /// </summary>
    [Browsable(false)]
    public bool ImageFileNonDeleteMode
    {
      set { xlsxCore.ImageFileNonDeleteMode = value; }
    }
    /// <summary>
    /// 編集中のシートのシート番号を指定
    /// </summary>
    [Browsable(false)]
    public int SheetNo
    {
      // The chained assignment stores value both in xlsxCore.SheetNo and in the local sheetNo
      // field. AddCanvasImage stamps queued images with that field, so it follows only sheet
      // changes made through this property.
      set { sheetNo = xlsxCore.SheetNo = value; SetError(xlsxCore.ErrorNo); }
    }
    /// <summary>
    /// 現在作業中のシート名
    /// </summary>
    [Browsable(false), ReadOnly(true)]
    public string SheetName
    {
      get { return (string)xlsxCore.SheetName.Clone(); }
      set
      {
        // Accepts 1 to 31 characters. An empty string, or a name of 32 or more characters, is
        // rejected with ErrorNo.Param before xlsxCore is touched; for example "Sheet1" (6
        // characters) passes on to the next checks.
        if (value.Length < 1 || value.Length >= 32)
        {
          SetError(ErrorNo.Param);
          return;
        }
        // A name may not begin or end with an ASCII apostrophe or with the right single quotation
        // mark. "'Data" and "Data’" both fail with Param, while "Jo's" passes because the
        // apostrophe is inside.
        if (value[0] == '\'' || value[value.Length - 1] == '\'' ||
            value[0] == '’' || value[value.Length - 1] == '’')
        {
          SetError(ErrorNo.Param);
          return;
        }
        // Scans every character and stops at the first forbidden one. Both the ASCII and the
        // full-width forms are listed for yen or backslash, slash, colon, square brackets,
        // question mark and asterisk, so "A/B" and "A／B" are both refused.
        for (int iLoop = 0; iLoop < value.Length; ++iLoop)
        {
          switch (value[iLoop])
          {
            case '￥':
            case '\\':
            case '／':
            case '/':
            case '：':
            case ':':
            case '［':
            case '[':
            case '］':
            case ']':
            case '？':
            case '?':
            case '＊':
            case '*':
               SetError(ErrorNo.Param);
              return;
            default:
              break;
          }
        }
        // SheetNo2 returns a non-negative number when some sheet already answers to value. The two
        // comparisons that follow decide whether that sheet is the current one or another one.
        if (xlsxCore.SheetNo2(value) >= 0)
        {
          // The name exactly matches the current sheet, so there is nothing to change. This return
          // skips SetError, so ErrorNo keeps the code from the previous reporting call.
          if (string.Compare(xlsxCore.SheetName, value) == 0)
          {
            return;
          }
          // Case-insensitive, culture-aware comparison. If the current name differs from value
          // only in letter case, for example "sheet1" renamed to "Sheet1", the rename goes ahead.
          // Any other hit means another sheet holds the name, and Param is reported.
          if (string.Compare(xlsxCore.SheetName, value, true) != 0)
          {
            SetError(ErrorNo.Param);
            return;
          }
        }
        // Only names that passed every check above reach xlsxCore, whose own error code is then
        // recorded. CopySheet does not run these checks on its sheetName argument.
        xlsxCore.SheetName = value; SetError(xlsxCore.ErrorNo);
      }
    }
    /// <summary>
    /// ブックのシート数
    /// </summary>
    [Browsable(false)]
    public int SheetCount { get { return xlsxCore.SheetCount; } }
    /// <summary>
    /// ブックのアクティブシートを指定
    /// </summary>
    [Browsable(false), ReadOnly(true)]
    public int ActiveSheet
    {
      get { return xlsxCore.ActiveSheet; }
      // Designer-time writes are dropped without touching xlsxCore, which exists only outside
      // design mode. No error code is recorded in that case.
      set { if (!DesignMode) { xlsxCore.ActiveSheet = value; SetError(xlsxCore.ErrorNo); } }
    }
    /// <summary>
    /// セルのデフォルトフォント名を指定
    /// </summary>
    [Browsable(false)]
    public string DefaultFontName
    {
      // This setter and the ones that follow forward the value and then record xlsxCore's error
      // code. Keyword, InitFormulaAnswer, FullCalcOnLoad, ImageFileNonDeleteMode, VarInsertMode,
      // HeaderFooterMode, WaitTimeout and DoubleCellValueMode record none.
      set { xlsxCore.DefaultFontName = value; SetError(xlsxCore.ErrorNo); }
    }
    /// <summary>
    /// セルのデフォルトポイント数を指定
    /// </summary>
    [Browsable(false)]
    public double DefaultFontPoint
    {
      set { xlsxCore.DefaultFontPoint = value; SetError(xlsxCore.ErrorNo); }
    }
    /// <summary>
    /// セルの枠線の表示／非表示を選択
    /// </summary>
    [Browsable(false)]
    public bool ModeGrid
    {
      set { xlsxCore.ModeGrid = value; SetError(xlsxCore.ErrorNo); }
    }
    /// <summary>
    /// シートの表示倍率を指定
    /// </summary>
    [Browsable(false)]
    public int Zoom
    {
      set { xlsxCore.Zoom = value; SetError(xlsxCore.ErrorNo); }
    }
    /// <summary>
    /// 印刷時のページ中央配置を指定
    /// </summary>
    [Browsable(false)]
    public PageCenter Center
    {
      // PageCenter is converted to its underlying integer for SetPrintCenter. Renumbering or
      // reordering the PageCenter members therefore changes what xlsxCore receives.
      set { xlsxCore.SetPrintCenter((int)value); SetError(xlsxCore.ErrorNo); }
    }
    /// <summary>
    /// 印刷時、ページ順を指定
    /// </summary>
    [Browsable(false)]
    public PageOrder PageOrder
    {
      // Page order travels through the general SetSheetMode call. The four true values and the -2
      // are fixed arguments this setter always sends; only the last argument varies with value.
      set { xlsxCore.SetSheetMode(true, true, true, true, -2, (int)value); SetError(xlsxCore.ErrorNo); }
    }
    /// <summary>
    /// 変数挿入モードを指定
    /// </summary>
    [Browsable(false)]
    public VarInsertMode VarInsertMode
    {
      set { xlsxCore.VarInsertMode = value; }
    }
    /// <summary>
    /// セルの座標単位を指定
    /// </summary>
    [DefaultValue(ScaleMode.Millimeter), Browsable(false)]
    public ScaleMode ScaleMode
    {
      get { return scaleMode; }
      set { scaleMode = value; }
    }
    /// <summary>
    /// 等倍表示の指定
    /// </summary>
    [DefaultValue(false), Browsable(false)]
    public bool DoubleMode
    {
      // Unlike most properties, ScaleMode and DoubleMode are stored on the component rather than
      // in xlsxCore. doubleMode is copied into every PdfCreator that the close methods build.
      get { return doubleMode; }
      set { doubleMode = value; }
    }
    /// <summary>
    /// ヘッダ・フッタの印刷位置を指定
    /// </summary>
    [Browsable(false)]
    public HeaderFooterMode HeaderFooterMode
    {
      set { xlsxCore.HeaderFooterMode = value; }
    }
    /// <summary>
    /// タイムアウト指定
    /// </summary>
    [Browsable(false)]
    public uint WaitTimeout
    {
      // The unsigned type rules out negative timeouts. The value is forwarded without an error
      // check, so ErrorNo is left as it was.
      set { xlsxCore.WaitTimeout = value; }
    }
    /// <summary>
    /// 実数セル値の扱いを指定
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public DoubleCellValueMode DoubleCellValueMode
    {
      set { xlsxCore.DoubleCellValueMode = value; }
    }
    /// <summary>
    /// PdfOptionクラスのインスタンスを取得します。
    /// </summary>
    [Browsable(false)]
    public PdfOption Pdf { get { return pdfOption; } }
    /// <summary>
    /// HtmlOptionクラスのインスタンスを取得します。
    /// </summary>
    [Browsable(false)]
    public HtmlOption Html { get { return htmlOption; } }
    /// <summary>
    /// 編集中のシートを選択状態にするかどうか
    /// </summary>
    [Browsable(false), ReadOnly(true)]
    public bool TabSelected
    {
      set 
      { 
        // Same design-mode guard as ActiveSheet: the selection flag is forwarded, and its error
        // code recorded, only when xlsxCore exists.
        if (!DesignMode)
        {
          xlsxCore.TabSelected = value; SetError(xlsxCore.ErrorNo);
        }
      }
    }
    /// <summary>
    /// 編集中のシートが非表示状態かどうかを調べる
    /// </summary>
    [Browsable(false)]
    public bool IsHiddenSheet { get { return !xlsxCore.IsVisibleSheet; } }
    /// <summary>
    /// 編集中のシートが保護状態かどうかを調べる
    /// </summary>
    [Browsable(false)]
    public bool IsProtectedSheet { get { return xlsxCore.IsProtectedSheet; } }
    /// <summary>
    /// 最後に発生したエラーのエラー番号
    /// </summary>
    [Browsable(false)]
    public ErrorNo ErrorNo
    {
      // Holds the code from the most recent SetError call. Members that return early, or that
      // never call SetError, leave it untouched, so it reflects the last reporting call rather
      // than the last call made.
      get { return errorNo; }
    }
    /// <summary>
    /// リソースのカルチャを指定
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public CultureInfo ResourceCulture
    {
      // Culture is set on the generated resource class, whose Culture property is static. It
      // therefore changes the messages of every instance in the process, not just this one.
      set { JalvoRia.ExcelCreator.Xlsx.Properties.Resources.Culture = value; }
    }
    /// <summary>
    /// ErrorNoに対応したエラーメッセージを取得する。
    /// </summary>
    [Browsable(false)]
    public string ErrorMessage
    {
      get
      {
        // Starts empty, so NoError yields an empty string rather than the fallback message.
        string sReturn = "";
        // Each known code maps to the resource string of the same name, looked up in the culture
        // last set through ResourceCulture.
        switch (errorNo)
        {
          case ErrorNo.NoError:
            break;
          case ErrorNo.CannotOpen:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.CannotOpen;
            break;
          case ErrorNo.FileHandle:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.FileHandle;
            break;
          case ErrorNo.NotOpen:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.NotOpen;
            break;
          case ErrorNo.SheetNo:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.SheetNo;
            break;
          case ErrorNo.Write:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.Write;
            break;
          case ErrorNo.Action:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.Action;
            break;
          case ErrorNo.DataKind:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.DataKind;
            break;
          case ErrorNo.ErrorValue:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.ErrorValue;
            break;
          case ErrorNo.ComboFile:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.ComboFile;
            break;
          case ErrorNo.Clear:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.Clear;
            break;
          case ErrorNo.Copy:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.Copy;
            break;
          case ErrorNo.Paste:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.Paste;
            break;
          case ErrorNo.Insert:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.Insert;
            break;
          case ErrorNo.Delete:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.Delete;
            break;
          case ErrorNo.Length:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.Length;
            break;
          case ErrorNo.Locate:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.Locate;
            break;
          case ErrorNo.Attr:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.Attr;
            break;
          case ErrorNo.Param:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.Param;
            break;
          case ErrorNo.NoData:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.NoData;
            break;
          case ErrorNo.EndOfData:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.EndOfData;
            break;
          case ErrorNo.VarPoint:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.VarPoint;
            break;
          case ErrorNo.BreakCount:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.BreakCount;
            break;
          case ErrorNo.InternalMemory:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.InternalMemory;
            break;
          case ErrorNo.Memory:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.Memory;
            break;
          case ErrorNo.Internal:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.Internal;
            break;
          case ErrorNo.Function:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.Function;
            break;
          case ErrorNo.DupOpen:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.DupOpen;
            break;
          case ErrorNo.NotSheet:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.NotSheet;
            break;
          case ErrorNo.SaveAbort:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.SaveAbort;
            break;
          case ErrorNo.NotVariable:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.NotVariable;
            break;
          case ErrorNo.Version:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.Version;
            break;
          case ErrorNo.SaveStream:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.SaveStream;
            break;
          case ErrorNo.SaveDelete:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.SaveDelete;
            break;
          case ErrorNo.Create:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.Create;
            break;
          case ErrorNo.TempCreate:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.TempCreate;
            break;
          case ErrorNo.TempOpen:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.TempOpen;
            break;
          case ErrorNo.Stream:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.Stream;
            break;
          case ErrorNo.Protect:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.Protect;
            break;
          case ErrorNo.Mutex:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.Mutex;
            break;
          case ErrorNo.MaxFileName:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.MaxFileName;
            break;
          case ErrorNo.InvalidFileName:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.InvalidFileName;
            break;
          case ErrorNo.EmbedFile:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.EmbedFile;
            break;
          case ErrorNo.Document:
            sReturn = JalvoRia.ExcelCreator.Xlsx.Properties.Resources.Document;
            break;
          // Codes without a case here get the fixed fallback text instead of a resource string.
          default:
            sReturn = "エラーメッセージが取得できません。";
            break;
        }
        // A resource lookup that yields null, such as a name with no entry in the resources, also
        // falls back to the fixed text. Every path therefore ends with a non-null string.
        if (sReturn == null) { sReturn = "エラーメッセージが取得できません。"; }
        return sReturn;
      }
    }
    /// <summary>
    /// 一時ファイルの作成場所のパス
    /// </summary>
    [Browsable(false)]
    public string TemporaryPath { get { return temporaryPath; } set { temporaryPath = xlsxCore.TemporaryPath = value; } }

    /// <summary>
    /// 参照シートのアドレスを変更するかどうか
    /// </summary>
    public bool ChangeRefSheetAddressMode
    {
      get { return xlsxCore.ChangeRefSheetAddress; }
      // No local copy is kept: both the getter and the setter go straight to xlsxCore. No error
      // code is recorded.
      set { xlsxCore.ChangeRefSheetAddress = value; }
    }

    /// <summary>
    /// 名前定義のアドレスを変更するかどうか
    /// </summary>
    [Browsable(false)]
    public bool ChangeNameAddressMode
    {
      get { return xlsxCore.ChangeNameAddressMode; }
      set { xlsxCore.ChangeNameAddressMode = value; }
    }

    /// <summary>
    /// ストリームモードの指定
    /// </summary>
    [Browsable(false)]
    public StreamMode StreamMode
    {
      // Sets xlsxCore's stream mode only. The separate pdfStreamMode field, which the PdfCreator
      // constructors receive, is set through the internal PdfStreamMode setter.
      set { xlsxCore.StreamMode = value; }
    }

    /// <summary>
    /// 共有文字列の文字列数を取得
    /// </summary>
    [Browsable(false)]
    public int SharedStringCount
    {
      get { return xlsxCore.SharedStringCount; }
    }

    /// <summary>
    /// セル結合対象エリアチェックを行うかどうか
    /// </summary>
    [Browsable(false)]
    public bool MergeCellAreaCheckMode
    {
      set { xlsxCore.MergeCellAreaCheckMode = value; }
    }
    #endregion
    #region メソッド
    /// <summary>
    /// 共有文字列の指定番目の文字列を取得
    /// </summary>
    /// <param name="index">インデックス番号</param>
    /// <returns>共有文字列</returns>
    public string GetSharedString(int index)
    {
      // Pair with SharedStringCount when walking the shared strings. The lookup records no error
      // code, so a failed index leaves ErrorNo as it was.
      return xlsxCore.GetSharedString(index);
    }

    /// <summary>
    /// 入力規則数を取得
    /// </summary>
    /// <returns>入力規則数</returns>
    public int GetDataValidationCount()
    {
      return xlsxCore.GetDataValidationCount();
    }

    /// <summary>
    /// 入力規則情報を取得
    /// </summary>
    /// <param name="index">入力規則のインデックス</param>
    /// <returns>入力規則情報</returns>
    public DataValidation GetDataValidation(int index)
    {
      // GetDataValidationCount and GetDataValidation form a count-then-index pair. Neither records
      // an error code.
      return xlsxCore.GetDataValidation(index);
    }

    /// <summary>
    /// 条件付き書式数を取得
    /// </summary>
    /// <returns>条件付き書式数</returns>
    public int GetConditionalFormattingCount()
    {
      return xlsxCore.GetConditionalFormattingCount();
    }

    /// <summary>
    /// 条件付き書式情報を取得
    /// </summary>
    /// <param name="index">条件付き書式のインデックス</param>
    /// <returns>条件付き書式情報</returns>
    public ConditionalFormatting GetConditionalFormatting(int index)
    {
      // Same count-then-index pattern as the data-validation pair, with no error recording.
      return xlsxCore.GetConditionalFormatting(index);
    }

    /// <summary>
    /// 編集中のシート上に設定しているハイパーリンクの数を取得する
    /// </summary>
    /// <returns>ハイパーリンク数</returns>
    public int GetHyperlinkCount()
    {
      return xlsxCore.GetHyperlinkCount();
    }

    /// <summary>
    /// 指定番目のハイパーリンクを取得する
    /// </summary>
    /// <param name="index">ハイパーリンクのインデックス</param>
    /// <returns>ハイパーリンク情報</returns>
    public Hyperlink GetHyperlink(int index)
    {
      // The hyperlink pair applies to the sheet being edited, so select the sheet through SheetNo
      // first. No error code is recorded.
      return xlsxCore.GetHyperlink(index);
    }

    /// <summary>
    /// セル番地で編集対象のセルを指定します。
    /// </summary>
    /// <param name="c">セル番地</param>
    /// <returns>Cellオブジェクト</returns>
    [Browsable(false)]
    public Cell Cell(string c)
    {
      // Only xlsxCore receives the address, and no error code is recorded. The returned object is
      // the single Cell created in Initialize, so every Cell and Pos call hands back the same
      // instance; this class keeps no record of which cells were chosen.
      xlsxCore.Cell(c);
      return (cell);
    }
    /// <summary>
    /// セル番地と範囲サイズで編集対象のセルを指定します。
    /// </summary>
    /// <param name="c">起点のセル番地</param>
    /// <param name="cx">横方向のセル数</param>
    /// <param name="cy">縦方向のセル数</param>
    /// <returns>Cellオブジェクト</returns>
    [Browsable(false)]
    public Cell Cell(string c, int cx, int cy)
    {
      // Range form: c is the start address, and cx and cy are the cell counts across and down, all
      // passed through unchanged. For example, ("B2", 3, 2) gives xlsxCore a start of B2 and a
      // size of three by two.
      xlsxCore.Cell(c, cx, cy);
      return (cell);
    }
    /// <summary>
    /// 座標で編集対象のセルを指定します。
    /// </summary>
    /// <param name="sx">X座標</param>
    /// <param name="sy">Y座標</param>
    [Browsable(false)]
    public Cell Pos(int sx, int sy)
    {
      // Coordinate form of Cell. sx and sy go to xlsxCore.Pos unchanged, and the same shared Cell
      // is returned.
      xlsxCore.Pos(sx, sy);
      return (cell);
    }
    /// <summary>
    /// 座標範囲で編集対象のセルを指定します。
    /// </summary>
    /// <param name="sx">開始X座標</param>
    /// <param name="sy">開始Y座標</param>
    /// <param name="ex">終了X座標</param>
    /// <param name="ey">終了Y座標</param>
    [Browsable(false)]
    public Cell Pos(int sx, int sy, int ex, int ey)
    {
      // ex and ey are end coordinates, not a width and height. They go to xlsxCore as given.
      xlsxCore.Pos(sx, sy, ex, ey);
      return (cell);
    }
    /// <summary>
    /// データソースを設定します。
    /// </summary>
    /// <param name="dataSource">データソース</param>
    public void SetDataSource(object dataSource)
    {
      // Forwards without storing anything locally and without recording an error code.
      xlsxCore.SetDataSource(dataSource);
    }
    /// <summary>
    /// セル詳細情報設定
    /// </summary>
    /// <param name="cellInfo">設定情報</param>
    /// <returns>エラー番号</returns>
    public ErrorNo SetCellInfo(JalvoRia.ExcelCreator.Design.CellInfo cellInfo)
    {
      // A new CellManager is built on this component for each call, and its result is returned
      // directly. This method calls SetError nowhere itself.
      CellManager c = new CellManager(this);
      return c.Run(cellInfo);
    }
    /// <summary>
    /// 新規ファイル作成
    /// 呼び出し後には「CloseBookメソッド」を呼び出してファイルのクローズを行う必要があります。
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <param name="sheetCount">シート数</param>
    /// <param name="version">バージョン</param>
    /// <returns>ブックハンドル</returns>
    public int CreateBook(string fileName, int sheetCount, xlsxVersion version)
    {
      // Whatever handle xlsxCore returns replaces hBook, so opening a second book this way
      // overwrites the earlier handle. A negative handle makes the single-book CloseBook overloads
      // return at once.
      hBook = xlsxCore.CreateBook(fileName, sheetCount, version); SetError(xlsxCore.ErrorNo);
      return hBook;
    }
    /// <summary>
    /// 新規ファイル作成
    /// 呼び出し後には「CloseBookメソッド」を呼び出してファイルのクローズを行う必要があります。
    /// </summary>
    /// <param name="outStream">出力ファイルストリーム</param>
    /// <param name="sheetCount">シート数</param>
    /// <param name="version">バージョン</param>
    /// <returns>ブックハンドル</returns>
    public int CreateBook(Stream outStream, int sheetCount, xlsxVersion version)
    {
      // Stream form with the same hBook bookkeeping. On close, the file at OpenFileName is deleted
      // when xlsxCore reports IsStream.
      hBook = xlsxCore.CreateBook(outStream, sheetCount, version); SetError(xlsxCore.ErrorNo);
      return hBook;
    }
    /// <summary>
    /// 読込ファイル指定
    /// 呼び出し後には「CloseBookメソッド」を呼び出してファイルのクローズを行う必要があります。
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <returns>ブックハンドル</returns>
    public int ReadBook(string fileName)
    {
      // A book read this way is also ended with a CloseBook call, which resets hBook.
      hBook = xlsxCore.ReadBook(fileName); SetError(xlsxCore.ErrorNo);
      return hBook;
    }
    /// <summary>
    /// 使用ファイル選択指定
    /// テンプレートファイルを読み込み、指定したファイル名で編集を行います。
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <param name="templateName">テンプレートファイル名</param>
    /// <returns>ブックハンドル</returns>
    public int OpenBook(string fileName, string templateName)
    {
      // fileName and templateName go to xlsxCore unchanged. The handle bookkeeping is the same as
      // in CreateBook.
      hBook = xlsxCore.OpenBook(fileName, templateName); SetError(xlsxCore.ErrorNo);
      return hBook;

    }
    /// <summary>
    /// 使用ファイル選択指定
    /// テンプレートファイルを読み込み、指定したファイル名で編集を行います。
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <param name="templateName">テンプレートファイル名</param>
    /// <param name="password">パスワード</param>
    /// <returns>ブックハンドル</returns>
    public int OpenBook(string fileName, string templateName, string password)
    {
      hBook = xlsxCore.OpenBook(fileName, templateName, password); SetError(xlsxCore.ErrorNo);
      return hBook;

    }

    /// <summary>
    /// 使用ファイル選択指定
    /// テンプレートファイルを読み込み、指定したストリームに出力します。
    /// </summary>
    /// <param name="outStream">出力ファイルストリーム</param>
    /// <param name="templateName">テンプレートファイル名</param>
    /// <returns>ブックハンドル</returns>
    public int OpenBook(Stream outStream, string templateName)
    {
      hBook = xlsxCore.OpenBook(outStream, templateName); SetError(xlsxCore.ErrorNo);
      return hBook;
    }
    /// <summary>
    /// 使用ファイル選択指定
    /// テンプレートファイルを読み込み、指定したストリームに出力します。
    /// </summary>
    /// <param name="outStream">出力ファイルストリーム</param>
    /// <param name="templateName">テンプレートファイル名</param>
    /// <param name="password">パスワード</param>
    /// <returns>ブックハンドル</returns>
    public int OpenBook(Stream outStream, string templateName, string password)
    {
      hBook = xlsxCore.OpenBook(outStream, templateName, password); SetError(xlsxCore.ErrorNo);
      return hBook;
    }
    /// <summary>
    /// 埋め込みテンプレートを使用してブックを開きます。
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <param name="bytes">テンプレートのバイト配列</param>
    /// <returns>ブックハンドル</returns>
    public int OpenBook(string fileName, byte[] bytes)
    {
      // Byte-array and Stream templates route to xlsxCore.OpenBookEmbed. These are the same calls
      // the OpenBookEmbed methods below make, so the two method families behave identically.
      hBook = xlsxCore.OpenBookEmbed(fileName, bytes); SetError(xlsxCore.ErrorNo);
      return hBook;
    }
    /// <summary>
    /// 埋め込みテンプレートを使用してブックを開きます。
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <param name="sourceStream">入力ファイルストリーム</param>
    /// <returns>ブックハンドル</returns>
    public int OpenBook(string fileName, Stream sourceStream)
    {
      hBook = xlsxCore.OpenBookEmbed(fileName, sourceStream); SetError(xlsxCore.ErrorNo);
      return hBook;
    }
    /// <summary>
    /// 埋め込みテンプレートを使用してブックを開きます。
    /// </summary>
    /// <param name="outStream">出力ファイルストリーム</param>
    /// <param name="bytes">テンプレートのバイト配列</param>
    /// <returns>ブックハンドル</returns>
    public int OpenBook(Stream outStream, byte[] bytes)
    {
      hBook = xlsxCore.OpenBookEmbed(outStream, bytes); SetError(xlsxCore.ErrorNo);
      return hBook;
    }
    /// <summary>
    /// 埋め込みテンプレートを使用してブックを開きます。
    /// </summary>
    /// <param name="outStream">出力ファイルストリーム</param>
    /// <param name="sourceStream">入力ファイルストリーム</param>
    /// <returns>ブックハンドル</returns>
    public int OpenBook(Stream outStream, Stream sourceStream)
    {
      hBook = xlsxCore.OpenBookEmbed(outStream, sourceStream); SetError(xlsxCore.ErrorNo);
      return hBook;
    }
    /// <summary>
    /// 埋め込みテンプレートを使用してブックを開きます。
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <param name="bytes">テンプレートのバイト配列</param>
    /// <param name="password">パスワード</param>
    /// <returns>ブックハンドル</returns>
    public int OpenBook(string fileName, byte[] bytes, string password)
    {
      hBook = xlsxCore.OpenBookEmbed(fileName, bytes, password); SetError(xlsxCore.ErrorNo);
      return hBook;
    }
    /// <summary>
    /// 埋め込みテンプレートを使用してブックを開きます。
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <param name="sourceStream">入力ファイルストリーム</param>
    /// <param name="password">パスワード</param>
    /// <returns>ブックハンドル</returns>
    public int OpenBook(string fileName, Stream sourceStream, string password)
    {
      hBook = xlsxCore.OpenBookEmbed(fileName, sourceStream, password); SetError(xlsxCore.ErrorNo);
      return hBook;
    }
    /// <summary>
    /// 埋め込みテンプレートを使用してブックを開きます。
    /// </summary>
    /// <param name="outStream">出力ファイルストリーム</param>
    /// <param name="bytes">テンプレートのバイト配列</param>
    /// <param name="password">パスワード</param>
    /// <returns>ブックハンドル</returns>
    public int OpenBook(Stream outStream, byte[] bytes, string password)
    {
      hBook = xlsxCore.OpenBookEmbed(outStream, bytes, password); SetError(xlsxCore.ErrorNo);
      return hBook;
    }
    /// <summary>
    /// 埋め込みテンプレートを使用してブックを開きます。
    /// </summary>
    /// <param name="outStream">出力ファイルストリーム</param>
    /// <param name="sourceStream">入力ファイルストリーム</param>
    /// <param name="password">パスワード</param>
    /// <returns>ブックハンドル</returns>
    public int OpenBook(Stream outStream, Stream sourceStream, string password)
    {
      hBook = xlsxCore.OpenBookEmbed(outStream, sourceStream, password); SetError(xlsxCore.ErrorNo);
      return hBook;
    }
    /// <summary>
    /// 埋め込みテンプレートを使用してブックを開きます。
    /// </summary>
    /// <param name="fileName">出力ファイル名</param>
    /// <param name="bytes">テンプレートのバイト配列</param>
    /// <returns>ブックハンドル</returns>
    public int OpenBookEmbed(string fileName, byte[] bytes)
    {
      // Same xlsxCore call as OpenBook(string, byte[]), with the same hBook bookkeeping.
      hBook = xlsxCore.OpenBookEmbed(fileName, bytes); SetError(xlsxCore.ErrorNo);
      return hBook;
    }
    /// <summary>
    /// 埋め込みテンプレートを使用してブックを開きます。
    /// </summary>
    /// <param name="fileName">出力ファイル名</param>
    /// <param name="sourceStream">入力ファイルストリーム</param>
    /// <returns>ブックハンドル</returns>
    public int OpenBookEmbed(string fileName, Stream sourceStream)
    {
      hBook = xlsxCore.OpenBookEmbed(fileName, sourceStream); SetError(xlsxCore.ErrorNo);
      return hBook;
    }
    /// <summary>
    /// 埋め込みテンプレートを使用してブックを開きます。
    /// </summary>
    /// <param name="outStream">出力ファイルストリーム</param>
    /// <param name="bytes">テンプレートのバイト配列</param>
    /// <returns>ブックハンドル</returns>
    public int OpenBookEmbed(Stream outStream, byte[] bytes)
    {
      hBook = xlsxCore.OpenBookEmbed(outStream, bytes); SetError(xlsxCore.ErrorNo);
      return hBook;
    }
    /// <summary>
    /// 埋め込みテンプレートを使用してブックを開きます。
    /// </summary>
    /// <param name="outStream">出力ファイルストリーム</param>
    /// <param name="sourceStream">入力ファイルストリーム</param>
    /// <returns>ブックハンドル</returns>
    public int OpenBookEmbed(Stream outStream, Stream sourceStream)
    {
      hBook = xlsxCore.OpenBookEmbed(outStream, sourceStream); SetError(xlsxCore.ErrorNo);
      return hBook;
    }
    /// <summary>
    /// 編集を終了し、ブックを閉じます。
    /// </summary>
    /// <param name="closeMode">true の場合は保存して終了する。</param>
    public void CloseBook(bool closeMode)
    {
      // Returns silently when no single book is open, leaving ErrorNo as it was. Resetting hBook
      // before closing means a repeated call returns here even if the close itself failed.
      if (hBook < 0) { return; }
      hBook = -1;
      // SelectBook(null) runs before OpenFileName and IsStream are read. Both values therefore
      // describe the book chosen by a null selection, not a book picked earlier with
      // SelectBook(bookInfo).
      xlsxCore.SelectBook(null);      
      // The file name and stream flag are captured while the book is still open. The later delete
      // relies on these saved values, not on xlsxCore after closing.
      string fileName = xlsxCore.OpenFileName;
      bool isDelete = xlsxCore.IsStream;
      xlsxCore.CloseBook(closeMode);
      // When the book was opened against a stream, the file at OpenFileName is deleted once
      // xlsxCore has closed it. File.Delete does not throw if the file is already gone.
      if (isDelete)
      {
        System.IO.File.Delete(fileName);
      }
      SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 編集を終了してブックを閉じ、ページ画像を作成します。
    /// </summary>
    /// <param name="closeMode">true の場合は保存して終了する。</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CloseBooktoImage(bool closeMode)
    {
      // Delegates with isDeleteFile false, so the workbook file is kept unless IsStream marks it
      // for deletion.
      CloseBooktoImage(closeMode, false);
    }
    /// <summary>
    /// 編集を終了してブックを閉じ、ページ画像を作成します。
    /// </summary>
    /// <param name="closeMode">true の場合は保存して終了する。</param>
    /// <param name="isDeleteFile">true の場合、ブックファイルを削除する。</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CloseBooktoImage(bool closeMode, bool isDeleteFile)
    {
      if (hBook < 0) { return; }
      hBook = -1;
      xlsxCore.SelectBook(null);      
      string fileName = xlsxCore.OpenFileName;
      bool isDelete = xlsxCore.IsStream;
      xlsxCore.CloseBook(closeMode);
      // ファイルを書き出す
      if (closeMode)
      {
        // Images are made only when closeMode is true, from a PdfCreator built on fileName after
        // xlsxCore.CloseBook. The second argument is the pdfStreamMode field, not the public
        // StreamMode property.
        PdfCreator pdfCreator = new PdfCreator(fileName,pdfStreamMode);
        // Every option field is copied in on each close, so values set through the internal
        // setters between two closes apply only to the later export. Array fields and canvasImages
        // are handed over as references to this instance's objects.
        pdfCreator.DoubleMode = doubleMode;
        pdfCreator.PdfAuthor = pdfAuthor;
        pdfCreator.PdfApplication = pdfApplication;
        pdfCreator.PdfEmbedFonts = pdfEmbedFonts;
        pdfCreator.PdfImageType = pdfImageType;
        pdfCreator.PdfProducer = pdfProducer;
        pdfCreator.PdfQuality = pdfQuality;
        pdfCreator.PdfPatternQuality = pdfPatternQuality;
        pdfCreator.PdfSubject = pdfSubject;
        pdfCreator.PdfTitle = pdfTitle;
        pdfCreator.IsReplaceYenSign = isReplaceYenSign;
        pdfCreator.PdfOwnerPassword = pdfOwnerPassword;
        pdfCreator.PdfUserPassword = pdfUserPassword;
        pdfCreator.PdfEncryptionType = pdfEncryptionType;
        pdfCreator.PdfPermit = pdfPermit;
        pdfCreator.PdfEUDCFiles = pdfEudcFiles;
        pdfCreator.PdfIsRegacyFontStyle = isRegacyFontStyle;
        pdfCreator.ApplyPrintArea = applyPrintArea;
        // canvasImages holds images queued by AddCanvasImage. The list itself is handed over and
        // cleared after the export, so each queued image goes into one export only.
        pdfCreator.CanvasImages = canvasImages;
        pdfCreator.ApplyFormula = pdfReCalcValue;
        // The handler is attached only while SaveImage runs, so page events become Progress events
        // for this call alone. Removing it with a new delegate works because delegates with the
        // same target and method compare equal.
        pdfCreator.View.ImagePageSaved += new View.ImagePageSavedEventHandler(view_ImagePageSaved);
        // SetError receives SaveImage's code directly, so Error fires for an export failure. The
        // final SetError(xlsxCore.ErrorNo) overwrites the stored code, so ErrorNo afterwards shows
        // the close result.
        SetError(pdfCreator.SaveImage());
        pdfCreator.View.ImagePageSaved -= new View.ImagePageSavedEventHandler(view_ImagePageSaved);
        // isDeleteFile removes the workbook after the images are made. Clearing isDelete stops the
        // IsStream delete below from running a second time.
        if (isDeleteFile)
        {
          System.IO.File.Delete(fileName);
          isDelete = false;
        }
        pdfCreator.Dispose();
        // When closeMode is false this whole block is skipped, so queued canvas images stay in the
        // list for the next close that exports.
        canvasImages.Clear();
      }
      if (isDelete)
      {
        System.IO.File.Delete(fileName);
      }
      SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 編集を終了してブックを閉じ、PDFファイルを作成します。
    /// </summary>
    /// <param name="closeMode">true の場合は保存して終了する。</param>
    /// <param name="pdfFileName">出力先のPDFファイル名</param>
    /// <param name="isDeleteFile">true の場合、ブックファイルを削除する。</param>
    public void CloseBook(bool closeMode, string pdfFileName, bool isDeleteFile)
    {
      if (hBook < 0) { return; }
      hBook = -1;
      xlsxCore.SelectBook(null);      
      string fileName = xlsxCore.OpenFileName;
      bool isDelete = xlsxCore.IsStream;
      xlsxCore.CloseBook(closeMode);
      // ファイルを書き出す
      if (!string.IsNullOrEmpty(pdfFileName) && closeMode)
      {
        // Runs only when a PDF name is given and closeMode is true. With a null or empty name, or
        // with closeMode false, no PdfCreator is built and isDeleteFile has no effect, leaving
        // only the IsStream delete.
        PdfCreator pdfCreator = new PdfCreator(fileName, pdfStreamMode);
        pdfCreator.DoubleMode = doubleMode;
        pdfCreator.PdfAuthor = pdfAuthor;
        pdfCreator.PdfApplication = pdfApplication;
        pdfCreator.PdfEmbedFonts = pdfEmbedFonts;
        pdfCreator.PdfImageType = pdfImageType;
        pdfCreator.PdfProducer = pdfProducer;
        pdfCreator.PdfQuality = pdfQuality;
        pdfCreator.PdfPatternQuality = pdfPatternQuality;
        pdfCreator.PdfSubject = pdfSubject;
        pdfCreator.PdfTitle = pdfTitle;
        pdfCreator.IsReplaceYenSign = isReplaceYenSign;
        pdfCreator.PdfOwnerPassword = pdfOwnerPassword;
        pdfCreator.PdfUserPassword = pdfUserPassword;
        pdfCreator.PdfEncryptionType = pdfEncryptionType;
        pdfCreator.PdfPermit = pdfPermit;
        pdfCreator.PdfEUDCFiles = pdfEudcFiles;
        pdfCreator.PdfIsRegacyFontStyle = isRegacyFontStyle;
        pdfCreator.ApplyPrintArea = applyPrintArea;
        pdfCreator.CanvasImages = canvasImages;
        pdfCreator.ApplyFormula = pdfReCalcValue;
        // Same attach, save and detach pattern as the image export, here with PDFPageSaved, so
        // each written PDF page is reported as Progress.
        pdfCreator.View.PDFPageSaved += new View.PDFPageSavedEventHandler(view_PdfPageSaved);
        // SaveAs receives the target path, and its code goes straight to SetError before the close
        // result replaces it at the end.
        SetError(pdfCreator.SaveAs(pdfFileName));
        pdfCreator.View.PDFPageSaved -= new View.PDFPageSavedEventHandler(view_PdfPageSaved);
        if (isDeleteFile)
        {
          System.IO.File.Delete(fileName);
          isDelete = false;
        }
        pdfCreator.Dispose();
        canvasImages.Clear();
      }
      if (isDelete)
      {
        System.IO.File.Delete(fileName);
      }
      SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 編集を終了してブックを閉じ、PDFファイルとページ画像を作成します。
    /// </summary>
    /// <param name="closeMode">true の場合は保存して終了する。</param>
    /// <param name="pdfFileName">出力先のPDFファイル名</param>
    /// <param name="isDeleteFile">true の場合、ブックファイルを削除する。</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CloseBooktoImage(bool closeMode, string pdfFileName, bool isDeleteFile)
    {
      if (hBook < 0) { return; }
      hBook = -1;
      xlsxCore.SelectBook(null);
      string fileName = xlsxCore.OpenFileName;
      bool isDelete = xlsxCore.IsStream;
      xlsxCore.CloseBook(closeMode);
      // ファイルを書き出す
      if (!string.IsNullOrEmpty(pdfFileName) && closeMode)
      {
        PdfCreator pdfCreator = new PdfCreator(fileName, pdfStreamMode);
        pdfCreator.DoubleMode = doubleMode;
        pdfCreator.PdfAuthor = pdfAuthor;
        pdfCreator.PdfApplication = pdfApplication;
        pdfCreator.PdfEmbedFonts = pdfEmbedFonts;
        pdfCreator.PdfImageType = pdfImageType;
        pdfCreator.PdfProducer = pdfProducer;
        pdfCreator.PdfQuality = pdfQuality;
        pdfCreator.PdfPatternQuality = pdfPatternQuality;
        pdfCreator.PdfSubject = pdfSubject;
        pdfCreator.PdfTitle = pdfTitle;
        pdfCreator.IsReplaceYenSign = isReplaceYenSign;
        pdfCreator.PdfOwnerPassword = pdfOwnerPassword;
        pdfCreator.PdfUserPassword = pdfUserPassword;
        pdfCreator.PdfEncryptionType = pdfEncryptionType;
        pdfCreator.PdfPermit = pdfPermit;
        pdfCreator.PdfEUDCFiles = pdfEudcFiles;
        pdfCreator.PdfIsRegacyFontStyle = isRegacyFontStyle;
        pdfCreator.ApplyPrintArea = applyPrintArea;
        pdfCreator.CanvasImages = canvasImages;
        pdfCreator.ApplyFormula = pdfReCalcValue;
        pdfCreator.View.PDFPageSaved += new View.PDFPageSavedEventHandler(view_PdfPageSaved);
        // The PDF is written first, then page images from the same PdfCreator. Each step's code
        // goes to SetError, so a PDF failure still raises Error even if SaveImage later succeeds.
        SetError(pdfCreator.SaveAs(pdfFileName));
        pdfCreator.View.PDFPageSaved -= new View.PDFPageSavedEventHandler(view_PdfPageSaved);
        // Handlers are swapped between the two saves, so PDF pages and image pages each reach
        // Progress through their own handler. Only the image handler passes the page image along.
        pdfCreator.View.ImagePageSaved += new View.ImagePageSavedEventHandler(view_ImagePageSaved);
        SetError(pdfCreator.SaveImage());
        pdfCreator.View.ImagePageSaved -= new View.ImagePageSavedEventHandler(view_ImagePageSaved);
        if (isDeleteFile)
        {
          System.IO.File.Delete(fileName);
          isDelete = false;
        }
        pdfCreator.Dispose();
        canvasImages.Clear();
      }
      if (isDelete)
      {
        System.IO.File.Delete(fileName);
      }
      SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 編集を終了してブックを閉じ、PDFファイルとHTMLファイルを作成します。
    /// </summary>
    /// <param name="closeMode">true の場合は保存して終了する。</param>
    /// <param name="pdfFileName">出力先のPDFファイル名</param>
    /// <param name="htmlFileName">出力先のHTMLファイル名</param>
    /// <param name="isDeleteFile">true の場合、ブックファイルを削除する。</param>
    public void CloseBook(bool closeMode, string pdfFileName, string htmlFileName, bool isDeleteFile)
    {
      if (hBook < 0) { return; }
      hBook = -1;
      xlsxCore.SelectBook(null);
      string fileName = xlsxCore.OpenFileName;
      bool isDelete = xlsxCore.IsStream;
      // ファイルを書き出す
      if (!string.IsNullOrEmpty(htmlFileName))
      {
        // The HTML step comes before xlsxCore.CloseBook, and HtmlCreator is given xlsxCore itself
        // rather than a file, so it works on the book while it is still open. It runs whatever
        // closeMode is, unlike the PDF step. The instance is kept in htmlCreator so TableSize can
        // read it later.
        htmlCreator = new HtmlCreator(xlsxCore);
        // Each HTML option comes from a field filled through the internal setters, and all are
        // copied into a new HtmlCreator on every close.
        htmlCreator.DocType = docType;
        htmlCreator.HtmlTitle = htmlTitle;
        htmlCreator.ScriptPath = scriptPath;
        // Headers queued through AddHeader are handed over here, and the list is cleared after
        // SaveAs. Each queued header therefore appears in one HTML output only.
        htmlCreator.AddHeader(htmlHeader);
        htmlCreator.EditMode = editMode;
        htmlCreator.TableScale = tableScale;
        htmlCreator.TableMargin = tableMargin;
        htmlCreator.DateFomart = dateFormat;
        htmlCreator.ErrorFormulaCellColor = errorFormulaCellColor;
        htmlCreator.ImagePath = imagePath;
        // In edit mode 2 with no named cells given, every name defined in the book is used. The
        // result is stored back into namedCells, so it stays in place for later closes on this
        // instance.
        if (editMode == 2)
        {
          if (namedCells == null || namedCells.Length == 0)
          {
            namedCells = xlsxCore.RangeNames();
          }
        }
        // Each name is resolved to its rectangles, and all of them are flattened into one array.
        // For names {"Price", "Qty"}, where Price covers two areas and Qty one, NamedCells gets
        // three rectangles; a name for which NameRangePos returns null adds nothing.
        if (namedCells != null && namedCells.Length > 0)
        {
          // Capacity is one slot per name, only a starting size. The list grows when a name has
          // several areas.
          System.Collections.Generic.List<Rectangle> lst = new System.Collections.Generic.List<Rectangle>(namedCells.Length);
          foreach (string item in namedCells)
          {
            Rectangle[] posArray = xlsxCore.NameRangePos(item);
            if (posArray != null)
            {
              foreach (Rectangle rect in posArray)
              {
                lst.Add(rect);
              }
            }
          }
          // When no names apply, NamedCells is never assigned, so the new HtmlCreator keeps its
          // own default value.
          htmlCreator.NamedCells = lst.ToArray();
        }
        htmlCreator.RefSheets = refSheets;
        htmlCreator.ReCalcValue = reCalcValue;
        // The HTML result is recorded at once, so Error fires for an HTML failure even though the
        // later close result replaces ErrorNo.
        SetError(htmlCreator.SaveAs(htmlFileName));
        htmlHeader.Clear();

        // With isDeleteFile, setting isDelete here removes the workbook at the end even if no PDF
        // is produced. If the PDF branch runs, it deletes the file itself and clears the flag.
        if (isDeleteFile)
        {
          isDelete = true;
        }
      }
      // The book is closed only after the HTML step. PdfCreator is then constructed from fileName,
      // which is why the PDF step also requires closeMode.
      xlsxCore.CloseBook(closeMode);
      if (!string.IsNullOrEmpty(pdfFileName) && closeMode)
      {
        PdfCreator pdfCreator = new PdfCreator(fileName, pdfStreamMode);
        pdfCreator.DoubleMode = doubleMode;
        pdfCreator.PdfAuthor = pdfAuthor;
        pdfCreator.PdfApplication = pdfApplication;
        pdfCreator.PdfEmbedFonts = pdfEmbedFonts;
        pdfCreator.PdfImageType = pdfImageType;
        pdfCreator.PdfProducer = pdfProducer;
        pdfCreator.PdfQuality = pdfQuality;
        pdfCreator.PdfPatternQuality = pdfPatternQuality;
        pdfCreator.PdfSubject = pdfSubject;
        pdfCreator.PdfTitle = pdfTitle;
        pdfCreator.IsReplaceYenSign = isReplaceYenSign;
        pdfCreator.PdfOwnerPassword = pdfOwnerPassword;
        pdfCreator.PdfUserPassword = pdfUserPassword;
        pdfCreator.PdfEncryptionType = pdfEncryptionType;
        pdfCreator.PdfPermit = pdfPermit;
        pdfCreator.PdfEUDCFiles = pdfEudcFiles;
        pdfCreator.PdfIsRegacyFontStyle = isRegacyFontStyle;
        pdfCreator.ApplyPrintArea = applyPrintArea;
        pdfCreator.CanvasImages = canvasImages;
        pdfCreator.ApplyFormula = pdfReCalcValue;
        pdfCreator.View.PDFPageSaved += new View.PDFPageSavedEventHandler(view_PdfPageSaved);
        SetError(pdfCreator.SaveAs(pdfFileName));
        pdfCreator.View.PDFPageSaved -= new View.PDFPageSavedEventHandler(view_PdfPageSaved);
        if (isDeleteFile)
        {
          System.IO.File.Delete(fileName);
          isDelete = false;
        }
        pdfCreator.Dispose();
        canvasImages.Clear();
      }
      if (isDelete)
      {
        System.IO.File.Delete(fileName);
      }
      SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 編集を終了してブックを閉じ、PDFをストリームに出力します。
    /// </summary>
    /// <param name="closeMode">true の場合は保存して終了する。</param>
    /// <param name="pdfStream">出力先のストリーム</param>
    /// <param name="isDeleteFile">true の場合、ブックファイルを削除する。</param>
    public void CloseBook(bool closeMode, Stream pdfStream, bool isDeleteFile)
    {
      if (hBook < 0) { return; }
      hBook = -1;
      xlsxCore.SelectBook(null);
      string fileName = xlsxCore.OpenFileName;
      bool isDelete = xlsxCore.IsStream;
      xlsxCore.CloseBook(closeMode);
      // ファイルを書き出す
      if (pdfStream != null && closeMode)
      {
        // A null pdfStream skips the export the way an empty name does in the file overload.
        // PdfCreator is still built from fileName; only the output goes to pdfStream.
        PdfCreator pdfCreator = new PdfCreator(fileName, pdfStreamMode);
        pdfCreator.DoubleMode = doubleMode;
        pdfCreator.PdfAuthor = pdfAuthor;
        pdfCreator.PdfApplication = pdfApplication;
        pdfCreator.PdfEmbedFonts = pdfEmbedFonts;
        pdfCreator.PdfImageType = pdfImageType;
        pdfCreator.PdfProducer = pdfProducer;
        pdfCreator.PdfQuality = pdfQuality;
        pdfCreator.PdfPatternQuality = pdfPatternQuality;
        pdfCreator.PdfSubject = pdfSubject;
        pdfCreator.PdfTitle = pdfTitle;
        pdfCreator.IsReplaceYenSign = isReplaceYenSign;
        pdfCreator.PdfOwnerPassword = pdfOwnerPassword;
        pdfCreator.PdfUserPassword = pdfUserPassword;
        pdfCreator.PdfEncryptionType = pdfEncryptionType;
        pdfCreator.PdfPermit = pdfPermit;
        pdfCreator.PdfEUDCFiles = pdfEudcFiles;
        pdfCreator.PdfIsRegacyFontStyle = isRegacyFontStyle;
        pdfCreator.ApplyPrintArea = applyPrintArea;
        pdfCreator.CanvasImages = canvasImages;
        pdfCreator.ApplyFormula = pdfReCalcValue;
        pdfCreator.View.PDFPageSaved += new View.PDFPageSavedEventHandler(view_PdfPageSaved);
        // pdfStream is passed to SaveAs and is neither closed nor disposed here, so the caller
        // keeps ownership of it and its position.
        SetError(pdfCreator.SaveAs(pdfStream));
        pdfCreator.View.PDFPageSaved -= new View.PDFPageSavedEventHandler(view_PdfPageSaved);
        if (isDeleteFile)
        {
          System.IO.File.Delete(fileName);
          isDelete = false;
        }
        pdfCreator.Dispose();
        canvasImages.Clear();
      }
      if (isDelete)
      {
        System.IO.File.Delete(fileName);
      }
      SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 編集を終了してブックを閉じ、PDFをストリームに出力してページ画像を作成します。
    /// </summary>
    /// <param name="closeMode">true の場合は保存して終了する。</param>
    /// <param name="pdfStream">出力先のストリーム</param>
    /// <param name="isDeleteFile">true の場合、ブックファイルを削除する。</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CloseBooktoImage(bool closeMode, Stream pdfStream, bool isDeleteFile)
    {
      if (hBook < 0) { return; }
      hBook = -1;
      xlsxCore.SelectBook(null);
      string fileName = xlsxCore.OpenFileName;
      bool isDelete = xlsxCore.IsStream;
      xlsxCore.CloseBook(closeMode);
      // ファイルを書き出す
      if (pdfStream != null && closeMode)
      {
        PdfCreator pdfCreator = new PdfCreator(fileName, pdfStreamMode);
        pdfCreator.DoubleMode = doubleMode;
        pdfCreator.PdfAuthor = pdfAuthor;
        pdfCreator.PdfApplication = pdfApplication;
        pdfCreator.PdfEmbedFonts = pdfEmbedFonts;
        pdfCreator.PdfImageType = pdfImageType;
        pdfCreator.PdfProducer = pdfProducer;
        pdfCreator.PdfQuality = pdfQuality;
        pdfCreator.PdfPatternQuality = pdfPatternQuality;
        pdfCreator.PdfSubject = pdfSubject;
        pdfCreator.PdfTitle = pdfTitle;
        pdfCreator.IsReplaceYenSign = isReplaceYenSign;
        pdfCreator.PdfOwnerPassword = pdfOwnerPassword;
        pdfCreator.PdfUserPassword = pdfUserPassword;
        pdfCreator.PdfEncryptionType = pdfEncryptionType;
        pdfCreator.PdfPermit = pdfPermit;
        pdfCreator.PdfEUDCFiles = pdfEudcFiles;
        pdfCreator.PdfIsRegacyFontStyle = isRegacyFontStyle;
        pdfCreator.ApplyPrintArea = applyPrintArea;
        pdfCreator.CanvasImages = canvasImages;
        pdfCreator.ApplyFormula = pdfReCalcValue;
        pdfCreator.View.PDFPageSaved += new View.PDFPageSavedEventHandler(view_PdfPageSaved);
        // PDF into the stream first, then page images. Each result is recorded separately, as in
        // the file-name image overload.
        SetError(pdfCreator.SaveAs(pdfStream));
        pdfCreator.View.PDFPageSaved -= new View.PDFPageSavedEventHandler(view_PdfPageSaved);
        pdfCreator.View.ImagePageSaved += new View.ImagePageSavedEventHandler(view_ImagePageSaved);
        SetError(pdfCreator.SaveImage());
        pdfCreator.View.ImagePageSaved -= new View.ImagePageSavedEventHandler(view_ImagePageSaved);
        if (isDeleteFile)
        {
          System.IO.File.Delete(fileName);
          isDelete = false;
        }
        pdfCreator.Dispose();
        canvasImages.Clear();
      }
      if (isDelete)
      {
        System.IO.File.Delete(fileName);
      }
      SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 編集を終了してブックを閉じ、PDFとHTMLをストリームに出力します。
    /// </summary>
    /// <param name="closeMode">true の場合は保存して終了する。</param>
    /// <param name="pdfStream">PDFの出力先ストリーム</param>
    /// <param name="htmlStream">HTMLの出力先ストリーム</param>
    /// <param name="isDeleteFile">true の場合、ブックファイルを削除する。</param>
    public void CloseBook(bool closeMode, Stream pdfStream, Stream htmlStream, bool isDeleteFile)
    {
      if (hBook < 0) { return; }
      hBook = -1;
      xlsxCore.SelectBook(null);
      string fileName = xlsxCore.OpenFileName;
      bool isDelete = xlsxCore.IsStream;
      // ファイルを書き出す
      if (htmlStream != null)
      {
        // Stream form of the HTML close: a non-null htmlStream triggers the HTML step before
        // closing, with the same option copying and named-cell resolution as the file-name form.
        htmlCreator = new HtmlCreator(xlsxCore);
        htmlCreator.DocType = docType;
        htmlCreator.HtmlTitle = htmlTitle;
        htmlCreator.ScriptPath = scriptPath;
        htmlCreator.AddHeader(htmlHeader);
        htmlCreator.EditMode = editMode;
        htmlCreator.TableScale = tableScale;
        htmlCreator.TableMargin = tableMargin;
        htmlCreator.DateFomart = dateFormat;
        htmlCreator.ErrorFormulaCellColor = errorFormulaCellColor;
        htmlCreator.ImagePath = imagePath;
        if (editMode == 2)
        {
          if (namedCells == null || namedCells.Length == 0)
          {
            namedCells = xlsxCore.RangeNames();
          }
        }
        if (namedCells != null && namedCells.Length > 0)
        {
          System.Collections.Generic.List<Rectangle> lst = new System.Collections.Generic.List<Rectangle>(namedCells.Length);
          foreach (string item in namedCells)
          {
            Rectangle[] posArray = xlsxCore.NameRangePos(item);
            if (posArray != null)
            {
              foreach (Rectangle rect in posArray)
              {
                lst.Add(rect);
              }
            }
          }
          htmlCreator.NamedCells = lst.ToArray();
        }
        htmlCreator.RefSheets = refSheets;
        htmlCreator.ReCalcValue = reCalcValue;
        // htmlStream is written but not closed here. As with pdfStream, the caller disposes it.
        SetError(htmlCreator.SaveAs(htmlStream));
        htmlHeader.Clear();

        if (isDeleteFile)
        {
          isDelete = true;
        }
      }
      xlsxCore.CloseBook(closeMode);
      if (pdfStream != null && closeMode)
      {
        PdfCreator pdfCreator = new PdfCreator(fileName, pdfStreamMode);
        pdfCreator.DoubleMode = doubleMode;
        pdfCreator.PdfAuthor = pdfAuthor;
        pdfCreator.PdfApplication = pdfApplication;
        pdfCreator.PdfEmbedFonts = pdfEmbedFonts;
        pdfCreator.PdfImageType = pdfImageType;
        pdfCreator.PdfProducer = pdfProducer;
        pdfCreator.PdfQuality = pdfQuality;
        pdfCreator.PdfPatternQuality = pdfPatternQuality;
        pdfCreator.PdfSubject = pdfSubject;
        pdfCreator.PdfTitle = pdfTitle;
        pdfCreator.IsReplaceYenSign = isReplaceYenSign;
        pdfCreator.PdfOwnerPassword = pdfOwnerPassword;
        pdfCreator.PdfUserPassword = pdfUserPassword;
        pdfCreator.PdfEncryptionType = pdfEncryptionType;
        pdfCreator.PdfPermit = pdfPermit;
        pdfCreator.PdfEUDCFiles = pdfEudcFiles;
        pdfCreator.PdfIsRegacyFontStyle = isRegacyFontStyle;
        pdfCreator.ApplyPrintArea = applyPrintArea;
        pdfCreator.CanvasImages = canvasImages;
        pdfCreator.ApplyFormula = pdfReCalcValue;
        pdfCreator.View.PDFPageSaved += new View.PDFPageSavedEventHandler(view_PdfPageSaved);
        SetError(pdfCreator.SaveAs(pdfStream));
        pdfCreator.View.PDFPageSaved -= new View.PDFPageSavedEventHandler(view_PdfPageSaved);
        if (isDeleteFile)
        {
          System.IO.File.Delete(fileName);
          isDelete = false;
        }
        pdfCreator.Dispose();
        canvasImages.Clear();
      }
      if (isDelete)
      {
        System.IO.File.Delete(fileName);
      }
      SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 複数ブック同時操作用の新規ファイル作成
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <param name="sheetCount">シート数</param>
    /// <param name="version">バージョン</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <returns>処理結果</returns>
    public int CreateBookEx(string fileName, int sheetCount, xlsxVersion version, out object bookInfo)
    {
      // The Ex variants leave hBook alone; the handle is only returned. The bookInfo token is what
      // SelectBook and CloseBookEx take later, so books opened this way are tracked by the caller,
      // not by this component.
      int h = xlsxCore.CreateBookEx(fileName, sheetCount, version, out bookInfo); SetError(xlsxCore.ErrorNo);
      return h;
    }
    /// <summary>
    /// 複数ブック同時操作用の新規ファイル作成
    /// </summary>
    /// <param name="outStream">出力ファイルストリーム</param>
    /// <param name="sheetCount">シート数</param>
    /// <param name="version">バージョン</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <returns>処理結果</returns>
    public int CreateBookEx(Stream outStream, int sheetCount, xlsxVersion version, out object bookInfo)
    {
      int h = xlsxCore.CreateBookEx(outStream, sheetCount, version, out bookInfo); SetError(xlsxCore.ErrorNo);
      return h;
    }
    /// <summary>
    /// 複数ブック同時操作用の読込ファイル指定
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <returns>処理結果</returns>
    public int ReadBookEx(string fileName, out object bookInfo)
    {
      int h = xlsxCore.ReadBookEx(fileName, out bookInfo); SetError((ErrorNo)h);
      return h;
    }
    /// <summary>
    /// 複数ブック同時操作用の使用ファイル選択指定
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <param name="templateName">テンプレートファイル名</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <returns>処理結果</returns>
    public int OpenBookEx(string fileName, string templateName, out object bookInfo)
    {
      int h = xlsxCore.OpenBookEx(fileName, templateName, out bookInfo); SetError(xlsxCore.ErrorNo);
      return h;
    }
    /// <summary>
    /// 複数ブック同時操作用の使用ファイル選択指定
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <param name="templateName">テンプレートファイル名</param>
    /// <param name="password">パスワード</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <returns>処理結果</returns>
    public int OpenBookEx(string fileName, string templateName, string password, out object bookInfo)
    {
      int h = xlsxCore.OpenBookEx(fileName, templateName, password, out bookInfo); SetError(xlsxCore.ErrorNo);
      return h;
    }
    /// <summary>
    /// 複数ブック同時操作用の使用ファイル選択指定
    /// </summary>
    /// <param name="outStream">出力ファイルストリーム</param>
    /// <param name="templateName">テンプレートファイル名</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <returns>処理結果</returns>
    public int OpenBookEx(System.IO.Stream outStream, string templateName, out object bookInfo)
    {
      int h = xlsxCore.OpenBookEx(outStream, templateName, out bookInfo); SetError(xlsxCore.ErrorNo);
      return h;
    }
    /// <summary>
    /// 複数ブック同時操作用の使用ファイル選択指定
    /// </summary>
    /// <param name="outStream">出力ファイルストリーム</param>
    /// <param name="templateName">テンプレートファイル名</param>
    /// <param name="password">パスワード</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <returns>処理結果</returns>
    public int OpenBookEx(System.IO.Stream outStream, string templateName, string password, out object bookInfo)
    {
      int h = xlsxCore.OpenBookEx(outStream, templateName, password, out bookInfo); SetError(xlsxCore.ErrorNo);
      return h;
    }
    /// <summary>
    /// 複数ブック同時操作用の埋め込みテンプレート指定
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <param name="bytes">テンプレートのバイト配列</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <returns>処理結果</returns>
    public int OpenBookEx(string fileName, byte[] bytes, out object bookInfo)
    {
      // Byte-array and stream templates use xlsxCore.OpenBookEmbedEx, the same call the
      // OpenBookEmbedEx methods below make.
      int h = xlsxCore.OpenBookEmbedEx(fileName, bytes, out bookInfo); SetError(xlsxCore.ErrorNo);
      return h;
    }
    /// <summary>
    /// 複数ブック同時操作用の埋め込みテンプレート指定
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <param name="sourceStream">入力ファイルストリーム</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <returns>処理結果</returns>
    public int OpenBookEx(string fileName, Stream sourceStream, out object bookInfo)
    {
      int h = xlsxCore.OpenBookEmbedEx(fileName, sourceStream, out bookInfo); SetError(xlsxCore.ErrorNo);
      return h;
    }
    /// <summary>
    /// 複数ブック同時操作用の埋め込みテンプレート指定
    /// </summary>
    /// <param name="outStream">出力ファイルストリーム</param>
    /// <param name="bytes">テンプレートのバイト配列</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <returns>処理結果</returns>
    public int OpenBookEx(Stream outStream, byte[] bytes, out object bookInfo)
    {
      int h = xlsxCore.OpenBookEmbedEx(outStream, bytes, out bookInfo); SetError(xlsxCore.ErrorNo);
      return h;
    }
    /// <summary>
    /// 複数ブック同時操作用の埋め込みテンプレート指定
    /// </summary>
    /// <param name="outStream">出力ファイルストリーム</param>
    /// <param name="sourceStream">入力ファイルストリーム</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <returns>処理結果</returns>
    public int OpenBookEx(Stream outStream, Stream sourceStream, out object bookInfo)
    {
      int h = xlsxCore.OpenBookEmbedEx(outStream, sourceStream, out bookInfo); SetError(xlsxCore.ErrorNo);
      return h;
    }
    /// <summary>
    /// 複数ブック同時操作用の埋め込みテンプレート指定
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <param name="bytes">テンプレートのバイト配列</param>
    /// <param name="password">パスワード</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <returns>処理結果</returns>
    public int OpenBookEx(string fileName, byte[] bytes, string password, out object bookInfo)
    {
      int h = xlsxCore.OpenBookEmbedEx(fileName, bytes, password, out bookInfo); SetError(xlsxCore.ErrorNo);
      return h;
    }
    /// <summary>
    /// 複数ブック同時操作用の埋め込みテンプレート指定
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <param name="sourceStream">入力ファイルストリーム</param>
    /// <param name="password">パスワード</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <returns>処理結果</returns>
    public int OpenBookEx(string fileName, Stream sourceStream, string password, out object bookInfo)
    {
      int h = xlsxCore.OpenBookEmbedEx(fileName, sourceStream, password, out bookInfo); SetError(xlsxCore.ErrorNo);
      return h;
    }
    /// <summary>
    /// 複数ブック同時操作用の埋め込みテンプレート指定
    /// </summary>
    /// <param name="outStream">出力ファイルストリーム</param>
    /// <param name="bytes">テンプレートのバイト配列</param>
    /// <param name="password">パスワード</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <returns>処理結果</returns>
    public int OpenBookEx(Stream outStream, byte[] bytes, string password, out object bookInfo)
    {
      int h = xlsxCore.OpenBookEmbedEx(outStream, bytes, password, out bookInfo); SetError(xlsxCore.ErrorNo);
      return h;
    }
    /// <summary>
    /// 複数ブック同時操作用の埋め込みテンプレート指定
    /// </summary>
    /// <param name="outStream">出力ファイルストリーム</param>
    /// <param name="sourceStream">入力ファイルストリーム</param>
    /// <param name="password">パスワード</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <returns>処理結果</returns>
    public int OpenBookEx(Stream outStream, Stream sourceStream, string password, out object bookInfo)
    {
      int h = xlsxCore.OpenBookEmbedEx(outStream, sourceStream, password, out bookInfo); SetError(xlsxCore.ErrorNo);
      return h;
    }
    /// <summary>
    /// 複数ブック同時操作用の埋め込みテンプレート指定
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <param name="bytes">テンプレートのバイト配列</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <returns>処理結果</returns>
    public int OpenBookEmbedEx(string fileName, byte[] bytes, out object bookInfo)
    {
      int h = xlsxCore.OpenBookEmbedEx(fileName, bytes, out bookInfo); SetError(xlsxCore.ErrorNo);
      return h;
    }
    /// <summary>
    /// 複数ブック同時操作用の埋め込みテンプレート指定
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <param name="sourceStream">入力ファイルストリーム</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <returns>処理結果</returns>
    public int OpenBookEmbedEx(string fileName, Stream sourceStream, out object bookInfo)
    {
      int h = xlsxCore.OpenBookEmbedEx(fileName, sourceStream, out bookInfo); SetError(xlsxCore.ErrorNo);
      return h;
    }
    /// <summary>
    /// 複数ブック同時操作用の埋め込みテンプレート指定
    /// </summary>
    /// <param name="outStream">出力ファイルストリーム</param>
    /// <param name="bytes">テンプレートのバイト配列</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <returns>処理結果</returns>
    public int OpenBookEmbedEx(System.IO.Stream outStream, byte[] bytes, out object bookInfo)
    {
      int h = xlsxCore.OpenBookEmbedEx(outStream, bytes, out bookInfo); SetError(xlsxCore.ErrorNo);
      return h;
    }
    /// <summary>
    /// 複数ブック同時操作用の埋め込みテンプレート指定
    /// </summary>
    /// <param name="outStream">出力ファイルストリーム</param>
    /// <param name="sourceStream">入力ファイルストリーム</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <returns>処理結果</returns>
    public int OpenBookEmbedEx(System.IO.Stream outStream, System.IO.Stream sourceStream, out object bookInfo)
    {
      int h = xlsxCore.OpenBookEmbedEx(outStream, sourceStream, out bookInfo); SetError(xlsxCore.ErrorNo);
      return h;
    }
    /// <summary>
    /// 指定したブックの編集を終了して閉じます。
    /// </summary>
    /// <param name="closeMode">true の場合は保存して終了する。</param>
    /// <param name="bookInfo">ブック情報</param>
    public void CloseBookEx(bool closeMode, object bookInfo)
    {
      // There is no hBook guard here. bookInfo picks the book, which is selected before its file
      // name and stream flag are read and is then closed through CloseBookEx. hBook keeps whatever
      // single-book handle it held.
      xlsxCore.SelectBook(bookInfo);
      string fileName = xlsxCore.OpenFileName;
      bool isDelete = xlsxCore.IsStream;
      xlsxCore.CloseBookEx(closeMode, bookInfo);
      // As in CloseBook, a stream-backed book's file is deleted after closing, using the values
      // captured while it was selected.
      if (isDelete)
      {
        System.IO.File.Delete(fileName);
      }
      SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 指定したブックの編集を終了して閉じ、PDFファイルを作成します。
    /// </summary>
    /// <param name="closeMode">true の場合は保存して終了する。</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <param name="pdfFileName">出力先のPDFファイル名</param>
    /// <param name="isDeleteFile">true の場合、ブックファイルを削除する。</param>
    public void CloseBookEx(bool closeMode, object bookInfo, string pdfFileName, bool isDeleteFile)
    {
      xlsxCore.SelectBook(bookInfo);
      string fileName = xlsxCore.OpenFileName;
      bool isDelete = xlsxCore.IsStream;
      xlsxCore.CloseBookEx(closeMode, bookInfo);
      // ファイルを書き出す
      if (!string.IsNullOrEmpty(pdfFileName) && closeMode)
      {
        // Same PDF export as in CloseBook, built from the file of the book named by bookInfo.
        PdfCreator pdfCreator = new PdfCreator(fileName, pdfStreamMode);
        pdfCreator.DoubleMode = doubleMode;
        pdfCreator.PdfAuthor = pdfAuthor;
        pdfCreator.PdfApplication = pdfApplication;
        pdfCreator.PdfEmbedFonts = pdfEmbedFonts;
        pdfCreator.PdfImageType = pdfImageType;
        pdfCreator.PdfProducer = pdfProducer;
        pdfCreator.PdfQuality = pdfQuality;
        pdfCreator.PdfPatternQuality = pdfPatternQuality;
        pdfCreator.PdfSubject = pdfSubject;
        pdfCreator.PdfTitle = pdfTitle;
        pdfCreator.IsReplaceYenSign = isReplaceYenSign;
        pdfCreator.PdfOwnerPassword = pdfOwnerPassword;
        pdfCreator.PdfUserPassword = pdfUserPassword;
        pdfCreator.PdfEncryptionType = pdfEncryptionType;
        pdfCreator.PdfPermit = pdfPermit;
        pdfCreator.PdfEUDCFiles = pdfEudcFiles;
        pdfCreator.PdfIsRegacyFontStyle = isRegacyFontStyle;
        pdfCreator.ApplyPrintArea = applyPrintArea;
        pdfCreator.CanvasImages = canvasImages;
        pdfCreator.ApplyFormula = pdfReCalcValue;
        pdfCreator.View.PDFPageSaved += new View.PDFPageSavedEventHandler(view_PdfPageSaved);
        SetError(pdfCreator.SaveAs(pdfFileName));
        pdfCreator.View.PDFPageSaved -= new View.PDFPageSavedEventHandler(view_PdfPageSaved);
        if (isDeleteFile)
        {
          System.IO.File.Delete(fileName);
          isDelete = false;
        }
        pdfCreator.Dispose();
        canvasImages.Clear();
      }
      if (isDelete)
      {
        System.IO.File.Delete(fileName);
      }
      SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 指定したブックの編集を終了して閉じ、PDFファイルとHTMLファイルを作成します。
    /// </summary>
    /// <param name="closeMode">true の場合は保存して終了する。</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <param name="pdfFileName">出力先のPDFファイル名</param>
    /// <param name="htmlFileName">出力先のHTMLファイル名</param>
    /// <param name="isDeleteFile">true の場合、ブックファイルを削除する。</param>
    public void CloseBookEx(bool closeMode, object bookInfo, string pdfFileName, string htmlFileName, bool isDeleteFile)
    {
      xlsxCore.SelectBook(bookInfo);
      string fileName = xlsxCore.OpenFileName;
      bool isDelete = xlsxCore.IsStream;
      // ファイルを書き出す
      if (!string.IsNullOrEmpty(htmlFileName))
      {
        // HTML is produced from the book selected through bookInfo, before CloseBookEx closes it,
        // with the same option copying as the single-book overloads.
        htmlCreator = new HtmlCreator(xlsxCore);
        htmlCreator.DocType = docType;
        htmlCreator.HtmlTitle = htmlTitle;
        htmlCreator.ScriptPath = scriptPath;
        htmlCreator.AddHeader(htmlHeader);
        htmlCreator.EditMode = editMode;
        htmlCreator.TableScale = tableScale;
        htmlCreator.TableMargin = tableMargin;
        htmlCreator.DateFomart = dateFormat;
        htmlCreator.ErrorFormulaCellColor = errorFormulaCellColor;
        htmlCreator.ImagePath = imagePath;
        if (editMode == 2)
        {
          if (namedCells == null || namedCells.Length == 0)
          {
            namedCells = xlsxCore.RangeNames();
          }
        }
        if (namedCells != null && namedCells.Length > 0)
        {
          System.Collections.Generic.List<Rectangle> lst = new System.Collections.Generic.List<Rectangle>(namedCells.Length);
          foreach (string item in namedCells)
          {
            Rectangle[] posArray = xlsxCore.NameRangePos(item);
            if (posArray != null)
            {
              foreach (Rectangle rect in posArray)
              {
                lst.Add(rect);
              }
            }
          }
          htmlCreator.NamedCells = lst.ToArray();
        }
        htmlCreator.RefSheets = refSheets;
        htmlCreator.ReCalcValue = reCalcValue;
        SetError(htmlCreator.SaveAs(htmlFileName));
        htmlHeader.Clear();
      }
      // In this overload isDeleteFile does not set isDelete in the HTML step. The workbook is
      // removed only by the PDF branch or the IsStream delete.
      xlsxCore.CloseBookEx(closeMode, bookInfo);
      // ファイルを書き出す
      if (!string.IsNullOrEmpty(pdfFileName) && closeMode)
      {
        PdfCreator pdfCreator = new PdfCreator(fileName, pdfStreamMode);
        pdfCreator.DoubleMode = doubleMode;
        pdfCreator.PdfAuthor = pdfAuthor;
        pdfCreator.PdfApplication = pdfApplication;
        pdfCreator.PdfEmbedFonts = pdfEmbedFonts;
        pdfCreator.PdfImageType = pdfImageType;
        pdfCreator.PdfProducer = pdfProducer;
        pdfCreator.PdfQuality = pdfQuality;
        pdfCreator.PdfPatternQuality = pdfPatternQuality;
        pdfCreator.PdfSubject = pdfSubject;
        pdfCreator.PdfTitle = pdfTitle;
        pdfCreator.IsReplaceYenSign = isReplaceYenSign;
        pdfCreator.PdfOwnerPassword = pdfOwnerPassword;
        pdfCreator.PdfUserPassword = pdfUserPassword;
        pdfCreator.PdfEncryptionType = pdfEncryptionType;
        pdfCreator.PdfPermit = pdfPermit;
        pdfCreator.PdfEUDCFiles = pdfEudcFiles;
        pdfCreator.PdfIsRegacyFontStyle = isRegacyFontStyle;
        pdfCreator.ApplyPrintArea = applyPrintArea;
        pdfCreator.CanvasImages = canvasImages;
        pdfCreator.ApplyFormula = pdfReCalcValue;
        pdfCreator.View.PDFPageSaved += new View.PDFPageSavedEventHandler(view_PdfPageSaved);
        SetError(pdfCreator.SaveAs(pdfFileName));
        pdfCreator.View.PDFPageSaved -= new View.PDFPageSavedEventHandler(view_PdfPageSaved);
        if (isDeleteFile)
        {
          System.IO.File.Delete(fileName);
          isDelete = false;
        }
        pdfCreator.Dispose();
        canvasImages.Clear();
      }
      if (isDelete)
      {
        System.IO.File.Delete(fileName);
      }
      SetError(xlsxCore.ErrorNo);
    }

    /// <summary>
    /// 指定したブックの編集を終了して閉じ、PDFをストリームに出力します。
    /// </summary>
    /// <param name="closeMode">true の場合は保存して終了する。</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <param name="pdfStream">PDFの出力先ストリーム</param>
    /// <param name="isDeleteFile">true の場合、ブックファイルを削除する。</param>
    public void CloseBookEx(bool closeMode, object bookInfo, Stream pdfStream, bool isDeleteFile)
    {
      xlsxCore.SelectBook(bookInfo);
      string fileName = xlsxCore.OpenFileName;
      bool isDelete = xlsxCore.IsStream;
      xlsxCore.CloseBookEx(closeMode, bookInfo);
      // ファイルを書き出す
      if (pdfStream != null && closeMode)
      {
        PdfCreator pdfCreator = new PdfCreator(fileName, pdfStreamMode);
        pdfCreator.DoubleMode = doubleMode;
        pdfCreator.PdfAuthor = pdfAuthor;
        pdfCreator.PdfApplication = pdfApplication;
        pdfCreator.PdfEmbedFonts = pdfEmbedFonts;
        pdfCreator.PdfImageType = pdfImageType;
        pdfCreator.PdfProducer = pdfProducer;
        pdfCreator.PdfQuality = pdfQuality;
        pdfCreator.PdfPatternQuality = pdfPatternQuality;
        pdfCreator.PdfSubject = pdfSubject;
        pdfCreator.PdfTitle = pdfTitle;
        pdfCreator.IsReplaceYenSign = isReplaceYenSign;
        pdfCreator.PdfOwnerPassword = pdfOwnerPassword;
        pdfCreator.PdfUserPassword = pdfUserPassword;
        pdfCreator.PdfEncryptionType = pdfEncryptionType;
        pdfCreator.PdfPermit = pdfPermit;
        pdfCreator.PdfEUDCFiles = pdfEudcFiles;
        pdfCreator.PdfIsRegacyFontStyle = isRegacyFontStyle;
        pdfCreator.ApplyPrintArea = applyPrintArea;
        pdfCreator.CanvasImages = canvasImages;
        pdfCreator.ApplyFormula = pdfReCalcValue;
        pdfCreator.View.PDFPageSaved += new View.PDFPageSavedEventHandler(view_PdfPageSaved);
        // Stream output for the bookInfo book. The stream stays open for the caller after SaveAs.
        SetError(pdfCreator.SaveAs(pdfStream));
        pdfCreator.View.PDFPageSaved -= new View.PDFPageSavedEventHandler(view_PdfPageSaved);
        if (isDeleteFile)
        {
          System.IO.File.Delete(fileName);
          isDelete = false;
        }
        pdfCreator.Dispose();
        canvasImages.Clear();
      }
      if (isDelete)
      {
        System.IO.File.Delete(fileName);
      }
      SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 指定したブックの編集を終了して閉じ、PDFとHTMLをストリームに出力します。
    /// </summary>
    /// <param name="closeMode">true の場合は保存して終了する。</param>
    /// <param name="bookInfo">ブック情報</param>
    /// <param name="pdfStream">PDFの出力先ストリーム</param>
    /// <param name="htmlStream">HTMLの出力先ストリーム</param>
    /// <param name="isDeleteFile">true の場合、ブックファイルを削除する。</param>
    public void CloseBookEx(bool closeMode, object bookInfo, Stream pdfStream, Stream htmlStream, bool isDeleteFile)
    {
      xlsxCore.SelectBook(bookInfo);
      string fileName = xlsxCore.OpenFileName;
      bool isDelete = xlsxCore.IsStream;
      // ファイルを書き出す
      if (htmlStream != null)
      {
        htmlCreator = new HtmlCreator(xlsxCore);
        htmlCreator.DocType = docType;
        htmlCreator.HtmlTitle = htmlTitle;
        htmlCreator.ScriptPath = scriptPath;
        htmlCreator.AddHeader(htmlHeader);
        htmlCreator.EditMode = editMode;
        htmlCreator.TableScale = tableScale;
        htmlCreator.TableMargin = tableMargin;
        htmlCreator.DateFomart = dateFormat;
        htmlCreator.ErrorFormulaCellColor = errorFormulaCellColor;
        htmlCreator.ImagePath = imagePath;
        if (editMode == 2)
        {
          if (namedCells == null || namedCells.Length == 0)
          {
            namedCells = xlsxCore.RangeNames();
          }
        }
        if (namedCells != null && namedCells.Length > 0)
        {
          System.Collections.Generic.List<Rectangle> lst = new System.Collections.Generic.List<Rectangle>(namedCells.Length);
          foreach (string item in namedCells)
          {
            Rectangle[] posArray = xlsxCore.NameRangePos(item);
            if (posArray != null)
            {
              foreach (Rectangle rect in posArray)
              {
                lst.Add(rect);
              }
            }
          }
          htmlCreator.NamedCells = lst.ToArray();
        }
        htmlCreator.RefSheets = refSheets;
        htmlCreator.ReCalcValue = reCalcValue;
        // HTML for the bookInfo book goes to htmlStream, which is left open. As in the file-name
        // Ex overload, isDeleteFile is acted on only in the PDF branch.
        SetError(htmlCreator.SaveAs(htmlStream));
        htmlHeader.Clear();
      }
      xlsxCore.CloseBookEx(closeMode, bookInfo);
      // ファイルを書き出す
      if (pdfStream != null && closeMode)
      {
        PdfCreator pdfCreator = new PdfCreator(fileName, pdfStreamMode);
        pdfCreator.DoubleMode = doubleMode;
        pdfCreator.PdfAuthor = pdfAuthor;
        pdfCreator.PdfApplication = pdfApplication;
        pdfCreator.PdfEmbedFonts = pdfEmbedFonts;
        pdfCreator.PdfImageType = pdfImageType;
        pdfCreator.PdfProducer = pdfProducer;
        pdfCreator.PdfQuality = pdfQuality;
        pdfCreator.PdfPatternQuality = pdfPatternQuality;
        pdfCreator.PdfSubject = pdfSubject;
        pdfCreator.PdfTitle = pdfTitle;
        pdfCreator.IsReplaceYenSign = isReplaceYenSign;
        pdfCreator.PdfOwnerPassword = pdfOwnerPassword;
        pdfCreator.PdfUserPassword = pdfUserPassword;
        pdfCreator.PdfEncryptionType = pdfEncryptionType;
        pdfCreator.PdfPermit = pdfPermit;
        pdfCreator.PdfEUDCFiles = pdfEudcFiles;
        pdfCreator.PdfIsRegacyFontStyle = isRegacyFontStyle;
        pdfCreator.ApplyPrintArea = applyPrintArea;
        pdfCreator.CanvasImages = canvasImages;
        pdfCreator.ApplyFormula = pdfReCalcValue;
        pdfCreator.View.PDFPageSaved += new View.PDFPageSavedEventHandler(view_PdfPageSaved);
        SetError(pdfCreator.SaveAs(pdfStream));
        pdfCreator.View.PDFPageSaved -= new View.PDFPageSavedEventHandler(view_PdfPageSaved);
        if (isDeleteFile)
        {
          System.IO.File.Delete(fileName);
          isDelete = false;
        }
        pdfCreator.Dispose();
        canvasImages.Clear();
      }
      if (isDelete)
      {
        System.IO.File.Delete(fileName);
      }
      SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 操作対象のブックを切り替えます。
    /// </summary>
    /// <param name="bookInfo">ブック情報</param>
    public void SelectBook(object bookInfo)
    {
      // Switches the book that later calls through xlsxCore work on. No error code is recorded.
      xlsxCore.SelectBook(bookInfo);
    }
    /// <summary>
    /// ブックにシートを追加します。
    /// </summary>
    /// <param name="sheetCount">追加するシート数</param>
    public void AddSheet(int sheetCount)
    {
      // Passes -1 as the insert position, the value the parameter doc gives for no position.
      AddSheet(sheetCount, -1);
    }
    /// <summary>
    /// ブックにシートを指定位置に追加します。
    /// </summary>
    /// <param name="sheetCount">追加するシート数</param>
    /// <param name="insertPosition">シートを挿入する位置(指定無しは -1)</param>
    public void AddSheet(int sheetCount, int insertPosition)
    {
      xlsxCore.AddSheet(sheetCount, insertPosition); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 指定シート以降n枚削除する
    /// </summary>
    /// <param name="sheetNo">削除対象シートNo</param>
    /// <param name="deleteCount">削除するシート枚数</param>
    public void DeleteSheet(int sheetNo, int deleteCount)
    {
      // The sheetNo parameter shadows the field of the same name. The field is not updated, even
      // if the deleted range includes the sheet it refers to.
      xlsxCore.DeleteSheet(sheetNo, deleteCount); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 指定したシートをコピーする。
    /// </summary>
    /// <param name="sheetNo">対象シート番号(ゼロ起算)</param>
    /// <param name="insertPosition">シートを挿入する位置</param>
    /// <param name="sheetName">シート名</param>
    public void CopySheet(int sheetNo, int insertPosition, string sheetName)
    {
      // sheetNo here is the parameter, not the field. sheetName goes to xlsxCore without the
      // length and character checks that the SheetName setter applies.
      xlsxCore.CopySheet(sheetNo, insertPosition, sheetName); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 印刷するときのマージンを設定します。
    /// </summary>
    /// <param name="left">左余白</param>
    /// <param name="right">右余白</param>
    /// <param name="top">上余白</param>
    /// <param name="bottom">下余白</param>
    /// <param name="header">ヘッダ余白</param>
    /// <param name="footer">フッタ余白</param>
    public void Margin(int left, int right, int top, int bottom, int header, int footer)
    {
      // Integers are passed to SetMargin2 in parameter order without any conversion; the ScaleMode
      // property is not applied here.
      xlsxCore.SetMargin2(left, right, top, bottom, header, footer); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 印刷時のヘッダを設定します。
    /// </summary>
    /// <param name="left">左ヘッダ文字列</param>
    /// <param name="center">中央ヘッダ文字列</param>
    /// <param name="right">右ヘッダ文字列</param>
    public void Header(string left, string center, string right)
    {
      xlsxCore.Header(left, center, right); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 印刷時のフッタを設定します。
    /// </summary>
    /// <param name="left">左フッタ文字列</param>
    /// <param name="center">中央フッタ文字列</param>
    /// <param name="right">右フッタ文字列</param>
    public void Footer(string left, string center, string right)
    {
      xlsxCore.Footer(left, center, right); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 適用範囲を指定して印刷時のヘッダを設定します。
    /// </summary>
    /// <param name="left">左ヘッダ文字列</param>
    /// <param name="center">中央ヘッダ文字列</param>
    /// <param name="right">右ヘッダ文字列</param>
    /// <param name="headerFooterType">指定文字列適用範囲</param>
    public void Header2(string left, string center, string right, HeaderFooterType headerFooterType)
    {
      // Header2 and Footer2 add a HeaderFooterType argument. Otherwise they forward the three
      // strings exactly as Header and Footer do.
      xlsxCore.Header2(left, center, right, headerFooterType); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 適用範囲を指定して印刷時のフッタを設定します。
    /// </summary>
    /// <param name="left">左フッタ文字列</param>
    /// <param name="center">中央フッタ文字列</param>
    /// <param name="right">右フッタ文字列</param>
    /// <param name="headerFooterType">指定文字列適用範囲</param>
    public void Footer2(string left, string center, string right, HeaderFooterType headerFooterType)
    {
      xlsxCore.Footer2(left, center, right, headerFooterType); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 対象セルの行を削除する
    /// </summary>
    /// <param name="sy">削除する行</param>
    public void RowDelete(int sy)
    {
      // Single-row overloads pass a count of 1 to the same xlsxCore call that the counted forms
      // use.
      xlsxCore.RowDelete(sy, 1); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 行削除
    /// 対象セルを含む行より下の行のセルを上シフトして指定行数分の行を削除する
    /// </summary>
    /// <param name="sy">削除する行</param>
    /// <param name="count">削除する行数</param>
    public void RowDelete(int sy, int count)
    {
      xlsxCore.RowDelete(sy, count); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 表専用行削除
    /// </summary>
    /// <param name="sy">削除する行</param>
    public void TableRowDelete(int sy)
    {
      xlsxCore.TableRowDelete(sy, 1); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 表専用行削除
    /// </summary>
    /// <param name="sy">起点行</param>
    /// <param name="count">削除行数</param>
    public void TableRowDelete(int sy, int count)
    {
      xlsxCore.TableRowDelete(sy, count); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 対象セルの行をクリアする
    /// </summary>
    /// <param name="sy">クリアする行</param>
    public void RowClear(int sy)
    {
      xlsxCore.RowClear(sy, 1); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 行クリア
    /// 指定行から指定行数分の行をクリアする
    /// </summary>
    /// <param name="sy">クリアする行</param>
    /// <param name="count">クリアする行数</param>
    public void RowClear(int sy, int count)
    {
      xlsxCore.RowClear(sy, count); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 行挿入
    /// 対象セルを含む行より下の行のセルを下シフトして空白行を挿入する
    /// </summary>
    /// <param name="sy">挿入する行</param>
    public void RowInsert(int sy)
    {
      xlsxCore.RowInsert(sy, 1); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 行挿入
    /// 対象セルを含む行より下の行のセルを下シフトして指定行数の空白行を挿入する
    /// </summary>
    /// <param name="sy">挿入する行</param>
    /// <param name="count">挿入する行数</param>
    public void RowInsert(int sy, int count)
    {
      xlsxCore.RowInsert(sy, count); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 挿入コピー（行）
    /// 空白行を挿入して最後にコピーした行を貼り付ける
    /// </summary>
    /// <param name="sy">挿入する行</param>
    public void RowInsertCopied(int sy)
    {
      // Inserts one blank row at sy, then pastes the row last copied into it. Only xlsxCore's
      // error state after the paste is recorded.
      xlsxCore.RowInsert(sy, 1); xlsxCore.RowPaste(sy); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 挿入コピー（行）
    /// 指定行数の空白行を挿入して最後にコピーした行を貼り付ける
    /// </summary>
    /// <param name="sy">挿入する行</param>
    /// <param name="count">挿入する行数</param>
    public void RowInsertCopied(int sy, int count)
    {
      // Inserts count rows, then pastes the copied row into each one: sy = 5 and count = 3 inserts
      // at 5 and pastes into 5, 6 and 7. With count zero or below, the loop does nothing after the
      // insert call. SetError sees only the state after the last call.
      xlsxCore.RowInsert(sy, count); for (int iLoop = 0; iLoop < count; ++iLoop) { xlsxCore.RowPaste(sy + iLoop); } SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 表専用行挿入
    /// </summary>
    /// <param name="sy">挿入する行</param>
    public void TableRowInsert(int sy)
    {
      xlsxCore.TableRowInsert(sy, 1); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 表専用行挿入
    /// </summary>
    /// <param name="sy">挿入する行</param>
    /// <param name="count">挿入する行数</param>
    public void TableRowInsert(int sy, int count)
    {
      xlsxCore.TableRowInsert(sy, count); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 行コピー
    /// 対象の行をコピーする
    /// </summary>
    /// <param name="sy">コピーする行</param>
    public void RowCopy(int sy)
    {
      // -1 as the destination gives the copy-only form: the row is taken for a later RowPaste or
      // RowInsertCopied instead of being written elsewhere.
      xlsxCore.RowCopy(sy, -1); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 行コピー
    /// 対象の行を指定した行に複写する
    /// </summary>
    /// <param name="sy">コピーする行</param>
    /// <param name="dy">コピー先の行</param>
    public void RowCopy(int sy, int dy)
    {
      xlsxCore.RowCopy(sy, dy); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 行貼り付け
    /// 最後に行コピーを行った対象の行を指定した行に複写する
    /// </summary>
    /// <param name="dy">貼り付け先の行</param>
    public void RowPaste(int dy)
    {
      // Pastes the row from the last RowCopy. RowInsertCopied relies on the same copied row.
      xlsxCore.RowPaste(dy); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 対象セルを含む列を削除する
    /// </summary>
    /// <param name="sx">削除する列</param>
    public void ColumnDelete(int sx)
    {
      xlsxCore.ColumnDelete(sx, 1); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 列削除
    /// 対象セルを含む列の右にある列のセルを左シフトして指定列数分の列を削除する
    /// </summary>
    /// <param name="sx">削除する列</param>
    /// <param name="count">削除する列数</param>
    public void ColumnDelete(int sx, int count)
    {
      xlsxCore.ColumnDelete(sx, count); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 対象セルの列をクリアする
    /// </summary>
    /// <param name="sx">クリアする列</param>
    public void ColumnClear(int sx)
    {
      xlsxCore.ColumnClear(sx, 1); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 列クリア
    /// 指定列から指定列数分の列をクリアする
    /// </summary>
    /// <param name="sx">クリアする列</param>
    /// <param name="count">クリアする列数</param>
    public void ColumnClear(int sx, int count)
    {
      xlsxCore.ColumnClear(sx, count); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 対象セルを含む列に空白列を挿入する
    /// </summary>
    /// <param name="sx">空白列を挿入する列</param>
    public void ColumnInsert(int sx)
    {
      xlsxCore.ColumnInsert(sx, 1); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 列挿入
    /// 対象セルを含む列の右にある列のセルを右シフトして指定列数の空白列を挿入する
    /// </summary>
    /// <param name="sx">空白列を挿入する列</param>
    /// <param name="count">挿入する列数</param>
    public void ColumnInsert(int sx, int count)
    {
      xlsxCore.ColumnInsert(sx, count); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 列挿入＆列コピー
    /// 空白列を挿入して最後にコピーした列を貼り付ける
    /// </summary>
    /// <param name="sx">挿入する列</param>
    public void ColumnInsertCopied(int sx)
    {
      xlsxCore.ColumnInsert(sx, 1); xlsxCore.ColumnPaste(sx); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 列挿入＆列コピー
    /// 指定列数の空白列を挿入して最後にコピーした列を貼り付ける
    /// </summary>
    /// <param name="sx">挿入する列</param>
    /// <param name="count">挿入する列数</param>
    public void ColumnInsertCopied(int sx, int count)
    {
      // Column counterpart of RowInsertCopied: sx = 2 and count = 2 inserts two columns at 2 and
      // pastes the copied column into 2 and 3.
      xlsxCore.ColumnInsert(sx, count); for (int iLoop = 0; iLoop < count; ++iLoop) { xlsxCore.ColumnPaste(sx + iLoop); } SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 列コピー
    /// 対象の列をコピーする
    /// </summary>
    /// <param name="sx">コピーする列</param>
    public void ColumnCopy(int sx)
    {
      // -1 as the destination gives the copy-only form, for a later ColumnPaste or
      // ColumnInsertCopied.
      xlsxCore.ColumnCopy(sx, -1); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 列コピー
    /// 対象の列を指定した列に複写する
    /// </summary>
    /// <param name="sx">コピーする列</param>
    /// <param name="dx">複写する先の列</param>
    public void ColumnCopy(int sx, int dx)
    {
      xlsxCore.ColumnCopy(sx, dx); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 列貼り付け
    /// 最後に列コピーを行った対象の列を指定した列に複写する
    /// </summary>
    /// <param name="dx">貼り付け先の列</param>
    public void ColumnPaste(int dx)
    {
      xlsxCore.ColumnPaste(dx); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 変数が存在するかどうかを調べる
    /// </summary>
    /// <param name="varName">変数名</param>
    /// <returns>存在する場合は true</returns>
    public bool VarCheck(string varName)
    {
      // Records no error code, so ErrorNo still shows the previous call's result.
      bool varCheck = xlsxCore.VarCheck(varName);
      return (varCheck);
    }
    /// <summary>
    /// 変数の位置を取得する
    /// </summary>
    /// <param name="varName">変数名</param>
    /// <param name="index">インデックス</param>
    /// <returns>変数の位置</returns>
    public System.Drawing.Point GetVarNamePos(string varName, int index)
    {
      // The Point comes back unchanged from xlsxCore.VarNamePos, and the call's code is recorded.
      System.Drawing.Point pos = xlsxCore.VarNamePos(varName, index); SetError(xlsxCore.ErrorNo);
      return (pos);
    }
    /// <summary>
    /// 名前定義された位置を取得する。
    /// </summary>
    /// <param name="cellName">名前</param>
    /// <returns>位置</returns>
    public System.Drawing.Point GetNamePos(string cellName)
    {
      System.Drawing.Point namePos = xlsxCore.NamePos(cellName); SetError(xlsxCore.ErrorNo);
      return (namePos);
    }
    /// <summary>
    /// 名前定義された範囲を取得する。
    /// </summary>
    /// <param name="name">名前</param>
    /// <returns>範囲のコレクション、存在しない場合は null</returns>
    public CellPositionCollection GetRangeAddress(string name)
    {
      // A null result from NameRangePos yields a null collection. A name whose rectangles are all
      // (-1, -1, -1, -1) yields an empty collection instead.
      System.Array namePosArray = xlsxCore.NameRangePos(name);
      CellPositionCollection returnPos;
      if (namePosArray != null)
      {
        returnPos = new CellPositionCollection(name);
        // Each Rectangle holds its start in X and Y and its end in Width and Height. That is why
        // the four fields map directly onto CellPosition's four arguments, the same order
        // GetVarNames uses with sx, sy, ex and ey.
        foreach (System.Drawing.Rectangle rect in namePosArray)
        {
          // A rectangle with all four fields at -1 is skipped and never reaches the collection.
          if (rect.X == -1 && rect.Y == -1 && rect.Width == -1 && rect.Height == -1)
          {
            continue;
          }
          CellPosition pos = new CellPosition(rect.X, rect.Y, rect.Width, rect.Height);
          returnPos.Add(pos);
        }
      }
      else
      {
        returnPos = null;
      }
      SetError(xlsxCore.ErrorNo);
      return (returnPos);
    }
    /// <summary>
    /// 名前定義された範囲を変更する。変更後の範囲が無効な場合は範囲を削除する。
    /// </summary>
    /// <param name="name">名前</param>
    /// <param name="cellPosition">対象の範囲</param>
    /// <param name="modifyX">横方向の変更量</param>
    /// <param name="modifyY">縦方向の変更量</param>
    public void ModifyRange(string name, CellPosition cellPosition, int modifyX, int modifyY)
    {
      System.Drawing.Rectangle pos;
      try
      {
        // An empty CellString is treated like a null position: Locate is recorded and nothing
        // changes. Any exception raised while reading cellPosition is reported the same way.
        if (cellPosition != null && cellPosition.CellString != "")
        {
          // A single cell with a non-negative start is encoded with -1 in Width and Height;
          // anything else keeps its end coordinates there. For sx = ex = 1 and sy = ey = 2, pos is
          // (1, 2, -1, -1); for a range from 1,2 to 4,6 it is (1, 2, 4, 6).
          pos = new System.Drawing.Rectangle(
            cellPosition.sx,
            cellPosition.sy,
            (cellPosition.sx != cellPosition.ex || cellPosition.sy != cellPosition.ey || cellPosition.sx < 0 || cellPosition.sy < 0) ? cellPosition.ex : -1,
            (cellPosition.sx != cellPosition.ex || cellPosition.sy != cellPosition.ey || cellPosition.sx < 0 || cellPosition.sy < 0) ? cellPosition.ey : -1
          );
        }
        else
        {
          SetError(ErrorNo.Locate);
          return;
        }
      }
      catch
      {
        SetError(ErrorNo.Locate);
        return;
      }
      Rectangle change;
      try
      {
        // The end is shifted by modifyX and modifyY. A single cell has no stored end, so its start
        // is used as the base: (1, 2, -1, -1) with modifyX = 2 and modifyY = 0 becomes (1, 2, 3,
        // 2), and (1, 2, 4, 6) with modifyX = -1 becomes (1, 2, 3, 6).
        change = new System.Drawing.Rectangle(
          pos.X,
          pos.Y,
          pos.Width != -1 ? pos.Width + modifyX : pos.X + modifyX,
          pos.Height != -1 ? pos.Height + modifyY : pos.Y + modifyY
        );
      }
      catch
      {
        SetError(ErrorNo.Locate);
        return;
      }
      // If the new end is at or after the start on both axes, the name's area is replaced;
      // otherwise the original area is removed. For example, (1, 2, 4, 6) with modifyX = -4 gives
      // an end column of 0, below the start of 1, so DeleteRange runs with pos.
      if (change.X <= change.Width && change.Y <= change.Height)
      {
        xlsxCore.ModifyRange(name, pos, change);
      }
      else
      {
        xlsxCore.DeleteRange(name, pos);
      }
      SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 名前定義に範囲を追加する。
    /// </summary>
    /// <param name="name">名前</param>
    /// <param name="cellPosition">追加する範囲</param>
    public void AppendRange(string name, CellPosition cellPosition)
    {
      System.Drawing.Rectangle pos;
      try
      {
        if (cellPosition != null && cellPosition.CellString != "")
        {
          // Same encoding as in ModifyRange: a single cell with a non-negative start becomes -1 in
          // Width and Height.
          pos = new System.Drawing.Rectangle(
            cellPosition.sx,
            cellPosition.sy,
            (cellPosition.sx != cellPosition.ex || cellPosition.sy != cellPosition.ey || cellPosition.sx < 0 || cellPosition.sy < 0) ? cellPosition.ex : -1,
            (cellPosition.sx != cellPosition.ex || cellPosition.sy != cellPosition.ey || cellPosition.sx < 0 || cellPosition.sy < 0) ? cellPosition.ey : -1
          );
        }
        else
        {
          SetError(ErrorNo.Locate);
          return;
        }
      }
      catch
      {
        SetError(ErrorNo.Locate);
        return;
      }
      // The area is added to name as encoded. Any check for duplicates or for an unknown name is
      // made by xlsxCore, not here.
      xlsxCore.AppendRange(name, pos);
      SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 名前定義から範囲を削除する。
    /// </summary>
    /// <param name="name">名前</param>
    /// <param name="cellPosition">削除する範囲</param>
    public void DeleteRange(string name, CellPosition cellPosition)
    {
      System.Drawing.Rectangle pos;
      try
      {
        if (cellPosition != null && cellPosition.CellString != "")
        {
          // Here a single cell is encoded as -1 whatever the sign of its start, because this
          // expression lacks the negativity test used in ModifyRange and AppendRange.
          pos = new System.Drawing.Rectangle(
            cellPosition.sx,
            cellPosition.sy,
            (cellPosition.sx != cellPosition.ex || cellPosition.sy != cellPosition.ey) ? cellPosition.ex : -1,
            (cellPosition.sx != cellPosition.ex || cellPosition.sy != cellPosition.ey) ? cellPosition.ey : -1
          );
        }
        else
        {
          SetError(ErrorNo.Locate);
          return;
        }
      }
      catch
      {
        SetError(ErrorNo.Locate);
        return;
      }
      xlsxCore.DeleteRange(name, pos);
      SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 名前定義を削除する。
    /// </summary>
    /// <param name="name">名前</param>
    public void DeleteName(string name)
    {
      // The one-argument form sends -2 in the index slot. What -2 selects is decided inside
      // xlsxCore.DeleteName.
      xlsxCore.DeleteName(name, -2); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// インデックスを指定して名前定義を削除する。
    /// </summary>
    /// <param name="name">名前</param>
    /// <param name="index">インデックス</param>
    public void DeleteName(string name, int index)
    {
      xlsxCore.DeleteName(name, index); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 編集中のシートの結合されているセルの一覧を返します。
    /// </summary>
    /// <returns>結合セルのコレクション、結合セルが無い場合は null</returns>
    public CellPositionCollection GetMergeCells()
    {
      // A count of zero returns null without calling SetError, so ErrorNo keeps its earlier value.
      // Callers must test for null before iterating.
      int count = xlsxCore.GetMergeCellCount();

      if (count == 0)
      {
        return null;
      }
      Rectangle[] scope = xlsxCore.GetMergeCellScope();
      CellPositionCollection returnCollection = new CellPositionCollection();
      // Each scope rectangle carries start and end in X, Y, Width and Height. Each is copied as is
      // into a new CellPosition.
      foreach (Rectangle rect in scope)
      {
        CellPosition pos = new CellPosition(rect.X, rect.Y, rect.Width, rect.Height);
        returnCollection.Add(pos);
      }
      SetError(xlsxCore.ErrorNo);
      return returnCollection;
    }
    /// <summary>
    /// 変数の一覧を取得します。
    /// </summary>
    /// <returns>変数のコレクション、取得できない場合は null</returns>
    public CellPositionCollection GetVarNames
    {
      get
      {
        // This is a property despite its method-like name. Each read calls xlsxCore again and
        // builds a new collection.
        System.Array vars = xlsxCore.GetVarNames();
        CellPositionCollection returnArray;
        if (vars != null)
        {
          returnArray = new CellPositionCollection();
          int count = vars.Length;
          // A non-null but empty array yields an empty collection, not null.
          if (count > 0)
          {
            for (int iLoop = 0; iLoop < count; ++iLoop)
            {
              // Each element is cast to CellPosition, so the array must hold only CellPosition
              // objects. A new object with the same coordinates and VarName is added, so the
              // returned items are separate from the objects in xlsxCore's array.
              CellPosition pos = (CellPosition)vars.GetValue(iLoop);
              CellPosition pos2 = new CellPosition(pos.sx, pos.sy, pos.ex, pos.ey);
              pos2.VarName = pos.VarName;
              returnArray.Add(pos2);
            }
          }
        }
        else { returnArray = null; }
        SetError(xlsxCore.ErrorNo);
        return returnArray;
      }
    }
    /// <summary>
    /// 印刷用紙の向き、倍率、用紙サイズを設定する。
    /// </summary>
    /// <param name="orientation">用紙の向き</param>
    /// <param name="scale">印刷倍率</param>
    /// <param name="paperSize">用紙サイズ</param>
    public void Size(PageOrientation orientation, int scale, System.Drawing.Printing.PaperKind paperSize)
    {
      // Orientation and paper size are converted to their integer values, and the fourth argument
      // is -2 in every Size overload.
      xlsxCore.SetPageMode2((int)orientation, scale, (int)paperSize, -2); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 印刷用紙の用紙サイズを設定する。
    /// </summary>
    /// <param name="paperSize">用紙サイズ</param>
    public void Size(System.Drawing.Printing.PaperKind paperSize)
    {
      // -2 fills each slot an overload does not take; here that is orientation and scale, so only
      // the paper size comes from the caller.
      xlsxCore.SetPageMode2(-2, -2, (int)paperSize, -2); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 印刷用紙の向きと用紙サイズを設定する。
    /// </summary>
    /// <param name="orientation">用紙の向き</param>
    /// <param name="paperSize">用紙サイズ</param>
    public void Size(PageOrientation orientation, System.Drawing.Printing.PaperKind paperSize)
    {
      xlsxCore.SetPageMode2((int)orientation, -2, (int)paperSize, -2); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 印刷用紙の倍率と用紙サイズを設定する。
    /// </summary>
    /// <param name="scale">印刷倍率</param>
    /// <param name="paperSize">用紙サイズ</param>
    public void Size(int scale, System.Drawing.Printing.PaperKind paperSize)
    {
      xlsxCore.SetPageMode2(-2, scale, (int)paperSize, -2); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 任意サイズの用紙を設定する。
    /// </summary>
    public void SizeFree(double width, double height, string paperName)
    {
      // Height comes before width in SetPaperSize's arguments, the reverse of this method's
      // parameter order. An empty string fills the last argument.
      xlsxCore.SetPaperSize(height, width, paperName, ""); SetError(xlsxCore.ErrorNo);
    }
    /// <summary>
    /// 名前定義の一覧
    /// </summary>
    [Browsable(false)]
    public string[] RangeNames
    {
      get 
      {
        // Two passes over the raw array: the first counts entries that are non-null with non-empty
        // text, and the second copies them into an array of exactly that size. {"A", "", null,
        // "B"} gives {"A", "B"}. If nothing qualifies, or the raw array is null, the result is
        // null; no error code is recorded.
        System.Array array = xlsxCore.RangeNames();
        string[] returnArray = null;
        if (array != null)
        {
          int size = 0;
          for (int iLoop = 0; iLoop < array.Length; ++iLoop)
          {
            if (array.GetValue(iLoop) != null && array.GetValue(iLoop).ToString() != "")
            {
              ++size;
            }
          }
          if (size > 0)
          {
            returnArray = new string[size]; size = 0;
            for (int iLoop = 0; iLoop < array.Length; ++iLoop)
            {
              if (array.GetValue(iLoop) != null && array.GetValue(iLoop).ToString() != "")
              {
                returnArray[size] = array.GetValue(iLoop).ToString();
                ++size;
              }
            }
          }
        }
        else
        {
          returnArray = null;
        }
        return (returnArray);
      }
    }

    /// <summary>
    /// シート番号からシート名を取得する。
    /// </summary>
    /// <param name="sheetNo">シート番号</param>
    /// <returns>シート名</returns>
    public string SheetName2(int sheetNo)
    {
      // Plain lookup with no error recording.
      return (xlsxCore.SheetName2(sheetNo));
    }
    /// <summary>
    /// シート名からシート番号を取得する。
    /// </summary>
    /// <param name="sheetName">シート名</param>
    /// <returns>シートNo.</returns>
    public int SheetNo2(string sheetName)
    {
      // Plain lookup with no error recording. It is the same call the SheetName setter uses to
      // detect a name already in use.
      return (xlsxCore.SheetNo2(sheetName));
    }
    /// <summary>
    /// データが入っている最終位置を取得する。
    /// </summary>
    /// <returns>最終位置</returns>
    public System.Drawing.Point GetMaxData()
    {
      // The parameterless form asks for MaxEndPoint.EndPoint, whereas GetMaxArea's parameterless
      // form asks for MaxEndPoint.MaxPoint.
      System.Drawing.Point pos = xlsxCore.MaxData(MaxEndPoint.EndPoint); SetError(xlsxCore.ErrorNo);
      return (pos);
    }

    /// <summary>
    /// データが入っている最終位置を取得する。
    /// </summary>
    /// <param name="maxEndPoint">取得する位置の種類</param>
    /// <returns>最終位置</returns>
    public System.Drawing.Point GetMaxData(MaxEndPoint maxEndPoint)
    {
      System.Drawing.Point pos = xlsxCore.MaxData(maxEndPoint); SetError(xlsxCore.ErrorNo);
      return (pos);
    }
    /// <summary>
    /// シートの使用領域の最終位置を取得する。
    /// </summary>
    /// <returns>最終位置</returns>
    public System.Drawing.Point GetMaxArea()
    {
      System.Drawing.Point pos = xlsxCore.MaxArea(MaxEndPoint.MaxPoint); SetError(xlsxCore.ErrorNo);
      return (pos);
    }
    /// <summary>
    /// シートの使用領域の最終位置を取得する。
    /// </summary>
    /// <param name="maxEndPoint">取得する位置の種類</param>
    /// <returns>最終位置</returns>
    public System.Drawing.Point GetMaxArea(MaxEndPoint maxEndPoint)
    {
      System.Drawing.Point pos = xlsxCore.MaxArea(maxEndPoint); SetError(xlsxCore.ErrorNo);
      return (pos);
    }
    #region 新機能

    /// <summary>
    /// 対象の印刷範囲設定を行います。
    /// </summary>
    public void PrintArea(int sx,int sy,int ex,int ey)
    {
      // Start and end coordinates are passed in the order sx, sy, ex, ey.
      xlsxCore.PrintArea(sx, sy, ex, ey); SetError(xlsxCore.ErrorNo);
    }

    /// <summary>
    /// 対象の印刷タイトル設定を行います。
    /// </summary>
    public void PrintTitle(int sy, int ey, int sx, int ex)
    {
      // PrintTitle takes rows before columns (sy, ey, sx, ex), unlike PrintArea, and passes them
      // on in that order.
      xlsxCore.PrintTitle(sy, ey, sx, ex); SetError(xlsxCore.ErrorNo);
    }
    
    #endregion
    #endregion

    #region プロパティアクセスメソッド
    /// <summary>
    /// Lets other classes in the assembly reach the engine directly. Calls made through it bypass
    /// SetError, so no error code is recorded for them on this component.
    /// </summary>
    internal XlsxCore XlsxCore
    {
      get { return xlsxCore; }
    }
    #region Pdf関連
    /// <summary>
    /// The PDF setters only store values. Nothing reaches a PdfCreator until a close method copies
    /// them in, and none of these setters checks its input.
    /// </summary>
    internal string PdfTitle { set { pdfTitle = value; } }
    internal string PdfAuthor { set { pdfAuthor = value; } }
    internal string PdfSubject { set { pdfSubject = value; } }
    internal string PdfApplication { set { pdfApplication = value; } }
    internal string PdfProducer { set { pdfProducer = value; } }
    internal ImageType PdfImageType { set { pdfImageType = value; } }
    /// <summary>
    /// A null value is ignored, and the earlier list is kept. Otherwise the array is copied, so
    /// later changes to the caller's array do not reach this instance.
    /// </summary>
    internal string[] PdfEmbedFonts { set { if (value != null) { pdfEmbedFonts = new string[value.Length]; value.CopyTo(pdfEmbedFonts, 0); } } }
    internal int PdfQuality { set { pdfQuality = value; } }
    internal int PdfPatternQuality { set { pdfPatternQuality = value; } }
    internal bool PdfIsReplaceYenSign { set { isReplaceYenSign = value; } }
    internal string PdfOwnerPassword { set { pdfOwnerPassword = value; } }
    internal string PdfUserPassword { set { pdfUserPassword = value; } }
    internal PdfEncryptionType PdfEncryptionType { set { pdfEncryptionType = value; } }
    internal PdfPermit PdfPermit { set { pdfPermit = value; } }
    /// <summary>
    /// Copies the outer array only; the inner string arrays stay shared with the caller, so
    /// changing one of them changes what the next export uses. Null is ignored, as for
    /// PdfEmbedFonts.
    /// </summary>
    internal string[][] PdfEUDCFiles { set { if (value != null) { pdfEudcFiles = new string[value.Length][];value.CopyTo(pdfEudcFiles, 0); } } }
    internal bool PdfIsRegacyFontStyle{get { return isRegacyFontStyle; }set { isRegacyFontStyle = value; }}
    internal bool ApplyPrintArea { set { applyPrintArea = value; } }
    /// <summary>
    /// Separate from the public StreamMode, which goes to xlsxCore. This field is passed only to
    /// the PdfCreator constructors.
    /// </summary>
    internal StreamMode PdfStreamMode { set { pdfStreamMode = value; } }
    internal bool PdfReCalcValue { get { return pdfReCalcValue; } set { pdfReCalcValue = value; } }
    #endregion
    #region HTML関連
    /// <summary>
    /// The HTML setters store values that the HTML-writing close overloads copy into each new
    /// HtmlCreator. EditMode 2 also makes those overloads fill namedCells from the book when it is
    /// empty.
    /// </summary>
    internal int EditMode { set { editMode = value; } }
    internal int TableScale { set { tableScale = value; } }
    internal Rectangle TableMargin { set { tableMargin = value; } }
    internal int DateFormat { set { dateFormat = value; } }
    /// <summary>
    /// The array is kept by reference, not copied. In edit mode 2, a null or empty value is
    /// replaced with every defined name on the next HTML close.
    /// </summary>
    internal string[] NamedCells { set { namedCells = value; } }
    internal string[] RefSheets { set { refSheets = value; } }
    /// <summary>
    /// Reads from the HtmlCreator kept from the last HTML output. Before any HTML close it returns
    /// an empty Size.
    /// </summary>
    internal Size TableSize { get { return htmlCreator != null ? htmlCreator.TableSize : new Size(); } }
    internal bool ReCalcValue { get { return reCalcValue; } set { reCalcValue = value; } }
    internal Color ErrorFormulaCellColor { set { errorFormulaCellColor = value; } }
    internal string ImagePath { set { imagePath = value; } }
    internal DocType DocType { set { docType = value; } }
    internal string ScriptPath { set { scriptPath = value; } }
    internal string HtmlTitle { set { htmlTitle = value; } }
    /// <summary>
    /// HTML出力に使用するHTMLヘッダー情報を登録する
    /// </summary>
    /// <param name="header">ヘッダー文字列</param>
    internal void AddHeader(string header)
    {
      // Headers accumulate until the next HTML close hands them over and clears the list. If no
      // HTML is written they stay queued.
      htmlHeader.Add(header);
    }
    #endregion
    /// <summary>
    /// エラー番号を登録し、エラーの場合はErrorイベントを発生させる
    /// </summary>
    /// <param name="errorNo">エラー番号</param>
    internal void SetError(ErrorNo errorNo)
    {
      // NoError is stored too, so a successful call clears the previous code. Only other codes
      // raise Error, through OnError.
      this.errorNo = errorNo;
      if (errorNo != ErrorNo.NoError)
      {
        CreatorErrorEventArgs e = new CreatorErrorEventArgs(errorNo);
        OnError(e);
      }
    }

    /// <summary>
    /// PDFページ保存時に進行状況を通知する
    /// </summary>
    private void view_PdfPageSaved(object sender, PDFPageSavedEventArgs e)
    {
      // Page number, total and the current Stop flag are wrapped for Progress with
      // ProgressType.File. The image handler uses the same type.
      CreatorProgressEventArgs args = new CreatorProgressEventArgs(ProgressType.File, e.PageNumber, e.TotalPage, e.Stop);
      OnProgress(args);
      // Only a true Stop is copied back: a handler can request a stop but cannot clear one already
      // set on e. For example, if e.Stop is false and a handler sets args.Stop, e.Stop becomes
      // true.
      if (args.Stop)
      {
        e.Stop = true;
      }
    }

    /// <summary>
    /// ページ画像保存時に進行状況を通知する
    /// </summary>
    private void view_ImagePageSaved(object sender, ImagePageSavedEventArgs e)
    {
      // Same as the PDF handler, but the page image from e is also passed, so Progress handlers
      // receive it.
      CreatorProgressEventArgs args = new CreatorProgressEventArgs(ProgressType.File, e.PageNumber, e.TotalPage, e.Stop, e.Image);
      OnProgress(args);
      if (args.Stop)
      {
        e.Stop = true;
      }
    }
    /// <summary>
    /// PDF文書追加イメージを追加する
    /// </summary>
    internal void AddCanvasImage(Image image, int offsetX, int offsetY, int width, int height)
    {
      CanvasImage canvasImage = new CanvasImage();
      // The image is anchored at xlsxCore's current position, written through ref into the new
      // object's x and y fields.
      xlsxCore.GetCurrentPos(ref canvasImage.x, ref canvasImage.y);
      // The image is stored as bytes produced by ImageConverter, so later changes to the caller's
      // Image do not affect the queued copy. Its runtime type is kept alongside the bytes.
      canvasImage.imageBinary = (byte[])(new ImageConverter()).ConvertTo(image, typeof(byte[]));
      canvasImage.imageType = image.GetType();
      canvasImage.offsetX = offsetX;
      canvasImage.offsetY = offsetY;
      canvasImage.width = width;
      canvasImage.height = height;
      // sheetNo is the value last set through the SheetNo property, or 0 if it was never set.
      canvasImage.sheetNo = sheetNo;
      // Queued until the next close that builds a PdfCreator with closeMode true; that close hands
      // the list over and then clears it.
      canvasImages.Add(canvasImage);
    }

    #endregion

    #region リソースの解放

    /// <summary>
    /// 使用されているリソースに後処理を実行します。
    /// </summary>
    /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
    protected override void Dispose(bool disposing)
    {
      // With disposing false, only the base class runs. xlsxCore is disposed only together with
      // components, which InitializeComponent always creates.
      if (disposing && (components != null))
      {
        components.Dispose();
        if (xlsxCore != null)
        {
          // xlsxCore is null when Initialize was skipped in design mode, hence the null test.
          xlsxCore.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #endregion

  }
}
