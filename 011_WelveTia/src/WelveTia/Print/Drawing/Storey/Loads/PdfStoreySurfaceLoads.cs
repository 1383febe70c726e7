/*
 * Draws the horizontal surface loads of the selected storey, or of every storey when none is
 * selected, onto a PDF canvas. It draws them once for each load case or each printed load
 * combination, and once for each of the directions X, Y and Z. Each drawing lies on a layer
 * membership named by the case or combination GUID plus the direction, and is visible only when
 * both the GUID layer and that direction's layer are on. A header either labels the single shared
 * load direction or adds a drop-down that switches the direction layers. Before drawing, loads are
 * cut so that overlaps on the same element become separate pieces, and pieces sharing a plane and
 * an intensity plane are then united. Layer memberships must be created first, because they fill
 * the set of loaded directions that decides which direction layers start hidden, and that set
 * lasts for the whole lifetime of the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Enum;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Domain.Language.Instruction;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.ColorScheme.ColorSchemeLegendBuilder;
using FluentPDF.Enum;
using FluentPDF.File;
using JetBrains.Annotations;
using MoreLinq;
using WelveTia.Print.Drawing.Object;

namespace WelveTia.Print.Drawing.Storey.Loads
{
    public class PdfStoreySurfaceLoads
    {

	    private readonly MechanicsLanguage    mechanicsLanguage;
	    private readonly GeometryLanguage     geometryLanguage;
	    private readonly InstructionLanguage  instructionLanguage;
	    private readonly PdfCanvasGeometry    pdfCanvasGeometry;
	    private readonly IPdfBuilder          pdfBuilder;
	    private readonly IBuildingSelector    buildingSelector;
	    private readonly IUnitOfWork          unitOfWork;
	    /// <summary>
	    /// The fixed order X, Y, Z sets both the order of the drawing loops and the order in which
	    /// the direction layers are created.
	    /// </summary>
	    private readonly List<DirectionEnum>  directions         = new List<DirectionEnum> {DirectionEnum.X, DirectionEnum.Y, DirectionEnum.Z};
	    /// <summary>
	    /// Filled by CreateLayerMemberShip and read by CreateDirectionLayers. It is never cleared,
	    /// so a later Create call on the same instance also sees directions recorded by an earlier
	    /// one.
	    /// </summary>
	    private readonly HashSet<DirectionEnum>  directionsWithLoad = new HashSet<DirectionEnum>();
	    
		public PdfStoreySurfaceLoads(IBuildingSelector buildingSelector  ,
		                             IPdfBuilder       pdfBuilder        ,
		                             IUnitOfWork       unitOfWork        ,
		                             MechanicsLanguage mechanicsLanguage ,
		                             GeometryLanguage  geometryLanguage  ,
		                             InstructionLanguage  instructionLanguage,
		                             PdfCanvasGeometry pdfCanvasGeometry ) {
			this.buildingSelector   = buildingSelector;
			this.pdfBuilder         = pdfBuilder;
			this.unitOfWork         = unitOfWork;
			this.mechanicsLanguage  = mechanicsLanguage;
			this.geometryLanguage   = geometryLanguage;
			this.instructionLanguage= instructionLanguage;
			this.pdfCanvasGeometry  = pdfCanvasGeometry;
		}

        /// <summary>
        /// Draws one set of shapes for each load case and direction, all sharing one colour legend
        /// whose entries come from the fill values set in DrawSurfaceLoads.
        /// </summary>
        public void CreateLoadCases() {
            // With no storey selected every surface load is kept; otherwise only loads whose plane
            // equals the storey plane (exact Equals, no tolerance). Non-horizontal planes are then
            // dropped.
            var shellSurfaceLoads = unitOfWork.SurfaceLoadRepository.GetAll().Where(x => buildingSelector.Location.Get.Storey() == null || buildingSelector.Location.Get.Storey().GetStoreyPlane().Equals(x.GetPlane())).Where(x => x.GetPlane().IsHorizontalPlane()).ToList();

            // Must run before drawing: it records the loaded directions that CreateDirectionLayers
            // uses to choose the visible direction layer, and creates the "{guid}{direction}"
            // memberships the shapes are added to.
            CreateLoadCaseLayerMemberShips(shellSurfaceLoads);
            AddHeader(shellSurfaceLoads);
            // The scheme is named "SurfaceLoad" so that the fills in DrawSurfaceLoads can refer to
            // it by name; Build is deferred to the end of the method so the height can still be
            // changed.
            var legendBuilder = pdfBuilder.ContinueCanvas().AddColorScheme().DefaultColorScheme()
                                          .Name("SurfaceLoad").MaxGradientColors(5).MaxColors(20)
                                          .AddLegend().InsertionPoint().RelativeToCanvas().Offset(2, -2).RectanglePosition(LocationRectangle.RightBottom)
                                          .VerticalAlignment(VerticalAlignment.Bottom)
                                          .Set().Title(mechanicsLanguage.Load.UppercaseFirst() + " [kN/m²]")
                                          .ColorBlocksOpacity(0.5).Return();
            var maxima = new List<double>();

            foreach (var direction in directions) {
                // LoadCasesOnPlane does not filter by horizontal planes, so a case whose only
                // loads are non-horizontal still appears here; it gets an empty list below and is
                // skipped.
                foreach (var loadCase in LoadCasesOnPlane()) {
                    // A load with several non-zero direction components, e.g. (1, 0, 1), is drawn
                    // under both X and Z. DeepCopy keeps the merging in DrawSurfaceLoads from
                    // changing shellSurfaceLoads.
                    var loadCaseLoads = shellSurfaceLoads.Where(x => x.LoadCaseGuid == loadCase.Guid).Where(x => IsInDirection(x.Direction, direction)).Select(x => x.DeepCopy())
                                           .ToList();
                    if (loadCaseLoads.Any()) {
                        // The layer name "{guid}{direction}" matches the membership name built in
                        // CreateLayerMemberShip, so the shapes follow that membership's
                        // visibility.
                        DrawSurfaceLoads(loadCaseLoads, loadCase.Name , $"{loadCase.Guid}{direction}" , direction);
                        // These maxima are used only to count distinct legend values below.
                        maxima.AddRange(loadCaseLoads.Select(x => x.GetMaximum().RoundToDecisive(3)));
                    }
                }
            }

            // More than 20 distinct values is more than the 20 colours allowed by MaxColors, so
            // the legend is given height 10 instead of its default.
            if (maxima.Distinct().Count() > 20) {
                legendBuilder.Set().Height(10);
            }
            legendBuilder.Build();
        }
        /// <summary>
        /// Same flow as CreateLoadCases, but each drawing is the union of all load cases in a
        /// combination, each scaled by its coefficient.
        /// </summary>
        public void CreateLoadCombinations() {
	        var shellSurfaceLoads = unitOfWork.SurfaceLoadRepository.GetAll().Where(x => buildingSelector.Location.Get.Storey() == null || buildingSelector.Location.Get.Storey().GetStoreyPlane().Equals(x.GetPlane())).Where(x => x.GetPlane().IsHorizontalPlane()).ToList();
            CreateCombinationLayerMemberShips(shellSurfaceLoads);
            AddHeader(shellSurfaceLoads);

            var legendBuilder = pdfBuilder.ContinueCanvas().AddColorScheme().DefaultColorScheme()
                                          .Name("SurfaceLoad").MaxGradientColors(5).MaxColors(20)
                                          .AddLegend().InsertionPoint().RelativeToCanvas().Offset(2, -2).RectanglePosition(LocationRectangle.RightBottom)
                                          .VerticalAlignment(VerticalAlignment.Bottom)
                                          .Set().Title(mechanicsLanguage.Load.UppercaseFirst() + " [kN/m²]")
                                          .ColorBlocksOpacity(0.5).Return();
            var maxima = new List<double>();
            foreach (var direction in directions) {
                foreach (var loadCombination in LoadCombinationsOnPlane()) {
                    // Keeps only the entries of the combination whose load case has at least one
                    // load in shellSurfaceLoads; cases without loads on this storey add nothing.
                    var loadCombinationLoadCases = unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombination.Guid).ToList()
                                                             .Where(x => shellSurfaceLoads.Any(s => s.LoadCaseGuid == x.LoadCase));
                    // Each entry gets its own deep copy of the loads, so the scaling below never
                    // reaches shellSurfaceLoads, which is reused for the next combination and
                    // direction.
                    var loadCaseLoadsWithLoadCase = loadCombinationLoadCases.ToDictionary(x => x,
                                                                                          x => shellSurfaceLoads.DeepCopy().Where(s => s.LoadCaseGuid == x.LoadCase).ToList());

                    // Example: a 2 kN/m² load in a case with coefficient 1.35 becomes 2.7 kN/m² in
                    // this combination.
                    loadCaseLoadsWithLoadCase.ForEach(x => x.Value.ForEach(s => s.ScaleForce(x.Key.Coefficient)));
                    var loads = new List<ISurfaceLoad3D>();
                    foreach (var loadCase in loadCaseLoadsWithLoadCase.Keys) {
                        var surfaceLoads = loadCaseLoadsWithLoadCase[loadCase].Where(x => IsInDirection(x.Direction, direction)).ToList();
                        // Merges overlaps inside each load case first; DrawSurfaceLoads merges
                        // again across all cases of the combination.
                        surfaceLoads  = MergeOverlappingSurfaceLoads(surfaceLoads).ToList();
                        loads.AddRange(surfaceLoads);
                    }
                    if (loads.Any()) {
                        DrawSurfaceLoads(loads, loadCombination.Name , $"{loadCombination.Guid}{direction}" , direction);
                        maxima.AddRange(loads.Select(x => x.GetMaximum().RoundToDecisive(3)));
                    }
                }
            }

            if (maxima.Distinct().Count() > 20) {
                legendBuilder.Set().Height(10);
            }
            legendBuilder.Build();
        }

        /// <summary>
        /// Precondition: at least one load. With an empty list, All returns true and First throws
        /// InvalidOperationException.
        /// </summary>
        private void AddHeader(IEnumerable<ISurfaceLoad3D> shellSurfaceLoads) {
	        var loadDirections = shellSurfaceLoads.Select(x => x.Direction).ToList();

	        // Tolerances of 6 are passed to IsParallel and IsOneDirection. When every direction is
	        // parallel to the first one and the first passes IsOneDirection, a fixed label is used
	        // instead of a drop-down.
	        if (loadDirections.All(x => x.IsParallel(loadDirections.First(), 6)) && loadDirections.First().IsOneDirection(6)) {
		        DirectionEnum direction;
		        // Picks the first axis, in the order X, Y, Z, that has a non-zero component; e.g.
		        // directions (0, 0, -1) give Z.
		        if (loadDirections.Any(d=>d.X != 0)) {
			        direction = DirectionEnum.X;
		        }
		        else if (loadDirections.Any(d=>d.Y != 0)) {
			        direction = DirectionEnum.Y;
		        }
		        else {
			        direction = DirectionEnum.Z;
		        }

		        pdfBuilder.ContinueCanvas().AddText().InsertionPoint().RelativeToCanvas().Offset(0,0).RectanglePosition(LocationRectangle.LeftTop)
		                  .Append($"{direction} - {geometryLanguage.Direction.UppercaseFirst()}").Scaling.ExcludeFromGlobalScaling()
		                  .VerticalAlignment(VerticalAlignment.Top).Build();

		        // The Z instruction text is placed to the right of the label just added, using
		        // RelativeToLast.
		        if (loadDirections.Any(x => x.Z != 0)) {
			        pdfBuilder.ContinueCanvas().AddText().InsertionPoint().RelativeToLast().RectanglePosition(LocationRectangle.RightMiddle)
			                  .Append("  (" + instructionLanguage.SurfaceLoadZDirection + ")").Scaling.ExcludeFromGlobalScaling().VerticalAlignment(VerticalAlignment.Top)
			                  .Build();
		        }

		        return;
	        }

	        // The reference "DirectionDropDown" is used later to place the Z instruction text next
	        // to this box.
	        var comboBox = pdfBuilder.ContinueCanvas().AddComboBox().InsertionPoint().RelativeToCanvas().Offset(0, 0).RectanglePosition(LocationRectangle.LeftTop).DropDown()
	                                 .Header(geometryLanguage.Direction.UppercaseFirst()).Scaling.ExcludeFromGlobalScaling().HorizontalAlignment(HorizontalAlignment.Left)
	                                 .VerticalAlignment(VerticalAlignment.Top).SetBuildReference("DirectionDropDown");
	        // Each option turns on its own direction layer and turns off the other two, so only
	        // one direction's memberships stay visible at a time.
	        if (loadDirections.Any(d => d.X != 0)) {
		        comboBox.AddOption($"{DirectionEnum.X} - {geometryLanguage.Direction.UppercaseFirst()}").Action.SetOcgState()
		                .AddOnLayers($"{DirectionEnum.X}Direction")
		                .AddOffLayers(new List<string> {$"{DirectionEnum.Y}Direction", $"{DirectionEnum.Z}Direction"}).Build();
	        }

	        if (loadDirections.Any(d => d.Y != 0)) {
		        comboBox.AddOption($"{DirectionEnum.Y} - {geometryLanguage.Direction.UppercaseFirst()}").Action.SetOcgState()
		                .AddOnLayers($"{DirectionEnum.Y}Direction")
		                .AddOffLayers(new List<string> {$"{DirectionEnum.X}Direction", $"{DirectionEnum.Z}Direction"}).Build();
	        }

	        if (loadDirections.Any(d => d.Z != 0)) {
		        // Z is the default option, which matches CreateDirectionLayers hiding X and Y
		        // whenever Z carries load.
		        comboBox.AddOption($"{DirectionEnum.Z} - {geometryLanguage.Direction.UppercaseFirst()}").SetAsDefault().Action.SetOcgState()
		                .AddOnLayers($"{DirectionEnum.Z}Direction")
		                .AddOffLayers(new List<string> {$"{DirectionEnum.X}Direction", $"{DirectionEnum.Y}Direction"}).Build();

		        // Placed on the Z direction layer, so this text is shown only while the Z option
		        // is active.
		        pdfBuilder.ContinueCanvas().AddText().InsertionPoint().RelativeToBuildReference("DirectionDropDown").Offset(5, 0).RectanglePosition(LocationRectangle.RightMiddle).Append("(" + instructionLanguage.SurfaceLoadZDirection + ")")
		                  .AddToLayer($"{DirectionEnum.Z}Direction").Scaling.ExcludeFromGlobalScaling().VerticalAlignment(VerticalAlignment.Top).Build();
	        }
        }

        /// <summary>
        /// Collects the distinct load case GUIDs that have a non-zero component on each axis and
        /// creates one membership per GUID and axis. A load can add its case to several axes.
        /// </summary>
        private void CreateLoadCaseLayerMemberShips(IEnumerable<ISurfaceLoad3D> surfaceLoads) {
	        // Materialises the sequence once, so the three queries below do not enumerate it
	        // again.
	        surfaceLoads = surfaceLoads.ToList();
            var XLoadCaseGuids = surfaceLoads.Where(x => !x.Direction.X.Equals(0)).Select(x => x.LoadCaseGuid).Distinct().ToList();
            var YLoadCaseGuid = surfaceLoads.Where(x => !x.Direction.Y.Equals(0)).Select(x => x.LoadCaseGuid).Distinct().ToList();
            var zLoadCaseGuid = surfaceLoads.Where(x => x.Direction.Z != 0).Select(x => x.LoadCaseGuid).Distinct().ToList();
            foreach (var loadCase in XLoadCaseGuids) {
                CreateLayerMemberShip(loadCase, DirectionEnum.X);
            }
            foreach (var loadCase in YLoadCaseGuid) {
                CreateLayerMemberShip(loadCase, DirectionEnum.Y);
            }
            foreach (var loadCase in zLoadCaseGuid) {
                CreateLayerMemberShip(loadCase, DirectionEnum.Z);
            }

            CreateDirectionLayers();
        }

        /// <summary>
        /// Like CreateLoadCaseLayerMemberShips, but keyed by every load combination that contains
        /// the case of a load with a non-zero component on the axis.
        /// </summary>
        private void CreateCombinationLayerMemberShips(List<ISurfaceLoad3D> surfaceLoads) {
	        surfaceLoads = surfaceLoads.ToList();
            // Reads the whole LoadCombinationLoadCaseRepository once for each qualifying load;
            // Distinct then removes combinations reached through several loads.
            var XLoadCombinations = surfaceLoads.Where(x => !x.Direction.X.Equals(0)).SelectMany(x => unitOfWork.LoadCombinationLoadCaseRepository.GetAll().Where(y => y.LoadCase == x.LoadCaseGuid).Select(y => y.LoadCombination)).Distinct().ToList();
            var YLoadCombinations = surfaceLoads.Where(x => !x.Direction.Y.Equals(0)).SelectMany(x => unitOfWork.LoadCombinationLoadCaseRepository.GetAll().Where(y => y.LoadCase == x.LoadCaseGuid).Select(y => y.LoadCombination)).Distinct().ToList();
            var zLoadCombinations = surfaceLoads.Where(x => !x.Direction.Z.Equals(0)).SelectMany(x => unitOfWork.LoadCombinationLoadCaseRepository.GetAll().Where(y => y.LoadCase == x.LoadCaseGuid).Select(y => y.LoadCombination)).Distinct().ToList();
            foreach (var loadCombination in XLoadCombinations) {
                CreateLayerMemberShip(loadCombination, DirectionEnum.X);
            }
            foreach (var loadCombination in YLoadCombinations) {
                CreateLayerMemberShip(loadCombination, DirectionEnum.Y);
            }
            foreach (var loadCombination in zLoadCombinations) {
                CreateLayerMemberShip(loadCombination, DirectionEnum.Z);
            }

            CreateDirectionLayers();
        }

        /// <summary>
        /// Creates the layers "XDirection", "YDirection" and "ZDirection", with HideInLayers
        /// applied to each.
        /// </summary>
        private void CreateDirectionLayers() {
            foreach (DirectionEnum direction in directions) {
                var layerBuilder = pdfBuilder.ContinueCanvas().Layer.Name($"{direction}Direction").HideInLayers();
                // Because && binds tighter than ||, a layer is hidden when it is X or Y and Z has
                // load, or when it is Y and more than one direction has load. Example: loads in X
                // and Y only hide Y and leave X visible; loads in X and Z hide both X and Y.
                if (direction!=DirectionEnum.Z && directionsWithLoad.Contains(DirectionEnum.Z) || directionsWithLoad.Count>1 && direction ==DirectionEnum.Y) {
	                layerBuilder.HideInView();
                }
                layerBuilder.Build();
            }
        }

        private void CreateLayerMemberShip(Guid loadCase, DirectionEnum direction) {
	        directionsWithLoad.Add(direction);
            // AllOn means the membership, and so every shape on "{loadCase}{direction}", is
            // visible only while both the "{loadCase}" layer and the direction layer are on.
            pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name($"{loadCase}{direction}").AllOn().AddLayer($"{loadCase}").AddLayer($"{direction}Direction").Build();
        }

        /// <summary>
        /// Draws each surface load as a filled outline with an arrow and a label, after cutting
        /// overlaps and uniting adjacent pieces.
        /// </summary>
        private void DrawSurfaceLoads([NotNull] List<ISurfaceLoad3D> surfaceLoads, string name, string layerName, DirectionEnum direction) {
            surfaceLoads = MergeOverlappingSurfaceLoads(surfaceLoads);

            // Largest area first, so smaller pieces are drawn later and lie on top of larger ones.
            foreach (var surfaceLoad3D in MergeAdjacentSurfaceLoads(surfaceLoads.ToList()).OrderByDescending(x=>x.Geometry.Area())) {
                var canvasBuilderFacade = pdfBuilder.ContinueCanvas();
                var shape               = canvasBuilderFacade.AddShape();

                // The tooltip text is built for every piece but attached only when the print
                // settings allow tooltips.
                var tooltip = CreateTooltip(name, surfaceLoad3D, direction);
                if (unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip()) {
	                shape.Action.ToolTip(tooltip.GetText(), FluentPDF.Common.Fonts.Regular);
                }

                pdfCanvasGeometry.Geometry(shape, surfaceLoad3D.GetGlobalGeometry(), FluentPDF.Enum.Color.BlueSteel, 0.5, layerName);
                // The fill value is the maximum intensity along the drawn direction, rounded by
                // RoundToDecisive(3), and is looked up in the "SurfaceLoad" colour scheme. EvenOdd
                // makes inner rings appear as holes.
                shape.Set().FillColorScheme().Name("SurfaceLoad").Value(surfaceLoad3D.GetMaximumIntensityInDirection(direction).RoundToDecisive(3)).EvenOdd().Opacity(0.5);
                AddLoadArrow(surfaceLoad3D, canvasBuilderFacade, layerName, direction);
            }
        }

        /// <summary>
        /// Draws an arrow between the points of minimum and maximum intensity, projected to 2D with
        /// the location quaternion, and writes "max ̇ min" at its midpoint.
        /// </summary>
        private void AddLoadArrow(ISurfaceLoad3D surfaceLoad3D, FluentPDF.Canvas.ICanvasBuilderFacade canvas, string layerName, DirectionEnum direction) {
            var minLoadPoint = surfaceLoad3D.GetMinimumLoadIntensityPoint().Add(surfaceLoad3D.Placement).TransformToPoint2D(buildingSelector.Location.Get.Quaternion());
            var maxLoadPoint = surfaceLoad3D.GetMaximumLoadIntensityPoint().Add(surfaceLoad3D.Placement).TransformToPoint2D(buildingSelector.Location.Get.Quaternion());
            var arrowVector  = new Point2D(minLoadPoint, maxLoadPoint);
            // Each end is moved toward the other by 5% of the min-to-max vector; e.g. a 10 m
            // vector gives 0.5 m at each end. Scaling a DeepCopy leaves arrowVector unchanged for
            // the angle below.
            minLoadPoint.Add(arrowVector.DeepCopy().Scale(0.05));
            maxLoadPoint.Subtract(arrowVector.DeepCopy().Scale(0.05));
            // The arrow runs from maxLoadPoint to minLoadPoint; a positive Z component swaps the
            // two, so the arrow points the other way.
            if (surfaceLoad3D.Direction.Z > 0) {
                //reverse points
                var buf = maxLoadPoint;
                maxLoadPoint = minLoadPoint;
                minLoadPoint = buf;
            }

            // When both points coincide, for example when the minimum and maximum intensity points
            // are the same, neither the arrow nor the text is drawn.
            if (minLoadPoint.Equals(maxLoadPoint)) {
                return;
            }

            canvas.AddShape().MoveTo(maxLoadPoint.X, maxLoadPoint.Y).ArrowTo(minLoadPoint.X, minLoadPoint.Y).SetArrowSize(0.2).Set().Stroke(FluentPDF.Enum.Color.Cyan).AddToLayer(layerName)
                  .Build();

            var maximum = surfaceLoad3D.GetMaximumIntensityInDirection(direction).RoundToDecisive(3);
            var minimum = surfaceLoad3D.GetMinimumIntensityInDirection(direction).RoundToDecisive(3);
            var text    = $"{maximum}  ̇  {minimum}";

            var middlePoint = minLoadPoint.DeepCopy().Add(maxLoadPoint.DeepCopy().Subtract(minLoadPoint).Scale(0.5));
            // The angle comes from arrowVector, so the swap above does not change it.
            var angleOffset = arrowVector.GetAngle();
            // Turns text that would read upside down by half a turn; e.g. an angle of 135° becomes
            // 315°, which is the same as -45°.
            if (Math.Abs(angleOffset) > Math.PI * 0.5) {
                angleOffset += Math.PI;
            }
            canvas.AddText().InsertionPoint(middlePoint.X, middlePoint.Y).Append(text).TextStyle.Size(8).Return().Rotate(angleOffset).TextAlignment(HorizontalAlignment.Center).AddToLayer(layerName)
                  .Build();
        }

        /// <summary>
        /// Cuts loads into non-overlapping pieces. Each load keeps only the area not already
        /// covered by earlier loads. Within that area, an overlap with a later load on the same
        /// element is replaced by the result of Intersection. Example: A at x 0–4 and B at x 2–6
        /// give A at 0–2, the intersection at 2–4 and B at 4–6.
        /// </summary>
        private List<ISurfaceLoad3D> MergeOverlappingSurfaceLoads(IReadOnlyList<ISurfaceLoad3D> surfaceLoads) {
            var newSurfaceLoads     = new List<ISurfaceLoad3D>();
            var merged              = new List<IGeometry>();
            for (int i = 0; i < surfaceLoads.Count; i++) {
                var surfaceLoad3D             = surfaceLoads[i];
                var global2DGeometry = surfaceLoad3D.GetGlobalGeometry();
                // Loads with a global area below 0.01 are dropped and are not added to merged, so
                // they cut nothing from later loads.
                if(global2DGeometry.Area()<0.01) continue;
                var loads = new List<ISurfaceLoad3D>();
                // Only the parts of this load outside all earlier loads' geometries are kept;
                // slivers of 0.01 or less are discarded.
                foreach (var subtract in global2DGeometry.DeepCopy().Subtract(merged).Where(x=>0.01< x.Area()).ToList()) {
                    var newLoad     = surfaceLoads[i].DeepCopy();
                    // Subtracting the projected placement moves the global piece back, so Geometry
                    // stays relative to the copy's Placement, as GetGlobalGeometry expects.
                    newLoad.Geometry = subtract.DeepCopy().Subtract(newLoad.Placement.DeepCopy().TransformToPoint2D(newLoad.Quaternion));
                    loads.Add(newLoad);
                }

                for (var j = i+1; j < surfaceLoads.Count; j++) {
                    var surfaceLoad      = surfaceLoads[j];
                    var mergedSurfaceLoads = new List<ISurfaceLoad3D>();
                    foreach (var load in loads) {
                        // Loads on different elements are never intersected; the piece passes
                        // through unchanged.
                        if (surfaceLoad.AssignedToElementGuid != load.AssignedToElementGuid) {
                            mergedSurfaceLoads.Add(load);
                            continue;
                        }
                        var intersections = load.Intersection(surfaceLoad).ToList();
                        mergedSurfaceLoads.AddRange(intersections);
                        // The parts of the piece outside every intersection become copies of the
                        // piece. Each gets a new Guid so that copies made from one load stay
                        // distinct.
                        var leftOvers = load.GetGlobalGeometry().Subtract(intersections.Select(x => x.GetGlobalGeometry()));
                        foreach (var geometry in leftOvers) {
                            var newLoad = load.DeepCopy();
                            newLoad.Geometry = geometry.DeepCopy().Subtract(newLoad.Placement.DeepCopy().TransformToPoint2D(newLoad.Quaternion));
                            newLoad.Guid = Guid.NewGuid();
                            mergedSurfaceLoads.Add(newLoad);
                        }
                    }

                    loads.Clear();
                    loads.AddRange(mergedSurfaceLoads);
                }
                // The full geometry is recorded, not only the kept pieces, so every later load is
                // cut by this load's whole area.
                merged.Add(global2DGeometry);
                newSurfaceLoads.AddRange(loads);
            }

            return newSurfaceLoads;
        }

        /// <summary>
        /// Unites loads that lie in the same plane and have the same intensity plane, both compared
        /// with tolerance 4. Each united area becomes one copy of the first load of its group.
        /// </summary>
        private List<ISurfaceLoad3D> MergeAdjacentSurfaceLoads(List<ISurfaceLoad3D> surfaceLoads) {
            var mergedSurfaceLoads = new List<ISurfaceLoad3D>();
            var uniquePlanes       = surfaceLoads.Select(x => x.GetPlane()).GetUniquePlanes();
	        var intensityPlanes    = surfaceLoads.Select(x => x.LocalLoadIntensityPlane).GetUniquePlanes().ToList();
            foreach (var uniquePlane in uniquePlanes) {
                var planesSurfaceLoads = surfaceLoads.Where(x => x.GetPlane().Equals(uniquePlane,4)).ToList();
                foreach (var intensityPlane in intensityPlanes) {
                    // Loads whose local Geometry area is 0.01 or less are dropped here.
                    var sameIntensitySameDirectionSurfaceLoads = planesSurfaceLoads.Where(x => x.LocalLoadIntensityPlane.Equals(intensityPlane, 4)).Where(x => 0.01< x.Geometry.Area()).ToList();
                    var geometries                    = sameIntensitySameDirectionSurfaceLoads.Select(x => x.GetGlobalGeometry()).ToList();
                    var merged                        = new List<IGeometry>();
                    for (var i = 0; i < sameIntensitySameDirectionSurfaceLoads.Count; i++) {
	                    foreach (var geometry in geometries[i].Subtract(merged)) {
	                        // The union covers the piece and every remaining geometry of the group
	                        // from index i onward, not only those touching the piece. Example:
	                        // three loads in one group are all united at i = 0, and at i = 1 and 2
	                        // nothing remains after subtracting merged.
	                        var union = geometry.UnionCascaded(geometries.Skip(i).SelectMany(x => x.Subtract(merged)).ToList());
	                        merged.Add(union.DeepCopy());
	                        var unions = new List<IGeometry> {union};
	                        foreach (var subUnion in unions) {
		                        var newLoad     = sameIntensitySameDirectionSurfaceLoads[i].DeepCopy();
		                        // The copy keeps the intensity data of load i; only its geometry
		                        // is replaced, moved back by the projected placement.
		                        newLoad.Geometry = subUnion.DeepCopy().Subtract(newLoad.Placement.DeepCopy().TransformToPoint2D(newLoad.Quaternion));
		                        mergedSurfaceLoads.Add(newLoad);
	                        }
	                    }
                    }
                }
            }

            return mergedSurfaceLoads;
        }

        /// <summary>
        /// Builds the tooltip text: name, intensity (max ̇ min, or a single value when the force is
        /// constant), area, centre of gravity and, when present, the comment.
        /// </summary>
        private FluentPDF.Text.Regular.IRegularTextBuilder CreateTooltip(string name, ISurfaceLoad3D surfaceLoad3D, DirectionEnum direction) {
	        var maximum = surfaceLoad3D.GetMaximumIntensityInDirection(direction).RoundToDecisive(3);
	        var minimum = surfaceLoad3D.GetMinimumIntensityInDirection(direction).RoundToDecisive(3);
	        var centerOfGravity = surfaceLoad3D.GetResultantLocation();
	        var geometry = surfaceLoad3D.Geometry.Area();
            var builder = pdfBuilder.Add.Text(name);
            if(! surfaceLoad3D.IsForceConstant()) builder.AppendLine().Append($"{maximum} kN/m").AppendMathSuperscript("2").Append("  ̇  ").Append($"{minimum} kN/m").AppendMathSuperscript("2");
            else builder.AppendLine().Append($"{maximum} kN/m").AppendMathSuperscript("2");
            // The area is taken from the local Geometry, rounded by RoundToDecisive(3) and shown
            // in m².
            builder.AppendLine().Append(geometryLanguage.Area.UppercaseFirst() + $" = {geometry.RoundToDecisive(3)} m").AppendMathSuperscript("2");
            builder.AppendLine().Append(mechanicsLanguage.CenterOfGravity.UppercaseFirst() + $" = ({centerOfGravity.X.RoundToDecisive(3)} ; {centerOfGravity.Y.RoundToDecisive(3)})");
            if (!surfaceLoad3D.Comment.IsNullOrEmpty()) {
	            builder.AppendLine().Append(surfaceLoad3D.Comment);
            }

            return builder;
        }

        /// <summary>
        /// Returns the load cases that own at least one surface load on the selected storey's
        /// plane, or any surface load when no storey is selected.
        /// </summary>
        internal List<ILoadCase> LoadCasesOnPlane() {
            var loadCases    = unitOfWork.LoadCaseRepository.GetAll().ToList();
            var surfaceLoads = unitOfWork.SurfaceLoadRepository.GetAll().Where(x => buildingSelector.Location.Get.Storey() == null || buildingSelector.Location.Get.Storey().GetStoreyPlane().Equals(x.GetPlane())).ToList();
            return loadCases.Where(x => surfaceLoads.Any(l => l.LoadCaseGuid == x.Guid)).ToList();
        }

        internal List<ILoadCombination> LoadCombinationsOnPlane() {
            var surfaceLoads    = unitOfWork.SurfaceLoadRepository.GetAll().Where(x => buildingSelector.Location.Get.Storey() == null || buildingSelector.Location.Get.Storey().GetStoreyPlane().Equals(x.GetPlane())).Select(x => x.LoadCaseGuid).ToList();
            // Returns the printable combinations that share at least one load case with those
            // surface loads.
            return unitOfWork.LoadCombinationRepository.GetAllToPrint()
                             .Where(x => unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(x.Guid).Select(y => y.LoadCase).Intersect(surfaceLoads.Select(s=>s)).Any())
                             .ToList();
        }

        /// <summary>
        /// Returns true when the load direction has a component exactly different from zero on the
        /// given axis. A value such as 1e-12 counts as non-zero, unlike the tolerance of 6 used in
        /// AddHeader.
        /// </summary>
        private bool IsInDirection(Point3D loadDirection, DirectionEnum direction) {
            switch (direction) {
                case DirectionEnum.X:
                    if (!loadDirection.X.Equals(0)) {
                        return true;
                    }

                    break;
                case DirectionEnum.Y:
                    if (!loadDirection.Y.Equals(0)) {
                        return true;
                    }

                    break;
                case DirectionEnum.Z:
                    if (!loadDirection.Z.Equals(0)) {
                        return true;
                    }

                    break;
            }

            return false;
        }
    }
}
