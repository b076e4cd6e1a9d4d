using System;
using System.Xml;

namespace JalvoRia.Xlsx {
	/******** 内部クラス(これ以降) ********/
	/// <summary>
	/// CT_nvCxnSpPr クラス (http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing)
	/// Summary:
	///		コネクタの非表示プロパティ
	///		XLSX NODE : &lt;xdr:nvCxnSpPr>
	/// </summary>
	internal class CT_nvCxnSpPr : XlsxBase {
		internal CT_cNvCxnSpPr cNvCxnSpPr;				// XLS NODE : <xdr:cNvCxnSpPr
		internal CT_cNvPr cNvPr;						// XLS NODE : <xdr:cNvPr
		/// <summary>
		/// 初期化
		/// </summary>
		public CT_nvCxnSpPr() { }
		/// <summary>
		/// 初期化(算出プロパティ設定値より初期化)
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <param name="parent">親ノード</param>
		public CT_nvCxnSpPr(XmlReader reader, XlsxBase parent) {
			SetParent(parent);		// 親ノードの設定
			GetElementData(reader);
		}
		/// <summary>
		/// OBJECT DESTRY
		/// </summary>
		/// <param name="disposing">リソース開放(True:終了 False:途中)</param>
		protected override void Dispose(bool disposing) {
			if (!disposed) {
				if (disposing) {
					cNvCxnSpPr = null;
					cNvPr = null;
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// XMLの要素情報を取得
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <returns>TRUE:正常終了 FALSE:異常</returns>
		internal override bool GetElementData(XmlReader reader) {
			// The read node name is kept so the element is written back under the same name.
			SetOriginalNodeName(reader);					// ノード名を保存

			/* 属性情報の取得 */
			if (reader.HasAttributes) {
				for (int i = 0; i < reader.AttributeCount; i++) {
					// Unhandled attributes are kept through LearnAttribute so they are written
					// back unchanged.
					reader.MoveToAttribute(i);

					LearnAttribute(reader.Name, reader.Value);		// リファレンスジェネレータの生成
				}
				/* 属性情報を正常に戻す */
				reader.MoveToElement();
			}
			/* 要素情報の取得 */
			if (!reader.IsEmptyElement) {
				while (reader.Read()) {
					// The first end element met closes this node, because every child element is
					// consumed by its own reader call.
					if (reader.NodeType == XmlNodeType.EndElement) {
						break;
					}
					if (reader.NodeType == XmlNodeType.Element) {
						switch (reader.Name) {
						case "xdr:cNvCxnSpPr":
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_cNvCxnSpPr>(ref cNvCxnSpPr, reader);
							break;
						case "xdr:cNvPr":
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_cNvPr>(ref cNvPr, reader);
							break;
						default:
							// Unknown child tags are stored so the file round-trips without loss.
							AppendDefaultNodeList(reader, null);		// 聞かないタグ情報を保存する
							break;
						}
					}
				}
			}
			return (true);
		}
	}
	/// <summary>
	/// CT_cxnSp クラス (http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing)
	/// Summary:
	///		D&amp;D線情報
	///		XLSX NODE : &lt;xdr:cxnSp>
	/// </summary>
	internal class CT_cxnSp : XlsxBaseDrw {
		internal XlsxBaseAttr fPublished;					// XLSX ATTR : fPublished
		internal XlsxBaseAttr macro;						// XLSX ATTR : macro
		internal CT_nvCxnSpPr nvCxnSpPr;					// XLSX NODE : <xdr:nvCxnSpPr>
		internal CT_spPr spPr;								// XLSX NODE : <xdr:spPr>
		internal CT_style style;							// XLSX NODE : <xdr:style>
		/// <summary>
		/// 初期化
		/// </summary>
		public CT_cxnSp() {
			// optionParam marks the drawing kind so shared XlsxBaseDrw code can tell connectors
			// apart; both constructors must set it.
			this.optionParam = XlsxDrawType.Connect;
		}
		/// <summary>
		/// 初期化(算出プロパティ設定値より初期化)
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <param name="parent">親ノード</param>
		public CT_cxnSp(XmlReader reader, XlsxBase parent) {
			// Set before GetElementData so the kind is already known while the children are read.
			this.optionParam = XlsxDrawType.Connect;
			SetParent(parent);		// 親ノードの設定
			GetElementData(reader);
		}

		/// <summary>
		/// OBJECT DESTRY
		/// </summary>
		/// <param name="disposing">リソース開放(True:終了 False:途中)</param>
		protected override void Dispose(bool disposing) {
			if (!disposed) {
				if (disposing) {
					nvCxnSpPr = null;
					spPr = null;
					style = null;
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// XMLの要素情報を取得
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <returns>TRUE:正常終了 FALSE:異常</returns>
		internal override bool GetElementData(XmlReader reader) {
			SetOriginalNodeName(reader);					// ノード名を保存

			/* 属性情報の取得 */
			if (reader.HasAttributes) {
				for (int i = 0; i < reader.AttributeCount; i++) {
					reader.MoveToAttribute(i);
					switch (reader.Name) {
					case "fPublished":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref fPublished, reader);
						break;
					case "macro":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref macro, reader);
						break;
					default:
						LearnAttribute(reader.Name, reader.Value);		// リファレンスジェネレータの生成
						break;
					}
				}
				/* 属性情報を正常に戻す */
				reader.MoveToElement();
			}
			/* 要素情報の取得 */
			if (!reader.IsEmptyElement) {
				while (reader.Read()) {
					if (reader.NodeType == XmlNodeType.EndElement) {
						break;
					}
					if (reader.NodeType == XmlNodeType.Element) {
						switch (reader.Name) {
						case "xdr:nvCxnSpPr":
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_nvCxnSpPr>(ref nvCxnSpPr, reader);
							break;
						case "xdr:spPr":
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_spPr>(ref spPr, reader);
							break;
						case "xdr:style":
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_style>(ref style, reader);
							break;
						default:
							AppendDefaultNodeList(reader, null);		// 聞かないタグ情報を保存する
							break;
						}
					}
				}
			}
			return (true);
		}
	}
	/// <summary>
	/// CT_cNvGraphicFramePr クラス (http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing)
	/// Summary:
	///		グラフィックフレームの非表示描画プロパティ
	///		XLSX NODE : &lt;xdr:cNvGraphicFramePr>
	/// </summary>
	internal class CT_cNvGraphicFramePr : XlsxBase {
		/// <summary>
		/// 初期化
		/// </summary>
		public CT_cNvGraphicFramePr() { }
		/// <summary>
		/// 初期化(算出プロパティ設定値より初期化)
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <param name="parent">親ノード</param>
		public CT_cNvGraphicFramePr(XmlReader reader, XlsxBase parent) {
			SetParent(parent);		// 親ノードの設定
			GetElementData(reader);
		}
		/// <summary>
		/// OBJECT DESTRY
		/// </summary>
		/// <param name="disposing">リソース開放(True:終了 False:途中)</param>
		protected override void Dispose(bool disposing) {
			if (!disposed) {
				if (disposing) {
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// XMLの要素情報を取得
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <returns>TRUE:正常終了 FALSE:異常</returns>
		internal override bool GetElementData(XmlReader reader) {
			SetOriginalNodeName(reader);					// ノード名を保存

			/* 属性情報の取得 */
			if (reader.HasAttributes) {
				for (int i = 0; i < reader.AttributeCount; i++) {
					reader.MoveToAttribute(i);

					LearnAttribute(reader.Name, reader.Value);		// リファレンスジェネレータの生成
				}
				/* 属性情報を正常に戻す */
				reader.MoveToElement();
			}
			/* 要素情報の取得 */
			if (!reader.IsEmptyElement) {
				while (reader.Read()) {
					if (reader.NodeType == XmlNodeType.EndElement) {
						break;
					}
					if (reader.NodeType == XmlNodeType.Element) {
						// This node has no known children, so every child is kept as is.
						AppendDefaultNodeList(reader, null);					// 聞かないタグ情報を保存する

					}
				}
			}
			return (true);
		}
	}
	/// <summary>
	/// CT_nvGraphicFramePr クラス (http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing)
	/// Summary:
	///		グラフィックフレームの非表示プロパティ
	///		XLSX NODE : &lt;xdr:nvGraphicFramePr>
	/// </summary>
	internal class CT_nvGraphicFramePr : XlsxBase {
		internal CT_cNvGraphicFramePr cNvGraphicFramePr;	// XLS NODE : <xdr:cNvGraphicFramePr
		internal CT_cNvPr cNvPr;							// XLS NODE : <xdr:cNvPr
		/// <summary>
		/// 初期化
		/// </summary>
		public CT_nvGraphicFramePr() { }
		/// <summary>
		/// 初期化(算出プロパティ設定値より初期化)
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <param name="parent">親ノード</param>
		public CT_nvGraphicFramePr(XmlReader reader, XlsxBase parent) {
			SetParent(parent);		// 親ノードの設定
			GetElementData(reader);
		}
		/// <summary>
		/// OBJECT DESTRY
		/// </summary>
		/// <param name="disposing">リソース開放(True:終了 False:途中)</param>
		protected override void Dispose(bool disposing) {
			if (!disposed) {
				if (disposing) {
					cNvGraphicFramePr = null;
					cNvPr = null;
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// XMLの要素情報を取得
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <returns>TRUE:正常終了 FALSE:異常</returns>
		internal override bool GetElementData(XmlReader reader) {
			SetOriginalNodeName(reader);					// ノード名を保存

			/* 属性情報の取得 */
			if (reader.HasAttributes) {
				for (int i = 0; i < reader.AttributeCount; i++) {
					reader.MoveToAttribute(i);

					LearnAttribute(reader.Name, reader.Value);		// リファレンスジェネレータの生成
				}
				/* 属性情報を正常に戻す */
				reader.MoveToElement();
			}
			/* 要素情報の取得 */
			if (!reader.IsEmptyElement) {
				while (reader.Read()) {
					if (reader.NodeType == XmlNodeType.EndElement) {
						break;
					}
					if (reader.NodeType == XmlNodeType.Element) {
						switch (reader.Name) {
						case "xdr:cNvGraphicFramePr":
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_cNvGraphicFramePr>(ref cNvGraphicFramePr, reader);
							break;
						case "xdr:cNvPr":
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_cNvPr>(ref cNvPr, reader);
							break;
						default:
							AppendDefaultNodeList(reader, null);		// 聞かないタグ情報を保存する
							break;
						}
					}
				}
			}
			return (true);
		}
	}
	/// <summary>
	/// CT_graphicFrame クラス (http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing)
	/// Summary:
	///		D&amp;D図 情報
	///		XLSX NODE : &lt;xdr:graphicFrame>
	/// </summary>
	internal class CT_graphicFrame : XlsxBaseDrw {
		internal XlsxBaseAttr macro;						// XLSX ATTR : macro
		internal CT_graphic graphic;						// XLSX NODE : <a:graphic>
		internal CT_nvGraphicFramePr nvGraphicFramePr;		// XLSX NODE : <xdr:nvGraphicFramePr>
		internal CT_xfrm xfrm;								// XLSX NODE : <xdr:xfrm>
		/// <summary>
		/// 初期化
		/// </summary>
		public CT_graphicFrame() {
			this.optionParam = XlsxDrawType.GraphicFrame;
		}
		/// <summary>
		/// 初期化(算出プロパティ設定値より初期化)
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <param name="parent">親ノード</param>
		public CT_graphicFrame(XmlReader reader, XlsxBase parent) {
			this.optionParam = XlsxDrawType.GraphicFrame;
			SetParent(parent);		// 親ノードの設定
			GetElementData(reader);
		}
		/// <summary>
		/// OBJECT DESTRY
		/// </summary>
		/// <param name="disposing">リソース開放(True:終了 False:途中)</param>
		protected override void Dispose(bool disposing) {
			if (!disposed) {
				if (disposing) {
					graphic = null;
					nvGraphicFramePr = null;
					xfrm = null;
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// XMLの要素情報を取得
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <returns>TRUE:正常終了 FALSE:異常</returns>
		internal override bool GetElementData(XmlReader reader) {
			SetOriginalNodeName(reader);					// ノード名を保存

			/* 属性情報の取得 */
			if (reader.HasAttributes) {
				for (int i = 0; i < reader.AttributeCount; i++) {
					reader.MoveToAttribute(i);

					switch (reader.Name) {
					case "macro":	GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref macro, reader); break;
					default:
						LearnAttribute(reader.Name, reader.Value);		// リファレンスジェネレータの生成
						break;
					}
				}
				/* 属性情報を正常に戻す */
				reader.MoveToElement();
			}
			/* 要素情報の取得 */
			if (!reader.IsEmptyElement) {
				while (reader.Read()) {
					if (reader.NodeType == XmlNodeType.EndElement) {
						break;
					}
					if (reader.NodeType == XmlNodeType.Element) {
						switch (reader.Name) {
						case "a:graphic":				GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_graphic>(ref graphic, reader); break;
						case "xdr:nvGraphicFramePr":	GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_nvGraphicFramePr>(ref nvGraphicFramePr, reader); break;
						case "xdr:xfrm":				GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_xfrm>(ref xfrm, reader); break;
						default:
							AppendDefaultNodeList(reader, null);			// 聞かないタグ情報を保存する

							break;
						}
					}
				}
			}
			return (true);
		}
	}
	/// <summary>
	/// TAG : &lt;xdr:grpSp>
	/// </summary>
	internal class CT_grpSp : XlsxBaseDrw {
		internal CT_grpSpPr grpSpPr;						// XLSX NODE : <xdr:grpSpPr>
		internal CT_nvGrpSpPr nvGrpSpPr;					// XLSX NODE : <xdr:nvGrpSpPr>
		/// <summary>
		/// 初期化
		/// </summary>
		public CT_grpSp() {
			this.optionParam = XlsxDrawType.Group;
		}
		/// <summary>
		/// 初期化(算出プロパティ設定値より初期化)
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <param name="parent">親ノード</param>
		public CT_grpSp(XmlReader reader, XlsxBase parent) {
			this.optionParam = XlsxDrawType.Group;
			SetParent(parent);		// 親ノードの設定
			GetElementData(reader);
		}
		/// <summary>
		/// OBJECT DESTRY
		/// </summary>
		/// <param name="disposing">リソース開放(True:終了 False:途中)</param>
		protected override void Dispose(bool disposing) {
			if (!disposed) {
				if (disposing) {
					grpSpPr = null;
					nvGrpSpPr = null;
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// XMLの要素情報を取得
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <returns>TRUE:正常終了 FALSE:異常</returns>
		internal override bool GetElementData(XmlReader reader) {
			SetOriginalNodeName(reader);					// ノード名を保存

			/* 属性情報の取得 */
			if (reader.HasAttributes) {
				for (int i = 0; i < reader.AttributeCount; i++) {
					reader.MoveToAttribute(i);

					LearnAttribute(reader.Name, reader.Value);		// リファレンスジェネレータの生成
				}
				/* 属性情報を正常に戻す */
				reader.MoveToElement();
			}
			/* 要素情報の取得 */
			if (!reader.IsEmptyElement) {
				while (reader.Read()) {
					if (reader.NodeType == XmlNodeType.EndElement) {
						break;
					}
					if (reader.NodeType == XmlNodeType.Element) {
						switch (reader.Name) {
						case "xdr:grpSpPr":			GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_grpSpPr>(ref grpSpPr, reader); break;
						case "xdr:nvGrpSpPr":		GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_nvGrpSpPr>(ref nvGrpSpPr, reader); break;
						// A group may nest any drawing kind, itself included; these are kept in
						// the child list in document order and not in fields.
						case "xdr:graphicFrame":	GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_graphicFrame>(reader); break;
						case "xdr:grpSp":			GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_grpSp>(reader); break;
						case "xdr:pic":				GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_pic>(reader); break;
						case "xdr:sp":				GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_sp>(reader); break;
						case "xdr:cxnSp":			GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_cxnSp>(reader); break;
						default:
							AppendDefaultNodeList(reader, null);			// 聞かないタグ情報を保存する

							break;
						}
					}
				}
			}
			return (true);
		}
	}
	/// <summary>
	/// CT_twoCellAnchor クラス (http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing)
	/// Summary:
	///		セルアンカー情報
	///		XLSX NODE : &lt;xdr:twoCellAnchor>
	/// </summary>
	internal class CT_twoCellAnchor : XlsxBase {
		internal XlsxBaseAttr editAs;						// XLSX ATTR : editAs
		internal CT_clientData clientData;					// XLSX NODE : <xdr:clientData>
		internal CT_from from;								// XLSX NODE : <xdr:from>
		internal CT_from to;								// XLSX NODE : <xdr:to>
		internal CT_sp sp;									// XLSX NODE : <xdr:sp>
		/// <summary>
		/// 初期化
		/// </summary>
		public CT_twoCellAnchor() { }
		/// <summary>
		/// 初期化(算出プロパティ設定値より初期化)
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <param name="parent">親ノード</param>
		public CT_twoCellAnchor(XmlReader reader, XlsxBase parent) {
			SetParent(parent);		// 親ノードの設定
			GetElementData(reader);
		}
		/// <summary>
		/// OBJECT DESTRY
		/// </summary>
		/// <param name="disposing">リソース開放(True:終了 False:途中)</param>
		protected override void Dispose(bool disposing) {
			if (!disposed) {
				if (disposing) {
					clientData = null;
					from = null;
					to = null;
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// XMLの要素情報を取得
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <returns>TRUE:正常終了 FALSE:異常</returns>
		internal override bool GetElementData(XmlReader reader) {
			SetOriginalNodeName(reader);					// ノード名を保存

			/* 属性情報の取得 */
			if (reader.HasAttributes) {
				for (int i = 0; i < reader.AttributeCount; i++) {
					reader.MoveToAttribute(i);
					switch (reader.Name) {
					case "editAs":	GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref editAs, reader); break;
					default:
						LearnAttribute(reader.Name, reader.Value);		// リファレンスジェネレータの生成
					break;
					}
				}
				/* 属性情報を正常に戻す */
				reader.MoveToElement();
			}
			/* 要素情報の取得 */
			if (!reader.IsEmptyElement) {
				while (reader.Read()) {
					if (reader.NodeType == XmlNodeType.EndElement) {
						break;
					}
					if (reader.NodeType == XmlNodeType.Element) {
						switch (reader.Name) {
						case "xdr:from":	GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_from>(ref from, reader); break;
						// to has the same column, offset, row and offset layout as from, so the
						// CT_from type is reused for both.
						case "xdr:to":		GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_from>(ref to, reader); break;
						case "xdr:graphicFrame":	GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_graphicFrame>(reader); break;
						case "xdr:grpSp":			GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_grpSp>(reader); break;
						case "xdr:pic":				GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_pic>(reader); break;
						// sp is held in a single field, unlike the other drawing kinds, so a
						// second xdr:sp in one anchor replaces the reference held here.
						case "xdr:sp":				GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_sp>(ref sp, reader); break;
						case "xdr:cxnSp":			GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_cxnSp>(reader); break;
						// clientData is added to the child list and not stored in the clientData
						// field, so that field stays null for anchors that were read from a file.
						case "xdr:clientData":		GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_clientData>(reader); break;
						default:
							AppendDefaultNodeList(reader, null);			// 聞かないタグ情報を保存する

							break;
						}
					}
				}
			}
			return (true);
		}
		/// <summary>
		/// &lt;xdr:from> 等の作成
		/// </summary>
		internal CT_from CreateFrom(string tagName, XlsxDrawPos drawPos) {
			CT_from from = new CT_from();
			from.SetParent(this, tagName);

			// from is appended before its child nodes are created, so it takes the place that
			// matches the order in which CreateTwoCellAnchor calls it: from before to.
			AppendDefaultNodeList(null, from);
			from.col = from.CreateChild("xdr:col");
			from.colOff = from.CreateChild("xdr:colOff");
			from.row = from.CreateChild("xdr:row");
			from.rowOff = from.CreateChild("xdr:rowOff");
			// drawPos values are written as decimal text; the offsets are emitted as given, with
			// no unit conversion.
			from.col.nodeValue = drawPos.col.ToString();
			from.colOff.nodeValue = drawPos.colOff.ToString();
			from.row.nodeValue = drawPos.row.ToString();
			from.rowOff.nodeValue = drawPos.rowOff.ToString();

			SetModify();

			return from;
		}
		/// <summary>
		/// &lt;xdr:pic> 作成
		/// </summary>
		internal CT_pic CreatePic(string tagName, XlsxDrawValue drawValue) {
			CT_pic pic = new CT_pic();
			pic.SetParent(this, tagName);

			// The child is added to this anchor before its parts are created, so it falls after
			// from and to and before clientData in output order.
			AddChild(pic);

			pic.nvPicPr = pic.CreateNvPicPr("xdr:nvPicPr", drawValue);
			pic.blipFill = pic.CreateBlipFill("xdr:blipFill", drawValue);
			pic.spPr = pic.CreateSpPr("xdr:spPr", drawValue);

			SetModify();

			return pic;
		}
		/// <summary>
		/// &lt;xdr:sp> 作成
		/// </summary>
		internal CT_sp CreateSp(string tagName, XlsxDrawValue drawValue) {
			CT_sp sp = new CT_sp();
			sp.SetParent(this, tagName);

			AddChild(sp);

			sp.nvSpPr = sp.CreateNvSpPr("xdr:nvSpPr", drawValue);
			sp.spPr = sp.CreateSpPr("xdr:spPr", drawValue);
			sp.style = sp.CreateStyle("xdr:style", drawValue);
			// A text body is only built for text boxes; other simple shapes get no txBody node.
			if (drawValue.isTextBox) {
				sp.txBody = sp.CreateTxBody("xdr:txBody", drawValue);	// TextBox template
			}
			SetModify();

			return sp;
		}
		/// <summary>
		/// &lt;xdr:clientData> 作成
		/// </summary>
		internal CT_clientData CreateClientData(string tagName, XlsxDrawValue drawValue) {
			CT_clientData data = new CT_clientData();
			data.SetParent(this, tagName);

			AddChild(data);

			SetModify();

			return data;
		}
	}
	/// <summary>
	/// CT_wsDr クラス
	/// Summary:
	///		&lt;xdr:wsDr> 
	///		プロパティを格納するための要素を定義します。
	/// Notes:
	///		This WorkSheet element is the root element for this part. It specifies all the drawing objects that are found on a worksheet.
	/// </summary>
	internal class CT_wsDr : XlsxBase {
		/// <summary>
		/// 初期化
		/// </summary>
		public CT_wsDr() { }
		/// <summary>
		/// Initialization
		/// </summary>
		/// <param name="reader">XmlQuerying Object</param>
		/// <param name="parent">XlsxBase Object</param>
		public CT_wsDr(XmlReader reader, XlsxBase parent) {
			SetParent(parent);		// 親ノードの設定
			GetElementData(reader);
		}
		/// <summary>
		/// Reads the XLSX attribute values in the arguments and sets them to the fields of this class.
		/// </summary>
		/// <param name="reader">XmlQuerying Object</param>
		/// <returns>Successful end: True</returns>
		internal override bool GetElementData(XmlReader reader) {
			SetOriginalNodeName(reader);					// ノード名を保存

			/* 属性情報の取得 */
			if (reader.HasAttributes) {
				for (int i = 0; i < reader.AttributeCount; i++) {
					reader.MoveToAttribute(i);

					LearnAttribute(reader.Name, reader.Value);		// リファレンスジェネレータの生成
				}
				/* 属性情報を正常に戻す */
				reader.MoveToElement();
			}

			/* 要素情報の取得 */
			if (!reader.IsEmptyElement) {
				while (reader.Read()) {
					if (reader.NodeType == XmlNodeType.EndElement) {
						break;
					}
					if (reader.NodeType == XmlNodeType.Element) {
						switch (reader.Name) {
						case "xdr:twoCellAnchor":	GET_ELEMNTDATA_MACRO_CHILD_ARRAY <CT_twoCellAnchor>(reader); break;
						// oneCellAnchor is read into the same CT_twoCellAnchor type; its own tag
						// name is kept through SetOriginalNodeName so it round-trips under the
						// original name.
						case "xdr:oneCellAnchor":	GET_ELEMNTDATA_MACRO_CHILD_ARRAY <CT_twoCellAnchor>(reader); break;
						// AlternateContent wrappers are kept as child nodes so the choice and
						// fallback blocks survive a round trip.
						case "mc:AlternateContent":	GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_AlternateContent>(reader); break;
						default:
							AppendDefaultNodeList(reader, null);			// 聞かないタグ情報を保存する
							break;
						}
					}
				}
			}
			// The reader is closed once the root element is finished, so a caller must not read
			// further from it after this call returns.
			reader.Close();
			return (true);
		}
		/// <summary>
		/// On-memory XLSX data settings.
		/// Specified the pair from the argument and set it to XLSX on the memory.
		/// </summary>
		/// <param name="entry">Archive, ZipArchiveEntry</param>
		/// <param name="xml">Serialized XML data</param>
		/// <param name="namespaceURI">Namespace URI</param>
		/// <returns>Successful end: True</returns>
		internal bool SetElementData(XmlsEntry entry, XlsxXml xml, string namespaceURI) {
			// Writes this part through the shared default output routine.
			return (SetDefaultElementData(entry, xml, namespaceURI));
		}
		/// <summary>
		/// &lt;xdr:twoCellAnchor> 作成
		/// </summary>
		internal CT_twoCellAnchor CreateTwoCellAnchor(string tagName, string editAs, XlsxDrawValue drawValue) {
			CT_twoCellAnchor anchor = new CT_twoCellAnchor();
			anchor.editAs = new XlsxBaseAttr();

			anchor.SetParent(this, tagName);

			/* Attributes */
			anchor.editAs.value = editAs;

			// The attribute is registered with a null value and the XlsxBaseAttr object, so later
			// edits to anchor.editAs.value show up in the output.
			anchor.LearnAttribute("editAs", null, anchor.editAs);	// 参照ジェネレータの作成

			// The anchor is added to the root before its children are built, so new anchors always
			// go after the existing ones.
			AddChild(anchor);

			// from and to must be created first because each child is appended in call order, and
			// the drawing schema expects from, to, the object, then clientData.
			anchor.from = anchor.CreateFrom("xdr:from", drawValue.from);
			anchor.to = anchor.CreateFrom("xdr:to", drawValue.to);
			switch (drawValue.DrawType) {
			case XlsxDrawType.Picture :
				anchor.CreatePic("xdr:pic", drawValue);
				break;
			case XlsxDrawType.SimpleShape:
				anchor.CreateSp("xdr:sp", drawValue);
				break;
			// GraphicFrame, Group and Connect build no object here, so such an anchor holds only
			// from, to and clientData.
			case XlsxDrawType.GraphicFrame:
				break;
			case XlsxDrawType.Group:
				break;
			case XlsxDrawType.Connect:
				break;
			}
			// clientData is always appended last, whatever the draw type.
			anchor.CreateClientData("xdr:clientData", drawValue);
			SetModify();

			return anchor;
		}
		/// <summary>
		/// index 以降で prefix で始まるノードを取得
		/// </summary>
		/// <param name="prefix">接頭辞(xdr:)</param>
		/// <returns>prefixで始まるノードを返す。なければnull</returns>
		internal XlsxBase GetMainNode(string prefix, ref int index) {
			// index is left on the matching node, so a caller looking for the next match must step
			// past it first; when there is no match, index ends at the list count.
			while (index < mainNodeList.Count) {				// 配列サイズ内で
				// A plain prefix test: "xdr:" also matches any tag whose name merely begins with
				// those characters.
				if (mainNodeList[index].nodeName.StartsWith(prefix)) {
					return mainNodeList[index];	// 該当するノード発見
				}
				index++;																// 配列添字更新
			}
			return null;															// 該当ノードなし
		}
	}
	/// <summary>
	/// CT_xml クラス
	/// Summary:
	///		XML用
	///		XLSX NODE : &lt;v:xml>&lt;/v:xml>
	/// </summary>
	internal class CT_xml : XlsxBase {
		/// <summary>
		/// Only raised, never lowered, by CT_idmap while reading, so it holds the largest data
		/// number seen in this part.
		/// </summary>
		internal int vmlDataNo;			// idmap の data の最大値
		/// <summary>
		/// Only raised by CT_shape while reading, from both id and o:spid, so it holds the highest
		/// shape number found.
		/// </summary>
		internal int maxVmlId;			// VML図形IDの最大値
		/// X Shapelayout  ComplexType
		internal CT_shapelayout shapelayout;	// XLSX NODE :<o:shapelayout>
		/// Complex Shape ComplexType
		internal CT_shapetype shapetype;	// XLSX NODE :<v:shapetype>
		/// v Shape  ComplexType
		internal CT_shape shape;		// XLSX NODE : <v:Shape
		/// <summary>
		/// 初期化
		/// </summary>
		public CT_xml() { }
		/// <summary>
		/// 初期化(算出プロパティ設定値より初期化)
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <param name="parent">親ノード</param>
		public CT_xml(XmlReader reader, XlsxBase parent) {
			SetParent(parent);		// 親ノードの設定
			GetElementData(reader);
		}
		/// <summary>
		/// XMLの要素情報を取得
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <returns>TRUE:正常終了 FALSE:異常</returns>
		internal override bool GetElementData(XmlReader reader) {
			SetOriginalNodeName(reader);					// ノード名を保存

			/* 属性情報の取得 */
			if (reader.HasAttributes) {
				for (int i = 0; i < reader.AttributeCount; i++) {
					reader.MoveToAttribute(i);
					LearnAttribute(reader.Name, reader.Value);		// リファレンスジェネレータの生成
				}
				/* 属性情報を正常に戻す */
				reader.MoveToElement();
			}
			/* 要素情報の取得 */
			if (!reader.IsEmptyElement) {
				while (reader.Read()) {
					if (reader.NodeType == XmlNodeType.EndElement) {
						break;
					}
					if (reader.NodeType == XmlNodeType.Element) {
						switch (reader.Name) {
						case "o:shapelayout" :
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_shapelayout>(ref shapelayout, reader);
							break;
						case "v:shape" :
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_shape>(ref shape, reader);
							break;
						default:
							AppendDefaultNodeList(reader, null);		// 聞かないタグ情報を保存する
							break;
						}
					}
				}
			}
			return (true);
		}
		/// <summary>
		/// ファイル展開
		/// </summary>
		/// <param name="entry">エントリーアーカイブ</param>
		/// <param name="xml">XMLオブジェクト</param>
		/// <param name="namespaceURI">XMLネームスペース</param>
		/// <returns>TRUE:正常終了 FALSE:異常</returns>
		internal bool SetElementData(XmlsEntry entry, XlsxXml xml, string namespaceURI) {
			// Output goes through the on-memory variant, unlike CT_wsDr, which uses
			// SetDefaultElementData.
			return (SetDefaultElementDataOnMemory(entry, xml, namespaceURI));
		}
	}
	/// <summary>
	/// CT_shapelayout クラス
	/// Summary:
	///		形状レイアウト情報
	///		XLSX NODE : &lt;o:shapelayout
	/// </summary>
	internal class CT_shapelayout : XlsxBase {
		internal CT_idmap idmap;						// XLSX NODE : <o:idmap>
		/// <summary>
		/// 初期化
		/// </summary>
		public CT_shapelayout() { }
		/// <summary>
		/// 初期化(算出プロパティ設定値より初期化)
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <param name="parent">親ノード</param>
		public CT_shapelayout(XmlReader reader, XlsxBase parent) {
			SetParent(parent);		// 親ノードの設定
			GetElementData(reader);
		}
		/// <summary>
		/// XMLの要素情報を取得
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <returns>TRUE:正常終了 FALSE:異常</returns>
		internal override bool GetElementData(XmlReader reader) {
			SetOriginalNodeName(reader);					// ノード名を保存

			/* 属性情報の取得 */
			if (reader.HasAttributes) {
				for (int i = 0; i < reader.AttributeCount; i++) {
					reader.MoveToAttribute(i);
					LearnAttribute(reader.Name, reader.Value);		// リファレンスジェネレータの生成
				}
				/* 属性情報を正常に戻す */
				reader.MoveToElement();
			}
			/* 要素情報の取得 */
			if (!reader.IsEmptyElement) {
				while (reader.Read()) {
					if (reader.NodeType == XmlNodeType.EndElement) {
						break;
					}
					if (reader.NodeType == XmlNodeType.Element) {
						switch (reader.Name) {
						case "o:idmap" :
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_idmap>(ref idmap, reader);
							break;
						default:
							AppendDefaultNodeList(reader, null);		// 聞かないタグ情報を保存する
							break;
						}
					}
				}
			}
			return (true);
		}
	}
	/// <summary>
	/// CT_idmap クラス
	/// Summary:
	///		マップ情報
	///		XLSX NODE : &lt;o:idmap
	///		SAMPLE : o:idmap v:ext="edit" data="2"/
	/// </summary>
	internal class CT_idmap : XlsxBase {
		/// <summary>
		/// Besides being kept for output, data feeds the running maximum vmlDataNo on the CT_xml
		/// two levels up.
		/// </summary>
		internal XlsxBaseAttr data;						// XLSX ATTR : data
		/// <summary>
		/// 初期化
		/// </summary>
		public CT_idmap() { }
		/// <summary>
		/// 初期化(算出プロパティ設定値より初期化)
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <param name="parent">親ノード</param>
		public CT_idmap(XmlReader reader, XlsxBase parent) {
			SetParent(parent);		// 親ノードの設定
			GetElementData(reader);
		}
		/// <summary>
		/// XMLの要素情報を取得
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <returns>TRUE:正常終了 FALSE:異常</returns>
		internal override bool GetElementData(XmlReader reader) {
			SetOriginalNodeName(reader);					// ノード名を保存

			/* 属性情報の取得 */
			if (reader.HasAttributes) {
				for (int i = 0; i < reader.AttributeCount; i++) {
					reader.MoveToAttribute(i);
					switch (reader.Name) {
					case "data":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref data, reader);
						string str = data.value;
						// The data attribute may be a comma list; only the number after the last
						// comma is taken, so "1,3" gives 3 and a single value such as "2" gives 2.
						int num = str.LastIndexOf(",");
						// Starts at zero so a value that fails neither branch still compares
						// correctly against the stored maximum.
						int value = 0;		// VML図形用のIDに関する数値
						if (0 <= num) {
							// int.Parse throws on empty or non-numeric text, including a trailing
							// comma, so a malformed data value aborts the read instead of being
							// skipped.
							value = int.Parse( str.Substring(num + 1) );
						} else {
							// data.value without a comma is parsed whole, so this branch throws on
							// empty text as well.
							value = int.Parse(data.value);
						}
						// 最大値を保存しておく
						if (((CT_xml)(parent.parent)).vmlDataNo < value) {
							((CT_xml)(parent.parent)).vmlDataNo = value;
						}
						break;
					default:
						LearnAttribute(reader.Name, reader.Value);		// リファレンスジェネレータの生成
						break;
					}
				}
				/* 属性情報を正常に戻す */
				reader.MoveToElement();
			}
			return (true);
		}
	}
	/// <summary>
	/// CT_shapetype クラス
	/// Summary:
	///		&lt;v:shapetype
	/// </summary>
	internal class CT_shapetype : XlsxBase {
		/// <summary>
		/// 初期化
		/// </summary>
		public CT_shapetype() { }
		/// <summary>
		/// 初期化(算出プロパティ設定値より初期化)
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <param name="parent">親ノード</param>
		public CT_shapetype(XmlReader reader, XlsxBase parent) {
			SetParent(parent);		// 親ノードの設定
			GetElementData(reader);
		}
		/// <summary>
		/// XMLの要素情報を取得
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <returns>TRUE:正常終了 FALSE:異常</returns>
		internal override bool GetElementData(XmlReader reader) {
			SetOriginalNodeName(reader);					// ノード名を保存

			/* 属性情報の取得 */
			if (reader.HasAttributes) {
				for (int i = 0; i < reader.AttributeCount; i++) {
					reader.MoveToAttribute(i);
					LearnAttribute(reader.Name, reader.Value);		// リファレンスジェネレータの生成
				}
				/* 属性情報を正常に戻す */
				reader.MoveToElement();
			}
			/* 要素情報の取得 */
			if (!reader.IsEmptyElement) {
				while (reader.Read()) {
					if (reader.NodeType == XmlNodeType.EndElement) {
						break;
					}
					if (reader.NodeType == XmlNodeType.Element) {
						// Every shapetype child is kept unchanged so it is written back as it was
						// read.
						AppendDefaultNodeList(reader, null);		// 聞かないタグ情報を保存する
					}
				}
			}
			return (true);
		}
	}
	/// <summary>
	/// CT_shape クラス
	/// Summary:
	///		&lt;v:shape
	/// </summary>
	internal class CT_shape : XlsxBase {
		/// <summary>
		/// The id value is parsed for its shape number below and still kept as an attribute so it
		/// is written back unchanged.
		/// </summary>
		internal XlsxBaseAttr id;				// XLSX ATTR <v:shape type="#_x0000_t202" style="visibility:visible;" </v:shape>
		internal XlsxBaseAttr spid;				// o:spid="_x0000_s1025"
		/// <summary>
		/// 初期化
		/// </summary>
		public CT_shape() { }
		/// <summary>
		/// 初期化(算出プロパティ設定値より初期化)
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <param name="parent">親ノード</param>
		public CT_shape(XmlReader reader, XlsxBase parent) {
			SetParent(parent);		// 親ノードの設定
			GetElementData(reader);
		}
		/// <summary>
		/// XMLの要素情報を取得
		/// </summary>
		/// <param name="reader">算出プロパティ設定値</param>
		/// <returns>TRUE:正常終了 FALSE:異常</returns>
		internal override bool GetElementData(XmlReader reader) {
			SetOriginalNodeName(reader);					// ノード名を保存

			/* 属性情報の取得 */
			if (reader.HasAttributes) {
				for (int i = 0; i < reader.AttributeCount; i++) {
					reader.MoveToAttribute(i);
					switch (reader.Name) {
					case "id":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref id, reader);
						{
							// The shape number is the text after the first "_s"; an id like
							// "_x0000_s1025" yields 1025. If "_s" is absent, IndexOf returns -1
							// and the substring starts at index 1, which usually fails TryParse
							// and is ignored rather than thrown.
							string strNo = id.value.Substring(id.value.IndexOf("_s", 0) + 2);
							int no;
							if (int.TryParse(strNo, out no)) {
								// parent is cast to CT_xml directly, so a v:shape read under any
								// other parent throws InvalidCastException here.
								if (((CT_xml)(parent)).maxVmlId < no) {
									((CT_xml)(parent)).maxVmlId = no;
								}
							}
						}
						break;
					case "o:spid":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref spid, reader);
						{
							// o:spid is parsed the same way as id, so whichever of the two carries
							// the larger number raises maxVmlId; the running maximum only ever
							// grows.
							string strNo = spid.value.Substring(spid.value.IndexOf("_s", 0) + 2);
							int no;
							if (int.TryParse(strNo, out no)) {
								if (((CT_xml)(parent)).maxVmlId < no) {
									((CT_xml)(parent)).maxVmlId = no;
								}
							}
						}
						break;
					default:
						LearnAttribute(reader.Name, reader.Value);		// リファレンスジェネレータの生成
						break;
					}
				}
				/* 属性情報を正常に戻す */
				reader.MoveToElement();
			}
			/* 要素情報の取得 */
			if (!reader.IsEmptyElement) {
				while (reader.Read()) {
					if (reader.NodeType == XmlNodeType.EndElement) {
						break;
					}
					if (reader.NodeType == XmlNodeType.Element) {
						switch (reader.Name) {
						case "v:textbox" :
							GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_textbox>(reader);
							break;
						case "x:ClientData" :
							// Several textbox or ClientData children may occur; they are held in
							// the child list in the order they appear.
							GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_clientDataVml>(reader);
							break;
						default:
							AppendDefaultNodeList(reader, null);		// 聞かないタグ情報を保存する
							break;
						}
					}
				}
			}
			return (true);
		}
	}
	/******** 内部クラス(これまで) ********/
}
