/*
 * Slab setters return ISlabBuilder, so they repeat in any order, and BuildSlab returns to
 * IFluentStruXML.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Walls
{

  public interface ISlabBuilder : IFluentInterface
  {
    IAlignmentBuilder<ISlabBuilder> SetAlignment();
    ISlabBuilder SetOrthotropyRatio(double ratio);
    ISlabBuilder SetOrthotropyAlpha(double alpha);
    IFluentStruXML BuildSlab();
  }
}
