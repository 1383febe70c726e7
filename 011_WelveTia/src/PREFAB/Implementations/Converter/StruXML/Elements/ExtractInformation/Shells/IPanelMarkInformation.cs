/*
 * Joins the slab and cover contracts and adds internal panels, a complex section, gap, orthotropy,
 * anchor point, panel name, in-situ flag and panel width.
 */
using Common.Geometry;
using PribeDex.Interop.StruXml.Data;
using System.Collections.Generic;

namespace PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Shells;

public interface IPanelMarkInformation: ISlabMarkInformation, ICoverMarkInformation
{
    List<Internal_panel_type> GetInternalPanels();
    string GetComplexSection();
    double GetGap();
    double GetOrthotropy();
    Point3D GetAnchorPoint();
    string GetPanelName();
    bool GetInSituFabricated();
    double GetPanelWidth();
}
