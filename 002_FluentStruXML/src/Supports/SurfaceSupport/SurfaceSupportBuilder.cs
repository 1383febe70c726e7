/*
 * Builds one surface support record. Guid and name go straight onto the record, the inherited
 * surface steps collect placement, axes and contours, and BuildGeometry writes the region and
 * local system. PredefinedType or CustomRigidity then sets its stiffness.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.ExtensionMethods;
using Fluent.StruXML.Shells;
using Fluent.StruXML.Shells.Geometry;
using Fluent.StruXML.Supports.Rigidity;
using Fluent.StruXML.Supports.SurfaceSupport.Rigidity;
using PribeDex.Interop.StruXml.Data;
using System;

namespace Fluent.StruXML.Supports.SurfaceSupport
{
    public class SurfaceSupportBuilder : SurfaceBuilder<IISurfaceSupportBuilder>, IISurfaceSupportBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Surface_support_type support;

        public SurfaceSupportBuilder(IFluentStruXML fluentStruXML, Surface_support_type support)
        {
            this.fluentStruXML = fluentStruXML;
            this.support = support;
            this.support.Local_system = new Opt_localsys_type();
        }
        public INameBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<IISurfaceSupportBuilder>>>>> SetGuid(Guid guid)
        {
            support.Guid = guid.ToString();
            return this;
        }

        public IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<IISurfaceSupportBuilder>>>> SetName(string name)
        {
            support.Name = "@" + ExtensionMethods.ExtensionMethods.RemoveSpecialLetters(name) + ".1";
            return this;
        }

        public override IISurfaceSupportBuilder BuildGeometry()
        {
            // Empty contours are dropped first because the centre of gravity treats the first
            // remaining contour as the outer boundary and subtracts the rest as holes.
            RemoveEmptyContours();
            support.Region.Contour = GetContours();
            
            // The local origin is the centroid in global coordinates, not the point passed to
            // SetPlacement. LocalX and LocalY were already scaled to unit length when they were
            // set.
            var cog = CenterOfGravity();

            support.Local_system.Local_pos = new Point_type_3d(cog.X, cog.Y, cog.Z);
            support.Local_system.Local_x = new Point_type_3d(LocalX.X, LocalX.Y, LocalX.Z);
            support.Local_system.Local_y = new Point_type_3d(LocalY.X, LocalY.Y, LocalY.Z);
            return this;
        }
        public IGroupSupportBuilder PredefinedType()
        {
            // PredefinedType and CustomRigidity each set only their own field on the record;
            // neither clears the other.
            support.Predefined_rigidity = new Reference_type();
            return new GroupSupportBuilder(fluentStruXML, support.Predefined_rigidity);
        }

        public IMotionBuilder<ISurfaceSupportRigidityBuilder> CustomRigidity()
        {
            Rigidity_data_type3 input = new Rigidity_data_type3
            {
                Motions = new Stiffness_type(),
                Plastic_limit_forces = new Plasticity_type_3d()
            };
            SurfaceSupportRigidityBuilder surfaceSupportRigidityBuilder = new SurfaceSupportRigidityBuilder(fluentStruXML,input);
            support.Rigidity = surfaceSupportRigidityBuilder.ConvertToType1(input);
            // The returned builder is a second instance over the same input object. The record
            // already holds the type1 form converted from that input just above.
            return new SurfaceSupportRigidityBuilder(fluentStruXML, input);
        }
    }
}
