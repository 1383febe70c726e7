namespace Fluent.StruXML.Initialize
{
    using System;
    using System.Collections.Generic;
    using Common;
    using PribeDex.Interop.StruXml.Data;

    /// <summary>
    /// Building for initialize StruXML-file.
    /// </summary>
    public class InitializeDocumentBuilder : IInitializeDocumentBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly List<Database> allDatabases;
        private readonly Database database;

        /// <summary>
        /// Initializes a new instance of the <see cref="InitializeDocumentBuilder" /> class.
        /// </summary>
        /// <param name="fluentStruXML">Fluent StruXML interface.</param>
        /// <param name="allDatabases">List of related databases.</param>
        /// <param name="database">Instance database.</param>
        public InitializeDocumentBuilder(IFluentStruXML fluentStruXML, List<Database> allDatabases, Database database)
        {
            this.fluentStruXML = fluentStruXML;
            this.allDatabases = allDatabases;
            this.database = database;
        }

        /// <summary>
        /// Set Guid.
        /// </summary>
        /// <param name="guid">Guid.</param>
        /// <returns>Builder for Source Software.</returns>
        public ISourceSoftWareBuilder SetGuid(Guid guid)
        {
            // Removes every database with the same Guid string from the list before this one takes
            // that Guid, so no two entries are left sharing it.
            this.allDatabases.RemoveAll(x => x.Guid == guid.ToString());
            // The Guid is stored in its default string form, which is the form compared in the
            // line above.
            this.database.Guid = guid.ToString();
            return this;
        }

        /// <summary>
        /// Set source software.
        /// </summary>
        /// <param name="sourceSoftware">Source software.</param>
        /// <returns>Builder for country.</returns>
        public ICountryBuilder SetSourceSoftware(string sourceSoftware)
        {
            this.database.Source_software = sourceSoftware;
            return this;
        }

        /// <summary>
        /// Set country.
        /// </summary>
        /// <param name="eurocodeType">Eurocode type.</param>
        /// <returns>Builder for last step.</returns>
        public IFluentStruXML SetCountry(Eurocodetype eurocodeType)
        {
            // This is the last step and it returns the document, ending the initialization chain.
            this.database.Country = eurocodeType;
            return this.fluentStruXML;
        }
    }
}
