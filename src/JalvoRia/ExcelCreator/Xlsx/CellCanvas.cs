/*
 * Places pictures on the canvas of the parent XlsxCreator. Every AddImage overload ends in one of
 * two full forms, one taking a file name and one taking an Image. Each full form clamps negative
 * or omitted values to zero, converts offsets and sizes from the parent's current ScaleMode into
 * whole pixels, and hands the result to AddCanvasImage. A zero width or height is replaced by the
 * image's own pixel size, so the shorter overloads place the picture at its natural size at the
 * top-left offset.
 */
using System.Drawing;

namespace JalvoRia.ExcelCreator.Xlsx {
    public class CellCanvas {
        /// <summary>
        /// The creator that receives each image and whose ScaleMode decides the unit of every
        /// number passed in; the constructor sets it once.
        /// </summary>
        private XlsxCreator parentComponent;

        // コンストラクタ
        public CellCanvas(XlsxCreator parent) {
            parentComponent = parent;
        }

        #region オブジェクト追加メソッド群
        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="fileName">画像ファイル名（サポートしているタイプ:png,jpg,gif）</param>
        public void AddImage(string fileName) {
            // These -1 values are not kept: the full overload clamps them to 0, which means offset
            // 0 and the image's natural size.
            AddImage(fileName, -1, -1, -1, -1);
        }

        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="fileName">画像ファイル名（サポートしているタイプ:png,jpg,gif）</param>
        /// <param name="offsetX">張り付け位置の始点X</param>
        /// <param name="offsetY">張り付け位置の始点Y</param>
        public void AddImage(string fileName, double offsetX, double offsetY) {
            AddImage(fileName, offsetX, offsetY, -1, -1);
        }

        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="fileName">画像ファイル名（サポートしているタイプ:png,jpg,gif）</param>
        /// <param name="offsetX">張り付け位置の始点X</param>
        /// <param name="offsetY">張り付け位置の始点Y</param>
        /// <param name="width">幅の大きさ（ピクセル単位で指定 1～4000) </param>
        /// <param name="height">高さの大きさ（ピクセル単位で指定 1～4000) </param>
        public void AddImage(string fileName, double offsetX, double offsetY, double width, double height) {
            // 整合性チェック
            if (offsetX <= 0) offsetX = 0;
            if (offsetY <= 0) offsetY = 0;
            // A width or height of zero or less becomes 0, and the call below reads 0 as "use the
            // image's own Width or Height" instead of converting it; for example width -1 on a
            // 200-pixel-wide image gives 200.
            if (width <= 0) width = 0;
            if (height <= 0) height = 0;

            // ファイルストリームを作成する
            System.Drawing.Image image = System.Drawing.Image.FromFile(fileName);

            // スケールを取得して自分自身に転送するパラメータを算出
            parentComponent.AddCanvasImage(image, ConvertScaleToPixel(offsetX), ConvertScaleToPixel(offsetY),
                (width == 0) ? image.Width : ConvertScaleToPixel(width), (height == 0) ? image.Height : ConvertScaleToPixel(height));
        }

        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="image">Image オブジェクト</param>
        public void AddImage(System.Drawing.Image image) {
            // Same defaults as the file-name form: offsets 0 and the image's own size.
            AddImage(image, -1, -1, -1, -1);
        }

        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="image">Image オブジェクト</param>
        /// <param name="offsetX">張り付け位置の始点X</param>
        /// <param name="offsetY">張り付け位置の始点Y</param>
        public void AddImage(System.Drawing.Image image, double offsetX, double offsetY) {
            AddImage(image, offsetX, offsetY, -1, -1);
        }

        /// <summary>
        /// キャンバスに画像を貼り付ける
        /// </summary>        
        /// <param name="image">Image オブジェクト</param>
        /// <param name="offsetX">張り付け位置の始点X</param>
        /// <param name="offsetY">張り付け位置の始点Y</param>
        /// <param name="width">幅の大きさ（ピクセル単位で指定 1～4000) </param>
        /// <param name="height">高さの大きさ（ピクセル単位で指定 1～4000) </param>
        public void AddImage(System.Drawing.Image image, double offsetX, double offsetY, double width, double height) {
            // 整合性チェック
            if (offsetX <= 0) offsetX = 0;
            if (offsetY <= 0) offsetY = 0;
            if (width <= 0) width = 0;
            if (height <= 0) height = 0;

            // スケールを取得して自分自身に転送するパラメータを算出
            parentComponent.AddCanvasImage(image, ConvertScaleToPixel(offsetX), ConvertScaleToPixel(offsetY),
                (width == 0) ? image.Width : ConvertScaleToPixel(width), (height == 0) ? image.Height : ConvertScaleToPixel(height));
        }

        #endregion

        #region プライベートメソッド群

        /// <summary>
        /// スケールからピクセルに変換
        /// </summary>
        /// <param name="dbl">数値</param>
        /// <returns>ピクセル</returns>
        private int ConvertScaleToPixel(double dbl) {
            // Returns -1 unchanged before any scaling, so a -1 keeps its value in every scale
            // mode.
            if (dbl == -1) return -1;
            switch (parentComponent.ScaleMode) {
                case ScaleMode.Twip:
                    // Twips at 96 pixels per inch: 1440 twips make an inch, so 1440 gives 96 and
                    // 720 gives 48; the cast truncates, so 20 twips (1.33 px) become 1.
                    return (int)(dbl * 96 / 1440d);
                case ScaleMode.Point:
                    // Points at 96 DPI: 72 points give 96 pixels and 36 points give 48.
                    return (int)(dbl * 96 / 72d);
                case ScaleMode.Pixel:
                    return (int)dbl;
                case ScaleMode.Character:
                    return (int)dbl;
                case ScaleMode.Inch:
                    // The multiply and divide by 100 cancel, leaving inches times 96: 1.5 inches
                    // give 144.
                    return (int)(dbl * 100 * 96 / 100);
                case ScaleMode.Millimeter:
                    // 10 mm gives 10 * 96 / 25.4 = 37.79..., truncated to 37.
                    return (int)(dbl * 100 * 96 / 25.4d / 100);
                case ScaleMode.Centimeter:
                    return (int)(dbl * 100 * 96 / 2.54d / 100);
                default:
                    return (int)dbl;
            }
        }
        #endregion
    }
}
