/*
 * Converts gradient type names to indexes and back: "linear" is 1, "path" is 2, and slot 0 is an
 * empty entry.
 */
using System; namespace JalvoRia.Xlsx{internal sealed class ST_GradientType {
private static string[] ST_GradientType_NameTable = {"", "linear", "path"};
public static string GetName(int index) {
	if ((index < 0) || (index >= ST_GradientType_NameTable.Length)) {
		return null;
	}
	return ST_GradientType_NameTable[index];}

public static int GetIndex(string s) {
	if (s == null) {
		return -1;
	}
	for (int i = 0; i < ST_GradientType_NameTable.Length; i++) {
		if (String.Compare(ST_GradientType_NameTable[i], s) == 0) {
			return i;
		}
	}
	// -1 means no match, so a caller must test for it before using the result as an index.
	return -1;
}
}}
