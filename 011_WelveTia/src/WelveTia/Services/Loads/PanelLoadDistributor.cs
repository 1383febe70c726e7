using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Services.Element;

namespace WelveTia.Services.Loads;

/// <summary>
/// Distributes storey surface loads to internal panels based on their geometry intersection.
/// </summary>
public static class PanelLoadDistributor
{
    /// <summary>
    /// Each panel is cast to a cover definition, so a panel that does not implement it throws
    /// InvalidCastException. A duplicate guid keeps the last panel.
    /// </summary>
    private static Dictionary<Guid, IElementDefinition<ICoverMark>> BuildPanelLookup(IEnumerable<IElementDefinition<IPanelMark>> panels)
    {
        var panelLookup = new Dictionary<Guid, IElementDefinition<ICoverMark>>();
        foreach (var panel in panels)
        {
            // Indexer assignment, so duplicate guids overwrite the earlier entry rather than
            // throwing.
            panelLookup[panel.Element.Guid] = (IElementDefinition<ICoverMark>)panel;
        }
        return panelLookup;
    }

    /// <summary>
    /// Distributes surface loads from storey to internal panels based on geometry intersection.
    /// Supports multiple loads per panel.
    /// </summary>
    public static List<ISurfaceLoad3D> DistributeSurfaceLoads(
        List<ISurfaceLoad3D> surfaceLoads,
        IEnumerable<IElementDefinition<IPanelMark>> panels)
    {
        var panelLookup = BuildPanelLookup(panels);
        
        var distributedLoads = new List<ISurfaceLoad3D>();
        
        foreach (var load in surfaceLoads)
        {
            // Loads whose element is not in the given panels pass through unchanged and keep their
            // position in the output.
            if (!panelLookup.TryGetValue(load.AssignedToElementGuid, out var panel))
            {
                // Not assigned to a panel, keep as-is
                distributedLoads.Add(load);
                continue;
            }

            // Relies on every cover in the lookup having a panel mark; anything else throws on
            // this cast.
            var panelMark = (IPanelMark)panel.Mark;
            
            // If panel has no internal panels, keep load as-is
            if (!panelMark.InternalPanels.Any())
            {
                distributedLoads.Add(load);
                continue;
            }

            // Distribute load to internal panels based on geometry intersection
            var intersectingLoads = DistributeSurfaceLoadToInternalPanels(load, panelMark, panel.Element);
            distributedLoads.AddRange(intersectingLoads);
        }
        
        return distributedLoads;
    }

    /// <summary>
    /// Distributes point loads from storey to internal panels based on point location.
    /// </summary>
    public static List<IPointLoad> DistributePointLoads(
        List<IPointLoad> pointLoads,
        IEnumerable<IElementDefinition<IPanelMark>> panels)
    {
        var panelLookup = BuildPanelLookup(panels);
        
        var distributedLoads = new List<IPointLoad>();
        
        foreach (var load in pointLoads)
        {
            // Same pass-through rules as for surface loads. Each point load gives exactly one
            // output load.
            if (!panelLookup.TryGetValue(load.AssignedToElementGuid, out var panel))
            {
                distributedLoads.Add(load);
                continue;
            }

            var panelMark = (IPanelMark)panel.Mark;
            
            if (!panelMark.InternalPanels.Any())
            {
                distributedLoads.Add(load);
                continue;
            }

            // Find which internal panel contains this load point
            var assignedInternalPanel = AssignPointLoadToInternalPanel(load, panelMark, panel.Element);
            distributedLoads.Add(assignedInternalPanel);
        }
        
        return distributedLoads;
    }

    /// <summary>
    /// Distributes line loads from storey to internal panels based on midpoint location.
    /// </summary>
    public static List<ILineLoad3D> DistributeLineLoads(
        List<ILineLoad3D> lineLoads,
        IEnumerable<IElementDefinition<IPanelMark>> panels)
    {
        var panelLookup = BuildPanelLookup(panels);
        
        var distributedLoads = new List<ILineLoad3D>();
        
        foreach (var load in lineLoads)
        {
            // Same pass-through rules. Only one line load comes out, chosen by its midpoint; the
            // line is never split.
            if (!panelLookup.TryGetValue(load.AssignedToElementGuid, out var panel))
            {
                distributedLoads.Add(load);
                continue;
            }

            var panelMark = (IPanelMark)panel.Mark;
            
            if (!panelMark.InternalPanels.Any())
            {
                distributedLoads.Add(load);
                continue;
            }

            // Find which internal panel contains this load
            var assignedInternalPanel = DistributeLineLoadToInternalPanels(load, panelMark, panel.Element);
            distributedLoads.AddRange(assignedInternalPanel);
        }
        
        return distributedLoads;
    }

    /// <summary>
    /// Distributes a surface load to ALL internal panels that intersect with it.
    /// One load can be clipped and distributed to multiple intersecting internal panels.
    /// </summary>
    private static IEnumerable<ISurfaceLoad3D> DistributeSurfaceLoadToInternalPanels(
        ISurfaceLoad3D load,
        IPanelMark panelMark,
        IElement element)
    {
        var distributedLoads = new List<ISurfaceLoad3D>();
        
        // Transform load geometry to panel's local coordinate system
        var loadGeometry = load.Geometry.DeepCopy()
                          .TransformToOtherLocalSystem(load.Quaternion, load.Placement, element.Quaternion, element.Placement);
        
        // Iterate ALL internal panels (not only the first one found)
        foreach (var internalPanel in panelMark.InternalPanels)
        {
            // Find intersection between load geometry and this internal panel
            var intersections = loadGeometry.Intersection(internalPanel.Geometry);
            
            // A single internal panel can give several disjoint pieces, and each piece becomes its
            // own load.
            foreach (var intersection in intersections)
            {
                // Skip zero-area intersections
                if (intersection.Area() < Math.Pow(10,-6))
                    continue;
                
                // Transform intersected geometry back to load's coordinate system
                var intersectedLoadGeometry = intersection.TransformToOtherLocalSystem(element.Quaternion, element.Placement, load.Quaternion, load.Placement);
                
                // Create new load for this internal panel portion
                var surfaceLoad = load.DeepCopy();
                // Each piece needs a new identity because every piece is a copy of the same load.
                surfaceLoad.Guid = Guid.NewGuid();
                surfaceLoad.Geometry = intersectedLoadGeometry;
                surfaceLoad.AssignedToElementGuid = internalPanel.Guid;
                
                distributedLoads.Add(surfaceLoad);
            }
        }
        
        // If no intersections found for any internal panel, assign entire load to first internal panel
        if (!distributedLoads.Any())
        {
            // In this fallback the original load itself is reassigned and returned, so the
            // caller's instance changes. The intersecting branch instead works on copies.
            load.AssignedToElementGuid = panelMark.InternalPanels.First().Guid;
            return [load];
        }
        
        return distributedLoads;
    }

    /// <summary>
    /// Assigns a point load to the internal panel that contains it, or first internal panel if none.
    /// </summary>
    private static IPointLoad AssignPointLoadToInternalPanel(
        IPointLoad load,
        IPanelMark panelMark,
        IElement element)
    {
        // Transform point to panel's local system
        var point = load.Placement.TransformGlobalToLocal(element.Quaternion, element.Placement);
        
        // The first internal panel that contains the point wins, so overlapping internal panels
        // resolve in list order.
        foreach (var internalPanel in panelMark.InternalPanels)
        {
            // Simple point-in-polygon test
            if (internalPanel.Geometry.IsPointInside(point))
            {
                var newLoad = load.DeepCopy();
                newLoad.AssignedToElementGuid = internalPanel.Guid;
                return newLoad;
            }
        }
        
        // Point outside all internal panels, assign to first
        var defaultLoad = load.DeepCopy();
        defaultLoad.AssignedToElementGuid = panelMark.InternalPanels.First().Guid;
        return defaultLoad;
    }

    /// <summary>
    /// Assigns a line load to the internal panel containing its midpoint, or first internal panel if none.
    /// </summary>
    private static IEnumerable<ILineLoad3D> DistributeLineLoadToInternalPanels(
        ILineLoad3D load,
        IPanelMark panelMark,
        IElement element)
    {
        var distributedLoads = new List<ILineLoad3D>();
        
        // Transform line to panel's local system
        var lineStart = load.Start.TransformGlobalToLocal(element.Quaternion, element.Placement);
        var lineEnd = load.End.TransformGlobalToLocal(element.Quaternion, element.Placement);
        
        // Find midpoint to determine which internal panel contains the load
        var midPoint = new Point2D((lineStart.X + lineEnd.X) / 2, (lineStart.Y + lineEnd.Y) / 2);
        
        // The first internal panel containing the midpoint takes the whole line, even if the line
        // crosses into other panels.
        foreach (var internalPanel in panelMark.InternalPanels)
        {
            if (internalPanel.Geometry.IsPointInside(midPoint))
            {
                var newLoad = load.DeepCopy();
                newLoad.AssignedToElementGuid = internalPanel.Guid;
                distributedLoads.Add(newLoad);
                return distributedLoads; // Assign to first panel containing the load
            }
        }
        
        // Line outside all internal panels, assign to first
        var defaultLoad = load.DeepCopy();
        defaultLoad.AssignedToElementGuid = panelMark.InternalPanels.First().Guid;
        distributedLoads.Add(defaultLoad);
        return distributedLoads;
    }
}
