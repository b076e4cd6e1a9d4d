namespace JalvoRia.PDF.Objects
{
    /// <summary>
    /// PDFオブジェクト通番用のクラスです
    /// </summary>
    internal class ObjectCounter
    {
        /// <summary>
        /// Object numbers start at 1 because 0 is treated elsewhere as "not yet numbered".
        /// </summary>
        private int m_NextNumber = 1;
        /// <summary>
        /// オブジェクト通番と次回通番の設定を行います。
        /// </summary>
        /// <returns>オブジェクト通番</returns>
        public int GetNumber()
        {
            return m_NextNumber++;
        }

        /// <summary>
        /// 最後に使用した通番を設定し、次回通番をその次の番号にします。
        /// </summary>
        /// <param name="val">最後に使用した通番</param>
        internal void SetLastNumber(int val)
        {
            // After SetLastNumber(5) the next GetNumber() returns 6.
            m_NextNumber = val + 1;
        }
    }
}
