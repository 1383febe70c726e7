/*
 * Panel step that sets the eccentricity-calculation flag, followed by the crack flag.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{
    public interface IPanelEccCalcBuilder : IFluentInterface
    {
        IPanelEccCrackBuilder SetEccentricityCalculation(bool eccCalc);
    }
}
