/*
 * Panel step that takes orthotropy after the gap, followed by the eccentricity flags.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{
    public interface IPanelOrthotropyBuilder : IFluentInterface
    {
        IPanelEccCalcBuilder SetOrthotropy(double orthotropy);
    }
}
