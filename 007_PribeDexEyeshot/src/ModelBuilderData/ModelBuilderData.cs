/*
 * Collects everything the model builder draws: materials by name, walls, slabs, beams, grid lines
 * and floors. Each collection is created empty, so callers can add to it at once. FixNames runs
 * mark de-duplication over the element geometries only.
 */
using System.Collections.Generic;

using PribeDex.Eyeshot.Helpers;

namespace PribeDex.Eyeshot.ModelBuilderData
{
  public class ModelBuilderData
  {
    #region Constructors

    public ModelBuilderData()
    {
      Materials = new Dictionary<string, MaterialViewPort>();
      Walls = new List<ShellGeometry>();
      Slabs = new List<ShellGeometry>();
      Beams = new List<BeamGeometry>();
      GridLines = new List<ModelGridLine>();
      Floors = new List<Floor>();
    }

    #endregion

    #region Properties

    public Dictionary<string, MaterialViewPort> Materials { get; set; }
    public List<ShellGeometry> Walls { get; set; }
    public List<ShellGeometry> Slabs { get; set; }
    public List<BeamGeometry> Beams { get; set; }
    public List<ModelGridLine> GridLines { get; set; }
    public List<Floor> Floors { get; set; }

    #endregion

    #region Public methods

    public void FixNames()
    {
      ElementGeometryNameFix nameFix = new ElementGeometryNameFix();
      nameFix.FixNames(GetAllGeometries());
    }

    #endregion

    #region Internal methods

    /// <summary>
    /// The order here sets the numeric suffixes: a mark shared by a slab, a wall and a beam becomes
    /// ".1", ".2" and ".3" in that order.
    /// </summary>
    internal List<ElementGeometry> GetAllGeometries()
    {
      List<ElementGeometry> allGeometries = new List<ElementGeometry>();
      allGeometries.AddRange(Slabs);
      allGeometries.AddRange(Walls);
      allGeometries.AddRange(Beams);
      return allGeometries;
    }

    #endregion
  }
}
