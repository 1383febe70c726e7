/*
 * Last of three setup steps; passing a Eurocodetype returns the IFluentStruXML object.
 */
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Initialize
{
    public interface ICountryBuilder
    {
        IFluentStruXML SetCountry(Eurocodetype eurocodeType);
    }
}
