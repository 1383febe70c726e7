/*
 * Collects line supports for a set of shells from two sources, cover intersections and edge
 * connections. For each shell in turn, it first gets the cover-intersection supports. It then
 * passes their segments to EdgeConnectionLineSupportExport, together with the element GUIDs to
 * ignore, the shell's plastic element and the shell's index. Both sources share one
 * PredefinedLineSupportGroupCache. That cache is returned with the combined support list so the
 * caller can write the groups and supports together.
 */
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Support;
using Domain.Services.Element;
using Domain.UnitOfWork;
using PREFAB.StruXML.ExportFormat;
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Interfaces.Geometry.Dimensions3D;
using PREFAB.PlasticOptimization.Elements;
using PREFAB.PlasticOptimization.Services.Builder;
using PREFAB.PlasticOptimization.Services.Builder.Supports;
using Point3D = Common.Geometry.Point3D;

namespace PREFAB.StruXML.Supports
{
    public class LineSupportStruXMLExport
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly ISupportGuidStruXMLExport supportGuidStruXMLExport;
        private readonly ICoverIntersectionLineSupportExport coverIntersectionLineSupportExport;

        public LineSupportStruXMLExport(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService,
                                        ISupportGuidStruXMLExport supportGuidStruXMLExport,
                                        ICoverIntersectionLineSupportExport coverIntersectionLineSupportExport)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.supportGuidStruXMLExport = supportGuidStruXMLExport;
            this.coverIntersectionLineSupportExport = coverIntersectionLineSupportExport;
        }

        public LineSupportExportResult Export(IEnumerable<IElementDefinition<ICoverMark>> shells)
        {
            // The shells are materialised once because the list is looped over and also passed in
            // full to GetElementGuidsToIgnore for every shell.
            var shellList = shells.ToList();
            var groupCache = new PredefinedLineSupportGroupCache();
            var edgeConnection = new EdgeConnectionLineSupportExport(unitOfWork, groupCache);
            var connectedElements = BuildConnectedElementLookup();
            var counter = 0;
            var coverIntersectionSupports = new List<ILineSupport>();
            // The same list instance is passed to GetLineSupports for every shell in the loop.
            var usedLineSegments = new List<LineSegment3D>();

            foreach (var shell in shellList)
            {
                var supports = coverIntersectionLineSupportExport.GetLineSupports(shell, groupCache, usedLineSegments);
                coverIntersectionSupports.AddRange(supports);
                // The dictionary indexer throws KeyNotFoundException if a shell's element GUID is
                // not among the FEM shell elements used to build the lookup.
                var connectedElement = connectedElements[shell.Element.Guid];
                edgeConnection.Export(shell,
                    supportGuidStruXMLExport.GetElementGuidsToIgnore(shell.Element.Guid, shellList),
                    connectedElement,
                    counter,
                    supports.Select(x => x.Get3DLineSegment()).ToList());
                // Counter is the zero-based position of the shell in shellList. For example, the
                // third shell is passed 2.
                counter++;
            }

            var lineSupports = new List<ILineSupport>();
            // In the result, cover-intersection supports come first and edge-connection supports
            // follow.
            lineSupports.AddRange(coverIntersectionSupports);
            // This is read only after every shell has been passed to Export.
            lineSupports.AddRange(edgeConnection.GetLineSupports());

            return new LineSupportExportResult(lineSupports, groupCache);
        }

        private Dictionary<Guid, PlasticShellElement> BuildConnectedElementLookup()
        {
            // Plastic shells are built for the FEM shell elements that elementJoinedMarkService
            // reports, using builders resolved from IoC.
            var shells = IoC.Get<IPlasticElementsBuilder>().GetShells(this.elementJoinedMarkService.GetFEMShellElements().Select(x => x.Element.Guid));
            var lineSupports = IoC.Get<PlasticSupportBuilder>().GetLineSupports();
            // The lookup is keyed by element GUID. ToDictionary throws if two shell elements share
            // a GUID.
            return new PlasticElements(null, null, shells, new List<PlasticAnchorage>(), new List<PlasticTruss>(), lineSupports, new List<PlasticPointSupport>())
                .GetShellElements().ToDictionary(x => x.GetElementGuid(), x => x);
        }
    }
}
