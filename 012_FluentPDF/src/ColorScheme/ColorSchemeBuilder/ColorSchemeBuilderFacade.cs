/*
 * Hands out fluent color scheme builders. Each call makes a new builder over the CanvasBuilder
 * given to the constructor, so every scheme it starts works against that same canvas.
 */
using FluentPDF.Canvas;
using FluentPDF.Common;

namespace FluentPDF.ColorScheme.ColorSchemeBuilder
{
    internal class ColorSchemeBuilderFacade : IColorSchemeBuilderFacade
    {
        private readonly CanvasBuilder canvasBuilder;

        public ColorSchemeBuilderFacade(CanvasBuilder canvasBuilder)
        {
            this.canvasBuilder = canvasBuilder;
        }

        public INameBuilder<IColorBuilder<ISchemeValueBuilder>> NewColorScheme()
        {
            return new ColorSchemeBuilder(canvasBuilder);
        }

        /// <summary>
        /// The returned chain runs name, then gradient color limit, then color limit.
        /// </summary>
        public INameBuilder<IMaxGradientColors<IMaxColors>> DefaultColorScheme()
        {
            return new DefaultBuilder(canvasBuilder);
        }
    }
}
