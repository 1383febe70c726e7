/*
 * Records a working location on a shared BuildingSelector and fills that selector's element lists,
 * anchorages, bounding boxes, loads and edge results for it. The location can be a plane, a
 * storey, a grid line or one shell. Plane, Storey and GridLine only store the choice and raise two
 * flags. SetLocation reads the flags through SelectPlane and then SelectStorey, and each clears
 * its own flag. SelectShell instead narrows everything to one shell and the bars that cross it.
 * Order matters in both paths: element lists first, then anchorages, then bounding boxes, then
 * loads, because each later step reads what the earlier ones wrote to the selector.
 */
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.InversionOfControl.FluentAPI;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Bar;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.UnitOfWork;
using WelveTia.Converters.FEMDesignResults.FixEquilibrium;
using WelveTia.Services.Location.Storey;
using WelveTia.Services.Loads.Builder;
using WelveTia.Services.Shell;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelveTia.Services.Location
{
    /// <summary>
    /// Holds no element data of its own: every list, box and load lives on the BuildingSelector
    /// passed to the constructor, and only the two change flags are kept here between calls.
    /// </summary>
    public class SetLocationBuilder : Domain.Services.Selector.Location.ISetLocationBuilder, IFluentInterface
    {
        /* ---------- Standard methoden ---------- */
        private readonly BuildingSelector _buildingSelector;
        /// <summary>
        /// Set when the plane, the grid line or the storey selection changes. SelectPlane checks
        /// and clears it; while it is set, the next SetLocation reloads every element list from the
        /// joined-mark service.
        /// </summary>
        private bool _planeChanged;
        /// <summary>
        /// Set only when a different, non-empty storey guid is chosen, and cleared by SelectStorey
        /// after filtering. While it is set, SelectPlane skips the anchorage step, leaving it to
        /// SelectStorey to run after the storey filter.
        /// </summary>
        private bool _storeyChanged;
        public SetLocationBuilder(BuildingSelector buildingSelector)
        {
            _buildingSelector = buildingSelector;
        }
        /// <summary>
        /// Always stores the plane, but flags a reload only when it differs from the current one,
        /// so reselecting the same plane keeps the cached element lists.
        /// </summary>
        public Domain.Services.Selector.Location.ISetLocationBuilder Plane(Plane planeInput)
        {
            if (_buildingSelector.LocationObject.Plane != planeInput)
                _planeChanged = true;
            _buildingSelector.LocationObject.Plane = planeInput;
            // A normal parallel to global Z (tolerance argument 6) resets the quaternion to
            // identity, so a horizontal plane uses unrotated coordinates. When the plane flag is
            // set, SelectPlane later overwrites the quaternion from the first FEM shell or from
            // the plane.
            if (planeInput.NormalVector3D.IsParallel(new Point3D(0, 0, 1), 6))
                _buildingSelector.LocationObject.Quaternion = Quaternion.NewQuaternion().Identity();
            return this;
        }
        /// <summary>
        /// Choosing the guid that is already stored raises no flags, so SetLocation does neither
        /// the plane reload nor the storey filter.
        /// </summary>
        public Domain.Services.Selector.Location.ISetLocationBuilder Storey(Guid storeyGuidInput)
        {
            if (_buildingSelector.LocationObject.StoreyGuid != storeyGuidInput)
            {
                // Selecting Guid.Empty stores the empty guid and returns early. Only a plane
                // reselection is flagged, which reloads every element without
                // a storey filter.
                if (storeyGuidInput == Guid.Empty)
                {
                    _planeChanged = true;
                    _buildingSelector.LocationObject.StoreyGuid = storeyGuidInput;
                    return this;
                }
                // A new, non-empty storey raises both flags: SelectPlane first rebuilds the full
                // lists for the plane, and SelectStorey then narrows them to this storey.
                _planeChanged = true;
                _storeyChanged = true;
            }
            _buildingSelector.LocationObject.StoreyGuid = storeyGuidInput;
            return this;
        }
        /// <summary>
        /// Clears the selector and hands it to StoreyPlaneSelector, resolved from IoC. This
        /// builder's flags are left untouched, and the return type is the selector rather than this
        /// builder, so the fluent chain ends here.
        /// </summary>
        public Domain.Services.Selector.IBuildingSelector StoreyHorizontalPlane(Guid storeyGuid)
        {
            _buildingSelector.Clear();
            return IoC.Get<StoreyPlaneSelector>().SelectStorey(storeyGuid, _buildingSelector);
        }
        /// <summary>
        /// Derives the plane from the grid line in the repository. The null check comes before
        /// Equals, so a first selection with no plane yet still flags a reload. Unlike Plane, this
        /// does not reset the quaternion.
        /// </summary>
        public Domain.Services.Selector.Location.ISetLocationBuilder GridLine(Guid gridLineGuid)
        {
            var plane = _buildingSelector.UnitOfWork.GridLineRepository.Get(gridLineGuid).GetPlane();
            if (_buildingSelector.LocationObject.Plane is null || !_buildingSelector.LocationObject.Plane.Equals(plane))
                _planeChanged = true;
            _buildingSelector.LocationObject.Plane = plane;
            return this;
        }
        /// <summary>
        /// Narrows the selection to one shell, the bars it crosses and the loads and edge results
        /// that touch it. This path does not read or clear the change flags.
        /// </summary>
        public Domain.Services.Selector.IBuildingSelector SelectShell(Guid shellGuid)
        {
            // Gives the selector a fresh load builder bound to the same unit of work before any
            // loads are read.
            _buildingSelector.Loads.Set = new SetLoadBuilder(_buildingSelector, _buildingSelector.UnitOfWork);

            // The guid is looked up in the slab, panel and fictitious-shell lists separately; any
            // of these lookups can return null.
            var slabMark = _buildingSelector.ElementJoinedMarkService.GetSlabElements().FirstOrDefault(x => x.Element.Guid == shellGuid);
            var panelMark = _buildingSelector.ElementJoinedMarkService.GetPanelElements().FirstOrDefault(x => x.Element.Guid == shellGuid);
            var fictitiousShellMark = _buildingSelector.ElementJoinedMarkService.GetFictitiousShellElements().FirstOrDefault(x => x.Element.Guid == shellGuid);

            // All four shell lists are replaced with empty lists, so after this only the matching
            // shell remains, in the list that fits its mark type.
            _buildingSelector.ElementsObject.Walls = new List<IElementDefinition<ISlabMark>>();
            _buildingSelector.ElementsObject.Plates = new List<IElementDefinition<ISlabMark>>();
            _buildingSelector.ElementsObject.ProfiledPlates = new List<IElementDefinition<IPanelMark>>();
            _buildingSelector.ElementsObject.FictitiousShells = new List<IElementDefinition<IFictitiousShellMark>>();

            if (slabMark != null && slabMark.Mark.Type == ElementType.Wall)
            {
                _buildingSelector.ElementsObject.Walls.Add(slabMark);
            }
            if (slabMark != null && slabMark.Mark.Type == ElementType.Plate)
            {
                _buildingSelector.ElementsObject.Plates.Add(slabMark);
            }
            if (panelMark != null && panelMark.Mark.Type == ElementType.ProfiledPlate)
            {
                _buildingSelector.ElementsObject.ProfiledPlates.Add(panelMark);
            }
            if (fictitiousShellMark != null && fictitiousShellMark.Mark.Type == ElementType.FictitiousShell)
            {
                _buildingSelector.ElementsObject.FictitiousShells.Add(fictitiousShellMark);
            }

            // Precondition: First throws when GetFEMMarks yields nothing, so shellGuid must name
            // an element that one of the checks above added.
            _buildingSelector.LocationObject.Quaternion = _buildingSelector.Shells().GetFEMMarks().First().Element.Quaternion;
            _buildingSelector.LocationObject.Plane = _buildingSelector.Shells().GetFEMMarks().First().GetPlane();

            var shell = _buildingSelector.Shells().GetFEMMarks().First();
            // A bar is kept when its segment, taken from bar-local into global coordinates with
            // the element's quaternion and placement, crosses the shell within the shell's plane.
            var barMarks = _buildingSelector.ElementJoinedMarkService.GetPhysicalBarElements()
                .Where(x => shell.IsLineIntersectingInPlane(x.Mark.GetLineSegment()
                    .TransformLocalToGlobal(x.Element.Quaternion, x.Element.Placement))).ToList();

            var fictitiousBarMarks = _buildingSelector.ElementJoinedMarkService.GetFictitiousBarElements()
                .Where(x => shell.IsLineIntersectingInPlane(x.Mark.GetLineSegment()
                    .TransformLocalToGlobal(x.Element.Quaternion, x.Element.Placement))).ToList();

            // Bars are split by mark type, and beams, columns and trusses are then narrowed to
            // those on the location plane. Fictitious bars are kept without that plane filter.
            _buildingSelector.ElementsObject.Beams = barMarks.Where(x => x.Mark.Type == ElementType.Beam).ToList();
            _buildingSelector.ElementsObject.Columns = barMarks.Where(x => x.Mark.Type == ElementType.Column).ToList();
            _buildingSelector.ElementsObject.Trusses = barMarks.Where(x => x.Mark.Type == ElementType.Truss).ToList();
            _buildingSelector.ElementsObject.Beams = _buildingSelector.ElementJoinedMarkService.GetElementsOnPlane(_buildingSelector.LocationObject.Plane, _buildingSelector.ElementsObject.Beams).ToList();
            _buildingSelector.ElementsObject.Columns = _buildingSelector.ElementJoinedMarkService.GetElementsOnPlane(_buildingSelector.LocationObject.Plane, _buildingSelector.ElementsObject.Columns).ToList();
            _buildingSelector.ElementsObject.Trusses = _buildingSelector.ElementJoinedMarkService.GetElementsOnPlane(_buildingSelector.LocationObject.Plane, _buildingSelector.ElementsObject.Trusses).ToList();
            _buildingSelector.ElementsObject.FictitiousBars = fictitiousBarMarks;
            // Anchorages are computed from Trusses before the list is emptied, because
            // GetTrussesInsideShells reads ElementsObject.Trusses. Afterwards trusses appear only
            // through their anchorages.
            _buildingSelector.ElementsObject.Anchorage = GetTrussesInsideShells().ToList();
            _buildingSelector.ElementsObject.Trusses = new List<IElementDefinition<IBarMark>>();

            // Boxes are built only after the shell, bar and anchorage lists are in place, since
            // SetPlaneBoundingBox collects them through the selector.
            _buildingSelector.LocationObject.BoundingBox2D = SetPlaneBoundingBox();
            _buildingSelector.LocationObject.BoundingBox3D = ConvertBoundingBox2DTo3D(_buildingSelector.LocationObject.BoundingBox2D);

            _buildingSelector.LocationObject.BoundingBoxExcludingAnchorage2D = SetPlaneBoundingBoxExcludingAnchorage();
            _buildingSelector.LocationObject.BoundingBoxExcludingAnchorage3D = ConvertBoundingBox2DTo3D(_buildingSelector.LocationObject.BoundingBoxExcludingAnchorage2D);

            // Physical bars count as intersecting only with a material, and fictitious bars only
            // without one; both tests use the bar's 3D location against the shell.
            _buildingSelector.ElementsObject.IntersectingBars = _buildingSelector.ElementJoinedMarkService
                .GetPhysicalBarElements().Where(x => x.HasMaterial() && shell
                    .IsIntersectingElement(x.Element.Get3DLocation(x.Mark.GetLineSegment()))).ToList();

            _buildingSelector.ElementsObject.IntersectingFictitiousBars = _buildingSelector.ElementJoinedMarkService
                .GetFictitiousBarElements().Where(x => !x.HasMaterial() && shell
                    .IsIntersectingElement(x.Element.Get3DLocation(x.Mark.GetLineSegment()))).ToList();

            SelectLoads();
            SelectLoads();

            // A deferred query, so each edge with a connection is turned into a 3D segment again
            // for every result that Any checks below.
            var elementEdgeConnectionLineSegments3D = shell.Mark.GetAllEdgesWithEdgeConnection()
                .Select(x => x.GetLineSegment3D(shell));

            // Starts from the edge results of this shell, then adds results from other planes
            // whose segment meets at least one of the shell's connected edges within the default
            // tolerance.
            var loadsOnPlane = _buildingSelector.GetEdgeResults().Where(x => x.GetElement().Element.Guid == _buildingSelector.Shells().GetFEMMarks().First().Element.Guid).ToList();

            var edgeResultsOnOtherPlanes = _buildingSelector.GetEdgeResultsOtherPlanes(shell.GetPlane()).ToList();

            var edgeResultsOnOtherPlanesIntersectingWithShell = edgeResultsOnOtherPlanes
                .Where(result => elementEdgeConnectionLineSegments3D
                    .Any(elementEdgeConnectionLineSegment => elementEdgeConnectionLineSegment
                        .IsIntersecting(result.Get3DLineSegment()).ToleranceDefault()));

            loadsOnPlane.AddRange(edgeResultsOnOtherPlanesIntersectingWithShell);

            var mark = shell.Mark.Geometry;
            var filteredList = new List<DimensionResult3D>();

            // Each candidate is taken into shell-local coordinates, and one with no local segment
            // is skipped. Example: a segment that cuts the shell outline twice gives 2
            // intersections and is kept at once; a segment with one or no intersection is kept
            // only if it meets the outer geometry edges.
            foreach (var result in loadsOnPlane)
            {
                var lineSegment = result.Get3DLineSegment().TransformGlobalToLocal(shell.Element.Quaternion, shell.Element.Placement);
                if (lineSegment is null) { continue; }

                var intersections = mark.GetLineSegmentIntersections(lineSegment);
                if (intersections.Count() > 1) { filteredList.Add(result); continue; }

                if (mark.GetOuterGeometryIntersectingLineSegments(lineSegment).Any()) { filteredList.Add(result); }
            }

            // Replaces any earlier LoadsOnPlane with the filtered results for this shell.
            _buildingSelector.ReactionInformationObject.LoadsOnPlane = filteredList;

            return _buildingSelector;
        }
        /// <summary>
        /// Applies the stored plane and storey, then rebuilds the boxes, the crossing bars and,
        /// optionally, the loads and edge results.
        /// </summary>
        public Domain.Services.Selector.IBuildingSelector SetLocation(bool readLoadsAndReactions = true)
        {
            _buildingSelector.Loads.Set = new SetLoadBuilder(_buildingSelector, _buildingSelector.UnitOfWork);

            // SelectPlane must run before SelectStorey: the storey filter narrows the lists that
            // the plane step has just built.
            SelectPlane();
            SelectStorey();

            _buildingSelector.LocationObject.BoundingBox2D = SetPlaneBoundingBox();
            _buildingSelector.LocationObject.BoundingBox3D = ConvertBoundingBox2DTo3D(_buildingSelector.LocationObject.BoundingBox2D);

            _buildingSelector.LocationObject.BoundingBoxExcludingAnchorage2D = SetPlaneBoundingBoxExcludingAnchorage();
            _buildingSelector.LocationObject.BoundingBoxExcludingAnchorage3D = ConvertBoundingBox2DTo3D(_buildingSelector.LocationObject.BoundingBoxExcludingAnchorage2D);

            // Deep copies seed the lists, so growing them with section boxes below leaves the
            // boxes stored on LocationObject unchanged.
            var boundingBoxesExcludingAnchorages = new List<BoundingBox2D> { _buildingSelector.LocationObject.BoundingBoxExcludingAnchorage2D.DeepCopy() };
            var boundingBoxes = new List<BoundingBox2D> { _buildingSelector.LocationObject.BoundingBox2D.DeepCopy() };

            // A quaternion exists only once a plane or shell set it, so without one no crossing
            // bars are computed and the earlier lists stay.
            if (_buildingSelector.Location.Get.Quaternion() != null)
            {
                var plane = _buildingSelector.Get.Plane();
                var quaternion = _buildingSelector.Location.Get.Quaternion();
                var areaExcludingAnchorages = _buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage();
                // Bars that cross the plane inside the area without anchorages and whose box meets
                // the 3D location box.
                _buildingSelector.ElementsObject.IntersectingBars = _buildingSelector.ElementJoinedMarkService
                    .GetBarsIntersectingPlaneBoundingBox(plane, quaternion, areaExcludingAnchorages)
                    .Where(x => x.IsBoxIntersecting(_buildingSelector.LocationObject.BoundingBox3D)).ToList();
                var unitOfWork = IoC.Get<IUnitOfWork>();
                foreach (var x in _buildingSelector.ElementsObject.IntersectingBars)
                {
                    // Each section part is rotated into the plane's frame and moved to the point
                    // where the bar crosses the plane. Example: a bar with two section parts adds
                    // two 2D boxes, so the view widens to show the cut cross-section.
                    foreach (var sectionPartGuid in unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(x.Mark.StartSection))
                    {
                        var rotatedSection = IoC.Get<IBarService>()
                            .GetRotatedBarIntersectingPlaneSection(sectionPartGuid, x.Mark.PhysicalAlignment.First(), x.Element.Quaternion, quaternion);
                        var point2D = _buildingSelector.Bars().GetBar2DIntersectingPointOnPlane(x);
                        var boundingBox2D = rotatedSection.Geometry.Add(point2D).GetBoundingBox2D();
                        boundingBoxesExcludingAnchorages.Add(boundingBox2D);
                        boundingBoxes.Add(boundingBox2D);
                    }
                }

                _buildingSelector.ElementsObject.IntersectingFictitiousBars = _buildingSelector.ElementJoinedMarkService
                    .GetFictitiousBarsIntersectingPlaneBoundingBox(plane, quaternion, areaExcludingAnchorages)
                    .Where(x => x.IsBoxIntersecting(_buildingSelector.LocationObject.BoundingBox3D)).ToList();
            }

            // Only BoundingBox2D takes the union with the section boxes; the 3D box keeps the
            // value computed before them.
            _buildingSelector.LocationObject.BoundingBox2D = new BoundingBox2D(boundingBoxes);

            // With false, the load lists and LoadsOnPlane keep whatever an earlier call left
            // there.
            if (readLoadsAndReactions)
            {
                SelectLoads();

                var plane = _buildingSelector.Get.Plane();
                // Edge results are reduced to those on the current plane.
                _buildingSelector.ReactionInformationObject.LoadsOnPlane = _buildingSelector.GetEdgeResults().GetOnPlane(plane).ToList();
            }

            return _buildingSelector;
        }
        /* ---------- HJÆLPEmetoder ---------- */
        private BoundingBox3D ConvertBoundingBox2DTo3D(BoundingBox2D boundingBox2D)
        {
            var shellElements = _buildingSelector.Shells().SelectAll().ToList();
            var barElements = _buildingSelector.Bars().GetAllBarsOnPlane().ToList();
            if (!shellElements.Any() && !barElements.Any()) { return new BoundingBox3D(new List<Point3D> { new Point3D(), new Point3D() }); }
            var element = shellElements.Any() ? shellElements.First().Element : barElements.First().Element;
            var localMinimumPoint = element.GetPlacement2D().Subtract(boundingBox2D.MinimumPoint);
            var localMaximumPoint = new Point3D(element.GetPlacement2D().Subtract(boundingBox2D.MaximumPoint)).TransformPoint(element.Quaternion).Subtract(element.Placement);
            var minimumPoint = new Point3D(localMinimumPoint).TransformPoint(element.Quaternion).Subtract(element.Placement);
            return new BoundingBox3D(new List<Point3D> { localMaximumPoint.Scale(-1), minimumPoint.Scale(-1) });
        }
        /// <summary>
        /// Keeps only elements whose storey equals the chosen guid. The list is passed by ref so
        /// the field on ElementsObject itself is replaced; ref works only because those members are
        /// fields, not properties.
        /// </summary>
        private void SelectElementsOnStorey<T>(ref IList<IElementDefinition<T>> elementsToSelectStorey) where T : IElementMark
        {
            elementsToSelectStorey = elementsToSelectStorey.Where(x => x.Element.Storey == _buildingSelector.LocationObject.StoreyGuid).ToList();
        }
        /// <summary>
        /// Shells always count toward the box; bars on the plane and anchorage trusses count only
        /// when a quaternion exists to project them.
        /// </summary>
        private BoundingBox2D SetPlaneBoundingBox()
        {
            var quaternion = _buildingSelector.Location.Get.Quaternion();
            var list = _buildingSelector.Shells().SelectAll().Select(element => element.GetBoundingBox2D(quaternion)).ToList();
            if (quaternion != null)
            {
                list.AddRange(_buildingSelector.Bars().GetAllBarsOnPlane()
                                .Select(element => element.GetBoundingBox2D(quaternion)));
                list.AddRange(_buildingSelector.Bars().GetRebarAnchorage().Select(element => element.Truss.GetBoundingBox2D(quaternion)));
            }
            return new BoundingBox2D(list);
        }
        /// <summary>
        /// Same as SetPlaneBoundingBox but without anchorage trusses, and it asks for bars on the
        /// plane that exclude anchorages.
        /// </summary>
        private BoundingBox2D SetPlaneBoundingBoxExcludingAnchorage()
        {
            var quaternion = _buildingSelector.Location.Get.Quaternion();
            var list = _buildingSelector.Shells().SelectAll().Select(element => element.GetBoundingBox2D(quaternion)).ToList();
            if (quaternion != null)
            {
                list.AddRange(_buildingSelector.Bars().GetAllBarsOnPlaneExcludingAnchorages()
                                .Select(element => element.GetBoundingBox2D(quaternion)));
            }
            return new BoundingBox2D(list);
        }
        /// <summary>
        /// Finds trusses whose two ends sit inside two different shells. Cover-type shells are left
        /// out of the first search; the second search uses every shell on the first shell's plane.
        /// With no non-cover shell, the result is empty.
        /// </summary>
        private IEnumerable<IAnchorage> GetTrussesInsideShells()
        {
            var trussAnchorages = new List<IAnchorage>();

            var shellMarks = _buildingSelector.Shells().SelectAll().Where(x => x.Mark.Type != ElementType.Cover).ToList();
            var firstShellMark = shellMarks.FirstOrDefault();
            if (firstShellMark is null) return trussAnchorages;
            var allShellMarks = IoC.Get<IElementJoinedMarkService>().GetShellElements(firstShellMark.GetPlane()).ToList();

            foreach (var trussMark in _buildingSelector.ElementsObject.Trusses)
            {
                // A new anchorage object is resolved from IoC for each truss before its ends are
                // matched.
                var anchorage = IoC.Get<IAnchorage>();
                var rebarBoundingBox2D = trussMark.GetBoundingBox2D(_buildingSelector.Location.Get.Quaternion());
                var startpoint3D = trussMark.Mark.Edge.Points[0].TransformLocalToGlobal(trussMark.Element.Quaternion, trussMark.Element.Placement);
                var endpoint3D = trussMark.Mark.Edge.Points[1].TransformLocalToGlobal(trussMark.Element.Quaternion, trussMark.Element.Placement);
                anchorage = ConnectAnchorageWithShell(anchorage, startpoint3D, endpoint3D, rebarBoundingBox2D, shellMarks);
                // A truss with neither end inside a shell, or with both ends in the same shell, is
                // not an anchorage and is skipped.
                if (anchorage.StartConnectedElementGuid == Guid.Empty && anchorage.EndConnectedElementGuid == Guid.Empty) { continue; }
                if (anchorage.StartConnectedElementGuid == anchorage.EndConnectedElementGuid) { continue; }
                // With one end found, the search is repeated over all shells on the plane.
                // Example: start inside wall A and end outside every non-cover shell; the second
                // pass may find the end in a cover shell on that plane. That pass can also
                // overwrite the start match.
                if (anchorage.StartConnectedElementGuid == Guid.Empty || anchorage.EndConnectedElementGuid == Guid.Empty)
                    anchorage = ConnectAnchorageWithShell(anchorage, startpoint3D, endpoint3D, rebarBoundingBox2D, allShellMarks);

                anchorage.Truss = trussMark;
                trussAnchorages.Add(anchorage);
            }

            return trussAnchorages;
        }
        /// <summary>
        /// Sets the start or end guid for every shell that holds the point strictly inside, not on
        /// its outer edge. Later shells overwrite earlier matches, so the last matching shell wins,
        /// and guids not matched keep their previous values.
        /// </summary>
        private IAnchorage ConnectAnchorageWithShell(
            IAnchorage rebarAnchorage, Point3D startPoint3D, Point3D endPoint3D,
            BoundingBox2D rebarBoundingBox2D, IEnumerable<IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>> shells)
        {
            foreach (var shell in shells)
            {
                // A cheap 2D box overlap test skips shells that cannot contain either end.
                if (!rebarBoundingBox2D.IsIntersecting(shell.GetBoundingBox2D(_buildingSelector.Location.Get.Quaternion()))) { continue; }

                // Both global end points are taken into the shell's 2D frame with its quaternion
                // and then offset by its 2D placement before the point-in-geometry test.
                var startPoint2D = startPoint3D.TransformToPoint2D(shell.Element.Quaternion).Subtract(shell.Element.GetPlacement2D());
                var endPoint2D = endPoint3D.TransformToPoint2D(shell.Element.Quaternion).Subtract(shell.Element.GetPlacement2D());

                if (shell.Mark.Geometry.PointIsInsideNotOnOuterGeometryEdge(startPoint2D)) { rebarAnchorage.StartConnectedElementGuid = shell.Element.Guid; }
                if (shell.Mark.Geometry.PointIsInsideNotOnOuterGeometryEdge(endPoint2D)) { rebarAnchorage.EndConnectedElementGuid = shell.Element.Guid; }
            }
            return rebarAnchorage;
        }
        /* ---------- Set methoder ---------- */
        private void SelectPlane()
        {
            if (!_planeChanged) { return; }
            _planeChanged = false;
            // Every list is first reloaded unfiltered, so a narrower earlier selection, such as
            // one from SelectShell, does not carry over.
            _buildingSelector.ElementsObject.Covers = _buildingSelector.ElementJoinedMarkService.GetCoverElements().ToList();
            var slabMarks = _buildingSelector.ElementJoinedMarkService.GetSlabElements().ToList();
            _buildingSelector.ElementsObject.Walls = slabMarks.Where(x => x.Mark.Type == ElementType.Wall).ToList();
            _buildingSelector.ElementsObject.Plates = slabMarks.Where(x => x.Mark.Type == ElementType.Plate).ToList();
            _buildingSelector.ElementsObject.ProfiledPlates = _buildingSelector.ElementJoinedMarkService.GetPanelElements().ToList();
            _buildingSelector.ElementsObject.FictitiousShells = _buildingSelector.ElementJoinedMarkService.GetFictitiousShellElements().ToList();
            var barMarks = _buildingSelector.ElementJoinedMarkService.GetPhysicalBarElements().ToList();
            _buildingSelector.ElementsObject.Beams = barMarks.Where(x => x.Mark.Type == ElementType.Beam).ToList();
            _buildingSelector.ElementsObject.Columns = barMarks.Where(x => x.Mark.Type == ElementType.Column).ToList();
            _buildingSelector.ElementsObject.Trusses = barMarks.Where(x => x.Mark.Type == ElementType.Truss).ToList();
            _buildingSelector.ElementsObject.FictitiousBars = _buildingSelector.ElementJoinedMarkService.GetFictitiousBarElements().ToList();
            // With no plane, all elements stay unfiltered. Anchorages are still computed unless a
            // storey filter is pending, in which case SelectStorey computes them.
            if (_buildingSelector.LocationObject.Plane is null)
            {
                if (!_storeyChanged) { _buildingSelector.ElementsObject.Anchorage = GetTrussesInsideShells().ToList(); }
                return;
            }
            var myPlane = _buildingSelector.LocationObject.Plane;
            // Shell lists are narrowed to the plane, with tolerance argument 9, before the
            // quaternion is chosen, so the quaternion comes from a shell on this plane.
            _buildingSelector.ElementsObject.Covers = _buildingSelector.ElementsObject.Covers.GetOnPlane(myPlane, 9).ToList();
            _buildingSelector.ElementsObject.Walls = _buildingSelector.ElementsObject.Walls.GetOnPlane(myPlane, 9).ToList();
            _buildingSelector.ElementsObject.Plates = _buildingSelector.ElementsObject.Plates.GetOnPlane(myPlane, 9).ToList();
            _buildingSelector.ElementsObject.ProfiledPlates = _buildingSelector.ElementsObject.ProfiledPlates.GetOnPlane(myPlane, 9).ToList();
            _buildingSelector.ElementsObject.FictitiousShells = _buildingSelector.ElementsObject.FictitiousShells.GetOnPlane(myPlane, 9).ToList();
            // The first FEM shell's quaternion is deep-copied, so later changes to the location do
            // not alter the shell. Without shells, the plane supplies its simplest quaternion.
            if (_buildingSelector.Shells().GetFEMMarks().Any())
            {
                var shell = _buildingSelector.Shells().GetFEMMarks().First();
                _buildingSelector.LocationObject.Quaternion = shell.Element.Quaternion.DeepCopy();
            }
            else { _buildingSelector.LocationObject.Quaternion = myPlane.GetSimplestQuaternion(); }
            _buildingSelector.ElementsObject.Beams = _buildingSelector.ElementJoinedMarkService.GetElementsOnPlane(_buildingSelector.LocationObject.Plane, _buildingSelector.ElementsObject.Beams).ToList();
            _buildingSelector.ElementsObject.Columns = _buildingSelector.ElementJoinedMarkService.GetElementsOnPlane(_buildingSelector.LocationObject.Plane, _buildingSelector.ElementsObject.Columns).ToList();
            _buildingSelector.ElementsObject.Trusses = _buildingSelector.ElementJoinedMarkService.GetElementsOnPlane(_buildingSelector.LocationObject.Plane, _buildingSelector.ElementsObject.Trusses).ToList();
            _buildingSelector.ElementsObject.FictitiousBars = _buildingSelector.ElementJoinedMarkService.GetElementsOnPlane(_buildingSelector.LocationObject.Plane, _buildingSelector.ElementsObject.FictitiousBars).ToList();
            // Bars are plane-filtered before this, so anchorages are built only from trusses on
            // the plane.
            if (!_storeyChanged) { _buildingSelector.ElementsObject.Anchorage = GetTrussesInsideShells().ToList(); }
        }
        /// <summary>
        /// Without a pending storey, or with the empty storey, only the anchorages are rebuilt from
        /// the current lists.
        /// </summary>
        private void SelectStorey()
        {
            if (!_storeyChanged || _buildingSelector.LocationObject.StoreyGuid == Guid.Empty)
            {
                _buildingSelector.ElementsObject.Anchorage = GetTrussesInsideShells().ToList();
                return;
            }
            _storeyChanged = false;
            SelectElementsOnStorey(ref _buildingSelector.ElementsObject.Walls);
            SelectElementsOnStorey(ref _buildingSelector.ElementsObject.Plates);
            SelectElementsOnStorey(ref _buildingSelector.ElementsObject.ProfiledPlates);
            SelectElementsOnStorey(ref _buildingSelector.ElementsObject.FictitiousShells);
            // Anchorages are computed after the shells are narrowed to the storey but before
            // trusses are, so trusses not yet storey-filtered are matched only against the
            // storey's shells.
            _buildingSelector.ElementsObject.Anchorage = GetTrussesInsideShells().ToList();
            SelectElementsOnStorey(ref _buildingSelector.ElementsObject.Beams);
            SelectElementsOnStorey(ref _buildingSelector.ElementsObject.Columns);
            SelectElementsOnStorey(ref _buildingSelector.ElementsObject.Trusses);
            SelectElementsOnStorey(ref _buildingSelector.ElementsObject.Covers);
            SelectElementsOnStorey(ref _buildingSelector.ElementsObject.FictitiousBars);
        }
        /// <summary>
        /// Replaces the point and line load lists, then appends cover loads assigned to the same
        /// element guids.
        /// </summary>
        private void SelectLoads()
        {
            List<Guid> elementGuids;
            // With no plane, loads come from the first FEM shell alone. A profiled plate
            // contributes the guids of its internal panels instead of its own guid.
            if (_buildingSelector.LocationObject.Plane is null)
            {
                var shell = _buildingSelector.Shells().GetFEMMarks().First();
                var guids = new List<Guid>();
                if (shell.Mark.Type == ElementType.ProfiledPlate)
                { guids.AddRange(shell.CastMark<IPanelMark>().InternalPanels.Select(x => x.Guid)); }
                else
                { guids.Add(shell.Element.Guid); }
                _buildingSelector.LoadInformationObject.PointLoads = new List<IPointLoad>(_buildingSelector.UnitOfWork.PointLoadRepository.GetLoadsAssignedToElements(guids));
                _buildingSelector.LoadInformationObject.LineLoads = new List<ILineLoad3D>(_buildingSelector.UnitOfWork.LineLoadRepository.GetLoadsAssignedToElements(guids));
                foreach (var lineLoad in new List<ILineLoad3D>(_buildingSelector.UnitOfWork.CoverLineLoadRepository.GetLoadsAssignedToElements(guids)))
                {
                    _buildingSelector.LoadInformationObject.LineLoads.Add(lineLoad);
                }
                foreach (var pointLoad in new List<IPointLoad>(_buildingSelector.UnitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElements(guids)))
                {
                    _buildingSelector.LoadInformationObject.PointLoads.Add(pointLoad);
                }
                return;
            }
            // With a plane, the guids are those of every FEM shell except profiled plates, the
            // internal panels of profiled plates, and every bar on the plane.
            var shells = _buildingSelector.Shells().GetFEMMarks().ToList();
            elementGuids = shells.Where(x => x.Mark.Type != ElementType.ProfiledPlate).Select(x => x.Element.Guid).ToList();
            var panelGuids = shells.Where(x => x.Mark.Type == ElementType.ProfiledPlate)
                .Select(x => x.CastMark<IPanelMark>()).SelectMany(x => x.InternalPanels).Select(x => x.Guid).ToList();
            elementGuids.AddRange(panelGuids);
            elementGuids.AddRange(_buildingSelector.Bars().GetAllBarsOnPlane().Select(x => x.Element.Guid));
            _buildingSelector.LoadInformationObject.PointLoads = new List<IPointLoad>(_buildingSelector.UnitOfWork.PointLoadRepository.GetLoadsAssignedToElements(elementGuids));
            _buildingSelector.LoadInformationObject.LineLoads = new List<ILineLoad3D>(_buildingSelector.UnitOfWork.LineLoadRepository.GetLoadsAssignedToElements(elementGuids));

            foreach (var lineLoad in new List<ILineLoad3D>(_buildingSelector.UnitOfWork.CoverLineLoadRepository.GetLoadsAssignedToElements(elementGuids)))
            {
                _buildingSelector.LoadInformationObject.LineLoads.Add(lineLoad);
            }
            foreach (var pointLoad in new List<IPointLoad>(_buildingSelector.UnitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElements(elementGuids)))
            {
                _buildingSelector.LoadInformationObject.PointLoads.Add(pointLoad);
            }
        }
        /// <summary>
        /// Returns false for the empty guid and true when the guid belongs to any selected shell or
        /// bar; shells are checked before bars.
        /// </summary>
        private bool LoadAssignedToElement(Guid elementGuid)
        {
            if (elementGuid == Guid.Empty) { return false; }
            if (_buildingSelector.Shells().SelectAll().Any(x => x.Element.Guid == elementGuid)) { return true; }
            if (_buildingSelector.Bars().SelectAll().Any(x => x.Element.Guid == elementGuid)) { return true; }
            return false;
        }
    }
}
