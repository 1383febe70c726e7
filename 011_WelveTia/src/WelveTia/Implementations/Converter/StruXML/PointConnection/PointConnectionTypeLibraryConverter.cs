/*
 * Builds the library of point connection types. First, each library rigidity entry in the database
 * is converted through the edge connection converter. Then, each point connection with no usable
 * predefined rigidity has its own rigidity converted into a type and merged into the library. The
 * library guid is written back into that record's Predefined_rigidity. Convert must run before
 * AddEdgeConnectionToLibraryGetLibraryGuid, because Convert creates the list. Error text from the
 * edge connection converter is read after the conversion and returned by GetErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.InversionOfControl.Base;
using Domain.Converter.StruXML;
using Domain.File.IO;
using Domain.Models.Dimension.PointConnections;
using WelveTia.Implementations.Converter.StruXML.EdgeConnection;
using PribeDex.Interop.StruXml.Data;

namespace WelveTia.Implementations.Converter.StruXML.PointConnection
{
    [DoNotAutoLoad]
    public class PointConnectionTypeLibraryConverter : IPointConnectionTypeLibraryConverter
    {
        /// <summary>
        /// Null until Convert has run.
        /// </summary>
        private string errors;
        private readonly EdgeConnectionConverterService edgeConnectionConverterService;
        private readonly IDatabaseStruXML databaseStruXML;
        /// <summary>
        /// Created by Convert. Any call that adds to the library before that fails because the list
        /// is null.
        /// </summary>
        private List<IPointConnectionType> pointConnectionTypes;

        public PointConnectionTypeLibraryConverter(EdgeConnectionConverterService edgeConnectionConverterService,
            IDatabaseStruXML databaseStruXML)
        {
            this.edgeConnectionConverterService = edgeConnectionConverterService;
            this.databaseStruXML = databaseStruXML;
        }

        public IEnumerable<IPointConnectionType> Convert()
        {
            pointConnectionTypes = (from rigidityDatalibType2 in databaseStruXML.GetPointConnectionTypesLibrary() 
                select edgeConnectionConverterService.ConvertToPointConnection(rigidityDatalibType2)).Cast<IPointConnectionType>().ToList();

            ConnectPointConnectionsToType();

            errors = edgeConnectionConverterService.GetErrorMessage();
            return pointConnectionTypes;
        }

        public string GetErrorMessage()
        {
            return errors;
        }

        private void ConnectPointConnectionsToType()
        {
            foreach (Connected_points_type addedPointConnection in databaseStruXML.GetPointConnections())
            {
                // Records that already name a non-empty predefined guid are left alone. A missing
                // reference or an empty guid leads to a new type. A guid string in a bad format
                // throws when it is parsed.
                if (addedPointConnection.Predefined_rigidity != null &&
                    addedPointConnection.Predefined_rigidity != null &&
                    new Guid(addedPointConnection.Predefined_rigidity.Guid) != Guid.Empty)
                {
                    continue;
                }

                var pointConnectionType = edgeConnectionConverterService.ConvertToPointConnection(addedPointConnection);
                pointConnectionType.Name = addedPointConnection.Name;

                var guid = AddEdgeConnectionToLibraryGetLibraryGuid(pointConnectionType);
                // Changes the database record itself, so later readers of GetPointConnections see
                // this guid as the connection's type.
                addedPointConnection.Predefined_rigidity = new Reference_type
                {
                    Guid = guid.ToString()
                };
            }
        }

        public Guid AddEdgeConnectionToLibraryGetLibraryGuid(IPointConnectionType edgeConnection)
        {
            if (edgeConnection != null)
            {
                // When an equal type is already in the library, its guid is reused. For example,
                // if two connections have identical rigidity, the first is added under its own
                // guid and the second gets the first one's guid.
                var libraryGuid = edgeConnection.GetEqualEdgeConnectionWithGuid(pointConnectionTypes);
                if (libraryGuid == Guid.Empty)
                {
                    pointConnectionTypes.Add(edgeConnection);
                    return (edgeConnection.Guid);
                }
                else
                {
                    return (libraryGuid);
                }
            }

            // Null input is not accepted. It is logged and then thrown as a general Exception.
            var message = "Error when adding point connection type library.";
            IoC.Logger.Error(message);
            throw new Exception(message);
        }
    }
}
