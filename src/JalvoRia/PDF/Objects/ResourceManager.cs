/*
 * Shares images and fonts across one PDF document, adding each resource object to the document's
 * object collection once and reusing it afterwards. To find a font, it collects TrueType files
 * from the extra files and the usual system font folders, then picks one that has glyphs for the
 * requested text. Parsed readers and the scanned file list are kept in static caches under one
 * lock, so every instance shares them. Each EmbeddedFont turns text into CIDs as it is drawn.
 * CommitFonts must run before output, so every font's subset, widths and ToUnicode map are built
 * from all the text encoded so far.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using JalvoRia.PDF.Font;


namespace JalvoRia.PDF.Objects
{
    /// <summary>
    /// 文書全体で共有する PDF リソース (画像とフォント) を管理します。
    /// フォントは TrueType ファイルを探して、使った文字だけのサブセットを埋め込みます。
    /// </summary>
    public class ResourceManager : IDisposable
    {
        private PDFObjectCollection m_Objects;
        private List<KeyValuePair<ImageBinary, ImageObject>> m_Images = new List<KeyValuePair<ImageBinary, ImageObject>>();
        /// <summary>
        /// Keyed by font file path, so two requested names that resolve to the same file share one
        /// PDF font.
        /// </summary>
        private Dictionary<string, EmbeddedFont> m_Fonts = new Dictionary<string, EmbeddedFont>();
        /// <summary>
        /// Maps "font name, newline, text" to the chosen file path. A null value means no usable
        /// file was found.
        /// </summary>
        private Dictionary<string, string> m_FontFileOfName = new Dictionary<string, string>();
        private List<string> m_ExtraFontFiles = new List<string>();

        /// <summary>
        /// フォントファイルとそのファミリー名 (プロセスで一度だけ調べる)
        /// </summary>
        private static List<KeyValuePair<string, string>> s_FontFiles;
        /// <summary>
        /// A failed parse is stored as null, so a bad file is not parsed again.
        /// </summary>
        private static Dictionary<string, FontReader> s_Readers = new Dictionary<string, FontReader>();
        private static readonly object s_Lock = new object();

        public ResourceManager(PDFObjectCollection objs)
        {
            m_Objects = objs;
        }

        public void Dispose()
        {
            m_Images.Clear();
            m_Fonts.Clear();
        }

        /// <summary>
        /// 外字などの追加フォントファイルを設定します。各要素のうち存在するファイルを使います。
        /// </summary>
        public void SetFontFiles(string[][] files)
        {
            m_ExtraFontFiles.Clear();
            if (files == null) return;
            foreach (string[] item in files)
            {
                if (item == null) continue;
                foreach (string file in item)
                {
                    // Empty entries and paths that do not exist are dropped. The remaining order
                    // is kept, because these files are tried before any system font.
                    if (!string.IsNullOrEmpty(file) && File.Exists(file))
                        m_ExtraFontFiles.Add(file);
                }
            }
        }

        public ResourcesObject CreateResourcesObject()
        {
            return new ResourcesObject(this);
        }

        #region 画像

        /// <summary>
        /// 画像のリソースを取得します。無ければ作成して文書に加えます。
        /// </summary>
        public ImageObject GetImageObject(ImageBinary imageBinary, bool disableTransParent)
        {
            foreach (KeyValuePair<ImageBinary, ImageObject> item in m_Images)
            {
                if (item.Value.Equals(imageBinary))
                    return item.Value;
            }
            ImageObject io = new ImageObject(imageBinary, m_Objects, disableTransParent, null);
            AddImage(imageBinary, io);
            return io;
        }

        /// <summary>
        /// 透明部分のマスク (transparentIObj) を参照する画像を作成し、以後 imageBinary の画像とします。
        /// </summary>
        public ImageObject AddImageResource(ImageBinary imageBinary, ImageObject transparentIObj)
        {
            ImageObject io = new ImageObject(imageBinary, m_Objects, false, transparentIObj);
            // Entries whose ImageObject is the mask are removed, so later lookups no longer find
            // that mask as an ordinary image.
            m_Images.RemoveAll(item => object.ReferenceEquals(item.Value, transparentIObj));
            AddImage(imageBinary, io);
            return io;
        }

        private void AddImage(ImageBinary imageBinary, ImageObject io)
        {
            // The name is based on the document's object count at the moment of adding, for
            // example "Im5" when four objects already exist.
            io.Name = "Im" + (m_Objects.Count + 1);
            m_Objects.Add(io);
            m_Images.Add(new KeyValuePair<ImageBinary, ImageObject>(imageBinary, io));
        }

        #endregion

        #region フォント

        /// <summary>
        /// text を表示できる埋め込みフォントを取得します。
        /// font のファミリー名のファイルが text の文字を持たない場合は、持っている別のファイルを使います。
        /// </summary>
        internal EmbeddedFont GetFont(System.Drawing.Font font, string text)
        {
            string key = font.Name + "\n" + text;
            string file;
            if (!m_FontFileOfName.TryGetValue(key, out file))
            {
                file = FindFontFile(font, text);
                // Only lookups for a single character (or empty text) are cached. For longer text
                // the file choice depends on every character, so those keys would rarely repeat.
                if (text.Length <= 1) m_FontFileOfName[key] = file;
            }
            if (file == null) return null;
            EmbeddedFont ef;
            if (!m_Fonts.TryGetValue(file, out ef))
            {
                // Font resource names follow the number of fonts, so the first file used becomes
                // "F1".
                ef = new EmbeddedFont(GetReader(file), "F" + (m_Fonts.Count + 1), m_Objects);
                m_Fonts.Add(file, ef);
            }
            return ef;
        }

        private string FindFontFile(System.Drawing.Font font, string text)
        {
            // Candidate order: the extra files first, in the order they were set; then the system
            // files whose family matches the font name or family name; then every other system
            // file in path order.
            List<string> files = new List<string>(m_ExtraFontFiles);
            List<string> others = new List<string>();
            foreach (KeyValuePair<string, string> item in GetFontFiles())
            {
                if (string.Equals(item.Value, font.Name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(item.Value, font.FontFamily.Name, StringComparison.OrdinalIgnoreCase))
                    files.Add(item.Key);
                else
                    others.Add(item.Key);
            }
            // 同じファミリーの中では斜体が同じで太さの近いものを先にする
            files.Sort(m_ExtraFontFiles.Count, files.Count - m_ExtraFontFiles.Count, Comparer<string>.Create((a, b) =>
                StyleDistance(a, font).CompareTo(StyleDistance(b, font))));
            files.AddRange(others);
            string best = null;
            int bestCount = -1;
            foreach (string file in files)
            {
                FontReader reader = GetReader(file);
                if (reader == null) continue;
                int count = 0;
                foreach (char c in text)
                {
                    // Control characters and the space count as covered even without a glyph.
                    if (c <= ' ' || reader.cmap.GetGlyphIndex(c) != 0) count++;
                }
                // The first file that covers every character wins straight away. Otherwise the
                // file with the highest count is used, and a tie keeps the earlier file. Null is
                // returned only when no file could be parsed.
                if (count == text.Length) return file;
                if (count > bestCount)
                {
                    best = file;
                    bestCount = count;
                }
            }
            return best;
        }

        private static int StyleDistance(string file, System.Drawing.Font font)
        {
            FontReader reader = GetReader(file);
            if (reader == null) return int.MaxValue;
            // The weight comes from OS/2 usWeightClass if that table exists. Otherwise the
            // macStyle bold bit stands for 700 and anything else for 400.
            int weight = reader.os_2 != null ? reader.os_2.usWeightClass : ((reader.head.macStyle & 1) != 0 ? 700 : 400);
            bool italic = (reader.head.macStyle & 2) != 0;
            // A slant mismatch adds 1000. Example: for a bold upright request, a 400-weight
            // upright file scores 300 and a 700-weight italic file scores 1000, so the upright
            // file sorts first.
            return Math.Abs(weight - (font.Bold ? 700 : 400)) + (italic != font.Italic ? 1000 : 0);
        }

        private static FontReader GetReader(string file)
        {
            // The lock is static, because the reader cache is shared by all instances and may be
            // used from several threads.
            lock (s_Lock)
            {
                FontReader reader;
                if (!s_Readers.TryGetValue(file, out reader))
                {
                    try
                    {
                        // Any exception, such as a missing required table or a non-TrueType file,
                        // leaves a cached null, and callers treat that file as unusable.
                        reader = new FontReader(file);
                    }
                    catch (System.Exception)
                    {
                        reader = null;
                    }
                    s_Readers.Add(file, reader);
                }
                return reader;
            }
        }

        /// <summary>
        /// フォントフォルダの TrueType ファイルとファミリー名の一覧。
        /// Windows はフォントフォルダ、Linux などは /usr/share/fonts などを探します。
        /// </summary>
        private static List<KeyValuePair<string, string>> GetFontFiles()
        {
            lock (s_Lock)
            {
                // The folders are scanned only once per process. Font files installed later are
                // not seen.
                if (s_FontFiles != null) return s_FontFiles;
                s_FontFiles = new List<KeyValuePair<string, string>>();
                string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                // Folders that do not exist or are empty on the current platform are skipped
                // below.
                string[] folders = {
                    Environment.GetFolderPath(Environment.SpecialFolder.Fonts),
                    "/usr/share/fonts", "/usr/local/share/fonts",
                    Path.Combine(home, ".fonts"), Path.Combine(home, ".local/share/fonts"),
                };
                List<string> files = new List<string>();
                foreach (string folder in folders)
                {
                    if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) continue;
                    foreach (string file in Directory.GetFiles(folder, "*.*", SearchOption.AllDirectories))
                    {
                        string ext = Path.GetExtension(file).ToLowerInvariant();
                        if ((ext == ".ttf" || ext == ".ttc") && !files.Contains(file)) files.Add(file);
                    }
                }
                // Ordinal sorting keeps the candidate order, and so the chosen file, the same
                // across runs.
                files.Sort(StringComparer.Ordinal);
                foreach (string file in files)
                {
                    string family = "";
                    try
                    {
                        using (System.Drawing.Text.PrivateFontCollection pfc = new System.Drawing.Text.PrivateFontCollection())
                        {
                            pfc.AddFontFile(file);
                            // If the family cannot be read, the name stays empty and the file can
                            // only be chosen as one of the other files.
                            if (pfc.Families.Length > 0) family = pfc.Families[0].Name;
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                    s_FontFiles.Add(new KeyValuePair<string, string>(file, family));
                }
                return s_FontFiles;
            }
        }

        /// <summary>
        /// 使われたフォントのサブセットを作り、フォントのオブジェクトを完成させます。書き出しの前に呼びます。
        /// </summary>
        public void CommitFonts()
        {
            foreach (EmbeddedFont ef in m_Fonts.Values)
                ef.Commit();
        }

        #endregion
    }

    /// <summary>
    /// 埋め込む TrueType フォント (Type0 / CIDFontType2, Identity-H)。
    /// CID は使われた順のサブセットのグリフ番号 (2 から) です。
    /// </summary>
    internal class EmbeddedFont
    {
        /// <summary>
        /// Emits a Type0 font with a CIDFontType2 descendant. Encode assigns each new glyph the
        /// next CID starting at 2 and records the character that first produced it. Commit then
        /// uses those lists to build the widths, descriptor, subset font file and ToUnicode map.
        /// </summary>
        private FontReader m_Reader;
        private PDFObjectCollection m_Objects;
        /// <summary>
        /// Glyph to CID. m_Glyphs holds the same glyphs in CID order, so m_Glyphs[i] has CID i + 2.
        /// </summary>
        private Dictionary<int, int> m_CidOfGlyph = new Dictionary<int, int>();
        private Dictionary<int, char> m_CharOfCid = new Dictionary<int, char>();
        private List<int> m_Glyphs = new List<int>();
        private PDFObject m_Type0;
        private PDFObject m_CIDFont;
        private PDFObject m_Descriptor;
        private DataStreamObject m_FontFile;
        private DataStreamObject m_ToUnicode;

        public EmbeddedFont(FontReader reader, string name, PDFObjectCollection objs)
        {
            m_Reader = reader;
            m_Objects = objs;
            Name = name;
            m_Type0 = new PDFObject();
            m_Type0.Dictionary = new PDFObject.DictionaryObject();
            // Only the Type0 object is added at construction, so pages can refer to it before
            // Commit fills it in.
            objs.Add(m_Type0);
        }

        public string Name;

        public PDFObject FontObject
        {
            get { return m_Type0; }
        }

        public FontReader Reader
        {
            get { return m_Reader; }
        }

        /// <summary>
        /// 1 em を 1 とした上端 (ベースラインからの高さ)
        /// </summary>
        public float Ascent
        {
            get
            {
                // The OS/2 win ascent is preferred over the hhea ascender. Example: 1854 with
                // unitsPerEm 2048 gives about 0.905.
                int asc = m_Reader.os_2 != null ? m_Reader.os_2.usWinAscent : m_Reader.hhea.ascender;
                return (float)asc / m_Reader.head.unitsPerEm;
            }
        }

        public float Descent
        {
            get
            {
                // hhea stores the descender as a negative number, so it is negated here, which
                // makes Descent positive in both cases.
                int desc = m_Reader.os_2 != null ? m_Reader.os_2.usWinDescent : -m_Reader.hhea.descender;
                return (float)desc / m_Reader.head.unitsPerEm;
            }
        }

        /// <summary>
        /// 1 em を 1 とした文字列の幅
        /// </summary>
        public float GetWidth(string text)
        {
            int width = 0;
            foreach (char c in text)
                width += m_Reader.GetAdvanceWidth(m_Reader.cmap.GetGlyphIndex(c));
            return (float)width / m_Reader.head.unitsPerEm;
        }

        /// <summary>
        /// 文字列を CID の 16 進文字列にします。
        /// </summary>
        public string Encode(string text)
        {
            StringBuilder sb = new StringBuilder("<");
            foreach (char c in text)
            {
                int glyph = m_Reader.cmap.GetGlyphIndex(c);
                int cid;
                // Glyphs 0 and 1 are passed through as CIDs 0 and 1 and never take part in the
                // subset lists.
                if (glyph < 2)
                {
                    cid = glyph;
                }
                else if (!m_CidOfGlyph.TryGetValue(glyph, out cid))
                {
                    cid = m_Glyphs.Count + 2;
                    m_Glyphs.Add(glyph);
                    m_CidOfGlyph.Add(glyph, cid);
                    m_CharOfCid.Add(cid, c);
                }
                // Example: if "AB" maps to new glyphs 36 and 37, they get CIDs 2 and 3 and the
                // result is "<00020003>".
                sb.Append(cid.ToString("X4"));
            }
            sb.Append(">");
            return sb.ToString();
        }

        public void Commit()
        {
            string baseFont = "/JRFONT+" + Name;
            // The objects are created on the first call only. A later Commit refills the same
            // objects, so existing references stay valid.
            if (m_CIDFont == null)
            {
                m_CIDFont = new PDFObject();
                m_CIDFont.Dictionary = new PDFObject.DictionaryObject();
                m_Descriptor = new PDFObject();
                m_Descriptor.Dictionary = new PDFObject.DictionaryObject();
                m_FontFile = new DataStreamObject();
                m_ToUnicode = new DataStreamObject();
                m_Objects.Add(m_CIDFont);
                m_Objects.Add(m_Descriptor);
                m_Objects.Add(m_FontFile);
                m_Objects.Add(m_ToUnicode);
            }

            PDFObject.DictionaryObject dic = m_Type0.Dictionary;
            dic["Type"] = "/Font";
            dic["Subtype"] = "/Type0";
            dic["BaseFont"] = baseFont;
            dic["Encoding"] = "/Identity-H";
            dic["DescendantFonts"] = new PDFObject.ArrayObject(new PDFObject.ReferenceObject(m_CIDFont));
            dic["ToUnicode"] = new PDFObject.ReferenceObject(m_ToUnicode);

            // PDF widths use 1000 units per em. Example: with unitsPerEm 2048, an advance of 1229
            // becomes 600.
            float scale = 1000f / m_Reader.head.unitsPerEm;
            PDFObject.ArrayObject widths = new PDFObject.ArrayObject();
            for (int i = 0; i < m_Glyphs.Count; i++)
            {
                // Each W entry is a starting CID followed by an array that holds one width.
                widths.Values.Add(i + 2);
                widths.Values.Add(new PDFObject.ArrayObject((int)(m_Reader.GetAdvanceWidth(m_Glyphs[i]) * scale)));
            }
            dic = m_CIDFont.Dictionary;
            dic["Type"] = "/Font";
            dic["Subtype"] = "/CIDFontType2";
            dic["BaseFont"] = baseFont;
            PDFObject.DictionaryObject info = new PDFObject.DictionaryObject();
            info["Registry"] = new PDFObject.StringObject("Adobe");
            info["Ordering"] = new PDFObject.StringObject("Identity");
            info["Supplement"] = 0;
            dic["CIDSystemInfo"] = info;
            dic["FontDescriptor"] = new PDFObject.ReferenceObject(m_Descriptor);
            dic["DW"] = (int)(m_Reader.GetAdvanceWidth(0) * scale);
            dic["W"] = widths;
            dic["CIDToGIDMap"] = "/Identity";

            dic = m_Descriptor.Dictionary;
            dic["Type"] = "/FontDescriptor";
            dic["FontName"] = baseFont;
            // Flag value 32 is the PDF Nonsymbolic bit.
            dic["Flags"] = 32;
            // The box is built from ascent and descent only, across one em, and is not read from
            // the font's own bounds.
            dic["FontBBox"] = new PDFObject.ArrayObject(0, (int)(-Descent * 1000), 1000, (int)(Ascent * 1000));
            dic["ItalicAngle"] = 0;
            dic["Ascent"] = (int)(Ascent * 1000);
            dic["Descent"] = (int)(-Descent * 1000);
            dic["CapHeight"] = (int)(Ascent * 1000);
            dic["StemV"] = 80;
            dic["FontFile2"] = new PDFObject.ReferenceObject(m_FontFile);

            // 使った文字のグリフだけのフォントを作る
            uint[] useChars = new uint[m_Glyphs.Count];
            int[] glyphIdxs = new int[m_Glyphs.Count];
            for (int i = 0; i < m_Glyphs.Count; i++)
            {
                // Each used glyph is listed with its first character and with its new index i + 2,
                // which matches its CID.
                useChars[i] = m_CharOfCid[i + 2];
                glyphIdxs[i] = i + 2;
            }
            FontWriter writer = new FontWriter(m_Reader);
            writer.SetUsedChar(useChars, glyphIdxs, false);
            MemoryStream ms = new MemoryStream();
            writer.Write(ms);
            byte[] data = ms.ToArray();
            m_FontFile.SetData(data);
            // Length1 records the uncompressed size of the TrueType data.
            m_FontFile.Dictionary["Length1"] = data.Length;

            // テキスト抽出用の ToUnicode CMap
            StringBuilder sb = new StringBuilder();
            sb.Append("/CIDInit /ProcSet findresource begin\n12 dict begin\nbegincmap\n");
            sb.Append("/CIDSystemInfo << /Registry (Adobe) /Ordering (UCS) /Supplement 0 >> def\n");
            sb.Append("/CMapName /Adobe-Identity-UCS def\n/CMapType 2 def\n");
            sb.Append("1 begincodespacerange\n<0000> <FFFF>\nendcodespacerange\n");
            List<int> cids = new List<int>(m_CharOfCid.Keys);
            // Mappings are written in bfchar blocks of at most 100 entries, as CMap syntax
            // requires. Example: 250 CIDs give blocks of 100, 100 and 50.
            for (int start = 0; start < cids.Count; start += 100)
            {
                int count = Math.Min(100, cids.Count - start);
                sb.Append(count).Append(" beginbfchar\n");
                for (int i = start; i < start + count; i++)
                    sb.AppendFormat("<{0:X4}> <{1:X4}>\n", cids[i], (int)m_CharOfCid[cids[i]]);
                sb.Append("endbfchar\n");
            }
            sb.Append("endcmap\nCMapName currentdict /CMap defineresource pop\nend\nend\n");
            m_ToUnicode.SetData(Encoding.ASCII.GetBytes(sb.ToString()));
        }
    }

    /// <summary>
    /// 作成済みのデータを持つストリーム (Flate 圧縮で書き出す)
    /// </summary>
    internal class DataStreamObject : StreamObject
    {
        public void SetData(byte[] data)
        {
            // The stream is truncated first, so a repeated SetData replaces the data instead of
            // appending to it.
            m_MemoryStream.SetLength(0);
            m_MemoryStream.Write(data, 0, data.Length);
        }
    }
}
