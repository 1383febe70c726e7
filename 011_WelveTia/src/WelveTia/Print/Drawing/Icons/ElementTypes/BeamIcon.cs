/*
 * Supplies the beam icon for layer buttons: it reads the embedded Beam.svg resource from the
 * executing assembly as an SVG image 6 units high, named "BeamIcon".
 */
using FluentPDF.Enum;
using FluentPDF.File;

namespace WelveTia.Print.Drawing.Icons.ElementTypes
{
    public class BeamIcon : IPdfIcon
    {
        private readonly IPdfBuilder pdfBuilder;

        public BeamIcon(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public string GetNameReference()
        {
            // The icon is read under this name, and layer buttons refer to the icon by this same
            // string.
            return "BeamIcon";
        }

        public iText.Layout.Element.IBlockElement GetDefaultIcon()
        {
            return pdfBuilder.Add.Images()
                .ImageFromStream()
                .ReadStream(System.Reflection.Assembly.GetExecutingAssembly()
                        .GetManifestResourceStream("PREFAB.Resources.Beam.svg"),
                    ImageType.Svg,
                    GetNameReference())
                .Height(6).Build()
                .Build();
        }

        /// <summary>
        /// Adds the icon by running GetDefaultIcon, which reads the resource under the
        /// GetNameReference name.
        /// </summary>
        public void AddIconToImageLibrary()
        {
            var icon = GetDefaultIcon();
        }
    }
}
