/*
 * Describes how slide text looks and carries that look over to PDF output. TextStyleBuilder edits
 * the TextStyle it is given in place, and Return hands back the caller's facade, so style settings
 * can be chained inside another builder. SetStyleToPdf copies the stored values onto a PDF text
 * builder.
 */
using Common.Builders.SlideShow.Interfaces;
using Common.InversionOfControl.FluentAPI;
using FluentPDF.Text.Regular;
using System.Windows.Media;

namespace Common.Builders.SlideShow
{
    public class TextStyleBuilder<TFacade> : ITextStyleBuilder<TFacade>
    {
        private readonly TFacade facade;
        private readonly TextStyle textStyle;

        public TextStyleBuilder(TFacade facade, TextStyle slideShowStringBuilder)
        {
            this.facade = facade;
            textStyle = slideShowStringBuilder;
        }

        public ITextStyleBuilder<TFacade> Size(double fontSize)
        {
            textStyle.Size = fontSize;
            return this;
        }

        /// <summary>
        /// Stores the colour as the text Color.ToString produces, so both Color overloads end up
        /// filling the same string property.
        /// </summary>
        public ITextStyleBuilder<TFacade> Color(Color color)
        {
            textStyle.Color = color.ToString();
            return this;
        }

        public ITextStyleBuilder<TFacade> Color(string color)
        {
            textStyle.Color = color;
            return this;
        }

        public ITextStyleBuilder<TFacade> Bold()
        {
            textStyle.IsBold = true;
            return this;
        }

        public ITextStyleBuilder<TFacade> Italic()
        {
            textStyle.IsItalic = true;
            return this;
        }

        public ITextStyleBuilder<TFacade> UnderLine()
        {
            textStyle.IsUnderline = true;
            return this;
        }

        public TFacade Return()
        {
            return facade;
        }
    }

    public class TextStyle
    {
        /// <summary>
        /// "Default" is a marker meaning no colour; SetStyleToPdf then leaves the PDF builder's
        /// colour unchanged.
        /// </summary>
        public string Color { get; set; } = "Default";
        public double Size { get; set; } = 16;
        public bool IsBold { get; set; }
        public bool IsItalic { get; set; }
        public bool IsUnderline { get; set; }


        public void SetStyleToPdf(IRegularTextBuilder text)
        {
            // PDF size is the slide size times 1.2: the default 16 becomes 19.2 and a level-one
            // title at 36 becomes 43.2.
            text.TextStyle.Size(Size * 1.2f);
            if (Color != "Default")
            {
                text.TextStyle.Color(Color);
            }
            if (IsBold)
            {
                text.TextStyle.Bold();
            }
            if (IsItalic)
            {
                text.TextStyle.Italic();
            }
            if (IsUnderline)
            {
                text.TextStyle.UnderLine();
            }
        }
    }
}
