/*
 * Takes the instantaneous kmod value, then returns the next chain step, TNext.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{
  public interface IServiceClassKmodInstantaneousBuilder<out TNext> : IFluentInterface
  {
    TNext SetKmodInstantaneous(double kmodInstantaneous);
  }
}
