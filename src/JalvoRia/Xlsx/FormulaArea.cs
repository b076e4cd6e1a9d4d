/*
 * Holds one area reference from a formula: the sheet id, start and end corners with relative
 * flags, and a position and length in sourceString. The coordinates and spos default to -1.
 */
using System;
using System.Diagnostics.Contracts;

namespace JalvoRia.Xlsx {
    internal class FormulaArea {
        internal byte type;
        // formula
        internal int srelativFlg;
        internal int erelativFlg;
        internal int sheetId = -1;
        internal int sx = -1;
        internal int sy = -1;
        internal int ex = -1;
        internal int ey = -1;
        internal Int16 slen;
        internal Int16 spos = -1;
        internal bool isModify;
        internal String sourceString;
        internal bool isTable;
    };

}
