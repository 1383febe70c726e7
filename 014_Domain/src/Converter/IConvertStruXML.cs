/*
 * Contract for producing a DimensionContext from a conversion.
 */
using Domain.Models.Dimension;

namespace Domain.Converter
{
    public interface IConvertStruXML
    {
        DimensionContext Convert();
    }
}
