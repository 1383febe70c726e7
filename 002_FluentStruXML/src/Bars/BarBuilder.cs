/*
 * Starts the fluent chains that create bar elements in a Database, once a name and Guid are set
 * through SetName and SetGuid. Truss adds a new Bar_type with one Bar_part_type to
 * database.Entities.Bar and hands both to TrussDefaultValueBuilder. FictitiousBar adds a
 * Virtual_bar_type to the advanced FEM list and hands it to FictitiousBarTypeBuilder. Both paths
 * write into the database at once, before later builders fill in geometry or stiffness, and both
 * create any missing entity containers on the way.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Fluent.StruXML.Geometry;
using Fluent.StruXML.Bars.FictitiousBar;
using Fluent.StruXML.Bars.Truss;
using Fluent.StruXML.Common;
using Fluent.StruXML.ExtensionMethods;
using Fluent.StruXML.Shells;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Bars
{
    /// <summary>
    /// Acts as both the naming step and the facade, returning itself from SetName and SetGuid, so
    /// the interface chain asks for a name, then a Guid, before a bar kind is chosen.
    /// </summary>
    public class BarBuilder : IBar, IGuidBuilder<IBarBuilderFacade>, IBarBuilderFacade
    {
        readonly IFluentStruXML fluentStruXML;
        readonly Database database;

        protected string Name;
        protected Guid Guid;
        public BarBuilder(IFluentStruXML fluentStruXML, Database database)
        {
            this.fluentStruXML = fluentStruXML;
            this.database = database;
        }

        public IGuidBuilder<IBarBuilderFacade> SetName(string name)
        {
            // The name is cleaned here and again in Truss and FictitiousBarType, which read Name,
            // so SetName has to come before either of them.
            Name = name.RemoveSpecialLetters();
            return this;
        }

        public IBarBuilderFacade SetGuid(Guid guid)
        {
            Guid = guid;
            return this;
        }

        public IFictitiousBarTypeBuilder FictitiousBar()
        {
            var virtualBar = FictitiousBarType();
            return new FictitiousBarTypeBuilder(fluentStruXML,virtualBar);
        }

        public IStartLocationBuilder<IEndLocationBuilder<ILocalYBuilder<IMaterialGuidBuilder<ISectionGuidBuilder<ITrussBuilder>>>>> Truss()
        {
            // The bar gets a newly generated Guid, while its part below takes the Guid from
            // SetGuid, so the two differ.
            var bar = new Bar_type
            {
                Guid = Guid.NewGuid().ToString(),
                Last_change = DateTime.Now,
                Action = 0,
                Name = Name.RemoveSpecialLetters(),
                Type = Beamtype.Truss,
                End = new Empty_type()
            };

            // The containers are created only when missing, so the first bar added to an empty
            // Database has a list to go into, and later bars reuse that list.
            if (database.Entities == null)
                database.Entities = new DatabaseEntities();

            if (database.Entities.Bar == null)
                database.Entities.Bar = new List<Bar_type>();

            database.Entities.Bar.Add(bar);

            var truss = new Bar_part_type
            {
                Guid = Guid.ToString(),
                Name = '@' + Name.RemoveSpecialLetters() + ".1",
                End = new Empty_type()
            };

            bar.Bar_part = new List<Bar_part_type>
            {
                truss
            };

            return new TrussDefaultValueBuilder(fluentStruXML, bar, truss);
        }

        private Virtual_bar_type FictitiousBarType()
        {
            // Unlike Truss, the virtual bar uses the Guid from SetGuid directly. Each of the four
            // stiffness defaults is 10^6, that is 1,000,000. Connectivity starts empty so that
            // release entries can be appended to it later.
            var virtualBar = new Virtual_bar_type
            {
                Last_change = DateTime.Now,
                Action = 0,
                Guid = Guid.ToString(),
                Name = Name.RemoveSpecialLetters(),

                // Default properties
                AE = Math.Pow(10, 6),
                ItG = Math.Pow(10, 6),
                I1E = Math.Pow(10, 6),
                I2E = Math.Pow(10, 6),
                Connectivity = new List<Connectivity_type>()
            };

            if (database.Entities == null)
                database.Entities = new DatabaseEntities();

            if (database.Entities.Advancedfem == null)
                database.Entities.Advancedfem = new DatabaseEntitiesAdvancedfem();

            if (database.Entities.Advancedfem.Virtual_bar == null)
                database.Entities.Advancedfem.Virtual_bar = new List<Virtual_bar_type>();

            database.Entities.Advancedfem.Virtual_bar.Add(virtualBar);

            return virtualBar;
        }
    }
}
