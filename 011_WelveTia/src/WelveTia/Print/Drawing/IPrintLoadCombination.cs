/*
 * Prints either all load combinations or a single one, and can be cleared through IClear.
 */
using Common.Interfaces.Common;

namespace WelveTia.Print.Drawing
{
  public interface IPrintLoadCombination<out T> : IClear<T>
  {
    void AllLoadCombinations();
    void SingleLoadCombination();
  }
}
