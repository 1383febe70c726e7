namespace Fluent.StruXML.Library.LineConnection
{
    using System;
    using System.Collections.Generic;
    using Common;
    using Shells.EdgeConnection;
    using PribeDex.Interop.StruXml.Data;

    /// <summary>
    /// Building sequence for line connection type.
    /// </summary>
    public class LineConnectionTypeBuilder : ILineConnectionTypeBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Database database;
        /// <summary>
        /// Stays null until SetGuid runs, so SetName must come after SetGuid.
        /// </summary>
        private Rigidity_datalib_type3 connectionType;

        /// <summary>
        /// Initializes a new instance of the <see cref="LineConnectionTypeBuilder"/> class.
        /// </summary>
        /// <param name="fluentStruXML">Fluent StruXML interface.</param>
        /// <param name="database">Active database.</param>
        public LineConnectionTypeBuilder(IFluentStruXML fluentStruXML, Database database)
        {
            this.fluentStruXML = fluentStruXML;
            this.database = database;

            // The list is created only when absent, so types added by earlier builders are kept.
            if (database.Line_connection_types == null)
            {
                database.Line_connection_types = new List<Rigidity_datalib_type3>();
            }
        }

        /// <summary>
        /// Sets the guid of the edge connection type. Please note that these are only library types.
        /// </summary>
        /// <param name="guid">Guid of the connection type.</param>
        /// <returns>Builder for setting connection type name.</returns>
        public INameBuilder<IEdgeConnectionRigidityBuilder> SetGuid(Guid guid)
        {
            // A new type object is made on every SetGuid call. It is stamped as an insert with the
            // current local time.
            this.connectionType = new Rigidity_datalib_type3
            {
                Last_change = DateTime.Now, Action = Modification_type.Added, Guid = guid.ToString()
            };
            return this;
        }

        /// <summary>
        /// Sets the name of the edge connection type. Please note that these are only library types.
        /// </summary>
        /// <param name="name">Name of the connection type.</param>
        /// <returns>Builder for setting edge connection rigidity.</returns>
        public IEdgeConnectionRigidityBuilder SetName(string name)
        {
            this.connectionType.Name = name;

            // All four property groups are created here so the rigidity setters can write into
            // them without null checks. Friction starts at 0.3, the same value Friction() falls
            // back to.
            var rigidityDataType3 = new Rigidity_data_type3
            {
                Motions = new Stiffness_type(),
                Rotations = new Stiffness_type(),
                Plastic_limit_forces = new Plasticity_type_3d(),
                Plastic_limit_moments = new Plasticity_type_3d(),
                Detach = default(Detach_type),
                Friction = 0.3,
            };

            this.connectionType.Rigidity = rigidityDataType3;

            // The type joins the database at this point, before any rigidity values are given. It
            // stays in the list even if the rest of the chain is never completed.
            this.database.Line_connection_types.Add(this.connectionType);

            // The rigidity builder shares the same rigidityDataType3 instance, so its setters
            // change the type already in the list.
            return new EdgeConnectionRigidityBuilder(this.fluentStruXML, rigidityDataType3);
        }
    }
}
