/*
 * Draws the vertical bars of a storey in plan on the shared PDF canvas: beams and columns whose
 * left axis points along ±Z, and fictitious bars with the same orientation. Each is drawn as a
 * cross-section shape with a name label, a tooltip and a dimension point. Create must run first,
 * because it stores the canvas, the dimension-line collector and the isolate flag that the drawing
 * methods read, and it registers the layers before any shape is added. Layer names derive from
 * "Column". When stabilizing elements are isolated, non-stabilizing ones go to their own layer and
 * label memberships.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Canvas;
using FluentPDF.Enum;
using FluentPDF.File;
using PREFAB.Print.Drawing.Storey;
using WelveTia.Print.Drawing.Object;
using WelveTia.Print.Element;
using WelveTia.Print.StoreyFloorPlan;
using static FluentPDF.Common.Fonts;


namespace WelveTia.Print.Drawing.Storey
{
    public class PdfCanvasColumns
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IBuildingSelector _buildingSelector;
        private readonly IPdfBuilder _pdfBuilder;
        private readonly PdfBarInformation _pdfBarInformation;
        private readonly PdfCanvasGeometry _pdfCanvasGeometry;
        /// <summary>
        /// Set by AddLayer; shapes of non-stabilizing elements use it with "NonStabilizingElement"
        /// appended, and labels use it prefixed with "T".
        /// </summary>
        private string _layerName;
        /// <summary>
        /// Canvas, PdfCanvasDimensionLines and IsolateStabilizingElements are assigned only in
        /// Create; AddFictiousBarToCanvas dereferences Canvas and PdfCanvasDimensionLines directly,
        /// so it depends on Create having run.
        /// </summary>
        protected ICanvasBuilderFacade Canvas;
        protected PdfCanvasDimensionLines PdfCanvasDimensionLines;
        protected bool IsolateStabilizingElements;

        public PdfCanvasColumns(IUnitOfWork unitOfWork, IBuildingSelector buildingSelector, IPdfBuilder pdfBuilder, PdfBarInformation pdfBarInformation, PdfCanvasGeometry pdfCanvasGeometry)
        {
            _unitOfWork = unitOfWork;
            _buildingSelector = buildingSelector;
            _pdfBuilder = pdfBuilder;
            _pdfBarInformation = pdfBarInformation;
            _pdfCanvasGeometry = pdfCanvasGeometry;
        }

        public void Create(PdfCanvasDimensionLines pdfCanvasDimensionLines, bool isolateStabilizingElements, StoreyFloorPlanEnum floorPlanType)
        {
            Canvas = _pdfBuilder.ContinueCanvas();
            PdfCanvasDimensionLines = pdfCanvasDimensionLines;
            IsolateStabilizingElements = isolateStabilizingElements;

            var columnsBeams = _buildingSelector.Bars().GetBeams().ToList();
            columnsBeams.AddRange(_buildingSelector.Bars().GetColumns());
            // A bar counts as vertical when the Z of its left vector is within 1e-4 of +1 or -1:
            // (0, 0, -0.99995) passes, while (0, 0.1, 0.995) misses by 0.005.
            var verticalBars = columnsBeams.Where(x => System.Math.Abs(System.Math.Abs(x.Element.Quaternion.GetLeftVector().Z) - 1) < System.Math.Pow(10, -4)).ToList();
            var verticalFictitiousBars = _buildingSelector.Bars().GetAllFictitiousBars().Where(x => System.Math.Abs(System.Math.Abs(x.Element.Quaternion.GetLeftVector().Z) - 1) < System.Math.Pow(10, -4)).ToList();

            // Layers are registered only when something will be drawn, and after
            // IsolateStabilizingElements is stored, because AddLayer reads that flag.
            if(verticalBars.Any() || verticalFictitiousBars.Any()) AddLayer();

            foreach (var elementDefinition in verticalBars) AddBarToCanvas(elementDefinition, floorPlanType);

            foreach (var elementDefinition in verticalFictitiousBars) AddFictiousBarToCanvas(elementDefinition, floorPlanType);
        }

        public void AddBarToCanvas(IElementDefinition<IBarMark> elementDefinition, StoreyFloorPlanEnum floorPlanType)
        {
            var alignmentPoint = elementDefinition.Mark.PhysicalAlignment.First().DeepCopy();
            var rotationVectorCross = elementDefinition.Element.Quaternion.GetUpVector().CrossProduct(new Point3D(1, 0, 0)).GetLength();
            var rotationVectorDot = elementDefinition.Element.Quaternion.GetUpVector().DotProduct(new Point3D(1, 0, 0));
            // Atan2 of the cross-product length, which is never negative, and the dot product
            // gives the angle between the up vector and the X axis in 0..π; an up vector of (0, 1,
            // 0) gives 1 and 0, so π/2.
            var rotationAngle = System.Math.Atan2(rotationVectorCross, rotationVectorDot);
            // Plan position of the section origin: the element placement cast to Point2D, plus the
            // first alignment point rotated by the same angle as the section.
            var elementPlacement = ((Point2D)elementDefinition.Element.Placement.DeepCopy()).Add(alignmentPoint.Rotate(rotationAngle));
			
            // Non-stabilizing elements get the separate layer only when isolation is on; otherwise
            // every bar shares the base layer.
            var layerName = IsolateStabilizingElements && elementDefinition.Element.IsStabilizingElement == false ? _layerName + "NonStabilizingElement" : _layerName;

            // One filled shape per section material of the start section, coloured by material
            // type and grouped under the element name, so the tooltip after the loop covers all of
            // them.
            foreach (var sectionMaterial in _unitOfWork.SectionMaterialRepository.GetAllSectionMaterialsInSection(elementDefinition.Mark.StartSection))
            {
                var pdfBar = _pdfBuilder.ContinueCanvas().AddShape();
                if (floorPlanType == StoreyFloorPlanEnum.FloorPlan)
                    pdfBar.ReferenceForThis($"{elementDefinition.Element.Guid}{StoreyFloorPlanEnum.FloorPlan}");
                var section = _unitOfWork.SectionRepository.Get(sectionMaterial.SectionGuid).Geometry.DeepCopy().Rotate(rotationAngle);
                var color = PdfMaterial.Color(_unitOfWork.MaterialRepository.Get(sectionMaterial.MaterialGuid).MaterialType);
                _pdfCanvasGeometry.Geometry(pdfBar, section.DeepCopy().Add(elementPlacement), color);
                pdfBar.Set().Fill(color).AddToLayer(layerName).Build();

                pdfBar.SetGroupName(elementDefinition.Element.Name);

                // If Create has not run, Canvas is null, and the method returns after the first
                // material's shape, skipping the dimension point, label and tooltip.
                if (Canvas == null) return;

                // The point and label are added inside the loop, so a section with two materials
                // yields two points and two labels at the same position.
                PdfCanvasDimensionLines.AddPoint(elementPlacement);

                _pdfBuilder.ContinueCanvas().AddText().InsertionPoint(elementPlacement.X, elementPlacement.Y).Append(elementDefinition.Element.Name)
                    .TextStyle.Size(8).Return().AddToLayer("T" + layerName).Build();
            }

            // The tooltip goes on the element's group and combines bar data with the building's
            // load combination.
            _pdfBuilder.ContinueCanvas().GetGroup(elementDefinition.Element.Name).Action.ToolTip().Add(_pdfBarInformation.ToolTip(elementDefinition, _buildingSelector.Loads.Get.LoadCombination())).Build();
        }

        public void AddFictiousBarToCanvas(IElementDefinition<IFictitiousBarMark> elementDefinition, StoreyFloorPlanEnum floorPlanType)
        {
            var geometry = elementDefinition.Mark.ConvertPropertiesToSection().Geometry;

            var rotationVectorCross = elementDefinition.Element.Quaternion.GetUpVector().CrossProduct(new Point3D(1, 0, 0)).GetLength();
            var rotationVectorDot = elementDefinition.Element.Quaternion.GetUpVector().DotProduct(new Point3D(1, 0, 0));
            var rotationAngle = System.Math.Atan2(rotationVectorCross, rotationVectorDot);

            var geometry2D = geometry.DeepCopy().Rotate(rotationAngle);
            // Fictitious bars have no alignment offset; the rotated geometry is placed straight at
            // the element placement.
            var point = elementDefinition.Element.Placement.DeepCopy();

            // Drawn in olive rather than a material colour.
            var pdfBar = Canvas.AddShape();
            _pdfCanvasGeometry.Geometry(pdfBar, geometry2D.DeepCopy().Add(point), Color.Olive);

            var layerName = IsolateStabilizingElements && elementDefinition.Element.IsStabilizingElement == false ? _layerName + "NonStabilizingElement" : _layerName;
            pdfBar.Action.ToolTip(elementDefinition.Mark.Name, Regular).Set().AddToLayer(layerName).Build();

            if (floorPlanType == StoreyFloorPlanEnum.FloorPlan)
                pdfBar.ReferenceForThis($"{elementDefinition.Element.Guid}{StoreyFloorPlanEnum.FloorPlan}");

            PdfCanvasDimensionLines.AddPoint(point);

            Canvas.AddText().InsertionPoint(point.X, point.Y).Append(elementDefinition.Element.Name).TextStyle.Size(8).Return()
                .AddToLayer("T" + layerName).Build();
        }

        private void AddLayer()
        {
            // The enum name gives "Column", so the names used are "Column", "TColumn" and, with
            // isolation, "ColumnNonStabilizingElement" and "TColumnNonStabilizingElement".
            _layerName = ElementType.Column.ToString();

            // Labels go to the "TColumn" membership, which combines the Column and Tags layers
            // under AllOn, so hiding either layer hides the labels.
            Canvas.Layer.AddLayerMembership().Name("T" + _layerName).AllOn().AddLayer(_layerName).AddLayer("Tags").Build();

            // Without isolation, the non-stabilizing memberships are not created, matching the
            // layer choice in the drawing methods.
            if (IsolateStabilizingElements == false) return;

            var nonStabilizingElementLayerName = _layerName + "NonStabilizingElement";

            Canvas.Layer.AddLayerMembership().Name(nonStabilizingElementLayerName).AllOn().AddLayer(_layerName).AddLayer("NonStabilizingElement").Build();
            Canvas.Layer.AddLayerMembership().Name("T" + nonStabilizingElementLayerName).AllOn().AddLayer(_layerName).AddLayer("Tags").AddLayer("NonStabilizingElement").Build();
        }
    }
}
