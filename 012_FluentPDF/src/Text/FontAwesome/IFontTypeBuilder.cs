/*
 * Declares one step of a fluent chain that picks the kind of visual content to add: images, info
 * icons, links, FontAwesome or ModernUI icons.
 */
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.Images;
using FluentPDF.Info;
using FluentPDF.Text.GoTo;
using FluentPDF.Text.ModernUI;
using iText.Layout.Element;

namespace FluentPDF.Text.FontAwesome
{
    public interface IFontTypeBuilder : IFluentInterface
    {
        IImageReader ImageFromStream();

        IInfoImageBuilder InformationImageType(InfoType type);

        /// <summary>
        /// Unlike its siblings, this returns a finished iText block element rather than another
        /// builder.
        /// </summary>
        IBlockElement ExportExcelImage();
        IGoToBuilder GoTo(string referenceName);

        IFontAwesomeRegular FontAwesomeRegular();

        IFontAwesomeSolid FontAwesomeSolid();


        IFontAwesomeBrand FontAwesomeBrand();

        IModernUI ModernUI();
    }
}
