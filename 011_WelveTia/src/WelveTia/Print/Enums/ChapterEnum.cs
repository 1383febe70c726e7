/*
 * Report chapters, from the summary to single-element loads and reactions.
 */
namespace WelveTia.Print.Enums
{
  public enum ChapterEnum
  {
    Summary,
    Loads,
    Reactions,
    MaximumValues,
    SingleElementLoads,
    SingleElementReactions
  }
}
