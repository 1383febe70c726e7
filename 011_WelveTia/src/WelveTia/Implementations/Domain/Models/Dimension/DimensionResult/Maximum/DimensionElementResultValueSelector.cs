/*
 * Collects dimension results for one element and files each result six times, once per force and
 * moment component. Each component keeps a list of line selectors keyed by line index. The first
 * result added fixes the element identity, and later results from any other element are dropped
 * without error. Each line selector receives every matching result, and GetResults hands a
 * component's selectors back sorted by line index.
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
    public class DimensionElementResultValueSelector :
        IDimensionElementResultValueSelector
    {
        /// <summary>
        /// Stays Guid.Empty until the first result arrives; a result whose own ElementGuid is empty
        /// leaves it unset, so the next result decides the element.
        /// </summary>
        private Guid elementGuid;
        /// <summary>
        /// Adds the result to all six components in turn and returns this instance for chaining,
        /// whether or not the result belonged to this element.
        /// </summary>
        public IDimensionElementResultValueSelector Add(IDimensionResult toAdd)
        {
            AddResult(toAdd, ForceType.ForceX);
            AddResult(toAdd, ForceType.ForceY);
            AddResult(toAdd, ForceType.ForceZ);
            AddResult(toAdd, ForceType.MomentX);
            AddResult(toAdd, ForceType.MomentY);
            AddResult(toAdd, ForceType.MomentZ);

            return this;
        }

        private void AddResult(IDimensionResult toAdd, ForceType forceType)
        {
            if (elementGuid == Guid.Empty)
            {
                elementGuid = toAdd.ElementGuid;
            }

            // Results from another element return here, so one selector never mixes elements.
            if (toAdd.ElementGuid != elementGuid)
            {
                return;
            }

            var list = GetForceType(forceType);
            // Linear search, so with N distinct line indexes each add costs O(N) per component.
            var result = list.FirstOrDefault(x => x.GetLineIndex() == toAdd.LineIndex);
            if (result == null)
            {
                // The first result for a line index creates its selector, so an index appears at
                // most once per list.
                result = new DimensionLineResultValueSelector(forceType, toAdd.LineIndex);
                list.Add(result);
            }

            result.Add(toAdd);
        }

        public IDimensionElementResultValueSelector AddRange(IEnumerable<IDimensionResult> toAdd)
        {
            foreach (var dimensionResult in toAdd)
            {
                Add(dimensionResult);
            }

            return this;
        }

        public IList<IDimensionLineResultValueSelector> GetResults(ForceType forceType)
        {
            // Returns a new sorted list, e.g. indexes added as 2 then 0 come back as [0, 2];
            // reordering the returned list leaves the stored one as it was.
            return GetForceType(forceType).OrderBy(x => x.GetLineIndex()).ToList();
        }

        public Guid GetElementGuid()
        {
            return elementGuid;
        }

        private IList<IDimensionLineResultValueSelector> GetForceType(ForceType forceType)
        {
            switch (forceType)
            {
                case ForceType.ForceX:
                    return fx;
                case ForceType.ForceY:
                    return fy;
                case ForceType.ForceZ:
                    return fz;
                case ForceType.MomentX:
                    return mx;
                case ForceType.MomentY:
                    return my;
                case ForceType.MomentZ:
                    return mz;
                default:
                    // Any value beyond the six handled components throws, so callers must pass one
                    // of them.
                    throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null);
            }
        }

        #region forceslist

        /// <summary>
        /// Each list starts empty and grows only through AddResult.
        /// </summary>
        private readonly List<IDimensionLineResultValueSelector> fx = new List<IDimensionLineResultValueSelector>(new List<DimensionLineResultValueSelector>());
        private readonly List<IDimensionLineResultValueSelector> fy = new List<IDimensionLineResultValueSelector>(new List<DimensionLineResultValueSelector>());
        private readonly List<IDimensionLineResultValueSelector> fz = new List<IDimensionLineResultValueSelector>(new List<DimensionLineResultValueSelector>());
        private readonly List<IDimensionLineResultValueSelector> mx = new List<IDimensionLineResultValueSelector>(new List<DimensionLineResultValueSelector>());
        private readonly List<IDimensionLineResultValueSelector> my = new List<IDimensionLineResultValueSelector>(new List<DimensionLineResultValueSelector>());
        private readonly List<IDimensionLineResultValueSelector> mz = new List<IDimensionLineResultValueSelector>(new List<DimensionLineResultValueSelector>());

        #endregion
        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
