/*
 * Fluent translation step that takes separate coordinates or a PdfPoint offset.
 */
namespace FluentPDF.Common
{
    public interface ITranslationBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Translate(double x, double y);
        TBuilder Translate(PdfPoint offset);
    }
}
