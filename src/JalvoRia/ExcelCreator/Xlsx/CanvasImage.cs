/*
 * Plain data record for one picture placed on a sheet: its bytes, type, position, offsets and
 * size.
 */
using System;


namespace JalvoRia.ExcelCreator.Xlsx
{
    public class CanvasImage
    {
        public System.Type imageType = null;
        public byte[] imageBinary = null;
        public int x;
        public int y;
        public int sheetNo;
        public int offsetX;
        public int offsetY;
        public int width;
        public int height;
    }
}
