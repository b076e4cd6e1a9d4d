/*
 * Holds the content-type table as a tree. Override children are parsed as main children. Default
 * children are parsed into CT_Default objects, appended to the default node list and also recorded
 * in deleteTable. The Create methods add entries, or replace the content type of an existing one,
 * and mark the tree modified so it is rewritten. SearchOverrideName finds an Override by part
 * name.
 */
using System.Xml;

namespace JalvoRia.Xlsx {
	internal class CT_Types : XlsxBase {

		/// <summary>
		/// Receives every CT_Default, both those parsed in GetElementData and those added by
		/// CreateDefault.
		/// </summary>
		internal XlsxDeleteTable deleteTable = new XlsxDeleteTable();

		public CT_Types()
			: base() {
			return;
		}

		public CT_Types(XmlReader reader, XlsxBase parent)
			: base() {
			SetParent(parent, null);
			GetElementData(reader);
			return;
		}

		internal override bool GetElementData(XmlReader reader) {

			SetOriginalNodeName(reader);

			//属性の取り込み
			if (reader.HasAttributes) {
				int atrcnt = reader.AttributeCount, i;
				for (i = 0; i < atrcnt; i++) {

					reader.MoveToAttribute(i);
					// Each attribute is learned as is, with no typed fields.
					LearnAttribute(reader.Name, reader.Value, null, false, -1);

				}//for
				reader.MoveToElement();
			}//if

			//読み込んで終わりのエレメントかどうか
			if (reader.IsEmptyElement) return true;

			//child
			while (reader.Read()) {
				if (reader.NodeType == XmlNodeType.EndElement) break;
				//子供の読み込み
				if (reader.NodeType == XmlNodeType.Element) {
					switch (reader.Name) {

						/*** child class ***/
						case "Override":
							GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_Override>(reader);
							break;
						case "Default": {
								//すべて保存しておく 書き込まれていないExtensionを消すのに利用
								CT_Default d = new CT_Default(reader, this);
								// The parsed Default is handed to AppendDefaultNodeList as its
								// object, so it lives in the default node list and not in the main
								// list that holds the Overrides.
								AppendDefaultNodeList(reader, d, -1);
								deleteTable.Add(d);
							}
							break;

						default:
							//既定のタグは全て保存しておく
							AppendDefaultNodeList(reader, null, -1);
							break;
					}//switch
				}
			}//while

			return true;
		}


		internal bool SetElementData(XmlsEntry entry, XlsxXml xml, string namespaceURI) {
			return SetDefaultElementData(entry, xml, namespaceURI);
		}

		/// <summary>
		/// Fills both attributes, registers each one by name through LearnAttribute with the true
		/// flag, appends the Override with AddChild, and marks this element modified so the change
		/// is written out.
		/// </summary>
		internal CT_Override CreateOverride(string partName, string contentType) {

			CT_Override ret = new CT_Override();
			ret.SetParent(this, "Override");

			ret.partName = new XlsxBaseAttr();
			ret.contentType = new XlsxBaseAttr();

			ret.partName.value = partName;
			ret.contentType.value = contentType;

			ret.LearnAttribute("PartName", null, ret.partName, true, -1);
			ret.LearnAttribute("ContentType", null, ret.contentType, true, -1);

			AddChild(ret, -1, null);

			//書き込みモード
			SetModify();

			return ret;
		}

		/// <summary>
		/// Builds the media type from a suffix. For example, ".controlproperties+xml" becomes
		/// "application/vnd.ms-excel.controlproperties+xml", while any other suffix such as
		/// ".spreadsheetml.table+xml" gets "application/vnd.openxmlformats-officedocument" in
		/// front.
		/// </summary>
		internal CT_Override CreateOverrideOfficedocument(string partName, string contentType) {
			switch (contentType) {
				case ".controlproperties+xml":
					return CreateOverride(partName, string.Format("application/vnd.ms-excel{0}", contentType));
			}

			return CreateOverride(partName, string.Format("application/vnd.openxmlformats-officedocument{0}", contentType));
		}

		/// <summary>
		/// With replaceMode, looks through childNodeList for a Default with the same extension,
		/// using the culture-sensitive and case-sensitive string.Compare, and updates its content
		/// type in place so no duplicate is added. If replaceMode is off or nothing matches, a new
		/// Default is appended.
		/// </summary>
		internal CT_Default CreateDefault(string extension, string contentType, bool replaceMode) {
			if (replaceMode) {
				int childCount = childNodeList.Count;
				for (int i = 0; i < childCount; i++) {
					XlsxBase xb = childNodeList[i];
					if (xb.customClass != null) {
						//checkadded元のところを新しく作成したので再設定
						xb = xb.customClass;
					}

					CT_Default cd = (CT_Default)xb;
					if (string.Compare(cd.extension.value, extension) == 0) {
						//contentTypeを更新して終了
						cd.contentType.value = contentType;
						// Only the matched Default is marked modified; this Types element is not.
						cd.SetModify();

						return cd;
					}
				}
			}

			CT_Default ret = new CT_Default();
			ret.extension = new XlsxBaseAttr();
			ret.contentType = new XlsxBaseAttr();
			ret.SetParent(this, "Default");

			ret.extension.value = extension;
			ret.contentType.value = contentType;

			ret.LearnAttribute("Extension", null, ret.extension, true, -1);
			ret.LearnAttribute("ContentType", null, ret.contentType, true, -1);

			// Unlike CreateOverride, a new Default goes through AppendDefaultNodeList, the same
			// path parsed Defaults take, and is also recorded in deleteTable.
			AppendDefaultNodeList(null, ret, -1);
			//添付削除テーブル
			deleteTable.Add(ret);

			ret.SetModify();

			return ret;
		}

		/// <summary>
		/// Matches part names whether or not the argument starts with '/'. head is 1 when it does
		/// not, so a stored "/xl/workbook.xml" is compared from index 1 against "xl/workbook.xml"
		/// from index 0, over the stored length minus 1. On a hit, index receives the position in
		/// the main list; with no hit the result is null and index is left unchanged.
		/// </summary>
		internal CT_Override SearchOverrideName(string partName, ref int index) {
			int head = (partName[0] != '/') ? 1 : 0;
			int n = GetMainChildCount();
			for (int i = 0; i < n; i++) {
				CT_Override child = (CT_Override)mainNodeList[i];
				// Skips empty slots and Overrides with no valid PartName.
				if (child == null
					|| !XlsxBaseAttr.IsValid(child.partName)
					) continue;

				if (string.Compare(child.partName.value, head, partName, 0, child.partName.value.Length - head) == 0) {
					index = i;
					return child;
				}
			}

			return null;
		}
	}//class

}//namespace
