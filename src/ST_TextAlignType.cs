/*
 * Converts text alignment names to indexes and back; slot 0 is empty, so "ctr" is 1, "l" is 5 and
 * "r" is 6.
 */
using System; namespace JalvoRia.Xlsx{internal sealed class ST_TextAlignType {
private static string[] ST_TextAlignType_NameTable = {"", "ctr", "dist", "just", "justLow", "l", "r", "thaiDist"};
public static string GetName(int index) {
	if ((index < 0) || (index >= ST_TextAlignType_NameTable.Length)) {
		return null;
	}
	return ST_TextAlignType_NameTable[index];}

public static int GetIndex(string s) {
	if (s == null) {
		return -1;
	}
	for (int i = 0; i < ST_TextAlignType_NameTable.Length; i++) {
		// Single-letter names such as "l" match only exactly, so "L" or "left" returns -1.
		if (String.Compare(ST_TextAlignType_NameTable[i], s) == 0) {
			return i;
		}
	}
	return -1;
}
}}
