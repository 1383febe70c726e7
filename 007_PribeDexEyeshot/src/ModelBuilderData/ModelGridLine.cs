/*
 * Named grid line given as a 2D line segment.
 */
using Common.Geometry;

namespace PribeDex.Eyeshot.ModelBuilderData
{
  public class ModelGridLine
  {
    #region Properties

    public string Name { get; set; }

    public LineSegment2D LineSegment { get; set; }

    #endregion
  }
}
