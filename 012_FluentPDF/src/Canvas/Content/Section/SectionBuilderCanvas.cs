/*
 * Renders a section heading that registers itself with the document's section header and bookmark
 * lists. It composes the visible text as a section index followed by the heading text. Build does
 * this work eagerly. Create repeats it if paragraphText is still empty, then draws at most once
 * per instance.
 */
using System;
using FluentPDF.Canvas.Shape;
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Common.Style;
using FluentPDF.Enum;
using FluentPDF.Text;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Sections;
using FluentPDF.Text.Style;

namespace FluentPDF.Canvas.Content.Section
{
    internal sealed class SectionBuilderCanvas : CanvasTextObjectBuilder<ISectionBuilderCanvas>,
      ISectionBuilderCanvas
    {
        private string textNoBookMark;
        /// <summary>
        /// Set only after a successful draw. An empty paragraph text leaves this flag false, so a
        /// later Create call tries again.
        /// </summary>
        private bool isBuild;
        private string paragraphText;

        public override bool IsValid()
        {
            return true;
        }

        public override void Create()
        {
            if (isBuild)
            {
                return;
            }

            if (string.IsNullOrEmpty(paragraphText))
            {
                paragraphText = GetParagraphText();

                if (string.IsNullOrEmpty(paragraphText))
                {
                    return;
                }

                AddBookMark();
            }

            base.Create();

            isBuild = true;
        }

        public override ICanvasObject Construct(CanvasObject canvasObject)
        {
            SetBuilder(this, canvasObject);
            // A fresh GUID reference lets the header and bookmark entries point at this heading.
            ReferenceForThis(Guid.NewGuid().ToString());
            return this;
        }

        public override ICanvasBuilderFacade Build()
        {
            paragraphText = GetParagraphText();

            AddBookMark();

            return CanvasObject.CanvasBuilder;
        }

        private void AddBookMark()
        {
            if (!IsSectionNumberAndBookmarkRemoved)
            {
                Sections.CreateBookMark(PdfBuilder, SetSectionType, textNoBookMark, ActionObject.ReferenceNameForThis, !IsSectionNumberRemoved);
            }
        }

        /// <summary>
        /// Stores the raw text, registers it in the header on every call, and then builds the
        /// prefixed text. IsSectionTypeAdded stops the index from being prepended twice when this
        /// runs again.
        /// </summary>
        private string GetParagraphText()
        {
            textNoBookMark = GetStringBuilder().ToString();

            Sections.AddToHeader(PdfBuilder, textNoBookMark, ActionObject.ReferenceNameForThis, SetSectionType, IsSectionNumberRemoved);

            if (IsSectionTypeAdded)
            {
                return GetText();
            }

            // Clears the text before rebuilding it as an optional section index plus the raw text.
            Clear();

            if (!IsSectionNumberAndBookmarkRemoved && !IsSectionNumberRemoved)
            {
                Append(Sections
                  .GetSectionIndex(PdfBuilder, textNoBookMark, ActionObject.ReferenceNameForThis, SetSectionType));
            }

            Append(textNoBookMark);
            IsSectionTypeAdded = true;

            return GetText();
        }
    }
}
