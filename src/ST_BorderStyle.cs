/*
 * Maps border style names to table positions and back; slot 0 holds an empty entry, so "none" is
 * 1, "slantDashDot" is 14, and GetIndex of an empty string returns 0.
 */
using System; namespace JalvoRia.Xlsx{internal sealed class ST_BorderStyle {
private static string[] ST_BorderStyle_NameTable = {"", "none", "thin", "medium", "dashed", "dotted", "thick", "double", "hair", "mediumDashed", "dashDot", "mediumDashDot", "dashDotDot", "mediumDashDotDot", "slantDashDot"};
public static string GetName(int index) {
	// An out-of-range index, including a negative one, yields null rather than an exception.
	if ((index < 0) || (index >= ST_BorderStyle_NameTable.Length)) {
		return null;
	}
	return ST_BorderStyle_NameTable[index];}

public static int GetIndex(string s) {
	if (s == null) {
		return -1;
	}
	for (int i = 0; i < ST_BorderStyle_NameTable.Length; i++) {
		if (String.Compare(ST_BorderStyle_NameTable[i], s) == 0) {
			return i;
		}
	}
	return -1;
}
}}
