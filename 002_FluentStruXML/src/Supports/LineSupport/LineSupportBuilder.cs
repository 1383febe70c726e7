/*
 * Fills a line support record supplied by the caller through a fixed chain: guid, name, start
 * point, end point, local y direction, then either a predefined rigidity reference or custom
 * rigidity values. The two points form a straight edge. The end point step also creates the
 * rigidity group, whose local x axis is derived from those points. Later steps write into that
 * group, so they depend on EndPoint having run first. The rigidity steps hand control to other
 * builders.
 */
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;
using Fluent.StruXML.ExtensionMethods;
using Fluent.StruXML.Supports.PointSupport;
using Fluent.StruXML.Supports.LineSupport.Rigidity;
using Fluent.StruXML.Geometry;
using Fluent.StruXML.Supports.Rigidity;

namespace Fluent.StruXML.Supports.LineSupport
{

    public class LineSupportBuilder : ILineSupportBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Line_support_type lineSupport;
        /// <summary>
        /// Null until EndPoint runs; YDirection, PredefinedType and CustomRigidity all dereference
        /// it.
        /// </summary>
        private Support_rigidity_data_typeGroup supportRigidityDataTypeGroup;
        /// <summary>
        /// Kept so that EndPoint can compute the direction from start to end.
        /// </summary>
        private Point_type_3d startPoint;

        public LineSupportBuilder(IFluentStruXML fluentStruXML, Line_support_type lineSupport)
        {
            this.fluentStruXML = fluentStruXML;
            this.lineSupport = lineSupport;
        }

        public INameBuilder<ILineSupportStartPointBuilder<ILineSupportEndPointBuilder<IYDirectionBuilder<ILineSupportConnectionTypeBuilder>>>> SetGuid(System.Guid guid)
        {
            this.lineSupport.Guid = guid.ToString();
            return this;
        }

        public ILineSupportStartPointBuilder<ILineSupportEndPointBuilder<IYDirectionBuilder<ILineSupportConnectionTypeBuilder>>> SetName(string name)
        {
            this.lineSupport.Name = name.RemoveSpecialLetters();
            return this;
        }

        public ILineSupportEndPointBuilder<IYDirectionBuilder<ILineSupportConnectionTypeBuilder>> StartPoint(double x, double y, double z)
        {
            // Each call replaces the whole edge, so a repeated StartPoint drops any points added
            // before.
            this.lineSupport.Edge = new Edge_type()
            {
                Type = Edgetype.LINE
            };
            this.startPoint = new Point_type_3d(x, y, z);
            this.lineSupport.Edge.Point.Add(startPoint);
            return this;
        }

        public IYDirectionBuilder<ILineSupportConnectionTypeBuilder> EndPoint(double x, double y, double z)
        {
            var endPoint = new Point_type_3d(x,y,z);
            this.lineSupport.Edge.Point.Add(endPoint);
            // Local x follows the edge: start (0,0,0) and end (3,4,0) give the difference (3,4,0),
            // which ConvertToUnitVector turns into the stored axis.
            var vector = new Point3D(endPoint.X - startPoint.X, endPoint.Y - startPoint.Y, endPoint.Z - startPoint.Z).ConvertToUnitVector();
            // A new group replaces any earlier one on the support, so a local y or rigidity chosen
            // before a repeated EndPoint is lost.
            this.supportRigidityDataTypeGroup = new Support_rigidity_data_typeGroup()
            {
                Local_x = new Point_type_3d(vector.X,vector.Y,vector.Z)
            };
            this.lineSupport.Group = this.supportRigidityDataTypeGroup;
            return this;
        }

        public ILineSupportConnectionTypeBuilder YDirection(double x, double y, double z)
        {
            this.supportRigidityDataTypeGroup.Local_y = new Point_type_3d(x, y, z);
            return this;
        }

        public IGroupSupportBuilder PredefinedType()
        {
            this.supportRigidityDataTypeGroup.Predefined_rigidity = new Reference_type();
            return new GroupSupportBuilder(this.fluentStruXML, this.supportRigidityDataTypeGroup.Predefined_rigidity);
        }

        public ILineSupportRigidityBuilder CustomRigidity()
        {
            // Custom rigidity starts with empty motion, rotation and plastic-limit parts.
            // ConvertToType2 assigns those four parts to the group's Rigidity before the builder
            // that fills them is returned.
            Rigidity_data_type3 dataType3 = new Rigidity_data_type3()
            {
                Motions = new Stiffness_type(),
                Rotations = new Stiffness_type(),
                Plastic_limit_forces = new Plasticity_type_3d(),
                Plastic_limit_moments = new Plasticity_type_3d()
            };
            var lineSupportRigidityBuilder = new LineSupportRigidityBuilder(this.fluentStruXML, dataType3);
            this.supportRigidityDataTypeGroup.Rigidity = lineSupportRigidityBuilder.ConvertToType2(dataType3);
            return lineSupportRigidityBuilder;
        }

        System.Type IFluentInterface.GetType()
        {
            return this.GetType();
        }
    }
}
