/*
 * Groups the PDF output settings of the parent XlsxCreator. Each setter forwards straight to a
 * parent property, mostly one with a Pdf prefix, so the values live on the parent and this object
 * holds nothing but the reference.
 */
using System.ComponentModel;

namespace JalvoRia.ExcelCreator.Xlsx {
    public class PdfOption {
        private XlsxCreator parentComponent;

        // コンストラクタ
        public PdfOption(XlsxCreator parent) {
            parentComponent = parent;
        }

        public string Title { set { parentComponent.PdfTitle = value; } }
        public string Author { set { parentComponent.PdfAuthor = value; } }
        public string Subject { set { parentComponent.PdfSubject = value; } }
        public string Application { set { parentComponent.PdfApplication = value; } }
        public string Producer { set { parentComponent.PdfProducer = value; } }

        public ImageType ImageType { set { parentComponent.PdfImageType = value; } }
        public string[] EmbedFonts { set { parentComponent.PdfEmbedFonts = value; } }
        public int Quality { set { parentComponent.PdfQuality = value; } }
        public int PatternQuality { set { parentComponent.PdfPatternQuality = value; } }
        /// <summary>
        /// Browsable(false) hides the property from property grids; the setter still works when
        /// called from code.
        /// </summary>
        [Browsable(false)]
        public bool IsReplaceYenSign { set { parentComponent.PdfIsReplaceYenSign = value; } }
        public string OwnerPassword { set { parentComponent.PdfOwnerPassword = value; } }
        public string UserPassword { set { parentComponent.PdfUserPassword = value; } }
        public PdfEncryptionType EncryptionType { set { parentComponent.PdfEncryptionType = value; } }

        public PdfPermit Permit { set { parentComponent.PdfPermit = value; } }
        public string[][] EUDCFiles { set { parentComponent.PdfEUDCFiles = value; } }
        /// <summary>
        /// EditorBrowsable(Never) hides the property from IntelliSense only; assigning it still
        /// forwards to the parent.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsRegacyFontStyle { set { parentComponent.PdfIsRegacyFontStyle = value; } }
        /// <summary>
        /// Forwards to the parent's unprefixed ApplyPrintArea rather than to a Pdf-prefixed
        /// property.
        /// </summary>
        public bool ApplyPrintArea { set { parentComponent.ApplyPrintArea = value; } }

        [Browsable(false)]
        public StreamMode StreamMode { set { parentComponent.PdfStreamMode = value; } }

        /// <summary>
        /// Reads and writes PdfReCalcValue, which is a separate value from the ReCalcValue that
        /// HtmlOption uses.
        /// </summary>
        public bool ReCalcValue { get { return parentComponent.PdfReCalcValue; } set { parentComponent.PdfReCalcValue = value; } }
    }
}
