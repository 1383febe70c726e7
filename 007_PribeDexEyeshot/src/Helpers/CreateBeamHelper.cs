/*
 * Turns a bar element definition into a BeamGeometry record for the model builder. The public
 * method copies the mark's name, guid, type and edge length and pairs them with a section guid;
 * the private helper builds the placement transform from the element's position, rotation and
 * storey.
 */
using System;

using Common.Geometry;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using PribeDex.Eyeshot.ModelBuilderData;

namespace PribeDex.Eyeshot.Helpers
{
  public class CreateBeamHelper
  {
    #region Public methods

    public BeamGeometry CreateNewSectionGeometry(Guid startSection, IElementDefinition<IBarLocationMark> bar)
    {
      BeamGeometry newElementGeometry = new BeamGeometry();
      IBarLocationMark barMark = bar.Mark;
      newElementGeometry.ElementMark = barMark.Name ?? "";
      newElementGeometry.ElementMarkGuid = barMark.Guid;
      newElementGeometry.ElementType = bar.Mark.Type;
      // Edge length is multiplied by 1000, the same factor applied to the placement point, so
      // length and position share one scale.
      newElementGeometry.Length = barMark.Edge.GetLength() * 1000;
      newElementGeometry.Section = startSection;
      newElementGeometry.ElementTransformation = CreateNewBeamElementTransformation(bar);

      return newElementGeometry;
    }
    #endregion
    #region Private methods

    private static ElementTransformation CreateNewBeamElementTransformation(IElementDefinition<IBarLocationMark> bar)
    {
      Point3D posPoint = bar.Element.Placement.DeepCopy().Scale(1000);

      return new ElementTransformation(
        bar.Element.Guid,
        bar.Element.Name,
        bar.GetStorey().Name,
        posPoint,
        bar.Element.Quaternion.GetLeftVector(),
        bar.Element.Quaternion.GetForwardVector());
    }

    #endregion
  }
}
