/*
 * Builds an icon for rebar force. AddIconToImageLibrary draws two red arrows on either side of the
 * rebar SVG, composes them on a canvas and stores the result as an image named "RebarForceIcon".
 * GetDefaultIcon only reads that stored canvas back at 6 high and 80 wide, so
 * AddIconToImageLibrary must run before it.
 */
using System.Reflection;
using FluentPDF.Enum;
using FluentPDF.File;
using WelveTia.Print.Drawing.Icons;

namespace PREFAB.Print.Drawing.Icons.ElementTypes
{
    public class RebarForceIcon : IPdfIcon
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly RebarIcon rebarIcon;

        public RebarForceIcon(IPdfBuilder pdfBuilder, RebarIcon rebarIcon)
        {
            this.pdfBuilder = pdfBuilder;
            this.rebarIcon = rebarIcon;
        }

        public string GetNameReference()
        {
            return "RebarForceIcon";
        }

        public iText.Layout.Element.IBlockElement GetDefaultIcon()
        {
            // Reads the image stored under this name by AddIconToImageLibrary.
            return pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(GetNameReference()).Height(6).Width(80).Build().Build();
        }

        public void AddIconToImageLibrary()
        {
            // The rebar graphic is loaded separately here under its own name,
            // "IconForRebarForceIcon", at 30 by 30, so it does not clash with RebarIcon's entry.
            var iconForRebarForce = pdfBuilder.Add.Images().ImageFromStream().ReadStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("PREFAB.Resources.Rebar.svg"), ImageType.Svg, "IconForRebarForceIcon").Height(30).Width(30).Rotate(1.5707963267948966).Build();

            // The icon sits left- and bottom-aligned at 0, spanning 0 to 30. The arrows run from 0
            // to -25 and from 30 to 55, so each points outward from one end of the icon.
            pdfBuilder.Add.Canvas()
                .HereAt(0)
                .AddShape().MoveTo(0, 0).ArrowTo(-25, 0).SetArrowSize(7).Set().LineWidthMillimeter(2).Stroke(Color.Red).Build()
                .AddShape().MoveTo(30, 0).ArrowTo(55, 0).SetArrowSize(7).Set().LineWidthMillimeter(2).Stroke(Color.Red).Build()
                .AddShape().MoveTo(-30, 0).MoveTo(60, 0).Set().Build()
                .AddContent()
                .InsertionPoint(0, 0)
                .VerticalAlignment(VerticalAlignment.Bottom)
                .HorizontalAlignment(HorizontalAlignment.Left)
                .Add(iconForRebarForce)
                .Build()
                    .StoreAsImage(GetNameReference());
        }
    }
}
