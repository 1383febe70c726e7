/*
 * Names a predefined line support rigidity group in a library record, then hands over a rigidity
 * builder for its values. The constructor attaches empty rigidity data to the record right away,
 * so the record holds Rigidity even if the chain stops after the guid.
 */
using System;
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;
using Fluent.StruXML.Supports.PointSupport.Rigidity;
using Fluent.StruXML.Supports.Rigidity;
using Fluent.StruXML.ExtensionMethods;

namespace Fluent.StruXML.Supports.LineSupport.Rigidity
{
    public class PredefinedLineSupportGroupBuilder : IPredefinedSupportGroupBuilder<ILineSupportRigidityBuilder>
    {
        private readonly Rigidity_datalib_type2 lineSupportGroup;
        private readonly LineSupportRigidityBuilder lineSupportRigidityBuilder;

        public PredefinedLineSupportGroupBuilder(IFluentStruXML fluentStruXML, Rigidity_datalib_type2 lineSupportGroup)
        {
            this.lineSupportGroup = lineSupportGroup;
            var dataType3 = new Rigidity_data_type3()
            {
                Motions = new Stiffness_type(),
                Rotations = new Stiffness_type(),
                Plastic_limit_forces = new Plasticity_type_3d(),
                Plastic_limit_moments = new Plasticity_type_3d()
            };
            // The builder is created over dataType3, and the converted members of that same
            // instance are stored on the group; SetName later returns this builder.
            this.lineSupportRigidityBuilder = new LineSupportRigidityBuilder(fluentStruXML, dataType3);
            this.lineSupportGroup.Rigidity = this.lineSupportRigidityBuilder.ConvertToType2(dataType3);
        }

        public INameBuilder<ILineSupportRigidityBuilder> SetGuid(Guid guid)
        {
            this.lineSupportGroup.Guid = guid.ToString();
            return this;
        }

        /// <summary>
        /// Ends this builder's part of the chain: the returned object is the rigidity builder, not
        /// this one.
        /// </summary>
        public ILineSupportRigidityBuilder SetName(string name)
        {
            this.lineSupportGroup.Name = name.RemoveSpecialLetters();
            return lineSupportRigidityBuilder;
        }

        Type IFluentInterface.GetType()
        {
            return this.GetType();
        }
    }
}
