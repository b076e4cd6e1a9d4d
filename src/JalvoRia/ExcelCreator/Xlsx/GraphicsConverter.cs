/*
 * Event arguments for reporting progress while pages are saved: one kind for PDF output, and one
 * that also carries the page image. Page number and total are fixed at construction. Stop starts
 * false and is the only value a handler can change, so it is how a handler answers the code that
 * raised the event.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Resources;

namespace JalvoRia.ExcelCreator.Xlsx
{
    public class PDFPageSavedEventArgs : EventArgs
    {
        private readonly int pageNumber;
        private readonly int totalPage;
        private bool stop = false;

        public PDFPageSavedEventArgs(int pageNumber, int totalPage)
        {
            this.pageNumber = pageNumber;
            this.totalPage = totalPage;
        }

        public int PageNumber
        {
            get { return pageNumber; }
        }

        public int TotalPage
        {
            get { return totalPage; }
        }

        public bool Stop
        {
            get { return stop; }
            set { stop = value; }
        }
    }

    public class ImagePageSavedEventArgs : EventArgs
    {
        private readonly int pageNumber;
        private readonly int totalPage;
        private bool stop = false;
        /// <summary>
        /// The image is kept as it was passed in, and these arguments never dispose it.
        /// </summary>
        private Image image = null;

        public ImagePageSavedEventArgs(int pageNumber, int totalPage, Image image)
        {
            this.pageNumber = pageNumber;
            this.totalPage = totalPage;
            this.image = image;
        }

        public int PageNumber
        {
            get { return pageNumber; }
        }

        public int TotalPage
        {
            get { return totalPage; }
        }

        public bool Stop
        {
            get { return stop; }
            set { stop = value; }
        }

        public Image Image
        {
            get { return image; }
        }
    }
 }
