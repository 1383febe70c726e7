/*
 * Runs optimization over load combinations, given the plastic elements, the fake supports and a
 * second element set for full-model mode.
 */
using PREFAB.PlasticOptimization.Elements;
using PREFAB.PlasticOptimization.Supports;

namespace PREFAB.PlasticOptimization
{
    public interface IOptimizationEngine
    {
        void OptimizeLoadCombinations(PlasticElements plasticElements,FakeSupportsContainer fakeSupports, PlasticElements elementsFullModelMode);
    }
}
