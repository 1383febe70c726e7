/*
 * Supplies a column icon that is read from an embedded SVG resource, 6 units high, under the name
 * "ColumnIcon".
 */
using System.Reflection;
using FluentPDF.Enum;
using FluentPDF.File;
using WelveTia.Print.Drawing.Icons;

namespace PREFAB.Print.Drawing.Icons.ElementTypes
{
    public class ColumnIcon : IPdfIcon
    {
        private readonly IPdfBuilder pdfBuilder;

        public ColumnIcon(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference()
        {
            return "ColumnIcon";
        }

        public iText.Layout.Element.IBlockElement GetDefaultIcon()
        {
            return pdfBuilder.Add.Images().ImageFromStream().ReadStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("PREFAB.Resources.Column.svg"), ImageType.Svg, GetNameReference()).Height(6).Build().Build();
        }

        public void AddIconToImageLibrary()
        {
            // The built element is discarded; the call is kept for what the builder does with the
            // stream read under GetNameReference's name.
            GetDefaultIcon();
        }
    }
}
