/*
 * Draws line loads onto the PDF canvas in four groups: loads normal to an axis, loads parallel to
 * an axis, shear edge-connection reactions in other planes, and line moments parallel to an axis.
 * It works for the selector's current combination through Create, or for each printable
 * combination through AllLoadCombinations. Each group sets layerName, creates its base layer once
 * per Clear cycle, and adds layer memberships. It then hands each load to a helper canvas, with
 * layer names prefixed by the combination Guid string. Other-plane reactions are first grouped by
 * shared line and assigned element, split at load endpoints and summed per piece. layerName, the
 * three layer flags and the combination fields are shared state reset by Clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Language.Mechanics;
using FluentPDF.File;
using WelveTia.Print.Drawing.Icons;
using WelveTia.Print.Drawing.Object.Load.Line;
using Domain.Interfaces;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Rotation2D.Loads.Line;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.Settings;
using Domain.UnitOfWork;

namespace WelveTia.Print.Drawing.Object
{
    public class PdfCanvasLineLoads : Common.Interfaces.Common.IClear<PdfCanvasLineLoads>
    {
        /// <summary>
        /// Supplies the text used as layer names for line and shear loads.
        /// </summary>
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IBuildingSelector buildingSelector;
        private readonly PdfIcons pdfIcons;
        private readonly PdfCanvasLoadNormalToAxis pdfCanvasLoadNormalToAxis;
        private readonly PdfCanvasLoadParallelToAxis pdfCanvasLoadParallelToAxis;
        private readonly PdfCanvasMomentParallelToAxis pdfCanvasMomentParallelToAxis;
        private readonly IDecimalSettings decimalSettings;
        private string layerName;
        /// <summary>
        /// Layer flags: true after Clear, so the first group that draws creates its base layer; set
        /// false afterwards so the layer is built once per Clear cycle, even across combinations.
        /// </summary>
        private bool addLineLoadLayerButton;
        private bool addShearLoadLayerButton;
        private bool addMomentLoadLayerButton;
        /// <summary>
        /// Guid.Empty means single-combination mode: names get no prefix and only the tag
        /// membership is built.
        /// </summary>
        private Guid loadCombinationGuid;
        private string loadCombinationGuidString;

        public PdfCanvasLineLoads(IPdfBuilder pdfBuilder, 
            ILoadCombinationService loadCombinationService, 
            IBuildingSelector buildingSelector,
            PdfIcons pdfIcons,
            PdfCanvasLoadNormalToAxis pdfCanvasLoadNormalToAxis, PdfCanvasLoadParallelToAxis pdfCanvasLoadParallelToAxis, PdfCanvasMomentParallelToAxis pdfCanvasMomentParallelToAxis, IDecimalSettings decimalSettings, IUnitOfWork unitOfWork)
        {
            // Clear only sets plain fields, so calling it before the injected services are stored
            // is harmless; it arms the three layer flags.
            Clear();
            this.pdfBuilder = pdfBuilder;
            this.loadCombinationService = loadCombinationService;
            this.buildingSelector = buildingSelector;
            this.pdfIcons = pdfIcons;
            this.pdfCanvasLoadNormalToAxis = pdfCanvasLoadNormalToAxis;
            this.pdfCanvasLoadParallelToAxis = pdfCanvasLoadParallelToAxis;
            this.pdfCanvasMomentParallelToAxis = pdfCanvasMomentParallelToAxis;
            this.decimalSettings = decimalSettings;
            this.unitOfWork = unitOfWork;
        }
        /// <summary>
        /// Does not call Clear, so the flags and combination fields keep whatever an earlier call
        /// left.
        /// </summary>
        public void Create()
        {
            CreateLoadsNormalToAxis();
            CreateLoadsParallelToAxis();
            CreateLoadsOtherPlanes();
            CreateMomentsParallelToAxis();
        }

        /// <summary>
        /// Clear runs once before the loop, so each base layer is created only for the first
        /// combination that has such loads; memberships are added for every combination.
        /// </summary>
        public void AllLoadCombinations()
        {
            Clear();
            foreach (var loadCombination in loadCombinationService.GetAllCalculatedToPrint())
            {
                loadCombinationGuid = loadCombination.Guid;
                loadCombinationGuidString = loadCombinationGuid.ToString();
                buildingSelector.Loads.Set.LoadCombination(loadCombinationGuid);
                CreateLoadsNormalToAxis();
                CreateLoadsParallelToAxis();
                CreateLoadsOtherPlanes();
                CreateMomentsParallelToAxis();
            }
        }

        private void CreateLoadsNormalToAxis()
        {
            var lineLoad2Ds = buildingSelector.Loads.Get.LineLoadsNormalToAxis().ToList();
            // layerName must be set before AddLineLoadLayers, because CreateLayer and
            // AddLayerMembership read it.
            layerName = mechanicsLanguage.LineLoads.UppercaseFirst();

            if (lineLoad2Ds.Any())
            {
                AddLineLoadLayers();
            }

            foreach (var normalLineLoad2D in lineLoad2Ds)
            {
                // Zero-length loads are skipped.
                if (normalLineLoad2D.GetStartPoint().Equals(normalLineLoad2D.GetEndPoint()))
                {
                    continue;
                }

                pdfCanvasLoadNormalToAxis
                    .SetLayer(loadCombinationGuidString + layerName)
                    .SetTagLayer(loadCombinationGuidString + layerName + "Tags")
                    .Create(normalLineLoad2D);
            }
        }

        private void CreateLoadsParallelToAxis()
        {
            var lineLoad2Ds = buildingSelector.Loads.Get.LineLoads2DParallelToAxis().ToList();
            layerName = mechanicsLanguage.ShearLoads.UppercaseFirst();

            if (lineLoad2Ds.Any())
            {
                AddShearLoadLayers();
            }

            foreach (var loadParallelToLine2D in lineLoad2Ds)
            {
                if (loadParallelToLine2D.GetStartPoint().Equals(loadParallelToLine2D.GetEndPoint()))
                {
                    continue;
                }

                pdfCanvasLoadParallelToAxis
                    .SetLayer(loadCombinationGuidString + layerName)
                    .SetTagLayer(loadCombinationGuidString + layerName + "Tags")
                    .Create(loadParallelToLine2D);
            }
        }

        private void CreateLoadsOtherPlanes()
        {
            var shearEdgeConnections = buildingSelector.GetReactions.GetAllShearEdgeConnectionReactionsOtherPlanes().ToList();
            // Shares the shear layer name and the shear flag with CreateLoadsParallelToAxis, so
            // both groups draw on one base layer.
            layerName = mechanicsLanguage.ShearLoads.UppercaseFirst();

            if (shearEdgeConnections.Any())
            {
                AddShearLoadLayers();
            }

            var shearLoadLineSegment = shearEdgeConnections.Select(x => x.Get3DLineSegment()).ToList();
            var shearLoadLines = new List<ILineLoad3D>();
            // Reactions are grouped by the line they lie on, compared with the default tolerance,
            // so overlapping pieces along one line can be summed.
            var unitLines = shearLoadLineSegment.GetUniqueLines();
            foreach (var uniqueLine in unitLines)
            {
                var loadsOnLine = shearEdgeConnections.Where(x => uniqueLine.Equals(x.Get3DLine()).ToleranceDefault()).ToList();
                // Loads on different elements along the same line are kept apart and summed
                // separately.
                var assignedElements = loadsOnLine.Select(x => x.AssignedToElementGuid).Distinct();
                foreach (var assignedElement in assignedElements)
                {
                    var loadsOnAssignedElement = loadsOnLine.Where(x => x.AssignedToElementGuid.Equals(assignedElement)).ToList();
                    // Positions of all load endpoints along the line, sorted; consecutive pairs
                    // bound the pieces. For example, loads spanning 0–4 and 2–6 give the pieces
                    // 0–2, 2–4 and 4–6.
                    var locationScalars = loadsOnAssignedElement.Select(x => x.Get3DLineSegment())
                        .Get1DScalars(uniqueLine, 6).OrderBy(x => x).ToList();

                    // Stops at Count - 1 to pair each position with the next; fewer than two
                    // positions give no pieces.
                    for (int i = 0; i < locationScalars.Count - 1; i++)
                    {
                        var segment = LineSegment3D.NewLineSegment()
                            .Point1(uniqueLine.GetPointOnLine(locationScalars[i]))
                            .Point2(uniqueLine.GetPointOnLine(locationScalars[i + 1]));

                        // The first load cut to the sub-segment serves as a template (a load that
                        // misses it comes back as a zero load over it); a gap between loads gets
                        // no contributing part below and adds nothing.
                        var segmentLoad = loadsOnAssignedElement.Select(x => x.DeepCopy().SelectPart(segment)).FirstOrDefault(x => x.Start.Equals(x.End, Math.Pow(10, -5)) == false);
                        // Null when no load on the element has a non-zero-length part on this
                        // piece.
                        if (segmentLoad == null)
                        {
                            continue;
                        }
                        // The template keeps its geometry, but its values and comment are reset so
                        // the sum starts from zero.
                        segmentLoad.StartValue = 0;
                        segmentLoad.EndValue = 0;
                        segmentLoad.Comment = "";
                        foreach (var load in loadsOnAssignedElement)
                        {
                            var loadPart = load.DeepCopy().SelectPart(segment);

                            // Parts of zero length or with no load are left out of the sum.
                            if (loadPart.Start.Equals(loadPart.End, Math.Pow(10,-5)) || loadPart.AnyLoad() == false)
                            {
                                continue; 
                            }
                            // A part running opposite to the template has its signs flipped, so a
                            // part of 2 along the reverse direction adds -2.
                            if (loadPart.Get3DLine().Direction.Equals(segmentLoad.Get3DLine().Direction) == false)
                            {
                                loadPart.StartValue *= -1;
                                loadPart.EndValue *= -1;
                            }

                            // Each part is read at the template's own ends, so all parts add at
                            // the same two points.
                            segmentLoad.StartValue += loadPart.GetLoadAtPoint(segmentLoad.Start);
                            segmentLoad.EndValue += loadPart.GetLoadAtPoint(segmentLoad.End);
                            // The breakdown of contributions goes into the comment only when
                            // several loads share the element.
                            if (loadsOnAssignedElement.Count > 1)
                            {
                                segmentLoad.Comment += $"\n{loadPart.Comment}\n{loadPart.GetResultantAbsolute().RoundToDecisive(3)}";
                            }
                            shearLoadLines.Add(segmentLoad);
                        }
                    }
                }
            }

            foreach (var lineLoad3D in shearLoadLines)
            {
                // Zero-length loads and those whose absolute resultant is below 0.5 are not drawn.
                if (lineLoad3D.GetStartPoint().Equals(lineLoad3D.GetEndPoint()) || lineLoad3D.GetResultantAbsolute() < 0.5)
                {
                    continue;
                }

                var wall = unitOfWork.ElementRepository.Get(lineLoad3D.AssignedToElementGuid);
                // Looks up the wall's mark slab and takes its first edge that, placed by the
                // wall's rotation and position, meets the load segment in two parallel
                // intersection points.
                var edge = unitOfWork.SlabRepository.Get(wall.MarkGuid).Geometry.GetAllEdges()
                    .FirstOrDefault(x=> x.GetLineSegment3D(wall.Quaternion, wall.Placement) is { } edgeSegment && edgeSegment.ParallelIntersections(lineLoad3D.Get3DLineSegment()).ToleranceDefault().Count() == 2);
                // Projects the 3D load into 2D with the selector's current location rotation.
                var lineSegment2DLoad2D = new LoadParallelToLine2D(decimalSettings, lineLoad3D, buildingSelector.Location.Get.Quaternion());
                var offset = new Point2D();
                if (edge != null)
                {
                    // Shifts the drawing 0.1 off the matching edge, toward its clockwise side;
                    // with no matching edge the offset stays zero.
                    offset = edge.GetDirectionPerpendicularClockwiseAtCenter().ConvertToUnitVector().Scale(0.1);
                }

                pdfCanvasLoadParallelToAxis
                    .SetLayer(loadCombinationGuidString + layerName)
                    .SetTagLayer(loadCombinationGuidString + layerName + "Tags")
                    .Create(lineSegment2DLoad2D, offset, lineLoad3D.Comment);
            }
        }

        private void CreateMomentsParallelToAxis()
        {
            var lineMoment2Ds = buildingSelector.Loads.Get.LineMoments2DParallelToAxis().ToList();
            // Moments use the literal layer name "LMoments".
            layerName = "LMoments";

            if (lineMoment2Ds.Any())
            {
                AddMomentLoadLayers();
            }

            foreach (var loadParallelToLine2D in lineMoment2Ds)
            {
                if (loadParallelToLine2D.GetStartPoint().Equals(loadParallelToLine2D.GetEndPoint()))
                {
                    continue;
                }
                // Unlike the load canvases, the moment canvas takes both layer names as arguments.
                pdfCanvasMomentParallelToAxis.Create(loadParallelToLine2D, loadCombinationGuidString + layerName, loadCombinationGuidString + layerName + "Tags");
            }
        }

        /// <summary>
        /// Creates the line-load base layer once per Clear cycle, then adds memberships on every
        /// call.
        /// </summary>
        private void AddLineLoadLayers()
        {
            if (addLineLoadLayerButton)
            {
                CreateLayer();
                addLineLoadLayerButton = false;
            }

            AddLayerMembership();
        }
        private void AddShearLoadLayers()
        {
            if (addShearLoadLayerButton)
            {
                CreateLayer();
                addShearLoadLayerButton = false;
            }

            AddLayerMembership();
        }
        private void AddMomentLoadLayers()
        {
            if (addMomentLoadLayerButton)
            {
                CreateLayer();
                addMomentLoadLayerButton = false;
            }

            AddLayerMembership();
        }

        /// <summary>
        /// Builds the base layer named by layerName and marks it hidden in the layer list.
        /// </summary>
        private void CreateLayer()
        {
            pdfBuilder.ContinueCanvas().Layer.Name(layerName).HideInLayers().Build();
        }

        /// <summary>
        /// For example, combination "g" and layer "ShearLoads" give membership "gShearLoadsTags"
        /// over ShearLoads, ForceValues and g. They also give "gShearLoads" over ShearLoads and g.
        /// </summary>
        private void AddLayerMembership()
        {
            // Refreshes the string from the Guid in multi-combination mode; in single mode both
            // stay empty.
            if (loadCombinationGuid != Guid.Empty)
            {
                loadCombinationGuidString = loadCombinationGuid.ToString();
            }
            var layerMembershipBuilder = pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
                .Name(loadCombinationGuidString + layerName + "Tags")
                .AllOn()
                .AddLayer(layerName)
                .AddLayer("ForceValues");

            if (loadCombinationGuid != Guid.Empty)
            {
                // Concatenating the Guid with a string uses its ToString, so this name matches the
                // object layer named in the drawing calls.
                pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
                    .Name(loadCombinationGuid + layerName)
                    .AllOn()
                    .AddLayer(layerName)
                    .AddLayer(loadCombinationGuidString)
                    .Build();
                layerMembershipBuilder.AddLayer(loadCombinationGuidString);
            }

            layerMembershipBuilder.Build();
        }

        /// <summary>
        /// Returns this for chaining; restores single-combination mode and arms all three layer
        /// flags.
        /// </summary>
        public PdfCanvasLineLoads Clear()
        {
            layerName = "";
            addLineLoadLayerButton = true;
            
            addShearLoadLayerButton = true;
            
            addMomentLoadLayerButton = true;
            
            loadCombinationGuid = Guid.Empty;
            loadCombinationGuidString = "";
            return this;
        }
    }
}
