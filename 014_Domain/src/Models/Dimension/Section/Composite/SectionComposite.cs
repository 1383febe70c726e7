/*
 * Two small composite-section models: a material reference with an X/Y offset, and a container
 * that holds a sequence of those parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models.Dimension.Section.Composite
{
    public class SectionComposite : ISectionComposite, IModel
    {
        #region Properties

        public Guid Guid { get; set; }
        public Guid Material { get; set; }
        public double OffsetX { get; set; }
        public double OffsetY { get; set; }

        #endregion

        #region Constructors
        public SectionComposite()
        {
            
        }
        #endregion
    }

    public class SectionCompositeCombined : ISectionCompositeCombined, IModel
    {
        #region Properties

        public Guid Guid { get; set; }
        /// <summary>
        /// Starts as an empty sequence rather than null, so callers can enumerate it straight away.
        /// </summary>
        public IEnumerable<ISectionComposite> SectionComposition { get; set; }=Enumerable.Empty<ISectionComposite>();

        #endregion

        #region Constructors
        public SectionCompositeCombined()
        {
            
        }
        #endregion
    }
}
