/*
 * Converts every connected-points record in the StruXML database into a PointConnection. The
 * orientation is built from the record's local x and y axes, and each referenced element becomes a
 * guid. The predefined rigidity guid becomes the connection type, and each point is converted by
 * the geometry converter. The type library converter writes a Predefined_rigidity into
 * connected-points records that lack one.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Converter.StruXML.Elements;
using Domain.DataTransferObject.PointConnections;
using Domain.File.IO;
using Domain.Models.Dimension;
using Domain.Models.Dimension.PointConnections;
using WelveTia.Implementations.Converter.StruXML.DefaultPropertyConverter;

namespace WelveTia.Implementations.Converter.StruXML.PointConnection
{
    [DoNotAutoLoad]
    public class PointConnectionConverterService : IPointConnectionConverterService
    {
        private readonly StruXMLGeometryConverter struXMLGeometryConverter;
        private readonly IDatabaseStruXML databaseStruXML;

        public PointConnectionConverterService(StruXMLGeometryConverter struXMLGeometryConverter,
            IDatabaseStruXML databaseStruXML)
        {
            this.struXMLGeometryConverter = struXMLGeometryConverter;
            this.databaseStruXML = databaseStruXML;
        }

        public IEnumerable<IPointConnection> Convert()
        {
            List<global::Domain.Models.Dimension.PointConnections.PointConnection> pointConnections = new List<global::Domain.Models.Dimension.PointConnections.PointConnection>();

            // GetPointConnections is enumerated without a null check, so a null collection throws
            // here.
            foreach (PribeDex.Interop.StruXml.Data.Connected_points_type points in databaseStruXML.GetPointConnections())
            {
                // The reference is read without a null check, so a record without
                // Predefined_rigidity throws when its Guid is read below.
                var reference = points.Predefined_rigidity;
                // Local x is passed as the left vector and local y as the up vector to orient the
                // connection.
                var z = Quaternion.NewQuaternion()
                    .LeftVector(points.Local_x.X, points.Local_x.Y, points.Local_x.Z)
                    .UpVector(points.Local_y.X, points.Local_y.Y, points.Local_y.Z);
                pointConnections.Add(new global::Domain.Models.Dimension.PointConnections.PointConnection
                {
                    Guid = new System.Guid(points.Guid),
                    Name = points.Name,
                    Quaternion = z,
                    ElementReferences = (points.Ref.Select(x => new System.Guid(x.Guid)).ToList()),
                    PointConnectionType = new System.Guid(reference.Guid),
                    Points = points.Point.Select(point => struXMLGeometryConverter.Point3D(point)).ToList()
                });
            }

            return pointConnections;
        }
    }
}
