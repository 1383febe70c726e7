// ReSharper disable once CheckNamespace

using Common.Geometry;

namespace WelveTia.Converters.FEMDesignResults.AnalysisResults.Definition;

/// <summary>
/// Holds paired start and end values for direction, position and load as plain settable properties,
/// with no validation or logic of its own.
/// </summary>
public class SectionResult
{
    public Point3D StartDirection { get; set; }

    public Point3D EndDirection { get; set; }

    public Point3D StartPosition { get; set; }

    public Point3D EndPosition { get; set; }

    public double StartLoad { get; set; }

    public double EndLoad { get; set; }
}
