/*
 * Converts the line-connection library read from the StruXML database into edge connection models
 * and keeps the converter service's error text from that run. GetErrorMessage returns null until
 * Convert has been called.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.Converter.StruXML;
using Domain.File.IO;
using Domain.Models.Dimension.EdgeConnection;
using EdgeConnection = Domain.Models.Dimension.EdgeConnection.EdgeConnection;

namespace WelveTia.Implementations.Converter.StruXML.EdgeConnection
{
    public class EdgeTypeLibraryConverter : IEdgeTypeLibraryConverter
    {
        private readonly IDatabaseStruXML databaseStruXML;
        private string errors;
        private readonly EdgeConnectionConverterService edgeConnectionConverterService;

        public EdgeTypeLibraryConverter(EdgeConnectionConverterService edgeConnectionConverterService, IDatabaseStruXML databaseStruXML)
        {
            this.edgeConnectionConverterService = edgeConnectionConverterService;
            this.databaseStruXML = databaseStruXML;
        }

        public IEnumerable<IEdgeConnection> Convert()
        {
            List<IEdgeConnection> edgeConnections = databaseStruXML.GetLineConnectionLibrary().Select(edgeConnection => edgeConnectionConverterService.Convert(edgeConnection))
                .Cast<IEdgeConnection>()
                .ToList();

            // Read only after ToList has run every conversion, so the text covers the whole
            // library.
            errors = edgeConnectionConverterService.GetErrorMessage();
            return edgeConnections;
        }

        public string GetErrorMessage()
        {
            return errors;
        }
    }
}
