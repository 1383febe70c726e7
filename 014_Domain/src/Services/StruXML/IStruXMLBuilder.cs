/*
 * Builds a StruXML document fluently. Each Add method takes a sequence of domain models or element
 * definitions and returns IStruXMLBuilder, so calls chain. BuildStruXMLResults returns void and
 * ends a chain. The IPathBuilder base is parameterised with IStruXMLBuilder itself.
 * GetStruXMLBuilder exposes the underlying IFluentStruXML.
 */
using Common.Interfaces.Document;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Storey;
using Domain.Services.Element;
using Domain.Services.StruXML.Builders;
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Support;
using Fluent.StruXML;
using Fluent.StruXML.Shells.Geometry;

namespace Domain.Services.StruXML
{
    public interface IStruXMLBuilder : IPathBuilder<IStruXMLBuilder>
    {
        void BuildStruXMLResults();
        IStruXMLBuilder AddAxis(IEnumerable<IGridLine> axes);
        IStruXMLBuilder AddStorey(IEnumerable<IStorey> storeys);
        IStruXMLBuilder AddMaterials(IEnumerable<IMaterial> materials);
        IStruXMLBuilder AddLoadCases(IEnumerable<ILoadCase> loadCases);
        IStruXMLBuilder AddLoadCombinations(IEnumerable<ILoadCombination> loadCombinations);
        /// <summary>
        /// AddSupportConnections and AddEdgeConnections take the same IEdgeConnection type, so the
        /// caller decides which of the two a given connection goes through.
        /// </summary>
        IStruXMLBuilder AddSupportConnections(IEnumerable<IEdgeConnection> edgeConnections);
        IStruXMLBuilder AddEdgeConnections(IEnumerable<IEdgeConnection> edgeConnections);
        IStruXMLBuilder AddPointSupports(IEnumerable<IPointSupport> pointSupports);
        IStruXMLBuilder AddPointLoads(IEnumerable<IPointLoad> pointLoads);
        IStruXMLBuilder AddLineLoads(IEnumerable<ILineLoad3D> lineLoads);
        IStruXMLBuilder AddSurfaceLoads(IEnumerable<ISurfaceLoad3D> surfaceLoads);
        /// <summary>
        /// Takes the same IPointSupport type as AddPointSupports; the AsLoads form is a separate
        /// entry point, and choosing between them is left to the caller.
        /// </summary>
        IStruXMLBuilder AddPointSupportsAsLoads(IEnumerable<IPointSupport> pointSupports);
        IStruXMLBuilder AddLineSupportsAsLoads(IEnumerable<ILineSupport> lineSupports);
        /// <summary>
        /// Shells here are ISlabMark definitions only; panels, fictitious shells and fictitious
        /// bars each have their own Add method.
        /// </summary>
        IStruXMLBuilder AddShells(IEnumerable<IElementDefinition<ISlabMark>> shells);
        IStruXMLBuilder AddFictitiousBars(IEnumerable<IElementDefinition<IFictitiousBarMark>> bars);
        IStruXMLBuilder AddFictitiousShells(IEnumerable<IElementDefinition<IFictitiousShellMark>> shells);
        IStruXMLBuilder AddPanels(IEnumerable<IElementDefinition<IPanelMark>> panels);
        /// <summary>
        /// Sections are passed as Guids, unlike the other Add methods, which take model objects or
        /// element definitions.
        /// </summary>
        IStruXMLBuilder AddSections(IEnumerable<Guid> sections);
        IStruXMLBuilder AddBar(IEnumerable<IElementDefinition<IBarMark>> bars);
        /// <summary>
        /// Returns the T of the given IOuterGeometry&lt;T&gt; builder rather than IStruXMLBuilder,
        /// so a call here leaves the builder chain.
        /// </summary>
        T AddGeometry<T>(IOuterGeometry<T> builder, IGeometry geometry);

        IFluentStruXML GetStruXMLBuilder();
    }
}
