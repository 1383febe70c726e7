/*
 * Optional panel settings, reached after the required panel chain. The setters return this
 * builder. AddInternalPanel returns here after its contour and holes. BuildPanel returns
 * IFluentStruXML.
 */
using System;
using Fluent.StruXML.Common;
using Fluent.StruXML.Shells.Geometry;

namespace Fluent.StruXML.Shells.Panel
{
    public interface IPanelBuilder : IFluentInterface
    {
        IPanelBuilder SetAlignOffset(double offset);
        IOuterGeometry<IPanelBuilder> AddInternalPanel(Guid guid);
        IPanelBuilder SetComplexSection(Guid sectionGuid);
        IPanelBuilder SetPanelName(string panelName);
        IPanelBuilder SetInSituFabricated(bool inSitu);
        IPanelBuilder SetPanelWidth(double width);
        ITimberApplicationDataPanelTypeBuilder SetTimberApplicationData();
        IFluentStruXML BuildPanel();
    }
}
