/*
 * Groups finite-element results by element Guid, keeping one bar-element selector per element. The
 * selectors are created lazily, the first time an element appears, and found again by linear
 * search. GetElement gives access to the gathered extremes for one element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Builders.Common;
using Domain.Models.Dimension.DimensionResult.Maximum;
using Domain.Models.Dimension.DimensionResult.Maximum.Bar;
using Domain.Models.Dimension.FEMResult;

namespace WelveTia.Implementations.Domain.Models.Dimension.DimensionResult.Maximum.Rebar
{
   public class BarElementsResultValueSelector : IElementsResultValueSelector<IBarElementResultValueSelector, IFEMResult>
   {
      private readonly List<IBarElementResultValueSelector> elementResults = new List<IBarElementResultValueSelector>();

      #region Implementation of IAddBuilder<out IElementsResultValueSelector<IBarElementResultValueSelector,IFEMResult>,in IFEMResult>

      public IElementsResultValueSelector<IBarElementResultValueSelector, IFEMResult> Add(IFEMResult toAdd)
      {
         // This is a linear scan, so adding n results across m elements costs on the order of n ×
         // m comparisons.
         var result = elementResults.FirstOrDefault(x => x.GetElementGuid() == toAdd.ElementGuid);
         if (result == null)
         {
            // A new selector has an empty Guid until the Add below sets it from this result, which
            // keeps it findable by later lookups.
            result = new BarElementResultValueSelector();
            elementResults.Add(result);
         }
         result.Add(toAdd);

         return this;
      }

      public IElementsResultValueSelector<IBarElementResultValueSelector, IFEMResult> AddRange(IEnumerable<IFEMResult> toAdd)
      {
         foreach (var item in toAdd)
            Add(item);

         return this;
      }


      /// <summary>
      /// Returns null when no result for that element was ever added.
      /// </summary>
      public IBarElementResultValueSelector GetElement(Guid inputElementGuid)
      {
         return elementResults.FirstOrDefault(x => x.GetElementGuid() == inputElementGuid);
      }

      #endregion
   }
}
