/*
 * Entry object of the library. Path opens a PdfWriter and PdfDocument on a file, resets the static
 * state shared per document, and creates the Add, Get and Set facades, all bound to this instance.
 * Document is not created here; it must be assigned before content is added or Close is called.
 * Close finishes the settings and then the document, optionally opens the file, and clears both
 * document references.
 */
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.File.Add;
using FluentPDF.File.Get;
using FluentPDF.File.Set;
using FluentPDF.Layer;
using FluentPDF.Settings;

using iText.IO.Font.Constants;
using iText.Kernel.Events;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Xobject;
using iText.Kernel.XMP;
using iText.Layout;

namespace FluentPDF.File
{
    public class iTextBuilder : IPdfBuilder
    {
        private readonly IOpenAfterPrintSettings openAfterPrintSettings;

        internal string PdfPath;
        private Settings.Settings settings;
        private BuilderFacade builderFacade;

        public iTextBuilder(IOpenAfterPrintSettings openAfterPrintSettings)
        {
            this.openAfterPrintSettings = openAfterPrintSettings;
        }

        public PdfWriter Writer { get; private set; }
        public PdfDocument PdfDocument { get; private set; }
        public DocumentActionAdd Document { get; set; }
        public ISettings Settings => settings;
        public IBuilderFacade Add { get; private set; }
        public IPdfGetBuilder Get { get; private set; }
        public IPdfSetBuilder Set { get; private set; }

        internal PageNumberBuilder PageNumberBuilder { get; set; }

        internal HeaderEndBuilder HeaderEndBuilder { get; set; }

        public IPdfBuilder Path(string path)
        {
            Document = null;

            PdfITextLicense.SetLicense();

            PdfPath = path;
            Writer = new PdfWriter(PdfPath);
            PdfDocument = new PdfDocument(Writer);
            settings = new Settings.Settings(this);

            // The layer counter is a static on Conversion, so it is bound to the newly created
            // PdfDocument here.
            Conversion.LastPageCanvasLayerIndexCounter = new LastPageCanvasLayerIndexCounter(PdfDocument);

            // ToolTips and Images hold static state, so each new document clears what the previous
            // one left.
            ToolTips.Reset();
            Fonts.AddFontsToDocument();
            Images.Images.Reset();
            builderFacade = new BuilderFacade(this);
            
            Add = builderFacade;
            Get = new PdfGetBuilder(this);
            Set = new PdfSetBuilder(this);

            return this;
        }


        public void Close()
        {
            // Settings close before the document, while Document is still open.
            settings.Close();

            Document.Close();
            // With no open-after-print settings, the file is always opened.
            if (openAfterPrintSettings == null || openAfterPrintSettings.OpenPdfAfterClose())
            {
                // .NET starts a document (not a program) only through the shell, which opens it
                // in the viewer the system has for PDF files.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(PdfPath) { UseShellExecute = true });
            }

            // Cleared so that Get.IsClosed reports true and a new Path call starts from nothing.
            Document = null;
            PdfDocument = null;
        }

        public ICanvasBuilderFacade ContinueCanvas()
        {
            return builderFacade.ContinueCanvas();
        }

        public void FlushToolTips()
        {
            ToolTips.CreateActions();
        }
    }
}
