namespace FluentPDF.Enum
{
    public enum VerticalAlignment
    {
        Top = 1,
        Middle = 2,
        Bottom = 3,
    }
}
