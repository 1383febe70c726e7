// Stands in for iText 7 (itext.kernel iText.Kernel.Font, itext.io iText.IO.Font / iText.IO.Image),
// which no registry here serves. Fonts are loaded from their files into PDFsharp through a font
// resolver; widths are measured by PDFsharp.
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace iText.IO.Font
{
    public static class PdfEncodings
    {
        public const string IDENTITY_H = "Identity-H";
        public const string WINANSI = "Cp1252";
    }
}

namespace iText.IO.Image
{
    public class ImageData
    {
        internal readonly byte[] Data;

        internal ImageData(byte[] data)
        {
            Data = data;
        }

        internal float Width;
        internal float Height;
    }

    public static class ImageDataFactory
    {
        /// <summary>Raster image bytes (PNG, JPEG, BMP, GIF); its size in points is read by PDFsharp.</summary>
        public static ImageData Create(byte[] bytes)
        {
            var data = new ImageData(bytes);
            using (var image = XImage.FromStream(new MemoryStream(bytes)))
            {
                // iText takes one pixel as one point.
                data.Width = image.PixelWidth;
                data.Height = image.PixelHeight;
            }

            return data;
        }
    }
}

namespace iText.Kernel.Font
{
    public class PdfFont
    {
        private static readonly XGraphics Measure = XGraphics.CreateMeasureContext(new XSize(1000, 1000),
            XGraphicsUnit.Point, XPageDirection.Downwards);

        internal readonly string FamilyName;
        private readonly Dictionary<(double, XFontStyleEx), XFont> xFonts = new Dictionary<(double, XFontStyleEx), XFont>();

        internal PdfFont(string familyName)
        {
            FamilyName = familyName;
        }

        internal XFont GetXFont(double size, bool bold = false, bool italic = false)
        {
            var style = (bold ? XFontStyleEx.Bold : XFontStyleEx.Regular) | (italic ? XFontStyleEx.Italic : XFontStyleEx.Regular);
            size = Math.Max(size, 0.01);
            if (!xFonts.TryGetValue((size, style), out var font))
            {
                xFonts[(size, style)] = font = new XFont(FamilyName, size, style,
                    new XPdfFontOptions(PdfFontEncoding.Unicode));
            }

            return font;
        }

        /// <summary>The width of the text at the font size, in points.</summary>
        public virtual float GetWidth(string text, float fontSize)
        {
            return GetWidth(text, fontSize, false, false);
        }

        internal float GetWidth(string text, float fontSize, bool bold, bool italic)
        {
            if (string.IsNullOrEmpty(text) || fontSize <= 0)
            {
                return 0;
            }

            return (float) Measure.MeasureString(text, GetXFont(fontSize, bold, italic)).Width;
        }

        internal float GetAscent(float fontSize) => (float) (GetXFont(fontSize).Metrics.Ascent * fontSize / GetXFont(fontSize).Metrics.UnitsPerEm);

        internal float GetDescent(float fontSize) => (float) (GetXFont(fontSize).Metrics.Descent * fontSize / GetXFont(fontSize).Metrics.UnitsPerEm);

        private static PdfFont defaultFont;

        /// <summary>iText's default is Helvetica; here the first sans font found on the machine.</summary>
        internal static PdfFont Default
        {
            get
            {
                if (defaultFont != null)
                {
                    return defaultFont;
                }

                var candidates = new[]
                {
                    "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf",
                    "/usr/share/fonts/truetype/liberation/LiberationSans-Regular.ttf",
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arial.ttf"),
                };
                foreach (var candidate in candidates)
                {
                    if (File.Exists(candidate))
                    {
                        return defaultFont = PdfFontFactory.CreateFont(candidate, iText.IO.Font.PdfEncodings.IDENTITY_H);
                    }
                }

                throw new IOException("No font file found for the default font.");
            }
        }
    }

    public static class PdfFontFactory
    {
        /// <summary>Loads the font program from the file. All fonts are written as Unicode (Identity-H).</summary>
        public static PdfFont CreateFont(string fontProgram, string encoding)
        {
            var bytes = File.ReadAllBytes(fontProgram);
            return new PdfFont(FileFontResolver.Register(bytes));
        }
    }

    /// <summary>Gives PDFsharp the bytes of each font loaded from a file, under a family name of its own.</summary>
    internal sealed class FileFontResolver : IFontResolver
    {
        private static readonly Dictionary<string, byte[]> Faces = new Dictionary<string, byte[]>();
        private static readonly object Sync = new object();
        private static readonly IFontResolver Previous;

        static FileFontResolver()
        {
            Previous = GlobalFontSettings.FontResolver;
            GlobalFontSettings.FontResolver = new FileFontResolver();
        }

        internal static string Register(byte[] bytes)
        {
            lock (Sync)
            {
                var name = "itext-font-" + Faces.Count;
                Faces[name] = bytes;
                return name;
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            lock (Sync)
            {
                if (Faces.ContainsKey(familyName))
                {
                    // One face per file; bold and italic are simulated as iText does.
                    return new FontResolverInfo(familyName, bold, italic);
                }
            }

            return Previous?.ResolveTypeface(familyName, bold, italic);
        }

        public byte[] GetFont(string faceName)
        {
            lock (Sync)
            {
                if (Faces.TryGetValue(faceName, out var bytes))
                {
                    return bytes;
                }
            }

            return Previous?.GetFont(faceName);
        }
    }
}
