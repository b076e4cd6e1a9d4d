/*
 * Exposes the HTML output settings of the parent XlsxCreator as a separate option object. Every
 * member forwards to the parent, so this object keeps no state of its own and each setting takes
 * effect on the parent at once.
 */
using System.Drawing;

namespace JalvoRia.ExcelCreator.Xlsx {
    public class HtmlOption {
        private XlsxCreator parentComponent;

        // コンストラクタ
        public HtmlOption(XlsxCreator parent) {
            parentComponent = parent;
        }

        public int EditMode { set { parentComponent.EditMode = value; } }
        public int TableScale { set { parentComponent.TableScale = value; } }
        public Rectangle TableMargin { set { parentComponent.TableMargin = value; } }
        public int DateFormat { set { parentComponent.DateFormat = value; } }
        public string[] NamedCells { set { parentComponent.NamedCells = value; } }
        public string[] RefSheets { set { parentComponent.RefSheets = value; } }

        /// <summary>
        /// TableSize is read-only and ReCalcValue is the one member that can be both read and
        /// written; all the other properties are write-only.
        /// </summary>
        public Size TableSize { get { return parentComponent.TableSize; } }
        public bool ReCalcValue { get { return parentComponent.ReCalcValue; } set { parentComponent.ReCalcValue = value; } }
        public Color ErrorFormulaCellColor { set { parentComponent.ErrorFormulaCellColor = value; } }

        public string ImagePath { set { parentComponent.ImagePath = value; } }
        public DocType DocType { set { parentComponent.DocType = value; } }

        public string ScriptPath { set { parentComponent.ScriptPath = value; } }
        /// <summary>
        /// Title is stored in the parent's HtmlTitle, not in a property named Title.
        /// </summary>
        public string Title { set { parentComponent.HtmlTitle = value; } }

        /// <summary>
        /// Headers are handed to the parent one call at a time.
        /// </summary>
        public void AddHeader(string header) { parentComponent.AddHeader(header); }
    }
}
