/*
 * Rigidity builder for surface supports. It edits a type3 rigidity object and can produce the
 * type1 form stored on surface supports and their library types.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Library.LineConnection;
using Fluent.StruXML.Supports.Common;
using Fluent.StruXML.Supports.Rigidity;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Supports.SurfaceSupport.Rigidity
{
    public class SurfaceSupportRigidityBuilder : RigidityDataBuilder<ISurfaceSupportRigidityBuilder>, ISurfaceSupportRigidityBuilder
    {
        public SurfaceSupportRigidityBuilder(IFluentStruXML fluentStruXML, Rigidity_data_type3 input) 
            : base(fluentStruXML, input)
        {
            SetThisBuilder(this);
        }

        public Rigidity_data_type1 ConvertToType1(Rigidity_data_type0 rigidityDataType3)
        {
            // Only Motions and Plastic_limit_forces are carried over; any other field of the input
            // is left out of the result.
            Rigidity_data_type1 rigidity = new Rigidity_data_type1
            {
                Motions = rigidityDataType3.Motions,
                Plastic_limit_forces = rigidityDataType3.Plastic_limit_forces
            };
            return rigidity;
        }
    }
}
