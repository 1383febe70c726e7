/*
 * Turns the forces carried by rebar-truss anchorages joined to walls into 3D line loads, grouped
 * by wall. Each public method rebuilds the anchorage lookup from the current rebar truss elements
 * and collects a list of loads for each wall, keyed by the wall's guid. It passes those lists and
 * the wall guids to the load exporter, then stamps every returned load with the key it came under
 * and flattens the result. The private helpers read the current wall and the lookup from fields,
 * so they only work after a public method has set both.
 */
using WelveTia.Services.Bars.Anchorage;

namespace WelveTia.StruXML.Results;

using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.LoadCase;
using PREFAB.StruXML.ExportFormat;

public class AnchorageForceToLineLoadConverter
{
    private readonly IElementJoinedMarkService elementJoinedMarkService;
    private readonly ILoadCombinationService loadCombinationService;
    private readonly IUnitOfWork unitOfWork;
    private readonly ILoadExport loadExport;
    /// <summary>
    /// The wall being processed. It is set for each wall by GetAllAnchorageForcesConnectedToWalls
    /// before the helpers run, and GetDeadLoads never sets it.
    /// </summary>
    private IElementDefinition<ICoverMark> selectedWall;
    /// <summary>
    /// Replaced on every public call, so each run sees the rebar truss elements as they are at that
    /// moment.
    /// </summary>
    private AnchorageDictionary anchorageDictionary;
    public AnchorageForceToLineLoadConverter
    (
        IElementJoinedMarkService elementJoinedMarkService,
        ILoadCombinationService loadCombinationService,
        IUnitOfWork unitOfWork,
        ILoadExport loadExport
    )
    {
        this.elementJoinedMarkService = elementJoinedMarkService;
        this.loadCombinationService = loadCombinationService;
        this.unitOfWork = unitOfWork;
        this.loadExport = loadExport;
    }

    public IEnumerable<ILineLoad3D> GetAllAnchorageForcesConnectedToWalls(IEnumerable<IElementDefinition<ICoverMark>> walls)
    {
        var wallsList = walls.ToList();
        anchorageDictionary = new AnchorageDictionary(elementJoinedMarkService.GetRebarTrussElements());
        // Dictionary.Add throws if two walls in the input share an element guid.
        var loadLoadCase = new Dictionary<Guid, List<ILineLoad3D>>();
        foreach (var wall in wallsList)
        {
            selectedWall = wall;
            // selectedWall must be assigned first, because AllAnchoragesForcesAsLineLoads and its
            // helpers read it instead of taking a parameter.
            loadLoadCase.Add(wall.Element.Guid, AllAnchoragesForcesAsLineLoads());
        }
        var loadCaseGuids = wallsList.Select(x => x.Element.Guid).ToList();
        // The exporter gets the per-wall load lists plus the wall guids, and its returned keys
        // decide which element each load is assigned to below.
        var forceSummarizeLoadCombination = loadExport.LoadsToExport(loadLoadCase, loadCaseGuids);
        foreach (var kv in forceSummarizeLoadCombination)
        {
            foreach (var load in kv.Value)
            {
                // This overwrites the truss guid that AnchorageForceToLineLoad put on each load,
                // so the exported load ends up assigned to the key the exporter returned.
                load.AssignedToElementGuid = kv.Key;
            }
        }
        // SelectMany is lazy, so the flattened sequence is only enumerated when the caller reads
        // it.
        return forceSummarizeLoadCombination.SelectMany(x => x.Value);
    }

    public IEnumerable<ILineLoad3D> GetDeadLoads(IEnumerable<IElementDefinition<ICoverMark>> walls)
    {
        var wallsList = walls.ToList();
        anchorageDictionary = new AnchorageDictionary(elementJoinedMarkService.GetRebarTrussElements());
        var loadLoadCase = new Dictionary<Guid, List<ILineLoad3D>>();
        foreach (var wall in wallsList)
        {
            var allLoads = new List<ILineLoad3D>();
            // Only load cases flagged SelfWeight contribute, and the repository is queried again
            // for each wall.
            foreach (var loadCase in unitOfWork.LoadCaseRepository.GetAll().Where(x => x.SelfWeight))
            {
                foreach (var anchorage in anchorageDictionary.GetConnectedToShell(wall.Element.Guid))
                {
                    var lineLoad = anchorage.DeadLoad(wall, 1, loadCase.Guid);
                    // Anchorages whose DeadLoad returns null add nothing to the wall's list.
                    if (lineLoad != null)
                    {
                        allLoads.Add(lineLoad);
                    }
                }
            }
            loadLoadCase.Add(wall.Element.Guid, allLoads);
        }
        var loadCaseGuids = wallsList.Select(x => x.Element.Guid).ToList();
        var forceSummarizeLoadCombination = loadExport.LoadsToExport(loadLoadCase, loadCaseGuids);
        foreach (var kv in forceSummarizeLoadCombination)
        {
            foreach (var load in kv.Value)
            {
                load.AssignedToElementGuid = kv.Key;
            }
        }
        return forceSummarizeLoadCombination.SelectMany(x => x.Value);
    }

    private List<ILineLoad3D> AllAnchoragesForcesAsLineLoads()
    {
        var allLoads = new List<ILineLoad3D>();

        foreach (var anchorage in anchorageDictionary.GetConnectedToShell(selectedWall.Element.Guid))
        {
            foreach (var lineLoad in AllAnchorageForcesAsLineLoads(anchorage))
            {
                allLoads.Add(lineLoad);
            }
        }
        return allLoads;
    }

    /// <summary>
    /// For each calculated combination, an anchorage adds up to two loads: its shear transfer into
    /// the selected wall, and a load from the truss normal force. Both are tagged with the
    /// combination's reaction load-case guid.
    /// </summary>
    private IEnumerable<ILineLoad3D> AllAnchorageForcesAsLineLoads(Domain.Services.Bar.Anchorage.IAnchorage anchorage)
    {
        var lineLoads = new List<ILineLoad3D>();
        // Bar results for the truss are fetched once here, then matched to each combination by its
        // guid.
        var forceResults = unitOfWork.BarResultRepository.GetAllResultOnElement(anchorage.Truss.Element.Guid).ToList();
        foreach (var loadCombination in loadCombinationService.GetAllCalculated())
        {
            var loadCombinationGuid = loadCombination.Guid;
            var shearLoad = anchorage.GetShearTransferToElement(selectedWall.Element.Guid,loadCombinationGuid);
            // The shear load is kept only when AnyLoad(3) reports a load.
            if (shearLoad.AnyLoad(3))
            {
                shearLoad.LoadCaseGuid = loadCombination.ConvertToUniqueGuidReactionLoadCase();
                lineLoads.Add(shearLoad);
            }
            var forceResult = forceResults.FirstOrDefault(x => x.LoadCombinationGuid == loadCombinationGuid);
            // Only the first line result is used. A missing result, line result or force skips the
            // normal-force load for that combination.
            var lineResult = forceResult?.LineResults?.FirstOrDefault();
            if (lineResult?.Force != null)
            {
                var normalForce = lineResult.Force.X;
                //skip if force is close to zero
                if (Math.Abs(normalForce) < 0.1)
                {
                    // This skips only the normal-force load. Any shear load for this combination
                    // has already been added.
                    continue;
                }

                var lineLoad = AnchorageForceToLineLoad(anchorage, normalForce, loadCombination.ConvertToUniqueGuidReactionLoadCase());
                if (lineLoad != null)
                {
                    lineLoad.Comment = anchorage.Truss.Element.Name;
                    lineLoads.Add(lineLoad);
                }
            }
        }
        return lineLoads;
    }

    /// <summary>
    /// The load runs from the truss end point to the point where the anchorage meets the wall. It
    /// carries the normal force spread evenly over that length; for example, 12 over a length of 3
    /// gives 4 at both ends. It returns null when no intersection point is found.
    /// </summary>
    private ILineLoad3D AnchorageForceToLineLoad(Domain.Services.Bar.Anchorage.IAnchorage anchorage, double normalForce, Guid loadCombinationLoadCaseGuid) 
    {
        var pointOnCoverOnLocalCoordinate = anchorage.FindRebarAnchorageIntersectionPointBetweenShellOnShellsLocalCoordinateSystem(selectedWall);
        if (pointOnCoverOnLocalCoordinate == null)
        {
            return null;
        }
        var pointOnElement = selectedWall.Element.Get3DLocation(pointOnCoverOnLocalCoordinate);
        // The result picks the anchorage direction and which truss end to use: the placement point
        // when it lies on the wall, otherwise the truss edge's second point converted to 3D.
        var isTruss1Own = selectedWall.IsPointOnElement(anchorage.Truss.Element.Placement);
        var anchorageDirection = anchorage.Direction(isTruss1Own);
        var endPointOnRebarTruss = isTruss1Own ? anchorage.Truss.Element.Placement : anchorage.Truss.Element.Get3DLocation(anchorage.Truss.Mark.Edge.Points[1]);
        var lineLength = LineSegment3D.NewLineSegment().Point1(pointOnElement).Point2(endPointOnRebarTruss).GetLength();
        var normalForcePerLength = normalForce / lineLength;
        var lineLoad = new LineLoad3D()
        {
            Guid = Guid.NewGuid(),
            AssignedToElementGuid = anchorage.Truss.Element.Guid,
            Direction = anchorageDirection,
            Start = endPointOnRebarTruss,
            End = pointOnElement,
            LoadType = LoadType.Force,
            StartValue = normalForcePerLength,
            EndValue = normalForcePerLength,
            LoadCaseGuid = loadCombinationLoadCaseGuid
        };
        return lineLoad;
    }
}
