/*
 * Message severity kinds numbered 1 to 4; the value 0 has no name.
 */
namespace FluentPDF.Enum
{
    public enum InfoType
    {
        Approved = 1,
        Error = 2,
        Warning = 3,
        Information = 4,
    }
}
