/*
 * Support result that gives its name and its forces for a chosen local direction.
 */
using Common.Enum;
using Domain.Models.Dimension.Loads;

namespace WelveTia.Services.Supports.Objects
{
  public interface ISupportWithLoadCombinationResult
  {
    string GetSupportName();

    Forces3D GetForcesDirections(DirectionEnum localDirection);
  }
}
