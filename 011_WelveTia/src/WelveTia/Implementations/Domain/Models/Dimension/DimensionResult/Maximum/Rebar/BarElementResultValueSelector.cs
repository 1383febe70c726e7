/*
 * Gathers finite-element results for a single bar element and passes each one to six per-force
 * selectors, one for each of the three forces and three moments. The first result added fixes the
 * element; later results for other elements are ignored. GetResult then returns the selector for a
 * requested force type, from which the extremes can be read.
 */
using System;
using System.Collections.Generic;
using Common.Builders.Common;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult.Maximum.Bar;
using Domain.Models.Dimension.FEMResult;

namespace WelveTia.Implementations.Domain.Models.Dimension.DimensionResult.Maximum.Rebar
{
   public class BarElementResultValueSelector : IBarElementResultValueSelector
   {
      /// <summary>
      /// Guid.Empty until the first Add; it is never reset afterwards, except as described below.
      /// </summary>
      private Guid elementGuid;

      #region Implementation of IAddBuilder<out IBarElementResultValueSelector,in IFEMResult>

      public IBarElementResultValueSelector Add(IFEMResult toAdd)
      {
         // The first result adopts its element Guid. If that Guid is itself Empty, the next result
         // adopts its own Guid instead.
         if (elementGuid == Guid.Empty)
         {
            elementGuid = toAdd.ElementGuid;
         }

         // Results for a different element are dropped silently, so callers must group by element
         // first, as the multi-element selector does.
         if (toAdd.ElementGuid != elementGuid)
         {
            return this;
         }


         // Every accepted result is passed to all six selectors; each one extracts only the values
         // for its own force type.
         forceX.Add(toAdd);
         forceY.Add(toAdd);
         forceZ.Add(toAdd);
         momentX.Add(toAdd);
         momentY.Add(toAdd);
         momentZ.Add(toAdd);

         return this;
      }

      public IBarElementResultValueSelector AddRange(IEnumerable<IFEMResult> toAdd)
      {
         foreach (var item in toAdd)
            Add(item);

         return this;
      }

      #endregion

      /// <summary>
      /// Force types outside the six listed throw ArgumentOutOfRangeException.
      /// </summary>
      public IBarResultValueSelector GetResult(ForceType forceType)
      {
         switch (forceType)
         {
            case ForceType.ForceX:
               return forceX;
            case ForceType.ForceY:
               return forceY;
            case ForceType.ForceZ:
               return forceZ;
            case ForceType.MomentX:
               return momentX;
            case ForceType.MomentY:
               return momentY;
            case ForceType.MomentZ:
               return momentZ;
            default:
               throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null);
         }
      }

      public Guid GetElementGuid()
      {
         return elementGuid;
      }

      /// <summary>
      /// These are created eagerly, so GetResult never returns null, even before any result has
      /// been added.
      /// </summary>
      private readonly IBarResultValueSelector forceX = new BarResultValueSelector(ForceType.ForceX);
      private readonly IBarResultValueSelector forceY = new BarResultValueSelector(ForceType.ForceY);
      private readonly IBarResultValueSelector forceZ = new BarResultValueSelector(ForceType.ForceZ);
      private readonly IBarResultValueSelector momentX = new BarResultValueSelector(ForceType.MomentX);
      private readonly IBarResultValueSelector momentY = new BarResultValueSelector(ForceType.MomentY);
      private readonly IBarResultValueSelector momentZ = new BarResultValueSelector(ForceType.MomentZ);
   }
}
