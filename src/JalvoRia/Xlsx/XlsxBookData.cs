/*
 * Keeps the in-memory model of one XLSX package and the book-level operations that edit it.
 * GetElementData reads the required parts from an XlsxZip and builds the content-type, workbook,
 * relationship, style, shared-string, calc-chain and per-sheet objects. SetElementData later
 * writes each changed object back into its zip entry. Sheets are held in two lists at once:
 * sheetDataList in workbook order, parallel to workbook.sheets.mainNodeList, and searchTable,
 * sorted by name without regard to case through ChildCompare. Creating, renaming and deleting
 * sheets must therefore keep both lists in step. The calc chain is shared by every sheet, and most
 * chain methods first call SearchCalcChain with zeros and a null cell before they walk its
 * searchTable.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using JalvoRia.ExcelCreator;

namespace JalvoRia.Xlsx
{
  /// <summary>
  /// データのエントリが保持する情報
  /// </summary>
  internal class XlsxBookData : SortArray<XlsxSheetData>
  {
    /// <summary>
    /// XLSXデータ
    /// </summary>
    internal XmlsEntry xmlContent_Types;      // [Content_Types].xml
    internal XmlsEntry xmlRels;               // _rels/.rels
    internal XmlsEntry xmlApp;                // docProps/app.xml
    internal XmlsEntry xmlCore;               // docProps/core.xml
    internal XmlsEntry xmlWorkbook;           // xl/workbook.xml
    internal XmlsEntry xmlTheme;              // xl/theme/theme1.xml
    internal XmlsEntry xmlRelsWorkbook;          // xl/_rels/workbook.xml.rels
    /// <summary>
    /// These part objects stay null until GetElementData finds the matching workbook relationship
    /// or a CreateNew method builds them. The style and shared-string accessors below either check
    /// for null or create the part on demand.
    /// </summary>
    internal XlsxStyles xlsxStyles;           // xl/styles.xml
    internal XlsxSharedStrings xlsxSharedStrings;// xl/sharedStrings.xml
    internal XlsxCalcChain xlsxCalcChain;         // xl/calcChain.xml
    internal XlsxCustom xlsxCustom;           // xl/custom.xml

    /// <summary>
    /// シートのリスト
    /// </summary>
    internal List<XlsxSheetData> sheetDataList = new List<XlsxSheetData>();      // 対応シートのリスト

    /// <summary>
    /// ルートリレーションシップスキーマ
    /// </summary>
    internal CT_Types contentTypes;           // コンテンツ・タイプス
    /// <summary>
    /// Built from xl/workbook.xml in GetElementData. Most methods below dereference it directly, so
    /// a successful load (or an equivalent setup) must come first.
    /// </summary>
    internal CT_workbook workbook;      // ワークブック
    internal CT_app app;                    // app.xmlノード
    internal CT_Relationships rootRelationships;    // リレーションシップ
    /// <summary>
    /// GetElementData sets only bit 0x100 here, when the workbook has a definedNames element.
    /// </summary>
    internal uint validEntryFlags = 0;       // ブックに添付されているファイルの種類
    /// <summary>
    /// Rebuilt on every load from the Default extensions in [Content_Types].xml. Each known image
    /// extension ORs in its own bit, and "bin" ORs in 0x4000, plus 0x8000 when its content type is
    /// exactly the VBA project type.
    /// </summary>
    internal uint validContentTypeFlags=0;   // コンテンツ・タイプス
    /// <summary>
    /// Filled in GetElementData with one color per ST_SchemeColorVal index before the theme is
    /// imported. GetThemeSchemeColor reads it, or falls back to the static defaults while it is
    /// still null.
    /// </summary>
    internal int[] themeSchemeColorVal = null;       // 86 一般カラー名
    /// <summary>
    /// Largest worksheet.maxShapeId seen while loading sheets. CreateNewSheet passes it to
    /// SetShapeId when a copied sheet contains shapes.
    /// </summary>
    internal int maxShapeId = 0;
    /// <summary>
    /// This and maxVmlId hold the largest values found across all vmlDrawing entries at load time.
    /// </summary>
    internal int maxVmlDataNo = 0;
    internal int maxDrawingId = 0;
    internal int maxVmlId = 0;          //  vmlDrawingIdの最大値の管理
    /// <summary>
    /// Set when the workbook's conformance attribute is valid. It selects the purl.oclc.org
    /// relationship namespace instead of the transitional schemas.openxmlformats.org one, and picks
    /// the strict template variants, and it is copied onto each part's xlsxXml.
    /// </summary>
    internal bool isStrict = false;     // ExcelのSaveStrictで保存されたファイル
    internal bool isChangeName = false;     //名前にルートパスが足りなかったファイルが変更されたか

    /// <summary>
    /// 論理テーブルIDの最大値
    /// </summary>
    internal int tableId_max = -1;

    /// <summary>
    /// 画像ファイルの削除を行うかどうかのモード
    /// </summary>
    internal bool imageFileNonDeleteMode = true;   // 画像ﾌｧｲﾙの削除が必要なのかどうかの判定

    /// <summary>
    /// シート名の検索テーブル
    /// </summary>
    internal List<XlsxSheetData> searchTable = new List<XlsxSheetData>();

    /// <summary>
    /// xlsxZip
    /// </summary>
    internal XlsxZip baseXlsxZip;         // zipファイル

    /// <summary>
    /// テーマクラスが使用する名称リスト
    /// <param name="major">latin ea cs</param>
    /// <param name="minor">latin ea cs</param>
    /// <returns></returns>
    /// </summary>
    internal string[] themeMajorFontName = new string[4];
    /// <summary>
    /// Index 0 holds the latin face and index 3 a fallback East Asian face. Indices 1 and 2 start
    /// as empty strings.
    /// </summary>
    internal string[] themeMinorFontName = new string[4];

    /// <summary>
    /// コピー貼り付けの情報
    /// </summary>
    internal XlsxClipData clipData = new XlsxClipData();  // コピー貼り付けの情報(アプリケーションの起動時ミニマムで作成しては)

    /// <summary>
    /// Seeds the theme font arrays with defaults so font lookups have values even if no theme
    /// supplies them.
    /// </summary>
    public XlsxBookData()
    {
            this.themeMajorFontName[0] = "Cambria";
            this.themeMajorFontName[1] = "";
            this.themeMajorFontName[2] = "";
            this.themeMajorFontName[3] = "ＭＳ Ｐゴシック";
            this.themeMinorFontName[0] = "Calibri";
            this.themeMinorFontName[1] = "";
            this.themeMinorFontName[2] = "";
            this.themeMinorFontName[3] = "ＭＳ Ｐゴシック";
    }

    protected override void Dispose(bool disposing)
    {
      // The disposed guard makes a second Dispose call a no-op.
      if (!this.disposed)
      {
        if (disposing == true)
        {
          #region マネージリソースを解放する
          // Each sheet is disposed here. searchTable holds the same objects, so it is only cleared
          // afterwards, not disposed a second time.
          int count = this.sheetDataList.Count;
          for (int i = 0; i < count; i++)
          {
            this.sheetDataList[i].Dispose();
          }
          this.sheetDataList.Clear();
          // The lists are set to null, so any member that walks them after disposal throws
          // NullReferenceException.
          this.sheetDataList = null;
          this.searchTable.Clear();
          this.searchTable = null;
          if (this.workbook != null)
          {
            this.workbook.Dispose();
            this.workbook = null;
          }
          if (this.xlsxStyles != null)
          {
            this.xlsxStyles.Dispose();
            this.xlsxStyles = null;
          }
          if (this.contentTypes != null)
          {
            this.contentTypes.Dispose();
            this.contentTypes = null;
          }
          if (this.xlsxSharedStrings != null)
          {
            this.xlsxSharedStrings.Dispose();
            this.xlsxSharedStrings = null;
          }
          if (this.xlsxCalcChain != null)
          {
            this.xlsxCalcChain.Dispose();
            this.xlsxCalcChain = null;
          }
          if (this.xlsxCustom != null)
          {
            this.xlsxCustom.Dispose();
            this.xlsxCustom = null;
          }
          this.themeSchemeColorVal = null;
        }
        #endregion
        // The flag is set on both the finalizer path and the explicit path; on the finalizer path
        // the managed members above are left untouched.
        this.disposed = true;
      }
    }

    /// <summary>
    /// メンバーの初期化をする
    /// </summary>
    private void Init()
    {
    }

    #region パブリック メソッド
    /// <summary>
    /// シートを複写する
    /// </summary>
    /// <param name="sourceSheetName">複写元のシート名</param>
    /// <param name="newSheetName">複写先のシート名(特殊文字は使わない事)</param>
    /// <param name="insertPosition">新規に作成するシートのインデックス番号(0..)</param>
    /// <returns></returns>
    internal bool CopySheet(string sourceSheetName, string newSheetName, int insertPosition)
    {
      // Copying is CreateNewSheet with a source name. All validation, numbering and positioning
      // happen there.
      return this.CreateNewSheet(newSheetName, insertPosition, sourceSheetName);
    }

    /// <summary>
    /// 自動で新しいシート名を作成する
    /// </summary>
    /// <returns></returns>
    internal string CreateNewSheetName()
    {
      // Reads maxSheetId without incrementing it. CreateNewSheet has already incremented the
      // counter, so the default name matches the new part file: with maxSheetId 3 the counter
      // becomes 4, the part is sheet4.xml and the name is "Sheet4".
      return string.Format("Sheet{0}", this.workbook.sheets.maxSheetId);
    }

    /// <summary>
    /// シートのデータ間の情報のリンクを設定する
    /// </summary>
    /// <param name="xlsxSheetData">設定対象のシートのデータ</param>
    internal void LinkOfSheetInfo(XlsxSheetData xlsxSheetData)
    {
      // Wires the back-references from the sheet data, worksheet and sheetData objects to this
      // book. It must run after the worksheet has been parsed, because worksheet is created by
      // GetElementData.
      xlsxSheetData.xlsxBookData = this;
      xlsxSheetData.worksheet.xlsxBookData = this;
      xlsxSheetData.worksheet.xlsxSheetData = xlsxSheetData;
      // ownSheetIndex is the numeric sheetId attribute, not the list position. If the attribute
      // does not parse, TryParse leaves it at 0.
      int.TryParse(xlsxSheetData.sheet.sheetId.value, out xlsxSheetData.worksheet.ownSheetIndex);
      xlsxSheetData.worksheet.sheetData.xlsxBookData = this;
      xlsxSheetData.worksheet.sheetData.xlsxSheetData = xlsxSheetData;
    }

    /// <summary>
    /// 新規のシートを作成する
    /// </summary>
    /// <param name="newSheetName">新規に作成するシート名</param>
    /// <param name="insertPosition">新規に作成するシートのインデックス番号(0..)</param>
    /// <param name="sourceSheetName">複写元のシート名(省略した場合は複写の差が行われない)</param>
    /// <returns></returns>
    internal bool CreateNewSheet(string newSheetName, int insertPosition, string sourceSheetName)
    {
      // A null name skips both checks and later receives a generated name. A name that
      // CheckSheetName rates 0 is rejected.
      if (newSheetName != null)
      {
        // シート名の仕様チェック
        if (XlsxShared.CheckSheetName(newSheetName) == 0)
        {
          return false;
        }
        // 同一シートが存在するチェック
        if (this.SelectSheet(newSheetName) != null)
        {
          // SelectSheet compares without case, so "sheet1" is refused when "Sheet1" already
          // exists.
          return false;
        }
      }
      // 複写元のシートが存在するかチェック
      XlsxSheetData sourceSheetData = null;
      // A missing source sheet fails the copy before anything has been created.
      if (sourceSheetName != null)
      {
        sourceSheetData = this.SelectSheet(sourceSheetName);
        if (sourceSheetData == null)
        {
          return false;
        }
      }
      // 作成対象シートの初期化
      int maxSheetId = ++this.workbook.sheets.maxSheetId;
      string sheetFullName = string.Format("/xl/worksheets/sheet{0}.xml", maxSheetId);
      // Substring(4) drops the leading "/xl/", so the relationship target is
      // "worksheets/sheet4.xml", relative to the workbook part.
      CT_Relationship sheetRelationship
       = this.workbook.workbookRelationships.CreateRelationship(
          "worksheet",
          sheetFullName.Substring(4),
          isStrict ? @"http://purl.oclc.org/ooxml/officeDocument/relationships/" : @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/");
      XlsxSheetData xlsxSheetData = new XlsxSheetData();
      // The content-type override uses the absolute part name with its leading slash, while
      // AppendEntry below takes Substring(1) to get the zip entry name "xl/worksheets/sheet4.xml".
      this.contentTypes.CreateOverrideOfficedocument(sheetFullName, ".spreadsheetml.worksheet+xml");
      // lastEdited stays 0 when there is no fileVersion or it does not parse, which sends the
      // switch to the 2007 template.
      int lastEdited = 0;
      CT_fileVersion fileVersion = this.GetFileVersion();
      if (fileVersion != null && fileVersion.lastEdited != null && fileVersion.lastEdited.value != null)
      {
          int.TryParse(fileVersion.lastEdited.value, out lastEdited);
      }
      string appVersion = this.GetAppVersion();
      // The blank-sheet template follows the file's lastEdited and app version. 5 gives ver2010, 6
      // gives ver2016 when the app major version is "16" and ver2013 otherwise, and 7 gives
      // ver2019. The S variants are used when the workbook conformance attribute is valid.
      switch (lastEdited)
      {
          case 5: // 2010
              xlsxSheetData.xmlsEntry = this.AppendEntry(sheetFullName.Substring(1), null, XlsxInitial.worksheet(xlsxVersion.ver2010));
              break;
          case 6: // 2013
              switch (appVersion)
              {
                  case "16":
                      if (XlsxBaseAttr.IsValid(workbook.conformance))
                      {
                          xlsxSheetData.xmlsEntry = this.AppendEntry(sheetFullName.Substring(1), null, XlsxInitial.worksheet(xlsxVersion.ver2016S));
                      }
                      else
                      {
                          xlsxSheetData.xmlsEntry = this.AppendEntry(sheetFullName.Substring(1), null, XlsxInitial.worksheet(xlsxVersion.ver2016));
                      }
                      break;
                  // "15" deliberately falls into the default branch, so any app version other than
                  // "16", including null, uses the 2013 templates.
                  case "15":    
                      default:
                      if (XlsxBaseAttr.IsValid(workbook.conformance))
                      {
                          xlsxSheetData.xmlsEntry = this.AppendEntry(sheetFullName.Substring(1), null, XlsxInitial.worksheet(xlsxVersion.ver2013S));
                      }
                      else
                      {
                          xlsxSheetData.xmlsEntry = this.AppendEntry(sheetFullName.Substring(1), null, XlsxInitial.worksheet(xlsxVersion.ver2013));
                      }
                      break;
              }
              break;
          case 7: // 2019
              if (XlsxBaseAttr.IsValid(workbook.conformance))
              {
                  xlsxSheetData.xmlsEntry = this.AppendEntry(sheetFullName.Substring(1), null, XlsxInitial.worksheet(xlsxVersion.ver2019S));
              }
              else
              {
                  xlsxSheetData.xmlsEntry = this.AppendEntry(sheetFullName.Substring(1), null, XlsxInitial.worksheet(xlsxVersion.ver2019));
              }
              break;
          default:
              xlsxSheetData.xmlsEntry = this.AppendEntry(sheetFullName.Substring(1), null, XlsxInitial.worksheet(xlsxVersion.ver2007));
              break;
      }
      xlsxSheetData.xmlsEntry.xlsxXml.isStrict = this.isStrict;
      // The node is placed into mainNodeList further down, at the requested position, together
      // with the sheet data.
      CT_sheet sheet = this.workbook.sheets.CreateSheet(false);
      xlsxSheetData.sheet = sheet;
      xlsxSheetData.myOwnRelationship = sheetRelationship;
      // The sheet's r:id points at the relationship created above. This is how GetElementData and
      // DeleteSheet find the sheet's part again.
      sheet.r_id.value = sheetRelationship.Id.value;
      sheet.internalSheetId = this.workbook.sheets.maxSheetId;
      sheet.sheetId.value = sheet.internalSheetId.ToString();
      sheet.name.value = newSheetName;
      // An empty or null name is replaced by "Sheet" plus the current maxSheetId.
      if (string.IsNullOrEmpty(sheet.name.value))
      {
        sheet.name.value = this.CreateNewSheetName();
      }
      // シートの複写の場合はデータのコピーを行う
      if (xlsxSheetData.xmlsEntry != null)
      {
        if (sourceSheetData != null)
        {
          // The source is first written out to its temporary file, then a fresh reader is opened
          // on that file, so the copy parses the source's current, unsaved edits.
          sourceSheetData.SetElementData(sourceSheetData.xmlsEntry);
          XmlReaderSettings settings = new XmlReaderSettings();
          settings.IgnoreComments = true;
          settings.IgnoreProcessingInstructions = true;
          sourceSheetData.xmlsEntry.xlsxXml.reader =
            XmlReader.Create(
                sourceSheetData.xmlsEntry.xlsxXml.temporaryFile.GetFileName(),
                settings);
          sourceSheetData.xmlsEntry.xlsxXml.Attach();
          sourceSheetData.xmlsEntry.xlsxXml.namespaceURI = sourceSheetData.xmlsEntry.xlsxXml.reader.NamespaceURI;
          // The source drawing part also gets a new reader, because the copy's parse also reads
          // the drawing data.
          if (sourceSheetData.xlsxDrawing != null)
          {
            sourceSheetData.xlsxDrawing.xmlsEntry.xlsxXml.reader =
              XmlReader.Create(sourceSheetData.xlsxDrawing.xmlsEntry.xlsxXml.temporaryFile.GetFileName());
            sourceSheetData.xlsxDrawing.xmlsEntry.xlsxXml.Attach();
            sourceSheetData.xlsxDrawing.xmlsEntry.xlsxXml.namespaceURI = sourceSheetData.xlsxDrawing.xmlsEntry.xlsxXml.reader.NamespaceURI;
          }
          //　複写先ﾃﾞｰﾀを設定する
          xlsxSheetData.GetElementData(sourceSheetData.xmlsEntry);
          // シートの表示状態をコピーする
          if (sourceSheetData.sheet.state != null)
          {
            xlsxSheetData.sheet.state.value = sourceSheetData.sheet.state.value;
          }
          // 複写元のファイルの参照を外す
          if (sourceSheetData.xmlsEntry.xlsxXml.temporaryFile != null)
          {
            sourceSheetData.xmlsEntry.xlsxXml.temporaryFile.Dispose();
          }
          // 複写元の一時ファイルを複写先に貼り付ける
          sourceSheetData.xmlsEntry.xlsxXml.CopyTo(ref xlsxSheetData.xmlsEntry.xlsxXml);
          // 一時ファイルの名前を設定する
          xlsxSheetData.xmlsEntry.temporaryPath = sourceSheetData.xmlsEntry.temporaryPath;
          // CT_sheetDataのセル情報に複製先のIDを設定する
          if (xlsxSheetData.worksheet.maxShapeId != 0)
                {
                    xlsxSheetData.worksheet.sheetData.SetShapeId(this.maxShapeId);
                }
          // 対応シートのデータ間の情報のリンクを設定する
          this.LinkOfSheetInfo(xlsxSheetData);
          // 新規作成扱いにする
          xlsxSheetData.worksheet.SetModify();
          // タブの選択状態を設定する
          xlsxSheetData.SetTabSelected(false);
        }else
        {
          // エレメントデータを取り込んで使える様にしておく
          xlsxSheetData.GetElementData(xlsxSheetData.xmlsEntry);
          //　新規作成扱いにする
          xlsxSheetData.worksheet.SetModify();
          // 対応シートのデータ間の情報のリンクを設定する
          this.LinkOfSheetInfo(xlsxSheetData);
        }
      }
      // The cached name is the key that ChildCompare uses for searchTable.
      xlsxSheetData.name = xlsxSheetData.sheet.name.value;
      // SortedAddChild keeps searchTable ordered by name without case, which SelectSheet's binary
      // search depends on.
      this.SortedAddChild(xlsxSheetData, this.searchTable);
      // 挿入位置の指定があるかチェック
      if (0 <= insertPosition && insertPosition < this.sheetDataList.Count)
      {
        this.sheetDataList.Insert(insertPosition, xlsxSheetData);
        this.workbook.sheets.mainNodeList.Insert(insertPosition, sheet);
        // 既に登録されている定義名の管理テーブルの再構築する
        if (this.workbook.definedNames != null)
        {
          // Defined names scoped by sheet position are shifted by one sheet from the insertion
          // point onward.
          this.workbook.definedNames.InsertSheet(insertPosition, 1);
        }
        // アクティブシートの変更処理
        int activeSheetNo = this.GetActiveSheet();
        if (activeSheetNo > 0 && insertPosition <= activeSheetNo)
        {
          this.SetActiveSheet(++activeSheetNo);
        }
        // 最初に表示するシートの変更処理
        int firstSheetNo = this.GetFirstSheet();
        if (firstSheetNo > 0 && insertPosition <= firstSheetNo)
        {
          this.SetFirstSheet(++firstSheetNo);
        }
      }
      else
      {
        this.sheetDataList.Add(xlsxSheetData);
        this.workbook.sheets.mainNodeList.Add(sheet);
      }
      // シートの複写の場合は追加コピーを行う
      if (xlsxSheetData.xmlsEntry != null && sourceSheetData != null)
      {
        // リレーション情報がある場合はリレーション情報の複写を行う
        if (sourceSheetData.sheetRelationships != null)
        {
            // The relationship targets are duplicated first. After that, the source's drawing and
            // rels temporary files are released and the rels xml state is moved to the copy.
            xlsxSheetData.CopyRelationFile(sourceSheetData);
          // 描画情報がある場合は複写に先に参照を開放する
          if (sourceSheetData.xlsxDrawing != null && sourceSheetData.xlsxDrawing.xmlsEntry != null && sourceSheetData.xlsxDrawing.xmlsEntry.xlsxXml.temporaryFile != null)
          {
            sourceSheetData.xlsxDrawing.xmlsEntry.xlsxXml.temporaryFile.Dispose();
          }
          // リレーションの参照を開放する
          if (sourceSheetData.relsXmlsEntry != null && sourceSheetData.relsXmlsEntry.xlsxXml.temporaryFile != null)
          {
            sourceSheetData.relsXmlsEntry.xlsxXml.temporaryFile.Dispose();
          }
          // リレーション情報をコピーする
          sourceSheetData.relsXmlsEntry.xlsxXml.CopyTo(ref xlsxSheetData.relsXmlsEntry.xlsxXml);
          xlsxSheetData.relsXmlsEntry.temporaryPath = sourceSheetData.relsXmlsEntry.temporaryPath;
        }
        // 計算チェーンの複製
        this.CalcChainSheetCopy(xlsxSheetData.worksheet, sourceSheetData.worksheet.ownSheetIndex);
        // 定義名の複製
        this.DefinedNameSheetCopy(sourceSheetData.name, insertPosition);

        // 常駐の変数名を複製する(sheetColorプロパティ対策)
        sourceSheetData.varName.CopyTo(ref xlsxSheetData.varName);
        // Each copied variable name that points at a text body inside the source drawing is
        // re-pointed at the text body in the same draw-value slot of the copy. This relies on the
        // copy's draw values being in the same order as the source's.
        int varVarNameCount = sourceSheetData.varName.searchTable.Count;
        int drawValueCount = sourceSheetData.GetDrawCount();
        for (int variableNameNo = 0; variableNameNo < varVarNameCount; variableNameNo = variableNameNo + 1)
        {
            XlsxVarNameDef varNameDef = sourceSheetData.varName.searchTable[variableNameNo];
            if (varNameDef.txBody != null)
            {
                // The field is cleared first, so a text body with no match in the source's draw
                // values stays null in the copy rather than pointing into the source sheet.
                xlsxSheetData.varName.searchTable[variableNameNo].txBody = null;
                for (int drawValueNo = 0; drawValueNo < drawValueCount; drawValueNo = drawValueNo + 1)
                {
                    XlsxDrawValue sourceDrawValue = sourceSheetData.GetDrawValue(drawValueNo);
                    if (sourceDrawValue != null && object.ReferenceEquals(sourceDrawValue.txBody_DontTouch, varNameDef.txBody))
                    {
                        XlsxDrawValue tagetDrawValue = xlsxSheetData.GetDrawValue(drawValueNo);
                        xlsxSheetData.varName.searchTable[variableNameNo].txBody = tagetDrawValue.txBody_DontTouch;
                        break;
                    }
                }
            }
        }
      }
      // 対象ブックのシートをコピーからシートを作成した場合は属性「activeTab」が変更されていた場合にエクセルで開くとエラーになるのでブックの保存時に変更する
      this.workbook.sheets.SetModify();
      return true;
    }

    /// <summary>
    /// 新しい文字列管理を作成する
    /// </summary>
    /// <returns></returns>
    internal bool CreateNewSharedStrings()
    {
      // Registers the workbook relationship and the content-type override, then appends a template
      // entry and parses it. The strict or transitional namespace follows isStrict.
      this.workbook.workbookRelationships.CreateRelationship(
        "sharedStrings",
        "sharedStrings.xml",
        isStrict ? @"http://purl.oclc.org/ooxml/officeDocument/relationships/" : @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/");
      this.xlsxSharedStrings = new XlsxSharedStrings();
      this.contentTypes.CreateOverrideOfficedocument(
        "/xl/sharedStrings.xml",
        ".spreadsheetml.sharedStrings+xml");
      this.xlsxSharedStrings.xmlsEntry = this.AppendEntry("xl/sharedStrings.xml", null, isStrict ? XlsxInitial.sharedString_S : XlsxInitial.sharedString);
      this.xlsxSharedStrings.xmlsEntry.xlsxXml.isStrict = isStrict;
      if (this.xlsxSharedStrings.xmlsEntry != null)
      {
        this.xlsxSharedStrings.GetElementData(this.xlsxSharedStrings.xmlsEntry.xlsxXml.reader);
      }
      // The table is marked valid and modified so that SetElementData writes it, even while it
      // holds no strings.
      this.xlsxSharedStrings.sst.sst.isValid = true;
      this.xlsxSharedStrings.sst.modify = true;
      return true;
    }

    /// <summary>
    /// 新しい計算チェーンを作成する
    /// </summary>
    /// <returns></returns>
    internal bool CreateNewCalcChain()
    {
      // The part is named sharedCalcs.xml. On reload, GetElementData recognises it by the
      // calcChain relationship type, not by the file name.
      CT_Relationship ownRelationship = workbook.workbookRelationships.CreateRelationship(
        "calcChain",
        "sharedCalcs.xml",
        isStrict ? @"http://purl.oclc.org/ooxml/officeDocument/relationships/" : @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/");
      this.xlsxCalcChain = new XlsxCalcChain();
      this.contentTypes.CreateOverrideOfficedocument(
        "/xl/sharedCalcs.xml",
        ".spreadsheetml.calcChain+xml");
      // The relationship is kept so that SetElementData can remove it, together with the part and
      // its override, when the chain ends up empty.
      this.xlsxCalcChain.ownRelationship = ownRelationship;
      this.xlsxCalcChain.xmlsEntry = this.AppendEntry("xl/sharedCalcs.xml", null, isStrict ? XlsxInitial.calcChain_S : XlsxInitial.calcChain);
      this.xlsxCalcChain.xmlsEntry.xlsxXml.isStrict = isStrict;
      if (this.xlsxCalcChain.xmlsEntry != null)
      {
        this.xlsxCalcChain.GetElementData(this.xlsxCalcChain.xmlsEntry.xlsxXml.reader);
      }
      return true;
    }

    /// <summary>
    /// 新しいスタイル管理を作成する
    /// </summary>
    /// <returns></returns>
    internal bool CreateNewStyles()
    {
      this.workbook.workbookRelationships.CreateRelationship(
        "styles",
        "styles.xml",
        isStrict ? @"http://purl.oclc.org/ooxml/officeDocument/relationships/" : @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/");
      this.xlsxStyles = new XlsxStyles();
      // The override may already exist, because GetElementData adds one for /xl/styles.xml when
      // [Content_Types].xml was empty. It is only created when the search returns a negative
      // index.
      int idx = -1;
      this.contentTypes.SearchOverrideName("/xl/styles.xml", ref idx);
      if (idx < 0)
      {
        this.contentTypes.CreateOverrideOfficedocument(
          "/xl/styles.xml",
          ".spreadsheetml.styles+xml");
      }
      int lastEdited = 0;
      CT_fileVersion fileVersion = this.GetFileVersion();
      if (fileVersion != null && fileVersion.lastEdited != null && fileVersion.lastEdited.value != null)
      {
          int.TryParse(fileVersion.lastEdited.value, out lastEdited);
      }
      string appVersion = this.GetAppVersion();
      // The template choice mirrors CreateNewSheet, except that the strict variant depends on
      // isStrict rather than on the conformance attribute. 5 and the default case use non-strict
      // templates whatever isStrict is.
      switch (lastEdited)
      {
          case 5:  // 2010
              this.xlsxStyles.xmlsEntry = this.AppendEntry("xl/styles.xml", null, XlsxInitial.styles(xlsxVersion.ver2010));
              break;
          case 6:  // 2013
              switch (appVersion)
              {
                  case "16":
                      this.xlsxStyles.xmlsEntry =  this.AppendEntry("xl/styles.xml", null, isStrict ? XlsxInitial.styles(xlsxVersion.ver2016S) : XlsxInitial.styles(xlsxVersion.ver2016));
                      break;
                  case "15":
                  default:
                      this.xlsxStyles.xmlsEntry =  this.AppendEntry("xl/styles.xml", null, isStrict ? XlsxInitial.styles(xlsxVersion.ver2013S) : XlsxInitial.styles(xlsxVersion.ver2013));
                      break;
              }
              break;
          case 7:    // 2019(予測)
              this.xlsxStyles.xmlsEntry =  this.AppendEntry("xl/styles.xml", null, isStrict ? XlsxInitial.styles(xlsxVersion.ver2019S) : XlsxInitial.styles(xlsxVersion.ver2019));
              break;
          default:
              this.xlsxStyles.xmlsEntry = this.AppendEntry("xl/styles.xml", null, XlsxInitial.styles(xlsxVersion.ver2007));
              break;
      }
      this.xlsxStyles.xmlsEntry.xlsxXml.isStrict = isStrict;
      if (this.xlsxStyles.xmlsEntry != null)
      {
        // Parsing the template gives an initial styleSheet, so GetXf and the other style getters
        // have collections to index.
        this.xlsxStyles.GetElementData(this.xlsxStyles.xmlsEntry.xlsxXml.reader, isStrict);
      }
      return true;
    }

    /// <summary>
    /// XLSXファイルからデータを取り込む
    /// <param name="xlsxZip">XLSXファイル(ZIPファイル)を読み込む為のクラス</param>
    /// </summary>
    /// <returns></returns>
    internal bool GetElementData(XlsxZip xlsxZip)
    {
      // The default overload clears every loaded sheet's variable names after the sheets are
      // parsed.
      return this.GetElementData(xlsxZip, true);
    }

    /// <summary>
    /// XLSXファイルからデータを取り込む
    /// <param name="xlsxZip">XLSXファイル(ZIPファイル)を読み込む為のクラス</param>
    /// <param name="clearVarnameFlg">位置をクリアするかどうかのオプション</param>
    /// </summary>
    /// <returns></returns>
    internal bool GetElementData(XlsxZip xlsxZip, bool clearVarnameFlg)
    {
      // Only [Content_Types].xml, _rels/.rels and xl/workbook.xml are required, and a missing one
      // returns false immediately. The core, app and theme parts are optional.
      XlsxBookData bookData = this;
      bookData.xmlContent_Types = xlsxZip.Search(null, "[Content_Types].xml");
      if (this.xmlContent_Types == null)
      {
        return false;
      }
      bookData.xmlRels = xlsxZip.Search(null, "_rels/.rels");
      if (this.xmlRels == null)
      {
        return false;
      }
      this.xmlCore = xlsxZip.Search(null, "docProps/core.xml");
      this.xmlApp = xlsxZip.Search(null, "docProps/app.xml");
      bookData.xmlWorkbook = xlsxZip.Search(null, "xl/workbook.xml");
      if (bookData.xmlWorkbook == null)
      {
        return false;
      }
      this.xmlTheme = xlsxZip.Search(null, "xl/theme/theme1.xml");
      // baseXlsxZip must be set before LoadRelationships, because SearchEntry and AppendEntry go
      // through it.
      this.baseXlsxZip = xlsxZip;
      this.validContentTypeFlags = 0;
      int count = 0;
      int i;
      if (this.xmlContent_Types != null)
      {
        this.contentTypes = new CT_Types(this.xmlContent_Types.xlsxXml.reader, null);
        // A content-types part with no children is filled with the standard defaults and overrides
        // for the rels, xml, core, app, workbook, styles and theme parts.
        if (this.contentTypes.GetMainChildCount() == 0)
        {
          this.contentTypes.CreateDefault("rels", "application/vnd.openxmlformats-package.relationships+xml", false);
          this.contentTypes.CreateDefault("xml", "application/xml", false);
          this.contentTypes.CreateOverride("/docProps/core.xml", "application/vnd.openxmlformats-package.core-properties+xml");
          this.contentTypes.CreateOverrideOfficedocument("/docProps/app.xml", ".extended-properties+xml");
          this.contentTypes.CreateOverrideOfficedocument("/xl/workbook.xml", ".spreadsheetml.sheet.main+xml");
          this.contentTypes.CreateOverrideOfficedocument("/xl/styles.xml", ".spreadsheetml.styles+xml");
          this.contentTypes.CreateOverrideOfficedocument("/xl/theme/theme1.xml", ".theme+xml");
        }
        // For example, Defaults for png and for bin with the VBA project content type give 0x04 |
        // 0x4000 | 0x8000 = 0xC004.
        count = this.contentTypes.childNodeList.Count;
        for (i = 0; i < count; ++i)
        {
          XlsxBase xlsxBase = this.contentTypes.childNodeList[i];
          CT_Default contentTypeDefault = (CT_Default)xlsxBase.customClass;
          if (XlsxBaseAttr.IsValid(contentTypeDefault.extension))
          {
            string extension = contentTypeDefault.extension.value;
            switch (extension)
            {
              case "jpeg":
                this.validContentTypeFlags |= 0x01;
                break;
              case "gif":
                this.validContentTypeFlags |= 0x02;
                break;
              case "emf":
                this.validContentTypeFlags |= 0x10;
                break;
              case "wmf":
                this.validContentTypeFlags |= 0x08;
                break;
              case "tiff":
                this.validContentTypeFlags |= 0x20;
                break;
              case "png":
                this.validContentTypeFlags |= 0x04;
                break;
              case "bin":
                this.validContentTypeFlags |= 0x4000;
                if (string.Compare(contentTypeDefault.contentType.value, "application/vnd.ms-office.vbaProject") == 0)
                {
                  this.validContentTypeFlags |= 0x8000;
                }
                break;
            }
          }
        }
      }
      if (this.xmlApp != null)
      {
        // Without app.xml, app stays null and GetAppVersion returns null. The version switches
        // then fall to their default branches.
        this.app = new CT_app(this.xmlApp.xlsxXml.reader, null);
      }
      this.workbook = new CT_workbook(xmlWorkbook.xlsxXml.reader, null);
      // Strict mode is decided here, before any template or relationship namespace is chosen
      // below.
      if (XlsxBaseAttr.IsValid(this.workbook.conformance))
      {
        this.isStrict = true;
      }
      this.workbook.xlsxBookData = this;
      count = this.workbook.sheets.GetMainChildCount();
      if (this.workbook.definedNames != null)
      {
        this.validEntryFlags |= 0x100;
      }
      // ワークシート数分XlsxSheetDataを作る
      for (i = 0; i < count; ++i)
      {
        XlsxSheetData sheetData = new XlsxSheetData();
        this.sheetDataList.Add(sheetData);
      }
      // テーマファイルがない場合はxlsxVersionのテーマファイルを追加する
      if (this.xmlTheme == null)
      {
        int lastEdited = 0;
        CT_fileVersion fileVersion = this.GetFileVersion();
        if (fileVersion != null && fileVersion.lastEdited != null && fileVersion.lastEdited.value != null)
        {
            int.TryParse(fileVersion.lastEdited.value, out lastEdited);
        }
        string appVersion = this.GetAppVersion();
        switch (lastEdited)
        {
          case 5:
            this.xmlTheme = xlsxZip.AppendXmlsEntry("xl/theme/theme1.xml", null, XlsxInitial.theme(xlsxVersion.ver2010), true);
            break;
          case 6:
            switch (appVersion)
            {
              case "16":
                if (this.isStrict)
                {
                  this.xmlTheme = xlsxZip.AppendXmlsEntry("xl/theme/theme1.xml", null, XlsxInitial.theme(xlsxVersion.ver2016S), true);
                }
                else
                {
                  this.xmlTheme = xlsxZip.AppendXmlsEntry("xl/theme/theme1.xml", null, XlsxInitial.theme(xlsxVersion.ver2016), true);
                }
                break;
              default:          // 15含む
                if (this.isStrict)
                {
                  this.xmlTheme = xlsxZip.AppendXmlsEntry("xl/theme/theme1.xml", null, XlsxInitial.theme(xlsxVersion.ver2013S), true);
                }
                else
                {
                  this.xmlTheme = xlsxZip.AppendXmlsEntry("xl/theme/theme1.xml", null, XlsxInitial.theme(xlsxVersion.ver2013), true);
                }
                break;
            }
            break;
          case 7:    // 2019
              if (this.isStrict)
              {
                  this.xmlTheme = xlsxZip.AppendXmlsEntry("xl/theme/theme1.xml", null, XlsxInitial.theme(xlsxVersion.ver2019S), true);
              }
              else
              {
                  this.xmlTheme = xlsxZip.AppendXmlsEntry("xl/theme/theme1.xml", null, XlsxInitial.theme(xlsxVersion.ver2019), true);
              }
              break;
          default:
            this.xmlTheme = xlsxZip.AppendXmlsEntry("xl/theme/theme1.xml", null, XlsxInitial.theme(xlsxVersion.ver2007), true);
            break;
        }
      }
      // 一般カラー名からカラーコードを得られるように初期化しておく
      count = ST_SchemeColorVal.GetCount();
      themeSchemeColorVal = new int[count];
      for (i = 0; i < count; ++i)
      {
        this.themeSchemeColorVal[i] = ST_SchemeColorVal.GetColorFromIndex(i);
      }
      // テーマファイルを即時処理する
      DirectImportTheme directImportTheme = new DirectImportTheme();
      directImportTheme.ImportTheme(this.xmlTheme.xlsxXml.reader, this);
      // Without xl/_rels/workbook.xml.rels the whole load fails.
      if (LoadRelationships() == false)
      {
        return false;
      }
      // マスターパーツ(Entry)ファイルを取り込む
      int relationLength = this.isStrict ? @"http://purl.oclc.org/ooxml/officeDocument/relationships/".Length: @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/".Length;
      count = this.workbook.workbookRelationships.GetMainChildCount();
      XmlsEntry entry = null;
      for (i = 0; i < count; ++i)
      {
        CT_Relationship rel = (CT_Relationship)this.workbook.workbookRelationships.mainNodeList[i];
        // A Type must be longer than the prefix and must start with it, compared without case. The
        // remainder, such as "worksheet", chooses the part handler.
        if (rel.Type.value.Length >= relationLength + 1)
        {
          if (string.Compare(rel.Type.value, 0, this.isStrict ? @"http://purl.oclc.org/ooxml/officeDocument/relationships/" : @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/", 0, relationLength, true) == 0)
          {
            string relType = rel.Type.value.Substring(relationLength);
            if (string.Compare(relType, "calcChain") == 0)
            {
              // Targets are relative to the workbook part, so they are looked up with the "xl/"
              // prefix.
              entry = xlsxZip.Search("xl/", rel.Target.value);
              if (entry != null)
              {
                // リーダー作成準備
                if (entry.xlsxXml.reader != null)
                {
                  this.xlsxCalcChain = new XlsxCalcChain(entry.xlsxXml.reader);
                  this.xlsxCalcChain.xmlsEntry = entry;
                  this.xlsxCalcChain.ownRelationship = rel;
                }
                entry.xlsxXml.isStrict = this.isStrict;
              }
            }
            // スタイルの場合は、メンバーの管理を作成する
            if (string.Compare(relType, "styles") == 0)
            {
              entry = xlsxZip.Search("xl/", rel.Target.value);
              if (entry != null)
              {
                this.xlsxStyles = new XlsxStyles(entry.xlsxXml.reader, this.isStrict);
                this.xlsxStyles.xmlsEntry = entry;
                this.xlsxStyles.myOwnRelationship = rel;
                entry.xlsxXml.isStrict = this.isStrict;
              }
            } else if (string.Compare(relType, "sharedStrings") == 0)
            {
              entry = xlsxZip.Search("xl/", rel.Target.value);
              if (entry != null)
              {
                if (entry.xlsxXml.reader != null)
                {
                  this.xlsxSharedStrings = new XlsxSharedStrings(entry.xlsxXml.reader);
                  this.xlsxSharedStrings.sst.sst.isValid = true;
                  this.xlsxSharedStrings.sst.modify = true;
                  this.xlsxSharedStrings.xmlsEntry = entry;
                  this.xlsxSharedStrings.myOwnRelationship = rel;
                }
                entry.xlsxXml.isStrict = this.isStrict;
              }
            } else if (string.Compare(relType, "worksheet") == 0)
            {
              entry = xlsxZip.Search("xl/", rel.Target.value);
              if (entry != null)
              {
                int id = -1;
                // SelectId maps the relationship id to a position among the workbook's sheet
                // nodes. A position outside sheetDataList aborts the entire load with false.
                CT_sheet sheet = this.workbook.sheets.SelectId(rel.Id.value, ref id);
                if (id < 0 || id >= this.sheetDataList.Count)
                {
                  return false;
                }
                XlsxSheetData sheetData = this.sheetDataList[id];
                sheetData.sheet = sheet;
                sheetData.xmlsEntry = entry;
                sheetData.myOwnRelationship = rel;
                sheetData.GetElementData(entry);
                // maxShapeId becomes the largest value across all loaded sheets.
                if (this.maxShapeId < sheetData.worksheet.maxShapeId)
                {
                  this.maxShapeId = sheetData.worksheet.maxShapeId;
                }
                sheetData.xlsxBookData = this;
                sheetData.worksheet.xlsxBookData = this;
                sheetData.worksheet.xlsxSheetData = sheetData;
                int.TryParse(sheetData.sheet.sheetId.value, out sheetData.worksheet.ownSheetIndex);
                int sheetNo = 0;
                // Substring(3) drops the first three characters of the r:id, so "rId7" gives 7.
                // Any other form that does not parse leaves sheetNo at 0.
                int.TryParse(sheetData.sheet.r_id.value.Substring(3), out sheetNo);
                sheetData.LoadRelationships(sheetNo);
                sheetData.name = sheetData.sheet.name.value;
                this.SortedAddChild(sheetData, this.searchTable);
                // Every loaded worksheet is marked modified, so each one is rewritten by
                // SetElementData.
                sheetData.worksheet.modify = true;
                entry.xlsxXml.isStrict = this.isStrict;
              }
            }
          }
        }
      }
      // 各シートの変数名を再取り込み(sheetColor対策)
      if (clearVarnameFlg)
      {
      count = this.sheetDataList.Count;
      for (i = 0; i < count; i++)
      {
        XlsxSheetData sheetData = this.sheetDataList[i];
        if (sheetData.worksheet != null)
        {
            sheetData.ClearVarName();
        }
      }
      }
      // 定義名の解析
      count = this.GetDefinedNameCount();
      for (i = 0; i < count; i++)
      {
        CT_definedName definedName = this.GetDefinedName(i);
        if (definedName != null)
        {
          definedName.formulaCtrl.AnalysString(definedName.nodeValue, null, this);
        }
      }
      // custom.xmlの取り込み　（新規管理の対象外の為に属性lp:version='2.0.0'を埋め込む程度）
      entry = xlsxZip.Search(null, "docProps/custom.xml");
      if (entry != null)
      {
        entry.xlsxXml.isStrict = this.isStrict;
        this.xlsxCustom = new XlsxCustom(entry.xlsxXml.reader);
        this.xlsxCustom.xmlsEntry = entry;
      }
      // vmlファイル(VBA起動ボタン定義ファイル)のIDの最大値を取得
      for (i = 0; i < xlsxZip.xmlsEntry.Count; i++)
      {
        if (xlsxZip.xmlsEntry[i].fileName.IndexOf("vmlDrawing") >= 0)
        {
          entry = xlsxZip.xmlsEntry[i];
          CT_xml xmlFile = new CT_xml(entry.xlsxXml.reader, null);
          if (this.maxVmlDataNo < xmlFile.vmlDataNo)
          {
            this.maxVmlDataNo = xmlFile.vmlDataNo;
          }
          if (this.maxVmlId < xmlFile.maxVmlId)
          {
            this.maxVmlId = xmlFile.maxVmlId;
          }
          entry.xlsxXml.isStrict = this.isStrict;
        }
        if (xlsxZip.xmlsEntry[i].fullName.IndexOf("xl/charts/") >= 0)  // グラフオブジェクト
        {
          entry = xlsxZip.xmlsEntry[i];
          entry.xlsxXml.isStrict = this.isStrict;
        }
      }
      return true;
    }

    /// <summary>
    /// XLSXファイルに保存できるようにデータを設定する
    /// </summary>
    /// <returns></returns>
    internal bool SetElementData()
    {
      // Writes the parts in order: workbook, sheets, styles, shared strings, calc chain, content
      // types, workbook relationships, custom. Content types and relationships come after the calc
      // chain because that step may remove an override and a relationship. The first failure
      // returns false and leaves the later parts unwritten.
      if (this.xmlWorkbook == null)
      {
        return false;
      }
      if (this.workbook.sheets != null && !this.workbook.SetElementData(this.xmlWorkbook, this.xmlWorkbook.xlsxXml, this.xmlWorkbook.xlsxXml.namespaceURI))
      {
        return false;
      }
      if (this.workbook.sheets != null)
      {
        for (int i = 0; i < this.sheetDataList.Count; ++i)
        {
          XlsxSheetData sheetData = this.sheetDataList[i];
          // Placeholders without a worksheet or an entry are skipped.
          if (sheetData != null && sheetData.worksheet != null && sheetData.xmlsEntry != null)
          {
            if (!sheetData.SetElementData(sheetData.xmlsEntry))
            {
              return false;
            }
          }
        }
      }
      if (this.xlsxStyles != null)
      {
        if (!this.xlsxStyles.SetElementData(this.xlsxStyles.xmlsEntry, this.xlsxStyles.xmlsEntry.xlsxXml, this.xlsxStyles.xmlsEntry.xlsxXml.namespaceURI))
        {
          return false;
        }
      }
      if (this.xlsxSharedStrings != null && this.xlsxSharedStrings.xmlsEntry != null)
      {
        if (!this.xlsxSharedStrings.SetElementData(this.xlsxSharedStrings.xmlsEntry, this.xlsxSharedStrings.xmlsEntry.xlsxXml, this.xlsxSharedStrings.xmlsEntry.xlsxXml.namespaceURI))
        {
          return false;
        }
      }
      if (this.xlsxCalcChain != null)
      {
        // A modified chain with no remaining entries is dropped entirely: its override, zip entry
        // and workbook relationship are removed. Its xmlsEntry is set to null so that a later save
        // skips it.
        if (this.xlsxCalcChain.xmlsEntry != null && this.xlsxCalcChain.calcChain.modify && this.xlsxCalcChain.calcChain.searchTable.Count == 0)
        {
          RemoveOverride(this.xlsxCalcChain.xmlsEntry.fullName);
          baseXlsxZip.Remove(this.xlsxCalcChain.xmlsEntry);
          this.workbook.workbookRelationships.RemoveChild(this.xlsxCalcChain.ownRelationship);
          this.xlsxCalcChain.xmlsEntry = null;
        }
        else if (this.xlsxCalcChain.xmlsEntry != null)
        {
          if (!this.xlsxCalcChain.SetElementData(this.xlsxCalcChain.xmlsEntry, this.xlsxCalcChain.xmlsEntry.xlsxXml, this.xlsxCalcChain.xmlsEntry.xlsxXml.namespaceURI))
          {
            return false;
          }
        }
      }
      if (this.contentTypes != null)
      {
        if (!this.contentTypes.SetElementData(this.xmlContent_Types, this.xmlContent_Types.xlsxXml, this.xmlContent_Types.xlsxXml.namespaceURI))
        {
          return false;
        }
      }
      if (this.workbook.workbookRelationships != null)
      {
        // xmlRelsWorkbook is set by LoadRelationships, so this step expects a completed load.
        if (!this.workbook.workbookRelationships.SetElementData(this.xmlRelsWorkbook, this.xmlRelsWorkbook.xlsxXml, this.xmlRelsWorkbook.xlsxXml.namespaceURI))
        {
          return false;
        }
      }
      if (this.xlsxCustom != null)
      {
        if (!this.xlsxCustom.SetElementData(this.xlsxCustom.xmlsEntry, this.xlsxCustom.xmlsEntry.xlsxXml, this.xlsxCustom.xmlsEntry.xlsxXml.namespaceURI))
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// ブックに添付されているリレーションを確保する
    /// </summary>
    /// <returns></returns>
    internal bool LoadRelationships()
    {
      // Reads the workbook relationships into workbook.workbookRelationships. If the file has
      // none, theme and styles relationships are added with full type URIs through the
      // two-argument overload.
      this.xmlRelsWorkbook = SearchEntry(null, "xl/_rels/workbook.xml.rels");
      if (this.xmlRelsWorkbook == null)
      {
        return false;
      }
      this.workbook.workbookRelationships = new CT_Relationships(this.xmlRelsWorkbook.xlsxXml.reader, null);
      if (this.workbook.workbookRelationships.GetMainChildCount() == 0)
      {
        this.workbook.workbookRelationships.CreateRelationship(
          (isStrict ? @"http://purl.oclc.org/ooxml/officeDocument/relationships/theme" : @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/theme"), "theme/theme1.xml");
        this.workbook.workbookRelationships.CreateRelationship(
          (isStrict ? @"http://purl.oclc.org/ooxml/officeDocument/relationships/styles" : @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles"), "styles.xml");
      }

      return true;
    }

    /// <summary>
    /// Maps a scheme color name to its index and returns the loaded theme value. Before
    /// GetElementData has filled the table, it returns the static default for that index.
    /// </summary>
    internal int GetThemeSchemeColor(string schemeColorName)
    {
      int idx = ST_SchemeColorVal.GetIndex(schemeColorName);
      if (this.themeSchemeColorVal == null)
      {
        return ST_SchemeColorVal.GetColorFromIndex(idx);
      }
      return this.themeSchemeColorVal[idx];
    }

    /// <summary>
    /// Removes the chain entries of one sheet that fall inside the rectangle (sx,sy)-(ex,ey), while
    /// the formulas themselves stay in the cells.
    /// </summary>
    internal bool CalcChainClear(CT_worksheet worksheet, int sx, int sy, int ex, int ey)
    {
      if (this.xlsxCalcChain == null)
      {
        return true;
      }
      // Called with zeros and a null cell, SearchCalcChain makes sure the chain exists and is
      // bound to its formula cells before searchTable is read.
      this.SearchCalcChain(0, 0, 0, false, null);
      int count = this.xlsxCalcChain.calcChain.searchTable.Count;
      if (count < 1)
      {
        return true;
      }
      int worksheetNo = worksheet.ownSheetIndex;
      CT_c2 key = new CT_c2();
      key.rx = sx;
      key.ry = sy;
      key.internali = worksheetNo;
      // The key (sheet, sx, sy) positions the scan at the first candidate entry. The loop stops at
      // another sheet or at a row below ey, which relies on searchTable being ordered by sheet and
      // then by row.
      int entryNo = this.xlsxCalcChain.calcChain.BinarySearch(key, SearchMode.FindOfStartPos, this.xlsxCalcChain.calcChain.searchTable);
      if (entryNo < 0)
      {
        return false;
      }
      while (entryNo < count)
      {
        int itemNo = ((CT_c2)this.xlsxCalcChain.calcChain.searchTable[entryNo]).orgTblNo;
        CT_c2 c2 = (CT_c2)this.xlsxCalcChain.calcChain.mainNodeList[itemNo];
        if (c2.internali != key.internali || c2.ry > ey)
        {
          break;
        }
        else if (c2.rx >= sx && c2.rx <= ex && c2.ry >= sy && c2.ry <= ey)
        {
          // 計算チェーンからの参照を削除する前に参照先のセルを計算式の状態に戻す
          CT_c  entryCell= c2.formulaCell;
          if (entryCell != null && entryCell.f != null)
          {
            // 共有式の基本セルを移動する
            worksheet.xlsxSheetData.MoveSharedFormulaBase(entryCell, sx, sy, ex, ey);
          }
          this.xlsxCalcChain.calcChain.SetModify();
          c2.deleted = true;
          c2.orgTblNo = -1;
          // The entry is removed from searchTable but stays in mainNodeList, flagged deleted with
          // orgTblNo -1. Decrementing both entryNo and count makes the next iteration look at the
          // element that slid into this index.
          this.xlsxCalcChain.calcChain.searchTable.RemoveAt(entryNo);
          --entryNo;
          --count;
        }
        ++entryNo;
      }
      return true;
    }

    /// <summary>
    /// 計算チェーンのアドレスの変更
    /// </summary>
    /// <param name="rx">横方向のアドレス</param>
    /// <param name="ry">縦方向のアドレス</param>
    /// <param name="deleteXCount">横方向の削除幅</param>
    /// <param name="deleteYCount">縦方向の削除幅</param>
    /// <param name="moveXCount">横方向の移動幅</param>
    /// <param name="moveYCount">縦方向の移動幅</param>
    /// <param name="worksheet">シートオブジェクト</param>
    /// <returns></returns>
    internal bool CalcChainChangeAddress(int rx, int ry, int deleteXCount, int deleteYCount, int moveXCount, int moveYCount, CT_worksheet worksheet)
    {
      // Applies a row or column insert or delete on one sheet to the whole chain. Formulas on
      // every sheet are rewritten, because they may refer to the changed sheet, and the chain
      // addresses themselves move only for the changed sheet.
      if (this.xlsxCalcChain == null)
      {
        return true;
      }
      this.SearchCalcChain(0, 0, 0, false, null);
      int count = this.xlsxCalcChain.calcChain.searchTable.Count;
      if (count < 1)
      {
        return true;
      }
      int worksheetNo = worksheet.ownSheetIndex;
      int saveInternali = -1;
      XlsxSheetData sheetData = null;
      CT_c saveEntryCell = null;
      for (int i = 0; i < count; ++i)
      {
        int itemNo = ((CT_c2)this.xlsxCalcChain.calcChain.searchTable[i]).orgTblNo;
        CT_c2 entry = (CT_c2)this.xlsxCalcChain.calcChain.mainNodeList[itemNo];
        // The sheet lookup is cached per sheetId. An entry whose sheet cannot be found is skipped
        // without updating the cache, so the next entry repeats the lookup.
        if (entry.internali != saveInternali)
        {
          sheetData = this.SelectSheetBySheetId(entry.internali);
          if (sheetData == null)
          {
            continue;
          }
          saveInternali = entry.internali;
        }
        if (entry.formulaCell != null && entry.formulaCell.f != null)
        {
          // Consecutive entries can point at the same formula cell. saveEntryCell makes sure that
          // formula is shifted only once.
          if (object.ReferenceEquals(entry.formulaCell, saveEntryCell) == false)
          {
            // 同一セルは処理しない
            saveEntryCell = entry.formulaCell;
            // 式からの参照アドレスの変更
            CT_f f1 = entry.formulaCell.f;
            // Pending edits to the formula are flushed and reloaded first, so the address change
            // works on the current text.
            if (f1.formulaCtrl.isModify)
            {
              f1.FlashString();
              f1.LoadCtrlString();
            }
            f1.ChangeCtrlAddress(worksheetNo, rx, ry, deleteXCount, deleteYCount, moveXCount, moveYCount, true, false);
            // Only formulas on the changed sheet that carry a ref range, as shared or array
            // formulas do, also need their own range moved.
            if (worksheetNo == saveInternali && XlsxBaseAttr.IsValid(f1.reference))
            {
              int rsx = f1.rsx;
              int rsy = f1.rsy;
              int rex = f1.rex;
              int rey = f1.rey;
              int changeFlags = FormulaCtrl.ChangeAddressXYW(
                  rx, ry, deleteXCount, deleteYCount, moveXCount, moveYCount,
                  ref rsx, ref rsy, 3,
                  ref rex, ref rey, 3, false);
              if (changeFlags != 0)
              {
                // When cells are inserted (positive move) into a shared formula's range, the
                // shared formula is broken up into independent formulas instead of having its
                // range resized.
                if ((moveYCount > 0 || moveXCount > 0) && XlsxBaseAttr.IsValid(f1.t) && string.Compare(f1.t.value, "shared") == 0)
                {
                  // 共有式の計算式が1行1列未満になった場合は共有式を取り消す
                  ExpandAllSharedFormula(sheetData, i);
                }
                else
                {
                  f1.rsx = rsx;
                  f1.rsy = rsy;
                  f1.rex = rex;
                  f1.rey = rey;
                  f1.reference.value = XlsxShared.SetRefAddress(f1.rsx, f1.rsy, f1.rex, f1.rey);
                  f1.SetSharedRef();
                  f1.FlashString();
                  f1.LoadCtrlString();
                }
              }
            }
          }
        }
        // Chain addresses move only for entries on the changed sheet, at or after the changed row
        // or column. For example, inserting 2 rows at row 5 moves an entry at row 7 to row 9 and
        // leaves one at row 3 alone.
        if (worksheetNo == entry.internali)
        {
          if ((moveYCount != 0 && entry.ry >= ry) || (moveXCount != 0 && entry.rx >= rx))
          {
            entry.ry += moveYCount;
            entry.rx += moveXCount;
            entry.r.value = new XlsxShared.Cells(entry.rx, entry.ry).GetName();
            this.xlsxCalcChain.calcChain.SetModify();
            // For a delete the move is negative. With ry 5 and moveYCount -3, an entry at row 6
            // lands on row 3, which is before row 5, so it lies in the deleted band and is dropped
            // from searchTable.
            if (moveYCount != 0 && entry.ry < ry || moveXCount != 0 && entry.rx < rx)  // 削除処理の場合は旧アドレスがなくなるものは削除する
            {
              entry.deleted = true;
              entry.orgTblNo = -1;
              this.xlsxCalcChain.calcChain.searchTable.RemoveAt(i);
              --i;
              --count;
            }
          }
        }
      }
      return true;
    }
    /// <summary>
    /// Converts every later entry of the same sheet that uses the base cell's shared index into an
    /// independent formula, then removes the shared markers from the base itself. The scan stops at
    /// the first entry of another sheet.
    /// </summary>
    internal bool ExpandAllSharedFormula(XlsxSheetData sheet,int baseIndex)
    {
      int count = this.xlsxCalcChain.calcChain.searchTable.Count;
      int sheetNo = sheet.worksheet.ownSheetIndex;
      int itemNo=((CT_c2)this.xlsxCalcChain.calcChain.searchTable[baseIndex]).orgTblNo;
      CT_c2 baseCalcChain=(CT_c2)this.xlsxCalcChain.calcChain.mainNodeList[itemNo];
      CT_c   baseCell= baseCalcChain.formulaCell;
      for (int i = baseIndex+1; i < count; ++i)
      {
        itemNo = ((CT_c2)this.xlsxCalcChain.calcChain.searchTable[i]).orgTblNo;
        CT_c2 c2 = (CT_c2)this.xlsxCalcChain.calcChain.mainNodeList[itemNo];
        if (c2.internali != sheetNo)
        {
          break;
        }
        if (c2.formulaCell != null && c2.formulaCell.f != null)
        {
          CT_c c1 = c2.formulaCell;
          if (c1.f.internalsi== baseCell.f.internalsi)
          {
            sheet.ExpandSharedFormula(c1, baseCell,false);
          }
        }
      }
      // 元のセルの共有式の情報を取り消す
      if( baseCell!=null && baseCell.f!=null && baseCell.f.rsx>=0)
      {
        // Missing attributes are created before being blanked, so SetSharedRef always sees empty
        // si, t and ref values.
        if (!XlsxBaseAttr.IsValid(baseCell.f.si)) baseCell.f.si = new XlsxBaseAttr();
        baseCell.f.si.value = "";

        if (!XlsxBaseAttr.IsValid(baseCell.f.t)) baseCell.f.t = new XlsxBaseAttr();
        baseCell.f.t.value = "";

        if (!XlsxBaseAttr.IsValid(baseCell.f.reference)) baseCell.f.reference = new XlsxBaseAttr();
        baseCell.f.reference.value = "";
        baseCell.f.SetSharedRef();
      }
      return true;
    }

    /// <summary>
    /// 共有式の基本セルを取得する
    /// </summary>
    /// <param name="sheetIndex"></param>
    /// <param name="sharedIndex"></param>
    /// <returns></returns>
    internal CT_c GetSharedFomulaBase(int sheetIndex, int sharedIndex)
    {
      // Returns the cell on the given sheet whose formula has the given shared index and carries
      // the range (rsx of 0 or more), or null when there is no chain or no match.
      if (this.xlsxCalcChain == null)
      {
        return null;
      }
      this.SearchCalcChain(0, 0, 0, false, null);
      int count = this.xlsxCalcChain.calcChain.searchTable.Count;
      if (count < 1)
      {
        return null;
      }
      // While the chain hasn't been updated, the sorted search table can be binary-searched.
      // Otherwise mainNodeList is scanned in raw order, and that scan skips entries from other
      // sheets.
      if (!this.xlsxCalcChain.calcChain.updated)
      {
        // A key at row 0, column 0 makes FindOfStartPos land on the sheet's first entry.
        CT_c2 key = new CT_c2();
        key.ry = 0;
        key.rx = 0;
        key.internali = sheetIndex;
        int entryNo = this.xlsxCalcChain.calcChain.BinarySearch(key, SearchMode.FindOfStartPos, this.xlsxCalcChain.calcChain.searchTable);
        if (entryNo < 0)
        {
          return null;
        }
        while (entryNo < count)
        {
          int itemNo = ((CT_c2)this.xlsxCalcChain.calcChain.searchTable[entryNo]).orgTblNo;
          CT_c2 c2 = (CT_c2)this.xlsxCalcChain.calcChain.mainNodeList[itemNo];
          if (c2.internali != key.internali)
          {
            break;
          }
          CT_c c = c2.formulaCell;
          if (c != null && c.f != null && c.f.internalsi == sharedIndex && c.f.rsx >= 0)
          {
            return c;
          }
          ++entryNo;
        }
      }
      else
      {
        for (int i = 0; i < count; ++i)
        {
          CT_c2 c2 = (CT_c2)this.xlsxCalcChain.calcChain.mainNodeList[i];
          if (c2.internali != sheetIndex)
          {
              continue;
          }
          CT_c c = c2.formulaCell;
          if (c != null && c.f != null && c.f.internalsi == sharedIndex && c.f.rsx >= 0)
          {
              return c;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// シートの複写の際の計算式の複写
    /// </summary>
    /// <param name="worksheet"></param>
    /// <param name="sourceSheetIndex"></param>
    /// <returns></returns>
    internal bool CalcChainSheetCopy(CT_worksheet worksheet, int sourceSheetIndex)
    {
      // Gives the copied sheet chain entries at the same addresses as the source sheet's entries.
      if (this.xlsxCalcChain == null)
      {
        return true;
      }
      this.SearchCalcChain(0, 0, 0, false, null);
      // この為にはソートは必要だ
      int count = this.xlsxCalcChain.calcChain.searchTable.Count;
      if (count < 1)
      {
        return true;
      }
      int worksheetNo = worksheet.ownSheetIndex;
      CT_c2 key = new CT_c2();
      key.ry = 0;
      key.rx = 0;
      key.internali = sourceSheetIndex;
      int entryNo = this.xlsxCalcChain.calcChain.BinarySearch(key, SearchMode.FindOfStartPos, this.xlsxCalcChain.calcChain.searchTable);
      if (entryNo < 0)
      {
        return true;
      }
      // 必要なエントリーの抽出
      List<CT_c2> entryList = new List<CT_c2>();
      while (entryNo < count)
      {
        int itemNo = ((CT_c2)this.xlsxCalcChain.calcChain.searchTable[entryNo]).orgTblNo;
        CT_c2 c2 = (CT_c2)this.xlsxCalcChain.calcChain.mainNodeList[itemNo];
        if (c2.internali != key.internali)
        {
          break;
        }
        entryList.Add(c2);
        ++entryNo;
      }
      // シート間間の複写の場合も新しく計算チェーンに追加する
      int entryCount = entryList.Count;
      for (int i = 0; i < entryCount; ++i)
      {
        CT_c2 c2 = entryList[i];
        // The copy's cell at the same address gets its formula control string loaded before it is
        // registered under the new sheet's id.
        CT_c c = worksheet.sheetData.SelectCell(c2.rx, c2.ry);
        if (c != null && c.f != null)
        {
          c.f.LoadCtrlString();
        }
        SearchCalcChain(c2.rx, c2.ry, worksheetNo, false, c);
      }
      return true;
    }

    /// <summary>
    /// シート名の変更をしたためにブックが保持する計算チェーンのシート名も変更する
    /// </summary>
    /// <param name="sheetIndex"></param>
    /// <returns></returns>
    internal bool CalcChainSheetNameChange(int sheetIndex)
    {
      // Passes the renamed sheet's index to every chained formula so that formulas referring to
      // that sheet can update their text.
      if (this.xlsxCalcChain == null)
      {
        return true;
      }
      this.SearchCalcChain(0, 0, 0, false, null);
      int count = this.xlsxCalcChain.calcChain.searchTable.Count;
      if (count < 1)
      {
        return true;
      }
      for (int i = 0; i < count; ++i)
      {
        int itemNo = ((CT_c2)this.xlsxCalcChain.calcChain.searchTable[i]).orgTblNo;
        CT_c2 c2 = (CT_c2)this.xlsxCalcChain.calcChain.mainNodeList[itemNo];
        if (c2.formulaCell != null && c2.formulaCell !=null && c2.formulaCell.f!=null)
        {
          c2.formulaCell.f.ChangeSheetName(sheetIndex);
        }
      }
      return true;
    }

    /// <summary>
    /// 定義名の複写をおこなう
    /// </summary>
    /// <param name="sourceSheetName">複写元のシート名</param>
    /// <param name="insertPosition">複写先のシートの挿入位置</param>
    /// <returns></returns>
    internal bool DefinedNameSheetCopy(string sourceSheetName, int insertPosition)
    {
      // Gives the copied sheet its own versions of the defined names that belong to the source
      // sheet. Each new name is scoped to the copy's position, and its sheet references are moved
      // from the source's sheetId to the copy's.
      if (this.workbook.definedNames == null)
      {
        return true;
      }
      int count = this.workbook.definedNames.GetMainChildCount();
      if (count < 1)
      {
        return true;
      }
      // hitResultの値が不正になっているかもしれないので正常化しておく
      if (count != this.workbook.definedNames.searchTable.Count)
      {
        this.workbook.definedNames.SearchDefinedNameNo(null);
      }
      int sheetCount = this.sheetDataList.Count;
      int sourceSheetNo = -1;
      int sourceSheetIndex = -1;
      // The source is matched by exact, case-sensitive name against sheetDataList, and both its
      // list position and its sheetId are recorded.
      for (int i = 0; i < sheetCount; i++)
      {
        if (string.Compare(this.sheetDataList[i].name, sourceSheetName) == 0)
        {
          sourceSheetIndex = i;
          sourceSheetNo = this.sheetDataList[i].worksheet.ownSheetIndex;
          break;
        }
      }
      if (sourceSheetIndex < 0)
      {
        return false;
      }
      if (insertPosition < 0)
      {
        insertPosition = sheetCount - 1;
      }
      DefinedNameKey key = new DefinedNameKey();
      // In create mode, SearchDefinedNameNo adds a name for the key. localSheetId is set to the
      // copy's position, so every added name is scoped to the copy.
      key.createMode = true;
      key.localSheetId = insertPosition;
      int insertSheetNo = this.sheetDataList[insertPosition].worksheet.ownSheetIndex;
      for (int i = 0; i < count; i++)
      {
        CT_definedName definedName = (CT_definedName)this.workbook.definedNames.mainNodeList[i];
        if (definedName != null)
        {
          // A book-wide name is duplicated only when the first address in its formula is on the
          // source sheet. For example, a name referring to the source's A1:B2 gets a copy scoped
          // to the new sheet, pointing at the same range there.
          if (definedName.internalLocalSheetId == -1)   //シート情報は不必要な定義名
          {
            key.areas = definedName.nodeValue;
            key.name = (!XlsxBaseAttr.IsValid(definedName.name)) ? "" : definedName.name.value;
            key.comment = (!XlsxBaseAttr.IsValid(definedName.comment)) ? "" : definedName.comment.value;
            FormulaCtrl formulaCtrl = new FormulaCtrl();
            formulaCtrl.AnalysString(key.areas, null, this);
            int worksheetNo = 1;
            int sx = -1;
            int sy = -1;
            int ex = -1;
            int ey = -1;
            bool getRefResult = formulaCtrl.GetFirstAddress(ref worksheetNo, ref sx, ref sy, ref ex, ref ey);
            if (!getRefResult || worksheetNo != sourceSheetNo)
            {
              continue;
            }
            formulaCtrl.ChangeSheetId(sourceSheetNo, insertSheetNo);
            formulaCtrl.FlashString(ref key.areas);
            this.workbook.definedNames.SearchDefinedNameNo(key);
          }
          // Names already scoped to the source are compared by list position and copied
          // unconditionally with their sheet references moved. Because count was fixed before the
          // loop, names added here are not revisited.
          if (definedName.internalLocalSheetId == sourceSheetIndex)
          {
            key.areas = definedName.nodeValue;
            key.name = (!XlsxBaseAttr.IsValid(definedName.name)) ? "" : definedName.name.value;
            key.comment = (!XlsxBaseAttr.IsValid(definedName.comment)) ? "" : definedName.comment.value;
            FormulaCtrl formulaCtrl = new FormulaCtrl();
            formulaCtrl.AnalysString(key.areas, null, this);
            formulaCtrl.ChangeSheetId(sourceSheetNo, insertSheetNo);
            formulaCtrl.FlashString(ref key.areas);
            this.workbook.definedNames.SearchDefinedNameNo(key);
          }
        }
      }
      return true;
    }

    /// <summary>
    /// 指定のオーバーライド対象ファイルを取り除く
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    internal bool RemoveOverride(string name)
    {
      // Returns false for a null name or a part without an override. Otherwise it removes that
      // single override and marks the content types modified.
      if (name == null)
      {
        return false;
      }
      int idx = -1;
      CT_Override nodeOverride = this.contentTypes.SearchOverrideName(name, ref idx);
      if (nodeOverride == null)
      {
        return false;
      }
      this.contentTypes.RemoveChild(idx, 1);
      this.contentTypes.SetModify();
      return true;
    }

    /// <summary>
    /// リレーションの参照形式を取得する
    /// <param name="relationType">取得対象リレーション名</param>
    /// <param name="flags">結果フラグ</param>
    /// </summary>
    /// <returns></returns>
    internal XlsxRelationType GetRelationType(string relationType, ref uint flags)
    {
      // Returns the kind of a relationship from its full Type URI and ORs a bit for it into flags.
      // For example, ".../relationships/chart" gives Chart and sets 0x0008. A wrong prefix or an
      // unlisted type, such as image, gives Unknown and leaves flags unchanged.
      int strictPos = this.isStrict ? @"http://purl.oclc.org/ooxml/officeDocument/relationships/".Length : @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/".Length;
      if (string.Compare(relationType, 0, this.isStrict ? @"http://purl.oclc.org/ooxml/officeDocument/relationships/" : @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/", 0, strictPos, true) != 0)
      {
        return XlsxRelationType.Unknown;
      }
      string relType = relationType.Substring(strictPos);
      switch (relType)
      {
        case "drawing":
          flags |= 0x0001;
          return XlsxRelationType.Drawing;
        case "ctrlProp":
          flags |= 0x0200;
          return XlsxRelationType.CtrlProp;
        case "vmlDrawing": // ボタンコントロールの際に作成されるファイル
          flags |= 0x0400;
          return XlsxRelationType.VmlDrawing;
        case "chart":
          flags |= 0x0008;  // グラフオブジェクト
          return XlsxRelationType.Chart;
        case "pivotTable":
          flags |= 0x0002;
          return XlsxRelationType.PivotTable;
        case "comments":
          flags |= 0x0010; // コメント強制削除
          return XlsxRelationType.Comments;
        case "table":
          flags |= 0x0004;
          return XlsxRelationType.Table;
        case "hyperlink":
          flags |= 0x0020;
          return XlsxRelationType.Hyperlink;
        case "chartUserShapes":
          flags |= 0x0800;
          return XlsxRelationType.ChartUserShapes;
        default:
          break;
      }
      return XlsxRelationType.Unknown;
    }

    /// <summary>
    /// マスタリスト上の対象エントリーを検索する
    /// <param name="prefix">省略可能な接頭語:パスの前方の一致バージョン</param>
    /// <param name="name">ファイルのパス名</param>
    /// </summary>
    /// <returns></returns>
    internal XmlsEntry SearchEntry(string prefix, string name)
    {
      // Lookups and additions all go through the loaded zip, so these helpers need GetElementData
      // to have set baseXlsxZip.
      return this.baseXlsxZip.Search(prefix, name);
    }

    /// <summary>
    /// ZIP情報にエントリーを追加する
    /// <param name="name">エントリー名:サブフォルダ付き</param>
    /// <param name="data">入力データ</param>
    /// <param name="size">データ長</param>
    /// </summary>
    /// <returns></returns>
    internal XmlsEntry AppendEntry(string name, byte[] data, UInt32 size)
    {
      return this.baseXlsxZip.AppendBinaryEntry(name, data, size);
    }

    internal XmlsEntry AppendEntry(string name, string namespaceURI, string docData)
    {
      // The trailing true marks the appended entry as changed.
      return this.baseXlsxZip.AppendXmlsEntry(name, namespaceURI, docData, true);   // 状態に変更があった場合
    }

    internal XmlsEntry CopyEntry(string name, XmlsEntry sourceEntry)
    {
      return this.baseXlsxZip.CopyEntry(name, sourceEntry);
    }


    /// <summary>
    /// シート番号からシートのデータを選択する
    /// <param name="sheetNo">０開始のシート番号</param>
    /// </summary>
    /// <returns>
    /// 指定のシートのデータ
    /// 不正なシート番号の場合はnull
    /// </returns>
    internal XlsxSheetData SelectSheet(int sheetNo)
    {
      // Out-of-range numbers and placeholders without a worksheet both give null.
      if (sheetNo < 0 || sheetNo >= this.sheetDataList.Count)
      {
        return null;
      }
      if (this.sheetDataList[sheetNo].worksheet == null)
      {
        return null;
      }
      return this.sheetDataList[sheetNo];
    }

    internal XlsxSheetData SelectSheet(string sheetName)
    {
      // A throwaway probe object carries the name for the binary search.
      XlsxSheetData sheetData = new XlsxSheetData();
      sheetData.name = sheetName;
      if( sheetName.Contains("'") == true    )
      {
        char[] work = new char[sheetName.Length];
        int j = 0;
        for (int i = 0; i < sheetName.Length; ++i)
        {
          work[j++] = sheetName[i];
          if (sheetName[i] == '\'' && sheetName[i + 1] == '\'')
          {
            ++i;
          }
        }
        sheetData.name = new string(work);
      }
      // The search uses ChildCompare, so the match ignores case.
      int hitNo = this.BinarySearch(sheetData, SearchMode.FindOnly, this.searchTable);
      if (hitNo >= 0)
      {
        return this.searchTable[hitNo];
      }
      return null;
    }
    /// <summary>
    /// シートIDを使用してシートデータを検索する
    /// <para>シートIDはundo/redo/copy/paste対応でのためにbook.xml中のシートノードとは連動しない</para>
    /// <para>シートの挿入や削除をした場合フォーミュラや0INMAXシートIDの調整が必要になる</para>
    /// </summary> 
    /// <param name="sheetId">0開始のシートID</param>
    /// <returns>指定のシートIDのシートのデータ</returns>
    internal XlsxSheetData SelectSheetBySheetId(int sheetId)
    {
      // Linear scan by the numeric sheetId stored in ownSheetIndex. This differs from the list
      // position once sheets have been inserted or deleted.
      int count = this.sheetDataList.Count;
      for (int i = 0; i < count; i++)
      {
        if (this.sheetDataList[i].worksheet != null && this.sheetDataList[i].worksheet.ownSheetIndex == sheetId)
        {
          return this.sheetDataList[i];
        }
      }
      return null;
    }

    /// <summary>
    /// 次の論理テーブルIDを割り当てる
    /// </summary>
    /// <returns></returns>
    internal int GetNextTableIdNo()
    {
      // After the first call the cached maximum is simply incremented. The first call scans every
      // entry whose name starts with "xl/tables/table" (ignoring case) and takes the highest table
      // id. With tables 1 and 3 it returns 4, and the next call returns 5 without scanning.
      if (this.tableId_max >= 0)
      {
        return ++this.tableId_max;
      }
      string searchPath = "xl/tables/table";
      int len = searchPath.Length;
      int entryCount = this.baseXlsxZip.xmlsEntry.Count;
      for (int i = 0; i < entryCount; i++)
      {
        XmlsEntry entry = this.baseXlsxZip.xmlsEntry[i];
        if (string.Compare(searchPath, 0, entry.fullName, 0, len, true) == 0)
        {
          XmlReaderSettings settings = new XmlReaderSettings();
          settings.IgnoreComments = true;
          settings.IgnoreProcessingInstructions = true;
          // A new reader over the entry's raw bytes is used so that the table can be parsed
          // independently of any earlier reading of the entry.
          entry.xlsxXml.reader = XmlReader.Create(new MemoryStream(entry.fileData), settings);
          entry.xlsxXml.Attach();
          entry.xlsxXml.namespaceURI = entry.xlsxXml.reader.NamespaceURI;
          CT_table xlTable = new CT_table(entry.xlsxXml.reader, null);
          int idNo = 0;
          int.TryParse(xlTable.id.value, out idNo);
          xlTable = null;
          if (this.tableId_max < idNo)
          {
            this.tableId_max = idNo;
          }
        }
      }
      // With no table parts the maximum becomes 0, so the first id handed out is 1.
      if (this.tableId_max < 0)
      {
        this.tableId_max = 0;
      }
      return ++this.tableId_max;
    }

    /// <summary>
    /// ブック上のシートの再命名(指定の特殊文字が含まない事)
    /// </summary>
    /// <param name="oldSheetName">変更前のシート名</param>
    /// <param name="newSheetName">変更後のシート名</param>
    /// <returns></returns>
    internal bool RenameSheet(string oldSheetName, string newSheetName)
    {
      if (newSheetName != null)
      {
        // シート名の仕様チェック
        if (XlsxShared.CheckSheetName(newSheetName) == 0)
        {
          return false;
        }
      }
      XlsxSheetData sheetData = new XlsxSheetData();
      sheetData.name = newSheetName;
      // The new name is looked up without case. If it exists, the rename goes ahead only when old
      // and new names differ in case alone, for example "sheet1" to "Sheet1". An identical name or
      // a name belonging to another sheet returns false.
      int hitNo = this.BinarySearch(sheetData, SearchMode.FindOnly, this.searchTable);
      if (hitNo >= 0)
      {
        if (string.Compare(oldSheetName, newSheetName) == 0)
        {
          return false;     // 同一シート名への変更は行わない
        }
        if (string.Compare(oldSheetName, newSheetName, true) != 0)
        {
          return false;     // 大文字・小文字の場合はOKとして「名前」の変更を行う
        }
      }
      sheetData.name = oldSheetName;
      hitNo = this.BinarySearch(sheetData, SearchMode.FindOnly, this.searchTable);
      if (hitNo < 0)
      {
        return false;
      }
      XlsxSheetData newSheetData = this.searchTable[hitNo];
      // Chained formulas are told about the rename before the name changes. Defined-name updating
      // for this sheet is paused until the new name is registered.
      this.CalcChainSheetNameChange(newSheetData.worksheet.ownSheetIndex);
      // シート名を削除する前に定義名の更新状態を止め、すでに更新したものは更新をかけてしまう
      if (this.workbook.definedNames != null)
      {
        this.workbook.definedNames.SetRenameFlag(newSheetData.worksheet.ownSheetIndex);
      }
      // 検索テーブルの登録削除
      this.searchTable.RemoveAt(hitNo);
      newSheetData.sheet.name.value = newSheetName;
      newSheetData.name = newSheetName;
      this.SortedAddChild(newSheetData, this.searchTable);
      newSheetData.sheet.SetModify();
      // シート名を登録した後に、シート名の更新を再開する
      if (this.workbook.definedNames != null)
      {
        this.workbook.definedNames.SetRenameFlag(-1);
      }

      // チャートのシート名を変更する

      string newSheetNameSaveWork = XlsxShared.GetSheetNameString(newSheetName);
      string oldSheetNameSaveWork = XlsxShared.GetSheetNameString(oldSheetName);
      int checkSheetCount = this.sheetDataList.Count;
      // Every sheet's drawing relationships are searched for chart parts, and each chart found has
      // references to the old sheet name rewritten to the new one.
      for (int i = 0; i < checkSheetCount; i++)
      {
        newSheetData = this.sheetDataList[i];
        CT_Relationships sheetRelationships = newSheetData.sheetRelationships;
        int relationCount = (sheetRelationships == null) ? 0 : sheetRelationships.GetMainChildCount();
        for (int j = 0; j < relationCount; j++)
        {
          CT_Relationship rel = (CT_Relationship)sheetRelationships.mainNodeList[j];
          uint flags = 0;
          XlsxRelationType type = GetRelationType(rel.Type.value, ref flags);
          if (type == XlsxRelationType.Drawing && newSheetData.xlsxDrawing != null && newSheetData.xlsxDrawing.drawingRelationships != null)
          {
            CT_Relationships drawingRelationships = newSheetData.xlsxDrawing.drawingRelationships;
            int drawingRelationCount = drawingRelationships.GetMainChildCount();
            for (int k = 0; k < drawingRelationCount; k++)
            {
              CT_Relationship drawRel = (CT_Relationship)drawingRelationships.mainNodeList[k];
              XmlsEntry entry = SearchEntry(null, XlsxShared.RootPathConvert(drawRel.Target.value, false));
              uint flags2 = 0;
              XlsxRelationType type2 = GetRelationType(drawRel.Type.value, ref flags2);
              if (entry != null && type2 == XlsxRelationType.Chart)
              {
                DirectChangeChart directChangeChart = new DirectChangeChart();
                directChangeChart.ChangeSheetName(entry, this, newSheetNameSaveWork, oldSheetNameSaveWork);
              }
            }
          }
        }
      }
      return true;
    }

    /// <summary>
    /// ブック上のシートを削除する
    /// <param name="sheetNo">０開始番号のシート番号(0..GetSheetCount-1)</param>
    /// <param name="sheetCount">削除するシートの個数</param>
    /// </summary>
    /// <returns></returns>
    internal bool DeleteSheet(int sheetNo, int sheetCount)
    {
      bool hit = false;
      // Deletes sheetCount sheets starting at sheetNo. With sheetNo 1, sheetCount 2 and 3 sheets,
      // the request is allowed and removes positions 2 and then 1. Going from the highest position
      // down keeps the lower positions valid.
      if (sheetNo < 0 || sheetNo + sheetCount > this.sheetDataList.Count)
      {
        return false;
      }
      for (int i = 0; i < sheetCount; i++)
      {
        int n = (sheetNo + sheetCount) - i - 1;
        XlsxSheetData deleteSheet = this.sheetDataList[n];
        if (this.workbook.definedNames != null)
        {
          int refSheetNo = -1;
          // Defined names are adjusted by the sheet's position, found through its r:id, before the
          // sheet is removed.
          this.workbook.sheets.SelectId(deleteSheet.sheet.r_id.value, ref refSheetNo);
          if (refSheetNo >= 0)
          {
            this.workbook.definedNames.DeleteSheet(refSheetNo);
          }
        }
        // シート上の計算チェーンを削除する(計算式は残る)
        this.CalcChainClear(deleteSheet.worksheet, 0, 0, 16383, 1048575);
        // Content_Typesのに登録されたシートパーツを撤去する
        RemoveOverride(deleteSheet.xmlsEntry.fullName);
        // リレーションライトに登録されたシートパーツを撤去する
        this.workbook.workbookRelationships.RemoveChild(deleteSheet.myOwnRelationship);
        // 強制的に再保存を行う
        if (deleteSheet.xlsxDrawing != null && deleteSheet.xlsxDrawing.relsXmlsEntry != null && deleteSheet.xlsxDrawing.drawingRelationships.modify)
        {
          deleteSheet.xlsxDrawing.drawingRelationships.SetElementData(deleteSheet.xlsxDrawing.relsXmlsEntry, deleteSheet.xlsxDrawing.relsXmlsEntry.xlsxXml, deleteSheet.xlsxDrawing.relsXmlsEntry.xlsxXml.namespaceURI);
        }
        // リレーションに登録されたシートパーツを撤去する
        if (deleteSheet.relsXmlsEntry != null && deleteSheet.sheetRelationships != null)
        {
          CT_Relationships relations = deleteSheet.sheetRelationships;
          int relCount = relations.GetMainChildCount();
          // リレーションファイルに登録されたオーバーライドの削除とリレーションファイルの削除
          for (int j = 0; j < relCount; j++)
          {
            CT_Relationship rel = (CT_Relationship)relations.mainNodeList[j];
            // External targets have no part in the zip, so only the relationship is dropped.
            if (XlsxBaseAttr.IsValid(rel.TargetMode) && rel.TargetMode.value != null && string.Compare(rel.TargetMode.value, "External") == 0)
            {
              relations.mainNodeList[j] = null;
            }
            else
            {
              // Each internal target loses its override and, through DeleteRelation, its own
              // relationship chain. The target entry itself is removed unless it is an image and
              // imageFileNonDeleteMode is on.
              XmlsEntry removeEntry = SearchEntry(null, XlsxShared.RootPathConvert(rel.Target.value, false));
              if (removeEntry != null)
              {
                RemoveOverride(removeEntry.fullName);
                InternalFileName internalFileName = new InternalFileName(removeEntry.fullName);
                internalFileName.GetRelationsipsFileName();
                DeleteRelation(internalFileName);
                // 画像ファイルは再編していないオブジェクトパーツから参照されている可能性があるので削除してはいけない
                if (this.imageFileNonDeleteMode && rel.Type.value != null && string.Compare(this.isStrict ? "http://purl.oclc.org/ooxml/officeDocument/relationships/image" : "http://schemas.openxmlformats.org/officeDocument/2006/relationships/image", rel.Type.value) == 0)
                {
                  relations.mainNodeList[j] = null;
                }
                else
                {
                  removeEntry.fileData = null;
                  baseXlsxZip.Remove(removeEntry);
                }
              }
              relations.mainNodeList[j] = null;
            }
          }
          // ワークシートのリレーションファイルの削除
          relations.mainNodeList.Clear();
          relations.SetModify();
          baseXlsxZip.Remove(deleteSheet.relsXmlsEntry);
          deleteSheet.relsXmlsEntry = null;
        }
        // シートファイルを削除する
        baseXlsxZip.Remove(deleteSheet.xmlsEntry);
        // シートのリレーションを削除する
        this.sheetDataList.RemoveAt(n);
        // ブックファイルのRELATIONSに登録されたシートリレーションの削除
        this.workbook.sheets.RemoveChild(n, 1);
        // 検索テーブルからの選択対象を削除する
        int checkSheetCount = this.searchTable.Count;
        // The searchTable entry is located by reference, because its position follows name order
        // rather than workbook order.
        for (int j = 0; j < checkSheetCount; j++)
        {
          if (object.ReferenceEquals(deleteSheet, this.searchTable[j]))
          {
            this.searchTable.RemoveAt(j);
            hit = true;
            break;
          }
        }
        deleteSheet = null; // 以下の処理ではシートの情報の処理はできないので以下シートのデータに触れないようにする
        // アクティブシートの変更処理
        int activeSheetNo = this.GetActiveSheet();
        if (activeSheetNo > 0 && n <= activeSheetNo)
        {
          this.SetActiveSheet(--activeSheetNo);
        }
        // 最初に表示するシートの変更処理
        int firstSheetNo = this.GetFirstSheet();
        if (firstSheetNo > 0 && n <= firstSheetNo)
        {
          this.SetFirstSheet(--firstSheetNo);
        }
      }
      // hit is true if at least one deleted sheet was found in searchTable. Only then are the
      // sheets marked modified.
      if (hit)
      {
        this.workbook.sheets.SetModify();
      }
      return hit;
    }

    internal bool DeleteSheet(string sheetName)
    {
      // Looks the sheet up by name without case, then deletes it by its position in sheetDataList.
      XlsxSheetData deleteSheet = this.SelectSheet(sheetName);
      if (deleteSheet == null)
      {
        return false;
      }
      int count = this.sheetDataList.Count;
      for (int i = 0; i < count; i++)
      {
        if (object.ReferenceEquals(deleteSheet, this.sheetDataList[i]))
        {
          return this.DeleteSheet(i, 1);
        }
      }
      return false;
    }

    internal bool DeleteRelation(InternalFileName internalFileName)
    {
      // Removes the relationship part belonging to the file named by internalFileName, together
      // with the parts it targets, recursing into each target's own relationships. Returns false
      // when there is no such relationship part.
      XmlsEntry removeEntry = SearchEntry(null, internalFileName.GetRelationsipsFileName());
      if (removeEntry == null)
      {
        return false;
      }
      // A reader already at an end element has been consumed, so a fresh reader is opened over the
      // entry's bytes before parsing.
      if (removeEntry.xlsxXml.reader.NodeType == XmlNodeType.EndElement)
      {
        // tagが一致しない場合は閉じタグの場合は、リーダを解放して、ゼロファイルのリーダとして処理する
        XmlReaderSettings settings = new XmlReaderSettings();
        settings.IgnoreComments = true;
        settings.IgnoreProcessingInstructions = true;
        removeEntry.xlsxXml.reader = XmlReader.Create(new MemoryStream(removeEntry.fileData), settings);
        removeEntry.xlsxXml.Attach();
        removeEntry.xlsxXml.namespaceURI = removeEntry.xlsxXml.reader.NamespaceURI;
      }
      CT_Relationships relations = new CT_Relationships(removeEntry.xlsxXml.reader, null);
      int relCount = relations.GetMainChildCount();
      for (int j = 0; j < relCount; j++)
      {
        CT_Relationship rel = (CT_Relationship)relations.mainNodeList[j];
        if (XlsxBaseAttr.IsValid(rel.TargetMode) && rel.TargetMode.value != null && string.Compare(rel.TargetMode.value, "External") == 0)
        {
          relations.mainNodeList[j] = null;
        }
        else
        {
          string targetFullName = rel.Target.value;
          // internalFileName is re-pointed at the target, so the recursive call removes the
          // target's own relationship part.
          internalFileName.ReNewFileName(rel.Target.value);
          XmlsEntry targetEntry = SearchEntry(null, internalFileName.fileName);
          if (targetEntry != null)
          {
            RemoveOverride(targetEntry.fullName);
            DeleteRelation(internalFileName);
            // 画像ファイルは再編していないオブジェクトパーツから参照されている可能性があるので削除してはいけない
            if (this.imageFileNonDeleteMode && rel.Type.value != null && string.Compare(this.isStrict ? "http://purl.oclc.org/ooxml/officeDocument/relationships/image" : "http://schemas.openxmlformats.org/officeDocument/2006/relationships/image", rel.Type.value) == 0)
            {
              relations.mainNodeList[j] = null;
            }
            else
            {
              targetEntry.fileData = null;
              baseXlsxZip.Remove(targetEntry);
            }
          }
          relations.mainNodeList[j] = null;
        }
      }
      relations.mainNodeList.Clear();
      relations = null;
      baseXlsxZip.Remove(removeEntry);
      return true;
    }

    /// <summary>
    /// ブック上のシート数を得る
    /// <returns>０以上の個数</returns>
    /// </summary>
    internal int GetSheetCount()
    {
      return this.sheetDataList.Count;
    }

    /// <summary>
    /// ブック上のアクティブシート番号を得る
    /// <returns> -1..0以上の個数：-1の場合はブック上にbookViews項目がなかった場合</returns>
    /// </summary>
    internal int GetActiveSheet()
    {
      // Returns -1 when there is no bookViews element or it is empty, and 0 when the first view
      // has no activeTab or its value does not parse.
      if (this.workbook.bookViews == null)
      {
        return -1;
      }
      if (this.workbook.bookViews.GetMainChildCount() < 1)
      {
        return -1;
      }
      CT_workbookView pnode = (CT_workbookView)this.workbook.bookViews.GetFirstChild();
      if (pnode.activeTab == null)
      {
        return 0;
      }
      int activeTabNo = 0;
      int.TryParse(pnode.activeTab.value, out activeTabNo);
      return activeTabNo;
    }

    /// <summary>
    /// ブックのアクティブシート番号を変更する
    /// </summary>
    /// <param name="sheetNo">シート番号0～</param>
    /// <returns></returns>
    internal bool SetActiveSheet(int sheetNo)
    {
      // Rejects positions outside the current sheet count and does nothing when the value is
      // already set. Otherwise it writes the attribute and registers it through LearnAttribute so
      // that it is serialized.
      if (this.workbook.bookViews == null)
      {
        return false;
      }
      if (this.workbook.bookViews.GetMainChildCount() < 1)
      {
        return false;
      }
      CT_workbookView pnode = (CT_workbookView)this.workbook.bookViews.GetFirstChild();
      if (sheetNo < 0 || sheetNo >= this.GetSheetCount())
      {
        return false;
      }
      if (!XlsxBaseAttr.IsValid(pnode.activeTab))
      {
        pnode.activeTab = new XlsxBaseAttr();
      }
      int activeTabNo = 0;
      int.TryParse(pnode.activeTab.value, out activeTabNo);
      if (activeTabNo == sheetNo && pnode.activeTab.value != null)
      {
        return true;
      }
      pnode.activeTab.value = sheetNo.ToString();
      pnode.LearnAttribute("activeTab", null, pnode.activeTab, true, -1);
      pnode.SetModify();
      return true;
    }

    /// <summary>
    /// ブックの最初に表示するシート番号を得る
    /// <returns>０以上の番号</returns>
    /// </summary>
    internal int GetFirstSheet()
    {
      // Returns 0 without bookViews. When the first view lacks firstSheet it creates an empty
      // attribute, which SetFirstSheet later reads.
      if (this.workbook.bookViews == null)
      {
        return 0;
      }
      if (this.workbook.bookViews.GetMainChildCount() < 1)
      {
        return 0;
      }
      CT_workbookView pnode = (CT_workbookView)this.workbook.bookViews.GetFirstChild();
      if (!XlsxBaseAttr.IsValid(pnode.firstSheet))
      {
        pnode.firstSheet = new XlsxBaseAttr();
      }
      int firstSheetNo = 0;
      int.TryParse(pnode.firstSheet.value, out firstSheetNo);
      return firstSheetNo;
    }


    /// <summary>
    /// ブックの最初に表示するシート番号を変更する
    /// </summary>
    /// <param name="sheetNo">シート番号0～</param>
    /// <returns></returns>
    internal bool SetFirstSheet(int sheetNo)
    {
      // Same rules as SetActiveSheet. It reads pnode.firstSheet as already existing, which
      // GetFirstSheet arranges.
      if (this.workbook.bookViews == null)
      {
        return false;
      }
      if (this.workbook.bookViews.GetMainChildCount() < 1)
      {
        return false;
      }
      CT_workbookView pnode = (CT_workbookView)this.workbook.bookViews.GetFirstChild();
      if (sheetNo < 0 || sheetNo >= this.GetSheetCount())
      {
        return false;
      }
      int firstSheetNo = 0;
      int.TryParse(pnode.firstSheet.value, out firstSheetNo);
      if (firstSheetNo == sheetNo && pnode.firstSheet.value != null)
      {
        return true;
      }
      pnode.firstSheet.value = sheetNo.ToString();
      pnode.LearnAttribute("firstSheet", null, pnode.firstSheet, true, -1);
      pnode.SetModify();
      return true;
    }

    /// <summary>
    /// ブックのノーマルスタイルの書式情報を変更する
    /// </summary>
    /// <param name="fontName">変更後のフォント名(変更しない場合はnull)</param>
    /// <param name="fontPoint">変更後のポイント数(変更しない場合は0)</param>
    /// <returns></returns>
    internal bool SetDefaultFont(string fontName, double fontPoint)
    {
      // Font 0 is the one the Normal style uses. Sizes from 0 to 409 are accepted, where 0 keeps
      // the current size and null keeps the current name. It returns false when neither changes.
      CT_font ct_font = this.GetFont(0);
      if (fontPoint < 0.0 || fontPoint > 409.0)
      {
        return false;
      }
      if (ct_font == null)
      {
        return false;
      }
      bool modifyFlag = false;
      if (fontName != null)
      {
        ct_font.name.val.value = fontName;
        ct_font.fontKey.name = ct_font.name.val.value;
        // The font's scheme reference is removed, because under OOXML a scheme-bound font takes
        // its face from the theme and would ignore the new name.
        ct_font.DeleteScheme();
        modifyFlag = true;
        ct_font.SetModify();
      }
      if (fontPoint > 0.0)
      {
        // InvariantCulture keeps the decimal point, so 10.5 is written as "10.5" regardless of the
        // machine culture.
        ct_font.sz.val.value = fontPoint.ToString(System.Globalization.CultureInfo.InvariantCulture);
        ct_font.fontKey.attr.sz = fontPoint;
        modifyFlag = true;
      }
      if (modifyFlag)
      {
        ct_font.SetModify();
      }
      if (!modifyFlag)
      {
        return false;
      }
      return true;
    }

    internal CT_fileVersion GetFileVersion()
    {
      if (this.workbook != null)
      {
        return this.workbook.fileVersion;
      }
      return null;
    }

    /// <summary>
    /// Returns only the major part of the app version: "16.0300" gives "16". It returns null
    /// without app.xml.
    /// </summary>
    internal string GetAppVersion()
    {
      if (this.app != null && this.app.appVersion != null)
      {
          string appVersion = this.app.appVersion.nodeValue;
          if (appVersion.IndexOf(".") > 0)
          {
            appVersion = appVersion.Substring(0, appVersion.IndexOf("."));
          }
          return appVersion;
      } else
      {
          return null;
      }

      }

    // セル書式の登録数を得る
    internal int GetXfCount()
    {
      // These count getters return -1 when the collection does not exist, which is different from
      // an existing but empty collection.
      if (this.xlsxStyles != null && this.xlsxStyles.styleSheet.cellXfs != null)
      {
        return this.xlsxStyles.styleSheet.cellXfs.GetMainChildCount();
      }
      return -1;
    }

    // フォントの登録数を得る
    internal int GetFontCount()
    {
      if (this.xlsxStyles != null && this.xlsxStyles.styleSheet.fonts != null)
      {
        return this.xlsxStyles.styleSheet.fonts.GetMainChildCount();
      }
      return -1;
    }

    // 表示書式の登録数を得る
    internal int GetNumFmtCount()
    {
      if (this.xlsxStyles != null && this.xlsxStyles.styleSheet.numFmts != null)
      {
        return this.xlsxStyles.styleSheet.numFmts.GetMainChildCount();
      }
      return -1;
    }

    // 定義名の登録数を得る
    internal int GetDefinedNameCount()
    {
      if (this.workbook.definedNames != null)
      {
        return this.workbook.definedNames.GetMainChildCount();
      }
      return -1;
    }

    /// <summary>
    /// 画像ファイルの削除を行うかどうかのモードを変更する
    /// </summary>
    /// <param name="mode">true不要な画像ファイルも削除しない(デフォルト値)  false不要な画像ファイルも削除する</param>
    internal void SetImageFileNonDeleteMode(bool mode)
    {
      this.imageFileNonDeleteMode = mode;
    }

    //インデックスカラーの登録数を得る
    internal int GetPaletteCount()
    {
      if (this.xlsxStyles != null && this.xlsxStyles.styleSheet.colors != null && this.xlsxStyles.styleSheet.colors.indexedColors != null)
      {
        return this.xlsxStyles.styleSheet.colors.indexedColors.GetMainChildCount();
      }
      return -1;
    }

    /// <summary>
    /// 指定の公開XF情報を取得する
    /// </summary>
    /// <param name="xfno"></param>
    /// <returns></returns>
    internal CT_xf GetXf(int xfno)
    {
      if (this.xlsxStyles == null)
      {
        // Unlike the other style getters, this one creates a styles part on demand, so a book
        // loaded without styles still yields xf 0.
        this.CreateNewStyles();
      }
      if (xfno >= 0 && this.xlsxStyles != null && this.xlsxStyles.styleSheet.cellXfs != null && xfno < this.xlsxStyles.styleSheet.cellXfs.GetMainChildCount())
      {
        return (CT_xf)this.xlsxStyles.styleSheet.cellXfs.mainNodeList[xfno];
      }
      return null;
    }

    /// <summary>
    /// 指定の公開差分XF情報を取得する
    /// </summary>
    /// <param name="xfno"></param>
    /// <returns></returns>
    internal CT_dxf Getdxf(int xfno)
    {
      if (xfno >= 0 && this.xlsxStyles != null && this.xlsxStyles.styleSheet.dxfs != null && xfno < this.xlsxStyles.styleSheet.dxfs.GetMainChildCount())
      {
        return (CT_dxf)this.xlsxStyles.styleSheet.dxfs.mainNodeList[xfno];
      }
      return null;
    }
    /// <summary>
    /// 指定の罫線情報を取得する
    /// </summary>
    /// <param name="borderId"></param>
    /// <returns></returns>
    internal CT_border GetBorder(int borderId)
    {
      if (borderId >= 0 && this.xlsxStyles != null && this.xlsxStyles.styleSheet.borders != null && borderId < this.xlsxStyles.styleSheet.borders.GetMainChildCount())
      {
        return (CT_border)this.xlsxStyles.styleSheet.borders.mainNodeList[borderId];
      }
      return null;
    }

    /// <summary>
    /// 指定のフォント情報を取得する
    /// </summary>
    /// <param name="fontId"></param>
    /// <returns></returns>
    internal CT_font GetFont(int fontId)
    {
      if (fontId >= 0 && this.xlsxStyles != null && this.xlsxStyles.styleSheet.fonts != null && fontId < this.xlsxStyles.styleSheet.fonts.GetMainChildCount())
      {
        return (CT_font)this.xlsxStyles.styleSheet.fonts.mainNodeList[fontId];
      }
      return null;
    }

    /// <summary>
    /// 指定の塗りつぶし属性情報を取得する
    /// </summary>
    /// <param name="fillId"></param>
    /// <returns></returns>
    internal CT_fill GetFill(int fillId)
    {
      if (fillId >= 0 && this.xlsxStyles != null && this.xlsxStyles.styleSheet.fills != null && fillId < this.xlsxStyles.styleSheet.fills.GetMainChildCount())
      {
        return (CT_fill)this.xlsxStyles.styleSheet.fills.mainNodeList[fillId];
      }
      return null;
    }

    /// <summary>
    /// 指定の「スタイル」属性情報を取得する
    /// </summary>
    /// <param name="cellStyleId"></param>
    /// <returns></returns>
    internal CT_cellStyle GetCellStyle(int cellStyleId)
    {
      if (cellStyleId >= 0 && this.xlsxStyles != null && this.xlsxStyles.styleSheet.cellStyles != null && cellStyleId < this.xlsxStyles.styleSheet.cellStyles.GetMainChildCount())
      {
        return (CT_cellStyle)this.xlsxStyles.styleSheet.cellStyles.mainNodeList[cellStyleId];
      }
      return null;
    }

    /// <summary>
    /// 共有文字列管理の文字列数を得る
    /// </summary>
    /// <returns>'0'以上の値?</returns>
    internal int GetSharedStringCount()
    {
      // Strings added in memory can exceed the parsed si nodes, so the larger of the two counts is
      // returned.
      if (this.xlsxSharedStrings == null || this.xlsxSharedStrings.sst == null)
      {
        return 0;
      }
      int mainChildCount = this.xlsxSharedStrings.sst.GetMainChildCount();
      int sstStringCount = this.xlsxSharedStrings.sst.sst.mainNodeList.Count;
      if (mainChildCount < sstStringCount)
      {
        return sstStringCount;
      }
      return mainChildCount;
    }

    /// <summary>
    /// 共有文字列管理の文字列を得る
    /// </summary>
    /// <param name="index">０開始の文字列での番号</param>
    /// <returns>文字列(考慮必要)</returns>
    internal string GetSharedString(int index)
    {
      if (this.xlsxSharedStrings == null || this.xlsxSharedStrings.sst == null)
      {
        return null;
      }
      if( index < 0)
      {
        return null;
      }
      // An index past the parsed nodes is served from the in-memory table. It uses mainNodeList
      // when that is complete, then sortedIndexDictionary, and finally a linear scan of
      // sortedDictionary by value.
      if( index>= this.xlsxSharedStrings.sst.GetMainChildCount())
      {
        if (index >= this.xlsxSharedStrings.sst.sst.sortedDictionary.Count)
        {
          return null;
        }
        if (this.xlsxSharedStrings.sst.sst.mainNodeList.Count == this.xlsxSharedStrings.sst.sst.sortedDictionary.Count)
        {
          return this.xlsxSharedStrings.sst.sst.mainNodeList[index].s;
        }
        if (this.xlsxSharedStrings.sst.sst.sortedIndexDictionary.Count == this.xlsxSharedStrings.sst.sst.sortedDictionary.Count)
        {
          return this.xlsxSharedStrings.sst.sst.sortedIndexDictionary[index].s;
        }
        foreach (KeyValuePair<XlsxStr, int> pair in this.xlsxSharedStrings.sst.sst.sortedDictionary)
        {
          if (pair.Value == index)
          {
            return pair.Key.s;
          }
        }
        return null;
      }
      CT_si sharedStringItem = (CT_si)this.xlsxSharedStrings.sst.mainNodeList[index];
      // A value held directly in the item wins. Otherwise the plain t text is used, and otherwise
      // the t texts of its r runs are joined, so rich text comes back without formatting.
      if (sharedStringItem.vMode > 0)
      {
        return sharedStringItem.vValue;
      }
      if (sharedStringItem.t != null)
      {
        return sharedStringItem.t.nodeValue;
      }
      int count = sharedStringItem.childNodeList.Count;
      if (count == 0)
      {
        return null;
      }
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < count; i++)
      {
        XlsxBase xlsxBase = sharedStringItem.childNodeList[i];
        if (xlsxBase != null && xlsxBase.customClass != null &&
          (xlsxBase.customClass.nodeName == null || string.Compare(xlsxBase.customClass.nodeName, "r") == 0))
        {
          CT_r sharedStringInfo = (CT_r)xlsxBase.customClass;
          if (sharedStringInfo.t != null && sharedStringInfo.t.nodeValue != null)
          {
            sb.Append(sharedStringInfo.t.nodeValue);
          }
        }
      }
      return sb.ToString();
    }

    /// <summary>
    /// 指定の表示書式情報を取得する
    /// </summary>
    /// <param name="index">０開始のンデックス番号(NUMFMTではない)</param>
    /// <returns></returns>
    internal CT_numFmt GetNumFmt(int index)
    {
      if (index >= 0 && this.xlsxStyles != null && this.xlsxStyles.styleSheet.numFmts != null)
      {
        if (index < this.xlsxStyles.styleSheet.numFmts.GetMainChildCount())
        {
          return (CT_numFmt)this.xlsxStyles.styleSheet.numFmts.mainNodeList[index];
        }
        return null;
      }
      return null;
    }

    /// <summary>
    /// 指定の表示書式情報を取得する
    /// </summary>
    /// <param name="numFmtId">０以外のNUMFMT番号(2以上)</param>
    /// <returns></returns>
    internal CT_numFmt GetNumFmtId(int numFmtId)
    {
      // Looks up a format by its numFmtId, not by its position. Ids of 0 or less give null.
      if (numFmtId <= 0)
      {
        return null;
      }
      if (this.xlsxStyles == null || this.xlsxStyles.styleSheet.numFmts == null)
      {
        return null;
      }
      int count = this.xlsxStyles.styleSheet.numFmts.GetMainChildCount();
      // いきなり処理すると時間かかるんでここで調整かける
      if (count < 10)
      {
        for (int i = 0; i < count; i++)
        {
          CT_numFmt numFmt = (CT_numFmt)this.xlsxStyles.styleSheet.numFmts.mainNodeList[i];
          if (numFmt.internalNumFmtId == numFmtId)
          {
            return numFmt;
          }
        }
      }
      NumFmtKey numFmtKey = new NumFmtKey();
      numFmtKey.numFmtId = numFmtId;
      int seqAccessNo = this.xlsxStyles.styleSheet.numFmts.SearchNumFmtNo(numFmtKey);
      if (seqAccessNo >= 0)
      {
        return (CT_numFmt)this.xlsxStyles.styleSheet.numFmts.mainNodeList[seqAccessNo];
      }
      return null;
    }

    /// <summary>
    /// 指定の定義名情報を取得する
    /// </summary>
    /// <param name="index">０開始のンデックス番号</param>
    /// <returns></returns>
    internal CT_definedName GetDefinedName(int index)
    {
      if (index >= 0 && this.workbook.definedNames != null && index < this.workbook.definedNames.GetMainChildCount())
      {
        return (CT_definedName)this.workbook.definedNames.mainNodeList[index];
      }
      return null;
    }

    /// <summary>
    /// 外部参照用のクラス
    /// </summary>
    /// <param name="refString"></param>
    /// <param name="refValue"></param>
    /// <returns></returns>
    internal bool GetRefValue(string refString, XlsxRefValue refValue)
    {
      // Splits a reference at its last '!'. For example, "Data!B2:C5" gives the sheet "Data" and
      // the range "B2:C5". sheetNo is the sheet's position in the name-sorted searchTable, not its
      // workbook position, and it stays -1 when the name is unknown or absent.
      string sheetName = refString;
      int bangMark = refString.LastIndexOf('!');
      string rc = refString;
      refValue.isInvalidSheetName = false;
      refValue.sheetNo = -1;
      if (bangMark >= 0)
      {
        sheetName = refString.Substring(0, bangMark);
        rc = refString.Substring(bangMark + 1);
        XlsxSheetData check = new XlsxSheetData();
        check.name = sheetName;
        int hitNo = this.BinarySearch(check, SearchMode.FindOnly, this.searchTable);
        if (hitNo >= 0)
        {
          refValue.isInvalidSheetName = false;
          refValue.sheetNo = hitNo;
        }
      }
      return XlsxShared.A1toXYW(rc, ref refValue.sx, ref refValue.sy, ref refValue.ex, ref refValue.ey, ref refValue.sflg, ref refValue.eflg);
    }

    /// <summary>
    /// 指定のパレット情報を取得する
    /// </summary>
    /// <param name="index">０開始のンデックス番号</param>
    /// <returns></returns>
    internal CT_rgbColor GetPalette(int index)
    {
      if (index >= 0 && this.xlsxStyles != null && this.xlsxStyles.styleSheet.colors != null && this.xlsxStyles.styleSheet.colors.indexedColors != null)
      {
        if (index < this.xlsxStyles.styleSheet.colors.indexedColors.GetMainChildCount())
        {
          return (CT_rgbColor)this.xlsxStyles.styleSheet.colors.indexedColors.mainNodeList[index];
        }
        return null;
      }
      return null;
    }

    #endregion

    /// <summary>
    /// Case-insensitive comparison of cached names. It defines searchTable's order and is used by
    /// every name lookup here.
    /// </summary>
    internal override int ChildCompare(XlsxSheetData item1, XlsxSheetData item2)
    {
      XlsxSheetData val1 = item1;
      XlsxSheetData val2 = item2;
      return string.Compare(val1.name, val2.name, true);
    }

    #region パブリック メソッド

    // CT_xfの比較検索処理
    internal int SearchXfNo(XFKey xfKey)
    {
      // These searches return -1 when the style collection is missing, except SearchNumFmtNo,
      // which creates numFmts first.
      if (this.xlsxStyles != null && this.xlsxStyles.styleSheet.cellXfs != null)
      {
        return this.xlsxStyles.styleSheet.cellXfs.SearchXfNo(xfKey);
      }
      return -1;
    }

    // CT_xfの比較検索処理(CT_xfs)
    internal int SearchCellStyleXfNo(XFKey xfKey)
    {
      if (this.xlsxStyles != null && this.xlsxStyles.styleSheet.cellStyleXfs != null)
      {
        return this.xlsxStyles.styleSheet.cellStyleXfs.SearchXfNo(xfKey);
      }
      return -1;
    }

    // CT_borderの比較検索処理
    internal int SearchBorderNo(BorderKey borderKey)
    {
      if (this.xlsxStyles != null && this.xlsxStyles.styleSheet.borders != null)
      {
        return this.xlsxStyles.styleSheet.borders.SearchBorderNo(borderKey);
      }
      return -1;
    }

    // CT_fontの比較検索処理
    internal int SearchFontNo(FontKey fontKey)
    {
      if (this.xlsxStyles != null && this.xlsxStyles.styleSheet.fonts != null)
      {
        return this.xlsxStyles.styleSheet.fonts.SearchFontNo(fontKey);
      }
      return -1;
    }

    /// <summary>
    /// CT_CELLSTYLEの比較検索処理
    /// </summary>
    /// <param name="cellStyleKey"></param>
    /// <returns></returns>
    internal int SearchCellStyleNo(CellStyleKey cellStyleKey)
    {
      if (this.xlsxStyles != null && this.xlsxStyles.styleSheet.cellStyles != null)
      {
        return this.xlsxStyles.styleSheet.cellStyles.SearchCellStyleNo(cellStyleKey);
      }
      return -1;
    }

    /// <summary>
    /// CT_FILLの比較検索処理
    /// <param name="FillKey"></param>
    /// </summary>
    /// <returns></returns>
    internal int SearchFillNo(FillKey fillKey)
    {
      if (this.xlsxStyles != null && this.xlsxStyles.styleSheet.fills != null)
      {
        return this.xlsxStyles.styleSheet.fills.SearchFillNo(fillKey);
      }
      return -1;
    }

    // CT_numFmtの比較検索処理
    internal int SearchNumFmtNo(NumFmtKey numFmtKey)
    {
      if (this.xlsxStyles != null && this.xlsxStyles.styleSheet != null)
      {
        if (this.xlsxStyles.styleSheet.numFmts == null)
        {
          this.xlsxStyles.styleSheet.numFmts = this.xlsxStyles.styleSheet.CreateNumFmts();
        }
        return this.xlsxStyles.styleSheet.numFmts.SearchNumFmtNo(numFmtKey);
      }
      return -1;
    }

    /// <summary>
    /// CT_definedNameの比較検索処理
    /// </summary>
    /// <param name="definedNameKey"></param>
    /// <returns></returns>
    internal int SearchDefinedNameNo(DefinedNameKey definedNameKey)
    {
      // A missing definedNames element is created and inserted right after the sheets child, so it
      // serializes in that position within the workbook.
      if (this.workbook.definedNames == null)
      {
        this.workbook.definedNames = new CT_definedNames();
        this.workbook.definedNames.SetParent(this.workbook, "definedNames");
        for (int i = 0; i < this.workbook.childNodeList.Count; i++)
        {
          if (string.Compare(this.workbook.childNodeList[i].nodeName, "sheets") == 0)
          {
            this.workbook.childNodeList.Insert(i + 1, this.workbook.definedNames);
            break;
          }
        }
      }
      if (this.workbook.definedNames != null)
      {
        return this.workbook.definedNames.SearchDefinedNameNo(definedNameKey);
      }
      return -1;
    }

    /// <summary>
    /// CT_dxfの比較検索処理
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    internal int SearchTableStyleNo(string s)
    {
      if (this.xlsxStyles != null && this.xlsxStyles.styleSheet.tableStyles != null)
      {
        return this.xlsxStyles.styleSheet.tableStyles.SearchTableStyleNo(s);
      }
      return -1;
    }

    // 文字の比較を検索処理
    internal int SearchStringNo(string s)
    {
      // The shared-string part is created on demand, so a search can also serve a book that had
      // none.
      if (this.xlsxSharedStrings == null)
      {
        this.CreateNewSharedStrings();
      }
      if (this.xlsxSharedStrings != null && this.xlsxSharedStrings.sst != null)
      {
        int stringCount = this.xlsxSharedStrings.sst.mainNodeList.Count;
        return this.xlsxSharedStrings.sst.SearchStringNo(s);
      }
      return -1;
    }

    /// <summary>
    /// 全くの未接触のファイル内容ではシートのセルを参照する前に計算チェーンの比較検索をしないと無駄にオープンされる計算式のセルがある
    /// 保存処理直前に「この位置のセルが計算式で中身があるかどうかを調べ計算チェーンの整合がとれているか確認しておく
    /// </summary>
    /// <param name="sx"></param>
    /// <param name="sy"></param>
    /// <param name="sheetNo"></param>
    /// <param name="deleteMode"></param>
    /// <param name="entryCell"></param>
    /// <returns></returns>
    internal int SearchCalcChain(int sx, int sy, int sheetNo, bool deleteMode, CT_c entryCell)
    {
      // The chain is created on demand, so any caller gets a chain object. When the chain was not
      // sorted before this call, every entry is afterwards bound to its formula cell by
      // InitFormulaMatrixCtrl.
      if (this.xlsxCalcChain == null)
      {
        this.CreateNewCalcChain();
      }
      int retcode = -1;
      if (this.xlsxCalcChain != null && this.xlsxCalcChain.calcChain != null)
      {
        bool sorted = this.xlsxCalcChain.calcChain.sorted;
        retcode = this.xlsxCalcChain.calcChain.SearchCalcChain(sx, sy, sheetNo, deleteMode, entryCell);
        if (!sorted)
        {
          this.InitFormulaMatrixCtrl();
        }
      }
      return retcode;
      }

    /// <summary>
    /// 計算結果を無効にする
    /// </summary>
    /// <returns></returns>
    internal bool InitFormulaAnswer()
    {
      // Removes the cached value from every chained formula cell and marks changed cells modified,
      // so saved formulas carry no stale results.
      if (this.xlsxCalcChain == null)
      {
        return false;
      }
      if (this.xlsxCalcChain.calcChain != null)
      {
        bool sorted = this.xlsxCalcChain.calcChain.sorted;
        this.xlsxCalcChain.calcChain.SearchCalcChain(0, 0, 0, false, null);
        if (!sorted)
        {
          this.InitFormulaMatrixCtrl();
        }
      }
      int count = this.xlsxCalcChain.calcChain.searchTable.Count;
      if (count < 1)
      {
        return true;
      }
      for (int i = 0; i < count; ++i)
      {
        int itemNo = ((CT_c2)this.xlsxCalcChain.calcChain.searchTable[i]).orgTblNo;
        CT_c2 entry = (CT_c2)this.xlsxCalcChain.calcChain.mainNodeList[itemNo];
        if (entry.formulaCell != null && entry.formulaCell.f != null && entry.formulaCell.v != null)
        {
          entry.formulaCell.DeleteV();
          if (!entry.formulaCell.modify)
          {
            entry.formulaCell.SetModify();
          }
        }
      }
      return true;
    }

    /// <summary>
    /// 再計算する指示を出す
    /// </summary>
    /// <returns></returns>
    internal bool FullCalcOnLoad()
    {
      // Sets fullCalcOnLoad to "1" on the existing calcPr. A workbook without calcPr is left as it
      // is and still returns true.
      if (this.workbook.calcPr == null)
      {
        return true;
      }
      if (!XlsxBaseAttr.IsValid(this.workbook.calcPr.fullCalcOnLoad))
      {
        this.workbook.calcPr.fullCalcOnLoad = new XlsxBaseAttr();
      }
      this.workbook.calcPr.LearnAttribute("fullCalcOnLoad", "1", this.workbook.calcPr.fullCalcOnLoad, true, -1);
      if (!this.workbook.calcPr.modify)
      {
        this.workbook.calcPr.SetModify();
      }
      return true;
    }
    #endregion

    /// <summary>
    /// 計算チェーンの対象になるセルの式のフォミュラーコントロールを初期化する
    /// </summary>
    private bool InitFormulaMatrixCtrl()
    {
      // Binds each chain entry to the cell at its address and loads that cell's formula control
      // string. Entries whose sheet is not found keep their previous formulaCell.
      int count = this.xlsxCalcChain.calcChain.searchTable.Count;
      if (count < 1)
      {
        return true;
      }
      int saveInternali = -1;
      XlsxSheetData targetSheetData = null;
      for (int i = 0; i < count; ++i)
      {
        int itemNo = ((CT_c2)this.xlsxCalcChain.calcChain.searchTable[i]).orgTblNo;
        CT_c2 entry = (CT_c2)this.xlsxCalcChain.calcChain.mainNodeList[itemNo];
        if (entry.internali != saveInternali)
        {
          targetSheetData = this.SelectSheetBySheetId(entry.internali);
        }
        if (targetSheetData != null)
        {
          saveInternali = entry.internali;
          CT_c c = targetSheetData.worksheet.sheetData.SelectCell(entry.rx, entry.ry);
          if (c != null && c.f != null)
          {
            c.f.LoadCtrlString();
          }
          entry.formulaCell = c;
        }
      }
      return true;
    }

  }
}
