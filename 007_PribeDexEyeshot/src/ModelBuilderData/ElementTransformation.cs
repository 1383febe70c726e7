/*
 * Immutable placement of one element: guid, name, storey name, position and two orientation
 * vectors. Beams pass the left and forward vectors as direction and normal, while shells pass left
 * and up.
 */
using System;

using Common.Geometry;

namespace PribeDex.Eyeshot.ModelBuilderData
{
  public class ElementTransformation
  {
    #region Properties
    
    public Guid ElementGuid { get; }

    public string ElementMark { get; }

    public string Level { get; }

    public Point3D Position { get; }

    public Point3D Direction { get; }

    public Point3D Normal { get; }

    #endregion

    #region Constructors

    public ElementTransformation(Guid elementGuid, string elementMark, string level, Point3D position, Point3D direction, Point3D normal)
    {
      ElementGuid = elementGuid;
      ElementMark = elementMark;
      Level = level;
      Position = position;
      Direction = direction;
      Normal = normal;
    }

    #endregion
  }
}
