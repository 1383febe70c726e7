/*
 * Panel step that sets the eccentricity-crack flag, followed by internal moving local.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{
    public interface IPanelEccCrackBuilder : IFluentInterface
    {
        IPanelInternalMovingLocalBuilder SetEccentricityCrack(bool eccCrack);
    }
}
