/*
 * Draws the two Font Awesome glyphs of a toggle button at one shared point, both middle-aligned
 * vertically: an open eye on the visible layer and a slashed eye on the hidden layer, so switching
 * layers swaps which glyph shows.
 */
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text.Style;

namespace FluentPDF.Canvas.Content.ButtonToggle.Content
{
    internal sealed class EyesIcons
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly string visibleLayer;
        private readonly string hiddenLayer;
        private readonly TextStyle visibleIcon;
        private readonly TextStyle hiddenIcon;
        private readonly PdfPoint iconLocation;
        
        /// <summary>
        /// Stores references only; the layer names and styles are read when AddEye and AddEyeSlash
        /// run.
        /// </summary>
        public EyesIcons(IPdfBuilder pdfBuilder, string visibleLayer, string hiddenLayer,
            TextStyle visibleIcon, TextStyle hiddenIcon, PdfPoint iconLocation)
        {
            this.pdfBuilder = pdfBuilder;
            this.visibleLayer = visibleLayer;
            this.hiddenLayer = hiddenLayer;
            this.visibleIcon = visibleIcon;
            this.hiddenIcon = hiddenIcon;
            this.iconLocation = iconLocation;
        }
        
        public void AddEye()
        {
            pdfBuilder.ContinueCanvas()
                .AddContent().InsertionPoint(iconLocation.GetX(), iconLocation.GetY()).AddToLayer(visibleLayer)
                .VerticalAlignment(VerticalAlignment.Middle)
                .Add(pdfBuilder.Add.Images().FontAwesomeRegular().EyeRegular()
                    .Color(visibleIcon.Color.RGBToHEX()).Size(visibleIcon.Size).Build().Build()).Build();
        }

        /// <summary>
        /// The slashed eye takes its colour from the hidden style but its size from the visible
        /// style times 14/12, so size 12 yields 14.
        /// </summary>
        public void AddEyeSlash()
        {
            pdfBuilder.ContinueCanvas()
                .AddContent().InsertionPoint(iconLocation.GetX(), iconLocation.GetY()).AddToLayer(hiddenLayer)
                .VerticalAlignment(VerticalAlignment.Middle)
                .Add(pdfBuilder.Add.Images().FontAwesomeRegular().EyeSlashRegular()
                    .Color(hiddenIcon.Color.RGBToHEX()).Size(visibleIcon.Size * 14f / 12f).Build().Build())
                .Build();
        }
    }
}
