/*
 * Writes one predefined surface support type with motion stiffness 5 in both directions along X, Y
 * and Z. It then writes one surface support per shell that refers to that type. Each support is
 * placed at the element's placement, oriented from the element's quaternion, and given the shell
 * mark's geometry.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.Services.StruXML;

namespace PREFAB.StruXML.Supports
{
    public class SurfaceSupportStruXMLExport
    {
        private readonly IStruXMLBuilder struXMLBuilder;

        public SurfaceSupportStruXMLExport(IStruXMLBuilder struXMLBuilder)
        {
            this.struXMLBuilder = struXMLBuilder;
        }

        public void Export(IEnumerable<IElementDefinition<ICoverMark>> shells)
        {
            // The predefined type is written even when there are no shells.
            var group = CreatePredefinedGroup();
            AssignToShells(shells, group);
        }

        private Guid CreatePredefinedGroup()
        {
            // A new GUID is made on each call, so every Export adds its own predefined type.
            var guid = Guid.NewGuid();

            struXMLBuilder.GetStruXMLBuilder()
                .AddSupport()
                .PredefinedType()
                .SurfaceSupport()
                .SetGuid(guid)
                .SetName("PREFAB Surface support")
                .MotionXNegative(5)
                .MotionXPositive(5)
                .MotionYNegative(5)
                .MotionYPositive(5)
                .MotionZNegative(5)
                .MotionZPositive(5)
                .Build();

            return guid;
        }

        private void AssignToShells(IEnumerable<IElementDefinition<ICoverMark>> shells, Guid connectionGuid)
        {
            var counter = 0;
            foreach (var shell in shells)
            {
                // The local X axis comes from the quaternion's left vector, and the local Y axis
                // from its up vector.
                var localX = shell.Element.Quaternion.GetLeftVector();
                var localY = shell.Element.Quaternion.GetUpVector();

                var support = struXMLBuilder
                    .GetStruXMLBuilder()
                    .AddSupport()
                    .Support()
                    .SurfaceSupport()
                    .SetGuid(Guid.NewGuid())
                    .SetName($"SS-{shell.Element.Name}.{counter}")
                    .SetPlacement(shell.Element.Placement.X, shell.Element.Placement.Y, shell.Element.Placement.Z)
                    .SetLocalX(localX.X, localX.Y, localX.Z)
                    .SetLocalY(localY.X, localY.Y, localY.Z);

                // The shell's mark geometry is attached to the support before it is linked to the
                // predefined type and built.
                struXMLBuilder
                    .AddGeometry(support, shell.Mark.Geometry)
                    .PredefinedType()
                    .SetGuid(connectionGuid)
                    .Build();
            }
        }
    }
}
