/*
 * Produces the shear-load icon used by layer buttons and labels. AddIconToImageLibrary draws a
 * dark-gray shear line load with a short blue vertical line at its end and stores the canvas as an
 * image named "ShearLoadIcon". GetDefaultIcon reads that stored canvas back at 10 x 6, so the
 * library step must come first. GetShearLoadLabelIcon places that icon in a two-column table next
 * to a FontAwesome tag glyph.
 */
using FluentPDF.Common.Margin;
using FluentPDF.Common.Padding;
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Element;

namespace WelveTia.Print.Drawing.Icons.Loads
{
    public class ShearLoadIcon : IPdfIcon
    {
        private readonly IPdfBuilder pdfBuilder;

        public ShearLoadIcon(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference()
        {
            return "ShearLoadIcon";
        }

        public iText.Layout.Element.IBlockElement GetDefaultIcon()
        {
            return pdfBuilder.Add.Images()
                .ImageFromStream()
                .ReadCanvas(GetNameReference())
                .Height(6)
                .Width(10)
                .Build()
                .Build();
        }

        public void AddIconToImageLibrary()
        {
            // The shear load runs from (0, 0) to (20, 0), the full width of the icon.
            var canvas = pdfBuilder.Add.Canvas()
                .HereAt(0)
                .AddStructure.Forces.ShearLineLoad()
                .StartPoint(0, 0)
                .EndPoint(20, 0)
                .Color(Color.DarkGray)
                .Build();

            // A vertical blue line at x 20 from y -5 to 2 marks the end of the load; the canvas is
            // then stored under GetNameReference.
            canvas
                .AddShape()
                .MoveTo(20, -5)
                .LineTo(20, 2)
                .Set()
                .Stroke(Color.Blue)
                .Build()
                .StoreAsImage(GetNameReference());
        }

        /// <summary>
        /// Builds a one-row, two-cell table: the stored shear icon with zero margin and padding,
        /// then a footnote-size solid tag glyph. The glyph gets -6 left padding to pull it toward
        /// the icon, 6 right padding, -2 top margin and 2 bottom margin. The row is top-aligned,
        /// and the table is centered with only a 2-unit top margin. Because it calls
        /// GetDefaultIcon, it also needs the icon stored first.
        /// </summary>
        public IBlockElement GetShearLoadLabelIcon()
        {
            return pdfBuilder.Add.Table()
                .AddColumn()
                .Width(-1)
                .AddColumn()
                .Width(-1)
                .Build()
                .AddCell(GetDefaultIcon())
                .Margin.SetAll(0)
                .Padding.SetAll(0)
                .Build()
                .AddCell(
                    pdfBuilder.Add.Images()
                        .FontAwesomeSolid()
                        .Tags()
                        .Size(FontSize.Footnotesize)
                        .Padding.SetLeftAnd(-6)
                        .SetRight(6)
                        .Margin.SetTopAnd(-2)
                        .SetBottom(2)
                        .Build())
                .VerticalAlignment(VerticalAlignment.Top)
                .Build()
                .Margin.SetAllAnd(0)
                .SetTop(2)
                .Padding.SetAll(0)
                .HorizontalAlignment(HorizontalAlignment.Center)
                .Build();
        }
    }
}
