/*
 * Base record shared by beam and shell geometries, holding mark name, mark guid, element type and
 * placement.
 */
using System;

using Domain.DataTransferObject.Enums;

namespace PribeDex.Eyeshot.ModelBuilderData
{
  public class ElementGeometry
  {
    #region Constructors

    public ElementGeometry()
    {
    }

    /// <summary>
    /// Copies only these four base properties. The transformation object is shared by reference,
    /// not cloned, and a null source throws.
    /// </summary>
    public ElementGeometry(ElementGeometry other)
    {
      if (other == null)
        throw new ArgumentNullException(nameof(other), "The provided instance cannot be null.");

      ElementMark = other.ElementMark;
      ElementMarkGuid = other.ElementMarkGuid;
      ElementType = other.ElementType;
      ElementTransformation = other.ElementTransformation;
    }

    #endregion

    #region Properties

    public string ElementMark { get; set; }

    public Guid ElementMarkGuid { get; set; }

    public ElementType ElementType { get; set; }

    public ElementTransformation ElementTransformation { get; set; }

    #endregion
  }
}
