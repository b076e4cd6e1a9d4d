/*
 * Holds the parts of an xlsx package as entries kept both in a list, whose order is the write
 * order on save, and in a dictionary keyed by full path. Loading reads every non-folder zip entry
 * into memory, first decrypting to a temporary file when a password is given; new workbooks are
 * built from fixed initial parts instead. Each XML-like entry gets a reader positioned at its root
 * element, and in file mode sheet parts also get a temporary search stream. Saving writes each
 * entry from its temporary file when one exists, otherwise from its bytes in memory, restoring the
 * VML line breaks escaped at load.
 */
using System.Text;
using JalvoRia.ExcelCreator;
using JalvoRia.Compression;
using JalvoRia.Compression.Libs.zlib;
using static JalvoRia.Compression.Libs.zlib.UnZip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace JalvoRia.Xlsx {
    /// <summary>
    /// One part of the package: its path, its bytes, the compression method it is saved with, its
    /// XML reader state and, for sheets in file mode, a temporary search stream.
    /// </summary>
    internal class XmlsEntry : XlsxDisposable {
        internal string fullName;
        internal string fileName;
        internal byte[] fileData;
        internal uint fileDataSize;
        internal string temporaryPath;

        internal unz_file_info fileInfo = new unz_file_info();
        internal XlsxXml xlsxXml = new XlsxXml();

        // Xmlsファイルの中のファイルを修正する時に利用するストリーム
        internal TemporaryFile searchStream;
        internal StreamMode streamMode;

        public XmlsEntry() {
            // Method 8 is deflate; LoadEntries and CopyEntry overwrite it with the source entry's
            // method, so only newly created parts default to compressed.
            fileInfo.compression_method = 8u;
        }

        protected override void Dispose(bool disposing) {
            if (!disposed) {
                if (disposing) {
                    // マネージドリソースの開放
                    if (xlsxXml != null && xlsxXml.temporaryFile != null) {
                        xlsxXml.temporaryFile.Dispose();
                    }
                    // The search stream is disposed only in file mode, which is also the only mode
                    // in which AppendXmlsEntry and AppendBinaryEntry create one.
                    if (streamMode == StreamMode.File && searchStream != null) {
                        searchStream.Dispose();
                    }
                }
            }
            disposed = true;
        }

    }

    internal class XlsxZip : XlsxDisposable {
        /// <summary>
        /// Chunk size used by ZipAppendFromFile when copying a temporary file into the zip.
        /// </summary>
        private const int ZIP_IO_BUFFER_SIZE = 16384;

        internal List<XmlsEntry> xmlsEntry = new List<XmlsEntry>();
        /// <summary>
        /// Maps each entry's fullName to the same object held in xmlsEntry; the Append methods and
        /// Remove keep both collections in step.
        /// </summary>
        internal Dictionary<string, XmlsEntry> searchTable = new Dictionary<string, XmlsEntry>();
        /// <summary>
        /// Caches, per path prefix, the last serial handed out by GetNextSerial, so later calls
        /// increment it without rescanning the entries.
        /// </summary>
        internal Dictionary<string, int> serialTable = new Dictionary<string, int>();

        internal string temporaryPath;
        internal StreamMode streamMode;

        // ZLIB
        private unz_global_info globalInfo;

        public XlsxZip() {
        }

        protected override void Dispose(bool disposing) {
            if (!disposed) {
                if (disposing) {
                    int cnt = xmlsEntry.Count;
                    for (int i = 0; i < cnt; i++) {
                        xmlsEntry[i].Dispose();
                    }
                    xmlsEntry.Clear();
                    xmlsEntry = null;
                    searchTable.Clear();
                    searchTable = null;
                }
            }
            disposed = true; // Dispose パターンが適用されていることを明示する
        }

        /// <summary>
        /// ファイルの保存
        /// </summary>
        internal bool SaveXmlx(string fileName) {
            // Entries are written in list order, so the package keeps the order in which they were
            // loaded or appended; any failure closes the partly written zip and returns false.
            Zip zip = new Zip();

            if (zip.zipOpen(fileName, Zip.APPEND_STATUS_CREATE) == false) {
                return false;   // Zipハンドルの作成でエラー
            }

            int cnt = xmlsEntry.Count;
            for (int i = 0; i < cnt; i++) {
                // An entry rewritten to a temporary file is saved from that file, which takes
                // precedence over any bytes still held in fileData.
                if (xmlsEntry[i].xlsxXml.temporaryFile != null) {
                    if (!ZipAppendFromFile(zip, (int)xmlsEntry[i].fileInfo.compression_method, xmlsEntry[i].fullName, xmlsEntry[i].xlsxXml.temporaryFile.GetFileName())) {
                        zip.zipClose(null);
                        return false;
                    }
                } else {
                    // Reverses the load-time escaping from AppendBinaryEntry for VML drawings
                    // under xl/drawings/. fileDataSize is recomputed because the replacement
                    // changes the byte length: each 10-byte "&lt;br&gt;" becomes 4 bytes.
                    if (string.Compare(xmlsEntry[i].fileName, 0, "vmlDrawing", 0, 10) == 0 && xmlsEntry[i].fileName.EndsWith(".vml")
                        && xmlsEntry[i].fullName.StartsWith("xl/drawings/")) {
                        StringBuilder text = new StringBuilder(Encoding.UTF8.GetString(xmlsEntry[i].fileData));
                        text.Replace("&lt;br&gt;", "<br>");  // HTMLのbrをXMLにした場合のXMLのbr部分を改行タグに戻す
                        xmlsEntry[i].fileData = Encoding.UTF8.GetBytes(text.ToString());
                        xmlsEntry[i].fileDataSize = (uint)xmlsEntry[i].fileData.Length;
                    }

                    if (!ZipAppendFromMemory(zip,
                            (int)xmlsEntry[i].fileInfo.compression_method,
                            xmlsEntry[i].fullName,
                            xmlsEntry[i].fileData,
                            xmlsEntry[i].fileDataSize)) {
                        zip.zipClose(null);
                        return false;
                    }
                }
            }

            // A failed append or a failed close makes the save report false.
            if (zip.zipClose(null) != Zip.ZIP_OK) {
                return false;
            }
            zip = null;
            GC.Collect();
            return true;
        }

        internal bool CreateXmlx() {
            // Without an argument, the workbook is created with version value 2007, cast to
            // xlsxVersion.
            return CreateXmlx(2007);
        }

        /// <summary>
        /// ファイル新規作成
        /// </summary>
        internal bool CreateXmlx(int version) {

            // Registers the eight initial parts. Those passed true keep their bytes in fileData;
            // the others keep only their reader, because AppendXmlsEntry drops the data when
            // setData is false.
            AppendXmlsEntry("[Content_Types].xml", null, XlsxInitial.Content_Types);
            AppendXmlsEntry("_rels/.rels", null, XlsxInitial.RootRelationships((xlsxVersion)version), true);
            AppendXmlsEntry("docProps/app.xml", null, XlsxInitial.app((xlsxVersion)version), true);
            AppendXmlsEntry("docProps/core.xml", null, XlsxInitial.core, true);
            AppendXmlsEntry("xl/styles.xml", null, XlsxInitial.styles((xlsxVersion)version));
            AppendXmlsEntry("xl/workbook.xml", null, XlsxInitial.workbook((xlsxVersion)version));
            AppendXmlsEntry("xl/_rels/workbook.xml.rels", null, XlsxInitial.Relationships);
            AppendXmlsEntry("xl/theme/theme1.xml", null, XlsxInitial.theme((xlsxVersion)version), true);

            return true;
        }

        /// <summary>
        /// ZIP中のファイルのエントリを登録する
        /// </summary>
        /// <param name="name">ZIP内のファイルパス</param>
        /// <param name="namespaceURI">名前空間URI</param>
        /// <param name="docData">XMLデータ</param>
        internal XmlsEntry AppendXmlsEntry(string name, string namespaceURI, string docData) {
            return AppendXmlsEntry(name, namespaceURI, docData, false);
        }

        /// <summary>
        /// ZIP中のファイルのエントリを登録する
        /// </summary>
        /// <param name="name">ZIP内のファイルパス</param>
        /// <param name="namespaceURI">名前空間URI</param>
        /// <param name="docData">XMLデータ</param>
        /// <param name="setData">true：データをエントリに保持する</param>
        internal XmlsEntry AppendXmlsEntry(string name, string namespaceURI, string docData, bool setData) {
            XmlsEntry retXe = new XmlsEntry();
            retXe.fullName = name;
            int p = 0;
            // Finds the position after the last '/', so "xl/_rels/workbook.xml.rels" gives
            // fileName "workbook.xml.rels", and a name without '/' is used whole.
            for (int i = 0; i < name.Length; i++) {
                if (name[i] == '/') {
                    p = i + 1;
                }
            }
            retXe.fileName = name.Substring(p);
            retXe.xlsxXml.namespaceURI = namespaceURI;
            retXe.fileData = Encoding.UTF8.GetBytes(docData);
            retXe.fileDataSize = (uint)retXe.fileData.Length;
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.IgnoreProcessingInstructions = true;
            // The reader wraps the byte array through its own MemoryStream, so it can still read
            // after fileData is set to null below.
            retXe.xlsxXml.reader = XmlReader.Create(new MemoryStream(retXe.fileData), settings);
            retXe.xlsxXml.Attach(); //Xml開始要素まで進める
            // The namespaceURI argument is replaced here by the namespace of the root element that
            // Attach stopped on.
            retXe.xlsxXml.namespaceURI = retXe.xlsxXml.reader.NamespaceURI;

            // ファイルモードの場合、シートのXMLには一時ファイルのストリームを用意する
            if (streamMode == StreamMode.File && string.Compare(retXe.fileName, 0, "sheet", 0, 5) == 0 && retXe.fileName.EndsWith(".xml")) {
                retXe.searchStream = new TemporaryFile(temporaryPath);
                retXe.searchStream.Create(false);
                retXe.streamMode = streamMode;
            }

            // 新規に作るときはWriterを利用しないので、メモリ消費の観点から最初からデータエントリ自体を破棄しておく
            if (setData == false) {
                retXe.fileData = null;
                retXe.fileDataSize = 0;
            }

            retXe.temporaryPath = temporaryPath;
            this.xmlsEntry.Add(retXe);
            // Dictionary.Add throws if another entry already has this full path, so part names
            // must be unique.
            searchTable.Add(retXe.fullName, retXe);

            return retXe;
        }

        /// <summary>
        /// ファイルの読み込み（ZIP中の全エントリをメモリに取り込む）
        /// </summary>
        /// <param name="fileName">XLSXファイル</param>
        /// <param name="password">読み込みパスワード（暗号化されたファイルのとき）</param>
        internal bool LoadXmlx(string fileName, string password) {
            string zipFileName = fileName;
            string decryptedFileName = null;
            // A non-empty password means the file is decrypted to a random temporary file first;
            // if decryption fails, any partial output is deleted and loading returns false.
            if (!string.IsNullOrEmpty(password)) {
                // 暗号化されたファイルは一時ファイルに復号してから読む
                Tools.GetRandomFileName(temporaryPath, "", "tmp", out decryptedFileName);
                if (!new Crypt().DecryptToPackage(fileName, decryptedFileName, password)) {
                    if (File.Exists(decryptedFileName)) {
                        File.Delete(decryptedFileName);
                    }
                    return false;
                }
                zipFileName = decryptedFileName;
            }
            try {
                return LoadEntries(zipFileName);
            } finally {
                if (decryptedFileName != null && File.Exists(decryptedFileName)) {
                    File.Delete(decryptedFileName);
                }
            }
        }

        private bool LoadEntries(string fileName) {
            UnZip unZip = new UnZip();
            if (!unZip.unzOpen(fileName)) {
                return false;
            }
            try {
                // The global info is kept in a field, and an archive with no entries counts as a
                // failed load.
                if (unZip.unzGetGlobalInfo(ref globalInfo) != UNZ_OK || globalInfo.number_entry == 0) {
                    return false;
                }
                int err = unZip.unzGoToFirstFile();
                while (err == UNZ_OK) {
                    unz_file_info info = new unz_file_info();
                    string name = "";
                    string comment = null;
                    if (unZip.unzGetCurrentFileInfo(ref info, ref name, 0xFFFF, null, 0, ref comment, 0) != UNZ_OK) {
                        return false;
                    }
                    // フォルダのエントリは読まない
                    if (!name.EndsWith("/")) {
                        // The buffer is sized from the entry's uncompressed size, and
                        // ExportToMemory fails unless exactly that many bytes are read.
                        byte[] data = new byte[info.uncompressed_size];
                        if (!ExportToMemory(unZip, data, info.uncompressed_size)) {
                            return false;
                        }
                        XmlsEntry entry = AppendBinaryEntry(name, data, info.uncompressed_size);
                        // Keeping the source compression method lets SaveXmlx write entries that
                        // were stored uncompressed (method 0) the same way.
                        entry.fileInfo.compression_method = info.compression_method;
                    }
                    err = unZip.unzGoToNextFile();
                }
                // The loop stops on the first code other than UNZ_OK; only reaching the end of the
                // list counts as success, and any other code fails the load.
                if (err != UNZ_END_OF_LIST_OF_FILE) {
                    return false;
                }
            } finally {
                // The archive is closed on every path out of the loop, including the early false
                // returns.
                unZip.unzClose();
            }
            return true;
        }

        /// <summary>
        /// ZIP中のファイルのエントリをデータから登録する。XMLのエントリには読み込み用のReaderを用意する。
        /// </summary>
        /// <param name="name">ZIP内のファイルパス</param>
        /// <param name="data">データ</param>
        /// <param name="size">データ長</param>
        internal XmlsEntry AppendBinaryEntry(string name, byte[] data, uint size) {
            XmlsEntry retXe = new XmlsEntry();
            retXe.fullName = name;
            // LastIndexOf returns -1 when there is no '/', so the whole name becomes fileName.
            retXe.fileName = name.Substring(name.LastIndexOf('/') + 1);
            retXe.fileData = data;
            retXe.fileDataSize = size;
            retXe.temporaryPath = temporaryPath;
            // Only .xml, .rels and .vml entries get a reader; other parts, such as images, are
            // kept as raw bytes.
            if (IsXmlEntry(retXe.fileName)) {
                byte[] xmlData = data;
                // VMLの<br>は閉じタグがないので、XMLとして読めるように文字にしておく（SaveXmlxで戻す）
                if (string.Compare(retXe.fileName, 0, "vmlDrawing", 0, 10) == 0 && retXe.fileName.EndsWith(".vml")) {
                    StringBuilder text = new StringBuilder(Encoding.UTF8.GetString(data, 0, (int)size));
                    text.Replace("<br>", "&lt;br&gt;");
                    xmlData = Encoding.UTF8.GetBytes(text.ToString());
                    retXe.fileData = xmlData;
                    retXe.fileDataSize = (uint)xmlData.Length;
                }
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreProcessingInstructions = true;
                // The stream is limited to fileDataSize bytes, which matters when the array passed
                // in is longer than the declared size.
                retXe.xlsxXml.reader = XmlReader.Create(new MemoryStream(xmlData, 0, (int)retXe.fileDataSize), settings);
                retXe.xlsxXml.Attach();
                retXe.xlsxXml.namespaceURI = retXe.xlsxXml.reader.NamespaceURI;
                if (streamMode == StreamMode.File && string.Compare(retXe.fileName, 0, "sheet", 0, 5) == 0 && retXe.fileName.EndsWith(".xml")) {
                    retXe.searchStream = new TemporaryFile(temporaryPath);
                    retXe.searchStream.Create(false);
                    retXe.streamMode = streamMode;
                }
            }
            this.xmlsEntry.Add(retXe);
            searchTable.Add(retXe.fullName, retXe);
            return retXe;
        }

        /// <summary>
        /// エントリを別の名前で複製する（書き換え済みのときは一時ファイルの内容を複製する）
        /// </summary>
        internal XmlsEntry CopyEntry(string name, XmlsEntry sourceEntry) {
            byte[] data;
            // A part already rewritten to a temporary file is copied from that file, so the copy
            // carries the new content. Otherwise the first fileDataSize bytes are cloned into a
            // new array, so the two entries share no buffer.
            if (sourceEntry.xlsxXml.temporaryFile != null) {
                data = File.ReadAllBytes(sourceEntry.xlsxXml.temporaryFile.GetFileName());
            } else {
                data = new byte[sourceEntry.fileDataSize];
                Array.Copy(sourceEntry.fileData, data, (int)sourceEntry.fileDataSize);
            }
            // Going through AppendBinaryEntry gives the copy its own reader and VML escaping, and
            // for sheets in file mode its own search stream.
            XmlsEntry entry = AppendBinaryEntry(name, data, (uint)data.Length);
            entry.fileInfo.compression_method = sourceEntry.fileInfo.compression_method;
            return entry;
        }

        private static bool IsXmlEntry(string fileName) {
            return fileName.EndsWith(".xml") || fileName.EndsWith(".rels") || fileName.EndsWith(".vml");
        }

        internal XmlsEntry Search(string prefix, string name) {
            // A null prefix counts as empty, so Search("xl/", "workbook.xml") and Search(null,
            // "xl/workbook.xml") look up the same key.
            string key = string.Format("{0}{1}", prefix ?? "", name);
            if (!searchTable.ContainsKey(key)) {
                return null;
            }

            return searchTable[key];
        }

        /// <summary>
        /// ファイルパスについて、次に利用する番号を返す
        /// </summary>
        internal int GetNextSerial(string filePath) {
            // After the first call for a path, the cached serial is incremented and returned,
            // without looking at entries added since.
            if (serialTable.ContainsKey(filePath)) {
                return ++serialTable[filePath];
            }
            int maxSerial = 0;
            int cnt = xmlsEntry.Count;
            int fileId = filePath.Length;
            for (int i = 0; i < cnt; i++) {
                XmlsEntry xe = xmlsEntry[i];
                // An entry whose full path begins with filePath contributes the number Tools.wtoi
                // parses from the rest of its path. With filePath "xl/worksheets/sheet" and
                // suffixes parsing to 1 and 3, the result is 4.
                if (xe.fullName.Length == 0 || string.Compare(xe.fullName, 0, filePath, 0, fileId, false) == 0) {
                    int serial = Tools.wtoi(xe.fullName.Substring(fileId));
                    if (serial > maxSerial) {
                        maxSerial = serial;
                    }
                }
            }
            // The first serial is cached so the next call returns one more; with no matching
            // entries it is 1.
            serialTable.Add(filePath, maxSerial + 1);
            return maxSerial + 1;
        }

        internal bool Remove(XmlsEntry removeXmlsEntry) {
            // Only an entry held by this package is removed. It is taken out of both collections
            // and disposed, which disposes its temporary file and, in file mode, its search
            // stream.
            if (!searchTable.ContainsValue(removeXmlsEntry)) {
                return false;
            }
            searchTable.Remove(removeXmlsEntry.fullName);
            this.xmlsEntry.Remove(removeXmlsEntry);
            removeXmlsEntry.Dispose();
            return true;
        }

        private bool ExportToMemory(UnZip unZip, byte[] data, uint fileSize) {
            if (unZip.unzOpenCurrentFile() != UnZip.UNZ_OK) {
                return false;
            }

            // The current entry is closed even when the read comes up short, and any byte count
            // other than fileSize fails the export.
            int fileSizeWas = unZip.unzReadCurrentFile(ref data, fileSize);
            unZip.unzCloseCurrentFile();

            if (fileSizeWas != fileSize) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Packs the file's creation time into a 32-bit DOS date and time. The date sits in the
        /// high 16 bits (day in bits 0-4, month in 5-8, years since 1980 in 9-15) and the time in
        /// the low 16 bits (two-second units in 0-4, minutes in 5-10, hours in 11-15). Returns
        /// false without touching dt if the file does not exist.
        /// </summary>
        private bool SetTimeStamp(string fileName, ref uint dt) {
            FileInfo fileInfo = new FileInfo(fileName);

            if (!fileInfo.Exists) {
                return false;
            }

            DateTime t = fileInfo.CreationTime;

            ushort d = 0;
            d |= (ushort)((t.Day & 0x1F));
            d |= (ushort)((t.Month & 0xF) << 5);
            d |= (ushort)(((t.Year - 1980) & 0x7F) << 9);

            ushort s = 0;
            // Odd seconds round up to the next two-second unit: 14:05:07 gives a second field of
            // 4, so s = 4 | 5 << 5 | 14 << 11 = 28836.
            if ((t.Second % 2) == 0) {
                s |= (ushort)((t.Second / 2) & 0x1F);
            } else {
                s |= (ushort)(((t.Second / 2) + 1) & 0x1F);
            }
            s |= (ushort)((t.Minute & 0x3F) << 5);
            s |= (ushort)((t.Hour & 0x1F) << 11);

            dt = ((((uint)d) << 16) | s);
            return true;
        }

        /// <summary>
        /// ファイルからzipに登録
        /// </summary>
        /// <param name="zip"></param>
        /// <param name="method">圧縮方法</param>
        /// <param name="zipFileName">ZIP内のファイル名</param>
        /// <param name="fileName">登録するファイル</param>
        private bool ZipAppendFromFile(Zip zip, int method, string zipFileName, string fileName) {

            // Method 0 maps to level 0 and stored output; any other method is written as deflate
            // (8) at level 1.
            int comressLevel = 1;
            if (method == 0) {
                comressLevel = 0;
            }

            zip_fileinfo fileinfo = new zip_fileinfo();
            // The entry's timestamp comes from the temporary file's creation time, and a missing
            // file fails the append before the zip is touched.
            if (SetTimeStamp(fileName, ref fileinfo.dosDate) == false) {
                return false;
            }

            int onError = 0;
            using (FileStream fs = new System.IO.FileStream(fileName, FileMode.Open, FileAccess.Read)) {
                if (fs != null) {
                    if (zip.zipOpenNewFileInZip(zipFileName,
                                                fileinfo,
                                                null,
                                                0,
                                                null,
                                                0,
                                                null,
                                                (comressLevel == 0) ? 0 : 8,
                                                comressLevel) != Zip.ZIP_OK) {
                        fs.Close();
                        return false;   // Zip書き込みファイル作成時にエラー
                    }

                    byte[] buf = new byte[ZIP_IO_BUFFER_SIZE];
                    uint fileSize;

                    // Copies the file in chunks of up to ZIP_IO_BUFFER_SIZE bytes; a negative
                    // write result stops the copy.
                    while ((fileSize = (uint)(fs.Read(buf, 0, ZIP_IO_BUFFER_SIZE))) > 0) {
                        if (zip.zipWriteInFileInZip(buf, fileSize) < 0) {
                            onError = -1;
                            break;
                        }
                    }
                }
            }

            // The entry in the zip is closed before a write error is reported, and a failed close
            // also returns false.
            if (zip.zipCloseFileInZip() != Zip.ZIP_OK) {
                return false;
            }

            if (onError != 0) {
                return false;
            }

            return true;
        }

        private bool ZipAppendFromMemory(Zip zip, int method, string zipFileName, byte[] data, uint fileSize) {
            zip_fileinfo fileinfo = new zip_fileinfo();

            int comressLevel = 1;
            if (method == 0) {
                comressLevel = 0;
            }

            // Memory entries get a fixed timestamp from tmz_date, with only the day of month set
            // to 1, the lowest valid day, and the other fields left at their defaults.
            fileinfo.tmz_date.tm_mday = 1;
            if (zip.zipOpenNewFileInZip(zipFileName,
                                        fileinfo,
                                        null,
                                        0,
                                        null,
                                        0,
                                        null,
                                        (comressLevel == 0) ? 0 : 8,
                                        comressLevel) != Zip.ZIP_OK) {
                return false;   // Zip書き込みファイル作成時にエラー
            }

            int onError = 0;
            // The whole buffer is written in one call; as in ZipAppendFromFile, the entry is
            // closed before a write error is reported.
            if (zip.zipWriteInFileInZip(data, fileSize) < 0) {
                onError = -1;
            }

            if (zip.zipCloseFileInZip() != Zip.ZIP_OK) {
                return false;
            }

            if (onError != 0) {
                return false;
            }

            return true;
        }
    }
}
