/*
 * Converts StruXML contours and edges into 2D edge and contour models. ConvertGeometryToQuaternion
 * first derives a rotation from the first contour, and CreateListOfEdges and CreateListOfContours
 * then use it to map each edge's 3D points and arc angles into that local plane. An edge
 * connection either keeps its predefined library Guid or is converted through
 * EdgeConnectionConverterService and stored once in a local library that GetEdgeConnections hands
 * out. Messages build up across calls, and CleanEdgeConnections clears the library, the service,
 * the warning flag and the messages before a new import.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.Geometry;
using Common.Geometry.Builder.Quaternion;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.GeometryParts;
using Domain.Language.ImportStruXML;
using Domain.Models.Dimension;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.GeometryParts;
using JetBrains.Annotations;
using Common.Interfaces;
using Domain.Converter.StruXML;
using Common.ExtensionMethods;
using Common.InversionOfControl.Base;
using WelveTia.Implementations.Converter.StruXML.DefaultPropertyConverter;
using Common.ViewModels.Dialogs.MessageBox;
using PribeDex.Interop.StruXml.Data;

#endregion

namespace WelveTia.Implementations.Converter.StruXML.EdgeConnection
{
    public class EdgeTypeConverter : IEdgeTypeConverter
    {
        #region Static Fields and Constants

        /// <summary>
        /// Converts connections that carry their own rigidity data; GetErrorMessage merges in its
        /// error text and CleanEdgeConnections resets it.
        /// </summary>
        private readonly EdgeConnectionConverterService edgeConnectionConverterService;

        private readonly StruXMLGeometryConverter struXMLGeometryConverter;

        private readonly ImportStruXMLLanguage language = new ImportStruXMLLanguage();

        /// <summary>
        /// Library built during an import; AddEdgeConnectionToLibraryGetLibraryGuid adds only
        /// connections that have no equal entry, so each distinct connection is stored once.
        /// </summary>
        private List<IEdgeConnection> edgeConnections = new List<IEdgeConnection>();

        private readonly StringBuilder errorMessages = new StringBuilder();

        /// <summary>
        /// Limits the round-edge-connection warning to one line until CleanEdgeConnections clears
        /// the flag.
        /// </summary>
        private bool roundEdgeConnectionAdded;

        #endregion

        #region Constructors and Destructors

        public EdgeTypeConverter(EdgeConnectionConverterService edgeConnectionConverterService, StruXMLGeometryConverter struXMLGeometryConverter)
        {
            this.edgeConnectionConverterService = edgeConnectionConverterService;
            this.struXMLGeometryConverter = struXMLGeometryConverter;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Uses the frame derived from the first contour, unless its forward vector is parallel to
        /// global Z (IsParallel with argument 6); in that case identity is returned and the contour
        /// is kept in XY.
        /// </summary>
        public Quaternion ConvertGeometryToQuaternion(List<Contour_type> contours)
        {
            Quaternion contourMatrix = GetContourMatrix(contours);
            if (contourMatrix.GetForwardVector().IsParallel(new Point3D(0, 0, 1), 6))
            {
                return Quaternion.NewQuaternion().Identity(); 
            }

            return contourMatrix;
        }

        /// <summary>
        /// Walks the first contour's edges until it can fix a plane. An arc or circle settles the
        /// plane at once from its normal. Otherwise the first edge gives the X direction, and the
        /// first later edge whose start point, seen from the first edge's end, is not parallel to X
        /// gives the second direction. Returns null if no such edge is found.
        /// </summary>
        private Quaternion GetContourMatrix(List<Contour_type> contours)
        {
            Point3D normalVector = null;
            Point3D endPointOfTheFirstEdge = new Point3D();

            foreach (Edge_type edge in contours[0].Edge)
            {
                if (edge.Type == Edgetype.ARC || edge.Type == Edgetype.CIRCLE)
                {
                    return QuaternionFromArcOrCircle(edge);
                }

                if(normalVector == null)
                {
                    if(edge.Type != Edgetype.ARC)
                    {
                        // The X direction is the unit vector from the first edge's first point to
                        // its last point.
                        normalVector = new Point3D(struXMLGeometryConverter.Point3D(edge.Point.First()), struXMLGeometryConverter.Point3D(edge.Point.Last()));
                        normalVector.ConvertToUnitVector();
                        endPointOfTheFirstEdge = struXMLGeometryConverter.Point3D(edge.Point.Last());
                    }
                }
                else
                {
                    Point3D vector2 = new Point3D(endPointOfTheFirstEdge, struXMLGeometryConverter.Point3D(edge.Point.First()));
                    vector2.ConvertToUnitVector();
                    if(!vector2.IsParallel(normalVector, 6))
                    {
                        // (n × v2) × n is the part of v2 at right angles to n; for example,
                        // n=(1,0,0) and v2=(1,1,0) give n×v2=(0,0,1) and then vector3=(0,1,0).
                        Point3D vector3 = normalVector.DeepCopy().CrossProduct(vector2).ConvertToUnitVector().DeepCopy().CrossProduct(normalVector).ConvertToUnitVector();
                        Quaternion matrix = Quaternion.NewQuaternion().LeftVector(normalVector).UpVector(vector3);

                        // The edges are mapped into 2D with the inverse of this trial frame so
                        // that the contour's winding can be tested in its own plane.
                        List<IEdge> edgesOriginalOrigin = CreateListOfEdges(contours[0].Edge, matrix.DeepCopy().Inverse()).ToList();
                        Contour trialContour = new Contour(edgesOriginalOrigin);
                        bool clockwise = trialContour.Clockwise();

                        Point2D normalVector2 = edgesOriginalOrigin.First().GetDirection();
                        // The final Y axis is perpendicular to the first edge's 2D direction, on
                        // the side chosen by the winding, and is rotated back into 3D with the
                        // trial frame.
                        Point3D upVector3 = (clockwise ? normalVector2.GetPerpendicularClockwise() : normalVector2.GetPerpendicularCounterClockwise()).Rotate(matrix);

                        return Quaternion.NewQuaternion().DictionX(normalVector).DictionY(upVector3);
                    }
                }
            } 

            return null;
        }


        /// <summary>
        /// Appends the service's non-fatal messages to the builder that already holds this class's
        /// warnings; the builder keeps everything until CleanEdgeConnections.
        /// </summary>
        public string GetErrorMessage()
        {
            string nonFatalErrors = edgeConnectionConverterService.GetErrorMessage();
            if (!string.IsNullOrWhiteSpace(nonFatalErrors))
            {
                errorMessages.Append(nonFatalErrors);
            }

            return errorMessages.ToString();
        }

        /// <summary>
        /// Returns the result of DeepCopy on the library rather than the list field itself.
        /// </summary>
        public IEnumerable<IEdgeConnection> GetEdgeConnections()
        {
            return edgeConnections.DeepCopy();
        }

        /// <summary>
        /// Resets every piece of state shared across edge conversions, including the injected
        /// service, so that connections and messages from an earlier model are not carried over.
        /// </summary>
        public void CleanEdgeConnections()
        {
            edgeConnections = new List<IEdgeConnection>();
            edgeConnectionConverterService.Clean();
            roundEdgeConnectionAdded = false;
            errorMessages.Clear();
        }

        /// <summary>
        /// The first contour is skipped; each later contour becomes a Contour whose edges are
        /// mapped with the given quaternion.
        /// </summary>
        public IEnumerable<IContour> CreateListOfContours(IEnumerable<Contour_type> contours, Quaternion quaternion)
        {
            return contours.Skip(1)
                .Select(contour =>
                    new Contour()
                    {
                        Edges = CreateListOfEdges(contour.Edge, quaternion),
                    }).ToList();
        }

        /// <summary>
        /// Converts the edges in input order with a zero placement, so their points are only
        /// rotated and never shifted.
        /// </summary>
        public IEnumerable<IEdge> CreateListOfEdges(IReadOnlyList<Edge_type> edges, Quaternion quaternion)
        {
            List<IEdge> geometryEdges = new List<IEdge>();
            int edgeCount = edges.Count;
            for (int i = 0; i < edgeCount; i++)
            {
                geometryEdges.Add(CreateEdge(edges[i], quaternion, new Point3D()));
            }
            return geometryEdges;
        }

        public IEdge CreateEdge(Edge_type edge, Quaternion quaternion, Point3D placement)
        {
            IEnumerable<double> angles = GetAngles(quaternion, edge);

            // A missing radius becomes 0.
            double radius = edge.Radius ?? 0;

            Edge geometryEdge = new Edge()
            {
                EdgeType = Type(edge.Type),
                Points = new List<Point2D>(),
                Radius = radius,
                StartAngle = angles.ElementAt(0),
                EndAngle = angles.ElementAt(1),
            };

            if (edge.Edge_connection != null)
            {
                // Parses the connection's Guid string; a malformed string makes the Guid
                // constructor throw FormatException.
                geometryEdge.FEMGuid = new Guid(edge.Edge_connection.Guid);
                geometryEdge.IsStartPointJoined = edge.Edge_connection.Joined_start_point;
                geometryEdge.IsEndPointJoined = edge.Edge_connection.Joined_end_point;
            }

            if (edge.Edge_connection != null)
            {
                // A connection on an arc or circle edge is still converted, but it triggers the
                // round-edge-connection warning.
                if (geometryEdge.EdgeType != EdgeType.Line)
                {
                    RoundEdgeConnectionError();
                }

                // A predefined connection keeps its library Guid. Guid.Empty means the connection
                // carries its own rigidity data, so it is converted and added to the local
                // library, which may return the Guid of an equal existing entry instead.
                geometryEdge.EdgeConnectionType = FindGuidLibraryEdgeConnection(edge.Edge_connection);
                geometryEdge.MovingLocal = edge.Edge_connection.Moving_local;
               
                if(geometryEdge.EdgeConnectionType == Guid.Empty)
                {
                    IEdgeConnection convertedEdgeConnection = edgeConnectionConverterService.Convert(edge.Edge_connection);
                    geometryEdge.EdgeConnectionType = AddEdgeConnectionToLibraryGetLibraryGuid(convertedEdgeConnection);
                }
            }

            foreach (Point_type_3d point in edge.Point)
            {
                // Each 3D point is shifted by the placement, rotated by the quaternion, and then
                // has its Z dropped.
                geometryEdge.Points.Add(Transform3DPointToPoint2D(point, placement, quaternion));
            }

            return geometryEdge;
        }

        private void RoundEdgeConnectionError()
        {
            if (!roundEdgeConnectionAdded)
            {
                errorMessages.AppendLine(language.RoundEdgeConnectionError);
            }

            roundEdgeConnectionAdded = true;
        }

        public IEdgeConnection ConvertEdgeConnection(Rigidity_data_type2 propertiesEdgeConnection, string name)
        {
            return edgeConnectionConverterService.Convert(propertiesEdgeConnection, name);
        }

        public IEdgeConnection ConvertEdgeConnection(Rigidity_datalib_type2 propertiesEdgeConnection)
        {
            return edgeConnectionConverterService.RigidityDatalibType2Convert(propertiesEdgeConnection);
        }

        /// <summary>
        /// Returns the Guid of an equal connection already in the library, or adds this connection
        /// and returns its own Guid; null input is logged and throws.
        /// </summary>
        public Guid AddEdgeConnectionToLibraryGetLibraryGuid(IEdgeConnection edgeConnection)
        {
            if (edgeConnection != null)
            {
                Guid library = edgeConnection.GetEqualEdgeConnectionWithGuid(edgeConnections);
                if (library == Guid.Empty)
                {
                    edgeConnections.Add(edgeConnection);
                    return edgeConnection.Guid;
                }

                return library;
            }

            IoC.Logger.Error(@"Error when adding edge connection to library.");
            throw new Exception("Error when adding edge connection to library.");
        }
        #endregion

        #region Methods

        private Quaternion QuaternionFromArcOrCircle(Edge_type edge)
        {
            // The normal is made a unit vector so that the ±Z checks below can compare against
            // exactly 1.
            Point3D normal = new Point3D(edge.Normal.X, edge.Normal.Y, edge.Normal.Z).ConvertToUnitVector();
            if (edge.Type == Edgetype.ARC || edge.Type == Edgetype.CIRCLE)
            {
                if (Math.Abs(normal.Z - 1) < Math.Pow(10, -10))
                {
                    return Quaternion.NewQuaternion().Identity();
                }

                if (Math.Abs(normal.Z + 1) < Math.Pow(10, -10))
                {
                    // With the normal along -Z, both the X and Y axes are reversed.
                    return Quaternion.NewQuaternion().DictionX(-1, 0, 0).DictionY(0, -1, 0);
                }

                // The side axis is Z × normal; for example, normal (1,0,0) gives side (0,1,0). The
                // frame built from side and normal is inverted so that it maps the arc into its
                // own plane.
                Point3D side = new Point3D(0, 0, 1).CrossProduct(normal).ConvertToUnitVector();
                return Quaternion.NewQuaternion().LeftVector(side).ForwardVector(normal).Inverse();
            }

            return null;
        }

        /// <summary>
        /// Returns Guid.Empty when the connection has a rigidity group or explicit rigidity; only
        /// otherwise is the predefined rigidity's Guid string parsed.
        /// </summary>
        private static Guid FindGuidLibraryEdgeConnection(Ec_type ecType)
        {
            if (ecType.Rigidity_group != null)
            {
                return Guid.Empty;
            }

            if (ecType.Rigidity != null)
            {
                return Guid.Empty;
            }
            return new Guid(ecType.Predefined_rigidity.Guid);
        }

        /// <summary>
        /// The placement is subtracted before rotating, which makes it the origin of the local 2D
        /// system.
        /// </summary>
        private Point2D Transform3DPointToPoint2D(Point_type_3d point, Point3D placement, Quaternion quaternion)
        {
            Point3D temp = new Point3D(point.X, point.Y, point.Z);
            temp.Subtract(placement);
            temp.TransformPoint(quaternion);
            return new Point2D(temp.X, temp.Y);
        }

        private IList<double> GetAngles(Quaternion quaternion, Edge_type edge)
        {
            // Lines and circles get start and end angles of 0 and 0.
            if (edge.Type != Edgetype.ARC)
            {
                return new List<double> { 0, 0 };
            }

            // An arc without an X axis is logged as fatal and reported in a message box, then
            // given angles 0 and 0 so that conversion carries on.
            if (edge.X_axis == null)
            {
                const string error = @"Bar can only be defined with a line.";
                var errorMessage = new MessageBoxDialogViewModel()
                {
                    Title = "Error in bar convertion",
                    CancelText = "OK",
                };
                errorMessage.MessageStringBuilder.Append(error);
                IoC.Logger.Fatal(error);
                IoC.UI.ShowMessageThreadSafe(errorMessage);

                return new List<double> { 0, 0 };
            }
            double startAngle = GetStartingAngleFromAxis(quaternion, edge.X_axis);

            double endAngle = 0;
            if (edge.End_angle.HasValue)
            {
                endAngle = edge.End_angle.Value;
            }

            // End angle is the start angle plus or minus the sweep, and the sweep defaults to 0;
            // for example, a start of π/2 with a sweep of π/2 gives 0 when clockwise and π
            // otherwise.
            if (IsClockwise(quaternion, edge.Normal, edge.X_axis))
            {
                return new List<double> { startAngle, startAngle - endAngle };
            }

            return new List<double> { startAngle, startAngle + endAngle };
        }

        /// <summary>
        /// w = normal × axis lies 90° ahead of the axis around the normal. After rotation, w × axis
        /// has a Z within 1e-3 of 1 only for a clockwise arc. For example, normal (0,0,-1), axis
        /// (1,0,0) and the identity rotation give w=(0,-1,0) and w×axis=(0,0,1), so the arc is
        /// clockwise. The comparison with 1 holds only for unit, perpendicular inputs.
        /// </summary>
        public bool IsClockwise(Quaternion quaternion, Point_type_3d normalPoint, Point_type_3d xAxis)
        {
            Point3D axis = new Point3D(xAxis.X, xAxis.Y, xAxis.Z);
            Point3D normal = new Point3D(normalPoint.X, normalPoint.Y, normalPoint.Z);

            Point3D wAxisPlus90Vector = normal.CrossProduct(axis);

            Point3D wAxisPlus90VectorRotated = quaternion.RotatedPoint3D(wAxisPlus90Vector);
            Point3D axisRotated = quaternion.RotatedPoint3D(new Point3D(axis.X, axis.Y, axis.Z));

            return Math.Abs(wAxisPlus90VectorRotated.CrossProduct(axisRotated).Z - 1) < Math.Pow(10,-3);
        }

        /// <summary>
        /// Gives the angle of the rotated X axis in the local plane, moved from Atan2's (−π, π]
        /// into [0, 2π); for example, (0,−1) gives −π/2, which is returned as 3π/2.
        /// </summary>
        private double GetStartingAngleFromAxis(Quaternion quaternion, Point_type_3d xAxis)
        {
            Point3D transformedXAxis = quaternion.RotatedPoint3D(new Point3D(xAxis.X, xAxis.Y, xAxis.Z));

            double library = Math.Atan2(transformedXAxis.Y, transformedXAxis.X);

            if (library < 0) { library += 2 * Math.PI; }
            if (2 * Math.PI < library) { library -= 2 * Math.PI; }

            return library;
        }

        /// <summary>
        /// Maps the three StruXML edge kinds one to one; any other value throws.
        /// </summary>
        private EdgeType Type(Edgetype type)
        {
            switch (type)
            {
                case Edgetype.LINE:
                    return EdgeType.Line;
                case Edgetype.ARC:
                    return EdgeType.Arc;
                case Edgetype.CIRCLE:
                    return EdgeType.Circle;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
        #endregion
    }
}
