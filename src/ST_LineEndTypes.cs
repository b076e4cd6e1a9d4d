/*
 * Converts line end type names to indexes and back; slot 0 is empty, so "triangle" is 1 and
 * "arrow" is 5.
 */
using System; namespace JalvoRia.Xlsx{internal sealed class ST_LineEndTypes {
private static string[] ST_LineEndTypes_NameTable = {"", "triangle", "stealth", "diamond", "oval", "arrow"};
public static string GetName(int index) {
	if ((index < 0) || (index >= ST_LineEndTypes_NameTable.Length)) {
		return null;
	}
	return ST_LineEndTypes_NameTable[index];}

public static int GetIndex(string s) {
	if (s == null) {
		return -1;
	}
	for (int i = 0; i < ST_LineEndTypes_NameTable.Length; i++) {
		if (String.Compare(ST_LineEndTypes_NameTable[i], s) == 0) {
			return i;
		}
	}
	// No alias is accepted here, so any name outside the table, such as "none", returns -1.
	return -1;
}
}}
