using System;
namespace JalvoRia.Xlsx
{
    /// <summary>
    /// 図形位置情報クラス
    /// </summary>
    public class SHAPEPOSITION
    {
        /// <summary>
        /// Start column, used together with the helper value in sxh.
        /// </summary>
        public Int32 sx;	// 図形配置開始横座標
        public Int32 sxh;	// 図形配置開始横ヘルプワーク
        public Int32 sy;	// 図形配置開始縦座標
        public Int32 syv;	// 図形配置開始縦ヘルプワーク
        /// <summary>
        /// End column. The e fields follow the same pattern as the s fields.
        /// </summary>
        public Int32 ex;	// 図形配置終了横座標
        public Int32 exh;	// 図形配置終了横ヘルプワーク
        public Int32 ey;	// 図形配置終了縦座標
        public Int32 eyv;	// 図形配置終了縦ヘルプワーク
    }
}
