/*
 * Adds a material Guid and a stabilizing flag to the cover mark, and resolves edge-connection
 * indices. An index is a position in the list returned by GetAllEdgesWithEdgeConnection. GetEdge
 * turns an index into an edge, and GetContour and GetGeometry then search GetGeometries for the
 * contour or geometry that holds an edge with the same FEMGuid. Because edges are matched by
 * FEMGuid rather than by reference, an edge taken from a copied mark still matches. A subclass
 * that overrides GetGeometries changes which geometries are searched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Geometry;
using Domain.DataTransferObject.Mark.Slabs;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;

namespace Domain.Models.Dimension.Mark.Slabs
{
    /// <inheritdoc cref="ISlabMark"/>
    public class SlabMark : CoverMark, ISlabMark, IDto<SlabMarkDto>
    {
        public bool IsStabilizingElement { get; set; }

        public Guid Material { get; set; }

        public SlabMark()
        {
        }

        public SlabMark(SlabMarkDto dto)
        {
            Guid = dto.Guid;
            Type = dto.Type;
            Name = dto.Name;
            Thickness = dto.Thickness;
            Material = dto.Material;
            PhysicalAlignment = dto.PhysicalAlignment;
            Geometry = new GeometryParts.Geometry(dto.Geometry);
        }

        /// <inheritdoc />
        public override int GetEdgeConnectionLineIndex(IEdge edge)
        {
            // Returns the position of the first edge whose FEMGuid matches, or -1 if none does.
            // For example, edges with FEMGuids A, B and C, asked for B, give 1.
            List<IEdge> allEdges = GetAllEdgesWithEdgeConnection().ToList();

            for (int i = 0; i < allEdges.Count; i++)
            {
                if (allEdges[i].FEMGuid == edge.FEMGuid)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <inheritdoc />
        public override IContour GetContour(int edgeConnectionLineIndex)
        {
            // The index must be valid. GetEdge returns null past the end, and edge.FEMGuid would
            // then throw NullReferenceException.
            IEdge edge = GetEdge(edgeConnectionLineIndex);
            foreach (IGeometry geometry in GetGeometries())
            {
                // Each geometry's outer contour is checked before its holes, and the first match
                // is returned.
                if (geometry.OuterGeometry.Edges.Any(x => x.FEMGuid == edge.FEMGuid))
                {
                    return geometry.OuterGeometry;
                }
                foreach (IContour hole in geometry.Holes)
                {
                    if (hole.Edges.Any(x => x.FEMGuid == edge.FEMGuid))
                    {
                        return hole;
                    }
                }
            }

            return null;
        }

        /// <inheritdoc />
        public override IEdge GetEdge(int edgeConnectionLineIndex)
        {
            List<IEdge> allEdges = GetAllEdgesWithEdgeConnection().ToList();
            // Only the upper bound is checked. A negative index, such as the -1 that
            // GetEdgeConnectionLineIndex returns when nothing matches, makes the list indexer
            // throw ArgumentOutOfRangeException.
            if (edgeConnectionLineIndex < allEdges.Count)
            {
                return allEdges[edgeConnectionLineIndex];
            }

            return null;
        }

        /// <inheritdoc />
        public override IGeometry GetGeometry(int edgeConnectionLineIndex)
        {
            IEdge edge = GetEdge(edgeConnectionLineIndex);
            return GetGeometry(edge);
        }

        /// <inheritdoc />
        public override IGeometry GetGeometry(IEdge edge)
        {
            foreach (IGeometry geometry in GetGeometries())
            {
                // Searches every edge that GetAllEdges returns for each geometry, so the edge must
                // not be null.
                if (geometry.GetAllEdges().Any(x => x.FEMGuid == edge.FEMGuid))
                {
                    return geometry;
                }
            }

            return null;
        }

        public override T DeepCopy<T>()
        {
            // IsStabilizingElement is carried over to the copy.
            return (T)(object)new SlabMark
            {
                IsStabilizingElement = IsStabilizingElement,
                Guid = Guid,
                Type = Type,
                Name = Name,
                Thickness = Thickness,
                Material = Material,
                PhysicalAlignment = PhysicalAlignment
                                    .ToList()
                                    .ConvertAll(point2D => point2D.DeepCopy()),
                Geometry = Geometry.DeepCopy()
            };
        }

        public SlabMarkDto ConvertToDto()
        {
            return new SlabMarkDto
            {
                Guid = Guid,
                Type = Type,
                Name = Name,
                Geometry = ((GeometryParts.Geometry)Geometry).ConvertToDto(),
                Thickness = Thickness,
                Material = Material,
                PhysicalAlignment = PhysicalAlignment
            };
        }
    }
}
