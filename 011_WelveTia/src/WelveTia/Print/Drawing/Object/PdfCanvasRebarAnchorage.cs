/*
 * Draws every rebar anchorage bar of the selected building as a green filled contour on the PDF
 * canvas. Each bar's paths are grouped under its element name, with an optional name tag and a
 * hover tooltip. CreateRebarAnchorages caches the canvas, the view quaternion and the current load
 * combination guid. It then stores each bar in the shared rebar field before drawing it, because
 * ToolTip and its helpers read rebar and loadCombinationGuid from fields. The tooltip text is
 * accumulated in the shared toolTip builder in a fixed order: area, then diameter, then design
 * tension force. That text is then placed in a table with a title, a section image and material
 * information.
 */
using System;
using System.Linq;
using Common.ExtensionMethods;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Bar;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Canvas;
using FluentPDF.File;
using PREFAB.Print.Drawing.Elevation;
using WelveTia.Print.Material;

namespace WelveTia.Print.Drawing.Object
{
    public class PdfCanvasRebarAnchorage
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly PdfMaterialToolTip pdfMaterialToolTip;
        private readonly IBarService barService;
        private readonly PdfCanvasGeometry pdfCanvasGeometry;
        private readonly ElevationLayeringService elevationLayeringService;
        protected ICanvasBuilderFacade Canvas;

        private FluentPDF.Text.Regular.IRegularTextBuilder toolTip;
        private Domain.Services.Bar.Anchorage.IAnchorage rebar;
        private Common.Geometry.Quaternion quaternion;
        private readonly Common.Language.Mechanics.MechanicsLanguage mechanicsLanguage = new Common.Language.Mechanics.MechanicsLanguage();
        private readonly Domain.Language.ElementTypes.ElementTypesLanguage elementTypesLanguage = new Domain.Language.ElementTypes.ElementTypesLanguage();
        /// <summary>
        /// Guid.Empty here means no combination is selected, and the design tension force line is
        /// left out.
        /// </summary>
        private Guid loadCombinationGuid;

        public PdfCanvasRebarAnchorage(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork, PdfMaterialToolTip pdfMaterialToolTip, IBarService barService, PdfCanvasGeometry pdfCanvasGeometry, ElevationLayeringService elevationLayeringService)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.pdfMaterialToolTip = pdfMaterialToolTip;
            this.barService = barService;
            this.pdfCanvasGeometry = pdfCanvasGeometry;
            this.elevationLayeringService = elevationLayeringService;
        }

        public void CreateRebarAnchorages(bool elementNameIsShown)
        {
            Canvas = pdfBuilder.ContinueCanvas();
            quaternion = buildingSelector.Location.Get.Quaternion();
            loadCombinationGuid = buildingSelector.Loads.Get.LoadCombination().Guid;
            // rebar must be assigned before drawing, since ToolTip reads the bar from this field.
            foreach (IAnchorage bar in buildingSelector.Bars().GetRebarAnchorage())
            {
                rebar = bar;
                CreateRebarAnchorageOnPlane(bar.Truss, elementNameIsShown);
            }
        }

        private void CreateRebarAnchorageOnPlane(IElementDefinition<IBarMark> bar, bool elementNameIsShown)
        {
            ICanvasBuilderFacade shape = pdfBuilder.ContinueCanvas();
            var barComponents = barService.GetVisibleBarContours(bar, quaternion);
            // Keeps the name tag to one per bar even when the bar has several visible contours.
            var elementNameIsWritten = false;
            foreach (var componentsWithMaterial in barComponents)
            {
                var path = shape.AddShape();
                var contour = componentsWithMaterial.GetContour();
                pdfCanvasGeometry.CreateContour(path, contour, false);
                var layerName = elementTypesLanguage.Anchorages.UppercaseFirst();
                path.SetGroupName(bar.Element.Name);
                if (elementNameIsShown && !elementNameIsWritten)
                {
                    // Takes the midpoint of the first edge's start and the third edge's end, e.g.
                    // (0,0) and (0,2) give (0,1). The contour therefore needs at least three
                    // edges.
                    var insertionPoint = contour.Edges.First().GetStartPoint2D().DeepCopy().Add(contour.Edges.ToList()[2].GetEndPoint2D().DeepCopy()).Scale(0.5);
                    AddTag(bar.Element.Name, insertionPoint, layerName);
                    elementNameIsWritten = true;
                }

                // Every contour is filled green on the anchorage layer, at the z-index the
                // layering service gives anchorages.
                path.Set().Fill(FluentPDF.Enum.Color.Green).AddToLayer(layerName).SetZIndex(elevationLayeringService.RebarAnchorageZIndex).Build();
            }

            // The tooltip is attached to the whole group named after the element, so it covers all
            // contours of the bar.
            shape.GetGroup(bar.Element.Name).Action.ToolTip().Add(ToolTip()).Build();
        }

        private void AddTag(string barName, Common.Geometry.Point2D insertionPoint, string layerName)
        {
            // The tag membership is AllOn over "Tags" and the anchorage layer, so a tag shows only
            // while both layers are visible. It is registered again each time a tag is written.
            var tagLayerName = "Tags" + layerName;
            pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name(tagLayerName).AllOn().AddLayer("Tags").AddLayer(layerName).Build();
            pdfBuilder.ContinueCanvas()
                .AddText().InsertionPoint(insertionPoint.X, insertionPoint.Y).Append(barName).TextStyle.Size(8).Return()
                .AddToLayer(tagLayerName).SetZIndex(elevationLayeringService.RebarAnchorageZIndex).Build();
        }

        private iText.Layout.Element.IBlockElement ToolTip()
        {
            // Returns null when tooltips are disabled in the print settings.
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip()) return null;
            toolTip = pdfBuilder.Add.Text();
            // Only the first section part of the start and end sections is used. First throws if a
            // section has no parts.
            var firstSectionPartGuids = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(rebar.Truss.Mark.StartSection);
            var lastSectionPartGuids = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(rebar.Truss.Mark.EndSection);
            var startSection = unitOfWork.SectionRepository.Get(firstSectionPartGuids.First());
            var endSection = unitOfWork.SectionRepository.Get(lastSectionPartGuids.First());
            // The smaller of the two end section areas is reported.
            ToolTipReinforcementArea(Math.Min(startSection.Geometry.Area(), endSection.Geometry.Area()));
            ToolTipDiameterCircle(startSection, endSection);

            if (loadCombinationGuid != Guid.Empty) ToolTipDesignTensionForce();

            // The table has two columns: a bold title spanning both, then the tooltip text, the
            // start section image and the material information.
            return pdfBuilder.Add.Table()
                .AddColumn().Width(-1).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .DuplicateBuild(2)
                .AddCell(pdfBuilder.Add.Text(mechanicsLanguage.TrussConnection).Append(" - " + rebar.Truss.Element.Name).TextStyle.Bold()
                    .Return().Build()).ColumnSpan(2)
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center).Build()
                .AddCell(toolTip.Build())
                .Build()
                .AddCell(pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(rebar.Truss.Mark.StartSection.ToString()).Build())
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .Build()
                .AddCell(pdfMaterialToolTip.MaterialInformation(rebar, loadCombinationGuid).ToString())
                .Build()
                .Build();
        }

        private void ToolTipReinforcementArea(double areaSquareMeter)
        {
            // Converts square metres to mm², e.g. 0.0002 gives 200 mm².
            toolTip.AppendMath("A").AppendEqual().Append(areaSquareMeter * Math.Pow(10, 6)).Append(" mm").AppendMathSuperscript("2").AppendLine();
        }

        private void ToolTipDiameterCircle(Domain.Models.Dimension.Section.ISection startSection, Domain.Models.Dimension.Section.ISection endSection)
        {
            // A diameter is shown only when both ends share one section whose outer boundary is a
            // single edge with no holes.
            if (startSection.Guid != endSection.Guid) return;
            if (startSection.Geometry.Holes.Any()) return;
            if (startSection.Geometry.OuterGeometry.Edges.Count() != 1) return;

            // Radius in metres times 2 times 1000 gives millimetres, e.g. radius 0.006 gives 12
            // mm.
            var diameter = startSection.Geometry.OuterGeometry.Edges.First().Radius * 2 * 1000;
            if (diameter > 0) toolTip.AppendMath("ø").AppendEqual()
                .Append(diameter).Append(" mm").AppendLine();
        }

        private void ToolTipDesignTensionForce()
        {
            // Added only when printing of calculation checks is enabled. The caller already
            // ensures a combination is selected.
            if (unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks())
                toolTip.AppendMath("T").AppendMathSubscript("Rd").AppendEqual()
                    .Append(rebar.GetDesignTensionForce(loadCombinationGuid))
                    .Append(" kN").AppendLine();
        }
    }
}
