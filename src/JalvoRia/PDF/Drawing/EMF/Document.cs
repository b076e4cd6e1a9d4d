/*
 * Holds an ordered list of EMF records and replays them onto a Graphics target, calling each
 * record's Play in insertion order.
 */
using System;
using JalvoRia.PDF.Drawing.EMF.Records;

namespace JalvoRia.PDF.Drawing.EMF
{
	// 
	//   Document
	// 
	public
	class Document
		: System.Collections.CollectionBase
			, IDocument
			, System.IDisposable
	{
		// Construction
		public Document()
		{
		}

		// Properties
		public Record this[int idx]
		{
			get
			{
				// Casts the stored item back to Record; an index outside the list throws.
				return (Record)this.InnerList[idx];
			}
		}

		public void Play(Graphics g)
		{
			foreach (Record rec in InnerList)
			{
				rec.Play(g);
			}
		}

		public void Add(Record rec)
		{
			InnerList.Add(rec);
		}

        public void Dispose()
        {
        }

        #region IDocument メンバ

        Record IDocument.GetObject(int id)
        {
            return null;
        }

        #endregion
    }
}
