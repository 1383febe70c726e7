/*
 * Contract whose parameterless Convert returns an IEyeshotSettings object.
 */
using Domain.Models.Settings.Eyeshot;

namespace Domain.Converter.StruXML
{
    public interface IEyeshotSettingsConverterService
    {
        IEyeshotSettings Convert();
    }
}
