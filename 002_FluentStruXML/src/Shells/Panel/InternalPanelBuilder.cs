/*
 * Collects the outline of one internal panel. The constructor fixes the surface frame from the
 * given placement and axes. BuildGeometry drops empty contours, writes the rest into the
 * Internal_panel_type region and returns the owning panel builder so that chain continues.
 */
using Fluent.StruXML.Geometry;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Shells.Panel
{
    public class InternalPanelBuilder : SurfaceBuilder<IPanelBuilder>
    {
        private readonly IPanelBuilder panelBuilder;
        private readonly Internal_panel_type internalPanelType;

        public InternalPanelBuilder(IPanelBuilder panelBuilder, Internal_panel_type internalPanelType, Point3D placement, Point3D localX, Point3D localY)
        {
            this.panelBuilder = panelBuilder;
            this.internalPanelType = internalPanelType;

            SetPlacement(placement.X, placement.Y, placement.Z);
            SetLocalX(localX.X, localX.Y, localX.Z);
            SetLocalY(localY.X, localY.Y, localY.Z);
        }

        public override IPanelBuilder BuildGeometry()
        {
            RemoveEmptyContours();

            internalPanelType.Region = new Region_type
            {
                Contour = GetContours()
            };

            return panelBuilder;
        }
    }
}
