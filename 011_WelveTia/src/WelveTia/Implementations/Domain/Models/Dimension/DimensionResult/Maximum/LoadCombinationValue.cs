/*
 * A plain data holder that pairs a load-combination Guid with one numeric value.
 */
using System;

namespace WelveTia.Implementations.Domain.Models.Dimension.DimensionResult.Maximum
{
   public class LoadCombinationValue
   {
      public Guid LoadCombinationGuid { get; set; }
      public double Value { get; set; }
   }
}
