/*
 * Collects the settings of a tooltip arrow through a fluent chain, then draws that arrow on a
 * hidden, unprinted PDF layer and returns a Set-OCG-State action that toggles it. The settings are
 * the head point, the start anchor on a box and the stroke colour. The head point comes either
 * from a PointBuilder that the chain fills in through ArrowTo, or from a fixed PdfPoint that Cast
 * hands to the second constructor when it rebinds the settings to another parent builder.
 * CreateAction runs CreateLayers, then CreateArrow, then CreateActions. CreateLayers sets
 * openLayerAction, which the later two read to choose the layer to draw on and to bind the click
 * area to.
 */
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Enum;
using System.Collections.Generic;
using FluentPDF.Canvas;
using iText.Kernel.Colors;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Action;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Layer;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas.Shape;
using FluentPDF.File;
using FluentPDF.Layer;
using FluentPDF.Layer.Membership;
using FluentPDF.Table.Cell;

namespace FluentPDF.Action
{
    internal sealed class ArrowBuilder<TBuilder>: IArrowBuilder<TBuilder>, IArrowToBuilder<IArrowBuilder<TBuilder>>
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly TBuilder builder;
        private readonly CanvasObject canvasObject;
        /// <summary>
        /// Black unless Color is called; kept as DeviceRgb and turned back into hex only when the
        /// arrow is stroked.
        /// </summary>
        private DeviceRgb arrowColor = Common.Conversion.Color(FluentPDF.Enum.Color.Black);
        private PdfPoint arrowHeadPointBuild;
        private LocationRectangle arrowStartLocation;
        /// <summary>
        /// Set only by the first constructor; null in a builder made by Cast, which carries its
        /// head point in arrowHeadPointBuild instead.
        /// </summary>
        private readonly PointBuilder<IArrowBuilder<TBuilder>> arrowHeadPoint;
        /// <summary>
        /// Recomputed on every CreateLayers call; null when the layer name matches neither a layer
        /// nor a membership, and then the bare hidden layer is used.
        /// </summary>
        private IPdfOCG openLayerAction;


        internal ArrowBuilder(IPdfBuilder pdfBuilder, TBuilder builder, CanvasObject canvasObject)
        {
            this.pdfBuilder = pdfBuilder;
            this.builder = builder;
            this.canvasObject = canvasObject;
            // The point builder gets this builder as its return target, so InsertionPoint and the
            // relative-name chain hand control back to the arrow chain.
            arrowHeadPoint = new PointBuilder<IArrowBuilder<TBuilder>>(this, canvasObject, true);
        }

        internal ArrowBuilder(IPdfBuilder pdfBuilder, TBuilder builder, CanvasObject canvasObject,
            PdfPoint point)
        {
            this.pdfBuilder = pdfBuilder;
            this.builder = builder;
            this.canvasObject = canvasObject;
            this.arrowHeadPointBuild = point;
        }
        
        public IArrowBuilder<TBuilder> ArrowTo(double x, double y)
        {
            return arrowHeadPoint.InsertionPoint(x, y);
        }

        public IRelativeToName<IArrowBuilder<TBuilder>> ArrowTo()
        {
            return arrowHeadPoint;
        }

        public IArrowBuilder<TBuilder> ArrowLineStartLocation(LocationRectangle location)
        {
            arrowStartLocation = location;
            return this;
        }

        public IArrowBuilder<TBuilder> Color(FluentPDF.Enum.Color color)
        {
            arrowColor = Common.Conversion.Color(color);
            return this;
        }

        public IArrowBuilder<TBuilder> Color(string hexColor)
        {
            arrowColor = Common.Conversion.HEXToRGB(hexColor);
            return this;
        }

        public TBuilder Build()
        {
            return builder;
        }

        internal PdfPoint GetArrowHeadLocation()
        {
            var location = arrowHeadPoint.GetLocation();
            var canvasRelativePoint = arrowHeadPoint.CanvasObject.NoOverLapGroups;
            // Without no-overlap groups the point is returned as given; otherwise it is mapped
            // from canvas coordinates to its position on the current page.
            if (canvasRelativePoint == null)
            {
                return location;
            }

            return arrowHeadPoint.CanvasObject.CanvasBuilder.GetCurrentPageLocationOfPointOnCanvas(location.X, location.Y);
        }

        internal LocationRectangle GetArrowLineStartLocation()
        {
            return arrowStartLocation;
        }

        internal DeviceRgb GetArrowColor()
        {
            return arrowColor;
        }


        public PdfAction CreateAction(IBoundingBox boundingBox, string layerName)
        {
            // Anchor on the caller's box, chosen by arrowStartLocation, then scaled by the
            // reciprocal of PointToMillimeter; CreateActions multiplies the box by the same factor
            // to undo this.
            var start = new BoundingBox2D(boundingBox).GetLocationAt(arrowStartLocation)
                .Scale(1d / Common.Conversion.PointToMillimeter);
            var originalArrowHeadPoint = arrowHeadPointBuild;
            // The offset is added to a copy: the stored head point is shared with the builders
            // cast from this one and must stay unmapped for their own CreateAction.
            arrowHeadPointBuild = arrowHeadPointBuild.DeepCopy().Add(canvasObject?.OffsetFromOriginalOrigo);
            // Null when there is no canvas object; the offset-shifted copy then serves as the head
            // point.
            var canvasArrowHeadPoint = canvasObject?.CanvasBuilder
                .GetCurrentPageLocationOfPointOnCanvasDuringBuild(arrowHeadPointBuild.X, arrowHeadPointBuild.Y);
            if (canvasArrowHeadPoint != null)
            {
                arrowHeadPointBuild = canvasArrowHeadPoint.DeepCopy();
            }

            // Box spanning start and head; its minimum corner becomes the canvas origin in
            // CreateArrow.
            var box = new BoundingBox2D(start, arrowHeadPointBuild);
            var layer = CreateLayers(layerName);
            CreateArrow(layer, box, start);
            // Restoring the stored point here keeps repeated CreateAction calls from adding the
            // offset twice.
            arrowHeadPointBuild = originalArrowHeadPoint;
            // A copy is passed because CreateActions scales the box in place.
            return CreateActions(box.DeepCopy(), layer);
        }
        
        private void CreateArrow(IPdfOCG layer, BoundingBox2D box, IPoint startPoint)
        {
            // Drawing goes to the shared ToolTips canvas between BeginLayer and EndLayer, so every
            // stroke belongs to the chosen optional-content group.
            var canvas = ToolTips.GetPdfCanvas();
            var canvasBuilder = new CanvasBuilder(pdfBuilder);
            canvasBuilder.CanvasLocation.RelativeToPage(box.MinimumPoint.X, box.MinimumPoint.Y)
                .LeftBottom();

            // When a membership exists, the arrow shows only while both the named layer and the
            // hidden layer are on.
            canvas.BeginLayer(openLayerAction ?? layer);
            canvas.SaveState();
            // The canvas builder is placed at the box's minimum corner, aligned left-bottom, and
            // the arrow runs from the start point to the head point.
            canvasBuilder.AddShape().MoveTo(startPoint.X, startPoint.Y)
                .ArrowTo(arrowHeadPointBuild.X, arrowHeadPointBuild.Y)
                .DefaultArrowSize().Set().Stroke(Common.Conversion.RGBToHEX(arrowColor)).Build().Build();
            canvas.RestoreState();
            canvas.EndLayer();
        }

        private PdfAction CreateActions(BoundingBox2D box, IPdfOCG layer)
        {
            // A Toggle on the hidden layer, so the same action both shows and hides the arrow.
            var closeAction = PdfAction.CreateSetOcgState(new List<PdfActionOcgState>()
            {
                new PdfActionOcgState(PdfName.Toggle, new List<PdfDictionary>() {layer.GetPdfObject()})
            });
            box.Scale(Common.Conversion.PointToMillimeter);
            if (openLayerAction != null)
            {
                // Clickable area over the arrow box, with 15 as the minimum size, bound to the
                // membership or to the plain layer.
                new CloseToolTipLayerAction(closeAction, box, openLayerAction, 15).Create();
            }
            else
            {
                new CloseToolTipLayerAction(closeAction, box, layer, 15).Create();
            }
            return closeAction;
        }

        private PdfLayer CreateLayers(string layerName)
        {
            var layerService = canvasObject?.CanvasBuilder.LayerService;
            var pdfDocument = pdfBuilder.Document.GetPdfDocument();
            // Unnamed layer that starts hidden, stays off the layer panel and is not printed.
            var layer = new PdfLayer("", pdfBuilder.Document.GetPdfDocument());
            layer.SetView(false);
            layer.SetOnPanel(false);
            layer.SetPrint("ToolTips", false);
            var layerNameService = layerService?.GetLayerWithName(layerName);
            // Reset so that a membership from an earlier call is not reused.
            openLayerAction = null;
            if (layerNameService == null)
            {
                // No layer of that name, so fall back to a membership of that name, which builds
                // its own tooltip membership around the hidden layer.
                var layerMemberShip = layerService?.GetLayerMembership(layerName);
                if (layerMemberShip != null)
                {
                    openLayerAction = layerMemberShip.CreateToolTipLayerMembership(layer);
                }
            }
            else
            {
                // AllOn policy: content shows only when the named layer and the hidden arrow layer
                // are both on.
                var layerMembership = new PdfLayerMembership(pdfDocument);
                layerMembership.AddLayer(layerNameService.GetPdfLayer());
                layerMembership.AddLayer(layer);
                layerMembership.SetVisibilityPolicy(PdfName.AllOn);
                openLayerAction = layerMembership;
            }

            return layer;
        }
        
        public ArrowBuilder<T> Cast<T>(T newBuilder)
        {
            // A builder already made by Cast has no point builder and passes its stored point on;
            // otherwise the point builder's current value is frozen into a PdfPoint.
            if (arrowHeadPoint == null)
            {
                // Colour and start anchor carry over; openLayerAction does not, since CreateLayers
                // sets it anew.
                return new ArrowBuilder<T>(pdfBuilder, newBuilder, canvasObject, arrowHeadPointBuild)
                {
                    arrowColor = this.arrowColor,
                    arrowStartLocation = this.arrowStartLocation,
                };
            }

            return new ArrowBuilder<T>(pdfBuilder, newBuilder, canvasObject, arrowHeadPoint.CastToPdfPoint())
            {
                arrowColor = this.arrowColor,
                arrowStartLocation = this.arrowStartLocation,
            };
        }
    }
}
