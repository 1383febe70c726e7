/*
 * Creates a grid axis record and adds it to the database's axis list as soon as the builder is
 * constructed, so the axis is part of the database even if the chain is never finished. The
 * setters then fill that same record in place. Each one returns this instance typed as the next
 * step interface, whose nesting fixes the order: guid, id, id-is-letter flag, prefix, start point,
 * end point. Build ends the chain by handing back the root fluent object.
 */
using System;
using PribeDex.Interop.StruXml.Data;
using Fluent.StruXML.Common;
using Fluent.StruXML.ExtensionMethods;

namespace Fluent.StruXML.StructureGrid.Axis
{
    public class AxisBuilder : IAxis
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Axis_type axis;

        public AxisBuilder(IFluentStruXML fluentStruXML, Database database)
        {
            this.fluentStruXML = fluentStruXML;
            // Last_change is stamped with the local clock at construction, not when Build is
            // called, and Action marks the record as added.
            this.axis = new Axis_type()
            {
                Last_change = DateTime.Now,
                Action = Modification_type.Added
            };
            // Entities and its Axes list are created only when missing, so several builders
            // sharing one database append to the same list instead of replacing it.
            if (database.Entities == null)
            {
                database.Entities = new DatabaseEntities();
            }
            if (database.Entities.Axes == null)
            {
                database.Entities.Axes = new System.Collections.Generic.List<Axis_type>();
            }
            database.Entities.Axes.Add(this.axis);
        }

        public IIdBuilder<IIdIsLetterBuilder<IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>>>> SetGuid(Guid guid)
        {
            this.axis.Guid = guid.ToString();
            return this;
        }

        public IIdIsLetterBuilder<IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>>> SetId(int id)
        {
            this.axis.Id = id;
            return this;
        }

        public IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>> SetIdIsLetter(bool isLetter)
        {
            this.axis.Id_is_letter = isLetter;
            return this;
        }

        public IStartPointBuilder<IEndPointBuilder<IAxisBuilder>> SetPrefix(string prefix)
        {
            this.axis.Prefix = prefix;
            // Giving a prefix also raises Has_prefix; if SetPrefix is never called, the flag keeps
            // its default.
            this.axis.Has_prefix = true;
            return this;
        }

        public IEndPointBuilder<IAxisBuilder> SetStartPoint(double x, double y)
        {
            this.axis.Start_point = new Point_type_2d(x, y);
            return this;
        }

        public IAxisBuilder SetEndPoint(double x, double y)
        {
            this.axis.End_point = new Point_type_2d(x, y);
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
