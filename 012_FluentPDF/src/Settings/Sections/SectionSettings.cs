/*
 * Holds two section-level thresholds behind fluent setters. The section index minimum defaults to
 * SubSection and the open bookmark minimum defaults to Section. Each setter overwrites its value
 * without validation and returns this instance.
 */
using FluentPDF.Enum;

namespace FluentPDF.Settings.Sections;

internal sealed class SectionSettings : ISectionSettings
{
    private SectionType minimumSectionIndexLevel = SectionType.SubSection;
    private SectionType minimumOpenBookMarkLevel = SectionType.Section;

    public ISectionSettings SetMinimumSectionIndexLevel(SectionType sectionType)
    {
        minimumSectionIndexLevel = sectionType;

        return this;
    }

    public ISectionSettings SetMinimumOpenBookMarkLevel(SectionType sectionType)
    {
        minimumOpenBookMarkLevel = sectionType;

        return this;
    }

    public SectionType GetMinimumSectionIndexLevel()
    {
        return minimumSectionIndexLevel;
    }

    public SectionType GetMinimumOpenBookMarkLevel()
    {
        return minimumOpenBookMarkLevel;
    }
}
