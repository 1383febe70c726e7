/*
 * Nested fluent builder for text outlines: it writes outline color and thickness straight into the
 * TextStyle it shares with its parent text style builder. Return hands back that parent so the
 * chain can continue.
 */
using FluentPDF.Common;

namespace FluentPDF.Text.Style
{
    internal sealed class OutlineBuilder<TFacade> : IOutlineBuilder<ITextStyleBuilder<TFacade>>
    {
        private readonly TextStyle textStyleObject;
        private readonly ITextStyleBuilder<TFacade> facade;

        internal OutlineBuilder(ITextStyleBuilder<TFacade> facade, TextStyle textStyleObject)
        {
            this.facade = facade;
            this.textStyleObject = textStyleObject;
        }

        public IOutlineBuilder<ITextStyleBuilder<TFacade>> Color(FluentPDF.Enum.Color color)
        {
            // Setting any outline color later makes TextStyle.Style switch the text to stroke-only
            // rendering.
            textStyleObject.OutlineColor = Conversion.Color(color);
            return this;
        }

        public IOutlineBuilder<ITextStyleBuilder<TFacade>> Color(string hexColor)
        {
            textStyleObject.OutlineColor = Conversion.HEXToRGB(hexColor);
            return this;
        }

        /// <summary>
        /// Only values above zero take effect when the style is applied; zero or negative leaves
        /// the stroke width unchanged.
        /// </summary>
        public IOutlineBuilder<ITextStyleBuilder<TFacade>> Thickness(double thickness)
        {
            textStyleObject.OutlineThickness = thickness;
            return this;
        }

        public ITextStyleBuilder<TFacade> Return()
        {
            return facade;
        }
    }
}
