/*
 * Maps each line support to the parts of its line that lie inside FEM shell elements sharing its
 * plane. Get picks the candidate shells for each support. GetLineSegmentsInside then collects each
 * shell's inside segments as 1D intervals along the support's line, sorts them by their lower end
 * and turns them back into 3D segments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Support;
using Domain.Services.Element;
using Domain.UnitOfWork;
using PREFAB.Services.Element;

namespace PREFAB.Services.Reactions
{
    public class LineSupportService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly ShellElementDefinitionService shellElementDefinitionService;

        public LineSupportService(IUnitOfWork unitOfWork,
            IElementJoinedMarkService elementJoinedMarkService, ShellElementDefinitionService shellElementDefinitionService)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.shellElementDefinitionService = shellElementDefinitionService;
        }

        /// <summary>
        /// Results are keyed by line support Guid. A support with no overlapping shell maps to an
        /// empty list, and a Guid that the repository returns twice makes Dictionary.Add throw.
        /// </summary>
        public Dictionary<Guid,List<LineSegment3D>> Get()
        {
            Dictionary<Guid, List<LineSegment3D>> results = new Dictionary<Guid, List<LineSegment3D>>();
            var shells = elementJoinedMarkService.GetFEMShellElements().ToList();
            foreach (var lineSupport in unitOfWork.LineSupportRepository.GetAll())
            {
                // A shell qualifies only if the support lies in its plane, checked with tolerance
                // argument 6, and its 3D bounding box intersects the support.
                var shellList = shells.Where(x => x.GetPlane().IsOnPlane(lineSupport.Get3DLineSegment(), 6) && x.GetBoundingBox3D().IsIntersecting(lineSupport)).ToList();
                var lineSegments = GetLineSegmentsInside(shellList, lineSupport);
                results.Add(lineSupport.Guid, lineSegments);
            }
            return results;
        }

        private List<LineSegment3D> GetLineSegmentsInside(IEnumerable<Domain.Services.Element.IElementDefinition<ICoverMark>> shells, ILineSegment3DExtension lineSegment3D)
        {
            var line3D = lineSegment3D.Get3DLine();
            var segments1DList = new List<LineSegment1D>();
            foreach (var shell in shells)
            {
                var segments3D = shellElementDefinitionService.Get3DLineSegmentsInside(shell, lineSegment3D);
                // Writing every piece as a 1D interval on the same line lets pieces from different
                // shells be sorted together by their lower end.
                segments1DList.AddRange(segments3D.Select(x => line3D.Get1DLineSegment(x)));
            }

            var orderedById = segments1DList.OrderBy(x => x.Min()).ToList();
            if (!orderedById.Any()) return new List<LineSegment3D>();

            // The direction check looks at the first segment in collection order, not the first
            // after sorting, and flips every segment when that one is not positive.
            if (!segments1DList.First().IsPositiveDirection())
            {
                foreach (var lineSegment1D in segments1DList)
                {
                    lineSegment1D.SwitchDirection();
                }
            }

            return orderedById.Select(x=> x.ProjectScalarsOnLine(line3D)).ToList();
        }

    }
}
