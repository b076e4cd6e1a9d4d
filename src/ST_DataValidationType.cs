/*
 * Converts data validation type names to indexes and back; slot 0 is empty, so "whole" is 1 and
 * "custom" is 7, and a null or unknown name gives -1.
 */
using System; namespace JalvoRia.Xlsx{internal sealed class ST_DataValidationType {
private static string[] ST_DataValidationType_NameTable = {"", "whole", "decimal", "list", "date", "time", "textLength", "custom"};
public static string GetName(int index) {
	if ((index < 0) || (index >= ST_DataValidationType_NameTable.Length)) {
		return null;
	}
	return ST_DataValidationType_NameTable[index];}

public static int GetIndex(string s) {
	if (s == null) {
		return -1;
	}
	for (int i = 0; i < ST_DataValidationType_NameTable.Length; i++) {
		if (String.Compare(ST_DataValidationType_NameTable[i], s) == 0) {
			return i;
		}
	}
	return -1;
}
}}
