/*
 * Takes a truss through its required steps in a fixed order that the returned interfaces enforce:
 * start point, end point, local y direction, material Guid, then section Guid. Each step writes
 * straight into the Bar_part_type created by BarBuilder.Truss. The last step moves on to
 * TrussNotSpecificValues for the optional settings.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Fluent.StruXML.Common;
using Fluent.StruXML.Shells;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Bars.Truss
{
    public class TrussDefaultValueBuilder : IBarBuilder
    {
        readonly IFluentStruXML fluentStruXML;
        readonly Bar_type bar;
        readonly Bar_part_type truss;

        public TrussDefaultValueBuilder(IFluentStruXML fluentStruXML, Bar_type bar, Bar_part_type truss)
        {
            this.fluentStruXML = fluentStruXML;
            this.bar = bar;
            this.truss = truss;

            // Any earlier curve on the part is replaced, so the point list starts empty and
            // StartLocation, then EndLocation, fill indexes 0 and 1.
            this.truss.Curve = new Edge_type
            {
                Point = new List<Point_type_3d>()
            };
        }

        public IEndLocationBuilder<ILocalYBuilder<IMaterialGuidBuilder<ISectionGuidBuilder<ITrussBuilder>>>> StartLocation(double x, double y, double z)
        {
            truss.Curve.Point.Add(new Point_type_3d(x, y, z));
            return this;
        }

        public ILocalYBuilder<IMaterialGuidBuilder<ISectionGuidBuilder<ITrussBuilder>>> EndLocation(double x, double y, double z)
        {
            // This appends rather than sets, so the end point lands after the start only because
            // the interface chain makes StartLocation come first.
            truss.Curve.Point.Add(new Point_type_3d(x, y, z));
            return this;
        }

        public IMaterialGuidBuilder<ISectionGuidBuilder<ITrussBuilder>> SetLocalY(double x, double y, double z)
        {
            truss.Localy = new Point_type_3d(x, y, z);
            return this;
        }

        public ISectionGuidBuilder<ITrussBuilder> SetMaterialGuid(Guid materialGuid)
        {
            // The Guids are stored in string form on the part, not on the bar.
            truss.Complex_material = materialGuid.ToString();
            return this;
        }

        public ITrussBuilder SetSectionGuid(Guid sectionGuid)
        {
            truss.Complex_section = sectionGuid.ToString();
            return new TrussNotSpecificValues(fluentStruXML, bar, truss);
        }
    }
}
