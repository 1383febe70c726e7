// Stands in for iText 7's PDF writer (itext.kernel), which no registry here serves: writes the
// collected pages, layers, actions, annotations, outlines and destinations with PDFsharp.
using System.Collections.Generic;
using System.Linq;
using iText.IO.Image;
using iText.Kernel.Pdf.Action;
using iText.Kernel.Pdf.Annot;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Layer;
using PdfSharp.Drawing;
using SharpDictionary = PdfSharp.Pdf.PdfDictionary;
using SharpArray = PdfSharp.Pdf.PdfArray;
using SharpName = PdfSharp.Pdf.PdfName;
using SharpString = PdfSharp.Pdf.PdfString;
using SharpDocument = PdfSharp.Pdf.PdfDocument;
using SharpPage = PdfSharp.Pdf.PdfPage;

namespace iText.Kernel.Pdf
{
    internal sealed class PdfSharpOutput
    {
        private readonly PdfDocument document;
        private readonly SharpDocument pdf = new SharpDocument();
        private readonly Dictionary<object, SharpDictionary> ocgs = new Dictionary<object, SharpDictionary>();
        private readonly Dictionary<PdfPage, SharpPage> pages = new Dictionary<PdfPage, SharpPage>();
        private readonly Dictionary<ImageData, XImage> images = new Dictionary<ImageData, XImage>();

        private PdfSharpOutput(PdfDocument document)
        {
            this.document = document;
        }

        internal static void Write(PdfDocument document, PdfCatalog catalog)
        {
            new PdfSharpOutput(document).WriteAll(catalog);
        }

        private void WriteAll(PdfCatalog catalog)
        {
            // Optional content needs PDF 1.5 or later.
            pdf.Version = 17;
            foreach (var layer in document.Layers)
            {
                Ocg(layer);
            }

            // With no pages, one empty page is added so that a file is still written, while iText
            // refuses to close a document that has no pages.
            if (document.Pages.Count == 0)
            {
                document.AddNewPage();
            }

            foreach (var page in document.Pages)
            {
                var sharpPage = pdf.AddPage();
                sharpPage.Width = XUnit.FromPoint(page.MediaBox.GetWidth());
                sharpPage.Height = XUnit.FromPoint(page.MediaBox.GetHeight());
                pages[page] = sharpPage;
            }

            foreach (var page in document.Pages)
            {
                WritePage(page, pages[page]);
            }

            WriteOcProperties();
            WriteDestinations();
            WriteOutlines();
            if (catalog.OpenAction != null)
            {
                pdf.Internals.Catalog.Elements["/OpenAction"] = Action(catalog.OpenAction).Reference;
            }

            pdf.Save(document.Writer.Path);
        }

        private SharpDictionary Indirect(SharpDictionary dictionary)
        {
            pdf.Internals.AddObject(dictionary);
            return dictionary;
        }

        private SharpDictionary Ocg(IPdfOCG ocg)
        {
            var key = ocg.GetPdfObject();
            if (ocgs.TryGetValue(key, out var dictionary))
            {
                return dictionary;
            }

            dictionary = new SharpDictionary(pdf);
            if (ocg is PdfLayer layer)
            {
                dictionary.Elements.SetName("/Type", "/OCG");
                dictionary.Elements["/Name"] = new SharpString(layer.Name ?? "", PdfSharp.Pdf.PdfStringEncoding.Unicode);
                var usage = new SharpDictionary(pdf);
                var view = new SharpDictionary(pdf);
                view.Elements.SetName("/ViewState", layer.View ? "/ON" : "/OFF");
                usage.Elements["/View"] = view;
                if (layer.Print.HasValue)
                {
                    var print = new SharpDictionary(pdf);
                    print.Elements.SetName("/Subtype", "/" + layer.PrintSubtype);
                    print.Elements.SetName("/PrintState", layer.Print.Value ? "/ON" : "/OFF");
                    usage.Elements["/Print"] = print;
                }

                dictionary.Elements["/Usage"] = usage;
            }
            else if (ocg is PdfLayerMembership membership)
            {
                dictionary.Elements.SetName("/Type", "/OCMD");
                var list = new SharpArray(pdf);
                foreach (var member in membership.Layers)
                {
                    list.Elements.Add(Ocg(member).Reference);
                }

                dictionary.Elements["/OCGs"] = list;
                dictionary.Elements.SetName("/P", "/" + membership.VisibilityPolicy.GetValue());
            }

            Indirect(dictionary);
            ocgs[key] = dictionary;
            return dictionary;
        }

        private void WritePage(PdfPage page, SharpPage sharpPage)
        {
            var properties = new Dictionary<SharpDictionary, string>();
            var height = page.MediaBox.GetHeight();
            using (var gfx = XGraphics.FromPdfPage(sharpPage))
            {
                // Page content is drawn again through PDFsharp's XGraphics from the recorded
                // actions rather than copied as iText's operators, so the operators in the file
                // are PDFsharp's own.
                var replay = new ContentReplay(gfx, height, ocg =>
                {
                    var dictionary = Ocg(ocg);
                    if (!properties.TryGetValue(dictionary, out var name))
                    {
                        properties[dictionary] = name = "OCL" + properties.Count;
                    }

                    return name;
                }, images);
                foreach (var stream in page.ContentStreams)
                {
                    // The graphics state is reset before each content stream, while a PDF viewer
                    // runs a page's streams as one, so state left unbalanced in one stream carries
                    // over into the next in iText's output but not here.
                    replay.ResetState();
                    replay.Replay(stream);
                }
            }

            if (properties.Count > 0)
            {
                var resource = sharpPage.Resources.Elements.GetDictionary("/Properties");
                if (resource == null)
                {
                    resource = new SharpDictionary(pdf);
                    sharpPage.Resources.Elements["/Properties"] = resource;
                }

                foreach (var entry in properties)
                {
                    resource.Elements["/" + entry.Value] = entry.Key.Reference;
                }
            }

            if (page.Annotations.Count > 0)
            {
                var annots = new SharpArray(pdf);
                foreach (var annotation in page.Annotations)
                {
                    annots.Elements.Add(Annotation(annotation).Reference);
                }

                sharpPage.Elements["/Annots"] = annots;
            }
        }

        private SharpDictionary Annotation(PdfAnnotation annotation)
        {
            var dictionary = new SharpDictionary(pdf);
            dictionary.Elements.SetName("/Type", "/Annot");
            dictionary.Elements["/Rect"] = Numbers(annotation.Rect.GetLeft(), annotation.Rect.GetBottom(),
                annotation.Rect.GetRight(), annotation.Rect.GetTop());
            if (annotation.Border != null)
            {
                dictionary.Elements["/Border"] = Numbers(annotation.Border.Values.ToArray());
            }

            if (annotation.Layer != null)
            {
                dictionary.Elements["/OC"] = Ocg(annotation.Layer).Reference;
            }

            if (annotation is PdfLinkAnnotation link)
            {
                dictionary.Elements.SetName("/Subtype", "/Link");
                if (link.HighlightMode != null)
                {
                    dictionary.Elements.SetName("/H", "/" + link.HighlightMode.GetValue());
                }

                if (link.Action != null)
                {
                    dictionary.Elements["/A"] = Action(link.Action).Reference;
                }
            }

            return Indirect(dictionary);
        }

        private SharpArray Numbers(params double[] values)
        {
            var array = new SharpArray(pdf);
            foreach (var value in values)
            {
                array.Elements.Add(new PdfSharp.Pdf.PdfReal(value));
            }

            return array;
        }

        private SharpDictionary Action(PdfAction action)
        {
            var dictionary = new SharpDictionary(pdf);
            dictionary.Elements.SetName("/Type", "/Action");
            dictionary.Elements.SetName("/S", "/" + action.Kind);
            switch (action.Kind)
            {
                case "GoTo":
                    dictionary.Elements["/D"] = new SharpString(action.Destination);
                    break;
                case "URI":
                    dictionary.Elements["/URI"] = new SharpString(action.Uri);
                    break;
                case "JavaScript":
                    dictionary.Elements["/JS"] = new SharpString(action.JavaScript, PdfSharp.Pdf.PdfStringEncoding.Unicode);
                    break;
                case "SetOCGState":
                    var state = new SharpArray(pdf);
                    foreach (var ocgState in action.OcgStates)
                    {
                        state.Elements.Add(new SharpName("/" + ocgState.State.GetValue()));
                        foreach (var ocg in ocgState.Ocgs)
                        {
                            // Only dictionaries owned by a layer or membership are written; any
                            // other dictionary in the list is dropped here, while iText writes the
                            // given dictionaries as they are.
                            if (ocg?.Owner is IPdfOCG owner)
                            {
                                state.Elements.Add(Ocg(owner).Reference);
                            }
                        }
                    }

                    dictionary.Elements["/State"] = state;
                    dictionary.Elements["/PreserveRB"] = new PdfSharp.Pdf.PdfBoolean(false);
                    break;
            }

            if (action.NextActions.Count == 1)
            {
                dictionary.Elements["/Next"] = Action(action.NextActions[0]).Reference;
            }
            else if (action.NextActions.Count > 1)
            {
                var next = new SharpArray(pdf);
                foreach (var nextAction in action.NextActions)
                {
                    next.Elements.Add(Action(nextAction).Reference);
                }

                dictionary.Elements["/Next"] = next;
            }

            return Indirect(dictionary);
        }

        private void WriteOcProperties()
        {
            if (document.Layers.Count == 0)
            {
                return;
            }

            var all = new SharpArray(pdf);
            foreach (var layer in document.Layers)
            {
                all.Elements.Add(Ocg(layer).Reference);
            }

            var order = new SharpArray(pdf);
            foreach (var layer in document.Layers.Where(l => l.Parent == null))
            {
                AddOrder(order, layer);
            }

            var config = new SharpDictionary(pdf);
            config.Elements["/Name"] = new SharpString("Default");
            config.Elements["/Order"] = order;
            var off = new SharpArray(pdf);
            foreach (var layer in document.Layers.Where(l => !l.View))
            {
                off.Elements.Add(Ocg(layer).Reference);
            }

            config.Elements["/OFF"] = off;
            var properties = new SharpDictionary(pdf);
            properties.Elements["/OCGs"] = all;
            properties.Elements["/D"] = config;
            pdf.Internals.Catalog.Elements["/OCProperties"] = properties;
        }

        /// <summary>A layer in the panel's order, its children in an array after it; hidden ones are left out.</summary>
        private void AddOrder(SharpArray order, PdfLayer layer)
        {
            if (!layer.OnPanel)
            {
                return;
            }

            order.Elements.Add(Ocg(layer).Reference);
            if (layer.Children.Count > 0)
            {
                var children = new SharpArray(pdf);
                foreach (var child in layer.Children)
                {
                    AddOrder(children, child);
                }

                order.Elements.Add(children);
            }
        }

        private void WriteDestinations()
        {
            if (document.Destinations.Count == 0)
            {
                return;
            }

            var names = new SharpArray(pdf);
            foreach (var entry in document.Destinations.OrderBy(e => e.Key, System.StringComparer.Ordinal))
            {
                var destination = new SharpArray(pdf);
                destination.Elements.Add(pages[entry.Value.Page].Reference);
                destination.Elements.Add(new SharpName("/XYZ"));
                destination.Elements.Add(new PdfSharp.Pdf.PdfReal(entry.Value.Box.GetLeft()));
                destination.Elements.Add(new PdfSharp.Pdf.PdfReal(entry.Value.Box.GetTop()));
                destination.Elements.Add(new PdfSharp.Pdf.PdfInteger(0));
                names.Elements.Add(new SharpString(entry.Key));
                names.Elements.Add(destination);
            }

            var tree = new SharpDictionary(pdf);
            tree.Elements["/Names"] = names;
            var nameDictionary = new SharpDictionary(pdf);
            nameDictionary.Elements["/Dests"] = Indirect(tree).Reference;
            pdf.Internals.Catalog.Elements["/Names"] = nameDictionary;
        }

        private void WriteOutlines()
        {
            var root = document.Outlines;
            if (root == null || root.Children.Count == 0)
            {
                return;
            }

            var rootDictionary = Indirect(new SharpDictionary(pdf));
            rootDictionary.Elements.SetName("/Type", "/Outlines");
            var count = WriteOutlineChildren(root, rootDictionary);
            rootDictionary.Elements["/Count"] = new PdfSharp.Pdf.PdfInteger(count);
            pdf.Internals.Catalog.Elements["/Outlines"] = rootDictionary.Reference;
            pdf.Internals.Catalog.Elements.SetName("/PageMode", "/UseOutlines");
        }

        /// <summary>Links the children of outline under parent; returns the number of visible entries.</summary>
        private int WriteOutlineChildren(PdfOutline outline, SharpDictionary parent)
        {
            var items = outline.Children.Select(child => (child, dictionary: Indirect(new SharpDictionary(pdf)))).ToList();
            var visible = 0;
            for (var i = 0; i < items.Count; i++)
            {
                var (child, dictionary) = items[i];
                dictionary.Elements["/Title"] = new SharpString(child.Title ?? "", PdfSharp.Pdf.PdfStringEncoding.Unicode);
                dictionary.Elements["/Parent"] = parent.Reference;
                if (i > 0)
                {
                    dictionary.Elements["/Prev"] = items[i - 1].dictionary.Reference;
                }

                if (i < items.Count - 1)
                {
                    dictionary.Elements["/Next"] = items[i + 1].dictionary.Reference;
                }

                if (child.Action != null)
                {
                    dictionary.Elements["/A"] = Action(child.Action).Reference;
                }

                visible++;
                if (child.Children.Count > 0)
                {
                    var below = WriteOutlineChildren(child, dictionary);
                    dictionary.Elements["/Count"] = new PdfSharp.Pdf.PdfInteger(child.Open ? below : -below);
                    if (child.Open)
                    {
                        visible += below;
                    }
                }
            }

            if (items.Count > 0)
            {
                parent.Elements["/First"] = items[0].dictionary.Reference;
                parent.Elements["/Last"] = items[items.Count - 1].dictionary.Reference;
            }

            return visible;
        }
    }
}
