/*
 * Contract whose parameterless Convert produces the project's print settings.
 */
using Domain.Models.Dimension.Print;

namespace Domain.Converter.StruXML
{
    public interface IPrintSettingsConverterService
    {
        IPrintSettings Convert();
    }
}
