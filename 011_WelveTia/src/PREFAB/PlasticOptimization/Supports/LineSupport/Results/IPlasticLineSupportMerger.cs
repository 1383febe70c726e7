/*
 * Fluent merger: AddSupports and AddLoads return the merger so calls can chain, and Calculate
 * yields a force distribution for each Guid.
 */
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Loads.LineLoad;
using PREFAB.PlasticOptimization.Elements;
using System;
using System.Collections.Generic;

namespace PREFAB.PlasticOptimization.Supports.LineSupport.Results
{
  public interface IPlasticLineSupportMerger
  {
    IPlasticLineSupportMerger AddSupports(IEnumerable<PlasticLineSupport> lineSupports);
    IPlasticLineSupportMerger AddLoads(IEnumerable<ILineLoad3D> lineLoads);
    Dictionary<Guid, ForceDistribution> Calculate();
  }
}
