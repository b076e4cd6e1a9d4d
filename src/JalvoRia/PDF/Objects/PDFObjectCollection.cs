/*
 * Keeps a document's PDF objects in a list and builds the data for encrypting them.
 * PDFObjectCollection stores the objects and numbers them through a shared ObjectCounter, either
 * on Add or all at once by Numbering. It also looks objects up by number or by type and tracks the
 * document version. EncryptObject turns its passwords, encryption type and permissions into the O,
 * U, P, R and V values and a document key in MakeKey. Encrypt then derives a key for each object
 * from that document key and ObjectID. SetDictionary and WriteDictionary output the same entries,
 * and each builds the key first if it has not been made yet.
 */
using System;
using System.Collections;

namespace JalvoRia.PDF.Objects
{
    #region PDFObjectCollection

    /// <summary>
    /// Represents to the collection of PDF objects.
    /// </summary>
    public class PDFObjectCollection : CollectionBase
    {
        #region Fields

        /// <summary>
        /// Source of fresh object numbers for Add and Numbering; null when the parameterless
        /// constructor is used, in which case Add leaves numbers untouched.
        /// </summary>
        private ObjectCounter m_Counter;
        /// <summary>
        /// The string and float forms are kept in step only through the Version setter; both start
        /// at 1.3.
        /// </summary>
        private string        m_Version = "1.3";
        private float         m_VersionNumber = 1.3F;
        #endregion	// Fields

        #region Constructors

        /// <summary>
        /// No counter is given here, so Add keeps each object's Number as it is and Numbering
        /// cannot be called.
        /// </summary>
        internal PDFObjectCollection()
        {
        }

        internal PDFObjectCollection(ObjectCounter counter)
        {
            // The counter is held by reference, so numbers it hands out here also advance it for
            // any other holder of the same counter.
            this.m_Counter = counter;
        }

        #endregion	// Constructors

        #region Properties

        /// <summary>
        /// オブジェクトのコレクションから指定した番号のオブジェクトを取得
        /// </summary>
        public PDFObject this [ int idx ]
        {
            get { 
                // Looks up by object number, not by list position: a linear scan returns the first
                // object whose Number equals idx.
                foreach ( PDFObject obj in this.InnerList ) {
                    if ( obj.Number == idx ) {
                        return obj;
                    }
                }
                // No object carries that number, including 0 for objects that were never numbered.
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the PDF version.
        /// </summary>
        public string Version
        {
            get 
            {
                return m_Version;
            }
            set
            {
                // The string is stored before parsing, so if the parse throws, Version already
                // holds the new text while VersionNumber keeps its old value.
                m_Version = value;
                // The version is parsed with the invariant culture, so a version such as "1.4"
                // reads the same whatever the current decimal separator is.
                this.m_VersionNumber = float.Parse(m_Version, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Gets the PDF version number.
        /// </summary>
        /// <remarks>If Version property is a "1.3", this value is 1.3F.</remarks>	
        public float VersionNumber
        {
            get
            {
                return m_VersionNumber;
            }
        }

        /// <summary>
        /// 通番用オブジェクトへの参照
        /// </summary>
        internal ObjectCounter Counter
        {
            get
            {
                return m_Counter;
            }
        }

        #endregion	// Properties

        #region Collection操作

        //*****************************************
        /// <summary>
        /// コレクション内のオブジェクトを変更します。
        /// </summary>
        /// <param name="idx">コレクション内の位置</param>
        /// <param name="obj">PDFオブジェクト</param>
        // *****************************************
        internal void ChangeObject(int idx, PDFObject obj)
        {
            // Walks forward until it finds the object holding number idx; iIndex ends equal to
            // Count when there is none.
            int iIndex = 0;
            for (; (iIndex < this.InnerList.Count) &&
			     ((PDFObject)this.InnerList[iIndex]).Number != idx; iIndex++)
                ;
            if (iIndex < this.InnerList.Count)
            {
                // The new object takes the old one's slot and its number, so references by number
                // stay valid; if no object has number idx, nothing changes.
                this.InnerList[iIndex] = obj;
                obj.m_Number = idx;
            }
        }
        //*****************************************
        /// <summary>
        /// コレクションにオブジェクトを追加します。
        /// </summary>
        /// <param name="obj">PDFオブジェクト</param>
        // *****************************************
        public int Add(PDFObject obj)
        {
            // A null object is ignored and 0 is returned without adding anything.
            if (obj == null) return 0;
            if (this.m_Counter != null) {
                //  オブジェクト採番が行われていない場合は採番する
                if (obj.Number == 0) {
                    // An unnumbered object takes the counter's next value, e.g. 4 after three
                    // objects numbered 1 to 3.
                    obj.m_Number = this.m_Counter.GetNumber();
                } else {
                    // For a pre-numbered object, the counter is reset to the highest of the list
                    // size plus one and the numbers already in use, including the object's own.
                    int last = Math.Max(this.InnerList.Count + 1, obj.Number);
                    // Example: with objects numbered 1 to 3, adding one numbered 10 gives last =
                    // max(4, 10) = 10, so the counter next hands out 11. Adding one numbered 2
                    // gives last = 4 and next 5. The given number is kept even if another object
                    // already holds it.
                    foreach (PDFObject o in this.InnerList) {
                        if (o.Number > last) last = o.Number;
                    }
                    this.m_Counter.SetLastNumber(last);
                }
            }
            return this.InnerList.Add(obj);
        }
        //*****************************************
        /// <summary>
        /// コレクションからオブジェクトを削除します。
        /// </summary>
        /// <param name="obj">PDFオブジェクト</param>
        // *****************************************
        public void Remove(PDFObject obj)
        {
            if (obj == null) return;
            // Clearing the number means a later Add gives the object a fresh number from the
            // counter.
            obj.m_Number = 0;
            this.InnerList.Remove(obj);
        }
        //*****************************************
        /// <summary>
        /// 指定の型のオブジェクトを取り出します。
        /// </summary>
        /// <param name="type">PDFオブジェクトの型</param>
        /// <returns>最初に該当したPDFオブジェクト</returns>
        // *****************************************
        public PDFObject FindObject(Type type)
        {
            foreach (PDFObject obj in this.InnerList) {
                // The type and each of its base classes are compared in turn, so asking for a base
                // class also finds its subclasses. Interfaces are not matched.
                Type target = obj.GetType();
                while (target != null) {
                    if (target == type) {
                        return obj;
                    }
                    // The chain ends at object's base type, null, which ends the loop for this
                    // item.
                    target = target.BaseType;
                }
            }
            return null;
        }
        //*****************************************
        /// <summary>
        /// 該当する型のオブジェクトを取り出します。
        /// </summary>
        /// <param name="type">PDFオブジェクトの型</param>
        /// <returns>該当したPDFオブジェクトのリスト</returns>
        // *****************************************
        public PDFObject[] FindObjects(Type type)
        {
            // Each object appears at most once, because a type occurs only once in its own
            // base-class chain.
            ArrayList ret = new ArrayList();
            foreach (PDFObject obj in this.InnerList) {
                Type target = obj.GetType();
                while (target != null) {
                    if (target == type) {
                        ret.Add(obj);
                    }
                    target = target.BaseType;
                }
            }
            return (PDFObject[])ret.ToArray(typeof(PDFObject));
        }
        
        #endregion	// Collection操作

        #region Numbering

        /// <summary>
        /// オブジェクトに通番を振り直します
        /// </summary>
        public void Numbering()
        {
            // Numbers follow list order from 1, so the first object becomes 1 and the last becomes
            // Count.
            for (int iIndex = 0; iIndex < InnerList.Count; ++iIndex) {
                ((PDFObject)InnerList[iIndex]).m_Number = iIndex + 1;
            }
            // The next number handed out is Count + 1. This call needs a counter, so the
            // collection must have been built with one.
            m_Counter.SetLastNumber(InnerList.Count);
        }

        #endregion	// Numbering
    }
    #endregion	// PDFObjectCollection

    /// <summary>
    /// PDF暗号化用クラス
    /// </summary>
    public class EncryptObject : PDFObject
    {
        /// <summary>
        /// Set only by MakeKey, to true once a key of nonzero length was built; Encrypt and
        /// WriteDictionary build the key when it is false.
        /// </summary>
        internal bool m_IsEncrypt;
        internal string m_OwnerPassword = "";
        internal string m_UserPassword = "";
        /// <summary>
        /// MakeKey maps this to key length and R/V: Acrobat3 gives 5 bytes with R 2, V 2; Acrobat5
        /// gives 16 with R 3, V 2; Acrobat6 gives 16 with R 4, V 4.
        /// </summary>
        internal EncryptionType m_PDFEncryptionType = EncryptionType.Acrobat6_RC4_128;
        internal Permit m_PDFPermit = Permit.Initial;
        /// <summary>
        /// Hex text of the file identifier; MakeKey fills it from ComputeFileID when empty and
        /// converts it to bytes for the key hash.
        /// </summary>
        internal string m_FileID = "";
        /// <summary>
        /// Document key from MakeKey; Encrypt extends it for each object.
        /// </summary>
        internal byte[] m_encryptKey;
        /// <summary>
        /// O and U hold escaped bytes ready to write between parentheses; P, R and V are the values
        /// written to the dictionary.
        /// </summary>
        internal byte[] m_ParamO;
        internal byte[] m_ParamU;
        internal int m_ParamP;
        internal int m_ParamR;
        internal int m_ParamV;
        /// <summary>
        /// Document key length in bytes (5 or 16); Encrypt uses it to choose a per-object key
        /// length of 10 or 16.
        /// </summary>
        internal int m_PasswordLength;
        /// <summary>
        /// Number of the object being encrypted; Encrypt mixes it into the key, so callers set it
        /// before encrypting each object's data.
        /// </summary>
        internal int m_ObjectID = 1;

        /// <summary>
        /// When R is 4 and an owner password is set, MakeKey and the dictionary writers treat this
        /// as true whatever it holds.
        /// </summary>
        internal bool m_EncryptMetadata = true;

        #region EncryptEncoding

        /// <summary>
        /// 暗号化の種類
        /// </summary>
        public enum EncryptionType : int
        {
            NoPassword = 0,
            Acrobat3_RC4_40 = 1,
            Acrobat5_RC4_128 = 2,
            Acrobat6_RC4_128 = 3
        }

        /// <summary>
        /// 文書に対する許可
        /// </summary>
        public enum Permit : uint
        {
            /// <summary>
            /// Each value is a bit mask at the same position as the matching bit of P, e.g. Print
            /// is bit 2 and PrintHigh is bit 11. MakeKey reads only Print, Change, Copy, Comment,
            /// PrintHigh, FormField, ContentAccess and DocumentAssembly.
            /// </summary>
            Initial = 3u,
            Print = 4u,
            Change = 8u,
            Copy = 16u,
            Comment = 32u,
            Reserved7_8 = 192u,
            FormField = 256u,
            ContentAccess = 512u,
            DocumentAssembly = 1024u,
            PrintHigh = 2048u,
            Reserved = 4294963200u
        }
        #endregion

        /// <summary>
        /// 暗号化用コンストラクタです。
        /// </summary>
        public EncryptObject()
        {

        }

        /// <summary>
        /// オブジェクトの文字列表現を返します
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + "(Encrypt)";
        }

        /// <summary>
        /// Gets or sets the password used to open PDF document.
        /// </summary>
        public string OwnerPassword
        {
            // Write-only: MakeKey reads the stored value, and the dictionary writers check whether
            // it is empty.
            set { m_OwnerPassword = value; }
        }
        /// <summary>
        /// ユーザーパスワード
        /// </summary>
        public string UserPassword
        {
            set { m_UserPassword = value; }
        }
        /// <summary>
        /// 暗号化の種類
        /// </summary>
        public EncryptionType PDFEncryptionType
        {
            set { m_PDFEncryptionType = value; }
        }
        /// <summary>
        /// 文書に対する許可
        /// </summary>
        public Permit PDFPermit
        {
            set { m_PDFPermit = value; }
        }
        /// <summary>
        /// ファイルID
        /// </summary>
        public string FileID
        {
            get { return m_FileID; }
            set { m_FileID = value; }
        }
        /// <summary>
        /// オブジェクトID
        /// </summary>
        public int ObjectID
        {
            get { return m_ObjectID; }
            set { m_ObjectID = value; }
        }
        /// <summary>
        /// 暗号化の準備ができているか
        /// </summary>
        public bool IsEncrypt
        {
            // Reports only whether MakeKey has run and succeeded; changing a password afterwards
            // does not reset it.
            get { return m_IsEncrypt; }
        }
        /// <summary>
        /// メタデータを暗号化するか
        /// </summary>
        public bool EncryptMetadata
        {
            get { return this.m_EncryptMetadata; }
            set { this.m_EncryptMetadata = value; }
        }
        /// <summary>
        /// 指定の文字列を暗号化ます
        /// </summary>
        /// <param name="data">テキスト</param>
        /// <returns>暗号化されたテキスト</returns>
        public string Encrypt(string data)
        {
            byte[] bDat;
            // An empty string returns null, while the byte[] overloads return an empty array for
            // empty input.
            if (data != "") {
                bDat = System.Text.Encoding.BigEndianUnicode.GetBytes(data);
            } else {
                return null;
            }
            // The escaped cipher bytes become text through Latin-1, which keeps each byte as one
            // character, as the O and U entries of the dictionary do.
            return System.Text.Encoding.GetEncoding(28591).GetString(Encrypt(bDat, true, false));
        }
        /// <summary>
        /// 指定のバイナリを暗号化ます
        /// </summary>
        /// <param name="data">バイナリ</param>
        /// <returns>暗号化されたバイナリ</returns>
        public byte[] Encrypt(byte[] data)
        {
            // Treated as a string: a byte-order mark is added and the result is escaped.
            return Encrypt(data, true, false);
        }
        /// <summary>
        /// 指定のバイナリを暗号化ます
        /// </summary>
        /// <param name="data">バイナリ</param>
        /// <param name="unicodeFlg">UnicodeかどうかのフラグTRUE:Unicode</param>
        /// <returns>暗号化されたバイナリ</returns>
        public byte[] Encrypt(byte[] data, bool unicodeFlg)
        {
            return Encrypt(data, unicodeFlg, false);
        }
        //*****************************************
        /// <summary>
		/// 暗号化を行います。
		/// </summary>
		/// <param name="data">暗号化するバイト配列</param>
		/// <returns>暗号化したデータ</returns>
		// *****************************************
        public byte[] Encrypt(byte[] data, bool unicodeFlg, bool streamFlg)
        {
            // Empty input returns an empty array without building a key.
            if (data.Length == 0) {
                return new byte[0];
            }
            if (!m_IsEncrypt) {
                // The key is built on first use; null means no key could be made, e.g. with
                // NoPassword or with both passwords empty.
                if (!MakeKey()) {
                    return null;
                }
            }

            // Object key input is the document key followed by three bytes of ObjectID in
            // BitConverter order and two zero bytes for generation 0.
            System.Collections.Generic.List<byte> dbyte = new System.Collections.Generic.List<byte>(m_encryptKey);
            byte[] num = System.BitConverter.GetBytes(m_ObjectID);
            dbyte.Add(num[0]);
            dbyte.Add(num[1]);
            dbyte.Add(num[2]);
            dbyte.Add(0);
            dbyte.Add(0);

            byte[] keybyte = dbyte.ToArray();
            int keyLength;
            // The MD5 result is cut to document key length plus 5, capped at 16. A 5-byte key
            // hashes 10 bytes and keeps 10; a 16-byte key hashes 21 bytes and keeps 16.
            if (m_PasswordLength != 16) {
                keyLength = 10;
            } else {
                keyLength = 16;
            }

            byte[] key10 = GetMD5Key(keybyte, keyLength);
            byte[] sendDat=null;
            // Marks the data as UTF-16 big-endian by putting FE FF in front, so the encrypted
            // result is two bytes longer than the input.
            if (unicodeFlg) {
                sendDat=new byte[data.Length + 2];
                sendDat[0] = 0xFE;
                sendDat[1] = 0xFF;
                data.CopyTo(sendDat, 2);
            } else {
                sendDat = new byte[data.Length];
                data.CopyTo(sendDat, 0);
            }

            // The same keystream call both encrypts and decrypts, and the output has the same
            // length as sendDat.
            byte[] encode = EncryptMethod(key10, sendDat);
            // Stream data is returned raw; string data is escaped so it can sit inside
            // parentheses.
            if (streamFlg) {
                return encode;
            } else {
                return GetByteWithEscCode(encode);
            }
        }
        //*****************************************
        /// <summary>
        /// 鍵を作成します。
        /// </summary>
		// *****************************************
        public bool MakeKey()
        {

            // Cleared first so that a failed call leaves the object reporting no key, and Encrypt
            // will try again next time.
            m_IsEncrypt = false;

            if (m_PDFEncryptionType == EncryptionType.NoPassword) {
                return m_IsEncrypt;
            }
            if (string.IsNullOrEmpty(m_OwnerPassword) && string.IsNullOrEmpty(m_UserPassword)) {
                return m_IsEncrypt;
            }

            byte[] ownerPwdBuf, userPwdBuf;
            // With no owner password, the user password also seeds the O value.
            if (!string.IsNullOrEmpty(m_OwnerPassword)) {
                ownerPwdBuf = GetPDFPasswordBytes(m_OwnerPassword);
            } else {
                // An empty user password becomes only the fixed 32-byte fill table.
                ownerPwdBuf = GetPDFPasswordBytes(m_UserPassword);
            }

            if (!string.IsNullOrEmpty(m_UserPassword)) {
                userPwdBuf = GetPDFPasswordBytes(m_UserPassword);
            } else {
                userPwdBuf = GetPDFPasswordBytes("");
            }
            // A missing ID is filled here with a time-based value and kept, so the dictionary and
            // the caller see the same ID.
            if (string.IsNullOrEmpty(m_FileID)) {
                m_FileID = ComputeFileID("");
            }
            byte[] ID = HextoBytes(m_FileID);
            int keyLength = 5;
            int valR = 2;
            int valV = 2;
            switch (m_PDFEncryptionType) {
                case EncryptionType.Acrobat3_RC4_40:
                    keyLength = 5;
                    valR = 2;
                    valV = 2;
                    break;
                case EncryptionType.Acrobat5_RC4_128:
                    keyLength = 16;
                    valR = 3;
                    valV = 2;
                    break;
                case EncryptionType.Acrobat6_RC4_128:
                    keyLength = 16;
                    valR = 4;
                    valV = 4;
                    break;
            }
            uint valP = UInt32.MaxValue;
            bool isEncryptMetadata = this.m_EncryptMetadata;

            // Bits 0 and 1 are always cleared. With no owner password every other bit stays set,
            // so P = 0xFFFFFFFC and all actions are allowed.
            valP &= ~(uint)(1 + 2);
            // Each permission left out of m_PDFPermit clears its bit of P. Example with R 3 and
            // only Print and Copy allowed: bits 3, 5, 8, 9, 10 and 11 are cleared, giving
            // 0xFFFFF0D4, which is stored as -3884.
            if (!string.IsNullOrEmpty(m_OwnerPassword)) {
                if ((m_PDFPermit & Permit.Print) != Permit.Print) {
                    valP &= ~(uint)(1 << 2);
                }
                if ((m_PDFPermit & Permit.Change) != Permit.Change) {
                    valP &= ~(uint)(1 << 3);
                }
                if ((m_PDFPermit & Permit.Copy) != Permit.Copy) {
                    valP &= ~(uint)(1 << 4);
                }
                if ((m_PDFPermit & Permit.Comment) != Permit.Comment) {
                    valP &= ~(uint)(1 << 5);
                }
                switch (valR) {
                    case 2:
                        // Under R 2 there is no separate high-quality print bit, so allowing
                        // PrintHigh sets the ordinary print bit again.
                        if ((m_PDFPermit & Permit.PrintHigh) == Permit.PrintHigh) {
                            valP |= 1 << 2;
                        }
                        break;
                    default:
                        if ((m_PDFPermit & Permit.PrintHigh) != Permit.PrintHigh) {
                            valP &= ~(uint)(1 << 11);
                        } else {
                            // For R 3 and above, PrintHigh keeps bit 11 and also turns the print
                            // bit back on even if Print was left out.
                            valP |= 1 << 2;
                        }
                        if ((m_PDFPermit & Permit.FormField) != Permit.FormField) {
                            valP &= ~(uint)(1 << 8);
                        }
                        if ((m_PDFPermit & Permit.ContentAccess) != Permit.ContentAccess) {
                            valP &= ~(uint)(1 << 9);
                        }
                        if ((m_PDFPermit & Permit.DocumentAssembly) != Permit.DocumentAssembly) {
                            valP &= ~(uint)(1 << 10);
                        }

                        if (valR == 4) {
                            isEncryptMetadata = true;
                        }
                        break;
                }
            }
            
            // The O value: MD5 of the padded owner password is cut to the key length, hashed 50
            // more times for R 3 and above, and used to encrypt the padded user password, with 19
            // more passes for R 3 and above.
            byte[] ownerKey = GetMD5Key(ownerPwdBuf, keyLength);
            if (valR >= 3) {
                ownerKey = Adobe_magic_loop_50(ownerKey);
            }
            byte[] userKey = EncryptMethod(ownerKey, userPwdBuf);
            if (valR >= 3) {
                userKey = Adobe_magic_loop_19(userKey, ownerKey);
            }

            // The document key hash covers the padded user password, the O bytes before escaping,
            // P in four BitConverter bytes and the file ID bytes.
            System.Collections.Generic.List<byte> fileIDbuf = new System.Collections.Generic.List<byte>();
            fileIDbuf.AddRange(userPwdBuf);
            fileIDbuf.AddRange(userKey);
            byte[] tbyte = System.BitConverter.GetBytes(valP);
            fileIDbuf.AddRange(tbyte);
            fileIDbuf.AddRange(ID);
            if (valR >= 4 && !isEncryptMetadata) {
                // Four 0xFF bytes are added only when metadata is left unencrypted from revision 4
                // on.
                fileIDbuf.AddRange(new byte[] { 0xff, 0xff, 0xff, 0xff });
            }
            // For R 3 and above the cut hash goes through 50 more MD5 rounds, each cut back to 16
            // bytes.
            byte[] key = GetMD5Key(fileIDbuf.ToArray(), keyLength);
            if (valR >= 3) {
                key = Adobe_magic_loop_50(key);
            }
            byte[] passwrodbuf;
            if (valR >= 3) {
                // For R 3 and above, U is the MD5 of the fill table plus the ID, encrypted with
                // the key, then 19 more passes, then extended to 32 bytes with the start of the
                // fill table.
                System.Collections.Generic.List<byte> tmp = new System.Collections.Generic.List<byte>();
                tmp.AddRange(GetPDFPasswordBytes(""));
                tmp.AddRange(ID);
                byte[] buf = GetMD5Key(tmp.ToArray(), 16);
                passwrodbuf = EncryptMethod(key, buf);

                passwrodbuf = Adobe_magic_loop_19(passwrodbuf, key);
                passwrodbuf = GetPDFPasswordBytes(passwrodbuf);
            } else {
                // For R 2, U is the fill table encrypted directly with the document key.
                passwrodbuf = EncryptMethod(key, GetPDFPasswordBytes(""));
            }

            // Both are stored escaped, so their lengths can exceed 32 bytes and they are written
            // without further escaping.
            this.m_ParamO = GetByteWithEscCode(userKey);
            this.m_ParamU = GetByteWithEscCode(passwrodbuf);
            this.m_ParamP = (int)valP;
            this.m_ParamR = valR;
            this.m_ParamV = valV;
            this.m_PasswordLength = keyLength;
            m_encryptKey = key;

            if (m_encryptKey.Length > 0) {
                m_IsEncrypt = true;
            }
            return m_IsEncrypt;
        }

        /// <summary>
        /// ファイルIDの文字列を作成します
        /// </summary>
        public string ComputeFileID(string fileName)
        {
            // The ID is drawn from the current time, so two calls normally give different IDs; it
            // is not repeatable.
            System.DateTime dateTime = System.DateTime.Now;
            long unixTime = GetUnixTime(dateTime);
            // Milliseconds are scaled by 1000 and added as a separate 8-byte field after the whole
            // seconds.
            long milli = dateTime.Millisecond * 1000;
            byte[] unixBytes = BitConverter.GetBytes(unixTime);
            byte[] milliBytes = System.BitConverter.GetBytes(milli);
            byte[] nameBytes = System.Text.Encoding.Unicode.GetBytes(fileName);
            byte[] target = new byte[unixBytes.Length + milliBytes.Length + nameBytes.Length];
            int i = 0;
            unixBytes.CopyTo(target, 0);
            i += unixBytes.Length;
            milliBytes.CopyTo(target, i);
            i += milliBytes.Length;
            nameBytes.CopyTo(target, i);
            i += nameBytes.Length;
            // Hashing 16 bytes of time plus the UTF-16 name gives 16 bytes, written as 32
            // uppercase hex characters.
            byte[] key = GetMD5Key(target, 16);
            string fileID = GetByteToHexString(key);
            return fileID;
        }
        /// <summary>
        /// 暗号化辞書を設定します
        /// </summary>
        public void SetDictionary()
        {
            // A fresh dictionary replaces any earlier one, and it stays empty if no key can be
            // made.
            this.Dictionary = new PDFObject.DictionaryObject();
            // MakeKey runs only when O is missing, so values from an earlier MakeKey are reused
            // even if settings changed.
            if (this.m_ParamO == null || this.m_ParamO.Length == 0) {
                if (MakeKey() == false) return;
            }
            // Decoding raw escaped bytes as Latin-1 keeps the bytes one-to-one.
            System.Text.Encoding Target = System.Text.Encoding.GetEncoding(28591);
            // O and U go in as literal strings, already escaped by MakeKey, so the decoded text
            // contains the backslash escapes.
            this.Dictionary["O"] = "(" + Target.GetString(m_ParamO) + ")";
            this.Dictionary["P"] = this.m_ParamP;
            this.Dictionary["R"] = this.m_ParamR;
            this.Dictionary["U"] = "(" + Target.GetString(m_ParamU) + ")";
            this.Dictionary["V"] = this.m_ParamV;
            // V 2 gives Length 40 for R 2 and 128 otherwise. Any V other than 2, 3 or 4 adds only
            // O, P, R, U and V.
            switch (this.m_ParamV) {
                case 2:
                case 3:
                    this.Dictionary["Filter"] = "/Standard";
                    int length1 = 128;
                    if (this.m_ParamR == 2) {
                        length1 = 40;
                    }
                    this.Dictionary["Length"] = length1;
                    break;
                case 4:
                    // For V 4 the crypt filter length is in bytes, while the top-level length is in bits.
                    this.Dictionary["CF"] = "<<\r\n/StdCF <<\r\n/CFM /V2\r\n/Type /CryptFilter\r\n/Length 16\r\n/AuthEvent /DocOpen\r\n>>\r\n>>";
                    this.Dictionary["StmF"] = "/StdCF";
                    this.Dictionary["StrF"] = "/StdCF";
                    this.Dictionary["Filter"] = "/Standard";
                    this.Dictionary["Length"] = 128;
                    this.Dictionary["EncryptMetadata"] = (this.m_EncryptMetadata || !string.IsNullOrEmpty(this.m_OwnerPassword)) ? "true" : "false";
                    break;
            }
        }

        /// <summary>
        /// 暗号化辞書をストリームに書き込みます
        /// </summary>
        public void WriteDictionary(System.IO.Stream strm)
        {
            // Unlike SetDictionary, the key is rebuilt here whenever IsEncrypt is false, which
            // also refreshes O and U.
            if (this.m_IsEncrypt == false)
            {
                if (MakeKey() == false) return;
            }
			// The object header uses this object's own number with generation 0.
			byte[] buffer=System.Text.Encoding.ASCII.GetBytes(this.m_Number.ToString() + " 0 obj\r\n<<\r\n");
			strm.Write(buffer,0,buffer.Length);
			buffer=System.Text.Encoding.ASCII.GetBytes("/O (");
			strm.Write(buffer,0,buffer.Length);
			// O is written as raw escaped bytes rather than through a text encoding, so byte
			// values above 127 survive.
			strm.Write(this.m_ParamO,0,this.m_ParamO.Length);
			buffer=System.Text.Encoding.ASCII.GetBytes(")\r\n");
			strm.Write(buffer,0,buffer.Length);
			buffer=System.Text.Encoding.ASCII.GetBytes("/P "+this.m_ParamP+"\r\n");
			strm.Write(buffer,0,buffer.Length);
			buffer=System.Text.Encoding.ASCII.GetBytes("/R "+this.m_ParamR+"\r\n");
			strm.Write(buffer,0,buffer.Length);
			buffer=System.Text.Encoding.ASCII.GetBytes("/U (");
			strm.Write(buffer,0,buffer.Length);
			strm.Write(this.m_ParamU,0,this.m_ParamU.Length);
			buffer=System.Text.Encoding.ASCII.GetBytes(")\r\n");
			strm.Write(buffer,0,buffer.Length);
            buffer = System.Text.Encoding.ASCII.GetBytes("/V " + this.m_ParamV + "\r\n");
			strm.Write(buffer,0,buffer.Length);
            // Writes the same entries as SetDictionary for each V, so both outputs describe the
            // same encryption.
            switch (this.m_ParamV) {
                case 2:
                case 3:
                    buffer = System.Text.Encoding.ASCII.GetBytes("/Filter /Standard\r\n");
                    strm.Write(buffer, 0, buffer.Length);

                    int length1 = 128;
                    if (this.m_ParamR == 2) {
                        length1 = 40;
                    }
                    buffer = System.Text.Encoding.ASCII.GetBytes("/Length " + length1 + "\r\n");
                    strm.Write(buffer, 0, buffer.Length);
                    break;
                case 4:
                    buffer = System.Text.Encoding.ASCII.GetBytes("/CF <<\r\n/StdCF <<\r\n/CFM /V2\r\n/Type /CryptFilter\r\n/Length 16\r\n");
                    strm.Write(buffer, 0, buffer.Length);
                    buffer = System.Text.Encoding.ASCII.GetBytes("/AuthEvent /DocOpen\r\n>>\r\n>>\r\n/StmF /StdCF\r\n/StrF /StdCF\r\n");
                    strm.Write(buffer, 0, buffer.Length);

                    buffer = System.Text.Encoding.ASCII.GetBytes("/Filter /Standard\r\n");
                    strm.Write(buffer, 0, buffer.Length);

                    buffer = System.Text.Encoding.ASCII.GetBytes("/Length 128\r\n");
                    strm.Write(buffer, 0, buffer.Length);

                    // This matches MakeKey, which forces it to true when an owner password is set.
                    buffer = System.Text.Encoding.ASCII.GetBytes("/EncryptMetadata " + ((this.m_EncryptMetadata || !string.IsNullOrEmpty(this.m_OwnerPassword)) ? "true" : "false") + "\r\n");
                    strm.Write(buffer, 0, buffer.Length);
                    break;
            }
			buffer=System.Text.Encoding.ASCII.GetBytes(">>\r\nendobj\r\n");
			strm.Write(buffer,0,buffer.Length);
        }

        private long GetUnixTime(DateTime baseTime)
        {
            // Converting to UTC first keeps the seconds count from depending on the local time
            // zone; the fraction of a second is truncated.
            DateTime uni = baseTime.ToUniversalTime();
            DateTime unixTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            TimeSpan ts = uni - unixTime;
            return (long)ts.TotalSeconds;
        }

        /// <summary>
        /// Fixed 32-byte table used to extend passwords to 32 bytes and as the fixed input to the U
        /// value.
        /// </summary>
        private static byte[] MD_Parameter = new byte[]{
            0x28,0xbf,0x4e,0x5e,0x4e,0x75,0x8a,0x41,0x64,0x00,0x4e,0x56,0xff,0xfa,0x01,0x08,
            0x2e,0x2e,0x00,0xb6,0xd0,0x68,0x3e,0x80,0x2f,0x0c,0xa9,0xfe,0x64,0x53,0x69,0x7a,
        };

        private static byte[] Adobe_magic_loop_50(byte[] digest)
        {
            // Each round hashes the full 16-byte result of the previous one, so the output is
            // always 16 bytes whatever the input length.
            for (int i = 0; i < 50; i++) {
                digest = GetMD5Key(digest, 16);
            }
            return digest;
        }
        private static byte[] Adobe_magic_loop_19(byte[] data, byte[] key)
        {
            // Pass i encrypts with every key byte XORed with i, for i = 1 to 19. The key must be
            // at most 16 bytes, which holds because callers use it only with 16-byte keys.
            byte[] buf = new byte[16];
            int size = key.Length;
            for (int i = 1; i <= 19; i++) {
                for (int j = 0; j < size; j++) {
                    buf[j] = (byte)(key[j] ^ (byte)i);
                }
                data = EncryptMethod(buf, data);
            }
            return data;
        }

        /// <summary>
        /// 通常の暗号アルゴリズムによる暗号化です
        /// </summary>
        /// <param name="pwd">パスワード</param>
        /// <param name="data">データ</param>
        /// <returns>暗号化されたバイナリ</returns>
        public static byte[] EncryptMethod(byte[] pwd, byte[] data)
        {
            // RC4-style cipher: the key scrambles a 256-entry table, which then produces one
            // keystream byte per data byte. The key must not be empty, since its length is used as
            // a modulus.
            int textLength = data.Length;
            int pwdLength = pwd.Length;
            int[] S = new int[256];
            byte[] cText = new byte[textLength];
            int i;
            for (i = 0; i < 256; i++) {
                S[i] = i;
            }

            int j = 0;
            for (i = 0; i < 256; ++i) {
                // Key bytes repeat cyclically: a 5-byte key is read as bytes 0 to 4, 0 to 4 and so
                // on across all 256 steps.
                j = (j + S[i] + pwd[i % pwdLength]) % 256;
                int temp = S[i];
                S[i] = S[j];
                S[j] = temp;
            }

            int a = 0;
            j = 0;

            for (i = 0; i < textLength; i++) {
                a = (a + 1) % 256;
                j = (j + S[a]) % 256;
                int temp = S[a];
                S[a] = S[j];
                S[j] = temp;
                // The keystream byte is XORed with the data byte, so running the same call again
                // with the same key gives back the original data.
                byte k = (byte)S[(S[a] + S[j]) % 256];
                cText[i] = (byte)(data[i] ^ k);
            }
            return cText;
        }
        private static byte[] GetByteWithEscCode(byte[] value)
        {
            System.Collections.Generic.List<byte> buf = new System.Collections.Generic.List<byte>();
            for (int i = 0; i < value.Length; ++i) {
                // Only backslash, parentheses and the control characters b, t, n and r are
                // escaped, each as two bytes; all other byte values, including other control
                // bytes, pass through unchanged.
                switch (value[i]) {
                    case (byte)'\b':
                        buf.Add((byte)'\\');
                        buf.Add((byte)'b');
                        break;
                    case (byte)'\t':
                        buf.Add((byte)'\\');
                        buf.Add((byte)'t');
                        break;
                    case (byte)'\n':
                        buf.Add((byte)'\\');
                        buf.Add((byte)'n');
                        break;
                    case (byte)'\r':
                        buf.Add((byte)'\\');
                        buf.Add((byte)'r');
                        break;
                    case (byte)'(':
                        buf.Add((byte)'\\');
                        buf.Add((byte)'(');
                        break;
                    case (byte)')':
                        buf.Add((byte)'\\');
                        buf.Add((byte)')');
                        break;
                    case (byte)'\\':
                        buf.Add((byte)'\\');
                        buf.Add((byte)'\\');
                        break;
                    default:
                        buf.Add(value[i]);
                        break;
                }
            }
            return buf.ToArray();
        }

        private static byte[] GetPDFPasswordBytes(string message)
        {
            // The result is always 32 bytes: up to 32 password characters, then the fill table
            // from its start. For example, a 3-character password is followed by the first 29
            // table bytes.
            byte[] bMessage = new byte[32];
            int iIndex = 0;
            int MessageLength = (message.Length > 32) ? 32 : message.Length;
            for (; iIndex < MessageLength; ++iIndex) {
                // Each character keeps only its low 8 bits, so characters above U+00FF lose their
                // high byte.
                bMessage[iIndex] = (byte)message[iIndex];
            }
            for (; iIndex < 32; ++iIndex) {
                bMessage[iIndex] = MD_Parameter[iIndex - MessageLength];
            }
            return bMessage;
        }

        private static byte[] GetPDFPasswordBytes(byte[] message)
        {
            // Same padding for raw bytes; a 16-byte input keeps all 16 bytes and takes the first
            // 16 table bytes.
            byte[] bMessage = new byte[32];
            int iIndex = 0;
            int MessageLength = (message.Length > 32) ? 32 : message.Length;
            for (; iIndex < MessageLength; ++iIndex) {
                bMessage[iIndex] = message[iIndex];
            }
            for (; iIndex < 32; ++iIndex) {
                bMessage[iIndex] = MD_Parameter[iIndex - MessageLength];
            }
            return bMessage;
        }

        private static byte[] GetMD5Key(byte[] data, int keyLen)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new
                System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] dat = md5.ComputeHash(data);
            byte[] key = new byte[keyLen];
            // Keeps the first keyLen bytes of the 16-byte MD5 digest, so keyLen must be between 0
            // and 16.
            for (int i = 0; i < keyLen; ++i) {
                key[i] = dat[i];
            }
            return key;
        }

        private static string GetByteToHexString(byte[] value)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < value.Length; i++) {
                sb.Append(value[i].ToString("X2"));
            }
            return sb.ToString();
        }
        private static byte[] HextoBytes(string hex)
        {
            // Two hex characters make one byte, so an odd last character is dropped and a string
            // shorter than 2 characters gives null.
            int s = hex.Length / 2;
            if (s == 0) return null;
            byte[] result = new byte[s];
            for (int i = 0; i < s; i++) {
                result[i] = System.Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return result;
        }
    }

}
