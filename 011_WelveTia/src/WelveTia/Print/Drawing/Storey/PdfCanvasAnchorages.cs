/*
 * Draws rebar anchorage cross-sections onto the current PDF canvas for a storey plan. Create keeps
 * the anchorages whose truss has a vertical left vector and sorts those attached to a FEM shell
 * mark into two lists by the bar's direction away from that shell. AddAnchoragesToCanvas then
 * draws each one as a rotated section with a tooltip, a name label and, for circular sections, a
 * pipe circle, and it records the insertion point on the dimension lines. The canvas, dimension
 * lines, isolation flag and layer names live in fields that Create and AddLayer fill, so the
 * private helpers depend on Create having run first.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using Domain.Services.Selector;
using FluentPDF.Canvas;
using FluentPDF.File;
using WelveTia.Print.Drawing.Icons;
using WelveTia.Print.Drawing.Object;
using PREFAB.Print.Drawing.Storey;
using FluentPDF.Enum;
using Domain.Language.ElementTypes;
using Domain.UnitOfWork;
using Point2D = Common.Geometry.Point2D;

namespace WelveTia.Print.Drawing.Storey
{
    public class PdfCanvasAnchorages
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfIcons pdfIcons;
        private readonly PdfBarInformation pdfBarInformation;
        private readonly PdfCanvasGeometry pdfCanvasGeometry;
        /// <summary>
        /// Assigned only in AddLayer, which runs only when at least one anchorage passes the
        /// filter; with none, nothing is drawn and these are never read.
        /// </summary>
        private string bottomLayerName;
        private string topLayerName;
        private ICanvasBuilderFacade canvas;
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();

        /// <summary>
        /// The caller's collector; every drawn anchorage adds its insertion point to it.
        /// </summary>
        protected PdfCanvasDimensionLines PdfCanvasDimensionLines;
        protected bool IsolateStabilizingElements;

        public PdfCanvasAnchorages(IUnitOfWork unitOfWork,
            IBuildingSelector buildingSelector,
            IPdfBuilder pdfBuilder,
            PdfIcons pdfIcons,
            PdfBarInformation pdfBarInformation,
            PdfCanvasGeometry pdfCanvasGeometry)
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.pdfBuilder = pdfBuilder;
            this.pdfIcons = pdfIcons;
            this.pdfBarInformation = pdfBarInformation;
            this.pdfCanvasGeometry = pdfCanvasGeometry;
        }

        public void Create(PdfCanvasDimensionLines pdfCanvasDimensionLines, bool isolateStabilizingElements)
        {
            PdfCanvasDimensionLines = pdfCanvasDimensionLines;
            // The canvas is kept in a field because AddLayer and the drawing helpers all write to
            // it.
            canvas = pdfBuilder.ContinueCanvas();
            // Must be assigned before AddLayer, which reads it to decide whether to add the
            // NonStabilizingElement layers.
            IsolateStabilizingElements = isolateStabilizingElements;
            // |abs(Z) - 1| < 1e-4 keeps trusses whose left vector points straight up or down; Z =
            // -0.99995 passes, while Z = 0.99 does not.
            var elements = buildingSelector.Bars().GetRebarAnchorage().ToList().Where(x => System.Math.Abs(System.Math.Abs(x.Truss.Element.Quaternion.GetLeftVector().Z)-1) < System.Math.Pow(10, -4)).ToList();
            if (elements.Any())
            {
                AddLayer();
            }

            var anchoragesTop = new List<Domain.Services.Bar.Anchorage.IAnchorage>();
            var anchoragesBottom = new List<Domain.Services.Bar.Anchorage.IAnchorage>();

            foreach (var anchorage in elements)
            {
                // An anchorage whose two ends connect to the same element is skipped.
                if (anchorage.StartConnectedElementGuid == anchorage.EndConnectedElementGuid)
                {
                    continue;
                }

                var elementDefinition = anchorage.Truss;
                // The local edge is moved into global coordinates with the element's quaternion
                // and placement so the bar's vertical direction can be tested.
                var lineSegment2D = elementDefinition.Mark.Edge.GetLineSegment();
                var lineSegment3D = LineSegment3D.NewLineSegment()
                    .Point1(lineSegment2D.Point1.TransformLocalToGlobal(elementDefinition.Element.Quaternion, elementDefinition.Element.Placement))
                    .Point2(lineSegment2D.Point2.TransformLocalToGlobal(elementDefinition.Element.Quaternion, elementDefinition.Element.Placement));

                // At the start connection the vector is built from Point1 and Point2, and at the
                // end connection in reverse order. A unit Z within 1e-5 of -1 goes to
                // anchoragesTop and of +1 to anchoragesBottom; other directions are not drawn.
                // When both ends meet FEM shells, the reversed vectors place the anchorage in each
                // list once.
                foreach (var guid in buildingSelector.Shells().GetFEMMarks().Select(x => x.Element.Guid))
                {
                    if (guid == anchorage.StartConnectedElementGuid)
                    {
                        if (System.Math.Abs(new Point3D(lineSegment3D.Point1, lineSegment3D.Point2).ConvertToUnitVector().Z + 1) < System.Math.Pow(10, -5))
                        {
                            anchoragesTop.Add(anchorage);
                        }
                        if (System.Math.Abs(new Point3D(lineSegment3D.Point1, lineSegment3D.Point2).ConvertToUnitVector().Z - 1) < System.Math.Pow(10, -5))
                        {
                            anchoragesBottom.Add(anchorage);
                        }
                    }

                    if (guid == anchorage.EndConnectedElementGuid)
                    {
                        if (System.Math.Abs(new Point3D(lineSegment3D.Point2, lineSegment3D.Point1).ConvertToUnitVector().Z + 1) < System.Math.Pow(10, -5))
                        {
                            anchoragesTop.Add(anchorage);
                        }
                        if (System.Math.Abs(new Point3D(lineSegment3D.Point2, lineSegment3D.Point1).ConvertToUnitVector().Z - 1) < System.Math.Pow(10, -5))
                        {
                            anchoragesBottom.Add(anchorage);
                        }
                    }
                }
            }

            // Entries from anchoragesTop pass true, which selects bottomLayerName in
            // AddAnchoragesToCanvas, and anchoragesBottom the reverse.
            foreach (var anchorage in anchoragesTop)
            {
                AddAnchoragesToCanvas(anchorage, true);
            }
            foreach (var anchorage in anchoragesBottom)
            {
                AddAnchoragesToCanvas(anchorage, false);
            }

        }

        private void AddAnchoragesToCanvas(Domain.Services.Bar.Anchorage.IAnchorage anchorage, bool isBottomAnchorage)
        {
            var elementDefinition = anchorage.Truss;
            // Uses the first physical alignment offset and the first section part of the start
            // section; both are taken with First().
            var heightLocalToGlobal = elementDefinition.Mark.PhysicalAlignment.First();
            var guids = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(elementDefinition.Mark.StartSection);
            var geometry = unitOfWork.SectionRepository.Get(guids.First()).Geometry;
            //Calculate the angle of the rebar/truss element in relation to the global x-vector
            var cross = elementDefinition.Element.Quaternion.GetUpVector().CrossProduct(new Point3D(1, 0, 0)).GetLength();
            var dot = elementDefinition.Element.Quaternion.GetUpVector().DotProduct(new Point3D(1, 0, 0));
            var angle = System.Math.Atan2(cross, dot);
            
            // The section outline and the alignment offset are rotated by the same angle; the
            // rotated offset plus the element placement gives the insertion point used below.
            var geometryRotated = geometry.DeepCopy().Rotate(angle);
            var heightLocalToGlobalRotated = elementDefinition.Element.Placement.DeepCopy().Add(heightLocalToGlobal.DeepCopy().Rotate(angle));
            
            var layerName = isBottomAnchorage ? bottomLayerName : topLayerName;
            // With isolation on, non-stabilizing elements go to the suffixed layer made in
            // AddLayer; the label below uses "T" plus this name, matching the tag layers.
            var elementLayer = IsolateStabilizingElements && !elementDefinition.Element.IsStabilizingElement ? layerName + "NonStabilizingElement" : layerName;
            var canvasBuilder = canvas.AddShape().AddToLayer(elementLayer)
                .Action.ToolTip().Add(pdfBarInformation.ToolTip(elementDefinition, buildingSelector.Loads.Get.LoadCombination())).Build();
            // The section is filled gray, and the stroke is then set to black.
            pdfCanvasGeometry.Geometry(canvasBuilder, geometryRotated.DeepCopy().Add(heightLocalToGlobalRotated), Color.Gray);
            
            canvasBuilder.Set().Stroke(Color.Black).Build();

            PdfCanvasDimensionLines.AddPoint(heightLocalToGlobalRotated);
            // The circle test uses the unrotated geometry.
            AddPipeAroundCircularRebars(geometry, heightLocalToGlobalRotated, elementDefinition, elementLayer);
            
            canvas.AddText().InsertionPoint(heightLocalToGlobalRotated.X, heightLocalToGlobalRotated.Y).Append(elementDefinition.Element.Name).TextStyle.Size(8).Return().AddToLayer("T" + elementLayer).Build();
        }

        private void AddPipeAroundCircularRebars(IGeometry sectionGeometry, Point2D placement, Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarMark> elementDefinition, string elementLayer)
        {
            if (sectionGeometry.OuterGeometry.IsCircle())
            {
                // The diameter passed in is twice the radius of the outline's first edge; the
                // returned pipe size is halved below to give the drawn radius.
                var pipeRadius = PipeAnchorages(sectionGeometry.OuterGeometry.Edges.First().Radius * 2);

                canvas.AddShape().MoveTo(placement.X, placement.Y).Circle().Center(placement.X, placement.Y).Radius(pipeRadius/ 2)
                    .Set().Stroke(Color.Gray).LineWidth(0.00001)
                    .Action.ToolTip().Add(pdfBarInformation.ToolTip(elementDefinition,
                        buildingSelector.Loads.Get.LoadCombination())).Build().AddToLayer(elementLayer).Build();
            }
        }
        
        /// <summary>
        /// The diameter divided by 1000 is banded at 16.1 and 25.1. For example, 20000 gives 20 and
        /// returns 0.06, drawn with radius 0.03; below 16.1 gives 0.08, and 25.1 or more gives
        /// 0.07.
        /// </summary>
        private static double PipeAnchorages(double diameter)
        {
            var mm = diameter / 1000;
            if (mm >= 16.1 && mm < 25.1)
            {
                return 0.06;
            }
            if (mm >= 25.1)
            {
                return 0.07;
            }

            return 0.08;
        }

        /// <summary>
        /// Creates the hidden "LoadInformation" parent and the B/T membership layers, their
        /// "T"-prefixed tag variants and, when isolating, the NonStabilizingElement variants. These
        /// names must match the ones composed in AddAnchoragesToCanvas.
        /// </summary>
        private void AddLayer()
        {
            var name = "LoadInformation";
            canvas.Layer.Name("LoadInformation").HideInLayers().Build();
            bottomLayerName = "B" + name;
            topLayerName = "T" + name;
            canvas.Layer.AddLayerMembership().Name(bottomLayerName).AllOn().AddLayer(name).AddLayer("Bottom").Build();
            canvas.Layer.AddLayerMembership().Name(topLayerName).AllOn().AddLayer(name).AddLayer("Top").Build();

            canvas.Layer.AddLayerMembership().Name("T" + bottomLayerName).AllOn()
                .AddLayer(name).AddLayer("Tags").AddLayer("Bottom").Build();
            canvas.Layer.AddLayerMembership().Name("T" + topLayerName).AllOn()
                .AddLayer(name).AddLayer("Tags").AddLayer("Top").Build();

            if (IsolateStabilizingElements)
            {
                canvas.Layer.AddLayerMembership().Name(bottomLayerName + "NonStabilizingElement").AllOn().AddLayer(name)
                    .AddLayer("Bottom").AddLayer("NonStabilizingElement").Build();
                canvas.Layer.AddLayerMembership().Name(topLayerName + "NonStabilizingElement").AllOn().AddLayer(name)
                    .AddLayer("Top").AddLayer("NonStabilizingElement").Build();
                canvas.Layer.AddLayerMembership().Name("T" + bottomLayerName + "NonStabilizingElement").AllOn()
                    .AddLayer(name).AddLayer("Tags").AddLayer("Bottom").AddLayer("NonStabilizingElement").Build();
                canvas.Layer.AddLayerMembership().Name("T" + topLayerName + "NonStabilizingElement").AllOn().AddLayer(name)
                    .AddLayer("Tags").AddLayer("Top").AddLayer("NonStabilizingElement").Build();
            }
        }
    }
}
