/*
 * Fills one predefined surface support type. The Guid and name go onto the library entry, then
 * SetName hands over to a rigidity builder for the stiffness and plastic limit values.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.ExtensionMethods;
using Fluent.StruXML.Library.LineConnection;
using Fluent.StruXML.Supports.Rigidity;
using PribeDex.Interop.StruXml.Data;
using System;

namespace Fluent.StruXML.Supports.SurfaceSupport.Rigidity
{
    public class PredefinedSurfaceSupportGroupBuilder : IPredefinedSupportGroupBuilder<ISurfaceSupportRigidityBuilder>
    {
        private readonly Rigidity_datalib_type1 surfaceSupportGroup;
        private readonly SurfaceSupportRigidityBuilder surfaceSupportRigidityBuilder;
        public PredefinedSurfaceSupportGroupBuilder(IFluentStruXML fluentStruXML, Rigidity_datalib_type1 surfaceSupportGroup)
        {
            this.surfaceSupportGroup = surfaceSupportGroup;
            // A type3 rigidity with empty Motions and Plastic_limit_forces is built first, wrapped
            // by the rigidity builder, and converted to the type1 form the library entry stores.
            // All of this happens before any setter can run.
            Rigidity_data_type3 rigitity = new Rigidity_data_type3
            {
                Motions = new Stiffness_type(),
                Plastic_limit_forces = new Plasticity_type_3d()
            };
            surfaceSupportRigidityBuilder = new SurfaceSupportRigidityBuilder(fluentStruXML, rigitity);
            surfaceSupportGroup.Rigidity = surfaceSupportRigidityBuilder.ConvertToType1(rigitity);
        }

        public INameBuilder<ISurfaceSupportRigidityBuilder> SetGuid(Guid guid)
        {
            surfaceSupportGroup.Guid = guid.ToString();
            return this;
        }

        public ISurfaceSupportRigidityBuilder SetName(string name)
        {
            // The name is cleaned with RemoveSpecialLetters and, unlike a surface support's name,
            // gets no prefix or suffix.
            surfaceSupportGroup.Name = ExtensionMethods.ExtensionMethods.RemoveSpecialLetters(name);
            return surfaceSupportRigidityBuilder;
        }
    }
}
