using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{

  /* Kdef 0.6 for NK1 and 0.8 for NK2 */
  public interface IServiceClassKdefBuilder<out TNext> : IFluentInterface
  {
    /// <summary>
    /// Each step returns the next builder type, so the compiler enforces the call order, and a
    /// skipped factor will not compile.
    /// </summary>
    TNext SetKdef(double kdef);
  }
}
