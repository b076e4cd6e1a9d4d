using System;
using System.Drawing;

namespace JalvoRia.ExcelCreator.Xlsx
{
		/// <summary>
		/// Static helpers for the report generator: paper code to sheet size in tenths of a
		/// millimetre, font point to a stored height, and a fixed colour palette. It holds no
		/// instance state.
		/// </summary>
		public class ExTools
		{
                /// <summary>
                /// The paper codes below are matched by value in GetPaperSize. A code with no case
                /// there gets the A4 size, so renumbering a constant silently changes the result.
                /// </summary>
                private const int DMPAPER_LETTER = 1;/* Letter 8 1/2 x 11 in               */
                private const int DMPAPER_LETTERSMALL = 2;/* Letter Small 8 1/2 x 11 in         */
                private const int DMPAPER_TABLOID = 3;/* Tabloid 11 x 17 in                 */
                private const int DMPAPER_LEDGER = 4;/* Ledger 17 x 11 in                  */
                private const int DMPAPER_LEGAL = 5;/* Legal 8 1/2 x 14 in                */
                private const int DMPAPER_STATEMENT = 6;/* Statement 5 1/2 x 8 1/2 in         */
                private const int DMPAPER_EXECUTIVE = 7;/* Executive 7 1/4 x 10 1/2 in        */
                private const int DMPAPER_A3 = 8;/* A3 297 x 420 mm                    */
                private const int DMPAPER_A4 = 9;/* A4 210 x 297 mm                    */
                private const int DMPAPER_A4SMALL = 10;/* A4 Small 210 x 297 mm              */
                private const int DMPAPER_A5 = 11;/* A5 148 x 210 mm                    */
                private const int DMPAPER_B4 = 12;/* B4 (JIS) 250 x 354                 */
                private const int DMPAPER_B5 = 13;/* B5 (JIS) 182 x 257 mm              */
                private const int DMPAPER_FOLIO = 14;/* Folio 8 1/2 x 13 in                */
                private const int DMPAPER_QUARTO = 15;/* Quarto 215 x 275 mm                */
                private const int DMPAPER_10X14 = 16;/* 10x14 in                           */
                private const int DMPAPER_11X17 = 17;/* 11x17 in                           */
                private const int DMPAPER_NOTE = 18;/* Note 8 1/2 x 11 in                 */
                private const int DMPAPER_ENV_9 = 19;/* Envelope #9 3 7/8 x 8 7/8          */
                private const int DMPAPER_ENV_10 = 20;/* Envelope #10 4 1/8 x 9 1/2         */
                private const int DMPAPER_ENV_11 = 21;/* Envelope #11 4 1/2 x 10 3/8        */
                private const int DMPAPER_ENV_12 = 22;/* Envelope #12 4 3/4 x 11            */
                private const int DMPAPER_ENV_14 = 23;/* Envelope #14 5 x 11 1/2                */
                private const int DMPAPER_CSHEET = 24;/* C size sheet                       */
                private const int DMPAPER_DSHEET = 25;/* D size sheet                       */
                private const int DMPAPER_ESHEET = 26;/* E size sheet                       */
                private const int DMPAPER_ENV_DL = 27;/* Envelope DL 110 x 220mm            */
                private const int DMPAPER_ENV_C5 = 28;/* Envelope C5 162 x 229 mm           */
                private const int DMPAPER_ENV_C3 = 29;/*  Envelope C3  324 x 458 mm         */
                private const int DMPAPER_ENV_C4 = 30;/*  Envelope C4  229 x 324 mm         */
                private const int DMPAPER_ENV_C6 = 31;/*  Envelope C6  114 x 162 mm         */
                private const int DMPAPER_ENV_C65 = 32;/*  Envelope C65 114 x 229 mm         */
                private const int DMPAPER_ENV_B4 = 33;/*  Envelope B4  250 x 353 mm         */
                private const int DMPAPER_ENV_B5 = 34;/*  Envelope B5  176 x 250 mm         */
                private const int DMPAPER_ENV_B6 = 35;/*  Envelope B6  176 x 125 mm         */
                private const int DMPAPER_ENV_ITALY = 36;/*  Envelope 110 x 230 mm            */
                private const int DMPAPER_ENV_MONARCH = 37;/*  Envelope Monarch 3.875 x 7.5 in  */
                private const int DMPAPER_ENV_PERSONAL = 38;/*  Envelope 3 5/8 x 6 1/2 in        */
                private const int DMPAPER_FANFOLD_US = 39;/* US Std Fanfold 14 7/8 x 11 in      */
                private const int DMPAPER_FANFOLD_STD_GERMAN = 40;/* German Std Fanfold 8 1/2 x 12 in  */
                private const int DMPAPER_FANFOLD_LGL_GERMAN = 41;/* German Legal Fanfold 8 1/2 x 13 in*/
                private const int DMPAPER_ISO_B4 = 42;/* B4 (ISO) 250 x 353 mm            */
                private const int DMPAPER_JAPANESE_POSTCARD = 43;/* Japanese Postcard 100 x 148 mm   */
                private const int DMPAPER_9X11 = 44;/* 9 x 11 in                        */
                private const int DMPAPER_10X11 = 45;/* 10 x 11 in                       */
                private const int DMPAPER_15X11 = 46;/* 15 x 11 in                       */
                private const int DMPAPER_ENV_INVITE = 47;/* Envelope Invite 220 x 220 mm     */
                /// <summary>
                /// Codes 48 and 49 have no case in GetPaperSize and so return the A4 size.
                /// </summary>
                private const int DMPAPER_RESERVED_48 = 48;/* RESERVED--DO NOT USE             */
                private const int DMPAPER_RESERVED_49 = 49;/* RESERVED--DO NOT USE             */
                private const int DMPAPER_LETTER_EXTRA = 50;/* Letter Extra 9 1/2 x 12 in       */
                private const int DMPAPER_LEGAL_EXTRA = 51;/* Legal Extra 9 1/2 x 15 in        */
                private const int DMPAPER_TABLOID_EXTRA = 52;/* Tabloid Extra 11.69 x 18 in      */
                private const int DMPAPER_A4_EXTRA = 53;/* A4 Extra 9.27 x 12.69 in         */
                private const int DMPAPER_LETTER_TRANSVERSE = 54;/* Letter Transverse 8 1/2 x 11 in  */
                private const int DMPAPER_A4_TRANSVERSE = 55;/* A4 Transverse 210 x 297 mm       */
                private const int DMPAPER_LETTER_EXTRA_TRANSVERSE = 56;/* Letter Extra Transverse 9 1/2 x 12 in */
                private const int DMPAPER_A_PLUS = 57;/* SuperA/SuperA/A4 227 x 356 mm    */
                private const int DMPAPER_B_PLUS = 58;/* SuperB/SuperB/A3 305 x 487 mm    */
                private const int DMPAPER_LETTER_PLUS = 59;/* Letter Plus 8.5 x 12.69 in   */
                private const int DMPAPER_A4_PLUS = 60;/* A4 Plus 210 x 330 mm       */
                private const int DMPAPER_A5_TRANSVERSE = 61;/* A5 Transverse 148 x 210 mm    */
                private const int DMPAPER_B5_TRANSVERSE = 62;/* B5 (JIS) Transverse 182 x 257 mm  */
                private const int DMPAPER_A3_EXTRA = 63;/* A3 Extra 322 x 445 mm         */
                private const int DMPAPER_A5_EXTRA = 64;/* A5 Extra 174 x 235 mm         */
                private const int DMPAPER_B5_EXTRA = 65;/* B5 (ISO) Extra 201 x 276 mm   */
                private const int DMPAPER_A2 = 66;/* A2 420 x 594 mm               */
                private const int DMPAPER_A3_TRANSVERSE = 67;/* A3 Transverse 297 x 420 mm    */
                private const int DMPAPER_A3_EXTRA_TRANSVERSE = 68;/* A3 Extra Transverse 322 x 445 mm */
                private const int DMPAPER_DBL_JAPANESE_POSTCARD = 69;/* Japanese Double Postcard 200 x 148 mm */
                private const int DMPAPER_A6 = 70;/* A6 105 x 148 mm                 */
                private const int DMPAPER_JENV_KAKU2 = 71;/* Japanese Envelope Kaku #2       */
                private const int DMPAPER_JENV_KAKU3 = 72;/* Japanese Envelope Kaku #3       */
                private const int DMPAPER_JENV_CHOU3 = 73;/* Japanese Envelope Chou #3       */
                private const int DMPAPER_JENV_CHOU4 = 74;/* Japanese Envelope Chou #4       */
                private const int DMPAPER_LETTER_ROTATED = 75;/* Letter Rotated 11 x 8 1/2 11 in */
                private const int DMPAPER_A3_ROTATED = 76;/* A3 Rotated 420 x 297 mm         */
                private const int DMPAPER_A4_ROTATED = 77;/* A4 Rotated 297 x 210 mm         */
                private const int DMPAPER_A5_ROTATED = 78;/* A5 Rotated 210 x 148 mm         */
                private const int DMPAPER_B4_JIS_ROTATED = 79;/* B4 (JIS) Rotated 364 x 257 mm   */
                private const int DMPAPER_B5_JIS_ROTATED = 80;/* B5 (JIS) Rotated 257 x 182 mm   */
                private const int DMPAPER_JAPANESE_POSTCARD_ROTATED = 81;/* Japanese Postcard Rotated 148 x 100 mm */
                private const int DMPAPER_DBL_JAPANESE_POSTCARD_ROTATED = 82;/* Double Japanese Postcard Rotated 148 x 200 mm */
                private const int DMPAPER_A6_ROTATED = 83;/* A6 Rotated 148 x 105 mm         */
                private const int DMPAPER_JENV_KAKU2_ROTATED = 84;/* Japanese Envelope Kaku #2 Rotated */
                private const int DMPAPER_JENV_KAKU3_ROTATED = 85;/* Japanese Envelope Kaku #3 Rotated */
                private const int DMPAPER_JENV_CHOU3_ROTATED = 86;/* Japanese Envelope Chou #3 Rotated */
                private const int DMPAPER_JENV_CHOU4_ROTATED = 87;/* Japanese Envelope Chou #4 Rotated */
                private const int DMPAPER_B6_JIS = 88;/* B6 (JIS) 128 x 182 mm            */
                private const int DMPAPER_B6_JIS_ROTATED = 89;/* B6 (JIS) Rotated 182 x 128 mm   */
                private const int DMPAPER_12X11 = 90;/* 12 x 11 in                      */
                private const int DMPAPER_JENV_YOU4 = 91;/* Japanese Envelope You #4        */
                private const int DMPAPER_JENV_YOU4_ROTATED = 92;/* Japanese Envelope You #4 Rotated */
                private const int DMPAPER_P16K = 93;/* PRC 16K 146 x 215 mm            */
                private const int DMPAPER_P32K = 94;/* PRC 32K 97 x 151 mm             */
                private const int DMPAPER_P32KBIG = 95;/* PRC 32K(Big) 97 x 151 mm        */
                private const int DMPAPER_PENV_1 = 96;/* PRC Envelope #1 102 x 165 mm    */
                private const int DMPAPER_PENV_2 = 97;/* PRC Envelope #2 102 x 176 mm    */
                private const int DMPAPER_PENV_3 = 98;/* PRC Envelope #3 125 x 176 mm    */
                private const int DMPAPER_PENV_4 = 99;/* PRC Envelope #4 110 x 208 mm    */
                private const int DMPAPER_PENV_5 = 100;/* PRC Envelope #5 110 x 220 mm    */
                private const int DMPAPER_PENV_6 = 101;/* PRC Envelope #6 120 x 230 mm    */
                private const int DMPAPER_PENV_7 = 102;/* PRC Envelope #7 160 x 230 mm    */
                private const int DMPAPER_PENV_8 = 103;/* PRC Envelope #8 120 x 309 mm    */
                private const int DMPAPER_PENV_9 = 104;/* PRC Envelope #9 229 x 324 mm    */
                private const int DMPAPER_PENV_10 = 105;/* PRC Envelope #10 324 x 458 mm   */
                private const int DMPAPER_P16K_ROTATED = 106;/* PRC 16K Rotated                 */
                private const int DMPAPER_P32K_ROTATED = 107;/* PRC 32K Rotated                 */
                private const int DMPAPER_P32KBIG_ROTATED = 108;/* PRC 32K(Big) Rotated            */
                private const int DMPAPER_PENV_1_ROTATED = 109;/* PRC Envelope #1 Rotated 165 x 102 mm */
                private const int DMPAPER_PENV_2_ROTATED = 110;/* PRC Envelope #2 Rotated 176 x 102 mm */
                private const int DMPAPER_PENV_3_ROTATED = 111;/* PRC Envelope #3 Rotated 176 x 125 mm */
                private const int DMPAPER_PENV_4_ROTATED = 112;/* PRC Envelope #4 Rotated 208 x 110 mm */
                private const int DMPAPER_PENV_5_ROTATED = 113;/* PRC Envelope #5 Rotated 220 x 110 mm */
                private const int DMPAPER_PENV_6_ROTATED = 114;/* PRC Envelope #6 Rotated 230 x 120 mm */
                private const int DMPAPER_PENV_7_ROTATED = 115;/* PRC Envelope #7 Rotated 230 x 160 mm */
                private const int DMPAPER_PENV_8_ROTATED = 116;/* PRC Envelope #8 Rotated 309 x 120 mm */
                private const int DMPAPER_PENV_9_ROTATED = 117;/* PRC Envelope #9 Rotated 324 x 229 mm */
                private const int DMPAPER_PENV_10_ROTATED = 118;/* PRC Envelope #10 Rotated 458 x 324 mm */


				// セルのタイプ
				private const byte TYPE_NUM = 1;// 数値
				private const byte TYPE_STR = 2;// 文字列
				private const byte TYPE_SPC = 3;// <>
				private const byte TYPE_REP = 4;// *xx
				private const byte TYPE_COLOR = 5;// [xx]
				private const byte TYPE_FONTSTYLE = 6;
				
				/// <summary>
				/// Style values are powers of two so they can be combined with bitwise OR. For
				/// example, bold plus italic is 1 | 2 = 3, and either flag can be tested alone with
				/// &amp;.
				/// </summary>
				private const byte TYPE_XSNORMAL = 0;
				private const byte TYPE_XSBOLD   = 1;
				private const byte TYPE_XSITALIC = 2;
				private const byte TYPE_XSSTRIKE = 4;
				private const byte TYPE_XSUP     = 8;
				private const byte TYPE_XSDOWN   = 16;
				/// <summary>
				/// This is a tag kind like the group above, not a style flag. Its value 7 would
				/// read as bold|italic|strike if mixed into a style mask.
				/// </summary>
				private const byte TYPE_FONTULINE = 7;// 下線タグ
				/// <summary>
				/// Underline kinds are single values, not flags, so only one applies at a time.
				/// </summary>
				private const byte TYPE_FUNONE   = 0;
				private const byte TYPE_FUNORMAL = 1;
				private const byte TYPE_FUDOUBLE = 2;
				private const byte TYPE_FONTNAME = 8;// フォント名
				private const byte TYPE_FONTPOINT= 9;// フォントポイント
				
				
				/// <summary>
				/// 13 and 10 equal the ASCII codes of CR and LF, so a raw character can be compared
				/// directly against them.
				/// </summary>
				private const byte TYPE_CR = 13;// CR
				private const byte TYPE_LF = 10;// LF
				private const byte TYPE_PAL = 11;// Pallete

			/// <summary>
			/// The palette is looked up by position, so inserting or removing an entry shifts every
			/// colour after it. There are 64 entries. Entries 0 to 7 are all white and entry 8 is
			/// black, so order matters even where colours repeat.
			/// </summary>
			private static Color[] colorPalettes = {
							Color.FromArgb(255, 255, 255),
							Color.FromArgb(255, 255, 255),
							Color.FromArgb(255, 255, 255),
							Color.FromArgb(255, 255, 255),
							Color.FromArgb(255, 255, 255),
							Color.FromArgb(255, 255, 255),
							Color.FromArgb(255, 255, 255),
							Color.FromArgb(255, 255, 255),
							Color.FromArgb(0,   0,   0),
							Color.FromArgb(255, 255, 255),
							Color.FromArgb(255, 0,   0),
							Color.FromArgb(0,   255, 0),
							Color.FromArgb(0,   0,   255),
							Color.FromArgb(255, 255, 0),
							Color.FromArgb(255, 0,   255),
							Color.FromArgb(0,   255, 255),
							Color.FromArgb(128, 0,   0),
							Color.FromArgb(0,   128, 0),
							Color.FromArgb(0,   0,   128),
							Color.FromArgb(128, 128, 0),
							Color.FromArgb(128, 0,   128),
							Color.FromArgb(0,   128, 128),
							Color.FromArgb(192, 192, 192),
							Color.FromArgb(128, 128, 128),
							Color.FromArgb(153, 153, 255),
							Color.FromArgb(153, 51,  102),
							Color.FromArgb(255, 255, 204),
							Color.FromArgb(204, 255, 255),
							Color.FromArgb(102, 0,   102),
							Color.FromArgb(255, 128, 128),
							Color.FromArgb(0,   102, 204),
							Color.FromArgb(204, 204, 255),
							Color.FromArgb(0,   0,   128),
							Color.FromArgb(255, 0,   255),
							Color.FromArgb(255, 255, 0),
							Color.FromArgb(0,   255, 255),
							Color.FromArgb(128, 0,   128),
							Color.FromArgb(128, 0,   0),
							Color.FromArgb(0,   128, 128),
							Color.FromArgb(0,   0,   255),
							Color.FromArgb(0,   204, 255),
							Color.FromArgb(204, 255, 255),
							Color.FromArgb(204, 255, 204),
							Color.FromArgb(255, 255, 153),
							Color.FromArgb(153, 204, 255),
							Color.FromArgb(255, 153, 204),
							Color.FromArgb(204, 153, 255),
							Color.FromArgb(255, 204, 153),
							Color.FromArgb(51,  102, 255),
							Color.FromArgb(51,  204, 204),
							Color.FromArgb(153, 204, 0),
							Color.FromArgb(255, 204, 0),
							Color.FromArgb(255, 153, 0),
							Color.FromArgb(255, 102, 0),
							Color.FromArgb(102, 102, 153),
							Color.FromArgb(150, 150, 150),
							Color.FromArgb(0,   51,  102),
							Color.FromArgb(51,  153, 102),
							Color.FromArgb(0,   51,  0),
							Color.FromArgb(51,  51,  0),
							Color.FromArgb(153, 51,  0),
							Color.FromArgb(153, 51,  102),
							Color.FromArgb(51,  51,  153),
							Color.FromArgb(51,  51,  51)};

			/// <summary>
			/// The stored height for a point size sits at index point - 10, so the array must keep
			/// exactly one entry per point from 10 to 399, which is 390 entries. The trailing
			/// comments give the point range each row covers. Values are not monotonic in point
			/// size, so they cannot be interpolated or sorted.
			/// </summary>
			private static short[] fontHeight = {
				1499, 1635,  934,  934, 1012, 1012, 1090, 1090, 1168, // 10~18
				1022, 1022, 1090, 1090, 1158, 1158, 1158, 1158, 1158, 1226, 1226, 1295, 1295, 1295, 1363, // 19~33
				1211, 1272, 1272, 1272, 1332, 1332, 1393, 1393, // 34~41
				1308, 1308, 1308, 1363, 1363, 1417, 1417, // 42~48
				1288, 1338, 1338, 1388, 1388, 1437, 1437, 1437, // 49~56
				1363, 1363, 1408, 1408, 1408, 1454, 1454, // 57~63
				1384, 1384, 1426, 1426, 1426, 1468, 1468, 1510, // 64~71
				1402, 1402, 1441, 1441, 1480, 1480, 1519, 1519, 1519, 1557, 1557, 1596, 1596, 1596, 1635, // 72~86
				1526, 1563, 1563, 1599, 1599, 1599, 1635, // 87~93
				1533, 1567, 1567, 1567, 1601, 1601, 1635, 1635, // 94~101
				1571, 1571, 1571, 1603, 1603, 1635, 1635, // 102~108
				1545, 1575, 1575, 1605, 1605, 1635, 1635, 1635, // 109~116
				1578, 1578, 1607, 1607, 1607, 1635, 1635, // 117~123
				1581, 1581, 1608, 1608, 1608, 1635, 1635, 1663, // 124~131
				1511, 1511, 1536, 1536, 1561, 1561, 1586, // 132~138
				1517, 1517, 1541, 1541, 1564, 1564, 1564, 1588, // 139~146
				1522, 1545, 1545, 1567, 1567, 1567, 1590, // 147~153
				1526, 1548, 1548, 1548, 1570, 1570, 1592, 1592, // 154~161
				1551, 1551, 1551, 1572, 1572, 1593, 1593, // 162~168
				1534, 1555, 1555, 1575, 1575, 1595, 1595, 1595, // 169~176
				1557, 1557, 1577, 1577, 1577, 1596, 1596, // 177~183
				1508, 1508, 1526, 1526, 1526, 1545, 1545, 1563, // 184~191
				1512, 1512, 1530, 1530, 1547, 1547, 1565, // 192~198
				1516, 1516, 1533, 1533, 1550, 1550, 1550, 1567, // 199~206
				1520, 1536, 1536, 1553, 1553, 1553, 1569, // 207~213
				1523, 1539, 1539, 1539, 1555, 1555, 1571, 1571, // 214~221
				1542, 1542, 1542, 1557, 1557, 1573, 1573, // 222~228
				1529, 1545, 1545, 1560, 1560, 1575, 1575, 1575, // 229~236
				1506, 1506, 1521, 1521, 1521, 1535, 1535, // 237~243
				1510, 1510, 1524, 1524, 1524, 1538, 1538, 1551, // 244~251
				1513, 1513, 1526, 1526, 1540, 1540, 1554, // 252~258
				1516, 1516, 1529, 1529, 1542, 1542, 1542, 1556, // 259~266
				1519, 1532, 1532, 1545, 1545, 1545, 1557, // 267~273
				1521, 1534, 1534, 1534, 1547, 1547, 1559, 1559, // 274~281
				1536, 1536, 1536, 1549, 1549, 1561, 1561, // 282~288
				1526, 1538, 1538, 1551, 1551, 1563, 1563, 1563, // 289~296
				1508, 1508, 1519, 1519, 1519, 1531, 1531, // 297~303
				1510, 1510, 1522, 1522, 1522, 1533, 1533, 1545, // 304~311
				1513, 1513, 1524, 1524, 1535, 1535, 1546, // 312~318
				1515, 1515, 1526, 1526, 1537, 1537, 1537, 1548, // 319~326
				1518, 1528, 1528, 1539, 1539, 1539, 1550, // 327~333
				1520, 1531, 1531, 1531, 1541, 1541, 1551, 1551, // 334~341
				1532, 1532, 1532, 1543, 1543, 1553, 1553, // 342~348
				1497, 1506, 1506, 1516, 1516, 1526, 1526, 1526, // 349~356
				1509, 1509, 1519, 1519, 1519, 1528, 1528, // 357~363
				1511, 1511, 1521, 1521, 1521, 1530, 1530, 1540, // 364~371
				1513, 1513, 1523, 1523, 1532, 1532, 1541, // 372~378
				1515, 1515, 1524, 1524, 1534, 1534, 1534, 1543, // 379~386
				1517, 1526, 1526, 1535, 1535, 1535, 1545, // 387~393
				1519, 1528, 1528, 1528, 1537, 1537} // 394~399
			;

			//*******************************************
			// フォントポイントに対応する高さを返す
			//*******************************************
			public static int GetFontHeight(int point) {
				// Points outside 10 to 399 return the first entry, the value stored for point 10,
				// rather than throwing. For example, GetFontHeight(9) and GetFontHeight(400) both
				// give 1499, the same as GetFontHeight(10).
				if (point > 399 || point < 10) {
					return fontHeight[0];
				}
				// The offset maps point 10 to index 0. For example, GetFontHeight(12) reads index
				// 2 and returns 934.
				return fontHeight[point - 10];
			}

			//*******************************************
			// 用紙サイズを返す(0.1mm)
			//*******************************************
			public static Size GetPaperSize(int paperSize) {
				// Size holds width first and height second, both in tenths of a millimetre. Every
				// path assigns paper before the return, so the default branch is what keeps this
				// compiling.
				Size paper;
				switch (paperSize) {
					// Inch sizes are converted at 254 tenths of a millimetre per inch. For
					// example, 8 1/2 x 11 in gives 8.5 * 254 = 2159 by 11 * 254 = 2794.
					case DMPAPER_LETTER: // Letter 8 1/2 x 11 in
						paper = new Size(2159, 2794);
						break;
					case DMPAPER_LETTERSMALL: // Letter Small 8 1/2 x 11 in
						paper = new Size(2159, 2794);
						break;
					case DMPAPER_TABLOID: // Tabloid 11 x 17 in
						paper = new Size(2794, 4318);
						break;
					// This is Tabloid with width and height swapped, which gives a landscape
					// sheet.
					case DMPAPER_LEDGER: // Ledger 17 x 11 in
						paper = new Size(4318, 2794);
						break;
					case DMPAPER_LEGAL: // Legal 8 1/2 x 14 in
						paper = new Size(2159, 3556);
						break;
					case DMPAPER_STATEMENT: // Statement 5 1/2 x 8 1/2 in
						paper = new Size(1397, 2159);
						break;
					// 7 1/4 in * 254 = 1841.5 and 10 1/2 in * 254 = 2667. Fractions are dropped to
					// whole tenths.
					case DMPAPER_EXECUTIVE: // Executive 7 1/4 x 10 1/2 in
						paper = new Size(1841, 2667);
						break;
					// Millimetre sizes are multiplied by 10. For example, 297 x 420 mm becomes
					// 2970 x 4200.
					case DMPAPER_A3: // A3 297 x 420 mm
						paper = new Size(2970, 4200);
						break;
					case DMPAPER_A4: // A4 210 x 297 mm
						paper = new Size(2100, 2970);
						break;
					case DMPAPER_A4SMALL: // A4 Small 210 x 297 mm
						paper = new Size(2100, 2970);
						break;
					case DMPAPER_A5: // A5 148 x 210 mm
						paper = new Size(1480, 2100);
						break;
					case DMPAPER_B4: // B4 250 x 354
						paper = new Size(2500, 3540);
						break;
					case DMPAPER_B5: // B5 182 x 257 mm
						paper = new Size(1820, 2570);
						break;
					case DMPAPER_FOLIO: // Folio 8 1/2 x 13 in
						paper = new Size(2159, 3302);
						break;
					case DMPAPER_QUARTO: // Quarto 215 x 275 mm
						paper = new Size(2150, 2750);
						break;
					case DMPAPER_10X14: // 10x14 in
						paper = new Size(2540, 3556);
						break;
					case DMPAPER_11X17: // 11x17 in
						paper = new Size(2794, 4318);
						break;
					case DMPAPER_NOTE: // Note 8 1/2 x 11 in
						paper = new Size(2159, 2794);
						break;
					// 3 7/8 in * 254 = 984.25, stored as 984.
					case DMPAPER_ENV_9: // Envelope #9 3 7/8 x 8 7/8
						paper = new Size(984, 2254);
						break;
					case DMPAPER_ENV_10: // Envelope #10 4 1/8 x 9 1/2
						paper = new Size(1047, 2413);
						break;
					case DMPAPER_ENV_11: // Envelope #11 4 1/2 x 10 3/8
						paper = new Size(1143, 2635);
						break;
					case DMPAPER_ENV_12: // Envelope #12 4 3/4 x 11
						paper = new Size(1206, 2794);
						break;
					case DMPAPER_ENV_14: // Envelope #14 5 x 11 1/2
						paper = new Size(1270, 2921);
						break;
					// C sheet is 17 x 22 in, giving 4318 x 5588. The D and E sheets below double
					// the short side each step.
					case DMPAPER_CSHEET: // C size sheet
						paper = new Size(4318, 5588);
						break;
					case DMPAPER_DSHEET: // D size sheet
						paper = new Size(5588, 8636);
						break;
					case DMPAPER_ESHEET: // E size sheet
						paper = new Size(8636, 11176);
						break;
					case DMPAPER_ENV_DL: // Envelope DL 110 x 220mm
						paper = new Size(1100, 2200);
						break;
					case DMPAPER_ENV_C5: // Envelope C5 162 x 229 mm
						paper = new Size(1620, 2290);
						break;
					case DMPAPER_ENV_C3: // Envelope C3  324 x 458 mm
						paper = new Size(3240, 4580);
						break;
					case DMPAPER_ENV_C4: // Envelope C4  229 x 324 mm
						paper = new Size(2290, 3240);
						break;
					case DMPAPER_ENV_C6: // Envelope C6  114 x 162 mm
						paper = new Size(1140, 1620);
						break;
					case DMPAPER_ENV_C65: // Envelope C65 114 x 229 mm
						paper = new Size(1140, 2290);
						break;
					case DMPAPER_ENV_B4: // Envelope B4  250 x 353 mm
						paper = new Size(2500, 3530);
						break;
					case DMPAPER_ENV_B5: // Envelope B5  176 x 250 mm
						paper = new Size(1760, 2500);
						break;
					case DMPAPER_ENV_B6: // Envelope B6  176 x 125 mm
						paper = new Size(1760, 1250);
						break;
					case DMPAPER_ENV_ITALY: // Envelope 110 x 230 mm
						paper = new Size(1100, 2300);
						break;
					// 3.875 in * 254 = 984.25 and 7.5 in * 254 = 1905.
					case DMPAPER_ENV_MONARCH: // Envelope Monarch 3.875 x 7.5 in
						paper = new Size(984, 1905);
						break;
					case DMPAPER_ENV_PERSONAL: // Envelope 3 5/8 x 6 1/2 in
						paper = new Size(920, 1651);
						break;
					// 14 7/8 in * 254 = 3778.25, stored as 3778. The width is greater than the
					// height, so this sheet is landscape.
					case DMPAPER_FANFOLD_US: // US Std Fanfold 14 7/8 x 11 in
						paper = new Size(3778, 2794);
						break;
					case DMPAPER_FANFOLD_STD_GERMAN: // German Std Fanfold 8 1/2 x 12 in
						paper = new Size(2159, 3048);
						break;
					case DMPAPER_FANFOLD_LGL_GERMAN: // German Legal Fanfold 8 1/2 x 13 in
						paper = new Size(2159, 3302);
						break;
					case DMPAPER_ISO_B4: // B4 (ISO) 250 x 353 mm
						paper = new Size(2500, 3530);
						break;
					case DMPAPER_JAPANESE_POSTCARD: // Japanese Postcard 100 x 148 mm
						paper = new Size(1000, 1480);
						break;
					case DMPAPER_9X11: // 9 x 11 in
						paper = new Size(2286, 2794);
						break;
					case DMPAPER_10X11: // 10 x 11 in
						paper = new Size(2540, 2794);
						break;
					case DMPAPER_15X11: // 15 x 11 in
						paper = new Size(3810, 2794);
						break;
					case DMPAPER_ENV_INVITE: // Envelope Invite 220 x 220 mm
						paper = new Size(2200, 2200);
						break;
					case DMPAPER_LETTER_EXTRA: // Letter Extra 9 1/2 x 12 in
						paper = new Size(2413, 3048);
						break;
					case DMPAPER_LEGAL_EXTRA: // Legal Extra 9 1/2 x 15 in
						paper = new Size(2413, 3810);
						break;
					// 9.27 in * 254 = 2354.58 and 12.69 in * 254 = 3223.26. Both are truncated,
					// not rounded.
					case DMPAPER_A4_EXTRA: // A4 Extra 9.27 x 12.69 in
						paper = new Size(2354, 3223);
						break;
					case DMPAPER_LETTER_TRANSVERSE: // Letter Transverse 8 1/2 x 11 in
						paper = new Size(2159, 2794);
						break;
					case DMPAPER_A4_TRANSVERSE: // A4 Transverse 210 x 297 mm
						paper = new Size(2100, 2970);
						break;
					case DMPAPER_LETTER_EXTRA_TRANSVERSE: // Letter Extra Transverse 9 1/2 x 12 in
						paper = new Size(2413, 3048);
						break;
					case DMPAPER_A_PLUS: // SuperA/SuperA/A4 227 x 356 mm
						paper = new Size(2270, 3560);
						break;
					case DMPAPER_B_PLUS: // SuperB/SuperB/A3 305 x 487 mm
						paper = new Size(3050, 4870);
						break;
					// This shares the 3223 height with A4 Extra, since both are 12.69 in.
					case DMPAPER_LETTER_PLUS: // Letter Plus 8.5 x 12.69 in
						paper = new Size(2159, 3223);
						break;
					case DMPAPER_A4_PLUS: // A4 Plus 210 x 330 mm
						paper = new Size(2100, 3300);
						break;
					case DMPAPER_A5_TRANSVERSE: // A5 Transverse 148 x 210 mm
						paper = new Size(1480, 2100);
						break;
					case DMPAPER_B5_TRANSVERSE: // B5 (JIS) Transverse 182 x 257 mm
						paper = new Size(1820, 2570);
						break;
					case DMPAPER_A3_EXTRA: // A3 Extra 322 x 445 mm
						paper = new Size(3220, 4450);
						break;
					case DMPAPER_A5_EXTRA: // A5 Extra 174 x 235 mm
						paper = new Size(1740, 2350);
						break;
					case DMPAPER_B5_EXTRA: // B5 (ISO) Extra 201 x 276 mm
						paper = new Size(2010, 2760);
						break;
					case DMPAPER_A2: // A2 420 x 594 mm
						paper = new Size(4200, 5940);
						break;
					case DMPAPER_A3_TRANSVERSE: // A3 Transverse 297 x 420 mm
						paper = new Size(2970, 4200);
						break;
					case DMPAPER_A3_EXTRA_TRANSVERSE: // A3 Extra Transverse 322 x 445 mm
						paper = new Size(3220, 4450);
						break;
					case DMPAPER_DBL_JAPANESE_POSTCARD: // Japanese Double Postcard 200 x 148 mm
						paper = new Size(2000, 1480);
						break;
					case DMPAPER_A6: // A6 105 x 148 mm
						paper = new Size(1050, 1480);
						break;
					case DMPAPER_JENV_KAKU2: // Japanese Envelope Kaku #2
						paper = new Size(2400, 3320);
						break;
					case DMPAPER_JENV_KAKU3: // Japanese Envelope Kaku #3
						paper = new Size(2160, 2770);
						break;
					case DMPAPER_JENV_CHOU3: // Japanese Envelope Chou #3
						paper = new Size(1200, 2350);
						break;
					case DMPAPER_JENV_CHOU4: // Japanese Envelope Chou #4
						paper = new Size(900, 2050);
						break;
					// Rotated codes swap width and height relative to their base code, so the
					// width is the longer side here.
					case DMPAPER_LETTER_ROTATED: // Letter Rotated 11 x 8 1/2 11 in
						paper = new Size(2794, 2159);
						break;
					case DMPAPER_A3_ROTATED: // A3 Rotated 420 x 297 mm
						paper = new Size(4200, 2970);
						break;
					case DMPAPER_A4_ROTATED: // A4 Rotated 297 x 210 mm
						paper = new Size(2970, 2100);
						break;
					case DMPAPER_A5_ROTATED: // A5 Rotated 210 x 148 mm
						paper = new Size(2100, 1480);
						break;
					case DMPAPER_B4_JIS_ROTATED: // B4 (JIS) Rotated 364 x 257 mm
						paper = new Size(3640, 2570);
						break;
					case DMPAPER_B5_JIS_ROTATED: // B5 (JIS) Rotated 257 x 182 mm
						paper = new Size(2570, 1820);
						break;
					case DMPAPER_JAPANESE_POSTCARD_ROTATED: // Japanese Postcard Rotated 148 x 100 mm
						paper = new Size(1480, 1000);
						break;
					case DMPAPER_DBL_JAPANESE_POSTCARD_ROTATED: // Double Japanese Postcard Rotated 148 x 200 mm
						paper = new Size(1480, 2000);
						break;
					case DMPAPER_A6_ROTATED: // A6 Rotated 148 x 105 mm
						paper = new Size(1480, 1050);
						break;
					case DMPAPER_JENV_KAKU2_ROTATED: // Japanese Envelope Kaku #2 Rotated
						paper = new Size(3320, 2400);
						break;
					case DMPAPER_JENV_KAKU3_ROTATED: // Japanese Envelope Kaku #3 Rotated
						paper = new Size(2770, 2160);
						break;
					case DMPAPER_JENV_CHOU3_ROTATED: // Japanese Envelope Chou #3 Rotated
						paper = new Size(2350, 1200);
						break;
					case DMPAPER_JENV_CHOU4_ROTATED: // Japanese Envelope Chou #4 Rotated
						paper = new Size(2050, 900);
						break;
					case DMPAPER_B6_JIS: // B6 (JIS) 128 x 182 mm
						paper = new Size(1280, 1820);
						break;
					case DMPAPER_B6_JIS_ROTATED: // B6 (JIS) Rotated 182 x 128 mm
						paper = new Size(1820, 1280);
						break;
					case DMPAPER_12X11: // 12 x 11 in
						paper = new Size(3048, 2794);
						break;
					// 1049 and 2349 are not whole millimetres, unlike the other Japanese envelopes
					// here.
					case DMPAPER_JENV_YOU4: // Japanese Envelope You #4
						paper = new Size(1049, 2349);
						break;
					case DMPAPER_JENV_YOU4_ROTATED: // Japanese Envelope You #4 Rotated
						paper = new Size(2349, 1049);
						break;
					case DMPAPER_PENV_1: // PRC Envelope #1 102 x 165 mm
						paper = new Size(1020, 1650);
						break;
					case DMPAPER_PENV_2: // PRC Envelope #2 102 x 176 mm
						paper = new Size(1020, 1760);
						break;
					case DMPAPER_PENV_3: // PRC Envelope #3 125 x 176 mm
						paper = new Size(1250, 1760);
						break;
					case DMPAPER_PENV_4: // PRC Envelope #4 110 x 208 mm
						paper = new Size(1100, 2080);
						break;
					case DMPAPER_PENV_5: // PRC Envelope #5 110 x 220 mm
						paper = new Size(1100, 2200);
						break;
					case DMPAPER_PENV_6: // PRC Envelope #6 120 x 230 mm
						paper = new Size(1200, 2300);
						break;
					case DMPAPER_PENV_7: // PRC Envelope #7 160 x 230 mm
						paper = new Size(1600, 2300);
						break;
					case DMPAPER_PENV_8: // PRC Envelope #8 120 x 309 mm
						paper = new Size(1200, 3090);
						break;
					case DMPAPER_PENV_9: // PRC Envelope #9 229 x 324 mm
						paper = new Size(2290, 3240);
						break;

					// PRC Envelope #9 and #10 return the same sizes as Envelope C4 and C3.
					case DMPAPER_PENV_10: // PRC Envelope #10 324 x 458 mm
						paper = new Size(3240, 4580);
						break;
					case DMPAPER_PENV_1_ROTATED: // PRC Envelope #1 Rotated 165 x 102 mm
						paper = new Size(1650, 1020);
						break;
					case DMPAPER_PENV_2_ROTATED: // PRC Envelope #2 Rotated 176 x 102 mm
						paper = new Size(1760, 1020);
						break;
					case DMPAPER_PENV_3_ROTATED: // PRC Envelope #3 Rotated 176 x 125 mm
						paper = new Size(1760, 1250);
						break;
					case DMPAPER_PENV_4_ROTATED: // PRC Envelope #4 Rotated 208 x 110 mm
						paper = new Size(2080, 1100);
						break;
					case DMPAPER_PENV_5_ROTATED: // PRC Envelope #5 Rotated 220 x 110 mm
						paper = new Size(2200, 1100);
						break;
					case DMPAPER_PENV_6_ROTATED: // PRC Envelope #6 Rotated 230 x 120 mm
						paper = new Size(2300, 1200);
						break;
					case DMPAPER_PENV_7_ROTATED: // PRC Envelope #7 Rotated 230 x 160 mm
						paper = new Size(2300, 1600);
						break;
					case DMPAPER_PENV_8_ROTATED: // PRC Envelope #8 Rotated 309 x 120 mm
						paper = new Size(3090, 1200);
						break;
					case DMPAPER_PENV_9_ROTATED: // PRC Envelope #9 Rotated 324 x 229 mm
						paper = new Size(3240, 2290);
						break;
					case DMPAPER_PENV_10_ROTATED: // PRC Envelope #10 Rotated 458 x 324 mm
						paper = new Size(4580, 3240);
						break;
					// Any code without a case, including 0, negative numbers, reserved values and
					// codes above 118, falls back to A4 portrait, 2100 x 2970.
					default:
						paper = new Size(2100, 2970);
						break;
				}
				return paper;
			}
		}
}
