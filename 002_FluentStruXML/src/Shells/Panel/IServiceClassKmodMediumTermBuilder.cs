/*
 * Takes the medium-term kmod value, then returns the next chain step, TNext.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{
  public interface IServiceClassKmodMediumTermBuilder<out TNext> : IFluentInterface
  {
    TNext SetKmodMediumTerm(double kmodMediumTerm);
  }
}
