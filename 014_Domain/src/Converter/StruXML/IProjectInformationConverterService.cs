/*
 * Contract whose parameterless Convert produces the other project information.
 */
using Domain.Models.Dimension.ProjectInformation;

namespace Domain.Converter.StruXML
{
    public interface IProjectInformationConverterService
    {
        IOtherProjectInformation Convert();
    }
}
