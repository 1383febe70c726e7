/*
 * Switches which export implementations the shared Ninject kernel hands out, choosing among three
 * families: a single dispersed shell element, a plane, or a custom selection. Each public method
 * rebinds the same nine service interfaces. Whatever is resolved from IoC.Kernel after the call
 * gets that family, while objects resolved earlier keep the ones they were built with. A mode
 * method therefore has to run before the export services are resolved. Some bindings are shared
 * across modes: the dispersed mode takes its grid line export from PlaneExport, and the custom
 * mode reuses the plane truss, storey and fictitious bar exports.
 */
using Common.InversionOfControl.Base;
using Domain.Services.Equilibrium;
using Domain.Services.StruXML;
using Ninject;
using PREFAB.Services.Equilibrium;
using PREFAB.StruXML.ExportFormat;

namespace PREFAB.StruXML
{
    /// <summary>
    /// Holds no state of its own; every effect lands on the global kernel, so the last mode method
    /// called decides the bindings for the whole program.
    /// </summary>
    public class StruXMLExport : IStruXMLExport
    {
        /// <summary>
        /// Selects the SingleElement exports and the element equilibrium check; Rebind drops any
        /// earlier binding for each interface before adding the new one.
        /// </summary>
        public void DispersedShellElement()
        {
            IoC.Kernel.Rebind<IElementStruXMLExport>().To<PREFAB.StruXML.ExportFormat.SingleElement.DispersedElementStruXMLExport>();
            IoC.Kernel.Rebind<ITrussExport>().To<PREFAB.StruXML.ExportFormat.SingleElement.TrussExport>();
            IoC.Kernel.Rebind<ILoadExport>().To<PREFAB.StruXML.ExportFormat.SingleElement.DispersedElementLoadExport>();
            IoC.Kernel.Rebind<IElementEquilibriumControl>().To<PREFAB.Services.Equilibrium.ElementEquilibriumControl>();
            IoC.Kernel.Rebind<IStoreyExport>().To<PREFAB.StruXML.ExportFormat.SingleElement.StoreyExport>();
            IoC.Kernel.Rebind<IGridLineExport>().To<PREFAB.StruXML.ExportFormat.PlaneExport.GridLineExport>();
            IoC.Kernel.Rebind<ISupportGuidStruXMLExport>().To<PREFAB.StruXML.ExportFormat.SingleElement.LineSupportExport>();
            IoC.Kernel.Rebind<IAddEdgeConnectionsStruXMLExport>().To<PREFAB.StruXML.ExportFormat.SingleElement.AddEdgeConnectionsStruXMLExport>();
            IoC.Kernel.Rebind<IFictitiousBarFixCoverMomentExport>().To<PREFAB.StruXML.ExportFormat.SingleElement.FictitiousBarFixCoverMomentExport>();
        }

        /// <summary>
        /// Selects the PlaneExport family for all nine interfaces, paired with the plane selection
        /// equilibrium check.
        /// </summary>
        public void Plane()
        {
            IoC.Kernel.Rebind<IElementStruXMLExport>().To<PREFAB.StruXML.ExportFormat.PlaneExport.ElementStruXMLExport>();
            IoC.Kernel.Rebind<ITrussExport>().To<PREFAB.StruXML.ExportFormat.PlaneExport.TrussExport>();
            IoC.Kernel.Rebind<ILoadExport>().To<PREFAB.StruXML.ExportFormat.PlaneExport.LoadExport>();
            IoC.Kernel.Rebind<IElementEquilibriumControl>().To<PlaneSelectionEquilibriumControl>();
            IoC.Kernel.Rebind<IStoreyExport>().To<PREFAB.StruXML.ExportFormat.PlaneExport.StoreyExport>();
            IoC.Kernel.Rebind<IGridLineExport>().To<PREFAB.StruXML.ExportFormat.PlaneExport.GridLineExport>();
            IoC.Kernel.Rebind<ISupportGuidStruXMLExport>().To<PREFAB.StruXML.ExportFormat.PlaneExport.LineSupportExport>();
            IoC.Kernel.Rebind<IAddEdgeConnectionsStruXMLExport>().To<PREFAB.StruXML.ExportFormat.PlaneExport.AddEdgeConnectionsStruXMLExport>();
            IoC.Kernel.Rebind<IFictitiousBarFixCoverMomentExport>().To<PREFAB.StruXML.ExportFormat.PlaneExport.FictitiousBarFixCoverMomentExport>();
        }

        /// <summary>
        /// Selects the Custom exports for elements, loads, grid lines, line supports and edge
        /// connections, with the custom selection equilibrium check, and keeps the plane variants
        /// for the rest.
        /// </summary>
        public void CustomSelection()
        {
            IoC.Kernel.Rebind<IElementStruXMLExport>().To<PREFAB.StruXML.ExportFormat.Custom.ElementStruXMLExport>();
            IoC.Kernel.Rebind<ITrussExport>().To<PREFAB.StruXML.ExportFormat.PlaneExport.TrussExport>();
            IoC.Kernel.Rebind<ILoadExport>().To<PREFAB.StruXML.ExportFormat.Custom.LoadExport>();
            IoC.Kernel.Rebind<IElementEquilibriumControl>().To<CustomSelectionEquilibriumControl>();
            IoC.Kernel.Rebind<IStoreyExport>().To<PREFAB.StruXML.ExportFormat.PlaneExport.StoreyExport>();
            IoC.Kernel.Rebind<IGridLineExport>().To<PREFAB.StruXML.ExportFormat.Custom.GridLineExport>();
            IoC.Kernel.Rebind<ISupportGuidStruXMLExport>().To<PREFAB.StruXML.ExportFormat.Custom.LineSupportExport>();
            IoC.Kernel.Rebind<IAddEdgeConnectionsStruXMLExport>().To<PREFAB.StruXML.ExportFormat.Custom.AddEdgeConnectionsStruXMLExport>();
            IoC.Kernel.Rebind<IFictitiousBarFixCoverMomentExport>().To<PREFAB.StruXML.ExportFormat.PlaneExport.FictitiousBarFixCoverMomentExport>();
        }
    }

}
