/*
 * Converts underline names to indexes and back; slot 0 is empty, so "single" is 1 and
 * "doubleAccounting" is 4.
 */
using System; namespace JalvoRia.Xlsx{internal sealed class ST_UnderlineValues {
private static string[] ST_UnderlineValues_NameTable = {"", "single", "double", "singleAccounting", "doubleAccounting"};
public static string GetName(int index) {
	if ((index < 0) || (index >= ST_UnderlineValues_NameTable.Length)) {
		return null;
	}
	return ST_UnderlineValues_NameTable[index];}

public static int GetIndex(string s) {
	if (s == null) {
		return -1;
	}
	for (int i = 0; i < ST_UnderlineValues_NameTable.Length; i++) {
		if (String.Compare(ST_UnderlineValues_NameTable[i], s) == 0) {
			return i;
		}
	}
	// "none" is accepted as an alias of slot 0, but GetName(0) returns the empty entry, so it is
	// not written back as "none".
	if (String.Compare("none", s) == 0) return 0;
	return -1;
}
}}
