using Common.Interfaces;
using Domain.Models.Dimension.Support;

namespace Domain.Converter.StruXML.Supports
{
    /// <summary>
    /// Builds the line supports from the imported model file; problems are reported through GetErrorMessage.
    /// </summary>
    public interface ILineSupportConverterService : IEnumerableConverter<ILineSupport>, IErrorMessage
    {
    }
}
