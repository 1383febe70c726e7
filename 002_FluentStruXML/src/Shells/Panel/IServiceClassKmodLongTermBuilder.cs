/*
 * Takes the long-term kmod value, then returns the next chain step, TNext.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{
  public interface IServiceClassKmodLongTermBuilder<out TNext> : IFluentInterface
  {
    TNext SetKmodLongTerm(double kmodLongTerm);
  }
}
