/*
 * Load-combination steps: adding a load case by Guid requires its gamma factor, which then returns
 * IAddLoadCaseBuilder.
 */
using System;
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Loads.LoadCombination
{
    public interface IAddLoadCaseGamma
    {
        IGammaBuilder<IAddLoadCaseBuilder> AddLoadCase(Guid loadCaseGuid);
    }

    public interface IGammaBuilder<out TBuilder>
    {
        TBuilder GammaFactor(double factor);
    }
}
