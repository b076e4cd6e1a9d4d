/*
 * Converts line end size names to indexes and back; unlike most of these tables there is no empty
 * slot, so "sm" is 0, "lg" is 2 and an empty string gives -1.
 */
using System; namespace JalvoRia.Xlsx{internal sealed class ST_LineEndSizes {
private static string[] ST_LineEndSizes_NameTable = {"sm", "med", "lg"};
public static string GetName(int index) {
	if ((index < 0) || (index >= ST_LineEndSizes_NameTable.Length)) {
		return null;
	}
	return ST_LineEndSizes_NameTable[index];}

public static int GetIndex(string s) {
	if (s == null) {
		return -1;
	}
	for (int i = 0; i < ST_LineEndSizes_NameTable.Length; i++) {
		if (String.Compare(ST_LineEndSizes_NameTable[i], s) == 0) {
			return i;
		}
	}
	return -1;
}
}}
