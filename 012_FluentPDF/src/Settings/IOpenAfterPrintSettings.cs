/*
 * Single query that reports whether the PDF should open after it is closed.
 */
namespace FluentPDF.Settings
{
    public interface IOpenAfterPrintSettings
    {
        bool OpenPdfAfterClose();
    }
}
