/*
 * Builds section materials from a merged-section map, the same type GetMergedSections returns.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.SectionMaterial;

namespace Domain.Converter.StruXML
{
    public interface ISectionMaterialConverterService
    {
        IEnumerable<ISectionMaterial> Convert(Dictionary<Guid, IEnumerable<Guid>> mergedSections);
    }
}
