/*
 * Reads and writes a project file. Save writes a DimensionContextDto straight to the path it is
 * given, while Initialize takes a path and the read methods take none, so reads rely on state set
 * up beforehand, such as by Initialize. GetContext returns the whole DimensionContext; the other
 * getters return single parts, from project information and print settings through materials,
 * axes, sections, storeys, elements and marks, edge connections, supports, load cases and
 * combinations to results.
 */
using System.Collections.Generic;
using Common.Models.ProjectInformation;
using Domain.DataTransferObject;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.ProjectInformation;
using Domain.Models.Dimension.Print;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.Support;

namespace Domain.File.IO
{
    public interface IDatabaseDimension
    {
        void Save(string filePath, DimensionContextDto data);

        void Initialize(string filePath);

        DimensionContext GetContext();

        IDefaultProjectInformation GetDefaultProjectInformation();

        IOtherProjectInformation GetOtherProjectInformation();

        IPrintSettings GetPrintSettings();

        IEnumerable<IMaterial> GetMaterials();

        IEnumerable<IGridLine> GetAxes();

        IEnumerable<ISection> GetSections();

        IEnumerable<IStorey> GetStoreys();

        /// <summary>
        /// Elements and each kind of mark are read separately, matching the getters on
        /// IElementConverterService, plus fictitious bars and fictitious shells.
        /// </summary>
        IEnumerable<IElement> GetElements();

        IEnumerable<ISlabMark> GetSlabs();

        IEnumerable<IBarMark> GetBars();

        IEnumerable<IFictitiousBarMark> GetFictitiousBars();

        IEnumerable<ICoverMark> GetCovers();

        IEnumerable<IFictitiousShellMark> GetFictitiousShellMarks();

        IEnumerable<IPanelMark> GetPanels();

        IEnumerable<IEdgeConnection> GetEdgeConnections();

        IEnumerable<ILineSupport> GetLineSupports();

        IEnumerable<IPointSupport> GetPointSupports();

        IEnumerable<ILoadCase> GetLoadCases();

        IEnumerable<ILoadCombination> GetLoadCombinations();

        IEnumerable<IFEMResult> GetFEMResults();

        /// <summary>
        /// Bar results come back as IFEMResult, the same type as GetFEMResults, so the type alone
        /// does not tell the two apart.
        /// </summary>
        IEnumerable<IFEMResult> GetBarResults();

        IEnumerable<IDimensionResult> GetDimensionResults();
    }
}
