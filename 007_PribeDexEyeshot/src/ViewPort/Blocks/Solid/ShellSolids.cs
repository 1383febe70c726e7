/*
 * Extrudes a shell element's geometry by its depth through GeometrySolid on the X-Z plane; the
 * result can be null.
 */
using PribeDex.Eyeshot.ModelBuilderData;

using Domain.Models.Dimension.GeometryParts;
using JetBrains.Annotations;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace PribeDex.Eyeshot.ViewPort.Blocks.Solid
{
    public class ShellSolids
    {
        [CanBeNull]
        public devDept.Eyeshot.Entities.Solid Create(ShellGeometry element)
        {
            return GeometrySolid.Create(new Plane(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisZ),
                element.Geometry, element.Depth);
        }
    }
}
