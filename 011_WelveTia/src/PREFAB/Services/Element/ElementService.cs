/*
 * Answers questions about structural elements by resolving each element's guid to its mark, which
 * is searched for in several repositories in a fixed order. The mark's type decides whether an
 * element counts as a plane (cover, plate, FEM shell, profiled plate or wall), and that drives
 * material, thickness, geometry and plane queries. Plane collection runs from element planes,
 * deduplicated by the plane manager, through gridline matching to the combined list returned by
 * GetUniquePlanes. Edge and contour queries go through the FEM shell element definition supplied
 * by the joined-mark service. The class keeps no state of its own; every answer is read from the
 * unit of work.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.UnitOfWork;
using Domain.Services.Element;
using Common.InversionOfControl.Base;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Services.Bar.Anchorage;
using Common.Geometry.Common;

namespace PREFAB.Services.Element
{
  public class ElementService : IElementService
  {
    private readonly IUnitOfWork unitOfWork;
    private readonly IElementJoinedMarkService elementJoinedMarkService;
    private readonly IPlaneManager planeManager;

    public ElementService(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService, IPlaneManager planeManager)
    {
      this.unitOfWork = unitOfWork;
      this.elementJoinedMarkService = elementJoinedMarkService;
      this.planeManager = planeManager;
    }

    /// <summary>
    /// Classification comes from the mark's Type, so an element whose mark is in none of the
    /// repositories fails here, because GetElementMark returns null.
    /// </summary>
    public bool IsPlane(System.Guid elementGuid)
    {
      ElementType type = GetElementType(elementGuid);
      return type == ElementType.Cover || type == ElementType.Plate ||
             type == ElementType.FictitiousShell || type == ElementType.ProfiledPlate
              || type == ElementType.Wall;
    }

    public IGeometry GetGeometry(IElement element)
    {
      // Plane elements have a mark that is cast to ICoverMark to reach its geometry; every other
      // element gets null.
      return IsPlane(element.Guid) ? ((ICoverMark)GetElementMark(element.Guid)).Geometry : null;
    }

    public IMaterial GetMaterial(System.Guid elementGuid)
    {
      IElementMark elementMark = GetElementMark(elementGuid);

      // Marks that are planes but not physical planes have no material, so null is returned before
      // any cast is tried.
      if (!elementMark.IsPhysicalPlane() && elementMark.IsPlane())
        return null;

      bool isShell = GetElementMark(elementGuid).IsPhysicalPlane();
      bool isBar = GetElementMark(elementGuid).IsPhysicalBar();

      // A physical plane's mark is treated as an ISlabMark, and its Material guid is looked up
      // directly.
      if (isShell)
      {
        ISlabMark slabMark = (ISlabMark)GetElementMark(elementGuid);

        return unitOfWork.MaterialRepository.Get(slabMark.Material);
      }

      if (isBar)
      {
        IBarMark barMark = (IBarMark)GetElementMark(elementGuid);
        // Bars take the first material listed for their start section; First throws if that
        // section lists no material.
        System.Guid materialGuid = unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(barMark.StartSection).First();

        return unitOfWork.MaterialRepository.Get(materialGuid);
      }

      return null;
    }

    public double GetShellThickness(System.Guid elementGuid)
    {
      // Thickness is read only from physical planes; any other element reports 0.
      if (!GetElementMark(elementGuid).IsPhysicalPlane())
        return 0;

      return ((IThicknessMark)GetElementMark(elementGuid)).Thickness;
    }

    public void SetStoreyForElementsWithNone()
    {
      // A default storey is created first, so the elevation lookup below has at least one storey
      // to choose from.
      unitOfWork.StoreyRepository.CreateDefaultIfNoneExist();

      var elements = unitOfWork.ElementRepository.GetAll();
      foreach (IElement element in elements)
      {
        // Only elements with no storey and with a placement are changed; elements that already
        // have a storey keep it.
        if (element.Storey == System.Guid.Empty && element.Placement != null)
        {
          IElementMark elementMark = GetElementMark(element.Guid);
          // The highest elevation of the element is rounded to 4 decimals before the storey
          // lookup, so tiny floating differences map to the same storey.
          element.Storey = unitOfWork.StoreyRepository.FindStoreyFromElevationHeight(System.Math.Round(elementMark.MaximumElevationHeight(element), 4));
        }
      }
    }

    public void FixGridlines()
    {
      // Gridlines are compared only with the deduplicated planes of printed physical plane
      // elements.
      List<Plane> planes = GetUniquePlanesToPrintWithPhysicalElements().ToList();

      foreach (IGridLine gridLine in unitOfWork.GridLineRepository.GetAll())
      {
        Plane gridLinePlane = gridLine.GetPlane();
        // A gridline whose plane already matches one of these planes under the precision-15
        // comparison is left as it is.
        if (planes.Any(x => x.Equals(gridLinePlane, 15)))
          continue;

        List<Plane> sharePlanesInXYPosition = planes.Where(x => x.Equals(gridLinePlane, 4)).ToList();

        if (!sharePlanesInXYPosition.Any())
          continue;

        // Among the candidates that match under the precision-4 comparison, the plane whose normal
        // is closest to parallel with the gridline plane's normal is taken; for example, absolute
        // dot products of 0.99 and 0.5 select the first plane.
        Plane plane = sharePlanesInXYPosition.OrderByDescending(x => System.Math.Abs(x.NormalVector3D.DotProduct(gridLinePlane.NormalVector3D))).FirstOrDefault();


        if (plane != null)
        {
          // Lines run from each gridline endpoint at z = 0 along the gridline plane's normal and
          // are intersected with the chosen plane, and the X and Y of each intersection become the
          // new endpoints.
          Line3D line1 = Line3D.NewLine().StartPoint(gridLine.StartPoint.X,
                gridLine.StartPoint.Y,
                0).Direction(gridLinePlane.NormalVector3D);

          Line3D line2 = Line3D.NewLine().StartPoint(gridLine.EndPoint.X,
                gridLine.EndPoint.Y,
                0).Direction(gridLinePlane.NormalVector3D);

          Point3D point1 = plane.GetIntersectionPoint(line1, 4);
          Point3D point2 = plane.GetIntersectionPoint(line2, 4);

          gridLine.StartPoint = new Point2D(point1.X, point1.Y);
          gridLine.EndPoint = new Point2D(point2.X, point2.Y);
        }
      }
    }

    public ICoverMark GetCoverMarkFromMark(System.Guid markGuid)
    {
      // An empty guid returns null without logging; any other guid that is not found logs an
      // error.
      if (markGuid == System.Guid.Empty)
        return null;

      // Repositories are searched in the order cover, FEM shell, slab, panel, and the first match
      // wins, so a guid found in several of them resolves to the earliest.
      ICoverMark coverMark = unitOfWork.CoverRepository.Get(markGuid);
      if (coverMark != null)
        return coverMark;

      IFictitiousShellMark fictitiousShellMark = unitOfWork.FictitiousShellRepository.Get(markGuid);
      if (fictitiousShellMark != null)
        return fictitiousShellMark;

      ISlabMark slabMark = unitOfWork.SlabRepository.Get(markGuid);
      if (slabMark != null)
        return slabMark;

      IPanelMark panelMark = unitOfWork.PanelRepository.Get(markGuid);
      if (panelMark != null)
        return panelMark;

      IoC.Logger.Error("Cover not found");
      return null;
    }

    public ICoverMark GetCoverMarkFromGuid(System.Guid elementGuid)
    {
      IElement element = unitOfWork.ElementRepository.Get(elementGuid);
      if (element == null)
      {
        // A missing element yields an empty CoverMark rather than null, so callers can still read
        // its Type.
        return new CoverMark();
      }

      return GetCoverMarkFromMark(element.MarkGuid);
    }

    public IElementMark GetElementMark(System.Guid elementGuid)
    {
      IElement element = unitOfWork.ElementRepository.Get(elementGuid);
      if (element != null)
      {
        // The mark guid is searched in the order cover, FEM shell, slab, panel, bar, FEM bar, and
        // the first repository that holds it decides the mark returned.
        ICoverMark  coverMark  = unitOfWork.CoverRepository.Get(element.MarkGuid);
        if (coverMark != null)
          return coverMark;

        IFictitiousShellMark fictitiousShellMark = unitOfWork.FictitiousShellRepository.Get(element.MarkGuid);
        if (fictitiousShellMark != null)
          return fictitiousShellMark;

        ISlabMark slabMark = unitOfWork.SlabRepository.Get(element.MarkGuid);
        if (slabMark != null)
          return slabMark;

        IPanelMark panelMark = unitOfWork.PanelRepository.Get(element.MarkGuid);
        if (panelMark != null)
          return panelMark;

        IBarMark barMark = unitOfWork.BarRepository.Get(element.MarkGuid);
        if (barMark != null)
          return barMark;

        IFictitiousBarMark fictitiousBarMark = unitOfWork.FictitiousBarRepository.Get(element.MarkGuid);
        if (fictitiousBarMark != null)
          return fictitiousBarMark;
      }
      else
        IoC.Logger.Error("Empty element guid found");

      // Null is returned both when the element does not exist and when its mark guid is in none of
      // the six repositories; only the first case is logged.
      return null;
    }

    public IEnumerable<IElementMark> GetElementMarks(IEnumerable<System.Guid> elementGuids)
    {
      // The result is materialized, so each element is resolved exactly once and null entries keep
      // their position.
      return elementGuids.Select(GetElementMark).ToList();
    }

    public bool AnyElementsOnPlane(Plane plane)
    {
      return GetElementsOnPlane(plane).Any();
    }

    public bool AnyElementsOnPlane(Plane plane, IEnumerable<IElement> elements)
    {
      return GetElementsOnPlane(plane, elements).Any();
    }

    public ElementType GetElementType(System.Guid elementGuid)
    {
        return GetElementMark(elementGuid).Type;
    }


    public IEnumerable<IElement> GetElementsOnPlane(Plane plane)
    {
      return GetElementsOnPlane(plane, unitOfWork.ElementRepository.GetAll());
    }

    public IEnumerable<IElement> GetElementsOnPlane(Plane plane, IEnumerable<IElement> elements)
    {
      List<IElement> returnElements = new ();

      foreach (var element in elements)
      {
        // Plane elements match only when their own plane equals the given plane.
        if (IsPlane(element.Guid))
        {
          if (plane.Equals(element.GetPlane()))
          {
            returnElements.Add(element);
          }
          continue;
        }
        // Non-plane elements match when their placement and the left vector of their orientation
        // lie on the plane, using the precision-6 check.
        if (plane.IsOnPlane(element.Placement, element.Quaternion.GetLeftVector(), 6))
        {
          returnElements.Add(element);
        }
      }

      return returnElements;
    }

    public ISlabMark GetPhysicalShellMarks(System.Guid elementGuid)
    {
      // Throws if no element exists for the guid; the mark is looked for as a slab first, then as
      // a panel, and null is returned if neither holds it.
      var markGuid = unitOfWork.ElementRepository.Get(elementGuid).MarkGuid;
      ISlabMark slab = unitOfWork.SlabRepository.Get(markGuid);

      if (slab != null)
        return slab;

      return unitOfWork.PanelRepository.Get(markGuid);
    }

    public IEnumerable<Plane> GetUniquePlanes()
    {
      // Only vertical planes of printed physical elements are kept here.
      List<Plane> slabAndPanelsPlane = GetUniquePlanesToPrintWithPhysicalElements().Where(plane => plane.IsVerticalPlane()).ToList();

      IEnumerable<System.Guid> rebarTrussIEnumerable = elementJoinedMarkService.GetRebarTrussElements().Select(x => x.Truss.Element.Guid);
      // Rebar truss elements are left out, so a gridline that only trusses lie on does not count
      // as occupied.
      IEnumerable<IElement> elementsExceptAnchorages = unitOfWork.ElementRepository.Except(rebarTrussIEnumerable);

      // Gridline planes keep the name order of the gridlines and are kept only when some remaining
      // element lies on them.
      List<Plane> gridLinePlanes = unitOfWork.GridLineRepository.GetAllGridLinesOrderedByName()
        .Select(gridLine => gridLine.GetPlane()).Where(plane => AnyElementsOnPlane(plane, elementsExceptAnchorages)).ToList();


      // Element planes that match a gridline plane under the precision-9 comparison are dropped,
      // and the rest are appended after the gridline planes.
      List<Plane> uniqueToGridAndPanelPlanes = slabAndPanelsPlane
        .Where(plane => !gridLinePlanes.Any(x => x.Equals(plane, 9))).ToList();
      gridLinePlanes.AddRange(uniqueToGridAndPanelPlanes);

      return gridLinePlanes;
    }

    public IEnumerable<Plane> GetUniquePlanesWithPhysicalElements()
    {
      // Element planes can repeat, one per element, so duplicates are merged by the plane manager
      // with precision 8.
      return planeManager.GetUniquePlanes(GetPhysicalPlanes(), 8);
    }

    public IEnumerable<Plane> GetUniquePlanesToPrintWithPhysicalElements()
    {
      return planeManager.GetUniquePlanes(GetPhysicalPlanesToPrint(), 8);
    }

    public IEnumerable<Plane> GetUniqueHorizontalPlanes()
    {
      // Filters the combined gridline and element planes from GetUniquePlanes.
      return planeManager.GetHorizontalPlanes(GetUniquePlanes());
    }

    public IEnumerable<Plane> GetUniqueVerticalPlanes()
    {
      return planeManager.GetVerticalPlanes(GetUniquePlanes());
    }

    public IGeometry GetGeometry(IElement element, int edgeConnectionIndex)
    {
      // This and the following edge queries delegate to the mark of the element's FEM shell
      // definition; only GetNumberOfEdgeConnections checks that definition for null.
      return elementJoinedMarkService.GetFEMShellElement(element.Guid).Mark
        .GetGeometry(edgeConnectionIndex);
    }

    public IGeometry GetGeometry(IElement element, IEdge edge)
    {
      return elementJoinedMarkService.GetFEMShellElement(element.Guid).Mark.GetGeometry(edge);
    }

    public int GetEdgeConnectionLineIndex(IElement element, IEdge edge)
    {
      return elementJoinedMarkService.GetFEMShellElement(element.Guid).Mark.GetEdgeConnectionLineIndex(edge);
    }

    public IContour GetContour(IElement element, int edgeConnectionLineIndex)
    {
      return elementJoinedMarkService.GetFEMShellElement(element.Guid).Mark.GetContour(edgeConnectionLineIndex);
    }

    public IEdge GetEdge(IElement element, int edgeConnectionLineIndex)
    {
      return elementJoinedMarkService.GetFEMShellElement(element.Guid).Mark.GetEdge(edgeConnectionLineIndex);
    }

    public IEnumerable<IGeometry> GetGeometries(IElement element)
    {
      return elementJoinedMarkService.GetFEMShellElement(element.Guid).Mark.GetGeometries();
    }


    public IEnumerable<IEdge> GetAllEdges(IElement element)
    {
      return elementJoinedMarkService.GetFEMShellElement(element.Guid).Mark.GetAllEdges();
    }

    public IEnumerable<IEdge> GetEdgeWithEdgeConnections(IElement element)
    {
      return elementJoinedMarkService.GetFEMShellElement(element.Guid).Mark.GetAllEdgesWithEdgeConnection();
    }

    public int GetNumberOfEdgeConnections(IElement element)
    {
      IElementDefinition<ICoverMark> shell  = elementJoinedMarkService.GetFEMShellElement(element.Guid);
      if (shell == null)
        return 0;

      return shell.Mark.GetNumberOfEdgeConnections();
    }

    public bool IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(IElement element, Point2D point)
    {
      // True when any geometry of the FEM shell reports the point as on an edge with an edge
      // connection or not in a joined point.
      return elementJoinedMarkService.GetFEMShellElement(element.Guid).Mark.GetGeometries()
        .Any(geometry => geometry.IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(point));
    }

    public ICoverMark GetFEMShellMark(System.Guid elementGuid)
    {
      // GetCoverMarkFromGuid returns an empty CoverMark for missing elements, so Type can be read
      // here; the mark is passed on only when its type is FictitiousShell.
      ICoverMark mark = GetCoverMarkFromGuid(elementGuid);

      // Returns the mark only when it is an FEM shell.
      return mark.Type == ElementType.FictitiousShell ? mark : null;
    }

    private IEnumerable<Plane> GetPhysicalPlanes()
    {
      var physicalPlanes = new List<Plane>();
      // FEM shell elements are excluded, so only physical plane elements contribute their planes,
      // one entry per element.
      foreach (var element in unitOfWork.ElementRepository.GetAll().Where(
        x => GetElementType(x.Guid) != ElementType.FictitiousShell))
      {
        if (IsPlane(element.Guid))
        {
          physicalPlanes.Add(element.GetPlane());
        }
      }

      return physicalPlanes;
    }

    private IEnumerable<Plane> GetPhysicalPlanesToPrint()
    {
      var physicalPlanes = new List<Plane>();
      // Same as GetPhysicalPlanes, but restricted further to elements whose IsElementPrinted flag
      // is set.
      foreach (var element in unitOfWork.ElementRepository.GetAll().Where(
        x => x.IsElementPrinted && GetElementType(x.Guid) != ElementType.FictitiousShell))
      {
        if (IsPlane(element.Guid))
        {
          physicalPlanes.Add(element.GetPlane());
        }
      }

      return physicalPlanes;
    }
  }
}
