namespace Fluent.StruXML.Loads.LineLoad
{
    using System;
    using System.Collections.Generic;
    using Fluent.StruXML.Common;
    using Fluent.StruXML.ExtensionMethods;
    using Fluent.StruXML.Geometry;
    using Fluent.StruXML.Loads.Common;
    using PribeDex.Interop.StruXml.Data;

    /// <summary>
    /// Line load builder.
    /// This class are builder class for line load construction. It includes constructor and methods for line load geometry input.
    /// </summary>
    public class LineLoadBuilder : ILineLoad
    {
        /// <summary>
        /// The document returned by Build, so the fluent chain can carry on after the load is
        /// finished.
        /// </summary>
        private readonly IFluentStruXML fluentStruXML;
        /// <summary>
        /// The load object is filled in place; every step writes to this same instance.
        /// </summary>
        private readonly Line_load_type lineLoad;

        /// <summary>
        /// Initializes a new instance of the <see cref="LineLoadBuilder"/> class.
        /// </summary>
        /// <param name="fluentStruXML">Fluent StruXML interface.</param>
        /// <param name="lineLoad">A parameter with the type of line load to build.</param>
        public LineLoadBuilder(IFluentStruXML fluentStruXML, Line_load_type lineLoad)
        {
            this.fluentStruXML = fluentStruXML;
            this.lineLoad = lineLoad;
            // Each new line load is marked as an insert with the current local time as its change
            // stamp.
            this.lineLoad.Action = Modification_type.Added;
            this.lineLoad.Last_change = DateTime.Now;
        }

        /// <summary>
        /// Sets the Guid of the line load.
        /// </summary>
        /// <param name="guid">Guid of the line load.</param>
        /// <returns>Builder for load case guid.</returns>
        public ILoadCaseGuidBuilder<IStartLocationBuilder<IStartValue<IEndLocationBuilder<IEndValue<IDirectionBuilder<ILineLoadBuilder>>>>>> SetGuid(Guid guid)
        {
            // Stored as the Guid's default string form, the same form used for the load case and
            // assigned structure.
            this.lineLoad.Guid = guid.ToString();
            return this;
        }

        /// <summary>
        /// Load case.
        /// </summary>
        /// <param name="guid">Guid for load case.</param>
        /// <returns>Builder for start location.</returns>
        public IStartLocationBuilder<IStartValue<IEndLocationBuilder<IEndValue<IDirectionBuilder<ILineLoadBuilder>>>>> LoadCase(Guid guid)
        {
            this.lineLoad.Load_case = guid.ToString();
            return this;
        }

        /// <summary>
        /// A class builder that inputs start x-coordinate.
        /// </summary>
        /// <param name="x">Global x-coordinate of start location.</param>
        /// <param name="y">Global y-coordinate of start location.</param>
        /// <param name="z">Global z-coordinate of start location.</param>
        /// <returns>Builder for initial start value.</returns>
        public IStartValue<IEndLocationBuilder<IEndValue<IDirectionBuilder<ILineLoadBuilder>>>> StartLocation(double x, double y, double z)
        {
            // Replaces any earlier point list, so calling this again drops a previously added end
            // point. Index 0 is the start point from here on.
            this.lineLoad.Load = new List<Location_value>
            {
                new Location_value { X = x, Y = y, Z = z }
            };
            return this;
        }

        /// <summary>
        /// Starting value of linearly distributed loads.
        /// </summary>
        /// <param name="value">Size value.</param>
        /// <returns>Builder for subsequent end location.</returns>
        public IEndLocationBuilder<IEndValue<IDirectionBuilder<ILineLoadBuilder>>> StartValue(double value)
        {
            // Relies on StartLocation having created Load[0]; calling this first throws a null
            // reference.
            this.lineLoad.Load[0].Val = value;

            return this;
        }

        /// <summary>
        /// Global end values of line load.
        /// </summary>
        /// <param name="x">Global x-coordinate at end location.</param>
        /// <param name="y">Global y-coordinate at end location.</param>
        /// <param name="z">Global z-coordinate at end location.</param>
        /// <returns>Builder for subsequent end value.</returns>
        public IEndValue<IDirectionBuilder<ILineLoadBuilder>> EndLocation(double x, double y, double z)
        {
            // Appends rather than setting index 1, so it must be called exactly once after
            // StartLocation for the end point to land at Load[1].
            this.lineLoad.Load.Add(new Location_value() { X = x, Y = y, Z = z });
            return this;
        }

        /// <summary>
        /// Ending value of line load.
        /// </summary>
        /// <param name="value">Size value.</param>
        /// <returns>Builder for subsequent direction.</returns>
        public IDirectionBuilder<ILineLoadBuilder> EndValue(double value)
        {
            // Load[1] exists only after EndLocation; otherwise an index exception is thrown.
            this.lineLoad.Load[1].Val = value;
            return this;
        }

        /// <summary>
        /// Direction vector of line load.
        /// </summary>
        /// <returns>Builder for subsequent end value.</returns>
        public ILineLoadBuilder Direction(double x, double y, double z)
        {
            // Build reads this vector, so Direction must be set before Build.
            this.lineLoad.Direction = new Point_type_3d(x, y, z);
            return this;
        }

        /// <summary>
        /// Assigns the line load to the structure.
        /// </summary>
        /// <param name="assignedToElementGuid">Guid of structural builder.</param>
        /// <returns>Builder for subsequent structure comment.</returns>
        public ILineLoadBuilder AssignedToStructure(Guid assignedToElementGuid)
        {
            this.lineLoad.Assigned_structure = assignedToElementGuid.ToString();
            return this;
        }

        /// <summary>
        /// Comment for the element.
        /// </summary>
        /// <param name="comment">Comment char vector.</param>
        /// <returns>Builder for subsequent self built geometry.</returns>
        public ILineLoadBuilder Comment(string comment)
        {
            // The comment passes through RemoveSpecialLetters before it is stored; a null comment
            // fails at this call.
            this.lineLoad.Comment = comment.RemoveSpecialLetters();
            return this;
        }

        /// <summary>
        /// Building sequence where the object is built.
        /// </summary>
        /// <returns>The built object.</returns>
        public IFluentStruXML Build()
        {
            // Build needs both the start and end points; with fewer than two entries the indexing
            // throws.
            var startPos = this.lineLoad.Load[0];
            var endPos = this.lineLoad.Load[1];

            // The normal is the direction reversed. For example, direction (0, 0, -1) gives normal
            // (0, 0, 1).
            this.lineLoad.Normal = new Point_type_3d(-this.lineLoad.Direction.X, -this.lineLoad.Direction.Y, -this.lineLoad.Direction.Z);
            // The edge runs straight from the start point to the end point. Its own normal is left
            // as a default point.
            this.lineLoad.Edge = new Edge_type()
            {
                Normal = new Point_type_3d(),
                Point =
                    new List<Point_type_3d>()
                    {
                        new Point_type_3d(startPos.X, startPos.Y, startPos.Z),
                        new Point_type_3d(endPos.X, endPos.Y, endPos.Z)
                    }
            };

            // Build adds nothing to a collection; the load must already be referenced by the
            // document that created this builder.
            return this.fluentStruXML;
        }
    }
}
