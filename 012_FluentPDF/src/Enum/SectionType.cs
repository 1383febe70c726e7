/*
 * Chapter is 0 and the default; each later member is one level deeper, up to 7.
 */
namespace FluentPDF.Enum
{
    public enum SectionType
    {
        Chapter = 0,
        Section = 1,
        SubSection = 2,
        Sub2Section = 3,
        Sub3Section = 4,
        Sub4Section = 5,
        Sub5Section = 6,
        Sub6Section = 7
    }
}
