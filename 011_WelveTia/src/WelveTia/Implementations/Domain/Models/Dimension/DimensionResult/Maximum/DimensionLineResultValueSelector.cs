/*
 * Collects dimensioning results for one line index and one force type, and tracks per load
 * combination the extremes of two value sets. The first set holds the distribution endpoint
 * values; the second holds one resultant per result, which for moments about Y or Z is adjusted by
 * the lateral force distributions. Results for other line indices are ignored, so a caller can
 * pass a mixed collection to AddRange. The extremes are read through the MinMax accessors or
 * picked by extremum type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Builders.Common;
using Common.Interfaces.Math;
using Common.Math;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.DimensionResult.Maximum;
using Domain.Services.Enum;

namespace WelveTia.Implementations.Domain.Models.Dimension.DimensionResult.Maximum
{
   public class DimensionLineResultValueSelector : IDimensionLineResultValueSelector
   {
      private readonly ForceType forceType;
      private readonly int lineIndex;
      /// <summary>
      /// Receives exactly one value per accepted result, tagged with that result's load combination
      /// Guid.
      /// </summary>
      private readonly MinMaxGuid resultant = new MinMaxGuid();
      /// <summary>
      /// Receives two endpoint values for each distribution long enough to count, so its extremes
      /// come from the line points rather than from resultants.
      /// </summary>
      private readonly MinMaxGuid lineDistribution = new MinMaxGuid();

      public DimensionLineResultValueSelector(ForceType forceType, int lineIndex)
      {
         this.forceType = forceType;
         this.lineIndex = lineIndex;
      }

      #region Implementation of IAddBuilder<out IDimensionLineResultValueSelector,in IDimensionResult>

      public IDimensionLineResultValueSelector Add(IDimensionResult toAdd)
      {
         //Check if result corresponds to line index
         if (toAdd.LineIndex != lineIndex)
            return this;

         //For some of the extremums we have to take the moment from the line points in MinMaxLineDistributionValue()
         foreach (var ld in toAdd.GetForceType(forceType).Where(x => toAdd.Length * Math.Pow(10, -4) < x.GetLength()).ToList())
         {
            // Distributions no longer than Length × 1e-4 are skipped; for example, with Length 5
            // the cut-off is 0.0005. Each remaining distribution adds both endpoint values, y1 and
            // y2.
            lineDistribution.
               Add(new GuidValue(toAdd.LoadCombinationGuid, ld.y1)).
               Add(new GuidValue(toAdd.LoadCombinationGuid, ld.y2));
         }

         // Starts from the result's own resultant for the selected force type; the two blocks
         // below add to it only for MomentZ and MomentY.
         var value = toAdd.GetResultant(forceType);

         //Moment contribution from the y force distributions
         if (forceType == ForceType.MomentZ)
         {
            foreach (var yDistribution in toAdd.GetForceType(ForceType.ForceY))
            {
               // Each ForceY distribution adds its moment between 0 and Length minus its resultant
               // times half the length. For example, with a moment of 24, a resultant of 10 and a
               // length of 4, the added amount is 24 − 20 = 4.
               value +=
                  yDistribution.GetResultantMomentBetweenPoints(0, toAdd.Length) -
                  yDistribution.GetResultant()*toAdd.Length/2;
            }
         }

         //Moment contribution from the z force distributions
         if (forceType == ForceType.MomentY)
         {
            foreach (var zDistribution in toAdd.GetForceType(ForceType.ForceZ))
            {
               // This is the same correction as above, but ForceZ distributions adjust MomentY.
               value +=
                  zDistribution.GetResultantMomentBetweenPoints(0, toAdd.Length) -
                  zDistribution.GetResultant()*toAdd.Length/2;
            }
         }

         resultant.Add(new GuidValue(toAdd.LoadCombinationGuid, value));

         return this;
      }

      public IDimensionLineResultValueSelector AddRange(IEnumerable<IDimensionResult> toAdd)
      {
         foreach (var item in toAdd)
            Add(item);

         return this;
      }

      #endregion

      public int GetLineIndex()
      {
         return lineIndex;
      }

      #region Resultant

      public IMinMax<GuidValue> MinMaxResultant()
      {
         return resultant;
      }

      /// <summary>
      /// Any extremum type other than the three listed throws ArgumentOutOfRangeException.
      /// </summary>
      public GuidValue Resultant(ExtremumType type)
      {
         switch (type)
         {
            case ExtremumType.MaximumAbsolute:
               return resultant.GetAbsoluteMaximum();
            case ExtremumType.Maximum:
               return resultant.GetMaximum();
            case ExtremumType.Minimum:
               return resultant.GetMinimum();
            default:
               throw new ArgumentOutOfRangeException(nameof(type), type, null);
         }
      }
      #endregion

      #region LineDistribution

      public IMinMax<GuidValue> MinMaxLineDistributionValue()
      {
         return lineDistribution;
      }

      /// <summary>
      /// Picks from the endpoint values rather than from the resultants; extremum types are handled
      /// the same way as in Resultant.
      /// </summary>
      public GuidValue LineDistributionValue(ExtremumType type)
      {
         switch (type)
         {
            case ExtremumType.MaximumAbsolute:
               return lineDistribution.GetAbsoluteMaximum();
            case ExtremumType.Maximum:
               return lineDistribution.GetMaximum();
            case ExtremumType.Minimum:
               return lineDistribution.GetMinimum();
            default:
               throw new ArgumentOutOfRangeException(nameof(type), type, null);
         }
      }

      #endregion
   }
}
