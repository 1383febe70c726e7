/*
 * In-memory model of a whole project as settable sequences, one per kind of data: project
 * information and print settings, materials with concrete, steel and timber subsets, grid lines,
 * storeys, edge connections, sections, load cases, load combinations and the links between them,
 * point and line loads, elements and marks, point connections, and FEM and dimension results. Each
 * property can be replaced as a whole, since every one has a setter.
 */
using System.Collections.Generic;
using Common.Models.ProjectInformation;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.PointConnections;
using Domain.Models.Dimension.ProjectInformation;
using Domain.Models.Dimension.Print;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.Storey;

namespace Domain.Models.Dimension
{
    public interface IDimensionContext
    {
        IDefaultProjectInformation DefaultProjectInformation { get; set; }

        IOtherProjectInformation OtherProjectInformation { get; set; }

        IPrintSettings PrintSettings { get; set; }

        IEnumerable<IMaterial> Materials { get; set; }

        /// <summary>
        /// Concrete, Steel and Timber are typed material lists held as separate properties beside
        /// Materials.
        /// </summary>
        IEnumerable<IConcrete> Concrete { get; set; }

        IEnumerable<ISteel> Steel { get; set; }

        IEnumerable<ITimber> Timber { get; set; }

        IEnumerable<IGridLine> GridLines { get; set; }

        IEnumerable<IStorey> Storeys { get; set; }

        IEnumerable<IEdgeConnection> EdgeConnections { get; set; }

        IEnumerable<ISection> Sections { get; set; }

        IEnumerable<ILoadCase> LoadCases { get; set; }

        /// <summary>
        /// Load combinations and their load cases are linked through this separate sequence of
        /// ILoadCombinationLoadCase items.
        /// </summary>
        IEnumerable<ILoadCombinationLoadCase> LoadCombinationLoadCases { get; set; }

        IEnumerable<ILoadCombination> LoadCombinations { get; set; }

        /// <summary>
        /// PointLoads and LineLoads sit beside CoverPointLoads and CoverLineLoads of the same
        /// types; the point and line load adjustment services take and return these types against
        /// cover elements.
        /// </summary>
        IEnumerable<IPointLoad> PointLoads { get; set; }

        IEnumerable<ILineLoad3D> LineLoads { get; set; }

        IEnumerable<IElement> Elements { get; set; }
    
        /// <summary>
        /// Marks are split by kind in the same shapes that IElementConverterService returns for
        /// bars, covers, slabs and panels.
        /// </summary>
        IEnumerable<IBarMark> BarMarks { get; set; }

        IEnumerable<ICoverMark> CoverMarks { get; set; }

        IEnumerable<ISlabMark> SlabMarks { get; set; }

        IEnumerable<IPanelMark> PanelMarks { get; set; }

        IEnumerable<IPointConnection> PointConnections { get; set; }

        /// <summary>
        /// FEMResults and DimensionResults match IDatabaseDimension.GetFEMResults and
        /// GetDimensionResults by type.
        /// </summary>
        IEnumerable<IFEMResult> FEMResults { get; set; }

        IEnumerable<IDimensionResult> DimensionResults { get; set; }

        IEnumerable<IPointLoad> CoverPointLoads { get; set; }

        IEnumerable<ILineLoad3D> CoverLineLoads { get; set; }
    }
}
