using Common.Interfaces;
using Domain.Models.Dimension.EdgeConnection;

namespace Domain.Converter.StruXML
{
    /// <summary>
    /// Builds the edge connections of the imported file's library; problems are reported through GetErrorMessage.
    /// </summary>
    public interface IEdgeTypeLibraryConverter : IEnumerableConverter<IEdgeConnection>, IErrorMessage
    {
    }
}
