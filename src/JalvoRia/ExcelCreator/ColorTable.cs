/*
 * Holds one color entry, pairing a color name with a short color number; the constructor sets both
 * fields together.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Imaging;

namespace JalvoRia.ExcelCreator
{
    struct ColorTable
    {
        internal string colorName;
        internal short color;

        public ColorTable(string s, short c)
        {
            colorName = s;
            color = c;
        }
    }
}
