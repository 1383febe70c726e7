/*
 * Creates predefined support types that supports can later refer to. Each method appends an empty
 * rigidity library entry to a list held directly on the Database, then returns a builder that sets
 * its Guid, name and rigidity.
 */
using PribeDex.Interop.StruXml.Data;
using System.Collections.Generic;
using Fluent.StruXML.Common;
using Fluent.StruXML.Supports.LineSupport.Rigidity;
using Fluent.StruXML.Supports.PointSupport.Rigidity;
using Fluent.StruXML.Supports.SurfaceSupport.Rigidity;

namespace Fluent.StruXML.Supports
{
    public class SupportGroupBuilder : ISupportGroupBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Database database;

        /// <summary>
        /// Unlike the other support builders, this constructor prepares no containers, because the
        /// group lists hang off the Database itself and each method creates its own list.
        /// </summary>
        public SupportGroupBuilder(IFluentStruXML fluentStruXML, Database database)
        {
            this.fluentStruXML = fluentStruXML;
            this.database = database;
        }
        public IGuidBuilder<INameBuilder<IPointSupportRigidityBuilder>> PointSupport()
        {
            if (database.Point_support_group_types == null)
            {
                database.Point_support_group_types = new List<Rigidity_datalib_type2>();
            }
            // Point and line groups share the Rigidity_datalib_type2 shape but go to separate
            // lists, so a point type and a line type are never mixed.
            Rigidity_datalib_type2 point = new Rigidity_datalib_type2();
            database.Point_support_group_types.Add(point);
            return new PredefinedPointSupportGroupBuilder(fluentStruXML, point);
        }

        public IGuidBuilder<INameBuilder<ILineSupportRigidityBuilder>> LineSupport()
        {
            if (database.Line_support_group_types == null)
            {
                database.Line_support_group_types = new List<Rigidity_datalib_type2>();
            }

            Rigidity_datalib_type2 lineSupport = new Rigidity_datalib_type2();
            database.Line_support_group_types.Add(lineSupport);
            return new PredefinedLineSupportGroupBuilder(fluentStruXML, lineSupport);
        }

        public IGuidBuilder<INameBuilder<ISurfaceSupportRigidityBuilder>> SurfaceSupport()
        {
            if (database.Surface_support_types == null)
            {
                database.Surface_support_types = new List<Rigidity_datalib_type1>();
            }

            // Surface types use Rigidity_datalib_type1 instead and are stored in
            // Surface_support_types.
            Rigidity_datalib_type1 surfaceSupport = new Rigidity_datalib_type1();
            database.Surface_support_types.Add(surfaceSupport);
            return new PredefinedSurfaceSupportGroupBuilder(fluentStruXML, surfaceSupport);
        }
    }
}
