/*
 * Takes the permanent kmod value, then returns the next chain step, TNext.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{
  public interface IServiceClassKmodPermanentBuilder<out TNext> : IFluentInterface
  {
    TNext SetKmodPermanent(double kmodPermanent);
  }
}
