/*
 * Floor plan kinds, numbered from 1, so the default value 0 matches no member.
 */
namespace WelveTia.Print.StoreyFloorPlan
{
  public enum StoreyFloorPlanEnum
  {
    FloorPlan = 1,
    OneLoadCombinationOnPage,
    AllLoadCombinationOnPage,
    MaximumValueLoadCombinationTypesOnPage,
    SurfaceLoadPlanLoadCases,
    SurfaceLoadPlanLoadCombinations
  }
}
