/*
 * Indexes dimension results twice, by element guid and by load combination guid, so results for
 * either key can be read straight from a dictionary. Add files each result under both keys and
 * creates a list the first time a key is seen. Remove takes it out of both lists, and Clear
 * empties both maps.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.DimensionResult;
using Domain.UnitOfWork;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.DimensionResult;

public class DimensionResultRepositoryDictionaryPerformance : IRepositoryDictionaryPerformance<IDimensionResult>
{
    public readonly Dictionary<Guid, List<IDimensionResult>> ElementGuidResults = new();
    public readonly Dictionary<Guid, List<IDimensionResult>> LoadCombinationGuidResults = new();

    public void Add(IDimensionResult load)
    {
        if (ElementGuidResults.ContainsKey(load.ElementGuid))
        {
            ElementGuidResults[load.ElementGuid].Add(load);
        }
        else
        {
            ElementGuidResults.Add(load.ElementGuid, new List<IDimensionResult> { load });
        }

        if (LoadCombinationGuidResults.ContainsKey(load.LoadCombinationGuid))
        {
            LoadCombinationGuidResults[load.LoadCombinationGuid].Add(load);
        }
        else
        {
            LoadCombinationGuidResults.Add(load.LoadCombinationGuid, new List<IDimensionResult> { load });
        }
    }

    /// <summary>
    /// A key whose last result is removed keeps an empty list, and a result with an unknown key is
    /// skipped. List.Remove drops only one equal entry, so a result added twice needs two calls.
    /// </summary>
    public void Remove(IDimensionResult load)
    {
        if (ElementGuidResults.ContainsKey(load.ElementGuid))
        {
            ElementGuidResults[load.ElementGuid].Remove(load);
        }

        if (LoadCombinationGuidResults.ContainsKey(load.LoadCombinationGuid))
        {
            LoadCombinationGuidResults[load.LoadCombinationGuid].Remove(load);
        }
    }

    public void Clear()
    {
        LoadCombinationGuidResults.Clear();
        ElementGuidResults.Clear();
    }
}
