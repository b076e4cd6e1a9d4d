/*
 * Converts font scheme names to indexes and back; "none" sits at 1, not 0, because slot 0 holds an
 * empty entry.
 */
using System; namespace JalvoRia.Xlsx{internal sealed class ST_FontScheme {
private static string[] ST_FontScheme_NameTable = {"", "none", "major", "minor"};
public static string GetName(int index) {
	if ((index < 0) || (index >= ST_FontScheme_NameTable.Length)) {
		return null;
	}
	return ST_FontScheme_NameTable[index];}

public static int GetIndex(string s) {
	if (s == null) {
		return -1;
	}
	for (int i = 0; i < ST_FontScheme_NameTable.Length; i++) {
		if (String.Compare(ST_FontScheme_NameTable[i], s) == 0) {
			return i;
		}
	}
	// An unmatched name, including one that differs only in casing, returns -1.
	return -1;
}
}}
