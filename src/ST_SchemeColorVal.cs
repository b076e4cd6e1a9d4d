/*
 * Maps theme color slot names to indexes and to integer color values, with Int32.MaxValue and
 * Int32.MinValue stored as markers that the lookups replace: dk1 and tx1 become black or the
 * system window text color, and lt1 and bg1 become white or the system window color. Lookups go by
 * index, by name, or by a zero-based theme number shifted past the empty slot 0, and each returns
 * -1 when nothing matches.
 */
using System; using System.Drawing; namespace JalvoRia.Xlsx{internal sealed class ST_SchemeColorVal {
/// <summary>
/// There are eighteen entries, and position is the index. "bg1", "tx1", "bg2" and "tx2" repeat the
/// values of "lt1", "dk1", "lt2" and "dk2", and "phClr" stores -2, which stays distinct from the -1
/// not-found result.
/// </summary>
private static _ST_SchemeColorVal_NameTable[] ST_SchemeColorVal_NameTable = { new _ST_SchemeColorVal_NameTable("", 0), new _ST_SchemeColorVal_NameTable("lt1", Int32.MinValue), new _ST_SchemeColorVal_NameTable("dk1", Int32.MaxValue), new _ST_SchemeColorVal_NameTable("lt2", 15658209), new _ST_SchemeColorVal_NameTable("dk2", 2050429), new _ST_SchemeColorVal_NameTable("accent1", 5210557), new _ST_SchemeColorVal_NameTable("accent2", 12603469), new _ST_SchemeColorVal_NameTable("accent3", 10206041), new _ST_SchemeColorVal_NameTable("accent4", 8414370), new _ST_SchemeColorVal_NameTable("accent5", 4959430), new _ST_SchemeColorVal_NameTable("accent6", 16225862), new _ST_SchemeColorVal_NameTable("hlink", 255), new _ST_SchemeColorVal_NameTable("folHlink", 8388736), new _ST_SchemeColorVal_NameTable("bg1", Int32.MinValue), new _ST_SchemeColorVal_NameTable("tx1", Int32.MaxValue), new _ST_SchemeColorVal_NameTable("bg2", 15658209), new _ST_SchemeColorVal_NameTable("tx2", 2050429), new _ST_SchemeColorVal_NameTable("phClr", -2) };
public static string GetName(int index) {
	if ((index < 0) || (index >= ST_SchemeColorVal_NameTable.Length)) {
		return null;
	}
return ST_SchemeColorVal_NameTable[index].name;}

public static int GetIndex(string s) {
	if (s == null) {
		return -1;
	}
	for (int i = 0; i < ST_SchemeColorVal_NameTable.Length; i++) {
		if (String.Compare(ST_SchemeColorVal_NameTable[i].name , s) == 0) {
			return i;
		}
	}
	return -1;
}
public static int GetColorFromIndex(int index) {
	if ((index < 0) || (index >= ST_SchemeColorVal_NameTable.Length)) {
		return -1;
	}
// The marker alone is not enough: the index must also be dk1 (2) or tx1 (14) before black is
// returned. For example, index 2 gives 0x000000, while index 3 returns its stored value unchanged.
if ((ST_SchemeColorVal_NameTable[index].val == Int32.MaxValue) && (IsSysColor1Index(index))) return 0x000000;
if ((ST_SchemeColorVal_NameTable[index].val == Int32.MinValue) && (IsSysColor2Index(index))) return 0xFFFFFF;
return ST_SchemeColorVal_NameTable[index].val;}

public static int GetColorFromName(string s) {
	if (s == null) {
		return -1;
	}
	for (int i = 0; i < ST_SchemeColorVal_NameTable.Length; i++) {
		if (String.Compare(ST_SchemeColorVal_NameTable[i].name, s) == 0) {
			// Unlike GetColorFromIndex, the marked slots resolve to the current system colors
			// through ToArgb, which includes the alpha byte, so these results differ from the
			// fixed 0x000000 and 0xFFFFFF.
			if ((ST_SchemeColorVal_NameTable[i].val == Int32.MaxValue) && (IsSysColor1Index(i))) {
Color color = Color.FromKnownColor(KnownColor.WindowText);
				return color.ToArgb();}
			if ((ST_SchemeColorVal_NameTable[i].val == Int32.MinValue)  && (IsSysColor2Index(i))) {
Color color = Color.FromKnownColor(KnownColor.Window);
				return color.ToArgb();}
			return ST_SchemeColorVal_NameTable[i].val;
		}
	}
	return -1;
}
public static int GetColorFromThemeNo(int themeNo) {
	// Theme numbers skip the empty slot: themeNo 0 reads lt1 at index 1, so valid input runs from
	// 0 to 16, and 16 gives phClr's -2.
	if ((themeNo < 0) || (themeNo + 1 >= ST_SchemeColorVal_NameTable.Length)) {
		return -1;
	}
if ((ST_SchemeColorVal_NameTable[themeNo + 1].val == Int32.MaxValue) && (IsSysColor1Index(themeNo + 1))) {
Color color1 = Color.FromKnownColor(KnownColor.WindowText);
return color1.ToArgb();}
if ((ST_SchemeColorVal_NameTable[themeNo + 1].val == Int32.MinValue) && (IsSysColor2Index(themeNo + 1))) {
Color color1 = Color.FromKnownColor(KnownColor.Window);
return color1.ToArgb();}
return ST_SchemeColorVal_NameTable[themeNo + 1].val;}

public static int GetCount() {
	return ST_SchemeColorVal_NameTable.Length;
}
/// <summary>
/// Both this check and IsSysColor2Index are tied to fixed positions in the table, so reordering
/// entries would stop the markers from being replaced.
/// </summary>
private static bool IsSysColor1Index(int index) {
	switch (index) {
		case 2://dk1
		case 14://tx1
			return true;
		default:
			return false;
	}
}
private static bool IsSysColor2Index(int index) {
	switch (index) {
		case 1://lt1
		case 13://bg1
			return true;
		default:
			return false;
	}
}
private struct _ST_SchemeColorVal_NameTable {
public _ST_SchemeColorVal_NameTable(string n, int v) {
name = n; val = v;}
public string name; public int val;}
}}
