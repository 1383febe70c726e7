/*
 * Draws distributed line loads and line reactions on the continued PDF canvas through the fluent
 * line-load builder. Each gets a tooltip, a tag in a multileader on the tag layer, and a z-index
 * from the layering service. Create and CreateReaction differ only in colouring, the
 * action-equals-reaction icon and the z-index they use. Both build their tag through GetTagString,
 * which sets length and one value on the shared tag object and then reads the string back, so
 * those calls must stay in that order.
 */
using Domain.Rotation2D.Loads.Line;
using Domain.Rotation2D.Reactions;
using FluentPDF.Enum;
using FluentPDF.File;
using Common.ExtensionMethods.Geometry;
using PREFAB.Print.Drawing.Elevation;

namespace WelveTia.Print.Drawing.Object.Load.Line
{
    public class PdfCanvasLoadNormalToAxis : PdfLoadBuilder<PdfCanvasLoadNormalToAxis>
    {
        private readonly IPdfBuilder                pdfBuilder;
        private readonly PdfLineLoadToolTip         pdfLineLoadToolTip;
        private readonly PdfLineLoadTags            pdfLineLoadTags;
        private readonly ElevationLayeringService   elevationLayeringService;

        public PdfCanvasLoadNormalToAxis(IPdfBuilder                pdfBuilder,
                                         PdfLineLoadToolTip         pdfLineLoadToolTip,
                                         PdfLineLoadTags            pdfLineLoadTags,
                                         ElevationLayeringService   elevationLayeringService)
        {
            this.pdfBuilder                = pdfBuilder;
            this.pdfLineLoadToolTip        = pdfLineLoadToolTip;
            this.pdfLineLoadTags           = pdfLineLoadTags;
            this.elevationLayeringService  = elevationLayeringService;
            SetParent(this);
        }

        /// <summary>
        /// A null load draws nothing and returns quietly. A non-null load is drawn in one fixed
        /// colour, orange, at the line-load z-index.
        /// </summary>
        public void Create(NormalLineLoad2D lineLoad2DLoad)
        {
            if (lineLoad2DLoad is null)
            {
                return;
            }

            var tagString = GetTagString(lineLoad2DLoad);

            // The start and end points are read again for each coordinate instead of being cached.
            // The values at the two ends let the builder draw a varying intensity along the
            // segment.
            pdfBuilder.ContinueCanvas().AddStructure.Forces.LineLoad()
                      .StartPoint(lineLoad2DLoad.GetStartPoint().X, lineLoad2DLoad.GetStartPoint().Y)
                      .EndPoint(lineLoad2DLoad.GetEndPoint().X, lineLoad2DLoad.GetEndPoint().Y)
                      .StartValue(lineLoad2DLoad.GetStartValue())
                      .EndValue(lineLoad2DLoad.GetEndValue())
                      .Color(Color.Orange)
                      .AddToLayer(LayerName)
                      .Action.ToolTip(pdfLineLoadToolTip.ToolTip(lineLoad2DLoad, false), FluentPDF.Common.Fonts.Regular)
                      .AddMultiLeader("MultiLeaderForces").Append(tagString).AddToLayer(TagLayerName).Build()     
                      .SetZIndex(elevationLayeringService.LineLoadsZIndex)
                      .Build();
        }

        /// <summary>
        /// Like Create, a null reaction returns without drawing. A reaction is drawn at the
        /// dimension-results z-index rather than the line-load one.
        /// </summary>
        public void CreateReaction(ReactionNormalLoad2D reaction)
        {
            if (reaction is null)
            {
                return;
            }

            var tagString = GetTagString(reaction);

            pdfBuilder.ContinueCanvas().AddStructure.Forces.LineLoad()
                      .StartPoint(reaction.GetStartPoint().X, reaction.GetStartPoint().Y)
                      .EndPoint(reaction.GetEndPoint().X, reaction.GetEndPoint().Y)
                      .StartValue(reaction.GetStartValue())
                      .EndValue(reaction.GetEndValue())
                      .TensionColor(Color.Green)
                      .CompressionColor(Color.Orange)
                      .AddToLayer(LayerName)
                      .AddMultiLeader("MultiLeaderReactions").Append(tagString).AddToLayer(TagLayerName).Build()
                      .AddReactionEqualActionIcon(reaction.IsActionEqualReaction())
                      .IsStartValueTension(!reaction.IsStartValueCompression)
                      .IsEndValueTension(!reaction.IsEndValueCompression)
                      .Action.ToolTip(pdfLineLoadToolTip.ToolTip(reaction, false), FluentPDF.Common.Fonts.Regular)
                      .SetZIndex(elevationLayeringService.DimensionResultsZIndex)
                      .Build();
        }

        /// <summary>
        /// Builds the tag text from a load or a reaction. A segment whose force is constant is
        /// labelled by its start value. Any other segment is labelled by its absolute resultant.
        /// </summary>
        private string GetTagString(ILineSegment2DLoad2D lineLoad2DLoad)
        {
            // The length is set on every call before the value setter, so a tag never keeps the
            // length of a previously drawn segment.
            pdfLineLoadTags.SetLength(lineLoad2DLoad.GetLength());

            if (lineLoad2DLoad.LoadSegment.IsForceConstant())
            {
                pdfLineLoadTags.SetLineLoadValue(lineLoad2DLoad.LoadSegment.GetStartValue());
            }
            else
            {
                pdfLineLoadTags.SetResultantValue(lineLoad2DLoad.LoadSegment.GetResultantAbsolute());
            }

            // The tag string is read right after the setters, from the same tag object, so it
            // reflects this segment.
            return pdfLineLoadTags.GetLineLoadString();
        }
    }
}
