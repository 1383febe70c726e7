/*
 * Fills a point load object supplied by the caller, marking it as added and timestamping it in the
 * constructor. The interface chain fixes the order: guid, load case, location, direction, value.
 * After that, structure assignment and comment are optional, and Build returns to the root object.
 * Position and magnitude share the single Location_value held in Load.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.ExtensionMethods;
using Fluent.StruXML.Loads.Common;
using PribeDex.Interop.StruXml.Data;
using System;

namespace Fluent.StruXML.Loads.PointLoad
{
    public class PointLoadBuilder :
        IPointLoad
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Point_load_type pointLoad;

        public PointLoadBuilder(IFluentStruXML fluentStruXML, Point_load_type pointLoad)
        {
            this.fluentStruXML = fluentStruXML;
            this.pointLoad = pointLoad;

            this.pointLoad.Action = Modification_type.Added;
            this.pointLoad.Last_change = DateTime.Now;
        }

        public ILoadCaseGuidBuilder<ILocationBuilder<IDirectionBuilder<IValueBuilder<IPointLoadBuilder>>>> SetGuid(Guid guid)
        {
            pointLoad.Guid = guid.ToString();
            return this;
        }

        public ILocationBuilder<IDirectionBuilder<IValueBuilder<IPointLoadBuilder>>> LoadCase(Guid guid)
        {
            // The load case is referenced by its guid string, in the same form
            // LoadCaseBuilder.SetGuid stores.
            pointLoad.Load_case = guid.ToString();
            return this;
        }

        public IDirectionBuilder<IValueBuilder<IPointLoadBuilder>> Location(double x, double y, double z)
        {
            // Replaces Load with a new Location_value whose Val is still unset; SetValue fills it
            // in next.
            pointLoad.Load = new Location_value
            {
                X = x,
                Y = y,
                Z = z
            };
            return this;
        }

        public IValueBuilder<IPointLoadBuilder> Direction(double x, double y, double z)
        {
            pointLoad.Direction = new Point_type_3d(x, y, z);
            return this;
        }

        public IPointLoadBuilder SetValue(double value)
        {
            // Writes into the Location_value created by Location, which the interface chain puts
            // before this call; if Load were still null, this would throw NullReferenceException.
            pointLoad.Load.Val = value;
            return this;
        }

        public IPointLoadBuilder AssignedToStructure(Guid assignedToElementGuid)
        {
            pointLoad.Assigned_structure = assignedToElementGuid.ToString();
            return this;
        }

        public IPointLoadBuilder Comment(string comment)
        {
            pointLoad.Comment = comment.RemoveSpecialLetters();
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
