/*
 * Turns line-support reaction results into line loads. For each support, it fetches the stored
 * dimension results and converts the result for each given combination into line loads. It tags
 * those loads with the combination's reaction load case guid and writes each one. Every written
 * load is snapped onto the support's 3D segment, gets a fresh guid, and carries the support's name
 * as its comment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Support;
using Domain.UnitOfWork;
using Fluent.StruXML;

namespace WelveTia.StruXML.PrintFormat.Reactions.Supports;

public class StruXMLLineSupportToLoads
{
    private readonly IFluentStruXML fluentStruXML;
    private readonly IUnitOfWork unitOfWork;
    /// <summary>
    /// This field is overwritten on every AddSupportAsLoads call and is read only within that call.
    /// </summary>
    private List<ILineSupport> lineSupportsList;

    public StruXMLLineSupportToLoads(IFluentStruXML fluentStruXML, IUnitOfWork unitOfWork)
    {
        this.fluentStruXML = fluentStruXML;
        this.unitOfWork = unitOfWork;
    }

    public void AddSupportAsLoads(IEnumerable<ILineSupport> lineSupports,
        IEnumerable<ILoadCombination> loadCombinations)
    {
        this.lineSupportsList = lineSupports.ToList();
        foreach (var lineSupport in this.lineSupportsList)
        {
            // Results are fetched per support by its guid, and ToList lets each combination below
            // search them in memory.
            var results = this.unitOfWork.DimensionResultRepository.GetDimensionResults(lineSupport.Guid).ToList();
            var loads = GetLoads(lineSupport, results, loadCombinations);

            foreach (var load in loads)
            {
                this.AddLoad(lineSupport, load);
            }
        }
    }

    private static void SetToLoadCase(IEnumerable<ILineLoad3D> lineLoads, Guid loadCaseGuid)
    {
        foreach (var lineLoad3D in lineLoads)
        {
            lineLoad3D.LoadCaseGuid = loadCaseGuid;
        }
    }

    private static IEnumerable<ILineLoad3D> GetLoads(ILineSupport support, IList<IDimensionResult> results,
        IEnumerable<ILoadCombination> loadCombinations)
    {
        var loads = new List<ILineLoad3D>();
        foreach (var loadCombination in loadCombinations)
        {
            // Only the first result matching the combination guid is used; combinations without a
            // result are skipped, so a support with no results writes nothing.
            var resultCombination = results.FirstOrDefault(x => x.LoadCombinationGuid == loadCombination.Guid);
            if (resultCombination != null)
            {
                // ToList fixes the loads before SetToLoadCase changes them, so the changed objects
                // are the ones added.
                var lineLoad3Ds = support.GetResultAsLineLoads(resultCombination).ToList();
                SetToLoadCase(lineLoad3Ds, loadCombination.ConvertToUniqueGuidReactionLoadCase());
                loads.AddRange(lineLoad3Ds);
            }
        }

        return loads;
    }

    private void AddLoad(ILineSupport support, ILineLoad3D load)
    {
        var segment3D = support.Get3DLineSegment();
        // Closest points on the segment put both ends of the load on the support line, even when
        // the load's own end points lie off it.
        var startLocation = segment3D.ClosestPoint(load.Start);
        var endLocation = segment3D.ClosestPoint(load.End);

        var direction = load.Direction;
        this.fluentStruXML
            .AddLoad()
            .LineLoad()
            .SetGuid(Guid.NewGuid())
            .LoadCase(load.LoadCaseGuid)
            .StartLocation(startLocation.X, startLocation.Y, startLocation.Z)
            .StartValue(load.StartValue)
            .EndLocation(endLocation.X, endLocation.Y, endLocation.Z)
            .EndValue(load.EndValue)
            .Direction(direction.X, direction.Y, direction.Z)
            .Comment(support.Name)
            .Build();
    }
}
