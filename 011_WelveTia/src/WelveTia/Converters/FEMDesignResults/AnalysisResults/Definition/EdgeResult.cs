using System;
using System.Collections.Generic;
using Common.Geometry;

// ReSharper disable once CheckNamespace
namespace WelveTia.Converters.FEMDesignResults.AnalysisResults.Definition;

/// <summary>
/// The node forces along one edge of a shell, a bar or a support in one load combination.
/// </summary>
public class EdgeResult
{
    public Guid ShellBarId { get; set; }

    public int EdgeIndex { get; set; }

    public bool MovingLocal { get; set; }

    public Point3D StartPoint { get; set; }

    public Point3D EndPoint { get; set; }

    public double Length { get; set; }

    public List<NodeEdgeResult> NodeEdgeResults { get; set; } = new();

    /// <summary>
    /// The middle node of each three-node element along the edge.
    /// </summary>
    public List<NodeEdgeResult> AveragePointEdgeResults { get; set; } = new();
}
