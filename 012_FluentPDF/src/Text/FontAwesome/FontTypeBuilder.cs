/*
 * Entry point for image-like block elements. Every method except ExportExcelImage just hands the
 * PDF builder to a more specific builder: stream images, info icons, go-to links, icon fonts or
 * ModernUI. ExportExcelImage draws a dark green rounded square with a white FontAwesome Excel
 * glyph on a canvas. It stores that canvas under the name "ExcelExportIcon" and reads it back as
 * an image element.
 */
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Images;
using FluentPDF.Info;
using FluentPDF.Text.GoTo;
using FluentPDF.Text.ModernUI;
using iText.Layout.Element;

namespace FluentPDF.Text.FontAwesome
{
    internal sealed class FontTypeBuilder : IFontTypeBuilder
    {
        private readonly IPdfBuilder pdfBuilder;

        public FontTypeBuilder(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public IImageReader ImageFromStream()
        {
            return new ImageBuilder(pdfBuilder);
        }

        public IInfoImageBuilder InformationImageType(InfoType type)
        {
            return new InfoImageBuilder(pdfBuilder, type);
        }

        public IBlockElement ExportExcelImage()
        {
            // Each corner arc is a quarter circle of radius 1 around (±3, ±3), taken in the order
            // bottom-left, bottom-right, top-right, top-left. The outline therefore reaches ±4 on
            // both axes, an 8 by 8 square with rounded corners. The path starts at (-4, -3), where
            // the bottom-left arc begins.
            var iconSize = 3;
            // The glyph is inserted at (0, 0), the centre of the square, and centred both ways so
            // it sits in the middle of the green fill.
            new CanvasBuilder(pdfBuilder).CanvasLocation.RelativeToPage(0, 0).LeftBottom()
                .AddShape()
                    .MoveTo(-iconSize - 1, -iconSize)
                    .Arc()
                        .Center(-iconSize, -iconSize)
                        .Radius(1)
                        .StartAngle(System.Math.PI)
                        .EndAngle(1.5 * System.Math.PI)

                    .Arc()
                        .Center(iconSize, -iconSize)
                        .Radius(1)
                        .StartAngle(1.5 * System.Math.PI)
                        .EndAngle(2 * System.Math.PI)

                    .Arc()
                        .Center(iconSize, iconSize)
                        .Radius(1)
                        .StartAngle(0)
                        .EndAngle(0.5 * System.Math.PI)

                    .Arc()
                        .Center(-iconSize, iconSize)
                        .Radius(1)
                        .StartAngle(0.5 * System.Math.PI)
                        .EndAngle(System.Math.PI)

                    .Close()
                    .Set()
                    .Fill(Color.DarkGreen)
                .Stroke(Color.DarkGreen)
                .Build()
                .AddContent()
                    .InsertionPoint(0, 0).VerticalAlignment(VerticalAlignment.Middle)
                    .HorizontalAlignment(HorizontalAlignment.Center)
                    .Add(pdfBuilder.Add.Images().FontAwesomeSolid().FileExcelSolid().Color(Color.White).Build())
                .Build()
                .StoreAsImage("ExcelExportIcon");

            // The name read here must match the one passed to StoreAsImage. Each call draws and
            // stores the icon canvas again before reading it.
            return pdfBuilder.Add.Images().ImageFromStream().ReadCanvas("ExcelExportIcon")
                .Build()
                .Build();
        }

        public IGoToBuilder GoTo(string referenceName)
        {
            return new GoToBuilder(pdfBuilder, referenceName);
        }

        public IFontAwesomeRegular FontAwesomeRegular()
        {
            return new FontAwesomeBuilder(pdfBuilder);
        }

        public IFontAwesomeSolid FontAwesomeSolid()
        {
            return new FontAwesomeBuilder(pdfBuilder);
        }

        public IFontAwesomeBrand FontAwesomeBrand()
        {
            return new FontAwesomeBuilder(pdfBuilder);
        }

        public IModernUI ModernUI()
        {
            return new ModernUI.ModernUI(pdfBuilder);
        }
    }
}
