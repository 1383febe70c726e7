/*
 * Draws the vertical shells of a storey in plan as lines on the shared PDF canvas, each with a
 * tooltip, a name label, dimension lines and filled rectangles for its openings. These are
 * physical slab marks and fictitious shells whose forward vector has almost no Z component. Create
 * stores the canvas, the dimension-line collector and the isolate flag, registers the Plate layers
 * just before the first qualifying shell, and then passes each shell to AddShellToCanvas or
 * AddFictiousShell. Both reduce the shell to the segment between its transformed bounding-box
 * corners and hand an offset and a signed thickness to Openings, which places the opening bands
 * relative to that same segment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Canvas;
using FluentPDF.Enum;
using FluentPDF.File;
using PREFAB.Print.Drawing.Storey;
using WelveTia.Print.Element;
using static FluentPDF.Common.Fonts;

namespace WelveTia.Print.Drawing.Storey
{
    public class PdfCanvasStoreyShells
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IBuildingSelector _buildingSelector;
        private readonly IPdfBuilder _pdfBuilder;
        private readonly PdfShellInformationText _pdfShellInformationText;
        /// <summary>
        /// Set to "Plate" by AddLayer, and stays null when no shell passes the filters.
        /// </summary>
        private string _layerName;
        protected ICanvasBuilderFacade Canvas;
        protected PdfCanvasDimensionLines PdfCanvasDimensionLines;
        protected bool IsolateStabilizingElements;

        public PdfCanvasStoreyShells(IUnitOfWork unitOfWork, IBuildingSelector buildingSelector, IPdfBuilder pdfBuilder, PdfShellInformationText pdfShellInformationText)
        {
            _unitOfWork = unitOfWork;
            _buildingSelector = buildingSelector;
            _pdfBuilder = pdfBuilder;
            _pdfShellInformationText = pdfShellInformationText;
        }

        public void Create(PdfCanvasDimensionLines pdfCanvasDimensionLines, bool isolateStabilizingElements)
        {
            Canvas = _pdfBuilder.ContinueCanvas();
            PdfCanvasDimensionLines = pdfCanvasDimensionLines;
            IsolateStabilizingElements = isolateStabilizingElements;

            var layerAdded = false;
            // An absolute forward-vector Z below 0.001 selects upright shells; layerAdded makes
            // AddLayer run once, before the first shell of either kind, and not at all when none
            // qualify.
            foreach (var elementDefinition in _buildingSelector.Shells().GetPhysicalMarks().Where(x => System.Math.Abs(x.Element.Quaternion.GetForwardVector().Z) < 0.001))
            {
                if (layerAdded == false)
                {
                    AddLayer();
                    layerAdded = true;
                }

                AddShellToCanvas(elementDefinition);
            }

            foreach (var elementDefinition in _buildingSelector.Shells().GetFictitiousShells().Where(x => System.Math.Abs(x.Element.Quaternion.GetForwardVector().Z) < 0.001))
            {
                if (layerAdded == false)
                {
                    AddLayer();
                    layerAdded = true;
                }

                AddFictiousShell(elementDefinition);
            }
        }

        private void AddShellToCanvas(IElementDefinition<ISlabMark> elementDefinition)
        {
            // The minimum and maximum corners of the local bounding box, transformed to global
            // coordinates, become the ends of a plan segment along the shell.
            var shapeBoundingBox = elementDefinition.Mark.Geometry.GetBoundingBox2D();
            var elementPlacement = elementDefinition.Element.Placement;
            var elementQuaternion = elementDefinition.Element.Quaternion;

            var shape = LineSegment3D.NewLineSegment().Point1(shapeBoundingBox.MinimumPoint.TransformLocalToGlobal(elementQuaternion, elementPlacement))
                .Point2(shapeBoundingBox.MaximumPoint.TransformLocalToGlobal(elementQuaternion, elementPlacement));

            var shape2D = LineSegment2D.NewLineSegment().Point1(shape.Point1).Point2(shape.Point2);

            var realtivePlacement = elementDefinition.Element.GetShellCorner(elementDefinition.Mark.GetOffsetToShellCorner());
            // actualPlacement is built from the element placement and the shell corner found from
            // the mark's corner offset; only its length and its equality with the perpendicular
            // are used below.
            var actualPlacement = new Point2D(elementDefinition.Element.Placement, realtivePlacement);

            // The shift is negative only when actualPlacement equals the segment's
            // counter-clockwise perpendicular direction. Otherwise, with length 0.3 and thickness
            // 0.2, the segment moves by 0.3 and then by -0.1, ending at 0.2, midway through a band
            // from 0.3 to 0.1.
            var offsetBy = actualPlacement.Equals(shape2D.GetDirectionPerpendicularCounterClockwise()) ? -actualPlacement.GetLength() : actualPlacement.GetLength();

            var centeredShape = shape2D.Offset(offsetBy).Offset(-elementDefinition.Mark.Thickness / 2);

            // The centred segment, not the raw bounding-box one, feeds the dimension lines.
            PdfCanvasDimensionLines.AddLineSegment2D(centeredShape);

            var color = PdfMaterial.Color(_unitOfWork.MaterialRepository.Get(elementDefinition.Mark.Material).MaterialType);

            var layerName = IsolateStabilizingElements && elementDefinition.Element.IsStabilizingElement == false ? _layerName + "NonStabilizingElement" : _layerName;
            // The shell is a single stroke along the centred segment; its width is the mark's
            // thickness passed to LineWidthMillimeter, so the stroke spans the band around that
            // line.
            Canvas.AddShape().MoveTo(centeredShape.Point1.X, centeredShape.Point1.Y)
                .LineTo(centeredShape.Point2.X, centeredShape.Point2.Y).Action.ToolTip(_pdfShellInformationText.ShellInformationToolTip(elementDefinition), Regular)
                .Set().LineWidthMillimeter(elementDefinition.Mark.Thickness).Stroke(color).AddToLayer(layerName).Build();

            // A negative thickness with the same offset makes the opening band run from offsetBy
            // to offsetBy minus the thickness; with 0.3 and 0.2 that is 0.3 to 0.1, matching the
            // stroke.
            Openings(elementDefinition, -elementDefinition.Mark.Thickness, offsetBy, layerName);

            var textPlacement = centeredShape.GetCenter();

            Canvas.AddText().InsertionPoint(textPlacement.X, textPlacement.Y).Append(elementDefinition.Element.Name).TextStyle.Size(8)
                .Return().AddToLayer("T" + layerName).Build();
        }

        private void AddFictiousShell(IElementDefinition<IFictitiousShellMark> elementDefinition)
        {
            var shapeBoundingBox = elementDefinition.Mark.Geometry.GetBoundingBox2D();
            var elementPlacement = elementDefinition.Element.Placement;
            var elementQuaternion = elementDefinition.Element.Quaternion;

            var shape = LineSegment3D.NewLineSegment().Point1(shapeBoundingBox.MinimumPoint.TransformLocalToGlobal(elementQuaternion, elementPlacement))
                .Point2(shapeBoundingBox.MaximumPoint.TransformLocalToGlobal(elementQuaternion, elementPlacement));

            var shape2D = LineSegment2D.NewLineSegment().Point1(shape.Point1).Point2(shape.Point2);
            var layerName = IsolateStabilizingElements && elementDefinition.Element.IsStabilizingElement == false ? _layerName + "NonStabilizingElement" : _layerName;

            // Fictitious shells use the bounding-box segment unshifted, both for dimensions and
            // for the 0.15-wide olive line.
            PdfCanvasDimensionLines.AddLineSegment2D(shape2D);

            Canvas.AddShape().MoveTo(shape2D.Point1.X, shape2D.Point1.Y).LineTo(shape2D.Point2.X, shape2D.Point2.Y)
                .Action.ToolTip(_pdfShellInformationText.FictitiousShellInformationToolTip(elementDefinition), Regular).Set()
                .LineWidthMillimeter(0.15).Stroke(Color.Olive).AddToLayer(layerName).Build();

            // A thickness of 0.15 with an offset of -0.075 centres the opening band on the
            // segment, from -0.075 to +0.075.
            Openings(elementDefinition, 0.15, -0.075, layerName);

            var textPlacement = shape2D.GetCenter();
            Canvas.AddText().InsertionPoint(textPlacement.X, textPlacement.Y).Append(elementDefinition.Element.Name).TextStyle.Size(8)
                .Return().AddToLayer("T" + layerName).Build();
        }

        private void Openings(IElementDefinition<ICoverMark> elementDefinition, double elementThickness, double offsetValue, string openingLayerName)
        {
            // Holes and the contours returned by GetOuterGeometryOpeningContours are treated
            // alike.
            var openingGeometryList = new List<IContour>(elementDefinition.Mark.Geometry.Holes);
            openingGeometryList.AddRange(elementDefinition.Mark.Geometry.GetOuterGeometryOpeningContours());

            foreach (var openingGeometry in openingGeometryList)
            {
                var openingBoundingBox = openingGeometry.GetBoundingBox2D();
                // Each contour is reduced, like the shell, to the segment between its transformed
                // bounding-box corners.
                var openingCoordinates = LineSegment3D.NewLineSegment().Point1(openingBoundingBox.MinimumPoint.TransformLocalToGlobal(elementDefinition.Element.Quaternion, elementDefinition.Element.Placement))
                    .Point2(openingBoundingBox.MaximumPoint.TransformLocalToGlobal(elementDefinition.Element.Quaternion, elementDefinition.Element.Placement));

                // A contour whose two corners land on the same plan point has no extent in plan
                // and is skipped.
                if (new Point2D(openingCoordinates.Point1).Equals(openingCoordinates.Point2)) continue;

                var openingShape = LineSegment2D.NewLineSegment().Point1(openingCoordinates.Point1).Point2(openingCoordinates.Point2).Offset(offsetValue);
                // openingShape is one side of the band, and a copy shifted by elementThickness is
                // the other; copies are taken so that each Offset moves only its own segment.
                var openingShapeEndLine = openingShape.DeepCopy().Offset(elementThickness);

                // The dimension line lies halfway between the two sides.
                PdfCanvasDimensionLines.AddLineSegment2D(openingShape.DeepCopy().Offset(elementThickness / 2));

                // Both sides then move by 0.005 in opposite directions: for a real shell with
                // offset 0.3 and thickness -0.2 they go from 0.3 and 0.1 to 0.305 and 0.095, and
                // for a fictitious shell from -0.075 and 0.075 to -0.07 and 0.07.
                openingShape.Offset(0.005);
                openingShapeEndLine.Offset(-0.005);

                // The closed path follows one side, crosses to the other side's second point, runs
                // back along it and closes, giving a lime rectangle with a thin red outline on the
                // element's layer.
                Canvas.AddShape().MoveTo(openingShape.Point1.X, openingShape.Point1.Y).LineTo(openingShape.Point2.X, openingShape.Point2.Y)
                    .LineTo(openingShapeEndLine.Point2.X, openingShapeEndLine.Point2.Y).LineTo(openingShapeEndLine.Point1.X, openingShapeEndLine.Point1.Y)
                    .Close().Set().Fill(Color.Lime).LineWidthMillimeter(0.01).Stroke(Color.Red).AddToLayer(openingLayerName).Build();
            }
        }

        private void AddLayer()
        {
            // The enum name gives "Plate", so labels use "TPlate" and, with isolation,
            // non-stabilizing elements use "PlateNonStabilizingElement".
            _layerName = ElementType.Plate.ToString();

            if (IsolateStabilizingElements)
            {
                var nonStabilizingElementLayerName = _layerName + "NonStabilizingElement";

                // Shapes of non-stabilizing elements go to a membership combining Plate and
                // NonStabilizingElement, and their labels to one that also includes Tags.
                Canvas.Layer.AddLayerMembership().Name(nonStabilizingElementLayerName).AllOn().AddLayer(_layerName).AddLayer("NonStabilizingElement").Build();
                Canvas.Layer.AddLayerMembership().Name("T" + nonStabilizingElementLayerName).AllOn().AddLayer(_layerName).AddLayer("Tags").AddLayer("NonStabilizingElement").Build();
            }

            Canvas.Layer.AddLayerMembership().Name("T" + _layerName).AllOn().AddLayer(_layerName).AddLayer("Tags").Build();
        }
    }
}
