// Stands in for iText 7 (itext.kernel: iText.Kernel.Pdf.Extgstate, .Xobject, .Layer, .Action,
// .Annot), which no registry here serves. These collect what the code sets; PdfSharpOutput.cs
// writes them with PDFsharp.
using System.Collections.Generic;
using iText.IO.Image;
using iText.Kernel.Geom;
using iText.Kernel.Pdf.Action;
using iText.Kernel.Pdf.Layer;

namespace iText.Kernel.Pdf.Extgstate
{
    public class PdfExtGState : PdfObjectWrapper<PdfDictionary>
    {
        /// <summary>
        /// Opacity is kept in these fields and the wrapped dictionary stays empty, while iText
        /// writes /ca and /CA into it.
        /// </summary>
        internal float? FillOpacity;
        internal float? StrokeOpacity;

        public PdfExtGState() : base(new PdfDictionary())
        {
        }

        public PdfExtGState SetFillOpacity(float fillingAlphaConstant)
        {
            FillOpacity = fillingAlphaConstant;
            return this;
        }

        public PdfExtGState SetStrokeOpacity(float strokingAlphaConstant)
        {
            StrokeOpacity = strokingAlphaConstant;
            return this;
        }
    }
}

namespace iText.Kernel.Pdf.Xobject
{
    public abstract class PdfXObject : PdfObjectWrapper<PdfStream>
    {
        protected PdfXObject(PdfStream stream) : base(stream)
        {
        }
    }

    /// <summary>A form: its own content stream, drawn where it is placed, with a bounding box.</summary>
    public class PdfFormXObject : PdfXObject
    {
        internal Rectangle BBox;

        public PdfFormXObject(Rectangle bBox) : base(new PdfStream())
        {
            BBox = bBox.Clone();
        }

        /// <summary>
        /// Reads the four values as lower-left and upper-right corners and keeps only the resulting
        /// rectangle; iText stores the array itself as /BBox.
        /// </summary>
        public PdfFormXObject SetBBox(PdfArray bBox)
        {
            var v = bBox.Values;
            BBox = new Rectangle((float) v[0], (float) v[1], (float) (v[2] - v[0]), (float) (v[3] - v[1]));
            return this;
        }

        public float GetWidth() => BBox.GetWidth();

        public float GetHeight() => BBox.GetHeight();
    }

    public class PdfImageXObject : PdfXObject
    {
        internal readonly ImageData Data;

        public PdfImageXObject(ImageData image) : base(new PdfStream())
        {
            Data = image;
        }

        public float GetWidth() => Data.Width;

        public float GetHeight() => Data.Height;
    }
}

namespace iText.Kernel.Pdf.Layer
{
    public interface IPdfOCG
    {
        PdfDictionary GetPdfObject();
    }

    /// <summary>An optional content group.</summary>
    public class PdfLayer : PdfObjectWrapper<PdfDictionary>, IPdfOCG
    {
        internal readonly string Name;
        internal readonly List<PdfLayer> Children = new List<PdfLayer>();
        internal PdfLayer Parent;
        internal bool View = true;
        internal bool OnPanel = true;
        internal string PrintSubtype;
        internal bool? Print;

        public PdfLayer(string name, PdfDocument document) : base(new PdfDictionary())
        {
            GetPdfObject().Owner = this;
            Name = name;
            document.Layers.Add(this);
        }

        PdfDictionary IPdfOCG.GetPdfObject() => GetPdfObject();

        public void AddChild(PdfLayer childLayer)
        {
            childLayer.Parent = this;
            Children.Add(childLayer);
        }

        public void SetView(bool view)
        {
            View = view;
        }

        public void SetOnPanel(bool onPanel)
        {
            OnPanel = onPanel;
        }

        public void SetPrint(string subtype, bool printState)
        {
            PrintSubtype = subtype;
            Print = printState;
        }
    }

    /// <summary>An optional content membership: visible by a policy over its layers.</summary>
    public class PdfLayerMembership : PdfObjectWrapper<PdfDictionary>, IPdfOCG
    {
        internal readonly List<PdfLayer> Layers = new List<PdfLayer>();
        internal PdfName VisibilityPolicy = new PdfName("AnyOn");

        public PdfLayerMembership(PdfDocument doc) : base(new PdfDictionary())
        {
            GetPdfObject().Owner = this;
        }

        PdfDictionary IPdfOCG.GetPdfObject() => GetPdfObject();

        public void AddLayer(PdfLayer layer)
        {
            Layers.Add(layer);
        }

        public void SetVisibilityPolicy(PdfName visibilityPolicy)
        {
            VisibilityPolicy = visibilityPolicy;
        }
    }
}

namespace iText.Kernel.Pdf.Action
{
    public class PdfActionOcgState
    {
        internal readonly PdfName State;
        internal readonly IList<PdfDictionary> Ocgs;

        public PdfActionOcgState(PdfName state, IList<PdfDictionary> ocgs)
        {
            State = state;
            Ocgs = ocgs;
        }
    }

    public class PdfAction : PdfObjectWrapper<PdfDictionary>
    {
        internal string Kind;
        internal string Destination;
        internal string Uri;
        internal string JavaScript;
        internal IList<PdfActionOcgState> OcgStates;
        internal readonly List<PdfAction> NextActions = new List<PdfAction>();

        private PdfAction(string kind) : base(new PdfDictionary())
        {
            Kind = kind;
        }

        /// <summary>Go to the named destination.</summary>
        public static PdfAction CreateGoTo(string destination) => new PdfAction("GoTo") {Destination = destination};

        public static PdfAction CreateURI(string uri) => new PdfAction("URI") {Uri = uri};

        public static PdfAction CreateJavaScript(string javaScript) => new PdfAction("JavaScript") {JavaScript = javaScript};

        public static PdfAction CreateSetOcgState(IList<PdfActionOcgState> states) =>
            new PdfAction("SetOCGState") {OcgStates = states};

        /// <summary>Runs nextAction after this one.</summary>
        public PdfAction Next(PdfAction nextAction)
        {
            NextActions.Add(nextAction);
            return this;
        }
    }
}

namespace iText.Kernel.Pdf.Annot
{
    public abstract class PdfAnnotation : PdfObjectWrapper<PdfDictionary>
    {
        public static readonly PdfName HIGHLIGHT_NONE = new PdfName("N");
        public static readonly PdfName HIGHLIGHT_INVERT = new PdfName("I");
        public static readonly PdfName HIGHLIGHT_OUTLINE = new PdfName("O");
        public static readonly PdfName HIGHLIGHT_PUSH = new PdfName("P");

        internal readonly Rectangle Rect;
        internal PdfArray Border;
        internal IPdfOCG Layer;

        protected PdfAnnotation(Rectangle rect) : base(new PdfDictionary())
        {
            Rect = rect.Clone();
        }

        public PdfAnnotation SetBorder(PdfArray border)
        {
            Border = border;
            return this;
        }

        public void SetLayer(IPdfOCG layer)
        {
            Layer = layer;
        }
    }

    public class PdfLinkAnnotation : PdfAnnotation
    {
        internal PdfAction Action;
        internal PdfName HighlightMode;

        public PdfLinkAnnotation(Rectangle rect) : base(rect)
        {
        }

        public PdfLinkAnnotation SetAction(PdfAction action)
        {
            Action = action;
            return this;
        }

        public PdfLinkAnnotation SetHighlightMode(PdfName hlMode)
        {
            HighlightMode = hlMode;
            return this;
        }
    }
}
