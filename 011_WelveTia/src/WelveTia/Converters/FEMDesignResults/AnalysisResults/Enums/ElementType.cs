/*
 * Element kinds in analysis results, with NotDefined as the last value, numbered 11 by default.
 */
namespace WelveTia.Converters.FEMDesignResults.AnalysisResults.Enums
{
  public enum ElementType
  {
    PointSupport,
    LineSupport,
    SurfaceSupport,
    PointConnection,
    LineConnection,
    SurfaceConnection,
    Shell,
    FictiousShell,
    Bar,
    Truss,
    Solid,
    NotDefined
  }
}
