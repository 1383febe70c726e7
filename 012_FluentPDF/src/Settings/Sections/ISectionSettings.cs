/*
 * Sets and reads the minimum SectionType for indexing and for opening bookmarks; the setters
 * chain.
 */
using FluentPDF.Enum;

namespace FluentPDF.Settings.Sections
{
    public interface ISectionSettings
    {
        ISectionSettings SetMinimumSectionIndexLevel(SectionType sectionType);
        ISectionSettings SetMinimumOpenBookMarkLevel(SectionType sectionType);
        SectionType GetMinimumSectionIndexLevel();
        SectionType GetMinimumOpenBookMarkLevel();
    }
}
