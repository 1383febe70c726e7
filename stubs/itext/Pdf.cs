// Stands in for iText 7 (itext.kernel, iText.Kernel.Pdf), which no registry here serves.
// The objects only collect what the code sets; PdfDocument.Close hands everything to PDFsharp
// (see PdfSharpOutput.cs), which writes the file.
using System;
using System.Collections.Generic;
using iText.Kernel.Events;
using iText.Kernel.Geom;
using iText.Kernel.Pdf.Action;
using iText.Kernel.Pdf.Annot;

namespace iText.Kernel.Pdf
{
    public abstract class PdfObject
    {
    }

    public class PdfName : PdfObject
    {
        public static readonly PdfName AllOn = new PdfName("AllOn");
        public static readonly PdfName AnyOn = new PdfName("AnyOn");
        public static readonly PdfName OFF = new PdfName("OFF");
        public static readonly PdfName ON = new PdfName("ON");
        public static readonly PdfName Toggle = new PdfName("Toggle");
        public static readonly PdfName I = new PdfName("I");

        private readonly string value;

        public PdfName(string value)
        {
            this.value = value;
        }

        public string GetValue() => value;

        public override bool Equals(object obj) => obj is PdfName n && n.value == value;

        public override int GetHashCode() => value.GetHashCode();

        public override string ToString() => "/" + value;
    }

    /// <summary>A dictionary handle; for a layer it is the OCG dictionary that actions name.</summary>
    public class PdfDictionary : PdfObject
    {
        /// <summary>
        /// Unlike iText's PdfDictionary, which maps names to objects, this one holds no entries at
        /// all and only records the object it belongs to, or null.
        /// </summary>
        internal object Owner;

        internal PdfDictionary(object owner)
        {
            Owner = owner;
        }

        public PdfDictionary() : this(null)
        {
        }
    }

    public class PdfArray : PdfObject
    {
        /// <summary>
        /// Keeps plain numbers only, whereas iText's PdfArray holds PdfObject items.
        /// </summary>
        internal readonly List<double> Values = new List<double>();

        public PdfArray(int[] values)
        {
            foreach (var v in values)
            {
                Values.Add(v);
            }
        }

        public PdfArray(float[] values)
        {
            foreach (var v in values)
            {
                Values.Add(v);
            }
        }

        /// <summary>The rectangle as [llx lly urx ury].</summary>
        public PdfArray(Rectangle rectangle)
        {
            Values.AddRange(new double[] {rectangle.GetLeft(), rectangle.GetBottom(), rectangle.GetRight(), rectangle.GetTop()});
        }
    }

    /// <summary>Non-null while the stream can still be written to.</summary>
    public class PdfOutputStream
    {
    }

    /// <summary>A content stream: the recorded drawing operations of a page or form.</summary>
    public class PdfStream : PdfDictionary
    {
        internal readonly List<Action<Canvas.ContentReplay>> Ops = new List<Action<Canvas.ContentReplay>>();
        private readonly PdfOutputStream outputStream = new PdfOutputStream();

        internal PdfStream(object owner) : base(owner)
        {
        }

        public PdfStream() : this(null)
        {
        }

        /// <summary>
        /// Always returns the same non-null object, since nothing here writes a stream out before
        /// Close; iText's gives null once the stream has been flushed.
        /// </summary>
        public PdfOutputStream GetOutputStream() => outputStream;
    }

    public class PdfResources : PdfObjectWrapper<PdfDictionary>
    {
        internal PdfResources() : base(new PdfDictionary())
        {
        }
    }

    public abstract class PdfObjectWrapper<T> where T : PdfObject
    {
        private readonly T pdfObject;

        protected PdfObjectWrapper(T pdfObject)
        {
            this.pdfObject = pdfObject;
        }

        public virtual T GetPdfObject() => pdfObject;

        /// <summary>Objects are always written indirectly by the output; kept for the callers.</summary>
        public virtual PdfObjectWrapper<T> MakeIndirect(PdfDocument document)
        {
            return this;
        }
    }

    public class PdfWriter
    {
        internal readonly string Path;

        public PdfWriter(string filename)
        {
            // Only keeps the path, whereas iText's PdfWriter opens the file in its constructor; so
            // a path that cannot be written fails here only when the document is closed.
            Path = filename;
        }
    }

    public class PdfPage : PdfObjectWrapper<PdfDictionary>
    {
        internal readonly PdfDocument Document;
        internal readonly Rectangle MediaBox;
        internal readonly List<PdfStream> ContentStreams = new List<PdfStream>();
        internal readonly List<PdfAnnotation> Annotations = new List<PdfAnnotation>();
        private readonly PdfResources resources = new PdfResources();

        internal PdfPage(PdfDocument document, PageSize size) : base(new PdfDictionary())
        {
            Document = document;
            MediaBox = new Rectangle(size.GetX(), size.GetY(), size.GetWidth(), size.GetHeight());
        }

        public Rectangle GetPageSize() => MediaBox.Clone();

        public PdfResources GetResources() => resources;

        internal PdfStream NewContentStreamAfter()
        {
            var stream = new PdfStream(this);
            ContentStreams.Add(stream);
            return stream;
        }

        public PdfStream GetLastContentStream()
        {
            // With no content stream yet, this makes one, appends it to the page and returns it;
            // iText's returns null in that case.
            return ContentStreams.Count == 0 ? NewContentStreamAfter() : ContentStreams[ContentStreams.Count - 1];
        }

        public PdfPage AddAnnotation(PdfAnnotation annotation)
        {
            Annotations.Add(annotation);
            return this;
        }
    }

    public class PdfCatalog : PdfObjectWrapper<PdfDictionary>
    {
        internal PdfAction OpenAction;

        internal PdfCatalog() : base(new PdfDictionary())
        {
        }

        public PdfCatalog SetOpenAction(PdfAction action)
        {
            OpenAction = action;
            return this;
        }
    }

    public class PdfOutline
    {
        internal readonly List<PdfOutline> Children = new List<PdfOutline>();
        internal string Title;
        internal bool Open = true;
        internal PdfAction Action;

        internal PdfOutline(string title)
        {
            Title = title;
        }

        public PdfOutline AddOutline(string title)
        {
            var child = new PdfOutline(title);
            Children.Add(child);
            return child;
        }

        public void AddAction(PdfAction action)
        {
            Action = action;
        }

        public void SetOpen(bool open)
        {
            Open = open;
        }

        public void SetTitle(string title)
        {
            Title = title;
        }
    }

    public class PdfDocument : IDisposable
    {
        internal readonly PdfWriter Writer;
        internal readonly List<PdfPage> Pages = new List<PdfPage>();
        internal readonly List<Layer.PdfLayer> Layers = new List<Layer.PdfLayer>();
        internal readonly Dictionary<string, (PdfPage Page, Rectangle Box)> Destinations =
            new Dictionary<string, (PdfPage, Rectangle)>();
        private readonly Dictionary<string, List<IEventHandler>> handlers = new Dictionary<string, List<IEventHandler>>();
        private readonly PdfCatalog catalog = new PdfCatalog();
        private PageSize defaultPageSize = PageSize.A4;
        private PdfOutline outlines;
        private bool closed;

        public PdfDocument(PdfWriter writer)
        {
            Writer = writer;
        }

        internal PdfOutline Outlines => outlines;

        public PdfCatalog GetCatalog() => catalog;

        public void SetDefaultPageSize(PageSize pageSize)
        {
            defaultPageSize = pageSize;
        }

        public PageSize GetDefaultPageSize() => defaultPageSize;

        public void AddEventHandler(string type, IEventHandler handler)
        {
            if (!handlers.TryGetValue(type, out var list))
            {
                handlers[type] = list = new List<IEventHandler>();
            }

            list.Add(handler);
        }

        internal void DispatchEvent(PdfDocumentEvent e)
        {
            if (handlers.TryGetValue(e.GetEventType(), out var list))
            {
                foreach (var handler in list.ToArray())
                {
                    handler.HandleEvent(e);
                }
            }
        }

        public PdfPage AddNewPage(PageSize pageSize)
        {
            var page = new PdfPage(this, pageSize);
            Pages.Add(page);
            DispatchEvent(new PdfDocumentEvent(PdfDocumentEvent.START_PAGE, page));
            DispatchEvent(new PdfDocumentEvent(PdfDocumentEvent.INSERT_PAGE, page));
            return page;
        }

        public PdfPage AddNewPage() => AddNewPage(defaultPageSize);

        public int GetNumberOfPages() => Pages.Count;

        /// <summary>The page by its 1-based number.</summary>
        public PdfPage GetPage(int pageNum) => Pages[pageNum - 1];

        public PdfPage GetLastPage() => Pages.Count == 0 ? null : Pages[Pages.Count - 1];

        public int GetPageNumber(PdfPage page) => Pages.IndexOf(page) + 1;

        /// <summary>The outline root; with updateOutlines a fresh root is made.</summary>
        public PdfOutline GetOutlines(bool updateOutlines)
        {
            // Passing true drops every outline added so far, because a new empty root replaces the
            // old one; iText instead rebuilds the tree from the document's outline dictionaries.
            if (outlines == null || updateOutlines)
            {
                outlines = new PdfOutline("Outlines");
            }

            return outlines;
        }

        public bool IsClosed() => closed;

        public void Close()
        {
            if (closed)
            {
                return;
            }

            PdfSharpOutput.Write(this, catalog);
            closed = true;
        }

        void IDisposable.Dispose() => Close();
    }
}
