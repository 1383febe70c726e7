/*
 * Beam record: the shared element fields plus a section guid and a scaled length.
 */
using System;

namespace PribeDex.Eyeshot.ModelBuilderData
{
  public class BeamGeometry : ElementGeometry
  {
    #region Properties

    public Guid Section { get; set; }

    public double Length { get; set; }

    #endregion
  }
}
