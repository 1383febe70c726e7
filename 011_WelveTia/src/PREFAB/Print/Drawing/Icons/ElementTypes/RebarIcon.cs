/*
 * Supplies the rebar icon, read from an embedded SVG resource at 6 high under the name
 * "RebarIcon", and a label variant that pairs it with a tags glyph in a two-column table. Other
 * icons read the stored "RebarIcon" canvas by name, so AddIconToImageLibrary has to run before
 * they are built.
 */
using System.Reflection;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using WelveTia.Print.Drawing.Icons;

namespace PREFAB.Print.Drawing.Icons.ElementTypes
{
    public class RebarIcon : IPdfIcon
    {
        private readonly IPdfBuilder pdfBuilder;

        public RebarIcon(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference()
        {
            return "RebarIcon";
        }

        public iText.Layout.Element.IBlockElement GetDefaultIcon()
        {
            return pdfBuilder.Add.Images().ImageFromStream().ReadStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("PREFAB.Resources.Rebar.svg"), ImageType.Svg, GetNameReference()).Height(6).Build().Build();
        }

        public void AddIconToImageLibrary()
        {
            // Builds and discards the icon; the call is kept for the read under GetNameReference's
            // name, which other icons later look up.
            GetDefaultIcon();
        }

        public iText.Layout.Element.IBlockElement GetRebarLabelIcon()
        {
            // The icon cell gets a top margin of 5, and the glyph cell gets a top padding of -5.
            // The glyph's left padding of -9, matched by a right padding of 9, pulls it 9 units
            // toward the icon.
            return pdfBuilder.Add.Table().AddColumn().Width(-1).AddColumn().Width(-1).Build()
                .AddCell(GetDefaultIcon())
                .Margin.SetAllAnd(0).SetTop(5.0).Padding.SetAll(0).Build()
                .AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().Tags().Size(FontSize.tiny).Padding.SetLeftAnd(-9).SetRight(9).Build())
                .VerticalAlignment(VerticalAlignment.Middle)
                .Padding.SetTop(-5).Build().Margin.SetAll(0).Padding.SetAll(0)
                .HorizontalAlignment(HorizontalAlignment.Left)
                .Build();
        }
    }
}
