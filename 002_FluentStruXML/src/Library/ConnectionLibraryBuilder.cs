namespace Fluent.StruXML.Library
{
    using Common;
    using LineConnection;
    using Shells.EdgeConnection;
    using PribeDex.Interop.StruXml.Data;

    /// <summary>
    /// Building sequence for connection library.
    /// </summary>
    public class ConnectionLibraryBuilder : IConnectionLibraryBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Database database;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionLibraryBuilder"/> class.
        /// </summary>
        /// <param name="fluentStruXML">Fluent StruXML interface.</param>
        /// <param name="database">Database in use.</param>
        public ConnectionLibraryBuilder(IFluentStruXML fluentStruXML, Database database)
        {
            this.fluentStruXML = fluentStruXML;
            this.database = database;
            // The entity containers are created lazily so later steps can add to them without null
            // checks; existing contents are kept.
            if (database.Entities == null)
            {
                database.Entities = new DatabaseEntities();
            }

            if (database.Entities.Supports == null)
            {
                database.Entities.Supports = new DatabaseEntitiesSupports();
            }
        }

        /// <summary>
        /// Method to add an edge connection type.
        /// </summary>
        /// <returns>Builder for setting edge connection type Guid.</returns>
        public IGuidBuilder<INameBuilder<IEdgeConnectionRigidityBuilder>> AddEdgeConnectionType()
        {
            // Each call starts a fresh connection type builder on the same database.
            return new LineConnectionTypeBuilder(this.fluentStruXML, this.database);
        }
    }
}
