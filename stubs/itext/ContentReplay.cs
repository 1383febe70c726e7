// Stands in for iText 7's content stream writing (itext.kernel), which no registry here serves:
// plays the operators PdfCanvas recorded onto a PDFsharp XGraphics, with iText's graphics state
// (save/restore, CTM, colours, opacity, line width and dash, text state) and its y axis.
using System;
using System.Collections.Generic;
using System.IO;
using iText.IO.Image;
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Kernel.Pdf.Layer;
using PdfSharp.Drawing;

namespace iText.Kernel.Pdf.Canvas
{
    /// <summary>
    /// Plays the operators that PdfCanvas recorded in a PdfStream onto a PDFsharp XGraphics, with
    /// its own save/restore stack and iText's bottom-up y axis flipped by the device matrix (1, 0,
    /// 0, -1, 0, pageHeight); PDFsharp draws the shapes, and only marked content and outline text
    /// add raw operators.
    /// </summary>
    public sealed class ContentReplay
    {
        internal readonly struct M
        {
            internal readonly double A, B, C, D, E, F;

            internal M(double a, double b, double c, double d, double e, double f)
            {
                A = a; B = b; C = c; D = d; E = e; F = f;
            }

            internal static readonly M Identity = new M(1, 0, 0, 1, 0, 0);

            internal XMatrix ToX() => new XMatrix(A, B, C, D, E, F);
        }

        /// <summary>x applied first, then y (row vectors, as PDF's cm).</summary>
        internal static M Multiply(M x, M y) => new M(
            x.A * y.A + x.B * y.C, x.A * y.B + x.B * y.D,
            x.C * y.A + x.D * y.C, x.C * y.B + x.D * y.D,
            x.E * y.A + x.F * y.C + y.E, x.E * y.B + x.F * y.D + y.F);

        internal sealed class GState
        {
            internal M Ctm = M.Identity;
            internal Color Fill = DeviceRgb.BLACK;
            internal Color Stroke = DeviceRgb.BLACK;
            internal double LineWidth = 1;
            internal double[] Dash;
            internal double DashPhase;
            internal float FillOpacity = 1;
            internal float StrokeOpacity = 1;
            internal PdfFont Font;
            internal float FontSize;
            internal bool Bold;
            internal bool Italic;
            internal int TextRenderingMode;
            internal M Tm = M.Identity;
            internal M Tlm = M.Identity;

            internal GState Clone() => (GState) MemberwiseClone();
        }

        private readonly XGraphics gfx;
        private readonly M device;
        private readonly Func<IPdfOCG, string> propertyName;
        private readonly Dictionary<ImageData, XImage> images;
        private readonly Stack<GState> stack = new Stack<GState>();
        private XGraphicsPath path;
        private XPoint lastDevicePoint;

        internal GState State = new GState();
        internal double CurrentX;
        internal double CurrentY;

        internal ContentReplay(XGraphics gfx, double pageHeight, Func<IPdfOCG, string> propertyName,
            Dictionary<ImageData, XImage> images)
        {
            this.gfx = gfx;
            device = new M(1, 0, 0, -1, 0, pageHeight);
            this.propertyName = propertyName;
            this.images = images;
        }

        internal void Replay(PdfStream stream)
        {
            foreach (var op in stream.Ops.ToArray())
            {
                op(this);
            }
        }

        internal void ResetState()
        {
            State = new GState();
            stack.Clear();
            path = null;
        }

        internal void SaveState() => stack.Push(State.Clone());

        internal void RestoreState()
        {
            // An unbalanced restore, with nothing saved, is ignored here, while iText's PdfCanvas
            // throws a PdfException for it.
            if (stack.Count > 0)
            {
                State = stack.Pop();
            }
        }

        private XPoint ToDevice(double x, double y)
        {
            var m = Multiply(State.Ctm, device);
            return new XPoint(x * m.A + y * m.C + m.E, x * m.B + y * m.D + m.F);
        }

        internal void MoveTo(double x, double y)
        {
            path ??= new XGraphicsPath();
            path.StartFigure();
            CurrentX = x;
            CurrentY = y;
            lastDevicePoint = ToDevice(x, y);
        }

        internal void LineTo(double x, double y)
        {
            path ??= new XGraphicsPath();
            var p = ToDevice(x, y);
            path.AddLine(lastDevicePoint, p);
            lastDevicePoint = p;
            CurrentX = x;
            CurrentY = y;
        }

        internal void CurveTo(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            path ??= new XGraphicsPath();
            var p3 = ToDevice(x3, y3);
            path.AddBezier(lastDevicePoint, ToDevice(x1, y1), ToDevice(x2, y2), p3);
            lastDevicePoint = p3;
            CurrentX = x3;
            CurrentY = y3;
        }

        internal void ClosePath()
        {
            path?.CloseFigure();
        }

        internal void EndPath()
        {
            path = null;
        }

        private static XColor ToXColor(Color color, float opacity)
        {
            var v = color?.GetColorValue() ?? new float[] {0, 0, 0};
            // A four-component colour such as iText's DeviceCmyk has its first three values read
            // as red, green and blue here, while iText writes it as a CMYK colour.
            var rgb = v.Length >= 3 ? v : new[] {v[0], v[0], v[0]};
            return XColor.FromArgb((int) Math.Round(Math.Max(0, Math.Min(1, opacity)) * 255),
                (int) Math.Round(rgb[0] * 255), (int) Math.Round(rgb[1] * 255), (int) Math.Round(rgb[2] * 255));
        }

        private double Scale()
        {
            var m = State.Ctm;
            return Math.Sqrt(Math.Abs(m.A * m.D - m.B * m.C));
        }

        private XPen Pen()
        {
            // PDF draws a line width of 0 as the thinnest line the device can show; here it
            // becomes at least 0.1 points.
            var width = Math.Max(State.LineWidth * Scale(), 0.1);
            var pen = new XPen(ToXColor(State.Stroke, State.StrokeOpacity), width);
            if (State.Dash != null && State.Dash.Length > 0)
            {
                pen.DashStyle = XDashStyle.Custom;
                pen.DashPattern = Array.ConvertAll(State.Dash, d => Math.Max(d * Scale() / width, 0.01));
                pen.DashOffset = State.DashPhase * Scale() / width;
            }

            return pen;
        }

        internal void Paint(bool fill, bool stroke, bool evenOdd)
        {
            if (path == null)
            {
                return;
            }

            path.FillMode = evenOdd ? XFillMode.Alternate : XFillMode.Winding;
            var brush = fill ? new XSolidBrush(ToXColor(State.Fill, State.FillOpacity)) : null;
            if (fill && stroke)
            {
                gfx.DrawPath(Pen(), brush, path);
            }
            else if (fill)
            {
                gfx.DrawPath(brush, path);
            }
            else if (stroke)
            {
                gfx.DrawPath(Pen(), path);
            }

            path = null;
        }

        internal void ShowText(string text)
        {
            var font = State.Font ?? PdfFont.Default;
            if (string.IsNullOrEmpty(text) || State.FontSize <= 0)
            {
                return;
            }

            var mode = State.TextRenderingMode;
            // Only the two stroke modes get an outline here: fill-and-stroke text, which iText
            // writes with 2 Tr, is only filled, and the clip modes draw without clipping anything.
            if (mode != PdfCanvasConstants.TextRenderingMode.INVISIBLE && mode != PdfCanvasConstants.TextRenderingMode.CLIP)
            {
                // PDFsharp draws filled text only; for the outline modes the rendering mode, stroke
                // colour and line width are written around its text object.
                var outline = mode == PdfCanvasConstants.TextRenderingMode.STROKE ||
                              mode == PdfCanvasConstants.TextRenderingMode.STROKE_CLIP;
                if (outline)
                {
                    var stroke = ToXColor(State.Stroke, 1);
                    Raw(FormattableString.Invariant(
                        $"q 1 Tr {stroke.R / 255.0:0.###} {stroke.G / 255.0:0.###} {stroke.B / 255.0:0.###} RG {State.LineWidth * Scale():0.###} w\n"));
                }

                var m = Multiply(Multiply(new M(1, 0, 0, -1, 0, 0), Multiply(State.Tm, State.Ctm)), device);
                var state = gfx.Save();
                gfx.MultiplyTransform(m.ToX());
                gfx.DrawString(text, font.GetXFont(State.FontSize, State.Bold, State.Italic),
                    new XSolidBrush(ToXColor(State.Fill, State.FillOpacity)), 0, 0, XStringFormats.BaseLineLeft);
                gfx.Restore(state);
                if (outline)
                {
                    Raw("Q\n");
                }
            }

            var width = font.GetWidth(text, State.FontSize, State.Bold, State.Italic);
            State.Tm = Multiply(new M(1, 0, 0, 1, width, 0), State.Tm);
        }

        /// <summary>The image fills the unit square of the current user space.</summary>
        internal void DrawImage(ImageData data)
        {
            if (!images.TryGetValue(data, out var image))
            {
                images[data] = image = XImage.FromStream(new MemoryStream(data.Data));
            }

            var m = Multiply(Multiply(new M(1, 0, 0, -1, 0, 1), State.Ctm), device);
            var state = gfx.Save();
            gfx.MultiplyTransform(m.ToX());
            gfx.DrawImage(image, 0, 0, 1, 1);
            gfx.Restore(state);
        }

        internal void BeginMarkedContent(IPdfOCG ocg)
        {
            Raw("/OC /" + propertyName(ocg) + " BDC\n");
        }

        internal void EndMarkedContent()
        {
            Raw("EMC\n");
        }

        /// <summary>Writes an operator PDFsharp has no call for, after its pending text object is closed.</summary>
        private void Raw(string content)
        {
            var state = gfx.Save();
            gfx.Restore(state);
            gfx.Internals.ContentStringBuilder.Append(content);
        }
    }
}
