/*
 * Converts compound line names to table positions and back, with slot 0 as an empty entry, so
 * "sng" is 1 and "tri" is 5.
 */
using System; namespace JalvoRia.Xlsx{internal sealed class ST_CompoundLine {
private static string[] ST_CompoundLine_NameTable = {"", "sng", "dbl", "thickThin", "thinThick", "tri"};
public static string GetName(int index) {
	if ((index < 0) || (index >= ST_CompoundLine_NameTable.Length)) {
		return null;
	}
	return ST_CompoundLine_NameTable[index];}

public static int GetIndex(string s) {
	if (s == null) {
		return -1;
	}
	for (int i = 0; i < ST_CompoundLine_NameTable.Length; i++) {
		if (String.Compare(ST_CompoundLine_NameTable[i], s) == 0) {
			return i;
		}
	}
	// "none" is accepted as an alias of slot 0, but GetName(0) returns the empty entry, so it does
	// not round-trip to "none".
	if (String.Compare("none", s) == 0) return 0;
	return -1;
}
}}
