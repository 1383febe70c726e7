// Stands in for iText 7 (itext.kernel, iText.Kernel.Pdf.Canvas), which no registry here serves.
// PdfCanvas records each operator on its content stream; ContentReplay plays them onto a PDFsharp
// XGraphics when the document is written, keeping iText's graphics state rules and y axis.
using System;
using System.Collections.Generic;
using iText.IO.Image;
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf.Extgstate;
using iText.Kernel.Pdf.Layer;
using iText.Kernel.Pdf.Xobject;

namespace iText.Kernel.Pdf.Canvas
{
    public static class PdfCanvasConstants
    {
        public static class TextRenderingMode
        {
            public const int FILL = 0;
            public const int STROKE = 1;
            public const int FILL_STROKE = 2;
            public const int INVISIBLE = 3;
            public const int FILL_CLIP = 4;
            public const int STROKE_CLIP = 5;
            public const int FILL_STROKE_CLIP = 6;
            public const int CLIP = 7;
        }
    }

    public class PdfCanvas
    {
        private readonly PdfStream contentStream;
        private readonly PdfDocument document;
        private readonly Stack<int> layerDepth = new Stack<int>();

        /// <summary>
        /// The resources argument is ignored here, while iText registers fonts, images and graphics
        /// states in it; this stub keeps no resources and records replay actions only.
        /// </summary>
        public PdfCanvas(PdfStream contentStream, PdfResources resources, PdfDocument document)
        {
            this.contentStream = contentStream;
            this.document = document;
        }

        public PdfCanvas(PdfPage page) : this(page.NewContentStreamAfter(), page.GetResources(), page.Document)
        {
        }

        public PdfCanvas(PdfFormXObject xObj, PdfDocument document) : this(xObj.GetPdfObject(), null, document)
        {
        }

        public PdfStream GetContentStream() => contentStream;

        public PdfDocument GetDocument() => document;

        /// <summary>
        /// Each call appends a delegate to the stream's Ops instead of writing PDF operator bytes
        /// as iText does, so nothing is drawn until the stream is replayed, and the content cannot
        /// be read back as operators.
        /// </summary>
        private PdfCanvas Op(Action<ContentReplay> op)
        {
            contentStream.Ops.Add(op);
            return this;
        }

        public PdfCanvas SaveState() => Op(r => r.SaveState());

        public PdfCanvas RestoreState() => Op(r => r.RestoreState());

        public PdfCanvas ConcatMatrix(AffineTransform t) => ConcatMatrix(t.A, t.B, t.C, t.D, t.E, t.F);

        public PdfCanvas ConcatMatrix(double a, double b, double c, double d, double e, double f) =>
            Op(r => r.State.Ctm = ContentReplay.Multiply(new ContentReplay.M(a, b, c, d, e, f), r.State.Ctm));

        public PdfCanvas MoveTo(double x, double y) => Op(r => r.MoveTo(x, y));

        public PdfCanvas LineTo(double x, double y) => Op(r => r.LineTo(x, y));

        public PdfCanvas CurveTo(double x1, double y1, double x2, double y2, double x3, double y3) =>
            Op(r => r.CurveTo(x1, y1, x2, y2, x3, y3));

        /// <summary>The v operator: the current point is the first control point.</summary>
        public PdfCanvas CurveTo(double x2, double y2, double x3, double y3) =>
            Op(r => r.CurveTo(r.CurrentX, r.CurrentY, x2, y2, x3, y3));

        /// <summary>The y operator: the end point is the second control point.</summary>
        public PdfCanvas CurveFromTo(double x1, double y1, double x3, double y3) =>
            Op(r => r.CurveTo(x1, y1, x3, y3, x3, y3));

        public PdfCanvas ClosePath() => Op(r => r.ClosePath());

        public PdfCanvas Rectangle(double x, double y, double width, double height) => Op(r =>
        {
            r.MoveTo(x, y);
            r.LineTo(x + width, y);
            r.LineTo(x + width, y + height);
            r.LineTo(x, y + height);
            r.ClosePath();
        });

        /// <summary>A circle of four Bézier curves, as iText draws it.</summary>
        public PdfCanvas Circle(double x, double y, double r)
        {
            const double curve = 0.5523;
            MoveTo(x + r, y);
            CurveTo(x + r, y + r * curve, x + r * curve, y + r, x, y + r);
            CurveTo(x - r * curve, y + r, x - r, y + r * curve, x - r, y);
            CurveTo(x - r, y - r * curve, x - r * curve, y - r, x, y - r);
            CurveTo(x + r * curve, y - r, x + r, y - r * curve, x + r, y);
            return this;
        }

        public PdfCanvas Stroke() => Op(r => r.Paint(false, true, false));

        public PdfCanvas Fill() => Op(r => r.Paint(true, false, false));

        public PdfCanvas EoFill() => Op(r => r.Paint(true, false, true));

        public PdfCanvas FillStroke() => Op(r => r.Paint(true, true, false));

        public PdfCanvas EoFillStroke() => Op(r => r.Paint(true, true, true));

        public PdfCanvas ClosePathFillStroke() => Op(r =>
        {
            r.ClosePath();
            r.Paint(true, true, false);
        });

        public PdfCanvas ClosePathStroke() => Op(r =>
        {
            r.ClosePath();
            r.Paint(false, true, false);
        });

        public PdfCanvas EndPath() => Op(r => r.EndPath());

        public PdfCanvas SetLineWidth(float width) => Op(r => r.State.LineWidth = width);

        /// <summary>Dashes of unitsOn, gaps of unitsOff, starting at phase.</summary>
        public PdfCanvas SetLineDash(float unitsOn, float unitsOff, float phase) => Op(r =>
        {
            r.State.Dash = new double[] {unitsOn, unitsOff};
            r.State.DashPhase = phase;
        });

        public PdfCanvas SetFillColor(Color color) => SetColor(color, true);

        public PdfCanvas SetStrokeColor(Color color) => SetColor(color, false);

        public PdfCanvas SetColor(Color color, bool fill) => Op(r =>
        {
            if (fill)
            {
                r.State.Fill = color;
            }
            else
            {
                r.State.Stroke = color;
            }
        });

        /// <summary>
        /// Only fill and stroke opacity take effect here; iText registers the whole graphics state
        /// dictionary and writes a gs operator.
        /// </summary>
        public PdfCanvas SetExtGState(PdfExtGState extGState) => Op(r =>
        {
            if (extGState.FillOpacity.HasValue)
            {
                r.State.FillOpacity = extGState.FillOpacity.Value;
            }

            if (extGState.StrokeOpacity.HasValue)
            {
                r.State.StrokeOpacity = extGState.StrokeOpacity.Value;
            }
        });

        public PdfCanvas BeginText() => Op(r =>
        {
            r.State.Tm = ContentReplay.M.Identity;
            r.State.Tlm = ContentReplay.M.Identity;
        });

        /// <summary>
        /// Records nothing, unlike iText, which writes ET; the text matrices set in BeginText stay
        /// as they are until the next BeginText.
        /// </summary>
        public PdfCanvas EndText() => this;

        public PdfCanvas SetFontAndSize(PdfFont font, float size) => Op(r =>
        {
            r.State.Font = font;
            r.State.FontSize = size;
        });

        /// <summary>Simulated bold and italic, which the layout's SetBold and SetItalic ask for.</summary>
        internal PdfCanvas SetFontStyle(bool bold, bool italic) => Op(r =>
        {
            r.State.Bold = bold;
            r.State.Italic = italic;
        });

        public PdfCanvas SetTextRenderingMode(int textRenderingMode) => Op(r => r.State.TextRenderingMode = textRenderingMode);

        public PdfCanvas MoveText(double x, double y) => Op(r =>
        {
            r.State.Tlm = ContentReplay.Multiply(new ContentReplay.M(1, 0, 0, 1, x, y), r.State.Tlm);
            r.State.Tm = r.State.Tlm;
        });

        public PdfCanvas SetTextMatrix(float a, float b, float c, float d, float x, float y) => Op(r =>
        {
            r.State.Tlm = new ContentReplay.M(a, b, c, d, x, y);
            r.State.Tm = r.State.Tlm;
        });

        public PdfCanvas ShowText(string text) => Op(r => r.ShowText(text));

        public PdfCanvas BeginLayer(IPdfOCG layer)
        {
            var chain = new List<IPdfOCG>();
            if (layer is PdfLayer pdfLayer)
            {
                for (var l = pdfLayer; l != null; l = l.Parent)
                {
                    chain.Add(l);
                }
            }
            else
            {
                chain.Add(layer);
            }

            layerDepth.Push(chain.Count);
            return Op(r =>
            {
                foreach (var ocg in chain)
                {
                    r.BeginMarkedContent(ocg);
                }
            });
        }

        public PdfCanvas EndLayer()
        {
            // An EndLayer with no matching BeginLayer closes one marked-content level here, while
            // iText throws on unbalanced layer operators.
            var depth = layerDepth.Count > 0 ? layerDepth.Pop() : 1;
            return Op(r =>
            {
                for (var i = 0; i < depth; i++)
                {
                    r.EndMarkedContent();
                }
            });
        }

        /// <summary>Places the form with its origin at (x, y).</summary>
        public PdfCanvas AddXObjectAt(PdfXObject xObject, float x, float y)
        {
            return AddXObjectWithTransformationMatrix(xObject, 1, 0, 0, 1, x, y);
        }

        internal PdfCanvas AddXObjectWithTransformationMatrix(PdfXObject xObject, double a, double b, double c, double d, double e, double f)
        {
            return Op(r =>
            {
                r.SaveState();
                r.State.Ctm = ContentReplay.Multiply(new ContentReplay.M(a, b, c, d, e, f), r.State.Ctm);
                if (xObject is PdfFormXObject form)
                {
                    r.Replay(form.GetPdfObject());
                }
                else if (xObject is PdfImageXObject image)
                {
                    r.DrawImage(image.Data);
                }

                r.RestoreState();
            });
        }

        internal PdfCanvas AddImage(ImageData image, double a, double b, double c, double d, double e, double f)
        {
            return AddXObjectWithTransformationMatrix(new PdfImageXObject(image), a, b, c, d, e, f);
        }

        /// <summary>Drawing finished; the recorded stream stays with its page.</summary>
        public void Release()
        {
        }

        /// <summary>
        /// The Bézier curves (each x1 y1 x2 y2 x3 y3 x4 y4) of the arc of the ellipse in the box
        /// (x1, y1)-(x2, y2), from startAng through extent degrees, at most 90 degrees each.
        /// </summary>
        public static IList<double[]> BezierArc(double x1, double y1, double x2, double y2, double startAng, double extent)
        {
            if (x1 > x2)
            {
                (x1, x2) = (x2, x1);
            }

            if (y2 > y1)
            {
                (y1, y2) = (y2, y1);
            }

            double fragAngle;
            int nFrags;
            if (Math.Abs(extent) <= 90f)
            {
                fragAngle = extent;
                nFrags = 1;
            }
            else
            {
                nFrags = (int) Math.Ceiling(Math.Abs(extent) / 90f);
                fragAngle = extent / nFrags;
            }

            var xCen = (x1 + x2) / 2f;
            var yCen = (y1 + y2) / 2f;
            var rx = (x2 - x1) / 2f;
            var ry = (y2 - y1) / 2f;
            var halfAng = fragAngle * Math.PI / 360.0;
            var kappa = Math.Abs(4.0 / 3.0 * (1.0 - Math.Cos(halfAng)) / Math.Sin(halfAng));
            var pointList = new List<double[]>();
            for (var iter = 0; iter < nFrags; ++iter)
            {
                var theta0 = (startAng + iter * fragAngle) * Math.PI / 180.0;
                var theta1 = (startAng + (iter + 1) * fragAngle) * Math.PI / 180.0;
                var cos0 = Math.Cos(theta0);
                var cos1 = Math.Cos(theta1);
                var sin0 = Math.Sin(theta0);
                var sin1 = Math.Sin(theta1);
                if (fragAngle > 0f)
                {
                    pointList.Add(new[]
                    {
                        xCen + rx * cos0, yCen - ry * sin0, xCen + rx * (cos0 - kappa * sin0), yCen - ry * (sin0 + kappa * cos0),
                        xCen + rx * (cos1 + kappa * sin1), yCen - ry * (sin1 - kappa * cos1), xCen + rx * cos1, yCen - ry * sin1
                    });
                }
                else
                {
                    pointList.Add(new[]
                    {
                        xCen + rx * cos0, yCen - ry * sin0, xCen + rx * (cos0 + kappa * sin0), yCen - ry * (sin0 - kappa * cos0),
                        xCen + rx * (cos1 - kappa * sin1), yCen - ry * (sin1 + kappa * cos1), xCen + rx * cos1, yCen - ry * sin1
                    });
                }
            }

            return pointList;
        }
    }
}
