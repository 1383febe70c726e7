/*
 * Gives edge connections a rigidity builder by reusing RigidityDataBuilder over a
 * Rigidity_data_type3, typed with IEdgeConnectionRigidityBuilder.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry.Contour;
using Fluent.StruXML.Library.LineConnection;
using Fluent.StruXML.Shells.Geometry;
using Fluent.StruXML.Supports.Rigidity;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Shells.EdgeConnection
{
    public  class EdgeConnectionRigidityBuilder :RigidityDataBuilder<IEdgeConnectionRigidityBuilder> ,IEdgeConnectionRigidityBuilder
    {
        public EdgeConnectionRigidityBuilder(IFluentStruXML fluentStruXML,Rigidity_data_type3 input) : base(fluentStruXML,input)
        {
            // Passes this instance to the base through SetThisBuilder.
            SetThisBuilder(this);
        }
    }
}
