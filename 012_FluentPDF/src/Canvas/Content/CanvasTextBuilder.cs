/*
 * Canvas text object that is always valid and adds a single option to its base text builder:
 * taking its text style from a section type.
 */
using FluentPDF.Common;
using FluentPDF.Common.Scaling;
using FluentPDF.Enum;
using FluentPDF.Reference;
using FluentPDF.Text.Regular;

namespace FluentPDF.Canvas.Content
{
    internal sealed class CanvasTextBuilder : CanvasTextObjectBuilder<ICanvasTextBuilder>, ICanvasTextBuilder
    {
        public override bool IsValid()
        {
            return true;
        }

        public override ICanvasObject Construct(CanvasObject canvasObject)
        {
            this.SetBuilder(this, canvasObject);
            return this;
        }

        public ICanvasTextBuilder StyleAsSectionType(SectionType type)
        {
            // Replaces any text style set earlier.
            this.TextStyleObject = Common.Conversion.SectionStyle(type);
            return this;
        }
    }
}
