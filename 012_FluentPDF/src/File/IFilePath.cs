/*
 * Fluent step that sets a path string and returns the builder.
 */
using FluentPDF.Common;

namespace FluentPDF.File
{
    public interface IFilePath<out TBuilder> : IFluentInterface
    {
        TBuilder Path(string path);
    }
}
