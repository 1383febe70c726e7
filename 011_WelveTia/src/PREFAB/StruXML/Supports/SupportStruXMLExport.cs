/*
 * Gives point, line and surface support export one entry point. The line exporter is injected,
 * while the point and surface exporters are created on the given IStruXMLBuilder. Point and
 * surface export write directly to the builder. Line export instead returns its supports and group
 * cache to the caller.
 */
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.Services.StruXML;
using System.Collections.Generic;

namespace PREFAB.StruXML.Supports
{
    public class SupportStruXMLExport
    {
        private readonly IStruXMLBuilder struXMLBuilder;
        private readonly LineSupportStruXMLExport lineSupportStruXMLExport;
        private readonly PointSupportStruXMLExport pointSupportExport;
        private readonly SurfaceSupportStruXMLExport surfaceSupportExport;

        public SupportStruXMLExport(IStruXMLBuilder struXMLBuilder, LineSupportStruXMLExport lineSupportStruXMLExport)
        {
            this.struXMLBuilder = struXMLBuilder;
            this.lineSupportStruXMLExport = lineSupportStruXMLExport;
            this.pointSupportExport = new PointSupportStruXMLExport(struXMLBuilder);
            this.surfaceSupportExport = new SurfaceSupportStruXMLExport(struXMLBuilder);
        }

        /// <summary>
        /// A read-only collection is required because the point export loops over the shells twice.
        /// </summary>
        public void AddPointSupports(IReadOnlyCollection<IElementDefinition<ICoverMark>> shells)
        {
            pointSupportExport.Export(shells);
        }
        
        /// <summary>
        /// Nothing is written here. The caller receives the supports and groups to write.
        /// </summary>
        public LineSupportExportResult AddLineSupports(IEnumerable<IElementDefinition<ICoverMark>> shells)
        {
            return lineSupportStruXMLExport.Export(shells);
        }

        public void AddSurfaceSupports(IEnumerable<IElementDefinition<ICoverMark>> shells)
        {
            surfaceSupportExport.Export(shells);
        }
    }
}
