/*
 * Keeps a table of variable-name entries, each a name with a cell position, an xf value and an
 * optional text-box id and body, sorted by ChildCompare so entries with the same name sit next to
 * each other. SearchVarNameNo finds an entry or inserts it in order. GetVarIndexPosition returns
 * the run of entries for one name. ChangeAddress shifts stored cell positions after deletes or
 * moves and drops entries the shift rejects. A static keyword, shared by all instances, marks
 * strings that IsKeyWord treats as keywords instead of variable names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using JalvoRia.ExcelCreator;

namespace JalvoRia.Xlsx {
    /// <summary>
    /// One variable occurrence: a name, a cell position sx, sy (passed to
    /// FormulaCtrl.ChangeAddressXYW as the x and y), an xf value and, when txtBoxId is nonzero, the
    /// text body it belongs to.
    /// </summary>
    internal class XlsxVarNameDef {
        internal string name;
        internal int sx;
        internal int sy;
        internal int xf;

        internal int txtBoxId;
        internal CT_txBody txBody;
    }

    internal class XlsxVarName : SortArray<XlsxVarNameDef> {

        // 変数名の既知リスト
        internal List<XlsxVarNameDef> searchTable = new List<XlsxVarNameDef>();

        /// <summary>
        /// The flag values are distinct bits (1, 2, 4), so several exemptions can be combined in
        /// one int, with VAR_MODE_ALL as 0.
        /// </summary>
        internal const int VAR_MODE_ALL = 0;
        internal const int VAR_MODE_INVALID_ANSER = 1;  // 答えの入力が免除される変数名が入っている
        internal const int VAR_MODE_INVALID_TEXTBOX = 2;    // 図形テキストへの入力が免除される変数名が入っている
        internal const int VAR_MODE_INVALID_CELLTEXT = 4;    // セル文字列への入力が免除される変数名が入っている

        /// <summary>
        /// Static, so every instance shares one keyword; SetKeyWord never lets it become null or
        /// empty.
        /// </summary>
        internal static string keyWord = "**";
        internal static int insertMode = 0;

        /// <summary>
        /// Appends a deep copy of every entry to s.searchTable in this table's order, without
        /// clearing what s already holds. Text bodies are copied into new CT_txBody objects, so the
        /// two tables share no body.
        /// </summary>
        internal void CopyTo(ref XlsxVarName s) {
            int cnt = searchTable.Count;
            for (int i = 0; i < cnt; i++) {
                XlsxVarNameDef cd = new XlsxVarNameDef();
                XlsxVarNameDef sd = searchTable[i];

                cd.name = sd.name;
                cd.sx = sd.sx;
                cd.sy = sd.sy;
                cd.xf = sd.xf;
                cd.txtBoxId = sd.txtBoxId;
                if (sd.txBody != null) {
                    if (cd.txBody == null) {
                        cd.txBody = new CT_txBody();
                    }
                    cd.txBody.Copy(sd.txBody);
                }
                s.searchTable.Add(cd);
            }
        }

        protected override void Dispose(bool disposing) {
            if (!disposed) {
                if (disposing) {
                    // マネージドリソースの開放
                    searchTable.Clear();
                    searchTable = null; // オブジェクト開放
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// キーワードを取得
        /// </summary>
        internal static string GetKeyWord() {
            return keyWord;
        }

        /// <summary>
        /// キーワードが含まれているか調査する
        /// </summary>
        /// <param name="s">解析する文字列</param>
        /// <returns>true：キーワードが含まれている</returns>
        internal static bool IsKeyWord(string s) {
            // Only a prefix match counts: with the keyword "**", "**total" is a keyword, while
            // "*total" and "total**" are not.
            if (string.IsNullOrEmpty(s) || string.Compare(s, 0, keyWord, 0, keyWord.Length, StringComparison.Ordinal) != 0) {
                return false; // キーワードとして認識しない、変数として解釈する
            }
            return true;
        }

        /// <summary>
        /// キーワードを指定する
        /// </summary>
        /// <param name="s">キーワード</param>
        internal static void SetKeyWord(string s) {

            if (string.IsNullOrEmpty(s)) {
                return;
            }

            keyWord = s;
        }

        /// <summary>
        /// 既知の変数名リスト内に変数名があるかを検索し、そのインデックスを返す
        /// 見つからない場合はリストに追加し、追加位置を返す
        /// </summary>
        internal int SearchVarNameNo(XlsxVarNameDef varNameDef, bool isCreate) {
            // An entry that ChildCompare finds equal (same name ignoring case, text box, body and
            // cell) is reused and its index returned; otherwise the new entry is inserted in
            // sorted order and its position returned.
            int i = BinarySearch(varNameDef, SearchMode.FindOnly, this.searchTable);
            if (i >= 0) {
                return i;
            }
            return SortedAddChild(varNameDef, this.searchTable);
        }

        internal bool GetVarIndexPosition(string s, ref int startPos, ref int varCount) {
            if (s == null) {
                return false;
            }
            XlsxVarNameDef indexDef = new XlsxVarNameDef();
            indexDef.name = s;
            // The position found is taken as the start of the run; ChildCompare sorts by name
            // first, so entries with the same name are contiguous.
            int index = BinarySearch(indexDef, SearchMode.FindOfStartPos, this.searchTable);
            if (index < 0) {
                return false;
            }
            varCount = 0;
            startPos = index;
            int cnt = searchTable.Count;
            // Counts the run. For names ["a", "b", "B", "c"], s = "b" and a start of 1, startPos
            // is 1 and varCount is 2, because the comparison ignores case.
            for (int i = index; i < cnt; i++) {
                if (string.Compare(s, searchTable[i].name, StringComparison.OrdinalIgnoreCase) != 0) {
                    break;
                }
                varCount++;
            }
            if (varCount <= 0) {
                return false;
            }
            return true;
        }

        internal XlsxVarNameDef GetVarNameDef(int index) {
            if (index < 0 || index >= searchTable.Count) {
                return null;
            }
            return searchTable[index];
        }

        /// <summary>
        /// Orders by name ignoring case, then txtBoxId, then body identity for text-box entries,
        /// then sy, then sx; for example ("x", sy 2, sx 5) sorts before ("x", sy 3, sx 1).
        /// </summary>
        internal override int ChildCompare(XlsxVarNameDef item1, XlsxVarNameDef item2) {
            int cres = string.Compare(item1.name, item2.name, StringComparison.OrdinalIgnoreCase);
            if (cres != 0) {
                return cres;
            }
            cres = item1.txtBoxId - item2.txtBoxId;
            if (cres != 0) {
                return cres;
            }
            // Two different bodies under the same nonzero box id are ordered by identity hash, so they
            // are kept as separate entries rather than merged.
            if (item1.txtBoxId != 0 && item1.txBody != item2.txBody) {
                cres = RuntimeHelpers.GetHashCode(item1.txBody).CompareTo(RuntimeHelpers.GetHashCode(item2.txBody));
                if (cres != 0) {
                    return cres;
                }
            }
            cres = item1.sy - item2.sy;
            if (cres != 0) {
                return cres;
            }
            return item1.sx - item2.sx;
        }

        /// <summary>
        /// baseX,baseYより大きい座標のセルへの参照がsx,sy以上なら、delete,add分の
        /// オフセットを足すか引く。deleteアドレス,moveアドレスが参照された場合は、#REF!
        /// delete引数のデフォルトは、-1。#REF!の場合削除するがdelete引数で埋め表している場合は、削除しない
        /// baseX,baseY参照ベースアドレス
        /// </summary>
        internal bool ChangeAddress(int baseX, int baseY, int deleteXCount, int deleteYCount, int moveXCount, int moveYCount) {
            int cnt = searchTable.Count;
            bool isChanged = false;

            for (int i = 0; i < cnt; i++) {
                XlsxVarNameDef varNameDef = searchTable[i];
                if (varNameDef != null) {
                    int orgSx = varNameDef.sx;
                    int orgSy = varNameDef.sy;
                    // The call updates sx and sy in place through ref, and any nonzero result
                    // marks the table as changed.
                    int resultCode = FormulaCtrl.ChangeAddressXYW(baseX, baseY, deleteXCount, deleteYCount, moveXCount, moveYCount, ref varNameDef.sx, ref varNameDef.sy, 3, ref orgSx, ref orgSy, 3, false);
                    if (resultCode != 0) {
                        isChanged = true;
                    }
                    if (resultCode == 2) {
                        // A result of 2 drops the entry; stepping i and cnt back keeps the loop on
                        // the element that slid into position i.
                        this.searchTable.RemoveAt(i);
                        i--;
                        cnt--;
                    }
                }
            }

            return isChanged;
        }
    }
}
