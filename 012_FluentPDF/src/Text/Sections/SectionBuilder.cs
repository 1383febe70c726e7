/*
 * Shared base for section builders. It stores section settings: type, text style, link reference,
 * and flags that hide the section number or both number and bookmark. Setters return the concrete
 * builder to keep the fluent chain. The text style builder exists only after SectionType has been
 * called. GetParagraphText registers the section with the header and, on first use, prefixes the
 * section index. The result is cached in a field, so later calls reuse it.
 */
using System;
using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text.Style;
using FluentPDF.Text.Unicode;
 
namespace FluentPDF.Text.Sections
{
    internal class SectionBuilder<T> : UnicodeTextBuilder<T>, ISectionBuilder<T>
    {
        protected FluentPDF.Action.Action<T> ActionClass;
        /// <summary>
        /// Each instance starts with its own GUID as its link target, so sections stay distinct
        /// unless ReferenceForThis overrides it.
        /// </summary>
        protected string ParagraphReferenceForThis = Guid.NewGuid().ToString();
        protected SectionType TypeOfSection;
        protected TextStyle TextStyleObject = new TextStyle();
        /// <summary>
        /// When true, both the bookmark and the number are suppressed; it is always set together
        /// with IsSectionNumberRemoved.
        /// </summary>
        protected bool IsSectionNumberAndBookmarkRemoved;
        protected bool IsSectionNumberRemoved;
        /// <summary>
        /// Cached paragraph text; isSectionTypeAdded marks that it has been filled.
        /// </summary>
        private string sectionText = "";
        private bool isSectionTypeAdded;

        public SectionBuilder()
        {
        }

        internal SectionBuilder(IPdfBuilder pdfBuilder)
        {
            PdfBuilder = pdfBuilder;
        }

        public IAction<T> Action => ActionClass;

        /// <summary>
        /// Null until SectionType runs, since that is the only place it is assigned.
        /// </summary>
        public ITextStyleBuilder<T> TextStyle { get; private set; }

        public T RemoveSectionNumberAndBookmark(bool hide = true)
        {
            IsSectionNumberAndBookmarkRemoved = hide;
            IsSectionNumberRemoved = hide;
            return Builder;
        }

        public T RemoveSectionNumber(bool hide = true)
        {
            IsSectionNumberRemoved = hide;
            return Builder;
        }

        public T ReferenceForThis(string referenceName)
        {
            ParagraphReferenceForThis = referenceName;
            return Builder;
        }

        /// <summary>
        /// Replaces TextStyleObject with the section type's default style, so styling applied
        /// before this call is discarded; call it first, then customize through TextStyle.
        /// </summary>
        public T SectionType(SectionType type)
        {
            TypeOfSection = type;
            TextStyleObject = Conversion.SectionStyle(TypeOfSection);
            TextStyle = new TextStyleBuilder<T>(Builder, TextStyleObject);
            return Builder;
        }

        protected void AddBookMark()
        {
            // The last argument tells the bookmark whether to show the number: with only
            // RemoveSectionNumber set, a bookmark is still created, but without its number.
            if (IsSectionNumberAndBookmarkRemoved is false) Sections.CreateBookMark(PdfBuilder, TypeOfSection, GetText(),
                ParagraphReferenceForThis, !IsSectionNumberRemoved);
        }

        protected string GetParagraphText()
        {
            // Called on every invocation, before the cache check, so each call registers the
            // section with the header again.
            Sections.AddToHeader(PdfBuilder, GetText(), ParagraphReferenceForThis, TypeOfSection,
                IsSectionNumberRemoved);
            // After the first call, the cached text is returned even if the appended text has
            // since changed.
            if (isSectionTypeAdded) return sectionText;
            // The index is prefixed only when neither flag hides the number; otherwise sectionText
            // is still empty and the result is just the text.
            if (IsSectionNumberAndBookmarkRemoved is false && IsSectionNumberRemoved is false)
                sectionText = Sections.GetSectionIndex(PdfBuilder, GetText(), ParagraphReferenceForThis, TypeOfSection);
            sectionText += GetText();
            isSectionTypeAdded = true;
            return sectionText;
        }

        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
