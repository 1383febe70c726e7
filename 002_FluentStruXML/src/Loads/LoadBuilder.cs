/*
 * Adds new point, line and surface load records to a StruXML database and hands each one to a
 * fluent builder that fills in the rest of its fields. The constructor first makes sure the
 * Entities and Loads containers exist, so the private helpers can reach database.Entities.Loads
 * directly. Each public method picks Force or Moment and asks the matching helper to create a
 * record with only Load_type set and append it to its list. It then wraps that same record in a
 * builder whose nested return types set the order of the remaining steps.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Loads.Common;
using Fluent.StruXML.Shells.Geometry;
using PribeDex.Interop.StruXml.Data;
using LineLoad = Fluent.StruXML.Loads.LineLoad;
using PointLoad = Fluent.StruXML.Loads.PointLoad;
using SurfaceLoad = Fluent.StruXML.Loads.SurfaceLoad;

namespace Fluent.StruXML.Loads
{
    public class LoadBuilder : ILoadBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly PribeDex.Interop.StruXml.Data.Database database;

        public LoadBuilder(IFluentStruXML fluentStruXML, PribeDex.Interop.StruXml.Data.Database database)
        {
            this.fluentStruXML = fluentStruXML;
            this.database = database;

            // Both checks run here, so later calls never meet a null Entities or Loads. Containers
            // that already exist are kept together with their contents.
            if (database.Entities == null)
            {
                database.Entities = new DatabaseEntities();
            }

            if (database.Entities.Loads == null)
            {
                database.Entities.Loads = new DatabaseEntitiesLoads();
            }
        }

        /// <summary>
        /// The nested return type sets the chain order: guid, load case guid, location, direction,
        /// value, then the final point-load step. PointMoment differs only in the Load_type it
        /// stores.
        /// </summary>
        public IGuidBuilder<ILoadCaseGuidBuilder<ILocationBuilder<IDirectionBuilder<PointLoad.IValueBuilder<PointLoad.IPointLoadBuilder>>>>> PointLoad()
        {
            var pointLoad = PointLoadType(Force_load_type.Force);
            return new PointLoad.PointLoadBuilder(fluentStruXML, pointLoad);
        }

        public IGuidBuilder<ILoadCaseGuidBuilder<ILocationBuilder<IDirectionBuilder<PointLoad.IValueBuilder<PointLoad.IPointLoadBuilder>>>>> PointMoment()
        {
            var pointLoad = PointLoadType(Force_load_type.Moment);
            return new PointLoad.PointLoadBuilder(fluentStruXML, pointLoad);
        }

        /// <summary>
        /// Line loads take two positions and two values in the order start location, start value,
        /// end location, end value, followed by direction.
        /// </summary>
        public IGuidBuilder<ILoadCaseGuidBuilder<IStartLocationBuilder<LineLoad.IStartValue<IEndLocationBuilder<LineLoad.IEndValue<IDirectionBuilder<LineLoad.ILineLoadBuilder>>>>>>> LineLoad()
        {
            var lineLoad = LineLoadType(Force_load_type.Force);
            return new LineLoad.LineLoadBuilder(fluentStruXML, lineLoad);
        }

        public IGuidBuilder<ILoadCaseGuidBuilder<IStartLocationBuilder<LineLoad.IStartValue<IEndLocationBuilder<LineLoad.IEndValue<IDirectionBuilder<LineLoad.ILineLoadBuilder>>>>>>> LineMoment()
        {
            var lineLoad = LineLoadType(Force_load_type.Moment);
            return new LineLoad.LineLoadBuilder(fluentStruXML, lineLoad);
        }

        /// <summary>
        /// After guid and load case guid, surface loads take direction, location, a quaternion, the
        /// intensity and the outer geometry, in that order.
        /// </summary>
        public IGuidBuilder<ILoadCaseGuidBuilder<IDirectionBuilder<ILocationBuilder<SurfaceLoad.IQuaternionBuilder<SurfaceLoad.ISurfaceLoadIntensityBuilder<IOuterGeometry<SurfaceLoad.ISurfaceLoadBuilder>>>>>>> SurfaceLoad()
        {
            var surfaceLoad = SurfaceLoadType(Force_load_type.Force);
            return new SurfaceLoad.SurfaceLoadBuilder(fluentStruXML, surfaceLoad);
        }

        public IGuidBuilder<ILoadCaseGuidBuilder<IDirectionBuilder<ILocationBuilder<SurfaceLoad.IQuaternionBuilder<SurfaceLoad.ISurfaceLoadIntensityBuilder<IOuterGeometry<SurfaceLoad.ISurfaceLoadBuilder>>>>>>> SurfaceMoment()
        {
            var surfaceLoad = SurfaceLoadType(Force_load_type.Moment);
            return new SurfaceLoad.SurfaceLoadBuilder(fluentStruXML, surfaceLoad);
        }

        /// <summary>
        /// The list is created only on the first point load, so a database with no point loads
        /// keeps a null Point_load. Each call appends exactly one record, so calling PointLoad
        /// twice gives two entries.
        /// </summary>
        private PribeDex.Interop.StruXml.Data.Point_load_type PointLoadType(Force_load_type forceLoadType)
        {
            if (database.Entities.Loads.Point_load == null)
            {
                database.Entities.Loads.Point_load = new System.Collections.Generic.List<PribeDex.Interop.StruXml.Data.Point_load_type>();
            }

            var pointLoad = new PribeDex.Interop.StruXml.Data.Point_load_type
            {
                Load_type = forceLoadType,
            };

            // The record is added before any builder step runs, so it is in the list even if the
            // caller never finishes the chain.
            database.Entities.Loads.Point_load.Add(pointLoad);

            return pointLoad;
        }

        /// <summary>
        /// Same pattern as PointLoadType, applied to the Line_load list.
        /// </summary>
        private PribeDex.Interop.StruXml.Data.Line_load_type LineLoadType(Force_load_type forceLoadType)
        {
            if (database.Entities.Loads.Line_load == null)
            {
                database.Entities.Loads.Line_load = new System.Collections.Generic.List<PribeDex.Interop.StruXml.Data.Line_load_type>();
            }

            var lineLoad = new PribeDex.Interop.StruXml.Data.Line_load_type
            {
                Load_type = forceLoadType
            };

            database.Entities.Loads.Line_load.Add(lineLoad);

            return lineLoad;
        }

        /// <summary>
        /// Same pattern for Surface_load. The returned record is the one stored in the list, and
        /// the builder fills that record.
        /// </summary>
        private PribeDex.Interop.StruXml.Data.Surface_load_type SurfaceLoadType(Force_load_type forceLoadType)
        {
            if (database.Entities.Loads.Surface_load == null)
            {
                database.Entities.Loads.Surface_load = new System.Collections.Generic.List<PribeDex.Interop.StruXml.Data.Surface_load_type>();
            }

            var surfaceLoad = new PribeDex.Interop.StruXml.Data.Surface_load_type
            {
                Load_type = forceLoadType,
            };

            database.Entities.Loads.Surface_load.Add(surfaceLoad);

            return surfaceLoad;
        }
    }
}
