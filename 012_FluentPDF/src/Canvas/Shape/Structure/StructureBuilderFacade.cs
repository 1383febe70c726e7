/*
 * Groups the structural drawing entry points for a canvas. It owns one force facade built on the
 * same canvas builder and exposed through Forces, and it creates dimension-line builders through
 * that builder, returning them at their start-point stage.
 */
using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Canvas.Shape.Structure.Dimensioning;
using FluentPDF.Canvas.Shape.Structure.Force;
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Structure
{
    internal sealed class StructureBuilderFacade : IStructureBuilderFacade
    {
        private readonly CanvasBuilder canvasBuilder;
        internal readonly ForceBuilderFacade ForceBuilderFacade;

        internal StructureBuilderFacade(CanvasBuilder canvasBuilder)
        {
            this.canvasBuilder = canvasBuilder;
            ForceBuilderFacade = new ForceBuilderFacade(canvasBuilder);
        }

        public IForceBuilderFacade Forces => ForceBuilderFacade;

        public IStartPointBuilder<IEndPointBuilder<IDimensionBuilder>> DimensionLine()
        {
            return canvasBuilder.Create<DimensionBuilder>();
        }
    }
}
