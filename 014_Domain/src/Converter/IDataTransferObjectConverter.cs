/*
 * Contract that builds a DimensionContext from its DTO, given a viewer-mode flag.
 */
using Domain.DataTransferObject;
using Domain.Models.Dimension;

namespace Domain.Converter
{
    public interface IDataTransferObjectConverter
    {
        DimensionContext ConvertDtoToContext(DimensionContextDto dto, bool viewerMode);
    }
}
