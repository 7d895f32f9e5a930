using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SW_Tool
{
    /// <summary>
    /// The print preview of the main window. When shown, it prints its document once into page
    /// images, each in the page's own orientation, and previews and prints those images. On Mono
    /// the preview draws every page upright, cutting landscape pages, and a document printed
    /// straight to a printer gets its text placed in points instead of hundredths of an inch and
    /// its pages after the first upright. The tool bar gets a zoom choice.
    /// </summary>
    public class PrintPreviewDialogExtended : PrintPreviewDialog
    {
        private PageImageList _pageImages = new PageImageList();
        private PrintDocument _document;
        private PrintDocument _pagesDocument = new PrintDocument();
        private PageSettings _previewPageSettings = new PageSettings();
        private PageSettings _printPageSettings;
        private int _pageIndex;
        private ComboBox _zoomComboBox = new ComboBox();

        public PrintPreviewDialogExtended()
        {
            _pagesDocument.BeginPrint += pagesDocument_BeginPrint;
            _pagesDocument.PrintPage += pagesDocument_PrintPage;
            _zoomComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _zoomComboBox.Dock = DockStyle.Right;
            foreach (ZoomMode zoomMode in Enum.GetValues(typeof(ZoomMode)))
                _zoomComboBox.Items.Add(zoomMode);
            _zoomComboBox.SelectedIndexChanged += zoomComboBox_SelectedIndexChanged;
            foreach (Control toolBar in Controls)
            {
                if (toolBar is ToolStrip)
                    ((ToolStrip)toolBar).Items.Add(new ToolStripControlHost(_zoomComboBox));
                else if (toolBar is ToolBar)
                {
                    toolBar.Controls.Add(_zoomComboBox);
                    ((ToolBar)toolBar).ButtonClick += toolBar_ButtonClick;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            PrintPageImages(Document);
            Document = _pagesDocument;
            base.OnLoad(e);
            _zoomComboBox.SelectedItem = ZoomMode.FullPage;
        }

        /// <summary>
        /// Prints the document whole through its page images, without showing the preview: on Mono
        /// a document printed straight to a printer gets the text of its landscape pages misplaced.
        /// </summary>
        public static void Print(PrintDocument document)
        {
            using (PrintPreviewDialogExtended dialog = new PrintPreviewDialogExtended())
            {
                dialog.PrintPageImages(document);
                dialog._pagesDocument.Print();
            }
        }

        /// <summary>
        /// Prints the document once into the page images and sets up the pages document for them.
        /// </summary>
        private void PrintPageImages(PrintDocument document)
        {
            _document = document;
            PrintController printController = _document.PrintController;
            _document.PrintController = new PageImageController(_pageImages);
            _document.Print();
            _document.PrintController = printController;

            Size pageSize = PageSize(_document.DefaultPageSettings);
            _previewPageSettings.PaperSize = new PaperSize("Page", pageSize.Width, pageSize.Height);
            _previewPageSettings.Landscape = false;
            _printPageSettings = (PageSettings)_document.DefaultPageSettings.Clone();
            _printPageSettings.Landscape = false;
            _pagesDocument.DocumentName = _document.DocumentName;
            _pagesDocument.PrinterSettings = _document.PrinterSettings;
        }

        /// <summary>
        /// The preview gets paper shaped like the page images, so that upright drawing does not cut
        /// them. Printing uses the document's paper upright, as Mono prints every page after the
        /// first upright anyway; landscape pages are then turned on it.
        /// </summary>
        private void pagesDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            _pageIndex = 0;
            _pagesDocument.DefaultPageSettings = _pagesDocument.PrintController.IsPreview ? _previewPageSettings : _printPageSettings;
        }

        private void pagesDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Image page = _pageImages[_pageIndex];
            Size pageSize = PageSize(e.PageSettings);
            if (page.Width > page.Height && pageSize.Width < pageSize.Height)
            {
                page = (Image)page.Clone();
                page.RotateFlip(RotateFlipType.Rotate270FlipNone);
            }
            e.Graphics.DrawImage(page, new Rectangle(Point.Empty, pageSize));
            _pageIndex++;
            e.HasMorePages = _pageIndex < _pageImages.Count;
        }

        /// <summary>
        /// Mono's print button prints nothing; here it prints the page images. Mono's preview
        /// leaves its own print controller on the document, so the printer's is set again.
        /// </summary>
        private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            if (e.Button == ((ToolBar)sender).Buttons[0])
            {
                _pagesDocument.PrintController = new StandardPrintController();
                _pagesDocument.Print();
            }
        }

        private void zoomComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            PrintPreviewControl.Columns = 1;
            switch ((ZoomMode)_zoomComboBox.SelectedItem)
            {
                case ZoomMode.ActualSize:
                    PrintPreviewControl.Zoom = 1.0;
                    break;
                case ZoomMode.FullPage:
                    PrintPreviewControl.AutoZoom = true;
                    break;
                case ZoomMode.PageWidth:
                    // At zoom 1 a page image of hundredths of an inch shows at the screen's size.
                    using (Graphics graphics = CreateGraphics())
                        PrintPreviewControl.Zoom = (PrintPreviewControl.ClientSize.Width - 40) * 100.0 / (_pageImages[0].Width * graphics.DpiX);
                    break;
                case ZoomMode.TwoPages:
                    PrintPreviewControl.Columns = 2;
                    PrintPreviewControl.AutoZoom = true;
                    break;
                // Custom keeps the zoom set with the tool bar's own zoom button.
            }
        }

        /// <summary>
        /// The page in hundredths of an inch, turned for landscape.
        /// </summary>
        private static Size PageSize(PageSettings pageSettings)
        {
            PaperSize paper = pageSettings.PaperSize;
            return pageSettings.Landscape ? new Size(paper.Height, paper.Width) : new Size(paper.Width, paper.Height);
        }

        /// <summary>
        /// Prints each page into a new page image, one pixel to a hundredth of an inch.
        /// </summary>
        private class PageImageController : PrintController
        {
            private PageImageList _pages;

            public PageImageController(PageImageList pages)
            {
                _pages = pages;
            }

            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                Size pageSize = PageSize(e.PageSettings);
                Bitmap page = new Bitmap(pageSize.Width, pageSize.Height);
                _pages.Add(page);
                Graphics graphics = Graphics.FromImage(page);
                graphics.Clear(Color.White);
                return graphics;
            }

            public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
            {
                e.Graphics.Dispose();
            }
        }
    }
}
