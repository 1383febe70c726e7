/*
 * Writes fictitious shell elements into the shared StruXML fluent document. AddFictitiousShells
 * keeps only fictitious-shell marks and passes each one to AddFictitiousShell. That method sets
 * name, guid, placement and local axes, lets GeometryBuilder add the mark's outline, and then
 * writes density, stiffness and thermal data before BuildFictitiousShell finishes the entry. Every
 * shell goes into the same fluentStruXML instance passed to the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Services.Element;
using Fluent.StruXML;
using Fluent.StruXML.Shells.FictitiousShell;
using PREFAB.StruXML.Geometry;

namespace PREFAB.StruXML.Shells.FictitiousShell
{
    /// <summary>
    /// Maps fictitious shell marks and their element placement onto the StruXML fictitious shell
    /// builder chain.
    /// </summary>
    public class FictitiousShellStruXMLBuilder
    {
        private readonly IFluentStruXML fluentStruXML;

        public FictitiousShellStruXMLBuilder(IFluentStruXML fluentStruXML)
        {
            this.fluentStruXML = fluentStruXML;
        }

        public void AddFictitiousShells(IEnumerable<IElementDefinition<IFictitiousShellMark>> shells)
        {
            // Only fictitious shell marks are exported.
            foreach (IElementDefinition<IFictitiousShellMark> shell in shells.Where(x => x.Mark.Type is ElementType.FictitiousShell))
            {
                AddFictitiousShell(shell);
            }
        }

        private void AddFictitiousShell(IElementDefinition<IFictitiousShellMark> shell)
        {
            Point3D placement = shell.Element.Placement;
            // Local X comes from the quaternion's left vector and local Y from its up vector. This
            // is the same convention the panel and slab builders use.
            Point3D localX    = shell.Element.Quaternion.GetLeftVector();
            Point3D localY    = shell.Element.Quaternion.GetUpVector();

            // AddGeometry takes the builder at its outer-geometry stage and returns the next
            // stage. The generic argument fixes that next stage as IFictitiousShellBuilder, so the
            // property setters below can follow.
            GeometryBuilder.AddGeometry<IFictitiousShellBuilder>(fluentStruXML.AddShell()
                                                                              .SetName(shell.Element.Name)
                                                                              .SetGuid(shell.Element.Guid)
                                                                              .FictitiousShell()
                                                                              .SetPlacement(placement.X, placement.Y, placement.Z)
                                                                              .SetLocalX(localX.X, localX.Y, localX.Z)
                                                                              .SetLocalY(localY.X, localY.Y, localY.Z),
                                                                 shell.Mark.Geometry)
                           .SetDensity(shell.Mark.Density)
                           .SetMembraneStiffness(shell.Mark.MembraneStiffness.XX, shell.Mark.MembraneStiffness.XY, shell.Mark.MembraneStiffness.YY, shell.Mark.MembraneStiffness.GXY)
                           .SetFlexuralStiffness(shell.Mark.FlexuralStiffness.XX, shell.Mark.FlexuralStiffness.XY, shell.Mark.FlexuralStiffness.YY, shell.Mark.FlexuralStiffness.GXY)
                           .SetShearStiffness(shell.Mark.ShearStiffness.XZ, shell.Mark.ShearStiffness.YZ)
                           .SetThermalExpansion(shell.Mark.T1, shell.Mark.T2, shell.Mark.Alfa1, shell.Mark.Alfa2)
                           .BuildFictitiousShell();
        }
    }
}
