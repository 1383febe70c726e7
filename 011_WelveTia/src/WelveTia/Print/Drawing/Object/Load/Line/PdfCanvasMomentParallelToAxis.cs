/*
 * Draws a line moment from the load's start point to its end point with its start and end values,
 * on a layer and tag layer chosen by the caller. Its leader tag shows the effective length in m
 * and GetResultantAbsolute in kNm, and the shape gets a Guid reference, a tooltip and the line
 * load z-index.
 */
using Common.ExtensionMethods.Geometry;
using Common.Interfaces.Geometry;
using FluentPDF.Action;
using FluentPDF.Canvas.Content;
using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Text.Regular;
using PREFAB.Print.Drawing.Elevation;

namespace WelveTia.Print.Drawing.Object.Load.Line
{
    public class PdfCanvasMomentParallelToAxis
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfLineMomentToolTip pdfLineMomentToolTip;
        private readonly ElevationLayeringService elevationLayeringService;

        public PdfCanvasMomentParallelToAxis(IPdfBuilder pdfBuilder, PdfLineMomentToolTip pdfLineMomentToolTip, ElevationLayeringService elevationLayeringService)
        {
            this.pdfBuilder = pdfBuilder;
            this.pdfLineMomentToolTip = pdfLineMomentToolTip;
            this.elevationLayeringService = elevationLayeringService;
        }

        public void Create(Domain.Rotation2D.Loads.Line.ILineSegment2DLoad2D lineSegment2DLoad,string layerName,string tagLayerName)
        {
            // A null load draws nothing and raises no error.
            if (lineSegment2DLoad == null) return;
            // Unlike the shear loads, no direction swap is made here: the points stay in order and
            // the start and end values go to the shape as returned, while the tag prints
            // GetResultantAbsolute.
            pdfBuilder.ContinueCanvas()
                .AddStructure.Forces.LineMoment().StartPoint(lineSegment2DLoad.Location.GetStartPoint().X, lineSegment2DLoad.Location.GetStartPoint().Y)
                .EndPoint(lineSegment2DLoad.Location.GetEndPoint().X, lineSegment2DLoad.Location.GetEndPoint().Y)
                .StartValue(lineSegment2DLoad.LoadSegment.GetStartValue()).EndValue(lineSegment2DLoad.LoadSegment.GetEndValue())
                .AddMultiLeader(MultiLeaderPut.MultiLeaderForces).AppendMath("L").AppendMathSubscript("eff").AppendEqual()
                .Append(lineSegment2DLoad.GetLength()).AppendLine(" m").AppendMath("M").AppendEqual()
                .Append(lineSegment2DLoad.LoadSegment.GetResultantAbsolute()).Append(" kNm").AddToLayer(tagLayerName).Build()
                .AddToLayer(layerName).ReferenceForThis(lineSegment2DLoad.Guid.ToString())
                .Action.ToolTip(pdfLineMomentToolTip.ToolTip(lineSegment2DLoad), Fonts.Regular).SetZIndex(elevationLayeringService.LineLoadsZIndex).Build();
        }
    }
}
