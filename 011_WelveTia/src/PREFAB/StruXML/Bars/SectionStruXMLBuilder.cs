/*
 * Writes section parts into StruXML. For every section guid, the section parts are listed, and
 * each part's section record is read by that part guid. A section entry is built with name,
 * material type, section type and naming fields, then the outer contour and any holes. AddContour
 * turns each edge into a fluent line, arc or circle. AddHoles reuses AddContour once per hole and
 * then finishes the geometry. The two enum-mapping methods translate domain types into StruXML
 * types and throw on Unknown, so one bad section stops the export.
 */
using System;
using System.Collections.Generic;
using Common.InversionOfControl.Base;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Section;
using Domain.UnitOfWork;
using Fluent.StruXML;
using Fluent.StruXML.Bars.Section;
using Fluent.StruXML.Bars.Section.Interface;
using Fluent.StruXML.Geometry.Builder.Contour;
using Fluent.StruXML.Geometry.Builder.Edge;
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;
using Fluent.StruXML.Shells.Geometry;
using PribeDex.Interop.StruXml.Data;

namespace PREFAB.StruXML.Bars
{
    public class SectionStruXMLBuilder
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IFluentStruXML fluentStruXML;

        public SectionStruXMLBuilder(IUnitOfWork unitOfWork, Fluent.StruXML.IFluentStruXML fluentStruXML)
        {
            this.unitOfWork = unitOfWork;
            this.fluentStruXML = fluentStruXML;
        }

        /// <summary>
        /// The fluent calls must follow a fixed order. OuterGeometry gives a contour builder,
        /// AddContour fills it, BuildContour moves on to holes, and AddHoles ends with
        /// BuildGeometry before Build closes the section. A section part shared by two sections is
        /// written once per section.
        /// </summary>
        public void AddSections(IEnumerable<Guid> sectionGuids)
        {
            foreach (var guid in sectionGuids)
            {
                var allSectionPartsInSection = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(guid);

                foreach (var sectionPartGuid in allSectionPartsInSection)
                {
                    // The section-part guid is both the repository key here and the guid written
                    // to the output, so output sections are identified per part.
                    var section = unitOfWork.SectionRepository.Get(sectionPartGuid);

                    var geometryBuilder = fluentStruXML.AddSection().
                        SetGuid(sectionPartGuid).
                        SetName(section.Name).

                        MaterialType(SetMaterial(section.MaterialType)).
                        SectionType(SetSectionType(section.SectionType)).

                        SectionNameCode(section.NameCode).
                        SectionNameType(section.NameType).
                        SectionNameSize(section.NameSize).


                        OuterGeometry();

                    // The outer contour has to be complete before BuildContour is called on the
                    // next line. Holes can only be added after that.
                    AddContour(geometryBuilder, section.Geometry.OuterGeometry);
                    AddHoles(geometryBuilder.BuildContour(), section.Geometry.Holes).
                        Build();
                }
            }
        }

        /// <summary>
        /// Edges are emitted in the order of contour.Edges. Every edge type passes its connection
        /// type and both joint flags. Lines use the computed 2D start and end points. Arcs and
        /// circles take their center from Points[0] and their Radius instead, so they need at least
        /// one point.
        /// </summary>
        private static void AddContour(IContourBuilder<IHoleBuilder<ISectionGeometryBuilder>> geometryBuilder, IContour contour)
        {
            foreach (var edge in contour.Edges)
            {
                var start = edge.GetStartPoint2D();
                var end = edge.GetEndPoint2D();

                switch (edge.EdgeType)
                {
                    case EdgeType.Line:
                        geometryBuilder.AddLine()
                            .StartPoint(start.X, start.Y)
                            .EndPoint(end.X, end.Y)
                            .EdgeConnectionGuid(edge.EdgeConnectionType)
                            .IsStartPointJoined(edge.IsStartPointJoined)
                            .IsEndPointJoined(edge.IsEndPointJoined)
                            .BuildEdgeConnection();
                        break;
                    // An arc adds start and end angles to center and radius. A circle below has
                    // neither.
                    case EdgeType.Arc:
                        geometryBuilder.AddArc()
                            .Center(edge.Points[0].X, edge.Points[0].Y)
                            .Radius(edge.Radius)
                            .StartAngle(edge.StartAngle)
                            .EndAngle(edge.EndAngle)
                            .EdgeConnectionGuid(edge.EdgeConnectionType)
                            .IsStartPointJoined(edge.IsStartPointJoined)
                            .IsEndPointJoined(edge.IsEndPointJoined)
                            .BuildEdgeConnection();
                        break;
                    case EdgeType.Circle:
                        geometryBuilder.AddCircle().
                            Center(edge.Points[0].X, edge.Points[0].Y).
                            Radius(edge.Radius).
                            EdgeConnectionGuid(edge.EdgeConnectionType).
                            IsStartPointJoined(edge.IsStartPointJoined).
                            IsEndPointJoined(edge.IsEndPointJoined).
                            BuildEdgeConnection();
                        break;
                    default:
                        // The message is logged before throwing, so the failure is recorded even
                        // if a caller swallows the exception. The contour stays half built.
                        IoC.Logger.Fatal("The given edge type is not supported");
                        throw new ArgumentOutOfRangeException("The given edge type is not supported");
                }
            }
        }

        /// <summary>
        /// Each hole opens its own contour through AddHole. With no holes the loop does nothing and
        /// the geometry is finished with the outer contour only.
        /// </summary>
        private static ISectionGeometryBuilder AddHoles(IHoleBuilder<ISectionGeometryBuilder> holeBuilder, IEnumerable<IContour> holes)
        {
            foreach (var hole in holes)
            {
                AddContour(holeBuilder.AddHole(), hole);
            }

            return holeBuilder.BuildGeometry();
        }

        /// <summary>
        /// Rectangular maps to Rect and the other named types keep their names. Unknown throws a
        /// plain Exception, while a value outside the enum throws ArgumentOutOfRangeException.
        /// </summary>
        private Sectiontype SetSectionType(SectionType sectionType)
        {
            switch (sectionType)
            {
                case SectionType.Unknown:
                    throw new Exception("Unknown section type");
                case SectionType.Custom:
                    return Sectiontype.Custom;
                case SectionType.I:
                    return Sectiontype.I;
                case SectionType.U:
                    return Sectiontype.U;
                case SectionType.Rectangular:
                    return Sectiontype.Rect;
                case SectionType.Circle:
                    return Sectiontype.Circle;
                default:
                    throw new ArgumentOutOfRangeException(nameof(sectionType), sectionType, null);
            }
        }

        /// <summary>
        /// Several source materials share one target type: welded steel maps to BORON, while rolled
        /// and cold-worked steel map to STEEL. Unknown throws.
        /// </summary>
        private Fd_mat_type SetMaterial(MaterialType material)
        {
            // Unknown throws a plain Exception, whereas any undefined enum value reaches the
            // default branch and throws ArgumentOutOfRangeException with the value attached.
            switch (material)
            {
                case MaterialType.Unknown:
                    throw new Exception("Unknown material type for section");
                case MaterialType.Concrete:
                    return Fd_mat_type.CARBON;
                case MaterialType.Timber:
                    return Fd_mat_type.GLASS;
                case MaterialType.CrossLaminatedTimber:
                    return Fd_mat_type.KGLASS;
                case MaterialType.OrthotropicShell:
                    return Fd_mat_type.BORON;
                case MaterialType.Steel:
                    return Fd_mat_type.STEEL;
                case MaterialType.SteelWelded:
                    return Fd_mat_type.BORON;
                case MaterialType.SteelRolled:
                    return Fd_mat_type.STEEL;
                case MaterialType.SteelColdWorked:
                    return Fd_mat_type.STEEL;
                default:
                    throw new ArgumentOutOfRangeException(nameof(material), material, null);
            }

        }
    }
}
