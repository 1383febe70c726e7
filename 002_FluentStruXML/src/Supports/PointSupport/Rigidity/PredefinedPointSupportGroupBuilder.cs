/*
 * Names a predefined point support rigidity group held in a library record, then passes on a
 * rigidity builder for its values. Empty rigidity data is attached to the record in the
 * constructor, before any setter runs, so the record carries Rigidity from the start.
 */
using System;
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;
using Fluent.StruXML.Library.LineConnection;
using Fluent.StruXML.Supports.Rigidity;
using Fluent.StruXML.ExtensionMethods;

namespace Fluent.StruXML.Supports.PointSupport.Rigidity
{
    public class PredefinedPointSupportGroupBuilder : IPredefinedSupportGroupBuilder<IPointSupportRigidityBuilder>
    {
        private readonly Rigidity_datalib_type2 pointSupportGroup;
        private readonly PointSupportDataRigidityBuilder pointSupportDataRigidityBuilder;

        public PredefinedPointSupportGroupBuilder(IFluentStruXML fluentStruXML, Rigidity_datalib_type2 pointSupportGroup)
        {
            this.pointSupportGroup = pointSupportGroup;
            var dataType3 = new Rigidity_data_type3()
            {
                Motions = new Stiffness_type(),
                Rotations = new Stiffness_type(),
                Plastic_limit_forces = new Plasticity_type_3d(),
                Plastic_limit_moments = new Plasticity_type_3d()
            };
            // The rigidity builder and the record's converted Rigidity are both made from the same
            // dataType3 instance.
            this.pointSupportDataRigidityBuilder = new PointSupportDataRigidityBuilder(fluentStruXML, dataType3);
            this.pointSupportGroup.Rigidity = this.pointSupportDataRigidityBuilder.ConvertToType2(dataType3);
        }

        public INameBuilder<IPointSupportRigidityBuilder> SetGuid(Guid guid)
        {
            this.pointSupportGroup.Guid = guid.ToString();
            return this;
        }

        /// <summary>
        /// Returns the stored rigidity builder rather than this, which ends the naming steps.
        /// </summary>
        public IPointSupportRigidityBuilder SetName(string name)
        {
            this.pointSupportGroup.Name = name.RemoveSpecialLetters();
            return pointSupportDataRigidityBuilder;
        }

        Type IFluentInterface.GetType()
        {
            return this.GetType();
        }
    }
}
