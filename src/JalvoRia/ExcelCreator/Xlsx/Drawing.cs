/*
 * Builds lines, shapes, text boxes and pictures on the canvas of the parent XlsxCreator. The
 * write-only properties store style settings in one DrawValue that lasts across calls, so each
 * setting applies to every object added after it until it is changed again or Init resets it.
 * Every Add method turns negative positions and sizes into -1 and converts the rest from the
 * parent's ScaleMode to pixels. It then passes them with the current DrawValue to the matching
 * XlsxCore method and hands XlsxCore.ErrorNo to the parent's SetError. Image objects are first
 * written to a temporary file, because the core call takes a path.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace JalvoRia.ExcelCreator.Xlsx {
    public class Drawing {
        /// <summary>
        /// Supplies ScaleMode, the XlsxCore that does the drawing, and SetError; rejected property
        /// values are reported there and leave the stored value unchanged.
        /// </summary>
        private XlsxCreator parentComponent;
        /// <summary>
        /// The single style record passed to every XlsxCore Add call; this class never replaces it,
        /// only overwrites its fields.
        /// </summary>
        private DrawValue drawValue = new DrawValue();

        // コンストラクタ
        public Drawing(XlsxCreator parent) {
            parentComponent = parent;
            // Init runs at construction, so a new Drawing starts from the defaults set there.
            Init();
        }

        /// <summary>
        /// ライン色
        /// </summary>
        public Color LineColor { set { drawValue.lineColor = value.ToArgb(); } }

        /// <summary>
        /// ライン太さ
        /// </summary>
        public double LineWeight {
            set {
                // The weight is in points, 0 to 1584 inclusive; a value outside the range is
                // reported as a parameter error and the earlier weight stays in effect.
                if (value < 0 || value > 1584) {
                    parentComponent.SetError(ErrorNo.Param);
                    return;
                }
                // Stored in EMU, 12700 per point: 0.75 gives 9525 and 2.25 gives 28575; any
                // fraction of an EMU is truncated.
                drawValue.lineWeight = (int)(value * 12700);
            }
        }

        /// <summary>
        /// ライン種類
        /// </summary>
        public LineStyle LineStyle {
            set {
                // NoFill only switches the outline off and leaves lineStyle as it was; setting any
                // other style afterwards turns the outline back on with that style.
                if (value == LineStyle.NoFill) {
                    drawValue.islnNoFill = true;
                }
                else {
                    // Any other style is stored as its enum number and re-enables the outline.
                    drawValue.lineStyle = (int)value;
                    drawValue.islnNoFill = false;
                }
            }
        }

        /// <summary>
        /// 両端の矢印タイプ(始点)
        /// </summary>
        public ArrowType ArrowTypeS { set { drawValue.arrowTypeS = (int)value; } }

        /// <summary>
        /// 両端の矢印タイプ(終点)
        /// </summary>
        public ArrowType ArrowTypeE { set { drawValue.arrowTypeE = (int)value; } }

        /// <summary>
        /// 図形内部の色 透明を指定すると図面上は背景色で描かれます
        /// </summary>
        public Color FillColor {
            set {
                // Only a Color equal to Color.Transparent under Color's equality matches; a color
                // built with FromArgb and alpha 0 is not equal to it and is stored as an ordinary
                // fill color.
                if (value == Color.Transparent) {
                    // fillColor is left untouched, so a later ShapeNoFill = false brings back the
                    // last opaque fill color.
                    drawValue.isNoFill = true;
                }
                else {
                    // Setting an opaque color also turns filling on, undoing an earlier
                    // Transparent or ShapeNoFill = true; whichever of these setters runs last
                    // wins.
                    drawValue.fillColor = value.ToArgb();
                    drawValue.isNoFill = false;
                }
            }
        }

        /// <summary>
        /// 図形の塗りつぶし(true:図形内部を無視する)
        /// </summary>
        public bool ShapeNoFill { set { drawValue.isNoFill = value; } }

        /// <summary>
        /// テキスト フォント
        /// </summary>
        public string FontName { set { drawValue.fontName = value; } }

        /// <summary>
        /// テキスト 大きさ(pt)
        /// </summary>
        public double FontPoint {
            set {
                // Range 1 to 4000 points inclusive; outside it the parent gets a parameter error
                // and the size is not changed.
                if (value < 1.00 || value > 4000.00) {
                    parentComponent.SetError(ErrorNo.Param);
                    return;
                }
                // Kept in hundredths of a point, truncated: 10.5 gives 1050, and 11 gives the 1100
                // that Init sets.
                drawValue.fontPoint = (int)(value * 100d);
            }
        }

        /// <summary>
        /// テキスト色
        /// </summary>
        public Color FontColor { set { drawValue.fontColor = value.ToArgb(); } }

        /// <summary>
        /// テキスト スタイル標準か横組かタテ使か縦文字か
        /// </summary>
        public TextBoxFontStyle FontStyle { set { drawValue.fontStyle = (int)value; } }

        /// <summary>
        /// テキスト アンダーライン
        /// </summary>
        public FontULine FontULine { set { drawValue.fontULine = (int)value; } }

        /// <summary>
        /// 描画枠位置合わせ
        /// </summary>
        public TextAnchor TextAnchor {
            set {
                // Justify is stored as Center, so both settings end up as the same stored value.
                if (value == TextAnchor.Justify) value = TextAnchor.Center;
                drawValue.textAnchor = (int)value;
            }
        }

        /// <summary>
        /// 縦位置合わせ
        /// </summary>
        public TextVertical TextVertical { set { drawValue.textVertical = (int)value; } }

        /// <summary>
        /// テキスト配置
        /// </summary>
        public TextAlign TextAlign { set { drawValue.textAlign = (int)value; } }

        /// <summary>
        /// 値をクリアする
        /// </summary>
        public void Init() {
            // Every style field is written here; because Init is public, a caller can return to
            // these values between objects without creating a new Drawing.
            drawValue.lineColor = 0;
            drawValue.lineWeight = 0;
            drawValue.lineStyle = 0;
            drawValue.arrowTypeS = 0;
            drawValue.arrowTypeE = 0;
            // White is stored as the fill color, but isNoFill is set true below, so shapes stay
            // unfilled until FillColor is set to an opaque color or ShapeNoFill is set false.
            drawValue.fillColor = Color.White.ToArgb();
            drawValue.fontName = "";
            // 1100 is 11 points in the hundredths used by FontPoint.
            drawValue.fontPoint = 1100;
            drawValue.fontColor = 0;
            drawValue.fontStyle = 0;
            drawValue.fontULine = 0;
            drawValue.textAnchor = 0;
            drawValue.textVertical = 0;
            drawValue.textAlign = 0;
            drawValue.isNoFill = true;
            // The outline is on by default, unlike the fill.
            drawValue.islnNoFill = false;
        }

        #region キャンバスに書くメソッド群

        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="fileName">画像ファイル名（サポートしているタイプ:png,jpg,gif）</param>
        public void AddImage(string fileName) {
            // -1 in every slot leaves each position and size unspecified; the full overload
            // carries -1 through the unit conversion unchanged.
            AddImage(fileName, -1, -1, -1, -1, -1, -1);
        }

        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="fileName">画像ファイル名（サポートしているタイプ:png,jpg,gif）</param>
        /// <param name="sxoff">タテ位置オフセット（始点）</param>
        /// <param name="syoff">ヨコ位置オフセット（始点）</param>
        /// <param name="exoff">タテ位置オフセット（終点）</param>
        /// <param name="eyoff">ヨコ位置オフセット（終点）</param>
        public void AddImage(string fileName, double sxoff, double syoff, double exoff, double eyoff) {
            // Offsets given, size left unspecified.
            AddImage(fileName, sxoff, syoff, exoff, eyoff, -1, -1);
        }

        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="fileName">画像ファイル名（サポートしているタイプ:png,jpg,gif）</param>
        /// <param name="width">幅の大きさ（ピクセル単位で指定 1～4000) </param>
        /// <param name="height">高さの大きさ（ピクセル単位で指定 1～4000) </param>
        public void AddImage(string fileName, double width, double height) {
            // Only the size is given; all four offsets stay -1.
            AddImage(fileName, -1, -1, -1, -1, width, height);
        }

        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="fileName">画像ファイル名（サポートしているタイプ:png,jpg,gif）</param>
        /// <param name="sxoff">タテ位置オフセット（始点）</param>
        /// <param name="syoff">ヨコ位置オフセット（始点）</param>
        /// <param name="exoff">タテ位置オフセット（終点）</param>
        /// <param name="eyoff">ヨコ位置オフセット（終点）</param>
        /// <param name="width">幅の大きさ（ピクセル単位で指定 1～4000) </param>
        /// <param name="height">高さの大きさ（ピクセル単位で指定 1～4000) </param>
        public void AddImage(string fileName, double sxoff, double syoff, double exoff, double eyoff, double width, double height) {
            // サイズチェック
            if (sxoff < 0) sxoff = -1;
            // Every value below zero is collapsed to exactly -1, so any negative input reaches the
            // core as the same -1. Zero is a real value here and passes through, unlike in
            // CellCanvas, where zero stands for the image's own size.
            if (syoff < 0) syoff = -1;
            if (exoff < 0) exoff = -1;
            if (eyoff < 0) eyoff = -1;

            // Width and height follow the same rule: -3 becomes -1, 0 stays 0.
            if (width < 0) width = -1;
            if (height < 0) height = -1;

            int type = 0;	// 画像追加
            // ConvertScaleToPixel leaves -1 alone and scales everything else, so with
            // ScaleMode.Point an sxoff of 36 reaches the core as 48 while -1 stays -1; type, the
            // -1 after drawValue and the empty name are passed as they stand.
            parentComponent.XlsxCore.AddImage(fileName, ConvertScaleToPixel(sxoff), ConvertScaleToPixel(syoff),
                ConvertScaleToPixel(exoff), ConvertScaleToPixel(eyoff), ConvertScaleToPixel(width), ConvertScaleToPixel(height),
                drawValue, type, -1, "");

            // The core's ErrorNo is handed to the parent's SetError after the call, whether or not
            // an error occurred.
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="image">Image オブジェクト</param>
        public void AddImage(System.Drawing.Image image) {
            // The Image forms share the file-name defaults and normalisation, but they go through
            // a temporary file.
            AddImage(image, -1, -1, -1, -1, -1, -1);
        }

        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="image">Image オブジェクト</param>
        /// <param name="sxoff">タテ位置オフセット（始点）</param>
        /// <param name="syoff">ヨコ位置オフセット（始点）</param>
        /// <param name="exoff">タテ位置オフセット（終点）</param>
        /// <param name="eyoff">ヨコ位置オフセット（終点）</param>
        public void AddImage(System.Drawing.Image image, double sxoff, double syoff, double exoff, double eyoff) {
            AddImage(image, sxoff, syoff, exoff, eyoff, -1, -1);
        }

        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="image">Image オブジェクト</param>
        /// <param name="width">幅の大きさ（ピクセル単位で指定 1～4000) </param>
        /// <param name="height">高さの大きさ（ピクセル単位で指定 1～4000) </param>
        public void AddImage(System.Drawing.Image image, double width, double height) {
            AddImage(image, -1, -1, -1, -1, width, height);
        }

        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="image">Image オブジェクト</param>
        /// <param name="sxoff">タテ位置オフセット（始点）</param>
        /// <param name="syoff">ヨコ位置オフセット（始点）</param>
        /// <param name="exoff">タテ位置オフセット（終点）</param>
        /// <param name="eyoff">ヨコ位置オフセット（終点）</param>
        /// <param name="width">幅の大きさ（ピクセル単位で指定 1～4000) </param>
        /// <param name="height">高さの大きさ（ピクセル単位で指定 1～4000) </param>
        public void AddImage(System.Drawing.Image image, double sxoff, double syoff, double exoff, double eyoff, double width, double height) {
            // サイズチェック
            if (sxoff < 0) sxoff = -1;
            // Same normalisation as the file-name overload.
            if (syoff < 0) syoff = -1;
            if (exoff < 0) exoff = -1;
            if (eyoff < 0) eyoff = -1;

            if (width < 0) width = -1;
            if (height < 0) height = -1;

            // 画像をファイル保存します
            String str = "";
            // Picks a random file name with prefix AD and extension png in the system temp folder;
            // the name comes back through the out parameter.
            Tools.GetRandomFileName(System.IO.Path.GetTempPath(), "AD", "png", out str);
            // The image has to be on disk before the core call, because the core is given only the
            // path.
            image.Save(str);

            int type = 0;	// 画像追加
            // From here the temporary path is handled exactly like a caller-supplied file name.
            parentComponent.XlsxCore.AddImage(str, ConvertScaleToPixel(sxoff), ConvertScaleToPixel(syoff),
                ConvertScaleToPixel(exoff), ConvertScaleToPixel(eyoff), ConvertScaleToPixel(width), ConvertScaleToPixel(height),
                drawValue, type, -1, "");

            // 一時ファイル削除
            System.IO.File.Delete(str);
            // The delete just above runs before the error is reported, so the file is removed even
            // when the core set an error; it has to stay after the core call, which is given its
            // path.
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="fileName">画像ファイル名（サポートしているタイプ:png,jpg,gif）</param>
        /// <param name="imageName">画像名（画像を一意に識別する名前）</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddImage(string fileName, string imageName) {
            // EditorBrowsable(Never) only hides the named overloads from IntelliSense; they can
            // still be called like the others and differ only in passing imageName where the
            // unnamed ones pass an empty string.
            AddImage(fileName, -1, -1, -1, -1, -1, -1, imageName);
        }

        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="fileName">画像ファイル名（サポートしているタイプ:png,jpg,gif）</param>
        /// <param name="sxoff">タテ位置オフセット（始点）</param>
        /// <param name="syoff">ヨコ位置オフセット（始点）</param>
        /// <param name="exoff">タテ位置オフセット（終点）</param>
        /// <param name="eyoff">ヨコ位置オフセット（終点）</param>
        /// <param name="imageName">画像名（画像を一意に識別する名前）</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddImage(string fileName, double sxoff, double syoff, double exoff, double eyoff, string imageName) {
            // Offsets given, size unspecified, name kept.
            AddImage(fileName, sxoff, syoff, exoff, eyoff, -1, -1, imageName);
        }

        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="fileName">画像ファイル名（サポートしているタイプ:png,jpg,gif）</param>
        /// <param name="width">幅の大きさ（ピクセル単位で指定 1～4000) </param>
        /// <param name="height">高さの大きさ（ピクセル単位で指定 1～4000) </param>
        /// <param name="imageName">画像名（画像を一意に識別する名前）</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddImage(string fileName, double width, double height, string imageName) {
            // Size given, offsets unspecified, name kept.
            AddImage(fileName, -1, -1, -1, -1, width, height, imageName);
        }

        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="fileName">画像ファイル名（サポートしているタイプ:png,jpg,gif）</param>
        /// <param name="sxoff">タテ位置オフセット（始点）</param>
        /// <param name="syoff">ヨコ位置オフセット（始点）</param>
        /// <param name="exoff">タテ位置オフセット（終点）</param>
        /// <param name="eyoff">ヨコ位置オフセット（終点）</param>
        /// <param name="width">幅の大きさ（ピクセル単位で指定 1～4000) </param>
        /// <param name="height">高さの大きさ（ピクセル単位で指定 1～4000) </param>
        /// <param name="imageName">画像名（画像を一意に識別する名前）</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddImage(string fileName, double sxoff, double syoff, double exoff, double eyoff, double width, double height, string imageName) {
            // サイズチェック
            if (sxoff < 0) sxoff = -1;
            if (syoff < 0) syoff = -1;
            if (exoff < 0) exoff = -1;
            if (eyoff < 0) eyoff = -1;

            if (width < 0) width = -1;
            if (height < 0) height = -1;

            int type = 0;	// 画像追加
            // imageName is the only argument that differs from the unnamed file-name overload.
            parentComponent.XlsxCore.AddImage(fileName, ConvertScaleToPixel(sxoff), ConvertScaleToPixel(syoff),
                ConvertScaleToPixel(exoff), ConvertScaleToPixel(eyoff), ConvertScaleToPixel(width), ConvertScaleToPixel(height),
                drawValue, type, -1, imageName);

            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="image">Image オブジェクト</param>
        /// <param name="imageName">画像名（画像を一意に識別する名前）</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddImage(System.Drawing.Image image, string imageName) {
            // Every position and size left as -1, with the name kept.
            AddImage(image, -1, -1, -1, -1, -1, -1, imageName);
        }

        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="image">Image オブジェクト</param>
        /// <param name="sxoff">タテ位置オフセット（始点）</param>
        /// <param name="syoff">ヨコ位置オフセット（始点）</param>
        /// <param name="exoff">タテ位置オフセット（終点）</param>
        /// <param name="eyoff">ヨコ位置オフセット（終点）</param>
        /// <param name="imageName">画像名（画像を一意に識別する名前）</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddImage(System.Drawing.Image image, double sxoff, double syoff, double exoff, double eyoff, string imageName) {
            AddImage(image, sxoff, syoff, exoff, eyoff, -1, -1, imageName);
        }

        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="image">Image オブジェクト</param>
        /// <param name="width">幅の大きさ（ピクセル単位で指定 1～4000) </param>
        /// <param name="height">高さの大きさ（ピクセル単位で指定 1～4000) </param>
        /// <param name="imageName">画像名（画像を一意に識別する名前）</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddImage(System.Drawing.Image image, double width, double height, string imageName) {
            AddImage(image, -1, -1, -1, -1, width, height, imageName);
        }

        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="image">Image オブジェクト</param>
        /// <param name="sxoff">タテ位置オフセット（始点）</param>
        /// <param name="syoff">ヨコ位置オフセット（始点）</param>
        /// <param name="exoff">タテ位置オフセット（終点）</param>
        /// <param name="eyoff">ヨコ位置オフセット（終点）</param>
        /// <param name="width">幅の大きさ（ピクセル単位で指定 1～4000) </param>
        /// <param name="height">高さの大きさ（ピクセル単位で指定 1～4000) </param>
        /// <param name="imageName">画像名（画像を一意に識別する名前）</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddImage(System.Drawing.Image image, double sxoff, double syoff, double exoff, double eyoff, double width, double height, string imageName) {
            // サイズチェック
            if (sxoff < 0) sxoff = -1;
            if (syoff < 0) syoff = -1;
            if (exoff < 0) exoff = -1;
            if (eyoff < 0) eyoff = -1;

            if (width < 0) width = -1;
            if (height < 0) height = -1;

            // 画像をファイル保存します
            String str = "";
            // Same temporary-file round trip as the unnamed Image overload, with the caller's name
            // passed on to the core.
            Tools.GetRandomFileName(System.IO.Path.GetTempPath(), "AD", "png", out str);
            image.Save(str);

            int type = 0;	// 画像追加
            parentComponent.XlsxCore.AddImage(str, ConvertScaleToPixel(sxoff), ConvertScaleToPixel(syoff),
                ConvertScaleToPixel(exoff), ConvertScaleToPixel(eyoff), ConvertScaleToPixel(width), ConvertScaleToPixel(height),
                drawValue, type, -1, imageName);

            // 一時ファイル削除
            System.IO.File.Delete(str);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// キャンバスに埋め込んである画像の画像名を依存を考慮したリストで取得する
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string[] ImageNames {
            get {
                // The list comes straight from the core; unlike DeleteImage, this getter reports
                // nothing to SetError.
                return parentComponent.XlsxCore.ImageNames();
            }
        }

        /// <summary>
        /// キャンバスに埋め込んである画像を削除する
        /// </summary>
        /// <param name="name">画像名</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void DeleteImage(string name) {
            parentComponent.XlsxCore.DeleteImage(name);
            // The core's ErrorNo after the delete is handed to the parent, so a name the core
            // cannot delete is reported there.
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// キャンバスに線を書きます
        /// </summary>
        /// <param name="type">線のタイプ</param>
        public void AddLine(xlsxShapeType type) {
            // Lines take the same -1 values as images; the shape type is passed to the core as its
            // enum number.
            AddLine(type, -1, -1, -1, -1, -1, -1);
        }

        /// <summary>
        /// キャンバスに線を書きます
        /// </summary> 
        /// <param name="type">線のタイプ</param>
        /// <param name="sxoff">タテ位置オフセット（始点）</param>
        /// <param name="syoff">ヨコ位置オフセット（始点）</param>
        /// <param name="exoff">タテ位置オフセット（終点）</param>
        /// <param name="eyoff">ヨコ位置オフセット（終点）</param>
        public void AddLine(xlsxShapeType type, double sxoff, double syoff, double exoff, double eyoff) {
            AddLine(type, sxoff, syoff, exoff, eyoff, -1, -1);
        }

        /// <summary>
        /// キャンバスに線を書きます
        /// </summary>
        /// <param name="type">線のタイプ</param>
        /// <param name="width">幅の大きさ（ピクセル単位で指定 1～4000) </param>
        /// <param name="height">高さの大きさ（ピクセル単位で指定 1～4000) </param>
        public void AddLine(xlsxShapeType type, double width, double height) {
            AddLine(type, -1, -1, -1, -1, width, height);
        }

        /// <summary>
        /// キャンバスに線を書きます
        /// </summary>   
        /// <param name="type">線のタイプ</param>
        /// <param name="sxoff">タテ位置オフセット（始点）</param>
        /// <param name="syoff">ヨコ位置オフセット（始点）</param>
        /// <param name="exoff">タテ位置オフセット（終点）</param>
        /// <param name="eyoff">ヨコ位置オフセット（終点）</param>
        /// <param name="width">幅の大きさ（ピクセル単位で指定 1～4000) </param>
        /// <param name="height">高さの大きさ（ピクセル単位で指定 1～4000) </param>
        public void AddLine(xlsxShapeType type, double sxoff, double syoff, double exoff, double eyoff,
                        double width, double height) {
            // サイズチェック
            if (sxoff < 0) sxoff = -1;
            // Same -1 normalisation as the image overloads.
            if (syoff < 0) syoff = -1;
            if (exoff < 0) exoff = -1;
            if (eyoff < 0) eyoff = -1;

            // A negative width or height also becomes -1; zero stays zero.
            if (width < 0) width = -1;
            if (height < 0) height = -1;

            int t = 0;
            // t is always 0 here; it and the integer value of the shape type reach the core as
            // they stand, together with the shared drawValue.
            parentComponent.XlsxCore.AddLine((int)type, ConvertScaleToPixel(sxoff), ConvertScaleToPixel(syoff),
                ConvertScaleToPixel(exoff), ConvertScaleToPixel(eyoff), ConvertScaleToPixel(width), ConvertScaleToPixel(height),
                drawValue, t);

            // Error state is passed to the parent after each line, as with images.
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// キャンバスに図形を書きます
        /// </summary>
        /// <param name="type">図形のタイプ</param>
        public void AddShape(xlsxShapeType type) {
            // Shapes use the same defaults and flow as lines, but go to the core's AddShape.
            AddShape(type, -1, -1, -1, -1, -1, -1);
        }

        /// <summary>
        /// キャンバスに図形を書きます
        /// </summary> 
        /// <param name="type">図形のタイプ</param>
        /// <param name="sxoff">タテ位置オフセット（始点）</param>
        /// <param name="syoff">ヨコ位置オフセット（始点）</param>
        /// <param name="exoff">タテ位置オフセット（終点）</param>
        /// <param name="eyoff">ヨコ位置オフセット（終点）</param>
        public void AddShape(xlsxShapeType type, double sxoff, double syoff, double exoff, double eyoff) {
            AddShape(type, sxoff, syoff, exoff, eyoff, -1, -1);
        }

        /// <summary>
        /// キャンバスに図形を書きます
        /// </summary>
        /// <param name="type">図形のタイプ</param>
        /// <param name="width">幅の大きさ（ピクセル単位で指定 1～4000) </param>
        /// <param name="height">高さの大きさ（ピクセル単位で指定 1～4000) </param>
        public void AddShape(xlsxShapeType type, double width, double height) {
            AddShape(type, -1, -1, -1, -1, width, height);
        }

        /// <summary>
        /// キャンバスに図形を書きます
        /// </summary>   
        /// <param name="type">図形のタイプ</param>
        /// <param name="sxoff">タテ位置オフセット（始点）</param>
        /// <param name="syoff">ヨコ位置オフセット（始点）</param>
        /// <param name="exoff">タテ位置オフセット（終点）</param>
        /// <param name="eyoff">ヨコ位置オフセット（終点）</param>
        /// <param name="width">幅の大きさ（ピクセル単位で指定 1～4000) </param>
        /// <param name="height">高さの大きさ（ピクセル単位で指定 1～4000) </param>
        public void AddShape(xlsxShapeType type, double sxoff, double syoff, double exoff, double eyoff,
                        double width, double height) {
            // サイズチェック
            if (sxoff < 0) sxoff = -1;
            if (syoff < 0) syoff = -1;
            if (exoff < 0) exoff = -1;
            if (eyoff < 0) eyoff = -1;

            if (width < 0) width = -1;
            if (height < 0) height = -1;

            int t = 0;
            // Only the core method differs from AddLine; the fill settings in drawValue (isNoFill,
            // fillColor) come into play for shapes.
            parentComponent.XlsxCore.AddShape((int)type, ConvertScaleToPixel(sxoff), ConvertScaleToPixel(syoff),
                ConvertScaleToPixel(exoff), ConvertScaleToPixel(eyoff), ConvertScaleToPixel(width), ConvertScaleToPixel(height),
                drawValue, t);

            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// キャンバスにテキストボックスを書きます
        /// </summary> 
        /// <param name="type">テキストボックスのタイプ</param>
        /// <param name="text">TextBoxに書く文字列</param>
        public void AddTextBox(xlsxShapeType type, string text) {
            // The text goes to the core unchanged; only the geometry is normalised.
            AddTextBox(type, text, -1, -1, -1, -1, -1, -1);
        }

        /// <summary>
        /// キャンバスにテキストボックスを書きます
        /// </summary> 
        /// <param name="type">テキストボックスのタイプ</param>
        /// <param name="text">TextBoxに書く文字列</param>
        /// <param name="sxoff">タテ位置オフセット（始点）</param>
        /// <param name="syoff">ヨコ位置オフセット（始点）</param>
        /// <param name="exoff">タテ位置オフセット（終点）</param>
        /// <param name="eyoff">ヨコ位置オフセット（終点）</param>
        public void AddTextBox(xlsxShapeType type, string text, double sxoff, double syoff, double exoff, double eyoff) {
            AddTextBox(type, text, sxoff, syoff, exoff, eyoff, -1, -1);
        }

        /// <summary>
        /// キャンバスにテキストボックスを書きます
        /// </summary> 
        /// <param name="type">テキストボックスのタイプ</param>
        /// <param name="text">TextBoxに書く文字列</param>
        /// <param name="width">幅の大きさ（ピクセル単位で指定 1～4000) </param>
        /// <param name="height">高さの大きさ（ピクセル単位で指定 1～4000) </param>
        public void AddTextBox(xlsxShapeType type, string text, double width, double height) {
            AddTextBox(type, text, -1, -1, -1, -1, width, height);
        }

        /// <summary>
        /// キャンバスにテキストボックスを書きます
        /// </summary> 
        /// <param name="type">テキストボックスのタイプ</param>
        /// <param name="text">TextBoxに書く文字列</param>
        /// <param name="sxoff">タテ位置オフセット（始点）</param>
        /// <param name="syoff">ヨコ位置オフセット（始点）</param>
        /// <param name="exoff">タテ位置オフセット（終点）</param>
        /// <param name="eyoff">ヨコ位置オフセット（終点）</param>
        /// <param name="width">幅の大きさ（ピクセル単位で指定 1～4000) </param>
        /// <param name="height">高さの大きさ（ピクセル単位で指定 1～4000) </param>
        public void AddTextBox(xlsxShapeType type, string text, double sxoff, double syoff, double exoff, double eyoff,
                        double width, double height) {
            // サイズチェック
            if (sxoff < 0) sxoff = -1;
            if (syoff < 0) syoff = -1;
            if (exoff < 0) exoff = -1;
            if (eyoff < 0) eyoff = -1;

            if (width < 0) width = -1;
            if (height < 0) height = -1;

            int t = 0;
            // The text is passed between the type and the converted geometry; font and text
            // alignment settings travel in drawValue.
            parentComponent.XlsxCore.AddTextBox((int)type, text, ConvertScaleToPixel(sxoff), ConvertScaleToPixel(syoff),
                ConvertScaleToPixel(exoff), ConvertScaleToPixel(eyoff), ConvertScaleToPixel(width), ConvertScaleToPixel(height),
                drawValue, t);

            // The core's error number is passed to the parent, as after every other Add.
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// スケールからピクセルに変換
        /// </summary>
        /// <param name="dbl">数値</param>
        /// <returns>ピクセル</returns>
        private int ConvertScaleToPixel(double dbl) {
            // Keeps the -1 from the Add methods intact in every scale mode; any other negative has
            // already been turned into -1 by the callers.
            if (dbl == -1) return -1;
            // ScaleMode is read from the parent on every call, so changing it between Add calls
            // changes how later numbers are read.
            switch (parentComponent.ScaleMode) {
                case ScaleMode.Twip:
                    // Twips to pixels at 96 per inch: 2880 twips give 192.
                    return (int)(dbl * 96 / 1440d);
                case ScaleMode.Point:
                    // Points: 9 gives 12.
                    return (int)(dbl * 96 / 72d);
                case ScaleMode.Pixel:
                    return (int)dbl;
                case ScaleMode.Character:
                    // Character values are used as pixels with no scaling.
                    return (int)dbl;
                case ScaleMode.Inch:
                    // Net effect is inches times 96; 0.5 gives 48.
                    return (int)(dbl * 100 * 96 / 100);
                case ScaleMode.Millimeter:
                    // 25.4 mm give 96; 5 mm gives 18.89..., truncated to 18.
                    return (int)(dbl * 100 * 96 / 25.4d / 100);
                case ScaleMode.Centimeter:
                    // 2.54 cm give 96; 1 cm gives 37.
                    return (int)(dbl * 100 * 96 / 2.54d / 100);
                default:
                    // Any mode not listed falls back to truncating the number as pixels.
                    return (int)dbl;
            }
        }
        #endregion
    }
}
