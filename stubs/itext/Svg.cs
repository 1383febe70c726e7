// Stands in for iText 7's SVG converter (itext.svg, iText.Svg.Converter), which no registry here
// serves. The picture is not drawn: the result is a blank placeholder form of the SVG's size.
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Xobject;
using iText.Layout.Element;

namespace iText.Svg.Converter
{
    public static class SvgConverter
    {
        /// <summary>A form XObject as large as the SVG's width and height (or its viewBox), left blank.</summary>
        public static Image ConvertToImage(Stream stream, PdfDocument pdfDocument)
        {
            float width = 0;
            float height = 0;
            var root = XDocument.Load(stream).Root;
            if (root != null)
            {
                width = Length(root.Attribute("width")?.Value);
                height = Length(root.Attribute("height")?.Value);
                var viewBox = root.Attribute("viewBox")?.Value?.Split(new[] {' ', ','}, System.StringSplitOptions.RemoveEmptyEntries);
                if ((width <= 0 || height <= 0) && viewBox != null && viewBox.Length == 4)
                {
                    width = Length(viewBox[2]);
                    height = Length(viewBox[3]);
                }
            }

            var form = new PdfFormXObject(new Rectangle(width > 0 ? width : 100, height > 0 ? height : 100));
            return new Image(form);
        }

        /// <summary>An SVG length in points (px taken as 0.75 pt, as iText does).</summary>
        private static float Length(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return 0;
            }

            value = value.Trim();
            var factor = 0.75f;
            if (value.EndsWith("pt"))
            {
                factor = 1;
                value = value.Substring(0, value.Length - 2);
            }
            else if (value.EndsWith("px"))
            {
                value = value.Substring(0, value.Length - 2);
            }
            else if (value.EndsWith("%"))
            {
                return 0;
            }

            return float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var number) ? number * factor : 0;
        }
    }
}
