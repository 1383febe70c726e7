/*
 * Converts sections and reports merged sections as a Guid-keyed map to Guid groups.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Section;

namespace Domain.Converter.StruXML
{
    public interface ISectionConverterService : IEnumerableConverter<ISection>
    {
        Dictionary<Guid, IEnumerable<Guid>> GetMergedSections();
    }
}
