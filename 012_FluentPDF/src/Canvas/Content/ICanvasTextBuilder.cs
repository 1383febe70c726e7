/*
 * Text placed on a canvas. An insertion point comes first and text is appended after it. Every
 * other setting chains back to the same builder, including actions, group, z-index, references,
 * layer, scaling, style, alignment and rotation. Build returns to ICanvasBuilderFacade, and
 * StyleAsSectionType takes a SectionType.
 */
using FluentPDF.Breaking.NewPage.BestFit;
using FluentPDF.Canvas.Content.Section;
using FluentPDF.Canvas.Shape;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Common.Scaling;
using FluentPDF.File;
using FluentPDF.Reference;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;
using iText.Layout.Element;
using System;
using FluentPDF.Canvas.OverLap.Group;

namespace FluentPDF.Canvas.Content
{
    public interface ICanvasTextBuilder : IInsertionPointBuilder<IAppendText<ICanvasTextBuilder>>, IFluentInterface, IDefaultBuildCanvas<ICanvasTextBuilder> , IDefaultCanvas<ICanvasTextBuilder>, IActionBuilder<ICanvasTextBuilder>, IGroupName<ICanvasTextBuilder>, IZindex<ICanvasTextBuilder>, ISetObjectReference<ICanvasTextBuilder>, IReferenceThisObject<ICanvasTextBuilder>, ILayer<ICanvasTextBuilder>, IBuilder<ICanvasBuilderFacade>, IScalingFacade<ICanvasTextBuilder>, ITextStyleBuilderFacade<ICanvasTextBuilder>, IAppendText<ICanvasTextBuilder>, ITextAlignmentBuilder<ICanvasTextBuilder>, IVerticalAlignmentBuilder<ICanvasTextBuilder>, IRotationBuilder<ICanvasTextBuilder>
    {
        ICanvasTextBuilder StyleAsSectionType(Enum.SectionType type);
    }
}
