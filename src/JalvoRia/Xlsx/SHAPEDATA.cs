using System;
namespace JalvoRia.Xlsx
{
    /// <summary>
    /// 描画オブジェクト記述構造体
    /// </summary>
    public class SHAPEDATA
    {
        /// <summary>
        /// オブジェクトタイプ
        /// </summary>
        public Int32 shapeType;	// オブジェクトタイプ
        /// <summary>
        /// 回転角度
        /// </summary>
        public Int32 angle;		// 回転角度
        /// <summary>
        /// 黄玉位置1
        /// </summary>
        public Int32 yellowPoint1;	// 黄玉位置1
        /// <summary>
        /// 黄玉位置2
        /// </summary>
        public Int32 yellowPoint2;	// 黄玉位置2
        /// <summary>
        /// 破線
        /// </summary>
        public Int32 lineDash;		// 破線
        /// <summary>
        /// 線種
        /// </summary>
        public Int32 lineStyle;	// 線種
        /// <summary>
        /// 線の太さ
        /// </summary>
        public Int32 lineWidth;	// 線の太さ
        /// <summary>
        /// 線の色
        /// </summary>
        public Int32 lineColor;	// 線の色
        /// <summary>
        /// 始点の形状
        /// </summary>
        public Int32 arrowStyleS;	// 始点の形状
        /// <summary>
        /// 始点形状サイズ
        /// </summary>
        public Int32 arrowSizeS;	// 始点形状サイズ
        /// <summary>
        /// 終点の形状
        /// </summary>
        public Int32 arrowStyleE;	// 終点の形状
        /// <summary>
        /// 終点形状サイズ
        /// </summary>
        public Int32 arrowSizeE;	// 終点形状サイズ
        /// <summary>
        /// 塗りつぶしなし
        /// </summary>
        public Boolean isNoFill;
        /// <summary>
        /// 半塗り
        /// </summary>
        public Boolean isHalfCls;
        /// <summary>
        /// 塗りの色
        /// </summary>
        public Int32 fillColor;
        /// <summary>
        /// 描画色
        /// </summary>
        public Int32 foreColor;
        /// <summary>
        /// 背景色
        /// </summary>
        public Int32 backColor;
        /// <summary>
        /// 描画効果
        /// </summary>
        public Int32 fillEffect;
        /// <summary>
        /// テクスチャの模様
        /// </summary>
        public Int32 textureNo;
        /// <summary>
        /// パターンの模様
        /// </summary>
        public Int32 patternNo;
        /// <summary>
        /// 指定イメージファイル
        /// </summary>
        public String fileName;
        /// <summary>
        /// グラデーション色
        /// </summary>
        public Int32 colorType;
        /// <summary>
        /// 固定色
        /// </summary>
        public Int32 fixedType;
        /// <summary>
        /// グラデーションの種類
        /// </summary>
        public Int32 gradation;
        /// <summary>
        /// グラデーションの変化
        /// </summary>
        public Int32 variation;
        /// <summary>
        /// テキストボックス描画
        /// </summary>
        public Boolean isTextBox;
        /// <summary>
        /// テキストマージン
        /// </summary>
        public System.Drawing.Rectangle textMargin;
        /// <summary>
        /// 描画イメージ
        /// </summary>
        public Boolean isImage;
        /// <summary>
        /// 図形データ
        /// </summary>
        public byte[] image;
        /// <summary>
        /// メタファイル
        /// </summary>
        public Boolean bMetafile;
        /// <summary>
        /// 水平反転
        /// </summary>
        public Boolean flipH;
        /// <summary>
        /// 垂直反転
        /// </summary>
        public Boolean flipV;
        /// <summary>
        /// 変換イメージ向き
        /// </summary>
        public Int32 drawType;
        /// <summary>
        /// シートと共に印刷するか
        /// </summary>
        public Boolean fPrintsWithSheet;
        /// <summary>
        /// 図形名
        /// </summary>
        public String name;
    }
}
