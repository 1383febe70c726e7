/*
 * Starts a material record in the database and passes its concrete or steel data to a dedicated
 * builder. SetName must be called first, because it creates the Material_type and appends it to
 * the database. SetGuid, Concrete and Steel all dereference the stored material, so calling any of
 * them before SetName throws NullReferenceException.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.ExtensionMethods;
using Fluent.StruXML.Materials.Common;
using Fluent.StruXML.Materials.Concrete;
using Fluent.StruXML.Materials.Concrete.Builders;
using Fluent.StruXML.Materials.Steel;
using System;

namespace Fluent.StruXML.Materials
{
    public class MaterialBuilder : IMaterial
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly PribeDex.Interop.StruXml.Data.Database database;

        /// <summary>
        /// Holds the material from the most recent SetName. A second SetName adds another material,
        /// and later calls affect only that new one.
        /// </summary>
        private PribeDex.Interop.StruXml.Data.Material_type material;

        public MaterialBuilder(IFluentStruXML fluentStruXML, PribeDex.Interop.StruXml.Data.Database database)
        {
            this.fluentStruXML = fluentStruXML;
            this.database = database;
        }

        public IGuidBuilder<IMaterialBuilder> SetName(string name)
        {
            // The container and its list are created together, and only when Materials is null.
            if (this.database.Materials == null)
            {
                database.Materials = new PribeDex.Interop.StruXml.Data.DatabaseMaterials();
                database.Materials.Material = new System.Collections.Generic.List<PribeDex.Interop.StruXml.Data.Material_type>();
            }

            // Action is marked Added and Last_change takes the local time of this call. Country
            // and Standard are taken from the database.
            this.material = new PribeDex.Interop.StruXml.Data.Material_type
            {
                Name = name.RemoveSpecialLetters(),
                Country = this.database.Country,
                Action = PribeDex.Interop.StruXml.Data.Modification_type.Added,
                Last_change = DateTime.Now,
                Standard = this.database.Standard,
            };

            this.database.Materials.Material.Add(this.material);
            return this;
        }

        public IMaterialBuilder SetGuid(Guid guid)
        {
            // Stored as a string through Guid.ToString(), which gives the hyphenated 32-digit
            // form.
            this.material.Guid = guid.ToString();
            return this;
        }

        public IMassDensityBuilder<IConcreteCharacteristicCompression> Concrete()
        {
            // Each call attaches a new empty record, replacing any concrete data set earlier on
            // this material.
            var concrete = new PribeDex.Interop.StruXml.Data.Material_typeConcrete { };
            this.material.Concrete = concrete;
            return new ConcreteBuilder(fluentStruXML, concrete);
        }

        public IMassDensityBuilder<ICharacteristicElasticityModulus> Steel()
        {
            var steel = new PribeDex.Interop.StruXml.Data.Material_typeSteel { };
            this.material.Steel = steel;
            return new SteelBuilder(fluentStruXML, steel);
        }

    }
}
