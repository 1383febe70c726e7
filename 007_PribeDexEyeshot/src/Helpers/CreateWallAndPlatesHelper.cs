/*
 * Builds a ShellGeometry for a wall or slab cover from its element definition and a material name.
 * The public method copies mark data, geometry and thickness. The private helper places the shell
 * at the element's shell corner, found from the mark's offset, and orients it with the element's
 * left and up vectors.
 */
using System;

using Common.Geometry;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using PribeDex.Eyeshot.ModelBuilderData;

namespace PribeDex.Eyeshot.Helpers
{
  public class CreateWallAndPlatesHelper
  {
    #region Public methods

    public ShellGeometry CreateNewElementGeometry(IElementDefinition<ICoverMark> elementDefinition, string materialName)
    {
      ShellGeometry newElementGeometry = new ShellGeometry();
      ICoverMark mark = elementDefinition.Mark;
      newElementGeometry.ElementMark = mark.Name;
      newElementGeometry.ElementMarkGuid = mark.Guid;
      newElementGeometry.Geometry = mark.Geometry;
      // Overwrites the name set above: the interpolated {0} is the literal digit, so mark "W1"
      // becomes "W1_0".
      newElementGeometry.ElementMark = $"{mark.Name}_{0}";
      newElementGeometry.ElementType = mark.Type;
      // Depth is thickness times 1000 with a floor of 1, so 0.2 gives 200 and 0 gives 1.
      newElementGeometry.Depth = Math.Max(mark.Thickness * 1000, 1);
      newElementGeometry.MaterialName = materialName;
      newElementGeometry.ElementTransformation = CreateNewElementTransformation(elementDefinition, mark.GetOffsetToShellCorner());

      return newElementGeometry;
    }

    #endregion

    #region Private methods

    private static ElementTransformation CreateNewElementTransformation(IElementDefinition<ICoverMark> elementDefinition, Point3D offsetToShellCorner)
    {
      Point3D posPoint = elementDefinition.Element.GetShellCorner(offsetToShellCorner).Scale(1000);

      return new ElementTransformation(
        elementDefinition.Element.Guid,
        elementDefinition.Element.Name,
        elementDefinition.GetStorey().Name,
        posPoint,
        elementDefinition.Element.Quaternion.GetLeftVector(),
        elementDefinition.Element.Quaternion.GetUpVector());
    }

    #endregion
  }
}
