/*
 * Takes the short-term kmod value, then returns the next chain step, TNext.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{
  public interface IServiceClassKmodShortTermBuilder<out TNext> : IFluentInterface
  {
    TNext SetKmodShortTerm(double kmodShortTerm);
  }
}
