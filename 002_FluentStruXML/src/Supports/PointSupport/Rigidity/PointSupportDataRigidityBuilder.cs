/*
 * Rigidity value builder for point supports, built on the shared rigidity base. It adds a
 * conversion that the support builder and the predefined group builder use to store its data on
 * their records.
 */
using PribeDex.Interop.StruXml.Data;
using Fluent.StruXML.Supports.Rigidity;
using Fluent.StruXML.Library.LineConnection;
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Supports.PointSupport.Rigidity
{
    public class PointSupportDataRigidityBuilder : RigidityDataBuilder<IPointSupportRigidityBuilder>,IPointSupportRigidityBuilder
    {
        public PointSupportDataRigidityBuilder(IFluentStruXML fluentStruXML, Rigidity_data_type3 input): base(fluentStruXML, input)
        {
            SetThisBuilder(this);
        }

        /// <summary>
        /// Builds a new Rigidity_data_type2 and assigns only the motions, rotations and both
        /// plastic limit members from the input; other members stay at their defaults.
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

        System.Type IFluentInterface.GetType()
        {
            return this.GetType();
        }

    }
}
