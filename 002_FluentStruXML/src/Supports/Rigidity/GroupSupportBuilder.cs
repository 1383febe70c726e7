/*
 * Completes a predefined rigidity reference by writing a guid into the reference object it was
 * given; Build then returns the root fluent object.
 */
using System;
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Supports.Rigidity
{

    public class GroupSupportBuilder : IGroupSupportBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Reference_type reference;

        public GroupSupportBuilder(IFluentStruXML fluentStruXML, Reference_type reference)
        {
            this.fluentStruXML = fluentStruXML;
            this.reference = reference;
        }

        /// <summary>
        /// Writes into the caller's reference, which the support builders have already attached to
        /// their group, so no extra step is needed to link it.
        /// </summary>
        public IBuilder<IFluentStruXML> SetGuid(Guid guid)
        {
            reference.Guid = guid.ToString();
            return this;
        }

        public IFluentStruXML Build()
        {
            return fluentStruXML;
        }

        Type IFluentInterface.GetType()
        {
            return GetType();
        }

    }
}
