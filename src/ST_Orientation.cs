/*
 * Converts page orientation names to indexes and back with no empty slot: "landscape" is 0,
 * "default" is 1 and "portrait" is 2, so index 0 is a real value here.
 */
using System; namespace JalvoRia.Xlsx{internal sealed class ST_Orientation {
private static string[] ST_Orientation_NameTable = {"landscape", "default", "portrait"};
public static string GetName(int index) {
	if ((index < 0) || (index >= ST_Orientation_NameTable.Length)) {
		return null;
	}
	return ST_Orientation_NameTable[index];}

public static int GetIndex(string s) {
	if (s == null) {
		return -1;
	}
	for (int i = 0; i < ST_Orientation_NameTable.Length; i++) {
		if (String.Compare(ST_Orientation_NameTable[i], s) == 0) {
			return i;
		}
	}
	return -1;
}
}}
