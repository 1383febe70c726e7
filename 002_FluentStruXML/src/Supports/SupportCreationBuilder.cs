/*
 * Creates individual supports. Each method appends a new, mostly empty support record to the
 * matching list under Entities.Supports and returns a builder that fills in that same record step
 * by step.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Shells.Geometry;
using Fluent.StruXML.Supports.LineSupport;
using Fluent.StruXML.Supports.PointSupport;
using Fluent.StruXML.Supports.PointSupport.Rigidity;
using Fluent.StruXML.Supports.SurfaceSupport;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;

namespace Fluent.StruXML.Supports
{
    public class SupportCreationBuilder : ISupportCreationBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Database database;

        public SupportCreationBuilder(IFluentStruXML fluentStruXML, Database database)
        {
            this.fluentStruXML = fluentStruXML;
            this.database = database;
            // Repeats the container checks from SupportBuilder, so this class also works when
            // constructed on its own.
            if (database.Entities == null)
            {
                database.Entities = new DatabaseEntities();
            }
            if (database.Entities.Supports == null)
            {
                database.Entities.Supports = new DatabaseEntitiesSupports();
            }
        }

        public IGuidBuilder<INameBuilder<ILocationBuilder<IXDirectionBuilder<IYDirectionBuilder<IPointSupportConnectionTypeBuilder>>>>> PointSupport()
        {
            // The list is created on first use only; later point supports append to it.
            if (database.Entities.Supports.Point_support == null)
            {
                database.Entities.Supports.Point_support = new List<Point_support_type>();
            }
            // Every new record is marked Added with the current time and is put into the database
            // before any setter runs, so an abandoned chain still leaves a partly filled entry.
            Point_support_type point = new Point_support_type
            {
                Last_change = DateTime.Now,
                Action = Modification_type.Added
            };
            database.Entities.Supports.Point_support.Add(point);
            return new PointSupportConnectionTypeBuilder(fluentStruXML, point);
        }

        public IGuidBuilder<INameBuilder<ILineSupportStartPointBuilder<ILineSupportEndPointBuilder<IYDirectionBuilder<LineSupport.Rigidity.ILineSupportConnectionTypeBuilder>>>>> LineSupport()
        {
            if (database.Entities.Supports.Line_support == null)
            {
                database.Entities.Supports.Line_support = new List<Line_support_type>();
            }

            Line_support_type lineSupport = new Line_support_type
            {
                Last_change = DateTime.Now,
                Action = Modification_type.Added
            };
            database.Entities.Supports.Line_support.Add(lineSupport);
            // LineSupportBuilder gets only the record, not the Database, so everything it sets
            // goes onto this Line_support_type.
            return new LineSupportBuilder(fluentStruXML, lineSupport);
        }

        public IGuidBuilder<INameBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<IISurfaceSupportBuilder>>>>>> SurfaceSupport()
        {
            if (database.Entities.Supports.Surface_support == null)
            {
                database.Entities.Supports.Surface_support = new List<Surface_support_type>();
            }

            Surface_support_type surfaceSupport = new Surface_support_type
            {
                Last_change = DateTime.Now,
                Action = Modification_type.Added
            };
            database.Entities.Supports.Surface_support.Add(surfaceSupport);
            // The surface builder also collects geometry, so the record's region and local system
            // are filled only once BuildGeometry is reached in the chain.
            return new SurfaceSupportBuilder(fluentStruXML, surfaceSupport);
        }
    }
}
