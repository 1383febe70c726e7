/*
 * Fluent step that takes a building selector and returns the next builder.
 */
namespace WelveTia.Print.Drawing.Builder
{
  public interface ISetBuildingBuilder<out TBuilder>
  {
    TBuilder SetBuilding(Domain.Services.Selector.IBuildingSelector building);
  }
}
