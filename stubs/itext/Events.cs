// Stands in for iText 7 (itext.kernel, iText.Kernel.Events), which no registry here serves.
using iText.Kernel.Pdf;

namespace iText.Kernel.Events
{
    public class Event
    {
        protected string type;

        public Event(string type)
        {
            this.type = type;
        }

        public string GetEventType() => type;
    }

    public interface IEventHandler
    {
        void HandleEvent(Event @event);
    }

    public class PdfDocumentEvent : Event
    {
        public const string START_PAGE = "StartPdfPage";
        public const string INSERT_PAGE = "InsertPdfPage";
        public const string REMOVE_PAGE = "RemovePdfPage";
        public const string END_PAGE = "EndPdfPage";

        private readonly PdfPage page;

        public PdfDocumentEvent(string type, PdfPage page) : base(type)
        {
            this.page = page;
        }

        public PdfPage GetPage() => page;

        public PdfDocument GetDocument() => page.Document;
    }
}
