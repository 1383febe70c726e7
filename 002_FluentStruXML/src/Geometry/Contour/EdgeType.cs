/*
 * Kinds of contour edge, numbered from one, so the default value zero names no member.
 */
namespace Fluent.StruXML.Geometry.Contour
{
    public enum EdgeType
    {
        Line = 1,  
        Arc = 2,   
        Circle = 3 
    }
}
