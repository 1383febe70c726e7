/*
 * Models a composite section: each part references a material Guid and is placed by an X/Y offset,
 * and the combined type groups the parts into one sequence.
 */
using System;
using System.Collections.Generic;
using Common;

namespace Domain.Models.Dimension.Section.Composite
{
    public interface ISectionComposite : IModel
    {
        Guid Material { get; set; }

        double OffsetX { get; set; }

        double OffsetY { get; set; }
    }

    public interface ISectionCompositeCombined : IModel
    {
        IEnumerable<ISectionComposite> SectionComposition { get; set; }
    }
}
