/*
 * Draws a PDF sketch of one bar and the neighbouring bars that meet it. The bars are projected
 * from 3D into an isometric or perspective 2D view, and the reaction forces at the joint are
 * labelled. ProjectOn2DPlane drives everything: it creates the canvas, trims copies of the
 * neighbours to a box, turns the view offset until no two bars look overlapping and draws the
 * projected lines. It then calls DrawPointLoads for each printable load combination, which writes
 * labels through OtherLoads and ColumnLoad. Projection state (viewOffset, viewDirection,
 * projectionPlane, barLine, insertion points) and running maxima (loads, maxStart, maxEnd) live in
 * fields shared by these calls, so View must run after the last change to viewOffset, and the
 * maxima are complete only after every combination is drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.FileManagement;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Loads.PointLoad;
using Domain.Models.Dimension;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Section;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.Services.Print.ProjectViewOn2DPlane;
using Domain.UnitOfWork;
using FluentPDF.Canvas;
using FluentPDF.Canvas.Content.MultiLeader;
using FluentPDF.Canvas.Shape.Path;
using FluentPDF.Common;
using FluentPDF.Common.Style;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;
using MoreLinq;
using WelveTia.Print.Element;
using WelveTia.Print.Drawing.Object;
using WelveTia.Services.Reactions;

namespace PREFAB.Print.Drawing.ProjectViewOn2DPlane
{
    public class ProjectViewOn2DPlane : IProjectViewOn2DPlane
    {
        private readonly IPdfBuilder pdfBuilder;

        private readonly IUnitOfWork unitOfWork;

        /// <summary>
        /// Projects 3D points and segments onto a plane. The second argument given to
        /// GetProjectedPoint is the point plus viewOffset for isometric views and viewOffset itself
        /// for perspective views.
        /// </summary>
        private readonly Domain.Services.Print.ProjectViewOn2DPlane.Projection3DTo2DService
            projection3DTo2DService = new Domain.Services.Print.ProjectViewOn2DPlane.Projection3DTo2DService();

        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        private readonly ILoadCombinationService loadCombinationService;

        /// <summary>
        /// Returns the analysed force result of a bar at a point for one load combination;
        /// DrawPointLoads skips neighbours for which it returns null.
        /// </summary>
        private readonly GetBarReactions getBarReactions;

        private readonly PdfCanvasGeometry pdfCanvasGeometry;

        /// <summary>
        /// Replaced on every ProjectOn2DPlane call and used by every drawing helper, so the helpers
        /// only work while a projection is in progress.
        /// </summary>
        private ICanvasBuilderFacade canvas;

        /// <summary>
        /// Target canvas size passed to ScaleToSizeAtBuild; Width is also used to centre the
        /// drawing horizontally before the build.
        /// </summary>
        private const int Height = 60;

        private const int Width = 80;

        private const double FontSize = 0.5;


        /// <summary>
        /// Keyed by Mark.Guid, holds for each neighbour the load whose global Z has the largest
        /// magnitude over all combinations; printed on the "max" layer.
        /// </summary>
        private readonly Dictionary<Guid, IPointLoad> loads = new Dictionary<Guid, IPointLoad>();

        /// <summary>
        /// Signed end force of the main bar with the largest magnitude seen so far; reset to zero
        /// at the start of each projection.
        /// </summary>
        private double maxStart;

        private double maxEnd;

        /// <summary>
        /// 2D positions of the main bar's start and end, set by View and used as anchors for the
        /// column load arrows.
        /// </summary>
        private Point2D startInsertionPoint2D;

        private Point2D endInsertionPoint2D;

        private LineSegment3D barLine;

        /// <summary>
        /// View offset from the model; the rotation loops in ProjectOn2DPlane turn it step by step
        /// while searching for a view without overlapping bars.
        /// </summary>
        private Point3D viewOffset;

        /// <summary>
        /// Negation of viewOffset; recomputed after the perspective rotation but not after the
        /// isometric one, where the plane depends on viewOffset only.
        /// </summary>
        private Point3D viewDirection;

        private Plane projectionPlane;

        public ProjectViewOn2DPlane(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork,
            ILoadCombinationService loadCombinationService, GetBarReactions getBarReactions
            , PdfCanvasGeometry pdfCanvasGeometry)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.getBarReactions = getBarReactions;
            this.pdfCanvasGeometry = pdfCanvasGeometry;
        }

        public void ProjectOn2DPlane(ViewType2D viewType, IElementDefinition<IBarMark> bar,
            List<IElementDefinition<IBarMark>> bars, BoundingBox3D surroundingBox)
        {
            // Clears maxima from an earlier call, since DrawPointLoads only overwrites them with a
            // larger magnitude.
            maxStart = 0;

            maxEnd = 0;

            // The canvas sits 20 units from the page's left-bottom corner and is scaled to fit 80
            // by 60 when built.
            canvas = pdfBuilder.Add.CanvasNotContinue().RelativeToPage(20, 20).LeftBottom()
                .Scaling().ScaleToSizeAtBuild(Width, Height).Build();

            // Neighbours are deep copied because trimming rewrites their placement and edge
            // points; the main bar is added afterwards untrimmed.
            List<IElementDefinition<IBarMark>> allBars
                = TrimBarsToSurroundingBox(bars.Select(x => x.DeepCopy()).ToList(), surroundingBox).ToList();

            allBars.Add(bar);

            // Starting offset (-100, -100, 100); its negation (100, 100, -100) becomes the view
            // direction, pointing downward in Z.
            viewOffset = new Point3D(-100, -100, 100);

            viewDirection = viewOffset.DeepCopy().Scale(-1);

            // Plane and insertion points for the starting offset; both are computed again after
            // the switch in case the offset was rotated.
            projectionPlane = ProjectionPlane(viewType);

            View(bar, viewType);

            // The main bar goes first so Draw2DGeometry draws it solid with end dots; neighbours
            // come from the trimmed copies, matched out by element Guid.
            List<LineSegment3D> lines = new List<LineSegment3D>() { bar.GetBarLineSegment3D() };

            lines.AddRange(allBars.Where(x => x.Element.Guid != bar.Element.Guid).Select(x => x.GetBarLineSegment3D()));

            List<Face3D> faces = new List<Face3D>();

            List<LineSegment2D> analyticalLines = new List<LineSegment2D>();

            switch (viewType)
            {
                case ViewType2D.Isometric:
                    // Rotates the eye by 2 degrees (PI/90) per step until no two bars appear to
                    // overlap. The loop stops after one full turn (180 steps) if the check never
                    // returns false.
                    for (int step = 0; step < 180 && CheckForBarsVisuallyOverlapping(bar, bars, viewOffset); step++)
                    {
                        viewOffset.Rotate(-Math.PI / 90);
                    }

                    // Segments whose projection is null are dropped, so analyticalLines can be
                    // shorter than lines.
                    analyticalLines = lines.Select(x =>
                        projection3DTo2DService.CreateIsometricViewLine(viewOffset, x)).Where(x => x != null).ToList();

                    break;

                case ViewType2D.Perspective:
                    // Perspective steps are 10 degrees (PI/18), in the opposite rotation sense,
                    // for at most one full turn (36 steps).
                    for (int step = 0; step < 36 && CheckForBarsVisuallyOverlapping(bar, bars, viewOffset); step++)
                    {
                        viewOffset.Rotate(Math.PI / 18);
                    }

                    // Recomputed because the perspective plane and the line projection both depend
                    // on the direction, which must match the rotated offset.
                    viewDirection = viewOffset.DeepCopy().Scale(-1);

                    analyticalLines = lines.Select(x => projection3DTo2DService.CreatePerspectiveViewLine(viewOffset, viewDirection, x)).Where(x => x != null).ToList();
                    break;
            }

            // Must follow the rotation loops: View projects the bar ends with the final offset, so
            // the force labels line up with the drawn lines.
            projectionPlane = ProjectionPlane(viewType);

            View(bar, viewType);

            faces.Clear();

            Draw2DGeometry(analyticalLines, faces, Color.Violet);

            loads.Clear();

            // Adds one zero-valued placeholder per neighbour so DrawPointLoads can index the
            // dictionary and compare magnitudes. Elements sharing a Mark.Guid share one entry.
            foreach (IElementDefinition<IBarMark> element in bars)
            {
                loads[element.Mark.Guid] =
                    new PointLoad()
                    {
                        AssignedToElementGuid = element.Mark.Guid,
                        Direction = new Point3D(1, 0, 0),
                    };
            }

            // Every combination marked to print is drawn on its own layer, named by the
            // combination's Guid string.
            List<Guid> loadCombinations = loadCombinationService.GetAllCalculatedToPrint().Select(x => x.Guid).ToList();

            foreach (Guid loadCombinationGuid in loadCombinations)
            {
                switch (viewType)
                {
                    case ViewType2D.Isometric:
                        DrawPointLoads(bar, bars, loadCombinationGuid, viewOffset, projection3DTo2DService.GetIsometricProjectionPlane(viewOffset), viewType);
                        break;

                    case ViewType2D.Perspective:
                        DrawPointLoads(bar, bars, loadCombinationGuid, viewOffset, projection3DTo2DService.GetPerspectivePlane(viewOffset, viewDirection), viewType);
                        break;
                }
            }

            // With the absolute max/min setting on, the strongest end forces and neighbour loads
            // are drawn again on a shared "max" layer; loads whose Value is below 0.001 in
            // magnitude are skipped.
            if (this.unitOfWork.PrintSettingsRepository.GetPrintBarsAbsMaxMin())
            {
                ColumnLoad("max", startInsertionPoint2D, maxStart);
                ColumnLoad("max", endInsertionPoint2D, maxEnd);

                foreach (KeyValuePair<Guid, IPointLoad> load in this.loads)
                {
                    if (Math.Abs(load.Value.Value) < 0.001)
                    {
                        continue;
                    }

                    OtherLoads(load.Value, "max");
                }
            }

            // Centres horizontally: content 60 units wide moves right by (80 − 60) / 2 = 10.
            PdfPoint currentSize = canvas.GetCurrentCanvasSize(true);

            canvas.Translate((Width - currentSize.X) / 2, 0);

            canvas.Build();
        }

        /// <summary>
        /// Checks if two bars that are in a line are visually intersecting.
        /// </summary>
        /// <returns>True if bars are intersecting.</returns>
        private bool CheckForBarsVisuallyOverlapping(IElementDefinition<IBarMark> bar, IReadOnlyList<IElementDefinition<IBarMark>> bars, Point3D viewOffset)
        {
            LineSegment3D barLine3D = bar.GetBarLineSegment3D();

            // The joint is the endpoint shared by the most neighbours, as found by
            // GetIntersectionPoint.
            Point3D centerPoint = GetIntersectionPoint(bars);

            // The joint is projected with the isometric rule, even when the check runs for the
            // perspective view.
            Point2D centerPoint2D = projection3DTo2DService.GetProjectedPoint(projection3DTo2DService.GetIsometricProjectionPlane(viewOffset), centerPoint.DeepCopy().Add(viewOffset), centerPoint);

            // Each projected neighbour becomes a unit direction built with the endpoint lying
            // within 1e-6 of the projected joint listed first; otherwise Point2 is listed first.
            List<Point2D> vectors = bars.Select(x => x.GetBarLineSegment3D())
                .Select(x => projection3DTo2DService.CreateIsometricViewLine(viewOffset, x)).Where(x => x != null)
                .Select(x => centerPoint2D.DistanceToPoint(x.Point1) < Math.Pow(10, -6) ? new Point2D(x.Point1, x.Point2) : new Point2D(x.Point2, x.Point1))
                .Select(x => x.ConvertToUnitVector()).ToList();

            List<IElementDefinition<IBarMark>> _bars = new List<IElementDefinition<IBarMark>>(bars);

            // A neighbour with neither endpoint on the main bar gets a second, reversed direction
            // and is appended to _bars again, so entries in vectors and _bars stay paired by
            // index.
            for (int i = 0; i < bars.Count; i++)
            {
                LineSegment3D elementLine3D = bars[i].GetBarLineSegment3D();

                if (barLine3D.IsOnSegment(elementLine3D.Point1).ToleranceDefault() || barLine3D.IsOnSegment(elementLine3D.Point2).ToleranceDefault()) continue;

                vectors.Add(vectors[i].DeepCopy().Scale(-1));

                _bars.Add(bars[i]);
            }

            // Two distinct directions with a dot product of at least 0.995 are less than about 5.7
            // degrees apart (cos 5.7° ≈ 0.995) and count as overlapping.
            for (int i = 0; i < vectors.Count; i++)
            {
                for (int j = 0; j < vectors.Count; j++)
                {
                    if (i != j && vectors[i].DotProduct(vectors[j]) >= 0.995 && _bars[i].IsIntersectingElement(_bars[i].GetBarLineSegment3D()))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// All lines/bars that are drawn in the Report will be trimmed to a maximum Box given.
        /// This Method is used to find the lines/bars that are drawn in the Box dimensions and also to trim lines that start or end outside the Box dimension.
        /// After we have those lines with the Method GetIntersection in the BoundedBox-Class we trim the lines to the right dimensions.
        /// </summary>
        private IEnumerable<IElementDefinition<IBarMark>> TrimBarsToSurroundingBox(List<IElementDefinition<IBarMark>> bars, BoundingBox3D surroundingBox)
        {
            foreach (IElementDefinition<IBarMark> bar in bars)
            {
                LineSegment3D line3D = bar.GetBarLineSegment3D();

                // Bars that do not cross the box give null here and are returned unchanged.
                LineSegment3D intersection = surroundingBox.GetIntersection(line3D);

                if (intersection != null)
                {
                    // Both cut points are taken into the bar's local frame using the old
                    // placement, so Placement may only be overwritten after these two calls.
                    Point2D intersection1 = intersection.Point1.TransformGlobalToLocal(bar.Element.Quaternion,
                        bar.Element.Placement);

                    Point2D intersection2 = intersection.Point2.TransformGlobalToLocal(bar.Element.Quaternion,
                        bar.Element.Placement);

                    // The second edge point becomes the local offset from the first cut point to
                    // the second, and the placement then moves to the first cut point.
                    bar.Mark.Edge.Points[1] = intersection2.DeepCopy().Subtract(intersection1);

                    bar.Element.Placement = intersection.Point1;
                }
            }

            return bars;
        }

        private void Draw2DGeometry(List<LineSegment2D> analyticalLines, List<Face3D> faces, Color analyticalLineColor)
        {
            // Each face is drawn in its material's colour from a deep copy, so the geometry writer
            // works on the copy.
            foreach (Face3D geometry in faces)
            {
                IPathBuilder drawGeometry = canvas.AddShape();

                Color color = PdfMaterial.Color(unitOfWork.MaterialRepository.Get(geometry.MaterialGuid).MaterialType);

                pdfCanvasGeometry.Geometry(drawGeometry, geometry.DeepCopy(), color, 1);

                drawGeometry.Build();
            }

            bool first = true;

            // Only the first line is fully opaque and gets end dots of radius 0.1; in
            // ProjectOn2DPlane that is the main bar, unless its projection was null.
            foreach (LineSegment2D analyticalLine in analyticalLines)
            {
                double opacity = first ? 1 : 0.5;

                canvas.AddShape().MoveTo(analyticalLine.Point1.X, analyticalLine.Point1.Y)
                    .LineTo(analyticalLine.Point2.X, analyticalLine.Point2.Y).Set().Stroke(analyticalLineColor)
                    .Opacity(opacity).LineWidth(0.2).Build();

                if (first)
                {
                    canvas.AddShape()
                        .Circle().Center(analyticalLine.Point1.X, analyticalLine.Point1.Y).Radius(0.1).Set()
                        .Fill(analyticalLineColor).Opacity(opacity).Build()
                        .AddShape().Circle().Center(analyticalLine.Point2.X, analyticalLine.Point2.Y).Radius(0.1)
                        .Set().Fill(analyticalLineColor).Opacity(opacity).Build();

                    first = false;
                }
            }
        }

        private void DrawPointLoads(IElementDefinition<IBarMark> bar, List<IElementDefinition<IBarMark>> bars, Guid loadCombinationGuid, Point3D viewOffset, Plane projectionPlane, ViewType2D viewType)
        {
            // Limits the drawn size of point-force arrows; set again on each call.
            pdfBuilder.Settings.Sizes.SetMinimumPointForceSize(0.02).SetMaximumPointForceSize(0.6);

            Point3D centerPoint = GetIntersectionPoint(bars);

            foreach (IElementDefinition<IBarMark> elementBar in bars.Where(x => x.Element.Guid != bar.Element.Guid))
            {
                // Uses the crossing of the two bar lines at six-digit tolerance, or the common
                // joint when no crossing is found.
                Point3D intersectionPoint = bar.GetBarLineSegment3D().GetIntersection(elementBar.GetBarLineSegment3D()).Tolerance(6) ?? centerPoint;

                ILineResult lineResult = getBarReactions.GetResult(elementBar, intersectionPoint, loadCombinationGuid);

                if (lineResult == null)
                {
                    continue;
                }

                // Rotates the result by the inverse of the bar's orientation, then rebuilds a
                // global vector: local Z along the forward axis, X along the left axis and Y along
                // the up axis.
                lineResult.Rotate(elementBar.Element.Quaternion.DeepCopy().Inverse());

                Point3D vector = elementBar.Element.Quaternion.GetForwardVector()
                    .Scale(lineResult.Force.GetVector3D().Z)
                    .Add(elementBar.Element.Quaternion.GetLeftVector().Scale(lineResult.Force.GetVector3D().X))
                    .Add(elementBar.Element.Quaternion.GetUpVector().Scale(lineResult.Force.GetVector3D().Y));

                // Applies a fixed rotation built from the X and Y unit axes before the vector is
                // used for the label and the comparison below.
                vector.Rotate(new Quaternion(new Point3D(1, 0, 0), new Point3D(0, 1, 0)));

                // The label goes away from the joint along the neighbour; if Point1 is the joint
                // itself the difference is zero, so Point2 gives the direction.
                Point3D centerPointToClosestPoint = elementBar.GetBarLineSegment3D().Point1.DeepCopy()
                    .Subtract(intersectionPoint);

                if (centerPointToClosestPoint.Equals(new Point3D()))
                {
                    centerPointToClosestPoint = elementBar.GetBarLineSegment3D().Point2.DeepCopy()
                        .Subtract(intersectionPoint);
                }

                // Places the label 1.3 units from the joint, then snaps it onto the segment so it
                // stays between the ends of a shorter bar.
                Point3D pointForce3D = intersectionPoint.DeepCopy().Add(centerPointToClosestPoint.ConvertToUnitVector().Scale(1.3));

                Point3D closestPoint3D = elementBar.GetBarLineSegment3D().ClosestPoint(pointForce3D);

                Point2D pointForce2D = new Point2D(0, 0);

                // Isometric projects along the fixed offset from the point itself; perspective
                // projects towards viewOffset.
                switch (viewType)
                {
                    case ViewType2D.Isometric:
                        pointForce2D.Add(projection3DTo2DService.GetProjectedPoint(projectionPlane, closestPoint3D.DeepCopy().Add(viewOffset), closestPoint3D));
                        break;
                    case ViewType2D.Perspective:
                        pointForce2D.Add(projection3DTo2DService.GetProjectedPoint(projectionPlane, viewOffset, closestPoint3D));
                        break;
                }

                // Placement carries the 2D drawing position in X and Y, with Z set to 0.
                PointLoad pointLoad = new PointLoad() { AssignedToElementGuid = elementBar.Mark.Guid, Placement = new Point3D(pointForce2D.X, pointForce2D.Y, 0), Value = vector.GetLength(), Direction = vector.DeepCopy().ConvertToUnitVector(), LoadCaseGuid = loadCombinationGuid };

                // Keeps, per Mark.Guid, the load whose global Z has the largest magnitude: a
                // stored |Z| of 3 is replaced by a new Z of -5, but not by a new Z of 2.
                if (Math.Abs(this.loads[elementBar.Mark.Guid].GetResultantVector().Z) < Math.Abs(vector.Z))
                {
                    this.loads[elementBar.Mark.Guid] = pointLoad.DeepCopy();
                }

                OtherLoads(pointLoad);
            }

            // The main bar's ends come from barLine, set by the last View call.
            ILineResult lineResultStart = getBarReactions.GetResult(bar, this.barLine.Point1, loadCombinationGuid);
            ILineResult lineResultEnd = getBarReactions.GetResult(bar, this.barLine.Point2, loadCombinationGuid);

            // The sign is kept with the largest magnitude: -4 followed by 3 leaves maxStart at -4.
            if (Math.Abs(this.maxStart) < Math.Abs(lineResultStart.Force.Z))
            {
                this.maxStart = lineResultStart.Force.Z;
            }

            if (Math.Abs(this.maxEnd) < Math.Abs(lineResultEnd.Force.Z))
            {
                this.maxEnd = lineResultEnd.Force.Z;
            }

            ColumnLoad(loadCombinationGuid.ToString(), startInsertionPoint2D, lineResultStart.Force.Z);
            ColumnLoad(loadCombinationGuid.ToString(), endInsertionPoint2D, lineResultEnd.Force.Z);
        }

        /// <summary>
        /// Sets the bar line and projects its start and end points into the view.
        /// </summary>
        private void View(IElementDefinition<IBarMark> bar, ViewType2D viewType)
        {
            // Depends on projectionPlane and viewOffset already holding their final values.
            barLine = bar.GetBarLineSegment3D();

            switch (viewType)
            {
                case ViewType2D.Isometric:
                    startInsertionPoint2D = projection3DTo2DService.GetProjectedPoint(projectionPlane, barLine.Point1.DeepCopy().Add(this.viewOffset), barLine.Point1);

                    endInsertionPoint2D = projection3DTo2DService.GetProjectedPoint(projectionPlane, barLine.Point2.DeepCopy().Add(this.viewOffset), barLine.Point2);
                    break;
                case ViewType2D.Perspective:
                    startInsertionPoint2D = projection3DTo2DService.GetProjectedPoint(projectionPlane, viewOffset, barLine.Point1);

                    endInsertionPoint2D = projection3DTo2DService.GetProjectedPoint(projectionPlane, viewOffset, barLine.Point2);
                    break;
            }
        }

        private Plane ProjectionPlane(ViewType2D viewType)
        {
            switch (viewType)
            {
                case ViewType2D.Isometric:
                    return projection3DTo2DService.GetIsometricProjectionPlane(viewOffset);

                case ViewType2D.Perspective:
                    return projection3DTo2DService.GetPerspectivePlane(viewOffset, viewDirection);

                default:
                    // Other view types give null; ProjectOn2DPlane's switches then draw no lines
                    // and no loads for them.
                    return null;
            }
        }

        /// <summary>
        /// Shows the Loads and moves them if the same Loads are in the same position.
        /// </summary>
        private void OtherLoads(IPointLoad load, string layer = null)
        {
            // AssignedToElementGuid holds a Mark.Guid here, used as the key into the bar
            // repository.
            IBarMark bar = unitOfWork.BarRepository.Get(load.AssignedToElementGuid);

            string textPlus;

            Point3D resultantVector3D = load.GetResultantVector();

            // Picks one of two marker characters from the sign of Z; trusses use the opposite
            // mapping from all other bar types.
            if (bar.Type != ElementType.Truss)
            {
                textPlus = resultantVector3D.Z < 0 ? "̈" : "̅";
            }
            else
            {
                textPlus = resultantVector3D.Z < 0 ? "̅" : "̈";
            }

            // The label shows the bar name, the marker and the absolute value of Z after
            // RoundToDecisive(3).
            string text = string.Format("{0}:  {1} {2} kN", bar.Name, textPlus, Math.Abs(resultantVector3D.Z.RoundToDecisive(3)));

            string tooltip = mechanicsLanguage.Loads.UppercaseFirst() + ":";

            // The tooltip lists only components that are nonzero after Round(3); a vector that
            // rounds to zero leaves just the heading.
            tooltip += !resultantVector3D.X.Round(3).Equals(0) ? string.Format("\nFx: {0} kN", resultantVector3D.X.RoundToDecisive(3)) : "";

            tooltip += !resultantVector3D.Y.Round(3).Equals(0) ? string.Format("\nFy: {0} kN", resultantVector3D.Y.RoundToDecisive(3)) : "";

            tooltip += !resultantVector3D.Z.Round(3).Equals(0) ? string.Format("\nFz: {0} kN", resultantVector3D.Z.RoundToDecisive(3)) : "";

            // Without a layer name, the load's combination Guid names both the layer and the
            // no-overlap group.
            if (string.IsNullOrEmpty(layer))
            {
                layer = load.LoadCaseGuid.ToString();
            }

            // Arrow head and text landing share the load position; labels with the same layer name
            // join one no-overlap group.
            canvas.AddMultiLeader().ArrowHeadLocation(load.Placement.X, load.Placement.Y).TextLandingPosition(load.Placement.X, load.Placement.Y)
                .Append(text).NoOverLapGroupBuilder.AddToNoOverlapGroup(layer).Build()
                .TextStyle.Size(FontSize).Return().AddToLayer(layer).Action.ToolTip(tooltip).Build();
        }

        private void ColumnLoad(string loadCombinationGuidString, Point2D location, double normalForce)
        {
            // An exactly zero force draws neither an arrow nor a label.
            if (normalForce.Equals(0))
            {
                return;
            }

            // A negative normal force turns the arrow by -90 degrees, any other by +90; the red
            // label shows the absolute value, offset by 0.2 in X and Y.
            double rotation = normalForce < 0 ? -Math.PI / 2 : Math.PI / 2;

            canvas.AddStructure.Forces.PointForce().InsertionPoint(location.X, location.Y)
                .Value(normalForce).Rotate(rotation).AddToLayer(loadCombinationGuidString).Color(Color.Red)
                .Build().AddMultiLeader().ArrowHeadLocation(location.X, location.Y).TextLandingPosition(location.X + 0.2, location.Y + 0.2)
                .Append($"{Math.Abs(normalForce.RoundToDecisive(3))} kN").NoOverLapGroupBuilder.AddToNoOverlapGroup(loadCombinationGuidString).Build().AddToLayer(loadCombinationGuidString).TextStyle.Size(FontSize).Color(Color.Red).Return().Build();
        }

        /// <summary>
        /// Returns the endpoint shared by the most bars; with a single bar (two endpoints) it
        /// returns the maximum corner of their bounding box instead.
        /// </summary>
        private Point3D GetIntersectionPoint(IEnumerable<IElementDefinition<IBarMark>> bars)
        {
            List<Point3D> endPoints = bars.SelectMany(x => x.GetBarLineSegment3D().GetEndPoints()).ToList();

            if (endPoints.Count == 2)
            {
                return new BoundingBox3D(endPoints).MaximumPoint;
            }

            // Rounding to 6 decimals lets nearly equal ends compare equal, and sorting by X, then
            // Y, then Z puts equal points next to each other.
            endPoints = endPoints.Select(x => x.Round(6)).OrderBy(x => x.X).ThenBy(x => x.Y).ThenBy(x => x.Z).ToList();

            // Needs at least one bar: with no endpoints, indexing element 0 throws.
            Point3D intersectionPoint = endPoints[0];

            int tempCounter = 1;

            int maxCounter = 1;

            // Counts runs of equal consecutive points; the strict comparison lets the first
            // longest run win. For example, ends A, B, A, C, A, D sort into a run of three As, so
            // A is returned; with no repeats, the smallest point is kept.
            for (int i = 1; i < endPoints.Count; i++)
            {
                if (endPoints[i].Equals(endPoints[i - 1]))
                {
                    tempCounter++;

                    if (tempCounter > maxCounter)
                    {
                        maxCounter = tempCounter;
                        intersectionPoint = endPoints[i];
                    }
                }
                else
                {
                    tempCounter = 1;
                }
            }

            return intersectionPoint;
        }
    }
}
