/*
 * Tracks the extremes of one force type across the finite-element results of a bar, keeping the
 * load combination Guid for each value. Every force value of the selected type in each added
 * result is recorded. The extremes are read through MinMaxValue or picked by extremum type, and
 * AnyLoad reports whether the largest absolute value is above a small threshold.
 */
using System;
using System.Collections.Generic;
using Common.Builders.Common;
using Common.Interfaces.Forces;
using Common.Interfaces.Math;
using Common.Math;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult.Maximum.Bar;
using Domain.Models.Dimension.FEMResult;
using Domain.Services.Enum;

namespace WelveTia.Implementations.Domain.Models.Dimension.DimensionResult.Maximum.Rebar
{
   public class BarResultValueSelector : IBarResultValueSelector, IAnyLoad
   {
      private readonly ForceType forceType;
      private readonly MinMaxGuid force = new MinMaxGuid();

      public BarResultValueSelector(ForceType forceType)
      {
         this.forceType = forceType;
      }

      #region Implementation of IAddBuilder<out IBarResultValueSelector, IFEMResult>

      public IBarResultValueSelector Add(IFEMResult toAdd)
      {
         // A result can contribute several values, one for each value its force list holds for
         // this type, and all of them are tagged with the same load combination.
         foreach (var forceValue in toAdd.GetForceValues(forceType))
         {
            force.Add(new GuidValue(toAdd.LoadCombinationGuid, forceValue));
         }
            
         return this;
      }

      public IBarResultValueSelector AddRange(IEnumerable<IFEMResult> toAdd)
      {
         foreach (var item in toAdd)
            Add(item);

         return this;
      }

      public IMinMax<GuidValue> MinMaxValue()
      {
         return force;
      }

      /// <summary>
      /// Extremum types other than the three listed throw ArgumentOutOfRangeException.
      /// </summary>
      public GuidValue Value(ExtremumType type)
      {
         switch (type)
         {
            case ExtremumType.MaximumAbsolute:
               return force.GetAbsoluteMaximum();
            case ExtremumType.Maximum:
               return force.GetMaximum();
            case ExtremumType.Minimum:
               return force.GetMinimum();
            default:
               throw new ArgumentOutOfRangeException(nameof(type), type, null);
         }
      }

      public bool AnyLoad()
      {
         // The threshold is 1e-2, so a largest absolute value of 0.005 counts as no load, while
         // 0.02 counts as a load.
         if (Math.Abs(force.GetAbsoluteMaximum().Value) > 1e-2)
            return true;
         return false;
      }

      #endregion
   }
}
