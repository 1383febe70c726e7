/*
 * Contract for a single parameterless Clear operation with no result.
 */
namespace FluentPDF.Common
{
    public interface IClear : IFluentInterface
    {
        void Clear();
    }
}
