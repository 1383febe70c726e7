/*
 * Result categories: load combinations, serviceability or ultimate load cases, or NotDefined.
 */
namespace WelveTia.Converters.FEMDesignResults.AnalysisResults.Enums
{
  public enum ResultType
  {
    LoadCombination,
    LoadCaseServiceability,
    LoadCaseUltimate,
    NotDefined
  }
}
