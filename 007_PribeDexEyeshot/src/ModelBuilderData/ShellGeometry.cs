/*
 * Wall or slab record that adds cover geometry, material name and depth; the copy constructor
 * fills only the base fields from another geometry.
 */
using Domain.Models.Dimension.GeometryParts;

namespace PribeDex.Eyeshot.ModelBuilderData
{
  public class ShellGeometry : ElementGeometry
  {
    #region Constructors

    public ShellGeometry()
    {
    }

    public ShellGeometry(ElementGeometry baseGeometry)
      : base(baseGeometry)
    {
    }

    #endregion

    #region Properties

    public IGeometry Geometry { get; set; }

    public string MaterialName { get; set; }

    public double Depth { get; set; }

    #endregion
  }
}
