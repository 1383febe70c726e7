/*
 * Routes dimension results to one per-element selector each, chosen by matching ElementGuid, and
 * creates a selector the first time an element is seen. Add and AddRange return this instance for
 * chaining.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Extensions;
using Common.InversionOfControl.FluentAPI;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.DimensionResult.Maximum;

namespace WelveTia.Implementations.Domain.Models.Dimension.DimensionResult.Maximum
{
    public class DimensionElementsResultValueSelector :
        IElementsResultValueSelector<IDimensionElementResultValueSelector, IDimensionResult>
    {
        public IElementsResultValueSelector<IDimensionElementResultValueSelector, IDimensionResult> Add(IDimensionResult toAdd)
        {
            // Linear search over known elements; an unseen guid falls through to a new selector,
            // whose guid is then fixed by the Add below.
            var result = elementResults.FirstOrDefault(x => x.GetElementGuid() == toAdd.ElementGuid);
            if (result == null)
            {
                result = new DimensionElementResultValueSelector();
                elementResults.Add(result);
            }

            result.Add(toAdd);
            return this;
        }

        public IElementsResultValueSelector<IDimensionElementResultValueSelector, IDimensionResult> AddRange(IEnumerable<IDimensionResult> toAdd)
        {
            foreach (var dimensionResult in toAdd)
            {
                Add(dimensionResult);
            }

            return this;
        }

        public IDimensionElementResultValueSelector GetElement(Guid inputElementGuid)
        {
            // An unknown guid yields a fresh empty selector that is not stored, so callers never
            // get null, but later adds will not reach that selector.
            return elementResults.FirstOrDefault(x => x.GetElementGuid() == inputElementGuid) ??
                   new DimensionElementResultValueSelector();
        }

        private readonly List<DimensionElementResultValueSelector> elementResults = new List<DimensionElementResultValueSelector>();

        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
