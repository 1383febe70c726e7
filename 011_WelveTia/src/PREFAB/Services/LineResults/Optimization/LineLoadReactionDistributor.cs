/*
 * Splits the resultant of one line load among opposing line loads, so that their combined
 * magnitude matches it, and turns the shares into scaled copies. DistributeForce picks loads whose
 * resultant points against this one and fills the target magnitude greedily in sorted order. It
 * records one absolute share per chosen load plus a final residual entry, and ToLineLoads reads
 * these by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Domain.Models.Dimension.Loads.LineLoad;

namespace PREFAB.Services.LineResults.Optimization;

public class LineLoadReactionDistributor
{
    private readonly ILineLoad3D _lineLoad;
    private const double Tolerance = 0.000000001;
    private readonly Point3D _forceVector;
    private readonly Point3D _planeDirection;

    private List<double> _absoluteResults;
    /// <summary>
    /// Magnitude of this load's resultant vector, the amount the shares must add up to.
    /// </summary>
    private readonly double _targetLength;

    public LineLoadReactionDistributor(ILineLoad3D lineLoad)
    {
        _lineLoad = lineLoad;
        _forceVector = lineLoad.GetResultantVector();
        _targetLength = _forceVector.GetLength();
        _planeDirection = lineLoad.Direction;
    }

    public Guid GetElementGuid()
    {
        return _lineLoad.AssignedToElementGuid;
    }

    public List<ILineLoad3D> DistributeForce(List<LineLoadReactionDistributor> distributors)
    {

        // Only loads whose resultant has a negative dot product with this one pass the filter,
        // which also rules out zero vectors, so ToLineLoads never divides by a zero length. Loads
        // with the smallest absolute direction dot product are used first.
        List<LineLoadReactionDistributor> sortedDistributors = distributors
            .Where(d => d._forceVector.DotProduct(_forceVector) < -Tolerance)
            .OrderBy(d => Math.Abs(d._planeDirection.DotProduct(_planeDirection)))
            .ToList();

        double currentLength = 0;

        _absoluteResults = new List<double>(sortedDistributors.Count);
        
        List<LineLoadReactionDistributor> returnDistributors = new();
        
        foreach (LineLoadReactionDistributor distributor in sortedDistributors)
        {
            double newLength = distributor._targetLength;

            // Example: target 10 and candidate lengths 4, 5, 3 give shares 4 and 5, then 9 + 3 >
            // 10, so the last share is 1 and the loop stops.
            if (currentLength + newLength > _targetLength + Tolerance)
            {
                _absoluteResults.Add(_targetLength - currentLength);
                returnDistributors.Add(distributor);
                currentLength = _targetLength;
                break;
            }

            _absoluteResults.Add(newLength);
            returnDistributors.Add(distributor);
            currentLength += newLength;

            if (Math.Abs(currentLength - _targetLength) < Tolerance)
            {
                break;
            }
        }

        // The residual entry always comes last, so _absoluteResults holds one more entry than the
        // distributors returned.
        AddErrorResult(_targetLength - currentLength);

        return ToLineLoads(returnDistributors);
    }

    private List<ILineLoad3D> ToLineLoads(IReadOnlyList<LineLoadReactionDistributor> distributors)
    {
        List<ILineLoad3D> returnLoads = new List<ILineLoad3D>(distributors.Count);
        
        for (int index = 0; index < distributors.Count; index++)
        {
            var absoluteResult = _absoluteResults[index];

            // Shares below 0.01 produce no load.
            if (Math.Abs(absoluteResult) < 0.01) continue;
            
            // The share is taken as a fraction of the distributor's own magnitude, so in the
            // example the third load is scaled by 1/3.
            double relativeScalar = absoluteResult / distributors[index]._targetLength;
            ILineLoad3D newLine = distributors[index]._lineLoad.DeepCopy().ScaleForce(relativeScalar);
            returnLoads.Add(newLine);
        }

        double error = _absoluteResults.Last();
        if (Math.Abs(error) < 0.01) return returnLoads;
        // An unfilled remainder is added as this load scaled by minus the missing fraction; with
        // target 10 and only 4 and 5 available, the remainder 1 gives a factor of -0.1.
        returnLoads.Add(_lineLoad.DeepCopy().ScaleForce(-error / _targetLength));
        
        return returnLoads;
    }

    private void AddErrorResult(double error)
    {
        // Residuals below 0.1 are stored as zero, so ToLineLoads adds a remainder load only when
        // at least 0.1 is missing.
        if (Math.Abs(error) < 0.1)
        {
            _absoluteResults.Add(0);
        }
        else
        {
            _absoluteResults.Add(error);
        }

    }
}
