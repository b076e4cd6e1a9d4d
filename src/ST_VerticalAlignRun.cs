/*
 * Converts run vertical alignment names to indexes and back; slot 0 is empty, so "baseline" is 1,
 * "superscript" is 2 and "subscript" is 3.
 */
using System; namespace JalvoRia.Xlsx{internal sealed class ST_VerticalAlignRun {
private static string[] ST_VerticalAlignRun_NameTable = {"", "baseline", "superscript", "subscript"};
public static string GetName(int index) {
	// An out-of-range index returns null instead of throwing.
	if ((index < 0) || (index >= ST_VerticalAlignRun_NameTable.Length)) {
		return null;
	}
	return ST_VerticalAlignRun_NameTable[index];}

public static int GetIndex(string s) {
	if (s == null) {
		return -1;
	}
	for (int i = 0; i < ST_VerticalAlignRun_NameTable.Length; i++) {
		if (String.Compare(ST_VerticalAlignRun_NameTable[i], s) == 0) {
			return i;
		}
	}
	return -1;
}
}}
