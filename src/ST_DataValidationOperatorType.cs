/*
 * Converts data validation operator names to table positions and back; slot 0 is empty, so
 * "notBetween" is 1 and "lessThanOrEqual" is 7.
 */
using System; namespace JalvoRia.Xlsx{internal sealed class ST_DataValidationOperatorType {
private static string[] ST_DataValidationOperatorType_NameTable = {"", "notBetween", "equal", "notEqual", "greaterThan", "lessThan", "greaterThanOrEqual", "lessThanOrEqual"};
public static string GetName(int index) {
	if ((index < 0) || (index >= ST_DataValidationOperatorType_NameTable.Length)) {
		return null;
	}
	return ST_DataValidationOperatorType_NameTable[index];}

public static int GetIndex(string s) {
	if (s == null) {
		return -1;
	}
	// String.Compare with no options is case-sensitive under the current culture, and an exact
	// table hit is returned before the fallback below.
	for (int i = 0; i < ST_DataValidationOperatorType_NameTable.Length; i++) {
		if (String.Compare(ST_DataValidationOperatorType_NameTable[i], s) == 0) {
			return i;
		}
	}
	// "between", the schema default, is not in the table and is read as slot 0.
	if (String.Compare("between", s) == 0) return 0;
	return -1;
}
}}
