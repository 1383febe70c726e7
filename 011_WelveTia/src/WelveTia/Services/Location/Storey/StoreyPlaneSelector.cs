/*
 * Narrows a building model to one storey for a horizontal plane analysis. SelectStorey sets the
 * location to an identity rotation and a plane through the origin with normal (0, 0, 1), then runs
 * four steps in order. They fill the element lists with members on the storey, build bounding
 * boxes from shell FEM marks and bars on the plane, keep edge connection results whose local Y
 * lies along global Z, and gather point, line and surface loads. The steps share the selector
 * through a field, and the input selector is changed in place and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using Domain.UnitOfWork.Repository.Loads;
using PREFAB.Services.Reactions;
using WelveTia.Services.Bars.Anchorage;
using WelveTia.Services.Loads.Builder.Storey;
using WelveTia.Services.Shell;

namespace WelveTia.Services.Location.Storey;

public class StoreyPlaneSelector
{
    private readonly EdgeConnectionResultSelector edgeConnectionResultSelector;
    private readonly SelectAnchorages selectAnchorages;
    private readonly Quaternion defaultQuaternion;
    /// <summary>
    /// Holds the selector of the current SelectStorey call; every private step reads and writes it,
    /// so it must be assigned before they run.
    /// </summary>
    private BuildingSelector buildingSelector;
    
    public StoreyPlaneSelector(SelectAnchorages selectAnchorages, EdgeConnectionResultSelector edgeConnectionResultSelector)
    {
        this.selectAnchorages = selectAnchorages;
        this.edgeConnectionResultSelector = edgeConnectionResultSelector;
        defaultQuaternion = Quaternion.NewQuaternion().Identity();
    }

    public BuildingSelector SelectStorey(Guid storeyGuid, BuildingSelector inputBuildingSelector)
    {
        buildingSelector = inputBuildingSelector;
        
        buildingSelector.LocationObject.Quaternion = defaultQuaternion.DeepCopy();
        buildingSelector.LocationObject.Plane = Plane.NewPlane().PointOnPlane(0, 0, 0).NormalVector(0, 0, 1);
        buildingSelector.LocationObject.StoreyGuid = storeyGuid;
        SelectStorey();
        SetBoundingBox();
        Results();
        SelectLoads();

        return buildingSelector;
    }
    
    /// <summary>
    /// Compares each element's Storey with the guid stored on the location, so StoreyGuid must be
    /// set first; the result is a new list.
    /// </summary>
    private IList<IElementDefinition<T>> SelectElementsOnStorey<T>(IEnumerable<IElementDefinition<T>> elementsToSelectStorey) where T : IElementMark
    {
        return elementsToSelectStorey.Where(x => x.Element.Storey == buildingSelector.LocationObject.StoreyGuid).ToList();
    }

    private void SelectStorey()
    {
        buildingSelector.ElementsObject.Walls = SelectElementsOnStorey(buildingSelector.ElementJoinedMarkService.GetWallElements());
        buildingSelector.ElementsObject.Plates = SelectElementsOnStorey(buildingSelector.ElementJoinedMarkService.GetPlateElements());
        buildingSelector.ElementsObject.ProfiledPlates = SelectElementsOnStorey(buildingSelector.ElementJoinedMarkService.GetPanelElements());
        buildingSelector.ElementsObject.FictitiousShells = SelectElementsOnStorey(buildingSelector.ElementJoinedMarkService.GetFictitiousShellElements());
        // Materialized once so beams, columns and trusses are split from the same bar list by
        // Mark.Type.
        var physicalBars = buildingSelector.ElementJoinedMarkService.GetPhysicalBarElements().ToList();
        buildingSelector.ElementsObject.Beams = SelectElementsOnStorey(physicalBars.Where(x => x.Mark.Type == ElementType.Beam));
        buildingSelector.ElementsObject.Columns = SelectElementsOnStorey(physicalBars.Where(x => x.Mark.Type == ElementType.Column));
        buildingSelector.ElementsObject.FictitiousBars = SelectElementsOnStorey(buildingSelector.ElementJoinedMarkService.GetFictitiousBarElements());
        buildingSelector.ElementsObject.Covers = SelectElementsOnStorey(buildingSelector.ElementJoinedMarkService.GetCoverElements());
        // Anchorages are trusses found inside the shells' FEM marks; this must run before the
        // truss line, which excludes them.
        buildingSelector.ElementsObject.Anchorage = selectAnchorages.GetTrussesInsideShells(buildingSelector.Shells().GetFEMMarks().Select(x => x.Element.Guid).ToList()).ToList();
        // Trusses on the storey whose element guid appears in any anchorage are left out, so a
        // truss is never in both lists.
        buildingSelector.ElementsObject.Trusses = SelectElementsOnStorey(physicalBars.Where(x => x.Mark.Type == ElementType.Truss && buildingSelector.ElementsObject.Anchorage.Select(anchorage => anchorage.Truss.Element.Guid).Contains(x.Element.Guid) == false));
    }
    
    private void SetBoundingBox()
    {
        // The box spans every shell FEM mark and every bar on the plane.
        var boundingBoxFEM = new BoundingBox3D(buildingSelector.Shells().GetFEMMarks().Select(x => x.GetBoundingBox3D()).ToList());
        boundingBoxFEM.AddRange(buildingSelector.Bars().GetAllBarsOnPlane().Select(x => x.GetBoundingBox3D()));
        
        buildingSelector.LocationObject.BoundingBox3D = boundingBoxFEM;
        // The excluding-anchorage boxes start equal to the full box here.
        buildingSelector.LocationObject.BoundingBoxExcludingAnchorage3D = boundingBoxFEM.DeepCopy();
        buildingSelector.LocationObject.BoundingBox2D = new BoundingBox2D(boundingBoxFEM);
        buildingSelector.LocationObject.BoundingBoxExcludingAnchorage2D = new BoundingBox2D(boundingBoxFEM);
    }
    
    private void Results()
    {
        buildingSelector.Loads.Set = new SetStoreyLoadBuilder(buildingSelector, buildingSelector.UnitOfWork);
        var dimensionResults = edgeConnectionResultSelector.GetElementsLoads(buildingSelector.Shells().GetFEMMarks());
        // Keeps results whose global Y vector has a Z component within 1e-5 of plus or minus 1: Z
        // = -0.999995 gives |0.999995 - 1| = 5e-6 and is kept, while Z = 0.9999 gives 1e-4 and is
        // dropped.
        var subDimensionResults = dimensionResults.Where(x => Math.Abs(Math.Abs(x.GetGlobalY().Z) - 1) < Math.Pow(10,-5)).ToList();
        buildingSelector.ReactionInformationObject.LoadsOnPlane = subDimensionResults;
    }
    
    private void SelectLoads()
    {
        // Point and line loads are kept only when assigned to a bar on the plane or to a shell of
        // the selector.
        var relavenGuids = new List<Guid>();
        relavenGuids.AddRange(buildingSelector.Bars().GetAllBarsOnPlane().Select(x => x.Element.Guid));
        relavenGuids.AddRange(buildingSelector.Shells().SelectAll().Select(x => x.Element.Guid));
        
        var pointLoads = buildingSelector.UnitOfWork.PointLoadRepository.GetLoadsAssignedToElements(relavenGuids).ToList();
        var lineLoads = buildingSelector.UnitOfWork.LineLoadRepository.GetLoadsAssignedToElements(relavenGuids).ToList();
        // Surface loads are not filtered by these guids; every load the repository returns is
        // taken.
        var surfaceLoads = buildingSelector.UnitOfWork.SurfaceLoadRepository.GetAllLoadsAssignedToElement().ToList();
        
        // Cover point and line loads are appended under the same guid filter.
        pointLoads.AddRange(buildingSelector.UnitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElements(relavenGuids));
        lineLoads.AddRange(buildingSelector.UnitOfWork.CoverLineLoadRepository.GetLoadsAssignedToElements(relavenGuids));
        
        buildingSelector.LoadInformationObject.PointLoads = pointLoads;
        buildingSelector.LoadInformationObject.LineLoads = lineLoads;
        buildingSelector.LoadInformationObject.SurfaceLoads = surfaceLoads;
    }
}
