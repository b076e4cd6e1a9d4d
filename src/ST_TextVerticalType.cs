/*
 * Converts vertical text type names to indexes and back; slot 0 is empty, so "eaVert" is 1, "horz"
 * is 2 and "wordArtVertRtl" is 7.
 */
using System; namespace JalvoRia.Xlsx{internal sealed class ST_TextVerticalType {
private static string[] ST_TextVerticalType_NameTable = {"", "eaVert", "horz", "mongolianVert", "vert", "vert270", "wordArtVert", "wordArtVertRtl"};
public static string GetName(int index) {
	if ((index < 0) || (index >= ST_TextVerticalType_NameTable.Length)) {
		return null;
	}
	return ST_TextVerticalType_NameTable[index];}

public static int GetIndex(string s) {
	if (s == null) {
		return -1;
	}
	for (int i = 0; i < ST_TextVerticalType_NameTable.Length; i++) {
		if (String.Compare(ST_TextVerticalType_NameTable[i], s) == 0) {
			return i;
		}
	}
	// Null and unknown names both give -1, so callers cannot tell the two cases apart from this
	// result.
	return -1;
}
}}
