/*
 * Converts vertical alignment names to indexes and back; slot 0 is empty, so "top" is 1 and
 * "distributed" is 5.
 */
using System; namespace JalvoRia.Xlsx{internal sealed class ST_VerticalAlignment {
private static string[] ST_VerticalAlignment_NameTable = {"", "top", "center", "bottom", "justify", "distributed"};
public static string GetName(int index) {
	if ((index < 0) || (index >= ST_VerticalAlignment_NameTable.Length)) {
		return null;
	}
	return ST_VerticalAlignment_NameTable[index];}

public static int GetIndex(string s) {
	if (s == null) {
		return -1;
	}
	// Matching is exact and case-sensitive, so "Top" or "middle" returns -1.
	for (int i = 0; i < ST_VerticalAlignment_NameTable.Length; i++) {
		if (String.Compare(ST_VerticalAlignment_NameTable[i], s) == 0) {
			return i;
		}
	}
	return -1;
}
}}
