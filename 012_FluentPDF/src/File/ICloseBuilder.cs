/*
 * Single Close call that returns nothing, so a fluent chain ends here.
 */
using FluentPDF.Common;

namespace FluentPDF.File
{
    public interface ICloseBuilder : IFluentInterface
    {
        void Close();
    }
}
