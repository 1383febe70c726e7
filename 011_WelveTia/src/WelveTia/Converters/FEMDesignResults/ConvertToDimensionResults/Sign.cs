/*
 * Three-way sign; Negative is 0, so it is also the default value.
 */
namespace WelveTia.Converters.FEMDesignResults.ConvertToDimensionResults
{
  public enum Sign
  {
    Negative,

    Neutral,

    Positive
  }
}
