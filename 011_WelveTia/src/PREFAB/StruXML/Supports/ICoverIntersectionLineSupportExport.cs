/*
 * Builds line supports for one slab, using a shared predefined support group cache and a list of
 * the segments that already exist.
 */
using System.Collections.Generic;
using Common.Geometry;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Support;
using Domain.Services.Element;

namespace PREFAB.StruXML.Supports
{
  public interface ICoverIntersectionLineSupportExport
  {
    List<ILineSupport> GetLineSupports(IElementDefinition<ICoverMark> slab, PredefinedLineSupportGroupCache groupCache,
      List<LineSegment3D> existingSegments);
  }
}
