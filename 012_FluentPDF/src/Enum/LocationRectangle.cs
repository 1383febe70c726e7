/*
 * Nine rectangle anchors numbered clockwise from left bottom, with Center last as 9.
 */
namespace FluentPDF.Enum
{
    public enum LocationRectangle
    {
        LeftBottom = 1,
        LeftMiddle = 2,
        LeftTop = 3,
        CenterTop = 4,
        RightTop = 5,
        RightMiddle = 6,
        RightBottom = 7,
        CenterBottom = 8,
        Center = 9
    }
}
