/*
 * Converts horizontal alignment names to indexes and back; slot 0 is empty, so "general" is 1 and
 * "distributed" is 8.
 */
using System; namespace JalvoRia.Xlsx{internal sealed class ST_HorizontalAlignment {
private static string[] ST_HorizontalAlignment_NameTable = {"", "general", "left", "center", "right", "fill", "justify", "centerContinuous", "distributed"};
public static string GetName(int index) {
	// A bad index returns null instead of throwing, so a caller writing the name out needs a null
	// check.
	if ((index < 0) || (index >= ST_HorizontalAlignment_NameTable.Length)) {
		return null;
	}
	return ST_HorizontalAlignment_NameTable[index];}

public static int GetIndex(string s) {
	if (s == null) {
		return -1;
	}
	for (int i = 0; i < ST_HorizontalAlignment_NameTable.Length; i++) {
		if (String.Compare(ST_HorizontalAlignment_NameTable[i], s) == 0) {
			return i;
		}
	}
	return -1;
}
}}
