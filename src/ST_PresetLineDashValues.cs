/*
 * Converts preset dash names to indexes and back; slot 0 is empty, so "sysDot" is 1 and
 * "lgDashDotDot" is 7.
 */
using System; namespace JalvoRia.Xlsx{internal sealed class ST_PresetLineDashValues {
private static string[] ST_PresetLineDashValues_NameTable = {"", "sysDot", "sysDash", "dash", "dashDot", "lgDash", "lgDashDot", "lgDashDotDot"};
public static string GetName(int index) {
	if ((index < 0) || (index >= ST_PresetLineDashValues_NameTable.Length)) {
		return null;
	}
	return ST_PresetLineDashValues_NameTable[index];}

public static int GetIndex(string s) {
	if (s == null) {
		return -1;
	}
	for (int i = 0; i < ST_PresetLineDashValues_NameTable.Length; i++) {
		if (String.Compare(ST_PresetLineDashValues_NameTable[i], s) == 0) {
			return i;
		}
	}
	// "solid" is read as slot 0, but writing slot 0 back through GetName gives the empty entry
	// rather than "solid".
	if (String.Compare("solid", s) == 0) return 0;
	return -1;
}
}}
