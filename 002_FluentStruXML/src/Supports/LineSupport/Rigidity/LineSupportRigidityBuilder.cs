/*
 * Rigidity value builder for line supports. It reuses the shared rigidity base with its own step
 * interface and adds a conversion from Rigidity_data_type3 to the Rigidity_data_type2 shape stored
 * on support groups.
 */
using System;
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;
using Fluent.StruXML.ExtensionMethods;
using Fluent.StruXML.Supports.Rigidity;
using Fluent.StruXML.Library.LineConnection;

namespace Fluent.StruXML.Supports.LineSupport.Rigidity
{
    public class LineSupportRigidityBuilder : RigidityDataBuilder<ILineSupportRigidityBuilder>, ILineSupportRigidityBuilder
    {
        public LineSupportRigidityBuilder(IFluentStruXML fluentStruXML, Rigidity_data_type3 input) : base(fluentStruXML, input)
        {
            SetThisBuilder(this);
        }

        /// <summary>
        /// Only Motions, Rotations and the two plastic limit members are assigned; every other
        /// member of the result keeps its default.
        /// </summary>
        public Rigidity_data_type2 ConvertToType2(Rigidity_data_type3 rigidityDataType3)
        {
            var rigidityDataType2 = new Rigidity_data_type2();
            rigidityDataType2.Motions = rigidityDataType3.Motions;
            rigidityDataType2.Rotations = rigidityDataType3.Rotations;
            rigidityDataType2.Plastic_limit_forces = rigidityDataType3.Plastic_limit_forces;
            rigidityDataType2.Plastic_limit_moments = rigidityDataType3.Plastic_limit_moments;
            return rigidityDataType2;
        }

        Type IFluentInterface.GetType()
        {
            return this.GetType();
        }

    }
}
