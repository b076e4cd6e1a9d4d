using System;

namespace JalvoRia.Xlsx
{
    /// <summary>
    /// Holds the parsed comments part of a sheet and passes writing and address shifting on to it.
    /// </summary>
    internal class XlsxComments
    {
        internal CT_comments comments;
        internal XmlsEntry xmlsEntry;

        /// <summary>
        /// コメントのファイル
        /// </summary>
        public XlsxComments()
        {

        }

        /// <summary>
        /// リーダーからコメントのXMLデータを読み込んで作る
        /// </summary>
        /// <param name="reader"></param>
        public XlsxComments(System.Xml.XmlReader reader)
        {
            GetElementData(reader);
        }

        public void Dispose()
        {
            comments = null;
        }

        /// <summary>
        /// リーダーからオブジェクト読み込み
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        internal bool GetElementData(System.Xml.XmlReader reader)
        {
            comments = new CT_comments(reader, null);
            return true;
        }

        /// <summary>
        /// XMLを作る
        /// </summary>
        /// <param name="entry"></param>
        /// <param name="xml"></param>
        /// <param name="namespaceURI"></param>
        /// <returns></returns>
        internal Boolean SetElementData(XmlsEntry entry, XlsxXml xml, String namespaceURI)
        {
            // A part with no comments loaded writes nothing and still reports success.
            if (comments != null)
            {
                return comments.SetElementData(xml, namespaceURI);
            }
            return true;
        }

        /// <summary>
        /// セルのアドレスを変更する
        /// </summary>
        /// <param name="baseX"></param>
        /// <param name="baseY"></param>
        /// <param name="deleteXCount"></param>
        /// <param name="deleteYCount"></param>
        /// <param name="moveXCount"></param>
        /// <param name="moveYCount"></param>
        /// <returns></returns>
        internal bool ChangeAddress(int baseX, int baseY, int deleteXCount, int deleteYCount, int moveXCount, int moveYCount)
        {
            // Returns false when nothing has been loaded, and otherwise passes the call on
            // unchanged.
            if (comments == null)
                return false;
            return comments.ChangeAddress(baseX, baseY, deleteXCount, deleteYCount, moveXCount, moveYCount);
        }
    }
}
