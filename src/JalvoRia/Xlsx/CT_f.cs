/*
 * Holds a cell formula element. It reads the t, ref and si attributes plus the formula text into
 * nodeValue, and SetSharedRef turns si and ref into integers. The largest shared index is recorded
 * on the CT_sheetData found three parents up. Formula text moves between nodeValue and a
 * FormulaCtrl: LoadCtrlString analyses it against the worksheet's sheet data, and FlashString
 * writes it back. Address and sheet-name changes are passed on to that FormulaCtrl.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_f : XlsxBase
    {
        internal FormulaCtrl formulaCtrl = new FormulaCtrl();

        #region === Attribute ===
        internal XlsxBaseAttr t;		// ST_CellFormulaType
        internal XlsxBaseAttr si;		// unsignedInt
        internal XlsxBaseAttr reference;// ST_Ref
        internal XlsxBaseAttr ca;		// boolean
        internal XlsxBaseAttr ce;		// boolean
        internal XlsxBaseAttr d;		// boolean
        internal XlsxBaseAttr dt2D;		// boolean
        internal XlsxBaseAttr dtr;		// boolean
        internal XlsxBaseAttr fill;		// boolean
        internal XlsxBaseAttr r1;		// ST_CellRef
        internal XlsxBaseAttr r2;		// ST_CellRef
        #endregion

        /// <summary>
        /// A value of -1 means there is no parsed si. For rsx, rsy, rex and rey, -1 in rsx marks
        /// that no usable ref was found.
        /// </summary>
        internal int	internalsi = -1;
		internal int rsx = -1;
		internal int rsy = -1;
		internal int rex = -1;
		internal int rey = -1;

		public CT_f() { }

		public CT_f(XmlReader reader, XlsxBase parent)
		{
			SetParent(parent);
			GetElementData(reader);
        }

		internal override bool GetElementData(XmlReader reader)
		{
			SetOriginalNodeName(reader);

			if (reader.HasAttributes)
			{
				int count = reader.AttributeCount;
				for (int i = 0; i < count; i++)
				{
					reader.MoveToAttribute(i);
					switch (reader.Name)
					{
						case "t": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref t, reader); continue;
						case "ref": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref reference, reader); continue;
						case "si": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.si, reader); continue;
					default: break;
					}
                    LearnAttribute(reader.Name, reader.Value, null);
				}
				reader.MoveToElement();
			}

            // This must run after the attribute loop, because it reads both si and ref.
            SetSharedRef();
            // Only a formula with both a parsed si and a readable ref can raise the maximum. For
            // example, si="4" with a current maximum of 2 sets it to 4.
            if (this.internalsi >= 0 && this.rsx >= 0)
            {
                // The cast throws if the great-grandparent is not a CT_sheetData.
                int maxSharedIndex = ((CT_sheetData)(parent.parent.parent)).maxSharedIndex;
                if (maxSharedIndex < this.internalsi)
                    ((CT_sheetData)(parent.parent.parent)).maxSharedIndex = this.internalsi;
            }

            if (reader.IsEmptyElement)
				return true;

			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.EndElement)
					break;

				if (reader.NodeType == XmlNodeType.Text
					||
					reader.NodeType == XmlNodeType.Whitespace
					||
					reader.NodeType == XmlNodeType.SignificantWhitespace)
				{
					// Each text or whitespace node overwrites nodeValue, so the last one read is
					// kept.
					nodeValue = reader.Value;
				}
			}
			return true;
		}

        internal override bool SetElementData(XlsxXml xml, string namespaceURI)
        {
            // Flushing comes before reloading, so the control re-analyses the text it has just
            // written.
            if (formulaCtrl.isModify)
            {
                FlashString();      // deRefをnodeValueへ
                LoadCtrlString();   // nodeValueをctrlへ
            }
            return true;
        }

        //Attribute siとrefに含まれるアドレスの内部アドレス化
        internal void SetSharedRef()
        {
            // Everything is reset first, so an earlier parse leaves no stale values behind.
            this.internalsi = this.rsx = this.rsy = this.rex = this.rey = -1;
            int offsetx = 0, offsetxe = 0;
            if (XlsxBaseAttr.IsValid(this.si))
            {
                // If si is not a number, TryParse sets internalsi to 0, not -1.
                int.TryParse(this.si.value, out this.internalsi);
            }

            // t属性はshared、arrayの場合のみに存在する属性です。なのでtとrefを見ても、正直意味はない様に思います。
            if (!XlsxBaseAttr.IsValid(this.reference) || !XlsxShared.A1toXYW(this.reference.value, ref this.rsx, ref this.rsy, ref this.rex, ref this.rey, ref offsetx, ref offsetxe))
            {
                // Only rsx is reset here. GetElementData tests rsx alone to decide whether a ref
                // is usable.
                this.rsx = -1;
            }
            return;
        }

        internal void LoadCtrlString()
        {
            // Expects the ancestor four levels up to be a CT_worksheet, and the cast throws
            // otherwise.
            formulaCtrl.AnalysString(nodeValue, ((CT_worksheet)parent.parent.parent.parent).xlsxSheetData);
        }

        internal void FlashString()
        {
            formulaCtrl.FlashString(ref nodeValue);
        }
        // アドレスが変わったら。

        internal bool ChangeCtrlAddress(int targetSheetId, int baseX, int baseY, int deleteXCount
            , int deleteYCount, int moveXCount, int moveYCount, bool absoluteChange, bool isChangeRefSheet)
        {
			return formulaCtrl.ChangeCtrlAddress(targetSheetId, baseX, baseY, deleteXCount, deleteYCount, moveXCount, moveYCount, absoluteChange, isChangeRefSheet);
        }

        //シート名が変わったら。
        internal bool ChangeSheetName(int targetSheetId)
        {
            return this.formulaCtrl.ChangeSheetName(targetSheetId);
        }
	};
};
