/*
 * Converts fill pattern names to indexes and back; slot 0 is empty, so "none" is 1, "solid" is 2
 * and "gray0625" is 19.
 */
using System; namespace JalvoRia.Xlsx{internal sealed class ST_PatternType {
private static string[] ST_PatternType_NameTable = {"", "none", "solid", "mediumGray", "darkGray", "lightGray", "darkHorizontal", "darkVertical", "darkDown", "darkUp", "darkGrid", "darkTrellis", "lightHorizontal", "lightVertical", "lightDown", "lightUp", "lightGrid", "lightTrellis", "gray125", "gray0625"};
public static string GetName(int index) {
	if ((index < 0) || (index >= ST_PatternType_NameTable.Length)) {
		return null;
	}
	return ST_PatternType_NameTable[index];}

public static int GetIndex(string s) {
	if (s == null) {
		return -1;
	}
	// This is a linear scan in which the first equal entry wins, and each pattern's number is
	// fixed by its order in the table.
	for (int i = 0; i < ST_PatternType_NameTable.Length; i++) {
		if (String.Compare(ST_PatternType_NameTable[i], s) == 0) {
			return i;
		}
	}
	return -1;
}
}}
