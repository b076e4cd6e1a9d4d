/*
 * Wraps a non-generic Hashtable keyed by strings and gives typed reads that return a fallback
 * instead of throwing when a key is absent: Get gives an empty string, GetObject and GetHashMap
 * give null, and GetInt gives 0. Put stores DBNull as an empty string and sets Dirty only when it
 * overwrites a key that already exists. Clear empties the table and resets Dirty. Every lookup,
 * Remove and Put call ContainsKey first, so a null key raises ArgumentNullException from Hashtable
 * rather than returning a fallback.
 */
using System;
using System.Collections;

namespace RensaRix.Define
{
    /// <summary>
    /// Hashマップを表すクラスです。
    /// </summary>
    [Serializable]
    public class HashMap
    {
        /// <summary>
        /// HashTable
        /// </summary>
        private readonly Hashtable _hashTable;

        /// <summary>
        /// 未保存状態であるか
        /// </summary>
        /// <value>true=未保存</value>
        public bool Dirty { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HashMap()
        {
            _hashTable = new Hashtable();
            // Dirty stays false until Put overwrites an existing key; adding new keys alone never
            // sets it.
            Dirty = false; // 初度はfalseにする
        }

        /// <summary>
        /// 指定したキーに対応するデータをStringで返します。
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns>値</returns>
        public string Get(string key)
        {
            if (_hashTable.ContainsKey(key))
            {
                // DBNullの場合は空文字を返す
                object obValue = _hashTable[key];
                if (!DBNull.Value.Equals(obValue))
                {
                    // A key stored with a null value reaches here and returns null, not an empty
                    // string; any other non-string value throws InvalidCastException.
                    return (string)obValue;
                }
            }
            return "";
        }

        /// <summary>
        /// 指定したキーのエントリーを削除します。
        /// </summary>
        /// <param name="key">キー</param>
        public void Remove(string key)
        {
            if (_hashTable.ContainsKey(key))
            {
                _hashTable.Remove(key);
            }
        }

        /// <summary>
        /// 引数のキーのオブジェクトを取得します。
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns>引数のキーに対応した値、存在しない場合はnullを返します。</returns>
        public object GetObject(string key)
        {
            if (_hashTable.ContainsKey(key))
            {
                return _hashTable[key];
            }
            // キーが存在しない場合はnullを返す
            return null;
        }

        /// <summary>
        /// 指定したキーに対応するデータをHashMapで返します。
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns>値</returns>
        public HashMap GetHashMap(String key)
        {
            if (_hashTable.ContainsKey(key))
            {
                // Throws InvalidCastException if the stored value is not a HashMap; a stored null
                // returns null.
                return (HashMap)_hashTable[key];
            }
            // キーが存在しない場合はnullを返す
            return null;
        }

        /// <summary>
        /// 指定したキーに対応するデータをIntで返します。
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns>値</returns>
        /// <value>
        /// Object型の値がInt32型の場合はその値を、それ以外(null含む)の場合は0を返します。
        /// </value>
        public int GetInt(string key)
        {
            int result = 0;
            if (_hashTable.ContainsKey(key))
            {
                object obValue = _hashTable[key];
                // Only a boxed Int32 passes: a stored "5" string or a long gives 0, because
                // nothing is parsed or converted.
                if (obValue is int)
                {
                    result = (int)obValue;
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// 指定したキー,値をMapに追加もしくは更新します。
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="value">値</param>
        public void Put(String key, object value)
        {
            if (_hashTable.ContainsKey(key))
            {
                Dirty = true;
            }
            // DBNull is swapped for an empty string before storing, so Get reads such entries back
            // as an empty string; a plain null is stored as null.
            _hashTable[key] = DBNull.Value.Equals(value) ? "" : value;
        }

        /// <summary>
        /// Mapの全ての要素(Key-Value)を削除します。
        /// </summary>
        public void Clear()
        {
            _hashTable.Clear();
            Dirty = false;
        }
    }
}
