/*
 * Builds, for FEM shell elements, the line loads they receive from connection results of shells on
 * other planes that meet them, together with the opposite loads carried back onto the shells those
 * results came from. Multiple groups all shells by unique plane and clips each other-plane result
 * lying in that plane to each receiving shell, producing one load per load combination and segment
 * in _loads. It then mirrors those loads onto their source shells, clips them to those shells, and
 * returns the lists for the requested guids. The private fields hold the state of one Multiple
 * call and are rebuilt on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.Services.Selector.Common;
using Domain.UnitOfWork;
using PREFAB.Services.Element;
using PREFAB.Services.Reactions;
using WelveTia.Converters.FEMDesignResults.FixEquilibrium;

namespace PREFAB.Services.LineResults;

public class GetLoadsOtherPlanesNotOnEdge : IGuidSelector<Dictionary<Guid, List<ILineLoad3D>>>, IFluentInterface
{
    private readonly EdgeConnectionResultSelector _edgeConnectionResultSelector;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IElementJoinedMarkService _elementJoinedMarkService;
    private readonly ShellElementDefinitionService _shellElementDefinitionService;
    
    /// <summary>
    /// Results per shell guid, filled in Multiple and read through GetElementResults.
    /// </summary>
    private Dictionary<Guid, IEnumerable<DimensionResult3D>> _allResults;
    /// <summary>
    /// Loads per receiving shell guid; each Multiple call starts it empty.
    /// </summary>
    private Dictionary<Guid, List<ILineLoad3D>> _loads;
    private Dictionary<Guid, List<ILineLoad3D>> _loadsOwnEdge;

    public GetLoadsOtherPlanesNotOnEdge(EdgeConnectionResultSelector edgeConnectionResultSelector, IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService, ShellElementDefinitionService shellElementDefinitionService)
    {
        _edgeConnectionResultSelector = edgeConnectionResultSelector;
        _unitOfWork = unitOfWork;
        _elementJoinedMarkService = elementJoinedMarkService;
        _shellElementDefinitionService = shellElementDefinitionService;
    }

    public Dictionary<Guid, List<ILineLoad3D>> Single(Guid elementGuid)
    {
        // Single still runs the full computation over every FEM shell and then returns only one
        // entry.
        return Multiple(new List<Guid>() { elementGuid });
    }

    public Dictionary<Guid, List<ILineLoad3D>> Multiple(IEnumerable<Guid> elementGuids)
    {
        _loads = new Dictionary<Guid, List<ILineLoad3D>>();
        
        // ToDictionary throws ArgumentException if two shells share an element guid.
        Dictionary<Guid, IElementDefinition<ICoverMark>> allFemShells =
                _elementJoinedMarkService.GetFEMShellElements().ToDictionary(
                    element => element.Element.Guid,
                    element => element
                );
        _allResults = _edgeConnectionResultSelector.GetElementsLoadsDictionary(allFemShells.Values);
        
        foreach (Plane uniquePlane in allFemShells.Keys.Select(guid => allFemShells[guid]).Select(x => x.GetPlane()).GetUniquePlanes())
        {
            List<IElementDefinition<ICoverMark>> onPlane = allFemShells.Values.Where(x => x.Element.IsOnPlane(uniquePlane)).ToList();
            // The box spans the shells on this plane, so only shells whose plane crosses that
            // region are treated as possible load sources.
            BoundingBox3D box = new(onPlane);
            List<IElementDefinition<ICoverMark>> otherPlane = allFemShells.Values.Where(x=> box.IsIntersecting(x.GetPlane()) && !x.Element.IsOnPlane(uniquePlane)).ToList();

            GetLoadsOnElementsFromOtherPlanes(onPlane, otherPlane);
        }

        // Mirror step: each load found above is re-keyed under the shell that produced it, so that
        // shell also gets the opposite load.
        _loadsOwnEdge = new Dictionary<Guid, List<ILineLoad3D>>();
        
        foreach (Guid guid in allFemShells.Keys)
        {
            _loads.TryGetValue(guid, out List<ILineLoad3D> reactionsOnLine);
            if (reactionsOnLine == null) continue;

            foreach (ILineLoad3D line in reactionsOnLine)
            {
                ILineLoad3D copy = line.DeepCopy();
                // The original owner becomes the dictionary key, while the copy is reassigned to
                // the receiving shell guid.
                Guid assigned = copy.AssignedToElementGuid;
                copy.AssignedToElementGuid = guid;
                // The copy's direction is scaled by -1 so that it acts against the load applied to
                // the receiving shell.
                copy.Direction.Scale(-1);
                if (_loadsOwnEdge.ContainsKey(assigned))
                {
                    _loadsOwnEdge[assigned].Add(copy);
                }
                else
                {
                    _loadsOwnEdge.Add(assigned, new List<ILineLoad3D> { copy });
                }
            }
        }

        foreach (Guid guid in allFemShells.Keys)
        {
            _loadsOwnEdge.TryGetValue(guid, out List<ILineLoad3D> loadsOnLine);
            if (loadsOnLine == null) continue;
            if (!_loads.ContainsKey(guid))
            {
                _loads.Add(guid, new List<ILineLoad3D>());
            }
            foreach (ILineLoad3D line in loadsOnLine)
            {
                // Mirrored loads are cut to the parts of the segment that lie inside the source
                // shell before they are appended to its list.
                IEnumerable<LineSegment3D> lineSegments = _shellElementDefinitionService.Get3DLineSegmentsInside(allFemShells[guid], line.Get3DLineSegment());
                foreach (LineSegment3D segment in lineSegments)
                {
                    ILineLoad3D newResult = line.DeepCopy().SelectPart(segment);
                    _loads[guid].Add(newResult);
                }
            }
        }

        Dictionary<Guid, List<ILineLoad3D>> returnLoads = new Dictionary<Guid, List<ILineLoad3D>>();
        foreach (Guid guid in elementGuids)
        {
            // The indexer throws KeyNotFoundException for a requested guid that was given no entry
            // in _loads.
            returnLoads.Add(guid, _loads[guid]);
        }
        return returnLoads;
    }

    private IEnumerable<DimensionResult3D> GetElementResults(IEnumerable<Guid> elementGuids)
    {
        List<DimensionResult3D> results = new ();
        foreach (Guid guid in elementGuids)
        {
            // Throws KeyNotFoundException if a guid has no results from the selector.
            results.AddRange(_allResults[guid]);
        }
        return results;
    }

    private void GetLoadsOnElementsFromOtherPlanes(List<IElementDefinition<ICoverMark>> onPlane, List<IElementDefinition<ICoverMark>> otherPlane)
    {
        // All shells in onPlane share the plane, so the first one defines it; First throws on an
        // empty list.
        Plane plane = onPlane.First().Element.GetPlane();
        // A result is kept only if its segment lies in this plane and its box meets at least one
        // shell on the plane.
        List<DimensionResult3D> otherPlaneResults = GetElementResults(otherPlane.Select(x => x.Element.Guid)).Where(result => plane.IsOnPlane(result.Get3DLineSegment(), 6) && onPlane.Any(
            element => 
                element.IsBoxIntersecting(result))).ToList();
        List<Guid> loadCombinations = _unitOfWork.LoadCombinationRepository.GetAllGuids().ToList();
        

        foreach (IElementDefinition<ICoverMark> element in onPlane)
        {
            IEnumerable<DimensionResult3D> intersectingResults = otherPlaneResults.GetIntersectingBox3D(element);
            List<ILineLoad3D> loads = new();
            foreach (DimensionResult3D result3D in intersectingResults)
            { 
                List<ILineLoad3D> combinations = result3D.GetAllForce(loadCombinations).ToList();
                IEnumerable<LineSegment3D> lineSegment3Ds = _shellElementDefinitionService.Get3DLineSegmentsInside(element, result3D);
                List<ILineLoad3D> loadsOnLine = GetLoadsOnLineSegments(lineSegment3Ds, combinations);
                loads.AddRange(loadsOnLine);
            }

            // Add throws if this shell already received an entry from an earlier plane in the
            // loop.
            _loads.Add(element.Element.Guid, loads);

        }
    }
    
    private List<ILineLoad3D> GetLoadsOnLineSegments(IEnumerable<LineSegment3D> lineSegments, IList<ILineLoad3D> reactionsOnLine)
    {
        List<ILineLoad3D> lineLoads3D = new();

        foreach (LineSegment3D lineSegment3D in lineSegments)
        {
            // Near-zero segments are dropped, so a segment of length 0.0000005 produces no load.
            if (lineSegment3D.GetLength() < Math.Pow(10, -6)) continue;
            
            lineLoads3D.AddRange(GetLineLoadsOnSegment(lineSegment3D, reactionsOnLine));
            
        }

        return lineLoads3D;
    }
     
    private static IEnumerable<ILineLoad3D> GetLineLoadsOnSegment(LineSegment3D lineSegment3D, IEnumerable<ILineLoad3D> reactionsOnLine)
    {
        List<ILineLoad3D> returnDimension = new();

        foreach (ILineLoad3D lineLoad3D in reactionsOnLine)
        {
            ILineLoad3D newElement = lineLoad3D.DeepCopy().SelectPart(lineSegment3D);

            // A piece whose cut part carries no load is skipped.
            if (!newElement.AnyLoad(3)) continue;
            
            // Each piece gets a fresh guid because several pieces are copied from the same source
            // load.
            newElement.Guid = Guid.NewGuid();
            returnDimension.Add(newElement);
            
        }

        return returnDimension;
    }
}
