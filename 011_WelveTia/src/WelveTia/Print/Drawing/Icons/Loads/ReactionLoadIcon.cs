/*
 * Draws a small reaction-load picture on a PDF canvas and stores it as an image named
 * "ReactionLoadIcon". GetDefaultIcon reads the canvas stored under that same name at 10 x 6, so
 * AddIconToImageLibrary must run before GetDefaultIcon.
 */
using FluentPDF.Enum;
using FluentPDF.File;

namespace WelveTia.Print.Drawing.Icons.Loads
{
    public class ReactionLoadIcon : IPdfIcon
    {
        private readonly IPdfBuilder pdfBuilder;

        public ReactionLoadIcon(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference()
        {
            return "ReactionLoadIcon";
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
            var canvas = pdfBuilder.Add.Canvas()
                .HereAt(0);

            // A line load from x 1 to 19 whose start value -3 is flagged as tension (red) and
            // whose end value 15 is flagged as compression (blue), so the icon shows both colors.
            canvas.AddStructure.Forces.LineLoad()
                .StartPoint(1, 0)
                .EndPoint(19, 0)
                .StartValue(-3)
                .EndValue(15)
                .Color(Color.Blue)
                .TensionColor(Color.Red)
                .CompressionColor(Color.Blue)
                .IsStartValueTension(true)
                .IsEndValueTension(false)
                .Build();

            // A blue base line at y -3 from x 0 to 20, slightly wider than the load, which runs
            // from 1 to 19.
            canvas
                .AddShape()
                .MoveTo(0, -3)
                .LineTo(20, -3)
                .Set()
                .Stroke(Color.Blue)
                .Build();

            canvas
                .StoreAsImage(GetNameReference());
        }
    }
}
