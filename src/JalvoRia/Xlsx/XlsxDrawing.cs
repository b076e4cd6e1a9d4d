/*
 * Loads a worksheet drawing part into a node tree and flattens its anchored pictures, shapes,
 * connectors, groups and graphic frames into a list of plain value records. GetElementData parses
 * the tree, and LoadRelationships should run before LoadDrawTableAll, because picture and
 * blip-fill readers resolve r:embed ids through drawingRelationships and the book entries attached
 * to each relationship. LoadDrawTableAll resets the list and hands each anchor to
 * LoadDrawTableSingle, which reads the cell anchor and passes every child to
 * LoadDrawTableSingleSub; that method dispatches to the GetDrawData_ readers and recurses into
 * groups. CopyRelationFile builds a fresh .rels for this drawing from another drawing's
 * relationships, duplicating target parts and, for charts, their user-shape drawings. The
 * image-name methods query or edit the tree directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Xml;
using System.ServiceModel.Security;
using System.Data.SqlTypes;
using System.Management;
using System.Drawing;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Drawing.Drawing2D;

namespace JalvoRia.Xlsx
{
	// ----------------------------------------------------------------------
	// 図形データ保持型
	// 
	// 途中で値コピーを行うので、クラス間でのリストの共有参照を行わない
	// こと。
	// ----------------------------------------------------------------------
	class XlsxDrawing : XlsxDisposable
	{
		/// <summary>
		/// Parsed drawing tree. It stays null until GetElementData runs and is set back to null by
		/// Dispose; the loaders and image-name methods return false or null while it is null.
		/// </summary>
		internal CT_wsDr wsDr = null;
		/// <summary>
		/// Flat output of LoadDrawTableAll in document order: every group's own record comes before
		/// the records of its members.
		/// </summary>
		internal List<XlsxDrawValue> drawValueList = new List<XlsxDrawValue>();

		/// <summary>
		/// Book-level container used to search, append and copy part entries; it must be set before
		/// LoadRelationships, CreateRelationFile or CopyRelationFile, which dereference it without
		/// a check.
		/// </summary>
		internal XlsxBookData xlsxBookData = null;
		/// <summary>
		/// Parsed relationships of this drawing. LoadRelationships or CopyRelationFile fills it,
		/// and the picture and blip-fill readers look up ids in it.
		/// </summary>
		internal CT_Relationships drawingRelationships = null;

		/// <summary>
		/// Entry of the drawing part itself; its fullName is what the matching .rels file name is
		/// derived from.
		/// </summary>
		internal XmlsEntry xmlsEntry = null;
		/// <summary>
		/// Entry of this drawing's .rels file; SetElementData writes the relationships back only
		/// when both this and drawingRelationships are set.
		/// </summary>
		internal XmlsEntry relsXmlsEntry = null;
		internal int maxId = 0;

		public XlsxDrawing()
		{
		}

		// XmlReaderから直接生成する
		public XlsxDrawing(XmlReader reader)
		{
			GetElementData(reader);
		}

		// ======================================================================
		protected override void Dispose(bool disposing)
		{
			// Standard dispose pattern: managed references are dropped only on an explicit
			// Dispose, and the flag makes a second call do nothing.
			if ( !this.disposed )
			{
				if (disposing)
				{
					wsDr = null;
					drawingRelationships = null;
					TableDispose();
				}

				this.disposed = true;
			}
		}

		// ----------------------------------------------------------------------
		private void TableDispose()
		{
			// Each slot is nulled before Clear so no record stays reachable through the list;
			// LoadDrawTableAll also calls this so a reload does not append duplicates.
			int cnt = drawValueList.Count;
			for (int i = 0; i < cnt; i++)
				drawValueList[i] = null;

			drawValueList.Clear();
		}
		
		// ----------------------------------------------------------------------
		// 要素からデータ生成
		internal bool GetElementData(XmlReader reader)
		{
			// The node constructor consumes the reader; this method always reports success, so a
			// parse failure can only surface from the constructor itself.
			wsDr = new CT_wsDr(reader, null);

			return true;
		}

		// ----------------------------------------------------------------------
		// データを要素へセットする
		internal bool SetElementData(XmlsEntry entry, XlsxXml xml, string namespaceURI)
		{
			// The drawing tree is written to the entry the caller supplies, while the
			// relationships are written to their own .rels entry with that entry's xml object and
			// namespace. The return value is false in every case.
			if (wsDr != null)
			{
				wsDr.SetElementData(entry, xml, namespaceURI);
			}

			if (relsXmlsEntry != null && drawingRelationships != null)
			{
				drawingRelationships.SetElementData(relsXmlsEntry, relsXmlsEntry.xlsxXml, relsXmlsEntry.xlsxXml.namespaceURI);
			}

			return false;
		}

		// ----------------------------------------------------------------------
		// wsDrから全ての図形データを保持する
		internal bool LoadDrawTableAll()
		{
			// The list is emptied even when wsDr is null, so a failed load leaves no stale records
			// behind.
			this.TableDispose();

			if (wsDr == null)
				return false;

			// Only anchors whose node name is exactly xdr:twoCellAnchor or xdr:oneCellAnchor are
			// loaded; both go through the two-cell type, and any other node name is skipped. The
			// result is true even when nothing was added.
			int cnt = wsDr.GetMainChildCount();
			for (int i = 0; i < cnt; i++)
			{
				CT_twoCellAnchor child = new CT_twoCellAnchor();
				switch ( wsDr.mainNodeList[i].nodeName )
				{
					case "xdr:twoCellAnchor":
					case "xdr:oneCellAnchor":
						child = (CT_twoCellAnchor)wsDr.mainNodeList[i];
						this.LoadDrawTableSingle(child);
						break;
					default:
						break;
				}
			}

			return true;
		}

		// ----------------------------------------------------------------------
		// .relsエントリ取得
		internal bool LoadRelationships()
		{
			// relsXmlsEntry is cleared first so that, when the .rels part is missing, it reads
			// null and SetElementData skips writing relationships.
			relsXmlsEntry = null;
			XlsxBookData xlsxBookData = this.xlsxBookData;
			InternalFileName internalFileName = new InternalFileName(xmlsEntry.fullName);
			string relsName = internalFileName.GetRelationsipsFileName();
		
			// The .rels name is derived from the drawing's full name; a drawing with no .rels part
			// returns false and keeps whatever drawingRelationships it already held.
			XmlsEntry xlsxEntry = xlsxBookData.SearchEntry(null, relsName);
			if (xlsxEntry == null)
				return false;

			relsXmlsEntry = xlsxEntry;
			drawingRelationships = new CT_Relationships(relsXmlsEntry.xlsxXml.reader, null);
			// Each relationship's Target is converted to a book path and its entry is attached; it
			// stays null when no such entry exists. The picture reader later treats a null entry
			// on a matching id as a failure.
			int cnt = drawingRelationships.GetMainChildCount();
			for (int i = 0; i < cnt; i++)
			{
				CT_Relationship child = (CT_Relationship)drawingRelationships.mainNodeList[i];
				child.xmlsEntry = xlsxBookData.SearchEntry(null, XlsxShared.RootPathConvert(child.Target.value, false));
			}
			return true;
		}

		// ----------------------------------------------------------------------
		// .rels空ファイル生成
		internal CT_Relationships CreateRelationFile()
		{
			// A new .rels entry is appended from the empty relationships template and becomes
			// relsXmlsEntry; the returned tree is marked modified so it is written out. It is not
			// stored in drawingRelationships here, so the caller has to assign it.
			InternalFileName internalFileName = new InternalFileName(xmlsEntry.fullName);
			string relsName = internalFileName.GetRelationsipsFileName();

			XlsxBookData xlsxBookData = this.xlsxBookData;
			this.relsXmlsEntry = xlsxBookData.AppendEntry(relsName, null, XlsxInitial.Relationships);

			CT_Relationships ret = new CT_Relationships(relsXmlsEntry.xlsxXml.reader, null);
			ret.SetModify();
			return ret;
		}

		// ----------------------------------------------------------------------
		// .rels関連ファイルのコピー
		internal bool CopyRelationFile(XlsxDrawing sourceDrawing, int sourceSheetId, int destinationSheetId)
		{
			// This drawing's relationships are replaced by an empty set, so any earlier ones are
			// dropped. sourceDrawing must already have loaded its relationships, since they are
			// read without a null check.
			drawingRelationships = CreateRelationFile();
			
			XlsxBookData xlsxBookData = this.xlsxBookData;

			// .rels関連ファイルのコピー
			CT_Relationships sourceRelationships = sourceDrawing.drawingRelationships;
			int cnt = sourceRelationships.GetMainChildCount();

			for (int i = 0; i < cnt; i++)
			{
				CT_Relationship sourceRelation = (CT_Relationship)sourceRelationships.mainNodeList[i];

				// Each source target is located in the book; relations whose target entry is not
				// found are not carried into the new .rels at all.
				XmlsEntry fileEntry = xlsxBookData.SearchEntry(null, XlsxShared.RootPathConvert(sourceRelation.Target.value, false));

				UInt32 relationTypeIndex = 0;
				XlsxRelationType xlsxRelationType = xlsxBookData.GetRelationType(sourceRelation.Type.value, ref relationTypeIndex);

				if ( fileEntry != null )
				{
					// The serial is stripped from the target path (-1), the next unused serial for
					// that base name is requested from the package, and the target is renamed with
					// it. The copied part therefore gets a file name that does not clash with an
					// existing part.
					int nextSerial = xlsxBookData.baseXlsxZip.GetNextSerial(XlsxShared.RootPathConvert(XlsxShared.ChangeTargetFileName(sourceRelation.Target.value, -1), false));
					string newFileName = XlsxShared.ChangeTargetFileName(sourceRelation.Target.value, nextSerial);

					// The relationship is imported under the new target and the part's data is
					// copied to the matching book path; the new relation is linked to the copied
					// entry so later lookups find its data.
					CT_Relationship newRelation = drawingRelationships.Import(sourceRelation, newFileName);
					XmlsEntry xlsxFileEntry = xlsxBookData.CopyEntry(XlsxShared.RootPathConvert(newFileName, false), fileEntry);
					newRelation.xmlsEntry = xlsxFileEntry;

					// Copied charts need three more steps: a content-type override for the new
					// part name, sheet references rewritten from the source sheet id to the
					// destination sheet id, and a copy of the chart's own user-shape drawing.
					if ( xlsxRelationType == XlsxRelationType.Chart )
					{
						// Contents_Typeにチャートを追加
						xlsxBookData.contentTypes.CreateOverrideOfficedocument( XlsxShared.RootPathConvert( xlsxFileEntry.fullName, true ), ".drawingml.chart+xml" );

						// シート名を書き換え
						DirectChangeChart directChangeChart = new DirectChangeChart();
						directChangeChart.ChangeSheetName(xlsxFileEntry, xlsxBookData, sourceSheetId, destinationSheetId);
					
						// チャートに貼り付く図形の貼り付け
						{
							InternalFileName internalFileName = new InternalFileName(fileEntry.fullName);
							string fileName = internalFileName.GetRelationsipsFileName();

							XmlsEntry sourceRelationEntry = xlsxBookData.SearchEntry( null, fileName );
							if ( sourceRelationEntry != null )
							{
								// A reader that has already been read to the end of its root
								// element cannot be parsed again, so it is rebuilt over the stored
								// bytes, with comments and processing instructions ignored, and
								// reattached; the namespace URI is captured afresh from the new
								// reader.
								if(sourceRelationEntry.xlsxXml.reader.NodeType == XmlNodeType.EndElement)
								{
									XmlReaderSettings settings = new XmlReaderSettings();
									settings.IgnoreComments = true;
									settings.IgnoreProcessingInstructions = true;
									sourceRelationEntry.xlsxXml.reader = XmlReader.Create(new MemoryStream(sourceRelationEntry.fileData), settings);
									
									sourceRelationEntry.xlsxXml.Attach();
									sourceRelationEntry.xlsxXml.namespaceURI = sourceRelationEntry.xlsxXml.reader.NamespaceURI;
								}

								InternalFileName newInternalFileName = new InternalFileName(xlsxFileEntry.fullName);
								fileName = newInternalFileName.GetRelationsipsFileName();

								// The copied chart gets its own .rels entry named after the new
								// chart path; its reader is reset the same way when it already
								// stands at an end element.
								XmlsEntry destRelationEntry = xlsxBookData.AppendEntry( fileName, null, XlsxInitial.Relationships );
								if(destRelationEntry.xlsxXml.reader.NodeType == XmlNodeType.EndElement)
								{
									XmlReaderSettings settings = new XmlReaderSettings();
									settings.IgnoreComments = true;
									settings.IgnoreProcessingInstructions = true;
									destRelationEntry.xlsxXml.reader = XmlReader.Create(new MemoryStream(destRelationEntry.fileData), settings);

									destRelationEntry.xlsxXml.Attach();
									destRelationEntry.xlsxXml.namespaceURI = destRelationEntry.xlsxXml.reader.NamespaceURI;
								}

								CT_Relationships relations = new CT_Relationships( destRelationEntry.xlsxXml.reader, null );
								relations.SetModify();

								CT_Relationships sourceRelations = new CT_Relationships( sourceRelationEntry.xlsxXml.reader, null );
								int cnt2 = sourceRelations.GetMainChildCount();
								for (int j = 0; j < cnt2; j++)
								{
									CT_Relationship sourceSubRelation = (CT_Relationship)sourceRelations.mainNodeList[j];

									// Every sub-relationship is resolved to its entry, but only
									// ChartUserShapes targets are copied; other relation types in
									// the chart's .rels are skipped.
									sourceSubRelation.xmlsEntry = xlsxBookData.SearchEntry(null, XlsxShared.RootPathConvert(sourceSubRelation.Target.value, false));
									if(sourceSubRelation.xmlsEntry != null)
									{
										UInt32 relationTypeIndex_Sub = 0;
										XlsxRelationType xlsxRelationType_Sub = xlsxBookData.GetRelationType(sourceSubRelation.Type.value, ref relationTypeIndex_Sub);

										if(xlsxRelationType_Sub == XlsxRelationType.ChartUserShapes)
										{
											// User-shape drawings share the xl/drawings/drawing
											// serial series with sheet drawings. If the next
											// serial is 5, the copy is named with 5 and registered
											// below as /xl/drawings/drawing5.xml.
											int nextSerial_Sub = xlsxBookData.baseXlsxZip.GetNextSerial("xl/drawings/drawing");
											string newFileName_Sub = XlsxShared.ChangeTargetFileName(sourceSubRelation.Target.value, nextSerial_Sub);
		
											CT_Relationship st_Relationship = relations.Import(sourceSubRelation, newFileName_Sub);
											st_Relationship.SetModify();
											XmlsEntry xlsxFileEntry_Sub = xlsxBookData.CopyEntry(XlsxShared.RootPathConvert(newFileName_Sub, false), sourceSubRelation.xmlsEntry);
											st_Relationship.xmlsEntry = xlsxFileEntry_Sub;
											// The copied entry is given the source entry's xlsxXml
											// object rather than a newly parsed one.
											st_Relationship.xmlsEntry.xlsxXml = sourceSubRelation.xmlsEntry.xlsxXml;

											string contentTypes_ParId = string.Format("/xl/drawings/drawing{0}.xml", nextSerial_Sub);
											xlsxBookData.contentTypes.CreateOverrideOfficedocument(contentTypes_ParId, ".drawingml.chartshapes+xml");

											// The destination chart relationships are written into
											// the destination .rels entry in memory.
											relations.SetDefaultElementDataOnMemory(destRelationEntry, destRelationEntry.xlsxXml, destRelationEntry.xlsxXml.namespaceURI);
											relations = null;
										}
									}
								}
							}
						}
					}
				}
			}
			// The method reports success in every case, including when no relationship could be
			// copied.
			return true;
		}

		// ----------------------------------------------------------------------
		// 図形データを要素から取得し、XlsxDrawValueにデータを保持する
		internal bool LoadDrawTableSingle(CT_twoCellAnchor child)
		{
			// The record built here is only a template that carries the anchor and print flag down
			// to each child record; it is never added to the list itself.
			XlsxDrawValue drawValue = new XlsxDrawValue();

			// An anchor without a from element yields no records at all.
			if (child.from == null)
				return false;

			// TryParse writes 0 on failure, so a missing or non-numeric position reads as column
			// or row 0 with no offset.
			Int32.TryParse(child.from.col.nodeValue, out drawValue.from.col);
			Int32.TryParse(child.from.colOff.nodeValue, out drawValue.from.colOff);
			Int32.TryParse(child.from.row.nodeValue, out drawValue.from.row);
			Int32.TryParse(child.from.rowOff.nodeValue, out drawValue.from.rowOff);

			// One-cell anchors have no to element, so their to values keep the record's defaults.
			if (child.to != null)
			{
				Int32.TryParse(child.to.col.nodeValue, out drawValue.to.col);
				Int32.TryParse(child.to.colOff.nodeValue, out drawValue.to.colOff);
				Int32.TryParse(child.to.row.nodeValue, out drawValue.to.row);
				Int32.TryParse(child.to.rowOff.nodeValue, out drawValue.to.rowOff);
			}

			// ------------------------------------------------------------
			// xdr:clientDataの読み取り
			foreach (XlsxBase fromTemp in child.mainNodeList)
			{
				if (fromTemp.nodeName.Equals("xdr:clientData"))
				{
					foreach (XlsxBaseAttr attr in fromTemp.attributeList)
					{
						if (attr.name.Equals("fPrintsWithSheet"))
						{
							// Only the literal values "0" and "false" turn printing off; any other
							// value, or a missing attribute, keeps the record's default.
							if (attr.value == "0" || attr.value == "false")
							{
								drawValue.fPrintsWithSheet = false;
							}
						}
					}
				}
			}

			// Every main child is treated as a drawing object at group level 0; child.sp is passed
			// through the same path separately below.
			int cnt = child.GetMainChildCount();
			for (int i = 0; i < cnt; i++)
			{
				DrawParam drawParam = new DrawParam((XlsxBaseDrw)child.mainNodeList[i]);
				LoadDrawTableSingleSub(drawParam, drawValue, 0);
			}

			if (child.sp != null)
			{
				DrawParam drawParam = new DrawParam(child.sp);
				LoadDrawTableSingleSub(drawParam, drawValue, 0);
			}

			return true;
		}

		// ----------------------------------------------------------------------
		internal bool LoadDrawTableSingleSub(DrawParam drawParam, XlsxDrawValue orgDrawValue, int groupLevel)
		{
			bool ret = false;
			XlsxDrawValue drawValue = new XlsxDrawValue();
			// The object kind comes from the node's optionParam; an unknown kind, or a reader that
			// returns false, adds nothing, and for a group it also skips all of its members.
			drawValue.DrawType = drawParam.baseDrw.optionParam;

			switch (drawValue.DrawType)
			{
				case XlsxDrawType.Picture:
					ret = this.GetDrawData_Picture(drawValue, drawParam);
					break;
				case XlsxDrawType.Shape:
					ret = this.GetDrawData_Shape(drawValue, drawParam);
					break;
				case XlsxDrawType.Connection:
					ret = this.GetDrawData_Connection(drawValue, drawParam);
					break;
				case XlsxDrawType.Group:
					ret = this.GetDrawData_Group(drawValue, drawParam);
					break;
				case XlsxDrawType.GraphicFrame:
					ret = this.GetDrawData_GraphicFrame(drawValue, drawParam);
					break;
				default:
					return false;
			}

			if (ret == false)
				return false;

			XlsxDrawValue drawValueTemp = new XlsxDrawValue();
			drawValueTemp = drawValue;
			// Every record takes its anchor and print flag from the outer template, so members of
			// a group share the group's cell anchor, and only their xfrm values differ.
			drawValueTemp.to = orgDrawValue.to;
			drawValueTemp.from = orgDrawValue.from;
			// GroupLevelNo is the nesting depth. An anchor holding a group with a picture and a
			// shape produces group(0), picture(1), shape(1) in that order, because a group's
			// record is added before the recursion into its members.
			drawValueTemp.GroupLevelNo = groupLevel;
			drawValueTemp.fPrintsWithSheet = orgDrawValue.fPrintsWithSheet;
			drawValueList.Add(drawValueTemp);

			if (drawValue.DrawType == XlsxDrawType.Group)
			{
				int cnt = drawParam.grpSp.GetMainChildCount();
				for (int i = 0; i < cnt; i++)
				{
					DrawParam drawSubParam = new DrawParam((XlsxBaseDrw)drawParam.grpSp.mainNodeList[i]);
					LoadDrawTableSingleSub(drawSubParam, orgDrawValue, groupLevel + 1);
				}
			}
			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_Picture(XlsxDrawValue drawValue, DrawParam drawParam)
		{
			// Any missing level of pic, nvPicPr or cNvPr rejects the picture.
			if (drawParam.pic == null)
				return false;

			if (drawParam.pic.nvPicPr == null)
				return false;

			if (drawParam.pic.nvPicPr.cNvPr == null)
				return false;

			if (XlsxBaseAttr.IsValid(drawParam.pic.nvPicPr.cNvPr.id))
				Int32.TryParse(drawParam.pic.nvPicPr.cNvPr.id.value, out drawValue.id);

			// A missing, non-numeric, zero or negative id leaves id at 0 or below and rejects the
			// object, so an id of "0" or "abc" is never loaded; the other readers apply the same
			// rule.
			if (drawValue.id <= 0)
				return false;

			if (XlsxBaseAttr.IsValid(drawParam.pic.nvPicPr.cNvPr.name))
				drawValue.name = drawParam.pic.nvPicPr.cNvPr.name.value;

			if (XlsxBaseAttr.IsValid(drawParam.pic.nvPicPr.cNvPr.descr))
				drawValue.descr = drawParam.pic.nvPicPr.cNvPr.descr.value;

			if (drawParam.pic.blipFill == null)
				return false;

			if (drawParam.pic.blipFill.blip == null)
				return false;

			if ( ! XlsxBaseAttr.IsValid(drawParam.pic.blipFill.blip.r_embed))
				return false;

			// The picture bytes are found by looking up the r:embed id in the drawing
			// relationships, starting from index 0; this needs LoadRelationships or
			// CopyRelationFile to have run first.
			string targetId = drawParam.pic.blipFill.blip.r_embed.value;

			int noSeek = 0;
			CT_Relationship relationship = drawingRelationships.SelectId(targetId, ref noSeek);
			// An id that matches a relationship with no entry or no data rejects the picture; an
			// id that matches nothing still loads the picture, only without file name or bytes.
			if (relationship != null)
			{
				if (relationship.xmlsEntry == null)
					return false;

				drawValue.fileName = relationship.xmlsEntry.fullName;
				drawValue.pEntry = relationship.xmlsEntry.fileData;
				drawValue.dwSize = relationship.xmlsEntry.fileDataSize;
				if (drawValue.pEntry == null)
					return false;
			}

			// Pictures need spPr, but only its xfrm is read; fills and lines of pictures are
			// ignored.
			if (drawParam.pic.spPr == null)
				return false;

			GetDrawData_xfrm(drawParam.pic.spPr.xfrm, drawValue);
			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_Shape(XlsxDrawValue drawValue, DrawParam drawParam)
		{
			if (drawParam.sp == null)
				return false;

			if (drawParam.sp.nvSpPr == null)
				return false;

			if (drawParam.sp.nvSpPr.cNvPr == null)
				return false;

			if (XlsxBaseAttr.IsValid(drawParam.sp.nvSpPr.cNvPr.id))
				Int32.TryParse(drawParam.sp.nvSpPr.cNvPr.id.value, out drawValue.id);

			if (drawValue.id <= 0)
				return false;

			if (XlsxBaseAttr.IsValid(drawParam.sp.nvSpPr.cNvPr.name))
				drawValue.name = drawParam.sp.nvSpPr.cNvPr.name.value;

			if (XlsxBaseAttr.IsValid(drawParam.sp.nvSpPr.cNvPr.descr))
				drawValue.descr = drawParam.sp.nvSpPr.cNvPr.descr.value;

			// The style references are read first so that fillRef and lnRef index 0 can mark the
			// fill and the line as none; GetDrawData_spPr runs afterwards and can override both
			// from explicit fill elements.
			this.GetDrawData_style(drawParam.sp.style, drawValue.style);

			drawValue.isNoFill = (drawValue.style.fillRef.idx == 0);
			drawValue.ln.isNoFill = (drawValue.style.lnRef.idx == 0);
			this.GetDrawData_txBody(drawParam.sp.txBody, drawValue.txBody);

			if (drawParam.sp.nvSpPr.cNvSpPr != null)
			{
				// txBox is parsed as an integer, so "1" marks a text box, while "true" fails the
				// parse and counts as 0.
				int txBoxParam = 0;
				if (XlsxBaseAttr.IsValid(drawParam.sp.nvSpPr.cNvSpPr.txBox))
					Int32.TryParse(drawParam.sp.nvSpPr.cNvSpPr.txBox.value, out txBoxParam);

				drawValue.isTextBox = ( txBoxParam != 0 );
			}

			// A text body makes the shape a text box whatever txBox said.
			if (drawParam.sp.txBody != null)
			{
				drawValue.isTextBox = true;
			}

			GetDrawData_spPr(drawParam.sp.spPr, drawValue);

			// The original txBody node is kept by reference alongside the parsed copy.
			if (drawParam.sp.txBody != null && drawValue.isTextBox)
			{
				drawValue.txBody_DontTouch = drawParam.sp.txBody;
			}

			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_Connection(XlsxDrawValue drawValue, DrawParam drawParam)
		{
			if (drawParam.cxnSp == null)
				return false;

			if (drawParam.cxnSp.nvCxnSpPr == null)
				return false;

			if (drawParam.cxnSp.nvCxnSpPr.cNvPr == null)
				return false;

			if (XlsxBaseAttr.IsValid(drawParam.cxnSp.nvCxnSpPr.cNvPr.id))
				Int32.TryParse(drawParam.cxnSp.nvCxnSpPr.cNvPr.id.value, out drawValue.id);

			if (drawValue.id <= 0)
				return false;

			if (XlsxBaseAttr.IsValid(drawParam.cxnSp.nvCxnSpPr.cNvPr.name))
				drawValue.name = drawParam.cxnSp.nvCxnSpPr.cNvPr.name.value;

			if (XlsxBaseAttr.IsValid(drawParam.cxnSp.nvCxnSpPr.cNvPr.descr))
				drawValue.descr = drawParam.cxnSp.nvCxnSpPr.cNvPr.descr.value;

			// Connectors follow the same order as shapes: style defaults first, then spPr
			// overrides, with no text body read.
			this.GetDrawData_style(drawParam.cxnSp.style, drawValue.style);

			drawValue.isNoFill = (drawValue.style.fillRef.idx == 0);
			drawValue.ln.isNoFill = (drawValue.style.lnRef.idx == 0);

			GetDrawData_spPr(drawParam.cxnSp.spPr, drawValue);
			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_GraphicFrame(XlsxDrawValue drawValue, DrawParam drawParam)
		{
			// Graphic frames yield only id, name and description; their position comes solely from
			// the anchor, since no xfrm is read here.
			if (drawParam.graphicFrame == null)
				return false;

			if (drawParam.graphicFrame.nvGraphicFramePr == null)
				return false;

			if (drawParam.graphicFrame.nvGraphicFramePr.cNvPr == null)
				return false;

			if (XlsxBaseAttr.IsValid(drawParam.graphicFrame.nvGraphicFramePr.cNvPr.id))
				Int32.TryParse(drawParam.graphicFrame.nvGraphicFramePr.cNvPr.id.value, out drawValue.id);

			if (drawValue.id <= 0)
				return false;

			if (XlsxBaseAttr.IsValid(drawParam.graphicFrame.nvGraphicFramePr.cNvPr.name))
				drawValue.name = drawParam.graphicFrame.nvGraphicFramePr.cNvPr.name.value;

			if (XlsxBaseAttr.IsValid(drawParam.graphicFrame.nvGraphicFramePr.cNvPr.descr))
				drawValue.descr = drawParam.graphicFrame.nvGraphicFramePr.cNvPr.descr.value;

			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_Group(XlsxDrawValue drawValue, DrawParam drawParam)
		{
			if (drawParam.grpSp == null)
				return false;

			if (drawParam.grpSp.nvGrpSpPr == null)
				return false;

			if (drawParam.grpSp.nvGrpSpPr.cNvPr == null)
				return false;

			if (XlsxBaseAttr.IsValid(drawParam.grpSp.nvGrpSpPr.cNvPr.id))
				Int32.TryParse(drawParam.grpSp.nvGrpSpPr.cNvPr.id.value, out drawValue.id);

			if (drawValue.id <= 0)
				return false;

			if (XlsxBaseAttr.IsValid(drawParam.grpSp.nvGrpSpPr.cNvPr.name))
				drawValue.name = drawParam.grpSp.nvGrpSpPr.cNvPr.name.value;

			if (XlsxBaseAttr.IsValid(drawParam.grpSp.nvGrpSpPr.cNvPr.descr))
				drawValue.descr = drawParam.grpSp.nvGrpSpPr.cNvPr.descr.value;

			// A group's own xfrm is read when grpSpPr exists; the group is still accepted without
			// it.
			if(drawParam.grpSp.grpSpPr != null)
				GetDrawData_xfrm(drawParam.grpSp.grpSpPr.xfrm, drawValue);

			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_spPr(CT_spPr spPr, XlsxDrawValue drawValue)
		{
			if (spPr == null)
				return false;

			// For shapes the preset geometry name is stored in fileName, the field that holds the
			// part path for pictures.
			this.GetDrawData_xfrm(spPr.xfrm, drawValue);
			this.GetDrawData_prstGeom(spPr.prstGeom, drawValue);
			this.GetDrawData_solidFill(spPr.solidFill, drawValue.solidFill);
			this.GetDrawData_gradFill(spPr.gradFill, drawValue.gradFill);
			this.GetDrawData_blipFill(spPr.blipFill, drawValue.blipFill);
			this.GetDrawData_ln(spPr.ln, drawValue.ln);
			this.GetDrawData_scene3d(spPr.scene3d, drawValue.scene3d);
			this.GetDrawData_sp3d(spPr.sp3d, drawValue.sp3d);

			// Fill precedence is an explicit noFill, then any solid, gradient or picture fill, and
			// otherwise the value derived earlier from the style's fillRef is kept.
			if (spPr != null && spPr.noFill != null)
				drawValue.isNoFill = true;
			else if (spPr != null && ((spPr.solidFill != null) || (spPr.gradFill != null) || (spPr.blipFill != null)))
				drawValue.isNoFill = false;

			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_xfrm(CT_xfrm xfrm, XlsxDrawValue drawValue)
		{
			if (xfrm == null)
				return false;

			// Values are EMU-style integers read as written; a present but non-numeric value
			// becomes 0 through TryParse.
			if (XlsxBaseAttr.IsValid(xfrm.rot))
				Int32.TryParse(xfrm.rot.value, out drawValue.xfrm_rot);
			// The flip attributes accept either a number or the word form "true"/"false".
			int flipTemp = 0;
			// For example, "1" and "true" set the flip, while "0", "false" and any other text
			// clear it.
			if (XlsxBaseAttr.IsValid(xfrm.flipH))
				drawValue.isFlipH = (xfrm.flipH.value == "true" || (Int32.TryParse(xfrm.flipH.value, out flipTemp) && flipTemp != 0));
			if (XlsxBaseAttr.IsValid(xfrm.flipV))
				drawValue.isFlipV = (xfrm.flipV.value == "true" || (Int32.TryParse(xfrm.flipV.value, out flipTemp) && flipTemp != 0));

			if (xfrm.off != null)
			{
				if (XlsxBaseAttr.IsValid(xfrm.off.x))
					Int32.TryParse(xfrm.off.x.value, out drawValue.off_x);
				if (XlsxBaseAttr.IsValid(xfrm.off.y))
					Int32.TryParse(xfrm.off.y.value, out drawValue.off_y);
			}

			if (xfrm.ext != null)
			{
				if (XlsxBaseAttr.IsValid(xfrm.ext.cx))
					Int32.TryParse(xfrm.ext.cx.value, out drawValue.ext_cx);
				if (XlsxBaseAttr.IsValid(xfrm.ext.cy))
					Int32.TryParse(xfrm.ext.cy.value, out drawValue.ext_cy);
			}
			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_prstGeom(CT_prstGeom prstGeom, XlsxDrawValue drawValue)
		{
			if (prstGeom == null)
				return false;

			// When prst is absent, the shape type is looked up from whatever fileName already
			// held.
			if (XlsxBaseAttr.IsValid(prstGeom.prst))
				drawValue.fileName = prstGeom.prst.value;

			drawValue.ShapeType = ST_ShapeType.GetIndex(drawValue.fileName);

			if (prstGeom.avLst != null)
			{
				// Each adjust guide is appended with its name and formula text as written; the
				// formulas are not evaluated.
				int cnt = prstGeom.avLst.GetMainChildCount();
				for (int i = 0; i < cnt; i++)
				{
					CT_gd gd = (CT_gd)prstGeom.avLst.mainNodeList[i];
					this.GetDrawData_prstGeom_gd(gd, drawValue.avLst);
				}
			}

			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_blipFill(CT_blipFill blipFill, XlsxDrawBlipFill drawBlipFill)
		{
			if (blipFill == null)
				return false;

			// Tile offsets and scales are parsed as integers, while flip and alignment keep their
			// raw attribute text.
			if (blipFill.tile != null)
			{
				if (XlsxBaseAttr.IsValid(blipFill.tile.tx))
					Int32.TryParse(blipFill.tile.tx.value, out drawBlipFill.tx);
				if (XlsxBaseAttr.IsValid(blipFill.tile.ty))
					Int32.TryParse(blipFill.tile.ty.value, out drawBlipFill.ty);
				if (XlsxBaseAttr.IsValid(blipFill.tile.sx))
					Int32.TryParse(blipFill.tile.sx.value, out drawBlipFill.sx);
				if (XlsxBaseAttr.IsValid(blipFill.tile.sy))
					Int32.TryParse(blipFill.tile.sy.value, out drawBlipFill.sy);
				if (XlsxBaseAttr.IsValid(blipFill.tile.flip))
					drawBlipFill.flip = blipFill.tile.flip.value;
				if (XlsxBaseAttr.IsValid(blipFill.tile.algn))
					drawBlipFill.algn = blipFill.tile.algn.value;
			}


			if (blipFill.blip == null)
				return false;

			if (XlsxBaseAttr.IsValid(blipFill.blip.r_embed))
				drawBlipFill.r_embed = blipFill.blip.r_embed.value;
			// A blip without an r:embed id gives no image and returns false, although the tile
			// values above are already stored.
			if (String.IsNullOrEmpty(drawBlipFill.r_embed))
				return false;

			int cnt = drawingRelationships.GetMainChildCount();
			for (int i = 0; i < cnt; i++)
			{
				CT_Relationship child = (CT_Relationship)drawingRelationships.mainNodeList[i];

				// Ids are compared ignoring case. The file name kept here is the relationship's
				// Target as written, not the book path the picture reader stores.
				if (child != null && XlsxBaseAttr.IsValid(child.Id) && string.Compare(child.Id.value, drawBlipFill.r_embed, true) == 0)
				{
					if (XlsxBaseAttr.IsValid(child.Target))
						drawBlipFill.fileName = child.Target.value;

					// The image bytes come from the entry LoadRelationships attached to the
					// matching relationship.
					drawBlipFill.entry = child.xmlsEntry.fileData;
					drawBlipFill.size = child.xmlsEntry.fileDataSize;
					return true;
				}
			}
			// No matching id means no bytes are attached and false is returned.
			return false;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_gradFill(CT_gradFill gradFill, XlsxDrawGradFill drawGradFill)
		{
			if (gradFill == null)
				return false;

			// rotWithShape is parsed as an integer, so "1" gives 1, while "true" fails the parse
			// and gives 0.
			if (XlsxBaseAttr.IsValid(gradFill.rotWithShape))
				Int32.TryParse(gradFill.rotWithShape.value, out drawGradFill.rotWithShape);
			if (XlsxBaseAttr.IsValid(gradFill.flip))
				drawGradFill.flip = gradFill.flip.value;

			if (gradFill.path != null)
			{
				if (XlsxBaseAttr.IsValid(gradFill.path.path))
					drawGradFill.path = gradFill.path.path.value;

				// For path gradients the fillToRect insets are stored in a Rectangle through the
				// inset overload below.
				this.GetDrawData_gradFill_gs(gradFill.path.fillToRect, ref drawGradFill.path_fillToRect);
			}

			if (gradFill.gsLst != null)
			{
				int cnt = gradFill.gsLst.GetMainChildCount();
				for (int i = 0; i < cnt; i++)
				{
					// Each gradient stop is appended in document order, so gsLst keeps the stop
					// order of the file.
					CT_gs gs = (CT_gs)gradFill.gsLst.mainNodeList[i];
					this.GetDrawData_gradFill_gs(gs, drawGradFill);
				}
			}

			this.GetDrawData_gradFill_gs(gradFill.tileRect, ref drawGradFill.tileRect);

			if (gradFill.lin != null)
			{
				// lin_Valid marks that a linear gradient was present even when its angle and
				// scaled attributes are missing.
				drawGradFill.lin_Valid = true;
				if (XlsxBaseAttr.IsValid(gradFill.lin.ang))
					Int32.TryParse(gradFill.lin.ang.value, out drawGradFill.lin_ang);
				if (XlsxBaseAttr.IsValid(gradFill.lin.scaled))
					Int32.TryParse(gradFill.lin.scaled.value, out drawGradFill.lin_scaled);
			}

			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_solidFill(CT_solidFill solidFill, XlsxDrawSolidFill drawSolidFill)
		{
			if (solidFill == null)
				return false;

			if (solidFill.schemeClr != null)
			{
				// A scheme colour is stored as an index into the scheme colour names, with its
				// modifiers kept as raw integers, for example lumMod 75000.
				drawSolidFill.schemeClr_val = ST_SchemeColorVal.GetIndex(solidFill.schemeClr.val.value);
				if (solidFill.schemeClr.alpha != null && XlsxBaseAttr.IsValid(solidFill.schemeClr.alpha.val))
					Int32.TryParse(solidFill.schemeClr.alpha.val.value, out drawSolidFill.schemeClr_alpha_val);
				if (solidFill.schemeClr.lumMod != null && XlsxBaseAttr.IsValid(solidFill.schemeClr.lumMod.val))
					Int32.TryParse(solidFill.schemeClr.lumMod.val.value, out drawSolidFill.schemeClr_lumMod_val);		// 輝度(黄色は輝度を高く。青色は輝度を低く)
				if (solidFill.schemeClr.lumOff != null && XlsxBaseAttr.IsValid(solidFill.schemeClr.lumOff.val))
					Int32.TryParse(solidFill.schemeClr.lumOff.val.value, out drawSolidFill.schemeClr_lumOff_val);
				if (solidFill.schemeClr.shade != null && XlsxBaseAttr.IsValid(solidFill.schemeClr.shade.val))
					Int32.TryParse(solidFill.schemeClr.shade.val.value, out drawSolidFill.schemeClr_shade_val);
			}
			if (solidFill.srgbClr != null && XlsxBaseAttr.IsValid(solidFill.srgbClr.val))
			{
				// The RGB colour is kept as the hex text from the file, without a leading '#'.
				drawSolidFill.srgbClr_val = solidFill.srgbClr.val.value;
			}
			if (solidFill.srgbClr != null && solidFill.srgbClr.alpha!=null && XlsxBaseAttr.IsValid(solidFill.srgbClr.alpha.val))
			{
				Int32.TryParse(solidFill.srgbClr.alpha.val.value, out drawSolidFill.srgbClr_alpha_val);
			}
			// A system colour is resolved from the current Windows system colours rather than from
			// the file, and it overwrites any srgbClr read above. "window" uses the window
			// background and any other value uses window text.
			if (solidFill.sysClr != null)
			{
				if (solidFill.sysClr.val.value == "window")
				{
					// ToArgb formatted with X8 gives eight hex digits with alpha first, and
					// Substring(2) drops the alpha; opaque white FFFFFFFF becomes FFFFFF.
					drawSolidFill.srgbClr_val = System.Drawing.SystemColors.Window.ToArgb().ToString("X8").Substring(2);
				}
				else
				{
					drawSolidFill.srgbClr_val = System.Drawing.SystemColors.WindowText.ToArgb().ToString("X8").Substring(2);
				}
			}
			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_gradFill_gs(CT_tileRect fillToRect, ref Rectangle rect)
		{
			if (fillToRect == null)
				return false;

			// The four insets are packed into the Rectangle fields: l to X, t to Y, r to Width and
			// b to Height. The fields hold insets, not a real size; l=t=r=b=50000 gives
			// X=Y=Width=Height=50000. Int32.Parse throws FormatException on non-numeric text.
			if (XlsxBaseAttr.IsValid(fillToRect.t))
				rect.Y = Int32.Parse(fillToRect.t.value);
			if (XlsxBaseAttr.IsValid(fillToRect.r))
				rect.Width = Int32.Parse(fillToRect.r.value);
			if (XlsxBaseAttr.IsValid(fillToRect.b))
				rect.Height = Int32.Parse(fillToRect.b.value);
			if (XlsxBaseAttr.IsValid(fillToRect.l))
				rect.X = Int32.Parse(fillToRect.l.value);

			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_gradFill_gs(CT_gs gs, XlsxDrawGradFill drawGradFill)
		{
			if (gs == null)
				return false;

			// One stop record is appended for each gs element even when its attributes are
			// missing; only position and srgbClr colour are read, so scheme colours in stops leave
			// srgbClr_val unset.
			XlsxDrawGradFillGs gsTemp = new XlsxDrawGradFillGs();
			if (XlsxBaseAttr.IsValid(gs.pos))
				Int32.TryParse(gs.pos.value, out gsTemp.pos);
			if (gs.srgbClr != null && XlsxBaseAttr.IsValid(gs.srgbClr.val))
				gsTemp.srgbClr_val = gs.srgbClr.val.value;

			drawGradFill.gsLst.Add(gsTemp);
			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_prstGeom_gd(CT_gd gd, XlsxDrawAvLst avLst)
		{
			if (gd == null)
				return false;

			XlsxDrawAvLst_gd drawAvLst_gd = new XlsxDrawAvLst_gd();

			if (XlsxBaseAttr.IsValid(gd.name))
				drawAvLst_gd.name = gd.name.value;

			if (XlsxBaseAttr.IsValid(gd.fmla))
				drawAvLst_gd.fmla = gd.fmla.value;

			avLst.gd.Add(drawAvLst_gd);
			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_scene3d(CT_scene3d scene3d, XlsxDrawScene3d drawScene3d)
		{
			if (scene3d == null)
				return false;

			if (scene3d.camera != null)
			{
				if (XlsxBaseAttr.IsValid(scene3d.camera.prst))
					drawScene3d.camera_prst = scene3d.camera.prst.value;

				GetDrawData_scene3d_rot(scene3d.camera.rot, drawScene3d.camera_rot);
			}

			if (scene3d.lightRig != null)
			{
				if (XlsxBaseAttr.IsValid(scene3d.lightRig.rig))
					drawScene3d.lightRig_rig = scene3d.lightRig.rig.value;
				if (XlsxBaseAttr.IsValid(scene3d.lightRig.dir))
					drawScene3d.lightRig_dir = scene3d.lightRig.dir.value;

				GetDrawData_scene3d_rot(scene3d.lightRig.rot, drawScene3d.lightRig_rot);
			}

			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_scene3d_rot(CT_rot rot, XlsxDrawScene3d_rot drawScene3d_rot)
		{
			if (rot == null)
				return false;

			if (XlsxBaseAttr.IsValid(rot.lat))
				Int32.TryParse(rot.lat.value, out drawScene3d_rot.lat);
			if (XlsxBaseAttr.IsValid(rot.lon))
				Int32.TryParse(rot.lon.value, out drawScene3d_rot.lon);
			if (XlsxBaseAttr.IsValid(rot.rev))
				Int32.TryParse(rot.rev.value, out drawScene3d_rot.rev);

			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_sp3d(CT_sp3d sp3d, XlsxDrawSp3d drawSp3d)
		{
			if (sp3d == null)
				return false;

			if (XlsxBaseAttr.IsValid(sp3d.extrusionH))
				Int32.TryParse(sp3d.extrusionH.value, out drawSp3d.extrusionH);
			// Unlike its neighbours, contourW uses Int32.Parse, which throws FormatException on
			// non-numeric text instead of writing 0.
			if (XlsxBaseAttr.IsValid(sp3d.contourW))
				drawSp3d.contourW = Int32.Parse(sp3d.contourW.value);
			if (sp3d.bevelB != null)
			{
				if (XlsxBaseAttr.IsValid(sp3d.bevelB.w))
					Int32.TryParse(sp3d.bevelB.w.value, out drawSp3d.bevelB_w);
				if (XlsxBaseAttr.IsValid(sp3d.bevelB.h))
					Int32.TryParse(sp3d.bevelB.h.value, out drawSp3d.bevelB_h);
			}
			if (sp3d.bevelT != null)
			{
				if (XlsxBaseAttr.IsValid( sp3d.bevelT.w))
					Int32.TryParse(sp3d.bevelT.w.value, out drawSp3d.bevelT_w);
				if (XlsxBaseAttr.IsValid(sp3d.bevelT.h))
					Int32.TryParse(sp3d.bevelT.h.value, out drawSp3d.bevelT_h);
			}

			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_style_ref(CT_lnRef inRef, XlsxDrawStyle_Ref style_Ref)
		{
			if (inRef == null)
				return false;

			// The same reader fills the line, fill, effect and font references; idx 0 is what the
			// shape and connector readers treat as no fill or no line.
			if (XlsxBaseAttr.IsValid(inRef.idx))
				Int32.TryParse(inRef.idx.value, out style_Ref.idx);

			if (inRef.scrgbClr != null)
			{
				if (XlsxBaseAttr.IsValid(inRef.scrgbClr.r))
					Int32.TryParse(inRef.scrgbClr.r.value, out style_Ref.r);
				if (XlsxBaseAttr.IsValid(inRef.scrgbClr.g))
					Int32.TryParse(inRef.scrgbClr.g.value, out style_Ref.g);
				if (XlsxBaseAttr.IsValid(inRef.scrgbClr.b))
					Int32.TryParse(inRef.scrgbClr.b.value, out style_Ref.b);
			}

			if (inRef.schemeClr != null && XlsxBaseAttr.IsValid(inRef.schemeClr.val))
				style_Ref.schemeClr_val = ST_SchemeColorVal.GetIndex(inRef.schemeClr.val.value);

			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_style(CT_style style, XlsxDrawStyle drawStyle)
		{
			if (style == null)
				return false;

			this.GetDrawData_style_ref(style.lnRef, drawStyle.lnRef);
			this.GetDrawData_style_ref(style.fillRef, drawStyle.fillRef);
			this.GetDrawData_style_ref(style.effectRef, drawStyle.effectRef);
			this.GetDrawData_style_ref(style.fontRef, drawStyle.fontRef);

			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_txBody_r(CT_r r, XlsxDrawTxBody_p txBody_p)
		{
			if (r == null)
				return false;

			// The run record is added to the paragraph before its fields are filled, so an element
			// with no properties or text still occupies a slot.
			XlsxDrawTxBody_r txBody_r = new XlsxDrawTxBody_r();
			txBody_p.rs.Add(txBody_r);

			if (r.rPr != null)
			{
				if (XlsxBaseAttr.IsValid(r.rPr.sz))
					Int32.TryParse(r.rPr.sz.value, out txBody_r.sz);		// 10pt=1000
				if (XlsxBaseAttr.IsValid(r.rPr.u))
					txBody_r.u = r.rPr.u.value;
				if (XlsxBaseAttr.IsValid(r.rPr.i))
					Int32.TryParse(r.rPr.i.value, out txBody_r.i);
				if (XlsxBaseAttr.IsValid(r.rPr.b))
					Int32.TryParse(r.rPr.b.value, out txBody_r.b);

				if (r.rPr.latin != null )
				{
					if (XlsxBaseAttr.IsValid(r.rPr.latin.typeface))
						txBody_r.latin.typeface = r.rPr.latin.typeface.value;
					// Missing pitchFamily or charset is stored as -1; a present but non-numeric
					// value makes Int32.Parse throw.
					txBody_r.latin.pitchFamily = (XlsxBaseAttr.IsValid(r.rPr.latin.pitchFamily)) ? Int32.Parse(r.rPr.latin.pitchFamily.value) : -1;
					txBody_r.latin.charset = (XlsxBaseAttr.IsValid(r.rPr.latin.charset)) ? Int32.Parse(r.rPr.latin.charset.value) : -1;
				}
				if (r.rPr.ea != null )
				{
					if (XlsxBaseAttr.IsValid(r.rPr.ea.typeface))
						txBody_r.ea.typeface = r.rPr.ea.typeface.value;
					txBody_r.ea.pitchFamily = (XlsxBaseAttr.IsValid(r.rPr.ea.pitchFamily)) ? Int32.Parse(r.rPr.ea.pitchFamily.value): -1;
					txBody_r.ea.charset = (XlsxBaseAttr.IsValid(r.rPr.ea.charset)) ? Int32.Parse(r.rPr.ea.charset.value) : -1;
				}

				this.GetDrawData_solidFill(r.rPr.solidFill, txBody_r.rPr_solidFill);
			}
			if (r.t != null)
			{
				txBody_r.t = r.t.nodeValue;
			}

			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_txBody_p(CT_p p, XlsxDrawTxBody txBody)
		{
			if (p == null)
				return false;

			XlsxDrawTxBody_p txBody_p = new XlsxDrawTxBody_p();

			if (p.pPr != null && XlsxBaseAttr.IsValid(p.pPr.algn))
				txBody_p.pPr_algn = p.pPr.algn.value;

			// The paragraph is added before its runs, so a paragraph with no runs still appears as
			// an empty entry.
			txBody.ps.Add(txBody_p);

			int cnt = p.mainNodeList.Count;
			for (int i = 0; i < cnt; i++)
			{
				XlsxBase obj = p.mainNodeList[i];

				// Runs and line breaks go through the run reader, and any other child is skipped;
				// a break's text is then replaced by a newline. For example, runs "AB", break, "C"
				// yield runs "AB", "\n", "C".
				if (obj.nodeName == null || string.Compare(obj.nodeName, "a:r") == 0 || string.Compare(obj.nodeName, "a:br") == 0)
				{
					this.GetDrawData_txBody_r((CT_r)obj, txBody_p);
					if (obj.nodeName != null && string.Compare(obj.nodeName, "a:br") == 0)
					{
						txBody_p.rs[txBody_p.rs.Count - 1].t = "\n";
					}
				}
			}

			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_txBody(CT_txBody txBody, XlsxDrawTxBody drawTxBody)
		{
			if (txBody == null)
				return false;

			// Without bodyPr nothing is read, not even the paragraphs.
			if (txBody.bodyPr == null)
				return false;

			if (XlsxBaseAttr.IsValid(txBody.bodyPr.anchor))
				drawTxBody.anchor = ST_TextAnchoringType.GetIndex(txBody.bodyPr.anchor.value);
			if (XlsxBaseAttr.IsValid(txBody.bodyPr.anchorCtr))
				Int32.TryParse(txBody.bodyPr.anchorCtr.value, out drawTxBody.anchorCtr);
			if (XlsxBaseAttr.IsValid(txBody.bodyPr.vert))
				drawTxBody.vert = ST_TextVerticalType.GetIndex(txBody.bodyPr.vert.value);

			// Only "square" sets wrap to 1; "none" or any other value leaves the record's default
			// unchanged.
			if (XlsxBaseAttr.IsValid(txBody.bodyPr.wrap))
			{
				if (string.Compare(txBody.bodyPr.wrap.value, "square") == 0)			// 0=none 1=square
					drawTxBody.wrap = 1;
			}

			if ( XlsxBaseAttr.IsValid(txBody.bodyPr.rtlCol))
				Int32.TryParse(txBody.bodyPr.rtlCol.value, out drawTxBody.rtlCol);

			// A non-numeric inset falls back to 90000 for left and right and 46800 for top and
			// bottom; a missing inset leaves the record's default.
			int tempInt = 0;
			if ( XlsxBaseAttr.IsValid(txBody.bodyPr.lIns))
				drawTxBody.lIns = Int32.TryParse(txBody.bodyPr.lIns.value, out tempInt) ? tempInt : 90000;
			if ( XlsxBaseAttr.IsValid(txBody.bodyPr.rIns))
				drawTxBody.rIns = Int32.TryParse(txBody.bodyPr.rIns.value, out tempInt) ? tempInt : 90000;
			if ( XlsxBaseAttr.IsValid(txBody.bodyPr.tIns))
				drawTxBody.tIns = Int32.TryParse(txBody.bodyPr.tIns.value, out tempInt) ? tempInt : 46800;
			if ( XlsxBaseAttr.IsValid(txBody.bodyPr.bIns))
				drawTxBody.bIns = Int32.TryParse(txBody.bodyPr.bIns.value, out tempInt) ? tempInt : 46800;

			int cnt = txBody.mainNodeList.Count;
			for (int i = 0; i < cnt; i++)
			{
				// Every main child of the text body is read as a paragraph.
				CT_p child = (CT_p)txBody.mainNodeList[i];
				this.GetDrawData_txBody_p(child, drawTxBody);
			}

			return true;
		}

		// ----------------------------------------------------------------------
		private bool GetDrawData_ln(CT_ln ln, XlsxDrawLn drawLn)
		{
			if (ln == null)
				return false;

			// Line width is kept as the integer written in the file; the compound type becomes an
			// index, while dash and arrow-end settings keep their raw text.
			if (XlsxBaseAttr.IsValid(ln.w))
				Int32.TryParse(ln.w.value, out drawLn.w);
			if (XlsxBaseAttr.IsValid(ln.cmpd))
				drawLn.cmpd = ST_CompoundLine.GetIndex(ln.cmpd.value);
			this.GetDrawData_solidFill(ln.solidFill, drawLn.solidFill);

			if (ln.prstDash != null && XlsxBaseAttr.IsValid(ln.prstDash.val))
				drawLn.prstDash = ln.prstDash.val.value;

			if (ln.headEnd != null)
			{
				if ( XlsxBaseAttr.IsValid(ln.headEnd.type))
					drawLn.headEnd_type = ln.headEnd.type.value;
				if ( XlsxBaseAttr.IsValid(ln.headEnd.len))
					drawLn.headEnd_len = ln.headEnd.len.value;
				if ( XlsxBaseAttr.IsValid(ln.headEnd.w))
					drawLn.headEnd_w = ln.headEnd.w.value;
			}
			if (ln.tailEnd != null)
			{
				if ( XlsxBaseAttr.IsValid(ln.tailEnd.type))
					drawLn.tailEnd_type = ln.tailEnd.type.value;
				if ( XlsxBaseAttr.IsValid(ln.tailEnd.len))
					drawLn.tailEnd_len = ln.tailEnd.len.value;
				if ( XlsxBaseAttr.IsValid(ln.tailEnd.w))
					drawLn.tailEnd_w = ln.tailEnd.w.value;
			}

			// Same precedence as the shape fill: an explicit noFill wins, then a solid or gradient
			// line fill, and otherwise the value derived from the style's lnRef is kept.
			if (ln.noFill != null)
				drawLn.isNoFill = true;
			else if ((ln.solidFill != null) || (ln.gradFill != null))
				drawLn.isNoFill = false;

			return true;
		}

		// ----------------------------------------------------------------------
		internal bool CheckImageName(string name)
		{
			if (wsDr == null)
				return false;

			// ptr is the index of the anchor found by GetMainNode; the increment at the end moves
			// the search past it. Only pictures that sit directly under an anchor are checked, so
			// pictures inside groups are not found.
			int ptr = 0;
			for(;;)
			{
				CT_twoCellAnchor child = (CT_twoCellAnchor) wsDr.GetMainNode("xdr:", ref ptr);
				if (child == null )
					break;

				int cnt = child.GetMainChildCount();
				for(int i=0;i<cnt;i++)
				{
					DrawParam drawParam = new DrawParam( (XlsxBaseDrw)child.mainNodeList[i] );

					// DrawType.Picture
					if (drawParam.pic != null )
					{
						if ( drawParam.pic.nvPicPr != null && drawParam.pic.nvPicPr.cNvPr != null && XlsxBaseAttr.IsValid(drawParam.pic.nvPicPr.cNvPr.name))
						{
							// The comparison is case-sensitive, so "Image 1" does not match "image
							// 1".
							if ( string.Compare( name, drawParam.pic.nvPicPr.cNvPr.name.value ) == 0 )
								return true;
						}
					}	
				}
				ptr++;
			}
			return false;
		}

		// ----------------------------------------------------------------------
		internal string[] ImageNames()
		{
			// Null means there is no drawing tree, while an empty array means a tree without named
			// pictures; duplicate names are all listed, in document order.
			if (wsDr == null)
				return null;

			List<string> nameList = new List<string>();

			int ptr = 0;

			for(;;)
			{
				CT_twoCellAnchor child = (CT_twoCellAnchor) wsDr.GetMainNode("xdr:", ref ptr);
				if (child == null )
					break;

				int cnt = child.GetMainChildCount();
				for(int i=0;i<cnt;i++)
				{
					DrawParam drawParam = new DrawParam( (XlsxBaseDrw)child.mainNodeList[i] );

					// DrawType.Picture
					if (drawParam.pic != null )
					{
						if ( drawParam.pic.nvPicPr != null && drawParam.pic.nvPicPr.cNvPr != null && XlsxBaseAttr.IsValid(drawParam.pic.nvPicPr.cNvPr.name))
						{
							nameList.Add( drawParam.pic.nvPicPr.cNvPr.name.value );
						}
					}	
				}
				ptr++;
			}
			return nameList.ToArray();
		}

		// ----------------------------------------------------------------------
		internal bool DeleteImage(string name)
		{
			// Only the first anchor holding a directly nested picture whose name matches exactly
			// is removed.
			bool isDelete = false;

			if ( wsDr == null )
				return isDelete;
			int ptr = 0;

			for(;;)
			{
				CT_twoCellAnchor child = (CT_twoCellAnchor) wsDr.GetMainNode("xdr:", ref ptr);
				if (child == null )
					break;

				int cnt = child.GetMainChildCount();
				for(int i=0;i<cnt;i++)
				{
					DrawParam drawParam = new DrawParam( (XlsxBaseDrw)child.mainNodeList[i] );

					// DrawType.Picture
					if (drawParam.pic != null )
					{
						if ( drawParam.pic.nvPicPr != null && drawParam.pic.nvPicPr.cNvPr != null && XlsxBaseAttr.IsValid(drawParam.pic.nvPicPr.cNvPr.name))
						{
							if ( name == drawParam.pic.nvPicPr.cNvPr.name.value )
							{
								// The whole anchor at ptr is removed, together with anything else
								// it contains; the picture's relationship and image part are left
								// as they are.
								wsDr.RemoveChild(ptr, 1);
								return true;
							}
						}
					}	
				}
				ptr++;
			}
			return isDelete;
		}


	}
}
