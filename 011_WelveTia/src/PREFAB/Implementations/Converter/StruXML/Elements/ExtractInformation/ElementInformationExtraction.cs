namespace PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using global::Common.Geometry;
    using global::Domain.File.IO;
    using PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Bars;
    using PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Shells;
    using PREFAB.Implementations.Converter.StruXML.Elements.Marks.Bars;
    using PREFAB.Implementations.Converter.StruXML.Elements.Marks.Shells;
    using PribeDex.Interop.StruXml.Data;

    /// <summary>
    /// Represents a class for extracting element information.
    /// </summary>
    public class ElementInformationExtraction
    {
        private readonly IDatabaseStruXML databaseStruXML;

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementInformationExtraction"/> class.
        /// </summary>
        /// <param name="databaseStruXML">The database STRU XML.</param>
        public ElementInformationExtraction(IDatabaseStruXML databaseStruXML)
        {
            this.databaseStruXML = databaseStruXML;
        }

        /// <summary>
        /// Gets the covers from the database.
        /// </summary>
        /// <returns>A list of <see cref="IPanelMarkInformation"/> representing the covers.</returns>
        public IEnumerable<IPanelMarkInformation> GetCovers()
        {
            // The covers, slabs, panels and other queries below are lazy. Each enumeration wraps
            // the database entries again in new information objects.
            return this.databaseStruXML.GetCovers().Select(coverType => new CoverInformationStruXML(coverType));
        }

        /// <summary>
        /// Gets the slabs from the database.
        /// </summary>
        /// <returns>A list of <see cref="IPanelMarkInformation"/> representing the slabs.</returns>
        public IEnumerable<IPanelMarkInformation> GetSlabs()
        {
            return this.databaseStruXML.GetSlabs().Select(slabType => new SlabInformationStruXML(slabType));
        }

        /// <summary>
        /// Gets the panels from the database.
        /// </summary>
        /// <returns>A list of <see cref="IPanelMarkInformation"/> representing the panels.</returns>
        public IEnumerable<IPanelMarkInformation> GetPanels()
        {
            // Panels are exposed through the same information interface as covers and slabs, so
            // they share one conversion path.
            return this.databaseStruXML.GetPanels().Select(slabType => new PanelInformationStruXML(slabType));
        }

        /// <summary>
        /// Gets the fictitious bars.
        /// </summary>
        /// <returns>The fictitious bars.</returns>
        public IEnumerable<IFictiousEdgeMarkInformation> GetFictitiousBars()
        {
            // Each raw entry is wrapped without filtering, so invalid entries reach the mark
            // converters unchanged.
            return this.databaseStruXML.GetFictitiousBars().Select(virtualBarType => new FictitiousEdgeMarkInformationStruXML(virtualBarType));
        }

        /// <summary>
        /// Gets the information about bar elements.
        /// </summary>
        /// <returns>An enumerable collection of IBarInformation objects representing the bar elements.</returns>
        public IEnumerable<IBarInformation> GetBarElements()
        {
            // Bars are wrapped without any check that the edge is a line; that check happens later
            // in BarMarkConverter.
            return this.databaseStruXML.GetBars().Select(barType => new BarMarkInformationStruXML(barType));
        }

        /// <summary>
        /// Gets the fictitious shells from the database.
        /// </summary>
        /// <returns>A collection of <see cref="IFictiousShellInformation"/> objects representing the fictitious shells.</returns>
        public IEnumerable<IFictiousShellInformation> GetFictitiousShells()
        {
            // Like the other queries, this returns a deferred sequence, so the database is read at
            // the time of enumeration.
            return this.databaseStruXML.GetFictitiousShells().Select(virtualShellType => new FictitiousShellInformationStruXML(virtualShellType));
        }
    }
}
