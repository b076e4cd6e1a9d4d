/*
 * Holds a copied block of cells for a later paste. It stores the start position and counts, the
 * copied cells, rows, column keys and merged ranges, the clip mode and the source sheet. Clear
 * empties the four lists but keeps them usable. Dispose empties the lists and then drops them.
 */
using System.Collections.Generic;

namespace JalvoRia.Xlsx
{
	internal class XlsxClipData : XlsxDisposable
	{
		internal int sx;
		internal int sy;
		internal int xcnt;
		internal int ycnt;

		internal List<CT_c> blockList = new List<CT_c>();
		internal List<CT_row> rowList = new List<CT_row>();
		internal List<RectArea> mergeList = new List<RectArea>();
		internal List<ColumnKey> colList = new List<ColumnKey>();

		internal ClipMode clipMode;

		/// <summary>
		/// -1 marks that no source sheet has been recorded yet.
		/// </summary>
		internal int sheetId = -1;

		//----------------------------------------------------------------
		// Constructor
		//----------------------------------------------------------------
		public XlsxClipData() { }

		//----------------------------------------------------------------
		// Clear clipboard (for copy progress)
		//----------------------------------------------------------------
		public void Clear()
		{
			// Only the four lists are reset; sx, sy, xcnt, ycnt, clipMode and sheetId keep their
			// previous values.
			blockList.Clear();
			rowList.Clear();
			colList.Clear();
			mergeList.Clear();
		}

		//----------------------------------------------------------------
		// Dispose
		//----------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					blockList.Clear();
					// After Dispose the lists are null, so calling Clear or touching any list
					// throws a NullReferenceException.
					blockList = null;
					rowList.Clear();
					rowList = null;
					colList.Clear();
					colList = null;
					mergeList.Clear();
					mergeList = null;
				}
				disposed = true;
			}
		}
	}
}
