/*
 * Reads EMF records from a stream into a Document, mapping each header's type to a Record subclass
 * by name. Records that pass the optional targetRecords filter are built, bound to the document,
 * filled from the shared body buffer and added in stream order.
 */
using System;
using System.IO;
using System.ComponentModel.Design.Serialization;

namespace JalvoRia.PDF.Drawing.EMF
{
	public
	class Reader
	{
		public static Document Read(Stream strm, Type[] targetRecords)
		{
			Document doc = new Document();

			byte[] buf = new byte[4096];
			string typePrefix = typeof(JalvoRia.PDF.Drawing.EMF.Records.Record).ToString();
			// Keeps the namespace with its trailing dot, so appending a record type name gives a
			// full type name.
			typePrefix = typePrefix.Substring(0, typePrefix.LastIndexOf(".") + 1);

			while (strm.Read(buf, 0, 8) == 8)
			{
				// EMR_HEADER
				int recordType = BitConverter.ToInt32(buf, 0);
				// The stored size includes the 8 header bytes, so a stored 20 leaves a 12-byte
				// body.
				int Size = BitConverter.ToInt32(buf, 4) - 8;

				if (Size < 0)
				{
					break;
				}

				if (ReadRecordBody(strm, ref buf, Size) < Size)
				{
					break;
				}

				// レコードタイプに更に厳密にタイプがわかるようにして
				// 型情報を作成する.
				Type cls = Type.GetType(typePrefix + (Records.RecordType)recordType);
				if (cls != null)
				{
					bool		enabledThis = true;
					if (targetRecords != null && targetRecords.Length > 0)
					{
						enabledThis = false;
						foreach (Type target in targetRecords)
						{
							if (target == cls)
							{
								enabledThis = true;
								break;
							}
						}
					}
					if (enabledThis)
					{
						Records.Record rec = (Records.Record)(new InstanceDescriptor(cls.GetConstructor(new Type[] { }), new System.Collections.ArrayList()).Invoke());
						rec.SetDocument(doc);
						rec.Read(buf, 0, Size);
						doc.Add(rec);
					}
				}
			}

			return doc;
		}

		private static int ReadRecordBody(Stream strm, ref byte[] buf, int size)
		{
			int total = 0;
			while (total < size)
			{
				if (total == buf.Length)
				{
					// Doubles the buffer, capped at size; buf is passed by ref so later records
					// reuse the grown array.
					Array.Resize(ref buf, (int)Math.Min(size, (long)buf.Length * 2));
				}
				int n = strm.Read(buf, total, Math.Min(size, buf.Length) - total);
				if (n <= 0)
				{
					break;
				}
				total += n;
			}
			return total;
		}
	}
}
