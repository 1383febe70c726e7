/*
 * Draws shear line loads and shear reactions on the current PDF canvas, each with a tag leader, a
 * layer, a Guid reference, a tooltip and a z-index. Each drawing method picks the drawn start and
 * end points from the sign of the load, so a zero or negative value reverses the drawn direction.
 * Tag text comes from the shared PdfLineLoadTags instance, which GetTagString refills before every
 * read. Reactions not marked action-equals-reaction are drawn from a copy shifted slightly along
 * their offset direction.
 */
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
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
    /// <summary>
    /// LayerName and TagLayerName used below are not declared in this class, so they come from the
    /// PdfLoadBuilder base.
    /// </summary>
    public  class PdfCanvasLoadParallelToAxis:PdfLoadBuilder<PdfCanvasLoadParallelToAxis>
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfLineLoadToolTip pdfLineLoadToolTip;
        /// <summary>
        /// Shared between calls; GetTagString overwrites its length and value each time, so its
        /// state only matters for the tag being built.
        /// </summary>
        private readonly PdfLineLoadTags pdfLineLoadTags;
        private readonly ElevationLayeringService elevationLayeringService;
       
        public PdfCanvasLoadParallelToAxis(IPdfBuilder pdfBuilder, PdfLineLoadToolTip pdfLineLoadToolTip, PdfLineLoadTags pdfLineLoadTags, ElevationLayeringService elevationLayeringService)
        {
            this.pdfBuilder = pdfBuilder;
            this.pdfLineLoadToolTip = pdfLineLoadToolTip;
            this.pdfLineLoadTags = pdfLineLoadTags;
            this.elevationLayeringService = elevationLayeringService;
            SetParent(this);
        }


        public void Create(Domain.Rotation2D.Loads.Line.ILineSegment2DLoad2D lineSegment2DLoad)
        {
            // A null load draws nothing and raises no error.
            if (lineSegment2DLoad == null) return;
            FluentPDF.Canvas.Shape.Structure.Force.ShearLineLoad.IShearLineLoadBuilder shearLineLoadBuilder;
            // Only the start value is tested: start value 5 draws start to end, while 0 or -5
            // draws end to start, so a load whose sign changes along its length is oriented by its
            // start.
            if (0 < lineSegment2DLoad.LoadSegment.GetStartValue())
            {
                shearLineLoadBuilder = pdfBuilder.ContinueCanvas()
                    .AddStructure.Forces.ShearLineLoad().StartPoint(lineSegment2DLoad.Location.GetStartPoint().X, lineSegment2DLoad.Location.GetStartPoint().Y)
                    .EndPoint(lineSegment2DLoad.Location.GetEndPoint().X, lineSegment2DLoad.Location.GetEndPoint().Y);
            }
            else
            {
                shearLineLoadBuilder = pdfBuilder.ContinueCanvas()
                    .AddStructure.Forces.ShearLineLoad().StartPoint(lineSegment2DLoad.Location.GetEndPoint().X, lineSegment2DLoad.Location.GetEndPoint().Y)
                    .EndPoint(lineSegment2DLoad.Location.GetStartPoint().X, lineSegment2DLoad.Location.GetStartPoint().Y);
            }

            // The leader goes on the tag layer and its Build returns to the shape, which then
            // takes the load layer, the Guid reference, the tooltip and the line load z-index; the
            // last Build adds the shape.
            shearLineLoadBuilder
                .AddMultiLeader(MultiLeaderPut.MultiLeaderForces).Append(GetTagString(lineSegment2DLoad)).AddToLayer(TagLayerName).Build()
                .AddToLayer(LayerName).ReferenceForThis(lineSegment2DLoad.Guid.ToString())
                .Action.ToolTip(pdfLineLoadToolTip.ToolTip(lineSegment2DLoad, true), Fonts.Regular).SetZIndex(elevationLayeringService.LineLoadsZIndex).Build();
        }


        /// <summary>
        /// Same drawing as the other overload, but both endpoints are shifted by offset, e.g. start
        /// (1, 0) with offset (0, 2) is drawn at (1, 2), and the comment is passed to the tooltip.
        /// </summary>
        public  void Create(Domain.Rotation2D.Loads.Line.ILineSegment2DLoad2D lineSegment2DLoad, Point2D offset, string comment)
        {
            if (lineSegment2DLoad == null) return;
            FluentPDF.Canvas.Shape.Structure.Force.ShearLineLoad.IShearLineLoadBuilder shearLineLoadBuilder;
            if (0 < lineSegment2DLoad.LoadSegment.GetStartValue())
            {
                shearLineLoadBuilder = pdfBuilder.ContinueCanvas()
                    .AddStructure.Forces.ShearLineLoad().StartPoint(lineSegment2DLoad.Location.GetStartPoint().X + offset.X, lineSegment2DLoad.Location.GetStartPoint().Y + offset.Y)
                    .EndPoint(lineSegment2DLoad.Location.GetEndPoint().X + offset.X, lineSegment2DLoad.Location.GetEndPoint().Y + offset.Y);
            }
            else
            {
                shearLineLoadBuilder = pdfBuilder.ContinueCanvas()
                    .AddStructure.Forces.ShearLineLoad().StartPoint(lineSegment2DLoad.Location.GetEndPoint().X + offset.X, lineSegment2DLoad.Location.GetEndPoint().Y + offset.Y)
                    .EndPoint(lineSegment2DLoad.Location.GetStartPoint().X + offset.X, lineSegment2DLoad.Location.GetStartPoint().Y + offset.Y);
            }

            shearLineLoadBuilder
                .AddMultiLeader(MultiLeaderPut.MultiLeaderForces).Append(GetTagString(lineSegment2DLoad)).AddToLayer(TagLayerName).Build()
                .AddToLayer(LayerName).ReferenceForThis(lineSegment2DLoad.Guid.ToString())
                .Action.ToolTip(pdfLineLoadToolTip.ToolTip(lineSegment2DLoad, true, true, comment), Fonts.Regular).SetZIndex(elevationLayeringService.LineLoadsZIndex).Build();
        }

        public void CreateReaction(Domain.Rotation2D.Reactions.ReactionShearLoad2D lineLoad)
        {
            if (lineLoad == null) return;
            // The helper fixes the direction, and for some reactions the position, before the
            // layer is added.
            FluentPDF.Canvas.Shape.Structure.Force.ShearLineLoad.IShearLineLoadBuilder shearLineLoadBuilder = LoadParallelToAxisSetDirection(lineLoad)
                .AddToLayer(LayerName);
            if (lineLoad.IsActionEqualReaction())
            {
                shearLineLoadBuilder.ActionEqualReaction(true);
            }

            // Reactions use the reactions leader style and the dimension results z-index instead
            // of the line loads z-index.
            shearLineLoadBuilder
                .ReferenceForThis(lineLoad.Guid.ToString())
                .AddMultiLeader(MultiLeaderPut.MultiLeaderReactions).Append(GetTagString(lineLoad)).AddToLayer(TagLayerName).Build()
                .Action.ToolTip(pdfLineLoadToolTip.ToolTip(lineLoad, true), Fonts.Regular).SetZIndex(elevationLayeringService.DimensionResultsZIndex).Build();
           
        }

        private FluentPDF.Canvas.Shape.Structure.Force.ShearLineLoad.IShearLineLoadBuilder LoadParallelToAxisSetDirection(Domain.Rotation2D.Reactions.ReactionShearLoad2D lineLoad)
        {
            // Only reactions that are not action-equals-reaction are moved; the rest are drawn at
            // their own points.
            if (lineLoad.IsActionEqualReaction()==false)
            {
                lineLoad = OffsetSingleEdgeConnectionShearLineLoad(lineLoad);
            }
            // Zero shear force falls through to the reversed branch, as in Create.
            if (0 < lineLoad.GetShearForcePerUnitLength())
            {
                return pdfBuilder.ContinueCanvas()
                    .AddStructure.Forces.ShearLineLoad().StartPoint(lineLoad.GetStartPoint().X, lineLoad.GetStartPoint().Y)
                    .EndPoint(lineLoad.GetEndPoint().X, lineLoad.GetEndPoint().Y);
            }

            return pdfBuilder.ContinueCanvas()
                .AddStructure.Forces.ShearLineLoad().StartPoint(lineLoad.GetEndPoint().X, lineLoad.GetEndPoint().Y)
                .EndPoint(lineLoad.GetStartPoint().X, lineLoad.GetStartPoint().Y);
        }

        /// <summary>
        /// Shifts both endpoints by the offset direction scaled by 0.01, e.g. direction (0, 1)
        /// moves each point by (0, 0.01).
        /// </summary>
        private static Domain.Rotation2D.Reactions.ReactionShearLoad2D OffsetSingleEdgeConnectionShearLineLoad(
            Domain.Rotation2D.Reactions.ReactionShearLoad2D lineLoad)
        {
            Domain.Rotation2D.Reactions.ReactionShearLoad2D newLineLoad = lineLoad.DeepCopy();
            Point2D offset = lineLoad.GetOffsetDirection().DeepCopy().Scale(0.01);
            // The return of Add is not used, so this relies on Add changing the copy's points in
            // place.
            newLineLoad.GetStartPoint().Add(offset);
            newLineLoad.GetEndPoint().Add(offset);
            return newLineLoad;
        }

        /// <summary>
        /// Reactions are passed here too, so ReactionShearLoad2D must implement
        /// ILineSegment2DLoad2D.
        /// </summary>
        private string GetTagString(Domain.Rotation2D.Loads.Line.ILineSegment2DLoad2D lineLoad2DLoad)
        {
            pdfLineLoadTags.SetLength(lineLoad2DLoad.GetLength());
            // A constant load is tagged with its value per length, e.g. 3 shows as v = 3 kN/m;
            // otherwise the tag shows GetResultantAbsolute as V in kN.
            if (lineLoad2DLoad.LoadSegment.IsForceConstant())
            {
                pdfLineLoadTags.SetLineLoadValue(lineLoad2DLoad.LoadSegment.GetStartValue());
            }
            else
            {
                pdfLineLoadTags.SetResultantValue(lineLoad2DLoad.LoadSegment.GetResultantAbsolute());
            }

            return pdfLineLoadTags.GetShearString();
        }
    }
}
