/*
 * Starts each shell-type object. After SetName and SetGuid, Wall, Plate, Panel and FictitiousShell
 * each create the matching StruXML record, register it in the shared database and return a builder
 * for the rest of its chain. Missing containers in the database are created on first use, so it
 * also works on an empty database. Name and Guid are read when the record is created, so they must
 * be set beforehand, and each call adds one more record.
 */
using System;
using Fluent.StruXML.Common;
using Fluent.StruXML.ExtensionMethods;
using Fluent.StruXML.Shells.FictitiousShell;
using Fluent.StruXML.Shells.Geometry;
using Fluent.StruXML.Shells.Panel;
using Fluent.StruXML.Shells.Walls;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Shells
{
    public class ShellBuilder : IShell, IShellBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Database database;

        protected string Name;
        protected Guid Guid;

        public ShellBuilder(IFluentStruXML fluentStruXML, Database database)
        {
            this.fluentStruXML = fluentStruXML;
            this.database = database;
        }

        public IGuidBuilder<IShellBuilder> SetName(string name)
        {
            // A null name stays null here, and the record names then come out as "@.1" or "@",
            // because string concatenation treats null as empty.
            Name = name.RemoveSpecialLetters();

            return this;
        }

        public IShellBuilder SetGuid(Guid guid)
        {
            Guid = guid;

            return this;
        }

        public IMaterialGuidBuilder<IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<ISlabBuilder>>>>>> Wall()
        {
            Slab_part_type slabPartType = SlabPart(Slabtype.WALL);
            return new SlabBuilder(fluentStruXML, slabPartType);
        }

        public IMaterialGuidBuilder<IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<ISlabBuilder>>>>>> Plate()
        {
            Slab_part_type slabPartType = SlabPart(Slabtype.PLATE);
            return new SlabBuilder(fluentStruXML, slabPartType);
        }

        public IPanelTypeBuilder Panel()
        {
            Panel_type panel = PanelType();
            return new PanelBuilder(fluentStruXML, panel, database);
        }

        public IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<IFictitiousShellBuilder>>>> FictitiousShell()
        {
            Virtual_shell_type virtualShell = FictitiousShellType();
            return new FictitiousShellBuilder(fluentStruXML, virtualShell);
        }

        private Slab_part_type SlabPart(Slabtype type)
        {
            // The slab gets a freshly generated guid, while its part carries the caller's Guid.
            // Both use the cleaned name, the part with a leading '@' and a ".1" suffix. Example:
            // the name "Wall 1" gives the slab "Wall 1" and the part "@Wall 1.1".
            var slab = new Slab_type
            {
                Last_change = DateTime.Now,
                Action = Modification_type.Added,
                Guid = Guid.NewGuid().ToString(),
                Name = Name.RemoveSpecialLetters(),
                Type = type,
                Slab_part = new System.Collections.Generic.List<Slab_part_type>(),
                End = new Empty_type()
            };

            // ??= creates Entities and the Slab list only when they are missing, so existing
            // entities are kept and the new slab is appended.
            database.Entities ??= new DatabaseEntities();

            database.Entities.Slab ??= new  System.Collections.Generic.List<Slab_type>();

            database.Entities.Slab.Add(slab);

            var slabPart = new Slab_part_type
            {
                Last_change = DateTime.Now,
                Action = Modification_type.Added,
                Guid = Guid.ToString(),
                Name = "@" + Name.RemoveSpecialLetters() + ".1",
                End = new Empty_type()
            };

            // Each slab made here holds a single part, and that part, not the slab, is handed to
            // the wall or plate builder for further edits.
            slab.Slab_part.Add(slabPart);

            return slabPart;
        }

        private Virtual_shell_type FictitiousShellType()
        {
            // A fictitious shell is a single record with the caller's Guid and an '@'-prefixed
            // name without a suffix. It is stored under Entities.Advancedfem.Virtual_shell, and
            // each container on that path is created if missing.
            var virtualShell = new Virtual_shell_type
            {
                Last_change = DateTime.Now,
                Action = Modification_type.Added,
                Guid = Guid.ToString(),
                Name = "@" + Name.RemoveSpecialLetters()
            };

            database.Entities ??= new DatabaseEntities();

            database.Entities.Advancedfem ??= new DatabaseEntitiesAdvancedfem();

            database.Entities.Advancedfem.Virtual_shell ??= new System.Collections.Generic.List<Virtual_shell_type>();

            database.Entities.Advancedfem.Virtual_shell.Add(virtualShell);

            return virtualShell;
        }

        private Panel_type PanelType()
        {
            // The panel takes the caller's Guid and a name of the form "@name.1", starts with an
            // empty internal-panels container and is appended to Entities.Panel.
            var panel = new Panel_type
            {
                Last_change = DateTime.Now,
                Action = Modification_type.Added,
                Guid = Guid.ToString(),
                Name = "@" + Name.RemoveSpecialLetters() + ".1",
                Internal_panels = new Panel_typeInternal_panels()
            };

            database.Entities ??= new DatabaseEntities();

            database.Entities.Panel ??= new System.Collections.Generic.List<Panel_type>();

            database.Entities.Panel.Add(panel);

            return panel;
        }
    }
}
