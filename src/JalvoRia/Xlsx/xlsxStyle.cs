/*
 * Key types for colour, alignment and protection style parts, plus a generic sorted-list helper.
 * Each key type has a field-by-field Compare that returns at the first difference, and a CopyTo
 * that fills an existing instance. SortArray keeps an IList ordered by a binary search built on an
 * overridable ChildCompare. SortedAddChild calls BinarySearch to find the insert point, then
 * AddChild to place the item there.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalvoRia.Xlsx
{
	internal class ColorDefine
	{
		internal const int DEF_CorderValid_indexed = 1;
		internal const int DEF_CorderValid_auto = 2;
		internal const int DEF_CorderValid_rgb = 4;
		internal const int DEF_CorderValid_theme = 8;
		internal const int DEF_CorderValid_tint = 16;

		/// <summary>
		/// Bit set of DEF_CorderValid_ flags. Each Set_ method ORs in its own flag, so Set_rgb then
		/// Set_tint gives 4 | 16 = 20. No method here clears a flag.
		/// </summary>
		internal uint validFlgs;
		internal uint indexed;
		internal bool _auto;
		internal uint rgb;
		internal uint theme;
		internal double tint;

		internal void Set_indexed(uint param)
		{
			this.validFlgs |= DEF_CorderValid_indexed;
			this.indexed = param;
		}
		internal void Set_rgb(uint param)
		{
			this.validFlgs |= DEF_CorderValid_rgb;
			this.rgb = param;
		}
		internal void Set_tint(double param)
		{
			this.validFlgs |= DEF_CorderValid_tint;
			this.tint = param;
		}
		internal void Set_theme(uint param)
		{
			this.validFlgs |= DEF_CorderValid_theme;
			this.theme = param;
		}
		internal void Set_auto(uint param)
		{
			this.validFlgs |= DEF_CorderValid_auto;
			// Any non-zero param counts as true; the number itself is not kept.
			this._auto = (param != 0) ? true : false;
		}
		/// <summary>
		/// Orders by validFlgs, indexed, rgb, theme and tint, returning at the first field that
		/// differs; _auto is not compared. Each uint difference is reinterpreted as int, so
		/// validFlgs 1 against 4 gives 4294967293, which casts to -3.
		/// </summary>
		internal static int Compare(ColorDefine item1, ColorDefine item2)
		{
			int r = 0;
			{
				uint a = (item1.validFlgs) - (item2.validFlgs);
				r = (int)a;
				if (a != 0) return (r);
			}
			{
				uint a = item1.indexed - item2.indexed;
				r = (int)a;
				if (a != 0) return (r);
			}
			{
				uint a = item1.rgb - item2.rgb;
				r = (int)a;
				if (a != 0) return (r);
			}
			{
				uint a = item1.theme - item2.theme;
				r = (int)a;
				if (a != 0) return (r);
			}
			{
				// Only the sign of the tint difference is returned, so 0.5 - 0.2 returns 1 and the
				// two colours are reported as different.
				double a = item1.tint - item2.tint;
				r = (a < 0) ? -1 : 1;
				if (a != 0) return (r);
			}
			return (0);
		}
		/// <summary>
		/// Copies every field, flags included, into s; a null s is ignored rather than allocated.
		/// </summary>
		internal void CopyTo(ref ColorDefine s)
		{
			if (s == null) return;
			s._auto = this._auto;
			s.indexed = this.indexed;
			s.rgb = this.rgb;
			s.theme = this.theme;
			s.tint = this.tint;
			s.validFlgs = this.validFlgs;
		}
	}
	internal class AlignmentKey
	{
		internal int horizontal;
		internal int indent;
		internal int justifyLastLine;
		internal int mergeCell;
		internal int readingOrder;
		internal int relativeIndent;
		internal int shrinkToFit;
		internal int textRotation;
		internal int vertical;
		internal int wrapText;


		/// <summary>
		/// Walks the fields in declaration order and returns the first non-zero difference. For
		/// example, horizontal 2 against 1 returns 1 without looking further, and all-equal keys
		/// return 0.
		/// </summary>
		internal static int Compare(AlignmentKey item1, AlignmentKey item2)
		{
			int a = 0;

			a = item1.horizontal - item2.horizontal;
			if (a != 0) return (a);

			a = item1.indent - item2.indent;
			if (a != 0) return (a);

			a = item1.justifyLastLine - item2.justifyLastLine;
			if (a != 0) return (a);

			a = item1.mergeCell - item2.mergeCell;
			if (a != 0) return (a);

			a = item1.readingOrder - item2.readingOrder;
			if (a != 0) return (a);

			a = item1.relativeIndent - item2.relativeIndent;
			if (a != 0) return (a);

			a = item1.shrinkToFit - item2.shrinkToFit;
			if (a != 0) return (a);

			a = item1.textRotation - item2.textRotation;
			if (a != 0) return (a);

			a = item1.vertical - item2.vertical;
			if (a != 0) return (a);

			a = item1.wrapText - item2.wrapText;
			if (a != 0) return (a);

			return (a);
		}
		internal void CopyTo(ref AlignmentKey s)
		{
			if (s == null) return;
			s.horizontal = this.horizontal;
			s.indent = this.indent;
			s.justifyLastLine = this.justifyLastLine;
			s.mergeCell = this.mergeCell;
			s.readingOrder = this.readingOrder;
			s.relativeIndent = this.relativeIndent;
			s.shrinkToFit = this.shrinkToFit;
			s.textRotation = this.textRotation;
			s.vertical = this.vertical;
			s.wrapText = this.wrapText;
		}
	}
	internal class ProtectionKey
	{
		/// <summary>
		/// locked starts at 1, while hidden and valid start at 0.
		/// </summary>
		internal int locked = 1;
		internal int hidden;
		internal int valid;

		internal static int Compare(ProtectionKey item1, ProtectionKey item2)
		{
			int a = 0;

			a = item1.locked - item2.locked;
			if (a != 0) return (a);

			a = item1.hidden - item2.hidden;
			if (a != 0) return (a);

			a = item1.valid - item2.valid;
			if (a != 0) return (a);

			return (a);
		}
		internal void CopyTo(ref ProtectionKey s)
		{
			if (s == null) return;
			s.locked = this.locked;
			s.hidden = this.hidden;
			s.valid = this.valid;
		}
	}

	internal class SortArray<T> : IDisposable
	{
		protected bool disposed = false;
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		protected virtual void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				this.disposed = true;
			}
		}
		/// <summary>
		/// items must already be sorted by ChildCompare. The loop halves [start, end) until mid
		/// equals start. FindOfMatch returns a matching index or -1. FindOfStartPos walks back to
		/// the first equal entry. Other modes, and FindOfStartPos without a match, scan forward for
		/// the first greater item.
		/// </summary>
		internal int BinarySearch(T child, SearchMode searchMode, IList<T> items)
		{
			bool il_Match;
			int total = items.Count;
			// An empty list returns -1 in every mode, which SortedAddChild turns into an append.
			if (total <= 0) return -1;
			int pos;
			int rr;

			il_Match = false;

			{
				int start, end, mid;

				end = total;
				start = 0;
				mid = (end + start) / 2;
				// For items 1,3,5 and child 6: mid 1 (3<6) moves start to 1, mid 2 (5<6) moves
				// start to 2, then mid stays 2 and the loop stops with no match.
				while (mid != start)
				{
					rr = this.ChildCompare(items[mid], child);
					if (rr == 0)
					{
						il_Match = true;
						break;
					}
					if (rr < 0)
					{
						start = mid;
					}
					else
					{
						end = mid;
					}
					mid = (end + start) / 2;
				}
				// The loop can stop without testing the final mid, so it is compared once more
				// here.
				if (il_Match == false && this.ChildCompare(items[mid], child) == 0)
				{
					il_Match = true;
				}
				pos = mid;
			}

			switch (searchMode)
			{
				case SearchMode.FindOfMatch:
					{
						if (il_Match == false) return -1;
						return pos;
					}
				case SearchMode.FindOfStartPos:
					if (il_Match)
					{
						int savePos;
						savePos = pos;
						--pos;
						for (; pos >= 0; --pos)
						{
							if (this.ChildCompare(items[pos], child) != 0)
							{
								break;
							}

							savePos = pos;
						}
						return (savePos);
					}
					break;
			}

			// For items 1,3,3,5 and child 3 the search matches at 2. This scan skips the equal 3
			// and returns 3, the index of 5, so new equal keys land after old ones.
			for (; pos < total; pos++)
			{
				rr = this.ChildCompare(items[pos], child);
				if (rr > 0)
				{
					return (pos);
				}
			}
			return (-1);
		}

		/// <summary>
		/// item1と item2のキー比較。
		/// </summary>
		internal virtual int ChildCompare(T item1, T item2)
		{
			// With this base version every pair is equal, so BinarySearch matches the middle item
			// and SortedAddChild always appends at the end.
			return (0);
		}

		/// <summary>
		/// itemsに対して child を挿入する。
		/// </summary>
		/// <returns>挿入先</returns>
		internal virtual int AddChild(T child, int insertPosition = -1, IList<T> items = null)
		{
			// A negative position, such as -1 from BinarySearch, appends. items must be non-null
			// despite its default.
			if (insertPosition < 0)
			{
				items.Add(child);
				// Returns the new count after an append, but the insert index after an insert.
				return (items.Count);
			}

			if (insertPosition >= items.Count)
			{
				items.Add(child);
				return items.Count;
			}
			else
			{
				items.Insert(insertPosition, child);
				return (insertPosition);
			}
		}


		/// <summary>
		///itemsに新しい値 child を同じキーの値で中間に入れないようにappendする
		/// </summary>
		internal virtual int SortedAddChild(T child, IList<T> items = null)
		{
			int insertPosition;
			// FindOfNext gives the first item greater than child, or -1 when none is, so child
			// goes after every equal item or at the end.
			insertPosition = this.BinarySearch(child, SearchMode.FindOfNext, items);
			return (this.AddChild(child, insertPosition, items));
		}
	}
}
