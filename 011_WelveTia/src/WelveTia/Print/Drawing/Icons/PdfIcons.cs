/*
 * Holds the full set of icon objects and stores all their drawings in one call. Each icon receives
 * its icon object ready-made through the constructor and is exposed through a get-only property.
 * AddIconAsImagesToPdf calls AddIconToImageLibrary on all 24 icons. Because every GetDefaultIcon
 * reads back a canvas stored under its name reference, AddIconAsImagesToPdf must run before any
 * icon's GetDefaultIcon is used.
 */
using FluentPDF.File;
using PREFAB.Print.Drawing.Icons;
using PREFAB.Print.Drawing.Icons.ElementTypes;
using PREFAB.Print.Drawing.Icons.Loads;
using PREFAB.Print.Drawing.Icons.Location;
using WelveTia.Print.Drawing.Icons.ElementTypes;
using WelveTia.Print.Drawing.Icons.Loads;

namespace WelveTia.Print.Drawing.Icons;

public class PdfIcons {
  /// <summary>
  /// The constructor only keeps references; it draws nothing and stores no images. The parameter
  /// order does not match the assignment order or the registration order in AddIconAsImagesToPdf,
  /// so parameters are matched by name and type only.
  /// </summary>
  public PdfIcons(
    PointLoadIcon pointLoadIcon,
    PointMomentIcon pointMomentIcon,
    LineLoadIcon lineLoadIcon,
    GridLineGridIcon gridLineGridIcon,
    ReactionLoadIcon reactionLoadIcon,
    ActionReactionLoadIcon actionReactionLoadIcon,
    LineMomentLoadIcon lineMomentLoadIcon,
    ShearLoadIcon shearLoadIcon,
    ForcesBottomIcon forcesBottomIcon,
    ForcesTopIcon forcesTopIcon,
    RebarIcon rebarIcon,
    RebarShearIcon rebarShearIcon,
    RebarForceIcon rebarForceIcon,
    BeamIcon beamIcon,
    ColumnIcon columnIcon,
    WallIcon wallIcon,
    DimensionLineIcon dimensionLineIcon,
    GridLineIcon gridLineIcon,
    ElevationLineIcon elevationLineIcon,
    StoreyIcon storeyIcon,
    SpanDirectionIcon spanDirectionIcon,
    LoadArrowTextIcon loadArrowTextIcon,
    TagIcon tagIcon, EdgeConnectionsIcon edgeConnectionsIcon) {
    PointLoad = pointLoadIcon;
    PointMomentIcon = pointMomentIcon;
    LineLoadIcon = lineLoadIcon;
    GridLineGridIcon = gridLineGridIcon;
    ReactionLoadIcon = reactionLoadIcon;
    ActionReactionLoadIcon = actionReactionLoadIcon;
    LineMomentLoadIcon = lineMomentLoadIcon;
    ShearLoadIcon = shearLoadIcon;
    ForcesBottomIcon = forcesBottomIcon;
    ForcesTopIcon = forcesTopIcon;
    RebarIcon = rebarIcon;
    RebarShearIcon = rebarShearIcon;
    RebarForceIcon = rebarForceIcon;
    BeamIcon = beamIcon;
    ColumnIcon = columnIcon;
    WallIcon = wallIcon;
    GridLineIcon = gridLineIcon;
    ElevationLineIcon = elevationLineIcon;
    DimensionLineIcon = dimensionLineIcon;
    StoreyIcon = storeyIcon;
    SpanDirectionIcon = spanDirectionIcon;
    LoadArrowTextIcon = loadArrowTextIcon;
    TagIcon = tagIcon;
    EdgeConnectionsIcon = edgeConnectionsIcon;
  }

  /// <summary>
  /// This icon is exposed as PointLoad, without the Icon suffix the other properties carry, so
  /// callers refer to it by that shorter name.
  /// </summary>
  public PointLoadIcon PointLoad { get; }
  public PointMomentIcon PointMomentIcon { get; }
  public LineLoadIcon LineLoadIcon { get; }
  public GridLineGridIcon GridLineGridIcon { get; }
  public ReactionLoadIcon ReactionLoadIcon { get; }
  public ActionReactionLoadIcon ActionReactionLoadIcon { get; }
  public LineMomentLoadIcon LineMomentLoadIcon { get;}
  public ShearLoadIcon ShearLoadIcon { get; }
  public ForcesBottomIcon ForcesBottomIcon { get; }
  public ForcesTopIcon ForcesTopIcon { get; }
  public RebarIcon RebarIcon { get; }
  public RebarShearIcon RebarShearIcon { get; }
  public RebarForceIcon RebarForceIcon { get; }
  public BeamIcon BeamIcon { get; }
  public ColumnIcon ColumnIcon { get; }
  public WallIcon WallIcon { get; }
  public DimensionLineIcon DimensionLineIcon { get; }
  public GridLineIcon GridLineIcon { get; }
  public ElevationLineIcon ElevationLineIcon { get; }
  public StoreyIcon StoreyIcon { get; }
  public SpanDirectionIcon SpanDirectionIcon { get; }
  public LoadArrowTextIcon LoadArrowTextIcon { get; }
  public TagIcon TagIcon { get; }
  public EdgeConnectionsIcon EdgeConnectionsIcon { get; }
  
  /// <summary>
  /// This stores each of the 24 icons exactly once. The call order differs from the property order,
  /// but each icon stores under its own name reference. Adding a new icon means adding a
  /// constructor parameter, an assignment, a property and a call here. If the call is left out, the
  /// icon's GetDefaultIcon will look for a canvas that was never stored.
  /// </summary>
  public void AddIconAsImagesToPdf() {
    PointLoad.AddIconToImageLibrary();
    PointMomentIcon.AddIconToImageLibrary();
    LineLoadIcon.AddIconToImageLibrary();
    ReactionLoadIcon.AddIconToImageLibrary();
    ActionReactionLoadIcon.AddIconToImageLibrary();
    LineMomentLoadIcon.AddIconToImageLibrary();
    ShearLoadIcon.AddIconToImageLibrary();
    ForcesBottomIcon.AddIconToImageLibrary();
    ForcesTopIcon.AddIconToImageLibrary();
    DimensionLineIcon.AddIconToImageLibrary();
    GridLineIcon.AddIconToImageLibrary();
    GridLineGridIcon.AddIconToImageLibrary();
    ElevationLineIcon.AddIconToImageLibrary();
    BeamIcon.AddIconToImageLibrary();
    ColumnIcon.AddIconToImageLibrary();
    WallIcon.AddIconToImageLibrary();
    StoreyIcon.AddIconToImageLibrary();
    SpanDirectionIcon.AddIconToImageLibrary();
    LoadArrowTextIcon.AddIconToImageLibrary();
    RebarIcon.AddIconToImageLibrary();
    RebarForceIcon.AddIconToImageLibrary();
    RebarShearIcon.AddIconToImageLibrary();
    TagIcon.AddIconToImageLibrary();
    EdgeConnectionsIcon.AddIconToImageLibrary();
  }
}
