/*
 * Creates a storey record, appends it to the database's storey list at construction, and then
 * fills it through a fixed chain: guid, name, x and y dimensions, origin point and plan direction.
 * Each setter writes straight into the already registered record and returns this instance under
 * the next step interface, so values set later show up in the database without any further call.
 * Build only returns the root fluent object.
 */
using System;
using PribeDex.Interop.StruXml.Data;
using Fluent.StruXML.Common;
using Fluent.StruXML.ExtensionMethods;

namespace Fluent.StruXML.StructureGrid.Storeys
{
    public class StoreyBuilder : IStorey
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Storey_type storey;

        public StoreyBuilder(IFluentStruXML fluentStruXML, Database database)
        {
            this.fluentStruXML = fluentStruXML;
            // Last_change uses the local clock at construction time, not at Build, and Action
            // marks the storey as added.
            this.storey = new Storey_type() {
                Last_change = DateTime.Now,
                Action = Modification_type.Added
            };
            // Missing Entities or Storeys containers are created here; existing ones are reused,
            // so storeys added earlier are kept.
            if (database.Entities == null)
            {
                database.Entities = new DatabaseEntities();
            }
            if (database.Entities.Storeys == null)
            {
                database.Entities.Storeys = new System.Collections.Generic.List<Storey_type>();
            }
            database.Entities.Storeys.Add(this.storey);
        }

        public INameBuilder<IDimensionXBuilder<IDimensionYBuilder<IOrigoBuilder<IDirectionBuilder<IStoreyBuilder>>>>> SetGuid(Guid guid)
        {
            this.storey.Guid = guid.ToString();
            return this;
        }

        public IDimensionXBuilder<IDimensionYBuilder<IOrigoBuilder<IDirectionBuilder<IStoreyBuilder>>>> SetName(string name)
        {
            // The name is stored after RemoveSpecialLetters, so the stored text may differ from
            // the argument.
            this.storey.Name = name.RemoveSpecialLetters();
            return this;
        }

        public IDimensionYBuilder<IOrigoBuilder<IDirectionBuilder<IStoreyBuilder>>> SetXDimension(double xDimension)
        {
            this.storey.Dimension_x = xDimension;
            return this;
        }

        public IOrigoBuilder<IDirectionBuilder<IStoreyBuilder>> SetYDimension(double yDimension)
        {
            this.storey.Dimension_y = yDimension;
            return this;
        }

        public IDirectionBuilder<IStoreyBuilder> SetOrigo(double x, double y, double z)
        {
            this.storey.Origo = new Point_type_3d(x,y,z);
            return this;
        }

        public IStoreyBuilder SetDirection(double x, double y)
        {
            this.storey.Direction = new Point_type_2d(x, y);
            return this;
        }

        public IFluentStruXML Build()
        {
            return fluentStruXML;
        }

        Type IFluentInterface.GetType()
        {
            return this.GetType();
        }

    }
}
