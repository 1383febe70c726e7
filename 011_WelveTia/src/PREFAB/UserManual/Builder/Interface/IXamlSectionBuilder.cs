/*
 * Section builder step that can set an icon; the covariant TBuilder lets the chain continue.
 */
using Common.Builders.Common;
using Common.Icon;
using Common.InversionOfControl.FluentAPI;

namespace PREFAB.UserManual.Builder.Interface
{
  public interface IXamlSectionBuilder<out TBuilder> : IBuilder<TBuilder>, IFluentInterface
  {
    IBuilder<TBuilder> SetIcon(IIconViewModel icon);
  }
}
