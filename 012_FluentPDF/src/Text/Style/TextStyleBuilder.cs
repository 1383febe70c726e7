/*
 * Fluent builder that edits a shared TextStyle and returns the facade that created it. Every
 * setter mutates the same TextStyle object, so changes show up wherever that object is used to
 * style output. Outline opens a nested builder whose Return leads back here, and Return here ends
 * the styling chain.
 */
using System;
using FluentPDF.Common;

namespace FluentPDF.Text.Style
{
    internal sealed class TextStyleBuilder<TFacade> : ITextStyleBuilder<TFacade>
    {
        private readonly TextStyle textStyleObject;
        private readonly TFacade facade;

        
        internal TextStyleBuilder(TFacade facade, TextStyle textStyleObject)
        {
            this.facade = facade;
            this.textStyleObject = textStyleObject;
        }

        /// <summary>
        /// The new builder wraps the same TextStyle instance, so edits through either builder
        /// affect both.
        /// </summary>
        public TextStyleBuilder<T> Cast<T>(T newBuilder)
        {
            return new TextStyleBuilder<T>(newBuilder, textStyleObject);
        }

        public ITextStyleBuilder<TFacade> Color(FluentPDF.Enum.Color color)
        {
            textStyleObject.Color = Conversion.Color(color);
            return this;
        }

        public ITextStyleBuilder<TFacade> Color(string hexColor)
        {
            textStyleObject.Color = Conversion.HEXToRGB(hexColor);
            return this;
        }

        /// <summary>
        /// Bold, Italic and UnderLine can only switch an option on; the builder has no way to turn
        /// one off again.
        /// </summary>
        public ITextStyleBuilder<TFacade> Bold()
        {
            textStyleObject.IsBold = true;
            return this;
        }

        public ITextStyleBuilder<TFacade> Italic()
        {
            textStyleObject.IsItalic = true;
            return this;
        }

        public IOutlineBuilder<ITextStyleBuilder<TFacade>> Outline()
        {
            return new OutlineBuilder<TFacade>(this, textStyleObject);
        }

        public ITextStyleBuilder<TFacade> UnderLine()
        {
            textStyleObject.IsUnderline = true;
            return this;
        }

        public ITextStyleBuilder<TFacade> Size(FluentPDF.Enum.FontSize size)
        {
            textStyleObject.Size = Conversion.FontSize(size);
            return this;
        }

        /// <summary>
        /// The value is cast to float without range checks.
        /// </summary>
        public ITextStyleBuilder<TFacade> Size(double fontSize)
        {
            textStyleObject.Size = (float)fontSize;
            return this;
        }
        
        /// <summary>
        /// Only values above zero change leading when the style is applied to a paragraph.
        /// </summary>
        public ITextStyleBuilder<TFacade> LineSpace(float lineSpace)
        {
            textStyleObject.LineSpace = lineSpace;
            return this;
        }
        
        public TFacade Return()
        {
            return facade;
        }

        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
