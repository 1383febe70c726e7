using Domain.Services.Selector;

namespace WelveTia.Services.Builders.Common
{
  public interface ISetBuilding<out TBuilder>
  {
    /// <summary>
    /// Selects the building that will be exported.
    /// </summary>
    TBuilder SetBuilder(IBuildingSelector building);
  }
}
