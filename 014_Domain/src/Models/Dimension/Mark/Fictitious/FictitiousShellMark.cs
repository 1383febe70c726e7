/*
 * Extends a cover mark with density, membrane, flexural and shear stiffness, and the values T1,
 * T2, Alfa1 and Alfa2. Unlike the base class, it resolves edge-connection line indices through its
 * single Geometry. The DTO constructor, DeepCopy and ConvertToDto carry none of Thickness,
 * PhysicalAlignment or SpanDirection, so a mark built through them keeps Thickness 0 and a (0, 0)
 * alignment, and GetAlignment reports Center.
 */
using Common.FileManagement;
using Domain.DataTransferObject.Mark.Fictitious;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Stiffness;
using System;
using System.Linq;

namespace Domain.Models.Dimension.Mark.Fictitious
{
    public class FictitiousShellMark : CoverMark, IFictitiousShellMark, IDto<FictitiousShellMarkDto>
    {
        public FictitiousShellMark()
        {
        }

        public FictitiousShellMark(FictitiousShellMarkDto dto)
        {
            Guid = dto.Guid;
            Type = dto.Type;
            Name = dto.Name;
            Density = dto.Density;
            MembraneStiffness = new MatrixStiffnessFEM(dto.MembraneStiffness);
            FlexuralStiffness = new MatrixStiffnessFEM(dto.FlexuralStiffness);
            ShearStiffness = new ShearStiffnessFEM(dto.ShearStiffness);
            T1 = dto.T1;
            T2 = dto.T2;
            Alfa1 = dto.Alfa1;
            Alfa2 = dto.Alfa2;
            Geometry = new Models.Dimension.GeometryParts.Geometry(dto.Geometry);
        }

        public double Density { get; set; }
        public IMatrixStiffnessFEM MembraneStiffness { get; set; }
        public IMatrixStiffnessFEM FlexuralStiffness { get; set; }

        public IShearStiffnessFEM ShearStiffness { get; set; }

        public double T1 { get; set; }
        public double T2 { get; set; }
        public double Alfa1 { get; set; }
        public double Alfa2 { get; set; }

        /// <summary>
        /// The line index comes straight from Geometry, and the contour and edge lookups below take
        /// the same index.
        /// </summary>
        public override int GetEdgeConnectionLineIndex(IEdge edge)
        {
            return Geometry.GetLineIndex(edge);
        }

        public override IContour GetContour(int edgeConnectionLineIndex)
        {
            return Geometry.GetContour(edgeConnectionLineIndex);
        }

        public override IEdge GetEdge(int edgeConnectionLineIndex)
        {
            return Geometry.GetEdge(edgeConnectionLineIndex);
        }

        /// <summary>
        /// Geometry is returned only when Geometry.GetEdge gives a non-null edge for the index.
        /// </summary>
        public override IGeometry GetGeometry(int edgeConnectionLineIndex)
        {
            return GetEdge(edgeConnectionLineIndex) != null ? Geometry : null;
        }

        public override IGeometry GetGeometry(IEdge edge)
        {
            return Geometry.GetAllEdges().Any(x => x.FEMGuid == edge.FEMGuid) ? Geometry : null;
        }

        /// <summary>
        /// The stiffness objects are dereferenced without null checks, so all three must be set
        /// before copying.
        /// </summary>
        public override T DeepCopy<T>()
        {
            return (T)(object)new FictitiousShellMark
            {
                Guid = Guid,
                Type = Type,
                Name = Name,
                Density = Density,
                MembraneStiffness = MembraneStiffness.DeepCopy(),
                FlexuralStiffness = FlexuralStiffness.DeepCopy(),
                ShearStiffness = ShearStiffness.DeepCopy(),
                T1 = T1,
                T2 = T2,
                Alfa1 = Alfa1,
                Alfa2 = Alfa2,
                Geometry = Geometry.DeepCopy(),
            };
        }

        /// <summary>
        /// Each stiffness and the geometry are cast to their concrete classes, and any other
        /// implementation makes this throw InvalidCastException.
        /// </summary>
        public FictitiousShellMarkDto ConvertToDto()
        {
            return new FictitiousShellMarkDto
            {
                Guid = Guid,
                Type = Type,
                Name = Name,
                Density = Density,
                MembraneStiffness = ((MatrixStiffnessFEM)MembraneStiffness).ConvertToDto(),
                FlexuralStiffness = ((MatrixStiffnessFEM)FlexuralStiffness).ConvertToDto(),
                ShearStiffness = ((ShearStiffnessFEM)ShearStiffness).ConvertToDto(),
                T1 = T1,
                T2 = T2,
                Alfa1 = Alfa1,
                Alfa2 = Alfa2,
                Geometry = ((Models.Dimension.GeometryParts.Geometry)Geometry).ConvertToDto(),
            };
        }
    }
}
