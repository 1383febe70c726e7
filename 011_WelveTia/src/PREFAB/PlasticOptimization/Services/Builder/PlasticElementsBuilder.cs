/*
 * Assembles the plastic elements for a storey-by-storey plastic optimisation: shells, anchorage
 * trusses, trusses, and temporary edge connections and point supports that stand in for
 * neighbouring elements outside the analysed set. The injected builders do the actual
 * construction, and this class decides which elements reach them. It reads storey order and load
 * combinations from the unit of work, and slab, panel and fictitious shell marks from the
 * joined-mark service. The storey below is always the previous entry in the storey repository
 * list. GetAnchorages appends to the caller's calculatedTrusses list, so reusing one list across
 * storeys builds each anchorage only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Support;
using Domain.Models.Dimension;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Stiffness;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.Support;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.UnitOfWork;
using PREFAB.PlasticOptimization.Connections;
using PREFAB.PlasticOptimization.Elements;
using PREFAB.PlasticOptimization.Services.Builder.Elements;
using WelveTia.Services.Bars.Anchorage;

namespace PREFAB.PlasticOptimization.Services.Builder;

public class PlasticElementsBuilder : IPlasticElementsBuilder
{
  private readonly IUnitOfWork unitOfWork;
  private readonly IElementJoinedMarkService elementJoinedMarkService;
  private readonly PlasticShellBuilder plasticShellBuilder;
  private readonly PlasticAnchorageBuilder anchorageBuilder;
  private readonly PlasticTrussBuilder plasticTrussBuilder;
  /// <summary>
  /// Constructed here rather than injected; builds the temporary line-support and point-support
  /// edge connections used by the fake-connection methods.
  /// </summary>
  private readonly EdgeConnectionLimitService edgeConnectionLimitService;

  public PlasticElementsBuilder(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService,
    PlasticShellBuilder plasticShellBuilder, PlasticAnchorageBuilder anchorageBuilder,
    PlasticTrussBuilder plasticTrussBuilder)
  {
    this.unitOfWork = unitOfWork;
    this.elementJoinedMarkService = elementJoinedMarkService;
    this.plasticShellBuilder = plasticShellBuilder;
    this.anchorageBuilder = anchorageBuilder;
    this.plasticTrussBuilder = plasticTrussBuilder;
    this.edgeConnectionLimitService = new EdgeConnectionLimitService();
  }

  /// <summary>
  /// Returns every shell the shell builder produces, with no selection by storey or GUID.
  /// </summary>
  public IList<PlasticShellElement> GetAllShells()
  {
    return plasticShellBuilder.GetShells();
  }

  public IList<PlasticShellElement> GetShells(IEnumerable<Guid> elements)
  {
    // Collecting the GUIDs into a set collapses duplicates in the input. Slab and panel elements
    // are concatenated because both are defined by ISlabMark and go to the builder as one
    // sequence.
    HashSet<Guid> guids = new HashSet<Guid>(elements);
    IEnumerable<IElementDefinition<ISlabMark>> slabMarks = Enumerable.Concat(elementJoinedMarkService.GetSlabElements(guids), elementJoinedMarkService.GetPanelElements(guids));

    // Null is passed for the PlasticElements context, unlike the storey overload, which passes the
    // full element set.
    return plasticShellBuilder.GetShells(slabMarks, elementJoinedMarkService.GetFictitiousShellElements(guids), null);
  }

  public IList<PlasticAnchorage> GetAllAnchorages()
  {
    return anchorageBuilder.GetTrusses();
  }

  public IList<PlasticTruss> GetAllTrusses()
  {
    return plasticTrussBuilder.GetTrusses();
  }

  /// <summary>
  /// Selects shells the same way as the one-argument overload, from the slab, panel and fictitious
  /// shell elements whose GUIDs are in shellGuids.
  /// </summary>
  public IList<PlasticShellElement> GetShells(IEnumerable<Guid> shellGuids, int elementGuid)
  {
    HashSet<Guid> shellGuidsSet = new HashSet<Guid>(shellGuids);
    IEnumerable<IElementDefinition<ISlabMark>> slabMarks = Enumerable.Concat(elementJoinedMarkService.GetSlabElements(shellGuidsSet), elementJoinedMarkService.GetPanelElements(shellGuidsSet));

    return plasticShellBuilder.GetShells(slabMarks,
      elementJoinedMarkService.GetFictitiousShellElements(shellGuidsSet), null);
  }

  public IList<PlasticShellElement> GetShells(IStorey storey, PlasticElements allPlasticElements)
  {
    // The repository order defines storey order; the storey at index i-1 is treated as the one
    // directly below storey i.
    List<IStorey> allStoreys = unitOfWork.StoreyRepository.GetAll().ToList();
    int storeyIndex = allStoreys.FindIndex(x => x.Guid.Equals(storey.Guid));
    List<PlasticShellElement> plasticShells = new List<PlasticShellElement>();
    // A storey missing from the repository gives index -1; plasticShells then stays empty and the
    // builder is called with no marks.
    if (storeyIndex > -1) // Needed for storey elements
    {
      IStorey? storeyBelow = null;
      // On the bottom storey storeyBelow stays null, so the comparisons with storeyBelow?.Guid
      // below are false. Only connections to this storey or to supports then select shells.
      if (storeyIndex > 0)
      {
        storeyBelow = allStoreys[storeyIndex-1];
      }
      
      // Add non Z support elements that are connected to support elements above or support elements below
      plasticShells = allPlasticElements.GetShellElements()
        .Where(x => x.GetShell().GetStorey().Guid.Equals(storey.Guid))
        .Where(x => x.GetEdges().Any(e => e.ConnectedTo.Any(y => y.GetStoreyGuid().Equals(storey.Guid) || y.GetStoreyGuid().Equals(storeyBelow?.Guid)) || e.ConnectedTo.Count(z => z.IsSupport()) > 0))
        .ToList();
      
      // Add elements without Z connection that are on the level below
      List<PlasticShellElement> addedShells = allPlasticElements.GetShellElements()
        .Where(x => x.GetShell().GetStorey().Guid == storeyBelow?.Guid)
        .Where(x => x.GetEdges().All(e => e.ConnectedTo.Count(z => z.IsSupport()) == 0))
        .Where(x => x.GetEdges().All(e => e.ConnectedTo.All(y => y.GetStoreyGuid().Equals(storey.Guid))))
        .ToList();
      
      // Adds shells from the storey below that have no support on any edge and connect only to
      // elements of this storey, so they hang from this storey. For example, a lower shell whose
      // two edges both touch only this storey's elements is analysed together with this storey.
      plasticShells.AddRange(addedShells);
    }
    
    // Physical-plane shells are cast to slab marks and fictitious shells to fictitious marks; a
    // shell matching neither is not passed to the builder.
    IEnumerable<IElementDefinition<ISlabMark>> slabMarks = plasticShells
      .Where(x => x.GetShell().Mark.IsPhysicalPlane())
      .Select(x => x.GetShell().CastElementDefinition<ISlabMark>());
    IEnumerable<IElementDefinition<IFictitiousShellMark>> fictitiousShellMarks = plasticShells
      .Where(x => x.GetShell().Mark.Type == ElementType.FictitiousShell)
      .Select(x => x.GetShell().CastElementDefinition<IFictitiousShellMark>());

    return plasticShellBuilder.GetShells(slabMarks, fictitiousShellMarks, allPlasticElements);
  }

  public IList<PlasticAnchorage> GetAnchorages(IList<PlasticShellElement> shells,
    PlasticElements allPlasticElements, AnchorageDictionary anchorageDictionary,
    List<PlasticAnchorage> calculatedTrusses)
  {
    // Builds only the anchorages connected to the given shells that no earlier call has built yet.
    // For example, if storey 1 built A and B and storey 2 is connected to B and C, only C is built
    // and appended.
    List<Guid> guids = shells.Select(x => x.GetElementGuid()).ToList();
    AnchorageDictionary anchorages = new AnchorageDictionary(anchorageDictionary.GetConnectedToShells(guids));
    // Removal acts on the subset dictionary created above, using the truss element GUIDs of
    // anchorages already in calculatedTrusses.
    anchorages.RemoveAnchorages(calculatedTrusses.Select(x => x.GetAnchorage().Truss.Element.Guid));
    
    List<PlasticAnchorage> plasticAnchorages = anchorageBuilder.GetTrusses(anchorages.TrussGuids.Values.ToList());
    
    // This append carries the state between calls, so callers must pass the same list for
    // successive storeys.
    calculatedTrusses.AddRange(plasticAnchorages);
    
    return plasticAnchorages;
  }

  /// <summary>
  /// For each shell being analysed, finds edges that touch shells on the storey below and creates a
  /// new line-support edge connection for every line those edges connect to. Results are keyed by
  /// each line's GUID. On the bottom storey, or for a storey missing from the repository, the
  /// dictionary is returned empty.
  /// </summary>
  public Dictionary<Guid, List<EdgeConnectionWithLineIndex>> GetFakeEdgeConnections(
    IList<PlasticShellElement> plasticShellsOnStorey,
    IStorey storey, PlasticElements allPlasticElements)
  {
    Dictionary<Guid, List<EdgeConnectionWithLineIndex>> fakeEdgeConnections = new Dictionary<Guid, List<EdgeConnectionWithLineIndex>>();
    List<IStorey> allStoreys = unitOfWork.StoreyRepository.GetAll().ToList();
    int storeyIndex = allStoreys.FindIndex(x => x.Guid.Equals(storey.Guid));

    // To check for shells that are not supported from below
    IEnumerable<PlasticShellElement> plasticShellsBelowOnlyConnectedToShellsAbove =
      plasticShellsOnStorey.Where(x => x.GetShell().GetStorey().Guid != storey.Guid);

    if (storeyIndex > 0)
    {
      IStorey storeyBelow = allStoreys[storeyIndex - 1];
      // Hanging shells are excluded so they are analysed with this storey rather than treated as
      // supports below it.
      List<PlasticShellElement> plasticShellsBelow = allPlasticElements.GetShellElements()
        .Where(x => x.GetShell().GetStorey().Guid.Equals(storeyBelow.Guid))
        .Where(x => !plasticShellsBelowOnlyConnectedToShellsAbove.Select(y => y.GetShell().Element.Guid).Contains(x.GetElementGuid()))
        .ToList();


      foreach (PlasticShellElement? plasticShell in plasticShellsOnStorey)
      {
        // First() throws if the shell is not present in allPlasticElements.
        List<PlasticLine> connectedPlasticShells = allPlasticElements.GetShellElements()
          .Where(x => x.GetShell().Element.Guid.Equals(plasticShell.GetShell().Element.Guid))
          .First()
          .GetEdges()
          .Where(e => e.ConnectedTo.Any(plasticLine => plasticShellsBelow.Select(s => s.GetShell().Element.Guid).Contains(plasticLine.Guid)))
          .SelectMany(x => x.ConnectedTo.Where(e => e.Guid != storey.Guid)).ToList();

        foreach (PlasticLine plasticLine in connectedPlasticShells)
        {
          Guid plasticShellId = plasticLine.Guid;
          if (!fakeEdgeConnections.ContainsKey(plasticShellId))
          {
            fakeEdgeConnections.Add(plasticShellId, new List<EdgeConnectionWithLineIndex>());
          }
          
          // A new connection is created on each visit, so a line reached through two edges gets
          // two entries in its list.
          IEdgeConnection fakePlasticEdgeConnection = edgeConnectionLimitService.CreateNewLineSupportEdgeConnection(plasticLine, allPlasticElements, storey);
          // Unique ids are one-based while edge indices are zero-based: id 3 gives edge index 2.
          int edgeIndex = plasticLine.GetUniqueId() - 1;
          
          EdgeConnectionWithLineIndex edgeConnectionWithLineIndex = new EdgeConnectionWithLineIndex(fakePlasticEdgeConnection, edgeIndex);
          
          fakeEdgeConnections[plasticShellId].Add(edgeConnectionWithLineIndex);
        }
      }
    }

    return fakeEdgeConnections;
  }

  /// <summary>
  /// Single-shell variant: finds every shell with an edge connected to this shell, then, for this
  /// shell's edges that touch those shells, reuses each connected line's existing EdgeConnection
  /// instead of creating one.
  /// </summary>
  public Dictionary<Guid, List<EdgeConnectionWithLineIndex>> GetFakeEdgeConnections(
    PlasticShellElement plasticShell,
    PlasticElements allPlasticElements)
  {
    Dictionary<Guid, List<EdgeConnectionWithLineIndex>> fakeEdgeConnections = new Dictionary<Guid, List<EdgeConnectionWithLineIndex>>();
    List<PlasticShellElement> connectedPlasticShells = allPlasticElements.GetShellElements()
      .Where(x => x.GetEdges().Any(e => e.ConnectedTo.Any(c => c.Guid == plasticShell.GetShell().Element.Guid)))
      .ToList();
    
    foreach (PlasticLine plasticLine in allPlasticElements.GetShellElements()
               .Where(x => x.GetShell().Element.Guid.Equals(plasticShell.GetShell().Element.Guid))
               .First()
               .GetEdges()
               .Where(e => e.ConnectedTo.Any(plasticLine => connectedPlasticShells.Select(s => s.GetShell().Element.Guid).Contains(plasticLine.Guid)))
               .SelectMany(x => x.ConnectedTo).ToList())
    {
      Guid plasticShellId = plasticLine.Guid;
      if (!fakeEdgeConnections.ContainsKey(plasticShellId))
      {
        fakeEdgeConnections.Add(plasticShellId, new List<EdgeConnectionWithLineIndex>());
      }

      // The null-forgiving operator assumes every connected line already carries an edge
      // connection.
      IEdgeConnection fakePlasticEdgeConnection = plasticLine.EdgeConnection!;
      int edgeIndex = plasticLine.GetUniqueId() - 1;

      EdgeConnectionWithLineIndex edgeConnectionWithLineIndex = new EdgeConnectionWithLineIndex(fakePlasticEdgeConnection, edgeIndex);

      fakeEdgeConnections[plasticShellId].Add(edgeConnectionWithLineIndex);
    }

    return fakeEdgeConnections;
  }

  /// <summary>
  /// For each anchorage not connected at both ends to the given shells, builds a temporary point
  /// support at the end leading away from those shells. The anchorage forces of other anchorages
  /// meeting that point load its edge connection. A support is returned only when the shell at that
  /// far end is found in allPlasticElements.
  /// </summary>
  public List<FakePlasticPointSupport> GetFakePointSupports(IList<IAnchorage> anchoragesOnStorey,
    IList<PlasticShellElement> shells, IStorey storey, PlasticElements allPlasticElements)
  {
    // An empty anchorage list returns a new empty list before any repository or builder work.
    if (!anchoragesOnStorey.Any())
    {
      return new List<FakePlasticPointSupport>();
    }

    List<FakePlasticPointSupport> fakePointSupports = new List<FakePlasticPointSupport>();
    List<Guid> shellGuids = shells.Select(x => x.GetElementGuid()).ToList();

    foreach (IAnchorage rebarTrussElement in anchoragesOnStorey)
    {
      // Only generate fake support if LineSegment is not between two support element

      if (!rebarTrussElement.IsConnectedInBothEnds(shellGuids))
      {
        PointSupport pointSupport = new PointSupport()
        {
          Guid = rebarTrussElement.Truss.Element.Guid,
          Name = "PFPTemp",
          Position = rebarTrussElement.Truss.Mark.Edge.GetLineSegment().Point1.TransformLocalToGlobal(rebarTrussElement.Truss.Element.Quaternion, rebarTrussElement.Truss.Element.Placement),
          Rotation = new Quaternion(1, 0, 0, 0)
        };
        
        Guid fakePlasticPointSupportGuid = Guid.Empty;
        
        IEdgeConnection fakePlasticEdgeConnection;
        PlasticShellElement? connectedPlasticShell = null;
        Point2D? endPoint = null;
        // If the start element is among the analysed shells, the far end is the end element at
        // Point2; otherwise, if the end element is, the far end is the start element at Point1.
        if (shellGuids.Contains(rebarTrussElement.StartConnectedElementGuid))
        {
          connectedPlasticShell = allPlasticElements.GetShellElements().FirstOrDefault(x =>
            x.GetShell().Element.Guid.Equals(rebarTrussElement.EndConnectedElementGuid));
          endPoint = rebarTrussElement.Truss.Mark.Edge.GetLineSegment().Point2;
        }
        else if (shellGuids.Contains(rebarTrussElement.EndConnectedElementGuid))
        {
          connectedPlasticShell = allPlasticElements.GetShellElements().FirstOrDefault(x =>
            x.GetShell().Element.Guid.Equals(rebarTrussElement.StartConnectedElementGuid));
          endPoint = rebarTrussElement.Truss.Mark.Edge.GetLineSegment().Point1;
        }

        // The end point is in the truss's local coordinates and is transformed to global
        // coordinates with the truss element's quaternion and placement.
        pointSupport.Position = endPoint?.TransformLocalToGlobal(rebarTrussElement.Truss.Element.Quaternion,
          rebarTrussElement.Truss.Element.Placement);

        // When the far shell is missing, a standalone connection still collects the forces below
        // but is not added to the result.
        if (connectedPlasticShell == null)
        {
          fakePlasticEdgeConnection = new EdgeConnection() {Name = "TempPFP"};
        }
        else
        {
          fakePlasticEdgeConnection = edgeConnectionLimitService.CreateNewPointSupportEdgeConnection(connectedPlasticShell.GetShell(), allPlasticElements, storey);
          fakePointSupports.Add(new FakePlasticPointSupport(pointSupport, fakePlasticEdgeConnection));
        }

        // Every other anchorage meeting the support position adds its forces to the same
        // connection, so anchorages sharing a node accumulate on one support.
        foreach (IAnchorage anchorage in allPlasticElements.GetAnchorages())
        {
          if (anchorage.Truss.Element.Guid != rebarTrussElement.Truss.Element.Guid &&
              anchorage.IsConnectedToPoint(pointSupport.Position))
          {
            AddToPlasticLimit(fakePlasticEdgeConnection.PlasticLimits, anchorage, pointSupport.Position);
            AddToStiffnesses(fakePlasticEdgeConnection.Stiffnesses, anchorage, pointSupport.Position);
          }
        }
        
        // EdgeType links the point support to its edge connection through that connection's GUID.
        pointSupport.EdgeType = fakePlasticEdgeConnection?.Guid ?? fakePlasticPointSupportGuid;
      }
    }

    return fakePointSupports;
  }

  /**
   * <summary>
   * <para>
   * The function modifies the plastic limits of an existing limit to account for an anchorage truss
   * defined at load combinations. 
   * </para>
   * </summary>
   * <param name="plasticLimits">Plastic Limit that should be modified by Anchorage load</param>
   * <param name="anchorage">Anchorage</param>
   * <param name="supportPoint">Point that defines centre point for support point</param>
   */
  private void AddToPlasticLimit(IPlasticLimits plasticLimits, IAnchorage anchorage, Point3D supportPoint)
  {
    Point3D pT = new Point3D();
    Point3D pC = new Point3D();

    // The Direction argument is whether the support point coincides with the truss placement, i.e.
    // the truss start. The result is negated before use.
    Point3D trussDir = anchorage.Direction(supportPoint.Equals(anchorage.Truss.Element.Placement))
      .Scale(-1);


    double tensionForce = 0;
    double compressionForce = 0;

    // Find the max forces
    foreach (ILoadCombination loadCombination in unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign())
    {
      // Both maxima start at 0, so only positive design forces across the load combinations can
      // raise them.
      tensionForce = Math.Max(tensionForce, anchorage.GetDesignTensionForce(loadCombination.Guid));
      compressionForce = Math.Max(compressionForce, anchorage.GetDesignCompressionForce(loadCombination.Guid));
    }

    pT.Add(trussDir.DeepCopy().Scale(tensionForce));
    pC.Add(trussDir.DeepCopy().Scale(compressionForce));

    // Each component is split into positive and negative parts. For example, a direction (0,0,-1)
    // with tension 10 and compression 4 gives pT=(0,0,-10) and pC=(0,0,-4), so
    // MovingLocalZ.Negative gains 14 and Positive gains 0. Because both vectors share one
    // direction and the forces are non-negative, their components always have the same sign.
    plasticLimits.MovingLocalX.Positive += Math.Max(pT.X, 0) + Math.Max(pC.X, 0);
    plasticLimits.MovingLocalY.Positive += Math.Max(pT.Y, 0) + Math.Max(pC.Y, 0);
    plasticLimits.MovingLocalZ.Positive += Math.Max(pT.Z, 0) + Math.Max(pC.Z, 0);
    plasticLimits.MovingLocalX.Negative += Math.Abs(Math.Min(pT.X, 0)) + Math.Abs(Math.Min(pC.X, 0));
    plasticLimits.MovingLocalY.Negative += Math.Abs(Math.Min(pT.Y, 0)) + Math.Abs(Math.Min(pC.Y, 0));
    plasticLimits.MovingLocalZ.Negative += Math.Abs(Math.Min(pT.Z, 0)) + Math.Abs(Math.Min(pC.Z, 0));
  }

  /**
   * <summary>
   * <para>
   * The function modifies the stiffnesses of an existing limit to account for an anchorage truss
   * defined at load combinations. 
   * </para>
   * </summary>
   * <param name="stiffnesses">Stiffness that should be modified by Anchorage load</param>
   * <param name="anchorage">Anchorage</param>
   * <param name="supportPoint">Point that defines centre point for support point</param>
   */
  private void AddToStiffnesses(IStiffnesses stiffnesses, IAnchorage anchorage, Point3D supportPoint)
  {
    // Uses the same direction and maximum-force arithmetic as AddToPlasticLimit.
    Point3D pT = new Point3D();
    Point3D pC = new Point3D();

    Point3D trussDir = anchorage.Direction(supportPoint.Equals(anchorage.Truss.Element.Placement))
      .Scale(-1);


    double tensionForce = 0;
    double compressionForce = 0;

    // Find the max forces
    foreach (ILoadCombination loadCombination in unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign())
    {
      // Takes maxima over the same load combinations as AddToPlasticLimit, so for a given
      // anchorage and point both methods add identical amounts.
      tensionForce = Math.Max(tensionForce, anchorage.GetDesignTensionForce(loadCombination.Guid));
      compressionForce = Math.Max(compressionForce, anchorage.GetDesignCompressionForce(loadCombination.Guid));
    }

    pT.Add(trussDir.DeepCopy().Scale(tensionForce));
    pC.Add(trussDir.DeepCopy().Scale(compressionForce));

    // The force components are added directly to the stiffness values, positive parts to Positive
    // and magnitudes of negative parts to Negative, exactly as the limits are updated.
    stiffnesses.MovingLocalX.Positive += Math.Max(pT.X, 0) + Math.Max(pC.X, 0);
    stiffnesses.MovingLocalY.Positive += Math.Max(pT.Y, 0) + Math.Max(pC.Y, 0);
    stiffnesses.MovingLocalZ.Positive += Math.Max(pT.Z, 0) + Math.Max(pC.Z, 0);
    stiffnesses.MovingLocalX.Negative += Math.Abs(Math.Min(pT.X, 0)) + Math.Abs(Math.Min(pC.X, 0));
    stiffnesses.MovingLocalY.Negative += Math.Abs(Math.Min(pT.Y, 0)) + Math.Abs(Math.Min(pC.Y, 0));
    stiffnesses.MovingLocalZ.Negative += Math.Abs(Math.Min(pT.Z, 0)) + Math.Abs(Math.Min(pC.Z, 0));
  }
}
