using System;
using System.Collections.Generic;
using Common.Geometry;

// ReSharper disable once CheckNamespace
namespace WelveTia.Converters.FEMDesignResults.AnalysisResults.Definition;

/// <summary>
/// The force in one point connection in one load combination, with the elements that meet there.
/// </summary>
public class PointResult
{
    public Guid PointConnectionId { get; set; }

    public Point3D Point { get; set; }

    public NodeEdgeResult NodeResult { get; set; }

    public List<Guid> Bars { get; set; } = new();
}
