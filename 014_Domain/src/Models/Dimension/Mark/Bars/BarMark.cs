/*
 * Describes a bar by its cross-section Guids, tension and compression plastic limits, an edge and
 * two end conditions. It can be built from a BarMarkDto, converted back to one, or deep-copied.
 * Its 2D geometry queries all go through Edge, so Edge must be set before they are called.
 * GetStringTable lists bar locations as a text table, reading each row's values from the
 * location's mark and 3D bounding box.
 */
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.EndConditions;
using Domain.DataTransferObject.GeometryParts;
using Domain.DataTransferObject.Mark.Bars;
using Domain.Models.Dimension.EndConditions;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Bars.Truss;
using Domain.Services.Element;
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Services;
using Domain.Models.Dimension.ElementDefinition;

namespace Domain.Models.Dimension.Mark.Bars
{
    public class BarMark : ElementMarkPhysical, IBarMark, ITextTableBuilder<IElementDefinition<IBarLocationMark>>, IDto<BarMarkDto>
    {
        public SectionType SectionType { get; set; }
        public IEnumerable<ITrussPlasticLimit> TensionLimit { get; set; } = new List<ITrussPlasticLimit>();
        public IEnumerable<ITrussPlasticLimit> CompressionLimit { get; set; } = new List<ITrussPlasticLimit>();
        public Guid StartSection { get; set; }
        public Guid EndSection { get; set; }
        public IEdge Edge { get; set; }
        public IEndCondition StartEndCondition { get; set; }
        public IEndCondition EndEndCondition { get; set; }

        public BarMark()
        {
        }

        public BarMark(BarMarkDto dto)
        {
            Guid = dto.Guid;
            Type = dto.Type;
            Name = dto.Name;
            PhysicalAlignment = dto.PhysicalAlignment;
            StartSection = dto.StartSection;
            EndSection = dto.EndSection;
            // Select is deferred, so these properties hold lazy queries over the DTO lists, and
            // each enumeration builds new TrussPlasticLimit objects rather than reusing earlier
            // ones.
            CompressionLimit = dto.CompressionLimit.Select(trussPlasticLimitDto => new TrussPlasticLimit(trussPlasticLimitDto));
            TensionLimit = dto.TensionLimit.Select(trussPlasticLimitDto => new TrussPlasticLimit(trussPlasticLimitDto));
            Edge = new Edge(dto.Edge);
            StartEndCondition = new EndCondition(dto.StartEndCondition);
            EndEndCondition = new EndCondition(dto.EndEndCondition);
        }

        /// <summary>
        /// Only the first alignment point is used, and First throws if PhysicalAlignment is empty;
        /// for example alignment (10, 4) with maxSize (20, 8) gives (0, 0, 0).
        /// </summary>
        public Point3D GetOffsetToShellCorner(Point2D maxSize) => new Point3D(
                0,
                PhysicalAlignment.First().X - maxSize.X / 2,
                PhysicalAlignment.First().Y - maxSize.Y / 2);

        public LineSegment2D GetLineSegment() => Edge.GetLineSegment();
        public Point2D GetDirection() => Edge.GetDirection();
        public Line2D GetLine() => Edge.GetLine();
        public BoundingBox2D GetBoundingBox2D() => Edge.GetBoundingBox2D();

        public override double MaximumElevationHeight(IElement element)
        {
            // Each edge point is moved into global coordinates using the element's rotation and
            // placement, and the largest resulting Z is returned.
            return Edge.Points.Select(point2D => point2D.TransformLocalToGlobal(element.Quaternion, element.Placement)).Max(x => x.Z);
        }

        /// <summary>
        /// End conditions are copied with a null check, so a mark without them copies cleanly, but
        /// Edge, the alignment and the limit lists are dereferenced directly and must be non-null.
        /// </summary>
        public override T1 DeepCopy<T1>()
        {
            return (T1)(object)new BarMark()
            {
                Guid = Guid,
                Type = Type,
                Name = Name,
                PhysicalAlignment = PhysicalAlignment.ToList().ConvertAll(point2D => point2D.DeepCopy()),
                SectionType = SectionType,
                StartSection = StartSection,
                CompressionLimit = CompressionLimit.ToList().DeepCopy(),
                TensionLimit = TensionLimit.ToList().DeepCopy(),
                EndSection = EndSection,
                Edge = Edge.DeepCopy(),
                StartEndCondition = StartEndCondition?.DeepCopy(),
                EndEndCondition = EndEndCondition?.DeepCopy(),
            };
        }

        /// <summary>
        /// Each limit is cast to TrussPlasticLimit, so any other ITrussPlasticLimit implementation
        /// makes this throw InvalidCastException; Edge and the end conditions rely on a cast to
        /// their DTO types.
        /// </summary>
        public BarMarkDto ConvertToDto()
        {
            return new BarMarkDto
            {
                Guid = Guid,
                Type = Type,
                Name = Name,
                PhysicalAlignment = PhysicalAlignment.ToList().ConvertAll(point2D => point2D.DeepCopy()),
                StartSection = StartSection,
                CompressionLimit = CompressionLimit.ToList().ConvertAll(trussPlasticLimit => ((TrussPlasticLimit)trussPlasticLimit).ConvertToDto()),
                TensionLimit = TensionLimit.ToList().ConvertAll(trussPlasticLimit => ((TrussPlasticLimit)trussPlasticLimit).ConvertToDto()),
                EndSection = EndSection,
                Edge = (EdgeDto)Edge,
                StartEndCondition = (EndConditionDto)StartEndCondition,
                EndEndCondition = (EndConditionDto)EndEndCondition,
            };
        }

        /// <summary>
        /// Start and end points are the minimum and maximum corners of each location's 3D bounding
        /// box, so "Start point" is the low corner even when a bar runs the other way.
        /// </summary>
        public string GetStringTable(IEnumerable<IElementDefinition<IBarLocationMark>> elements)
        {
            var table = new TableStringBuilder<IElementDefinition<IBarLocationMark>>();
            table.AddColumn("Guid", bar => bar.Mark.Guid.ToString());
            table.AddColumn("Name", bar => bar.Mark.Name);
            table.AddColumn("Start point", bar => bar.GetBoundingBox3D().MinimumPoint.GetStringMessage());
            table.AddColumn("End point", bar => bar.GetBoundingBox3D().MaximumPoint.GetStringMessage());
            return table.CreateString(elements.ToList());
        }
    }
}
