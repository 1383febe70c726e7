using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Enum;

namespace FluentPDF.File
{
    /// <summary>
    /// OtherPageSize asks for width and then height before returning IPdfBuilder.
    /// </summary>
    public interface IDefaultPaperSize<out TBuilder> : IHeightBuilder<IPdfBuilder>, IFluentInterface
    {
        /// <summary>
        /// Set the predefined size to the relevant sizes in a default paper size.
        /// </summary>
        /// <param name="paperSize"></param>
        /// <returns></returns>
        TBuilder DefaultPageSize(PaperSize paperSize);

        /// <summary>
        /// Allows to set a specific page size
        /// </summary>
        /// <returns></returns>
        IWidthBuilder<IHeightBuilder<IPdfBuilder>> OtherPageSize();
    }
}
