/*
 * Builds an icon for rebar shear. AddIconToImageLibrary draws a red shear line load from (0,0) to
 * (5,0) and centres the stored "RebarIcon" image on its midpoint. It then stores the composition
 * as "RebarShearIcon", which GetDefaultIcon reads back at 6 by 20. RebarIcon must therefore be
 * registered before this runs, and this must run before GetDefaultIcon.
 */
using FluentPDF.File;
using PREFAB.Print.Drawing.Icons.ElementTypes;
using WelveTia.Print.Drawing.Icons;

namespace PREFAB.Print.Drawing.Icons.Loads
{
    public class RebarShearIcon : IPdfIcon
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly RebarIcon rebarIcon;

        public RebarShearIcon(IPdfBuilder pdfBuilder, RebarIcon rebarIcon)
        {
            this.pdfBuilder = pdfBuilder;
            this.rebarIcon = rebarIcon;
        }

        public string GetNameReference()
        {
            return "RebarShearIcon";
        }

        public iText.Layout.Element.IBlockElement GetDefaultIcon()
        {
            // Reads the canvas stored under this name by AddIconToImageLibrary.
            return pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(GetNameReference()).Height(6).Width(20).Build().Build();
        }

        public void AddIconToImageLibrary()
        {
            pdfBuilder.Add.Canvas()
                .HereAt(0)
                .AddStructure.Forces.ShearLineLoad().StartPoint(0, 0).EndPoint(5, 0)
                .Color(FluentPDF.Enum.Color.Red).ActionEqualReaction(true).SetZIndex(10000).Build()
                .AddContent()
                    .InsertionPoint(2.5, 0)
                    .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Bottom)
                    .HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                    .Add(pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(rebarIcon.GetNameReference()).Build())
                .Build().StoreAsImage(GetNameReference());
        }
    }
}
