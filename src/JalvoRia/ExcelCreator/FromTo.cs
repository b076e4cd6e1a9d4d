/*
 * Walks a page list such as 1-3,5 as a sequence of from-to pairs. The constructor appends a comma
 * so every entry ends with one. First resets a cursor string to the whole list, and each Get cuts
 * one entry off it; Get must follow First, because before that the cursor is null and Get throws.
 * Check, Max and Total each restart the walk with First, so calling them during a manual First/Get
 * loop resets that loop.
 */
namespace JalvoRia.ExcelCreator
{
    /// <summary>
    /// From-To文字列を展開する
    /// </summary>
    public class FromTo
    {
        private string pageInfo;
        private string workInfo;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="page">ページ</param>
        public FromTo(string page)
        {
            this.pageInfo = page;
            // With the trailing comma the last entry is found like the others, and a null page
            // becomes a lone comma.
            this.pageInfo = this.pageInfo + ",";
            this.pageInfo.Trim();
        }

        /// <summary>
        /// メソッド1
        /// </summary>
        public void First()
        {
            this.workInfo = this.pageInfo;
        }

        /// <summary>
        /// ゲットメソッド
        /// </summary>
        public bool Get(ref int from, ref int to)
        {
            string work = this.workInfo;

            int ptrComma = work.IndexOf(",");
            // No comma left, or a comma at position 0 (an empty entry, as in 1,,3), ends the walk,
            // so entries after an empty one are never reached.
            if (ptrComma <= 0)
            {
                return false;
            }

            string fromTo = this.workInfo.Substring(0, ptrComma);
            int ptrHyphen = fromTo.IndexOf("-");
            // No hyphen, or one at position 0, makes the whole entry a single page, so -5 yields
            // from = to = -5.
            if (ptrHyphen <= 0)
            {
                try
                {
                    from = System.Convert.ToInt32(fromTo);
                }
                catch
                {
                    return false;
                }

                to = from;
            }
            else
            {
                // Text on each side of the first hyphen is parsed separately. Surrounding spaces
                // are accepted, so 1 - 3 gives 1 and 3, while 1-2-3 fails on its right part.
                string tfrom = fromTo.Substring(0, ptrHyphen);
                try
                {
                    from = System.Convert.ToInt32(tfrom);
                }
                catch
                {
                    // A failed parse returns false without advancing the cursor, and from may
                    // already hold a new value.
                    return false;
                }

                string tto = fromTo.Substring(ptrHyphen + 1, fromTo.Length - (ptrHyphen + 1));
                try
                {
                    to = System.Convert.ToInt32(tto);
                }
                catch
                {
                    return false;
                }
            }

            // Drops the entry and its comma, so the next call sees the rest of the list.
            this.workInfo = work.Substring(ptrComma + 1, this.workInfo.Length - (ptrComma + 1));

            return true;
        }

        /// <summary>
        /// 指定したページが範囲内か検証する
        /// </summary>
        /// <param name="page">チェック対象のページ()</param>
        /// <returns>範囲の場はTRUE</returns>
        public bool Check(int page)
        {
            // Returns true at the first entry containing page; a reversed entry such as 5-3
            // contains no page.
            this.First();
            int from = 0;
            int to = 0;
            while (this.Get(ref from, ref to))
            {
                if (page >= from && page <= to)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 最大値の取得
        /// </summary>
        public int Max
        {
            get
            {
                // Starts at 0, so an empty or all-negative list gives 0; for 1-3,5 the result is
                // 5.
                int max = 0;
                this.First();
                int from = 0;
                int to = 0;
                while (this.Get(ref from, ref to))
                {
                    if (max < to)
                    {
                        max = to;
                    }
                }

                return max;
            }
        }

        /// <summary>
        /// 総件数を取得
        /// </summary>
        public int Total
        {
            get
            {
                int n = 0;
                this.First();
                int from = 0;
                int to = 0;
                while (this.Get(ref from, ref to))
                {
                    // Counts entry by entry without removing overlaps: 1-3,2-4 gives 6, and a
                    // reversed 5-3 adds -1.
                    n += (to - from) + 1;
                }

                return n;
            }
        }

        /// <summary>
        /// 有効な文字列か検証する
        /// </summary>
        public bool IsValid
        {
            get
            {
                // pageInfo is never empty because of the added comma, so index 0 always exists.
                if (this.pageInfo[0] < '0' || this.pageInfo[0] > '9')
                {
                    return false;
                }

                int n = this.pageInfo.Length;
                int i = 0;
                for (; i < n; i++)
                {
                    if (this.pageInfo[i] != '-' && this.pageInfo[i] != ' ' && this.pageInfo[i] != ',')
                    {
                        if (this.pageInfo[i] < '0' || this.pageInfo[i] > '9')
                        {
                            return false;
                        }
                    }
                }

                // After the loop i equals the length, so i - 2 is the last character before the
                // added comma. The input must end in a digit, which rejects 1- and 1-3, (with a
                // trailing comma).
                if (this.pageInfo[i - 2] < '0' || this.pageInfo[i - 2] > '9')
                {
                    return false;
                }

                return true;
            }
        }
    }
}
