using System;
using Common.Interfaces;
using Domain.Models.Dimension.PointConnections;

namespace Domain.Converter.StruXML
{
    /// <summary>
    /// Builds the point connection types of the imported file's library; problems are reported through GetErrorMessage.
    /// </summary>
    public interface IPointConnectionTypeLibraryConverter : IEnumerableConverter<IPointConnectionType>, IErrorMessage
    {
        /// <summary>
        /// Adds the type to the library unless an equal one is there, and returns the Guid the
        /// point connections then refer to.
        /// </summary>
        Guid AddEdgeConnectionToLibraryGetLibraryGuid(IPointConnectionType edgeConnection);
    }
}
