/*
 * Fills a point support record through a fixed chain: guid, name, position, local x direction,
 * local y direction, then either a predefined rigidity reference or custom rigidity values. The x
 * direction step creates the rigidity group and attaches it to the support. Later steps write into
 * that group, so they need XDirection to have run. Unlike the line support, both local axes come
 * from the caller rather than from geometry. The final steps pass control to a reference or
 * rigidity builder.
 */
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;
using Fluent.StruXML.ExtensionMethods;
using Fluent.StruXML.Supports.PointSupport.Rigidity;
using Fluent.StruXML.Supports.Rigidity;

namespace Fluent.StruXML.Supports.PointSupport
{

    public class PointSupportConnectionTypeBuilder : IPointSupportConnectionType
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Point_support_type pointSupport;
        /// <summary>
        /// Null until XDirection runs; YDirection, PredefinedType and CustomRigidity dereference
        /// it.
        /// </summary>
        private Support_rigidity_data_typeGroup supportRigidityDataTypeGroup;

        public PointSupportConnectionTypeBuilder(IFluentStruXML fluentStruXML, Point_support_type pointSupport)
        {
            this.fluentStruXML = fluentStruXML;
            this.pointSupport = pointSupport;
        }

        public INameBuilder<ILocationBuilder<IXDirectionBuilder<IYDirectionBuilder<IPointSupportConnectionTypeBuilder>>>> SetGuid(System.Guid guid)
        {
            this.pointSupport.Guid = guid.ToString();
            return this;
        }

        public ILocationBuilder<IXDirectionBuilder<IYDirectionBuilder<IPointSupportConnectionTypeBuilder>>> SetName(string name)
        {
            this.pointSupport.Name = name.RemoveSpecialLetters();
            return this;
        }

        public IXDirectionBuilder<IYDirectionBuilder<IPointSupportConnectionTypeBuilder>> Location(double x, double y, double z)
        {
            this.pointSupport.Position = new Point_type_3d(x,y,z);
            return this;
        }

        public IYDirectionBuilder<IPointSupportConnectionTypeBuilder> XDirection(double x, double y, double z)
        {
            // A new group replaces any earlier one, so a repeated XDirection discards a local y or
            // rigidity already set.
            this.supportRigidityDataTypeGroup = new Support_rigidity_data_typeGroup()
            {
                Local_x = new Point_type_3d(x, y, z)
            };
            this.pointSupport.Group = this.supportRigidityDataTypeGroup;
            return this;
        }

        public IPointSupportConnectionTypeBuilder YDirection(double x, double y, double z)
        {
            this.supportRigidityDataTypeGroup.Local_y = new Point_type_3d(x, y, z);
            return this;
        }

        public IGroupSupportBuilder PredefinedType()
        {
            // The reference starts empty; the returned GroupSupportBuilder writes the guid into
            // this same object.
            this.supportRigidityDataTypeGroup.Predefined_rigidity = new Reference_type();
            return new GroupSupportBuilder(this.fluentStruXML, this.supportRigidityDataTypeGroup.Predefined_rigidity);
        }

        public IPointSupportRigidityBuilder CustomRigidity()
        {
            // The four rigidity parts start empty and are assigned to the group's Rigidity through
            // ConvertToType2 before the builder that sets their values is returned.
            Rigidity_data_type3 dataType3 = new Rigidity_data_type3()
            {
                Motions = new Stiffness_type(),
                Rotations = new Stiffness_type(),
                Plastic_limit_forces = new Plasticity_type_3d(),
                Plastic_limit_moments = new Plasticity_type_3d()
            };
            var pointSupportDataRigidityBuilder = new PointSupportDataRigidityBuilder(this.fluentStruXML, dataType3);
            this.supportRigidityDataTypeGroup.Rigidity = pointSupportDataRigidityBuilder.ConvertToType2(dataType3);
            return pointSupportDataRigidityBuilder;
        }

        System.Type IFluentInterface.GetType()
        {
            return this.GetType();
        }

    
    }
}
