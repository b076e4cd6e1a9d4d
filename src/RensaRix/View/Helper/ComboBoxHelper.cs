/*
 * Stores key and display-text pairs in a ComboBox by adding private ComboBoxItem objects, whose
 * ToString gives the shown text. Because the pairs live in the box's own Items, a helper created
 * later for the same box reads what an earlier one added, which is how the static methods can
 * build a fresh helper on each call. InitializeRowsFromCategoryList fills a box from
 * CommonViewHelper.ClassificationInfoList.
 */
using System.Linq;
using System.Windows.Forms;
using RensaRix.Define;

namespace RensaRix.View.Helper
{
    /// <summary>
    /// コンボボックスにキーと表示値の組を持たせるためのヘルパークラスです。
    /// </summary>
    /// <remarks>
    /// キーと表示値はコンボボックスの項目自体に持たせるので、同じコンボボックスに
    /// 新しく作ったヘルパーからも読み出せます。
    /// </remarks>
    public class ComboBoxHelper
    {
        /// <summary>
        /// コンボボックスの項目（表示は Value）
        /// </summary>
        private class ComboBoxItem
        {
            public string Key { get; set; }

            public string Value { get; set; }

            public override string ToString()
            {
                return Value;
            }
        }

        /// <summary>
        /// 対象のコンボボックス
        /// </summary>
        private readonly ComboBox _comboBox;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="comboBox">対象のコンボボックス</param>
        public ComboBoxHelper(ComboBox comboBox)
        {
            _comboBox = comboBox;
        }

        /// <summary>
        /// 項目をすべて削除します。
        /// </summary>
        public void Clear()
        {
            _comboBox.Items.Clear();
        }

        /// <summary>
        /// 項目を追加します。
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="value">表示値</param>
        public void Add(string key, string value)
        {
            _comboBox.Items.Add(new ComboBoxItem { Key = key, Value = value });
        }

        /// <summary>
        /// 指定行のキーを取得します。
        /// </summary>
        public string GetKey(int idx)
        {
            // Items not added through this helper, such as plain strings, have no key and give
            // null; an index outside Items throws.
            return (_comboBox.Items[idx] as ComboBoxItem)?.Key;
        }

        /// <summary>
        /// 指定行の表示値を取得します。
        /// </summary>
        public string GetValue(int idx)
        {
            // Uses ToString, so it works for any item type.
            return _comboBox.Items[idx].ToString();
        }

        /// <summary>
        /// 選択行のキーを取得します。未選択なら空文字。
        /// </summary>
        public string GetSelectedKey()
        {
            // An optional blank row has the key "", so selecting it reads the same as no
            // selection.
            return _comboBox.SelectedIndex < 0 ? "" : GetKey(_comboBox.SelectedIndex);
        }

        /// <summary>
        /// 選択行の表示値を取得します。未選択なら空文字。
        /// </summary>
        public string GetSelectedValue()
        {
            return _comboBox.SelectedIndex < 0 ? "" : GetValue(_comboBox.SelectedIndex);
        }

        /// <summary>
        /// キーが一致する行を選択します。
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns>一致する行があれば true（なければ選択は変えない）</returns>
        public bool SetSelectedRow(string key)
        {
            // When keys repeat, the first matching item wins; a null key matches items that have
            // no key.
            for (var i = 0; i < _comboBox.Items.Count; i++)
            {
                if (GetKey(i) == key)
                {
                    _comboBox.SelectedIndex = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 分類マスタの指定分類の区分コードと区分名でコンボボックスを作り直します。
        /// </summary>
        /// <param name="comboBox">対象のコンボボックス</param>
        /// <param name="categoryCode">分類</param>
        /// <param name="addBlankRow">true なら先頭に空行を入れる</param>
        public static void InitializeRowsFromCategoryList(ComboBox comboBox, ColumnNameConstants.CategoryCodeEnum categoryCode, bool addBlankRow)
        {
            var helper = new ComboBoxHelper(comboBox);
            helper.Clear();
            if (addBlankRow)
            {
                helper.Add("", "");
            }
            // Compares the enum member's name, as text, with CategoryCode and keeps the list's
            // order.
            foreach (var info in CommonViewHelper.ClassificationInfoList.Where(x => x.CategoryCode == categoryCode.ToString()))
            {
                helper.Add(info.ClassCode, info.ClassName);
            }
            // 作り直した後は先頭行を選択しておく（一致するキーがなければ SetSelectedRow はこのまま残す）
            if (comboBox.Items.Count > 0)
            {
                // This picks the blank row when one was added and otherwise the first category
                // row; an empty box is left with nothing selected.
                comboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// キーが一致する行を選択します。
        /// </summary>
        /// <param name="comboBox">対象のコンボボックス</param>
        /// <param name="key">キー</param>
        public static bool SetSelectedRow(ComboBox comboBox, string key)
        {
            return new ComboBoxHelper(comboBox).SetSelectedRow(key);
        }
    }
}
