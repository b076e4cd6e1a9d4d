// CUT-THROUGH while the PDF/HTML part (issue 10) is left out of the build: the members of
// PdfCreator, HtmlCreator and View that XlsxCreator calls, so that the xlsx core compiles on its
// own. They do no rendering and report ErrorNo.Document. DELETE THIS FILE when PdfCreator.cs,
// HtmlCreator.cs and the renderer (View) come into the build.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace JalvoRia.ExcelCreator.Xlsx
{
    public class View
    {
        public delegate void PDFPageSavedEventHandler(object sender, PDFPageSavedEventArgs e);
        public delegate void ImagePageSavedEventHandler(object sender, ImagePageSavedEventArgs e);
        public event PDFPageSavedEventHandler PDFPageSaved;
        public event ImagePageSavedEventHandler ImagePageSaved;
    }

    public class PdfCreator : IDisposable
    {
        private readonly View view = new View();

        public PdfCreator(string sourceName, StreamMode streamMode) { }
        public PdfCreator(XlsxCore xlsxCore, StreamMode streamMode) { }
        public PdfCreator(Stream sourceStream, ExcelFileType excelFileType, StreamMode streamMode) { }
        public View View { get { return view; } }
        public bool DoubleMode { get; set; }
        public string PdfTitle { get; set; }
        public string PdfAuthor { get; set; }
        public string PdfSubject { get; set; }
        public string PdfApplication { get; set; }
        public string PdfProducer { get; set; }
        public ImageType PdfImageType { get; set; }
        public string[] PdfEmbedFonts { get; set; }
        public int PdfQuality { get; set; }
        public int PdfPatternQuality { get; set; }
        public bool IsReplaceYenSign { get; set; }
        public string PdfOwnerPassword { get; set; }
        public string PdfUserPassword { get; set; }
        public PdfEncryptionType PdfEncryptionType { get; set; }
        public PdfPermit PdfPermit { get; set; }
        public bool PdfIsRegacyFontStyle { get; set; }
        public string[][] PdfEUDCFiles { get; set; }
        public bool ApplyPrintArea { get; set; }
        public bool ApplyFormula { get; set; }
        public List<CanvasImage> CanvasImages { get; set; }
        public ErrorNo SaveAs(string fileName) { return ErrorNo.Document; }
        public ErrorNo SaveAs(string fileName, bool delete) { return ErrorNo.Document; }
        public ErrorNo SaveAs(Stream saveStream) { return ErrorNo.Document; }
        public ErrorNo SaveAs(Stream saveStream, bool delete) { return ErrorNo.Document; }
        public ErrorNo SaveImage() { return ErrorNo.Document; }
        public void Dispose() { }
    }

    public class HtmlCreator : IDisposable
    {
        public HtmlCreator(XlsxCore xlsxCore) { }
        public int EditMode { get; set; }
        public int TableScale { get; set; }
        public Size TableSize { get; set; }
        public Rectangle TableMargin { get; set; }
        public int DateFomart { get; set; }
        public Rectangle[] NamedCells { get; set; }
        public string[] RefSheets { get; set; }
        public bool ReCalcValue { get; set; }
        public Color ErrorFormulaCellColor { get; set; }
        public string ImagePath { get; set; }
        public DocType DocType { get; set; }
        public string HtmlTitle { get; set; }
        public string ScriptPath { get; set; }
        public void AddHeader(IList<string> header) { }
        public ErrorNo SaveAs(string fileName) { return ErrorNo.Document; }
        public ErrorNo SaveAs(Stream stream) { return ErrorNo.Document; }
        public void Dispose() { }
    }
}
