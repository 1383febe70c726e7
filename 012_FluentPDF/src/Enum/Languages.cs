/*
 * Document languages given as culture-style codes, numbered from 1.
 */
namespace FluentPDF.Enum
{
    public enum Languages
    {
        daDK = 1,
        enGB = 2,
        svSE = 3,
        fiFI = 4,
        nbNO = 5,
        plPL = 6,
        nlNL = 7
    }
}
