/*
 * Converts text anchoring names to indexes and back; slot 0 is empty, so "t" is 1, "ctr" is 2 and
 * "b" is 3.
 */
using System; namespace JalvoRia.Xlsx{internal sealed class ST_TextAnchoringType {
private static string[] ST_TextAnchoringType_NameTable = {"", "t", "ctr", "b", "just", "dist"};
public static string GetName(int index) {
	if ((index < 0) || (index >= ST_TextAnchoringType_NameTable.Length)) {
		return null;
	}
	return ST_TextAnchoringType_NameTable[index];}

public static int GetIndex(string s) {
	if (s == null) {
		return -1;
	}
	for (int i = 0; i < ST_TextAnchoringType_NameTable.Length; i++) {
		if (String.Compare(ST_TextAnchoringType_NameTable[i], s) == 0) {
			return i;
		}
	}
	// Any other string, including "top", returns -1.
	return -1;
}
}}
