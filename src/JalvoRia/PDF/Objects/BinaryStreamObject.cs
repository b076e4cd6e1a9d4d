namespace JalvoRia.PDF.Objects
{
    /// <summary>
    /// Represents to a PDF stream object that have binary data.
    /// </summary>
    public class BinaryStreamObject : StreamObject
    {
        #region Constructor

        /// <summary>
        /// バイナリストリーム用のコンストラクタです。
        /// </summary>
        public BinaryStreamObject()
        {
            // A raw stream is written without any compression filter.
            m_FilterType = enum_FilterType.Raw;
            // The dictionary is left null, so a BinaryStreamObject carries no dictionary of its
            // own after construction.
            this.Dictionary = null;
        }

        /// <summary>
        /// 指定されたデータを使用して BinaryStreamObject インスタンスを初期化します。
        /// </summary>
        /// <param name="bytes">ストリームとして使用するデータ</param>
        public BinaryStreamObject(byte[] bytes)
            : this()
        {
            // The array is stored as given, so later changes by the caller show up in the stream.
            m_Value = bytes;
        }

        #endregion	// Constructor

        #region Commands

        /// 何もしません
        public override void Commit()
        {
        }

        #endregion	// Commands

    }
}
