/*
 * Named material colour stored as ARGB integers, with alpha defaulting to 255. ToColor throws
 * ArgumentException if any component lies outside 0 to 255.
 */
using System;
using Color = System.Drawing.Color;

namespace PribeDex.Eyeshot.ModelBuilderData
{
  public class MaterialViewPort
  {
    #region Properties

    public Guid Guid { get; set; }
    public string Name { get; set; }
    public int A { get; set; } = 255;
    public int R { get; set; }
    public int G { get; set; }
    public int B { get; set; }

    #endregion

    #region Public methods

    public Color ToColor()
    {
      return Color.FromArgb(A, R, G, B);
    }

    #endregion
  }
}
