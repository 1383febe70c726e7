/*
 * Second setup step: records the source software name, then asks for the country.
 */
namespace Fluent.StruXML.Initialize
{
    public interface ISourceSoftWareBuilder
    {
        ICountryBuilder SetSourceSoftware(string sourceSoftware);
    }
}
