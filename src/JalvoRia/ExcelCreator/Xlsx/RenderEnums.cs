namespace JalvoRia.ExcelCreator.Xlsx
{
    /// <summary>
    /// ViewGraphics の描画先
    /// </summary>
    public enum GraphicsMode
    {
        /// <summary>GDI+ の Graphics</summary>
        Graphics,
        /// <summary>PDF のページ</summary>
        Pdf,
        /// <summary>描画範囲の計算のみ</summary>
        Calc,
    }

    /// <summary>
    /// グラデーションの種類。方向 (0xE0 のビット)、バリエーション (0x300000 のビット)、
    /// 既定のグラデーション (色の ARGB 値として渡される番号) を表します。
    /// </summary>
    public enum GradationType
    {
        Horz = 0x20,
        Vert = 0x40,
        RightUp = 0x60,
        RightDown = 0x80,
        Corner = 0xA0,
        Center = 0xC0,

        Variation1 = 0x000000,
        Variation2 = 0x100000,
        Variation3 = 0x200000,
        Variation4 = 0x300000,

        AfterGlow = 1,
        Sunset,
        Darkness,
        Cockcrow,
        Horizon,
        Desert,
        Sea,
        Lull,
        Blaze,
        Fog,
        Moss,
        Peacock,
        Wheat,
        Chamois,
        Mahogany,
        Rainbow,
        Rainbow2,
        Gold,
        Gold2,
        Bronze,
        Chrome,
        Chrome2,
        Silver,
        Sapphire,
    }
}
