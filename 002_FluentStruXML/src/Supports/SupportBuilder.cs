/*
 * Entry builder for supports. The constructor makes sure the Entities and Supports containers
 * exist. PredefinedType then leads to reusable rigidity group types, and Support leads to
 * individual point, line and surface supports, all working on the same Database.
 */
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Supports
{
    public class SupportBuilder : ISupportBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Database database;

        public SupportBuilder(IFluentStruXML fluentStruXML, Database database)
        {
            this.fluentStruXML = fluentStruXML;
            this.database = database;
            if (database.Entities == null)
            {
                database.Entities = new DatabaseEntities();
            }
            if (database.Entities.Supports == null)
            {
                database.Entities.Supports = new DatabaseEntitiesSupports();
            }
        }
        public ISupportGroupBuilder PredefinedType()
        {
            return new SupportGroupBuilder(fluentStruXML, database);
        }

        public ISupportCreationBuilder Support()
        {
            return new SupportCreationBuilder(fluentStruXML, database);
        }
    }
}
