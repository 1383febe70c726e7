/*
 * Generic step that takes a Detach_type value from the interop data model, then returns TBuilder.
 */
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Supports.Common
{
  public interface IDetachBuilder<out TBuilder>
  {
    TBuilder Detach(Detach_type detachType);
  }
}
