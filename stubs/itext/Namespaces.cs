// Stands in for iText 7 namespaces that FluentPDF names in using directives but calls nothing of
// (itext.io, itext.kernel, itext.layout), which no registry here serves. One type each keeps the
// namespace in place.
namespace iText.IO.Font.Constants
{
    public static class StandardFonts
    {
        public const string HELVETICA = "Helvetica";
    }
}

namespace iText.Kernel.Pdf.Colorspace
{
    public abstract class PdfColorSpace
    {
    }
}

namespace iText.Kernel.XMP
{
    public class XMPException : System.Exception
    {
    }
}

namespace iText.Layout.Splitting
{
    public interface ISplitCharacters
    {
    }
}
