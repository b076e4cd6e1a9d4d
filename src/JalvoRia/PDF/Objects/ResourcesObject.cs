/*
 * Builds the resource dictionary for a PDF page. The constructor seeds a ProcSet entry, and
 * AddFont and AddXObject both go through Add. Add creates the Font or XObject sub-dictionary on
 * first use and stores each named object as an indirect reference.
 */
namespace JalvoRia.PDF.Objects
{
    /// <summary>
    /// ページのリソース辞書 (Font, XObject)。ページ辞書の中にそのまま書き出します。
    /// </summary>
    public class ResourcesObject : PDFObject
    {
        private ResourceManager m_Manager;

        internal ResourcesObject(ResourceManager manager)
        {
            m_Manager = manager;
            Dictionary = new DictionaryObject();
            Dictionary["ProcSet"] = new ArrayObject("/PDF", "/Text", "/ImageB", "/ImageC", "/ImageI");
        }

        public override string ToString()
        {
            return base.ToString() + "(Resources)";
        }

        /// <summary>
        /// このリソースを作った ResourceManager
        /// </summary>
        public ResourceManager Manager
        {
            get { return m_Manager; }
        }

        public void AddFont(string name, PDFObject font)
        {
            Add("Font", name, font);
        }

        public void AddXObject(string name, PDFObject obj)
        {
            Add("XObject", name, obj);
        }

        private void Add(string kind, string name, PDFObject obj)
        {
            DictionaryObject dic = (DictionaryObject)Dictionary[kind];
            if (dic == null)
                Dictionary[kind] = dic = new DictionaryObject();
            // The first object registered under a name wins, and later adds with the same name are
            // ignored, so the name keeps pointing at the first object.
            if (!dic.ContainsKey(name))
                dic[name] = new ReferenceObject(obj);
        }
    }
}
