namespace FluentPDF.Enum
{
    public enum HorizontalAlignment
    {
        Left = 1,
        Center = 2,
        Right = 3,
    }
}
